using System;
using System.Threading;
using System.Windows.Forms;

namespace SmartGas.WinForms.Helpers.Controls
{
    /// <summary>
    /// Shown while the connection is busy; its button sets StopEvent to stop the running operation.
    /// </summary>
    public class BusyControlUC : UserControl
    {
        private Button btnStop;

        public BusyControlUC()
        {
            InitializeComponent();
            btnStop.Image = Properties.Resources._1371660517_button_cancel;
        }

        public ManualResetEvent StopEvent { get; set; }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (StopEvent != null)
                StopEvent.Set();
        }

        private void InitializeComponent()
        {
            this.btnStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnStop
            // 
            this.btnStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStop.Name = "btnStop";
            this.btnStop.Text = "Stop";
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // BusyControlUC
            // 
            this.Controls.Add(this.btnStop);
            this.Name = "BusyControlUC";
            this.Size = new System.Drawing.Size(46, 38);
            this.ResumeLayout(false);
        }
    }
}
