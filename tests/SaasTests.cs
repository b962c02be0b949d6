using Ixtetor.Vcp.ObjectExtending;
using Ixtetor.Vcp.ObjectExtending.Modularity;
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
            modules.ConfigureSaas(saas => saas.ConfigureEdition(e => edition = e).ConfigureTenant(tenant => laterTenant = tenant));

            var entities = modules[SaasModuleExtensionConsts.ModuleName].Entities;
            Assert.Equal(2, entities.Count);
            Assert.Same(firstTenant, laterTenant);
            Assert.Same(firstTenant, entities[SaasModuleExtensionConsts.EntityNames.Tenant]);
            Assert.Same(edition, entities[SaasModuleExtensionConsts.EntityNames.Edition]);
        }
    }
}
