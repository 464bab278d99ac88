using System;
using System.Windows.Forms;
using SmartGas;
using SmartGasSender;

namespace SmartGasMaster
{
    /// <summary>
    /// The program's window: hosts the main panel (Form1) on one SmartGasBase and closes when the
    /// session is terminated.
    /// </summary>
    public class MainForm : Form
    {
        readonly SmartGasBase sg;

        public MainForm()
        {
            sg = new SmartGasBase();
            sg.ServiceMode = IOC.Settings.ServiceMode;
            Text = "SmartGas Master";
            Width = 1330;
            Height = 760;
            var panel = new Form1(sg);
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            sg.Terminated += (s, e) => BeginInvoke(new MethodInvoker(Close));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            sg.Disconnect();
            base.OnFormClosed(e);
        }
    }
}
