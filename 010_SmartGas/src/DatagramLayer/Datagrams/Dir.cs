/*
 * Direction marker for the datagram layer, with two values: Received and Sent.
 */
namespace SmartGas.DatagramLayer.Datagrams
{
    public enum Dir
    {
        Received,
        Sent
    }

}
