/*
 * Splits the text fields of a device info reply into named parts. Firmware and Bootloader are the
 * first two OtherInfo entries inherited from DeviceInfo09, and the other properties cut them at
 * '-' and '.'. Hardware is a fixed string, so HardwareID and HardwareCacl both give
 * "HardwareTest". Every property is recomputed on each read and indexes the split results
 * directly, so each one expects its separators to be present.
 */
using System;
using EvmeLix;
using EvmeLix.GazModem;

namespace EvmeLix.Devices
{
    public class CRP03IDPlate09 : DeviceInfo09
    {
        public CRP03IDPlate09(byte[] data, IGMDataStorage storage = null) : base(data, storage)
        {
        }

        /// <summary>
        /// fname-version
        /// </summary>
        public string Firmware
        {
            get { return this.OtherInfo[0]; }
        }

        /// <summary>
        /// booloader_name-fileVersion-devicereleasecode
        /// </summary>
        public string Bootloader
        {
            get { return this.OtherInfo[1]; }
        }

        public string FirmwareID
        {
            get
            {
                // Returns the text after the first '-': Firmware "A.1-B.2.7" gives "B.2.7", and
                // FirmwareCalc gives "A.1". Unlike BootloaderID, any later '-' stays in the
                // result.
                int sIdx = this.Firmware.IndexOf('-');
                if (sIdx != -1)
                    return this.Firmware.Substring(sIdx + 1);
                return this.Firmware.Split('-')[1];
            }
        }

        public string FirmwareCalc
        {
            get
            {
                int sIdx = this.Firmware.IndexOf('-');
                if (sIdx != -1)
                    return this.Firmware.Substring(0, sIdx);
                return this.Firmware.Split('-')[0];
            }
        }

        public string FirmwareIDType
        {
            get { return "";
            }
        }
         
        
        public string FirmwareCalcType
        {
            get
            {
                return "";

            }
        }
       
        

        public string Hardware
        {
            get { return "HardwareTest:HardwareTest"; }
        }

        public string HardwareID
        {
            get
            {
                return this.Hardware.Split(':')[1];
            }
        }

        public string HardwareCacl
        {
            get
            {
                return this.Hardware.Split(':')[0];
            }
        }

        public string UpgradeProcId
        {
            get { 
                // Returns the second '.'-separated part of FirmwareID, so "B.2.7" gives "2".
                // UpgradeProcCalc does the same on FirmwareCalc.
                return FirmwareID.Split('.')[1];
            }
        }

        public string UpgradeProcCalc
        {
            get
            {
                return FirmwareCalc.Split('.')[1];
            }
        }

        

        public string BootloaderID
        {
            get
            {
                // Bootloader is split at every '-', so "X.4-Y.5-R" gives BootloaderID "Y.5" and
                // BootloaderCalc "X.4".
                return this.Bootloader.Split('-')[1];
            }
        }

        public string BootloaderCalc
        {
            get
            {
                return this.Bootloader.Split('-')[0];
            }
        }



        public string BootloaderIDAddressVer
        {
            get
            {
                // Returns the first '.'-separated part, so "Y.5" gives "Y".
                return BootloaderID.Split('.')[0];
            }
        }

        public string BootloaderCalcAddressVer
        {
            get
            {
                return BootloaderCalc.Split('.')[0];
            }
        }
    }
}
