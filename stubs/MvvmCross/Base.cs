// Stands in for MvvmCross 8 core: named-instance registry, main-thread dispatch and logging hooks, and the
// namespaces the app imports without using a member of them; written from the app's calls.
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace MvvmCross.Base
{
    public interface IMvxNamedInstanceRegistry<in T>
    {
        /// <summary>Stores the instance under the name, replacing one stored there before.</summary>
        void AddOrOverwrite(string name, T instance);
    }

    /// <summary>
    /// Runs work on the UI thread. The platform half registers one; bindings move values to views through it
    /// when it is there.
    /// </summary>
    public interface IMvxMainThreadAsyncDispatcher
    {
        bool IsOnMainThread { get; }
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);
    }
}

namespace MvvmCross.Logging
{
    /// <summary>Loggers from the factory setup registers (the app's CreateLogFactory/CreateLogProvider).</summary>
    public static class MvxLogHost
    {
        public static ILogger Default => GetLog("MvvmCross");

        public static ILogger GetLog(string category)
            => Mvx.IoCProvider.TryResolve<ILoggerFactory>(out var factory) ? factory.CreateLogger(category) : null;
    }
}

// The app imports these namespaces but uses none of their members; the markers only make them exist.
namespace MvvmCross.Messenger
{
    internal static class NamespaceMarker { }
}

namespace MvvmCross.WeakSubscription
{
    internal static class NamespaceMarker { }
}

namespace MvvmCross.Localization
{
    internal static class NamespaceMarker { }
}
