/*
 * Holds the SMS settings for four telephones as four decoded flag strings, and converts them to
 * and from a 16-byte frame paired with the SMSC command. Setting DataFrame keeps the raw bytes and
 * decodes each 4-byte slice through myLib.deCodeCMB into infoStr. The nested Tel1 to Tel4 structs
 * then read and flip single '0'/'1' characters of their own string. Reading DataFrame re-encodes
 * all four strings with myLib.CodeCMB, and _IsChanged compares that result with the last frame
 * set. All state is static and shared, and infoStr holds nulls until DataFrame has been set, so
 * the Tel properties need that call first.
 */
namespace GalmeBex
{
    struct ConfigSMS2
    {
        public const string Command = "SMSC";
        /// <summary>
        /// Reading builds the frame from the current flag strings rather than returning dataFrame,
        /// so it reflects every Tel property change made since the last set. Writing goes the other
        /// way and refreshes infoStr from raw bytes.
        /// </summary>
        public static byte[] DataFrame {
            get {
                // Each of the four strings is encoded with myLib.CodeCMB and appended in telephone
                // order, so telephone 1 comes first. The resulting byte count depends on what
                // CodeCMB returns, not on FrameLength.
                string DataFrameStr = "";
                for (int i = 0; i < infoStr.Length; i++) {
                    DataFrameStr += myLib.CodeCMB(infoStr[i]);
                }
                // The joined text becomes bytes as UTF-8, the same encoding the setter uses to
                // read the slices back.
                return System.Text.Encoding.UTF8.GetBytes(DataFrameStr);
            }
            // The incoming array is stored by reference, not copied, so later changes to the
            // caller's array also change what _IsChanged compares against. The array must hold at
            // least 16 bytes: GetString throws ArgumentOutOfRangeException when offset plus 4 runs
            // past the end, and ArgumentNullException on null.
            set {
                dataFrame = value;
                // Each telephone owns a 4-byte slice. For example, tel3 starts at byte 8, so bytes
                // 8 to 11 are read as UTF-8 text and passed through myLib.deCodeCMB into
                // infoStr[2]. If a later line throws, dataFrame and the slots already decoded keep
                // their new values while the rest keep their old ones.
                infoStr[0] = myLib.deCodeCMB(System.Text.Encoding.UTF8.GetString(dataFrame, (int)bitStart.tel1, (int)bitsLength.tel));
                infoStr[1] = myLib.deCodeCMB(System.Text.Encoding.UTF8.GetString(dataFrame, (int)bitStart.tel2, (int)bitsLength.tel));
                infoStr[2] = myLib.deCodeCMB(System.Text.Encoding.UTF8.GetString(dataFrame, (int)bitStart.tel3, (int)bitsLength.tel));
                infoStr[3] = myLib.deCodeCMB(System.Text.Encoding.UTF8.GetString(dataFrame, (int)bitStart.tel4, (int)bitsLength.tel));
            }
        }
        /// <summary>
        /// True when re-encoding the current flags gives bytes that differ from the last frame
        /// passed to the setter, which happens once Tel property writes have altered a string.
        /// Before any set, dataFrame is 16 zero bytes and infoStr is all null, so the result then
        /// depends on how CodeCMB treats null.
        /// </summary>
        public static bool _IsChanged {
            get {
                return !myLib.ArrayEquals(dataFrame, DataFrame);
            }
        }

        /// <summary>
        /// One decoded flag string per telephone, indexed 0 to 3 for Tel1 to Tel4. Each Tel struct
        /// reads and replaces only its own entry, and all entries stay null until the DataFrame
        /// setter runs.
        /// </summary>
        static string[] infoStr = new string[4];


        /// <summary>
        /// Four telephone slots of 4 bytes each: 4 × 4 = 16, matching the offsets in bitStart.
        /// </summary>
        public static int FrameLength {
            get { return 16; }
        }
        /// <summary>
        /// Last raw frame handed to the DataFrame setter. It starts as 16 zero bytes and is
        /// replaced by reference on each set, so afterwards its length is whatever the caller
        /// passed.
        /// </summary>
        public static byte[] dataFrame = new byte[FrameLength];
        static byte[] dataFrameSend = new byte[FrameLength];

        /// <summary>
        /// Byte offset of each telephone's slot. With bitsLength.tel = 4 the slots cover bytes 0–3,
        /// 4–7, 8–11 and 12–15, with no gaps.
        /// </summary>
        enum bitStart { tel1 = 0, tel2 = 4, tel3 = 8, tel4 = 12 };
        enum bitsLength { tel = 4 };


