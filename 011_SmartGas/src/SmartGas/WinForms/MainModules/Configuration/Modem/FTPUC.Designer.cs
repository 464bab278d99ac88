namespace SmartGas.WinForms.MainModules.Configuration.Modem
{
    partial class FTPUC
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
            this.components = new System.ComponentModel.Container();
            this.cmbGasMeter = new EvmeLix.UI.BindableComboBox();
            this.cmbGasMeterType = new EvmeLix.UI.BindableComboBox();
            this.lblCurrentlyGasMeterType = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.gasMeterChoiceLabel1 = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblQmin = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtQmax = new CustomControls.DecimalTextBox();
            this.lblQmax = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblGasMeterSerial = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.cmbImpulseWeight = new EvmeLix.UI.BindableComboBox();
            this.lblUnits = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.txtGasMeterSerial = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtEOffset = new CustomControls.DecimalTextBox();
            this.txtEnergy = new CustomControls.DecimalTextBox();
            this.lblE = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblCV = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblOffsetE = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.nmCalorificValue = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblV = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblOrgVolume = new System.Windows.Forms.Label();
            this.txtVOffset = new CustomControls.DecimalTextBox();
            this.txtMaxV = new CustomControls.DecimalTextBox();
            this.txtVolume = new CustomControls.DecimalTextBox();
            this.chckMaxVal = new System.Windows.Forms.CheckBox();
            this.lblMaxV = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblOffsetV = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtQmin = new CustomControls.DecimalTextBox();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmCalorificValue)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbGasMeter
            // 
            this.cmbGasMeter.DisableMouseWheel = true;
            this.cmbGasMeter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGasMeter.FormattingEnabled = true;
            this.cmbGasMeter.Location = new System.Drawing.Point(5, 27);
            this.cmbGasMeter.Name = "cmbGasMeter";
            this.cmbGasMeter.Size = new System.Drawing.Size(177, 21);
            this.cmbGasMeter.TabIndex = 52;
            // 
            // cmbGasMeterType
            // 
            this.cmbGasMeterType.DisableMouseWheel = true;
            this.cmbGasMeterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbGasMeterType.Enabled = false;
            this.cmbGasMeterType.FormattingEnabled = true;
            this.cmbGasMeterType.Location = new System.Drawing.Point(5, 76);
            this.cmbGasMeterType.Name = "cmbGasMeterType";
            this.cmbGasMeterType.Size = new System.Drawing.Size(177, 21);
            this.cmbGasMeterType.TabIndex = 72;
            // 
            // lblCurrentlyGasMeterType
            // 
            this.lblCurrentlyGasMeterType.ForceChangedVisible = false;
            this.lblCurrentlyGasMeterType.Location = new System.Drawing.Point(5, 55);
            this.lblCurrentlyGasMeterType.Name = "lblCurrentlyGasMeterType";
            this.lblCurrentlyGasMeterType.Size = new System.Drawing.Size(160, 16);
            this.lblCurrentlyGasMeterType.TabIndex = 71;
            // 
            // gasMeterChoiceLabel1
            // 
            this.gasMeterChoiceLabel1.ForceChangedVisible = false;
            this.gasMeterChoiceLabel1.Location = new System.Drawing.Point(3, 3);
            this.gasMeterChoiceLabel1.Name = "gasMeterChoiceLabel1";
            this.gasMeterChoiceLabel1.Size = new System.Drawing.Size(120, 16);
            this.gasMeterChoiceLabel1.TabIndex = 74;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtQmin);
            this.groupBox3.Controls.Add(this.lblQmin);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.txtQmax);
            this.groupBox3.Controls.Add(this.lblGasMeterSerial);
            this.groupBox3.Controls.Add(this.cmbImpulseWeight);
            this.groupBox3.Controls.Add(this.lblQmax);
            this.groupBox3.Controls.Add(this.lblUnits);
            this.groupBox3.Controls.Add(this.txtGasMeterSerial);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Location = new System.Drawing.Point(5, 112);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(186, 186);
            this.groupBox3.TabIndex = 75;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Gazomierz";
            // 
            // lblQmin
            // 
            this.lblQmin.ForceChangedVisible = false;
            this.lblQmin.Location = new System.Drawing.Point(9, 98);
            this.lblQmin.Name = "lblQmin";
            this.lblQmin.Size = new System.Drawing.Size(120, 16);
            this.lblQmin.TabIndex = 71;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(142, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 70;
            this.label1.Text = "m3/h";
            // 
            // txtQmax
            // 
            this.txtQmax.Location = new System.Drawing.Point(9, 158);
            this.txtQmax.MaxIntNum = 11;
            this.txtQmax.MaxValue = null;
            this.txtQmax.MinValue = null;
            this.txtQmax.Name = "txtQmax";
            this.txtQmax.Nullable = false;
            this.txtQmax.Precision = 3;
            this.txtQmax.Signed = false;
            this.txtQmax.Size = new System.Drawing.Size(131, 20);
            this.txtQmax.TabIndex = 62;
            this.txtQmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblQmax
            // 
            this.lblQmax.ForceChangedVisible = false;
            this.lblQmax.Location = new System.Drawing.Point(9, 140);
            this.lblQmax.Name = "lblQmax";
            this.lblQmax.Size = new System.Drawing.Size(131, 16);
            this.lblQmax.TabIndex = 49;
            // 
            // lblGasMeterSerial
            // 
            this.lblGasMeterSerial.ForceChangedVisible = false;
            this.lblGasMeterSerial.Location = new System.Drawing.Point(9, 56);
            this.lblGasMeterSerial.Name = "lblGasMeterSerial";
            this.lblGasMeterSerial.Size = new System.Drawing.Size(165, 16);
            this.lblGasMeterSerial.TabIndex = 48;
            // 
            // cmbImpulseWeight
            // 
            this.cmbImpulseWeight.DisableMouseWheel = true;
            this.cmbImpulseWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImpulseWeight.FormattingEnabled = true;
            this.cmbImpulseWeight.Location = new System.Drawing.Point(9, 32);
            this.cmbImpulseWeight.Name = "cmbImpulseWeight";
            this.cmbImpulseWeight.Size = new System.Drawing.Size(125, 21);
            this.cmbImpulseWeight.TabIndex = 12;
            // 
            // lblUnits
            // 
            this.lblUnits.ForceChangedVisible = false;
            this.lblUnits.Location = new System.Drawing.Point(9, 13);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(128, 16);
            this.lblUnits.TabIndex = 47;
            // 
            // txtGasMeterSerial
            // 
            this.txtGasMeterSerial.Location = new System.Drawing.Point(9, 72);
            this.txtGasMeterSerial.Name = "txtGasMeterSerial";
            this.txtGasMeterSerial.Size = new System.Drawing.Size(162, 20);
            this.txtGasMeterSerial.TabIndex = 14;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(142, 162);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "m3/h";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtEOffset);
            this.groupBox5.Controls.Add(this.txtEnergy);
            this.groupBox5.Controls.Add(this.lblE);
            this.groupBox5.Controls.Add(this.lblCV);
            this.groupBox5.Controls.Add(this.lblOffsetE);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.nmCalorificValue);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Location = new System.Drawing.Point(213, 117);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(359, 105);
            this.groupBox5.TabIndex = 77;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Energia E [kWh]";
            // 
            // txtEOffset
            // 
            this.txtEOffset.Location = new System.Drawing.Point(237, 35);
            this.txtEOffset.MaxIntNum = 11;
            this.txtEOffset.MaxValue = null;
            this.txtEOffset.MinValue = null;
            this.txtEOffset.Name = "txtEOffset";
            this.txtEOffset.Nullable = false;
            this.txtEOffset.Precision = 3;
            this.txtEOffset.Signed = true;
            this.txtEOffset.Size = new System.Drawing.Size(88, 20);
            this.txtEOffset.TabIndex = 65;
            this.txtEOffset.Text = "0";
            this.txtEOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtEnergy
            // 
            this.txtEnergy.Location = new System.Drawing.Point(9, 35);
            this.txtEnergy.MaxIntNum = 11;
            this.txtEnergy.MaxValue = null;
            this.txtEnergy.MinValue = null;
            this.txtEnergy.Name = "txtEnergy";
            this.txtEnergy.Nullable = false;
            this.txtEnergy.Precision = 3;
            this.txtEnergy.Signed = false;
            this.txtEnergy.Size = new System.Drawing.Size(185, 20);
            this.txtEnergy.TabIndex = 58;
            this.txtEnergy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblE
            // 
            this.lblE.ForceChangedVisible = false;
            this.lblE.Location = new System.Drawing.Point(9, 17);
            this.lblE.Name = "lblE";
            this.lblE.Size = new System.Drawing.Size(185, 16);
            this.lblE.TabIndex = 57;
            // 
            // lblCV
            // 
            this.lblCV.ForceChangedVisible = false;
            this.lblCV.Location = new System.Drawing.Point(9, 56);
            this.lblCV.Name = "lblCV";
            this.lblCV.Size = new System.Drawing.Size(73, 16);
            this.lblCV.TabIndex = 56;
            // 
            // lblOffsetE
            // 
            this.lblOffsetE.ForceChangedVisible = false;
            this.lblOffsetE.Location = new System.Drawing.Point(237, 16);
            this.lblOffsetE.Name = "lblOffsetE";
            this.lblOffsetE.Size = new System.Drawing.Size(88, 16);
            this.lblOffsetE.TabIndex = 55;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(197, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "kWh";
            // 
            // nmCalorificValue
            // 
            this.nmCalorificValue.DecimalPlaces = 3;
            this.nmCalorificValue.Location = new System.Drawing.Point(9, 73);
            this.nmCalorificValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            196608});
            this.nmCalorificValue.Name = "nmCalorificValue";
            this.nmCalorificValue.Size = new System.Drawing.Size(73, 20);
            this.nmCalorificValue.TabIndex = 6;
            this.nmCalorificValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(84, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "kWh/m3";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(328, 37);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(30, 13);
            this.label21.TabIndex = 38;
            this.label21.Text = "kWh";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblV);
            this.groupBox4.Controls.Add(this.lblOrgVolume);
            this.groupBox4.Controls.Add(this.txtVOffset);
            this.groupBox4.Controls.Add(this.txtMaxV);
            this.groupBox4.Controls.Add(this.txtVolume);
            this.groupBox4.Controls.Add(this.chckMaxVal);
            this.groupBox4.Controls.Add(this.lblMaxV);
            this.groupBox4.Controls.Add(this.lblOffsetV);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Location = new System.Drawing.Point(213, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(359, 105);
            this.groupBox4.TabIndex = 76;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Objętość V [m3]";
            // 
            // lblV
            // 
            this.lblV.ForceChangedVisible = false;
            this.lblV.Location = new System.Drawing.Point(6, 16);
            this.lblV.Name = "lblV";
            this.lblV.Size = new System.Drawing.Size(110, 16);
            this.lblV.TabIndex = 58;
            // 
            // lblOrgVolume
            // 
            this.lblOrgVolume.ForeColor = System.Drawing.Color.Gray;
            this.lblOrgVolume.Location = new System.Drawing.Point(124, 18);
            this.lblOrgVolume.Name = "lblOrgVolume";
            this.lblOrgVolume.Size = new System.Drawing.Size(70, 12);
            this.lblOrgVolume.TabIndex = 52;
            this.lblOrgVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVOffset
            // 
            this.txtVOffset.Location = new System.Drawing.Point(234, 33);
            this.txtVOffset.MaxIntNum = 11;
            this.txtVOffset.MaxValue = null;
            this.txtVOffset.MinValue = null;
            this.txtVOffset.Name = "txtVOffset";
            this.txtVOffset.Nullable = false;
            this.txtVOffset.Precision = 3;
            this.txtVOffset.Signed = true;
            this.txtVOffset.Size = new System.Drawing.Size(88, 20);
            this.txtVOffset.TabIndex = 64;
            this.txtVOffset.Text = "0";
            this.txtVOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMaxV
            // 
            this.txtMaxV.Location = new System.Drawing.Point(6, 77);
            this.txtMaxV.MaxIntNum = 11;
            this.txtMaxV.MaxValue = null;
            this.txtMaxV.MinValue = null;
            this.txtMaxV.Name = "txtMaxV";
            this.txtMaxV.Nullable = false;
            this.txtMaxV.Precision = 3;
            this.txtMaxV.Signed = false;
            this.txtMaxV.Size = new System.Drawing.Size(185, 20);
            this.txtMaxV.TabIndex = 62;
            this.txtMaxV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtVolume
            // 
            this.txtVolume.Location = new System.Drawing.Point(6, 33);
            this.txtVolume.MaxIntNum = 11;
            this.txtVolume.MaxValue = null;
            this.txtVolume.MinValue = null;
            this.txtVolume.Name = "txtVolume";
            this.txtVolume.Nullable = false;
            this.txtVolume.Precision = 3;
            this.txtVolume.Signed = false;
            this.txtVolume.Size = new System.Drawing.Size(185, 20);
            this.txtVolume.TabIndex = 61;
            this.txtVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chckMaxVal
            // 
            this.chckMaxVal.AutoSize = true;
            this.chckMaxVal.Location = new System.Drawing.Point(221, 79);
            this.chckMaxVal.Name = "chckMaxVal";
            this.chckMaxVal.Size = new System.Drawing.Size(69, 17);
            this.chckMaxVal.TabIndex = 60;
            this.chckMaxVal.Text = "bez limitu";
            this.chckMaxVal.UseVisualStyleBackColor = true;
            this.chckMaxVal.CheckedChanged += new System.EventHandler(this.chckMaxVal_CheckedChanged);
            // 
            // lblMaxV
            // 
            this.lblMaxV.ForceChangedVisible = false;
            this.lblMaxV.Location = new System.Drawing.Point(6, 61);
            this.lblMaxV.Name = "lblMaxV";
            this.lblMaxV.Size = new System.Drawing.Size(185, 16);
            this.lblMaxV.TabIndex = 59;
            // 
            // lblOffsetV
            // 
            this.lblOffsetV.ForceChangedVisible = false;
            this.lblOffsetV.Location = new System.Drawing.Point(234, 16);
            this.lblOffsetV.Name = "lblOffsetV";
            this.lblOffsetV.Size = new System.Drawing.Size(88, 16);
            this.lblOffsetV.TabIndex = 54;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(194, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "m3";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(194, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "m3";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(325, 36);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(21, 13);
            this.label20.TabIndex = 36;
            this.label20.Text = "m3";
            // 
            // txtQmin
            // 
            this.txtQmin.Location = new System.Drawing.Point(9, 114);
            this.txtQmin.MaxIntNum = 11;
            this.txtQmin.MaxValue = null;
            this.txtQmin.MinValue = null;
            this.txtQmin.Name = "txtQmin";
            this.txtQmin.Nullable = false;
            this.txtQmin.Precision = 3;
            this.txtQmin.Signed = false;
            this.txtQmin.Size = new System.Drawing.Size(131, 20);
            this.txtQmin.TabIndex = 72;
            this.txtQmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // FTPUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gasMeterChoiceLabel1);
            this.Controls.Add(this.cmbGasMeterType);
            this.Controls.Add(this.lblCurrentlyGasMeterType);
            this.Controls.Add(this.cmbGasMeter);
            this.Name = "FTPUC";
            this.Size = new System.Drawing.Size(778, 310);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmCalorificValue)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        private EvmeLix.UI.BindableComboBox cmbGasMeter;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblCurrentlyGasMeterType;
        private EvmeLix.UI.BindableComboBox cmbGasMeterType;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel gasMeterChoiceLabel1;
        private System.Windows.Forms.GroupBox groupBox3;
        private CustomControls.DecimalTextBox txtQmax;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblQmax;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblGasMeterSerial;
        private EvmeLix.UI.BindableComboBox cmbImpulseWeight;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblUnits;
        private System.Windows.Forms.TextBox txtGasMeterSerial;
        private System.Windows.Forms.Label label9;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblQmin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox5;
        private CustomControls.DecimalTextBox txtEOffset;
        private CustomControls.DecimalTextBox txtEnergy;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblE;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblCV;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblOffsetE;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nmCalorificValue;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox4;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblV;
        private System.Windows.Forms.Label lblOrgVolume;
        private CustomControls.DecimalTextBox txtVOffset;
        private CustomControls.DecimalTextBox txtMaxV;
        private CustomControls.DecimalTextBox txtVolume;
        private System.Windows.Forms.CheckBox chckMaxVal;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblMaxV;
        private SmartGas.WinForms.MainModules.Configuration.SmartElementLabel lblOffsetV;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label20;
        private CustomControls.DecimalTextBox txtQmin;
    }
}
