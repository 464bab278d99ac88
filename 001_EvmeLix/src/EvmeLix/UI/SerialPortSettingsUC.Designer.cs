namespace EvmeLix.UI
{
    partial class SerialPortSettingsUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPortName = new System.Windows.Forms.Label();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.lblDataBits = new System.Windows.Forms.Label();
            this.numDataBits = new System.Windows.Forms.NumericUpDown();
            this.lblStopBits = new System.Windows.Forms.Label();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.lblHandshake = new System.Windows.Forms.Label();
            this.cmbHandshake = new System.Windows.Forms.ComboBox();
            this.lblReadTimeout = new System.Windows.Forms.Label();
            this.numReadTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblWriteTimeout = new System.Windows.Forms.Label();
            this.numWriteTimeout = new System.Windows.Forms.NumericUpDown();
            this.chkDTR = new System.Windows.Forms.CheckBox();
            this.chkRTS = new System.Windows.Forms.CheckBox();
            this.chkProtectPort = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.Controls.Add(this.lblPortName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbPortName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblBaud, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbBaud, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblParity, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbParity, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDataBits, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.numDataBits, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblStopBits, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbStopBits, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblHandshake, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbHandshake, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblReadTimeout, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.numReadTimeout, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblWriteTimeout, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.numWriteTimeout, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkDTR, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkRTS, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkProtectPort, 1, 5);
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblPortName
            // 
            this.lblPortName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPortName.AutoSize = true;
            this.lblPortName.Name = "lblPortName";
            this.lblPortName.TabIndex = 1;
            this.lblPortName.Text = "Port:";
            // 
            // cmbPortName
            // 
            this.cmbPortName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbPortName.Name = "cmbPortName";
            this.cmbPortName.TabIndex = 2;
            this.cmbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            // 
            // lblBaud
            // 
            this.lblBaud.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBaud.AutoSize = true;
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.TabIndex = 3;
            this.lblBaud.Text = "Prędkość:";
            // 
            // cmbBaud
            // 
            this.cmbBaud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.TabIndex = 4;
            this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            // 
            // lblParity
            // 
            this.lblParity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblParity.AutoSize = true;
            this.lblParity.Name = "lblParity";
            this.lblParity.TabIndex = 5;
            this.lblParity.Text = "Parzystość:";
            // 
            // cmbParity
            // 
            this.cmbParity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.TabIndex = 6;
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblDataBits
            // 
            this.lblDataBits.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDataBits.AutoSize = true;
            this.lblDataBits.Name = "lblDataBits";
            this.lblDataBits.TabIndex = 7;
            this.lblDataBits.Text = "Bity danych:";
            // 
            // numDataBits
            // 
            this.numDataBits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numDataBits.Name = "numDataBits";
            this.numDataBits.TabIndex = 8;
            this.numDataBits.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.numDataBits.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lblStopBits
            // 
            this.lblStopBits.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStopBits.AutoSize = true;
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.TabIndex = 9;
            this.lblStopBits.Text = "Bity stopu:";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.TabIndex = 10;
            this.cmbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblHandshake
            // 
            this.lblHandshake.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHandshake.AutoSize = true;
            this.lblHandshake.Name = "lblHandshake";
            this.lblHandshake.TabIndex = 11;
            this.lblHandshake.Text = "Sterowanie:";
            // 
            // cmbHandshake
            // 
            this.cmbHandshake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbHandshake.Name = "cmbHandshake";
            this.cmbHandshake.TabIndex = 12;
            this.cmbHandshake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblReadTimeout
            // 
            this.lblReadTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblReadTimeout.AutoSize = true;
            this.lblReadTimeout.Name = "lblReadTimeout";
            this.lblReadTimeout.TabIndex = 13;
            this.lblReadTimeout.Text = "Odczyt [ms]:";
            // 
            // numReadTimeout
            // 
            this.numReadTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numReadTimeout.Name = "numReadTimeout";
            this.numReadTimeout.TabIndex = 14;
            this.numReadTimeout.Maximum = new decimal(new int[] { 600000, 0, 0, 0 });
            this.numReadTimeout.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numReadTimeout.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // lblWriteTimeout
            // 
            this.lblWriteTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWriteTimeout.AutoSize = true;
            this.lblWriteTimeout.Name = "lblWriteTimeout";
            this.lblWriteTimeout.TabIndex = 15;
            this.lblWriteTimeout.Text = "Zapis [ms]:";
            // 
            // numWriteTimeout
            // 
            this.numWriteTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numWriteTimeout.Name = "numWriteTimeout";
            this.numWriteTimeout.TabIndex = 16;
            this.numWriteTimeout.Maximum = new decimal(new int[] { 600000, 0, 0, 0 });
            this.numWriteTimeout.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numWriteTimeout.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // chkDTR
            // 
            this.chkDTR.AutoSize = true;
            this.chkDTR.Name = "chkDTR";
            this.chkDTR.TabIndex = 17;
            this.chkDTR.Text = "DTR";
            this.chkDTR.UseVisualStyleBackColor = true;
            // 
            // chkRTS
            // 
            this.chkRTS.AutoSize = true;
            this.chkRTS.Name = "chkRTS";
            this.chkRTS.TabIndex = 18;
            this.chkRTS.Text = "RTS";
            this.chkRTS.UseVisualStyleBackColor = true;
            // 
            // chkProtectPort
            // 
            this.chkProtectPort.AutoSize = true;
            this.chkProtectPort.Name = "chkProtectPort";
            this.chkProtectPort.TabIndex = 19;
            this.chkProtectPort.Text = "Chroń port";
            this.chkProtectPort.UseVisualStyleBackColor = true;
            // 
            // SerialPortSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SerialPortSettingsUC";
            this.Size = new System.Drawing.Size(420, 170);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblPortName;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.Label lblDataBits;
        private System.Windows.Forms.NumericUpDown numDataBits;
        private System.Windows.Forms.Label lblStopBits;
        private System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.Label lblHandshake;
        private System.Windows.Forms.ComboBox cmbHandshake;
        private System.Windows.Forms.Label lblReadTimeout;
        private System.Windows.Forms.NumericUpDown numReadTimeout;
        private System.Windows.Forms.Label lblWriteTimeout;
        private System.Windows.Forms.NumericUpDown numWriteTimeout;
        private System.Windows.Forms.CheckBox chkDTR;
        private System.Windows.Forms.CheckBox chkRTS;
        private System.Windows.Forms.CheckBox chkProtectPort;
    }
}
