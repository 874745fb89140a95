#:package xunit.v3@3.2.2
#:project ../src/Miberel.Caching.InMemory.csproj
using Miberel.Caching;
using Miberel.Caching.InMemory;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

public class StoreTypeTests
{
    private readonly IServiceProvider _services = new ServiceCollection().AddSingleton<JsonCacheSerializer>().BuildServiceProvider();
    private readonly CacheStoreDefinition _json = new() { SerializerType = "Miberel.Caching.JsonCacheSerializer", StoreConfig = "{\"SizeLimit\":10}" };

    [Fact]
    public void InMemoryStoreKeepsValues()
    {
        var store = new InMemoryCacheStoreType(this._services).CreateCacheStore(this._json);
        var list = new List<int> { 1 };
        store.Set("a", list);
        list.Add(2);
        Assert.Equal([1], store.Get<List<int>>("a"));
        Assert.Equal(0, store.Get<int>("missing"));
        var plain = new InMemoryCacheStoreType(this._services).CreateCacheStore(new() { SerializerType = " ", StoreConfig = "" });
        plain.Set("b", list);
        Assert.Same(list, plain.Get<List<int>>("b"));
    }

    [Fact]
    public void MemoryDistributedStoreKeepsValuesWithinSizeLimit()
    {
        var store = new MemoryDistributedCacheStoreType(this._services).CreateCacheStore(this._json);
        store.Set("a", "abc");
        store.Set("b", "abcdefghij");
        Assert.Equal("abc", store.Get<string>("a"));
        Assert.Null(store.Get<string>("b"));
    }
}
