namespace SmartGas.WinForms.UI
{
    partial class PermissionTableUC
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chckAll = new System.Windows.Forms.CheckBox();
            this.txtFilter = new EvmeLix.UI.CueTextBox();
            this.btnZero = new System.Windows.Forms.Button();
            this.txtDesc = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(-1, 31);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(532, 311);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // chckAll
            // 
            this.chckAll.AutoSize = true;
            this.chckAll.Location = new System.Drawing.Point(3, 8);
            this.chckAll.Name = "chckAll";
            this.chckAll.Size = new System.Drawing.Size(115, 17);
            this.chckAll.TabIndex = 3;
            this.chckAll.Text = "Zaznacz wszystkie";
            this.chckAll.UseVisualStyleBackColor = true;
            this.chckAll.CheckedChanged += new System.EventHandler(this.chckAll_CheckedChanged);
            // 
            // txtFilter
            // 
            this.txtFilter.Cue = "Szukaj po Id lub nazwie...";
            this.txtFilter.HasPassword = false;
            this.txtFilter.Location = new System.Drawing.Point(125, 7);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(179, 20);
            this.txtFilter.TabIndex = 4;
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(413, 5);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new System.Drawing.Size(118, 23);
            this.btnZero.TabIndex = 5;
            this.btnZero.Text = "Zeruj zaznaczone";
            this.btnZero.UseVisualStyleBackColor = true;
            this.btnZero.Click += new System.EventHandler(this.btnZero_Click);
            // 
            // txtDesc
            // 
            this.txtDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDesc.Location = new System.Drawing.Point(537, 31);
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDesc.Size = new System.Drawing.Size(347, 311);
            this.txtDesc.TabIndex = 6;
            // 
            // PermissionTableUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.btnZero);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.chckAll);
            this.Controls.Add(this.dataGridView1);
            this.Name = "PermissionTableUC";
            this.Size = new System.Drawing.Size(887, 342);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox chckAll;
        private EvmeLix.UI.CueTextBox txtFilter;
        private System.Windows.Forms.Button btnZero;
        private System.Windows.Forms.TextBox txtDesc;
    }
}
