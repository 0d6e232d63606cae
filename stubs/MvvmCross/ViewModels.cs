// Stands in for MvvmCross 8 core: property change notification, view models and their lifecycle, bundles
// and requests, the view model locator and loader, the application and its start; written from the app's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Binding.Extensions;
using MvvmCross.Exceptions;
using MvvmCross.Navigation;
using MvvmCross.Navigation.EventArguments;

namespace MvvmCross.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            RaisePropertyChanged(((MemberExpression)body).Member.Name);
        }

        public virtual void RaisePropertyChanged([CallerMemberName] string whichProperty = "")
            => RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));

        public virtual void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
            => PropertyChanged?.Invoke(this, changedArgs);

        /// <summary>An empty property name tells listeners that every property may have changed.</summary>
        public void RaiseAllPropertiesChanged() => RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));

        /// <summary>Stores and announces the value; returns false and announces nothing when it is unchanged.</summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    /// <summary>
    /// Lifecycle as run here: the locator constructs the view model (constructor injection), calls its public
    /// Init methods with the request's parameters, then Start and Prepare; the loader then calls Prepare(param)
    /// when navigating with a parameter, and Initialize (kept in InitializeTask). The views call the View* methods.
    /// </summary>
    public interface IMvxViewModel : INotifyPropertyChanged
    {
        void ViewCreated();
        void ViewAppearing();
        void ViewAppeared();
        void ViewDisappearing();
        void ViewDisappeared();
        void ViewDestroy(bool viewFinishing = true);
        void Start();
        void Prepare();
        Task Initialize();
        Task InitializeTask { get; set; }
    }

    public interface IMvxViewModel<in TParameter> : IMvxViewModel
    {
        void Prepare(TParameter parameter);
    }

    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        public virtual void ViewCreated() { }
        public virtual void ViewAppearing() { }
        public virtual void ViewAppeared() { }
        public virtual void ViewDisappearing() { }
        public virtual void ViewDisappeared() { }
        public virtual void ViewDestroy(bool viewFinishing = true) { }

        /// <summary>The parameterless Init a view model calls (or is called through) when it has none of its own.</summary>
        public virtual void Init() { }

        public virtual void Start() { }
        public virtual void Prepare() { }
        public virtual Task Initialize() => Task.CompletedTask;
        public Task InitializeTask { get; set; }
    }

    public abstract class MvxViewModel<TParameter> : MvxViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }

    /// <summary>The view model of views that have none of their own.</summary>
    public sealed class MvxNullViewModel : MvxViewModel
    {
    }

    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle(IDictionary<string, string> data = null)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest()
        {
        }

        public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterBundle?.Data;
            PresentationValues = presentationBundle?.Data;
        }

        public Type ViewModelType { get; set; }
        public IDictionary<string, string> ParameterValues { get; set; }
        public IDictionary<string, string> PresentationValues { get; set; }
    }

    /// <summary>A request for a view model that already exists: navigation has created and prepared it.</summary>
    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance) : base(viewModelInstance.GetType())
        {
            ViewModelInstance = viewModelInstance;
        }

        public IMvxViewModel ViewModelInstance { get; set; }
    }

    public interface IMvxViewModelLocator
    {
        IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState, IMvxNavigateEventArgs navigateEventArgs);
    }

    public class MvxDefaultViewModelLocator : IMvxViewModelLocator
    {
        public virtual IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState, IMvxNavigateEventArgs navigateEventArgs)
        {
            if (!typeof(IMvxViewModel).IsAssignableFrom(viewModelType) || viewModelType.IsAbstract || viewModelType.IsInterface)
                throw new MvxException($"Cannot construct view model of type {viewModelType?.FullName}");

            var viewModel = (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(viewModelType);
            CallInitMethods(viewModel, parameterValues);
            viewModel.Start();
            viewModel.Prepare();
            return viewModel;
        }

        /// <summary>
        /// Calls each public Init of the view model's own classes whose parameters are all in the bundle (by name,
        /// converted from their text) or optional.
        /// </summary>
        private static void CallInitMethods(IMvxViewModel viewModel, IMvxBundle parameterValues)
        {
            var data = parameterValues?.Data ?? new Dictionary<string, string>();
            var methods = viewModel.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == "Init" && m.DeclaringType != typeof(MvxViewModel));
            foreach (var method in methods)
            {
                var parameters = method.GetParameters();
                if (!parameters.All(p => data.ContainsKey(p.Name) || p.HasDefaultValue))
                    continue;
                var arguments = parameters
                    .Select(p => data.TryGetValue(p.Name, out var text) ? p.ParameterType.MakeSafeValue(text) : p.DefaultValue)
                    .ToArray();
                method.Invoke(viewModel, arguments);
            }
        }
    }

    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);
        IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        private readonly IMvxViewModelLocator _locator;

        public MvxViewModelLoader(IMvxViewModelLocator locator)
        {
            _locator = locator;
        }

        /// <summary>An instance request gives back its view model as it is; otherwise a new one is loaded.</summary>
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            if (request is MvxViewModelInstanceRequest { ViewModelInstance: not null } instanceRequest)
                return instanceRequest.ViewModelInstance;
            var viewModel = Locate(request, savedState, navigationArgs);
            viewModel.InitializeTask = viewModel.Initialize();
            return viewModel;
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            if (request is MvxViewModelInstanceRequest { ViewModelInstance: not null } instanceRequest)
                return instanceRequest.ViewModelInstance;
            var viewModel = Locate(request, savedState, navigationArgs);
            if (viewModel is not IMvxViewModel<TParameter> withParameter)
                throw new MvxException($"{viewModel.GetType().Name} takes no parameter of type {typeof(TParameter).Name}");
            withParameter.Prepare(param);
            viewModel.InitializeTask = viewModel.Initialize();
            return viewModel;
        }

        private IMvxViewModel Locate(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs)
        {
            var viewModel = _locator.Load(request.ViewModelType, new MvxBundle(request.ParameterValues), savedState,
                navigationArgs ?? new MvxNavigateEventArgs(request.ViewModelType));
            return viewModel ?? throw new MvxException($"Failed to load view model for {request.ViewModelType?.FullName}");
        }
    }

    public interface IMvxApplication
    {
        void Initialize();
        IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request);
    }

    public class MvxApplication : IMvxApplication
    {
        private IMvxViewModelLocator _defaultLocator;

        public virtual void Initialize()
        {
        }

        protected virtual IMvxViewModelLocator CreateDefaultViewModelLocator() => new MvxDefaultViewModelLocator();

        public IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request)
            => _defaultLocator ??= CreateDefaultViewModelLocator();

        /// <summary>Registers the start that navigates to TViewModel when the platform starts the app.</summary>
        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
            => Mvx.IoCProvider.RegisterSingleton<IMvxAppStart>(new MvxAppStart<TViewModel>());
    }

    public interface IMvxAppStart
    {
        bool IsStarted { get; }
        Task StartAsync(object hint = null);
    }

    public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
    {
        public bool IsStarted { get; private set; }

        public async Task StartAsync(object hint = null)
        {
            IsStarted = true;
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<TViewModel>().ConfigureAwait(true);
        }
    }
}
