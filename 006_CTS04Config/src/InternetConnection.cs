/*
 * Lets the user edit a network connection: an IPv4 address, a port, TCP or UDP, and a CogWifi
 * flag. The TCP radio button, the port box and the checkbox are bound two-way to the shared
 * AppConstants.Configuration object and update it on every property change. The address is not
 * bound; it is copied into the configuration by hand, and only when IsValidFirmware returns an
 * empty string. Each address edit also sets the error provider's message and raises
 * PropertyChanged for IsValid, so listeners can read the new validity.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Net;
using System.Net.Sockets;

namespace CTS04Config
{
    public partial class InternetConnection : UserControl, INotifyPropertyChanged
    {
        public InternetConnection()
        {
            InitializeComponent();

            this.label3.Text = Properties.Resources.Port;
            this.label2.Text = Properties.Resources.AdresIP;
            this.rbTCP.Text = "TCP";
            this.rbUDP.Text = "UDP";
            this.label3.Text = Properties.Resources.Port;
            this.label2.Text = Properties.Resources.AdresIP;

            // UDP is checked before rbTCP is bound, so one option is selected when IsTCP is false.
            // When IsTCP is true, checking rbTCP clears rbUDP, because both share this control as
            // parent.
            this.rbUDP.Checked = true;

            this.rbTCP.DataBindings.Add("Checked", AppConstants.Configuration, "IsTCP", false, DataSourceUpdateMode.OnPropertyChanged);
            // Bound to Value, which Port reads: under Mono a bound Text is shown but does not reach
            // Value.
            this.nmPort.DataBindings.Add("Value", AppConstants.Configuration, "IPPort", true, DataSourceUpdateMode.OnPropertyChanged);

            // The address is set before the lambda below is attached. This first assignment only
            // runs the designer handler, which shows the error state, and does not write back to
            // the configuration.
            this.txtIPAddress.Text = AppConstants.Configuration.IPAddress;
            this.chckCogWifi.DataBindings.Add("Checked", AppConstants.Configuration, "IsCogWifi", false, DataSourceUpdateMode.OnPropertyChanged);
            this.txtIPAddress.TextChanged +=
                  (s, e) =>
                  {
                      if (string.IsNullOrEmpty(IsValidFirmware(txtIPAddress.Text)))
                      {
                          AppConstants.Configuration.IPAddress = txtIPAddress.Text;
                      }
                  };
        }

        public bool IsCogWifi { get { return this.chckCogWifi.Checked; } }

        public string IPAddress { get { return this.txtIPAddress.Text; } }



        public bool IsTCP
        {
            get { return this.rbTCP.Checked; }
        }

        public int Port
        {
            // The designer limits the value to 0..65535, so the decimal-to-int cast cannot
            // overflow.
            get { return (int)nmPort.Value; }
        }

        public bool IsValid
        {
            get
            {
                return (string.IsNullOrEmpty(IsValidFirmware(txtIPAddress.Text)));
            }
        }

        public string IsValidFirmware(string txt)
        {
            string errors = "";

            if (string.IsNullOrEmpty(txt))
            {
                return Properties.Resources.WprowadźAdresIP;
            }

            if (Uri.CheckHostName(txt) != UriHostNameType.IPv4)
            {
                errors += Properties.Resources.AdresIPMaNieporawnyFormat;
            }

            return errors;
        }

        private void txtSerial_TextChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("IsValid");
        }

        protected void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passing an empty string to SetError clears the blinking icon, so a valid address removes
        /// the error mark.
        /// </summary>
        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {

            errorProvider1.SetError(txtIPAddress, IsValidFirmware(txtIPAddress.Text));

            OnPropertyChanged("IsValid");
        }

        private void chckCogWifi_CheckedChanged(object sender, EventArgs e)
        {
            // This only hides the TCP/UDP choice. IsTCP still returns rbTCP.Checked while it is
            // hidden.
            this.rbUDP.Visible = !chckCogWifi.Checked;
            this.rbTCP.Visible = !chckCogWifi.Checked;
        }
    }
}
