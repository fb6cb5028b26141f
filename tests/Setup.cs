using Xunit;

// The engine stand-in keeps its objects in one static registry, so scenes load one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
