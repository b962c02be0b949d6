/*
 * Two xUnit tests for the Saas module. The first checks that repeated ConfigureSaas calls on one
 * dictionary reuse a single module entry and a single configuration object per entity name. The
 * second boots the module graph as the example host does. It then follows an edition error code
 * through the exception localization mapping to SaasResource, and checks that resource's base type
 * and the English texts in its embedded JSON files.
 */
using System.Linq;
using System.Text.Json;
using Ixtetor.Saas.Localization;
using Ixtetor.Vcp.Localization;
using Ixtetor.Vcp.Localization.ExceptionHandling;
using Ixtetor.Vcp.Modularity;
using Ixtetor.Vcp.ObjectExtending;
using Ixtetor.Vcp.ObjectExtending.Modularity;
using Ixtetor.Vcp.Validation.Localization;
using Ixtetor.Vcp.VirtualFileSystem;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Xunit;

namespace Ixtetor.Saas.Tests
{
    public class SaasTests
    {
        [Fact]
        public void ConfigureSaas_KeepsOneConfigurationPerEntity()
        {
            var modules = new ModuleExtensionConfigurationDictionary();
            EntityExtensionConfiguration firstTenant = null, laterTenant = null, edition = null;

            modules.ConfigureSaas(saas => saas.ConfigureTenant(tenant => firstTenant = tenant));
            // The second call configures both entities, so the asserts can tell whether the tenant
            // configuration from the first call was reused or replaced.
            modules.ConfigureSaas(saas => saas.ConfigureEdition(e => edition = e).ConfigureTenant(tenant => laterTenant = tenant));

            var entities = modules[SaasModuleExtensionConsts.ModuleName].Entities;
            // Exactly two entries means configuring the tenant again added no extra entity.
            Assert.Equal(2, entities.Count);
            Assert.Same(firstTenant, laterTenant);
            Assert.Same(firstTenant, entities[SaasModuleExtensionConsts.EntityNames.Tenant]);
            Assert.Same(edition, entities[SaasModuleExtensionConsts.EntityNames.Edition]);
        }

        [Fact]
        public void EditionErrorCodes_AreLocalizedBySaasResourceFromEmbeddedEnglishTexts()
        {
            var services = new VcpApplication(typeof(SaasDomainSharedModule)).ServiceProvider;
            T Options<T>() where T : class => services.GetRequiredService<IOptions<T>>().Value;

            // Single fails on zero or several matching prefixes, so this also checks that only one
            // namespace claims the code.
            var resourceType = Options<VcpExceptionLocalizationOptions>().ErrorCodeNamespaceMappings
                .Single(mapping => SaasErrorCodes.Edition.EditionDoesntHavePlan.StartsWith(mapping.Key + ":")).Value;
            Assert.Equal(typeof(SaasResource), resourceType);
            var resource = Options<VcpLocalizationOptions>().Resources[resourceType];
            Assert.Equal("en", resource.DefaultCultureName);
            // Assert.Single returns the only element and fails if the list holds any other count.
            Assert.Equal(typeof(VcpValidationResource), Assert.Single(resource.BaseResourceTypes));

            // Each virtual path must resolve to exactly one existing en.json across all file sets;
            // a path found in none, or in two, fails Single.
            var texts = resource.VirtualJsonPaths
                .Select(path => Options<VcpVirtualFileSystemOptions>().FileSets.Select(files => files.GetFileInfo(path + "/en.json")).Single(file => file.Exists))
                .Select(file => JsonDocument.Parse(file.CreateReadStream()).RootElement.GetProperty("texts")).ToList();
            Assert.Equal(2, texts.Count);
            // Only the first registered path's texts are checked for the edition codes.
            Assert.NotEmpty(texts[0].GetProperty(SaasErrorCodes.Edition.EditionDoesntHavePlan).GetString());
            Assert.NotEmpty(texts[0].GetProperty(SaasErrorCodes.Edition.UnableDeleteEdition).GetString());
        }
    }
}
