/*
 * Converts T values to and from byte arrays and strings.
 */
namespace SmartGas.Helpers
{
    public interface IDataBinary<T>
    {
        T Decode(byte[] data);
        byte[] Encode(T val);

        T DecodeStr(string val);
        string EncodeStr(T val);
    }
}
