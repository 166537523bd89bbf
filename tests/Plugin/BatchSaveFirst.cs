using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Tests.Plugin.BatchSaveFirst", "Tests")]

namespace Tests.Plugin;

// Mono's Windows Forms sends what any thread posts to its synchronization context to the thread that made the first
// control, for good. The batch-save tests run their window on a thread of their own that must get those posts, so they
// go first; the plug-in's host (this thread) then keeps its own (CadHost's ExtensionLoader).
public class BatchSaveFirst : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections) =>
        testCollections.OrderBy(collection => collection.DisplayName.Contains(".BatchSave.") ? 0 : 1);
}
