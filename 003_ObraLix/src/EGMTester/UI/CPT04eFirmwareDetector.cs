/*
 * Downloads an upgrade package over HTTP into a fixed local file, parses it, and tries to fetch a
 * change log from the same location as its description. Returns the parsed package, or null if the
 * downloaded file is not there.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace EGMTester.UI
{
    public class CPT04eFirmwareDetector
    {
        private string httpPath;

        public CPT04eFirmwareDetector(string firmwareFilePath)
        {
            httpPath = firmwareFilePath;
        }

        public CPT04EFirmwareFile GetFirmwareFile()
        {
            using (WebClient wc = new WebClient())
            {
                string file = "CPT-04E_FIRMWARE.bin";
                File.Delete(file);
                // The tick-count query parameter makes each request URL different, so a cached
                // copy is not served.
                wc.DownloadFile(httpPath + "?random=" + DateTime.Now.Ticks.ToString(), file);

                if (File.Exists(file))
                {
                    CPT04EFirmwareFile firm = new CPT04EFirmwareFile();
                    firm.Init(File.ReadAllBytes(file));

                    try
                    {
                        wc.Encoding = Encoding.UTF8;
                        // The change-log URL is formed by replacing the package file name inside
                        // httpPath. Any download error is ignored and leaves Desc unset.
                        firm.Desc = wc.DownloadString(httpPath.Replace(file, "changes.txt") + "?random=" + DateTime.Now.Ticks.ToString());
                    }
                    catch (Exception)
                    {
                    }

                    return firm;
                }
            }

            return null;
        }
    }
}
