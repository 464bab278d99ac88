/*
 * Provides two fixed version strings, each named after a feature, as read-only static properties.
 */
namespace GalmeBex
{
    public struct VersionChaged
    {
        public static string NoSendFFInBuff
        {
            get
            {
                return "0.12.2";
            }
        }
        public static string DiagAndGSM2
        {
            get
            {
                return "0.12.21";
            }
        }
    }
}
