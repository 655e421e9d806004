using Xunit;

// Mono's class loader and WinForms are not safe for test classes running side by side: run them one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
