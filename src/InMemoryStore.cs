/*
 * Keeps values in a MemoryCache built from CacheOptions on first use. It stores the object itself
 * when no serializer is given, otherwise its serialized string.
 */
using Miberel.Caching.Interfaces;
using Microsoft.Extensions.Caching.Memory;

namespace Miberel.Caching.InMemory
{
    public class InMemoryStore : ICacheStore
    {
        private readonly ISerializer _serializer;
        private MemoryCache _cache;
        public InMemoryStore(ISerializer serializer) => this._serializer = serializer;
        public MemoryCacheOptions CacheOptions { get; set; }
        /// <summary>
        /// CacheOptions is read only here, on the first Set or Get, so later changes to it have no
        /// effect.
        /// </summary>
        private MemoryCache Cache => this._cache ??= new MemoryCache(this.CacheOptions);
        /// <summary>
        /// Giving each entry a size of 1 makes a SizeLimit count entries; MemoryCache refuses
        /// unsized entries once a limit is set.
        /// </summary>
        public void Set<T>(string key, T value) => this.Cache.Set(key, this._serializer == null ? (object)value : this._serializer.Serialize(value), new MemoryCacheEntryOptions { Size = 1 });
        public T Get<T>(string key) => this._serializer == null ? this.Cache.Get<T>(key) : this._serializer.Deserialize<T>(this.Cache.Get<string>(key));
    }
}
