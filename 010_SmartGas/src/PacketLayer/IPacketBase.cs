/*
 * Fields common to every packet: control byte, 16-bit length, serial number, encryption function,
 * encrypted data and 16-bit CRC.
 */
using SmartGas.Common;
using SmartGas.PacketLayer;

namespace SmartGas.PacketLayer
{
    public interface IPacketBase : IBinary
    {
        PacketControlByte ControlByte { get; }
        ushort Length { get; }
        SNFunc SerialNumber { get; }
        AESEncryptionFunc Encryption { get; }
        byte[] EncryptedData { get; }
        ushort CRC16 { get; }
    }
}
