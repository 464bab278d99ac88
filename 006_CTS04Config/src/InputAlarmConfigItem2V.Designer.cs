using CTS04Config.Properties;

namespace CTS04Config
{
    partial class InputAlarmConfigItem2V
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
            this.chckSMS = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbOpad = new System.Windows.Forms.RadioButton();
            this.rbNarast = new System.Windows.Forms.RadioButton();
            this.rbOff = new System.Windows.Forms.RadioButton();
            this.grExecute = new System.Windows.Forms.GroupBox();
            this.chckOwnText = new System.Windows.Forms.CheckBox();
            this.rbServer = new System.Windows.Forms.CheckBox();
            this.rbProf3 = new System.Windows.Forms.CheckBox();
            this.rbProf1 = new System.Windows.Forms.CheckBox();
            this.rbProf2 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.grExecute.SuspendLayout();
            this.SuspendLayout();
            // 
            // chckSMS
            // 
            this.chckSMS.AutoSize = true;
            this.chckSMS.Location = new System.Drawing.Point(7, 43);
            this.chckSMS.Name = "chckSMS";
            this.chckSMS.Size = new System.Drawing.Size(79, 17);
            this.chckSMS.TabIndex = 8;
            this.chckSMS.Text = Resources.WyślijSMS;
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
            this.groupBox1.Text = Resources.Aktywacja;
            // 
            // rbOpad
            // 
            this.rbOpad.AutoSize = true;
            this.rbOpad.Location = new System.Drawing.Point(231, 19);
            this.rbOpad.Name = "rbOpad";
            this.rbOpad.Size = new System.Drawing.Size(129, 17);
            this.rbOpad.TabIndex = 9;
            this.rbOpad.TabStop = true;
            this.rbOpad.Text = Resources.ZboczemOpadającym;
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
            this.rbNarast.Text = Resources.ZboczemNarastającym;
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
            this.rbOff.Text = Resources.Wyłączone;
            this.rbOff.UseVisualStyleBackColor = true;
            this.rbOff.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged_1);
            // 
            // grExecute
            // 
            this.grExecute.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grExecute.Controls.Add(this.chckOwnText);
            this.grExecute.Controls.Add(this.rbProf2);
            this.grExecute.Controls.Add(this.rbProf1);
            this.grExecute.Controls.Add(this.rbProf3);
            this.grExecute.Controls.Add(this.rbServer);
            this.grExecute.Controls.Add(this.chckSMS);
            this.grExecute.Location = new System.Drawing.Point(3, 51);
            this.grExecute.Name = "grExecute";
            this.grExecute.Size = new System.Drawing.Size(360, 65);
            this.grExecute.TabIndex = 12;
            this.grExecute.TabStop = false;
            this.grExecute.Text = Resources.Wykonaj;
            // 
            // chckOwnText
            // 
            this.chckOwnText.AutoSize = true;
            this.chckOwnText.Enabled = false;
            this.chckOwnText.Location = new System.Drawing.Point(92, 43);
            this.chckOwnText.Name = "chckOwnText";
            this.chckOwnText.Size = new System.Drawing.Size(90, 17);
            this.chckOwnText.TabIndex = 10;
            this.chckOwnText.Text = Resources.WłasnaTreść;
            this.chckOwnText.UseVisualStyleBackColor = true;
            this.chckOwnText.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // rbServer
            // 
            this.rbServer.AutoSize = true;
            this.rbServer.Location = new System.Drawing.Point(205, 19);
            this.rbServer.Name = "rbServer";
            this.rbServer.Size = new System.Drawing.Size(78, 17);
            this.rbServer.TabIndex = 12;
            this.rbServer.Text = Resources.TrybOnline;
            this.rbServer.UseVisualStyleBackColor = true;
            this.rbServer.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // rbProf3
            // 
            this.rbProf3.AutoSize = true;
            this.rbProf3.Location = new System.Drawing.Point(139, 19);
            this.rbProf3.Name = "rbProf3";
            this.rbProf3.Size = new System.Drawing.Size(58, 17);
            this.rbProf3.TabIndex = 13;
            this.rbProf3.Text = Resources.Profil3;
            this.rbProf3.UseVisualStyleBackColor = true;
            this.rbProf3.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // rbProf1
            // 
            this.rbProf1.AutoSize = true;
            this.rbProf1.Location = new System.Drawing.Point(7, 19);
            this.rbProf1.Name = "rbProf1";
            this.rbProf1.Size = new System.Drawing.Size(58, 17);
            this.rbProf1.TabIndex = 14;
            this.rbProf1.Text = Resources.Profil1;
            this.rbProf1.UseVisualStyleBackColor = true;
            this.rbProf1.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // rbProf2
            // 
            this.rbProf2.AutoSize = true;
            this.rbProf2.Location = new System.Drawing.Point(73, 19);
            this.rbProf2.Name = "rbProf2";
            this.rbProf2.Size = new System.Drawing.Size(58, 17);
            this.rbProf2.TabIndex = 15;
            this.rbProf2.Text = Resources.Profil2;
            this.rbProf2.UseVisualStyleBackColor = true;
            this.rbProf2.CheckedChanged += new System.EventHandler(this.rbOff_CheckedChanged);
            // 
            // InputAlarmConfigItem2V
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.grExecute);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InputAlarmConfigItem2V";
            this.Size = new System.Drawing.Size(366, 119);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grExecute.ResumeLayout(false);
            this.grExecute.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chckSMS;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbOpad;
        private System.Windows.Forms.RadioButton rbNarast;
        private System.Windows.Forms.RadioButton rbOff;
        private System.Windows.Forms.GroupBox grExecute;
        private System.Windows.Forms.CheckBox chckOwnText;
        private System.Windows.Forms.CheckBox rbProf2;
        private System.Windows.Forms.CheckBox rbProf1;
        private System.Windows.Forms.CheckBox rbProf3;
        private System.Windows.Forms.CheckBox rbServer;
    }
}
