// Stands in for MvvmCross 8's Android half: the Android setup (its start-up on top of the core's), the setup
// singleton activities and the application run it through, the UI-thread dispatcher and the current top activity;
// written from the app's calls (its Setup, DortaRiaActivity, AndroidUI).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Core;
using MvvmCross.Exceptions;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Color;
using MvvmCross.Presenters;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidCurrentTopActivity
    {
        /// <summary>The activity in front, or null when none is.</summary>
        Activity Activity { get; }
    }

    /// <summary>
    /// Follows the activities through the application's lifecycle callbacks: the one created, started or resumed
    /// last is in front; when it is destroyed the one below it is.
    /// </summary>
    public class MvxAndroidLifetimeMonitor : Java.Lang.Object, IActivityLifecycleCallbacks, IMvxAndroidCurrentTopActivity
    {
        private readonly List<Activity> _activities = new List<Activity>();
        private Activity _top;

        public Activity Activity
        {
            get
            {
                lock (_activities)
                    return _top;
            }
        }

        /// <summary>The activities alive now, oldest first.</summary>
        public IReadOnlyList<Activity> Activities
        {
            get
            {
                lock (_activities)
                    return _activities.ToList();
            }
        }

        private void Front(Activity activity)
        {
            lock (_activities)
            {
                if (!_activities.Contains(activity))
                    _activities.Add(activity);
                _top = activity;
            }
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => Front(activity);
        public void OnActivityStarted(Activity activity) => Front(activity);
        public void OnActivityResumed(Activity activity) => Front(activity);
        public void OnActivityPaused(Activity activity) { }
        public void OnActivityStopped(Activity activity) { }
        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }

        public void OnActivityDestroyed(Activity activity)
        {
            lock (_activities)
            {
                _activities.Remove(activity);
                if (_top == activity)
                    _top = _activities.LastOrDefault(a => !a.IsFinishing) ?? _activities.LastOrDefault();
            }
        }
    }

    /// <summary>Runs work on the UI thread (the main looper's).</summary>
    public class MvxAndroidMainThreadDispatcher : IMvxMainThreadAsyncDispatcher
    {
        public bool IsOnMainThread => Looper.MainLooper.IsCurrentThread;

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            if (IsOnMainThread)
            {
                action();
                return Task.CompletedTask;
            }
            var done = new TaskCompletionSource<bool>();
            new Handler(Looper.MainLooper).Post(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e) when (maskExceptions)
                {
                    MvvmCross.Binding.MvxBindingLog.Error("Work on the UI thread failed: {0}", e);
                    done.SetResult(false);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }
    }

    internal static class MvxAndroidMainThread
    {
        /// <summary>Runs the action now on the UI thread, else posts it there.</summary>
        public static void Run(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
                action();
            else
                new Handler(Looper.MainLooper).Post(action);
        }
    }
}

namespace MvvmCross.Platforms.Android.Core
{
    /// <summary>
    /// The core start-up (MvxSetup) with the Android parts: the UI-thread dispatcher, the top activity monitor
    /// (hooked to the application's activity callbacks), the native color, a views container that turns requests
    /// into intents, an activity presenter, and the Android target bindings ahead of the app's own.
    /// </summary>
    public abstract class MvxAndroidSetup : MvxSetup
    {
        protected Context ApplicationContext { get; private set; }

        public virtual void PlatformInitialize(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public override void InitializePrimary()
        {
            base.InitializePrimary();
            var ioc = Mvx.IoCProvider;
            ioc.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(new MvxAndroidMainThreadDispatcher());
            var monitor = new MvxAndroidLifetimeMonitor();
            ioc.RegisterSingleton<IMvxAndroidCurrentTopActivity>(monitor);
            ioc.RegisterSingleton(monitor);
            (ApplicationContext as Application)?.RegisterActivityLifecycleCallbacks(monitor);
            ioc.RegisterSingleton<IMvxNativeColor>(new MvvmCross.Plugin.Color.Platforms.Android.MvxAndroidColor());
        }

        public override void InitializeSecondary()
        {
            base.InitializeSecondary();
            var ioc = Mvx.IoCProvider;
            if (ioc.Resolve<IMvxViewsContainer>() is IMvxAndroidViewsContainer container)
                ioc.RegisterSingleton(container);
            if (ioc.Resolve<IMvxViewPresenter>() is IMvxAndroidViewPresenter presenter)
                ioc.RegisterSingleton(presenter);
        }

        /// <summary>Assemblies whose view classes layouts name; reading them loads them for the layout inflater.</summary>
        protected virtual IEnumerable<Assembly> AndroidViewAssemblies
            => new[] { typeof(View).Assembly, typeof(MvxListView).Assembly, GetType().Assembly };

        protected sealed override IMvxViewsContainer CreateViewsContainer() => CreateViewsContainer(ApplicationContext);

        /// <summary>A container holding the views of AndroidViewAssemblies that name their view model type.</summary>
        protected virtual IMvxAndroidViewsContainer CreateViewsContainer(Context applicationContext)
        {
            var container = new MvxAndroidViewsContainer(applicationContext);
            container.AddAll(AndroidViewAssemblies.Concat(GetViewAssemblies()).Distinct().SelectMany(a => a.CreatableTypes()));
            return container;
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter(AndroidViewAssemblies);

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
            MvxAndroidBindingBuilder.FillTargetFactories(registry);
        }
    }

    /// <summary>
    /// Runs the app's setup once per process. Its type is the one registered, else the MvxAndroidSetup class of the
    /// application's assembly, else one found among the loaded assemblies.
    /// </summary>
    public class MvxAndroidSetupSingleton
    {
        private static readonly object Lock = new object();
        private static MvxAndroidSetupSingleton _instance;
        private static Type _setupType;
        private readonly Context _applicationContext;
        private MvxAndroidSetup _setup;
        private bool _initializing;

        protected MvxAndroidSetupSingleton(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        public MvxAndroidSetup PlatformSetup => _setup;

        public static void RegisterSetupType<TMvxAndroidSetup>() where TMvxAndroidSetup : MvxAndroidSetup, new()
        {
            lock (Lock)
                _setupType = typeof(TMvxAndroidSetup);
        }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (Lock)
                return _instance ??= new MvxAndroidSetupSingleton(applicationContext?.ApplicationContext ?? applicationContext);
        }

        /// <summary>Forgets the setup that ran and the registered type, so a new app start runs setup again.</summary>
        public static void ClearSingleton()
        {
            lock (Lock)
            {
                _instance = null;
                _setupType = null;
            }
        }

        /// <summary>Creates and initializes the setup unless it ran (or is running on this thread) already.</summary>
        public virtual void EnsureInitialized()
        {
            lock (Lock)
            {
                if (_setup != null || _initializing)
                    return;
                _initializing = true;
                try
                {
                    var setup = (MvxAndroidSetup)Activator.CreateInstance(_setupType ?? FindSetupType());
                    setup.PlatformInitialize(_applicationContext);
                    setup.Initialize();
                    _setup = setup;
                }
                finally
                {
                    _initializing = false;
                }
            }
        }

        private Type FindSetupType()
        {
            bool IsSetup(Type t) => typeof(MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null;
            var own = _applicationContext?.GetType().Assembly.CreatableTypes().FirstOrDefault(IsSetup);
            return own ?? AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.CreatableTypes()).FirstOrDefault(IsSetup)
                   ?? throw new MvxException("No MvxAndroidSetup class found; register one with RegisterSetupType");
        }
    }
}
