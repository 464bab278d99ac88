/*
 * Relative time-range request option: start and stop are offsets written as whole seconds in
 * 32-bit fields, not as calendar times. It shares its code byte with
 * TBL_ACC_TIME_BACK_REL_Response, which carries absolute times in the same 8 bytes. The setters
 * notify for the property and for RawParams.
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
    public class TBL_ACC_TIME_BACK_REL_Request : TableOption
    {
        public TBL_ACC_TIME_BACK_REL_Request()
        {
            StartTime = TimeSpan.FromSeconds(0);
            StopTime = TimeSpan.FromSeconds(0);
        }

        public TBL_ACC_TIME_BACK_REL_Request(TimeSpan startTime, TimeSpan stopTime)
        {
            StartTime = startTime;
            StopTime = stopTime;
        }

        #region Base overrides

        public override byte Code { get { return (byte)(EnumOBJ.TBL_ACC_TIMEBACKREL); } }

        public TimeSpan StartTime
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

        public TimeSpan StopTime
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


        public override byte[] RawParams
        {
            get
            {
                var result = new List<byte>();
                // Convert.ToUInt32 rounds fractional seconds to the nearest even value and throws
                // OverflowException for negative spans or spans beyond UInt32.MaxValue seconds.
                // Example: 5 minutes gives 300, written as 2C 01 00 00 on a little-endian host.
                result.AddRange(BitConverter.GetBytes(Convert.ToUInt32(StartTime.TotalSeconds)));
                result.AddRange(BitConverter.GetBytes(Convert.ToUInt32(StopTime.TotalSeconds)));

                return result.ToArray();
            }
        }

        TimeSpan m_StopTime;
        TimeSpan m_StartTime;
        protected override bool InitRaw(BinaryReader br)
        {
            // Parsing gives whole-second TimeSpans, so a sub-second part set before writing does
            // not survive a round trip.
            StartTime = TimeSpan.FromSeconds(br.ReadUInt32());
            StopTime = TimeSpan.FromSeconds(br.ReadUInt32());

            return true;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine("TBL_ACC_TIME_BACK_REL_Request");
            builder.AppendLine(string.Format("Start time offset: {0}, Stop time offset: {1}",
                StartTime, StopTime));

            return builder.ToString();
        }

        #endregion
    }
}
