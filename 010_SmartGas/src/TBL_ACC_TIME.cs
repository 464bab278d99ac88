/*
 * Absolute time-range table option: a start and a stop time, each sent as seconds since 1970
 * through SmartGasTimeHelpers. Both times default to the 1970 epoch. The setters raise notices for
 * the property and for RawParams. InitRaw reads two 32-bit values, so the helper's output for each
 * time must be 4 bytes for a written option to read back the same way.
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
    public class TBL_ACC_TIME : TableOption
    {
        public TBL_ACC_TIME ()
        {
            StartTime = new DateTime(1970, 1, 1);
            StopTime = new DateTime(1970, 1, 1);
        }

        public TBL_ACC_TIME (DateTime startTime, DateTime stopTime)
        {
            StartTime = startTime;
            StopTime = stopTime;
        }

        #region Base overrides

        public override byte Code { get { return (byte)(EnumOBJ.TBL_ACC_TIME); } }

        public DateTime StartTime
        {
            get
            {
                return m_StartTime;
            }

            set
            {
                m_StartTime = value;
                OnPropertyChanged("StartTime");
                OnPropertyChanged("RawParams");
            }
        }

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


        /// <summary>
        /// The start time comes before the stop time, matching the read order in InitRaw.
        /// </summary>
        public override byte[] RawParams
        {
            get
            {
                var result = new List<byte>();
                result.AddRange(SmartGasTimeHelpers.GetRawSecondsFrom1970(StartTime));
                result.AddRange(SmartGasTimeHelpers.GetRawSecondsFrom1970(StopTime));

                return result.ToArray();
            }
        }

        DateTime m_StopTime;
        DateTime m_StartTime;
        protected override bool InitRaw(BinaryReader br)
        {
            // ReadUInt32 reads little-endian, so this relies on GetRawSecondsFrom1970 producing
            // the same byte order.
            StartTime = SmartGasTimeHelpers.GetTimeFromSeconds(br.ReadUInt32());
            StopTime = SmartGasTimeHelpers.GetTimeFromSeconds(br.ReadUInt32());

            return true;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine("TBL_ACC_TIME");
            // Times are shown to the second, which matches the whole-second wire resolution.
            builder.AppendLine(string.Format("Start time: {0}, Stop time: {1}", 
                StartTime.ToString("yyyy-MM-dd HH:mm:ss"), StopTime.ToString("yyyy-MM-dd HH:mm:ss")));

            return builder.ToString();
        }

        #endregion
    }
}
