// Stand-in for the Vcp framework's option types; not part of this project.
using System;
using System.Collections.Generic;
using Microsoft.Extensions.FileProviders;

namespace Ixtetor.Vcp.VirtualFileSystem
{
    public class VirtualFileSetList : List<IFileProvider>
    {
        public void AddEmbedded<T>() => Add(new EmbeddedFileProvider(typeof(T).Assembly));
    }

    public class VcpVirtualFileSystemOptions
    {
        public VirtualFileSetList FileSets { get; } = new();
    }
}

namespace Ixtetor.Vcp.Localization
{
    public class LocalizationResourceNameAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }

    public class LocalizationResource(string defaultCultureName)
    {
        public string DefaultCultureName { get; } = defaultCultureName;
        public List<Type> BaseResourceTypes { get; } = new();
        public List<string> VirtualJsonPaths { get; } = new();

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

    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        public LocalizationResource Add<TResource>(string defaultCultureName)
            => this[typeof(TResource)] = new LocalizationResource(defaultCultureName);
    }

    public class VcpLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = new();
    }
}

namespace Ixtetor.Vcp.Localization.ExceptionHandling
{
    public class VcpExceptionLocalizationOptions
    {
        public Dictionary<string, Type> ErrorCodeNamespaceMappings { get; } = new();

        public void MapCodeNamespace(string errorCodeNamespace, Type type) => ErrorCodeNamespaceMappings[errorCodeNamespace] = type;
    }
}

namespace Ixtetor.Vcp.ObjectExtending.Modularity
{
    public class EntityExtensionConfiguration { }

    public class ModuleExtensionConfiguration
    {
        public Dictionary<string, EntityExtensionConfiguration> Entities { get; } = new();
    }

    public static class ModuleExtensionConfigurationExtensions
    {
        public static T ConfigureEntity<T>(this T module, string entityName, Action<EntityExtensionConfiguration> configureAction)
            where T : ModuleExtensionConfiguration
        {
            module.Entities.TryAdd(entityName, new EntityExtensionConfiguration());
            configureAction(module.Entities[entityName]);
            return module;
        }
    }

    public class ModuleExtensionConfigurationDictionary : Dictionary<string, ModuleExtensionConfiguration>
    {
        public ModuleExtensionConfigurationDictionary ConfigureModule<T>(string moduleName, Action<T> configureAction)
            where T : ModuleExtensionConfiguration, new()
        {
            TryAdd(moduleName, new T());
            configureAction((T)this[moduleName]);
            return this;
        }
    }
}