        #region telefonos
        /// <summary>
        /// Flag view over infoStr[0], the string decoded from frame bytes 0 to 3. Each property
        /// reads or writes one character, with '1' meaning true, at the position given by the bit
        /// enum. L1 to H4 alternate at positions 0 to 7, and LowPower sits at 8. A getter throws
        /// IndexOutOfRangeException when the string is shorter than its position, and
        /// NullReferenceException while infoStr[0] is still null.
        /// </summary>
        public struct Tel1
        {
            /// <summary>
            /// Routes every read and write in this struct to infoStr[0]. That entry is shared with
            /// DataFrame and _IsChanged, so a write here appears in the next DataFrame read.
            /// </summary>
            static string info {
                get { return infoStr[0]; }
                set { infoStr[0] = value; }
            }
            /// <summary>
            /// L1 of telephone 1 is character 0 of infoStr[0].
            /// </summary>
            public static bool L1 {
                // Only the exact character '1' gives true; '0' or any other character gives false.
                get {
                    if (info[(int)bit.l1] == '1')
                        return true;
                    else
                        return false;
                }
                // Rebuilds the whole string character by character instead of editing in place,
                // since .NET strings are immutable. Only position 0 is swapped for '1' or '0'.
                set {
                    // Starts from null rather than an empty string. C# concatenation treats null
                    // as empty, so the first += still works, but if info is empty the loop never
                    // runs and null is written back.
                    string str=null;
                    // The loop runs over the existing length, so the string never grows. If info
                    // is shorter than the flag's position, that flag is silently not written and
                    // the string is stored unchanged.
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l1) {
                            str += info[i].ToString();
                        } else {
                            // Example: setting true on "000000000" gives "100000000", and setting
                            // false on "111111111" gives "011111111".
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    // Storing through info writes infoStr[0], so _IsChanged and the next DataFrame
                    // read see the edit.
                    info =str;
                }
            }
            /// <summary>
            /// H1 of telephone 1 is character 1 of infoStr[0]; for example, "010000000" reads true
            /// here and false for L1.
            /// </summary>
            public static bool H1 {
                get {
                    if (info[(int)bit.h1] == '1')
                        return true;
                    else
                        return false;
                }
                // Same rebuild as L1, but at position 1: setting true on "000000001" gives
                // "010000001", and LowPower at position 8 keeps its value.
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h1) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L2 of telephone 1 is character 2 of infoStr[0]; for example, "001000000" reads true.
            /// </summary>
            public static bool L2 {
                get {
                    if (info[(int)bit.l2] == '1')
                        return true;
                    else
                        return false;
                }
                // Copies every character except position 2, which becomes '1' or '0'. Setting
                // false on "111111111" gives "110111111".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l2) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H2 of telephone 1 is character 3 of infoStr[0]; for example, "000100000" reads true.
            /// </summary>
            public static bool H2 {
                get {
                    if (info[(int)bit.h2] == '1')
                        return true;
                    else
                        return false;
                }
                // Replaces position 3 only: setting true on "010000000" gives "010100000". An
                // empty string comes back as null, and a null one throws on info.Length.
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h2) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L3 of telephone 1 is character 4 of infoStr[0], the middle of the nine positions.
            /// </summary>
            public static bool L3 {
                get {
                    if (info[(int)bit.l3] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 4: setting true on "000000000" gives "000010000". A string of
                // four characters or fewer has no position 4, so it is written back unchanged.
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l3) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H3 of telephone 1 is character 5 of infoStr[0]; for example, "000001000" reads true.
            /// </summary>
            public static bool H3 {
                get {
                    if (info[(int)bit.h3] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 5: setting false on "000001001" gives "000000001".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h3) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L4 of telephone 1 is character 6 of infoStr[0]; for example, "000000100" reads true.
            /// </summary>
            public static bool L4 {
                get {
                    if (info[(int)bit.l4] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 6: setting true on "000000000" gives "000000100".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l4) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H4 of telephone 1 is character 7 of infoStr[0], the last of the eight L/H flags.
            /// </summary>
            public static bool H4 {
                get {
                    if (info[(int)bit.h4] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 7: setting true on "000000000" gives "000000010", and position 8
                // is copied through untouched.
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h4) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// LowPower of telephone 1 is character 8 of infoStr[0], the last of the nine
            /// positions. Reading it needs a string of at least 9 characters; on a shorter string
            /// the getter throws and the setter leaves the string unchanged.
            /// </summary>
            public static bool LowPower {
                get {
                    if (info[(int)bit.b] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 8: setting true on "000000000" gives "000000001".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.b) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }

            /// <summary>
            /// Character positions, numbered by declaration order: l1=0, h1=1, l2=2, h2=3, l3=4,
            /// h3=5, l4=6, h4=7, b=8. Each Tel struct has its own identical copy of this enum.
            /// </summary>
            enum bit { l1, h1, l2, h2, l3, h3, l4, h4, b };
        }
        /// <summary>
        /// The same nine flags as Tel1, over infoStr[1], the string decoded from frame bytes 4 to
        /// 7. Changing a flag here leaves the other three telephones alone.
        /// </summary>
        public struct Tel2
        {
            /// <summary>
            /// Bound to infoStr[1]; a null entry, before DataFrame is set, makes every property
            /// below throw NullReferenceException.
            /// </summary>
            static string info {
                get { return infoStr[1]; }
                set { infoStr[1] = value; }
            }
            /// <summary>
            /// L1 of telephone 2 is character 0 of infoStr[1]; it reads true only for '1'.
            /// </summary>
            public static bool L1 {
                get {
                    if (info[(int)bit.l1] == '1')
                        return true;
                    else
                        return false;
                }
                // Copies infoStr[1] character by character and swaps position 0. For example,
                // setting true on "000000000" gives "100000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l1) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H1 of telephone 2 is character 1 of infoStr[1]; for example, "010000000" reads true.
            /// </summary>
            public static bool H1 {
                get {
                    if (info[(int)bit.h1] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 1: setting false on "110000000" gives "100000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h1) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L2 of telephone 2 is character 2 of infoStr[1].
            /// </summary>
            public static bool L2 {
                get {
                    if (info[(int)bit.l2] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 2 and keeps the others: setting true on "000000000" gives
                // "001000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l2) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H2 of telephone 2 is character 3 of infoStr[1]; for example, "000100000" reads true.
            /// </summary>
            public static bool H2 {
                get {
                    if (info[(int)bit.h2] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 3: setting true on "000000000" gives "000100000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h2) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L3 of telephone 2 is character 4 of infoStr[1].
            /// </summary>
            public static bool L3 {
                get {
                    if (info[(int)bit.l3] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 4: setting false on "000010000" gives "000000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l3) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H3 of telephone 2 is character 5 of infoStr[1].
            /// </summary>
            public static bool H3 {
                get {
                    if (info[(int)bit.h3] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 5: setting true on "000000000" gives "000001000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h3) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L4 of telephone 2 is character 6 of infoStr[1].
            /// </summary>
            public static bool L4 {
                get {
                    if (info[(int)bit.l4] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 6: setting true on "000000000" gives "000000100".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l4) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H4 of telephone 2 is character 7 of infoStr[1].
            /// </summary>
            public static bool H4 {
                get {
                    if (info[(int)bit.h4] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 7: setting true on "000000000" gives "000000010".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h4) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// LowPower of telephone 2 is character 8 of infoStr[1], so the string needs at least 9
            /// characters for the getter not to throw.
            /// </summary>
            public static bool LowPower {
                get {
                    if (info[(int)bit.b] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 8: setting true on "000000000" gives "000000001". On a shorter
                // string the loop never reaches position 8 and nothing changes.
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.b) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }

            /// <summary>
            /// The same positions 0 to 8 as Tel1's enum.
            /// </summary>
            enum bit { l1, h1, l2, h2, l3, h3, l4, h4, b };
        }
        /// <summary>
        /// The same nine flags again, over infoStr[2], the string decoded from frame bytes 8 to 11.
        /// </summary>
        public struct Tel3
        {
            /// <summary>
            /// Bound to infoStr[2]; writes here affect only telephone 3's part of the re-encoded
            /// frame.
            /// </summary>
            static string info {
                get { return infoStr[2]; }
                set { infoStr[2] = value; }
            }
            /// <summary>
            /// L1 of telephone 3 is character 0 of infoStr[2].
            /// </summary>
            public static bool L1 {
                get {
                    if (info[(int)bit.l1] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 0: setting false on "100000000" gives "000000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l1) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H1 of telephone 3 is character 1 of infoStr[2].
            /// </summary>
            public static bool H1 {
                get {
                    if (info[(int)bit.h1] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 1: setting true on "000000000" gives "010000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h1) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L2 of telephone 3 is character 2 of infoStr[2].
            /// </summary>
            public static bool L2 {
                get {
                    if (info[(int)bit.l2] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 2: setting true on "000000000" gives "001000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l2) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H2 of telephone 3 is character 3 of infoStr[2].
            /// </summary>
            public static bool H2 {
                get {
                    if (info[(int)bit.h2] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 3: setting true on "000000000" gives "000100000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h2) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L3 of telephone 3 is character 4 of infoStr[2].
            /// </summary>
            public static bool L3 {
                get {
                    if (info[(int)bit.l3] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 4: setting true on "000000000" gives "000010000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l3) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H3 of telephone 3 is character 5 of infoStr[2].
            /// </summary>
            public static bool H3 {
                get {
                    if (info[(int)bit.h3] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 5: setting true on "000000000" gives "000001000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h3) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L4 of telephone 3 is character 6 of infoStr[2].
            /// </summary>
            public static bool L4 {
                get {
                    if (info[(int)bit.l4] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 6: setting true on "000000000" gives "000000100".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l4) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H4 of telephone 3 is character 7 of infoStr[2].
            /// </summary>
            public static bool H4 {
                get {
                    if (info[(int)bit.h4] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 7: setting true on "000000000" gives "000000010".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h4) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// LowPower of telephone 3 is character 8 of infoStr[2], the final position.
            /// </summary>
            public static bool LowPower {
                get {
                    if (info[(int)bit.b] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 8: setting true on "000000000" gives "000000001"; an empty string
                // is stored back as null.
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.b) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }

            /// <summary>
            /// The same positions 0 to 8 as Tel1's enum.
            /// </summary>
            enum bit { l1, h1, l2, h2, l3, h3, l4, h4, b };
        }
        /// <summary>
        /// The same nine flags over infoStr[3], the string decoded from the last frame slice, bytes
        /// 12 to 15.
        /// </summary>
        public struct Tel4
        {
            /// <summary>
            /// Bound to infoStr[3], the fourth and last entry of the shared array.
            /// </summary>
            static string info {
                get { return infoStr[3]; }
                set { infoStr[3] = value; }
            }
            /// <summary>
            /// L1 of telephone 4 is character 0 of infoStr[3].
            /// </summary>
            public static bool L1 {
                get {
                    if (info[(int)bit.l1] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 0: setting true on "000000000" gives "100000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l1) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H1 of telephone 4 is character 1 of infoStr[3].
            /// </summary>
            public static bool H1 {
                get {
                    if (info[(int)bit.h1] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 1: setting true on "000000000" gives "010000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h1) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L2 of telephone 4 is character 2 of infoStr[3].
            /// </summary>
            public static bool L2 {
                get {
                    if (info[(int)bit.l2] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 2: setting true on "000000000" gives "001000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l2) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H2 of telephone 4 is character 3 of infoStr[3].
            /// </summary>
            public static bool H2 {
                get {
                    if (info[(int)bit.h2] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 3: setting true on "000000000" gives "000100000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h2) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L3 of telephone 4 is character 4 of infoStr[3].
            /// </summary>
            public static bool L3 {
                get {
                    if (info[(int)bit.l3] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 4: setting true on "000000000" gives "000010000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l3) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H3 of telephone 4 is character 5 of infoStr[3].
            /// </summary>
            public static bool H3 {
                get {
                    if (info[(int)bit.h3] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 5: setting true on "000000000" gives "000001000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h3) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// L4 of telephone 4 is character 6 of infoStr[3].
            /// </summary>
            public static bool L4 {
                get {
                    if (info[(int)bit.l4] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 6: setting true on "000000000" gives "000000100".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.l4) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// H4 of telephone 4 is character 7 of infoStr[3].
            /// </summary>
            public static bool H4 {
                get {
                    if (info[(int)bit.h4] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 7: setting true on "000000000" gives "000000010".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.h4) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }
            /// <summary>
            /// LowPower of telephone 4 is character 8 of infoStr[3], needing a string of at least 9
            /// characters.
            /// </summary>
            public static bool LowPower {
                get {
                    if (info[(int)bit.b] == '1')
                        return true;
                    else
                        return false;
                }
                // Swaps position 8: setting false on "000000001" gives "000000000".
                set {
                    string str = null;
                    for (int i = 0; i < info.Length; i++) {
                        if (i != (int)bit.b) {
                            str += info[i].ToString();
                        } else {
                            if (value) {
                                str += "1";
                            } else {
                                str += "0";
                            }
                        }
                    }
                    info = str;
                }
            }

            /// <summary>
            /// The same positions 0 to 8 as Tel1's enum.
            /// </summary>
            enum bit { l1, h1, l2, h2, l3, h3, l4, h4, b };
        }
        #endregion telefonos
    }
}
