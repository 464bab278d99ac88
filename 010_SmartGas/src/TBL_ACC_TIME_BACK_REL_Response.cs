/*
 * Relative time-range response option: the same 8-byte layout and code byte as the request, but
 * both fields are absolute times read as seconds since 1970 through SmartGasTimeHelpers. The
 * defaults are the 1970 epoch. The setters notify for the property and for RawParams. Because the
 * code bytes match, only the allowed-option list chosen for the message direction decides whether
 * these bytes are read as offsets or as times.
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
    public class TBL_ACC_TIME_BACK_REL_Response : TableOption
    {
        public TBL_ACC_TIME_BACK_REL_Response()
        {
            StartTime = new DateTime(1970, 1, 1);
            StopTime = new DateTime(1970, 1, 1);
        }

        public TBL_ACC_TIME_BACK_REL_Response(DateTime startTime, DateTime stopTime)
        {
            StartTime = startTime;
            StopTime = stopTime;
        }

        #region Base overrides

        public override byte Code { get { return (byte)(EnumOBJ.TBL_ACC_TIMEBACKREL); } }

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
        /// Start time, then stop time, each from GetRawSecondsFrom1970, in the order InitRaw reads
        /// them.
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
            StartTime = SmartGasTimeHelpers.GetTimeFromSeconds(br.ReadUInt32());
            StopTime = SmartGasTimeHelpers.GetTimeFromSeconds(br.ReadUInt32());

            return true;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine("TBL_ACC_TIME_BACK_REL_Response");
            builder.AppendLine(string.Format("Start time: {0}, Stop time: {1}",
                StartTime.ToString("yyyy-MM-dd HH:mm:ss"), StopTime.ToString("yyyy-MM-dd HH:mm:ss")));

            return builder.ToString();
        }

        #endregion
    }
}
