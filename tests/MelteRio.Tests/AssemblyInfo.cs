using Xunit;

// WinForms controls belong to the thread that made them: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
