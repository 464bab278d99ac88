/*
 * Holds four schedule frames as fixed-length byte arrays: a day count with a day map, a yearly
 * calendar, a second calendar with the same layout, and a weekly table. Each struct keeps only
 * static state, a baseline array and a working copy. Assigning DataFrame stores the baseline and
 * clones it into the working copy. The typed properties then read and write the working copy at
 * fixed offsets, _IsChanged compares it with the baseline, and reading DataFrame returns the
 * working copy. Assigning DataFrame again discards every edit.
 */
namespace GalmeBex
{
    /// <summary>
    /// Frame layout is 27 bytes: bytes 0-1 hold the NDays characters, byte 2 is not touched by any
    /// accessor here, and bytes 3-26 hold the day map.
    /// </summary>
    struct NDaysSchedule
    {
        public const string Command = "SFD";

        /// <summary>
        /// Both arrays start zero-filled and equal, so _IsChanged is false until an edit.
        /// FrameLength reads only enum constants, so these static initializers can use it.
        /// </summary>
        static public byte[] dataFrame = new byte[FrameLength];
        static public byte[] dataFrameSend = new byte[FrameLength];

        /// <summary>
        /// The getter returns the live working array, so writes into it count as edits. The setter
        /// keeps the caller's own array as the baseline, and later changes to that array move what
        /// _IsChanged compares against. The array must be at least FrameLength long, or the
        /// fixed-offset accessors throw.
        /// </summary>
        static public byte[] DataFrame
        {
            get
            {
                return dataFrameSend;
            }
            set
            {
                dataFrame = value;
                dataFrameSend = (byte[])dataFrame.Clone();
            }
        }
        static public bool _IsChanged
        {
            get
            {
                return (!myLib.ArrayEquals(dataFrame, dataFrameSend));
            }
        }
        public static int FrameLength
        {
            // 2 + 24 + 1 gives 27 bytes, which includes the byte at index 2 between the two
            // fields.
            get { return (int)bitsLength.ndays + (int)bitsLength.daymap + 1; }
        }
        enum bitStart
        {
            ndays = 0,
            daymap = 3,
        }
        enum bitsLength
        {
            ndays = 2,
            daymap = 24,
        }
        static public string NDays
        {
            get
            {
                // Reads at most two bytes, stops at the first zero, and maps each byte to one
                // char. For example, bytes {0x37, 0} give "7".
                string str = "";
                for (int i = 0; i < (int)bitsLength.ndays; i++)
                {
                    if (dataFrameSend[i] == 0)
                        break;
                    str += ((char)dataFrameSend[i]).ToString();
                }
                return str;
            }
            set
            {
                // Stores each char's low 8 bits. A shorter string is padded with zero and chars
                // past the second are dropped, so "7" becomes {0x37, 0}. A null value throws.
                for (int i = 0; i < (int)bitsLength.ndays; i++)
                {
                    if (i < value.Length)
                        dataFrameSend[i] = (byte)value[i];
                    else
                        dataFrameSend[i] = 0;
                }
            }
        }
        static public byte[] DayMap
        {
            get
            {
                // Returns a copy, so changing the returned array leaves the frame as it is.
                byte[] buf = new byte[(int)bitsLength.daymap];
                for (int i = 0; i < buf.Length; i++)
                {
                    buf[i] = dataFrameSend[(int)bitStart.daymap + i];
                }
                return buf;
            }
            set
            {
                // This setter does no padding: value must hold at least 24 bytes or an
                // IndexOutOfRangeException is thrown. Bytes past the 24th are ignored.
                for (int i = 0; i < (int)bitsLength.daymap; i++)
                {
                    dataFrameSend[(int)bitStart.daymap + i] = value[i];
                }
            }
        }
    }

    /// <summary>
    /// Frame layout is 120 bytes: twelve 8-byte month blocks from offset 0, then a 24-byte day map
    /// at offset 96.
    /// </summary>
    struct YearSchedule
    {
        public const string Command = "YSL";

