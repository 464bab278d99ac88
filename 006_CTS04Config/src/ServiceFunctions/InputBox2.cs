/*
 * A blank form carrying only its designer-set title and scaling mode.
 */
using System.Windows.Forms;

namespace CTS04Config.ServiceFunctions
{
    public partial class InputBox2 : Form
    {
        public InputBox2()
        {
            InitializeComponent();
        }
    }
}
