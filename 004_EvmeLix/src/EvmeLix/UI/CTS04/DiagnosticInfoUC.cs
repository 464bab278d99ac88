using System.Windows.Forms;
using EvmeLix.GazModem;

namespace EvmeLix.UI.CTS04
{
    /// <summary>
    /// Lists every value of the CTS04 diagnostic table by name.
    /// </summary>
    public partial class DiagnosticInfoUC : UserControl
    {
        public DiagnosticInfoUC()
        {
            InitializeComponent();
        }

        public void UpdateInfo(CTS04Diangostic diagnostic)
        {
            lvValues.BeginUpdate();
            lvValues.Items.Clear();
            foreach (var p in typeof(CTS04Diangostic).GetProperties())
                lvValues.Items.Add(new ListViewItem(new[] { p.Name, string.Format("{0}", p.GetValue(diagnostic, null)) }));
            lvValues.EndUpdate();
        }
    }
}
