/*
 * Lays out the user frames as fixed byte arrays, with accessors over named offsets. USER holds a
 * 12-byte frame: its first byte is a user number stored as an ASCII digit, and its next ten bytes
 * hold a zero-padded password. ReadUser wraps a 15-byte frame whose first three bytes flag users 2
 * to 4. NewUser holds a 58-byte frame with four 10-byte password slots at offsets 0, 11, 22 and
 * 33. All fields are static, so each frame is a single shared buffer, and the properties return or
 * store array references rather than copies.
 */
using System;

namespace GalmeBex
{
    struct USER
    {
        public const int FrameLength = 12;
        public const string Command = "USER";
        public static byte[] DataFrame {
            // Returns the live buffer itself, so bytes written by Num and Password are already in
            // it, and a caller that modifies the array changes USER's state.
            get { return dataFrame; }
        }
        /// <summary>
        /// Stored as an ASCII digit: setting 3 writes byte 0x33 ('3'), and reading subtracts '0'
        /// again. Only 0 to 9 map to digit characters, and a raw byte below '0' reads as a negative
        /// number.
        /// </summary>
        public static int Num {
            get { return dataFrame[(int)bitStart.num] - '0'; }
            set { dataFrame[(int)bitStart.num] = (byte)(value + '0'); }
        }
        public static string Password {
            get {
                string pass = "";
                // Reads at most ten bytes from offset 1 and stops at the first 0x00, so a
                // ten-character password needs no terminator inside the slot. Each byte becomes
                // the char with the same code, 0 to 255.
                for (int i = 0; i < (int)bitsLength.password; i++) {
                    if (dataFrame[(int)bitStart.password + i] == 0x00)
                        break;
                    pass += System.Convert.ToChar(dataFrame[(int)bitStart.password + i]).ToString();
                }
                return pass;
            }
            set {
                // Writes all ten bytes every time: characters past the tenth are dropped and the
                // rest of the slot is zero-filled. For example, "abc" fills bytes 1–3 and zeroes
                // 4–10, so no tail of a longer old password remains. Convert.ToByte throws
                // OverflowException for a char above 255, and a null value throws on value.Length.
                for (int i = 0; i < (int)bitsLength.password; i++) {
                    if (i < value.Length)
                        dataFrame[(int)bitStart.password + i] = System.Convert.ToByte (value[i]);
                    else 
                        dataFrame[(int)bitStart.password + i] = System.Convert.ToByte('\0');
                }
            }
        }

        /// <summary>
        /// The shared 12-byte buffer; Num and Password together cover bytes 0 to 10.
        /// </summary>
        public static byte[] dataFrame = new byte[FrameLength];

        enum bitStart { num = 0, password = 1 };
        public enum bitsLength { num = 1, password = 10 };


        #region ReadUser
        /// <summary>
        /// A 15-byte frame whose first three bytes flag users 2, 3 and 4. Inside this struct,
        /// dataFrame and bitStart name its own members, which hide USER's fields of the same names.
        /// </summary>
        public struct ReadUser
        {
            public const int FrameLength = 15;
            public const string Command = "USER";
            public static byte[] DataFrame {
                // Replaces the buffer by reference with whatever array is given. The array must be
                // at least 3 bytes long, or the User getters throw IndexOutOfRangeException.
                set { dataFrame = value; }
            }
            /// <summary>
            /// Any nonzero byte counts as true, not just 1; User2 reads byte 0, User3 byte 1 and
            /// User4 byte 2.
            /// </summary>
            public static bool User2 {
                get {
                    if (dataFrame[(int)bitStart.u2] == 0)
                        return false;
                    else
                        return true;
                }
            }
            public static bool User3 {
                get {
                    if (dataFrame[(int)bitStart.u3] == 0)
                        return false;
                    else
                        return true;
                }
            }
            public static bool User4 {
                get {
                    if (dataFrame[(int)bitStart.u4] == 0)
                        return false;
                    else
                        return true;
                }
            }

