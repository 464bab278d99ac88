namespace CyroLia.WinForms.RequestControls.CRS04Specific
{
    partial class RegMapSTC3100UC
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtGG_RES = new System.Windows.Forms.TextBox();
            this.chckGG_RUN = new SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox();
            this.chckGG_CAL = new SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox();
            this.chckSET_EXT_CLK = new SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chckPORDET = new SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox();
            this.chckVTM_EOC = new SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox();
            this.chckGG_EOC = new SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox();
            this.chckGG_RST = new SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox();
            this.chckIO0DATA = new SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtREG_RAM = new System.Windows.Forms.TextBox();
            this.txtdumbreg = new System.Windows.Forms.TextBox();
            this.txtREG_TEMPERATURE = new System.Windows.Forms.TextBox();
            this.txtREG_TEMPERATURE_RAW = new System.Windows.Forms.TextBox();
            this.txtREG_VOLTAGE = new System.Windows.Forms.TextBox();
            this.txtREG_VOLTAGE_RAW = new System.Windows.Forms.TextBox();
            this.txtREG_CURRENT = new System.Windows.Forms.TextBox();
            this.txtREG_CURRENT_RAW = new System.Windows.Forms.TextBox();
            this.txtREG_COUNTER_RAW = new System.Windows.Forms.TextBox();
            this.txtREG_CHARGE = new System.Windows.Forms.TextBox();
            this.txtREG_CHARGE_RAW = new System.Windows.Forms.TextBox();
            this.txtREG_ID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtGG_RES);
            this.groupBox1.Controls.Add(this.chckGG_RUN);
            this.groupBox1.Controls.Add(this.chckGG_CAL);
            this.groupBox1.Controls.Add(this.chckSET_EXT_CLK);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(275, 61);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "REG_MODE";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(97, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "GG_RES";
            // 
            // txtGG_RES
            // 
            this.txtGG_RES.Location = new System.Drawing.Point(100, 35);
            this.txtGG_RES.Name = "txtGG_RES";
            this.txtGG_RES.ReadOnly = true;
            this.txtGG_RES.Size = new System.Drawing.Size(48, 20);
            this.txtGG_RES.TabIndex = 3;
            // 
            // chckGG_RUN
            // 
            this.chckGG_RUN.AutoSize = true;
            this.chckGG_RUN.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chckGG_RUN.Location = new System.Drawing.Point(213, 19);
            this.chckGG_RUN.Name = "chckGG_RUN";
            this.chckGG_RUN.ReadOnly = true;
            this.chckGG_RUN.Size = new System.Drawing.Size(57, 31);
            this.chckGG_RUN.TabIndex = 2;
            this.chckGG_RUN.Text = "GG_RUN";
            this.chckGG_RUN.UseVisualStyleBackColor = true;
            // 
            // chckGG_CAL
            // 
            this.chckGG_CAL.AutoSize = true;
            this.chckGG_CAL.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chckGG_CAL.Location = new System.Drawing.Point(154, 19);
            this.chckGG_CAL.Name = "chckGG_CAL";
            this.chckGG_CAL.ReadOnly = true;
            this.chckGG_CAL.Size = new System.Drawing.Size(53, 31);
            this.chckGG_CAL.TabIndex = 1;
            this.chckGG_CAL.Text = "GG_CAL";
            this.chckGG_CAL.UseVisualStyleBackColor = true;
            // 
            // chckSET_EXT_CLK
            // 
            this.chckSET_EXT_CLK.AutoSize = true;
            this.chckSET_EXT_CLK.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chckSET_EXT_CLK.Location = new System.Drawing.Point(6, 19);
            this.chckSET_EXT_CLK.Name = "chckSET_EXT_CLK";
            this.chckSET_EXT_CLK.ReadOnly = true;
            this.chckSET_EXT_CLK.Size = new System.Drawing.Size(85, 31);
            this.chckSET_EXT_CLK.TabIndex = 0;
            this.chckSET_EXT_CLK.Text = "SET_EXT_CLK";
            this.chckSET_EXT_CLK.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chckPORDET);
            this.groupBox2.Controls.Add(this.chckVTM_EOC);
            this.groupBox2.Controls.Add(this.chckGG_EOC);
            this.groupBox2.Controls.Add(this.chckGG_RST);
            this.groupBox2.Controls.Add(this.chckIO0DATA);
            this.groupBox2.Location = new System.Drawing.Point(284, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(320, 61);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "REG_CTRL";
            // 
            // chckPORDET
            // 
            this.chckPORDET.AutoSize = true;
            this.chckPORDET.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chckPORDET.Location = new System.Drawing.Point(259, 19);
            this.chckPORDET.Name = "chckPORDET";
            this.chckPORDET.ReadOnly = true;
            this.chckPORDET.Size = new System.Drawing.Size(56, 31);
            this.chckPORDET.TabIndex = 4;
            this.chckPORDET.Text = "PORDET";
            this.chckPORDET.UseVisualStyleBackColor = true;
            // 
            // chckVTM_EOC
            // 
            this.chckVTM_EOC.AutoSize = true;
            this.chckVTM_EOC.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chckVTM_EOC.Location = new System.Drawing.Point(191, 19);
            this.chckVTM_EOC.Name = "chckVTM_EOC";
            this.chckVTM_EOC.ReadOnly = true;
            this.chckVTM_EOC.Size = new System.Drawing.Size(62, 31);
            this.chckVTM_EOC.TabIndex = 3;
            this.chckVTM_EOC.Text = "VTM_EOC";
            this.chckVTM_EOC.UseVisualStyleBackColor = true;
            // 
            // chckGG_EOC
            // 
            this.chckGG_EOC.AutoSize = true;
            this.chckGG_EOC.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chckGG_EOC.Location = new System.Drawing.Point(130, 19);
            this.chckGG_EOC.Name = "chckGG_EOC";
            this.chckGG_EOC.ReadOnly = true;
            this.chckGG_EOC.Size = new System.Drawing.Size(55, 31);
            this.chckGG_EOC.TabIndex = 2;
            this.chckGG_EOC.Text = "GG_EOC";
            this.chckGG_EOC.UseVisualStyleBackColor = true;
            // 
            // chckGG_RST
            // 
            this.chckGG_RST.AutoSize = true;
            this.chckGG_RST.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chckGG_RST.Location = new System.Drawing.Point(69, 19);
            this.chckGG_RST.Name = "chckGG_RST";
            this.chckGG_RST.ReadOnly = true;
            this.chckGG_RST.Size = new System.Drawing.Size(55, 31);
            this.chckGG_RST.TabIndex = 1;
            this.chckGG_RST.Text = "GG_RST";
            this.chckGG_RST.UseVisualStyleBackColor = true;
            // 
            // chckIO0DATA
            // 
            this.chckIO0DATA.AutoSize = true;
            this.chckIO0DATA.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chckIO0DATA.Location = new System.Drawing.Point(6, 19);
            this.chckIO0DATA.Name = "chckIO0DATA";
            this.chckIO0DATA.ReadOnly = true;
            this.chckIO0DATA.Size = new System.Drawing.Size(57, 31);
            this.chckIO0DATA.TabIndex = 0;
            this.chckIO0DATA.Text = "IO0DATA";
            this.chckIO0DATA.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 182);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "REG_RAM";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 377F));
            this.tableLayoutPanel1.Controls.Add(this.txtREG_RAM, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtdumbreg, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtREG_TEMPERATURE, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtREG_TEMPERATURE_RAW, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtREG_VOLTAGE, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtREG_VOLTAGE_RAW, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtREG_CURRENT, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtREG_CURRENT_RAW, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtREG_COUNTER_RAW, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtREG_CHARGE, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtREG_CHARGE_RAW, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtREG_ID, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 5);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 70);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(601, 209);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // txtREG_RAM
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtREG_RAM, 2);
            this.txtREG_RAM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_RAM.Location = new System.Drawing.Point(127, 185);
            this.txtREG_RAM.Name = "txtREG_RAM";
            this.txtREG_RAM.ReadOnly = true;
            this.txtREG_RAM.Size = new System.Drawing.Size(471, 20);
            this.txtREG_RAM.TabIndex = 37;
            // 
            // txtdumbreg
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtdumbreg, 2);
            this.txtdumbreg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtdumbreg.Location = new System.Drawing.Point(127, 133);
            this.txtdumbreg.Name = "txtdumbreg";
            this.txtdumbreg.ReadOnly = true;
            this.txtdumbreg.Size = new System.Drawing.Size(471, 20);
            this.txtdumbreg.TabIndex = 32;
            // 
            // txtREG_TEMPERATURE
            // 
            this.txtREG_TEMPERATURE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_TEMPERATURE.Location = new System.Drawing.Point(227, 107);
            this.txtREG_TEMPERATURE.Name = "txtREG_TEMPERATURE";
            this.txtREG_TEMPERATURE.ReadOnly = true;
            this.txtREG_TEMPERATURE.Size = new System.Drawing.Size(371, 20);
            this.txtREG_TEMPERATURE.TabIndex = 30;
            // 
            // txtREG_TEMPERATURE_RAW
            // 
            this.txtREG_TEMPERATURE_RAW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_TEMPERATURE_RAW.Location = new System.Drawing.Point(127, 107);
            this.txtREG_TEMPERATURE_RAW.Name = "txtREG_TEMPERATURE_RAW";
            this.txtREG_TEMPERATURE_RAW.ReadOnly = true;
            this.txtREG_TEMPERATURE_RAW.Size = new System.Drawing.Size(94, 20);
            this.txtREG_TEMPERATURE_RAW.TabIndex = 29;
            // 
            // txtREG_VOLTAGE
            // 
            this.txtREG_VOLTAGE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_VOLTAGE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtREG_VOLTAGE.Location = new System.Drawing.Point(227, 81);
            this.txtREG_VOLTAGE.Name = "txtREG_VOLTAGE";
            this.txtREG_VOLTAGE.ReadOnly = true;
            this.txtREG_VOLTAGE.Size = new System.Drawing.Size(371, 20);
            this.txtREG_VOLTAGE.TabIndex = 27;
            // 
            // txtREG_VOLTAGE_RAW
            // 
            this.txtREG_VOLTAGE_RAW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_VOLTAGE_RAW.Location = new System.Drawing.Point(127, 81);
            this.txtREG_VOLTAGE_RAW.Name = "txtREG_VOLTAGE_RAW";
            this.txtREG_VOLTAGE_RAW.ReadOnly = true;
            this.txtREG_VOLTAGE_RAW.Size = new System.Drawing.Size(94, 20);
            this.txtREG_VOLTAGE_RAW.TabIndex = 26;
            // 
            // txtREG_CURRENT
            // 
            this.txtREG_CURRENT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_CURRENT.Location = new System.Drawing.Point(227, 55);
            this.txtREG_CURRENT.Name = "txtREG_CURRENT";
            this.txtREG_CURRENT.ReadOnly = true;
            this.txtREG_CURRENT.Size = new System.Drawing.Size(371, 20);
            this.txtREG_CURRENT.TabIndex = 24;
            // 
            // txtREG_CURRENT_RAW
            // 
            this.txtREG_CURRENT_RAW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_CURRENT_RAW.Location = new System.Drawing.Point(127, 55);
            this.txtREG_CURRENT_RAW.Name = "txtREG_CURRENT_RAW";
            this.txtREG_CURRENT_RAW.ReadOnly = true;
            this.txtREG_CURRENT_RAW.Size = new System.Drawing.Size(94, 20);
            this.txtREG_CURRENT_RAW.TabIndex = 23;
            // 
            // txtREG_COUNTER_RAW
            // 
            this.txtREG_COUNTER_RAW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_COUNTER_RAW.Location = new System.Drawing.Point(127, 29);
            this.txtREG_COUNTER_RAW.Name = "txtREG_COUNTER_RAW";
            this.txtREG_COUNTER_RAW.ReadOnly = true;
            this.txtREG_COUNTER_RAW.Size = new System.Drawing.Size(94, 20);
            this.txtREG_COUNTER_RAW.TabIndex = 20;
            // 
            // txtREG_CHARGE
            // 
            this.txtREG_CHARGE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_CHARGE.Location = new System.Drawing.Point(227, 3);
            this.txtREG_CHARGE.Name = "txtREG_CHARGE";
            this.txtREG_CHARGE.ReadOnly = true;
            this.txtREG_CHARGE.Size = new System.Drawing.Size(371, 20);
            this.txtREG_CHARGE.TabIndex = 18;
            // 
            // txtREG_CHARGE_RAW
            // 
            this.txtREG_CHARGE_RAW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_CHARGE_RAW.Location = new System.Drawing.Point(127, 3);
            this.txtREG_CHARGE_RAW.Name = "txtREG_CHARGE_RAW";
            this.txtREG_CHARGE_RAW.ReadOnly = true;
            this.txtREG_CHARGE_RAW.Size = new System.Drawing.Size(94, 20);
            this.txtREG_CHARGE_RAW.TabIndex = 17;
            // 
            // txtREG_ID
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtREG_ID, 2);
            this.txtREG_ID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtREG_ID.Location = new System.Drawing.Point(127, 159);
            this.txtREG_ID.Name = "txtREG_ID";
            this.txtREG_ID.ReadOnly = true;
            this.txtREG_ID.Size = new System.Drawing.Size(471, 20);
            this.txtREG_ID.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 156);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "REG_ID";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 104);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(118, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "REG_TEMPERATURE";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "REG_CHARGE ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "REG_VOLTAGE";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "REG_COUNTER";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 52);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "REG_CURRENT";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "dumbREG";
            // 
            // RegMapSTC3100UC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "RegMapSTC3100UC";
            this.Size = new System.Drawing.Size(613, 287);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox chckSET_EXT_CLK;
        private SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox chckGG_CAL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtGG_RES;
        private SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox chckGG_RUN;
        private System.Windows.Forms.GroupBox groupBox2;
        private SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox chckGG_EOC;
        private SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox chckGG_RST;
        private SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox chckIO0DATA;
        private SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox chckPORDET;
        private SmartGas.WinForms.MainModules.RequestGenerator.ReadOnlyCheckBox chckVTM_EOC;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox txtREG_RAM;
        private System.Windows.Forms.TextBox txtdumbreg;
        private System.Windows.Forms.TextBox txtREG_TEMPERATURE;
        private System.Windows.Forms.TextBox txtREG_TEMPERATURE_RAW;
        private System.Windows.Forms.TextBox txtREG_VOLTAGE;
        private System.Windows.Forms.TextBox txtREG_VOLTAGE_RAW;
        private System.Windows.Forms.TextBox txtREG_CURRENT;
        private System.Windows.Forms.TextBox txtREG_CURRENT_RAW;
        private System.Windows.Forms.TextBox txtREG_COUNTER_RAW;
        private System.Windows.Forms.TextBox txtREG_CHARGE;
        private System.Windows.Forms.TextBox txtREG_CHARGE_RAW;
        private System.Windows.Forms.TextBox txtREG_ID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;

    }
}
