namespace SmartGas.WinForms.MainModules.Configuration.Time
{
    partial class TimeZoneUC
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
            chckAutoTimeChange.DataBindings.Clear();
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
            this.chckSezons = new System.Windows.Forms.CheckBox();
            this.rbSummer = new System.Windows.Forms.RadioButton();
            this.rbWinter = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbTimeZone = new System.Windows.Forms.ComboBox();
            this.lblTimeOffset = new SmartElementLabelComposite();
            this.lblAutoTime = new SmartElementLabel();
            this.chckAutoTimeChange = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chckSezons
            // 
            this.chckSezons.AutoSize = true;
            this.chckSezons.Location = new System.Drawing.Point(3, 3);
            this.chckSezons.Name = "chckSezons";
            this.chckSezons.Size = new System.Drawing.Size(131, 17);
            this.chckSezons.TabIndex = 4;
            this.chckSezons.Text = "Przesunięcie czasowe";
            this.chckSezons.UseVisualStyleBackColor = true;
            this.chckSezons.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // rbSummer
            // 
            this.rbSummer.AutoSize = true;
            this.rbSummer.Checked = true;
            this.rbSummer.Location = new System.Drawing.Point(6, 19);
            this.rbSummer.Name = "rbSummer";
            this.rbSummer.Size = new System.Drawing.Size(74, 17);
            this.rbSummer.TabIndex = 5;
            this.rbSummer.TabStop = true;
            this.rbSummer.Text = "Czas Letni";
            this.rbSummer.UseVisualStyleBackColor = true;
            this.rbSummer.CheckedChanged += new System.EventHandler(this.rbSeazon_CheckedChanged);
            // 
            // rbWinter
            // 
            this.rbWinter.AutoSize = true;
            this.rbWinter.Location = new System.Drawing.Point(6, 39);
            this.rbWinter.Name = "rbWinter";
            this.rbWinter.Size = new System.Drawing.Size(85, 17);
            this.rbWinter.TabIndex = 6;
            this.rbWinter.Text = "Czas zimowy";
            this.rbWinter.UseVisualStyleBackColor = true;
            this.rbWinter.CheckedChanged += new System.EventHandler(this.rbSeazon_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbSummer);
            this.groupBox1.Controls.Add(this.rbWinter);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(131, 58);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // cbTimeZone
            // 
            this.cbTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeZone.FormattingEnabled = true;
            this.cbTimeZone.Location = new System.Drawing.Point(3, 23);
            this.cbTimeZone.Name = "cbTimeZone";
            this.cbTimeZone.Size = new System.Drawing.Size(329, 21);
            this.cbTimeZone.TabIndex = 8;
            this.cbTimeZone.SelectedIndexChanged += new System.EventHandler(this.cbTimeZone_SelectedIndexChanged);
            // 
            // lblTimeOffset
            // 
            this.lblTimeOffset.ForceChangedVisible = false;
            this.lblTimeOffset.Location = new System.Drawing.Point(0, 3);
            this.lblTimeOffset.Name = "lblTimeOffset";
            this.lblTimeOffset.Size = new System.Drawing.Size(109, 16);
            this.lblTimeOffset.TabIndex = 39;
            // 
            // lblAutoTime
            // 
            this.lblAutoTime.ForceChangedVisible = false;
            this.lblAutoTime.Location = new System.Drawing.Point(485, 20);
            this.lblAutoTime.Name = "lblAutoTime";
            this.lblAutoTime.Size = new System.Drawing.Size(167, 16);
            this.lblAutoTime.TabIndex = 41;
            // 
            // chckAutoTimeChange
            // 
            this.chckAutoTimeChange.AutoSize = true;
            this.chckAutoTimeChange.Location = new System.Drawing.Point(485, 42);
            this.chckAutoTimeChange.Name = "chckAutoTimeChange";
            this.chckAutoTimeChange.Size = new System.Drawing.Size(76, 17);
            this.chckAutoTimeChange.TabIndex = 40;
            this.chckAutoTimeChange.Text = "Włączona";
            this.chckAutoTimeChange.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chckSezons);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(338, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(141, 63);
            this.panel1.TabIndex = 42;
            // 
            // TimeZoneUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblAutoTime);
            this.Controls.Add(this.chckAutoTimeChange);
            this.Controls.Add(this.lblTimeOffset);
            this.Controls.Add(this.cbTimeZone);
            this.Name = "TimeZoneUC";
            this.Size = new System.Drawing.Size(659, 66);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chckSezons;
        private System.Windows.Forms.RadioButton rbSummer;
        private System.Windows.Forms.RadioButton rbWinter;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbTimeZone;
        private SmartElementLabelComposite lblTimeOffset;
        private SmartElementLabel lblAutoTime;
        private System.Windows.Forms.CheckBox chckAutoTimeChange;
        private System.Windows.Forms.Panel panel1;
    }
}
