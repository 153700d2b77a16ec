/*
 * Registers the module's shared settings with the ABP framework when services are configured.
 * Embedded files become a virtual file set, and the localization resource is added with zh-Hans as
 * its default culture, inheriting validation texts. Exception codes are mapped to that resource.
 * The default blob container stores files on disk in a folder beside the executing assembly.
 */
using Zalvotia.Ics.EquipmentManagement.Localization;
using System.IO;
using System.Reflection;
using Volo.Abp.BlobStoring;
using Volo.Abp.BlobStoring.FileSystem;
using Volo.Abp.Localization;
using Volo.Abp.Localization.ExceptionHandling;
using Volo.Abp.Modularity;
using Volo.Abp.Validation;
using Volo.Abp.Validation.Localization;
using Volo.Abp.VirtualFileSystem;

namespace Zalvotia.Ics.EquipmentManagement
{
    [DependsOn(typeof(AbpValidationModule))]
    [DependsOn(typeof(AbpBlobStoringModule))]
    [DependsOn(typeof(AbpBlobStoringFileSystemModule))]
    public class EquipmentManagementDomainSharedModule :AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            Configure<AbpVirtualFileSystemOptions>(options =>
            {
                // The JSON files at the localization path below are found through this embedded
                // set.
                options.FileSets.AddEmbedded<EquipmentManagementDomainSharedModule>();
            });

            Configure<AbpLocalizationOptions>(options =>
            {
                options.Resources
                    .Add<EquipmentManagementResource>("zh-Hans")
                    .AddBaseTypes(typeof(AbpValidationResource))
                    .AddVirtualJson("/Localization/EquipmentManagement");
            });

            Configure<AbpExceptionLocalizationOptions>(options =>
            {
                // Exception codes in the EquipmentManagement namespace take their message text
                // from this resource.
                options.MapCodeNamespace("EquipmentManagement", typeof(EquipmentManagementResource));
            });

            Configure<AbpBlobStoringOptions>(options =>
            {
                // Applies to every blob container that has no configuration of its own.
                options.Containers.ConfigureDefault(container =>
                {
                    container.UseFileSystem(fileSystem =>
                    {
                        fileSystem.BasePath = GetFileBlobContainerBasePath();
                    });

                });
            });
        }

        private static string GetFileBlobContainerBasePath()
        {
            // The ?? fallback turns a null directory into an empty root, so the result becomes the
            // relative path uploadfiles.
            var root = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty;
            return Path.Combine(root, "uploadfiles");
        }

    }
}
