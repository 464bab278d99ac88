/*
 * GSM2 and RSGaz2 each keep a received frame (dataFrame) and a separate send buffer. Getters
 * decode the received bytes, setters encode into the send buffer, DataFrame hands out the send
 * buffer, and _IsChanged compares the two, so a getter does not see a value its setter just wrote.
 * GSM2 stores six phone-number slots and two short text fields in a 90- or 99-byte frame, chosen
 * from FirmwareVer.StructVersionID. FirmwareVer calls _setVersionStrucktDiag after each new frame
 * so GSM2's send buffer can be resized. RSGaz2 holds baud, bits, stop, parity, timeout and power
 * fields in 17 bytes.
 */
using System;

namespace GalmeBex
{
    struct GSM2
    {
        public const string Command = "GSM2";

        /// <summary>
        /// Both buffers are sized from StructVersionID when the type first initializes, which gives
        /// 99 bytes unless version 1 was already recorded.
        /// </summary>
        public static byte[] dataFrame = new byte[FrameLength];
        static byte[] dataFrameSend = new byte[FrameLength];

        /// <summary>
        /// Each phone slot starts 15 bytes after the previous one but uses only 14 bytes. touTTR
        /// (bytes 90–92) and touTCL (bytes 94–97) lie beyond a 90-byte frame and fit only the
        /// 99-byte layout.
        /// </summary>
        enum bitStart
        {
            tel1 = 0,
            tel2 = 15,
            tel3 = 30,
            tel4 = 45,
            tel5 = 60,
            owntel = 75,
            touTTR = 90,
            touTCL = 94,
        }
        public enum bitsLength
        {
            telsms = 14,
            touTTR = 3,
            touTCL = 4,
        }

        /// <summary>
        /// The assigned value is ignored. If the send buffer's length no longer matches
        /// FrameLength, it is replaced with a zeroed array, which drops values already set; the
        /// received frame keeps its old size.
        /// </summary>
        public static int _setVersionStrucktDiag
        {
            set          
            {
                if(dataFrameSend.Length != FrameLength) dataFrameSend = new byte[FrameLength];
            }
        }

        /// <summary>
        /// Struct version 1 gives 90 bytes; every other value, including the initial 0, gives 99.
        /// </summary>
        public static int FrameLength
        {
            get
            {
                if (FirmwareVer.StructVersionID == 1)
                    return 90;
                else return 99;// 90 + 9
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
                // Only the reference is stored and nothing is copied into the send buffer. Fields
                // never set through a property stay zero there and count as differences in
                // _IsChanged wherever the received bytes are non-zero.
                dataFrame = value;
            }
        }

        public static bool _IsChanged
        {
            get
            {
                return (!myLib.ArrayEquals(dataFrame, dataFrameSend));
            }
        }

