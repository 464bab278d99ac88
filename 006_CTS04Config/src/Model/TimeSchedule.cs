namespace CTS04Config.Model
{
    /// <summary>
    /// Harmonogram: tryb, dzień (tygodnia/miesiąca lub podział doby), godzina i minuta; w EEPROM 4 bajty w tej kolejności
    /// </summary>
    public class TimeSchedule
    {
        public TimeSchedule(TimeScheduleMode mode, byte day, byte hour, byte min)
        {
            Mode = mode;
            Day = day;
            Hour = hour;
            Min = min;
        }

        public TimeScheduleMode Mode { get; private set; }
        public byte Day { get; private set; }
        public byte Hour { get; private set; }
        public byte Min { get; private set; }

        public byte[] GetBytes() { return new byte[] { (byte)Mode, Day, Hour, Min }; }

        public static TimeSchedule FromBytes(byte[] b) { return new TimeSchedule((TimeScheduleMode)b[0], b[1], b[2], b[3]); }

        public override string ToString() { return string.Format("{0} {1} {2:00}:{3:00}", Mode, Day, Hour, Min); }
    }
}
