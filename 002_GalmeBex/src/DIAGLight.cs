/*
 * Reads a short diagnostic frame through static properties. Each property reads a fixed byte of
 * one shared array, and assigning DataFrame replaces that array for all later reads.
 */
namespace GalmeBex
{
    struct DIAGLight
    {
        public int FrameLength
        {
            get { return 8; }
        }

        public static byte[] dataFrame = new byte[7];

        public static byte[] DataFrame
        {
            // Stores the array reference as given. The getters index up to byte 6, so an array
            // shorter than seven bytes throws on those reads.
            set
            {
                dataFrame = value;
            }
        }

        public static int StructVersion
        {
            get
            {
                return dataFrame[0];
            }
        }

        public static short Temp
        {
            get
            {
                // Signed little-endian value from bytes 1 and 2. For example, bytes 0x18 and 0xFC
                // give 0xFC18, which the short cast turns into -1000.
                return (short)((int)dataFrame[2] << 8 | dataFrame[1]);
            }
        }

        public static int Battery
        {
            get
            {
                return dataFrame[3];
            }
        }

        public static int PowerInfo
        {
            get
            {
                return dataFrame[4];
            }
        }

        public static int CSQ
        {
            get
            {
                return dataFrame[5];
            }
        }

        public static int Switchs
        {
            get
            {
                return dataFrame[6];
            }
        }

        public const string Command = "DGL";
    }
}
