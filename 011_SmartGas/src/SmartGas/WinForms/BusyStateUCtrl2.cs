using System;
using System.Threading;
using System.Windows.Forms;

namespace SmartGas.WinForms
{
    /// <summary>
    /// The page shown while a long operation runs: its text, a running bar and a button that sets
    /// the stop event.
    /// </summary>
    public class BusyStateUCtrl2 : UserControl
    {
        private readonly ManualResetEvent stopEvent;
        private Label lblText;
        private ProgressBar progressBar1;
        private Button btnStop;

        public BusyStateUCtrl2(ManualResetEvent stop, string text)
        {
            stopEvent = stop;
            InitializeComponent();
            lblText.Text = text;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            stopEvent.Set();
        }

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(20, 20);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(400, 23);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 50);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(400, 20);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(20, 80);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(100, 25);
            this.btnStop.Text = "Przerwij";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // BusyStateUCtrl2
            // 
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnStop);
            this.Name = "BusyStateUCtrl2";
            this.Size = new System.Drawing.Size(440, 120);
            this.ResumeLayout(false);
        }
    }
}
