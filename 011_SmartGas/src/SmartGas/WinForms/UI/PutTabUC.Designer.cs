namespace SmartGas.WinForms.UI
{
    partial class PutTabUC
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.nmFrom = new System.Windows.Forms.NumericUpDown();
            this.dtg = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nmTo = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chckLbObjsChoice = new System.Windows.Forms.CheckedListBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.chckHEX = new System.Windows.Forms.CheckBox();
            this.chckAll = new System.Windows.Forms.CheckBox();
            this.chckSaveData = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nmFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmTo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nmFrom
            // 
            this.nmFrom.Location = new System.Drawing.Point(32, 19);
            this.nmFrom.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nmFrom.Name = "nmFrom";
            this.nmFrom.Size = new System.Drawing.Size(71, 20);
            this.nmFrom.TabIndex = 0;
            this.nmFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dtg
            // 
            this.dtg.AllowUserToAddRows = false;
            this.dtg.AllowUserToDeleteRows = false;
            this.dtg.AllowUserToOrderColumns = true;
            this.dtg.AllowUserToResizeRows = false;
            this.dtg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtg.Location = new System.Drawing.Point(0, 79);
            this.dtg.MultiSelect = false;
            this.dtg.Name = "dtg";
            this.dtg.Size = new System.Drawing.Size(830, 258);
            this.dtg.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Od";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(109, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Do";
            // 
            // nmTo
            // 
            this.nmTo.Location = new System.Drawing.Point(136, 19);
            this.nmTo.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nmTo.Name = "nmTo";
            this.nmTo.Size = new System.Drawing.Size(71, 20);
            this.nmTo.TabIndex = 3;
            this.nmTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.nmFrom);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.nmTo);
            this.groupBox1.Location = new System.Drawing.Point(3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(214, 45);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zakres indeksów (wierszy)";
            // 
            // chckLbObjsChoice
            // 
            this.chckLbObjsChoice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chckLbObjsChoice.CheckOnClick = true;
            this.chckLbObjsChoice.ColumnWidth = 230;
            this.chckLbObjsChoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckLbObjsChoice.FormattingEnabled = true;
            this.chckLbObjsChoice.Location = new System.Drawing.Point(297, 4);
            this.chckLbObjsChoice.MultiColumn = true;
            this.chckLbObjsChoice.Name = "chckLbObjsChoice";
            this.chckLbObjsChoice.Size = new System.Drawing.Size(533, 69);
            this.chckLbObjsChoice.TabIndex = 8;
            this.chckLbObjsChoice.SelectedIndexChanged += new System.EventHandler(this.chckLbObjsChoice_SelectedIndexChanged);
            // 
            // btnShow
            // 
            this.btnShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnShow.Location = new System.Drawing.Point(223, 43);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(68, 28);
            this.btnShow.TabIndex = 10;
            this.btnShow.Text = "Pokaż";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // chckHEX
            // 
            this.chckHEX.AutoSize = true;
            this.chckHEX.Location = new System.Drawing.Point(3, 54);
            this.chckHEX.Name = "chckHEX";
            this.chckHEX.Size = new System.Drawing.Size(48, 17);
            this.chckHEX.TabIndex = 11;
            this.chckHEX.Text = "HEX";
            this.chckHEX.UseVisualStyleBackColor = true;
            this.chckHEX.CheckedChanged += new System.EventHandler(this.chckHEX_CheckedChanged);
            // 
            // chckAll
            // 
            this.chckAll.AutoSize = true;
            this.chckAll.Location = new System.Drawing.Point(223, 4);
            this.chckAll.Name = "chckAll";
            this.chckAll.Size = new System.Drawing.Size(68, 17);
            this.chckAll.TabIndex = 12;
            this.chckAll.Text = "Wszystie";
            this.chckAll.UseVisualStyleBackColor = true;
            this.chckAll.CheckedChanged += new System.EventHandler(this.chckAll_CheckedChanged);
            // 
            // chckSaveData
            // 
            this.chckSaveData.AutoSize = true;
            this.chckSaveData.Location = new System.Drawing.Point(223, 22);
            this.chckSaveData.Name = "chckSaveData";
            this.chckSaveData.Size = new System.Drawing.Size(70, 17);
            this.chckSaveData.TabIndex = 13;
            this.chckSaveData.Text = "Oszcz. d.";
            this.chckSaveData.UseVisualStyleBackColor = true;
            // 
            // PutTabUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chckSaveData);
            this.Controls.Add(this.chckAll);
            this.Controls.Add(this.chckHEX);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.chckLbObjsChoice);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dtg);
            this.DoubleBuffered = true;
            this.Name = "PutTabUC";
            this.Size = new System.Drawing.Size(830, 340);
            ((System.ComponentModel.ISupportInitialize)(this.nmFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmTo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.NumericUpDown nmFrom;
        private System.Windows.Forms.DataGridView dtg;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nmTo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckedListBox chckLbObjsChoice;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.CheckBox chckHEX;
        private System.Windows.Forms.CheckBox chckAll;
        private System.Windows.Forms.CheckBox chckSaveData;
    }
}
