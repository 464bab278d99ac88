/*
 * Wraps one 38-byte log record and decodes its fields in place: a 10-character decimal counter,
 * six one-byte date and time parts, a two-character code, a one-character user and a
 * zero-terminated parameter text. DataByte loads a record and parses the counter, which is then
 * held apart from the bytes, and the Counter setter changes only that copy. A record whose first
 * six bytes spell LOGEND is reported by IsNull as the end marker.
 */
using System;
using System.Text;

namespace GalmeBex
{
    public class Log
    {
        /// <summary>
        /// Record size: 19 bytes of fixed fields at offsets 0..18, plus 19 bytes of parameter text.
        /// </summary>
        public const int length = 38;

        /// <summary>
        /// Parsed copy of bytes 0..9; LogCollection reads it to order records and to drop
        /// duplicates.
        /// </summary>
        private uint counter;

        public byte[] DataByte
        {
            set
            {
                // Keeps the caller's array rather than a copy, so later changes to it show through
                // the getters. The value must hold at least 10 bytes, because the decode of bytes
                // 0..9 sits outside the try.
                this.dataByte = value;
                string tmpCounterString = System.Text.Encoding.UTF8.GetString(this.dataByte, 0, 10);
                // Any text that Convert.ToUInt32 rejects, such as a value above 4294967295, leaves
                // the counter at 0.
                try
                {
                    this.counter = System.Convert.ToUInt32(tmpCounterString);
                }
                catch
                {
                    counter = 0;
                }
            }
        }
        public bool IsNull
        {
            get
            {
                if (System.Text.Encoding.UTF8.GetString(this.dataByte, 0, "LOGEND".Length) == "LOGEND")
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Byte offset of each field in the record; counter spans 0..9 and param runs from 19 to
        /// the end.
        /// </summary>
        enum bitStart { 
            counter = 0,
            year = 10,
            month = 11,
            day = 12,
            hour = 13,
            min = 14,
            sec = 15,
            codeLog = 16,
            user = 18,
            param = 19
        }
        public uint Counter
        {
            set
            {
                this.counter = value;
            }
            get
            {
                return this.counter;
            }
        }

        /// <summary>
        /// Starts as 38 zero bytes, so a new Log has date parts of 0 and an empty parameter.
        /// </summary>
        private byte[] dataByte = new byte[length];
        public DateTime DateTime
        {
            get
            {
                DateTime tmpDate = new DateTime();
                // The year byte counts years since 2000. Any combination that DateTime rejects,
                // such as month 0 in a blank record, returns default(DateTime), 1 January of year
                // 1, instead of throwing.
                try
                {
                    tmpDate = new DateTime(this.Year + 2000, this.Month, this.Day, this.Hour, this.Minuts, this.Second);
                    return tmpDate;
                }
                catch
                {
                    return tmpDate;
                }
            }
            set
            {
                try
                {
                    // Each part is stored in one byte, so the year round-trips only for
                    // 2000..2255. For example, 2024-03-05 14:07:09 stores 24,3,5,14,7,9 at offsets
                    // 10..15.
                    this.Year = value.Year - 2000;
                    this.Month = value.Month;
                    this.Day = value.Day;
                    this.Hour = value.Hour;
                    this.Minuts = value.Minute;
                    this.Second = value.Second;
                }
                catch { }
            }
        }
        public string CodeLog
        {
            get
            {
                char[] chars = new char[2];
                string returnString = null;
                // Always reads exactly two bytes, at offsets 16 and 17, zeros included.
                for (int x = 0; x < chars.Length; x++)
                {
                    returnString +=System.Convert.ToChar(dataByte[(int)(Log.bitStart.codeLog + x)]).ToString();
                }
                return returnString;
            }
            set
            {
                // The value needs at least two characters or indexing throws. Characters past the
                // second are ignored, and the cast keeps only the low byte of each.
                for (int x = 0; x < 2; x++)
                {

                    dataByte[(int)(Log.bitStart.codeLog) + x] = (byte)value[x];
                }                
            }
        }
        public string User
        {
            get
            {
                char tmp = (char)dataByte[(int)Log.bitStart.user];
                // A zero byte reads back as a single space, so callers always get one character.
                if (tmp == 0)
                {
                    return " ";
                }
                else
                {
                    return tmp.ToString();
                }
            }
            set
            {
                // Any value that is not exactly one character stores the fixed byte 0x3F instead,
                // and a null value throws on Length.
                if (value.Length != 1)
                {
                    dataByte[(int)Log.bitStart.user] = 0x3F;
                    return;
                }
                dataByte[(int)Log.bitStart.user] = (byte)(value[0]);
            }
        }
        public string Parametr
        {
            get
            {
                string value = "";
                // Reads from offset 19 until a zero byte or the end of the record, so it returns
                // at most 19 characters.
                for (int x = (int)Log.bitStart.param; x < dataByte.Length; x++)
                {
                    if (dataByte[x] == 0)
                    {
                        break;
                    }
                    else
                    {
                        value += System.Convert.ToChar(this.dataByte[x]).ToString();
                    }
                }
                return value;
            }
            set
            {
                // Room after offset 19 is 38 - 19 = 19 characters, and longer text is cut to fit.
                int maxLength = this.dataByte.Length - (int)Log.bitStart.param;
                if (value.Length > maxLength)
                {
                    value = value.Substring(0, maxLength);
                }

                // Writes only value.Length bytes; the parameter bytes after them keep their
                // earlier contents.
                for (int i = 0; i < value.Length; i++)
                {
                    this.dataByte[(int)Log.bitStart.param + i] = (byte)value[i];

                }
            }
        }

        private int Year
        {
            get
            {
                // Date parts are raw binary bytes in the range 0..255, unlike the ASCII counter
                // and text fields.
                return System.Convert.ToUInt16(dataByte[(byte)Log.bitStart.year]);
            }
            set
            {
                dataByte[(byte)Log.bitStart.year] = (byte)value;
            }
        }
        private int Month
        {
            get
            {
                return System.Convert.ToUInt16(dataByte[(byte)Log.bitStart.month]);
            }
            set
            {
                dataByte[(byte)Log.bitStart.month] = (byte)value;
            }
        }
        private int Day
        {
            get
            {
                return System.Convert.ToUInt16(dataByte[(byte)Log.bitStart.day]);
            }
            set
            {
                dataByte[(byte)Log.bitStart.day] = (byte)value;
            }
        }
        private int Hour
        {
            get
            {
                return System.Convert.ToUInt16(dataByte[(byte)Log.bitStart.hour]);
            }
            set
            {
                dataByte[(byte)Log.bitStart.hour] = (byte)value;
            }
        }
        private int Minuts
        {
            get
            {
                return System.Convert.ToUInt16(dataByte[(byte)Log.bitStart.min]);
            }
            set
            {
                dataByte[(byte)Log.bitStart.min] = (byte)value;
            }
        }
        private int Second
        {
            get
            {
                return System.Convert.ToUInt16(dataByte[(byte)Log.bitStart.sec]);
            }
            set
            {
                dataByte[(byte)Log.bitStart.sec] = (byte)value;
            }
        }

        public Log()
        {

        }
    }
}
