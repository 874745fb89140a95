/*
 * Runs both store types against one definition naming the JSON serializer, checking
 * copy-versus-reference storage in the in-memory store and byte-size eviction in the distributed
 * one.
 */
#:package xunit.v3@3.2.2
#:project ../src/Miberel.Caching.InMemory.csproj
using Miberel.Caching;
using Miberel.Caching.InMemory;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

public class StoreTypeTests
{
    private readonly IServiceProvider _services = new ServiceCollection().AddSingleton<JsonCacheSerializer>().BuildServiceProvider();
    private readonly CacheStoreDefinition _json = new() { SerializerType = "Miberel.Caching.JsonCacheSerializer", StoreConfig = "{'SizeLimit':10}" };

    [Fact]
    public void InMemoryStoreKeepsValues()
    {
        var type = new InMemoryCacheStoreType(this._services);
        var store = type.CreateCacheStore(this._json);
        // An empty definition names no serializer, and the test expects this store to keep the
        // object itself.
        var plain = type.CreateCacheStore(new());
        int[] value = [1];
        store.Set("a", value);
        plain.Set("a", value);
        // After this change the serialized store still holds the JSON for [1], while the plain
        // store returns the very same array.
        value[0] = 2;
        Assert.Equal([1], store.Get<int[]>("a"));
        Assert.Same(value, plain.Get<int[]>("a"));
        Assert.Equal(0, store.Get<int>("b"));
    }

    [Fact]
    public void DistributedStoreDropsValuesPastSizeLimit()
    {
        var store = new MemoryDistributedCacheStoreType(this._services).CreateCacheStore(this._json);
        store.Set("a", "abc");
        // As JSON with quotes, "abcdefghij" is 12 bytes, above the limit of 10 the test expects
        // from StoreConfig, so it is not kept; "abc" is 5.
        store.Set("b", "abcdefghij");
        Assert.Equal("abc", store.Get<string>("a"));
        Assert.Null(store.Get<string>("b"));
    }
}
