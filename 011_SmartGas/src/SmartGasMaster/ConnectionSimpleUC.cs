using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.Factories;
using SmartGas;
using SmartGas.DatagramLayer;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Helpers;
using SmartGas.WinForms.Helpers;
using SmartGas.WinForms.Properties;

namespace SmartGasMaster
{
    /// <summary>
    /// The first page: connects sg to the meter over a serial port, TCP or Bluetooth (SPP) and reads the meter's
    /// name plate; the connection counts only when the meter answers.
    /// </summary>
    [SmartGasMainModule(typeof(SmartGas.WinForms.Properties.Resources), null, null, false, "Połączenie", "ModułNawiązywaniaPołączeniaZUrządzeniem", 0, false, "", ImageKey = "ID_8")]
    public partial class ConnectionSimpleUC : UserControl
    {
        readonly SmartGasBase sg;

        public ConnectionSimpleUC(SmartGasBase sgbase)
        {
            sg = sgbase;
            InitializeComponent();
            cmbBaud.Items.AddRange(new object[] { 9600, 19200, 38400, 57600, 115200 });
            txtSerialNbr.Text = sg.PacketFact.Serial.ToString();
            sg.PropertyChanged += Sg_PropertyChanged;
            ShowState();
        }

        public bool ServiceMode { get; set; }

        public string COMPort
        {
            get { return txtPort.Text; }
            set { txtPort.Text = value; }
        }

        public int BaudRate
        {
            get { int b; return int.TryParse(cmbBaud.Text, out b) ? b : 115200; }
            set { cmbBaud.Text = value.ToString(); }
        }

        public string BluetoothAddress
        {
            get { return txtBluetooth.Text; }
            set { txtBluetooth.Text = value; }
        }

        protected override void Dispose(bool disposing)
        {
            sg.PropertyChanged -= Sg_PropertyChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void Sg_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(sg.IsConnected) && IsHandleCreated)
                BeginInvoke(new MethodInvoker(ShowState));
        }

        void ShowState()
        {
            btnConnect.Text = sg.IsConnected ? "Rozłącz" : "Połącz";
            btnConnect.Enabled = true;
        }

        ICommunication CreateChannel()
        {
            if (rbTcp.Checked)
            {
                var parts = txtAddress.Text.Split(':');
                return CommunicationFactory.CreateCommunication(parts[0], int.Parse(parts[1]), InternetConnectionType.TCP, sg.StopEvent);
            }
            if (rbBluetooth.Checked)
                return new EvmeLix.BluetoothSP.BluetoothSP(BluetoothAddress.Trim(), null, sg.StopEvent);
            return CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = COMPort, Baud = BaudRate }, sg.StopEvent);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (sg.IsConnected)
            {
                sg.Disconnect();
                return;
            }
            ICommunication comm;
            try
            {
                sg.PacketFact.Serial = uint.Parse(txtSerialNbr.Text);
                sg.PacketFact.SerialON = true;
                sg.PacketFact.EncryptionON = chkEncryption.Checked;
                if (txtKey.Text.Length > 0)
                    sg.PacketFact.PrivateKey = SmartGasHelpers.GetPrivateKey(txtKey.Text);
                comm = CommunicationFactory.CreateCommunicationDebug(CreateChannel());
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            btnConnect.Enabled = false;
            sg.StopEvent.Reset();
            ThreadPool.QueueUserWorkItem(w =>
            {
                bool answered = false;
                try
                {
                    sg.Connect(new DatagramsCommunication(comm, new DatagramReceiverStream(comm), new DatagramSenderStream(comm), DatagramCreationPolicy.Stream), () =>
                    {
                        var answer = sg.SmartGasSender.GetResponse(sg.DeviceNamePlate.Select(o => o.PreapareGetRequest()).ToArray());
                        answered = answer != null && answer.Length > 0;
                        return answered;
                    });
                }
                catch (Exception ex)
                {
                    NLog.LogManager.GetCurrentClassLogger().Error(ex);
                }
                if (!IsHandleCreated)
                    return;
                BeginInvoke(new MethodInvoker(() =>
                {
                    ShowState();
                    if (!sg.IsConnected)
                        MessageBox.Show(this, answered ? Resources.WystąpiłBłądSprawdźPołączenieZUrządzeniem : Resources.BrakOdpowiedziUrządzenia, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            });
        }
    }
}
