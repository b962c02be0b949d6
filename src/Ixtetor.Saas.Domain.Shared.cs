/*
 * Supplies the Saas module's shared pieces: constants for names, lengths, error codes and
 * settings, event transfer objects for tenants and editions, a localization resource, and the
 * module class that wires them up. At service configuration the module registers its embedded
 * files, adds the Saas localization resource from two virtual JSON folders, and maps "Saas" error
 * codes to that resource. The extension helpers route Tenant and Edition configuration through the
 * module and entity names held in SaasModuleExtensionConsts.
 */
using System;
using Ixtetor.Payment;
using Ixtetor.Vcp;
using Ixtetor.Vcp.Auditing;
using Ixtetor.Vcp.FeatureManagement;
using Ixtetor.Vcp.Localization;
using Ixtetor.Vcp.Localization.ExceptionHandling;
using Ixtetor.Vcp.Modularity;
using Ixtetor.Vcp.ObjectExtending.Modularity;
using Ixtetor.Vcp.Validation;
using Ixtetor.Vcp.Validation.Localization;
using Ixtetor.Vcp.VirtualFileSystem;

namespace Ixtetor.Vcp.ObjectExtending
{
    public class SaasModuleExtensionConfiguration : ModuleExtensionConfiguration
    {
        /// <summary>
        /// The return type is SaasModuleExtensionConfiguration, so ConfigureEdition can be chained
        /// after this call.
        /// </summary>
        public SaasModuleExtensionConfiguration ConfigureTenant(Action<EntityExtensionConfiguration> configureAction)
        {
            return this.ConfigureEntity(SaasModuleExtensionConsts.EntityNames.Tenant, configureAction);
        }

        public SaasModuleExtensionConfiguration ConfigureEdition(Action<EntityExtensionConfiguration> configureAction)
        {
            return this.ConfigureEntity(SaasModuleExtensionConsts.EntityNames.Edition, configureAction);
        }
    }
}
namespace Ixtetor.Vcp.ObjectExtending
{
    public static class SaasModuleExtensionConfigurationDictionaryExtensions
    {
        /// <summary>
        /// Keys the Saas configuration under SaasModuleExtensionConsts.ModuleName, "Saas", in the
        /// shared module dictionary.
        /// </summary>
        public static ModuleExtensionConfigurationDictionary ConfigureSaas(
            this ModuleExtensionConfigurationDictionary modules, Action<SaasModuleExtensionConfiguration> configureAction)
        {
            return modules.ConfigureModule(SaasModuleExtensionConsts.ModuleName, configureAction);
        }
    }
}
namespace Ixtetor.Saas
{
    public static class EditionConsts
    {
        public const string EditionIdParameterName = "EditionId";
        /// <summary>
        /// A settable static rather than a const, so the default of 128 can be changed at startup.
        /// </summary>
        public static int MaxDisplayNameLength { get; set; } = 128;
    }
}
namespace Ixtetor.Saas
{
    [Serializable]
    public class EditionEto : IHasEntityVersion
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Required by IHasEntityVersion; it travels with the event next to Id and DisplayName.
        /// </summary>
        public int EntityVersion { get; set; }
    }
}
namespace Ixtetor.Saas
{
    [DependsOn(typeof(VcpLocalizationModule), typeof(VcpFeatureManagementDomainSharedModule), typeof(VcpPaymentDomainSharedModule), typeof(VcpValidationModule))]
    public class SaasDomainSharedModule : VcpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            Configure<VcpVirtualFileSystemOptions>(options =>
            {

                // Registers this assembly's embedded files in the virtual file system; the
                // AddVirtualJson calls below take virtual paths.
                options.FileSets.AddEmbedded<SaasDomainSharedModule>();
            });
            Configure<VcpLocalizationOptions>(options =>
            {

                // "en" is the default culture; VcpValidationResource is added as a base type, and
                // texts are read from both the DomainShared and ApplicationContracts folders.
                options.Resources.Add<Localization.SaasResource>("en").AddBaseTypes(typeof(VcpValidationResource)).AddVirtualJson("/Ixtetor/Saas/Localization/Resources/DomainShared").AddVirtualJson("/Ixtetor/Saas/Host/Localization/ApplicationContracts");
            });
            Configure<VcpExceptionLocalizationOptions>(options =>
            {

                // Maps error codes starting with "Saas:", the root of SaasErrorCodes, to SaasResource.
                options.MapCodeNamespace(SaasErrorCodes.Root, typeof(Localization.SaasResource));
            });
        }
        public override void OnApplicationInitialization(ApplicationInitializationContext context)
        {
        }
    }
}
namespace Ixtetor.Saas
{
    /// <summary>
    /// Stored as a byte, with explicit values that fix each state's number.
    /// </summary>
    public enum TenantActivationState : byte
    {
        Active = 0,
        ActiveWithLimitedTime = 1,
        Passive = 2
    }
}
namespace Ixtetor.Saas
{
    public static class SaasErrorCodes
    {
        /// <summary>
        /// Codes are built by concatenation, e.g. Root + ":Edition" + ":0001" gives
        /// "Saas:Edition:0001".
        /// </summary>
        internal const string Root = "Saas";
        public static class Edition
        {
            internal const string Group = Root + ":Edition";
            public const string EditionDoesntHavePlan = Group + ":0001";
            public const string UnableDeleteEdition = Group + ":0002";
        }
    }
}
namespace Ixtetor.Saas
{
    public static class SaasSettingNames
    {
        private const string Prefix = "Ixtetor.Saas";
        /// <summary>
        /// Resolves to "Ixtetor.Saas.EnableTenantBasedConnectionStringManagement".
        /// </summary>
        public const string EnableTenantBasedConnectionStringManagement = Prefix + ".EnableTenantBasedConnectionStringManagement";
    }
}
namespace Ixtetor.Saas
{
    public static class TenantConsts
    {
        public const string TenantIdParameterName = "TenantId";
        /// <summary>
        /// Settable static with a default of 64, unlike MaxPasswordLength, which is a const.
        /// </summary>
        public static int MaxNameLength { get; set; } = 64;
        public const int MaxPasswordLength = 128;
        public const string Username = "admin";
    }
}
namespace Ixtetor.Saas
{
    [Serializable]
    public class TenantEto : IHasEntityVersion
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid? EditionId { get; set; }
        /// <summary>
        /// Both are nullable, so a tenant may have no edition or no edition end date.
        /// </summary>
        public DateTime? EditionEndDateUtc { get; set; }
        public int EntityVersion { get; set; }
    }
}
namespace Ixtetor.Saas.Localization
{
    /// <summary>
    /// The resource name "Saas" matches SaasErrorCodes.Root, the code namespace the module maps to
    /// this type.
    /// </summary>
    [LocalizationResourceName("Saas")]
    public class SaasResource
    {
    }
}
namespace Ixtetor.Vcp.ObjectExtending
{
    public static class SaasModuleExtensionConsts
    {
        public const string ModuleName = "Saas";
        public static class EntityNames
        {
            public const string Tenant = "Tenant";
            public const string Edition = "Edition";
        }
    }
}
