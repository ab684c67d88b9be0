using Xunit;

// The program's singletons (code base pool, settings, solution manager) are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
