/*
 * Absolute-index table option: a 32-bit start index followed by a 16-bit row count, 6 bytes.
 * Unlike TBL_ACC_IDX, it gives a count and not a stop index. The setters notify for the property
 * and for RawParams. InitRaw reads the fields in the order RawParams writes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using EvmeLix;
using SmartGas.Helpers;

namespace SmartGas
{
    [Serializable]
    public class TBL_ACC_TOTAL_IDX : TableOption
    {
        public TBL_ACC_TOTAL_IDX()
        {
        }

        public TBL_ACC_TOTAL_IDX(UInt32 startIdx, UInt16 rowCount)
        {
            StartIdx = startIdx;
            RowCount = rowCount;
        }

        #region Base overrides

        public override byte Code { get { return (byte)(EnumOBJ.TBL_ACC_TOTALIDX); } }

        public UInt32 StartIdx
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

        public UInt16 RowCount
        {
            get
            {
                return m_RowCount;
            }

            set
            {
                m_RowCount = value;
                OnPropertyChanged("RowCount");
                OnPropertyChanged("RawParams");
            }
        }

        /// <summary>
        /// Example: StartIdx 1000 and RowCount 10 give E8 03 00 00 0A 00 on a little-endian host.
        /// </summary>
        public override byte[] RawParams
        {
            get
            {
                var result = new List<byte>();

                result.AddRange(BitConverter.GetBytes(StartIdx));
                result.AddRange(BitConverter.GetBytes(RowCount));

                return result.ToArray();
            }
        }

        UInt32 m_StartIdx;
        UInt16 m_RowCount;
        protected override bool InitRaw(BinaryReader br)
        {
            StartIdx = br.ReadUInt32();
            RowCount = br.ReadUInt16();

            return true;
        }

        public override string ToString()
        {
            var str = new StringBuilder();
            str.AppendLine(base.ToString());
            str.AppendLine("TBL_ACC_TOTAL_IDX");
            str.AppendLine(string.Format("Start idx: {0}, Row count: {1}", StartIdx, RowCount));

            return str.ToString();
        }

        #endregion
    }
}
