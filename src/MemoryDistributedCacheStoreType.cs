/*
 * Builds a MemoryDistributedCacheStore from a CacheStoreDefinition by the same steps as the
 * in-memory store type, except that the JSON config is deserialized into
 * MemoryDistributedCacheOptions.
 */
using System;
using Miberel.Caching;
using Miberel.Caching.Interfaces;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;

namespace Miberel.Caching.InMemory
{
    public class MemoryDistributedCacheStoreType : ICacheStoreType
    {
        private readonly IServiceProvider _serviceProvider;
        public MemoryDistributedCacheStoreType(IServiceProvider serviceProvider) => this._serviceProvider = serviceProvider;
        public ICacheStore CreateCacheStore(CacheStoreDefinition cacheStoreInfo)
        {
            
            // The as cast gives a null serializer when the resolved service does not implement
            // ISerializer, so the store is then built without one.
            return new MemoryDistributedCacheStore(
                string.IsNullOrWhiteSpace(cacheStoreInfo.SerializerType) ? null : (_serviceProvider.GetService(Type.GetType(cacheStoreInfo.SerializerType)) as ISerializer))
            {
                CacheOptions = string.IsNullOrWhiteSpace(cacheStoreInfo.StoreConfig)
                        ? new MemoryDistributedCacheOptions()
                        : JsonConvert.DeserializeObject<MemoryDistributedCacheOptions>(cacheStoreInfo.StoreConfig),
            };
        }
    }
}
