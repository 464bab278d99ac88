using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.GazModem;
using CTS04Config.Firmware;
using ICSharpCode.SharpZipLib.Zip;

namespace CTS04Config
{
    /// <summary>
    /// Firmware packages and FTP configuration packages of the CTS04.
    /// A firmware image (the first entry of a password-protected zip) is the flash content from
    /// address 0; the application starts at 0x8000 with its version, a zero-padded 16-byte text.
    /// A configuration package (config.cts04) is a sequence of GazModem function 108 frames that
    /// the device runs after fetching it: configuration writes and version, then firmware pages.
    /// </summary>
    public static class CTS04DeviceHelper
    {
        public const int VersionOffset = 0x8000;
        const int VersionLength = 16;

        public static string GetCTS04FirmwareVersion(Stream stream)
        {
            var image = ReadAll(stream);
            if (image.Length < VersionOffset + VersionLength)
                return null;
            var text = Encoding.ASCII.GetString(image, VersionOffset, VersionLength).TrimEnd('\0');
            if (text.Length == 0 || !text.All(c => char.IsDigit(c) || c == '.'))
                return null;
            return text;
        }

        public static string GetCTS04FirmwareVersionEncrypted(string path, string password)
        {
            var zip = new ZipFile(path);
            try
            {
                zip.Password = password;
                using (var s = zip.GetInputStream(0))
                    return GetCTS04FirmwareVersion(s);
            }
            finally
            {
                zip.Close();
            }
        }

        internal static byte[] ReadAll(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// Frame of a configuration write: start address (4 bytes), length (2 bytes), data.
        /// </summary>
        public static IFrame GetConfigurationWriteFrame(ConfigurationType cfgType, byte[] data, uint startAddress, ushort gmAddress)
        {
            var payload = new List<byte>(BitConverter.GetBytes(startAddress));
            payload.AddRange(BitConverter.GetBytes((ushort)data.Length));
            payload.AddRange(data);
            return CTS04FrameFactory.CreateFrame(gmAddress, 108, (byte)((byte)CTS04SubCodes.WriteConfigurationDevice + (byte)cfgType), payload.ToArray());
        }

        /// <summary>
        /// Frame that names the configuration version of the package (zero-terminated text).
        /// </summary>
        public static IFrame GetConfigurationVersionFrame(string version, ushort gmAddress)
        {
            return CTS04FrameFactory.CreateFrame(gmAddress, 108, (byte)CTS04SubCodes.CfgVersion, Encoding.ASCII.GetBytes((version ?? "") + "\0"));
        }

        static readonly byte[] cfgCodes = { (byte)CTS04SubCodes.CfgVersion, (byte)CTS04SubCodes.WriteConfigurationDevice,
            (byte)CTS04SubCodes.WriteConfigurationProf1, (byte)CTS04SubCodes.WriteConfigurationProf2, (byte)CTS04SubCodes.WriteConfigurationProf3 };

        /// <summary>
        /// The configuration frames of a package, in order; null when there are none.
        /// </summary>
        public static byte[] GetAllCfg(byte[] package)
        {
            return Select(package, f => cfgCodes.Contains(f.Data[0]));
        }

        /// <summary>
        /// The firmware frames of a package (clear, pages, run), in order; null when there are none.
        /// </summary>
        public static byte[] GetAllFirmware(byte[] package)
        {
            return Select(package, f => !cfgCodes.Contains(f.Data[0]));
        }

        static byte[] Select(byte[] package, Func<IFrame, bool> which)
        {
            if (package == null)
                return null;
            var res = GazModemHelpers.GetFramesWrapped(package, new GazModemProtocolSettings(), uint.MaxValue)
                .Select(w => w.Frame).Where(f => f.Code == 108 && f.Data.Length > 0 && which(f))
                .SelectMany(f => f.RawFrame).ToArray();
            return res.Length > 0 ? res : null;
        }

        /// <summary>
        /// Fetches the firmware packages of the update folder on the FTP server (updatePath) that
        /// are newer than the newest in the local folder. Without an update path nothing is done.
        /// The result tells whether a package was fetched.
        /// </summary>
        public static void CheckUpdatesFTP(Control owner, string downloadDir, string updatePath, string password, bool silent = true, Action<Exception, bool> completed = null)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                Exception error = null;
                bool fetched = false;
                try
                {
                    if (!string.IsNullOrEmpty(updatePath))
                    {
                        var auth = new NetworkCredential(AppConstants.Configuration.FTPUser, AppConstants.Configuration.FTPPass);
                        var checker = new FolderCTS04FirmwareChecker(downloadDir, updatePath, password);
                        var newest = checker.FindMostRecentVersion();
                        foreach (var name in FTPHelpers.ListFtpDir(updatePath, auth) ?? new string[0])
                        {
                            if (!name.EndsWith(".bin", StringComparison.OrdinalIgnoreCase))
                                continue;
                            var data = FTPHelpers.DownloadFTPFile(updatePath.TrimEnd('/') + "/" + Path.GetFileName(name), auth);
                            var tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
                            File.WriteAllBytes(tmp, data);
                            var ver = GetCTS04FirmwareVersionEncrypted(tmp, password);
                            if (ver != null && (newest == null || checker.CompareVersions(newest, ver) < 0))
                            {
                                Directory.CreateDirectory(downloadDir);
                                File.Copy(tmp, Path.Combine(downloadDir, Path.GetFileName(name)), true);
                                fetched = true;
                            }
                            File.Delete(tmp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                    if (!silent && owner != null)
                        Helpers.ShowExceptionMessage(owner, ex);
                }
                completed?.Invoke(error, fetched);
            });
        }
    }
}
