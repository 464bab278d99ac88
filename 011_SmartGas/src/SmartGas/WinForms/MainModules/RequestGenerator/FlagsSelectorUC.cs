using System;
using System.Linq;
using System.Windows.Forms;
using SmartGas.Objects;

namespace SmartGas.WinForms.MainModules.RequestGenerator
{
    /// <summary>
    /// The bits of a flags object as a list of checkboxes, one a flag of the enum. It follows the
    /// object's value; unless read only, checking a flag sets that bit in the object's value.
    /// </summary>
    public class FlagsSelectorUC : UserControl
    {
        private Obj obj;
        private Type flags;
        private bool readOnly;
        private bool showing;
        private GroupBox groupBox1;
        private CheckedListBox clbFlags;

        public FlagsSelectorUC()
        {
            InitializeComponent();
        }

        public void Init<T>(Obj o, bool readOnlyFlags, string title = null, T[] hidden = null) where T : struct
        {
            Init(o, typeof(T), readOnlyFlags, title, hidden == null ? new object[0] : hidden.Cast<object>().ToArray());
        }

        /// <summary>
        /// The flags are those of the object's value type.
        /// </summary>
        public void Init(Obj o, bool readOnlyFlags)
        {
            Init(o, o.GetType().GetProperty("Value").PropertyType, readOnlyFlags, null, new object[0]);
        }

        void Init(Obj o, Type enumType, bool readOnlyFlags, string title, object[] hidden)
        {
            if (obj != null)
                obj.PropertyChanged -= Obj_PropertyChanged;
            obj = o;
            flags = enumType;
            readOnly = readOnlyFlags;
            groupBox1.Text = title ?? o.Name;
            clbFlags.Items.Clear();
            foreach (var f in Enum.GetValues(flags).Cast<object>().Where(f => Convert.ToUInt64(f) != 0 && !hidden.Contains(f)))
                clbFlags.Items.Add(f);
            obj.PropertyChanged += Obj_PropertyChanged;
            ShowValue();
        }

        ulong Bits
        {
            get { return Convert.ToUInt64(obj.GetType().GetProperty("Value").GetValue(obj)); }
            set
            {
                var p = obj.GetType().GetProperty("Value");
                p.SetValue(obj, p.PropertyType.IsEnum ? Enum.ToObject(p.PropertyType, value) : Convert.ChangeType(value, p.PropertyType));
            }
        }

        private void Obj_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "Value")
                return;
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(ShowValue));
            }
            else
                ShowValue();
        }

        private void ShowValue()
        {
            showing = true;
            var bits = Bits;
            for (int i = 0; i < clbFlags.Items.Count; i++)
            {
                var f = Convert.ToUInt64(clbFlags.Items[i]);
                clbFlags.SetItemChecked(i, (bits & f) == f);
            }
            showing = false;
        }

        private void clbFlags_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (showing)
                return;
            if (readOnly)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
            var f = Convert.ToUInt64(clbFlags.Items[e.Index]);
            Bits = e.NewValue == CheckState.Checked ? Bits | f : Bits & ~f;
        }

        protected override void Dispose(bool disposing)
        {
            if (obj != null)
                obj.PropertyChanged -= Obj_PropertyChanged;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.clbFlags = new System.Windows.Forms.CheckedListBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.clbFlags);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            // 
            // clbFlags
            // 
            this.clbFlags.CheckOnClick = true;
            this.clbFlags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbFlags.Name = "clbFlags";
            this.clbFlags.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbFlags_ItemCheck);
            // 
            // FlagsSelectorUC
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "FlagsSelectorUC";
            this.Size = new System.Drawing.Size(250, 200);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
