using System.Threading;
using System.Windows.Forms;

namespace CTS04Config
{
    /// <summary>
    /// Small busy panel: title, running bar and a STOP button that sets the stop event.
    /// </summary>
    public partial class BusyCtrlv2 : UserControl
    {
        private readonly ManualResetEvent stopEvent;

        public BusyCtrlv2(ManualResetEvent stopEv, string title)
        {
            InitializeComponent();
            stopEvent = stopEv;
            TitleText = title;
            btnStop.Visible = stopEv != null;
        }

        public string TitleText
        {
            get { return lblTitle.Text; }
            set
            {
                if (InvokeRequired) Invoke(new MethodInvoker(() => lblTitle.Text = value));
                else lblTitle.Text = value;
            }
        }

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            stopEvent.Set();
        }
    }
}
