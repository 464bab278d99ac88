using System.ComponentModel;
using System.Windows.Forms;

namespace SmartGas.WinForms.MainModules.DebugInfo
{
    /// <summary>
    /// Service-mode line under the page: the packet layer state of the session (serial number,
    /// IV, session id, encryption, access level, ack timeout).
    /// </summary>
    public class DebugInfoUC : UserControl
    {
        private SmartGasBase sg;
        private Label lblInfo;

        public DebugInfoUC()
        {
            InitializeComponent();
        }

        public void Init(SmartGasBase sgbase, bool serviceMode)
        {
            sg = sgbase;
            Visible = serviceMode;
            sg.PropertyChanged += Changed;
            sg.PacketFact.PropertyChanged += Changed;
            ShowInfo();
        }

        private void Changed(object sender, PropertyChangedEventArgs e)
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(ShowInfo));
        }

        private void ShowInfo()
        {
            var p = sg.PacketFact;
            lblInfo.Text = string.Format("Połączono: {0}  Nr: {1}  IV: {2}  SESID: {3}  Szyfrowanie: {4}  Poziom dostępu: {5}  Timeout: {6} ms  {7}",
                sg.IsConnected, p.Serial, p.IV, p.Sesid, p.EncryptionON, p.AccessLevelON ? p.AccessLevel.ToString() : "-",
                sg.TimeoutRetriesCfg.AckTimeout.TotalMilliseconds, sg.ActiveConnection != null ? sg.ActiveConnection.Info : "");
        }

        protected override void Dispose(bool disposing)
        {
            if (sg != null)
            {
                sg.PropertyChanged -= Changed;
                sg.PacketFact.PropertyChanged -= Changed;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(3, 3);
            this.lblInfo.Name = "lblInfo";
            // 
            // DebugInfoUC
            // 
            this.AutoSize = true;
            this.Controls.Add(this.lblInfo);
            this.Name = "DebugInfoUC";
            this.Size = new System.Drawing.Size(600, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
