namespace CTS04Config
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuService = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBTS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDataAnalyzer = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlConnection = new System.Windows.Forms.Panel();
            this.rbLocal = new System.Windows.Forms.RadioButton();
            this.rbRemote = new System.Windows.Forms.RadioButton();
            this.serialConnection1 = new CTS04Config.SerialConnection();
            this.internetConnection1 = new CTS04Config.InternetConnection();
            this.cmbAuth = new System.Windows.Forms.ComboBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblPlate = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblAuth = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabFunctions = new System.Windows.Forms.TabPage();
            this.cts04FunctionsUC1 = new CTS04Config.DeviceFunc.CTS04FunctionsUC();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.deviceInfoAdditional1 = new CTS04Config.DeviceFunc.DeviceInfoAdditional();
            this.tabFirmware = new System.Windows.Forms.TabPage();
            this.firmwareV1 = new CTS04Config.Firmware.FirmwareV();
            this.tabFtp = new System.Windows.Forms.TabPage();
            this.ftpUC1 = new CTS04Config.FtpUC();
            this.menuStrip1.SuspendLayout();
            this.pnlConnection.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabFunctions.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuService});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 3;
            // 
            // mnuService
            // 
            this.mnuService.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBTS,
            this.mnuDataAnalyzer});
            this.mnuService.Name = "mnuService";
            this.mnuService.Text = "Serwis";
            // 
            // mnuBTS
            // 
            this.mnuBTS.Name = "mnuBTS";
            this.mnuBTS.Text = "Blokada stacji BTS (GSM)...";
            this.mnuBTS.Click += new System.EventHandler(this.mnuBTS_Click);
            // 
            // mnuDataAnalyzer
            // 
            this.mnuDataAnalyzer.Name = "mnuDataAnalyzer";
            this.mnuDataAnalyzer.Text = "Analiza danych RS-GAZ2 (.bin)...";
            this.mnuDataAnalyzer.Click += new System.EventHandler(this.mnuDataAnalyzer_Click);
            // 
            // pnlConnection
            // 
            this.pnlConnection.Controls.Add(this.rbLocal);
            this.pnlConnection.Controls.Add(this.rbRemote);
            this.pnlConnection.Controls.Add(this.serialConnection1);
            this.pnlConnection.Controls.Add(this.internetConnection1);
            this.pnlConnection.Controls.Add(this.cmbAuth);
            this.pnlConnection.Controls.Add(this.txtPassword);
            this.pnlConnection.Controls.Add(this.btnConnect);
            this.pnlConnection.Controls.Add(this.btnDisconnect);
            this.pnlConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConnection.Location = new System.Drawing.Point(0, 0);
            this.pnlConnection.Name = "pnlConnection";
            this.pnlConnection.Size = new System.Drawing.Size(1000, 96);
            this.pnlConnection.TabIndex = 0;
            // 
            // rbLocal
            // 
            this.rbLocal.AutoSize = true;
            this.rbLocal.Location = new System.Drawing.Point(8, 8);
            this.rbLocal.Name = "rbLocal";
            this.rbLocal.Size = new System.Drawing.Size(110, 17);
            this.rbLocal.TabIndex = 0;
            this.rbLocal.Text = "Lokalnie (OPTO)";
            this.rbLocal.CheckedChanged += new System.EventHandler(this.rbLocal_CheckedChanged);
            // 
            // rbRemote
            // 
            this.rbRemote.AutoSize = true;
            this.rbRemote.Location = new System.Drawing.Point(8, 31);
            this.rbRemote.Name = "rbRemote";
            this.rbRemote.Size = new System.Drawing.Size(110, 17);
            this.rbRemote.TabIndex = 1;
            this.rbRemote.Text = "Zdalnie (TCP/UDP)";
            // 
            // serialConnection1
            // 
            this.serialConnection1.Location = new System.Drawing.Point(140, 4);
            this.serialConnection1.Name = "serialConnection1";
            this.serialConnection1.Size = new System.Drawing.Size(330, 60);
            this.serialConnection1.TabIndex = 2;
            // 
            // internetConnection1
            // 
            this.internetConnection1.Location = new System.Drawing.Point(140, 4);
            this.internetConnection1.Name = "internetConnection1";
            this.internetConnection1.Size = new System.Drawing.Size(330, 86);
            this.internetConnection1.TabIndex = 3;
            // 
            // cmbAuth
            // 
            this.cmbAuth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAuth.Location = new System.Drawing.Point(540, 8);
            this.cmbAuth.Name = "cmbAuth";
            this.cmbAuth.Size = new System.Drawing.Size(140, 21);
            this.cmbAuth.TabIndex = 4;
            this.cmbAuth.SelectedIndexChanged += new System.EventHandler(this.cmbAuth_SelectedIndexChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(540, 35);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(140, 20);
            this.txtPassword.TabIndex = 5;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(700, 6);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(120, 30);
            this.btnConnect.TabIndex = 6;
            this.btnConnect.Text = "Połącz";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Location = new System.Drawing.Point(700, 42);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(120, 30);
            this.btnDisconnect.TabIndex = 7;
            this.btnDisconnect.Text = "Rozłącz";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblPlate,
            this.lblTime,
            this.lblAuth});
            this.statusStrip1.Location = new System.Drawing.Point(0, 698);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // lblPlate
            // 
            this.lblPlate.Name = "lblPlate";
            this.lblPlate.Spring = true;
            this.lblPlate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTime
            // 
            this.lblTime.Name = "lblTime";
            // 
            // lblAuth
            // 
            this.lblAuth.Name = "lblAuth";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabFunctions);
            this.tabControl1.Controls.Add(this.tabInfo);
            this.tabControl1.Controls.Add(this.tabFirmware);
            this.tabControl1.Controls.Add(this.tabFtp);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 96);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1000, 602);
            this.tabControl1.TabIndex = 1;
            // 
            // tabFunctions
            // 
            this.tabFunctions.Controls.Add(this.cts04FunctionsUC1);
            this.tabFunctions.Location = new System.Drawing.Point(4, 22);
            this.tabFunctions.Name = "tabFunctions";
            this.tabFunctions.Size = new System.Drawing.Size(992, 576);
            this.tabFunctions.TabIndex = 0;
            // 
            // cts04FunctionsUC1
            // 
            this.cts04FunctionsUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cts04FunctionsUC1.Name = "cts04FunctionsUC1";
            this.cts04FunctionsUC1.TabIndex = 0;
            // 
            // tabInfo
            // 
            this.tabInfo.Controls.Add(this.deviceInfoAdditional1);
            this.tabInfo.Location = new System.Drawing.Point(4, 22);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.Size = new System.Drawing.Size(992, 576);
            this.tabInfo.TabIndex = 1;
            // 
            // deviceInfoAdditional1
            // 
            this.deviceInfoAdditional1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceInfoAdditional1.Name = "deviceInfoAdditional1";
            this.deviceInfoAdditional1.TabIndex = 0;
            // 
            // tabFirmware
            // 
            this.tabFirmware.Controls.Add(this.firmwareV1);
            this.tabFirmware.Location = new System.Drawing.Point(4, 22);
            this.tabFirmware.Name = "tabFirmware";
            this.tabFirmware.Size = new System.Drawing.Size(992, 576);
            this.tabFirmware.TabIndex = 2;
            this.tabFirmware.Text = "Firmware";
            // 
            // firmwareV1
            // 
            this.firmwareV1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firmwareV1.Name = "firmwareV1";
            this.firmwareV1.TabIndex = 0;
            // 
            // tabFtp
            // 
            this.tabFtp.Controls.Add(this.ftpUC1);
            this.tabFtp.Location = new System.Drawing.Point(4, 22);
            this.tabFtp.Name = "tabFtp";
            this.tabFtp.Size = new System.Drawing.Size(992, 576);
            this.tabFtp.TabIndex = 3;
            this.tabFtp.Text = "FTP";
            // 
            // ftpUC1
            // 
            this.ftpUC1.Location = new System.Drawing.Point(3, 3);
            this.ftpUC1.Name = "ftpUC1";
            this.ftpUC1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 720);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pnlConnection);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CTS04Config";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnlConnection.ResumeLayout(false);
            this.pnlConnection.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabFunctions.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuService;
        private System.Windows.Forms.ToolStripMenuItem mnuBTS;
        private System.Windows.Forms.ToolStripMenuItem mnuDataAnalyzer;
        private System.Windows.Forms.Panel pnlConnection;
        private System.Windows.Forms.RadioButton rbLocal;
        private System.Windows.Forms.RadioButton rbRemote;
        private CTS04Config.SerialConnection serialConnection1;
        private CTS04Config.InternetConnection internetConnection1;
        private System.Windows.Forms.ComboBox cmbAuth;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblPlate;
        private System.Windows.Forms.ToolStripStatusLabel lblTime;
        private System.Windows.Forms.ToolStripStatusLabel lblAuth;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabFunctions;
        private CTS04Config.DeviceFunc.CTS04FunctionsUC cts04FunctionsUC1;
        private System.Windows.Forms.TabPage tabInfo;
        private CTS04Config.DeviceFunc.DeviceInfoAdditional deviceInfoAdditional1;
        private System.Windows.Forms.TabPage tabFirmware;
        private CTS04Config.Firmware.FirmwareV firmwareV1;
        private System.Windows.Forms.TabPage tabFtp;
        private CTS04Config.FtpUC ftpUC1;
    }
}
