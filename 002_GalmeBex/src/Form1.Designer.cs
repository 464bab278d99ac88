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
            this.menuReadSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReadFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.groupRSGaz = new System.Windows.Forms.GroupBox();
            this.lblRSBaud = new System.Windows.Forms.Label();
            this.cbRSBaud = new System.Windows.Forms.ComboBox();
            this.lblRSTimeout = new System.Windows.Forms.Label();
            this.tbRSTimeout = new System.Windows.Forms.TextBox();
            this.lblRSPower = new System.Windows.Forms.Label();
            this.cbRSPower = new System.Windows.Forms.ComboBox();
            this.groupRR = new System.Windows.Forms.GroupBox();
            this.lblRR1 = new System.Windows.Forms.Label();
            this.tbRR1 = new System.Windows.Forms.TextBox();
            this.lblRR2 = new System.Windows.Forms.Label();
            this.tbRR2 = new System.Windows.Forms.TextBox();
            this.lblRR3 = new System.Windows.Forms.Label();
            this.tbRR3 = new System.Windows.Forms.TextBox();
            this.lblRR4 = new System.Windows.Forms.Label();
            this.tbRR4 = new System.Windows.Forms.TextBox();
            this.lblRR5 = new System.Windows.Forms.Label();
            this.tbRR5 = new System.Windows.Forms.TextBox();
            this.groupRC = new System.Windows.Forms.GroupBox();
            this.lblRCTimeout = new System.Windows.Forms.Label();
            this.tbRCTimeout = new System.Windows.Forms.TextBox();
            this.lblRCMode = new System.Windows.Forms.Label();
            this.cbRCMode = new System.Windows.Forms.ComboBox();
            this.lblRCPort = new System.Windows.Forms.Label();
            this.tbRCPort = new System.Windows.Forms.TextBox();
            this.lblRCAfter = new System.Windows.Forms.Label();
            this.tbRCAfter = new System.Windows.Forms.TextBox();
            this.lblRCCycle = new System.Windows.Forms.Label();
            this.tbRCCycle = new System.Windows.Forms.TextBox();
            this.groupTCMB = new System.Windows.Forms.GroupBox();
            this.lblTMode = new System.Windows.Forms.Label();
            this.cbTMode = new System.Windows.Forms.ComboBox();
            this.lblCmbTime = new System.Windows.Forms.Label();
            this.btnClock = new System.Windows.Forms.Button();
            this.groupSIM = new System.Windows.Forms.GroupBox();
            this.lblSim1 = new System.Windows.Forms.Label();
            this.tbSim1 = new System.Windows.Forms.TextBox();
            this.lblSim2 = new System.Windows.Forms.Label();
            this.tbSim2 = new System.Windows.Forms.TextBox();
            this.lblSim3 = new System.Windows.Forms.Label();
            this.tbSim3 = new System.Windows.Forms.TextBox();
            this.lblSim4 = new System.Windows.Forms.Label();
            this.tbSim4 = new System.Windows.Forms.TextBox();
            this.lblSim5 = new System.Windows.Forms.Label();
            this.tbSim5 = new System.Windows.Forms.TextBox();
            this.groupGsmSw = new System.Windows.Forms.GroupBox();
            this.chkGsmSoft = new System.Windows.Forms.CheckBox();
            this.chkGsmHard = new System.Windows.Forms.CheckBox();
            this.groupActive = new System.Windows.Forms.GroupBox();
            this.chkWeek = new System.Windows.Forms.CheckBox();
            this.chkYear = new System.Windows.Forms.CheckBox();
            this.chkExcl = new System.Windows.Forms.CheckBox();
            this.chkWorkDay = new System.Windows.Forms.CheckBox();
            this.chkFirstN = new System.Windows.Forms.CheckBox();
            this.nudFirstN = new System.Windows.Forms.NumericUpDown();
            this.chkEvery = new System.Windows.Forms.CheckBox();
            this.nudEveryN = new System.Windows.Forms.NumericUpDown();
            this.chkFreeDay = new System.Windows.Forms.CheckBox();
            this.lblDaysFrom = new System.Windows.Forms.Label();
            this.dtpEvery = new System.Windows.Forms.DateTimePicker();
            this.tabHarm = new System.Windows.Forms.TabControl();
            this.tpWeek = new System.Windows.Forms.TabPage();
            this.tpYear = new System.Windows.Forms.TabPage();
            this.tpFete = new System.Windows.Forms.TabPage();
            this.tpHours = new System.Windows.Forms.TabPage();
            this.gridWeek = new System.Windows.Forms.DataGridView();
            this.gridYear = new System.Windows.Forms.DataGridView();
            this.gridFete = new System.Windows.Forms.DataGridView();
            this.gridHours = new System.Windows.Forms.DataGridView();
            this.tabSms = new System.Windows.Forms.TabControl();
            this.tpSmsConfig = new System.Windows.Forms.TabPage();
            this.tpSmsText = new System.Windows.Forms.TabPage();
            this.groupSmsTel = new System.Windows.Forms.GroupBox();
            this.lblSmsTel1 = new System.Windows.Forms.Label();
            this.tbSmsTel1 = new System.Windows.Forms.TextBox();
            this.lblSmsTel2 = new System.Windows.Forms.Label();
            this.tbSmsTel2 = new System.Windows.Forms.TextBox();
            this.lblSmsTel3 = new System.Windows.Forms.Label();
            this.tbSmsTel3 = new System.Windows.Forms.TextBox();
            this.lblSmsTel4 = new System.Windows.Forms.Label();
            this.tbSmsTel4 = new System.Windows.Forms.TextBox();
            this.gridSmsFlags = new System.Windows.Forms.DataGridView();
            this.groupInState = new System.Windows.Forms.GroupBox();
            this.chkOnline = new System.Windows.Forms.CheckBox();
            this.chkIN1 = new System.Windows.Forms.CheckBox();
            this.chkIN2 = new System.Windows.Forms.CheckBox();
            this.chkIN3 = new System.Windows.Forms.CheckBox();
            this.chkIN4 = new System.Windows.Forms.CheckBox();
            this.groupLegend = new System.Windows.Forms.GroupBox();
            this.lblLegend = new System.Windows.Forms.Label();
            this.lblSmsText0 = new System.Windows.Forms.Label();
            this.tbSmsText0 = new System.Windows.Forms.TextBox();
            this.lblSmsText1 = new System.Windows.Forms.Label();
            this.tbSmsText1 = new System.Windows.Forms.TextBox();
            this.lblSmsText2 = new System.Windows.Forms.Label();
            this.tbSmsText2 = new System.Windows.Forms.TextBox();
            this.lblSmsText3 = new System.Windows.Forms.Label();
            this.tbSmsText3 = new System.Windows.Forms.TextBox();
            this.lblSmsText4 = new System.Windows.Forms.Label();
            this.tbSmsText4 = new System.Windows.Forms.TextBox();
            this.lblSmsText5 = new System.Windows.Forms.Label();
            this.tbSmsText5 = new System.Windows.Forms.TextBox();
            this.lblSmsText6 = new System.Windows.Forms.Label();
            this.tbSmsText6 = new System.Windows.Forms.TextBox();
            this.lblSmsText7 = new System.Windows.Forms.Label();
            this.tbSmsText7 = new System.Windows.Forms.TextBox();
            this.lblSmsText8 = new System.Windows.Forms.Label();
            this.tbSmsText8 = new System.Windows.Forms.TextBox();
            this.lblSmsText9 = new System.Windows.Forms.Label();
            this.tbSmsText9 = new System.Windows.Forms.TextBox();
            this.menuReset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuChangePass = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAlarmsLast = new System.Windows.Forms.Button();
            this.btnAlarmsNew = new System.Windows.Forms.Button();
            this.btnAlarmsExport = new System.Windows.Forms.Button();
            this.btnAlarmsErase = new System.Windows.Forms.Button();
            this.lvAlarms = new System.Windows.Forms.ListView();
            this.btnDiagRead = new System.Windows.Forms.Button();
            this.chkDiagPoll = new System.Windows.Forms.CheckBox();
            this.nudDiagInterval = new System.Windows.Forms.NumericUpDown();
            this.lblDgl = new System.Windows.Forms.Label();
            this.tbDiag = new System.Windows.Forms.TextBox();
            this.groupAT = new System.Windows.Forms.GroupBox();
            this.btnAtOn = new System.Windows.Forms.Button();
            this.btnAtOff = new System.Windows.Forms.Button();
            this.tbAtCmd = new System.Windows.Forms.TextBox();
            this.btnAtSend = new System.Windows.Forms.Button();
            this.tbAtOut = new System.Windows.Forms.TextBox();
            this.groupUsers = new System.Windows.Forms.GroupBox();
            this.chkUser1 = new System.Windows.Forms.CheckBox();
            this.tbUPass1 = new System.Windows.Forms.TextBox();
            this.chkUser2 = new System.Windows.Forms.CheckBox();
            this.tbUPass2 = new System.Windows.Forms.TextBox();
            this.chkUser3 = new System.Windows.Forms.CheckBox();
            this.tbUPass3 = new System.Windows.Forms.TextBox();
            this.chkUser4 = new System.Windows.Forms.CheckBox();
            this.tbUPass4 = new System.Windows.Forms.TextBox();
            this.btnPassChange = new System.Windows.Forms.Button();
            this.menuModem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAdvance = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUpFirm = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUpFirmGSM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUpGalmeBex = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAutoUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTransmitSniff = new System.Windows.Forms.ToolStripMenuItem();
            this.lblModemInit = new System.Windows.Forms.Label();
            this.tbModemInit = new System.Windows.Forms.TextBox();
            this.groupAdrBook = new System.Windows.Forms.GroupBox();
            this.gridAdrBook = new System.Windows.Forms.DataGridView();
            this.btnAdrUse = new System.Windows.Forms.Button();
            this.btnAdrSave = new System.Windows.Forms.Button();
            this.groupAdvanced = new System.Windows.Forms.GroupBox();
            this.lblDelayTCP = new System.Windows.Forms.Label();
            this.nudDelayTCP = new System.Windows.Forms.NumericUpDown();
            this.lblUpdateURL = new System.Windows.Forms.Label();
            this.tbUpdateURL = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsPC = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsCMB = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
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
            this.groupRSGaz.SuspendLayout();
            this.groupRR.SuspendLayout();
            this.groupRC.SuspendLayout();
            this.groupTCMB.SuspendLayout();
            this.groupSIM.SuspendLayout();
            this.groupGsmSw.SuspendLayout();
            this.groupActive.SuspendLayout();
            this.tabHarm.SuspendLayout();
            this.tpWeek.SuspendLayout();
            this.tpYear.SuspendLayout();
            this.tpFete.SuspendLayout();
            this.tpHours.SuspendLayout();
            this.tabSms.SuspendLayout();
            this.tpSmsConfig.SuspendLayout();
            this.tpSmsText.SuspendLayout();
            this.groupSmsTel.SuspendLayout();
            this.groupInState.SuspendLayout();
            this.groupLegend.SuspendLayout();
            this.groupAT.SuspendLayout();
            this.groupUsers.SuspendLayout();
            this.groupAdrBook.SuspendLayout();
            this.groupAdvanced.SuspendLayout();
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
            this.menuMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuReadSettings,
            this.menuSaveToFile,
            this.menuReadFromFile,
            this.menuReset});
            this.menuMenu.Name = "menuMenu";
            // 
            // menuSettings
            // 
            this.menuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuChangePass,
            this.menuModem,
            this.menuAdvance,
            this.menuUpFirm,
            this.menuUpFirmGSM,
            this.menuUpGalmeBex,
            this.menuAutoUpdate});
            this.menuSettings.Name = "menuSettings";
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAbout,
            this.menuTransmitSniff});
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
            this.tabConnecting.Controls.Add(this.groupAdrBook);
            this.tabConnecting.Controls.Add(this.groupAdvanced);
            this.tabConnecting.Padding = new System.Windows.Forms.Padding(3);
            this.tabConnecting.UseVisualStyleBackColor = true;
            this.tabConnecting.Name = "tabConnecting";
            this.tabConnecting.Size = new System.Drawing.Size(772, 486);
            // 
            // tabSetting
            // 
            this.tabSetting.Controls.Add(this.groupRSGaz);
            this.tabSetting.Controls.Add(this.groupRR);
            this.tabSetting.Controls.Add(this.groupRC);
            this.tabSetting.Controls.Add(this.groupTCMB);
            this.tabSetting.Controls.Add(this.groupSIM);
            this.tabSetting.Controls.Add(this.groupUsers);
            this.tabSetting.Padding = new System.Windows.Forms.Padding(3);
            this.tabSetting.UseVisualStyleBackColor = true;
            this.tabSetting.Name = "tabSetting";
            this.tabSetting.Size = new System.Drawing.Size(772, 486);
            // 
            // tabHarmonogram
            // 
            this.tabHarmonogram.Controls.Add(this.groupGsmSw);
            this.tabHarmonogram.Controls.Add(this.groupActive);
            this.tabHarmonogram.Controls.Add(this.tabHarm);
            this.tabHarmonogram.Padding = new System.Windows.Forms.Padding(3);
            this.tabHarmonogram.UseVisualStyleBackColor = true;
            this.tabHarmonogram.Name = "tabHarmonogram";
            this.tabHarmonogram.Size = new System.Drawing.Size(772, 486);
            // 
            // tabSMS
            // 
            this.tabSMS.Controls.Add(this.tabSms);
            this.tabSMS.Padding = new System.Windows.Forms.Padding(3);
            this.tabSMS.UseVisualStyleBackColor = true;
            this.tabSMS.Name = "tabSMS";
            this.tabSMS.Size = new System.Drawing.Size(772, 486);
            // 
            // tabAlarms
            // 
            this.tabAlarms.Controls.Add(this.btnAlarmsLast);
            this.tabAlarms.Controls.Add(this.btnAlarmsNew);
            this.tabAlarms.Controls.Add(this.btnAlarmsExport);
            this.tabAlarms.Controls.Add(this.btnAlarmsErase);
            this.tabAlarms.Controls.Add(this.lvAlarms);
            this.tabAlarms.Padding = new System.Windows.Forms.Padding(3);
            this.tabAlarms.UseVisualStyleBackColor = true;
            this.tabAlarms.Name = "tabAlarms";
            this.tabAlarms.Size = new System.Drawing.Size(772, 486);
            // 
            // tabDiagnostic
            // 
            this.tabDiagnostic.Controls.Add(this.btnDiagRead);
            this.tabDiagnostic.Controls.Add(this.chkDiagPoll);
            this.tabDiagnostic.Controls.Add(this.nudDiagInterval);
            this.tabDiagnostic.Controls.Add(this.lblDgl);
            this.tabDiagnostic.Controls.Add(this.tbDiag);
            this.tabDiagnostic.Controls.Add(this.groupAT);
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
            this.groupCom.Controls.Add(this.lblModemInit);
            this.groupCom.Controls.Add(this.tbModemInit);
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
            // menuReadSettings
            // 
            this.menuReadSettings.Click += new System.EventHandler(this.menuReadSettings_Click);
            this.menuReadSettings.Name = "menuReadSettings";
            // 
            // menuSaveToFile
            // 
            this.menuSaveToFile.Click += new System.EventHandler(this.menuSaveToFile_Click);
            this.menuSaveToFile.Name = "menuSaveToFile";
            // 
            // menuReadFromFile
            // 
            this.menuReadFromFile.Click += new System.EventHandler(this.menuReadFromFile_Click);
            this.menuReadFromFile.Name = "menuReadFromFile";
            // 
            // btnRead
            // 
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.menuReadSettings_Click);
            this.btnRead.Location = new System.Drawing.Point(8, 544);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(140, 26);
            this.btnRead.TabIndex = 2;
            // 
            // btnSend
            // 
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.btnSend.Location = new System.Drawing.Point(156, 544);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(140, 26);
            this.btnSend.TabIndex = 3;
            // 
            // groupRSGaz
            // 
            this.groupRSGaz.Controls.Add(this.lblRSBaud);
            this.groupRSGaz.Controls.Add(this.cbRSBaud);
            this.groupRSGaz.Controls.Add(this.lblRSTimeout);
            this.groupRSGaz.Controls.Add(this.tbRSTimeout);
            this.groupRSGaz.Controls.Add(this.lblRSPower);
            this.groupRSGaz.Controls.Add(this.cbRSPower);
            this.groupRSGaz.TabStop = false;
            this.groupRSGaz.Location = new System.Drawing.Point(8, 8);
            this.groupRSGaz.Name = "groupRSGaz";
            this.groupRSGaz.Size = new System.Drawing.Size(370, 110);
            this.groupRSGaz.TabIndex = 0;
            // 
            // lblRSBaud
            // 
            this.lblRSBaud.AutoSize = true;
            this.lblRSBaud.Location = new System.Drawing.Point(10, 24);
            this.lblRSBaud.Name = "lblRSBaud";
            this.lblRSBaud.Size = new System.Drawing.Size(130, 13);
            this.lblRSBaud.TabIndex = 0;
            // 
            // cbRSBaud
            // 
            this.cbRSBaud.FormattingEnabled = true;
            this.cbRSBaud.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400"});
            this.cbRSBaud.Location = new System.Drawing.Point(150, 20);
            this.cbRSBaud.Name = "cbRSBaud";
            this.cbRSBaud.Size = new System.Drawing.Size(120, 21);
            this.cbRSBaud.TabIndex = 1;
            // 
            // lblRSTimeout
            // 
            this.lblRSTimeout.AutoSize = true;
            this.lblRSTimeout.Location = new System.Drawing.Point(10, 52);
            this.lblRSTimeout.Name = "lblRSTimeout";
            this.lblRSTimeout.Size = new System.Drawing.Size(130, 13);
            this.lblRSTimeout.TabIndex = 2;
            // 
            // tbRSTimeout
            // 
            this.tbRSTimeout.Location = new System.Drawing.Point(150, 48);
            this.tbRSTimeout.Name = "tbRSTimeout";
            this.tbRSTimeout.Size = new System.Drawing.Size(120, 20);
            this.tbRSTimeout.TabIndex = 3;
            // 
            // lblRSPower
            // 
            this.lblRSPower.AutoSize = true;
            this.lblRSPower.Location = new System.Drawing.Point(10, 80);
            this.lblRSPower.Name = "lblRSPower";
            this.lblRSPower.Size = new System.Drawing.Size(130, 13);
            this.lblRSPower.TabIndex = 4;
            // 
            // cbRSPower
            // 
            this.cbRSPower.FormattingEnabled = true;
            this.cbRSPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRSPower.Location = new System.Drawing.Point(150, 76);
            this.cbRSPower.Name = "cbRSPower";
            this.cbRSPower.Size = new System.Drawing.Size(200, 21);
            this.cbRSPower.TabIndex = 5;
            // 
            // groupRR
            // 
            this.groupRR.Controls.Add(this.lblRR1);
            this.groupRR.Controls.Add(this.tbRR1);
            this.groupRR.Controls.Add(this.lblRR2);
            this.groupRR.Controls.Add(this.tbRR2);
            this.groupRR.Controls.Add(this.lblRR3);
            this.groupRR.Controls.Add(this.tbRR3);
            this.groupRR.Controls.Add(this.lblRR4);
            this.groupRR.Controls.Add(this.tbRR4);
            this.groupRR.Controls.Add(this.lblRR5);
            this.groupRR.Controls.Add(this.tbRR5);
            this.groupRR.TabStop = false;
            this.groupRR.Location = new System.Drawing.Point(8, 124);
            this.groupRR.Name = "groupRR";
            this.groupRR.Size = new System.Drawing.Size(370, 164);
            this.groupRR.TabIndex = 1;
            // 
            // lblRR1
            // 
            this.lblRR1.AutoSize = true;
            this.lblRR1.Location = new System.Drawing.Point(10, 24);
            this.lblRR1.Name = "lblRR1";
            this.lblRR1.Size = new System.Drawing.Size(130, 13);
            this.lblRR1.TabIndex = 0;
            // 
            // tbRR1
            // 
            this.tbRR1.Location = new System.Drawing.Point(150, 20);
            this.tbRR1.Name = "tbRR1";
            this.tbRR1.Size = new System.Drawing.Size(200, 20);
            this.tbRR1.TabIndex = 1;
            // 
            // lblRR2
            // 
            this.lblRR2.AutoSize = true;
            this.lblRR2.Location = new System.Drawing.Point(10, 52);
            this.lblRR2.Name = "lblRR2";
            this.lblRR2.Size = new System.Drawing.Size(130, 13);
            this.lblRR2.TabIndex = 2;
            // 
            // tbRR2
            // 
            this.tbRR2.Location = new System.Drawing.Point(150, 48);
            this.tbRR2.Name = "tbRR2";
            this.tbRR2.Size = new System.Drawing.Size(200, 20);
            this.tbRR2.TabIndex = 3;
            // 
            // lblRR3
            // 
            this.lblRR3.AutoSize = true;
            this.lblRR3.Location = new System.Drawing.Point(10, 80);
            this.lblRR3.Name = "lblRR3";
            this.lblRR3.Size = new System.Drawing.Size(130, 13);
            this.lblRR3.TabIndex = 4;
            // 
            // tbRR3
            // 
            this.tbRR3.Location = new System.Drawing.Point(150, 76);
            this.tbRR3.Name = "tbRR3";
            this.tbRR3.Size = new System.Drawing.Size(200, 20);
            this.tbRR3.TabIndex = 5;
            // 
            // lblRR4
            // 
            this.lblRR4.AutoSize = true;
            this.lblRR4.Location = new System.Drawing.Point(10, 108);
            this.lblRR4.Name = "lblRR4";
            this.lblRR4.Size = new System.Drawing.Size(130, 13);
            this.lblRR4.TabIndex = 6;
            // 
            // tbRR4
            // 
            this.tbRR4.Location = new System.Drawing.Point(150, 104);
            this.tbRR4.Name = "tbRR4";
            this.tbRR4.Size = new System.Drawing.Size(200, 20);
            this.tbRR4.TabIndex = 7;
            // 
            // lblRR5
            // 
            this.lblRR5.AutoSize = true;
            this.lblRR5.Location = new System.Drawing.Point(10, 136);
            this.lblRR5.Name = "lblRR5";
            this.lblRR5.Size = new System.Drawing.Size(130, 13);
            this.lblRR5.TabIndex = 8;
            // 
            // tbRR5
            // 
            this.tbRR5.Location = new System.Drawing.Point(150, 132);
            this.tbRR5.Name = "tbRR5";
            this.tbRR5.Size = new System.Drawing.Size(200, 20);
            this.tbRR5.TabIndex = 9;
            // 
            // groupRC
            // 
            this.groupRC.Controls.Add(this.lblRCTimeout);
            this.groupRC.Controls.Add(this.tbRCTimeout);
            this.groupRC.Controls.Add(this.lblRCMode);
            this.groupRC.Controls.Add(this.cbRCMode);
            this.groupRC.Controls.Add(this.lblRCPort);
            this.groupRC.Controls.Add(this.tbRCPort);
            this.groupRC.Controls.Add(this.lblRCAfter);
            this.groupRC.Controls.Add(this.tbRCAfter);
            this.groupRC.Controls.Add(this.lblRCCycle);
            this.groupRC.Controls.Add(this.tbRCCycle);
            this.groupRC.TabStop = false;
            this.groupRC.Location = new System.Drawing.Point(8, 294);
            this.groupRC.Name = "groupRC";
            this.groupRC.Size = new System.Drawing.Size(370, 170);
            this.groupRC.TabIndex = 2;
            // 
            // lblRCTimeout
            // 
            this.lblRCTimeout.AutoSize = true;
            this.lblRCTimeout.Location = new System.Drawing.Point(10, 24);
            this.lblRCTimeout.Name = "lblRCTimeout";
            this.lblRCTimeout.Size = new System.Drawing.Size(180, 13);
            this.lblRCTimeout.TabIndex = 0;
            // 
            // tbRCTimeout
            // 
            this.tbRCTimeout.Location = new System.Drawing.Point(200, 20);
            this.tbRCTimeout.Name = "tbRCTimeout";
            this.tbRCTimeout.Size = new System.Drawing.Size(80, 20);
            this.tbRCTimeout.TabIndex = 1;
            // 
            // lblRCMode
            // 
            this.lblRCMode.AutoSize = true;
            this.lblRCMode.Location = new System.Drawing.Point(10, 52);
            this.lblRCMode.Name = "lblRCMode";
            this.lblRCMode.Size = new System.Drawing.Size(180, 13);
            this.lblRCMode.TabIndex = 2;
            // 
            // cbRCMode
            // 
            this.cbRCMode.FormattingEnabled = true;
            this.cbRCMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRCMode.Items.AddRange(new object[] {
            "TCP",
            "UDP"});
            this.cbRCMode.Location = new System.Drawing.Point(200, 48);
            this.cbRCMode.Name = "cbRCMode";
            this.cbRCMode.Size = new System.Drawing.Size(80, 21);
            this.cbRCMode.TabIndex = 3;
            // 
            // lblRCPort
            // 
            this.lblRCPort.AutoSize = true;
            this.lblRCPort.Location = new System.Drawing.Point(10, 80);
            this.lblRCPort.Name = "lblRCPort";
            this.lblRCPort.Size = new System.Drawing.Size(180, 13);
            this.lblRCPort.TabIndex = 4;
            // 
            // tbRCPort
            // 
            this.tbRCPort.Location = new System.Drawing.Point(200, 76);
            this.tbRCPort.Name = "tbRCPort";
            this.tbRCPort.Size = new System.Drawing.Size(80, 20);
            this.tbRCPort.TabIndex = 5;
            // 
            // lblRCAfter
            // 
            this.lblRCAfter.AutoSize = true;
            this.lblRCAfter.Location = new System.Drawing.Point(10, 108);
            this.lblRCAfter.Name = "lblRCAfter";
            this.lblRCAfter.Size = new System.Drawing.Size(180, 13);
            this.lblRCAfter.TabIndex = 6;
            // 
            // tbRCAfter
            // 
            this.tbRCAfter.Location = new System.Drawing.Point(200, 104);
            this.tbRCAfter.Name = "tbRCAfter";
            this.tbRCAfter.Size = new System.Drawing.Size(80, 20);
            this.tbRCAfter.TabIndex = 7;
            // 
            // lblRCCycle
            // 
            this.lblRCCycle.AutoSize = true;
            this.lblRCCycle.Location = new System.Drawing.Point(10, 136);
            this.lblRCCycle.Name = "lblRCCycle";
            this.lblRCCycle.Size = new System.Drawing.Size(180, 13);
            this.lblRCCycle.TabIndex = 8;
            // 
            // tbRCCycle
            // 
            this.tbRCCycle.Location = new System.Drawing.Point(200, 132);
            this.tbRCCycle.Name = "tbRCCycle";
            this.tbRCCycle.Size = new System.Drawing.Size(80, 20);
            this.tbRCCycle.TabIndex = 9;
            // 
            // groupTCMB
            // 
            this.groupTCMB.Controls.Add(this.lblTMode);
            this.groupTCMB.Controls.Add(this.cbTMode);
            this.groupTCMB.Controls.Add(this.lblCmbTime);
            this.groupTCMB.Controls.Add(this.btnClock);
            this.groupTCMB.TabStop = false;
            this.groupTCMB.Location = new System.Drawing.Point(386, 8);
            this.groupTCMB.Name = "groupTCMB";
            this.groupTCMB.Size = new System.Drawing.Size(378, 110);
            this.groupTCMB.TabIndex = 3;
            // 
            // lblTMode
            // 
            this.lblTMode.AutoSize = true;
            this.lblTMode.Location = new System.Drawing.Point(10, 24);
            this.lblTMode.Name = "lblTMode";
            this.lblTMode.Size = new System.Drawing.Size(130, 13);
            this.lblTMode.TabIndex = 0;
            // 
            // cbTMode
            // 
            this.cbTMode.FormattingEnabled = true;
            this.cbTMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTMode.Location = new System.Drawing.Point(150, 20);
            this.cbTMode.Name = "cbTMode";
            this.cbTMode.Size = new System.Drawing.Size(210, 21);
            this.cbTMode.TabIndex = 1;
            // 
            // lblCmbTime
            // 
            this.lblCmbTime.AutoSize = true;
            this.lblCmbTime.Location = new System.Drawing.Point(10, 52);
            this.lblCmbTime.Name = "lblCmbTime";
            this.lblCmbTime.Size = new System.Drawing.Size(350, 13);
            this.lblCmbTime.TabIndex = 2;
            // 
            // btnClock
            // 
            this.btnClock.UseVisualStyleBackColor = true;
            this.btnClock.Click += new System.EventHandler(this.btnClock_Click);
            this.btnClock.Location = new System.Drawing.Point(150, 74);
            this.btnClock.Name = "btnClock";
            this.btnClock.Size = new System.Drawing.Size(210, 26);
            this.btnClock.TabIndex = 3;
            // 
            // groupSIM
            // 
            this.groupSIM.Controls.Add(this.lblSim1);
            this.groupSIM.Controls.Add(this.tbSim1);
            this.groupSIM.Controls.Add(this.lblSim2);
            this.groupSIM.Controls.Add(this.tbSim2);
            this.groupSIM.Controls.Add(this.lblSim3);
            this.groupSIM.Controls.Add(this.tbSim3);
            this.groupSIM.Controls.Add(this.lblSim4);
            this.groupSIM.Controls.Add(this.tbSim4);
            this.groupSIM.Controls.Add(this.lblSim5);
            this.groupSIM.Controls.Add(this.tbSim5);
            this.groupSIM.TabStop = false;
            this.groupSIM.Location = new System.Drawing.Point(386, 124);
            this.groupSIM.Name = "groupSIM";
            this.groupSIM.Size = new System.Drawing.Size(378, 164);
            this.groupSIM.TabIndex = 4;
            // 
            // lblSim1
            // 
            this.lblSim1.AutoSize = true;
            this.lblSim1.Location = new System.Drawing.Point(10, 24);
            this.lblSim1.Name = "lblSim1";
            this.lblSim1.Size = new System.Drawing.Size(130, 13);
            this.lblSim1.TabIndex = 0;
            // 
            // tbSim1
            // 
            this.tbSim1.Location = new System.Drawing.Point(150, 20);
            this.tbSim1.Name = "tbSim1";
            this.tbSim1.Size = new System.Drawing.Size(210, 20);
            this.tbSim1.TabIndex = 1;
            // 
            // lblSim2
            // 
            this.lblSim2.AutoSize = true;
            this.lblSim2.Location = new System.Drawing.Point(10, 52);
            this.lblSim2.Name = "lblSim2";
            this.lblSim2.Size = new System.Drawing.Size(130, 13);
            this.lblSim2.TabIndex = 2;
            // 
            // tbSim2
            // 
            this.tbSim2.Location = new System.Drawing.Point(150, 48);
            this.tbSim2.Name = "tbSim2";
            this.tbSim2.Size = new System.Drawing.Size(210, 20);
            this.tbSim2.TabIndex = 3;
            // 
            // lblSim3
            // 
            this.lblSim3.AutoSize = true;
            this.lblSim3.Location = new System.Drawing.Point(10, 80);
            this.lblSim3.Name = "lblSim3";
            this.lblSim3.Size = new System.Drawing.Size(130, 13);
            this.lblSim3.TabIndex = 4;
            // 
            // tbSim3
            // 
            this.tbSim3.Location = new System.Drawing.Point(150, 76);
            this.tbSim3.Name = "tbSim3";
            this.tbSim3.Size = new System.Drawing.Size(210, 20);
            this.tbSim3.TabIndex = 5;
            // 
            // lblSim4
            // 
            this.lblSim4.AutoSize = true;
            this.lblSim4.Location = new System.Drawing.Point(10, 108);
            this.lblSim4.Name = "lblSim4";
            this.lblSim4.Size = new System.Drawing.Size(130, 13);
            this.lblSim4.TabIndex = 6;
            // 
            // tbSim4
            // 
            this.tbSim4.Location = new System.Drawing.Point(150, 104);
            this.tbSim4.Name = "tbSim4";
            this.tbSim4.Size = new System.Drawing.Size(210, 20);
            this.tbSim4.TabIndex = 7;
            // 
            // lblSim5
            // 
            this.lblSim5.AutoSize = true;
            this.lblSim5.Location = new System.Drawing.Point(10, 136);
            this.lblSim5.Name = "lblSim5";
            this.lblSim5.Size = new System.Drawing.Size(130, 13);
            this.lblSim5.TabIndex = 8;
            // 
            // tbSim5
            // 
            this.tbSim5.Location = new System.Drawing.Point(150, 132);
            this.tbSim5.Name = "tbSim5";
            this.tbSim5.Size = new System.Drawing.Size(210, 20);
            this.tbSim5.TabIndex = 9;
            // 
            // groupGsmSw
            // 
            this.groupGsmSw.Controls.Add(this.chkGsmSoft);
            this.groupGsmSw.Controls.Add(this.chkGsmHard);
            this.groupGsmSw.TabStop = false;
            this.groupGsmSw.Location = new System.Drawing.Point(8, 8);
            this.groupGsmSw.Name = "groupGsmSw";
            this.groupGsmSw.Size = new System.Drawing.Size(250, 110);
            this.groupGsmSw.TabIndex = 0;
            // 
            // chkGsmSoft
            // 
            this.chkGsmSoft.UseVisualStyleBackColor = true;
            this.chkGsmSoft.Location = new System.Drawing.Point(10, 24);
            this.chkGsmSoft.Name = "chkGsmSoft";
            this.chkGsmSoft.Size = new System.Drawing.Size(230, 22);
            this.chkGsmSoft.TabIndex = 0;
            // 
            // chkGsmHard
            // 
            this.chkGsmHard.UseVisualStyleBackColor = true;
            this.chkGsmHard.Location = new System.Drawing.Point(10, 52);
            this.chkGsmHard.Name = "chkGsmHard";
            this.chkGsmHard.Size = new System.Drawing.Size(230, 22);
            this.chkGsmHard.TabIndex = 1;
            // 
            // groupActive
            // 
            this.groupActive.Controls.Add(this.chkWeek);
            this.groupActive.Controls.Add(this.chkYear);
            this.groupActive.Controls.Add(this.chkExcl);
            this.groupActive.Controls.Add(this.chkWorkDay);
            this.groupActive.Controls.Add(this.chkFirstN);
            this.groupActive.Controls.Add(this.nudFirstN);
            this.groupActive.Controls.Add(this.chkEvery);
            this.groupActive.Controls.Add(this.nudEveryN);
            this.groupActive.Controls.Add(this.chkFreeDay);
            this.groupActive.Controls.Add(this.lblDaysFrom);
            this.groupActive.Controls.Add(this.dtpEvery);
            this.groupActive.TabStop = false;
            this.groupActive.Location = new System.Drawing.Point(266, 8);
            this.groupActive.Name = "groupActive";
            this.groupActive.Size = new System.Drawing.Size(498, 110);
            this.groupActive.TabIndex = 1;
            // 
            // chkWeek
            // 
            this.chkWeek.UseVisualStyleBackColor = true;
            this.chkWeek.Location = new System.Drawing.Point(10, 20);
            this.chkWeek.Name = "chkWeek";
            this.chkWeek.Size = new System.Drawing.Size(110, 22);
            this.chkWeek.TabIndex = 0;
            // 
            // chkYear
            // 
            this.chkYear.UseVisualStyleBackColor = true;
            this.chkYear.Location = new System.Drawing.Point(120, 20);
            this.chkYear.Name = "chkYear";
            this.chkYear.Size = new System.Drawing.Size(110, 22);
            this.chkYear.TabIndex = 1;
            // 
            // chkExcl
            // 
            this.chkExcl.UseVisualStyleBackColor = true;
            this.chkExcl.Location = new System.Drawing.Point(230, 20);
            this.chkExcl.Name = "chkExcl";
            this.chkExcl.Size = new System.Drawing.Size(120, 22);
            this.chkExcl.TabIndex = 2;
            // 
            // chkWorkDay
            // 
            this.chkWorkDay.UseVisualStyleBackColor = true;
            this.chkWorkDay.Location = new System.Drawing.Point(360, 20);
            this.chkWorkDay.Name = "chkWorkDay";
            this.chkWorkDay.Size = new System.Drawing.Size(130, 22);
            this.chkWorkDay.TabIndex = 3;
            // 
            // chkFirstN
            // 
            this.chkFirstN.UseVisualStyleBackColor = true;
            this.chkFirstN.Location = new System.Drawing.Point(10, 48);
            this.chkFirstN.Name = "chkFirstN";
            this.chkFirstN.Size = new System.Drawing.Size(200, 22);
            this.chkFirstN.TabIndex = 4;
            // 
            // nudFirstN
            // 
            this.nudFirstN.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudFirstN.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.nudFirstN.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudFirstN.Location = new System.Drawing.Point(210, 48);
            this.nudFirstN.Name = "nudFirstN";
            this.nudFirstN.Size = new System.Drawing.Size(50, 20);
            this.nudFirstN.TabIndex = 5;
            // 
            // chkEvery
            // 
            this.chkEvery.UseVisualStyleBackColor = true;
            this.chkEvery.Location = new System.Drawing.Point(270, 48);
            this.chkEvery.Name = "chkEvery";
            this.chkEvery.Size = new System.Drawing.Size(80, 22);
            this.chkEvery.TabIndex = 6;
            // 
            // nudEveryN
            // 
            this.nudEveryN.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudEveryN.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.nudEveryN.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudEveryN.Location = new System.Drawing.Point(350, 48);
            this.nudEveryN.Name = "nudEveryN";
            this.nudEveryN.Size = new System.Drawing.Size(50, 20);
            this.nudEveryN.TabIndex = 7;
            // 
            // chkFreeDay
            // 
            this.chkFreeDay.UseVisualStyleBackColor = true;
            this.chkFreeDay.Location = new System.Drawing.Point(10, 76);
            this.chkFreeDay.Name = "chkFreeDay";
            this.chkFreeDay.Size = new System.Drawing.Size(200, 22);
            this.chkFreeDay.TabIndex = 8;
            // 
            // lblDaysFrom
            // 
            this.lblDaysFrom.AutoSize = true;
            this.lblDaysFrom.Location = new System.Drawing.Point(270, 80);
            this.lblDaysFrom.Name = "lblDaysFrom";
            this.lblDaysFrom.Size = new System.Drawing.Size(70, 13);
            this.lblDaysFrom.TabIndex = 9;
            // 
            // dtpEvery
            // 
            this.dtpEvery.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEvery.Location = new System.Drawing.Point(350, 76);
            this.dtpEvery.Name = "dtpEvery";
            this.dtpEvery.Size = new System.Drawing.Size(130, 20);
            this.dtpEvery.TabIndex = 10;
            // 
            // tabHarm
            // 
            this.tabHarm.Controls.Add(this.tpWeek);
            this.tabHarm.Controls.Add(this.tpYear);
            this.tabHarm.Controls.Add(this.tpFete);
            this.tabHarm.Controls.Add(this.tpHours);
            this.tabHarm.SelectedIndex = 0;
            this.tabHarm.Location = new System.Drawing.Point(8, 124);
            this.tabHarm.Name = "tabHarm";
            this.tabHarm.Size = new System.Drawing.Size(756, 356);
            this.tabHarm.TabIndex = 2;
            // 
            // tpWeek
            // 
            this.tpWeek.Controls.Add(this.gridWeek);
            this.tpWeek.Padding = new System.Windows.Forms.Padding(3);
            this.tpWeek.UseVisualStyleBackColor = true;
            this.tpWeek.Name = "tpWeek";
            this.tpWeek.Size = new System.Drawing.Size(740, 330);
            // 
            // tpYear
            // 
            this.tpYear.Controls.Add(this.gridYear);
            this.tpYear.Padding = new System.Windows.Forms.Padding(3);
            this.tpYear.UseVisualStyleBackColor = true;
            this.tpYear.Name = "tpYear";
            this.tpYear.Size = new System.Drawing.Size(740, 330);
            // 
            // tpFete
            // 
            this.tpFete.Controls.Add(this.gridFete);
            this.tpFete.Padding = new System.Windows.Forms.Padding(3);
            this.tpFete.UseVisualStyleBackColor = true;
            this.tpFete.Name = "tpFete";
            this.tpFete.Size = new System.Drawing.Size(740, 330);
            // 
            // tpHours
            // 
            this.tpHours.Controls.Add(this.gridHours);
            this.tpHours.Padding = new System.Windows.Forms.Padding(3);
            this.tpHours.UseVisualStyleBackColor = true;
            this.tpHours.Name = "tpHours";
            this.tpHours.Size = new System.Drawing.Size(740, 330);
            // 
            // gridWeek
            // 
            this.gridWeek.AllowUserToAddRows = false;
            this.gridWeek.AllowUserToDeleteRows = false;
            this.gridWeek.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridWeek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridWeek.RowHeadersWidth = 90;
            this.gridWeek.Name = "gridWeek";
            this.gridWeek.Size = new System.Drawing.Size(740, 320);
            this.gridWeek.TabIndex = 0;
            // 
            // gridYear
            // 
            this.gridYear.AllowUserToAddRows = false;
            this.gridYear.AllowUserToDeleteRows = false;
            this.gridYear.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridYear.RowHeadersWidth = 90;
            this.gridYear.Name = "gridYear";
            this.gridYear.Size = new System.Drawing.Size(740, 320);
            this.gridYear.TabIndex = 0;
            // 
            // gridFete
            // 
            this.gridFete.AllowUserToAddRows = false;
            this.gridFete.AllowUserToDeleteRows = false;
            this.gridFete.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFete.RowHeadersWidth = 90;
            this.gridFete.Name = "gridFete";
            this.gridFete.Size = new System.Drawing.Size(740, 320);
            this.gridFete.TabIndex = 0;
            // 
            // gridHours
            // 
            this.gridHours.AllowUserToAddRows = false;
            this.gridHours.AllowUserToDeleteRows = false;
            this.gridHours.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHours.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHours.RowHeadersWidth = 90;
            this.gridHours.Name = "gridHours";
            this.gridHours.Size = new System.Drawing.Size(740, 320);
            this.gridHours.TabIndex = 0;
            // 
            // tabSms
            // 
            this.tabSms.Controls.Add(this.tpSmsConfig);
            this.tabSms.Controls.Add(this.tpSmsText);
            this.tabSms.SelectedIndex = 0;
            this.tabSms.Location = new System.Drawing.Point(8, 8);
            this.tabSms.Name = "tabSms";
            this.tabSms.Size = new System.Drawing.Size(756, 470);
            this.tabSms.TabIndex = 0;
            // 
            // tpSmsConfig
            // 
            this.tpSmsConfig.Controls.Add(this.groupSmsTel);
            this.tpSmsConfig.Controls.Add(this.gridSmsFlags);
            this.tpSmsConfig.Controls.Add(this.groupInState);
            this.tpSmsConfig.Controls.Add(this.groupLegend);
            this.tpSmsConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tpSmsConfig.UseVisualStyleBackColor = true;
            this.tpSmsConfig.Name = "tpSmsConfig";
            this.tpSmsConfig.Size = new System.Drawing.Size(740, 330);
            // 
            // tpSmsText
            // 
            this.tpSmsText.Controls.Add(this.lblSmsText0);
            this.tpSmsText.Controls.Add(this.tbSmsText0);
            this.tpSmsText.Controls.Add(this.lblSmsText1);
            this.tpSmsText.Controls.Add(this.tbSmsText1);
            this.tpSmsText.Controls.Add(this.lblSmsText2);
            this.tpSmsText.Controls.Add(this.tbSmsText2);
            this.tpSmsText.Controls.Add(this.lblSmsText3);
            this.tpSmsText.Controls.Add(this.tbSmsText3);
            this.tpSmsText.Controls.Add(this.lblSmsText4);
            this.tpSmsText.Controls.Add(this.tbSmsText4);
            this.tpSmsText.Controls.Add(this.lblSmsText5);
            this.tpSmsText.Controls.Add(this.tbSmsText5);
            this.tpSmsText.Controls.Add(this.lblSmsText6);
            this.tpSmsText.Controls.Add(this.tbSmsText6);
            this.tpSmsText.Controls.Add(this.lblSmsText7);
            this.tpSmsText.Controls.Add(this.tbSmsText7);
            this.tpSmsText.Controls.Add(this.lblSmsText8);
            this.tpSmsText.Controls.Add(this.tbSmsText8);
            this.tpSmsText.Controls.Add(this.lblSmsText9);
            this.tpSmsText.Controls.Add(this.tbSmsText9);
            this.tpSmsText.Padding = new System.Windows.Forms.Padding(3);
            this.tpSmsText.UseVisualStyleBackColor = true;
            this.tpSmsText.Name = "tpSmsText";
            this.tpSmsText.Size = new System.Drawing.Size(740, 330);
            // 
            // groupSmsTel
            // 
            this.groupSmsTel.Controls.Add(this.lblSmsTel1);
            this.groupSmsTel.Controls.Add(this.tbSmsTel1);
            this.groupSmsTel.Controls.Add(this.lblSmsTel2);
            this.groupSmsTel.Controls.Add(this.tbSmsTel2);
            this.groupSmsTel.Controls.Add(this.lblSmsTel3);
            this.groupSmsTel.Controls.Add(this.tbSmsTel3);
            this.groupSmsTel.Controls.Add(this.lblSmsTel4);
            this.groupSmsTel.Controls.Add(this.tbSmsTel4);
            this.groupSmsTel.TabStop = false;
            this.groupSmsTel.Location = new System.Drawing.Point(8, 8);
            this.groupSmsTel.Name = "groupSmsTel";
            this.groupSmsTel.Size = new System.Drawing.Size(300, 150);
            this.groupSmsTel.TabIndex = 0;
            // 
            // lblSmsTel1
            // 
            this.lblSmsTel1.AutoSize = true;
            this.lblSmsTel1.Location = new System.Drawing.Point(10, 24);
            this.lblSmsTel1.Name = "lblSmsTel1";
            this.lblSmsTel1.Size = new System.Drawing.Size(80, 13);
            this.lblSmsTel1.TabIndex = 0;
            // 
            // tbSmsTel1
            // 
            this.tbSmsTel1.Location = new System.Drawing.Point(100, 20);
            this.tbSmsTel1.Name = "tbSmsTel1";
            this.tbSmsTel1.Size = new System.Drawing.Size(180, 20);
            this.tbSmsTel1.TabIndex = 1;
            // 
            // lblSmsTel2
            // 
            this.lblSmsTel2.AutoSize = true;
            this.lblSmsTel2.Location = new System.Drawing.Point(10, 52);
            this.lblSmsTel2.Name = "lblSmsTel2";
            this.lblSmsTel2.Size = new System.Drawing.Size(80, 13);
            this.lblSmsTel2.TabIndex = 2;
            // 
            // tbSmsTel2
            // 
            this.tbSmsTel2.Location = new System.Drawing.Point(100, 48);
            this.tbSmsTel2.Name = "tbSmsTel2";
            this.tbSmsTel2.Size = new System.Drawing.Size(180, 20);
            this.tbSmsTel2.TabIndex = 3;
            // 
            // lblSmsTel3
            // 
            this.lblSmsTel3.AutoSize = true;
            this.lblSmsTel3.Location = new System.Drawing.Point(10, 80);
            this.lblSmsTel3.Name = "lblSmsTel3";
            this.lblSmsTel3.Size = new System.Drawing.Size(80, 13);
            this.lblSmsTel3.TabIndex = 4;
            // 
            // tbSmsTel3
            // 
            this.tbSmsTel3.Location = new System.Drawing.Point(100, 76);
            this.tbSmsTel3.Name = "tbSmsTel3";
            this.tbSmsTel3.Size = new System.Drawing.Size(180, 20);
            this.tbSmsTel3.TabIndex = 5;
            // 
            // lblSmsTel4
            // 
            this.lblSmsTel4.AutoSize = true;
            this.lblSmsTel4.Location = new System.Drawing.Point(10, 108);
            this.lblSmsTel4.Name = "lblSmsTel4";
            this.lblSmsTel4.Size = new System.Drawing.Size(80, 13);
            this.lblSmsTel4.TabIndex = 6;
            // 
            // tbSmsTel4
            // 
            this.tbSmsTel4.Location = new System.Drawing.Point(100, 104);
            this.tbSmsTel4.Name = "tbSmsTel4";
            this.tbSmsTel4.Size = new System.Drawing.Size(180, 20);
            this.tbSmsTel4.TabIndex = 7;
            // 
            // gridSmsFlags
            // 
            this.gridSmsFlags.AllowUserToAddRows = false;
            this.gridSmsFlags.AllowUserToDeleteRows = false;
            this.gridSmsFlags.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSmsFlags.Dock = System.Windows.Forms.DockStyle.None;
            this.gridSmsFlags.RowHeadersWidth = 90;
            this.gridSmsFlags.Location = new System.Drawing.Point(316, 8);
            this.gridSmsFlags.Name = "gridSmsFlags";
            this.gridSmsFlags.Size = new System.Drawing.Size(420, 150);
            this.gridSmsFlags.TabIndex = 1;
            // 
            // groupInState
            // 
            this.groupInState.Controls.Add(this.chkOnline);
            this.groupInState.Controls.Add(this.chkIN1);
            this.groupInState.Controls.Add(this.chkIN2);
            this.groupInState.Controls.Add(this.chkIN3);
            this.groupInState.Controls.Add(this.chkIN4);
            this.groupInState.TabStop = false;
            this.groupInState.Location = new System.Drawing.Point(8, 166);
            this.groupInState.Name = "groupInState";
            this.groupInState.Size = new System.Drawing.Size(728, 60);
            this.groupInState.TabIndex = 2;
            // 
            // chkOnline
            // 
            this.chkOnline.UseVisualStyleBackColor = true;
            this.chkOnline.Location = new System.Drawing.Point(10, 24);
            this.chkOnline.Name = "chkOnline";
            this.chkOnline.Size = new System.Drawing.Size(200, 22);
            this.chkOnline.TabIndex = 0;
            // 
            // chkIN1
            // 
            this.chkIN1.UseVisualStyleBackColor = true;
            this.chkIN1.Location = new System.Drawing.Point(220, 24);
            this.chkIN1.Name = "chkIN1";
            this.chkIN1.Size = new System.Drawing.Size(100, 22);
            this.chkIN1.TabIndex = 1;
            // 
            // chkIN2
            // 
            this.chkIN2.UseVisualStyleBackColor = true;
            this.chkIN2.Location = new System.Drawing.Point(330, 24);
            this.chkIN2.Name = "chkIN2";
            this.chkIN2.Size = new System.Drawing.Size(100, 22);
            this.chkIN2.TabIndex = 2;
            // 
            // chkIN3
            // 
            this.chkIN3.UseVisualStyleBackColor = true;
            this.chkIN3.Location = new System.Drawing.Point(440, 24);
            this.chkIN3.Name = "chkIN3";
            this.chkIN3.Size = new System.Drawing.Size(100, 22);
            this.chkIN3.TabIndex = 3;
            // 
            // chkIN4
            // 
            this.chkIN4.UseVisualStyleBackColor = true;
            this.chkIN4.Location = new System.Drawing.Point(550, 24);
            this.chkIN4.Name = "chkIN4";
            this.chkIN4.Size = new System.Drawing.Size(100, 22);
            this.chkIN4.TabIndex = 4;
            // 
            // groupLegend
            // 
            this.groupLegend.Controls.Add(this.lblLegend);
            this.groupLegend.TabStop = false;
            this.groupLegend.Location = new System.Drawing.Point(8, 232);
            this.groupLegend.Name = "groupLegend";
            this.groupLegend.Size = new System.Drawing.Size(728, 80);
            this.groupLegend.TabIndex = 3;
            // 
            // lblLegend
            // 
            this.lblLegend.AutoSize = true;
            this.lblLegend.Location = new System.Drawing.Point(10, 20);
            this.lblLegend.Name = "lblLegend";
            this.lblLegend.Size = new System.Drawing.Size(700, 13);
            this.lblLegend.TabIndex = 0;
            // 
            // lblSmsText0
            // 
            this.lblSmsText0.AutoSize = true;
            this.lblSmsText0.Location = new System.Drawing.Point(10, 12);
            this.lblSmsText0.Name = "lblSmsText0";
            this.lblSmsText0.Size = new System.Drawing.Size(200, 13);
            this.lblSmsText0.TabIndex = 0;
            // 
            // tbSmsText0
            // 
            this.tbSmsText0.Location = new System.Drawing.Point(220, 8);
            this.tbSmsText0.Name = "tbSmsText0";
            this.tbSmsText0.Size = new System.Drawing.Size(500, 20);
            this.tbSmsText0.TabIndex = 1;
            // 
            // lblSmsText1
            // 
            this.lblSmsText1.AutoSize = true;
            this.lblSmsText1.Location = new System.Drawing.Point(10, 46);
            this.lblSmsText1.Name = "lblSmsText1";
            this.lblSmsText1.Size = new System.Drawing.Size(200, 13);
            this.lblSmsText1.TabIndex = 2;
            // 
            // tbSmsText1
            // 
            this.tbSmsText1.Location = new System.Drawing.Point(220, 42);
            this.tbSmsText1.Name = "tbSmsText1";
            this.tbSmsText1.Size = new System.Drawing.Size(500, 20);
            this.tbSmsText1.TabIndex = 3;
            // 
            // lblSmsText2
            // 
            this.lblSmsText2.AutoSize = true;
            this.lblSmsText2.Location = new System.Drawing.Point(10, 80);
            this.lblSmsText2.Name = "lblSmsText2";
            this.lblSmsText2.Size = new System.Drawing.Size(200, 13);
            this.lblSmsText2.TabIndex = 4;
            // 
            // tbSmsText2
            // 
            this.tbSmsText2.Location = new System.Drawing.Point(220, 76);
            this.tbSmsText2.Name = "tbSmsText2";
            this.tbSmsText2.Size = new System.Drawing.Size(500, 20);
            this.tbSmsText2.TabIndex = 5;
            // 
            // lblSmsText3
            // 
            this.lblSmsText3.AutoSize = true;
            this.lblSmsText3.Location = new System.Drawing.Point(10, 114);
            this.lblSmsText3.Name = "lblSmsText3";
            this.lblSmsText3.Size = new System.Drawing.Size(200, 13);
            this.lblSmsText3.TabIndex = 6;
            // 
            // tbSmsText3
            // 
            this.tbSmsText3.Location = new System.Drawing.Point(220, 110);
            this.tbSmsText3.Name = "tbSmsText3";
            this.tbSmsText3.Size = new System.Drawing.Size(500, 20);
            this.tbSmsText3.TabIndex = 7;
            // 
            // lblSmsText4
            // 
            this.lblSmsText4.AutoSize = true;
            this.lblSmsText4.Location = new System.Drawing.Point(10, 148);
            this.lblSmsText4.Name = "lblSmsText4";
            this.lblSmsText4.Size = new System.Drawing.Size(200, 13);
            this.lblSmsText4.TabIndex = 8;
            // 
            // tbSmsText4
            // 
            this.tbSmsText4.Location = new System.Drawing.Point(220, 144);
            this.tbSmsText4.Name = "tbSmsText4";
            this.tbSmsText4.Size = new System.Drawing.Size(500, 20);
            this.tbSmsText4.TabIndex = 9;
            // 
            // lblSmsText5
            // 
            this.lblSmsText5.AutoSize = true;
            this.lblSmsText5.Location = new System.Drawing.Point(10, 182);
            this.lblSmsText5.Name = "lblSmsText5";
            this.lblSmsText5.Size = new System.Drawing.Size(200, 13);
            this.lblSmsText5.TabIndex = 10;
            // 
            // tbSmsText5
            // 
            this.tbSmsText5.Location = new System.Drawing.Point(220, 178);
            this.tbSmsText5.Name = "tbSmsText5";
            this.tbSmsText5.Size = new System.Drawing.Size(500, 20);
            this.tbSmsText5.TabIndex = 11;
            // 
            // lblSmsText6
            // 
            this.lblSmsText6.AutoSize = true;
            this.lblSmsText6.Location = new System.Drawing.Point(10, 216);
            this.lblSmsText6.Name = "lblSmsText6";
            this.lblSmsText6.Size = new System.Drawing.Size(200, 13);
            this.lblSmsText6.TabIndex = 12;
            // 
            // tbSmsText6
            // 
            this.tbSmsText6.Location = new System.Drawing.Point(220, 212);
            this.tbSmsText6.Name = "tbSmsText6";
            this.tbSmsText6.Size = new System.Drawing.Size(500, 20);
            this.tbSmsText6.TabIndex = 13;
            // 
            // lblSmsText7
            // 
            this.lblSmsText7.AutoSize = true;
            this.lblSmsText7.Location = new System.Drawing.Point(10, 250);
            this.lblSmsText7.Name = "lblSmsText7";
            this.lblSmsText7.Size = new System.Drawing.Size(200, 13);
            this.lblSmsText7.TabIndex = 14;
            // 
            // tbSmsText7
            // 
            this.tbSmsText7.Location = new System.Drawing.Point(220, 246);
            this.tbSmsText7.Name = "tbSmsText7";
            this.tbSmsText7.Size = new System.Drawing.Size(500, 20);
            this.tbSmsText7.TabIndex = 15;
            // 
            // lblSmsText8
            // 
            this.lblSmsText8.AutoSize = true;
            this.lblSmsText8.Location = new System.Drawing.Point(10, 284);
            this.lblSmsText8.Name = "lblSmsText8";
            this.lblSmsText8.Size = new System.Drawing.Size(200, 13);
            this.lblSmsText8.TabIndex = 16;
            // 
            // tbSmsText8
            // 
            this.tbSmsText8.Location = new System.Drawing.Point(220, 280);
            this.tbSmsText8.Name = "tbSmsText8";
            this.tbSmsText8.Size = new System.Drawing.Size(500, 20);
            this.tbSmsText8.TabIndex = 17;
            // 
            // lblSmsText9
            // 
            this.lblSmsText9.AutoSize = true;
            this.lblSmsText9.Location = new System.Drawing.Point(10, 318);
            this.lblSmsText9.Name = "lblSmsText9";
            this.lblSmsText9.Size = new System.Drawing.Size(200, 13);
            this.lblSmsText9.TabIndex = 18;
            // 
            // tbSmsText9
            // 
            this.tbSmsText9.Location = new System.Drawing.Point(220, 314);
            this.tbSmsText9.Name = "tbSmsText9";
            this.tbSmsText9.Size = new System.Drawing.Size(500, 20);
            this.tbSmsText9.TabIndex = 19;
            // 
            // menuReset
            // 
            this.menuReset.Click += new System.EventHandler(this.menuReset_Click);
            this.menuReset.Name = "menuReset";
            // 
            // menuChangePass
            // 
            this.menuChangePass.Click += new System.EventHandler(this.menuChangePass_Click);
            this.menuChangePass.Name = "menuChangePass";
            // 
            // btnAlarmsLast
            // 
            this.btnAlarmsLast.UseVisualStyleBackColor = true;
            this.btnAlarmsLast.Click += new System.EventHandler(this.btnAlarmsLast_Click);
            this.btnAlarmsLast.Location = new System.Drawing.Point(8, 8);
            this.btnAlarmsLast.Name = "btnAlarmsLast";
            this.btnAlarmsLast.Size = new System.Drawing.Size(150, 26);
            this.btnAlarmsLast.TabIndex = 0;
            // 
            // btnAlarmsNew
            // 
            this.btnAlarmsNew.UseVisualStyleBackColor = true;
            this.btnAlarmsNew.Click += new System.EventHandler(this.btnAlarmsNew_Click);
            this.btnAlarmsNew.Location = new System.Drawing.Point(166, 8);
            this.btnAlarmsNew.Name = "btnAlarmsNew";
            this.btnAlarmsNew.Size = new System.Drawing.Size(150, 26);
            this.btnAlarmsNew.TabIndex = 1;
            // 
            // btnAlarmsExport
            // 
            this.btnAlarmsExport.UseVisualStyleBackColor = true;
            this.btnAlarmsExport.Click += new System.EventHandler(this.btnAlarmsExport_Click);
            this.btnAlarmsExport.Location = new System.Drawing.Point(324, 8);
            this.btnAlarmsExport.Name = "btnAlarmsExport";
            this.btnAlarmsExport.Size = new System.Drawing.Size(150, 26);
            this.btnAlarmsExport.TabIndex = 2;
            // 
            // btnAlarmsErase
            // 
            this.btnAlarmsErase.UseVisualStyleBackColor = true;
            this.btnAlarmsErase.Click += new System.EventHandler(this.btnAlarmsErase_Click);
            this.btnAlarmsErase.Location = new System.Drawing.Point(482, 8);
            this.btnAlarmsErase.Name = "btnAlarmsErase";
            this.btnAlarmsErase.Size = new System.Drawing.Size(150, 26);
            this.btnAlarmsErase.TabIndex = 3;
            // 
            // lvAlarms
            // 
            this.lvAlarms.FullRowSelect = true;
            this.lvAlarms.HideSelection = false;
            this.lvAlarms.UseCompatibleStateImageBehavior = false;
            this.lvAlarms.View = System.Windows.Forms.View.Details;
            this.lvAlarms.Location = new System.Drawing.Point(8, 40);
            this.lvAlarms.Name = "lvAlarms";
            this.lvAlarms.Size = new System.Drawing.Size(756, 440);
            this.lvAlarms.TabIndex = 4;
            // 
            // btnDiagRead
            // 
            this.btnDiagRead.UseVisualStyleBackColor = true;
            this.btnDiagRead.Click += new System.EventHandler(this.btnDiagRead_Click);
            this.btnDiagRead.Location = new System.Drawing.Point(8, 8);
            this.btnDiagRead.Name = "btnDiagRead";
            this.btnDiagRead.Size = new System.Drawing.Size(140, 26);
            this.btnDiagRead.TabIndex = 0;
            // 
            // chkDiagPoll
            // 
            this.chkDiagPoll.UseVisualStyleBackColor = true;
            this.chkDiagPoll.CheckedChanged += new System.EventHandler(this.chkDiagPoll_CheckedChanged);
            this.chkDiagPoll.Location = new System.Drawing.Point(160, 10);
            this.chkDiagPoll.Name = "chkDiagPoll";
            this.chkDiagPoll.Size = new System.Drawing.Size(180, 22);
            this.chkDiagPoll.TabIndex = 1;
            // 
            // nudDiagInterval
            // 
            this.nudDiagInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDiagInterval.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.nudDiagInterval.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudDiagInterval.Location = new System.Drawing.Point(340, 10);
            this.nudDiagInterval.Name = "nudDiagInterval";
            this.nudDiagInterval.Size = new System.Drawing.Size(60, 20);
            this.nudDiagInterval.TabIndex = 2;
            // 
            // lblDgl
            // 
            this.lblDgl.AutoSize = true;
            this.lblDgl.Location = new System.Drawing.Point(410, 14);
            this.lblDgl.Name = "lblDgl";
            this.lblDgl.Size = new System.Drawing.Size(350, 13);
            this.lblDgl.TabIndex = 3;
            // 
            // tbDiag
            // 
            this.tbDiag.Multiline = true;
            this.tbDiag.ReadOnly = true;
            this.tbDiag.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDiag.Location = new System.Drawing.Point(8, 40);
            this.tbDiag.Name = "tbDiag";
            this.tbDiag.Size = new System.Drawing.Size(370, 440);
            this.tbDiag.TabIndex = 4;
            // 
            // groupAT
            // 
            this.groupAT.Controls.Add(this.btnAtOn);
            this.groupAT.Controls.Add(this.btnAtOff);
            this.groupAT.Controls.Add(this.tbAtCmd);
            this.groupAT.Controls.Add(this.btnAtSend);
            this.groupAT.Controls.Add(this.tbAtOut);
            this.groupAT.TabStop = false;
            this.groupAT.Location = new System.Drawing.Point(386, 40);
            this.groupAT.Name = "groupAT";
            this.groupAT.Size = new System.Drawing.Size(378, 440);
            this.groupAT.TabIndex = 5;
            // 
            // btnAtOn
            // 
            this.btnAtOn.UseVisualStyleBackColor = true;
            this.btnAtOn.Click += new System.EventHandler(this.btnAtOn_Click);
            this.btnAtOn.Location = new System.Drawing.Point(10, 20);
            this.btnAtOn.Name = "btnAtOn";
            this.btnAtOn.Size = new System.Drawing.Size(170, 26);
            this.btnAtOn.TabIndex = 0;
            // 
            // btnAtOff
            // 
            this.btnAtOff.UseVisualStyleBackColor = true;
            this.btnAtOff.Click += new System.EventHandler(this.btnAtOff_Click);
            this.btnAtOff.Location = new System.Drawing.Point(190, 20);
            this.btnAtOff.Name = "btnAtOff";
            this.btnAtOff.Size = new System.Drawing.Size(170, 26);
            this.btnAtOff.TabIndex = 1;
            // 
            // tbAtCmd
            // 
            this.tbAtCmd.Location = new System.Drawing.Point(10, 56);
            this.tbAtCmd.Name = "tbAtCmd";
            this.tbAtCmd.Size = new System.Drawing.Size(260, 20);
            this.tbAtCmd.TabIndex = 2;
            // 
            // btnAtSend
            // 
            this.btnAtSend.UseVisualStyleBackColor = true;
            this.btnAtSend.Click += new System.EventHandler(this.btnAtSend_Click);
            this.btnAtSend.Location = new System.Drawing.Point(280, 52);
            this.btnAtSend.Name = "btnAtSend";
            this.btnAtSend.Size = new System.Drawing.Size(88, 26);
            this.btnAtSend.TabIndex = 3;
            // 
            // tbAtOut
            // 
            this.tbAtOut.Multiline = true;
            this.tbAtOut.ReadOnly = true;
            this.tbAtOut.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbAtOut.Location = new System.Drawing.Point(10, 86);
            this.tbAtOut.Name = "tbAtOut";
            this.tbAtOut.Size = new System.Drawing.Size(358, 344);
            this.tbAtOut.TabIndex = 4;
            // 
            // groupUsers
            // 
            this.groupUsers.Controls.Add(this.chkUser1);
            this.groupUsers.Controls.Add(this.tbUPass1);
            this.groupUsers.Controls.Add(this.chkUser2);
            this.groupUsers.Controls.Add(this.tbUPass2);
            this.groupUsers.Controls.Add(this.chkUser3);
            this.groupUsers.Controls.Add(this.tbUPass3);
            this.groupUsers.Controls.Add(this.chkUser4);
            this.groupUsers.Controls.Add(this.tbUPass4);
            this.groupUsers.Controls.Add(this.btnPassChange);
            this.groupUsers.TabStop = false;
            this.groupUsers.Location = new System.Drawing.Point(386, 294);
            this.groupUsers.Name = "groupUsers";
            this.groupUsers.Size = new System.Drawing.Size(378, 170);
            this.groupUsers.TabIndex = 5;
            // 
            // chkUser1
            // 
            this.chkUser1.UseVisualStyleBackColor = true;
            this.chkUser1.Enabled = false;
            this.chkUser1.Location = new System.Drawing.Point(10, 18);
            this.chkUser1.Name = "chkUser1";
            this.chkUser1.Size = new System.Drawing.Size(130, 22);
            this.chkUser1.TabIndex = 0;
            // 
            // tbUPass1
            // 
            this.tbUPass1.PasswordChar = '*';
            this.tbUPass1.Location = new System.Drawing.Point(150, 18);
            this.tbUPass1.Name = "tbUPass1";
            this.tbUPass1.Size = new System.Drawing.Size(210, 20);
            this.tbUPass1.TabIndex = 1;
            // 
            // chkUser2
            // 
            this.chkUser2.UseVisualStyleBackColor = true;
            this.chkUser2.Enabled = false;
            this.chkUser2.Location = new System.Drawing.Point(10, 46);
            this.chkUser2.Name = "chkUser2";
            this.chkUser2.Size = new System.Drawing.Size(130, 22);
            this.chkUser2.TabIndex = 2;
            // 
            // tbUPass2
            // 
            this.tbUPass2.PasswordChar = '*';
            this.tbUPass2.Location = new System.Drawing.Point(150, 46);
            this.tbUPass2.Name = "tbUPass2";
            this.tbUPass2.Size = new System.Drawing.Size(210, 20);
            this.tbUPass2.TabIndex = 3;
            // 
            // chkUser3
            // 
            this.chkUser3.UseVisualStyleBackColor = true;
            this.chkUser3.Enabled = false;
            this.chkUser3.Location = new System.Drawing.Point(10, 74);
            this.chkUser3.Name = "chkUser3";
            this.chkUser3.Size = new System.Drawing.Size(130, 22);
            this.chkUser3.TabIndex = 4;
            // 
            // tbUPass3
            // 
            this.tbUPass3.PasswordChar = '*';
            this.tbUPass3.Location = new System.Drawing.Point(150, 74);
            this.tbUPass3.Name = "tbUPass3";
            this.tbUPass3.Size = new System.Drawing.Size(210, 20);
            this.tbUPass3.TabIndex = 5;
            // 
            // chkUser4
            // 
            this.chkUser4.UseVisualStyleBackColor = true;
            this.chkUser4.Enabled = false;
            this.chkUser4.Location = new System.Drawing.Point(10, 102);
            this.chkUser4.Name = "chkUser4";
            this.chkUser4.Size = new System.Drawing.Size(130, 22);
            this.chkUser4.TabIndex = 6;
            // 
            // tbUPass4
            // 
            this.tbUPass4.PasswordChar = '*';
            this.tbUPass4.Location = new System.Drawing.Point(150, 102);
            this.tbUPass4.Name = "tbUPass4";
            this.tbUPass4.Size = new System.Drawing.Size(210, 20);
            this.tbUPass4.TabIndex = 7;
            // 
            // btnPassChange
            // 
            this.btnPassChange.UseVisualStyleBackColor = true;
            this.btnPassChange.Click += new System.EventHandler(this.btnPassChange_Click);
            this.btnPassChange.Location = new System.Drawing.Point(150, 132);
            this.btnPassChange.Name = "btnPassChange";
            this.btnPassChange.Size = new System.Drawing.Size(210, 26);
            this.btnPassChange.TabIndex = 8;
            // 
            // menuModem
            // 
            this.menuModem.Click += new System.EventHandler(this.menuModem_Click);
            this.menuModem.Name = "menuModem";
            // 
            // menuAdvance
            // 
            this.menuAdvance.Click += new System.EventHandler(this.menuAdvance_Click);
            this.menuAdvance.Name = "menuAdvance";
            // 
            // menuUpFirm
            // 
            this.menuUpFirm.Click += new System.EventHandler(this.menuUpFirm_Click);
            this.menuUpFirm.Name = "menuUpFirm";
            // 
            // menuUpFirmGSM
            // 
            this.menuUpFirmGSM.Click += new System.EventHandler(this.menuUpFirmGSM_Click);
            this.menuUpFirmGSM.Name = "menuUpFirmGSM";
            // 
            // menuUpGalmeBex
            // 
            this.menuUpGalmeBex.Click += new System.EventHandler(this.menuUpGalmeBex_Click);
            this.menuUpGalmeBex.Name = "menuUpGalmeBex";
            // 
            // menuAutoUpdate
            // 
            this.menuAutoUpdate.Click += new System.EventHandler(this.menuAutoUpdate_Click);
            this.menuAutoUpdate.CheckOnClick = true;
            this.menuAutoUpdate.Name = "menuAutoUpdate";
            // 
            // menuTransmitSniff
            // 
            this.menuTransmitSniff.Click += new System.EventHandler(this.menuTransmitSniff_Click);
            this.menuTransmitSniff.Name = "menuTransmitSniff";
            // 
            // lblModemInit
            // 
            this.lblModemInit.AutoSize = true;
            this.lblModemInit.Location = new System.Drawing.Point(10, 240);
            this.lblModemInit.Name = "lblModemInit";
            this.lblModemInit.Size = new System.Drawing.Size(150, 13);
            this.lblModemInit.TabIndex = 19;
            // 
            // tbModemInit
            // 
            this.tbModemInit.Location = new System.Drawing.Point(170, 236);
            this.tbModemInit.Name = "tbModemInit";
            this.tbModemInit.Size = new System.Drawing.Size(190, 20);
            this.tbModemInit.TabIndex = 20;
            // 
            // groupAdrBook
            // 
            this.groupAdrBook.Controls.Add(this.gridAdrBook);
            this.groupAdrBook.Controls.Add(this.btnAdrUse);
            this.groupAdrBook.Controls.Add(this.btnAdrSave);
            this.groupAdrBook.TabStop = false;
            this.groupAdrBook.Location = new System.Drawing.Point(8, 324);
            this.groupAdrBook.Name = "groupAdrBook";
            this.groupAdrBook.Size = new System.Drawing.Size(370, 156);
            this.groupAdrBook.TabIndex = 5;
            // 
            // gridAdrBook
            // 
            this.gridAdrBook.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAdrBook.MultiSelect = false;
            this.gridAdrBook.RowHeadersWidth = 24;
            this.gridAdrBook.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridAdrBook.Location = new System.Drawing.Point(8, 18);
            this.gridAdrBook.Name = "gridAdrBook";
            this.gridAdrBook.Size = new System.Drawing.Size(354, 100);
            this.gridAdrBook.TabIndex = 0;
            // 
            // btnAdrUse
            // 
            this.btnAdrUse.UseVisualStyleBackColor = true;
            this.btnAdrUse.Click += new System.EventHandler(this.btnAdrUse_Click);
            this.btnAdrUse.Location = new System.Drawing.Point(8, 124);
            this.btnAdrUse.Name = "btnAdrUse";
            this.btnAdrUse.Size = new System.Drawing.Size(170, 26);
            this.btnAdrUse.TabIndex = 1;
            // 
            // btnAdrSave
            // 
            this.btnAdrSave.UseVisualStyleBackColor = true;
            this.btnAdrSave.Click += new System.EventHandler(this.btnAdrSave_Click);
            this.btnAdrSave.Location = new System.Drawing.Point(192, 124);
            this.btnAdrSave.Name = "btnAdrSave";
            this.btnAdrSave.Size = new System.Drawing.Size(170, 26);
            this.btnAdrSave.TabIndex = 2;
            // 
            // groupAdvanced
            // 
            this.groupAdvanced.Controls.Add(this.lblDelayTCP);
            this.groupAdvanced.Controls.Add(this.nudDelayTCP);
            this.groupAdvanced.Controls.Add(this.lblUpdateURL);
            this.groupAdvanced.Controls.Add(this.tbUpdateURL);
            this.groupAdvanced.TabStop = false;
            this.groupAdvanced.Location = new System.Drawing.Point(386, 324);
            this.groupAdvanced.Name = "groupAdvanced";
            this.groupAdvanced.Size = new System.Drawing.Size(378, 156);
            this.groupAdvanced.TabIndex = 6;
            // 
            // lblDelayTCP
            // 
            this.lblDelayTCP.AutoSize = true;
            this.lblDelayTCP.Location = new System.Drawing.Point(10, 24);
            this.lblDelayTCP.Name = "lblDelayTCP";
            this.lblDelayTCP.Size = new System.Drawing.Size(150, 13);
            this.lblDelayTCP.TabIndex = 0;
            // 
            // nudDelayTCP
            // 
            this.nudDelayTCP.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudDelayTCP.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudDelayTCP.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudDelayTCP.Location = new System.Drawing.Point(170, 20);
            this.nudDelayTCP.Name = "nudDelayTCP";
            this.nudDelayTCP.Size = new System.Drawing.Size(80, 20);
            this.nudDelayTCP.TabIndex = 1;
            // 
            // lblUpdateURL
            // 
            this.lblUpdateURL.AutoSize = true;
            this.lblUpdateURL.Location = new System.Drawing.Point(10, 52);
            this.lblUpdateURL.Name = "lblUpdateURL";
            this.lblUpdateURL.Size = new System.Drawing.Size(150, 13);
            this.lblUpdateURL.TabIndex = 2;
            // 
            // tbUpdateURL
            // 
            this.tbUpdateURL.Location = new System.Drawing.Point(10, 70);
            this.tbUpdateURL.Name = "tbUpdateURL";
            this.tbUpdateURL.Size = new System.Drawing.Size(356, 20);
            this.tbUpdateURL.TabIndex = 3;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPC,
            this.tsCMB,
            this.tsStatus,
            this.tsProgress});
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(780, 22);
            this.statusStrip1.TabIndex = 4;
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
            // tsProgress
            // 
            this.tsProgress.Name = "tsProgress";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 600);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.statusStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupAdvanced.ResumeLayout(false);
            this.groupAdvanced.PerformLayout();
            this.groupAdrBook.ResumeLayout(false);
            this.groupAdrBook.PerformLayout();
            this.groupUsers.ResumeLayout(false);
            this.groupUsers.PerformLayout();
            this.groupAT.ResumeLayout(false);
            this.groupAT.PerformLayout();
            this.groupLegend.ResumeLayout(false);
            this.groupLegend.PerformLayout();
            this.groupInState.ResumeLayout(false);
            this.groupInState.PerformLayout();
            this.groupSmsTel.ResumeLayout(false);
            this.groupSmsTel.PerformLayout();
            this.tpSmsText.ResumeLayout(false);
            this.tpSmsText.PerformLayout();
            this.tpSmsConfig.ResumeLayout(false);
            this.tpSmsConfig.PerformLayout();
            this.tabSms.ResumeLayout(false);
            this.tpHours.ResumeLayout(false);
            this.tpHours.PerformLayout();
            this.tpFete.ResumeLayout(false);
            this.tpFete.PerformLayout();
            this.tpYear.ResumeLayout(false);
            this.tpYear.PerformLayout();
            this.tpWeek.ResumeLayout(false);
            this.tpWeek.PerformLayout();
            this.tabHarm.ResumeLayout(false);
            this.groupActive.ResumeLayout(false);
            this.groupActive.PerformLayout();
            this.groupGsmSw.ResumeLayout(false);
            this.groupGsmSw.PerformLayout();
            this.groupSIM.ResumeLayout(false);
            this.groupSIM.PerformLayout();
            this.groupTCMB.ResumeLayout(false);
            this.groupTCMB.PerformLayout();
            this.groupRC.ResumeLayout(false);
            this.groupRC.PerformLayout();
            this.groupRR.ResumeLayout(false);
            this.groupRR.PerformLayout();
            this.groupRSGaz.ResumeLayout(false);
            this.groupRSGaz.PerformLayout();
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
        private System.Windows.Forms.ToolStripMenuItem menuReadSettings;
        private System.Windows.Forms.ToolStripMenuItem menuSaveToFile;
        private System.Windows.Forms.ToolStripMenuItem menuReadFromFile;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.GroupBox groupRSGaz;
        private System.Windows.Forms.Label lblRSBaud;
        private System.Windows.Forms.ComboBox cbRSBaud;
        private System.Windows.Forms.Label lblRSTimeout;
        private System.Windows.Forms.TextBox tbRSTimeout;
        private System.Windows.Forms.Label lblRSPower;
        private System.Windows.Forms.ComboBox cbRSPower;
        private System.Windows.Forms.GroupBox groupRR;
        private System.Windows.Forms.Label lblRR1;
        private System.Windows.Forms.TextBox tbRR1;
        private System.Windows.Forms.Label lblRR2;
        private System.Windows.Forms.TextBox tbRR2;
        private System.Windows.Forms.Label lblRR3;
        private System.Windows.Forms.TextBox tbRR3;
        private System.Windows.Forms.Label lblRR4;
        private System.Windows.Forms.TextBox tbRR4;
        private System.Windows.Forms.Label lblRR5;
        private System.Windows.Forms.TextBox tbRR5;
        private System.Windows.Forms.GroupBox groupRC;
        private System.Windows.Forms.Label lblRCTimeout;
        private System.Windows.Forms.TextBox tbRCTimeout;
        private System.Windows.Forms.Label lblRCMode;
        private System.Windows.Forms.ComboBox cbRCMode;
        private System.Windows.Forms.Label lblRCPort;
        private System.Windows.Forms.TextBox tbRCPort;
        private System.Windows.Forms.Label lblRCAfter;
        private System.Windows.Forms.TextBox tbRCAfter;
        private System.Windows.Forms.Label lblRCCycle;
        private System.Windows.Forms.TextBox tbRCCycle;
        private System.Windows.Forms.GroupBox groupTCMB;
        private System.Windows.Forms.Label lblTMode;
        private System.Windows.Forms.ComboBox cbTMode;
        private System.Windows.Forms.Label lblCmbTime;
        private System.Windows.Forms.Button btnClock;
        private System.Windows.Forms.GroupBox groupSIM;
        private System.Windows.Forms.Label lblSim1;
        private System.Windows.Forms.TextBox tbSim1;
        private System.Windows.Forms.Label lblSim2;
        private System.Windows.Forms.TextBox tbSim2;
        private System.Windows.Forms.Label lblSim3;
        private System.Windows.Forms.TextBox tbSim3;
        private System.Windows.Forms.Label lblSim4;
        private System.Windows.Forms.TextBox tbSim4;
        private System.Windows.Forms.Label lblSim5;
        private System.Windows.Forms.TextBox tbSim5;
        private System.Windows.Forms.GroupBox groupGsmSw;
        private System.Windows.Forms.CheckBox chkGsmSoft;
        private System.Windows.Forms.CheckBox chkGsmHard;
        private System.Windows.Forms.GroupBox groupActive;
        private System.Windows.Forms.CheckBox chkWeek;
        private System.Windows.Forms.CheckBox chkYear;
        private System.Windows.Forms.CheckBox chkExcl;
        private System.Windows.Forms.CheckBox chkWorkDay;
        private System.Windows.Forms.CheckBox chkFirstN;
        private System.Windows.Forms.NumericUpDown nudFirstN;
        private System.Windows.Forms.CheckBox chkEvery;
        private System.Windows.Forms.NumericUpDown nudEveryN;
        private System.Windows.Forms.CheckBox chkFreeDay;
        private System.Windows.Forms.Label lblDaysFrom;
        private System.Windows.Forms.DateTimePicker dtpEvery;
        private System.Windows.Forms.TabControl tabHarm;
        private System.Windows.Forms.TabPage tpWeek;
        private System.Windows.Forms.TabPage tpYear;
        private System.Windows.Forms.TabPage tpFete;
        private System.Windows.Forms.TabPage tpHours;
        private System.Windows.Forms.DataGridView gridWeek;
        private System.Windows.Forms.DataGridView gridYear;
        private System.Windows.Forms.DataGridView gridFete;
        private System.Windows.Forms.DataGridView gridHours;
        private System.Windows.Forms.TabControl tabSms;
        private System.Windows.Forms.TabPage tpSmsConfig;
        private System.Windows.Forms.TabPage tpSmsText;
        private System.Windows.Forms.GroupBox groupSmsTel;
        private System.Windows.Forms.Label lblSmsTel1;
        private System.Windows.Forms.TextBox tbSmsTel1;
        private System.Windows.Forms.Label lblSmsTel2;
        private System.Windows.Forms.TextBox tbSmsTel2;
        private System.Windows.Forms.Label lblSmsTel3;
        private System.Windows.Forms.TextBox tbSmsTel3;
        private System.Windows.Forms.Label lblSmsTel4;
        private System.Windows.Forms.TextBox tbSmsTel4;
        private System.Windows.Forms.DataGridView gridSmsFlags;
        private System.Windows.Forms.GroupBox groupInState;
        private System.Windows.Forms.CheckBox chkOnline;
        private System.Windows.Forms.CheckBox chkIN1;
        private System.Windows.Forms.CheckBox chkIN2;
        private System.Windows.Forms.CheckBox chkIN3;
        private System.Windows.Forms.CheckBox chkIN4;
        private System.Windows.Forms.GroupBox groupLegend;
        private System.Windows.Forms.Label lblLegend;
        private System.Windows.Forms.Label lblSmsText0;
        private System.Windows.Forms.TextBox tbSmsText0;
        private System.Windows.Forms.Label lblSmsText1;
        private System.Windows.Forms.TextBox tbSmsText1;
        private System.Windows.Forms.Label lblSmsText2;
        private System.Windows.Forms.TextBox tbSmsText2;
        private System.Windows.Forms.Label lblSmsText3;
        private System.Windows.Forms.TextBox tbSmsText3;
        private System.Windows.Forms.Label lblSmsText4;
        private System.Windows.Forms.TextBox tbSmsText4;
        private System.Windows.Forms.Label lblSmsText5;
        private System.Windows.Forms.TextBox tbSmsText5;
        private System.Windows.Forms.Label lblSmsText6;
        private System.Windows.Forms.TextBox tbSmsText6;
        private System.Windows.Forms.Label lblSmsText7;
        private System.Windows.Forms.TextBox tbSmsText7;
        private System.Windows.Forms.Label lblSmsText8;
        private System.Windows.Forms.TextBox tbSmsText8;
        private System.Windows.Forms.Label lblSmsText9;
        private System.Windows.Forms.TextBox tbSmsText9;
        private System.Windows.Forms.ToolStripMenuItem menuReset;
        private System.Windows.Forms.ToolStripMenuItem menuChangePass;
        private System.Windows.Forms.Button btnAlarmsLast;
        private System.Windows.Forms.Button btnAlarmsNew;
        private System.Windows.Forms.Button btnAlarmsExport;
        private System.Windows.Forms.Button btnAlarmsErase;
        private System.Windows.Forms.ListView lvAlarms;
        private System.Windows.Forms.Button btnDiagRead;
        private System.Windows.Forms.CheckBox chkDiagPoll;
        private System.Windows.Forms.NumericUpDown nudDiagInterval;
        private System.Windows.Forms.Label lblDgl;
        private System.Windows.Forms.TextBox tbDiag;
        private System.Windows.Forms.GroupBox groupAT;
        private System.Windows.Forms.Button btnAtOn;
        private System.Windows.Forms.Button btnAtOff;
        private System.Windows.Forms.TextBox tbAtCmd;
        private System.Windows.Forms.Button btnAtSend;
        private System.Windows.Forms.TextBox tbAtOut;
        private System.Windows.Forms.GroupBox groupUsers;
        private System.Windows.Forms.CheckBox chkUser1;
        private System.Windows.Forms.TextBox tbUPass1;
        private System.Windows.Forms.CheckBox chkUser2;
        private System.Windows.Forms.TextBox tbUPass2;
        private System.Windows.Forms.CheckBox chkUser3;
        private System.Windows.Forms.TextBox tbUPass3;
        private System.Windows.Forms.CheckBox chkUser4;
        private System.Windows.Forms.TextBox tbUPass4;
        private System.Windows.Forms.Button btnPassChange;
        private System.Windows.Forms.ToolStripMenuItem menuModem;
        private System.Windows.Forms.ToolStripMenuItem menuAdvance;
        private System.Windows.Forms.ToolStripMenuItem menuUpFirm;
        private System.Windows.Forms.ToolStripMenuItem menuUpFirmGSM;
        private System.Windows.Forms.ToolStripMenuItem menuUpGalmeBex;
        private System.Windows.Forms.ToolStripMenuItem menuAutoUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuTransmitSniff;
        private System.Windows.Forms.Label lblModemInit;
        private System.Windows.Forms.TextBox tbModemInit;
        private System.Windows.Forms.GroupBox groupAdrBook;
        private System.Windows.Forms.DataGridView gridAdrBook;
        private System.Windows.Forms.Button btnAdrUse;
        private System.Windows.Forms.Button btnAdrSave;
        private System.Windows.Forms.GroupBox groupAdvanced;
        private System.Windows.Forms.Label lblDelayTCP;
        private System.Windows.Forms.NumericUpDown nudDelayTCP;
        private System.Windows.Forms.Label lblUpdateURL;
        private System.Windows.Forms.TextBox tbUpdateURL;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsPC;
        private System.Windows.Forms.ToolStripStatusLabel tsCMB;
        private System.Windows.Forms.ToolStripStatusLabel tsStatus;
        private System.Windows.Forms.ToolStripProgressBar tsProgress;
    }
}
