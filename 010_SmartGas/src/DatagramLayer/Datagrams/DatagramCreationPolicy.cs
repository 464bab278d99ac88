/*
 * Three datagram creation choices: SMS, Stream and OnlyUnidatagramsWithoutHdr.
 */
namespace SmartGas.DatagramLayer.Datagrams
{
    public enum DatagramCreationPolicy
    {
        SMS,
        Stream,
        OnlyUnidatagramsWithoutHdr
    }
}
