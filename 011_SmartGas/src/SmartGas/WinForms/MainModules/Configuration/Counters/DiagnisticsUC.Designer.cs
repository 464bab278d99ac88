namespace SmartGas.WinForms.MainModules.Configuration.Counters
{
    partial class DiagnisticsUC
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTemperature = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTemporaryFlow = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtHourlyUsage = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tamperUC1 = new SmartGas.WinForms.MainModules.Configuration.Tamper.TamperUC();
            this.tamperUC3 = new SmartGas.WinForms.MainModules.Configuration.Tamper.TamperUC();
            this.tamperUC2 = new SmartGas.WinForms.MainModules.Configuration.Tamper.TamperUC();
            this.flagsSelectorUC1 = new SmartGas.WinForms.MainModules.RequestGenerator.FlagsSelectorUC();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtLon = new CustomControls.DecimalTextBox();
            this.txtLat = new CustomControls.DecimalTextBox();
            this.lblLon = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.btnShowGPSOnMap = new System.Windows.Forms.Button();
            this.lblLat = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblGSM_BTS_CELL_ID = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.btnShowOnMap = new System.Windows.Forms.Button();
            this.lblGSM_BTS_LAC = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.txtCID = new EvmeLix.UI.CueTextBox();
            this.lblMCCMNC = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.txtGsmMNC = new EvmeLix.UI.CueTextBox();
            this.txtLAC = new EvmeLix.UI.CueTextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblTempFlow = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblHourUsage = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblTemperature = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblStatus = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblTotalTime = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.txtTotalTime = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(347, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "°C";
            // 
            // txtTemperature
            // 
            this.txtTemperature.Location = new System.Drawing.Point(280, 16);
            this.txtTemperature.Name = "txtTemperature";
            this.txtTemperature.ReadOnly = true;
            this.txtTemperature.Size = new System.Drawing.Size(64, 20);
            this.txtTemperature.TabIndex = 8;
            this.txtTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(101, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "m3/h";
            // 
            // txtTemporaryFlow
            // 
            this.txtTemporaryFlow.Location = new System.Drawing.Point(6, 16);
            this.txtTemporaryFlow.Name = "txtTemporaryFlow";
            this.txtTemporaryFlow.ReadOnly = true;
            this.txtTemporaryFlow.Size = new System.Drawing.Size(91, 20);
            this.txtTemporaryFlow.TabIndex = 11;
            this.txtTemporaryFlow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(248, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(21, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "m3";
            // 
            // txtHourlyUsage
            // 
            this.txtHourlyUsage.Location = new System.Drawing.Point(136, 16);
            this.txtHourlyUsage.Name = "txtHourlyUsage";
            this.txtHourlyUsage.ReadOnly = true;
            this.txtHourlyUsage.Size = new System.Drawing.Size(110, 20);
            this.txtHourlyUsage.TabIndex = 14;
            this.txtHourlyUsage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tamperUC1);
            this.groupBox1.Controls.Add(this.tamperUC3);
            this.groupBox1.Controls.Add(this.tamperUC2);
            this.groupBox1.Location = new System.Drawing.Point(3, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(868, 180);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ingerencje";
            // 
            // tamperUC1
            // 
            this.tamperUC1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tamperUC1.Location = new System.Drawing.Point(6, 19);
            this.tamperUC1.Name = "tamperUC1";
            this.tamperUC1.Size = new System.Drawing.Size(281, 159);
            this.tamperUC1.TabIndex = 16;
            // 
            // tamperUC3
            // 
            this.tamperUC3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tamperUC3.Location = new System.Drawing.Point(580, 19);
            this.tamperUC3.Name = "tamperUC3";
            this.tamperUC3.Size = new System.Drawing.Size(281, 159);
            this.tamperUC3.TabIndex = 18;
            // 
            // tamperUC2
            // 
            this.tamperUC2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tamperUC2.Location = new System.Drawing.Point(293, 19);
            this.tamperUC2.Name = "tamperUC2";
            this.tamperUC2.Size = new System.Drawing.Size(281, 159);
            this.tamperUC2.TabIndex = 17;
            // 
            // flagsSelectorUC1
            // 
            this.flagsSelectorUC1.Location = new System.Drawing.Point(340, 239);
            this.flagsSelectorUC1.Name = "flagsSelectorUC1";
            this.flagsSelectorUC1.Size = new System.Drawing.Size(543, 195);
            this.flagsSelectorUC1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtLon);
            this.groupBox2.Controls.Add(this.txtLat);
            this.groupBox2.Controls.Add(this.lblLon);
            this.groupBox2.Controls.Add(this.btnShowGPSOnMap);
            this.groupBox2.Controls.Add(this.lblLat);
            this.groupBox2.Location = new System.Drawing.Point(6, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(140, 137);
            this.groupBox2.TabIndex = 142;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "GPS";
            // 
            // txtLon
            // 
            this.txtLon.Location = new System.Drawing.Point(10, 75);
            this.txtLon.MaxIntNum = 3;
            this.txtLon.MaxValue = null;
            this.txtLon.MinValue = null;
            this.txtLon.Name = "txtLon";
            this.txtLon.Nullable = false;
            this.txtLon.Precision = 6;
            this.txtLon.Signed = true;
            this.txtLon.Size = new System.Drawing.Size(123, 20);
            this.txtLon.TabIndex = 151;
            this.txtLon.Text = "0";
            // 
            // txtLat
            // 
            this.txtLat.Location = new System.Drawing.Point(10, 32);
            this.txtLat.MaxIntNum = 3;
            this.txtLat.MaxValue = null;
            this.txtLat.MinValue = null;
            this.txtLat.Name = "txtLat";
            this.txtLat.Nullable = false;
            this.txtLat.Precision = 6;
            this.txtLat.Signed = true;
            this.txtLat.Size = new System.Drawing.Size(123, 20);
            this.txtLat.TabIndex = 150;
            this.txtLat.Text = "0";
            // 
            // lblLon
            // 
            this.lblLon.ForceChangedVisible = false;
            this.lblLon.Location = new System.Drawing.Point(10, 53);
            this.lblLon.Name = "lblLon";
            this.lblLon.Size = new System.Drawing.Size(123, 16);
            this.lblLon.TabIndex = 149;
            // 
            // btnShowGPSOnMap
            // 
            this.btnShowGPSOnMap.Location = new System.Drawing.Point(10, 108);
            this.btnShowGPSOnMap.Name = "btnShowGPSOnMap";
            this.btnShowGPSOnMap.Size = new System.Drawing.Size(124, 23);
            this.btnShowGPSOnMap.TabIndex = 140;
            this.btnShowGPSOnMap.Text = "Pokaż na mapie";
            this.btnShowGPSOnMap.UseVisualStyleBackColor = true;
            this.btnShowGPSOnMap.Click += new System.EventHandler(this.btnShowGPSOnMap_Click);
            // 
            // lblLat
            // 
            this.lblLat.ForceChangedVisible = false;
            this.lblLat.Location = new System.Drawing.Point(10, 13);
            this.lblLat.Name = "lblLat";
            this.lblLat.Size = new System.Drawing.Size(123, 16);
            this.lblLat.TabIndex = 148;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblGSM_BTS_CELL_ID);
            this.groupBox3.Controls.Add(this.btnShowOnMap);
            this.groupBox3.Controls.Add(this.lblGSM_BTS_LAC);
            this.groupBox3.Controls.Add(this.txtCID);
            this.groupBox3.Controls.Add(this.lblMCCMNC);
            this.groupBox3.Controls.Add(this.txtGsmMNC);
            this.groupBox3.Controls.Add(this.txtLAC);
            this.groupBox3.Location = new System.Drawing.Point(162, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(152, 175);
            this.groupBox3.TabIndex = 141;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "BTS lokalizator";
            // 
            // lblGSM_BTS_CELL_ID
            // 
            this.lblGSM_BTS_CELL_ID.ForceChangedVisible = false;
            this.lblGSM_BTS_CELL_ID.Location = new System.Drawing.Point(9, 92);
            this.lblGSM_BTS_CELL_ID.Name = "lblGSM_BTS_CELL_ID";
            this.lblGSM_BTS_CELL_ID.Size = new System.Drawing.Size(137, 16);
            this.lblGSM_BTS_CELL_ID.TabIndex = 150;
            // 
            // btnShowOnMap
            // 
            this.btnShowOnMap.Location = new System.Drawing.Point(8, 145);
            this.btnShowOnMap.Name = "btnShowOnMap";
            this.btnShowOnMap.Size = new System.Drawing.Size(138, 23);
            this.btnShowOnMap.TabIndex = 129;
            this.btnShowOnMap.Text = "Pokaż na mapie";
            this.btnShowOnMap.UseVisualStyleBackColor = true;
            this.btnShowOnMap.Click += new System.EventHandler(this.btnShowOnMap_Click);
            // 
            // lblGSM_BTS_LAC
            // 
            this.lblGSM_BTS_LAC.ForceChangedVisible = false;
            this.lblGSM_BTS_LAC.Location = new System.Drawing.Point(8, 53);
            this.lblGSM_BTS_LAC.Name = "lblGSM_BTS_LAC";
            this.lblGSM_BTS_LAC.Size = new System.Drawing.Size(110, 16);
            this.lblGSM_BTS_LAC.TabIndex = 149;
            // 
            // txtCID
            // 
            this.txtCID.Cue = "GSM_BTS_CELL_ID";
            this.txtCID.HasPassword = false;
            this.txtCID.Location = new System.Drawing.Point(9, 109);
            this.txtCID.Name = "txtCID";
            this.txtCID.ReadOnly = true;
            this.txtCID.Size = new System.Drawing.Size(117, 20);
            this.txtCID.TabIndex = 132;
            // 
            // lblMCCMNC
            // 
            this.lblMCCMNC.ForceChangedVisible = false;
            this.lblMCCMNC.Location = new System.Drawing.Point(9, 13);
            this.lblMCCMNC.Name = "lblMCCMNC";
            this.lblMCCMNC.Size = new System.Drawing.Size(110, 16);
            this.lblMCCMNC.TabIndex = 148;
            // 
            // txtGsmMNC
            // 
            this.txtGsmMNC.Cue = "MCCMNC";
            this.txtGsmMNC.HasPassword = false;
            this.txtGsmMNC.Location = new System.Drawing.Point(9, 32);
            this.txtGsmMNC.Name = "txtGsmMNC";
            this.txtGsmMNC.ReadOnly = true;
            this.txtGsmMNC.Size = new System.Drawing.Size(117, 20);
            this.txtGsmMNC.TabIndex = 130;
            // 
            // txtLAC
            // 
            this.txtLAC.Cue = "GSM_BTS_LAC";
            this.txtLAC.HasPassword = false;
            this.txtLAC.Location = new System.Drawing.Point(9, 70);
            this.txtLAC.Name = "txtLAC";
            this.txtLAC.ReadOnly = true;
            this.txtLAC.Size = new System.Drawing.Size(117, 20);
            this.txtLAC.TabIndex = 131;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Location = new System.Drawing.Point(3, 226);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(323, 205);
            this.groupBox4.TabIndex = 143;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Lokalizacja";
            // 
            // lblTempFlow
            // 
            this.lblTempFlow.ForceChangedVisible = false;
            this.lblTempFlow.Location = new System.Drawing.Point(3, -1);
            this.lblTempFlow.Name = "lblTempFlow";
            this.lblTempFlow.Size = new System.Drawing.Size(130, 16);
            this.lblTempFlow.TabIndex = 144;
            // 
            // lblHourUsage
            // 
            this.lblHourUsage.ForceChangedVisible = false;
            this.lblHourUsage.Location = new System.Drawing.Point(136, -1);
            this.lblHourUsage.Name = "lblHourUsage";
            this.lblHourUsage.Size = new System.Drawing.Size(138, 16);
            this.lblHourUsage.TabIndex = 145;
            // 
            // lblTemperature
            // 
            this.lblTemperature.ForceChangedVisible = false;
            this.lblTemperature.Location = new System.Drawing.Point(280, -1);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(92, 16);
            this.lblTemperature.TabIndex = 146;
            // 
            // lblStatus
            // 
            this.lblStatus.ForceChangedVisible = false;
            this.lblStatus.Location = new System.Drawing.Point(340, 226);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(531, 16);
            this.lblStatus.TabIndex = 147;
            // 
            // lblTotalTime
            // 
            this.lblTotalTime.ForceChangedVisible = false;
            this.lblTotalTime.Location = new System.Drawing.Point(378, -1);
            this.lblTotalTime.Name = "lblTotalTime";
            this.lblTotalTime.Size = new System.Drawing.Size(136, 16);
            this.lblTotalTime.TabIndex = 150;
            // 
            // txtTotalTime
            // 
            this.txtTotalTime.Location = new System.Drawing.Point(378, 16);
            this.txtTotalTime.Name = "txtTotalTime";
            this.txtTotalTime.ReadOnly = true;
            this.txtTotalTime.Size = new System.Drawing.Size(110, 20);
            this.txtTotalTime.TabIndex = 148;
            this.txtTotalTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DiagnisticsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.lblTotalTime);
            this.Controls.Add(this.txtTotalTime);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblTemperature);
            this.Controls.Add(this.lblHourUsage);
            this.Controls.Add(this.lblTempFlow);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtHourlyUsage);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtTemporaryFlow);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtTemperature);
            this.Controls.Add(this.flagsSelectorUC1);
            this.Name = "DiagnisticsUC";
            this.Size = new System.Drawing.Size(910, 456);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SmartGas.WinForms.MainModules.RequestGenerator.FlagsSelectorUC flagsSelectorUC1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTemperature;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtTemporaryFlow;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtHourlyUsage;
        private SmartGas.WinForms.MainModules.Configuration.Tamper.TamperUC tamperUC3;
        private SmartGas.WinForms.MainModules.Configuration.Tamper.TamperUC tamperUC2;
        private SmartGas.WinForms.MainModules.Configuration.Tamper.TamperUC tamperUC1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnShowGPSOnMap;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnShowOnMap;
        private EvmeLix.UI.CueTextBox txtCID;
        private EvmeLix.UI.CueTextBox txtGsmMNC;
        private EvmeLix.UI.CueTextBox txtLAC;
        private System.Windows.Forms.GroupBox groupBox4;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblTempFlow;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblHourUsage;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblTemperature;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblStatus;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblLon;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblLat;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblGSM_BTS_CELL_ID;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblGSM_BTS_LAC;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblMCCMNC;
        private CustomControls.DecimalTextBox txtLon;
        private CustomControls.DecimalTextBox txtLat;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblTotalTime;
        private System.Windows.Forms.TextBox txtTotalTime;
    }
}
