/*
 * Two byte enums numbered from 1, so a zero byte matches no named firmware function or mode.
 */
namespace SmartGas.FirmwareUpgrade
{
    public enum FirmwareFunction : byte
    {
        Clear = 1,
        Confirm,
        Send
    }

    public enum FirmwareMode : byte
    {
        Bootloader = 1,
        Firmware
    }
}
