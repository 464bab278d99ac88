/*
 * Keeps the same connection settings in a Preferences store. Getters read a string by key on every
 * access and parse it, passing the second argument of get as the fallback. Setters write the value
 * back as text and raise PropertyChanged.
 */
namespace EvmeLix
{
    /// <summary>
    /// klasa pomocnicza do przechowywania adresu IP,Portu i typu polaczenia
    /// </summary>
    public class InternetSettingsXML:Preferences,IInternetSettings
    {
        public InternetSettingsXML(string path)
            : base("")
        {
            // The file path is set after the base constructor, which gets an empty string.
            prefFile = path;
        }

        #region IInternetSettings Members

        public int Port
        {
            get
            {
                // int.Parse and bool.Parse throw if the stored text is not a number or True/False.
                return int.Parse(get("Port", "5000"));
            }
            set
            {
                set("Port", value.ToString());
                OnPropertyChanged("Port");
            }
        }

        public bool IsTCP
        {
            get
            {
                return bool.Parse(get("IsTCP","True"));
            }
            set
            {
                set("IsTCP", value.ToString());
                OnPropertyChanged("IsTCP");
            }
        }

        public string IPAddress
        {
            get
            {
                return get("IPAddress", "192.168.1.1");
            }
            set
            {
                set("IPAddress", value.ToString());
                OnPropertyChanged("IPAddress");
            }
        }
        #endregion

       
    }
}
