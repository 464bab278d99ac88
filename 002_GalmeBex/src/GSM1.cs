/*
 * Holds one 121-byte configuration frame in two static buffers: the string properties read from
 * dataFrame, and their setters write into dataFrameSend. Each text property maps a fixed slice of
 * the frame to an ASCII string, stopping at the first zero byte on read and padding with zeros on
 * write. OverLoad moves a frame between the two buffers, DataFrame exposes one buffer and replaces
 * the other, and _IsChanged compares them. Because every member is static, all callers share a
 * single pair of frames.
 */
using System;

namespace GalmeBex
{
    struct GSM1
    {
        public const string Command = "GSM1";

        /// <summary>
        /// The property getters decode this frame; it is public, so other code can fill it directly
        /// as well as through DataFrame.
        /// </summary>
        public static byte[] dataFrame = new byte[GSM1.FrameLength];
        /// <summary>
        /// The property setters fill this frame byte by byte; DataFrame's getter returns this array
        /// itself, not a copy.
        /// </summary>
        private static byte[] dataFrameSend = new byte[GSM1.FrameLength];

        public static bool OverLoad
        {
            set
            {
                // True hands the current read frame to the send side and starts a new all-zero
                // read frame; false does the reverse. Both branches move the array reference, so
                // the receiving side shares the old array with anyone who already held it.
                if (value)
                {
                    dataFrameSend = dataFrame;
                    dataFrame = new byte[GSM1.FrameLength];
                }
                else
                {
                    dataFrame = dataFrameSend;
                    dataFrameSend = new byte[GSM1.FrameLength];
                }
            }
        }
        /// <summary>
        /// Reads and writes reach different buffers: the getter yields dataFrameSend, while the
        /// setter replaces dataFrame with the caller's array. That array needs at least 121 bytes,
        /// because the getters index up to 120.
        /// </summary>
        public static byte[] DataFrame
        {
            get
            {
                return dataFrameSend;
            }
            set
            {
                dataFrame = value;
            }
        }
        public static bool _IsChanged
        {
            get
            {
                // True when myLib.ArrayEquals returns false for the read frame against the send
                // frame.
                return !myLib.ArrayEquals(dataFrame, dataFrameSend);

            }
        }

        public static int FrameLength
        {
            // 121 is offset 120 of the one-byte tcpudp field plus one.
            get { return 121; }
        }

        #region PIN
        /// <summary>
        /// Start offset of each field. The properties below repeat these numbers as literals, so
        /// moving a field means editing both this enum and the matching property. Each field before
        /// tcpudp is followed by one unused byte (4, 25, 36 and so on), and no setter writes it.
        /// </summary>
        enum bitStart
        {
            pin = 0,
            apn = 5,
            login = 26,
            password = 37,
            port = 48,
            totcp = 54,
            telsms1 = 60,
            telsms2 = 75,
            telsms3 = 90,
            telsms4 = 105,
            tcpudp = 120
        }

