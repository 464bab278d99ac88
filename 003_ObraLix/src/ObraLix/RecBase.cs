/*
 * Immutable record of one sample: its index, its time and a ValueItemGM2 built from a status byte,
 * value bytes and a data point definition. The constructors differ only in how the status and
 * value arrive.
 */
using EvmeLix;
using System;
using System.Linq;

namespace ObraLix
{
    public class RecBase : IRecordBase
    {
        public RecBase(uint idx, DateTime time, byte status, byte[] value, EvmeLix.DPTable_Param dpParam)
        {
            this.SampleIdx = idx;
            this.SampleTime = time;
            this.Value = new ValueItemGM2((StatusVal)status, value, dpParam);
        }
        /// <summary>
        /// The first byte is the status and the rest is the value, e.g. {2,10,20} gives status 2
        /// and value {10,20}. An empty array throws.
        /// </summary>
        public RecBase(uint idx, DateTime time, byte[] statVal, EvmeLix.DPTable_Param dpParam)
        {
            this.SampleIdx = idx;
            this.SampleTime = time;
            this.Value = new ValueItemGM2((StatusVal)statVal[0], statVal.Skip(1).ToArray(), dpParam);
        }
        public RecBase(DateTime time, byte status, byte[] value, EvmeLix.DPTable_Param dpParam)
        {
            // Without an index, SampleIdx is set to UInt32.MaxValue.
            this.SampleIdx = UInt32.MaxValue;
            this.SampleTime = time;
            this.Value= new ValueItemGM2((StatusVal)status, value, dpParam);
        }
        public RecBase(uint idx, DateTime time, ValueItemGM2 val)
        {
            this.SampleIdx = idx;
            this.SampleTime = time;
            this.Value = val;
        }
        #region IRecordBase Members

        public EvmeLix.ValueItemGM2 Value
        {
            get;
            private set;
        }
        public uint SampleIdx
        {
            get;
            private set;
        }
        public DateTime SampleTime
        {
            get;
            private set;
        }

        #endregion

        /// <summary>
        /// Formats as "index: time value".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1} {2}", SampleIdx, SampleTime, this.Value.ToString());
        }
    }
}
