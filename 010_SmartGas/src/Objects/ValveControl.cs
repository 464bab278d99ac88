/*
 * Chooses manual valve control (0) or control by the prepaid system (1).
 */
namespace SmartGas.Objects
{
    public enum ValveControl : byte
    {
        Manual = 0x0,
        PrepaidSystem = 0x01,
    }
}
