using System;
using System.IO;

namespace EvmeLix.GazModem
{
    /// <summary>
    /// The diagnostic table, 18 bytes: work times of RS-GAZ, GSM and in all (seconds, 32-bit
    /// each), temperature in hundredths of a degree (signed 16-bit), error flags (16-bit) and input
    /// states (16-bit).
    /// </summary>
    public class CTS04Diangostic
    {
        public uint RSGazWorkTime { get; private set; }
        public uint GSMWorkTime { get; private set; }
        public uint AllWorkTime { get; private set; }
        public double Temp { get; private set; }
        public ushort Errors { get; private set; }
        public ushort Inputs { get; private set; }

        public string RSGazWorkTimeDesc { get { return Desc(RSGazWorkTime); } }
        public string GSMWorkTimeDesc { get { return Desc(GSMWorkTime); } }
        public string AllWorkTimeDesc { get { return Desc(AllWorkTime); } }

        public bool FlashCommunication { get { return BitHelpers.GetBit(Errors, 0); } }
        public bool Power_Fail_Error { get { return BitHelpers.GetBit(Errors, 1); } }
        public bool RSG_Current_Error { get { return BitHelpers.GetBit(Errors, 2); } }
        public bool RTC_Date { get { return BitHelpers.GetBit(Errors, 3); } }
        public bool RTC_Power_Fail { get { return BitHelpers.GetBit(Errors, 4); } }
        public bool RTCCommunication { get { return BitHelpers.GetBit(Errors, 5); } }
        public bool CurrentCounter { get { return BitHelpers.GetBit(Errors, 6); } }
        public bool RTC_BatteryBackUpError { get { return BitHelpers.GetBit(Errors, 7); } }
        public bool GSM_PIN_Error { get { return BitHelpers.GetBit(Errors, 8); } }
        public bool SIMCARD_None { get { return BitHelpers.GetBit(Errors, 9); } }
        public bool LastPinTry { get { return BitHelpers.GetBit(Errors, 10); } }

        public bool SW1 { get { return BitHelpers.GetBit(Inputs, 0); } }
        public bool SW2 { get { return BitHelpers.GetBit(Inputs, 1); } }
        public bool Button { get { return BitHelpers.GetBit(Inputs, 2); } }
        public bool IN1 { get { return BitHelpers.GetBit(Inputs, 3); } }
        public bool IN2 { get { return BitHelpers.GetBit(Inputs, 4); } }
        public bool OptoDetect { get { return BitHelpers.GetBit(Inputs, 5); } }

        public void Init(BinaryReader br)
        {
            try
            {
                RSGazWorkTime = br.ReadUInt32();
                GSMWorkTime = br.ReadUInt32();
                AllWorkTime = br.ReadUInt32();
                Temp = br.ReadInt16() / 100.0;
                Errors = br.ReadUInt16();
                Inputs = br.ReadUInt16();
            }
            catch (Exception) { }
        }

        static string Desc(uint seconds)
        {
            var ts = TimeSpan.FromSeconds(seconds);
            return string.Format("{0}d {1:00}:{2:00}:{3:00}", (int)ts.TotalDays, ts.Hours, ts.Minutes, ts.Seconds);
        }
    }
}
