using Xunit;

// The module's views are WinForms controls: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
