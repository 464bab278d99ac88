using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SmartGas.Objects;

namespace CyroLia.WinForms.HelpersUC
{
    /// <summary>
    /// Lista grup obiektów do zaznaczenia; FilteredObjects to obiekty zaznaczonych grup.
    /// </summary>
    public partial class GroupObjectList : UserControl, INotifyPropertyChanged
    {
        private bool checking;

        public event PropertyChangedEventHandler PropertyChanged;

        public GroupObjectList()
        {
            InitializeComponent();
            FilteredObjects = new Obj[0];
        }

        public Obj[] FilteredObjects { get; private set; }

        public void AddObjectsToList(StdObjListGroup[] groups)
        {
            foreach (var grp in groups)
                checkedListBox1.Items.Add(new GroupItem(grp));
            Refilter();
        }

        public void CheckAll(bool check)
        {
            checking = true;
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
                checkedListBox1.SetItemChecked(i, check);
            checking = false;
            Refilter();
        }

        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (checking)
                return;
            // ItemCheck comes before the check state changes.
            BeginInvoke((MethodInvoker)Refilter);
        }

        private void Refilter()
        {
            FilteredObjects = checkedListBox1.CheckedItems.Cast<GroupItem>().SelectMany(w => w.Group.GetAll()).Distinct().ToArray();
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("FilteredObjects"));
        }

        private class GroupItem
        {
            public GroupItem(StdObjListGroup group) { Group = group; }
            public StdObjListGroup Group { get; private set; }
            public override string ToString() { return Group.Name ?? Group.GetType().Name; }
        }

        private System.ComponentModel.IContainer components = null;
        private CheckedListBox checkedListBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.MultiColumn = true;
            this.checkedListBox1.ColumnWidth = 170;
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            // 
            // GroupObjectList
            // 
            this.Controls.Add(this.checkedListBox1);
            this.Name = "GroupObjectList";
            this.Size = new System.Drawing.Size(527, 65);
            this.ResumeLayout(false);
        }
    }
}
