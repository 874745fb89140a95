// Plays the caching host; args: serializer type, StoreConfig, value.
#:project ../src/Miberel.Caching.InMemory.csproj
using Miberel.Caching;
using Miberel.Caching.InMemory;
using Microsoft.Extensions.DependencyInjection;

// Only JsonCacheSerializer is registered in the provider handed to both store types.
var services = new ServiceCollection().AddSingleton<JsonCacheSerializer>().BuildServiceProvider();
var definition = new CacheStoreDefinition { SerializerType = args[0], StoreConfig = args[1] };
// Both store kinds get the same definition, so their printed round trips of args[2] can be
// compared.
foreach (var store in new[] { new InMemoryCacheStoreType(services).CreateCacheStore(definition), new MemoryDistributedCacheStoreType(services).CreateCacheStore(definition) })
{
    store.Set("key", args[2]);
    Console.WriteLine($"{store.GetType().Name}: {store.Get<string>("key")}");
}
