using Xunit;

// Mono's Windows Forms runs one message loop at a time well: test classes that make windows on their own
// threads must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
