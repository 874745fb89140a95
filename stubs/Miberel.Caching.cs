// Stands in for the caching host.
using Newtonsoft.Json;

namespace Miberel.Caching
{
    public class CacheStoreDefinition
    {
        public string SerializerType { get; set; }
        public string StoreConfig { get; set; }
    }
    public class JsonCacheSerializer : Interfaces.ISerializer
    {
        public string Serialize(object value) => JsonConvert.SerializeObject(value);
        public T Deserialize<T>(string value) => value == null ? default : JsonConvert.DeserializeObject<T>(value);
    }
}

namespace Miberel.Caching.Interfaces
{
    public interface ICacheStoreType
    {
        ICacheStore CreateCacheStore(CacheStoreDefinition cacheStoreInfo);
    }
    public interface ICacheStore
    {
        void Set<T>(string key, T value);
        T Get<T>(string key);
    }
    public interface ISerializer
    {
        string Serialize(object value);
        T Deserialize<T>(string value);
    }
}
