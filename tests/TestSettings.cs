using Xunit;

// The library keeps process-wide state (DssEntlib, Plugin filters, Message delegates), so tests
// run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
