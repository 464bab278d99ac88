using System;
using System.Threading;
using System.Windows.Forms;
using SmartGas.WinForms.Helpers;
using SmartGas.WinForms.Properties;

namespace SmartGas.WinForms.MainModules.Configuration.Schedules
{
    /// <summary>
    /// A schedules page: a toolbar that reads the device's schedules and writes them back, on a
    /// worker thread, with the error shown beside it.
    /// </summary>
    public abstract class SchedulesPageBase : UserControl
    {
        protected SmartGasBase sg;
        protected ToolStrip toolStrip1;
        protected ToolStripButton tsbGet;
        protected ToolStripButton tsbSend;
        protected ToolStripLabel tslInfo;

        protected SchedulesPageBase()
        {
            InitializeComponent();
        }

        protected abstract void Get();

        protected abstract void Send();

        protected void Run(Action job)
        {
            tsbGet.Enabled = tsbSend.Enabled = false;
            sg.StopEvent.Reset();
            ThreadPool.QueueUserWorkItem(w =>
            {
                string info = "";
                try
                {
                    job();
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

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbGet = new System.Windows.Forms.ToolStripButton();
            this.tsbSend = new System.Windows.Forms.ToolStripButton();
            this.tslInfo = new System.Windows.Forms.ToolStripLabel();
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
            this.tsbGet.Click += (s, e) => Run(Get);
            // 
            // tsbSend
            // 
            this.tsbSend.Name = "tsbSend";
            this.tsbSend.Text = "Wyślij";
            this.tsbSend.Click += (s, e) => Run(Send);
            // 
            // tslInfo
            // 
            this.tslInfo.Name = "tslInfo";
            // 
            // SchedulesPageBase
            // 
            this.Controls.Add(this.toolStrip1);
            this.Name = "SchedulesPageBase";
            this.Size = new System.Drawing.Size(900, 500);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// The schedules module: reads the device's schedules (SchedulesVM), shows them in SchedulesUC
    /// and writes them back.
    /// </summary>
    [SmartGasMainModule(typeof(Resources), "Konfiguracja1", null, false, "Harmonogramy", "ModułHarmonogramówUrządzenia", 20, false, "", ImageKey = "ID_14")]
    public class SchedulesPageUC : SchedulesPageBase
    {
        private SchedulesVM vm;
        private SchedulesUC schedulesUC1;

        public void Init(SmartGasBase sgbase, SchedulesVM schedules)
        {
            sg = sgbase;
            vm = schedules;
            schedulesUC1 = new SchedulesUC { Dock = DockStyle.Fill };
            Controls.Add(schedulesUC1);
            schedulesUC1.BringToFront();
            schedulesUC1.Initialize(vm.Schedules);
        }

        protected override void Get()
        {
            vm.Get();
            BeginInvoke(new MethodInvoker(() => { schedulesUC1.SaveSelectedIdx(); schedulesUC1.Initialize(vm.Schedules); }));
        }

        protected override void Send()
        {
            Invoke(new MethodInvoker(schedulesUC1.PrepareToSend));
            vm.Send();
        }
    }
}
