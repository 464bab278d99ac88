using System;
using System.Threading;
using System.Windows.Forms;
using SmartGas.WinForms.Helpers;
using SmartGas.WinForms.MainModules.Configuration.Counters;
using SmartGas.WinForms.MainModules.Configuration.Modem;
using SmartGas.WinForms.MainModules.Configuration.Security;
using SmartGas.WinForms.MainModules.Configuration.Time;
using SmartGas.WinForms.Properties;

namespace SmartGas.WinForms.MainModules.Configuration
{
    /// <summary>
    /// The configuration screens (modem, FTP and gas meter, status, diagnostics, security, time zone)
    /// on one page, with reading the device's configuration and writing what was changed
    /// (ConfigurationVM). The status and diagnostics objects are read and written by their labels.
    /// </summary>
    [SmartGasMainModule(typeof(Resources), "Konfiguracja1", null, false, "Konfiguracja1", "ModułKonfiguracjiUrządzenia", 10, false, "", ImageKey = "ID_11")]
    public class ConfigurationUC : UserControl
    {
        private SmartGasBase sg;
        private ConfigurationVM vm;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbGet;
        private ToolStripButton tsbSend;
        private ToolStripLabel tslInfo;
        private TabControl tabControl1;

        public ConfigurationUC()
        {
            InitializeComponent();
        }

        public void Init(SmartGasBase sgbase, ConfigurationVM configuration)
        {
            sg = sgbase;
            vm = configuration;
            var modem = new ModemUC();
            modem.Init(sg);
            var ftp = new FTPUC();
            ftp.Init(sg);
            var security = new SecurityUC();
            security.Init(sg);
            var status = new StatusUC();
            status.Init(sg);
            var diagnostics = new DiagnisticsUC();
            diagnostics.Init(sg);
            var timeZone = new TimeZoneUC();
            timeZone.Init(sg.ObjSet.ClockObjGroup, sg);
            AddPage("Modem", modem);
            AddPage(Resources.Gazomierz, ftp);
            AddPage(sg.ObjSet.StatusObjGroup.Name, status);
            AddPage(sg.ObjSet.DiagnosticsObjGroup.Name, diagnostics);
            AddPage(Resources.Szyfrowanie, security);
            AddPage(Resources.StrefaCzasowa, timeZone);
        }

        void AddPage(string text, Control page)
        {
            var tp = new TabPage(text) { AutoScroll = true };
            page.Dock = DockStyle.Fill;
            tp.Controls.Add(page);
            tabControl1.TabPages.Add(tp);
        }

        void Run(Action job)
        {
            tsbGet.Enabled = tsbSend.Enabled = false;
            sg.StopEvent.Reset();
            ThreadPool.QueueUserWorkItem(w =>
            {
                string info;
                try
                {
                    job();
                    info = "";
                }
                catch (Exception ex)
                {
                    info = Resources.WystąpiłBłądSprawdźPołączenieZUrządzeniem + " " + ex.Message;
                }
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        tslInfo.Text = info;
                        tsbGet.Enabled = tsbSend.Enabled = true;
                    }));
            });
        }

        private void tsbGet_Click(object sender, EventArgs e)
        {
            Run(() => vm.Get());
        }

        private void tsbSend_Click(object sender, EventArgs e)
        {
            Run(vm.Send);
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbGet = new System.Windows.Forms.ToolStripButton();
            this.tsbSend = new System.Windows.Forms.ToolStripButton();
            this.tslInfo = new System.Windows.Forms.ToolStripLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbGet, this.tsbSend, this.tslInfo });
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbGet
            // 
            this.tsbGet.Name = "tsbGet";
            this.tsbGet.Text = "Pobierz";
            this.tsbGet.Click += new System.EventHandler(this.tsbGet_Click);
            // 
            // tsbSend
            // 
            this.tsbSend.Name = "tsbSend";
            this.tsbSend.Text = "Wyślij";
            this.tsbSend.Click += new System.EventHandler(this.tsbSend_Click);
            // 
            // tslInfo
            // 
            this.tslInfo.Name = "tslInfo";
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // ConfigurationUC
            // 
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ConfigurationUC";
            this.Size = new System.Drawing.Size(900, 500);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
