using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using SmartGas.DatagramLayer.Datagrams;

namespace SmartGas.WinForms.DB
{
    /// <summary>
    /// Transfer statistics of the session: datagrams sent and received, packets, and the time since
    /// connecting. The sent count shows only while EnableSending is set.
    /// </summary>
    public class StatsUC : UserControl
    {
        private SmartGasBase sg;
        private string title = "";
        private bool showTime;
        private Label lblStats;
        private Timer timer1;
        private System.ComponentModel.IContainer components = null;

        public StatsUC()
        {
            InitializeComponent();
        }

        public bool EnableSending { get; set; }

        public void Init(SmartGasBase sgbase, string name, bool connectionTime)
        {
            sg = sgbase;
            title = name;
            showTime = connectionTime;
            sg.Datagrams.CollectionChanged += Datagrams_CollectionChanged;
            timer1.Start();
            ShowStats();
        }

        private void Datagrams_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(ShowStats));
        }

        private void ShowStats()
        {
            DatagramArgs[] dtgs;
            lock (sg.Datagrams)
            {
                dtgs = sg.Datagrams.ToArray();
            }
            var text = title;
            if (EnableSending)
                text += string.Format("Wysłane: {0}  ", dtgs.Count(d => d.Direction == Dir.Sent));
            text += string.Format("Odebrane: {0}  Pakiety: {1}", dtgs.Count(d => d.Direction == Dir.Received), sg.Packets.Count);
            if (showTime && sg.IsConnected && sg.ConnectionTime != default(DateTime))
                text += string.Format("  Czas: {0:hh\\:mm\\:ss}", DateTime.Now - sg.ConnectionTime);
            lblStats.Text = text;
        }

        protected override void Dispose(bool disposing)
        {
            if (sg != null)
                sg.Datagrams.CollectionChanged -= Datagrams_CollectionChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblStats = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblStats
            // 
            this.lblStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStats.Name = "lblStats";
            this.lblStats.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += (s, e) => ShowStats();
            // 
            // StatsUC
            // 
            this.Controls.Add(this.lblStats);
            this.Name = "StatsUC";
            this.Size = new System.Drawing.Size(384, 26);
            this.ResumeLayout(false);
        }
    }
}
