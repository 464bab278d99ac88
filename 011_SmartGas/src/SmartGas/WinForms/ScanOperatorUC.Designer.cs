namespace SmartGas.WinForms
{
    partial class ScanOperatorUC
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
            this.dtgCells = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.txtGsmOperator = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnShowOnMap = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dtgCells)).BeginInit();
            this.SuspendLayout();
            // 
            // dtgCells
            // 
            this.dtgCells.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtgCells.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtgCells.Location = new System.Drawing.Point(107, 2);
            this.dtgCells.Name = "dtgCells";
            this.dtgCells.Size = new System.Drawing.Size(246, 136);
            this.dtgCells.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Status";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(6, 58);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(95, 20);
            this.txtStatus.TabIndex = 2;
            // 
            // txtGsmOperator
            // 
            this.txtGsmOperator.Location = new System.Drawing.Point(6, 16);
            this.txtGsmOperator.Name = "txtGsmOperator";
            this.txtGsmOperator.ReadOnly = true;
            this.txtGsmOperator.Size = new System.Drawing.Size(95, 20);
            this.txtGsmOperator.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Operator GSM";
            // 
            // btnShowOnMap
            // 
            this.btnShowOnMap.Location = new System.Drawing.Point(6, 94);
            this.btnShowOnMap.Name = "btnShowOnMap";
            this.btnShowOnMap.Size = new System.Drawing.Size(95, 39);
            this.btnShowOnMap.TabIndex = 6;
            this.btnShowOnMap.Text = "Pokaż na mapie";
            this.btnShowOnMap.UseVisualStyleBackColor = true;
            this.btnShowOnMap.Click += new System.EventHandler(this.btnShowOnMap_Click);
            // 
            // ScanOperatorUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnShowOnMap);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtGsmOperator);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtgCells);
            this.Name = "ScanOperatorUC";
            this.Size = new System.Drawing.Size(356, 138);
            ((System.ComponentModel.ISupportInitialize)(this.dtgCells)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dtgCells;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.TextBox txtGsmOperator;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnShowOnMap;
    }
}
