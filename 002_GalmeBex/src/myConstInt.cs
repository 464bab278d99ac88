/*
 * Groups three integer constants as static properties. LogsInEEprom (1024) is LogCollection's
 * default capacity and growth step, and BufforSize is 2 * 1024 = 2048.
 */
namespace GalmeBex
{
    struct myConstInt
    {
        public static int TimeOut2Mode
        {
            get
            {
                return 12;
            }
        }
        public static int BufforSize
        {
            get
            {
                return 2 * 1024;
            }
        }
        public static int LogsInEEprom
        {
            get
            {
                return 1024;
            }
        }
    }
}
