namespace SmartGas.WinForms.MainModules.Configuration.Modem {
	partial class ModemUC {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.txtApn = new System.Windows.Forms.TextBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.txtPass = new System.Windows.Forms.TextBox();
			this.txtICCID = new System.Windows.Forms.TextBox();
			this.txtSMSC = new System.Windows.Forms.TextBox();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.txtSentSMS = new System.Windows.Forms.TextBox();
			this.txtRecevivedSMS = new System.Windows.Forms.TextBox();
			this.txtWakeupCount = new System.Windows.Forms.TextBox();
			this.txtModemtimeDuration = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblPackSent = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblPckReceived = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.txtPckSent = new System.Windows.Forms.TextBox();
			this.txtPckRec = new System.Windows.Forms.TextBox();
			this.btnReset = new System.Windows.Forms.Button();
			this.lblSMSOut = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblModemWakeupCount = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblModemTime = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblSMSin = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.txtSIMIP = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lblHttp = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.txtHttp = new System.Windows.Forms.TextBox();
			this.lblFTPAddress = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.txtFTP = new System.Windows.Forms.TextBox();
			this.lblPass = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.txtFTPUser = new System.Windows.Forms.TextBox();
			this.lblUser = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.txtFTPPass = new System.Windows.Forms.TextBox();
			this.txtMirrorPhone = new System.Windows.Forms.TextBox();
			this.txtSecondEventPhone = new System.Windows.Forms.TextBox();
			this.txtUserPhone = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cmbLimitSMS = new EvmeLix.UI.BindableComboBox();
			this.lblEsim = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.cmbEsim = new EvmeLix.UI.BindableComboBox();
			this.lblSMSLimit = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblModemTimeActive = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.nmModemTime = new System.Windows.Forms.NumericUpDown();
			this.lblMirrorSMS = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblSecondEventPhone = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblUserPhone = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblSimIP = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblModemState = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblGPRS_APN = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblGPRS_USER = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblGPRS_Pass = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblSIMICCID = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblSMSCenter = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.lblPhone = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.flagsSelectorUC1 = new SmartGas.WinForms.MainModules.RequestGenerator.FlagsSelectorUC();
			this.txtPin = new CustomControls.IntTextBox();
			this.lblPin = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.txtPinLastChance = new CustomControls.IntTextBox();
			this.lblPinLastChance = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.txtPUK = new CustomControls.IntTextBox();
			this.lblPUK = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblCRS03Phone = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
			this.txtCRS03Phone = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmModemTime)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtApn
			// 
			this.txtApn.Location = new System.Drawing.Point(6, 185);
			this.txtApn.Name = "txtApn";
			this.txtApn.Size = new System.Drawing.Size(179, 20);
			this.txtApn.TabIndex = 3;
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(6, 224);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(179, 20);
			this.txtUser.TabIndex = 5;
			// 
			// txtPass
			// 
			this.txtPass.Location = new System.Drawing.Point(6, 263);
			this.txtPass.Name = "txtPass";
			this.txtPass.Size = new System.Drawing.Size(179, 20);
			this.txtPass.TabIndex = 7;
			// 
			// txtICCID
			// 
			this.txtICCID.Location = new System.Drawing.Point(6, 17);
			this.txtICCID.Name = "txtICCID";
			this.txtICCID.ReadOnly = true;
			this.txtICCID.Size = new System.Drawing.Size(179, 20);
			this.txtICCID.TabIndex = 9;
			// 
			// txtSMSC
			// 
			this.txtSMSC.Location = new System.Drawing.Point(6, 146);
			this.txtSMSC.Name = "txtSMSC";
			this.txtSMSC.Size = new System.Drawing.Size(179, 20);
			this.txtSMSC.TabIndex = 11;
			this.txtSMSC.Visible = false;
			// 
			// txtPhone
			// 
			this.txtPhone.Location = new System.Drawing.Point(6, 62);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.ReadOnly = true;
			this.txtPhone.Size = new System.Drawing.Size(179, 20);
			this.txtPhone.TabIndex = 13;
			// 
			// txtSentSMS
			// 
			this.txtSentSMS.Location = new System.Drawing.Point(9, 37);
			this.txtSentSMS.Name = "txtSentSMS";
			this.txtSentSMS.ReadOnly = true;
			this.txtSentSMS.Size = new System.Drawing.Size(163, 20);
			this.txtSentSMS.TabIndex = 15;
			// 
			// txtRecevivedSMS
			// 
			this.txtRecevivedSMS.Location = new System.Drawing.Point(9, 76);
			this.txtRecevivedSMS.Name = "txtRecevivedSMS";
			this.txtRecevivedSMS.ReadOnly = true;
			this.txtRecevivedSMS.Size = new System.Drawing.Size(163, 20);
			this.txtRecevivedSMS.TabIndex = 17;
			// 
			// txtWakeupCount
			// 
			this.txtWakeupCount.Location = new System.Drawing.Point(9, 213);
			this.txtWakeupCount.Name = "txtWakeupCount";
			this.txtWakeupCount.ReadOnly = true;
			this.txtWakeupCount.Size = new System.Drawing.Size(163, 20);
			this.txtWakeupCount.TabIndex = 19;
			// 
			// txtModemtimeDuration
			// 
			this.txtModemtimeDuration.Location = new System.Drawing.Point(9, 252);
			this.txtModemtimeDuration.Name = "txtModemtimeDuration";
			this.txtModemtimeDuration.ReadOnly = true;
			this.txtModemtimeDuration.Size = new System.Drawing.Size(163, 20);
			this.txtModemtimeDuration.TabIndex = 21;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblPackSent);
			this.groupBox1.Controls.Add(this.lblPckReceived);
			this.groupBox1.Controls.Add(this.txtPckSent);
			this.groupBox1.Controls.Add(this.txtPckRec);
			this.groupBox1.Controls.Add(this.btnReset);
			this.groupBox1.Controls.Add(this.lblSMSOut);
			this.groupBox1.Controls.Add(this.lblModemWakeupCount);
			this.groupBox1.Controls.Add(this.lblModemTime);
			this.groupBox1.Controls.Add(this.lblSMSin);
			this.groupBox1.Controls.Add(this.txtSentSMS);
			this.groupBox1.Controls.Add(this.txtModemtimeDuration);
			this.groupBox1.Controls.Add(this.txtRecevivedSMS);
			this.groupBox1.Controls.Add(this.txtWakeupCount);
			this.groupBox1.Location = new System.Drawing.Point(688, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(199, 328);
			this.groupBox1.TabIndex = 24;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Statystyki";
			// 
			// lblPackSent
			// 
			this.lblPackSent.ForceChangedVisible = false;
			this.lblPackSent.Location = new System.Drawing.Point(9, 101);
			this.lblPackSent.Margin = new System.Windows.Forms.Padding(0);
			this.lblPackSent.Name = "lblPackSent";
			this.lblPackSent.Size = new System.Drawing.Size(163, 16);
			this.lblPackSent.TabIndex = 43;
			// 
			// lblPckReceived
			// 
			this.lblPckReceived.ForceChangedVisible = false;
			this.lblPckReceived.Location = new System.Drawing.Point(9, 141);
			this.lblPckReceived.Margin = new System.Windows.Forms.Padding(0);
			this.lblPckReceived.Name = "lblPckReceived";
			this.lblPckReceived.Size = new System.Drawing.Size(163, 16);
			this.lblPckReceived.TabIndex = 42;
			// 
			// txtPckSent
			// 
			this.txtPckSent.Location = new System.Drawing.Point(9, 120);
			this.txtPckSent.Name = "txtPckSent";
			this.txtPckSent.ReadOnly = true;
			this.txtPckSent.Size = new System.Drawing.Size(163, 20);
			this.txtPckSent.TabIndex = 40;
			// 
			// txtPckRec
			// 
			this.txtPckRec.Location = new System.Drawing.Point(9, 159);
			this.txtPckRec.Name = "txtPckRec";
			this.txtPckRec.ReadOnly = true;
			this.txtPckRec.Size = new System.Drawing.Size(163, 20);
			this.txtPckRec.TabIndex = 41;
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(45, 290);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(127, 23);
			this.btnReset.TabIndex = 22;
			this.btnReset.Text = "Resetuj statystyki";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// lblSMSOut
			// 
			this.lblSMSOut.ForceChangedVisible = false;
			this.lblSMSOut.Location = new System.Drawing.Point(9, 18);
			this.lblSMSOut.Margin = new System.Windows.Forms.Padding(0);
			this.lblSMSOut.Name = "lblSMSOut";
			this.lblSMSOut.Size = new System.Drawing.Size(163, 16);
			this.lblSMSOut.TabIndex = 39;
			// 
			// lblModemWakeupCount
			// 
			this.lblModemWakeupCount.ForceChangedVisible = false;
			this.lblModemWakeupCount.Location = new System.Drawing.Point(9, 196);
			this.lblModemWakeupCount.Margin = new System.Windows.Forms.Padding(0);
			this.lblModemWakeupCount.Name = "lblModemWakeupCount";
			this.lblModemWakeupCount.Size = new System.Drawing.Size(163, 16);
			this.lblModemWakeupCount.TabIndex = 37;
			// 
			// lblModemTime
			// 
			this.lblModemTime.ForceChangedVisible = false;
			this.lblModemTime.Location = new System.Drawing.Point(9, 236);
			this.lblModemTime.Margin = new System.Windows.Forms.Padding(0);
			this.lblModemTime.Name = "lblModemTime";
			this.lblModemTime.Size = new System.Drawing.Size(163, 16);
			this.lblModemTime.TabIndex = 36;
			// 
			// lblSMSin
			// 
			this.lblSMSin.ForceChangedVisible = false;
			this.lblSMSin.Location = new System.Drawing.Point(9, 58);
			this.lblSMSin.Margin = new System.Windows.Forms.Padding(0);
			this.lblSMSin.Name = "lblSMSin";
			this.lblSMSin.Size = new System.Drawing.Size(163, 16);
			this.lblSMSin.TabIndex = 32;
			// 
			// txtSIMIP
			// 
			this.txtSIMIP.Location = new System.Drawing.Point(6, 101);
			this.txtSIMIP.Name = "txtSIMIP";
			this.txtSIMIP.ReadOnly = true;
			this.txtSIMIP.Size = new System.Drawing.Size(179, 20);
			this.txtSIMIP.TabIndex = 42;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.lblHttp);
			this.groupBox2.Controls.Add(this.txtHttp);
			this.groupBox2.Controls.Add(this.lblFTPAddress);
			this.groupBox2.Controls.Add(this.txtFTP);
			this.groupBox2.Controls.Add(this.lblPass);
			this.groupBox2.Controls.Add(this.txtFTPUser);
			this.groupBox2.Controls.Add(this.lblUser);
			this.groupBox2.Controls.Add(this.txtFTPPass);
			this.groupBox2.Location = new System.Drawing.Point(191, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(308, 211);
			this.groupBox2.TabIndex = 44;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Zdalny upgrade";
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(0, 65);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(308, 1);
			this.label7.TabIndex = 17;
			// 
			// lblHttp
			// 
			this.lblHttp.ForceChangedVisible = false;
			this.lblHttp.Location = new System.Drawing.Point(6, 19);
			this.lblHttp.Name = "lblHttp";
			this.lblHttp.Size = new System.Drawing.Size(228, 16);
			this.lblHttp.TabIndex = 16;
			// 
			// txtHttp
			// 
			this.txtHttp.Location = new System.Drawing.Point(6, 37);
			this.txtHttp.Name = "txtHttp";
			this.txtHttp.Size = new System.Drawing.Size(297, 20);
			this.txtHttp.TabIndex = 15;
			// 
			// lblFTPAddress
			// 
			this.lblFTPAddress.ForceChangedVisible = false;
			this.lblFTPAddress.Location = new System.Drawing.Point(7, 75);
			this.lblFTPAddress.Name = "lblFTPAddress";
			this.lblFTPAddress.Size = new System.Drawing.Size(160, 16);
			this.lblFTPAddress.TabIndex = 12;
			// 
			// txtFTP
			// 
			this.txtFTP.Location = new System.Drawing.Point(7, 93);
			this.txtFTP.Name = "txtFTP";
			this.txtFTP.Size = new System.Drawing.Size(227, 20);
			this.txtFTP.TabIndex = 3;
			// 
			// lblPass
			// 
			this.lblPass.ForceChangedVisible = false;
			this.lblPass.Location = new System.Drawing.Point(7, 161);
			this.lblPass.Name = "lblPass";
			this.lblPass.Size = new System.Drawing.Size(160, 16);
			this.lblPass.TabIndex = 14;
			// 
			// txtFTPUser
			// 
			this.txtFTPUser.Location = new System.Drawing.Point(7, 137);
			this.txtFTPUser.Name = "txtFTPUser";
			this.txtFTPUser.Size = new System.Drawing.Size(203, 20);
			this.txtFTPUser.TabIndex = 5;
			// 
			// lblUser
			// 
			this.lblUser.ForceChangedVisible = false;
			this.lblUser.Location = new System.Drawing.Point(7, 119);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(160, 16);
			this.lblUser.TabIndex = 13;
			// 
			// txtFTPPass
			// 
			this.txtFTPPass.Location = new System.Drawing.Point(7, 178);
			this.txtFTPPass.Name = "txtFTPPass";
			this.txtFTPPass.PasswordChar = '*';
			this.txtFTPPass.Size = new System.Drawing.Size(203, 20);
			this.txtFTPPass.TabIndex = 7;
			// 
			// txtMirrorPhone
			// 
			this.txtMirrorPhone.Location = new System.Drawing.Point(222, 323);
			this.txtMirrorPhone.Name = "txtMirrorPhone";
			this.txtMirrorPhone.Size = new System.Drawing.Size(203, 20);
			this.txtMirrorPhone.TabIndex = 74;
			// 
			// txtSecondEventPhone
			// 
			this.txtSecondEventPhone.Location = new System.Drawing.Point(6, 323);
			this.txtSecondEventPhone.Name = "txtSecondEventPhone";
			this.txtSecondEventPhone.Size = new System.Drawing.Size(203, 20);
			this.txtSecondEventPhone.TabIndex = 72;
			// 
			// txtUserPhone
			// 
			this.txtUserPhone.Location = new System.Drawing.Point(198, 233);
			this.txtUserPhone.Name = "txtUserPhone";
			this.txtUserPhone.Size = new System.Drawing.Size(203, 20);
			this.txtUserPhone.TabIndex = 70;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cmbLimitSMS);
			this.groupBox3.Controls.Add(this.lblEsim);
			this.groupBox3.Controls.Add(this.cmbEsim);
			this.groupBox3.Controls.Add(this.lblSMSLimit);
			this.groupBox3.Controls.Add(this.lblModemTimeActive);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.nmModemTime);
			this.groupBox3.Location = new System.Drawing.Point(505, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(177, 178);
			this.groupBox3.TabIndex = 76;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Modem";
			// 
			// cmbLimitSMS
			// 
			this.cmbLimitSMS.DisableMouseWheel = true;
			this.cmbLimitSMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLimitSMS.FormattingEnabled = true;
			this.cmbLimitSMS.Location = new System.Drawing.Point(7, 139);
			this.cmbLimitSMS.Name = "cmbLimitSMS";
			this.cmbLimitSMS.Size = new System.Drawing.Size(126, 21);
			this.cmbLimitSMS.TabIndex = 66;
			// 
			// lblEsim
			// 
			this.lblEsim.ForceChangedVisible = false;
			this.lblEsim.Location = new System.Drawing.Point(6, 21);
			this.lblEsim.Name = "lblEsim";
			this.lblEsim.Size = new System.Drawing.Size(162, 16);
			this.lblEsim.TabIndex = 65;
			// 
			// cmbEsim
			// 
			this.cmbEsim.DisableMouseWheel = true;
			this.cmbEsim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEsim.FormattingEnabled = true;
			this.cmbEsim.Location = new System.Drawing.Point(7, 42);
			this.cmbEsim.Name = "cmbEsim";
			this.cmbEsim.Size = new System.Drawing.Size(126, 21);
			this.cmbEsim.TabIndex = 64;
			// 
			// lblSMSLimit
			// 
			this.lblSMSLimit.ForceChangedVisible = false;
			this.lblSMSLimit.Location = new System.Drawing.Point(6, 117);
			this.lblSMSLimit.Name = "lblSMSLimit";
			this.lblSMSLimit.Size = new System.Drawing.Size(146, 16);
			this.lblSMSLimit.TabIndex = 53;
			// 
			// lblModemTimeActive
			// 
			this.lblModemTimeActive.ForceChangedVisible = false;
			this.lblModemTimeActive.Location = new System.Drawing.Point(6, 67);
			this.lblModemTimeActive.Name = "lblModemTimeActive";
			this.lblModemTimeActive.Size = new System.Drawing.Size(146, 16);
			this.lblModemTimeActive.TabIndex = 42;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(108, 93);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(12, 13);
			this.label1.TabIndex = 44;
			this.label1.Text = "s";
			// 
			// nmModemTime
			// 
			this.nmModemTime.Location = new System.Drawing.Point(11, 89);
			this.nmModemTime.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nmModemTime.Name = "nmModemTime";
			this.nmModemTime.Size = new System.Drawing.Size(91, 20);
			this.nmModemTime.TabIndex = 43;
			this.nmModemTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblMirrorSMS
			// 
			this.lblMirrorSMS.ForceChangedVisible = false;
			this.lblMirrorSMS.Location = new System.Drawing.Point(222, 305);
			this.lblMirrorSMS.Name = "lblMirrorSMS";
			this.lblMirrorSMS.Size = new System.Drawing.Size(203, 16);
			this.lblMirrorSMS.TabIndex = 75;
			// 
			// lblSecondEventPhone
			// 
			this.lblSecondEventPhone.ForceChangedVisible = false;
			this.lblSecondEventPhone.Location = new System.Drawing.Point(6, 305);
			this.lblSecondEventPhone.Name = "lblSecondEventPhone";
			this.lblSecondEventPhone.Size = new System.Drawing.Size(203, 16);
			this.lblSecondEventPhone.TabIndex = 73;
			// 
			// lblUserPhone
			// 
			this.lblUserPhone.ForceChangedVisible = false;
			this.lblUserPhone.Location = new System.Drawing.Point(198, 215);
			this.lblUserPhone.Name = "lblUserPhone";
			this.lblUserPhone.Size = new System.Drawing.Size(203, 16);
			this.lblUserPhone.TabIndex = 71;
			// 
			// lblSimIP
			// 
			this.lblSimIP.ForceChangedVisible = false;
			this.lblSimIP.Location = new System.Drawing.Point(6, 85);
			this.lblSimIP.Margin = new System.Windows.Forms.Padding(0);
			this.lblSimIP.Name = "lblSimIP";
			this.lblSimIP.Size = new System.Drawing.Size(179, 16);
			this.lblSimIP.TabIndex = 43;
			// 
			// lblModemState
			// 
			this.lblModemState.ForceChangedVisible = false;
			this.lblModemState.Location = new System.Drawing.Point(905, 8);
			this.lblModemState.Margin = new System.Windows.Forms.Padding(0);
			this.lblModemState.Name = "lblModemState";
			this.lblModemState.Size = new System.Drawing.Size(190, 16);
			this.lblModemState.TabIndex = 38;
			// 
			// lblGPRS_APN
			// 
			this.lblGPRS_APN.ForceChangedVisible = false;
			this.lblGPRS_APN.Location = new System.Drawing.Point(6, 167);
			this.lblGPRS_APN.Margin = new System.Windows.Forms.Padding(0);
			this.lblGPRS_APN.Name = "lblGPRS_APN";
			this.lblGPRS_APN.Size = new System.Drawing.Size(179, 16);
			this.lblGPRS_APN.TabIndex = 35;
			// 
			// lblGPRS_USER
			// 
			this.lblGPRS_USER.ForceChangedVisible = false;
			this.lblGPRS_USER.Location = new System.Drawing.Point(6, 208);
			this.lblGPRS_USER.Margin = new System.Windows.Forms.Padding(0);
			this.lblGPRS_USER.Name = "lblGPRS_USER";
			this.lblGPRS_USER.Size = new System.Drawing.Size(179, 16);
			this.lblGPRS_USER.TabIndex = 34;
			// 
			// lblGPRS_Pass
			// 
			this.lblGPRS_Pass.ForceChangedVisible = false;
			this.lblGPRS_Pass.Location = new System.Drawing.Point(6, 247);
			this.lblGPRS_Pass.Margin = new System.Windows.Forms.Padding(0);
			this.lblGPRS_Pass.Name = "lblGPRS_Pass";
			this.lblGPRS_Pass.Size = new System.Drawing.Size(179, 16);
			this.lblGPRS_Pass.TabIndex = 33;
			// 
			// lblSIMICCID
			// 
			this.lblSIMICCID.ForceChangedVisible = false;
			this.lblSIMICCID.Location = new System.Drawing.Point(6, 0);
			this.lblSIMICCID.Margin = new System.Windows.Forms.Padding(0);
			this.lblSIMICCID.Name = "lblSIMICCID";
			this.lblSIMICCID.Size = new System.Drawing.Size(179, 16);
			this.lblSIMICCID.TabIndex = 31;
			// 
			// lblSMSCenter
			// 
			this.lblSMSCenter.ForceChangedVisible = false;
			this.lblSMSCenter.Location = new System.Drawing.Point(6, 130);
			this.lblSMSCenter.Margin = new System.Windows.Forms.Padding(0);
			this.lblSMSCenter.Name = "lblSMSCenter";
			this.lblSMSCenter.Size = new System.Drawing.Size(179, 16);
			this.lblSMSCenter.TabIndex = 28;
			this.lblSMSCenter.Visible = false;
			// 
			// lblPhone
			// 
			this.lblPhone.ForceChangedVisible = false;
			this.lblPhone.Location = new System.Drawing.Point(6, 46);
			this.lblPhone.Margin = new System.Windows.Forms.Padding(0);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(179, 16);
			this.lblPhone.TabIndex = 27;
			// 
			// flagsSelectorUC1
			// 
			this.flagsSelectorUC1.Location = new System.Drawing.Point(905, 21);
			this.flagsSelectorUC1.Name = "flagsSelectorUC1";
			this.flagsSelectorUC1.Size = new System.Drawing.Size(190, 267);
			this.flagsSelectorUC1.TabIndex = 25;
			// 
			// txtPin
			// 
			this.txtPin.Location = new System.Drawing.Point(9, 23);
			this.txtPin.MaxIntNum = 16;
			this.txtPin.Name = "txtPin";
			this.txtPin.Size = new System.Drawing.Size(108, 20);
			this.txtPin.TabIndex = 78;
			// 
			// lblPin
			// 
			this.lblPin.ForceChangedVisible = false;
			this.lblPin.Location = new System.Drawing.Point(9, 6);
			this.lblPin.Margin = new System.Windows.Forms.Padding(0);
			this.lblPin.Name = "lblPin";
			this.lblPin.Size = new System.Drawing.Size(144, 16);
			this.lblPin.TabIndex = 77;
			// 
			// txtPinLastChance
			// 
			this.txtPinLastChance.Location = new System.Drawing.Point(9, 63);
			this.txtPinLastChance.MaxIntNum = 16;
			this.txtPinLastChance.Name = "txtPinLastChance";
			this.txtPinLastChance.Size = new System.Drawing.Size(108, 20);
			this.txtPinLastChance.TabIndex = 80;
			// 
			// lblPinLastChance
			// 
			this.lblPinLastChance.ForceChangedVisible = false;
			this.lblPinLastChance.Location = new System.Drawing.Point(9, 46);
			this.lblPinLastChance.Margin = new System.Windows.Forms.Padding(0);
			this.lblPinLastChance.Name = "lblPinLastChance";
			this.lblPinLastChance.Size = new System.Drawing.Size(144, 16);
			this.lblPinLastChance.TabIndex = 79;
			// 
			// txtPUK
			// 
			this.txtPUK.Location = new System.Drawing.Point(9, 103);
			this.txtPUK.MaxIntNum = 16;
			this.txtPUK.Name = "txtPUK";
			this.txtPUK.Size = new System.Drawing.Size(159, 20);
			this.txtPUK.TabIndex = 82;
			// 
			// lblPUK
			// 
			this.lblPUK.ForceChangedVisible = false;
			this.lblPUK.Location = new System.Drawing.Point(9, 86);
			this.lblPUK.Margin = new System.Windows.Forms.Padding(0);
			this.lblPUK.Name = "lblPUK";
			this.lblPUK.Size = new System.Drawing.Size(159, 16);
			this.lblPUK.TabIndex = 81;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.panel1.Controls.Add(this.lblPin);
			this.panel1.Controls.Add(this.txtPUK);
			this.panel1.Controls.Add(this.txtPin);
			this.panel1.Controls.Add(this.lblPUK);
			this.panel1.Controls.Add(this.lblPinLastChance);
			this.panel1.Controls.Add(this.txtPinLastChance);
			this.panel1.Location = new System.Drawing.Point(505, 210);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(177, 125);
			this.panel1.TabIndex = 83;
			// 
			// lblCRS03Phone
			// 
			this.lblCRS03Phone.ForceChangedVisible = false;
			this.lblCRS03Phone.Location = new System.Drawing.Point(198, 255);
			this.lblCRS03Phone.Name = "lblCRS03Phone";
			this.lblCRS03Phone.Size = new System.Drawing.Size(296, 16);
			this.lblCRS03Phone.TabIndex = 85;
			// 
			// txtCRS03Phone
			// 
			this.txtCRS03Phone.Location = new System.Drawing.Point(198, 273);
			this.txtCRS03Phone.Name = "txtCRS03Phone";
			this.txtCRS03Phone.Size = new System.Drawing.Size(203, 20);
			this.txtCRS03Phone.TabIndex = 84;
			// 
			// ModemUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblCRS03Phone);
			this.Controls.Add(this.txtCRS03Phone);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.lblMirrorSMS);
			this.Controls.Add(this.txtMirrorPhone);
			this.Controls.Add(this.lblSecondEventPhone);
			this.Controls.Add(this.txtSecondEventPhone);
			this.Controls.Add(this.lblUserPhone);
			this.Controls.Add(this.txtUserPhone);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.lblSimIP);
			this.Controls.Add(this.txtSIMIP);
			this.Controls.Add(this.lblModemState);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblGPRS_APN);
			this.Controls.Add(this.lblGPRS_USER);
			this.Controls.Add(this.lblGPRS_Pass);
			this.Controls.Add(this.lblSIMICCID);
			this.Controls.Add(this.lblSMSCenter);
			this.Controls.Add(this.lblPhone);
			this.Controls.Add(this.flagsSelectorUC1);
			this.Controls.Add(this.txtPhone);
			this.Controls.Add(this.txtSMSC);
			this.Controls.Add(this.txtICCID);
			this.Controls.Add(this.txtPass);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.txtApn);
			this.Name = "ModemUC";
			this.Size = new System.Drawing.Size(1125, 349);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmModemTime)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox txtApn;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.TextBox txtPass;
		private System.Windows.Forms.TextBox txtICCID;
		private System.Windows.Forms.TextBox txtSMSC;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.TextBox txtSentSMS;
		private System.Windows.Forms.TextBox txtRecevivedSMS;
		private System.Windows.Forms.TextBox txtWakeupCount;
		private System.Windows.Forms.TextBox txtModemtimeDuration;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnReset;
		private SmartGas.WinForms.MainModules.RequestGenerator.FlagsSelectorUC flagsSelectorUC1;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblPhone;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblSMSCenter;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblSMSOut;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblModemWakeupCount;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblModemTime;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblSMSin;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblSIMICCID;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblGPRS_Pass;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblGPRS_USER;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblGPRS_APN;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblModemState;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblPackSent;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblPckReceived;
		private System.Windows.Forms.TextBox txtPckSent;
		private System.Windows.Forms.TextBox txtPckRec;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblSimIP;
		private System.Windows.Forms.TextBox txtSIMIP;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label7;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblHttp;
		private System.Windows.Forms.TextBox txtHttp;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblFTPAddress;
		private System.Windows.Forms.TextBox txtFTP;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblPass;
		private System.Windows.Forms.TextBox txtFTPUser;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblUser;
		private System.Windows.Forms.TextBox txtFTPPass;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblMirrorSMS;
		private System.Windows.Forms.TextBox txtMirrorPhone;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblSecondEventPhone;
		private System.Windows.Forms.TextBox txtSecondEventPhone;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblUserPhone;
		private System.Windows.Forms.TextBox txtUserPhone;
		private System.Windows.Forms.GroupBox groupBox3;
		private EvmeLix.UI.BindableComboBox cmbLimitSMS;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblEsim;
		private EvmeLix.UI.BindableComboBox cmbEsim;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblSMSLimit;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblModemTimeActive;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nmModemTime;
		private CustomControls.IntTextBox txtPin;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblPin;
		private CustomControls.IntTextBox txtPinLastChance;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblPinLastChance;
		private CustomControls.IntTextBox txtPUK;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblPUK;
		private System.Windows.Forms.Panel panel1;
		private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblCRS03Phone;
		private System.Windows.Forms.TextBox txtCRS03Phone;
	}
}
