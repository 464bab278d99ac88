/*
 * Groups ten text messages, each with its own pair of 80-byte static buffers. DataFrame's setter
 * stores the received frame, Text reads that received frame and writes the send buffer,
 * DataFrame's getter returns the send buffer, and _IsChanged compares the two. The nested structs
 * differ only in their command string, plus a 17-character limit on MSMS instead of 79.
 */
namespace GalmeBex
{
    struct SMS
    {
        public const string Command = "SMS";

        /// <summary>
        /// Lists the ten nested command strings in the order L1–L4, H1–H4, SSMS, MSMS; the outer
        /// "SMS" Command is not among them.
        /// </summary>
        public static string[] Commands = new string[] { L1.Command, L2.Command, L3.Command, L4.Command, 
                                                         H1.Command, H2.Command, H3.Command, H4.Command, 
                                                         SSMS.Command, MSMS.Command };
        /// <summary>
        /// L1's buffers are separate from every other nested struct's, so setting L1.Text changes
        /// only what L1.DataFrame returns.
        /// </summary>
        public struct L1
        {
            public const string Command = "IS1L";
            /// <summary>
            /// The received buffer starts as 80 zero bytes, so Text reads as an empty string until
            /// a frame is assigned.
            /// </summary>
            public static byte[] dataFrame = new byte[80];
            static byte[] dataFrameSend = new byte[80];

            public static byte[] DataFrame
            {
                get
                {
                    return dataFrameSend;
                }
                // Stores the reference only. The send buffer is filled solely through Text, so
                // _IsChanged compares the received bytes against what Text last wrote, or zeros if
                // Text was never set.
                set
                {
                    dataFrame = value;
                }
            }

