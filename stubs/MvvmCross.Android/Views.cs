// Stands in for MvvmCross 8's Android half: the application class, activities, fragments and dialog fragments
// with a view model and a binding context, the views container that carries a view model request in an intent,
// and the presenter that shows a request's activity; written from the app's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
    public interface IMvxAndroidView : IMvxView, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
    {
        object DataContext { get; set; }
    }

    public interface IMvxAndroidView<TViewModel> : IMvxAndroidView, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
    }

    /// <summary>Names the view model a view shows when its type does not say it (IMvxView&lt;TViewModel&gt;).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxViewForAttribute : Attribute
    {
        public MvxViewForAttribute(Type viewModel)
        {
            ViewModel = viewModel;
        }

        public Type ViewModel { get; }
    }

    /// <summary>The application class: the running instance, and the app's setup run when it is created.</summary>
    public class MvxAndroidApplication : global::Android.App.Application
    {
        public MvxAndroidApplication()
        {
            Instance = this;
        }

        protected MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Instance = this;
        }

        public static MvxAndroidApplication Instance { get; private set; }

        public override void OnCreate()
        {
            base.OnCreate();
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(this).EnsureInitialized();
        }
    }

    public class MvxAndroidApplication<TMvxAndroidSetup, TApplication> : MvxAndroidApplication
        where TMvxAndroidSetup : MvxAndroidSetup, new()
        where TApplication : class, IMvxApplication
    {
        public MvxAndroidApplication()
        {
            MvxAndroidSetupSingleton.RegisterSetupType<TMvxAndroidSetup>();
        }

        protected MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            MvxAndroidSetupSingleton.RegisterSetupType<TMvxAndroidSetup>();
        }
    }

    /// <summary>
    /// An activity with a view model. Created from a request it loads the view model the intent carries (or, with
    /// none, the one the view is for); SetContentView(layout) inflates with bindings. The view model hears of the
    /// view's lifecycle.
    /// </summary>
    public class MvxActivity : AndroidX.AppCompat.App.AppCompatActivity, IMvxAndroidView
    {
        private IMvxViewModel _viewModel;

        public MvxActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
        }

        protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public override void SetContentView(int layoutResID) => SetContentView(this.BindingInflate(layoutResID, null));

        protected override void OnCreate(Bundle savedInstanceState)
        {
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            base.OnCreate(savedInstanceState);
            if (ViewModel == null && Mvx.IoCProvider.TryResolve<IMvxAndroidViewsContainer>(out var container))
            {
                var viewModel = container.Load(Intent, null, GetType());
                if (viewModel != null)
                    ViewModel = viewModel;
            }
            ViewModel?.ViewCreated();
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppearing();
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            ViewModel?.ViewAppeared();
        }

        protected override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        protected override void OnStop()
        {
            base.OnStop();
            ViewModel?.ViewDisappeared();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel?.ViewDestroy(IsFinishing);
            if (IsFinishing && Mvx.IoCProvider.TryResolve<IMvxAndroidViewsContainer>(out var container))
                container.Release(Intent);
            BindingContext?.ClearAllBindings();
        }
    }

    public class MvxActivity<TViewModel> : MvxActivity, IMvxAndroidView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public MvxActivity()
        {
        }

        protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public interface IMvxAndroidViewsContainer : IMvxViewsContainer
    {
        /// <summary>An intent starting the request's view, carrying the request (or the view model it holds).</summary>
        Intent GetIntentFor(MvxViewModelRequest request);

        /// <summary>The view model an activity's intent carries, else a new one of the type the view is for; null if none.</summary>
        IMvxViewModel Load(Intent intent, IMvxBundle savedState, Type viewType);

        /// <summary>Drops the view model an intent carried once its activity is finished.</summary>
        void Release(Intent intent);
    }

    /// <summary>
    /// Maps view model types to view types (the view for a type, its base classes, else its interfaces) and back.
    /// A request travels in the intent as the view model type's name and its parameters; a request holding a view
    /// model keeps it here under a key the intent carries.
    /// </summary>
    public class MvxAndroidViewsContainer : IMvxAndroidViewsContainer
    {
        private const string ExtraViewModelType = "MvxViewModelType", ExtraParameters = "MvxParameters", ExtraInstance = "MvxViewModelInstance";
        private static readonly Dictionary<int, IMvxViewModel> Instances = new Dictionary<int, IMvxViewModel>();
        private static int _lastInstanceKey;
        private readonly MvxViewsContainer _views = new MvxViewsContainer();
        private readonly Dictionary<Type, Type> _viewModelsByView = new Dictionary<Type, Type>();
        private readonly Context _applicationContext;

        public MvxAndroidViewsContainer(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        public void Add(Type viewModelType, Type viewType)
        {
            _views.Add(viewModelType, viewType);
            lock (_viewModelsByView)
                _viewModelsByView[viewType] = viewModelType;
        }

        /// <summary>Adds each view type that names its view model by IMvxView&lt;TViewModel&gt; or [MvxViewFor].</summary>
        public void AddAll(IEnumerable<Type> viewTypes)
        {
            foreach (var viewType in viewTypes.Where(t => typeof(IMvxView).IsAssignableFrom(t)))
                if (ViewModelTypeOf(viewType) is { } viewModelType)
                    Add(viewModelType, viewType);
        }

        private static Type ViewModelTypeOf(Type viewType)
            => viewType.GetCustomAttribute<MvxViewForAttribute>()?.ViewModel
               ?? viewType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxView<>))?.GetGenericArguments()[0];

        public Type GetViewType(Type viewModelType) => _views.GetViewType(viewModelType);

        /// <summary>
        /// This stub writes the view model type name and the string parameters as separate extras,
        /// and it keeps held view models in a static dictionary. MvvmCross serializes the request
        /// into a single extra and keeps held view models in its child view model cache.
        /// </summary>
        public virtual Intent GetIntentFor(MvxViewModelRequest request)
        {
            var viewType = GetViewType(request.ViewModelType) ?? throw new MvxException($"No view found for {request.ViewModelType?.FullName}");
            var intent = new Intent(_applicationContext, viewType);
            intent.PutExtra(ExtraViewModelType, request.ViewModelType.AssemblyQualifiedName);
            if (request.ParameterValues != null)
            {
                var parameters = new Bundle();
                foreach (var pair in request.ParameterValues)
                    parameters.PutString(pair.Key, pair.Value);
                intent.PutExtra(ExtraParameters, parameters);
            }
            if (request is MvxViewModelInstanceRequest { ViewModelInstance: { } viewModel })
                lock (Instances)
                {
                    Instances[++_lastInstanceKey] = viewModel;
                    intent.PutExtra(ExtraInstance, _lastInstanceKey);
                }
            return intent;
        }

        public virtual IMvxViewModel Load(Intent intent, IMvxBundle savedState, Type viewType)
        {
            var key = intent?.GetIntExtra(ExtraInstance, 0) ?? 0;
            lock (Instances)
                if (key != 0 && Instances.TryGetValue(key, out var instance))
                    return instance;

            var typeName = intent?.GetStringExtra(ExtraViewModelType);
            Type viewModelType = typeName == null ? null : Type.GetType(typeName);
            if (viewModelType == null)
                lock (_viewModelsByView)
                    viewModelType = _viewModelsByView.GetValueOrDefault(viewType) ?? ViewModelTypeOf(viewType);
            if (viewModelType == null)
                return null;

            var parameters = intent?.GetBundleExtra(ExtraParameters);
            var values = parameters?.KeySet().ToDictionary(k => k, k => parameters.GetString(k)) ?? new Dictionary<string, string>();
            return Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(viewModelType, new MvxBundle(values)), savedState);
        }

        public void Release(Intent intent)
        {
            var key = intent?.GetIntExtra(ExtraInstance, 0) ?? 0;
            lock (Instances)
                Instances.Remove(key);
        }
    }
}

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    public interface IMvxFragmentView : IMvxAndroidView
    {
    }

    public static class MvxFragmentExtensions
    {
        /// <summary>Gives the fragment an Android binding context over its activity's inflater, holding its data context.</summary>
        public static void EnsureBindingContextIsSet(this IMvxFragmentView fragment)
        {
            if (!(fragment.BindingContext is IMvxAndroidBindingContext))
                fragment.BindingContext = new MvxAndroidBindingContext(null, fragment, fragment.BindingContext?.DataContext);
        }
    }

    /// <summary>A fragment with a view model and a binding context (its activity's inflater); bindings end with its view.</summary>
    public class MvxFragment : AndroidX.Fragment.App.Fragment, IMvxFragmentView
    {
        private IMvxViewModel _viewModel;

        public MvxFragment()
        {
            BindingContext = new MvxAndroidBindingContext(null, this);
        }

        protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(null, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => LayoutInflater ?? Activity?.LayoutInflater;

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public void EnsureBindingContextIsSet() => MvxFragmentExtensions.EnsureBindingContextIsSet(this);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel?.ViewCreated();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        public override void OnStop()
        {
            base.OnStop();
            ViewModel?.ViewDisappeared();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext?.ClearAllBindings();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel?.ViewDestroy();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    /// <summary>A dialog fragment with a view model and a binding context; bindings end with its dialog's view.</summary>
    public class MvxDialogFragment : AndroidX.Fragment.App.DialogFragment, IMvxFragmentView
    {
        private IMvxViewModel _viewModel;

        public MvxDialogFragment()
        {
            BindingContext = new MvxAndroidBindingContext(null, this);
        }

        protected MvxDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(null, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => LayoutInflater ?? Activity?.LayoutInflater;

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public void EnsureBindingContextIsSet() => MvxFragmentExtensions.EnsureBindingContextIsSet(this);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel?.ViewCreated();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext?.ClearAllBindings();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel?.ViewDestroy();
        }
    }

    public class MvxDialogFragment<TViewModel> : MvxDialogFragment, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}

namespace MvvmCross.Platforms.Android.Presenters
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    /// <summary>
    /// Shows a request by starting its view's activity with the request in the intent (from the activity in front,
    /// on the UI thread); closes a view model by finishing the activities showing it.
    /// </summary>
    public class MvxAndroidViewPresenter : MvxViewPresenter, IMvxAndroidViewPresenter
    {
        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            AndroidViewAssemblies = androidViewAssemblies;
        }

        protected IEnumerable<Assembly> AndroidViewAssemblies { get; }

        /// <summary>
        /// This stub shows only activity views: any other view type is logged as an error and gives
        /// false. MvvmCross's Android presenter also shows fragments and dialog fragments, placing
        /// them by their presentation attributes.
        /// </summary>
        public override Task<bool> Show(MvxViewModelRequest request)
        {
            var container = Mvx.IoCProvider.Resolve<IMvxAndroidViewsContainer>();
            var viewType = container.GetViewType(request.ViewModelType);
            if (viewType == null || !typeof(Activity).IsAssignableFrom(viewType))
            {
                MvvmCross.Binding.MvxBindingLog.Error("No activity to show {0} (view found: {1})", request.ViewModelType?.Name, viewType?.Name);
                return Task.FromResult(false);
            }

            var intent = container.GetIntentFor(request);
            MvxAndroidMainThread.Run(() =>
            {
                var from = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                if (from == null)
                    intent.AddFlags(ActivityFlags.NewTask);
                (from ?? global::Android.App.Application.Context).StartActivity(intent);
            });
            return Task.FromResult(true);
        }

        /// <summary>
        /// Closing in this stub only finishes the activities whose view model is this one.
        /// MvvmCross's presenter also closes fragments and dialog fragments showing it.
        /// </summary>
        public override Task<bool> Close(IMvxViewModel viewModel)
        {
            var views = Mvx.IoCProvider.Resolve<MvxAndroidLifetimeMonitor>().Activities
                .Where(a => a is IMvxView view && ReferenceEquals(view.ViewModel, viewModel) && !a.IsFinishing).ToList();
            MvxAndroidMainThread.Run(() => views.ForEach(a => a.Finish()));
            return Task.FromResult(views.Count > 0);
        }
    }
}

// The app imports these namespaces but uses none of their members; the markers only make them exist.
namespace MvvmCross.Platforms.Android.Views.Base
{
    internal static class NamespaceMarker { }
}

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    internal static class NamespaceMarker { }
}
