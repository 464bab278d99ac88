/*
 * Byte-sized acknowledgement choices: NONE (0), Every (1) or Last (255).
 */
namespace SmartGas.DatagramLayer.Datagrams
{
    public enum AckPolicy : byte
    {
        NONE = 0,
        Every = 1,
        Last = 255
    }
}
