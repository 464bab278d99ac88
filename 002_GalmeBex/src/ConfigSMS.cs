/*
 * Holds a 16-byte SMS configuration frame as two static copies: dataFrame, the frame last handed
 * in through the DataFrame setter, and dataFrameSend, the copy that edits go into and that the
 * DataFrame getter hands back. The frame is split into four 4-byte segments, one per nested struct
 * Tel1, Tel2, Tel3 and Tel4, at byte offsets 0, 4, 8 and 12. Each segment becomes a flag string
 * through UTF-8 decoding and myLib.deCodeCMB. Boolean properties read one character of the
 * dataFrame string and rewrite one character of the dataFrameSend string, which is re-encoded with
 * myLib.CodeCMB and copied back. _IsChanged compares the two frames, and setting Mode or IN1 to
 * IN4 on Tel1 also sets them on the other three segments.
 */
using System;
using System.Text;

namespace GalmeBex
{
#pragma warning disable 1591
    /// <summary>
    /// Every member is static, so all callers share one received frame and one pending frame; the
    /// struct carries no per-instance state.
    /// </summary>
    internal struct ConfigSMS
    {
        /// <summary>
        /// A const field, so code that references it gets the literal built in at compile time
        /// rather than reading it at run time.
        /// </summary>
        public const string Command = "SMSC";

        /// <summary>
        /// These values match the segment offsets 0, 4, 8 and 12 that each Tel struct passes as
        /// literals to GetString and Array.Copy. The length of 4 matches the byte count each
        /// segment reads and writes. Changing the layout means editing those literals too.
        /// </summary>
        private enum bitStart { tel1 = 0, tel2 = 4, tel3 = 8, tel4 = 12 };
        private enum bitsLength { tel = 4 };

        /// <summary>
        /// The getter and setter touch different arrays. Assigning stores the array reference in
        /// dataFrame, the frame the getters read. Reading returns the dataFrameSend array itself,
        /// not a copy, so a caller who changes its elements changes the pending frame directly.
        /// </summary>
        public static byte[] DataFrame { get { return dataFrameSend; } set { dataFrame = value; } }

        /// <summary>
        /// Reports true whenever myLib.ArrayEquals does not match the received frame against the
        /// pending one. For example, after a setter changes a flag in dataFrameSend only, the two
        /// differ until a matching frame is assigned through DataFrame.
        /// </summary>
        public static bool _IsChanged
        {
            get
            {
                return !myLib.ArrayEquals(dataFrame, dataFrameSend);
            }
        }

        /// <summary>
        /// 16 bytes is four segments of 4 bytes. Both arrays are sized from this at type
        /// initialisation, so changing it resizes both frames but not the hard-coded segment
        /// offsets.
        /// </summary>
        public static int FrameLength { get { return 16; } }

        private static string[] infoStr = new string[4];
        /// <summary>
        /// The received frame. All getters decode from here, so a value written through a setter is
        /// not visible through the matching getter until a frame holding it is assigned to
        /// DataFrame. Because it is a public field, callers can also replace or modify it directly.
        /// </summary>
        public static byte[] dataFrame = new byte[FrameLength];
        /// <summary>
        /// The pending frame. Setters start from and write back into this array, so repeated
        /// setters build on each other's changes instead of starting from the received values.
        /// </summary>
        static byte[] dataFrameSend = new byte[FrameLength];

        /// <summary>
        /// Covers bytes 0 to 3 of both frames. Unlike the other three segments, its Mode and IN1 to
        /// IN4 setters also write the same flag into Tel2, Tel3 and Tel4.
        /// </summary>
        public struct Tel1
        {
            /// <summary>
            /// Character positions in the decoded flag string: 0 to 7 for L1, H1 through L4, H4, 8
            /// for LowPower, 11 for Mode and 12 to 15 for IN1 to IN4. Positions 9 and 10 have no
            /// property; setters copy them through unchanged.
            /// </summary>
            private enum bit { l1 = 0, h1 = 1, l2 = 2, h2 = 3, l3 = 4, h3 = 5, l4 = 6, h4 = 7, b = 8, empty1 = 9, empty2 = 10, mode = 11, 
                                in1=12, in2=13, in3=14, in4=15 };
           
