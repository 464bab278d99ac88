using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CTS04Config
{
    /// <summary>
    /// Opisy kodów alarmów i zdarzeń CTS04: plik tekstowy obok programu, w każdym wierszu
    /// "kod;opis"
    /// </summary>
    public static class AlarmsEventsStorage
    {
        public static string GetAlarmsPath()
        {
            return Path.Combine(Application.StartupPath, "AlarmsEvents.txt");
        }

        /// <summary>
        /// Bez pliku słownik jest pusty; wiersze bez kodu liczbowego są pomijane
        /// </summary>
        public static Dictionary<short, string> GetAlarmsDescriptions(string path)
        {
            var result = new Dictionary<short, string>();
            if (!File.Exists(path))
                return result;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split(new[] { ';' }, 2);
                short code;
                if (parts.Length == 2 && short.TryParse(parts[0].Trim(), out code))
                    result[code] = parts[1].Trim();
            }
            return result;
        }
    }
}
