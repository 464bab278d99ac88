using System;
using System.IO;
using System.Linq;
using EvmeLix.GazModem;

namespace CTS04Config.Firmware
{
    /// <summary>
    /// Firmware packages (*.BIN: zip archives with the package password) in a local folder;
    /// CheckUpdates copies into it the packages of the update folder that are newer than its newest.
    /// </summary>
    public class FolderCTS04FirmwareChecker : IFirmwareChecker
    {
        readonly string folder, updateFolder, password;

        public FolderCTS04FirmwareChecker(string folder, string updateFolder, string password)
        {
            this.folder = folder;
            this.updateFolder = updateFolder;
            this.password = password;
        }

        string Version(string path)
        {
            try { return CTS04DeviceHelper.GetCTS04FirmwareVersionEncrypted(path, password); }
            catch (Exception) { return null; }
        }

        string[] Packages(string dir)
        {
            return !string.IsNullOrEmpty(dir) && Directory.Exists(dir) ? Directory.GetFiles(dir, "*.BIN") : new string[0];
        }

        public string GetFirmwarePath(string version)
        {
            return Packages(folder).FirstOrDefault(p => Version(p) == version);
        }

        public string FindMostRecentVersion()
        {
            string best = null;
            foreach (var v in Packages(folder).Select(Version).Where(v => v != null))
                if (best == null || CompareVersions(best, v) < 0)
                    best = v;
            return best;
        }

        /// <summary>
        /// Compares the dot-separated numbers in turn: below zero when oldVersion is older.
        /// </summary>
        public int CompareVersions(string oldVersion, string newVersion)
        {
            var a = (oldVersion ?? "").Split('.');
            var b = (newVersion ?? "").Split('.');
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x, y;
                int.TryParse(i < a.Length ? a[i] : "0", out x);
                int.TryParse(i < b.Length ? b[i] : "0", out y);
                if (x != y)
                    return x.CompareTo(y);
            }
            return 0;
        }

        public void CheckUpdates(Action<Exception, bool> onCompleted = null, Action<string> onProgress = null)
        {
            try
            {
                bool copied = false;
                var newest = FindMostRecentVersion();
                foreach (var p in Packages(updateFolder))
                {
                    var v = Version(p);
                    if (v != null && (newest == null || CompareVersions(newest, v) < 0))
                    {
                        onProgress?.Invoke(v);
                        Directory.CreateDirectory(folder);
                        File.Copy(p, Path.Combine(folder, Path.GetFileName(p)), true);
                        copied = true;
                    }
                }
                onCompleted?.Invoke(null, copied);
            }
            catch (Exception ex)
            {
                onCompleted?.Invoke(ex, false);
            }
        }
    }
}
