/*
 * Defines the RST command; every read returns a new, empty data frame.
 */
namespace GalmeBex
{
    struct Reset
    {
        public const string Command = "RST";
        public static byte[] DataFrame {
            get { return new byte[0]; }
        }
    }
}
