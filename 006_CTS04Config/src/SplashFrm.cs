using System.Windows.Forms;

namespace CTS04Config
{
    /// <summary>
    /// Start-up screen shown while the main window is created.
    /// </summary>
    public partial class SplashFrm : Form
    {
        public SplashFrm()
        {
            InitializeComponent();
            pictureBox1.Image = Properties.Resources.cts04;
            lblVersion.Text = "CTS04Config " + Application.ProductVersion;
        }
    }
}
