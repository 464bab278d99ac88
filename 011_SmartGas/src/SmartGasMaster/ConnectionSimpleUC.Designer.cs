namespace SmartGasMaster
{
    partial class ConnectionSimpleUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbSerial = new System.Windows.Forms.RadioButton();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.rbTcp = new System.Windows.Forms.RadioButton();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.rbBluetooth = new System.Windows.Forms.RadioButton();
            this.txtBluetooth = new System.Windows.Forms.TextBox();
            this.lblSerialNbr = new System.Windows.Forms.Label();
            this.txtSerialNbr = new System.Windows.Forms.TextBox();
            this.lblKey = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.chkEncryption = new System.Windows.Forms.CheckBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbSerial
            // 
            this.rbSerial.AutoSize = true;
            this.rbSerial.Location = new System.Drawing.Point(12, 12);
            this.rbSerial.Name = "rbSerial";
            this.rbSerial.Size = new System.Drawing.Size(150, 23);
            this.rbSerial.TabIndex = 0;
            this.rbSerial.Text = "Port szeregowy";
            this.rbSerial.Checked = true;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(170, 12);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(260, 20);
            this.txtPort.TabIndex = 1;
            // 
            // lblBaud
            // 
            this.lblBaud.Location = new System.Drawing.Point(12, 42);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Size = new System.Drawing.Size(150, 23);
            this.lblBaud.TabIndex = 2;
            this.lblBaud.Text = "Prędkość";
            // 
            // cmbBaud
            // 
            this.cmbBaud.Location = new System.Drawing.Point(170, 42);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new System.Drawing.Size(260, 20);
            this.cmbBaud.TabIndex = 3;
            // 
            // rbTcp
            // 
            this.rbTcp.AutoSize = true;
            this.rbTcp.Location = new System.Drawing.Point(12, 72);
            this.rbTcp.Name = "rbTcp";
            this.rbTcp.Size = new System.Drawing.Size(150, 23);
            this.rbTcp.TabIndex = 4;
            this.rbTcp.Text = "TCP (adres:port)";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(170, 72);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(260, 20);
            this.txtAddress.TabIndex = 5;
            this.txtAddress.Text = "127.0.0.1:4059";
            // 
            // rbBluetooth
            // 
            this.rbBluetooth.AutoSize = true;
            this.rbBluetooth.Location = new System.Drawing.Point(12, 102);
            this.rbBluetooth.Name = "rbBluetooth";
            this.rbBluetooth.Size = new System.Drawing.Size(150, 23);
            this.rbBluetooth.TabIndex = 6;
            this.rbBluetooth.Text = "Bluetooth (adres)";
            // 
            // txtBluetooth
            // 
            this.txtBluetooth.Location = new System.Drawing.Point(170, 102);
            this.txtBluetooth.Name = "txtBluetooth";
            this.txtBluetooth.Size = new System.Drawing.Size(260, 20);
            this.txtBluetooth.TabIndex = 7;
            // 
            // lblSerialNbr
            // 
            this.lblSerialNbr.Location = new System.Drawing.Point(12, 132);
            this.lblSerialNbr.Name = "lblSerialNbr";
            this.lblSerialNbr.Size = new System.Drawing.Size(150, 23);
            this.lblSerialNbr.TabIndex = 8;
            this.lblSerialNbr.Text = "Nr fabryczny";
            // 
            // txtSerialNbr
            // 
            this.txtSerialNbr.Location = new System.Drawing.Point(170, 132);
            this.txtSerialNbr.Name = "txtSerialNbr";
            this.txtSerialNbr.Size = new System.Drawing.Size(260, 20);
            this.txtSerialNbr.TabIndex = 9;
            // 
            // lblKey
            // 
            this.lblKey.Location = new System.Drawing.Point(12, 162);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(150, 23);
            this.lblKey.TabIndex = 10;
            this.lblKey.Text = "Klucz prywatny";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(170, 162);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(260, 20);
            this.txtKey.TabIndex = 11;
            this.txtKey.Text = "00000000000000000000000000000000";
            // 
            // chkEncryption
            // 
            this.chkEncryption.AutoSize = true;
            this.chkEncryption.Location = new System.Drawing.Point(12, 192);
            this.chkEncryption.Name = "chkEncryption";
            this.chkEncryption.Size = new System.Drawing.Size(150, 23);
            this.chkEncryption.TabIndex = 12;
            this.chkEncryption.Text = "Szyfrowanie";
            this.chkEncryption.Checked = true;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(12, 222);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(150, 23);
            this.btnConnect.TabIndex = 13;
            this.btnConnect.Text = "Połącz";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // ConnectionSimpleUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbSerial);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblBaud);
            this.Controls.Add(this.cmbBaud);
            this.Controls.Add(this.rbTcp);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.rbBluetooth);
            this.Controls.Add(this.txtBluetooth);
            this.Controls.Add(this.lblSerialNbr);
            this.Controls.Add(this.txtSerialNbr);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.chkEncryption);
            this.Controls.Add(this.btnConnect);
            this.Name = "ConnectionSimpleUC";
            this.Size = new System.Drawing.Size(460, 270);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rbSerial;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.RadioButton rbTcp;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.RadioButton rbBluetooth;
        private System.Windows.Forms.TextBox txtBluetooth;
        private System.Windows.Forms.Label lblSerialNbr;
        private System.Windows.Forms.TextBox txtSerialNbr;
        private System.Windows.Forms.Label lblKey;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.CheckBox chkEncryption;
        private System.Windows.Forms.Button btnConnect;
    }
}
