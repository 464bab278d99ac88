using System;
using System.Runtime.InteropServices;

namespace EGMTester
{
    /// <summary>
    /// Wraps a native routine that builds the 32-byte key from a meter serial number.
    /// </summary>
    public class KeyGenerator
    {
        /// <summary>
        /// Generowanie klucza (hasła) na obsługę skryptu tokenowego
        /// Na podstawie numeru fabrycznego gazomierza
        /// </summary>
        /// <param name="nr">Numer fabryczny gazomierza</param>
        /// <param name="sbValue">Bufor na utworzone hasło</param>
        /// <returns>Kod wyniku, 0 oznacza powodzenie</returns>
        [DllImport("utility.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int CreateKey([MarshalAs(UnmanagedType.LPStr)] string nr, [Out] byte[] sbValue);

        /// <summary>
        /// Always allocates 32 bytes, the same length as the metrological Key field.
        /// </summary>
        public byte[] CreateKey(string nrFabr)
        {
            byte[] ret = new byte[32];
            // Any non-zero native result is treated as failure.
            if (CreateKey(nrFabr, ret) != 0)
            {
                throw new Exception("Bład generowania klucza");
            }

            return ret;
        }
    }
}
