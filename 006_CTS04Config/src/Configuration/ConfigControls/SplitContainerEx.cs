using System.Windows.Forms;

namespace CTS04Config.Configuration.ConfigControls
{
    /// <summary>
    /// SplitContainer z podwójnym buforowaniem paneli (bez migotania przy przebudowie szczegółów)
    /// </summary>
    public class SplitContainerEx : SplitContainer
    {
        public SplitContainerEx()
        {
            DoubleBuffered = true;
        }
    }

    /// <summary>
    /// TableLayoutPanel z podwójnym buforowaniem
    /// </summary>
    public class TableLayoutNoFlick : TableLayoutPanel
    {
        public TableLayoutNoFlick()
        {
            DoubleBuffered = true;
        }
    }

    /// <summary>
    /// TabControl z podwójnym buforowaniem (zakładki rysowane przez właściciela)
    /// </summary>
    public class TabControlEx : TabControl
    {
        public TabControlEx()
        {
            DoubleBuffered = true;
        }
    }
}
