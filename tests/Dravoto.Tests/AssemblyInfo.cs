using Xunit;

// The libraries keep static state (SplitTests, Configuration, IncompleteFeatures): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