            public static bool _IsChanged
            {
                get
                {
                    return !(myLib.ArrayEquals(dataFrame, dataFrameSend));
                }
            }
            /// <summary>
            /// Reads at most SMSLength (79) characters and stops at the first zero byte. A received
            /// frame shorter than 79 bytes with no zero in it makes the loop index past its end.
            /// </summary>
            public static string Text
            {
                get
                {
                    string str = "";
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (dataFrame[i] == 0) break;
                        str = str + (char)dataFrame[i];
                    }
                    return str;
                }
                // Writes bytes 0 to 78, zero-padding after the text and dropping characters past
                // 79, so byte 79 of the send buffer is never written and stays zero. In the
                // default unchecked context the cast keeps only the low 8 bits of each char, so
                // U+0105 becomes 0x05.
                set
                {
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (i < value.Length) dataFrameSend[i] = (byte)value[i];
                        else dataFrameSend[i] = (byte)0;
                    }
                }
            }
        }
        /// <summary>
        /// L2 through H4 repeat L1's buffers, reading, writing and padding rules; only the command
        /// string differs.
        /// </summary>
        public struct L2
        {
            public const string Command = "IS2L";
            public static byte[] dataFrame = new byte[80];
            static byte[] dataFrameSend = new byte[80];

            /// <summary>
            /// The getter hands out the send buffer itself, not a copy, so a caller that writes
            /// into the returned array changes what is sent and what _IsChanged compares.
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
                    return !(myLib.ArrayEquals(dataFrame, dataFrameSend));
                }
            }
            public static string Text
            {
                get
                {
                    string str = "";
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (dataFrame[i] == 0) break;
                        str = str + (char)dataFrame[i];
                    }
                    return str;
                }
                set
                {
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (i < value.Length) dataFrameSend[i] = (byte)value[i];
                        else dataFrameSend[i] = (byte)0;
                    }
                }
            }
        }
        public struct L3
        {
            public const string Command = "IS3L";
            public static byte[] dataFrame = new byte[80];
            static byte[] dataFrameSend = new byte[80];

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
                    return !(myLib.ArrayEquals(dataFrame, dataFrameSend));
                }
            }
            public static string Text
            {
                get
                {
                    string str = "";
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (dataFrame[i] == 0) break;
                        str = str + (char)dataFrame[i];
                    }
                    return str;
                }
                set
                {
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (i < value.Length) dataFrameSend[i] = (byte)value[i];
                        else dataFrameSend[i] = (byte)0;
                    }
                }
            }
        }
        /// <summary>
        /// Last of the L group; Commands lists it at index 3, just before H1.
        /// </summary>
        public struct L4
        {
            public const string Command = "IS4L";
            public static byte[] dataFrame = new byte[80];
            static byte[] dataFrameSend = new byte[80];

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
                    return !(myLib.ArrayEquals(dataFrame, dataFrameSend));
                }
            }
            public static string Text
            {
                get
                {
                    string str = "";
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (dataFrame[i] == 0) break;
                        str = str + (char)dataFrame[i];
                    }
                    return str;
                }
                set
                {
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (i < value.Length) dataFrameSend[i] = (byte)value[i];
                        else dataFrameSend[i] = (byte)0;
                    }
                }
            }
        }
        /// <summary>
        /// First of the H group, at index 4 in Commands; it shares no state with L1.
        /// </summary>
        public struct H1
        {
            public const string Command = "IS1H";
            public static byte[] dataFrame = new byte[80];
            static byte[] dataFrameSend = new byte[80];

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
                    return !(myLib.ArrayEquals(dataFrame, dataFrameSend));
                }
            }
            public static string Text
            {
                get
                {
                    string str = "";
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (dataFrame[i] == 0) break;
                        str = str + (char)dataFrame[i];
                    }
                    return str;
                }
                set
                {
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (i < value.Length) dataFrameSend[i] = (byte)value[i];
                        else dataFrameSend[i] = (byte)0;
                    }
                }
            }
        }
        public struct H2
        {
            public const string Command = "IS2H";
            public static byte[] dataFrame = new byte[80];
            static byte[] dataFrameSend = new byte[80];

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
                    return !(myLib.ArrayEquals(dataFrame, dataFrameSend));
                }
            }
            public static string Text
            {
                get
                {
                    string str = "";
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (dataFrame[i] == 0) break;
                        str = str + (char)dataFrame[i];
                    }
                    return str;
                }
                set
                {
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (i < value.Length) dataFrameSend[i] = (byte)value[i];
                        else dataFrameSend[i] = (byte)0;
                    }
                }
            }
        }
        public struct H3
        {
            public const string Command = "IS3H";
            public static byte[] dataFrame = new byte[80];
            static byte[] dataFrameSend = new byte[80];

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
                    return !(myLib.ArrayEquals(dataFrame, dataFrameSend));
                }
            }
            public static string Text
            {
                get
                {
                    string str = "";
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (dataFrame[i] == 0) break;
                        str = str + (char)dataFrame[i];
                    }
                    return str;
                }
                set
                {
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (i < value.Length) dataFrameSend[i] = (byte)value[i];
                        else dataFrameSend[i] = (byte)0;
                    }
                }
            }
        }
        public struct H4
        {
            public const string Command = "IS4H";
            public static byte[] dataFrame = new byte[80];
            static byte[] dataFrameSend = new byte[80];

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
                    return !(myLib.ArrayEquals(dataFrame, dataFrameSend));
                }
            }
            public static string Text
            {
                get
                {
                    string str = "";
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (dataFrame[i] == 0) break;
                        str = str + (char)dataFrame[i];
                    }
                    return str;
                }
                set
                {
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (i < value.Length) dataFrameSend[i] = (byte)value[i];
                        else dataFrameSend[i] = (byte)0;
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the full 79-character limit of the L and H structs.
        /// </summary>
        public struct SSMS
        {
            public const string Command = "SSMS";
            public static byte[] dataFrame = new byte[80];
            static byte[] dataFrameSend = new byte[80];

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
                    return !(myLib.ArrayEquals(dataFrame, dataFrameSend));
                }
            }
            public static string Text
            {
                get
                {
                    string str = "";
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (dataFrame[i] == 0) break;
                        str = str + (char)dataFrame[i];
                    }
                    return str;
                }
                set
                {
                    for (int i = 0; i < (int)SMSLength; i++)
                    {
                        if (i < value.Length) dataFrameSend[i] = (byte)value[i];
                        else dataFrameSend[i] = (byte)0;
                    }
                }
            }
        }
        /// <summary>
        /// Allocates the same 80-byte buffers as the other messages but limits Text to MSMSLength.
        /// </summary>
        public struct MSMS
        {
            public const string Command = "MSMS";
            public static byte[] dataFrame = new byte[80];
            static byte[] dataFrameSend = new byte[80];
            /// <summary>
            /// With a limit of 17, Text writes only bytes 0 to 16, so bytes 17 to 79 of the send
            /// buffer stay zero, and reading stops after 17 characters even if the received frame
            /// holds more.
            /// </summary>
            public const int MSMSLength = 17;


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
                    return !(myLib.ArrayEquals(dataFrame, dataFrameSend));
                }
            }
            public static string Text
            {
                get
                {
                    string str = "";
                    for (int i = 0; i < (int)MSMSLength; i++)
                    {
                        if (dataFrame[i] == 0) break;
                        str = str + (char)dataFrame[i];
                    }
                    return str;
                }
                set
                {
                    for (int i = 0; i < (int)MSMSLength; i++)
                    {
                        if (i < value.Length) dataFrameSend[i] = (byte)value[i];
                        else dataFrameSend[i] = (byte)0;
                    }
                }
            }
        }
        /// <summary>
        /// FrameLength matches the 80-byte size of every nested buffer. SMSLength is one less,
        /// which leaves byte 79 zero in each send buffer.
        /// </summary>
        public const int FrameLength = 80;
        public const int SMSLength = 79;
    }
}
