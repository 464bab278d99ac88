/*
 * Encrypts or decrypts data with one call, from a packet or explicit header fields, and computes a
 * packet MAC.
 */
namespace SmartGas.PacketLayer
{
    public interface ICryptography
    {
        byte[] EncryptDecrypt(IPacketBase packet, byte[] data);

        byte[] EncryptDecrypt(byte ctrlByte, ushort len, ushort encLen, uint serial, byte[] iv, byte[] data);

        byte[] CalculateMAC(IPacketBase packet);
    }
}