            /// <summary>
            /// Decodes bytes 0 to 3 of the received frame as UTF-8 and passes the text through
            /// myLib.deCodeCMB. The getters index this string up to position 15, so it must hold at
            /// least 16 characters or an IndexOutOfRangeException is thrown.
            /// </summary>
            private static string info { get { return myLib.deCodeCMB(Encoding.UTF8.GetString(dataFrame, 0, 4)); } }
            /// <summary>
            /// Decodes the same byte range from the pending frame, which is the base every setter
            /// edits.
            /// </summary>
            private static string infoSend { get { return myLib.deCodeCMB(Encoding.UTF8.GetString(dataFrameSend, 0, 4)); }
                // Encodes the edited flag string with myLib.CodeCMB and copies only the first 4
                // UTF-8 bytes into dataFrameSend at offset 0. Array.Copy throws if the encoded
                // result is shorter than 4 bytes, and any bytes past the fourth are dropped.
                set {   Array.Copy(Encoding.UTF8.GetBytes(myLib.CodeCMB(value)), 0, dataFrameSend, 0, 4);} }
            public static bool L1
            {
                // Only the character '1' yields true; '0' or any other character yields false.
                get { if (info[0] == '1') return true; else return false; }
                // Rebuilds the pending flag string one character at a time, keeping every position
                // except 0 and putting '1' or '0' there. For a decoded infoSend of sixteen '0'
                // characters, setting true gives "1000000000000000", which is then re-encoded into
                // bytes 0 to 3. If infoSend decodes to an empty string, s stays null and null goes
                // to the encoder.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 0) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H1
            {
                get { if (info[1] == '1') return true; else return false; }
                // Same rebuild as L1, with position 1 as the one replaced.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 1) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L2
            {
                get { if (info[2] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 2) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H2
            {
                get { if (info[3] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 3) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L3
            {
                get { if (info[4] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 4) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H3
            {
                get { if (info[5] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 5) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L4
            {
                get { if (info[6] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 6) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H4
            {
                get { if (info[7] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 7) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool LowPower
            {
                get { if (info[8] == '1') return true; else return false; }
                // Replaces position 8. Positions 9 and 10 are copied as they were, since no
                // property writes them.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 8) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool Mode
            {
                // Reads position 11 from Tel1's own received segment only; the other segments'
                // Mode flags may differ if the received frame says so.
                get { if (info[11] == '1') return true; else return false; }
                set {
                    // Tel1's own segment is written first, and only then are the other segments
                    // updated.
                    string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 11) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s;
                    // The chained assignment runs the setters right to left, Tel4 first, then
                    // Tel3, then Tel2, and each gets the same value. Each writes only its own
                    // 4-byte range, so the order does not change the result.
                    Tel2.Mode = Tel3.Mode = Tel4.Mode = value;
                }
            }
            public static bool IN1
            {
                get { if (info[12] == '1') return true; else return false; }
                // Like Mode, writes position 12 in Tel1 and then copies the same value into Tel2,
                // Tel3 and Tel4.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 12) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; Tel2.IN1 = Tel3.IN1 = Tel4.IN1 = value; }
            }
            public static bool IN2
            {
                get { if (info[13] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 13) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; Tel2.IN2 = Tel3.IN2 = Tel4.IN2 = value; }
            }
            public static bool IN3
            {
                get { if (info[14] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 14) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; Tel2.IN3 = Tel3.IN3 = Tel4.IN3 = value; }
            }
            public static bool IN4
            {
                get { if (info[15] == '1') return true; else return false; }
                // Position 15 is the last one any getter reads, which is why a decoded segment
                // needs at least 16 characters.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 15) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; Tel2.IN4 = Tel3.IN4 = Tel4.IN4 = value; }
            }
        }
        /// <summary>
        /// Covers bytes 4 to 7 of both frames. Its setters change only this segment and never
        /// cascade to other segments.
        /// </summary>
        public struct Tel2
        {
            private enum bit { l1 = 0, h1 = 1, l2 = 2, h2 = 3, l3 = 4, h3 = 5, l4 = 6, h4 = 7, b = 8, empty1 = 9, empty2 = 10, mode = 11, 
                                in1=12, in2=13, in3=14, in4=15 };

            /// <summary>
            /// Same decoding as Tel1, but starting at byte offset 4.
            /// </summary>
            private static string info { get { return myLib.deCodeCMB(Encoding.UTF8.GetString(dataFrame, 4, 4)); } }
            private static string infoSend
            {
                get { return myLib.deCodeCMB(Encoding.UTF8.GetString(dataFrameSend, 4, 4)); }
                // Writes the re-encoded flags to bytes 4 to 7 of the pending frame, with the same
                // 4-byte minimum as Tel1.
                set { Array.Copy(Encoding.UTF8.GetBytes(myLib.CodeCMB(value)), 0, dataFrameSend, 4, 4); }
            }
            public static bool L1
            {
                get { if (info[0] == '1') return true; else return false; }
                // The loop runs for the length of the received segment (info) but copies
                // characters from the pending segment t. The decoded received and pending strings
                // must therefore be the same length for the result to hold every position.
                set { string s = null; string t = infoSend; for (int i = 0; i < info.Length; i++) if (i != 0) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H1
            {
                get { if (info[1] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < info.Length; i++) if (i != 1) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L2
            {
                get { if (info[2] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < info.Length; i++) if (i != 2) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H2
            {
                get { if (info[3] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < info.Length; i++) if (i != 3) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L3
            {
                get { if (info[4] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < info.Length; i++) if (i != 4) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H3
            {
                get { if (info[5] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < info.Length; i++) if (i != 5) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L4
            {
                get { if (info[6] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < info.Length; i++) if (i != 6) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H4
            {
                get { if (info[7] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < info.Length; i++) if (i != 7) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool LowPower
            {
                get { if (info[8] == '1') return true; else return false; }
                // Position 8; as in L1, the loop bound comes from the received segment's decoded
                // length.
                set { string s = null; string t = infoSend; for (int i = 0; i < info.Length; i++) if (i != 8) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool Mode
            {
                get { if (info[11] == '1') return true; else return false; }
                // From Mode onward, the loop bound comes from the pending string t itself. Setting
                // this directly changes only Tel2, while setting Tel1.Mode overwrites it.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 11) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN1
            {
                get { if (info[12] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 12) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN2
            {
                get { if (info[13] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 13) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN3
            {
                get { if (info[14] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 14) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN4
            {
                get { if (info[15] == '1') return true; else return false; }
                // Tel1.IN4 also writes this position, so a direct value here lasts only until
                // Tel1.IN4 is set again.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 15) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
        }
        /// <summary>
        /// Covers bytes 8 to 11 of both frames, with the same flag layout and no cascading.
        /// </summary>
        public struct Tel3
        {
            private enum bit { l1 = 0, h1 = 1, l2 = 2, h2 = 3, l3 = 4, h3 = 5, l4 = 6, h4 = 7, b = 8, empty1 = 9, empty2 = 10, mode = 11, 
                                in1=12, in2=13, in3=14, in4=15 };

            /// <summary>
            /// Same decoding as the other segments, at byte offset 8.
            /// </summary>
            private static string info { get { return myLib.deCodeCMB(Encoding.UTF8.GetString(dataFrame, 8, 4)); } }
            private static string infoSend
            {
                get { return myLib.deCodeCMB(Encoding.UTF8.GetString(dataFrameSend, 8, 4)); }
                set { Array.Copy(Encoding.UTF8.GetBytes(myLib.CodeCMB(value)), 0, dataFrameSend, 8, 4); }
            }
            public static bool L1
            {
                get { if (info[0] == '1') return true; else return false; }
                // The infoSend property is re-read on every iteration, so the pending segment is
                // decoded again each time. This gives a consistent result because infoSend is
                // written back only after the loop ends.
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 0) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H1
            {
                get { if (info[1] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 1) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L2
            {
                get { if (info[2] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 2) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H2
            {
                get { if (info[3] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 3) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L3
            {
                get { if (info[4] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 4) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H3
            {
                get { if (info[5] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 5) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L4
            {
                get { if (info[6] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 6) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H4
            {
                get { if (info[7] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 7) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool LowPower
            {
                get { if (info[8] == '1') return true; else return false; }
                // Position 8, with positions 9 and 10 copied through unchanged.
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 8) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool Mode
            {
                get { if (info[11] == '1') return true; else return false; }
                // From Mode onward, the string is read once into t before the loop instead of on
                // every iteration.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 11) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN1
            {
                get { if (info[12] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 12) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN2
            {
                get { if (info[13] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 13) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN3
            {
                get { if (info[14] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 14) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN4
            {
                get { if (info[15] == '1') return true; else return false; }
                // Tel1.IN4 overwrites this position whenever it is set.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 15) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }          
        }
        /// <summary>
        /// Covers bytes 12 to 15, the last segment, ending exactly at FrameLength.
        /// </summary>
        public struct Tel4
        {
            private enum bit { l1 = 0, h1 = 1, l2 = 2, h2 = 3, l3 = 4, h3 = 5, l4 = 6, h4 = 7, b = 8, empty1 = 9, empty2 = 10, mode = 11, 
                                in1 = 12, in2 = 13, in3 = 14, in4 = 15 };

            /// <summary>
            /// Same decoding as the other segments, at byte offset 12.
            /// </summary>
            private static string info { get { return myLib.deCodeCMB(Encoding.UTF8.GetString(dataFrame, 12, 4)); } }
            private static string infoSend
            {
                get { return myLib.deCodeCMB(Encoding.UTF8.GetString(dataFrameSend, 12, 4)); }
                // Writes bytes 12 to 15 of the pending frame. These are the last four bytes, so a
                // copy past them would overflow the 16-byte array.
                set { Array.Copy(Encoding.UTF8.GetBytes(myLib.CodeCMB(value)), 0, dataFrameSend, 12, 4); }
            }
            public static bool L1
            {
                get { if (info[0] == '1') return true; else return false; }
                // Re-decodes infoSend on each iteration, as in Tel3, and writes the rebuilt string
                // once after the loop.
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 0) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H1
            {
                get { if (info[1] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 1) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L2
            {
                get { if (info[2] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 2) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H2
            {
                get { if (info[3] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 3) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L3
            {
                get { if (info[4] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 4) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H3
            {
                get { if (info[5] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 5) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool L4
            {
                get { if (info[6] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 6) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool H4
            {
                get { if (info[7] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 7) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool LowPower
            {
                get { if (info[8] == '1') return true; else return false; }
                set { string s = null; for (int i = 0; i < infoSend.Length; i++) if (i != 8) s = s + infoSend[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool Mode
            {
                get { if (info[11] == '1') return true; else return false; }
                // Cascaded from Tel1.Mode, so a direct value here lasts only until Tel1.Mode is
                // set.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 11) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN1
            {
                get { if (info[12] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 12) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN2
            {
                get { if (info[13] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 13) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN3
            {
                get { if (info[14] == '1') return true; else return false; }
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 14) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
            public static bool IN4
            {
                get { if (info[15] == '1') return true; else return false; }
                // The last flag in the frame: position 15 of the segment at bytes 12 to 15.
                // Tel1.IN4 also writes it.
                set { string s = null; string t = infoSend; for (int i = 0; i < t.Length; i++) if (i != 15) s = s + t[i]; else if (value) s = s + '1'; else s = s + '0'; infoSend = s; }
            }
        }


    }
}
