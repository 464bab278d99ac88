/*
 * GPRS multislot classes 1 to 12, each stored as a byte equal to its class number.
 */
namespace SmartGas.Objects
{
    public enum GPRSClass : byte
    {
        Class_1 = 0x01,
        Class_2 = 0x02,
        Class_3 = 0x03,
        Class_4 = 0x04,
        Class_5 = 0x05,
        Class_6 = 0x06,
        Class_7 = 0x07,
        Class_8 = 0x08,
        Class_9 = 0x09,
        Class_10 = 0x0A,
        Class_11 = 0x0B,
        Class_12 = 0x0C,
    }
}
