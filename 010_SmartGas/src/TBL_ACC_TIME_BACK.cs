/*
 * Look-back table option: a stop time as seconds since 1970 followed by a 16-bit row count, 6
 * bytes in all when the time helper writes 4. The default is the epoch and one row. The setters
 * notify for the property and for RawParams. InitRaw reads the same two fields in the same order
 * RawParams writes them.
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
    public class TBL_ACC_TIME_BACK : TableOption
    {
        public TBL_ACC_TIME_BACK()
        {
            StopTime = new DateTime(1970, 1, 1);
            RowCount = 1;
        }

        public TBL_ACC_TIME_BACK(DateTime stopTime, UInt16 rowCount)
        {
            StopTime = stopTime;
            RowCount = rowCount;
        }

        #region Base overrides

        public override byte Code { get { return (byte)(EnumOBJ.TBL_ACC_TIME_BACK); } }

        public DateTime StopTime
        {
            get
            {
                return m_StopTime;
            }

            set
            {
                m_StopTime = value;
                OnPropertyChanged("StopTime");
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
        /// Layout: 32-bit seconds, then RowCount in host byte order. Example: RowCount 10 gives 0A
        /// 00 after the time bytes on a little-endian host.
        /// </summary>
        public override byte[] RawParams
        {
            get
            {
                var result = new List<byte>();
                result.AddRange(SmartGasTimeHelpers.GetRawSecondsFrom1970(StopTime));
                result.AddRange(BitConverter.GetBytes(RowCount));

                return result.ToArray();
            }
        }

        /// <summary>
        /// Stop time
        /// </summary>
        DateTime m_StopTime;
        /// <summary>
        /// Number of records
        /// </summary>
        UInt16 m_RowCount;
        protected override bool InitRaw(BinaryReader br)
        {
            StopTime = SmartGasTimeHelpers.GetTimeFromSeconds(br.ReadUInt32());
            // The row count is read after the time, in the same order it was written.
            RowCount = br.ReadUInt16();

            return true;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine("TBL_ACC_TIME_BACK");
            builder.AppendLine(string.Format("Stop time: {0}, Row count: {1}",
                StopTime.ToString("yyyy-MM-dd HH:mm:ss"), RowCount));

            return builder.ToString();
        }

        #endregion
    }
}
