using System.ComponentModel;
using System.Windows.Forms;
using SmartGas.Objects;

namespace SmartGas.WinForms.MainModules.Configuration.Tamper
{
    /// <summary>
    /// One kind of tampering: how many times, for how long, the energy and volume counted meanwhile,
    /// and when it last happened (with its time zone offset), each with its object label.
    /// </summary>
    public class TamperUC : UserControl
    {
        private GroupBox groupBox1;
        private TableLayoutPanel table;

        public TamperUC()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        public override string Text
        {
            get { return groupBox1.Text; }
            set { groupBox1.Text = value; }
        }

        public void Init(Obj count, Obj duration, Obj energy, Obj time, Obj volume, Obj timeZoneOffset, SmartGasBase sg, bool readOnly)
        {
            table.Controls.Clear();
            foreach (var o in new[] { count, duration, energy, volume, time, timeZoneOffset })
            {
                var lbl = new SmartElementLabel { AutoSize = true, Anchor = AnchorStyles.Left };
                lbl.Init(o, sg, readOnly, true);
                var txt = new TextBox { ReadOnly = true, Width = 140 };
                table.Controls.Add(lbl);
                table.Controls.Add(txt);
                // Bound once in the table: under Mono a box bound before it has a parent is never updated.
                txt.DataBindings.Add("Text", o, "Value", true, DataSourceUpdateMode.Never);
            }
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.table);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            // 
            // table
            // 
            this.table.ColumnCount = 2;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.AutoScroll = true;
            this.table.Name = "table";
            // 
            // TamperUC
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "TamperUC";
            this.Size = new System.Drawing.Size(320, 200);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
