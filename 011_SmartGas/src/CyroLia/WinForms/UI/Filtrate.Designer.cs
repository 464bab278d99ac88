namespace SmartGas.WinForms.UI
{
    partial class Filtrate
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (tm1 != null)
            {
                tm1.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSearch = new EvmeLix.UI.CueTextBox();
            this.objRequirementUC1 = new CyroLia.WinForms.HelpersUC.ObjRequirementUC();
            this.groupObjectList1 = new CyroLia.WinForms.HelpersUC.GroupObjectList();
            this.lblNUM = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.Cue = "Wyszukaj po ID lub Nazwie";
            this.txtSearch.HasPassword = false;
            this.txtSearch.Location = new System.Drawing.Point(3, 72);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(685, 20);
            this.txtSearch.TabIndex = 3;
            this.txtSearch.TextChanged += new System.EventHandler(this.Tm1_Tick);
            // 
            // objRequirementUC1
            // 
            this.objRequirementUC1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.objRequirementUC1.Location = new System.Drawing.Point(0, 2);
            this.objRequirementUC1.Margin = new System.Windows.Forms.Padding(2);
            this.objRequirementUC1.Name = "objRequirementUC1";
            this.objRequirementUC1.Size = new System.Drawing.Size(199, 65);
            this.objRequirementUC1.TabIndex = 10;
            // 
            // groupObjectList1
            // 
            this.groupObjectList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupObjectList1.Location = new System.Drawing.Point(203, 2);
            this.groupObjectList1.Margin = new System.Windows.Forms.Padding(2);
            this.groupObjectList1.Name = "groupObjectList1";
            this.groupObjectList1.Size = new System.Drawing.Size(527, 65);
            this.groupObjectList1.TabIndex = 11;
            // 
            // lblNUM
            // 
            this.lblNUM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNUM.Location = new System.Drawing.Point(694, 75);
            this.lblNUM.Name = "lblNUM";
            this.lblNUM.Size = new System.Drawing.Size(36, 17);
            this.lblNUM.TabIndex = 12;
            this.lblNUM.Text = "0";
            // 
            // Filtrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNUM);
            this.Controls.Add(this.groupObjectList1);
            this.Controls.Add(this.objRequirementUC1);
            this.Controls.Add(this.txtSearch);
            this.MinimumSize = new System.Drawing.Size(350, 100);
            this.Name = "Filtrate";
            this.Size = new System.Drawing.Size(733, 100);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private EvmeLix.UI.CueTextBox txtSearch;
        private CyroLia.WinForms.HelpersUC.ObjRequirementUC objRequirementUC1;
        private CyroLia.WinForms.HelpersUC.GroupObjectList groupObjectList1;
        private System.Windows.Forms.Label lblNUM;
    }
}
