// Stand-ins for the ABP packages that no registry here serves, with only the members the module uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.VirtualFileSystem;

namespace Volo.Abp.VirtualFileSystem
{
    public class AbpVirtualFileSystemOptions
    {
        public VirtualFileSetList FileSets { get; } = new();
    }

    public class VirtualFileSetList : List<IFileProvider>
    {
        public void AddEmbedded<T>() => Add(new ManifestEmbeddedFileProvider(typeof(T).Assembly));
    }
}

namespace Volo.Abp.Localization
{
    public class LocalizationResourceNameAttribute : Attribute
    {
        public string Name { get; }

        public LocalizationResourceNameAttribute(string name) => Name = name;
    }

    public class AbpLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = new();
    }

    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        public LocalizationResource Add<TResource>(string defaultCultureName)
        {
            // Adding a resource type again replaces the earlier entry here, while ABP throws
            // instead.
            return this[typeof(TResource)] = new LocalizationResource(defaultCultureName);
        }
    }

    public class LocalizationResource
    {
        public string DefaultCultureName { get; }
        public List<Type> BaseResourceTypes { get; } = new();
        public List<string> VirtualJsonPaths { get; } = new();

        public LocalizationResource(string defaultCultureName) => DefaultCultureName = defaultCultureName;

        public LocalizationResource AddBaseTypes(params Type[] types)
        {
            BaseResourceTypes.AddRange(types);
            return this;
        }

        public LocalizationResource AddVirtualJson(string virtualPath)
        {
            VirtualJsonPaths.Add(virtualPath);
            return this;
        }
    }

    public class JsonStringLocalizer<TResource> : IStringLocalizer<TResource>
    {
        private readonly LocalizationResource _resource;
        private readonly List<IFileProvider> _fileSets;

        public JsonStringLocalizer(IOptions<AbpLocalizationOptions> localizationOptions, IOptions<AbpVirtualFileSystemOptions> fileSystemOptions)
        {
            _resource = localizationOptions.Value.Resources[typeof(TResource)];
            _fileSets = fileSystemOptions.Value.FileSets;
        }

        public LocalizedString this[string name]
        {
            get
            {
                // Only the exact UI culture is tried, then the default culture, and
                // BaseResourceTypes are never searched. ABP also tries parent cultures and
                // inherited resources.
                var value = Find(name, CultureInfo.CurrentUICulture.Name) ?? Find(name, _resource.DefaultCultureName);
                return new LocalizedString(name, value ?? name, value == null);
            }
        }

        public LocalizedString this[string name, params object[] arguments]
        {
            get
            {
                var text = this[name];
                return new LocalizedString(name, string.Format(text.Value, arguments), text.ResourceNotFound);
            }
        }

        /// <summary>
        /// This throws for any call, while ABP returns the resource's texts.
        /// </summary>
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => throw new NotSupportedException();

        private string Find(string name, string cultureName)
        {
            foreach (var path in _resource.VirtualJsonPaths)
            {
                foreach (var fileSet in _fileSets)
                {
                    var file = fileSet.GetFileInfo($"{path}/{cultureName}.json");
                    if (file.Exists)
                    {
                        using var stream = file.CreateReadStream();
                        using var json = JsonDocument.Parse(stream);
                        if (json.RootElement.GetProperty("texts").TryGetProperty(name, out var text))
                        {
                            return text.GetString();
                        }
                    }
                }
            }

            return null;
        }
    }

    public class AbpLocalizationModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context) =>
            context.Services.AddTransient(typeof(IStringLocalizer<>), typeof(JsonStringLocalizer<>));
    }
}

namespace Volo.Abp.Localization.ExceptionHandling
{
    public class AbpExceptionLocalizationOptions
    {
        public Dictionary<string, Type> ErrorCodeNamespaceMappings { get; } = new();

        public void MapCodeNamespace(string errorCodeNamespace, Type type) => ErrorCodeNamespaceMappings[errorCodeNamespace] = type;
    }
}

namespace Volo.Abp.Validation
{
    [DependsOn(typeof(AbpLocalizationModule))]
    public class AbpValidationModule : AbpModule { }
}

namespace Volo.Abp.Validation.Localization
{
    [LocalizationResourceName("AbpValidation")]
    public class AbpValidationResource { }
}

namespace Volo.Abp.BlobStoring
{
    public class BlobContainerNameAttribute : Attribute
    {
        public string Name { get; }

        public BlobContainerNameAttribute(string name) => Name = name;
    }

    public class AbpBlobStoringOptions
    {
        public BlobContainerConfigurations Containers { get; } = new();
    }

    public class BlobContainerConfigurations
    {
        public BlobContainerConfiguration Default { get; } = new();

        public void ConfigureDefault(Action<BlobContainerConfiguration> configureAction) => configureAction(Default);
    }

    public class BlobContainerConfiguration
    {
        public string BasePath { get; set; }
    }

    public interface IBlobContainer<TContainer>
    {
        Task SaveAsync(string name, byte[] bytes);
    }

    public class FileSystemBlobContainer<TContainer> : IBlobContainer<TContainer>
    {
        private readonly BlobContainerConfiguration _configuration;

        /// <summary>
        /// Every container takes the default configuration here, while ABP uses a container's own
        /// configuration where one is set.
        /// </summary>
        public FileSystemBlobContainer(IOptions<AbpBlobStoringOptions> options) => _configuration = options.Value.Containers.Default;

        public Task SaveAsync(string name, byte[] bytes)
        {
            var containerName = typeof(TContainer).GetCustomAttribute<BlobContainerNameAttribute>()?.Name
                ?? typeof(TContainer).FullName;
            var folder = Directory.CreateDirectory(Path.Combine(_configuration.BasePath, containerName));
            // An existing blob is overwritten without warning here, while ABP's SaveAsync throws
            // for an existing name unless overriding is requested.
            return File.WriteAllBytesAsync(Path.Combine(folder.FullName, name), bytes);
        }
    }

    public class AbpBlobStoringModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context) =>
            context.Services.AddTransient(typeof(IBlobContainer<>), typeof(FileSystemBlobContainer<>));
    }
}

namespace Volo.Abp.BlobStoring.FileSystem
{
    public static class BlobContainerConfigurationExtensions
    {
        public static void UseFileSystem(
            this BlobContainerConfiguration containerConfiguration,
            Action<BlobContainerConfiguration> fileSystemConfigureAction) => fileSystemConfigureAction(containerConfiguration);
    }

    [DependsOn(typeof(AbpBlobStoringModule))]
    public class AbpBlobStoringFileSystemModule : AbpModule { }
}
