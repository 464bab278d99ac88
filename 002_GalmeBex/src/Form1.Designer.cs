namespace GalmeBex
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabConnecting = new System.Windows.Forms.TabPage();
            this.tabSetting = new System.Windows.Forms.TabPage();
            this.tabHarmonogram = new System.Windows.Forms.TabPage();
            this.tabSMS = new System.Windows.Forms.TabPage();
            this.tabAlarms = new System.Windows.Forms.TabPage();
            this.tabDiagnostic = new System.Windows.Forms.TabPage();
            this.groupCom = new System.Windows.Forms.GroupBox();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.rbLocal = new System.Windows.Forms.RadioButton();
            this.rbModem = new System.Windows.Forms.RadioButton();
            this.rbTCP = new System.Windows.Forms.RadioButton();
            this.rbUDP = new System.Windows.Forms.RadioButton();
            this.lblPort = new System.Windows.Forms.Label();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cbBaud = new System.Windows.Forms.ComboBox();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.nudTimeout = new System.Windows.Forms.NumericUpDown();
            this.chkRTS = new System.Windows.Forms.CheckBox();
            this.chkDTR = new System.Windows.Forms.CheckBox();
            this.lblTel = new System.Windows.Forms.Label();
            this.tbTel = new System.Windows.Forms.TextBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.tbIP = new System.Windows.Forms.TextBox();
            this.lblIPPort = new System.Windows.Forms.Label();
            this.nudIPPort = new System.Windows.Forms.NumericUpDown();
            this.groupVerify = new System.Windows.Forms.GroupBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.cbUser = new System.Windows.Forms.ComboBox();
            this.lblPass = new System.Windows.Forms.Label();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.chkGuest = new System.Windows.Forms.CheckBox();
            this.groupILab = new System.Windows.Forms.GroupBox();
            this.lblFirmware = new System.Windows.Forms.Label();
            this.lblFirmwareV = new System.Windows.Forms.Label();
            this.lblImpl = new System.Windows.Forms.Label();
            this.lblImplV = new System.Windows.Forms.Label();
            this.lblSerial = new System.Windows.Forms.Label();
            this.lblSerialV = new System.Windows.Forms.Label();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblYearV = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsPC = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsCMB = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabConnecting.SuspendLayout();
            this.tabSetting.SuspendLayout();
            this.tabHarmonogram.SuspendLayout();
            this.tabSMS.SuspendLayout();
            this.tabAlarms.SuspendLayout();
            this.tabDiagnostic.SuspendLayout();
            this.groupCom.SuspendLayout();
            this.groupVerify.SuspendLayout();
            this.groupILab.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMenu,
            this.menuSettings,
            this.menuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(780, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // menuMenu
            // 
            this.menuMenu.Name = "menuMenu";
            // 
            // menuSettings
            // 
            this.menuSettings.Name = "menuSettings";
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAbout});
            this.menuHelp.Name = "menuHelp";
            // 
            // menuAbout
            // 
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            this.menuAbout.Name = "menuAbout";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabConnecting);
            this.tabControl1.Controls.Add(this.tabSetting);
            this.tabControl1.Controls.Add(this.tabHarmonogram);
            this.tabControl1.Controls.Add(this.tabSMS);
            this.tabControl1.Controls.Add(this.tabAlarms);
            this.tabControl1.Controls.Add(this.tabDiagnostic);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Location = new System.Drawing.Point(0, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(780, 512);
            this.tabControl1.TabIndex = 1;
            // 
            // tabConnecting
            // 
            this.tabConnecting.Controls.Add(this.groupCom);
            this.tabConnecting.Controls.Add(this.groupVerify);
            this.tabConnecting.Controls.Add(this.groupILab);
            this.tabConnecting.Controls.Add(this.btnConnect);
            this.tabConnecting.Controls.Add(this.btnDisconnect);
            this.tabConnecting.Padding = new System.Windows.Forms.Padding(3);
            this.tabConnecting.UseVisualStyleBackColor = true;
            this.tabConnecting.Name = "tabConnecting";
            this.tabConnecting.Size = new System.Drawing.Size(772, 486);
            // 
            // tabSetting
            // 
            this.tabSetting.Padding = new System.Windows.Forms.Padding(3);
            this.tabSetting.UseVisualStyleBackColor = true;
            this.tabSetting.Name = "tabSetting";
            this.tabSetting.Size = new System.Drawing.Size(772, 486);
            // 
            // tabHarmonogram
            // 
            this.tabHarmonogram.Padding = new System.Windows.Forms.Padding(3);
            this.tabHarmonogram.UseVisualStyleBackColor = true;
            this.tabHarmonogram.Name = "tabHarmonogram";
            this.tabHarmonogram.Size = new System.Drawing.Size(772, 486);
            // 
            // tabSMS
            // 
            this.tabSMS.Padding = new System.Windows.Forms.Padding(3);
            this.tabSMS.UseVisualStyleBackColor = true;
            this.tabSMS.Name = "tabSMS";
            this.tabSMS.Size = new System.Drawing.Size(772, 486);
            // 
            // tabAlarms
            // 
            this.tabAlarms.Padding = new System.Windows.Forms.Padding(3);
            this.tabAlarms.UseVisualStyleBackColor = true;
            this.tabAlarms.Name = "tabAlarms";
            this.tabAlarms.Size = new System.Drawing.Size(772, 486);
            // 
            // tabDiagnostic
            // 
            this.tabDiagnostic.Padding = new System.Windows.Forms.Padding(3);
            this.tabDiagnostic.UseVisualStyleBackColor = true;
            this.tabDiagnostic.Name = "tabDiagnostic";
            this.tabDiagnostic.Size = new System.Drawing.Size(772, 486);
            // 
            // groupCom
            // 
            this.groupCom.Controls.Add(this.rbNone);
            this.groupCom.Controls.Add(this.rbLocal);
            this.groupCom.Controls.Add(this.rbModem);
            this.groupCom.Controls.Add(this.rbTCP);
            this.groupCom.Controls.Add(this.rbUDP);
            this.groupCom.Controls.Add(this.lblPort);
            this.groupCom.Controls.Add(this.cbPort);
            this.groupCom.Controls.Add(this.lblBaud);
            this.groupCom.Controls.Add(this.cbBaud);
            this.groupCom.Controls.Add(this.lblTimeout);
            this.groupCom.Controls.Add(this.nudTimeout);
            this.groupCom.Controls.Add(this.chkRTS);
            this.groupCom.Controls.Add(this.chkDTR);
            this.groupCom.Controls.Add(this.lblTel);
            this.groupCom.Controls.Add(this.tbTel);
            this.groupCom.Controls.Add(this.lblIP);
            this.groupCom.Controls.Add(this.tbIP);
            this.groupCom.Controls.Add(this.lblIPPort);
            this.groupCom.Controls.Add(this.nudIPPort);
            this.groupCom.TabStop = false;
            this.groupCom.Location = new System.Drawing.Point(8, 8);
            this.groupCom.Name = "groupCom";
            this.groupCom.Size = new System.Drawing.Size(370, 270);
            this.groupCom.TabIndex = 0;
            // 
            // rbNone
            // 
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new System.EventHandler(this.mode_CheckedChanged);
            this.rbNone.Location = new System.Drawing.Point(10, 20);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(150, 22);
            this.rbNone.TabIndex = 0;
            // 
            // rbLocal
            // 
            this.rbLocal.UseVisualStyleBackColor = true;
            this.rbLocal.CheckedChanged += new System.EventHandler(this.mode_CheckedChanged);
            this.rbLocal.Location = new System.Drawing.Point(10, 44);
            this.rbLocal.Name = "rbLocal";
            this.rbLocal.Size = new System.Drawing.Size(150, 22);
            this.rbLocal.TabIndex = 1;
            // 
            // rbModem
            // 
            this.rbModem.UseVisualStyleBackColor = true;
            this.rbModem.CheckedChanged += new System.EventHandler(this.mode_CheckedChanged);
            this.rbModem.Location = new System.Drawing.Point(10, 68);
            this.rbModem.Name = "rbModem";
            this.rbModem.Size = new System.Drawing.Size(150, 22);
            this.rbModem.TabIndex = 2;
            // 
            // rbTCP
            // 
            this.rbTCP.UseVisualStyleBackColor = true;
            this.rbTCP.CheckedChanged += new System.EventHandler(this.mode_CheckedChanged);
            this.rbTCP.Location = new System.Drawing.Point(10, 92);
            this.rbTCP.Name = "rbTCP";
            this.rbTCP.Size = new System.Drawing.Size(150, 22);
            this.rbTCP.TabIndex = 3;
            // 
            // rbUDP
            // 
            this.rbUDP.UseVisualStyleBackColor = true;
            this.rbUDP.CheckedChanged += new System.EventHandler(this.mode_CheckedChanged);
            this.rbUDP.Location = new System.Drawing.Point(10, 116);
            this.rbUDP.Name = "rbUDP";
            this.rbUDP.Size = new System.Drawing.Size(150, 22);
            this.rbUDP.TabIndex = 4;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(170, 22);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(80, 13);
            this.lblPort.TabIndex = 5;
            // 
            // cbPort
            // 
            this.cbPort.FormattingEnabled = true;
            this.cbPort.Location = new System.Drawing.Point(260, 18);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(100, 21);
            this.cbPort.TabIndex = 6;
            // 
            // lblBaud
            // 
            this.lblBaud.AutoSize = true;
            this.lblBaud.Location = new System.Drawing.Point(170, 48);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Size = new System.Drawing.Size(80, 13);
            this.lblBaud.TabIndex = 7;
            // 
            // cbBaud
            // 
            this.cbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaud.FormattingEnabled = true;
            this.cbBaud.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cbBaud.Location = new System.Drawing.Point(260, 44);
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Size = new System.Drawing.Size(100, 21);
            this.cbBaud.TabIndex = 8;
            // 
            // lblTimeout
            // 
            this.lblTimeout.AutoSize = true;
            this.lblTimeout.Location = new System.Drawing.Point(170, 74);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(80, 13);
            this.lblTimeout.TabIndex = 9;
            // 
            // nudTimeout
            // 
            this.nudTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudTimeout.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
            this.nudTimeout.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.nudTimeout.Location = new System.Drawing.Point(260, 70);
            this.nudTimeout.Name = "nudTimeout";
            this.nudTimeout.Size = new System.Drawing.Size(100, 20);
            this.nudTimeout.TabIndex = 10;
            // 
            // chkRTS
            // 
            this.chkRTS.UseVisualStyleBackColor = true;
            this.chkRTS.Location = new System.Drawing.Point(170, 96);
            this.chkRTS.Name = "chkRTS";
            this.chkRTS.Size = new System.Drawing.Size(190, 22);
            this.chkRTS.TabIndex = 11;
            // 
            // chkDTR
            // 
            this.chkDTR.UseVisualStyleBackColor = true;
            this.chkDTR.Location = new System.Drawing.Point(170, 120);
            this.chkDTR.Name = "chkDTR";
            this.chkDTR.Size = new System.Drawing.Size(190, 22);
            this.chkDTR.TabIndex = 12;
            // 
            // lblTel
            // 
            this.lblTel.AutoSize = true;
            this.lblTel.Location = new System.Drawing.Point(10, 156);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(150, 13);
            this.lblTel.TabIndex = 13;
            // 
            // tbTel
            // 
            this.tbTel.Location = new System.Drawing.Point(170, 152);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new System.Drawing.Size(190, 20);
            this.tbTel.TabIndex = 14;
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(10, 184);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(150, 13);
            this.lblIP.TabIndex = 15;
            // 
            // tbIP
            // 
            this.tbIP.Location = new System.Drawing.Point(170, 180);
            this.tbIP.Name = "tbIP";
            this.tbIP.Size = new System.Drawing.Size(190, 20);
            this.tbIP.TabIndex = 16;
            // 
            // lblIPPort
            // 
            this.lblIPPort.AutoSize = true;
            this.lblIPPort.Location = new System.Drawing.Point(10, 212);
            this.lblIPPort.Name = "lblIPPort";
            this.lblIPPort.Size = new System.Drawing.Size(150, 13);
            this.lblIPPort.TabIndex = 17;
            // 
            // nudIPPort
            // 
            this.nudIPPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudIPPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudIPPort.Value = new decimal(new int[] { 4001, 0, 0, 0 });
            this.nudIPPort.Location = new System.Drawing.Point(170, 208);
            this.nudIPPort.Name = "nudIPPort";
            this.nudIPPort.Size = new System.Drawing.Size(100, 20);
            this.nudIPPort.TabIndex = 18;
            // 
            // groupVerify
            // 
            this.groupVerify.Controls.Add(this.lblUser);
            this.groupVerify.Controls.Add(this.cbUser);
            this.groupVerify.Controls.Add(this.lblPass);
            this.groupVerify.Controls.Add(this.tbPass);
            this.groupVerify.Controls.Add(this.chkGuest);
            this.groupVerify.TabStop = false;
            this.groupVerify.Location = new System.Drawing.Point(386, 8);
            this.groupVerify.Name = "groupVerify";
            this.groupVerify.Size = new System.Drawing.Size(370, 110);
            this.groupVerify.TabIndex = 1;
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(10, 24);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(110, 13);
            this.lblUser.TabIndex = 0;
            // 
            // cbUser
            // 
            this.cbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUser.FormattingEnabled = true;
            this.cbUser.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cbUser.Location = new System.Drawing.Point(130, 20);
            this.cbUser.Name = "cbUser";
            this.cbUser.Size = new System.Drawing.Size(80, 21);
            this.cbUser.TabIndex = 1;
            // 
            // lblPass
            // 
            this.lblPass.AutoSize = true;
            this.lblPass.Location = new System.Drawing.Point(10, 52);
            this.lblPass.Name = "lblPass";
            this.lblPass.Size = new System.Drawing.Size(110, 13);
            this.lblPass.TabIndex = 2;
            // 
            // tbPass
            // 
            this.tbPass.PasswordChar = '*';
            this.tbPass.Location = new System.Drawing.Point(130, 48);
            this.tbPass.Name = "tbPass";
            this.tbPass.Size = new System.Drawing.Size(200, 20);
            this.tbPass.TabIndex = 3;
            // 
            // chkGuest
            // 
            this.chkGuest.UseVisualStyleBackColor = true;
            this.chkGuest.Location = new System.Drawing.Point(10, 78);
            this.chkGuest.Name = "chkGuest";
            this.chkGuest.Size = new System.Drawing.Size(200, 22);
            this.chkGuest.TabIndex = 4;
            // 
            // groupILab
            // 
            this.groupILab.Controls.Add(this.lblFirmware);
            this.groupILab.Controls.Add(this.lblFirmwareV);
            this.groupILab.Controls.Add(this.lblImpl);
            this.groupILab.Controls.Add(this.lblImplV);
            this.groupILab.Controls.Add(this.lblSerial);
            this.groupILab.Controls.Add(this.lblSerialV);
            this.groupILab.Controls.Add(this.lblYear);
            this.groupILab.Controls.Add(this.lblYearV);
            this.groupILab.TabStop = false;
            this.groupILab.Location = new System.Drawing.Point(386, 126);
            this.groupILab.Name = "groupILab";
            this.groupILab.Size = new System.Drawing.Size(370, 152);
            this.groupILab.TabIndex = 2;
            // 
            // lblFirmware
            // 
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Location = new System.Drawing.Point(10, 26);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new System.Drawing.Size(130, 13);
            this.lblFirmware.TabIndex = 0;
            // 
            // lblFirmwareV
            // 
            this.lblFirmwareV.AutoSize = true;
            this.lblFirmwareV.Location = new System.Drawing.Point(150, 26);
            this.lblFirmwareV.Name = "lblFirmwareV";
            this.lblFirmwareV.Size = new System.Drawing.Size(200, 13);
            this.lblFirmwareV.TabIndex = 1;
            // 
            // lblImpl
            // 
            this.lblImpl.AutoSize = true;
            this.lblImpl.Location = new System.Drawing.Point(10, 56);
            this.lblImpl.Name = "lblImpl";
            this.lblImpl.Size = new System.Drawing.Size(130, 13);
            this.lblImpl.TabIndex = 2;
            // 
            // lblImplV
            // 
            this.lblImplV.AutoSize = true;
            this.lblImplV.Location = new System.Drawing.Point(150, 56);
            this.lblImplV.Name = "lblImplV";
            this.lblImplV.Size = new System.Drawing.Size(200, 13);
            this.lblImplV.TabIndex = 3;
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(10, 86);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(130, 13);
            this.lblSerial.TabIndex = 4;
            // 
            // lblSerialV
            // 
            this.lblSerialV.AutoSize = true;
            this.lblSerialV.Location = new System.Drawing.Point(150, 86);
            this.lblSerialV.Name = "lblSerialV";
            this.lblSerialV.Size = new System.Drawing.Size(200, 13);
            this.lblSerialV.TabIndex = 5;
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Location = new System.Drawing.Point(10, 116);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(130, 13);
            this.lblYear.TabIndex = 6;
            // 
            // lblYearV
            // 
            this.lblYearV.AutoSize = true;
            this.lblYearV.Location = new System.Drawing.Point(150, 116);
            this.lblYearV.Name = "lblYearV";
            this.lblYearV.Size = new System.Drawing.Size(200, 13);
            this.lblYearV.TabIndex = 7;
            // 
            // btnConnect
            // 
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            this.btnConnect.Location = new System.Drawing.Point(8, 290);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(130, 26);
            this.btnConnect.TabIndex = 3;
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            this.btnDisconnect.Location = new System.Drawing.Point(146, 290);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(130, 26);
            this.btnDisconnect.TabIndex = 4;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPC,
            this.tsCMB,
            this.tsStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(780, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // tsPC
            // 
            this.tsPC.Name = "tsPC";
            // 
            // tsCMB
            // 
            this.tsCMB.Name = "tsCMB";
            // 
            // tsStatus
            // 
            this.tsStatus.Name = "tsStatus";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 562);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupILab.ResumeLayout(false);
            this.groupILab.PerformLayout();
            this.groupVerify.ResumeLayout(false);
            this.groupVerify.PerformLayout();
            this.groupCom.ResumeLayout(false);
            this.groupCom.PerformLayout();
            this.tabDiagnostic.ResumeLayout(false);
            this.tabDiagnostic.PerformLayout();
            this.tabAlarms.ResumeLayout(false);
            this.tabAlarms.PerformLayout();
            this.tabSMS.ResumeLayout(false);
            this.tabSMS.PerformLayout();
            this.tabHarmonogram.ResumeLayout(false);
            this.tabHarmonogram.PerformLayout();
            this.tabSetting.ResumeLayout(false);
            this.tabSetting.PerformLayout();
            this.tabConnecting.ResumeLayout(false);
            this.tabConnecting.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuMenu;
        private System.Windows.Forms.ToolStripMenuItem menuSettings;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabConnecting;
        private System.Windows.Forms.TabPage tabSetting;
        private System.Windows.Forms.TabPage tabHarmonogram;
        private System.Windows.Forms.TabPage tabSMS;
        private System.Windows.Forms.TabPage tabAlarms;
        private System.Windows.Forms.TabPage tabDiagnostic;
        private System.Windows.Forms.GroupBox groupCom;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.RadioButton rbLocal;
        private System.Windows.Forms.RadioButton rbModem;
        private System.Windows.Forms.RadioButton rbTCP;
        private System.Windows.Forms.RadioButton rbUDP;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox cbBaud;
        private System.Windows.Forms.Label lblTimeout;
        private System.Windows.Forms.NumericUpDown nudTimeout;
        private System.Windows.Forms.CheckBox chkRTS;
        private System.Windows.Forms.CheckBox chkDTR;
        private System.Windows.Forms.Label lblTel;
        private System.Windows.Forms.TextBox tbTel;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.TextBox tbIP;
        private System.Windows.Forms.Label lblIPPort;
        private System.Windows.Forms.NumericUpDown nudIPPort;
        private System.Windows.Forms.GroupBox groupVerify;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.ComboBox cbUser;
        private System.Windows.Forms.Label lblPass;
        private System.Windows.Forms.TextBox tbPass;
        private System.Windows.Forms.CheckBox chkGuest;
        private System.Windows.Forms.GroupBox groupILab;
        private System.Windows.Forms.Label lblFirmware;
        private System.Windows.Forms.Label lblFirmwareV;
        private System.Windows.Forms.Label lblImpl;
        private System.Windows.Forms.Label lblImplV;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.Label lblSerialV;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.Label lblYearV;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsPC;
        private System.Windows.Forms.ToolStripStatusLabel tsCMB;
        private System.Windows.Forms.ToolStripStatusLabel tsStatus;
    }
}
