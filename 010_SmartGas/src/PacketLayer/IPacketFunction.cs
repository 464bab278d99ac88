/*
 * A binary packet function that can be switched on or off with IsOn.
 */
using SmartGas.Common;

namespace SmartGas.PacketLayer
{
    public interface IPacketFunction : IBinary
    {
        bool IsOn { get; set; }
    }
}
