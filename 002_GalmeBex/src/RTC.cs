/*
 * Encodes date, time and a mode digit in a 19-byte frame of two-character ASCII fields. Setting
 * DataFrame stores the received frame and clones it into the send buffer. DTime and MODE decode
 * the received copy and encode into the send copy, so _IsChanged turns true once an edit differs
 * from what was received. DTReaded is a stored timestamp not tied to either buffer.
 */
using System;

namespace GalmeBex
{
    struct RTC
    {
        public const string Command = "RTC";

        /// <summary>
        /// Fields are two bytes each and start three bytes apart, so bytes 2, 5, 8, 11, 14 and 17
        /// act as separators that keep the values cloned from the received frame.
        /// </summary>
        enum bitStart
        {
            year = 0,
            month = 3,
            day = 6,
            hour = 9,
            minuts = 12,
            second = 15,
            mode=18,
        }
        enum bitsLength
        {
            year = 2,
            month = 2,
            day = 2,
            hour = 2,
            minuts = 2,
            second = 2,
            mode =1,
        }

        /// <summary>
        /// The private getters return the two raw characters from the received frame without
        /// checking them; the setters write into the send buffer and pad a shorter string with zero
        /// bytes.
        /// </summary>
        private static string Year
        {
            get 
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.year; i++)
                {
                    str = str + ((char)dataFrame[(int)bitStart.year + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.year; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.year + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.year + i] = Convert.ToByte((char)0);
                }
            }
        }

        private static string Month
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.month; i++)
                {
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.month + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.month; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.month + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.month + i] = Convert.ToByte((char)0);
                }
            }
        }

        private static string Day
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.day; i++)
                {
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.day + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.day; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.day + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.day + i] = Convert.ToByte((char)0);
                }
            }
        }

        private static string Hour
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.hour; i++)
                {
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.hour + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.hour; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.hour + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.hour + i] = Convert.ToByte((char)0);
                }
            }
        }

        private static string Minuts
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.minuts; i++)
                {
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.minuts + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.minuts; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.minuts + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.minuts + i] = Convert.ToByte((char)0);
                }
            }
        }

        private static string Second
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.second; i++)
                {
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.second + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.second; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.second + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.second + i] = Convert.ToByte((char)0);
                }
            }
        }

        /// <summary>
        /// Both buffers start as 19 zero bytes, which DTime cannot parse, so DTime throws until a
        /// frame has been assigned.
        /// </summary>
        public static byte[] dataFrame = new byte[FrameLength];
        static byte[] dataFrameSend = new byte[FrameLength];

        #region Setters-Getters

        public static int FrameLength
        {
            get
            {
                return 19;
            }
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
                // The clone carries the received separator and mode bytes into the send buffer, so
                // only fields changed through setters make _IsChanged true.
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

        /// <summary>
        /// Example: bytes "24", "03", "07", "09", "05", "30" give 7 March 2024 09:05:30. Any
        /// failure, from a non-digit character to an impossible date, is replaced by a plain
        /// Exception with no message or inner exception.
        /// </summary>
        public static DateTime DTime
        {
            get
            {
                try
                {
                    return new DateTime(Convert.ToUInt16(RTC.Year) + 2000, Convert.ToUInt16(RTC.Month),
                            Convert.ToUInt16(RTC.Day), Convert.ToUInt16(RTC.Hour),Convert.ToUInt16(RTC.Minuts), Convert.ToUInt16(RTC.Second));
                }
                catch
                {
                    throw new Exception();
                }
            }
            set
            {
                // "00" pads single digits, so hour 9 is written as "09". A year before 2000
                // formats as "-01", of which only "-0" fits, and years from 2100 give three digits
                // cut to two.
                RTC.Year = (value.Year - 2000).ToString("00");
                RTC.Month = value.Month.ToString("00");
                RTC.Day = value.Day.ToString("00");
                RTC.Hour = value.Hour.ToString("00");
                RTC.Minuts = value.Minute.ToString("00");
                RTC.Second = value.Second.ToString("00");
            }
        }

        /// <summary>
        /// Single ASCII digit at byte 18: read as the byte minus 48 and written as value plus 48,
        /// so mode 1 is stored as '1' (49).
        /// </summary>
        public static int MODE
        {
            get 
            {
                return (int)dataFrame[(int)bitStart.mode] - 48;
            }
            set 
            { 
                dataFrameSend[(int)bitStart.mode] = (byte)(value + 48);
            }
        }

        /// <summary>
        /// Not read from or written to any frame; it holds the last assigned DateTime, initially
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime DTReaded
        {
            get { return dtReaded; }
            set { dtReaded = value; }
        }
        #endregion

        private static DateTime dtReaded = new DateTime();
    }
}
