/*
 * Defines the RSTL command; every read returns a new, empty data frame.
 */
namespace GalmeBex
{
    struct ClearAlarms
    {
        public const string Command = "RSTL";
        public static byte[] DataFrame {
            get { return new byte[0]; }
        }
    }
}
