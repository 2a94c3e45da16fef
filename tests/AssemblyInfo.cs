using Xunit;

// The device monitor and the settings are process-wide singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
