/*
 * Reads the first entry of a password-protected zip archive, turns it into firmware frames and
 * joins their raw bytes into one array. The archive is opened a second time so the version reader
 * gets a fresh stream from the start of the entry.
 */
using System;
using System.Windows.Forms;
using System.IO;
using EvmeLix.GazModem;
using ICSharpCode.SharpZipLib.Zip;

namespace CTS04Config
{
    public class CTS04Ftp
    {
        /// <summary>
        /// Returns null when the path is empty or missing, when no frames are produced, or after an
        /// error has been shown.
        /// </summary>
        public byte[] PreapareFirmwareFile(string path, string pass)
        {
            if (!String.IsNullOrEmpty(path) && File.Exists(path))
            {
                try
                {
                    ZipFile zipFile = new ZipFile(path);
                    zipFile.Password = pass;
                    Stream stream =  zipFile.GetInputStream(0);
                    EvmeLix.IFrame[] frames = Firmware.FirmwareDownload.PrepareFirmwareFTP(stream, 0, 32768, 159232, 0xA1);
                    stream.Close();
                    zipFile.Close();
                    // A null or empty frame array skips the version read and falls through to
                    // return null.
                    if (frames != null && frames.Length > 0)
                    {
                        zipFile = new ZipFile(path);
                        zipFile.Password = pass;
                        stream = zipFile.GetInputStream(0);
                        CTS04DeviceHelper.GetCTS04FirmwareVersion(stream);
                        stream.Close();
                        zipFile.Close();

                        System.Collections.Generic.List<byte> list = new System.Collections.Generic.List<byte>();

                        foreach (var frame in frames)
                        {
                            // Frames are appended in array order; a frame that is not an
                            // IBaseFrame throws here and ends in the catch below.
                            list.AddRange(((EvmeLix.IBaseFrame)frame).RawFrame);
                        }
                        return list.ToArray();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from opening, reading or casting is shown to the user, not
                    // rethrown, so the caller only sees null.
                    MessageBox.Show(ex.Message, Properties.Resources.FirmwareGenerator, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return null;
        }
    }
}
