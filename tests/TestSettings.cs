using Xunit;

// The app's IoC container, the Android host and the logging are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DortaRia.Tests
{
    internal static class TestThreadPool
    {
        /// <summary>
        /// The app's flows wait on dialogs and views from pool threads (Task.Run), and earlier tests' app instances leave
        /// such waits behind; with the pool's default minimum a later test's worker starts only after the device's waits end.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Widen() => System.Threading.ThreadPool.SetMinThreads(64, 64);
    }
}
