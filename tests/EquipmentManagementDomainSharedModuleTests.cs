/*
 * Checks the module's wiring through the ABP stubs. EquipmentManagementResource texts fall back to
 * the default culture, a missing key is flagged, and the EquipmentManagement error-code namespace
 * maps to that resource. FileInfoModel validates its data and gets a fresh token each time, and
 * the local and temp blob containers keep the same token in separate folders.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp;
using Volo.Abp.BlobStoring;
using Volo.Abp.Localization.ExceptionHandling;
using Xunit;
using Zalvotia.Ics.EquipmentManagement.FileManage;
using Zalvotia.Ics.EquipmentManagement.Localization;

namespace Zalvotia.Ics.EquipmentManagement
{
    public class EquipmentManagementDomainSharedModuleTests
    {
        [Fact]
        public void Texts_fall_back_to_zh_Hans_and_error_codes_map_to_the_resource()
        {
            using var application = AbpApplicationFactory.Create<EquipmentManagementDomainSharedModule>();
            application.Initialize();
            // The culture is set after Initialize and before any lookup, so the text asserted next
            // has to come through the fallback from en to the default culture.
            CultureInfo.CurrentUICulture = new CultureInfo("en");

            var localizer = application.ServiceProvider.GetRequiredService<IStringLocalizer<EquipmentManagementResource>>();
            Assert.Equal("出段库", localizer["Enum:InOutState.Out"].Value);
            // None has no text in any searched file, so the localizer returns the key and sets
            // ResourceNotFound.
            Assert.True(localizer["Enum:InOutState.None"].ResourceNotFound);
            var options = application.ServiceProvider.GetRequiredService<IOptions<AbpExceptionLocalizationOptions>>();
            Assert.Equal(typeof(EquipmentManagementResource), options.Value.ErrorCodeNamespaceMappings["EquipmentManagement"]);
        }

        [Fact]
        public async Task Uploads_are_validated_and_kept_apart_under_uploadfiles()
        {
            using var application = AbpApplicationFactory.Create<EquipmentManagementDomainSharedModule>();
            application.Initialize();

            var empty = new FileInfoModel();
            // A default-constructed model must fail DataAnnotations validation, while the one
            // built with name, extension and length must pass.
            Assert.False(Validator.TryValidateObject(empty, new ValidationContext(empty), null));
            var file = new FileInfoModel("a.pdf", ".pdf", 2);
            Assert.True(Validator.TryValidateObject(file, new ValidationContext(file), null));
            Assert.Matches("^[0-9a-f]{32}$", file.FileToken);
            // Identical arguments give different tokens, so the token does not come from the input
            // alone.
            Assert.NotEqual(new FileInfoModel("a.pdf", ".pdf", 2).FileToken, file.FileToken);

            var services = application.ServiceProvider;
            await services.GetRequiredService<IBlobContainer<LocalFileSystemBlobContainer>>().SaveAsync(file.FileToken, new byte[] { 1 });
            // The same token is written with different bytes to both containers, so each read
            // below proves that neither write overwrote the other.
            await services.GetRequiredService<IBlobContainer<TempFileSystemBlobContainer>>().SaveAsync(file.FileToken, new byte[] { 2 });
            var uploads = Path.Combine(Path.GetDirectoryName(typeof(FileInfoModel).Assembly.Location), "uploadfiles");
            Assert.Equal(new byte[] { 1 }, File.ReadAllBytes(Path.Combine(uploads, "local", file.FileToken)));
            Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(Path.Combine(uploads, "temp", file.FileToken)));
        }
    }
}
