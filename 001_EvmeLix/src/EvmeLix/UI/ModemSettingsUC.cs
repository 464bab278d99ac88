using System.Windows.Forms;
using EvmeLix.Model;

namespace EvmeLix.UI
{
    /// <summary>
    /// Ustawienia połączenia modemowego: port modemu, numer, PIN, łańcuch inicjalizacyjny,
    /// tryb ręczny. IsBusy blokuje edycję w czasie łączenia.
    /// </summary>
    public partial class ModemSettingsUC : UserControl
    {
        ModemSettings settings = new ModemSettings();
        bool isBusy;

        public ModemSettingsUC()
        {
            InitializeComponent();
            serialUC.ShowParity = serialUC.ShowDataBits = serialUC.ShowStopBits = serialUC.ShowHandshake = false;
            serialUC.ShowReadTimeout = serialUC.ShowWriteTimeout = serialUC.ShowProtectPort = false;
            Bind();
        }

        public SerialPortSettingsUC SerialUC
        {
            get { return serialUC; }
        }

        public ModemSettings Settings
        {
            get { return settings; }
            set { settings = value ?? new ModemSettings(); Bind(); }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                foreach (Control c in Controls)
                    c.Enabled = !value;
            }
        }

        void Bind()
        {
            Bind(txtPhone, "Text", "PhoneNumber");
            Bind(txtPIN, "Text", "PIN");
            Bind(txtInit, "Text", "InitializationString");
            Bind(chkManual, "Checked", "ManualMode");
            Bind(chkCTS04, "Checked", "CTS04");
        }

        void Bind(Control c, string property, string member)
        {
            c.DataBindings.Clear();
            c.DataBindings.Add(property, settings, member, true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Zapisuje port i ustawienia modemu (bez PIN) do pliku preferencji path.
        /// </summary>
        public void SaveToXML(string path)
        {
            serialUC.SaveToXML(path);
            var f = new PreferencesFile(path);
            f.set("PhoneNumber", settings.PhoneNumber);
            f.set("InitializationString", settings.InitializationString);
            f.set("ManualMode", settings.ManualMode.ToString());
            f.set("CTS04", settings.CTS04.ToString());
        }
    }
}
