using Xunit;

// The tests share the machine's (Mono's) registry and event log, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
