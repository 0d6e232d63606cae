using Xunit;

// The app's IoC container, the Android host and the logging are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
