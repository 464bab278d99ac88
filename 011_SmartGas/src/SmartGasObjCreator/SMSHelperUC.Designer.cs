namespace SmartGasObjCreator
{
    partial class SMSHelperUC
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
            this.label19 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.chckSMSReport = new System.Windows.Forms.CheckBox();
            this.button5 = new System.Windows.Forms.Button();
            this.btnSTOP = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.spMODEM = new EvmeLix.UI.SerialPortSettingsUC();
            this.label18 = new System.Windows.Forms.Label();
            this.txtPIN = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtAnswSMS = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.btnGeneratePDU = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.txtSMSPDU = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtUserData = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtReceiverNbr = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(731, 110);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(35, 13);
            this.label19.TabIndex = 39;
            this.label19.Text = "SMSy";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(734, 123);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(232, 381);
            this.listBox1.TabIndex = 38;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // chckSMSReport
            // 
            this.chckSMSReport.AutoSize = true;
            this.chckSMSReport.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chckSMSReport.Location = new System.Drawing.Point(154, 68);
            this.chckSMSReport.Name = "chckSMSReport";
            this.chckSMSReport.Size = new System.Drawing.Size(69, 31);
            this.chckSMSReport.TabIndex = 37;
            this.chckSMSReport.Text = "Raport SMS";
            this.chckSMSReport.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.button5.Location = new System.Drawing.Point(356, 114);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(330, 48);
            this.button5.TabIndex = 36;
            this.button5.Text = "Parsuj SMS-a PDU";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // btnSTOP
            // 
            this.btnSTOP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSTOP.ForeColor = System.Drawing.Color.Red;
            this.btnSTOP.Location = new System.Drawing.Point(229, 68);
            this.btnSTOP.Name = "btnSTOP";
            this.btnSTOP.Size = new System.Drawing.Size(103, 48);
            this.btnSTOP.TabIndex = 35;
            this.btnSTOP.Text = "Stop";
            this.btnSTOP.UseVisualStyleBackColor = true;
            this.btnSTOP.Click += new System.EventHandler(this.btnSTOP_Click);
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStart.ForeColor = System.Drawing.Color.Green;
            this.btnStart.Location = new System.Drawing.Point(229, 68);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(103, 48);
            this.btnStart.TabIndex = 34;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // spMODEM
            // 
            this.spMODEM.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.spMODEM.Baud = 9600;
            this.spMODEM.DataBits = 8;
            this.spMODEM.DTR = false;
            this.spMODEM.Handshake = System.IO.Ports.Handshake.None;
            this.spMODEM.Location = new System.Drawing.Point(3, 3);
            this.spMODEM.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.spMODEM.Name = "spMODEM";
            this.spMODEM.Parity = System.IO.Ports.Parity.None;
            this.spMODEM.PortName = "COM3";
            this.spMODEM.ProtectPort = false;
            this.spMODEM.ReadTimeout = 5000;
            this.spMODEM.RTS = false;
            this.spMODEM.ShowBaud = true;
            this.spMODEM.ShowDataBits = false;
            this.spMODEM.ShowDTR = false;
            this.spMODEM.ShowHandshake = false;
            this.spMODEM.ShowParity = false;
            this.spMODEM.ShowPortName = true;
            this.spMODEM.ShowProtectPort = false;
            this.spMODEM.ShowReadTimeout = false;
            this.spMODEM.ShowRTS = false;
            this.spMODEM.ShowStopBits = false;
            this.spMODEM.ShowWriteTimeout = false;
            this.spMODEM.Size = new System.Drawing.Size(339, 59);
            this.spMODEM.StopBits = System.IO.Ports.StopBits.One;
            this.spMODEM.TabIndex = 33;
            this.spMODEM.WriteTimeout = 5000;
            this.spMODEM.Load += new System.EventHandler(this.spMODEM_Load);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(99, 60);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(25, 13);
            this.label18.TabIndex = 32;
            this.label18.Text = "PIN";
            // 
            // txtPIN
            // 
            this.txtPIN.Location = new System.Drawing.Point(99, 79);
            this.txtPIN.MaxLength = 4;
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.Size = new System.Drawing.Size(49, 20);
            this.txtPIN.TabIndex = 31;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(353, 166);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(0, 13);
            this.label17.TabIndex = 30;
            // 
            // txtAnswSMS
            // 
            this.txtAnswSMS.Location = new System.Drawing.Point(356, 168);
            this.txtAnswSMS.MaxLength = 1000;
            this.txtAnswSMS.Multiline = true;
            this.txtAnswSMS.Name = "txtAnswSMS";
            this.txtAnswSMS.ReadOnly = true;
            this.txtAnswSMS.Size = new System.Drawing.Size(372, 336);
            this.txtAnswSMS.TabIndex = 29;
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.button4.Location = new System.Drawing.Point(6, 286);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(152, 48);
            this.button4.TabIndex = 28;
            this.button4.Text = "Wyślij SMS (bin)";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btnGeneratePDU
            // 
            this.btnGeneratePDU.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnGeneratePDU.Location = new System.Drawing.Point(222, 286);
            this.btnGeneratePDU.Name = "btnGeneratePDU";
            this.btnGeneratePDU.Size = new System.Drawing.Size(103, 48);
            this.btnGeneratePDU.TabIndex = 27;
            this.btnGeneratePDU.Text = "Generuj";
            this.btnGeneratePDU.UseVisualStyleBackColor = true;
            this.btnGeneratePDU.Click += new System.EventHandler(this.btnGeneratePDU_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(353, 8);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(56, 13);
            this.label16.TabIndex = 26;
            this.label16.Text = "SMS PDU";
            // 
            // txtSMSPDU
            // 
            this.txtSMSPDU.Location = new System.Drawing.Point(356, 27);
            this.txtSMSPDU.MaxLength = 1000;
            this.txtSMSPDU.Multiline = true;
            this.txtSMSPDU.Name = "txtSMSPDU";
            this.txtSMSPDU.Size = new System.Drawing.Size(610, 81);
            this.txtSMSPDU.TabIndex = 25;
            this.txtSMSPDU.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSMSPDU_KeyDown);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(3, 114);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 13);
            this.label15.TabIndex = 24;
            this.label15.Text = "User data";
            // 
            // txtUserData
            // 
            this.txtUserData.Location = new System.Drawing.Point(6, 130);
            this.txtUserData.MaxLength = 280;
            this.txtUserData.Multiline = true;
            this.txtUserData.Name = "txtUserData";
            this.txtUserData.Size = new System.Drawing.Size(319, 150);
            this.txtUserData.TabIndex = 23;
            this.txtUserData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUserData_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 60);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 13);
            this.label14.TabIndex = 22;
            this.label14.Text = "Receiver number";
            // 
            // txtReceiverNbr
            // 
            this.txtReceiverNbr.Location = new System.Drawing.Point(6, 79);
            this.txtReceiverNbr.Name = "txtReceiverNbr";
            this.txtReceiverNbr.Size = new System.Drawing.Size(87, 20);
            this.txtReceiverNbr.TabIndex = 21;
            this.txtReceiverNbr.Text = "+48500000001";
            // 
            // SMSHelperUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label19);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.chckSMSReport);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.btnSTOP);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.spMODEM);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.txtPIN);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtAnswSMS);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.btnGeneratePDU);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtSMSPDU);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtUserData);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtReceiverNbr);
            this.Name = "SMSHelperUC";
            this.Size = new System.Drawing.Size(973, 512);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.CheckBox chckSMSReport;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button btnSTOP;
        private System.Windows.Forms.Button btnStart;
        private EvmeLix.UI.SerialPortSettingsUC spMODEM;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtPIN;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtAnswSMS;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btnGeneratePDU;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtSMSPDU;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtUserData;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtReceiverNbr;
    }
}
