namespace CTS04Config.DeviceFunc
{
    partial class CTS04FunctionsUC
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AppConstants.DeviceNotification.PropertyChanged -= this.DeviceNotification_PropertyChanged;
                this.Device = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTS04FunctionsUC));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnReadModemVersion = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtModemVersion = new System.Windows.Forms.TextBox();
            this.btnGetToken = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtToken = new System.Windows.Forms.TextBox();
            this.btnSensSMS1 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnStartServer = new System.Windows.Forms.Button();
            this.btnProfile1 = new System.Windows.Forms.Button();
            this.btnSyncTab3 = new System.Windows.Forms.Button();
            this.btnProfile2 = new System.Windows.Forms.Button();
            this.btnSyncTab2 = new System.Windows.Forms.Button();
            this.btnProfile3 = new System.Windows.Forms.Button();
            this.btnSyncTab1 = new System.Windows.Forms.Button();
            this.btnGetCfgFirmwareFTP = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSynchronizeNTP = new System.Windows.Forms.Button();
            this.dtTimeToSet = new System.Windows.Forms.DateTimePicker();
            this.btnSynch = new System.Windows.Forms.Button();
            this.btnSetTime = new System.Windows.Forms.Button();
            this.btnTimeSynch = new System.Windows.Forms.Button();
            this.changePasswordUC1 = new CTS04Config.DeviceFunc.ChangePasswordUC();
            this.btnModemUpgrade = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(768, 403);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.AutoScroll = true;
            this.tabPage3.Controls.Add(this.btnModemUpgrade);
            this.tabPage3.Controls.Add(this.btnReadModemVersion);
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.txtModemVersion);
            this.tabPage3.Controls.Add(this.btnGetToken);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.txtToken);
            this.tabPage3.Controls.Add(this.btnSensSMS1);
            this.tabPage3.Controls.Add(this.btnStartServer);
            this.tabPage3.Controls.Add(this.btnProfile1);
            this.tabPage3.Controls.Add(this.btnSyncTab3);
            this.tabPage3.Controls.Add(this.btnProfile2);
            this.tabPage3.Controls.Add(this.btnSyncTab2);
            this.tabPage3.Controls.Add(this.btnProfile3);
            this.tabPage3.Controls.Add(this.btnSyncTab1);
            this.tabPage3.Controls.Add(this.btnGetCfgFirmwareFTP);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.btnSynchronizeNTP);
            this.tabPage3.Controls.Add(this.dtTimeToSet);
            this.tabPage3.Controls.Add(this.btnSynch);
            this.tabPage3.Controls.Add(this.btnSetTime);
            this.tabPage3.Controls.Add(this.btnTimeSynch);
            this.tabPage3.Controls.Add(this.changePasswordUC1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(760, 377);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = global::CTS04Config.Properties.Resources.PodstawoweFunkcje;
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Click += new System.EventHandler(this.tabPage3_Click);
            // 
            // btnReadModemVersion
            // 
            this.btnReadModemVersion.Enabled = false;
            this.btnReadModemVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnReadModemVersion.Location = new System.Drawing.Point(533, 312);
            this.btnReadModemVersion.Name = "btnReadModemVersion";
            this.btnReadModemVersion.Size = new System.Drawing.Size(115, 26);
            this.btnReadModemVersion.TabIndex = 91;
            this.btnReadModemVersion.Text = "Odczytaj";
            this.btnReadModemVersion.UseVisualStyleBackColor = true;
            this.btnReadModemVersion.Click += new System.EventHandler(this.btnReadModemVersion_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(293, 297);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 16);
            this.label3.TabIndex = 90;
            this.label3.Text = "Modem version";
            // 
            // txtModemVersion
            // 
            this.txtModemVersion.Location = new System.Drawing.Point(296, 316);
            this.txtModemVersion.Name = "txtModemVersion";
            this.txtModemVersion.ReadOnly = true;
            this.txtModemVersion.Size = new System.Drawing.Size(231, 20);
            this.txtModemVersion.TabIndex = 89;
            // 
            // btnGetToken
            // 
            this.btnGetToken.Location = new System.Drawing.Point(110, 323);
            this.btnGetToken.Name = "btnGetToken";
            this.btnGetToken.Size = new System.Drawing.Size(64, 23);
            this.btnGetToken.TabIndex = 81;
            this.btnGetToken.Text = "Pobierz";
            this.btnGetToken.UseVisualStyleBackColor = true;
            this.btnGetToken.Click += new System.EventHandler(this.btnGetToken_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 309);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 80;
            this.label1.Text = "TOKEN";
            // 
            // txtToken
            // 
            this.txtToken.Location = new System.Drawing.Point(14, 325);
            this.txtToken.Name = "txtToken";
            this.txtToken.ReadOnly = true;
            this.txtToken.Size = new System.Drawing.Size(90, 20);
            this.txtToken.TabIndex = 79;
            // 
            // btnSensSMS1
            // 
            this.btnSensSMS1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSensSMS1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSensSMS1.ImageKey = "1392913628_Phone.png";
            this.btnSensSMS1.ImageList = this.imageList1;
            this.btnSensSMS1.Location = new System.Drawing.Point(296, 148);
            this.btnSensSMS1.Name = "btnSensSMS1";
            this.btnSensSMS1.Size = new System.Drawing.Size(378, 40);
            this.btnSensSMS1.TabIndex = 78;
            this.btnSensSMS1.Text = "Testowy SMS na skonfigurowane numery";
            this.btnSensSMS1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSensSMS1.UseVisualStyleBackColor = true;
            this.btnSensSMS1.Click += new System.EventHandler(this.btnSensSMS1_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1392317508_Gnome-Network-Wireless-64.png");
            this.imageList1.Images.SetKeyName(1, "1371660016_pool_orange_ball.png");
            this.imageList1.Images.SetKeyName(2, "1371660021_pool_blue_two_ball.png");
            this.imageList1.Images.SetKeyName(3, "1371660026_red_pool_ball_three.png");
            this.imageList1.Images.SetKeyName(4, "1372073728_system-software-update.png");
            this.imageList1.Images.SetKeyName(5, "1380819596_gnome-session-reboot.png");
            this.imageList1.Images.SetKeyName(6, "1392836671_Clock.png");
            this.imageList1.Images.SetKeyName(7, "1392913628_Phone.png");
            // 
            // btnStartServer
            // 
            this.btnStartServer.Enabled = false;
            this.btnStartServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStartServer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartServer.ImageKey = "1392317508_Gnome-Network-Wireless-64.png";
            this.btnStartServer.ImageList = this.imageList1;
            this.btnStartServer.Location = new System.Drawing.Point(11, 49);
            this.btnStartServer.Name = "btnStartServer";
            this.btnStartServer.Size = new System.Drawing.Size(213, 33);
            this.btnStartServer.TabIndex = 66;
            this.btnStartServer.Text = global::CTS04Config.Properties.Resources.UruchomSerwerTrybOnline;
            this.btnStartServer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStartServer.UseVisualStyleBackColor = true;
            this.btnStartServer.Click += new System.EventHandler(this.btnStartServer_Click);
            // 
            // btnProfile1
            // 
            this.btnProfile1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnProfile1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProfile1.ImageKey = "1371660016_pool_orange_ball.png";
            this.btnProfile1.ImageList = this.imageList1;
            this.btnProfile1.Location = new System.Drawing.Point(229, 10);
            this.btnProfile1.Name = "btnProfile1";
            this.btnProfile1.Size = new System.Drawing.Size(173, 33);
            this.btnProfile1.TabIndex = 60;
            this.btnProfile1.Text = global::CTS04Config.Properties.Resources.WykonajProfil1;
            this.btnProfile1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnProfile1.UseVisualStyleBackColor = true;
            this.btnProfile1.Click += new System.EventHandler(this.btnProfile1_Click);
            // 
            // btnSyncTab3
            // 
            this.btnSyncTab3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSyncTab3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSyncTab3.ImageKey = "1371660026_red_pool_ball_three.png";
            this.btnSyncTab3.ImageList = this.imageList1;
            this.btnSyncTab3.Location = new System.Drawing.Point(591, 49);
            this.btnSyncTab3.Name = "btnSyncTab3";
            this.btnSyncTab3.Size = new System.Drawing.Size(162, 33);
            this.btnSyncTab3.TabIndex = 77;
            this.btnSyncTab3.Text = global::CTS04Config.Properties.Resources.TabliczkaProfil3;
            this.btnSyncTab3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSyncTab3.UseVisualStyleBackColor = true;
            this.btnSyncTab3.Click += new System.EventHandler(this.btnSyncTab3_Click);
            // 
            // btnProfile2
            // 
            this.btnProfile2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnProfile2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProfile2.ImageKey = "1371660021_pool_blue_two_ball.png";
            this.btnProfile2.ImageList = this.imageList1;
            this.btnProfile2.Location = new System.Drawing.Point(411, 10);
            this.btnProfile2.Name = "btnProfile2";
            this.btnProfile2.Size = new System.Drawing.Size(173, 33);
            this.btnProfile2.TabIndex = 61;
            this.btnProfile2.Text = global::CTS04Config.Properties.Resources.WykonajProfil2;
            this.btnProfile2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnProfile2.UseVisualStyleBackColor = true;
            this.btnProfile2.Click += new System.EventHandler(this.btnProfile2_Click);
            // 
            // btnSyncTab2
            // 
            this.btnSyncTab2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSyncTab2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSyncTab2.ImageKey = "1371660021_pool_blue_two_ball.png";
            this.btnSyncTab2.ImageList = this.imageList1;
            this.btnSyncTab2.Location = new System.Drawing.Point(411, 49);
            this.btnSyncTab2.Name = "btnSyncTab2";
            this.btnSyncTab2.Size = new System.Drawing.Size(173, 33);
            this.btnSyncTab2.TabIndex = 76;
            this.btnSyncTab2.Text = global::CTS04Config.Properties.Resources.TabliczkaProfil2;
            this.btnSyncTab2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSyncTab2.UseVisualStyleBackColor = true;
            this.btnSyncTab2.Click += new System.EventHandler(this.btnSyncTab2_Click);
            // 
            // btnProfile3
            // 
            this.btnProfile3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnProfile3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProfile3.ImageKey = "1371660026_red_pool_ball_three.png";
            this.btnProfile3.ImageList = this.imageList1;
            this.btnProfile3.Location = new System.Drawing.Point(591, 10);
            this.btnProfile3.Name = "btnProfile3";
            this.btnProfile3.Size = new System.Drawing.Size(162, 33);
            this.btnProfile3.TabIndex = 62;
            this.btnProfile3.Text = global::CTS04Config.Properties.Resources.WykonajProfil3;
            this.btnProfile3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnProfile3.UseVisualStyleBackColor = true;
            this.btnProfile3.Click += new System.EventHandler(this.btnProfile3_Click);
            // 
            // btnSyncTab1
            // 
            this.btnSyncTab1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSyncTab1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSyncTab1.ImageKey = "1371660016_pool_orange_ball.png";
            this.btnSyncTab1.ImageList = this.imageList1;
            this.btnSyncTab1.Location = new System.Drawing.Point(229, 49);
            this.btnSyncTab1.Name = "btnSyncTab1";
            this.btnSyncTab1.Size = new System.Drawing.Size(173, 33);
            this.btnSyncTab1.TabIndex = 75;
            this.btnSyncTab1.Text = global::CTS04Config.Properties.Resources.TabliczkaProfil1;
            this.btnSyncTab1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSyncTab1.UseVisualStyleBackColor = true;
            this.btnSyncTab1.Click += new System.EventHandler(this.btnSyncTab1_Click);
            // 
            // btnGetCfgFirmwareFTP
            // 
            this.btnGetCfgFirmwareFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnGetCfgFirmwareFTP.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGetCfgFirmwareFTP.ImageKey = "1372073728_system-software-update.png";
            this.btnGetCfgFirmwareFTP.ImageList = this.imageList1;
            this.btnGetCfgFirmwareFTP.Location = new System.Drawing.Point(11, 97);
            this.btnGetCfgFirmwareFTP.Name = "btnGetCfgFirmwareFTP";
            this.btnGetCfgFirmwareFTP.Size = new System.Drawing.Size(318, 33);
            this.btnGetCfgFirmwareFTP.TabIndex = 63;
            this.btnGetCfgFirmwareFTP.Text = global::CTS04Config.Properties.Resources.PobierzKonfiguracjęIFirmwareZSerweraFTP;
            this.btnGetCfgFirmwareFTP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnGetCfgFirmwareFTP.UseVisualStyleBackColor = true;
            this.btnGetCfgFirmwareFTP.Click += new System.EventHandler(this.btnGetCfgFirmwareFTP_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(289, 201);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 18);
            this.label2.TabIndex = 71;
            this.label2.Text = "Czas urządzenia";
            // 
            // btnSynchronizeNTP
            // 
            this.btnSynchronizeNTP.Enabled = false;
            this.btnSynchronizeNTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSynchronizeNTP.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSynchronizeNTP.ImageKey = "1392836671_Clock.png";
            this.btnSynchronizeNTP.ImageList = this.imageList1;
            this.btnSynchronizeNTP.Location = new System.Drawing.Point(335, 97);
            this.btnSynchronizeNTP.Name = "btnSynchronizeNTP";
            this.btnSynchronizeNTP.Size = new System.Drawing.Size(253, 33);
            this.btnSynchronizeNTP.TabIndex = 64;
            this.btnSynchronizeNTP.Text = global::CTS04Config.Properties.Resources.SynchronizujCzasZSerweremNTP;
            this.btnSynchronizeNTP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSynchronizeNTP.UseVisualStyleBackColor = true;
            this.btnSynchronizeNTP.Click += new System.EventHandler(this.btnSynchronizeNTP_Click);
            // 
            // dtTimeToSet
            // 
            this.dtTimeToSet.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dtTimeToSet.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtTimeToSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dtTimeToSet.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTimeToSet.Location = new System.Drawing.Point(292, 222);
            this.dtTimeToSet.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dtTimeToSet.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtTimeToSet.Name = "dtTimeToSet";
            this.dtTimeToSet.Size = new System.Drawing.Size(157, 22);
            this.dtTimeToSet.TabIndex = 70;
            // 
            // btnSynch
            // 
            this.btnSynch.Enabled = false;
            this.btnSynch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSynch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSynch.ImageKey = "1380819596_gnome-session-reboot.png";
            this.btnSynch.ImageList = this.imageList1;
            this.btnSynch.Location = new System.Drawing.Point(10, 10);
            this.btnSynch.Name = "btnSynch";
            this.btnSynch.Size = new System.Drawing.Size(213, 33);
            this.btnSynch.TabIndex = 65;
            this.btnSynch.Text = global::CTS04Config.Properties.Resources.SynchronizujZUrządzeniem;
            this.btnSynch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSynch.UseVisualStyleBackColor = true;
            this.btnSynch.Click += new System.EventHandler(this.btnSynch_Click);
            // 
            // btnSetTime
            // 
            this.btnSetTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSetTime.Location = new System.Drawing.Point(455, 221);
            this.btnSetTime.Name = "btnSetTime";
            this.btnSetTime.Size = new System.Drawing.Size(66, 25);
            this.btnSetTime.TabIndex = 69;
            this.btnSetTime.Text = global::CTS04Config.Properties.Resources.Ustaw;
            this.btnSetTime.UseVisualStyleBackColor = true;
            this.btnSetTime.Click += new System.EventHandler(this.btnSetTime_Click);
            // 
            // btnTimeSynch
            // 
            this.btnTimeSynch.Enabled = false;
            this.btnTimeSynch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnTimeSynch.Location = new System.Drawing.Point(289, 250);
            this.btnTimeSynch.Name = "btnTimeSynch";
            this.btnTimeSynch.Size = new System.Drawing.Size(232, 27);
            this.btnTimeSynch.TabIndex = 68;
            this.btnTimeSynch.Text = global::CTS04Config.Properties.Resources.SynchronizujZCzasemKomputera;
            this.btnTimeSynch.UseVisualStyleBackColor = true;
            this.btnTimeSynch.Click += new System.EventHandler(this.btnTimeSynch_Click);
            // 
            // changePasswordUC1
            // 
            this.changePasswordUC1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.changePasswordUC1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.changePasswordUC1.Enabled = false;
            this.changePasswordUC1.Location = new System.Drawing.Point(11, 148);
            this.changePasswordUC1.Name = "changePasswordUC1";
            this.changePasswordUC1.Size = new System.Drawing.Size(267, 153);
            this.changePasswordUC1.TabIndex = 67;
            // 
            // btnModemUpgrade
            // 
            this.btnModemUpgrade.Location = new System.Drawing.Point(296, 342);
            this.btnModemUpgrade.Name = "btnModemUpgrade";
            this.btnModemUpgrade.Size = new System.Drawing.Size(115, 24);
            this.btnModemUpgrade.TabIndex = 92;
            this.btnModemUpgrade.Text = "Modem upgrade";
            this.btnModemUpgrade.UseVisualStyleBackColor = true;
            this.btnModemUpgrade.Click += new System.EventHandler(this.btnModemUpgrade_Click);
            // 
            // CTS04FunctionsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "CTS04FunctionsUC";
            this.Size = new System.Drawing.Size(768, 403);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnSynch;
        private System.Windows.Forms.Button btnSynchronizeNTP;
        private System.Windows.Forms.Button btnGetCfgFirmwareFTP;
        private System.Windows.Forms.Button btnProfile3;
        private System.Windows.Forms.Button btnProfile2;
        private System.Windows.Forms.Button btnProfile1;
        private System.Windows.Forms.Button btnStartServer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtTimeToSet;
        private System.Windows.Forms.Button btnSetTime;
        private System.Windows.Forms.Button btnTimeSynch;
        private ChangePasswordUC changePasswordUC1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnSyncTab3;
        private System.Windows.Forms.Button btnSyncTab2;
        private System.Windows.Forms.Button btnSyncTab1;
        private System.Windows.Forms.Button btnSensSMS1;
        private System.Windows.Forms.Button btnGetToken;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtToken;
        private System.Windows.Forms.Button btnReadModemVersion;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtModemVersion;
        private System.Windows.Forms.Button btnModemUpgrade;
    }
}
