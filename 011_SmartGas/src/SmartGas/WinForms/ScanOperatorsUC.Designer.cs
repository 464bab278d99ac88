namespace SmartGas.WinForms
{
    partial class ScanOperatorsUC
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
            this.btnShowAllOnMap = new System.Windows.Forms.Button();
            this.scanOperatorUC4 = new SmartGas.WinForms.ScanOperatorUC();
            this.scanOperatorUC3 = new SmartGas.WinForms.ScanOperatorUC();
            this.scanOperatorUC2 = new SmartGas.WinForms.ScanOperatorUC();
            this.scanOperatorUC1 = new SmartGas.WinForms.ScanOperatorUC();
            this.SuspendLayout();
            // 
            // btnShowAllOnMap
            // 
            this.btnShowAllOnMap.Location = new System.Drawing.Point(308, 289);
            this.btnShowAllOnMap.Name = "btnShowAllOnMap";
            this.btnShowAllOnMap.Size = new System.Drawing.Size(129, 23);
            this.btnShowAllOnMap.TabIndex = 4;
            this.btnShowAllOnMap.Text = "Pokaż na mapie";
            this.btnShowAllOnMap.UseVisualStyleBackColor = true;
            this.btnShowAllOnMap.Click += new System.EventHandler(this.btnShowAllOnMap_Click);
            // 
            // scanOperatorUC4
            // 
            this.scanOperatorUC4.Location = new System.Drawing.Point(412, 146);
            this.scanOperatorUC4.Name = "scanOperatorUC4";
            this.scanOperatorUC4.Size = new System.Drawing.Size(406, 137);
            this.scanOperatorUC4.TabIndex = 3;
            // 
            // scanOperatorUC3
            // 
            this.scanOperatorUC3.Location = new System.Drawing.Point(0, 146);
            this.scanOperatorUC3.Name = "scanOperatorUC3";
            this.scanOperatorUC3.Size = new System.Drawing.Size(406, 137);
            this.scanOperatorUC3.TabIndex = 2;
            // 
            // scanOperatorUC2
            // 
            this.scanOperatorUC2.Location = new System.Drawing.Point(412, 3);
            this.scanOperatorUC2.Name = "scanOperatorUC2";
            this.scanOperatorUC2.Size = new System.Drawing.Size(406, 137);
            this.scanOperatorUC2.TabIndex = 1;
            // 
            // scanOperatorUC1
            // 
            this.scanOperatorUC1.Location = new System.Drawing.Point(0, 3);
            this.scanOperatorUC1.Name = "scanOperatorUC1";
            this.scanOperatorUC1.Size = new System.Drawing.Size(406, 137);
            this.scanOperatorUC1.TabIndex = 0;
            // 
            // ScanOperatorsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.btnShowAllOnMap);
            this.Controls.Add(this.scanOperatorUC4);
            this.Controls.Add(this.scanOperatorUC3);
            this.Controls.Add(this.scanOperatorUC2);
            this.Controls.Add(this.scanOperatorUC1);
            this.Name = "ScanOperatorsUC";
            this.Size = new System.Drawing.Size(823, 316);
            this.ResumeLayout(false);
        }

        private ScanOperatorUC scanOperatorUC1;
        private ScanOperatorUC scanOperatorUC2;
        private ScanOperatorUC scanOperatorUC3;
        private ScanOperatorUC scanOperatorUC4;
        private System.Windows.Forms.Button btnShowAllOnMap;
    }
}
