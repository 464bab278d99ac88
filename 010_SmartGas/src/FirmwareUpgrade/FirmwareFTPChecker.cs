using System;
using System.IO;
using System.Net;
using SmartGas.FirmwareUpgrade;
using SmartGas.Objects;

namespace SmartGas
{
    /// <summary>
    /// Fetches the firmware file that the meter's update path (an http:// or ftp:// address) points
    /// at and reads it as a CRS04 firmware file.
    /// </summary>
    public class FirmwareFTPChecker
    {
        readonly ObjVal<string> path;

        public FirmwareFTPChecker(ObjVal<string> updatePath)
        {
            path = updatePath;
        }

        /// <summary>
        /// Null when the address is empty or unreachable, or the file is not a firmware file.
        /// </summary>
        public CRS04FirmwareFile CheckFirmware()
        {
            if (string.IsNullOrEmpty(path.Value))
                return null;
            try
            {
                byte[] data;
                using (var client = new WebClient())
                    data = client.DownloadData(path.Value);
                var fw = new CRS04FirmwareFile();
                using (var br = new BinaryReader(new MemoryStream(data)))
                    return fw.Init(br) ? fw : null;
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                return null;
            }
        }
    }
}
