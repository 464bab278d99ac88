/*
 * Keeps process-wide settings in static fields behind plain static get/set properties. Every
 * caller shares the same values, and nothing here checks or changes what is stored.
 */
namespace GalmeBex
{
    struct AdvancedSetting
    {
        private static bool isReadedInNoConnect;
        private static int delaytcp;
        private static bool rbuffstruct;

        static AdvancedSetting()
        {
        }

        private static bool ReadBuffStructFromCMB
        {
            get
            {
                return rbuffstruct;
            }
            set
            {
                rbuffstruct = value;
            }
        }

        public static bool IsReadedInNoConnect
        {
            get
            {
                return isReadedInNoConnect;
            }
            set
            {
                isReadedInNoConnect = value;
            }
        }

        /// <summary>
        /// Stores any int as given, including zero or negative values. Any limit must be enforced
        /// by the code that reads it.
        /// </summary>
        public static int delayTCP
        {
            get
            {
                return delaytcp;
            }
            set
            {
                delaytcp = value;
            }
        }
    }
}
