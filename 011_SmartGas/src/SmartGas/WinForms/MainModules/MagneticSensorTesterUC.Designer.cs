namespace SmartGas.WinForms.MainModules
{
    partial class MagneticSensorTesterUC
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
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSetAxis = new System.Windows.Forms.Button();
            this.nmMax = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nmMin = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.btnResetMin = new System.Windows.Forms.Button();
            this.txtMinMax = new System.Windows.Forms.TextBox();
            this.lblReceivedPackets = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nmDelay = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.chckLfbX = new System.Windows.Forms.CheckBox();
            this.chckLfbY = new System.Windows.Forms.CheckBox();
            this.chckLfbZ = new System.Windows.Forms.CheckBox();
            this.chckLf = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnReadRanges = new System.Windows.Forms.Button();
            this.chartUC1 = new PulseDataAnalyzer.ChartUC();
            this.btnSaveResults = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStop
            // 
            this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStop.Location = new System.Drawing.Point(119, 3);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(110, 37);
            this.btnStop.TabIndex = 5;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStart.Location = new System.Drawing.Point(3, 3);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(110, 37);
            this.btnStart.TabIndex = 4;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(485, 14);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(95, 33);
            this.btnReset.TabIndex = 22;
            this.btnReset.Text = "Reset wykresu";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSetAxis);
            this.groupBox1.Controls.Add(this.nmMax);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.nmMin);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(599, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(228, 80);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Skala osi Y";
            // 
            // btnSetAxis
            // 
            this.btnSetAxis.Location = new System.Drawing.Point(168, 27);
            this.btnSetAxis.Name = "btnSetAxis";
            this.btnSetAxis.Size = new System.Drawing.Size(45, 33);
            this.btnSetAxis.TabIndex = 15;
            this.btnSetAxis.Text = "Ustaw";
            this.btnSetAxis.UseVisualStyleBackColor = true;
            this.btnSetAxis.Click += new System.EventHandler(this.btnSetAxis_Click);
            // 
            // nmMax
            // 
            this.nmMax.DecimalPlaces = 1;
            this.nmMax.Location = new System.Drawing.Point(36, 48);
            this.nmMax.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nmMax.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.nmMax.Name = "nmMax";
            this.nmMax.Size = new System.Drawing.Size(120, 20);
            this.nmMax.TabIndex = 12;
            this.nmMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nmMax.Value = new decimal(new int[] {
            35,
            0,
            0,
            65536});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Max";
            // 
            // nmMin
            // 
            this.nmMin.DecimalPlaces = 1;
            this.nmMin.Location = new System.Drawing.Point(36, 22);
            this.nmMin.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nmMin.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.nmMin.Name = "nmMin";
            this.nmMin.Size = new System.Drawing.Size(120, 20);
            this.nmMin.TabIndex = 11;
            this.nmMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nmMin.Value = new decimal(new int[] {
            35,
            0,
            0,
            -2147418112});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Min";
            // 
            // btnResetMin
            // 
            this.btnResetMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetMin.Location = new System.Drawing.Point(1, 442);
            this.btnResetMin.Name = "btnResetMin";
            this.btnResetMin.Size = new System.Drawing.Size(53, 23);
            this.btnResetMin.TabIndex = 24;
            this.btnResetMin.Text = "Reset";
            this.btnResetMin.UseVisualStyleBackColor = true;
            this.btnResetMin.Click += new System.EventHandler(this.btnResetMin_Click_1);
            // 
            // txtMinMax
            // 
            this.txtMinMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMinMax.Location = new System.Drawing.Point(60, 443);
            this.txtMinMax.Name = "txtMinMax";
            this.txtMinMax.ReadOnly = true;
            this.txtMinMax.Size = new System.Drawing.Size(755, 20);
            this.txtMinMax.TabIndex = 23;
            // 
            // lblReceivedPackets
            // 
            this.lblReceivedPackets.AutoSize = true;
            this.lblReceivedPackets.Location = new System.Drawing.Point(392, 46);
            this.lblReceivedPackets.Name = "lblReceivedPackets";
            this.lblReceivedPackets.Size = new System.Drawing.Size(13, 13);
            this.lblReceivedPackets.TabIndex = 27;
            this.lblReceivedPackets.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(253, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 13);
            this.label4.TabIndex = 26;
            this.label4.Text = "Odebrano paczek danych:";
            // 
            // nmDelay
            // 
            this.nmDelay.Location = new System.Drawing.Point(3, 46);
            this.nmDelay.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nmDelay.Name = "nmDelay";
            this.nmDelay.Size = new System.Drawing.Size(88, 20);
            this.nmDelay.TabIndex = 28;
            this.nmDelay.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(93, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "ms";
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(272, 16);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(133, 24);
            this.lblError.TabIndex = 30;
            this.lblError.Text = "Błąd odczytu";
            this.lblError.Visible = false;
            // 
            // chckLfbX
            // 
            this.chckLfbX.AutoSize = true;
            this.chckLfbX.Enabled = false;
            this.chckLfbX.Location = new System.Drawing.Point(230, 66);
            this.chckLfbX.Name = "chckLfbX";
            this.chckLfbX.Size = new System.Drawing.Size(51, 17);
            this.chckLfbX.TabIndex = 31;
            this.chckLfbX.Text = "Lfb X";
            this.chckLfbX.UseVisualStyleBackColor = true;
            this.chckLfbX.CheckedChanged += new System.EventHandler(this.chckLf_CheckedChanged);
            // 
            // chckLfbY
            // 
            this.chckLfbY.AutoSize = true;
            this.chckLfbY.Enabled = false;
            this.chckLfbY.Location = new System.Drawing.Point(287, 66);
            this.chckLfbY.Name = "chckLfbY";
            this.chckLfbY.Size = new System.Drawing.Size(51, 17);
            this.chckLfbY.TabIndex = 32;
            this.chckLfbY.Text = "Lfb Y";
            this.chckLfbY.UseVisualStyleBackColor = true;
            this.chckLfbY.CheckedChanged += new System.EventHandler(this.chckLf_CheckedChanged);
            // 
            // chckLfbZ
            // 
            this.chckLfbZ.AutoSize = true;
            this.chckLfbZ.Enabled = false;
            this.chckLfbZ.Location = new System.Drawing.Point(344, 66);
            this.chckLfbZ.Name = "chckLfbZ";
            this.chckLfbZ.Size = new System.Drawing.Size(51, 17);
            this.chckLfbZ.TabIndex = 33;
            this.chckLfbZ.Text = "Lfb Z";
            this.chckLfbZ.UseVisualStyleBackColor = true;
            this.chckLfbZ.CheckedChanged += new System.EventHandler(this.chckLf_CheckedChanged);
            // 
            // chckLf
            // 
            this.chckLf.AutoSize = true;
            this.chckLf.Enabled = false;
            this.chckLf.Location = new System.Drawing.Point(189, 66);
            this.chckLf.Name = "chckLf";
            this.chckLf.Size = new System.Drawing.Size(35, 17);
            this.chckLf.TabIndex = 34;
            this.chckLf.Text = "Lf";
            this.chckLf.UseVisualStyleBackColor = true;
            this.chckLf.CheckedChanged += new System.EventHandler(this.chckLf_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(135, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 35;
            this.label2.Text = "Zakresy:";
            // 
            // btnReadRanges
            // 
            this.btnReadRanges.Location = new System.Drawing.Point(414, 62);
            this.btnReadRanges.Name = "btnReadRanges";
            this.btnReadRanges.Size = new System.Drawing.Size(105, 23);
            this.btnReadRanges.TabIndex = 36;
            this.btnReadRanges.Text = "Odczytaj zakresy";
            this.btnReadRanges.UseVisualStyleBackColor = true;
            this.btnReadRanges.Click += new System.EventHandler(this.btnReadRanges_Click);
            // 
            // chartUC1
            // 
            this.chartUC1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartUC1.Location = new System.Drawing.Point(3, 89);
            this.chartUC1.Name = "chartUC1";
            this.chartUC1.Size = new System.Drawing.Size(822, 347);
            this.chartUC1.TabIndex = 25;
            // 
            // btnSaveResults
            // 
            this.btnSaveResults.Image = global::SmartGas.WinForms.Properties.Resources._1371659425_stock_save;
            this.btnSaveResults.Location = new System.Drawing.Point(541, 50);
            this.btnSaveResults.Name = "btnSaveResults";
            this.btnSaveResults.Size = new System.Drawing.Size(52, 34);
            this.btnSaveResults.TabIndex = 37;
            this.btnSaveResults.UseVisualStyleBackColor = true;
            this.btnSaveResults.Click += new System.EventHandler(this.btnSaveResults_Click);
            // 
            // MagneticSensorTesterUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSaveResults);
            this.Controls.Add(this.btnReadRanges);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chckLf);
            this.Controls.Add(this.chckLfbZ);
            this.Controls.Add(this.chckLfbY);
            this.Controls.Add(this.chckLfbX);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nmDelay);
            this.Controls.Add(this.lblReceivedPackets);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chartUC1);
            this.Controls.Add(this.btnResetMin);
            this.Controls.Add(this.txtMinMax);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Name = "MagneticSensorTesterUC";
            this.Size = new System.Drawing.Size(828, 466);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSetAxis;
        private System.Windows.Forms.NumericUpDown nmMax;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nmMin;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnResetMin;
        private System.Windows.Forms.TextBox txtMinMax;
        private PulseDataAnalyzer.ChartUC chartUC1;
        private System.Windows.Forms.Label lblReceivedPackets;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nmDelay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.CheckBox chckLfbX;
        private System.Windows.Forms.CheckBox chckLfbY;
        private System.Windows.Forms.CheckBox chckLfbZ;
        private System.Windows.Forms.CheckBox chckLf;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnReadRanges;
        private System.Windows.Forms.Button btnSaveResults;
    }
}
