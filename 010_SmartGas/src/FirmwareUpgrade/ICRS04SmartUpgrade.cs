/*
 * Describes a firmware upgrade as boolean-returning steps: clearing flash, sending data blocks at
 * addresses, and executing the upgrade checked by a 16-bit CRC, with FMode holding the FirmwareDef
 * in use.
 */
using SmartGas.PacketLayer;

namespace SmartGas.FirmwareUpgrade
{
    public interface ICRS04SmartUpgrade
    {
        FirmwareDef FMode { get; set; }

        bool ExecuteFirmwareUpgrade(ushort firmwareCrc);
        bool SendFirmwareData(uint address, byte[] data);

        bool ClearFlashForNewFirmware();
    }
}
