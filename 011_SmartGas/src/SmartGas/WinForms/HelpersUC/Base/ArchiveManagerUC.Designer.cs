namespace SmartGas.WinForms.HelpersUC.Base
{
    partial class ArchiveManagerUC
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveManagerUC));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageDaily = new System.Windows.Forms.TabPage();
            this.dailyArchive = new SmartGas.WinForms.Client.CArchiveUC();
            this.tabPageMonthly = new System.Windows.Forms.TabPage();
            this.monthlyArchive = new SmartGas.WinForms.Client.CArchiveUC();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPageDaily.SuspendLayout();
            this.tabPageMonthly.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageDaily);
            this.tabControl1.Controls.Add(this.tabPageMonthly);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1192, 697);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPageDaily
            // 
            this.tabPageDaily.Controls.Add(this.dailyArchive);
            this.tabPageDaily.ImageKey = "dayicon.png";
            this.tabPageDaily.Location = new System.Drawing.Point(4, 31);
            this.tabPageDaily.Name = "tabPageDaily";
            this.tabPageDaily.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDaily.Size = new System.Drawing.Size(1184, 662);
            this.tabPageDaily.TabIndex = 0;
            this.tabPageDaily.Text = "Dobowe";
            this.tabPageDaily.UseVisualStyleBackColor = true;
            // 
            // dailyArchive
            // 
            this.dailyArchive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dailyArchive.Location = new System.Drawing.Point(3, 3);
            this.dailyArchive.Name = "dailyArchive";
            this.dailyArchive.Size = new System.Drawing.Size(1178, 656);
            this.dailyArchive.TabIndex = 0;
            // 
            // tabPageMonthly
            // 
            this.tabPageMonthly.Controls.Add(this.monthlyArchive);
            this.tabPageMonthly.ImageKey = "monthicon.png";
            this.tabPageMonthly.Location = new System.Drawing.Point(4, 31);
            this.tabPageMonthly.Name = "tabPageMonthly";
            this.tabPageMonthly.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMonthly.Size = new System.Drawing.Size(1184, 662);
            this.tabPageMonthly.TabIndex = 1;
            this.tabPageMonthly.Text = "Miesięczne";
            this.tabPageMonthly.UseVisualStyleBackColor = true;
            // 
            // monthlyArchive
            // 
            this.monthlyArchive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monthlyArchive.Location = new System.Drawing.Point(3, 3);
            this.monthlyArchive.Name = "monthlyArchive";
            this.monthlyArchive.Size = new System.Drawing.Size(1178, 656);
            this.monthlyArchive.TabIndex = 1;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "dayicon.png");
            this.imageList1.Images.SetKeyName(1, "monthicon.png");
            // 
            // ArchiveManagerUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "ArchiveManagerUC";
            this.Size = new System.Drawing.Size(1192, 697);
            this.tabControl1.ResumeLayout(false);
            this.tabPageDaily.ResumeLayout(false);
            this.tabPageMonthly.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SmartGas.WinForms.Client.CArchiveUC dailyArchive;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageDaily;
        private System.Windows.Forms.TabPage tabPageMonthly;
        private SmartGas.WinForms.Client.CArchiveUC monthlyArchive;
        private System.Windows.Forms.ImageList imageList1;
    }
}
