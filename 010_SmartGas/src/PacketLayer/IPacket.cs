/*
 * A packet adds routing, session and access-level functions and payload to the base packet fields.
 */
using SmartGas.Common;
using SmartGas.Objects;
using SmartGas.PacketLayer;

namespace SmartGas.PacketLayer
{
    public interface IPacket : IPacketBase, IBinary
    {
        RoutingFunc Routing { get; }
        SESO SESO { get; }
        byte SESID { get; }
        AccessLevelFunc AccessLevel { get; }
        byte[] Data { get; }
    }

    public enum PacketDir : byte
    {
        FromDevice = 0x00,
        ToDevice = 0x01
    }

    /// <summary>
    /// RLK numbering 0 to 3 matches EventLink, so a cast between the two keeps the same link.
    /// </summary>
    public enum RLK : byte
    {
        NONE = 0x00,
        SMS = 0x01,
        GPRS_UDP = 0x02,
        GPRS_TCP = 0x03
    }

    public enum SESO : byte
    {
        DeviceOrEvent = 0x00,
        SC = 0x01
    }
}
