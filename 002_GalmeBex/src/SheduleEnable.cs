/*
 * Keeps a 9-byte frame of on/off flags: ASCII '1' (49) means on, any other byte reads as off, and
 * '0' (48) is written for off. Seven flags decode the received frame and encode into a separate
 * send buffer. The two GSM flags at bytes 7 and 8 are also cached in gsmSoft and gsmHard.
 * DataFrame's setter updates these caches from each received frame, and its getter writes gsmHard
 * back into byte 8 before returning the send buffer.
 */
namespace GalmeBex
{
    struct SheduleEnable
    {
        public const string Command = "SLE";

        /// <summary>
        /// One byte per flag with no gaps; gsmsw at offset 8 is the last byte of the 9-byte frame.
        /// </summary>
        enum bitStart
        {
            week = 0,
            year = 1,
            workday = 2,
            freeday = 3,
            firstnday = 4,
            everynday = 5,
            exclusion = 6,
            gsmenable = 7,
            gsmsw = 8,
            
        }
        public static byte[] dataFrame = new byte[FrameLength];
        static byte[] dataFrameSend = new byte[FrameLength];
        /// <summary>
        /// Cached switch states that persist from one received frame to the next; both start false.
        /// </summary>
        private static bool gsmHard = false;
        private static bool gsmSoft = false;

        public static int FrameLength
        {
            get
            {
                return 9;
            }
        }
        
        public static byte[] DataFrame
        {
            get
            {
                if (gsmHard)
                {
                    // Rewriting byte 8 on every read keeps the sent hard switch equal to gsmHard,
                    // even if a caller changed the buffer returned earlier.
                    dataFrameSend[(int)bitStart.gsmsw] = (byte)49;
                }
                else 
                {
                    dataFrameSend[(int)bitStart.gsmsw] = (byte)48;
                }
                return dataFrameSend;
            }
            set
            {
                // The received frame is not copied into the send buffer. Only bytes 7 and 8 are
                // written there, by the GSM setters below, so the other flags stay zero until
                // their setters run.
                dataFrame = value;
                    // The hard switch is sticky: once gsmHard is true it stays true whatever byte
                    // 8 of later frames holds, and only assigning GsmSW_Hard = false clears it.
                    // The soft switch follows byte 7 of each frame exactly.
                    if ((gsmHard == true) || (dataFrame[(int)bitStart.gsmsw] == 49))
                    {
                        GsmSW_Hard = true;
                    }
                    else
                    {
                        GsmSW_Hard = false;
                    }
                    if (dataFrame[(int)bitStart.gsmenable] == 49)
                    {
                        GsmSW_Soft = true;
                    }
                    else
                    {
                        GsmSW_Soft = false;
                    }
            }
        }

        public static bool _IsChanged
        {
            get
            {
                return !myLib.ArrayEquals(dataFrame, dataFrameSend);
            }
        }

        /// <summary>
        /// True only for byte 49, so a zero byte from an empty frame reads as false. The setter
        /// stores '1' or '0' in the send buffer and leaves the received frame alone.
        /// </summary>
        public static bool Week
        {
            get
            {
                if ((int)dataFrame[(int)bitStart.week] == 49) return true;
                else return false;
            }
            set
            {
                if (value == true) dataFrameSend[(int)bitStart.week] = (byte)49;
                else dataFrameSend[(int)bitStart.week] = (byte)48;
            }
        }

        public static bool Year
        {
            get
            {
                if ((int)dataFrame[(int)bitStart.year] == 49) return true;
                else return false;
            }
            set
            {
                if (value == true) dataFrameSend[(int)bitStart.year] = (byte)49;
                else dataFrameSend[(int)bitStart.year] = (byte)48;
            }
        }

        public static bool WorkDay
        {
            get
            {
                if ((int)dataFrame[(int)bitStart.workday] == 49) return true;
                else return false;
            }
            set
            {
                if (value == true) dataFrameSend[(int)bitStart.workday] = (byte)49;
                else dataFrameSend[(int)bitStart.workday] = (byte)48;
            }
        }

        public static bool FreeDay
        {
            get
            {
                if ((int)dataFrame[(int)bitStart.freeday] == 49) return true;
                else return false;
            }
            set
            {
                if (value == true) dataFrameSend[(int)bitStart.freeday] = (byte)49;
                else dataFrameSend[(int)bitStart.freeday] = (byte)48;
            }
        }

        public static bool FirstNDay
        {
            get
            {
                if ((int)dataFrame[(int)bitStart.firstnday] == 49) return true;
                else return false;
            }
            set
            {
                if (value == true) dataFrameSend[(int)bitStart.firstnday] = (byte)49;
                else dataFrameSend[(int)bitStart.firstnday] = (byte)48;
            }
        }

        public static bool EveryNDay
        {
            get
            {
                if ((int)dataFrame[(int)bitStart.everynday] == 49) return true;
                else return false;
            }
            set
            {
                if (value == true) dataFrameSend[(int)bitStart.everynday] = (byte)49;
                else dataFrameSend[(int)bitStart.everynday] = (byte)48;
            }
        }

        public static bool Exclusion
        {
            get
            {
                if ((int)dataFrame[(int)bitStart.exclusion] == 49) return true;
                else return false;
            }
            set
            {
                if (value == true) dataFrameSend[(int)bitStart.exclusion] = (byte)49;
                else dataFrameSend[(int)bitStart.exclusion] = (byte)48;
            }
        }

        /// <summary>
        /// Unlike the other flag getters, this returns the cached value instead of decoding the
        /// received frame, so it reflects whichever came last: an assignment or a received frame.
        /// </summary>
        public static bool GsmSW_Soft
        {
            get
            {
                return gsmSoft;
            }
            set
            {
                gsmSoft = value;
                if (value == true)
                {
                    dataFrameSend[(int)bitStart.gsmenable] = (byte)49;
                }
                else
                {
                    dataFrameSend[(int)bitStart.gsmenable] = (byte)48;
                }
            }
        }

        /// <summary>
        /// Setting writes byte 8 at once, and DataFrame's getter rewrites that byte from gsmHard on
        /// every read.
        /// </summary>
        public static bool GsmSW_Hard
        {
            get
            {
                return gsmHard;
            }
            set 
            {
                gsmHard= value;
                if (value == true)
                {
                    dataFrameSend[(int)bitStart.gsmsw] = (byte)49;
                }
                else
                {
                    dataFrameSend[(int)bitStart.gsmsw] = (byte)48;
                }
            }
        }

    }

}
