using EvmeLix;

namespace CTS04Config.Firmware
{
    /// <summary>
    /// A device whose firmware can be replaced over its GazModem channel.
    /// </summary>
    public interface IUpgradableDevice
    {
        IDataProtocol<IFrame> DataProtocol { get; }

        bool ClearFlashForNewFirmware();

        bool SendFirmwareData(byte[] data);

        bool ExecuteFirmwareUpgrade(ushort firmwareCrc);
    }
}
