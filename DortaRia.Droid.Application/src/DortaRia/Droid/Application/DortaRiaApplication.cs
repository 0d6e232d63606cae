using System;
using Android.App;
using Android.Runtime;
using DortaRia.Common.MobileLogging;
using DortaRia.Droid.Logging;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Views;

namespace DortaRia.Droid.Application
{
    /// <summary>
    /// The application the manifest names. It runs the app's Setup when created and keeps the IoC
    /// container (StateStore) for the whole process, so a second Setup run reuses it.
    /// </summary>
    [Application]
    public class DortaRiaApplication : MvxAndroidApplication<Setup, DortaRia.Droid.App>
    {
        public DortaRiaApplication()
        {
        }

        public DortaRiaApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IMvxIoCProvider StateStore { get; set; }

        public override void OnCreate()
        {
            // App.UpdateLanguage falls back to this context when it is given none.
            DortaRia.Droid.App.DortaRiaApplicationContext = this;
            // The log's sinks are registered before Setup runs, so its first traces are kept: a debug build writes
            // to the debug output (logcat), a release build sends events and errors to Application Insights.
            Log.Init(() => System.Environment.StackTrace);
#if DEBUG
            Log.RegisterLogger(new DebugLogger());
            Log.RegisterLogger(new DebugAssertLogger());
#else
            Log.RegisterLogger(new AppInsightsLogger());
#endif
            base.OnCreate();
        }
    }
}
