/*
 * Index-range table option: a start and a stop index written as two 16-bit values. StopIdx
 * defaults to UInt16.MaxValue when only a start is given. Each setter raises change notices for
 * its own property and for RawParams, since RawParams is computed from the two fields. InitRaw
 * reads the two values back in the same order RawParams writes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using SmartGas.Helpers;
using EvmeLix;
using EnumType = System.Byte;

namespace SmartGas
{
    [Serializable]
    public class TBL_ACC_IDX : TableOption
    {
        UInt16 m_StartIdx;
        UInt16 m_StopIdx;

        public TBL_ACC_IDX()
        {
        }

        public TBL_ACC_IDX(UInt16 startIdx, UInt16 stopIdx = UInt16.MaxValue)
        {
            StartIdx = startIdx;
            StopIdx = stopIdx;
        }

        #region Base overrides

        public override byte Code { get { return (byte)(EnumOBJ.TBL_ACC_IDX); } }

        public UInt16 StartIdx
        {
            get
            {
                return m_StartIdx;
            }

            set
            {
                m_StartIdx = value;
                OnPropertyChanged("StartIdx");
                OnPropertyChanged("RawParams");
            }
        }

        public UInt16 StopIdx
        {
            get
            {
                return m_StopIdx;
            }

            set
            {
                m_StopIdx = value;
                OnPropertyChanged("StopIdx");
                OnPropertyChanged("RawParams");
            }
        }

        /// <summary>
        /// BitConverter uses the host's byte order, while InitRaw's ReadUInt16 is always
        /// little-endian; the two agree on little-endian hosts. Example: StartIdx 5 and StopIdx
        /// 0xFFFF give 05 00 FF FF.
        /// </summary>
        public override byte[] RawParams
        {
            get 
            {
                var result = new List<byte>();
                result.AddRange(BitConverter.GetBytes(StartIdx));
                result.AddRange(BitConverter.GetBytes(StopIdx));

                return result.ToArray();
            }
        }

        /// <summary>
        /// Goes through the setters, so parsing raises the same change notices as a manual edit.
        /// </summary>
        protected override bool InitRaw(BinaryReader br)
        {
            StartIdx = br.ReadUInt16();
            StopIdx = br.ReadUInt16();

            return true;
        }

        public override string ToString()
        {
            var str = new StringBuilder();
            str.AppendLine(base.ToString());
            str.AppendLine("TBL_ACC_IDX");
            str.AppendLine(string.Format("StartIdx: {0} (0x{2}), StopIdx: {1} (0x{3})",
                StartIdx, StopIdx, StartIdx.ToString("x4"), StopIdx.ToString("x4")));

            return str.ToString();
        }

        #endregion
    }
}
