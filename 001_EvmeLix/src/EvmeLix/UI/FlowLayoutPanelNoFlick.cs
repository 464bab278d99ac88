using System.Windows.Forms;

namespace EvmeLix.UI
{
    /// <summary>
    /// FlowLayoutPanel rysowany z podwójnym buforowaniem, bez migotania przy przewijaniu i zmianach.
    /// </summary>
    public class FlowLayoutPanelNoFlick : FlowLayoutPanel
    {
        public FlowLayoutPanelNoFlick()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
