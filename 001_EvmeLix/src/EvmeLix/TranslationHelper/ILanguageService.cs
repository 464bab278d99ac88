/*
 * Contract for looking up translated words by group and key, applying translations to controls,
 * and choosing among available cultures, with property change notification.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EvmeLix.TranslationHelper
{
    public interface ILanguageService : INotifyPropertyChanged
    {
        string GetTranslatedWord(string group, string key, System.Globalization.CultureInfo culture = null);

        void DoTranslations(Control ctrl, System.Globalization.CultureInfo culture = null);

        void DoAllTranslations();

        System.Globalization.CultureInfo SelectedLanguage { get; set; }
        System.Globalization.CultureInfo[] AvailableLanguages { get; }
    }
}
