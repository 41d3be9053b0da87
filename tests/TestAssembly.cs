using Xunit;

// Mono's WinForms is not safe when two test threads build forms at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
