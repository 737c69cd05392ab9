using Xunit;

// The stand-ins are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
