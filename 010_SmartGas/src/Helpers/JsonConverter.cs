/*
 * JSON extension helpers built on Newtonsoft.Json. ToJson and the type-specific FromJson share
 * settings that skip reference loops, while the plain FromJson uses the library defaults.
 */
namespace SmartGas.Helpers
{
  internal static class JsonConverter
  {
    private static Newtonsoft.Json.JsonSerializerSettings Settings = new Newtonsoft.Json.JsonSerializerSettings()
    {
      ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore,
    };

    public static T FromJson<T>(this string json) where T : class
    {
      return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
    }

    public static T FromJson<T>(this string json, System.Type specific) where T : class
    {
      object fromJson = Newtonsoft.Json.JsonConvert.DeserializeObject(json, specific, Settings);
      var targetInstance = fromJson as T;
      // A JSON "null" gives a null result, which is returned as is. A non-null object that is not
      // a T falls through to the exception below.
      if (fromJson == null || targetInstance != null)
      {
        return targetInstance;
      }

      throw new System.ArgumentException($"Type [{specific.Name}] is not a subclass of [{typeof(T).Name}]");
    }

    public static string ToJson(this object obj)
    {
      return Newtonsoft.Json.JsonConvert.SerializeObject(obj, Settings);
    }
  }
}
