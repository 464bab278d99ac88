/*
 * Returns an object's binary form as a byte array.
 */
namespace SmartGas.Objects
{
    public interface IRawBytes
    {
        byte[] GetBinary();
    }
}
