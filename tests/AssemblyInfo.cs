using Xunit;

// The engine's world and the scripts' statics are shared: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
