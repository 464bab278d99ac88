using System;

namespace ObraLix {
    using CRP03Configurator;
    using EvmeLix.GazModem;

    /// <summary>
    /// Klasa do aktulizacji pól w Wizualizacji płytki DORRENIX
    /// </summary>
    public class CRPCMKInfoPlate {
        /// <summary>
        /// Pobranie ID z danych
        /// </summary>
        /// <param name="firmware">Dane</param>
        /// <returns>ID</returns>
        public static String GetFirmwareID(string firmware) {
            // Everything after the first '-' is returned. For example, "ABC-12-3" gives "12-3".
            var idx = firmware.IndexOf('-');
            if (idx != -1) {
                return firmware.Substring(idx + 1);
            }
            return String.Empty;
        }

        /// <summary>
        /// Pobranie części przed znakiem '-' z danych
        /// </summary>
        /// <param name="firmware">Dane</param>
        /// <returns>Część przed znakiem '-'</returns>
        public static String GetFirmwareCalc(string firmware) {
            // Everything before the first '-' is returned. For example, "ABC-12-3" gives "ABC".
            var idx = firmware.IndexOf('-');
            if (idx != -1) {
                return firmware.Substring(0, idx);
            }
            return firmware.Split(new[] { '-' })[0];
        }
    }
}
