namespace CTS04Config
{
    partial class SerialConnection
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
            this.components = new System.ComponentModel.Container();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbPort = new EWSoftware.ListControls.MultiColumnComboBox();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.btnStopFind = new System.Windows.Forms.Button();
            this.btnFindCfg = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmbPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 54;
            this.label3.Text = "Prędkość:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 53;
            this.label2.Text = "Port:";
            // 
            // cmbPort
            // 
            this.cmbPort.DropDownFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPort.Location = new System.Drawing.Point(61, 3);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new System.Drawing.Size(73, 21);
            this.cmbPort.TabIndex = 51;
            // 
            // cmbBaud
            // 
            this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Location = new System.Drawing.Point(61, 27);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new System.Drawing.Size(73, 21);
            this.cmbBaud.TabIndex = 52;
            // 
            // btnStopFind
            // 
            this.btnStopFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStopFind.ForeColor = System.Drawing.Color.Black;
            this.btnStopFind.Image = Properties.Resources._1389195525_close_delete;
            this.btnStopFind.Location = new System.Drawing.Point(149, 4);
            this.btnStopFind.Name = "btnStopFind";
            this.btnStopFind.Size = new System.Drawing.Size(81, 43);
            this.btnStopFind.TabIndex = 57;
            this.btnStopFind.Text = "STOP";
            this.btnStopFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStopFind.UseVisualStyleBackColor = true;
            this.btnStopFind.Visible = false;
            this.btnStopFind.Click += new System.EventHandler(this.btnStopFind_Click);
            // 
            // btnFindCfg
            // 
            this.btnFindCfg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnFindCfg.ForeColor = System.Drawing.Color.DarkGreen;
            this.btnFindCfg.Image = Properties.Resources._1384441770_search;
            this.btnFindCfg.Location = new System.Drawing.Point(140, 4);
            this.btnFindCfg.Name = "btnFindCfg";
            this.btnFindCfg.Size = new System.Drawing.Size(89, 43);
            this.btnFindCfg.TabIndex = 56;
            this.btnFindCfg.Text = Properties.Resources.Szukaj1;
            this.btnFindCfg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFindCfg.UseVisualStyleBackColor = true;
            this.btnFindCfg.Click += new System.EventHandler(this.btnFindCfg_Click);
            // 
            // SerialConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFindCfg);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbPort);
            this.Controls.Add(this.cmbBaud);
            this.Controls.Add(this.btnStopFind);
            this.Name = "SerialConnection";
            this.Size = new System.Drawing.Size(233, 52);
            ((System.ComponentModel.ISupportInitialize)(this.cmbPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private EWSoftware.ListControls.MultiColumnComboBox cmbPort;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.Button btnStopFind;
        private System.Windows.Forms.Button btnFindCfg;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
