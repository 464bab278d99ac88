using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace CTS04Config
{
    /// <summary>
    /// Busy panel: device image, animation, title and progress bar; with a stop event it has a
    /// STOP button that sets it.
    /// </summary>
    public partial class BusyCtrlv1 : UserControl
    {
        private readonly EventWaitHandle stopEvent;

        public BusyCtrlv1(Image image, Image loader, EventWaitHandle stopEv, string title, ProgressBarStyle style)
        {
            InitializeComponent();
            stopEvent = stopEv;
            pictureBox1.Image = image;
            pictureBox2.Image = loader;
            progressBar1.Style = style;
            TitleText = title;
            btnStop.Visible = stopEv != null;
        }

        public Image Image
        {
            get { return pictureBox1.Image; }
            set { pictureBox1.Image = value; }
        }

        public string TitleText
        {
            get { return lblTitle.Text; }
            set { Invoke(() => lblTitle.Text = value); }
        }

        public int Progress
        {
            get { return progressBar1.Value; }
            set { Invoke(() => progressBar1.Value = value < 0 ? 0 : value > 100 ? 100 : value); }
        }

        private void Invoke(MethodInvoker m)
        {
            if (InvokeRequired) base.Invoke(m); else m();
        }

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            stopEvent.Set();
        }
    }
}
