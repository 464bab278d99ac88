/*
 * Event arguments for a finished upgrade: the outcome flag, the version strings from before and
 * after, and any exception.
 */
using System;

namespace SmartGas.FirmwareUpgrade
{
    public class CRS04UpgradeResult : EventArgs
    {
        public Boolean OK { get; set; }
        public String NewFirmware { get; set; }
        public String OldFirmware { get; set; }
        /// <summary>
        /// True unless both versions are known and equal. Old "1.2" with new "1.2" gives false,
        /// while a null new version, as reported on failure, gives true.
        /// </summary>
        public Boolean FirmwareChanged
        {
            get
            {
                return ((NewFirmware == null) || (OldFirmware == null) ||
                            (NewFirmware != OldFirmware));
            }
        }
        public Exception Exception { get; set; }

        public CRS04UpgradeResult(Exception ex = null, String oldFirm = null, String newFirm = null, Boolean result = false)
        {
            OK = result;
            OldFirmware = oldFirm;
            NewFirmware = newFirm;
            Exception = ex;
        }
    }
}
