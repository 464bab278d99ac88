namespace SmartGasMaster
{
    partial class FirmwareUpgrade3UC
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
            this.chckForceUpgrade = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtVerFWBL = new System.Windows.Forms.TextBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.txtFirmwarePath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnChoose = new System.Windows.Forms.Button();
            this.progressLabel1 = new EvmeLix.UI.ProgressLabel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.nmMaxPageSize = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.nmDelay = new System.Windows.Forms.NumericUpDown();
            this.pnlSrvice = new System.Windows.Forms.Panel();
            this.btnCheckNewFirmware = new System.Windows.Forms.Button();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmMaxPageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmDelay)).BeginInit();
            this.pnlSrvice.SuspendLayout();
            this.SuspendLayout();
            // 
            // chckForceUpgrade
            // 
            this.chckForceUpgrade.AutoSize = true;
            this.chckForceUpgrade.Location = new System.Drawing.Point(623, 53);
            this.chckForceUpgrade.Name = "chckForceUpgrade";
            this.chckForceUpgrade.Size = new System.Drawing.Size(95, 17);
            this.chckForceUpgrade.TabIndex = 27;
            this.chckForceUpgrade.Text = "Force upgrade";
            this.chckForceUpgrade.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(328, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "Wersja";
            // 
            // txtVerFWBL
            // 
            this.txtVerFWBL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtVerFWBL.Location = new System.Drawing.Point(374, 51);
            this.txtVerFWBL.Name = "txtVerFWBL";
            this.txtVerFWBL.ReadOnly = true;
            this.txtVerFWBL.Size = new System.Drawing.Size(116, 20);
            this.txtVerFWBL.TabIndex = 25;
            this.txtVerFWBL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnStart
            // 
            this.btnStart.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStart.Location = new System.Drawing.Point(623, 3);
            this.btnStart.Margin = new System.Windows.Forms.Padding(2);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(200, 45);
            this.btnStart.TabIndex = 21;
            this.btnStart.Text = "Rozpocznij";
            this.btnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // txtFirmwarePath
            // 
            this.txtFirmwarePath.Location = new System.Drawing.Point(6, 25);
            this.txtFirmwarePath.Name = "txtFirmwarePath";
            this.txtFirmwarePath.ReadOnly = true;
            this.txtFirmwarePath.Size = new System.Drawing.Size(484, 20);
            this.txtFirmwarePath.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 17);
            this.label2.TabIndex = 24;
            this.label2.Text = "Ścieżka pliku";
            // 
            // btnChoose
            // 
            this.btnChoose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnChoose.Location = new System.Drawing.Point(496, 23);
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Size = new System.Drawing.Size(103, 25);
            this.btnChoose.TabIndex = 23;
            this.btnChoose.Text = "Wskaż";
            this.btnChoose.UseVisualStyleBackColor = true;
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            // 
            // progressLabel1
            // 
            this.progressLabel1.HideBar = false;
            this.progressLabel1.Location = new System.Drawing.Point(7, 24);
            this.progressLabel1.Name = "progressLabel1";
            this.progressLabel1.Size = new System.Drawing.Size(807, 23);
            this.progressLabel1.TabIndex = 28;
            this.progressLabel1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(4, 8);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(0, 13);
            this.lblProgress.TabIndex = 29;
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(375, 53);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(65, 23);
            this.btnStop.TabIndex = 30;
            this.btnStop.Text = "Przerwij";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.progressLabel1);
            this.pnlProgress.Controls.Add(this.btnStop);
            this.pnlProgress.Controls.Add(this.lblProgress);
            this.pnlProgress.Location = new System.Drawing.Point(3, 155);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(817, 79);
            this.pnlProgress.TabIndex = 31;
            this.pnlProgress.Visible = false;
            // 
            // nmMaxPageSize
            // 
            this.nmMaxPageSize.Location = new System.Drawing.Point(4, 17);
            this.nmMaxPageSize.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nmMaxPageSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmMaxPageSize.Name = "nmMaxPageSize";
            this.nmMaxPageSize.Size = new System.Drawing.Size(76, 20);
            this.nmMaxPageSize.TabIndex = 32;
            this.nmMaxPageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nmMaxPageSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 33;
            this.label3.Text = "Max. rozmiar strony";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(86, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 13);
            this.label4.TabIndex = 34;
            this.label4.Text = "B";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(217, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "ms";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(125, 1);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(212, 13);
            this.label6.TabIndex = 36;
            this.label6.Text = "Opóźnienie pomiędzy wysyłanymi pakietami";
            // 
            // nmDelay
            // 
            this.nmDelay.Location = new System.Drawing.Point(128, 17);
            this.nmDelay.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.nmDelay.Name = "nmDelay";
            this.nmDelay.Size = new System.Drawing.Size(83, 20);
            this.nmDelay.TabIndex = 35;
            // 
            // pnlSrvice
            // 
            this.pnlSrvice.Controls.Add(this.label3);
            this.pnlSrvice.Controls.Add(this.label5);
            this.pnlSrvice.Controls.Add(this.nmMaxPageSize);
            this.pnlSrvice.Controls.Add(this.label6);
            this.pnlSrvice.Controls.Add(this.label4);
            this.pnlSrvice.Controls.Add(this.nmDelay);
            this.pnlSrvice.Location = new System.Drawing.Point(438, 77);
            this.pnlSrvice.Name = "pnlSrvice";
            this.pnlSrvice.Size = new System.Drawing.Size(379, 39);
            this.pnlSrvice.TabIndex = 38;
            // 
            // btnCheckNewFirmware
            // 
            this.btnCheckNewFirmware.Location = new System.Drawing.Point(10, 98);
            this.btnCheckNewFirmware.Name = "btnCheckNewFirmware";
            this.btnCheckNewFirmware.Size = new System.Drawing.Size(114, 23);
            this.btnCheckNewFirmware.TabIndex = 39;
            this.btnCheckNewFirmware.Text = "Check new firmware";
            this.btnCheckNewFirmware.UseVisualStyleBackColor = true;
            this.btnCheckNewFirmware.Click += new System.EventHandler(this.button1_Click);
            // 
            // FirmwareUpgrade3UC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCheckNewFirmware);
            this.Controls.Add(this.pnlSrvice);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.chckForceUpgrade);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtVerFWBL);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.txtFirmwarePath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnChoose);
            this.Name = "FirmwareUpgrade3UC";
            this.Size = new System.Drawing.Size(830, 242);
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmMaxPageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmDelay)).EndInit();
            this.pnlSrvice.ResumeLayout(false);
            this.pnlSrvice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.CheckBox chckForceUpgrade;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtVerFWBL;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.TextBox txtFirmwarePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnChoose;
        private EvmeLix.UI.ProgressLabel progressLabel1;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.NumericUpDown nmMaxPageSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nmDelay;
        private System.Windows.Forms.Panel pnlSrvice;
        private System.Windows.Forms.Button btnCheckNewFirmware;
      

    }
}
