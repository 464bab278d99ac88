using System.Windows.Forms;
using SmartGas.WinForms.Helpers;
using SmartGas.WinForms.Properties;

namespace SmartGas.WinForms.MainModules.Configuration.Schedules
{
    /// <summary>
    /// The schedules module of the 2023 format (Schedules2023VM, Schedules2023UC).
    /// </summary>
    [SmartGasMainModule(typeof(Resources), "Konfiguracja1", null, false, "Harmonogramy2023", "ModułHarmonogramówUrządzenia", 30, false, "", ImageKey = "ID_14")]
    public class Schedules2023PageUC : SchedulesPageBase
    {
        private Schedules2023VM vm;
        private Schedules2023UC schedulesUC1;

        public void Init(SmartGasBase sgbase, Schedules2023VM schedules)
        {
            sg = sgbase;
            vm = schedules;
            schedulesUC1 = new Schedules2023UC { Dock = DockStyle.Fill };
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
