// Stands in for MvvmCross 8 core: the navigation service, view presenter and views container contracts,
// written from the app's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross.Logging;
using MvvmCross.Navigation.EventArguments;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation.EventArguments
{
    public interface IMvxNavigateEventArgs
    {
        /// <summary>The view model type asked for (an interface when the caller names one).</summary>
        Type ViewModelType { get; }
    }

    public class MvxNavigateEventArgs : IMvxNavigateEventArgs
    {
        public MvxNavigateEventArgs(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; }
    }
}

namespace MvvmCross.Navigation
{
    /// <summary>
    /// This interface has no navigation or close events, and its Navigate and Close overloads take
    /// no CancellationToken. MvvmCross 8's IMvxNavigationService has both.
    /// </summary>
    public interface IMvxNavigationService
    {
        Task<bool> Navigate(MvxViewModelRequest request, IMvxBundle presentationBundle = null);
        Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null);
        Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null);
        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null);
        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel<TParameter>;
        Task<bool> Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null);
        Task<bool> Navigate<TParameter>(IMvxViewModel<TParameter> viewModel, TParameter param, IMvxBundle presentationBundle = null);
        Task<bool> Close(IMvxViewModel viewModel);
    }

    /// <summary>
    /// Creates the view model through the loader (locator, constructor injection, lifecycle up to Initialize) and
    /// hands an instance request for it to the registered IMvxViewPresenter, which shows its view.
    /// </summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxViewModelLoader _loader;

        public MvxNavigationService(IMvxViewModelLoader loader)
        {
            _loader = loader;
        }

        protected virtual IMvxViewPresenter Presenter => Mvx.IoCProvider.Resolve<IMvxViewPresenter>();

        public Task<bool> Navigate(MvxViewModelRequest request, IMvxBundle presentationBundle = null)
            => Show(() => _loader.LoadViewModel(request, null), request.ViewModelType, presentationBundle ?? Bundle(request.PresentationValues));

        public Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null)
            => Navigate(new MvxViewModelRequest(viewModelType), presentationBundle);

        public Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null)
            => Show(() => _loader.LoadViewModel(new MvxViewModelRequest(viewModelType), param, null), viewModelType, presentationBundle);

        public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null)
            => Navigate(typeof(TViewModel), presentationBundle);

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null)
            where TViewModel : IMvxViewModel<TParameter>
            => Navigate(typeof(TViewModel), param, presentationBundle);

        /// <summary>An existing view model is shown as it is; Initialize runs if it never ran.</summary>
        public Task<bool> Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null)
            => Show(() =>
            {
                viewModel.InitializeTask ??= viewModel.Initialize();
                return viewModel;
            }, viewModel.GetType(), presentationBundle);

        public Task<bool> Navigate<TParameter>(IMvxViewModel<TParameter> viewModel, TParameter param, IMvxBundle presentationBundle = null)
            => Show(() =>
            {
                viewModel.Prepare(param);
                viewModel.InitializeTask = viewModel.Initialize();
                return viewModel;
            }, viewModel.GetType(), presentationBundle);

        public Task<bool> Close(IMvxViewModel viewModel) => Presenter.Close(viewModel);

        private async Task<bool> Show(Func<IMvxViewModel> load, Type requestedType, IMvxBundle presentationBundle)
        {
            IMvxViewModel viewModel;
            try
            {
                viewModel = load();
            }
            catch (Exception e)
            {
                MvxLogHost.Default?.LogError(e, "Navigation to {ViewModelType} failed", requestedType?.Name);
                throw;
            }

            var request = new MvxViewModelInstanceRequest(viewModel) { PresentationValues = presentationBundle?.Data };
            return await Presenter.Show(request).ConfigureAwait(true);
        }

        private static IMvxBundle Bundle(IDictionary<string, string> values) => values == null ? null : new MvxBundle(values);
    }
}

namespace MvvmCross.Presenters
{
    /// <summary>Shows the view of a requested view model and closes the view of a view model (the platform half).</summary>
    public interface IMvxViewPresenter
    {
        Task<bool> Show(MvxViewModelRequest request);
        Task<bool> Close(IMvxViewModel viewModel);
    }

    public abstract class MvxViewPresenter : IMvxViewPresenter
    {
        public abstract Task<bool> Show(MvxViewModelRequest request);
        public abstract Task<bool> Close(IMvxViewModel viewModel);
    }
}

namespace MvvmCross.Views
{
    public interface IMvxView
    {
        IMvxViewModel ViewModel { get; set; }
    }

    public interface IMvxView<TViewModel> : IMvxView where TViewModel : class, IMvxViewModel
    {
        new TViewModel ViewModel { get; set; }
    }

    public interface IMvxViewsContainer
    {
        void Add(Type viewModelType, Type viewType);
        /// <summary>The view for the view model type, else for its base classes, else its interfaces; null if none.</summary>
        Type GetViewType(Type viewModelType);
    }

    public class MvxViewsContainer : IMvxViewsContainer
    {
        private readonly Dictionary<Type, Type> _views = new Dictionary<Type, Type>();

        public void Add(Type viewModelType, Type viewType)
        {
            lock (_views)
                _views[viewModelType] = viewType;
        }

        /// <summary>Adds every view type that names its view model type as IMvxView&lt;TViewModel&gt;.</summary>
        public void AddAll(IEnumerable<Type> viewTypes)
        {
            foreach (var viewType in viewTypes)
            {
                var viewModelType = viewType.GetInterfaces()
                    .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxView<>))
                    ?.GetGenericArguments()[0];
                if (viewModelType != null)
                    Add(viewModelType, viewType);
            }
        }

        /// <summary>
        /// In this stub, a view model type with no view found through its base classes or
        /// interfaces gives null. MvvmCross's container does not walk base classes; it asks its
        /// view finders and throws KeyNotFoundException when none of them finds a view.
        /// </summary>
        public Type GetViewType(Type viewModelType)
        {
            lock (_views)
            {
                for (var t = viewModelType; t != null; t = t.BaseType)
                    if (_views.TryGetValue(t, out var view))
                        return view;
                return viewModelType?.GetInterfaces().Select(i => _views.GetValueOrDefault(i)).FirstOrDefault(v => v != null);
            }
        }
    }
}