            public static byte[] dataFrame = new byte[FrameLength];

            enum bitStart { u2, u3, u4 };
        }
        #endregion ReadUser
        #region NewPass
        /// <summary>
        /// A 58-byte frame with four 10-byte password slots starting at 0, 11, 22 and 33. Bytes 10,
        /// 21 and 32 between the slots, and bytes 43 to 57, are not written by these properties.
        /// </summary>
        public struct NewUser
        {
            public const int FrameLength = 58;
            public const string Command = "NUSR";
            public static byte[] DataFrame {
                get { return dataFrame; }
                set { dataFrame = value; }
            }
            /// <summary>
            /// Uses the literal offset 0 and length 10, which equal bitStart.pass1 and
            /// bitsLength.pass. It reads up to the first zero and zero-pads on write, like
            /// USER.Password.
            /// </summary>
            public static string U1Pass {
                get {
                    string pass = "";
                    for (int i = 0; i < 10; i++) {
                        if (dataFrame[i] == 0x00)
                            break;
                        pass += System.Convert.ToChar(dataFrame[i]).ToString();
                    }
                    return pass;
                }
                set {
                    for (int i = 0; i < 10; i++) {
                        if (i < value.Length)
                            dataFrame[i] = System.Convert.ToByte(value[i]);
                        else
                            dataFrame[i] = System.Convert.ToByte('\0');
                    }
                }
            }
            public static string U2Pass {
                get {
                    string pass = "";
                    for (int i = 0; i < 10; i++) {
                        if (dataFrame[((int)bitStart.pass2 + i)] == 0x00)
                            break;
                        pass += System.Convert.ToChar(dataFrame[(int)bitStart.pass2 + i]).ToString();
                    }
                    return pass;
                }
                set {
                    for (int i = 0; i < 10; i++) {
                        if (i < value.Length)
                            dataFrame[(int)bitStart.pass2 + i] = System.Convert.ToByte(value[i]);
                        else
                            dataFrame[(int)bitStart.pass2 + i] = System.Convert.ToByte('\0');
                    }
                }
            }
            /// <summary>
            /// For example, setting "secret" fills bytes 22 to 27 and zeroes 28 to 31; reading then
            /// stops at byte 28.
            /// </summary>
            public static string U3Pass {
                get {
                    string pass = "";
                    for (int i = 0; i < 10; i++) {
                        if (dataFrame[((int)bitStart.pass3 + i)] == 0x00)
                            break;
                        pass += System.Convert.ToChar(dataFrame[(int)bitStart.pass3 + i]).ToString();
                    }
                    return pass;
                }
                set {
                    for (int i = 0; i < 10; i++) {
                        if (i < value.Length)
                            dataFrame[(int)bitStart.pass3 + i] = System.Convert.ToByte(value[i]);
                        else
                            dataFrame[(int)bitStart.pass3 + i] = System.Convert.ToByte('\0');
                    }
                }
            }
            public static string U4Pass {
                get {
                    string pass = "";
                    for (int i = 0; i < 10; i++) {
                        if (dataFrame[((int)bitStart.pass4 + i)] == 0x00)
                            break;
                        pass += System.Convert.ToChar(dataFrame[(int)bitStart.pass4 + i]).ToString();
                    }
                    return pass;
                }
                set {
                    for (int i = 0; i < 10; i++) {
                        if (i < value.Length)
                            dataFrame[(int)bitStart.pass4 + i] = System.Convert.ToByte(value[i]);
                        else
                            dataFrame[(int)bitStart.pass4 + i] = System.Convert.ToByte('\0');
                    }
                }
            }

            public static byte[] dataFrame = new byte[FrameLength];

            /// <summary>
            /// Slot starts are 11 bytes apart: each 10-byte password is followed by one byte that
            /// the setters leave alone.
            /// </summary>
            enum bitStart { pass1 = 0, pass2 = 11, pass3 = 22, pass4 = 33 };
            public enum bitsLength { pass = 10 };
        }
        #endregion NewPass
    }
}
