/*
 * Describes a binary datagram header: byte length, information elements, DTG, details and a
 * multi-datagram flag.
 */
using SmartGas.Common;

namespace SmartGas.DatagramLayer.Datagrams
{
    public interface IDatagramHeader : IBinary
    {
        byte Length { get; }
        InformationElement[] IEs { get; }
        DTG DTG { get; }
        DatagramDetails Details { get; }
        bool IsMultidatagram { get; }
    }
}
