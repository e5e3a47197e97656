/*
 * Checks that Factory instances on one thread share one data context, that another thread gets its
 * own, and that disposing any Factory of the thread replaces it. Then checks that a CacheUtil
 * entry bound to a storage file is dropped once that file is rewritten.
 */
using System.IO;
using System.Threading;
using ralmeVio.Data.DataContext;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using Xunit;

namespace ralmeVio.Data.Tests
{
    public class DataCoreTests : IClassFixture<StandInDatabase>
    {
        [Fact]
        public void FactoriesOfOneThreadShareOneContextUntilDisposed()
        {
            var first = new Factory();
            var second = new Factory();
            Assert.Same(first.FactoryContext, second.FactoryContext);

            calviNoDataContext other = null;
            var thread = new Thread(() => other = new Factory().FactoryContext);
            thread.Start();
            thread.Join();
            Assert.NotNull(other);
            Assert.NotSame(first.FactoryContext, other);

            var before = first.FactoryContext;
            // Disposing second, not first, still gives first a new context, so the context belongs
            // to the thread rather than to a Factory instance.
            second.Dispose();
            Assert.NotSame(before, first.FactoryContext);
        }

        [Fact]
        public void CacheEntryWithStorageFileEndsWhenTheFileIsRewritten()
        {
            string file = Path.GetTempFileName();
            var cache = new CacheUtil(file);
            int loads = 0;
            cache.GetFromCache("storage-file-entry", () => ++loads);
            // The second call returns the cached 1 without running the loader again.
            Assert.Equal(1, cache.GetFromCache("storage-file-entry", () => ++loads));

            // The pause puts the rewrite clearly after the moment the entry was cached.
            Thread.Sleep(20);
            File.WriteAllText(file, "\n");
            Assert.False(cache.CheckIsInCache("storage-file-entry"));
            Assert.Equal(2, cache.GetFromCache("storage-file-entry", () => ++loads));
            File.Delete(file);
        }
    }
}
