namespace CTS04Config
{
    partial class ScheduleConfigItem2V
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
            this.rbMonthDay = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.Min = new System.Windows.Forms.NumericUpDown();
            this.rbWeekDay = new System.Windows.Forms.RadioButton();
            this.rbDaily = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.Hour = new System.Windows.Forms.NumericUpDown();
            this.rbOFF = new System.Windows.Forms.RadioButton();
            this.pnlWeek = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbDay = new System.Windows.Forms.ComboBox();
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlPartDay = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbPartDay = new System.Windows.Forms.ComboBox();
            this.pnlMth = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbMth = new System.Windows.Forms.ComboBox();
            this.chckOnce = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Hour)).BeginInit();
            this.pnlWeek.SuspendLayout();
            this.pnlAll.SuspendLayout();
            this.pnlPartDay.SuspendLayout();
            this.pnlMth.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbMonthDay
            // 
            this.rbMonthDay.AutoSize = true;
            this.rbMonthDay.Location = new System.Drawing.Point(261, 3);
            this.rbMonthDay.Name = "rbMonthDay";
            this.rbMonthDay.Size = new System.Drawing.Size(99, 17);
            this.rbMonthDay.TabIndex = 15;
            this.rbMonthDay.TabStop = true;
            this.rbMonthDay.Text = global::CTS04Config.Properties.Resources.RazWMiesiącu;
            this.rbMonthDay.UseVisualStyleBackColor = true;
            this.rbMonthDay.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(52, 8);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = global::CTS04Config.Properties.Resources.Minuta;
            // 
            // Min
            // 
            this.Min.BackColor = System.Drawing.Color.White;
            this.Min.Location = new System.Drawing.Point(55, 23);
            this.Min.Margin = new System.Windows.Forms.Padding(2);
            this.Min.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.Min.Name = "Min";
            this.Min.Size = new System.Drawing.Size(46, 20);
            this.Min.TabIndex = 14;
            this.Min.ValueChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // rbWeekDay
            // 
            this.rbWeekDay.AutoSize = true;
            this.rbWeekDay.Location = new System.Drawing.Point(157, 3);
            this.rbWeekDay.Name = "rbWeekDay";
            this.rbWeekDay.Size = new System.Drawing.Size(98, 17);
            this.rbWeekDay.TabIndex = 12;
            this.rbWeekDay.TabStop = true;
            this.rbWeekDay.Text = global::CTS04Config.Properties.Resources.RazWTygodniu;
            this.rbWeekDay.UseVisualStyleBackColor = true;
            this.rbWeekDay.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // rbDaily
            // 
            this.rbDaily.AutoSize = true;
            this.rbDaily.Location = new System.Drawing.Point(80, 3);
            this.rbDaily.Name = "rbDaily";
            this.rbDaily.Size = new System.Drawing.Size(77, 17);
            this.rbDaily.TabIndex = 11;
            this.rbDaily.TabStop = true;
            this.rbDaily.Text = global::CTS04Config.Properties.Resources.Codziennie;
            this.rbDaily.UseVisualStyleBackColor = true;
            this.rbDaily.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 8);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = global::CTS04Config.Properties.Resources.Godzina;
            // 
            // Hour
            // 
            this.Hour.BackColor = System.Drawing.Color.White;
            this.Hour.Location = new System.Drawing.Point(5, 23);
            this.Hour.Margin = new System.Windows.Forms.Padding(2);
            this.Hour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.Hour.Name = "Hour";
            this.Hour.Size = new System.Drawing.Size(41, 20);
            this.Hour.TabIndex = 13;
            this.Hour.ValueChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // rbOFF
            // 
            this.rbOFF.AutoSize = true;
            this.rbOFF.Location = new System.Drawing.Point(4, 3);
            this.rbOFF.Name = "rbOFF";
            this.rbOFF.Size = new System.Drawing.Size(79, 17);
            this.rbOFF.TabIndex = 10;
            this.rbOFF.TabStop = true;
            this.rbOFF.Text = global::CTS04Config.Properties.Resources.Wyłączony;
            this.rbOFF.UseVisualStyleBackColor = true;
            this.rbOFF.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // pnlWeek
            // 
            this.pnlWeek.Controls.Add(this.label2);
            this.pnlWeek.Controls.Add(this.cmbDay);
            this.pnlWeek.Location = new System.Drawing.Point(106, 6);
            this.pnlWeek.Name = "pnlWeek";
            this.pnlWeek.Size = new System.Drawing.Size(103, 47);
            this.pnlWeek.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = global::CTS04Config.Properties.Resources.DzieńTygodnia;
            // 
            // cmbDay
            // 
            this.cmbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDay.FormattingEnabled = true;
            this.cmbDay.Location = new System.Drawing.Point(5, 18);
            this.cmbDay.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDay.Name = "cmbDay";
            this.cmbDay.Size = new System.Drawing.Size(96, 21);
            this.cmbDay.TabIndex = 16;
            this.cmbDay.SelectedIndexChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlPartDay);
            this.pnlAll.Controls.Add(this.pnlMth);
            this.pnlAll.Controls.Add(this.label3);
            this.pnlAll.Controls.Add(this.pnlWeek);
            this.pnlAll.Controls.Add(this.Hour);
            this.pnlAll.Controls.Add(this.Min);
            this.pnlAll.Controls.Add(this.label4);
            this.pnlAll.Location = new System.Drawing.Point(3, 26);
            this.pnlAll.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(252, 57);
            this.pnlAll.TabIndex = 25;
            // 
            // pnlPartDay
            // 
            this.pnlPartDay.Controls.Add(this.label5);
            this.pnlPartDay.Controls.Add(this.cmbPartDay);
            this.pnlPartDay.Location = new System.Drawing.Point(107, 6);
            this.pnlPartDay.Name = "pnlPartDay";
            this.pnlPartDay.Size = new System.Drawing.Size(130, 47);
            this.pnlPartDay.TabIndex = 27;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(2, 0);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = global::CTS04Config.Properties.Resources.IleRazyDziennie;
            // 
            // cmbPartDay
            // 
            this.cmbPartDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPartDay.FormattingEnabled = true;
            this.cmbPartDay.Location = new System.Drawing.Point(5, 18);
            this.cmbPartDay.Margin = new System.Windows.Forms.Padding(2);
            this.cmbPartDay.Name = "cmbPartDay";
            this.cmbPartDay.Size = new System.Drawing.Size(75, 21);
            this.cmbPartDay.TabIndex = 16;
            this.cmbPartDay.SelectedIndexChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // pnlMth
            // 
            this.pnlMth.Controls.Add(this.label1);
            this.pnlMth.Controls.Add(this.cmbMth);
            this.pnlMth.Location = new System.Drawing.Point(107, 6);
            this.pnlMth.Name = "pnlMth";
            this.pnlMth.Size = new System.Drawing.Size(130, 47);
            this.pnlMth.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = global::CTS04Config.Properties.Resources.DzieńMiesiąca;
            // 
            // cmbMth
            // 
            this.cmbMth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMth.FormattingEnabled = true;
            this.cmbMth.Location = new System.Drawing.Point(5, 18);
            this.cmbMth.Margin = new System.Windows.Forms.Padding(2);
            this.cmbMth.Name = "cmbMth";
            this.cmbMth.Size = new System.Drawing.Size(75, 21);
            this.cmbMth.TabIndex = 16;
            this.cmbMth.SelectedIndexChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // chckOnce
            // 
            this.chckOnce.AutoSize = true;
            this.chckOnce.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckOnce.Location = new System.Drawing.Point(261, 26);
            this.chckOnce.Name = "chckOnce";
            this.chckOnce.Size = new System.Drawing.Size(100, 17);
            this.chckOnce.TabIndex = 26;
            this.chckOnce.Text = global::CTS04Config.Properties.Resources.Jednorazowo;
            this.chckOnce.UseVisualStyleBackColor = true;
            this.chckOnce.CheckedChanged += new System.EventHandler(this.chckOnce_CheckedChanged);
            // 
            // ScheduleConfigItem2V
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chckOnce);
            this.Controls.Add(this.pnlAll);
            this.Controls.Add(this.rbMonthDay);
            this.Controls.Add(this.rbWeekDay);
            this.Controls.Add(this.rbDaily);
            this.Controls.Add(this.rbOFF);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ScheduleConfigItem2V";
            this.Size = new System.Drawing.Size(364, 83);
            ((System.ComponentModel.ISupportInitialize)(this.Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Hour)).EndInit();
            this.pnlWeek.ResumeLayout(false);
            this.pnlWeek.PerformLayout();
            this.pnlAll.ResumeLayout(false);
            this.pnlAll.PerformLayout();
            this.pnlPartDay.ResumeLayout(false);
            this.pnlPartDay.PerformLayout();
            this.pnlMth.ResumeLayout(false);
            this.pnlMth.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbMonthDay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown Min;
        private System.Windows.Forms.RadioButton rbWeekDay;
        private System.Windows.Forms.RadioButton rbDaily;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown Hour;
        private System.Windows.Forms.RadioButton rbOFF;
        private System.Windows.Forms.Panel pnlWeek;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbDay;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Panel pnlMth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbMth;
        private System.Windows.Forms.CheckBox chckOnce;
        private System.Windows.Forms.Panel pnlPartDay;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbPartDay;
    }
}
