using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace EvmeLix.UI
{
    /// <summary>
    /// Ustawienia portu szeregowego. Każde pole można ukryć flagą Show...; pole portu przyjmuje
    /// także wpisaną ścieżkę (np. /tmp/ttyV0).
    /// </summary>
    public partial class SerialPortSettingsUC : UserControl
    {
        public SerialPortSettingsUC()
        {
            InitializeComponent();
            cmbBaud.Items.AddRange(new object[] { 1200, 2400, 4800, 9600, 14400, 19200, 38400, 57600, 115200 });
            cmbParity.Items.AddRange(Enum.GetValues(typeof(Parity)).Cast<object>().ToArray());
            cmbStopBits.Items.AddRange(Enum.GetValues(typeof(StopBits)).Cast<object>().ToArray());
            cmbHandshake.Items.AddRange(Enum.GetValues(typeof(Handshake)).Cast<object>().ToArray());
            cmbPortName.Items.AddRange(GetPorts());
            var d = new SerialPortSettings();
            PortName = d.PortName; Baud = d.Baud; Parity = d.Parity; DataBits = d.DataBits; StopBits = d.StopBits;
            Handshake = d.Handshake; ReadTimeout = d.ReadTimeout; WriteTimeout = d.WriteTimeout;
        }

        /// <summary>
        /// Porty na liście.
        /// </summary>
        protected virtual object[] GetPorts()
        {
            return System.IO.Ports.SerialPort.GetPortNames().OrderBy(n => n).Cast<object>().ToArray();
        }

        #region port
        public string PortName
        {
            get { return cmbPortName.SelectedItem is PortName ? ((PortName)cmbPortName.SelectedItem).Name : cmbPortName.Text; }
            set { cmbPortName.Text = value; }
        }

        public int Baud
        {
            get { return int.TryParse(cmbBaud.Text, out int b) ? b : 9600; }
            set { cmbBaud.Text = value.ToString(); }
        }

        public Parity Parity
        {
            get { return (Parity)cmbParity.SelectedItem; }
            set { cmbParity.SelectedItem = value; }
        }

        public int DataBits
        {
            get { return (int)numDataBits.Value; }
            set { numDataBits.Value = value; }
        }

        public StopBits StopBits
        {
            get { return (StopBits)cmbStopBits.SelectedItem; }
            set { cmbStopBits.SelectedItem = value; }
        }

        public Handshake Handshake
        {
            get { return (Handshake)cmbHandshake.SelectedItem; }
            set { cmbHandshake.SelectedItem = value; }
        }

        public int ReadTimeout
        {
            get { return (int)numReadTimeout.Value; }
            set { numReadTimeout.Value = value; }
        }

        public int WriteTimeout
        {
            get { return (int)numWriteTimeout.Value; }
            set { numWriteTimeout.Value = value; }
        }

        public bool DTR
        {
            get { return chkDTR.Checked; }
            set { chkDTR.Checked = value; }
        }

        public bool RTS
        {
            get { return chkRTS.Checked; }
            set { chkRTS.Checked = value; }
        }

        public bool ProtectPort
        {
            get { return chkProtectPort.Checked; }
            set { chkProtectPort.Checked = value; }
        }
        #endregion

        #region Show
        bool showPortName = true, showBaud = true, showParity = true, showDataBits = true, showStopBits = true, showHandshake = true,
            showReadTimeout = true, showWriteTimeout = true, showDTR = true, showRTS = true, showProtectPort = true;

        static bool Show(bool value, params Control[] controls)
        {
            foreach (var c in controls)
                c.Visible = value;
            return value;
        }

        public bool ShowPortName { get { return showPortName; } set { showPortName = Show(value, lblPortName, cmbPortName); } }
        public bool ShowBaud { get { return showBaud; } set { showBaud = Show(value, lblBaud, cmbBaud); } }
        public bool ShowParity { get { return showParity; } set { showParity = Show(value, lblParity, cmbParity); } }
        public bool ShowDataBits { get { return showDataBits; } set { showDataBits = Show(value, lblDataBits, numDataBits); } }
        public bool ShowStopBits { get { return showStopBits; } set { showStopBits = Show(value, lblStopBits, cmbStopBits); } }
        public bool ShowHandshake { get { return showHandshake; } set { showHandshake = Show(value, lblHandshake, cmbHandshake); } }
        public bool ShowReadTimeout { get { return showReadTimeout; } set { showReadTimeout = Show(value, lblReadTimeout, numReadTimeout); } }
        public bool ShowWriteTimeout { get { return showWriteTimeout; } set { showWriteTimeout = Show(value, lblWriteTimeout, numWriteTimeout); } }
        public bool ShowDTR { get { return showDTR; } set { showDTR = Show(value, chkDTR); } }
        public bool ShowRTS { get { return showRTS; } set { showRTS = Show(value, chkRTS); } }
        public bool ShowProtectPort { get { return showProtectPort; } set { showProtectPort = Show(value, chkProtectPort); } }
        #endregion

        /// <summary>
        /// Ustawienia do utworzenia kanału (CommunicationFactorySerialPort).
        /// </summary>
        public SerialPortSettings GetPortConfig()
        {
            return new SerialPortSettings
            {
                PortName = PortName, Baud = Baud, Parity = Parity, DataBits = DataBits, StopBits = StopBits, DTR = DTR, RTS = RTS,
                ReadTimeout = ReadTimeout, WriteTimeout = WriteTimeout, ProtectPort = ProtectPort, Handshake = Handshake
            };
        }

        /// <summary>
        /// Zapisuje ustawienia do pliku preferencji path.
        /// </summary>
        public void SaveToXML(string path)
        {
            var f = new PreferencesFile(path);
            var c = GetPortConfig();
            f.set("PortName", c.PortName);
            f.set("Baud", c.Baud.ToString());
            f.set("Parity", c.Parity.ToString());
            f.set("DataBits", c.DataBits.ToString());
            f.set("StopBits", c.StopBits.ToString());
            f.set("Handshake", c.Handshake.ToString());
            f.set("ReadTimeout", c.ReadTimeout.ToString());
            f.set("WriteTimeout", c.WriteTimeout.ToString());
            f.set("DTR", c.DTR.ToString());
            f.set("RTS", c.RTS.ToString());
            f.set("ProtectPort", c.ProtectPort.ToString());
        }
    }

    /// <summary>
    /// Ustawienia portu z listą portów opisanych nazwami urządzeń.
    /// </summary>
    public class SerialPortSettingsExtUC : SerialPortSettingsUC
    {
        protected override object[] GetPorts()
        {
            return SerialPortHelpers.GetSortedSerialPortsWithDescription();
        }
    }

    /// <summary>
    /// Preferencje w podanym pliku.
    /// </summary>
    internal class PreferencesFile : Preferences
    {
        public PreferencesFile(string path) : base("")
        {
            prefFile = path;
        }
    }
}
