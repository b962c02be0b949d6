// Stand-in for the Vcp framework's modules and the host's loader; not part of this project.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace Ixtetor.Vcp.Modularity
{
    public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
    {
        public Type[] DependedTypes { get; } = dependedTypes;
    }

    public class ServiceConfigurationContext(IServiceCollection services)
    {
        public IServiceCollection Services { get; } = services;
    }

    public class ApplicationInitializationContext { }

    public abstract class VcpModule
    {
        internal ServiceConfigurationContext ServiceConfigurationContext { get; set; }

        public virtual void ConfigureServices(ServiceConfigurationContext context) { }

        public virtual void OnApplicationInitialization(ApplicationInitializationContext context) { }

        protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : class
            => ServiceConfigurationContext.Services.Configure(configureOptions);
    }

    public class VcpApplication
    {
        private readonly List<VcpModule> _modules = new();

        public IServiceProvider ServiceProvider { get; }

        public VcpApplication(Type startupModuleType)
        {
            AddModule(startupModuleType);
            var context = new ServiceConfigurationContext(new ServiceCollection());
            foreach (var module in _modules)
            {
                module.ServiceConfigurationContext = context;
                module.ConfigureServices(context);
            }
            ServiceProvider = context.Services.BuildServiceProvider();
            _modules.ForEach(module => module.OnApplicationInitialization(new ApplicationInitializationContext()));
        }

        private void AddModule(Type moduleType)
        {
            if (_modules.Exists(module => module.GetType() == moduleType)) return;
            foreach (var dependsOn in moduleType.GetCustomAttributes<DependsOnAttribute>())
                Array.ForEach(dependsOn.DependedTypes, AddModule);
            _modules.Add((VcpModule)Activator.CreateInstance(moduleType));
        }
    }
}

namespace Ixtetor.Vcp.Localization { public class VcpLocalizationModule : Modularity.VcpModule { } }

namespace Ixtetor.Vcp.FeatureManagement { public class VcpFeatureManagementDomainSharedModule : Modularity.VcpModule { } }

namespace Ixtetor.Payment { public class VcpPaymentDomainSharedModule : Vcp.Modularity.VcpModule { } }

namespace Ixtetor.Vcp.Validation { public class VcpValidationModule : Modularity.VcpModule { } }

namespace Ixtetor.Vcp.Validation.Localization { public class VcpValidationResource { } }

namespace Ixtetor.Vcp.Auditing { public interface IHasEntityVersion { int EntityVersion { get; } } }