        /// <summary>
        /// Reads at most 14 characters and stops at the first zero byte; each byte becomes the char
        /// with the same code.
        /// </summary>
        public static string Tel1
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (dataFrame[(int)bitStart.tel1 + i] == 0) break;
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.tel1 + i]);
                }
                return str;
            }
            // Pads with zero bytes to 14 and drops anything longer, so "+123456" fills seven bytes
            // and zeros the other seven. Convert.ToByte throws OverflowException for a character
            // above code 255.
            set
            {
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.tel1 + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.tel1 + i] = Convert.ToByte((char)0);
                }
            }
        }

        public static string Tel2
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (dataFrame[(int)bitStart.tel2 + i] == 0) break;
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.tel2 + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.tel2 + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.tel2 + i] = Convert.ToByte((char)0);
                }
            }
        }

        public static string Tel3
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (dataFrame[(int)bitStart.tel3 + i] == 0) break;
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.tel3 + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.tel3 + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.tel3 + i] = Convert.ToByte((char)0);
                }
            }
        }

        public static string Tel4
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (dataFrame[(int)bitStart.tel4 + i] == 0) break;
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.tel4 + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.tel4 + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.tel4 + i] = Convert.ToByte((char)0);
                }
            }
        }

        public static string Tel5
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (dataFrame[(int)bitStart.tel5 + i] == 0) break;
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.tel5 + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.tel5 + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.tel5 + i] = Convert.ToByte((char)0);
                }
            }
        }

        /// <summary>
        /// Occupies bytes 75–88, the last phone slot, which still ends inside a 90-byte frame.
        /// </summary>
        public static string OWNTel
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (dataFrame[(int)bitStart.owntel + i] == 0) break;
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.owntel + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.telsms; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.owntel + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.owntel + i] = Convert.ToByte((char)0);
                }
            }
        }

        /// <summary>
        /// Up to three characters at bytes 90–92. With a 90-byte frame (struct version 1) these
        /// indexes fall outside both buffers, and the accessors throw IndexOutOfRangeException.
        /// </summary>
        public static string TOUTTR
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.touTTR; i++)
                {
                    if (dataFrame[(int)bitStart.touTTR + i] == 0) break;
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.touTTR + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.touTTR; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.touTTR + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.touTTR + i] = Convert.ToByte((char)0);
                }
            }
        }

        /// <summary>
        /// Four characters at bytes 94–97; byte 93, between the two text fields, is never written.
        /// </summary>
        public static string TOUTCL
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.touTCL; i++)
                {
                    if (dataFrame[(int)bitStart.touTCL + i] == 0) break;
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.touTCL + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.touTCL; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.touTCL + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.touTCL + i] = Convert.ToByte((char)0);
                }
            }
        }
    }

    #region Settings Struct
    /// <summary>
    /// Baud and timeout are zero-terminated text; bits, stop, parity and power are single ASCII
    /// digits stored as value + 48.
    /// </summary>
    struct RSGaz2
    {
        public const string Command = "RSG";
        public static byte[] dataFrame = new byte[FrameLength];
        static byte[] dataFrameSend = new byte[FrameLength];

        /// <summary>
        /// Bytes 6 and 15 lie between fields and no property touches them.
        /// </summary>
        enum bitStart
        {
            baud = 0,
            bits = 7,
            stop = 8,
            parity = 9,
            timeout = 10,
            power = 16,
        }
        public enum bitsLength
        {
            baud = 6,
            bits = 1,
            stop = 1,
            parity = 1,
            timeout = 5,
            power = 1,
        }

        public static int FrameLength
        {
            get
            {
                return 17;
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
                // Each self-assignment reads a digit from the just-received frame and writes it
                // into the send buffer, so these three fields start out equal. Baud, timeout and
                // power are not copied and keep what was last set.
                Parity = Parity;
                StopBits = StopBits;
                Bits = Bits;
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
        /// Up to six characters, zero-terminated on read and zero-padded on write.
        /// </summary>
        public static string Baund
        {
            get 
            {
                
                string str = "";
                for (int i = 0; i < (int)bitsLength.baud; i++)
                {
                    if (dataFrame[(int)bitStart.baud + i] == 0) break;
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.baud + i]);
                }
                return str; 
            }
            set 
            {
                for (int i = 0; i < (int)bitsLength.baud; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.baud + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.baud + i] = Convert.ToByte((char)0);
                }
            }
        }
        /// <summary>
        /// '8' (byte 56) reads as 8, and writing 8 stores 56; values above 9 produce non-digit
        /// bytes.
        /// </summary>
        public static int Bits
        {
            get { return (int)dataFrame[(int)bitStart.bits] - (int)48; }
            set { dataFrameSend[(int)bitStart.bits] = (byte)((int)48 + value); }
        }
        public static int Parity
        {
            get { return (int)dataFrame[(int)bitStart.parity] - (int)48; }
            set { dataFrameSend[(int)bitStart.parity] = (byte)((int)48 + value); }
        }
        public static int StopBits
        {
            get { return (int)dataFrame[(int)bitStart.stop] - (int)48; }
            set { dataFrameSend[(int)bitStart.stop] = (byte)((int)48 + value); }
        }
        public static string timeOut
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.timeout; i++)
                {
                    if (dataFrame[(int)bitStart.timeout + i] == 0) break;
                    str = str + Convert.ToChar(dataFrame[(int)bitStart.timeout + i]);
                }
                return str;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.timeout; i++)
                {
                    if (i < value.Length) dataFrameSend[(int)bitStart.timeout + i] = Convert.ToByte(value[i]);
                    else dataFrameSend[(int)bitStart.timeout + i] = Convert.ToByte((char)0);
                }
            }
        }
        /// <summary>
        /// A byte below 48, such as the zero of a frame never filled, reads as 2 instead of a
        /// negative number; otherwise the result is the byte minus 48.
        /// </summary>
        public static int Power
        {
            get
            {
                int i = dataFrame[(int)bitStart.power];
                if (i >= 48)
                    return i - 48;
                else
                    return 2;
            }
            set
            {
                dataFrameSend[(int)bitStart.power] = (byte)(value + 48);
            }
        }
    }
    #endregion
}
