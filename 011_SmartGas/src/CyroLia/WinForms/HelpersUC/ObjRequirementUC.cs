using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SmartGas.Objects;

namespace CyroLia.WinForms.HelpersUC
{
    /// <summary>
    /// Wybór wymagań obiektów (ObjRequirement): jedno pole na flagę, z opisem flagi w podpowiedzi.
    /// </summary>
    public partial class ObjRequirementUC : UserControl, INotifyPropertyChanged
    {
        private readonly List<CheckBox> boxes = new List<CheckBox>();

        public event PropertyChangedEventHandler PropertyChanged;

        public ObjRequirementUC()
        {
            InitializeComponent();
            foreach (ObjRequirement req in Enum.GetValues(typeof(ObjRequirement)))
            {
                if (req == ObjRequirement.none)
                    continue;
                var chk = new CheckBox { Text = req.ToString(), Name = req.ToString(), Tag = req, AutoSize = true, Margin = new Padding(1) };
                var desc = (DescriptionAttribute)typeof(ObjRequirement).GetField(req.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
                if (desc != null)
                    toolTip1.SetToolTip(chk, desc.Description);
                chk.CheckedChanged += (s, e) => OnPropertyChanged("Requirement");
                boxes.Add(chk);
                flowLayoutPanel1.Controls.Add(chk);
            }
        }

        public ObjRequirement Requirement
        {
            get
            {
                ObjRequirement req = ObjRequirement.none;
                foreach (var chk in boxes.Where(w => w.Checked))
                    req |= (ObjRequirement)chk.Tag;
                return req;
            }
        }

        public void CheckAll(bool check)
        {
            foreach (var chk in boxes)
                chk.Checked = check;
        }

        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel flowLayoutPanel1;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.AutoScroll = true;
            // 
            // ObjRequirementUC
            // 
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ObjRequirementUC";
            this.Size = new System.Drawing.Size(199, 65);
            this.ResumeLayout(false);
        }
    }
}
