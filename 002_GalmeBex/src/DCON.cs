/*
 * Defines the END command; every read returns a new, empty data frame.
 */
namespace GalmeBex
{
    struct DCON
    {
        public const string Command = "END";
        public static byte[] DataFrame{
            get {return new byte[0];}
        }        
    }
}
