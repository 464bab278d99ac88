/*
 * Holds a 36-byte every-N-days schedule frame in two static buffers shared by all callers.
 * DataFrame's setter stores a received frame and clones it into the send buffer. Every field
 * property then reads and edits that send copy, and _IsChanged reports whether it now differs from
 * what was received. Date packs year, month and day as two ASCII digits each, NDays holds up to
 * two characters, and DayMap is a 24-byte block at the end of the frame.
 */
using System;

namespace GalmeBex
{
    struct EveryNDaysSchedule
    {
        public const string Command = "SED";
       

        /// <summary>
        /// Byte offsets of each field. Offsets 2, 5, 8 and 11 lie between fields and no property
        /// writes them, so they keep whatever the received frame held.
        /// </summary>
        enum bitStart
        {
            year = 0,
            month = 3,
            day = 6,
            ndays = 9,
            daymap = 12,
        }

        /// <summary>
        /// Widths in bytes; daymap starts at 12 and spans 24 bytes, ending exactly at the 36-byte
        /// FrameLength.
        /// </summary>
        enum bitsLength
        {
            year = 2,
            month = 2,
            day = 2,
            ndays = 2,
            daymap = 24,
        }

        public static byte[] dataFrame = new byte[FrameLength];
        public static byte[] dataFrameSend = new byte[FrameLength];


        public static int FrameLength
        {
            get { return 36; }
        }

        public static byte[] DataFrame
        {
            get
            {
                return dataFrameSend;
            }
            set
            {
                dataFrame = value;
                // Cloning instead of sharing the reference leaves dataFrame untouched, so
                // _IsChanged can compare edits against the received bytes; a null value throws
                // here.
                dataFrameSend = (byte[])dataFrame.Clone();
            }
        }

        public static bool _IsChanged
        {
            get
            {
                return !myLib.ArrayEquals(dataFrame,dataFrameSend);
            }
        }
        #region SetterGetters
        /// <summary>
        /// Parses the two year bytes as a decimal number. Bytes that are not digits, such as the
        /// zeros of a frame never received, make Convert.ToInt16 throw, and Date catches that.
        /// </summary>
        private static int Year
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.year; i++)
                {
                    str = str + ((char)dataFrameSend[(int)bitStart.year + i]);
                }
                return Convert.ToInt16(str);
            }
            set
            {
                // Format "00" always gives at least two digits, so 7 becomes "07"; a three-digit
                // value such as 105 is cut to its first two characters, "10".
                string val = value.ToString("00");
                for (int i = 0; i < (int)bitsLength.year; i++)
                {
                    if (i < val.Length) dataFrameSend[(int)bitStart.year + i] = (byte)val[i];
                    else dataFrameSend[(int)bitStart.year + i] = (byte)0;
                }
            }
        }

        private static int Month
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.month; i++)
                {
                    str = str + (char)dataFrameSend[(int)bitStart.month + i];
                }
                return Convert.ToInt16(str);
            }
            set
            {
                string val = value.ToString("00");
                for (int i = 0; i < (int)bitsLength.month; i++)
                {
                    if (i < val.Length) dataFrameSend[(int)bitStart.month + i] = (byte)val[i];
                    else dataFrameSend[(int)bitStart.month + i] = (byte)0;
                }
            }
        }

        private static int Day
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.day; i++)
                {
                    str = str + (char)dataFrameSend[(int)bitStart.day + i];
                }
                return Convert.ToInt16(str);
            }
            set
            {
                string val = value.ToString("00");
                for (int i = 0; i < (int)bitsLength.day; i++)
                {
                    if (i < val.Length) dataFrameSend[(int)bitStart.day + i] = (byte)val[i];
                    else dataFrameSend[(int)bitStart.day + i] = (byte)0;
                }
            }
        }

        /// <summary>
        /// The getter returns a fresh 24-byte copy, so changing the returned array does not touch
        /// the frame. The setter copies the first 24 bytes of value and throws if value is shorter.
        /// </summary>
        public static byte[] DayMap
        {
            get
            {
                byte[] daymap = new byte[(int)bitsLength.daymap];
                for (int i = 0; i < daymap.Length; i++)
                {
                    daymap[i] = dataFrameSend[(int)bitStart.daymap + i];
                }
                return daymap;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.daymap; i++)
                {
                     dataFrameSend[(int)bitStart.daymap + i]=value[i];
                }
            }
        }


        /// <summary>
        /// Example: 7 March 2024 is stored as "24", "03", "07", and reading adds 2000 back to the
        /// year. Any parse or range failure, for example month "13", yields 1 January 2010 instead
        /// of an exception.
        /// </summary>
        public static DateTime Date
        {
            get
            {
                try
                {
                    return new DateTime(EveryNDaysSchedule.Year + 2000, Month, Day);
                }
                catch
                {
                    return new DateTime(2010, 1, 1);
                }
            }
            set
            {
                EveryNDaysSchedule.Year = value.Year - 2000;
                EveryNDaysSchedule.Month = value.Month;
                EveryNDaysSchedule.Day = value.Day;
            }
        }

        /// <summary>
        /// Reads up to two characters, stopping at the first zero byte, so "7" is stored as '7'
        /// plus a zero and read back as "7"; a longer value is cut to two characters when set.
        /// </summary>
        public static string NDays
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.ndays; i++)
                {
                    if (dataFrameSend[(int)bitStart.ndays + i] == 0) break;
                    str = str + (char)dataFrameSend[(int)bitStart.ndays + i];
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.ndays; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.ndays + i] = (byte)value[i];
                    else dataFrameSend[(int)bitStart.ndays + i] = (byte)0;
                }
            }
        }
        #endregion
    }
}
