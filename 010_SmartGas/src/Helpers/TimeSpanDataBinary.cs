/*
 * Stores a duration as a 4-byte count of whole seconds. In text form it is either "1d 02h:03m:04s"
 * or a plain number of seconds, chosen by ShowInTimeSpanFormat.
 */
using System;

namespace SmartGas.Helpers
{
  [Serializable]
  public class TimeSpanDataBinary : IDataBinary<TimeSpan>
  {
    public bool ShowInTimeSpanFormat { get; set; } = true;

    public TimeSpanDataBinary()
    {
    }

    public TimeSpan Decode(byte[] data)
    {
      return TimeSpan.FromSeconds(BitConverter.ToUInt32(data, 0));
    }

    public byte[] Encode(TimeSpan val)
    {
      // Convert.ToUInt32 rounds to the nearest second and throws OverflowException for negative
      // durations or values above uint.MaxValue.
      return BitConverter.GetBytes(Convert.ToUInt32(val.TotalSeconds));
    }

    public TimeSpan DecodeStr(string val)
    {
      TimeSpan re = new TimeSpan();

      // "%s" only accepts 0–59 seconds, so input such as "90" falls through to the uint parse
      // below and becomes 90 seconds. If every parse fails, the result is zero.
      if (!TimeSpan.TryParseExact(val, new string[] { @"d\d\ hh\h\:mm\m\:ss\s", "%s" }, null, out re))
      {
        uint seconds;
        if (uint.TryParse(val, out seconds))
        {
          re = TimeSpan.FromSeconds(seconds);
        }
      }
      return re;
    }

    public string EncodeStr(TimeSpan val)
    {
      if (ShowInTimeSpanFormat)
      {
        // Example: 93784 seconds prints as "1d 02h:03m:04s".
        return val.ToString(@"d\d\ hh\h\:mm\m\:ss\s");
      }
      else
      {
        return ((long)val.TotalSeconds).ToString();
      }
    }
  }
}
