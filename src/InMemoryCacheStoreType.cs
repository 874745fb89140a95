/*
 * Turns a CacheStoreDefinition into an InMemoryStore by resolving the named serializer through the
 * injected service provider and reading MemoryCacheOptions from the definition's JSON config;
 * blank settings fall back to no serializer and default options.
 */
using System;
using Miberel.Caching;
using Miberel.Caching.Interfaces;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
namespace Miberel.Caching.InMemory
{
    public class InMemoryCacheStoreType : ICacheStoreType
    {
        private readonly IServiceProvider _serviceProvider;
        public InMemoryCacheStoreType(IServiceProvider serviceProvider) => this._serviceProvider = serviceProvider;

        public ICacheStore CreateCacheStore(CacheStoreDefinition cacheStoreInfo)
        {
            
            return new InMemoryStore(
                string.IsNullOrWhiteSpace(cacheStoreInfo.SerializerType) ? null : (_serviceProvider.GetService(Type.GetType(cacheStoreInfo.SerializerType)) as ISerializer))
            {
                // A config such as {"SizeLimit":1024} yields options with SizeLimit 1024, while
                // omitted fields keep their defaults.
                CacheOptions = string.IsNullOrWhiteSpace(cacheStoreInfo.StoreConfig)
                        ? new MemoryCacheOptions()
                        : JsonConvert.DeserializeObject<MemoryCacheOptions>(cacheStoreInfo.StoreConfig),
            };
        }
    }
}