        /// <summary>
        /// Maximum characters per field; the four phone number fields all use telsms = 14.
        /// </summary>
        public enum bitsLength
        {
            pin = 4,
            apn = 20,
            login = 10,
            password = 10,
            port = 5,
            totcp = 5,
            telsms = 14,
            tcpudp = 1
        }
        public static string PIN
        {
            get
            {
                // Reads up to 4 bytes from offset 0, ends early at a zero byte, and turns each
                // byte into the char with that code. For example, bytes 49,50,51,52 give "1234",
                // and bytes 49,50,0,x give "12".
                string tmpString = "";
                for (int h = 0; h < (int)GSM1.bitsLength.pin; h++)
                {
                    if (GSM1.dataFrame[h] == 0)
                    {
                        break;
                    }
                    tmpString += System.Convert.ToChar(GSM1.dataFrame[h]).ToString();
                }
                return tmpString;
            }
            // Writes into the send frame, while the getter reads the other buffer, so a new value
            // shows through PIN only after the frames are exchanged with OverLoad or DataFrame.
            // Exactly 4 bytes are written: characters past the fourth are dropped and missing ones
            // become zero, so "12" stores 49,50,0,0.
            set
            {
                for (int h = 0; h < (int)GSM1.bitsLength.pin; h++)
                {
                    // A null value throws on Length. A character above code 255 makes
                    // Convert.ToByte throw an OverflowException part-way through, and the bytes
                    // before it stay written.
                    if (h < value.Length)
                    {
                        GSM1.dataFrameSend[h] = System.Convert.ToByte(value[h]);
                    }
                    else
                    {
                        GSM1.dataFrameSend[h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        #endregion

        #region APN
        /// <summary>
        /// Same read and write scheme as PIN, over 20 bytes at offsets 5..24.
        /// </summary>
        public static string APN
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)GSM1.bitsLength.apn; h++)
                {
                    if (GSM1.dataFrame[5 + h] == 0)
                    {
                        break;
                    }
                    tmpString += System.Convert.ToChar(GSM1.dataFrame[5 + h]).ToString();
                }
                return tmpString;
            }
            set
            {
                for (int h = 0; h < (int)GSM1.bitsLength.apn; h++)
                {
                    if (h < value.Length)
                    {
                        GSM1.dataFrameSend[5 + h] = System.Convert.ToByte(value[h]);
                    }
                    else
                    {
                        GSM1.dataFrameSend[5 + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        #endregion

        #region LOGIN
        
        /// <summary>
        /// Bytes 26..35, same scheme as PIN.
        /// </summary>
        public static string Login
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)GSM1.bitsLength.login; h++)
                {
                    if (GSM1.dataFrame[26 + h] == 0)
                    {
                        break;
                    }
                    tmpString += System.Convert.ToChar(GSM1.dataFrame[26 + h]).ToString();
                }
                return tmpString;
            }
            set
            {
                for (int h = 0; h < (int)GSM1.bitsLength.login; h++)
                {
                    if (h < value.Length)
                    {
                        GSM1.dataFrameSend[26 + h] = System.Convert.ToByte(value[h]);
                    }
                    else
                    {
                        GSM1.dataFrameSend[26 + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        #endregion

        #region PASSWORD
        
        /// <summary>
        /// Bytes 37..46, stored as plain ASCII with the same scheme as PIN.
        /// </summary>
        public static string Password
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)GSM1.bitsLength.password; h++)
                {
                    if (GSM1.dataFrame[37 + h] == 0)
                    {
                        break;
                    }
                    tmpString += System.Convert.ToChar(GSM1.dataFrame[37 + h]).ToString();
                }
                return tmpString;
            }
            set
            {
                for (int h = 0; h < (int)GSM1.bitsLength.password; h++)
                {
                    if (h < value.Length)
                    {
                        GSM1.dataFrameSend[37 + h] = System.Convert.ToByte(value[h]);
                    }
                    else
                    {
                        GSM1.dataFrameSend[37 + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        #endregion

        #region PORT        

        /// <summary>
        /// The port is kept as up to 5 characters at bytes 48..52, not as a binary number, and the
        /// setter does not check that they are digits.
        /// </summary>
        public static string Port
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)GSM1.bitsLength.port; h++)
                {
                    if (GSM1.dataFrame[48 + h] == 0)
                    {
                        break;
                    }
                    tmpString += System.Convert.ToChar(GSM1.dataFrame[48 + h]).ToString();
                }
                return tmpString;
            }
            set
            {
                for (int h = 0; h < (int)GSM1.bitsLength.port; h++)
                {
                    if (h < value.Length)
                    {

                        GSM1.dataFrameSend[48 + h] = System.Convert.ToByte(value[h]);
                    }
                    else
                    {
                        GSM1.dataFrameSend[48 + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        #endregion

        #region TOTCP        
        
        /// <summary>
        /// Bytes 54..58, stored as text.
        /// </summary>
        public static string TOTCP
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)GSM1.bitsLength.totcp; h++)
                {
                    if (GSM1.dataFrame[54 + h] == 0)
                    {
                        break;
                    }
                    tmpString += System.Convert.ToChar(GSM1.dataFrame[54 + h]).ToString();
                }

                // Enforces a floor of 30: an empty field, a number below 30, or text that
                // Convert.ToInt32 cannot parse all yield "30". For example, "15" gives "30", "45"
                // gives "45", and "4a" gives "30". The setter applies no floor, so the stored
                // bytes can differ from what this getter reports.
                try
                {
                    if (String.IsNullOrEmpty(tmpString))
                    {
                        return "30";
                    }

                    if (System.Convert.ToInt32(tmpString) < 30)
                    {
                        return "30";
                    }
                    else
                    {
                        return tmpString;
                    }
                }
                catch
                {
                    return "30";
                }
            }
            set
            {
                for (int h = 0; h < (int)GSM1.bitsLength.totcp; h++)
                {
                    if (h < value.Length)
                    {

                        GSM1.dataFrameSend[54 + h] = System.Convert.ToByte(value[h]);
                    }
                    else
                    {
                        GSM1.dataFrameSend[54 + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        #endregion

        #region TELSMS 1
        
        /// <summary>
        /// First of four 14-character phone number slots, at bytes 60..73; the others start at 75,
        /// 90 and 105.
        /// </summary>
        public static string TelSMS1
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)GSM1.bitsLength.telsms; h++)
                {
                    if (GSM1.dataFrame[60 + h] == 0)
                    {
                        break;
                    }
                    tmpString += System.Convert.ToChar(GSM1.dataFrame[60 + h]).ToString();
                }
                return tmpString;
            }
            set
            {
                for (int h = 0; h < (int)GSM1.bitsLength.telsms; h++)
                {
                    if (h < value.Length)
                    {
                        GSM1.dataFrameSend[60 + h] = System.Convert.ToByte(value[h]);
                    }
                    else
                    {
                        GSM1.dataFrameSend[60 + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        #endregion

        #region TELSMS 2
        
        /// <summary>
        /// Second slot, bytes 75..88.
        /// </summary>
        public static string TelSMS2
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)GSM1.bitsLength.telsms; h++)
                {
                    if (GSM1.dataFrame[75 + h] == 0)
                    {
                        break;
                    }
                    tmpString += System.Convert.ToChar(GSM1.dataFrame[75 + h]).ToString();
                }
                return tmpString;
            }
            set
            {
                for (int h = 0; h < (int)GSM1.bitsLength.telsms; h++)
                {
                    if (h < value.Length)
                    {
                        GSM1.dataFrameSend[75 + h] = System.Convert.ToByte(value[h]);
                    }
                    else
                    {
                        GSM1.dataFrameSend[75 + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        #endregion

        #region TELSMS 3
        
        /// <summary>
        /// Third slot, bytes 90..103.
        /// </summary>
        public static string TelSMS3
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)GSM1.bitsLength.telsms; h++)
                {
                    if (GSM1.dataFrame[90 + h] == 0)
                    {
                        break;
                    }
                    tmpString += System.Convert.ToChar(GSM1.dataFrame[90 + h]).ToString();
                }
                return tmpString;
            }
            set
            {
                for (int h = 0; h < (int)GSM1.bitsLength.telsms; h++)
                {
                    if (h < value.Length)
                    {
                        GSM1.dataFrameSend[90 + h] = System.Convert.ToByte(value[h]);
                    }
                    else
                    {
                        GSM1.dataFrameSend[90 + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        #endregion
        #region TELSMS 4
        
        /// <summary>
        /// Fourth slot, bytes 105..118, the last text field before the flag at 120.
        /// </summary>
        public static string TelSMS4
        {
            get
            {
                string tmpString = "";
                for (int h = 0; h < (int)GSM1.bitsLength.telsms; h++)
                {
                    if (GSM1.dataFrame[105 + h] == 0)
                    {
                        break;
                    }
                    tmpString += System.Convert.ToChar(GSM1.dataFrame[105 + h]).ToString();
                }
                return tmpString;
            }
            set
            {
                for (int h = 0; h < (int)GSM1.bitsLength.telsms; h++)
                {
                    if (h < value.Length)
                    {
                        GSM1.dataFrameSend[105 + h] = System.Convert.ToByte(value[h]);
                    }
                    else
                    {
                        GSM1.dataFrameSend[105 + h] = System.Convert.ToByte('\0');
                    }
                }
            }
        }
        #endregion

        #region TCPUDP        
        
        public static bool TCP_UDP
        {
            get
            {
                // Inverted encoding: the character '1' at byte 120 reads as false, and any other
                // byte, including the zero of a fresh frame, reads as true.
                if (GSM1.dataFrame[120] == (byte)((byte)'1'))
                {
                    return false;
                }
                return true;
            }
            set
            {
                // True stores '0' and false stores '1', mirroring the getter.
                if (value)
                {
                    GSM1.dataFrameSend[120] = System.Convert.ToByte('0');
                }
                else
                {
                    GSM1.dataFrameSend[120] = System.Convert.ToByte('1');
                }
            }
        }

        #endregion
    }
}
