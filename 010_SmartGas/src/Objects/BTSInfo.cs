/*
 * Holds one base-station reading (lac, ci, bsic, rxlvl, arfcn) tagged with a number, and converts
 * it to and from a fixed 10-byte binary form through IBinary. The number nr is set only by the
 * constructors; GetBinary does not write it and InitBinary does not read it.
 */
using SmartGas.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SmartGas.Objects
{
    [Serializable]
    public class BTSInfo : IBinary
    {
        public BTSInfo(ushort nr)
        {
            this.nr = nr;
        }
        public BTSInfo(ushort nr, ushort lac, ushort ci, ushort bsic, ushort rxlvl, ushort arfcn)
        {
            this.nr = nr;
            this.lac = lac;
            this.ci = ci;
            this.bsic = bsic;
            this.rxlvl = rxlvl;
            this.arfcn = arfcn;
        }
        public ushort nr
        {
            get;
            private set;
        }
        public ushort lac
        {
            get;
            private set;
        }
        public ushort ci
        {
            get;
            private set;
        }
        public ushort bsic
        {
            get;
            private set;
        }
        public ushort rxlvl
        {
            get;
            private set;
        }
        public ushort arfcn
        {
            get;
            private set;
        }
        public override string ToString()
        {
            return string.Format("lac={0}; ci={1}; bsic={2}; rxlvl={3}; arfcn={4}", lac, ci, bsic, rxlvl, arfcn);
        }
        /// <summary>
        /// Each field becomes two bytes from BitConverter, in the order lac, ci, bsic, rxlvl,
        /// arfcn.
        /// </summary>
        public byte[] GetBinary()
        {
            var result = new List<byte>();
            result.AddRange(BitConverter.GetBytes(this.lac));
            result.AddRange(BitConverter.GetBytes(this.ci));
            result.AddRange(BitConverter.GetBytes(this.bsic));
            result.AddRange(BitConverter.GetBytes(this.rxlvl));
            result.AddRange(BitConverter.GetBytes(this.arfcn));
            return result.ToArray();
        }

        /// <summary>
        /// Reads the five fields in the same order GetBinary writes them. The reader is not
        /// disposed, so the stream stays open for the caller. A stream shorter than 10 bytes makes
        /// ReadUInt16 throw EndOfStreamException; otherwise the method returns true.
        /// </summary>
        public bool InitBinary(Stream inData)
        {
            var br = new BinaryReader(inData);
            this.lac = br.ReadUInt16();
            this.ci = br.ReadUInt16();
            this.bsic = br.ReadUInt16();
            this.rxlvl = br.ReadUInt16();
            this.arfcn = br.ReadUInt16();
            return true;
        }
    }
}
