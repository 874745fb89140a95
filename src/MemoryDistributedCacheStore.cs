/*
 * Stores every value as a serialized string in a MemoryDistributedCache built from CacheOptions on
 * first use; unlike InMemoryStore it has no path without a serializer.
 */
using Miberel.Caching.Interfaces;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;

namespace Miberel.Caching.InMemory
{
    public class MemoryDistributedCacheStore : ICacheStore
    {
        private readonly ISerializer _serializer;
        private MemoryDistributedCache _cache;
        public MemoryDistributedCacheStore(ISerializer serializer) => this._serializer = serializer;
        public MemoryDistributedCacheOptions CacheOptions { get; set; }
        /// <summary>
        /// The distributed cache sizes each entry by its byte length, so a SizeLimit here counts
        /// UTF-8 bytes, not entries.
        /// </summary>
        private MemoryDistributedCache Cache => this._cache ??= new MemoryDistributedCache(Options.Create(this.CacheOptions));
        public void Set<T>(string key, T value) => this.Cache.SetString(key, this._serializer.Serialize(value));
        public T Get<T>(string key) => this._serializer.Deserialize<T>(this.Cache.GetString(key));
    }
}
