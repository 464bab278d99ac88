/*
 * Encodes and decodes a 32-byte log request frame held in one static array that all callers share.
 * OffSet, Counter and LogNr store numbers as decimal ASCII digits in fixed slots at offsets 6, 11
 * and 16, and DataFrame returns a copy of the middle of the frame. The getters parse with
 * Convert.ToUInt32, and the setters write digits and pad with zero bytes.
 */
using System;

namespace GalmeBex
{
    struct Logs
    {
        public static byte[] dataFrame = new byte[FrameLength];

        public const string Command = "LGP";
        public const string GetLogsCommand = "LOG\0OL";

        public const int FrameLength = 32;

        #region BIT_START
        enum bitStart
        {
            /// <summary>
            /// przesunięcie w ramce rejesteru od którego mają być czytane logi
            /// </summary>
            offset = 6,
            /// <summary>
            /// przesunięcie w ramce rejestru w którymzapisywany jest numer ostatniego czytanego logu.
            /// </summary>
            counter = 11,
            /// <summary>
            /// przesunięcie w ramce rejestru w którym zapisywana jest wartość numeru czytanego logu.
            /// </summary>
            lognr = 16
        }
        /// <summary>
        /// Digit count of each slot: offset covers bytes 6..9, counter 11..14, and lognr 16..24.
        /// </summary>
        enum bitsLength
        {
            offset = 4,
            counter = 4,
            lognr = 9
        }
        #endregion

        public static Byte[] DataFrame
        {
            get
            {
                int dataStart = (int)Logs.bitStart.offset;
                int dataEnd = (int)Logs.bitStart.offset;

                // Trims six bytes from each end: 32 - 6 - 6 = 20 bytes, copied from offsets 6..25.
                byte[] tmp = new byte[Logs.dataFrame.Length - dataStart - dataEnd];

                for (int i = 0; i < tmp.Length; i++)
                {
                    tmp[i] = Logs.dataFrame[dataStart + i];
                }
                return tmp;
            }
            set
            {
                // Replaces the frame with the caller's array. Slot accessors need at least 25
                // bytes, and the getter above returns the array length minus 12.
                dataFrame = value;
            }
        }

        public static long OffSet
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)Logs.bitsLength.offset; h++)
                {

                    tmpString += System.Convert.ToChar(Logs.dataFrame[(int)Logs.bitStart.offset + h]).ToString();
                }
                // Parses all four slot bytes with Convert.ToUInt32, which throws on text it cannot
                // parse instead of returning a default; for example, bytes "0012" give 12.
                return System.Convert.ToUInt32(tmpString);
            }
            set
            {
                // value.ToString() gives decimal digits, and only the first four are kept, so
                // 12345 stores "1234"; shorter values are padded with zero bytes.
                string tmpString = value.ToString();
                for (int h = 0; h < (int)Logs.bitsLength.offset; h++)
                {
                    if (h < tmpString.Length)
                    {
                        Logs.dataFrame[(int)Logs.bitStart.offset + h] = System.Convert.ToByte(tmpString[h]);
                    }
                    else
                    {                        
                        Logs.dataFrame[(int)Logs.bitStart.offset + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        public static long Counter
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)Logs.bitsLength.counter; h++)
                {

                    tmpString += System.Convert.ToChar(Logs.dataFrame[(int)Logs.bitStart.counter + h]).ToString();
                }
                // Same parse as OffSet, over bytes 11..14.
                return System.Convert.ToUInt32(tmpString);
            }
            set
            {
                // Keeps the first four digits and pads the rest with zero bytes, the same as
                // OffSet.
                string tmpString = value.ToString();
                for (int h = 0; h < (int)Logs.bitsLength.counter; h++)
                {
                    if (h < tmpString.Length)
                    {
                        Logs.dataFrame[(int)Logs.bitStart.counter + h] = System.Convert.ToByte(tmpString[h]);
                    }
                    else
                    {
                        Logs.dataFrame[(int)Logs.bitStart.counter + h] = System.Convert.ToByte(0);
                    }
                }
            }
        }
        public static long LogNr
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)Logs.bitsLength.lognr; h++)
                {

                    tmpString += System.Convert.ToChar(Logs.dataFrame[(int)Logs.bitStart.lognr + h]).ToString();
                }
                // Parses nine bytes, 16..24, so the slot holds values up to 999999999.
                return System.Convert.ToUInt32(tmpString);
            }
            set
            {
                // Keeps up to nine digits and pads the rest of the slot with zero bytes.
                string tmpString = value.ToString();
                for (int h = 0; h < (int)Logs.bitsLength.lognr; h++)
                {
                    if (h < tmpString.Length)
                    {
                        Logs.dataFrame[(int)Logs.bitStart.lognr + h] = System.Convert.ToByte(tmpString[h]);
                    }
                    else
                    {
                        Logs.dataFrame[(int)Logs.bitStart.lognr + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
    }
}
