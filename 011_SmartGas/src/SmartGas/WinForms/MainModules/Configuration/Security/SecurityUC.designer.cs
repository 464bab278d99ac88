namespace SmartGas.WinForms.MainModules.Configuration.Security
{
    partial class SecurityUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chckAESAcive = new System.Windows.Forms.CheckBox();
            this.nmIV = new System.Windows.Forms.NumericUpDown();
            this.txtPrivateKey = new System.Windows.Forms.TextBox();
            this.chckPhoneFilterActive = new System.Windows.Forms.CheckBox();
            this.chckAccessLvlActive = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblAESKey = new System.Windows.Forms.Label();
            this.lblEncrON = new global::SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblIV = new global::SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblPrivateKey = new global::SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblPhoneNbrFilter = new global::SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblAllowedPhones = new global::SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.getPutAllTabPhonesUC1 = new global::CyroLia.WinForms.UI.GetPutAllTabUC();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblAccessLvlOn = new global::SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.getPutAllTabAccessPassUC1 = new global::CyroLia.WinForms.UI.GetPutAllTabUC();
            this.lblAccessPass = new global::SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.nmIV)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // chckAESAcive
            // 
            this.chckAESAcive.AutoSize = true;
            this.chckAESAcive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckAESAcive.Location = new System.Drawing.Point(6, 28);
            this.chckAESAcive.Name = "chckAESAcive";
            this.chckAESAcive.Size = new System.Drawing.Size(84, 17);
            this.chckAESAcive.TabIndex = 0;
            this.chckAESAcive.Text = "Włączone";
            this.chckAESAcive.UseVisualStyleBackColor = true;
            // 
            // nmIV
            // 
            this.nmIV.Location = new System.Drawing.Point(6, 68);
            this.nmIV.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
            this.nmIV.Name = "nmIV";
            this.nmIV.Size = new System.Drawing.Size(101, 20);
            this.nmIV.TabIndex = 1;
            // 
            // txtPrivateKey
            // 
            this.txtPrivateKey.Location = new System.Drawing.Point(6, 109);
            this.txtPrivateKey.MaxLength = 32;
            this.txtPrivateKey.Name = "txtPrivateKey";
            this.txtPrivateKey.Size = new System.Drawing.Size(257, 20);
            this.txtPrivateKey.TabIndex = 3;
            this.txtPrivateKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrivateKey_KeyPress);
            // 
            // chckPhoneFilterActive
            // 
            this.chckPhoneFilterActive.AutoSize = true;
            this.chckPhoneFilterActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckPhoneFilterActive.Location = new System.Drawing.Point(6, 31);
            this.chckPhoneFilterActive.Name = "chckPhoneFilterActive";
            this.chckPhoneFilterActive.Size = new System.Drawing.Size(84, 17);
            this.chckPhoneFilterActive.TabIndex = 1;
            this.chckPhoneFilterActive.Text = "Włączone";
            this.chckPhoneFilterActive.UseVisualStyleBackColor = true;
            // 
            // chckAccessLvlActive
            // 
            this.chckAccessLvlActive.AutoSize = true;
            this.chckAccessLvlActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckAccessLvlActive.Location = new System.Drawing.Point(6, 31);
            this.chckAccessLvlActive.Name = "chckAccessLvlActive";
            this.chckAccessLvlActive.Size = new System.Drawing.Size(84, 17);
            this.chckAccessLvlActive.TabIndex = 5;
            this.chckAccessLvlActive.Text = "Włączona";
            this.chckAccessLvlActive.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblAESKey);
            this.groupBox1.Controls.Add(this.lblEncrON);
            this.groupBox1.Controls.Add(this.lblIV);
            this.groupBox1.Controls.Add(this.chckAESAcive);
            this.groupBox1.Controls.Add(this.lblPrivateKey);
            this.groupBox1.Controls.Add(this.txtPrivateKey);
            this.groupBox1.Controls.Add(this.nmIV);
            this.groupBox1.Location = new System.Drawing.Point(66, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 159);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // lblAESKey
            // 
            this.lblAESKey.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAESKey.ForeColor = System.Drawing.Color.Gray;
            this.lblAESKey.Location = new System.Drawing.Point(6, 132);
            this.lblAESKey.Name = "lblAESKey";
            this.lblAESKey.Size = new System.Drawing.Size(257, 17);
            this.lblAESKey.TabIndex = 14;
            // 
            // lblEncrON
            // 
            this.lblEncrON.ForceChangedVisible = false;
            this.lblEncrON.Location = new System.Drawing.Point(6, 9);
            this.lblEncrON.Name = "lblEncrON";
            this.lblEncrON.Size = new System.Drawing.Size(192, 16);
            this.lblEncrON.TabIndex = 7;
            // 
            // lblIV
            // 
            this.lblIV.ForceChangedVisible = false;
            this.lblIV.Location = new System.Drawing.Point(6, 50);
            this.lblIV.Name = "lblIV";
            this.lblIV.Size = new System.Drawing.Size(101, 16);
            this.lblIV.TabIndex = 6;
            // 
            // lblPrivateKey
            // 
            this.lblPrivateKey.ForceChangedVisible = false;
            this.lblPrivateKey.Location = new System.Drawing.Point(6, 90);
            this.lblPrivateKey.Name = "lblPrivateKey";
            this.lblPrivateKey.Size = new System.Drawing.Size(257, 16);
            this.lblPrivateKey.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblPhoneNbrFilter);
            this.groupBox2.Controls.Add(this.lblAllowedPhones);
            this.groupBox2.Controls.Add(this.getPutAllTabPhonesUC1);
            this.groupBox2.Controls.Add(this.chckPhoneFilterActive);
            this.groupBox2.Location = new System.Drawing.Point(420, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(253, 464);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            // 
            // lblPhoneNbrFilter
            // 
            this.lblPhoneNbrFilter.ForceChangedVisible = false;
            this.lblPhoneNbrFilter.Location = new System.Drawing.Point(6, 9);
            this.lblPhoneNbrFilter.Name = "lblPhoneNbrFilter";
            this.lblPhoneNbrFilter.Size = new System.Drawing.Size(185, 16);
            this.lblPhoneNbrFilter.TabIndex = 8;
            // 
            // lblAllowedPhones
            // 
            this.lblAllowedPhones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAllowedPhones.ForceChangedVisible = false;
            this.lblAllowedPhones.Location = new System.Drawing.Point(6, 55);
            this.lblAllowedPhones.Name = "lblAllowedPhones";
            this.lblAllowedPhones.Size = new System.Drawing.Size(247, 16);
            this.lblAllowedPhones.TabIndex = 9;
            // 
            // getPutAllTabPhonesUC1
            // 
            this.getPutAllTabPhonesUC1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.getPutAllTabPhonesUC1.Location = new System.Drawing.Point(0, 77);
            this.getPutAllTabPhonesUC1.Name = "getPutAllTabPhonesUC1";
            this.getPutAllTabPhonesUC1.Size = new System.Drawing.Size(253, 387);
            this.getPutAllTabPhonesUC1.TabIndex = 5;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblAccessLvlOn);
            this.groupBox3.Controls.Add(this.getPutAllTabAccessPassUC1);
            this.groupBox3.Controls.Add(this.lblAccessPass);
            this.groupBox3.Controls.Add(this.chckAccessLvlActive);
            this.groupBox3.Location = new System.Drawing.Point(752, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(211, 464);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            // 
            // lblAccessLvlOn
            // 
            this.lblAccessLvlOn.ForceChangedVisible = false;
            this.lblAccessLvlOn.Location = new System.Drawing.Point(6, 9);
            this.lblAccessLvlOn.Name = "lblAccessLvlOn";
            this.lblAccessLvlOn.Size = new System.Drawing.Size(171, 16);
            this.lblAccessLvlOn.TabIndex = 8;
            // 
            // getPutAllTabAccessPassUC1
            // 
            this.getPutAllTabAccessPassUC1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.getPutAllTabAccessPassUC1.Location = new System.Drawing.Point(0, 77);
            this.getPutAllTabAccessPassUC1.Name = "getPutAllTabAccessPassUC1";
            this.getPutAllTabAccessPassUC1.Size = new System.Drawing.Size(211, 387);
            this.getPutAllTabAccessPassUC1.TabIndex = 6;
            // 
            // lblAccessPass
            // 
            this.lblAccessPass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAccessPass.ForceChangedVisible = false;
            this.lblAccessPass.Location = new System.Drawing.Point(6, 55);
            this.lblAccessPass.Name = "lblAccessPass";
            this.lblAccessPass.Size = new System.Drawing.Size(199, 16);
            this.lblAccessPass.TabIndex = 7;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SmartGas.WinForms.Properties.Resources.password_userpassword_9564;
            this.pictureBox1.Location = new System.Drawing.Point(692, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 48);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::SmartGas.WinForms.Properties.Resources.encryption;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(60, 48);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::SmartGas.WinForms.Properties.Resources.phones;
            this.pictureBox3.Location = new System.Drawing.Point(354, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(60, 48);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 13;
            this.pictureBox3.TabStop = false;
            // 
            // SecurityUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "SecurityUC";
            this.Size = new System.Drawing.Size(975, 474);
            ((System.ComponentModel.ISupportInitialize)(this.nmIV)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chckAESAcive;
        private System.Windows.Forms.NumericUpDown nmIV;
        private System.Windows.Forms.CheckBox chckPhoneFilterActive;
        private global::CyroLia.WinForms.UI.GetPutAllTabUC getPutAllTabPhonesUC1;
        private System.Windows.Forms.TextBox txtPrivateKey;
        private global::CyroLia.WinForms.UI.GetPutAllTabUC getPutAllTabAccessPassUC1;
        private SmartElementLabel lblPrivateKey;
        private SmartElementLabel lblAccessPass;
        private SmartElementLabel lblEncrON;
        private SmartElementLabel lblIV;
        private SmartElementLabel lblPhoneNbrFilter;
        private SmartElementLabel lblAccessLvlOn;
        private System.Windows.Forms.CheckBox chckAccessLvlActive;
        private SmartElementLabel lblAllowedPhones;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lblAESKey;
    }
}
