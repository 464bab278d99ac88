/*
 * Packs a mobile country code and network code into one unsigned 32-bit decimal number: the MCC
 * digits followed by a two-digit MNC. InitBinary reads 4 bytes and splits the digits back, and
 * GetBinary writes the packed number.
 */
using SmartGas.Common;
using System;
using System.IO;
using System.Text;

namespace SmartGas.Objects
{
    /// <summary>
    /// Hold pair of MCC and MNC values.
    /// MCC - 0-999
    /// MNC - 0-99
    /// Eg. in PLAY MCC:260 MNN:06
    /// </summary>
    [Serializable]
    public class MCCMNC : IBinary
    {
        public MCCMNC()
        {
        }

        public ushort MCC { get; private set; }
        public ushort MNC { get; private set; }

        /// <summary>
        /// MNC is padded to two digits; for example MCC 260 and MNC 6 give "26006", which
        /// MCCMNCUint32 parses as 26006.
        /// </summary>
        public string MCCMNCString => MCC.ToString() + MNC.ToString("00");

        public uint MCCMNCUint32 => UInt32.Parse(MCCMNCString);

        public byte[] GetBinary() => BitConverter.GetBytes(MCCMNCUint32);

        public bool InitBinary(Stream inData)
        {
            var binReader = new BinaryReader(inData);
            var r = binReader.ReadUInt32();
            // Pads to at least five digits, then takes the first three as MCC and the rest as MNC:
            // 26006 becomes 260 and 6.
            var s = r.ToString("00000");
            MCC = UInt16.Parse(s.Substring(0, 3));
            MNC = UInt16.Parse(s.Substring(3));
            return true;
        }
    }
}
