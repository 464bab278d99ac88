using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using EvmeLix;
using EvmeLix.GazModem;

namespace CTS04Config.Firmware
{
    /// <summary>
    /// Sends a firmware image to the device: the version is confirmed, the flash area for the new
    /// firmware is cleared, the pages go one by one, and the upgrade runs with the CRC of the
    /// region (CRC-16 CCITT of the plain bytes), after which the device restarts.
    /// </summary>
    public class FirmwareDownload
    {
        readonly IUpgradableDevice device;
        readonly MemoryPageCreator pageCreator;
        readonly int pageSize;
        readonly uint start, end;
        readonly byte xorKey;

        public FirmwareDownload(IUpgradableDevice device, MemoryPageCreator pageCreator, int pageSize, uint start, uint end, byte xorKey)
        {
            this.device = device;
            this.pageCreator = pageCreator;
            this.pageSize = pageSize;
            this.start = start;
            this.end = end;
            this.xorKey = xorKey;
        }

        /// <summary>
        /// confirm gets the version of the image and decides whether to go on; completed gets the
        /// error, or whether the firmware was sent; progress gets a text and a percentage.
        /// </summary>
        public void SendFirmware(Stream firmware, Func<string, bool> confirm, Action<Exception, bool> completed,
            Action<string, int> progress, ManualResetEvent stopEv, bool restart)
        {
            try
            {
                var image = CTS04DeviceHelper.ReadAll(firmware);
                var version = CTS04DeviceHelper.GetCTS04FirmwareVersion(new MemoryStream(image));
                if (version == null)
                    throw new Exception(Properties.Resources.WskazanyPlikNieJestPoprawnymPlikiemZFirmwarem);
                if (confirm != null && !confirm(version))
                {
                    completed?.Invoke(null, false);
                    return;
                }
                if (!device.ClearFlashForNewFirmware())
                    throw new Exception(Properties.Resources.OperacjaNieudana);
                var pages = pageCreator.CreatePages(image, start, end, pageSize, xorKey);
                for (int i = 0; i < pages.Count; i++)
                {
                    if (stopEv != null && stopEv.WaitOne(0))
                        throw new OperationCanceledException(Properties.Resources.OperacjaPrzerwana);
                    if (!device.SendFirmwareData(pages[i]) && !device.SendFirmwareData(pages[i]))
                        throw new Exception(Properties.Resources.OperacjaNieudana);
                    progress?.Invoke("", (i + 1) * 100 / pages.Count);
                }
                if (restart && !device.ExecuteFirmwareUpgrade(Crc(image)))
                    throw new Exception(Properties.Resources.OperacjaNieudana);
                completed?.Invoke(null, true);
            }
            catch (Exception ex)
            {
                completed?.Invoke(ex, false);
            }
        }

        ushort Crc(byte[] image)
        {
            int last = (int)Math.Min(end, (uint)image.Length);
            return Crc16Ccitt.ComputeChecksum(image, (int)start, last - (int)start);
        }

        /// <summary>
        /// The same upgrade as frames for a configuration package: clear, the pages, run.
        /// </summary>
        public static IFrame[] PrepareFirmwareFTP(Stream firmware, ushort gmAddress, uint start, uint end, byte xorKey)
        {
            var image = CTS04DeviceHelper.ReadAll(firmware);
            if (CTS04DeviceHelper.GetCTS04FirmwareVersion(new MemoryStream(image)) == null)
                return null;
            var frames = new List<IFrame> { CTS04FrameFactory.CreateFrame(gmAddress, 108, (byte)CTS04SubCodes.ClearFlashForNewFirmware, null) };
            foreach (var page in new MemoryPageCreator().CreatePages(image, start, end, 980, xorKey))
                frames.Add(CTS04FrameFactory.CreateFrame(gmAddress, 108, (byte)CTS04SubCodes.FlashUpgrade, page));
            var crc = new FirmwareDownload(null, null, 980, start, end, xorKey).Crc(image);
            frames.Add(CTS04FrameFactory.CreateFrame(gmAddress, 108, (byte)CTS04SubCodes.ExecuteFirmwareUpgrade, BitConverter.GetBytes(crc)));
            return frames.ToArray();
        }
    }
}
