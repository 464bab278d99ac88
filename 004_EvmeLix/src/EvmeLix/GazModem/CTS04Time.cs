using System;

namespace EvmeLix.GazModem
{
    /// <summary>
    /// The device clock as read: time, summer/winter decrement and the RTC quartz correction.
    /// </summary>
    public class CTS04Time
    {
        public CTS04Time(DateTime time, byte summerWinterDecrement, short rtcCorrection)
        {
            Time = time;
            SummerWinterDecrement = summerWinterDecrement;
            RTCCorrection = rtcCorrection;
        }

        public DateTime Time { get; private set; }
        public byte SummerWinterDecrement { get; private set; }
        public short RTCCorrection { get; private set; }

        public override string ToString()
        {
            return Time.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
