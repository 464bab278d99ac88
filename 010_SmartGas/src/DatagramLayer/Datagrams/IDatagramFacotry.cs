/*
 * Turns one byte array to be sent into an array of datagrams ready for transmission.
 */
namespace SmartGas.DatagramLayer.Datagrams
{
    public interface IDatagramFacotry
    {
        IDatagram[] PreapareDatagrams(byte[] dataToSend);
    }
}
