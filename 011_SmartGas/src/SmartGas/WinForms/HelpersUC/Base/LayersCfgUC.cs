using System.Windows.Forms;

namespace SmartGas.WinForms.HelpersUC.Base
{
    /// <summary>
    /// The protocol layer settings of the session: the packet layer (PacketFact), the datagram layer
    /// (FactoryDtg) and the acknowledgement timeouts and retries. Changes apply at once.
    /// </summary>
    public class LayersCfgUC : UserControl
    {
        private TabControl tabControl1;
        private TabPage tpPacket;
        private TabPage tpDatagram;
        private TabPage tpAck;
        private PropertyGrid pgPacket;
        private PropertyGrid pgDatagram;
        private PropertyGrid pgAck;

        public LayersCfgUC(SmartGasBase sg)
        {
            InitializeComponent();
            pgPacket.SelectedObject = sg.PacketFact;
            pgDatagram.SelectedObject = sg.FactoryDtg;
            pgAck.SelectedObjects = new object[] { sg.TimeoutRetriesCfg };
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpPacket = new System.Windows.Forms.TabPage();
            this.tpDatagram = new System.Windows.Forms.TabPage();
            this.tpAck = new System.Windows.Forms.TabPage();
            this.pgPacket = new System.Windows.Forms.PropertyGrid();
            this.pgDatagram = new System.Windows.Forms.PropertyGrid();
            this.pgAck = new System.Windows.Forms.PropertyGrid();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpPacket);
            this.tabControl1.Controls.Add(this.tpDatagram);
            this.tabControl1.Controls.Add(this.tpAck);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // tpPacket
            // 
            this.tpPacket.Controls.Add(this.pgPacket);
            this.tpPacket.Name = "tpPacket";
            this.tpPacket.Text = "Warstwa pakietów";
            // 
            // tpDatagram
            // 
            this.tpDatagram.Controls.Add(this.pgDatagram);
            this.tpDatagram.Name = "tpDatagram";
            this.tpDatagram.Text = "Warstwa datagramów";
            // 
            // tpAck
            // 
            this.tpAck.Controls.Add(this.pgAck);
            this.tpAck.Name = "tpAck";
            this.tpAck.Text = "Potwierdzenia";
            // 
            // pgPacket
            // 
            this.pgPacket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgPacket.Name = "pgPacket";
            // 
            // pgDatagram
            // 
            this.pgDatagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgDatagram.Name = "pgDatagram";
            // 
            // pgAck
            // 
            this.pgAck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgAck.Name = "pgAck";
            // 
            // LayersCfgUC
            // 
            this.Controls.Add(this.tabControl1);
            this.Name = "LayersCfgUC";
            this.Size = new System.Drawing.Size(380, 360);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
