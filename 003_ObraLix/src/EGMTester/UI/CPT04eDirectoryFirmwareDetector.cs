/*
 * Loads every .bin upgrade package in a directory and returns the one with the highest firmware
 * version, or null when there are none. Init throws on any package that fails to parse, which ends
 * the search.
 */
using System.IO;
using System.Linq;

namespace EGMTester.UI
{
    public class CPT04eDirectoryFirmwareDetector
    {
        private string dirToSearch;

        public CPT04eDirectoryFirmwareDetector(string dir = @"Z:\-=Dokumentacje-MZ\!CPT-04 E Kwantometr elektroniczny\!Soft\Firmware\trunk\Upgrade\BLFW")
        {
            this.dirToSearch = dir;
        }

        public CPT04EFirmwareFile GetTheMostRecentFirmwareFile()
        {
            return Directory.GetFiles(this.dirToSearch, "*.bin").Select(s =>
            {
                CPT04EFirmwareFile firm = new CPT04EFirmwareFile();
                firm.Init(File.ReadAllBytes(s));
                return firm;
            }).OrderByDescending(z => z.FWVer).FirstOrDefault();
        }
    }
}
