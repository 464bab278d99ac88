/*
 * Generic contract whose two methods each build a T from a byte array.
 */
namespace SmartGas.DatagramLayer.Datagrams
{
    public interface ICreator<T>
    {
        T Create(byte[] data);
        T Init(byte[] rawPacket);
    }
}
