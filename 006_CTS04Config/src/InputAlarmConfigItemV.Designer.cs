namespace CTS04Config
{
    partial class InputAlarmConfigItemV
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
            this.rbProf1 = new System.Windows.Forms.RadioButton();
            this.rbProf2 = new System.Windows.Forms.RadioButton();
            this.rbProf3 = new System.Windows.Forms.RadioButton();
            this.rbServer = new System.Windows.Forms.RadioButton();
            this.chckSMS = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbOpad = new System.Windows.Forms.RadioButton();
            this.rbNarast = new System.Windows.Forms.RadioButton();
            this.rbOff = new System.Windows.Forms.RadioButton();
            this.grExecute = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chckOwnText = new System.Windows.Forms.CheckBox();
            this.chckDevInfo = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.grExecute.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbProf1
            // 
            this.rbProf1.AutoSize = true;
            this.rbProf1.Location = new System.Drawing.Point(6, 19);
            this.rbProf1.Name = "rbProf1";
            this.rbProf1.Size = new System.Drawing.Size(57, 17);
            this.rbProf1.TabIndex = 4;
            this.rbProf1.TabStop = true;
            this.rbProf1.Text = global::CTS04Config.Properties.Resources.Profil1;
            this.rbProf1.UseVisualStyleBackColor = true;
            this.rbProf1.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // rbProf2
            // 
            this.rbProf2.AutoSize = true;
            this.rbProf2.Location = new System.Drawing.Point(69, 19);
            this.rbProf2.Name = "rbProf2";
            this.rbProf2.Size = new System.Drawing.Size(57, 17);
            this.rbProf2.TabIndex = 5;
            this.rbProf2.TabStop = true;
            this.rbProf2.Text = global::CTS04Config.Properties.Resources.Profil2;
            this.rbProf2.UseVisualStyleBackColor = true;
            this.rbProf2.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // rbProf3
            // 
            this.rbProf3.AutoSize = true;
            this.rbProf3.Location = new System.Drawing.Point(132, 19);
            this.rbProf3.Name = "rbProf3";
            this.rbProf3.Size = new System.Drawing.Size(57, 17);
            this.rbProf3.TabIndex = 6;
            this.rbProf3.TabStop = true;
            this.rbProf3.Text = global::CTS04Config.Properties.Resources.Profil3;
            this.rbProf3.UseVisualStyleBackColor = true;
            this.rbProf3.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // rbServer
            // 
            this.rbServer.AutoSize = true;
            this.rbServer.Location = new System.Drawing.Point(195, 19);
            this.rbServer.Name = "rbServer";
            this.rbServer.Size = new System.Drawing.Size(77, 17);
            this.rbServer.TabIndex = 7;
            this.rbServer.TabStop = true;
            this.rbServer.Text = global::CTS04Config.Properties.Resources.TrybOnline;
            this.rbServer.UseVisualStyleBackColor = true;
            this.rbServer.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // chckSMS
            // 
            this.chckSMS.AutoSize = true;
            this.chckSMS.Location = new System.Drawing.Point(7, 43);
            this.chckSMS.Name = "chckSMS";
            this.chckSMS.Size = new System.Drawing.Size(79, 17);
            this.chckSMS.TabIndex = 8;
            this.chckSMS.Text = global::CTS04Config.Properties.Resources.WyślijSMS;
            this.chckSMS.UseVisualStyleBackColor = true;
            this.chckSMS.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbOpad);
            this.groupBox1.Controls.Add(this.rbNarast);
            this.groupBox1.Controls.Add(this.rbOff);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 43);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = global::CTS04Config.Properties.Resources.Aktywacja;
            // 
            // rbOpad
            // 
            this.rbOpad.AutoSize = true;
            this.rbOpad.Location = new System.Drawing.Point(231, 19);
            this.rbOpad.Name = "rbOpad";
            this.rbOpad.Size = new System.Drawing.Size(129, 17);
            this.rbOpad.TabIndex = 9;
            this.rbOpad.TabStop = true;
            this.rbOpad.Text = global::CTS04Config.Properties.Resources.ZboczemOpadającym;
            this.rbOpad.UseVisualStyleBackColor = true;
            this.rbOpad.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // rbNarast
            // 
            this.rbNarast.AutoSize = true;
            this.rbNarast.Location = new System.Drawing.Point(92, 19);
            this.rbNarast.Name = "rbNarast";
            this.rbNarast.Size = new System.Drawing.Size(134, 17);
            this.rbNarast.TabIndex = 8;
            this.rbNarast.TabStop = true;
            this.rbNarast.Text = global::CTS04Config.Properties.Resources.ZboczemNarastającym;
            this.rbNarast.UseVisualStyleBackColor = true;
            this.rbNarast.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // rbOff
            // 
            this.rbOff.AutoSize = true;
            this.rbOff.Location = new System.Drawing.Point(6, 19);
            this.rbOff.Name = "rbOff";
            this.rbOff.Size = new System.Drawing.Size(80, 17);
            this.rbOff.TabIndex = 7;
            this.rbOff.TabStop = true;
            this.rbOff.Text = global::CTS04Config.Properties.Resources.Wyłączone;
            this.rbOff.UseVisualStyleBackColor = true;
            this.rbOff.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged_1);
            // 
            // grExecute
            // 
            this.grExecute.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grExecute.Controls.Add(this.groupBox2);
            this.grExecute.Controls.Add(this.rbProf1);
            this.grExecute.Controls.Add(this.rbProf2);
            this.grExecute.Controls.Add(this.rbProf3);
            this.grExecute.Controls.Add(this.rbServer);
            this.grExecute.Controls.Add(this.chckSMS);
            this.grExecute.Location = new System.Drawing.Point(3, 51);
            this.grExecute.Name = "grExecute";
            this.grExecute.Size = new System.Drawing.Size(360, 88);
            this.grExecute.TabIndex = 12;
            this.grExecute.TabStop = false;
            this.grExecute.Text = global::CTS04Config.Properties.Resources.Wykonaj;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chckOwnText);
            this.groupBox2.Controls.Add(this.chckDevInfo);
            this.groupBox2.Location = new System.Drawing.Point(92, 43);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(245, 42);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = global::CTS04Config.Properties.Resources.TreśćSMS;
            // 
            // chckOwnText
            // 
            this.chckOwnText.AutoSize = true;
            this.chckOwnText.Location = new System.Drawing.Point(151, 19);
            this.chckOwnText.Name = "chckOwnText";
            this.chckOwnText.Size = new System.Drawing.Size(90, 17);
            this.chckOwnText.TabIndex = 10;
            this.chckOwnText.Text = global::CTS04Config.Properties.Resources.WłasnaTreść;
            this.chckOwnText.UseVisualStyleBackColor = true;
            this.chckOwnText.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // chckDevInfo
            // 
            this.chckDevInfo.AutoSize = true;
            this.chckDevInfo.Location = new System.Drawing.Point(7, 19);
            this.chckDevInfo.Name = "chckDevInfo";
            this.chckDevInfo.Size = new System.Drawing.Size(138, 17);
            this.chckDevInfo.TabIndex = 9;
            this.chckDevInfo.Text = global::CTS04Config.Properties.Resources.InformacjeOUrządzeniu;
            this.chckDevInfo.UseVisualStyleBackColor = true;
            this.chckDevInfo.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // InputAlarmConfigItemV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.grExecute);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InputAlarmConfigItemV";
            this.Size = new System.Drawing.Size(366, 142);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grExecute.ResumeLayout(false);
            this.grExecute.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton rbProf1;
        private System.Windows.Forms.RadioButton rbProf2;
        private System.Windows.Forms.RadioButton rbProf3;
        private System.Windows.Forms.RadioButton rbServer;
        private System.Windows.Forms.CheckBox chckSMS;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbOpad;
        private System.Windows.Forms.RadioButton rbNarast;
        private System.Windows.Forms.RadioButton rbOff;
        private System.Windows.Forms.GroupBox grExecute;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chckOwnText;
        private System.Windows.Forms.CheckBox chckDevInfo;
    }
}
