using Xunit;

// The client runs on the engine stand-in's one player loop and its singletons, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
