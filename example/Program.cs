/*
 * Starts the module's ABP application and stores each file named on the command line in the
 * LocalFileSystemBlobContainer container under a FileInfoModel token, printing its name, length
 * and token. It then prints every InOutState value beside its localized text.
 */
using System;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.BlobStoring;
using Zalvotia.Ics.EquipmentManagement;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;
using Zalvotia.Ics.EquipmentManagement.FileManage;
using Zalvotia.Ics.EquipmentManagement.Localization;

// Saves the named files in the "local" container, then prints the depot state texts.
using var application = AbpApplicationFactory.Create<EquipmentManagementDomainSharedModule>();
application.Initialize();

var container = application.ServiceProvider.GetRequiredService<IBlobContainer<LocalFileSystemBlobContainer>>();
foreach (var path in args)
{
    var bytes = File.ReadAllBytes(path);
    var file = new FileInfoModel(Path.GetFileName(path), Path.GetExtension(path), bytes.Length);
    // The blob is keyed by the generated token rather than the file name, because two models built
    // from the same arguments get different tokens.
    await container.SaveAsync(file.FileToken, bytes);
    Console.WriteLine($"{file.FileName} {file.FileLength} {file.FileToken}");
}

var localizer = application.ServiceProvider.GetRequiredService<IStringLocalizer<EquipmentManagementResource>>();
foreach (var state in Enum.GetValues<InOutState>())
{
    // A key with no text comes back as the key itself.
    Console.WriteLine($"{state}: {localizer["Enum:InOutState." + state]}");
}