        static public byte[] dataFrame = new byte[FrameLength];
        static public byte[] dataFrameSend = new byte[FrameLength];
        static public byte[] DataFrame
        {
            get
            {
                return dataFrameSend;
            }
            set
            {
                dataFrame = value;
                dataFrameSend = (byte[])dataFrame.Clone();
            }
        }
        static public bool _IsChanged
        {
            get
            {
                return (!myLib.ArrayEquals(dataFrame, dataFrameSend));
            }
        }
        public static int FrameLength
        {
            get { return (12 * (int)bitsLength.month) + (int)bitsLength.daymap; }
        }
        enum bitStart
        {
            months = 0,
            daymap = 12 * (int)bitsLength.month,
        }
        enum bitsLength
        {
            month = 8,
            daymap = 24,
        }
        static public byte[] DayMap
        {
            get
            {
                byte[] buf = new byte[(int)bitsLength.daymap];
                for (int i = 0; i < (int)bitsLength.daymap; i++)
                {
                    buf[i] = dataFrameSend[(int)bitStart.daymap + i];
                }
                return buf;
            }
            set
            {
                // Pads a short array with zero and ignores bytes past the 24th.
                for (int i = 0; i < (int)bitsLength.daymap; i++)
                {
                    if (i < value.Length)
                        dataFrameSend[(int)bitStart.daymap + i] = value[i];
                    else
                        dataFrameSend[(int)bitStart.daymap + i] = 0;
                }
            }
        }
        static public string[] Months
        {
            get
            {
                // Each of a month's 8 bytes adds its low nibble, least significant bit first,
                // which gives 32 '0'/'1' chars. Only the first 31 are kept, one per day. For
                // example, byte 0x35 has low nibble 0101 and yields "1010".
                string[] buf = new string[12];
                for (int i = 0; i < 12; i++)
                {
                    string miStr = null;
                    for (int j = 0; j < (int)bitsLength.month; j++)
                    {
                        int ind = j + i * 8;
                        int bb = dataFrameSend[ind] & 0x0F;
                        for (int k = 0; k < 4; k++)
                        {
                            if (((bb >> k) & 1) == 1)
                                miStr += "1";
                            else
                                miStr += "0";
                        }
                    }
                    buf[i] = miStr.Substring(0, 31);
                }
                return buf;
            }
            set
            {
                // value must hold 12 strings. Each string is cut into 8 groups of 4 chars, and
                // each group becomes one byte.
                for (int i = 0; i < 12; i++)
                {
                    string str = value[i];
                    for (int j = 0; j < 8; j++)
                    {
                        string bb;
                        // For a 31-char string, the last group at offset 28 has only 3 chars, so
                        // Substring throws and the catch pads it with "0". A shorter string also
                        // throws inside the catch.
                        try { bb = str.Substring(j * 4, 4); }
                        catch { bb = str.Substring(j * 4, 3) + "0"; }
                        int cdt = 0;
                        // Walks the group from its last char to its first while shifting left, so
                        // char n lands on bit n, which mirrors the getter. For "1010", cdt goes 0,
                        // 1, 2, 5, giving 0x05. Any char other than '1' counts as 0.
                        for (int k = 4; k > 0; k--)
                        {
                            if (bb[k - 1] == '1')
                            {
                                cdt <<= 1;
                                cdt |= 1;
                            }
                            else
                            {
                                cdt <<= 1;
                            }
                        }
                        // Sets the high nibble to 3, so every stored byte is between 0x30 and
                        // 0x3F; for example, 0x05 becomes 0x35. The getter masks with 0x0F, so
                        // this nibble never affects Months.
                        cdt |= (3 << 4);
                        int ind = j + i * 8;
                        dataFrameSend[ind] = (byte)cdt;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same 120-byte layout and month encoding as YearSchedule. It differs only in its Command
    /// string and its own separate static arrays.
    /// </summary>
    struct FeteSchedule
    {
        public const string Command = "FSL";
        static public byte[] dataFrame = new byte[FrameLength];
        static public byte[] dataFrameSend = new byte[FrameLength];
        static public byte[] DataFrame
        {
            get
            {
                return dataFrameSend;
            }
            set
            {
                dataFrame = value;
                dataFrameSend = (byte[])dataFrame.Clone();
            }
        }
        static public bool _IsChanged
        {
            get
            {
                return (!myLib.ArrayEquals(dataFrame, dataFrameSend));
            }
        }
        public static int FrameLength
        {
            get { return (12 * (int)bitsLength.month) + (int)bitsLength.daymap; }
        }
        enum bitStart
        {
            months = 0,
            daymap = 12 * (int)bitsLength.month,
        }
        enum bitsLength
        {
            month = 8,
            daymap = 24,
        }
        static public byte[] DayMap
        {
            get
            {
                byte[] buf = new byte[(int)bitsLength.daymap];
                for (int i = 0; i < (int)bitsLength.daymap; i++)
                {
                    buf[i] = dataFrameSend[(int)bitStart.daymap + i];
                }
                return buf;
            }
            set
            {
                for (int i = 0; i < (int)bitsLength.daymap; i++)
                {
                    if (i < value.Length)
                        dataFrameSend[(int)bitStart.daymap + i] = value[i];
                    else
                        dataFrameSend[(int)bitStart.daymap + i] = 0;
                }
            }
        }
        static public string[] Months
        {
            get
            {
                string[] buf = new string[12];
                for (int i = 0; i < 12; i++)
                {
                    string miStr = null;
                    for (int j = 0; j < (int)bitsLength.month; j++)
                    {
                        int ind = j + i * 8;
                        int bb = dataFrameSend[ind] & 0x0F;
                        for (int k = 0; k < 4; k++)
                        {
                            if (((bb >> k) & 1) == 1)
                                miStr += "1";
                            else
                                miStr += "0";
                        }
                    }
                    buf[i] = miStr.Substring(0, 31);
                }
                return buf;
            }
            set
            {
                for (int i = 0; i < 12; i++)
                {
                    string str = value[i];
                    for (int j = 0; j < 8; j++)
                    {
                        string bb;
                        // As in YearSchedule, a 31-char month string gets its last group padded
                        // with "0", and shorter strings throw.
                        try { bb = str.Substring(j * 4, 4); }
                        catch { bb = str.Substring(j * 4, 3) + "0"; }
                        int cdt = 0;
                        for (int k = 4; k > 0; k--)
                        {
                            if (bb[k - 1] == '1')
                            {
                                cdt <<= 1;
                                cdt |= 1;
                            }
                            else
                            {
                                cdt <<= 1;
                            }
                        }
                        // The high nibble 3 is discarded again by the 0x0F mask in the getter.
                        cdt |= (3 << 4);
                        int ind = j + i * 8;
                        dataFrameSend[ind] = (byte)cdt;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Frame layout is 7 consecutive 24-byte day blocks, 168 bytes in all, with day i starting at
    /// offset i * 24.
    /// </summary>
    struct WeekSchedule
    {
        const int lDays = 7;
        public const string Command = "WSL";
        static public byte[] dataFrame = new byte[FrameLength];
        static public byte[] dataFrameSend = new byte[FrameLength];
        static public byte[] DataFrame
        {
            get
            {
                return dataFrameSend;
            }
            set
            {
                dataFrame = value;
                dataFrameSend = (byte[])dataFrame.Clone();
            }
        }
        static public bool _IsChanged
        {
            get 
            {
                return (!myLib.ArrayEquals(dataFrame, dataFrameSend));
            }
        }
        public static int FrameLength
        {
            get { return (lDays * (int)bitsLength.daymap); }
        }
        enum bitStart
        {
            daymap = 0,
        }
        enum bitsLength
        {
            daymap = 24,
        }
        static public byte[][] Days
        {
            get
            {
                // Copies each day into a fresh 24-byte array. For example, day 2 comes from bytes
                // 48-71.
                byte[][] buf = new byte[(int)lDays][];
                for (int i = 0; i < buf.Length; i++)
                {
                    byte[] buf1 = new byte[(int)bitsLength.daymap];

                    for (int j = 0; j < (int)bitsLength.daymap; j++)
                    {
                        int ind = j + i * (int)bitsLength.daymap;
                        buf1[j] = dataFrameSend[ind];
                    }
                    buf[i] = buf1;
                }
                return buf;
            }
            set
            {
                for (int i = 0; i < (int)lDays; i++)
                {
                    for (int j = 0; j < (int)bitsLength.daymap; j++)
                    {
                        int ind = j + i * (int)bitsLength.daymap;
                        byte buf1 = 0;
                        // Missing days or short day arrays are filled with zero, and extra entries
                        // are ignored, so a one-element value clears days 1-6. A null value or
                        // null inner array throws.
                        if (i < value.Length && j < value[i].Length)
                            buf1 = value[i][j];
                        dataFrameSend[ind] = buf1;
                    }
                }
            }
        }
    }
}
