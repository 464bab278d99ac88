/*
 * Binary record of one scanned operator: a 2-byte status, a 4-byte operator number, then five
 * BTSInfo entries, each serialized by itself. OperatorName is not part of the binary form.
 * InitBinary fills the entries that already exist in the array, so their count decides how many
 * are read and written.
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
    public class ScanOperator : IBinary
    {
        public ScanOperator()
        {
            // Five entries, numbered 1 to 5, are created here; InitBinary depends on them existing
            // before it reads.
            BTSInfo = new BTSInfo[5];
            for (byte i = 0; i < BTSInfo.Length; i++)
            {
                BTSInfo[i] = new SmartGas.Objects.BTSInfo((ushort)(i+1));
            }
        }

        ///<sumary>
        ///Nazwa operatora
        ///</sumary>
        public string OperatorName { get; set; }

        ///<sumary>
        ///Status operatora
        ///</sumary>
        public OperatorStatus Status { get; set; }

        ///<sumary>
        ///Kod operatora
        ///</sumary>
        public uint OperatorNbr { get; set; }

        ///<sumary>
        ///Stacje BTS
        ///</sumary>
        public BTSInfo[] BTSInfo { get; set; }

        public byte[] GetBinary()
        {
            List<byte> ret = new List<byte>();
            ret.AddRange(BitConverter.GetBytes((UInt16)Status));
            ret.AddRange(BitConverter.GetBytes(OperatorNbr));
            {
                foreach (var bTSInfo in BTSInfo)
                {
                    ret.AddRange(bTSInfo.GetBinary());
                }
            }
            return ret.ToArray();
        }

        public bool InitBinary(Stream inData)
        {
            var binReader = new BinaryReader(inData);
            Status = (OperatorStatus)binReader.ReadUInt16();
            OperatorNbr = binReader.ReadUInt32();
            // Each entry reads from the same stream in array order, consuming consecutive bytes
            // after the operator number.
            foreach (var bTSInfo in BTSInfo)
            {
                bTSInfo.InitBinary(inData);
            }
            return true;
        }
    }
}
