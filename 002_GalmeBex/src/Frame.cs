/*
 * Supplies fixed framing constants through static getters, so every caller reads the same values
 * and none can change them at run time. Log groups the constants used for log frames.
 */
namespace GalmeBex
{
    struct Frame
    {
        public static byte StartValue
        {
            get
            {
                // The sum is a compile-time constant, so this getter always returns 6.
                return 0x3 + 3;
            }
        }

        public static byte StopValue
        {
            get
            {
                return 9;
            }
        }

        public static int DataPositionStart
        {
            get
            {
                return 7;
            }
        }

        public static int crcLength
        {
            get
            {
                return 6;
            }
        }

        public static int commandLength
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// Both values are fixed and do not depend on any frame content.
        /// </summary>
        public struct Log
        {
            public static int LengthFrame
            {
                get
                {
                    return 614;
                }
            }

            public static int CountLogs
            {
                get
                {
                    return 16;
                }
            }
        }
    }
}
