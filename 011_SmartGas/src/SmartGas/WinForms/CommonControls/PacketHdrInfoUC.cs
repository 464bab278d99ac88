/*
 * Shows a packet's header in a single row of labels: session id and initiator, direction, serial
 * number, encryption, access control and return address. The constructor sets the captions from
 * localized resources and then clears every value label, so the strip starts empty. Init refills
 * the values from one packet, or clears them when given null, and can be called again for each
 * packet shown.
 */
using System.Drawing;
using System.Windows.Forms;
using SmartGas.PacketLayer;

namespace SmartGas.WinForms.CommonControls
{
    public partial class PacketHdrInfoUC : UserControl
    {
        public PacketHdrInfoUC()
        {
            this.InitializeComponent();

            lblID.Text = "12";
            label1.Text = Properties.Resources.Szyfrowanie;
            lblEnc.Text = Properties.Resources.Wyłączone;
            label3.Text = Properties.Resources.KontrolaDostępu;
            lblACLVL.Text = Properties.Resources.Aktywna;
            label5.Text = Properties.Resources.NrFabryczny;
            lblSerial.Text = Properties.Resources.Brak;
            label7.Text = Properties.Resources.AdresZwrotny;
            lblRAD.Text = Properties.Resources.Włączony;
            label9.Text = Properties.Resources.Kierunek;
            lblDIR.Text = Properties.Resources.ZRejestratora;
            label11.Text = Properties.Resources.InicjatorSesji;
            lblSESO.Text = Properties.Resources.SystemCentralny;
            label13.Text = Properties.Resources.IdSesji;

            // Value labels are first given resource texts and then cleared here, so until Init
            // runs only the captions show.
            BackColor = Color.White;
            lblACLVL.Text = "";
            lblDIR.Text = "";
            lblEnc.Text = "";
            lblID.Text = "";
            lblRAD.Text = "";
            lblSerial.Text = "";
            lblSESO.Text = "";
        }

        /// <summary>
        /// An IPacket fills the session id and initiator; any other IPacketBase gets a pink
        /// backdrop and "---" in those two labels. All other values come from ControlByte.
        /// </summary>
        public void Init(IPacketBase packet)
        {
            if (packet == null)
            {
                // Only texts and the control's backdrop are reset; each value label keeps the
                // BackColor the last packet gave it.
                BackColor = Color.White;
                lblACLVL.Text = "";
                lblDIR.Text = "";
                lblEnc.Text = "";
                lblID.Text = "";
                lblRAD.Text = "";
                lblSerial.Text = "";
                lblSESO.Text = "";
                return;
            }
            if (packet is IPacket)
            {
                BackColor = Color.White;
                lblID.Text = (packet as IPacket).SESID.ToString();
                // A session the recorder (the device) began is shown as such, any other as the central system's.
                lblSESO.Text = (packet as IPacket).SESO == SESO.DeviceOrEvent ? Properties.Resources.Rejestrator : Properties.Resources.SystemCentralny;
                // For example, SESO DeviceOrEvent shows the recorder text on yellow, and any other
                // value shows the central system text on LightSteelBlue.
                lblSESO.BackColor = (packet as IPacket).SESO == SESO.DeviceOrEvent ? Color.Yellow : Color.LightSteelBlue;
            }
            else
            {
                BackColor = Color.LightPink;
                lblID.Text = "---";
                lblSESO.Text = "---";
                lblID.BackColor = Color.LightGray;
                lblSESO.BackColor = Color.LightGray;
            }
            // Each flag pairs text with color: set gives Lime and clear gives LightGray.
            lblACLVL.Text = packet.ControlByte.ACC ? Properties.Resources.Aktywna : Properties.Resources.Nieaktywna;
            lblACLVL.BackColor = packet.ControlByte.ACC ? Color.Lime : Color.LightGray;
            // Any DIR other than ToDevice is shown as coming from the recorder.
            lblDIR.Text = packet.ControlByte.DIR == PacketDir.ToDevice ? Properties.Resources.DoRejestratora : Properties.Resources.ZRejestratora;
            lblDIR.BackColor = packet.ControlByte.DIR == PacketDir.ToDevice ? Color.Orange : Color.Aqua;
            lblEnc.Text = packet.ControlByte.ENC ? Properties.Resources.Włączone : Properties.Resources.Wyłączone;
            lblEnc.BackColor = packet.ControlByte.ENC ? Color.Lime : Color.LightGray;
            lblRAD.Text = packet.ControlByte.RAD ? Properties.Resources.Ustawiony : Properties.Resources.Brak;
            lblRAD.BackColor = packet.ControlByte.RAD ? Color.Lime : Color.LightGray;
            // SerialNumber is read only when the SN flag is set; otherwise the label shows the
            // Brak resource text.
            lblSerial.Text = packet.ControlByte.SN ? packet.SerialNumber.SerialNumber.ToString() : Properties.Resources.Brak;
            lblSerial.BackColor = packet.ControlByte.SN ? Color.Lime : Color.LightGray;
        }
    }
}
