// Stands in for MvvmCross 8 core: MvxSetup, the start-up sequence the platform setup builds on, written
// from the app's calls (its Setup overrides CreateIocProvider, CreateLogFactory/Provider, CreateApp,
// GetViewModelAssemblies, CreateViewPresenter, FillValueConverters, FillTargetFactories).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Core
{
    /// <summary>
    /// Initialize runs, in order: the container (made Mvx.IoCProvider), the log factory with the log provider
    /// added, the messenger, the app (CreateApp, registered as IMvxApplication, then its Initialize, which
    /// registers the app start), the app's view model locator, the loader and the navigation service, the views
    /// container, the view presenter, then the value converters and target binding factories.
    /// </summary>
    public abstract class MvxSetup
    {
        public bool IsInitialized { get; private set; }

        public virtual void Initialize()
        {
            InitializePrimary();
            InitializeSecondary();
        }

        public virtual void InitializePrimary()
        {
            var ioc = CreateIocProvider();
            Mvx.IoCProvider = ioc;
            ioc.RegisterSingleton(ioc);

            var logFactory = CreateLogFactory();
            var logProvider = CreateLogProvider();
            if (logFactory != null)
            {
                if (logProvider != null)
                    logFactory.AddProvider(logProvider);
                ioc.RegisterSingleton(logFactory);
            }
        }

        public virtual void InitializeSecondary()
        {
            var ioc = Mvx.IoCProvider;
            ioc.RegisterSingleton<IMvxMessenger>(new MvxMessenger());

            var app = CreateApp(ioc);
            ioc.RegisterSingleton(app);
            app.Initialize();

            ioc.RegisterSingleton(app.FindViewModelLocator(null));
            ioc.LazyConstructAndRegisterSingleton<IMvxViewModelLoader, MvxViewModelLoader>();
            ioc.LazyConstructAndRegisterSingleton<IMvxNavigationService, MvxNavigationService>();

            ioc.RegisterSingleton(CreateViewsContainer());
            ioc.RegisterSingleton<IMvxViewPresenter>(CreateViewPresenter());

            var converters = new MvxValueConverterRegistry();
            ioc.RegisterSingleton<IMvxValueConverterRegistry>(converters);
            FillValueConverters(converters);

            var targetFactories = new MvxTargetBindingFactoryRegistry();
            ioc.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(targetFactories);
            FillTargetFactories(targetFactories);

            IsInitialized = true;
        }

        protected virtual IMvxIoCProvider CreateIocProvider() => new MvxIoCContainer();

        protected virtual ILoggerFactory CreateLogFactory() => null;

        protected virtual ILoggerProvider CreateLogProvider() => null;

        protected abstract IMvxApplication CreateApp(IMvxIoCProvider iocProvider);

        /// <summary>Needs the app: it is asked for only after CreateApp ran.</summary>
        public virtual IEnumerable<Assembly> GetViewModelAssemblies()
            => new[] { Mvx.IoCProvider.Resolve<IMvxApplication>().GetType().Assembly };

        public virtual IEnumerable<Assembly> GetViewAssemblies() => new[] { GetType().Assembly };

        protected virtual IEnumerable<Assembly> ValueConverterAssemblies
            => GetViewAssemblies().Concat(GetViewModelAssemblies()).Distinct();

        protected virtual IMvxViewsContainer CreateViewsContainer() => new MvxViewsContainer();

        protected abstract IMvxViewPresenter CreateViewPresenter();

        /// <summary>
        /// Registers each creatable converter with a parameterless constructor in ValueConverterAssemblies by its
        /// name without the "ValueConverter" or "Converter" ending (NotNullValueConverter as "NotNull").
        /// </summary>
        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            var converterTypes = ValueConverterAssemblies.SelectMany(a => a.CreatableTypes())
                .Where(t => typeof(IMvxValueConverter).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
            foreach (var type in converterTypes)
            {
                var name = type.Name.EndsWith("ValueConverter", StringComparison.Ordinal) ? type.Name[..^"ValueConverter".Length]
                    : type.Name.EndsWith("Converter", StringComparison.Ordinal) ? type.Name[..^"Converter".Length]
                    : type.Name;
                registry.AddOrOverwrite(name, (IMvxValueConverter)Activator.CreateInstance(type));
            }
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }
    }
}
