using System.Windows.Forms;

namespace EvmeLix.UI
{
    /// <summary>
    /// Ustawienia połączenia internetowego: adres IP, port, TCP/UDP. Adres 255.255.255.255
    /// oznacza pracę jako serwer (UniversalCommunicationUC).
    /// </summary>
    public partial class InternetSettingsUC : UserControl
    {
        bool showIP = true, showPort = true, showUDPTCP = true;

        public InternetSettingsUC()
        {
            InitializeComponent();
        }

        public string IPAddress
        {
            get { return txtIP.Text; }
            set { txtIP.Text = value; }
        }

        public int Port
        {
            get { return (int)numPort.Value; }
            set { numPort.Value = value; }
        }

        public bool IsTCP
        {
            get { return rbTCP.Checked; }
            set { rbTCP.Checked = value; rbUDP.Checked = !value; }
        }

        public bool ShowIP { get { return showIP; } set { showIP = lblIP.Visible = txtIP.Visible = value; } }
        public bool ShowPort { get { return showPort; } set { showPort = lblPort.Visible = numPort.Visible = value; } }
        public bool ShowUDPTCP { get { return showUDPTCP; } set { showUDPTCP = rbTCP.Visible = rbUDP.Visible = value; } }

        public IInternetSettings GetInternetCfg()
        {
            return new InternetSettings { IPAddress = IPAddress, Port = Port, IsTCP = IsTCP };
        }

        /// <summary>
        /// Zapisuje ustawienia do pliku preferencji path (InternetSettingsXML).
        /// </summary>
        public void SaveToXML(string path)
        {
            var x = new InternetSettingsXML(path);
            x.IPAddress = IPAddress;
            x.Port = Port;
            x.IsTCP = IsTCP;
        }
    }
}
