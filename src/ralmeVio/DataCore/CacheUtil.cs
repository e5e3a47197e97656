using System;
using System.IO;
using System.Runtime.Caching;

namespace ralmeVio.DataCore
{
    /// <summary>
    /// In-process cache of query results (MemoryCache.Default). An entry made through a CacheUtil
    /// with a storage file ends when that file is rewritten: the entry keeps the file's last write
    /// time and counts as missing once the time differs. Cached objects are handed out as they are,
    /// so callers share them.
    /// </summary>
    public class CacheUtil
    {
        private readonly string storageFile;

        public CacheUtil()
        {
        }

        public CacheUtil(string storageFile)
        {
            this.storageFile = storageFile;
        }

        /// <summary>Returns the cached value of key, or loads, caches and returns it on a miss.</summary>
        public T GetFromCache<T>(string key, Func<T> loader)
        {
            Entry entry = Find(key);
            if (entry == null)
            {
                entry = new Entry { Value = loader(), Stamp = Stamp(storageFile), StorageFile = storageFile };
                MemoryCache.Default.Set(key, entry, ObjectCache.InfiniteAbsoluteExpiration);
            }
            return (T)entry.Value;
        }

        public bool CheckIsInCache(string key)
        {
            return Find(key) != null;
        }

        public void RemoveFromCache(string key)
        {
            MemoryCache.Default.Remove(key);
        }

        private static Entry Find(string key)
        {
            Entry entry = MemoryCache.Default.Get(key) as Entry;
            if (entry != null && entry.StorageFile != null && entry.Stamp != Stamp(entry.StorageFile))
            {
                MemoryCache.Default.Remove(key);
                return null;
            }
            return entry;
        }

        private static long Stamp(string file)
        {
            return file != null && File.Exists(file) ? File.GetLastWriteTimeUtc(file).Ticks : 0;
        }

        private class Entry
        {
            public object Value;
            public long Stamp;
            public string StorageFile;
        }
    }
}
