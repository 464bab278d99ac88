using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace EvmeLix
{
    /// <summary>
    /// Binary serialization of [Serializable] object graphs: deep copies and files.
    /// </summary>
    public static class SerializerHelpers
    {
        public static T DeepClone<T>(this T source)
        {
            if (source == null)
                return default(T);
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, source);
                ms.Position = 0;
                return (T)bf.Deserialize(ms);
            }
        }

        public static void Serialize(object obj, string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                Serialize(obj, fs);
        }

        public static void Serialize(object obj, Stream stream)
        {
            new BinaryFormatter().Serialize(stream, obj);
        }

        public static object Deserialize(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                return Deserialize(fs);
        }

        public static object Deserialize(Stream stream)
        {
            return new BinaryFormatter().Deserialize(stream);
        }
    }
}
