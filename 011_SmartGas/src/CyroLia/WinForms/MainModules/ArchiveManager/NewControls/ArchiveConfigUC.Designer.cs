namespace CyroLia.WinForms.MainModules.ArchiveManager.NewControls
{
    partial class ArchiveConfigUC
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
            this.components = new System.ComponentModel.Container();
            this.gbPrepaid = new System.Windows.Forms.GroupBox();
            this.chckPrepaidId = new System.Windows.Forms.CheckBox();
            this.chckValveState = new System.Windows.Forms.CheckBox();
            this.gbUsage = new System.Windows.Forms.GroupBox();
            this.chckEnergy = new System.Windows.Forms.CheckBox();
            this.chckMaxTempUsage = new System.Windows.Forms.CheckBox();
            this.chckMaxHourlyUsage = new System.Windows.Forms.CheckBox();
            this.chckVolume = new System.Windows.Forms.CheckBox();
            this.gbDiagnostics = new System.Windows.Forms.GroupBox();
            this.chckBattery = new System.Windows.Forms.CheckBox();
            this.chckTemperature = new System.Windows.Forms.CheckBox();
            this.chckSmsSent = new System.Windows.Forms.CheckBox();
            this.chckSmsReceived = new System.Windows.Forms.CheckBox();
            this.chckCalorificValue = new System.Windows.Forms.CheckBox();
            this.chckGSMQuality = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chckAdditionalColumns = new System.Windows.Forms.CheckBox();
            this.chckDataCurrent = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chckEvmeLixObj = new System.Windows.Forms.CheckBox();
            this.gbPrepaid.SuspendLayout();
            this.gbUsage.SuspendLayout();
            this.gbDiagnostics.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPrepaid
            // 
            this.gbPrepaid.Controls.Add(this.chckPrepaidId);
            this.gbPrepaid.Controls.Add(this.chckValveState);
            this.gbPrepaid.Location = new System.Drawing.Point(15, 170);
            this.gbPrepaid.Name = "gbPrepaid";
            this.gbPrepaid.Size = new System.Drawing.Size(212, 76);
            this.gbPrepaid.TabIndex = 0;
            this.gbPrepaid.TabStop = false;
            this.gbPrepaid.Text = "Przedpłaty";
            // 
            // chckPrepaidId
            // 
            this.chckPrepaidId.AutoSize = true;
            this.chckPrepaidId.Location = new System.Drawing.Point(6, 50);
            this.chckPrepaidId.Name = "chckPrepaidId";
            this.chckPrepaidId.Size = new System.Drawing.Size(149, 17);
            this.chckPrepaidId.TabIndex = 3;
            this.chckPrepaidId.Text = "Identyfikator doładowania";
            this.chckPrepaidId.UseVisualStyleBackColor = true;
            // 
            // chckValveState
            // 
            this.chckValveState.AutoSize = true;
            this.chckValveState.Location = new System.Drawing.Point(6, 19);
            this.chckValveState.Name = "chckValveState";
            this.chckValveState.Size = new System.Drawing.Size(85, 17);
            this.chckValveState.TabIndex = 2;
            this.chckValveState.Text = "Stan zaworu";
            this.chckValveState.UseVisualStyleBackColor = true;
            // 
            // gbUsage
            // 
            this.gbUsage.Controls.Add(this.chckEnergy);
            this.gbUsage.Controls.Add(this.chckMaxTempUsage);
            this.gbUsage.Controls.Add(this.chckMaxHourlyUsage);
            this.gbUsage.Controls.Add(this.chckVolume);
            this.gbUsage.Location = new System.Drawing.Point(15, 17);
            this.gbUsage.Name = "gbUsage";
            this.gbUsage.Size = new System.Drawing.Size(212, 147);
            this.gbUsage.TabIndex = 1;
            this.gbUsage.TabStop = false;
            this.gbUsage.Text = "Zużycia";
            // 
            // chckEnergy
            // 
            this.chckEnergy.AutoSize = true;
            this.chckEnergy.Checked = true;
            this.chckEnergy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckEnergy.Location = new System.Drawing.Point(6, 118);
            this.chckEnergy.Name = "chckEnergy";
            this.chckEnergy.Size = new System.Drawing.Size(62, 17);
            this.chckEnergy.TabIndex = 3;
            this.chckEnergy.Text = "Energia";
            this.chckEnergy.UseVisualStyleBackColor = true;
            // 
            // chckMaxTempUsage
            // 
            this.chckMaxTempUsage.AutoSize = true;
            this.chckMaxTempUsage.Checked = true;
            this.chckMaxTempUsage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckMaxTempUsage.Location = new System.Drawing.Point(27, 85);
            this.chckMaxTempUsage.Name = "chckMaxTempUsage";
            this.chckMaxTempUsage.Size = new System.Drawing.Size(173, 17);
            this.chckMaxTempUsage.TabIndex = 2;
            this.chckMaxTempUsage.Text = "Maksymalne zużycie chwilowe ";
            this.chckMaxTempUsage.UseVisualStyleBackColor = true;
            // 
            // chckMaxHourlyUsage
            // 
            this.chckMaxHourlyUsage.AutoSize = true;
            this.chckMaxHourlyUsage.Checked = true;
            this.chckMaxHourlyUsage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckMaxHourlyUsage.Location = new System.Drawing.Point(27, 52);
            this.chckMaxHourlyUsage.Name = "chckMaxHourlyUsage";
            this.chckMaxHourlyUsage.Size = new System.Drawing.Size(179, 17);
            this.chckMaxHourlyUsage.TabIndex = 1;
            this.chckMaxHourlyUsage.Text = "Maksymalny zużycie godzinowe ";
            this.chckMaxHourlyUsage.UseVisualStyleBackColor = true;
            // 
            // chckVolume
            // 
            this.chckVolume.AutoSize = true;
            this.chckVolume.Checked = true;
            this.chckVolume.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckVolume.Location = new System.Drawing.Point(6, 19);
            this.chckVolume.Name = "chckVolume";
            this.chckVolume.Size = new System.Drawing.Size(94, 17);
            this.chckVolume.TabIndex = 0;
            this.chckVolume.Text = "Objętość gazu";
            this.chckVolume.UseVisualStyleBackColor = true;
            // 
            // gbDiagnostics
            // 
            this.gbDiagnostics.Controls.Add(this.chckBattery);
            this.gbDiagnostics.Controls.Add(this.chckTemperature);
            this.gbDiagnostics.Controls.Add(this.chckSmsSent);
            this.gbDiagnostics.Controls.Add(this.chckSmsReceived);
            this.gbDiagnostics.Controls.Add(this.chckCalorificValue);
            this.gbDiagnostics.Controls.Add(this.chckGSMQuality);
            this.gbDiagnostics.Location = new System.Drawing.Point(251, 17);
            this.gbDiagnostics.Name = "gbDiagnostics";
            this.gbDiagnostics.Size = new System.Drawing.Size(159, 229);
            this.gbDiagnostics.TabIndex = 2;
            this.gbDiagnostics.TabStop = false;
            this.gbDiagnostics.Text = "Diagnostyka";
            // 
            // chckBattery
            // 
            this.chckBattery.AutoSize = true;
            this.chckBattery.Checked = true;
            this.chckBattery.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBattery.Location = new System.Drawing.Point(6, 163);
            this.chckBattery.Name = "chckBattery";
            this.chckBattery.Size = new System.Drawing.Size(91, 17);
            this.chckBattery.TabIndex = 10;
            this.chckBattery.Text = "Poziom baterii";
            this.chckBattery.UseVisualStyleBackColor = true;
            // 
            // chckTemperature
            // 
            this.chckTemperature.AutoSize = true;
            this.chckTemperature.Checked = true;
            this.chckTemperature.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckTemperature.Location = new System.Drawing.Point(6, 91);
            this.chckTemperature.Name = "chckTemperature";
            this.chckTemperature.Size = new System.Drawing.Size(86, 17);
            this.chckTemperature.TabIndex = 9;
            this.chckTemperature.Text = "Temepratura";
            this.chckTemperature.UseVisualStyleBackColor = true;
            // 
            // chckSmsSent
            // 
            this.chckSmsSent.AutoSize = true;
            this.chckSmsSent.Checked = true;
            this.chckSmsSent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckSmsSent.Location = new System.Drawing.Point(6, 19);
            this.chckSmsSent.Name = "chckSmsSent";
            this.chckSmsSent.Size = new System.Drawing.Size(95, 17);
            this.chckSmsSent.TabIndex = 8;
            this.chckSmsSent.Text = "SMSy wyslane";
            this.chckSmsSent.UseVisualStyleBackColor = true;
            // 
            // chckSmsReceived
            // 
            this.chckSmsReceived.AutoSize = true;
            this.chckSmsReceived.Checked = true;
            this.chckSmsReceived.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckSmsReceived.Location = new System.Drawing.Point(6, 55);
            this.chckSmsReceived.Name = "chckSmsReceived";
            this.chckSmsReceived.Size = new System.Drawing.Size(102, 17);
            this.chckSmsReceived.TabIndex = 7;
            this.chckSmsReceived.Text = "SMSy odebrane";
            this.chckSmsReceived.UseVisualStyleBackColor = true;
            // 
            // chckCalorificValue
            // 
            this.chckCalorificValue.AutoSize = true;
            this.chckCalorificValue.Location = new System.Drawing.Point(6, 199);
            this.chckCalorificValue.Name = "chckCalorificValue";
            this.chckCalorificValue.Size = new System.Drawing.Size(121, 17);
            this.chckCalorificValue.TabIndex = 6;
            this.chckCalorificValue.Text = "Wartość Kaloryczna";
            this.chckCalorificValue.UseVisualStyleBackColor = true;
            // 
            // chckGSMQuality
            // 
            this.chckGSMQuality.AutoSize = true;
            this.chckGSMQuality.Checked = true;
            this.chckGSMQuality.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckGSMQuality.Location = new System.Drawing.Point(6, 127);
            this.chckGSMQuality.Name = "chckGSMQuality";
            this.chckGSMQuality.Size = new System.Drawing.Size(48, 17);
            this.chckGSMQuality.TabIndex = 5;
            this.chckGSMQuality.Text = "CSQ";
            this.chckGSMQuality.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chckEvmeLixObj);
            this.groupBox1.Controls.Add(this.chckAdditionalColumns);
            this.groupBox1.Controls.Add(this.chckDataCurrent);
            this.groupBox1.Location = new System.Drawing.Point(21, 257);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(388, 66);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dodatkowe";
            // 
            // chckAdditionalColumns
            // 
            this.chckAdditionalColumns.AutoSize = true;
            this.chckAdditionalColumns.Checked = true;
            this.chckAdditionalColumns.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckAdditionalColumns.Location = new System.Drawing.Point(204, 19);
            this.chckAdditionalColumns.Name = "chckAdditionalColumns";
            this.chckAdditionalColumns.Size = new System.Drawing.Size(178, 17);
            this.chckAdditionalColumns.TabIndex = 2;
            this.chckAdditionalColumns.Text = "Oszczędność wysyłania danych";
            this.chckAdditionalColumns.UseVisualStyleBackColor = true;
            // 
            // chckDataCurrent
            // 
            this.chckDataCurrent.AutoSize = true;
            this.chckDataCurrent.Location = new System.Drawing.Point(5, 19);
            this.chckDataCurrent.Name = "chckDataCurrent";
            this.chckDataCurrent.Size = new System.Drawing.Size(189, 17);
            this.chckDataCurrent.TabIndex = 0;
            this.chckDataCurrent.Text = "Pobieraj dane z trwającego okresu";
            this.toolTip1.SetToolTip(this.chckDataCurrent, "Dane w zależności od typu zatrzaskiwane są na koniec miesiąca lub doby gazowniczej" +
        "");
            this.chckDataCurrent.UseVisualStyleBackColor = true;
            // 
            // chckEvmeLixObj
            // 
            this.chckEvmeLixObj.AutoSize = true;
            this.chckEvmeLixObj.Location = new System.Drawing.Point(5, 43);
            this.chckEvmeLixObj.Name = "chckEvmeLixObj";
            this.chckEvmeLixObj.Size = new System.Drawing.Size(179, 17);
            this.chckEvmeLixObj.TabIndex = 3;
            this.chckEvmeLixObj.Text = "Pobierz dane z czasem lokalnym";
            this.toolTip1.SetToolTip(this.chckEvmeLixObj, "Dane w zależności od typu zatrzaskiwane są na koniec miesiąca lub doby gazowniczej" +
        "");
            this.chckEvmeLixObj.UseVisualStyleBackColor = true;
            // 
            // ArchiveConfigUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbPrepaid);
            this.Controls.Add(this.gbDiagnostics);
            this.Controls.Add(this.gbUsage);
            this.Name = "ArchiveConfigUC";
            this.Size = new System.Drawing.Size(417, 337);
            this.gbPrepaid.ResumeLayout(false);
            this.gbPrepaid.PerformLayout();
            this.gbUsage.ResumeLayout(false);
            this.gbUsage.PerformLayout();
            this.gbDiagnostics.ResumeLayout(false);
            this.gbDiagnostics.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbPrepaid;
        private System.Windows.Forms.GroupBox gbUsage;
        private System.Windows.Forms.GroupBox gbDiagnostics;
        private System.Windows.Forms.CheckBox chckPrepaidId;
        private System.Windows.Forms.CheckBox chckValveState;
        private System.Windows.Forms.CheckBox chckEnergy;
        private System.Windows.Forms.CheckBox chckMaxTempUsage;
        private System.Windows.Forms.CheckBox chckMaxHourlyUsage;
        private System.Windows.Forms.CheckBox chckVolume;
        private System.Windows.Forms.CheckBox chckTemperature;
        private System.Windows.Forms.CheckBox chckSmsSent;
        private System.Windows.Forms.CheckBox chckSmsReceived;
        private System.Windows.Forms.CheckBox chckCalorificValue;
        private System.Windows.Forms.CheckBox chckGSMQuality;
        private System.Windows.Forms.CheckBox chckBattery;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chckDataCurrent;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chckAdditionalColumns;
        private System.Windows.Forms.CheckBox chckEvmeLixObj;
    }
}
