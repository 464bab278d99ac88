using System.Linq;
using System.Windows.Forms;
using SmartGas;

namespace SmartGasMaster
{
    /// <summary>
    /// One table option with its editor, offered by TableSelections under its name.
    /// </summary>
    public class TabOptionWrapper
    {
        public TabOptionWrapper(string name, TabOptionUC selection)
        {
            Name = name;
            Selection = selection;
        }

        public string Name { get; private set; }
        /// <summary>The editor of the option.</summary>
        public TabOptionUC Selection { get; private set; }
        public TableOption Option { get { return Selection.Option; } }
    }

    /// <summary>
    /// A group of table options of which at most one is chosen ("brak" chooses none); the chosen
    /// option's editor is shown below the choice.
    /// </summary>
    public class TableSelections : GroupBox
    {
        private readonly RadioButton rbNone;
        private readonly RadioButton[] radios;
        private readonly Panel editorPanel;

        public TabOptionWrapper[] Wrappers { get; private set; }

        public TableSelections(string name, params TabOptionWrapper[] wrappers)
        {
            Text = name;
            Wrappers = wrappers;
            var flow = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            editorPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(editorPanel);
            Controls.Add(flow);
            rbNone = new RadioButton { Text = "brak", AutoSize = true, Checked = true };
            rbNone.CheckedChanged += Radio_CheckedChanged;
            flow.Controls.Add(rbNone);
            radios = wrappers.Select(w => new RadioButton { Text = w.Name, Name = "rb" + w.Name, AutoSize = true, Tag = w }).ToArray();
            foreach (var rb in radios)
            {
                rb.CheckedChanged += Radio_CheckedChanged;
                flow.Controls.Add(rb);
            }
        }

        private void Radio_CheckedChanged(object sender, System.EventArgs e)
        {
            var rb = sender as RadioButton;
            if (!rb.Checked)
                return;
            editorPanel.Controls.Clear();
            var wrapper = rb.Tag as TabOptionWrapper;
            if (wrapper != null)
            {
                wrapper.Selection.Dock = DockStyle.Fill;
                editorPanel.Controls.Add(wrapper.Selection);
            }
        }

        /// <summary>
        /// The chosen option, or null when none is chosen. Setting an option that no wrapper holds
        /// chooses none.
        /// </summary>
        public TableOption Selection
        {
            get
            {
                var rb = radios.FirstOrDefault(w => w.Checked);
                return rb == null ? null : ((TabOptionWrapper)rb.Tag).Option;
            }
            set
            {
                var rb = radios.FirstOrDefault(w => ((TabOptionWrapper)w.Tag).Option == value);
                (rb ?? rbNone).Checked = true;
            }
        }
    }
}
