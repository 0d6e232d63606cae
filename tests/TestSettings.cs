using Xunit;

// The app's IoC container, the Android host and the logging are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DortaRia.Tests
{
    internal static class TestThreadPool
    {
        /// <summary>
        /// The app's flows run on pool threads (Task.Run) and wait there on dialogs and views; workers that start at once
        /// keep such a flow within the device's 30 s command waits on a busy machine.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Widen() => System.Threading.ThreadPool.SetMinThreads(64, 64);
    }
}
