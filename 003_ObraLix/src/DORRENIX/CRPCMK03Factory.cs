/*
 * Picks a device implementation from a plate's device type and firmware version. For the two
 * handled type prefixes, the first two dot-separated parts of the firmware ID choose between
 * CRP03Device2 and CRP03Device. A null plate, any other type, or an ID with fewer than two parts
 * yields null.
 */
using EvmeLix;
using EvmeLix.Devices;
using ObraLix;
using System;

namespace DORRENIX
{
    public class CRPCMK03Factory : ICMKCRP03Factory
    {
        public ICRP03ID CreateID(DeviceInfo09 info09, EvmeLix.IDataProtocol<EvmeLix.IFrame> protocol, ushort gmAddress, string user, string pass)
        {
            var inf = info09;
            if (inf != null && (inf.DeviceType.StartsWith("NORTEDOR-03") || inf.DeviceType.StartsWith("CRP-03")))
            {
                // The firmware ID comes from the first OtherInfo entry, and int.Parse throws if
                // either of its first two parts is not numeric.
                var infos = CRPCMKInfoPlate.GetFirmwareID(inf.OtherInfo[0]).Split('.');
                if (infos.Length >= 2)
                {
                    int maj = int.Parse(infos[0]);
                    int min = int.Parse(infos[1]);
                    if (inf.DeviceType.StartsWith("NORTEDOR-03"))
                    {
                        // For example, firmware 1.4 or 2.0 picks CRP03Device2 and 1.3 picks
                        // CRP03Device. The CRP-03 branch below uses 2.6 as its threshold in the
                        // same way.
                        if (maj > 1 || (maj == 1 && min >= 4))
                            return new CRP03Device2(protocol, gmAddress, user, pass);
                        else
                            return new CRP03Device(protocol, gmAddress, user, pass);
                    }
                    else if (inf.DeviceType.StartsWith("CRP-03"))
                    {
                        if (maj > 2 || (maj == 2 && min >= 6))
                            return new CRP03Device2(protocol, gmAddress, user, pass);
                        else
                            return new CRP03Device(protocol, gmAddress, user, pass);
                    }
                }
            }
            return null;
        }
    }
}
