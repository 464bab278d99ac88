namespace SmartGasObjCreator
{
    partial class GenerateObjUC
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbPUT = new System.Windows.Forms.RadioButton();
            this.rbGET = new System.Windows.Forms.RadioButton();
            this.pnlGET = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.pnlPUT = new System.Windows.Forms.Panel();
            this.btnAddPut1B = new System.Windows.Forms.Button();
            this.btnAddPut2B = new System.Windows.Forms.Button();
            this.btnAddPutTab = new System.Windows.Forms.Button();
            this.btnAddPut3B = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAddPut4B = new System.Windows.Forms.Button();
            this.btnAddVar2B = new System.Windows.Forms.Button();
            this.txtRawPut = new System.Windows.Forms.TextBox();
            this.btnAddPutVar1B = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.lblID = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableParamsSelect1 = new SmartGasObjCreator.TabSels.TableParamsSelectSimple();
            this.pnlGET.SuspendLayout();
            this.pnlPUT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // rbPUT
            // 
            this.rbPUT.AutoSize = true;
            this.rbPUT.Location = new System.Drawing.Point(182, 6);
            this.rbPUT.Name = "rbPUT";
            this.rbPUT.Size = new System.Drawing.Size(47, 17);
            this.rbPUT.TabIndex = 111;
            this.rbPUT.TabStop = true;
            this.rbPUT.Text = "PUT";
            this.rbPUT.UseVisualStyleBackColor = true;
            this.rbPUT.CheckedChanged += new System.EventHandler(this.rbPUT_CheckedChanged);
            // 
            // rbGET
            // 
            this.rbGET.AutoSize = true;
            this.rbGET.Location = new System.Drawing.Point(125, 6);
            this.rbGET.Name = "rbGET";
            this.rbGET.Size = new System.Drawing.Size(47, 17);
            this.rbGET.TabIndex = 110;
            this.rbGET.TabStop = true;
            this.rbGET.Text = "GET";
            this.rbGET.UseVisualStyleBackColor = true;
            this.rbGET.CheckedChanged += new System.EventHandler(this.rbGET_CheckedChanged);
            // 
            // pnlGET
            // 
            this.pnlGET.AutoSize = true;
            this.pnlGET.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlGET.Controls.Add(this.button1);
            this.pnlGET.Controls.Add(this.button2);
            this.pnlGET.Location = new System.Drawing.Point(6, 34);
            this.pnlGET.Name = "pnlGET";
            this.pnlGET.Size = new System.Drawing.Size(102, 62);
            this.pnlGET.TabIndex = 109;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 68;
            this.button1.Text = "Dodaj GET";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(3, 36);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(96, 23);
            this.button2.TabIndex = 71;
            this.button2.Text = "Dodaj GET TAB";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // pnlPUT
            // 
            this.pnlPUT.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlPUT.Controls.Add(this.btnAddPut1B);
            this.pnlPUT.Controls.Add(this.btnAddPut2B);
            this.pnlPUT.Controls.Add(this.btnAddPutTab);
            this.pnlPUT.Controls.Add(this.btnAddPut3B);
            this.pnlPUT.Controls.Add(this.label3);
            this.pnlPUT.Controls.Add(this.btnAddPut4B);
            this.pnlPUT.Controls.Add(this.btnAddVar2B);
            this.pnlPUT.Controls.Add(this.txtRawPut);
            this.pnlPUT.Controls.Add(this.btnAddPutVar1B);
            this.pnlPUT.Location = new System.Drawing.Point(114, 34);
            this.pnlPUT.Name = "pnlPUT";
            this.pnlPUT.Size = new System.Drawing.Size(240, 221);
            this.pnlPUT.TabIndex = 108;
            // 
            // btnAddPut1B
            // 
            this.btnAddPut1B.Location = new System.Drawing.Point(3, 3);
            this.btnAddPut1B.Name = "btnAddPut1B";
            this.btnAddPut1B.Size = new System.Drawing.Size(112, 23);
            this.btnAddPut1B.TabIndex = 88;
            this.btnAddPut1B.Text = "Dodaj PUT 1B";
            this.btnAddPut1B.UseVisualStyleBackColor = true;
            this.btnAddPut1B.Click += new System.EventHandler(this.btnAddPut1B_Click);
            // 
            // btnAddPut2B
            // 
            this.btnAddPut2B.Location = new System.Drawing.Point(122, 3);
            this.btnAddPut2B.Name = "btnAddPut2B";
            this.btnAddPut2B.Size = new System.Drawing.Size(112, 23);
            this.btnAddPut2B.TabIndex = 89;
            this.btnAddPut2B.Text = "Dodaj PUT 2B";
            this.btnAddPut2B.UseVisualStyleBackColor = true;
            this.btnAddPut2B.Click += new System.EventHandler(this.btnAddPut2B_Click);
            // 
            // btnAddPutTab
            // 
            this.btnAddPutTab.Location = new System.Drawing.Point(122, 89);
            this.btnAddPutTab.Name = "btnAddPutTab";
            this.btnAddPutTab.Size = new System.Drawing.Size(112, 23);
            this.btnAddPutTab.TabIndex = 96;
            this.btnAddPutTab.Text = "Dodaj PUT TAB";
            this.btnAddPutTab.UseVisualStyleBackColor = true;
            this.btnAddPutTab.Click += new System.EventHandler(this.btnAddPutTab_Click);
            // 
            // btnAddPut3B
            // 
            this.btnAddPut3B.Location = new System.Drawing.Point(3, 32);
            this.btnAddPut3B.Name = "btnAddPut3B";
            this.btnAddPut3B.Size = new System.Drawing.Size(112, 23);
            this.btnAddPut3B.TabIndex = 90;
            this.btnAddPut3B.Text = "Dodaj PUT 3B";
            this.btnAddPut3B.UseVisualStyleBackColor = true;
            this.btnAddPut3B.Click += new System.EventHandler(this.btnAddPut3B_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 95;
            this.label3.Text = "HEX data";
            // 
            // btnAddPut4B
            // 
            this.btnAddPut4B.Location = new System.Drawing.Point(122, 32);
            this.btnAddPut4B.Name = "btnAddPut4B";
            this.btnAddPut4B.Size = new System.Drawing.Size(112, 23);
            this.btnAddPut4B.TabIndex = 91;
            this.btnAddPut4B.Text = "Dodaj PUT 4B";
            this.btnAddPut4B.UseVisualStyleBackColor = true;
            this.btnAddPut4B.Click += new System.EventHandler(this.btnAddPut4B_Click);
            // 
            // btnAddVar2B
            // 
            this.btnAddVar2B.Location = new System.Drawing.Point(122, 61);
            this.btnAddVar2B.Name = "btnAddVar2B";
            this.btnAddVar2B.Size = new System.Drawing.Size(112, 23);
            this.btnAddVar2B.TabIndex = 94;
            this.btnAddVar2B.Text = "Dodaj PUT var 2B";
            this.btnAddVar2B.UseVisualStyleBackColor = true;
            this.btnAddVar2B.Click += new System.EventHandler(this.btnAddVar2B_Click);
            // 
            // txtRawPut
            // 
            this.txtRawPut.Location = new System.Drawing.Point(4, 119);
            this.txtRawPut.Multiline = true;
            this.txtRawPut.Name = "txtRawPut";
            this.txtRawPut.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRawPut.Size = new System.Drawing.Size(234, 100);
            this.txtRawPut.TabIndex = 92;
            this.txtRawPut.Text = "01 02 03 04 05 06";
            this.txtRawPut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRawPut_KeyDown);
            // 
            // btnAddPutVar1B
            // 
            this.btnAddPutVar1B.Location = new System.Drawing.Point(3, 61);
            this.btnAddPutVar1B.Name = "btnAddPutVar1B";
            this.btnAddPutVar1B.Size = new System.Drawing.Size(112, 23);
            this.btnAddPutVar1B.TabIndex = 93;
            this.btnAddPutVar1B.Text = "Dodaj PUT var 1B";
            this.btnAddPutVar1B.UseVisualStyleBackColor = true;
            this.btnAddPutVar1B.Click += new System.EventHandler(this.btnAddPutVar1B_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(6, 126);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 106;
            this.button3.Text = "Czyść";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(3, 10);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(16, 13);
            this.lblID.TabIndex = 105;
            this.lblID.Text = "Id";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Hexadecimal = true;
            this.numericUpDown1.Location = new System.Drawing.Point(26, 8);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(91, 20);
            this.numericUpDown1.TabIndex = 104;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(6, 283);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(1019, 115);
            this.textBox1.TabIndex = 102;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 266);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 103;
            this.label1.Text = "Result HEX";
            // 
            // tableParamsSelect1
            // 
            this.tableParamsSelect1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableParamsSelect1.AutoScroll = true;
            this.tableParamsSelect1.Location = new System.Drawing.Point(358, 8);
            this.tableParamsSelect1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableParamsSelect1.Name = "tableParamsSelect1";
            this.tableParamsSelect1.Selections = new SmartGas.TableOption[0];
            this.tableParamsSelect1.Size = new System.Drawing.Size(668, 275);
            this.tableParamsSelect1.TabIndex = 107;
            // 
            // GenerateObjUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableParamsSelect1);
            this.Controls.Add(this.rbPUT);
            this.Controls.Add(this.rbGET);
            this.Controls.Add(this.pnlGET);
            this.Controls.Add(this.pnlPUT);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "GenerateObjUC";
            this.Size = new System.Drawing.Size(1028, 401);
            this.pnlGET.ResumeLayout(false);
            this.pnlPUT.ResumeLayout(false);
            this.pnlPUT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.RadioButton rbPUT;
        private System.Windows.Forms.RadioButton rbGET;
        private System.Windows.Forms.Panel pnlGET;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel pnlPUT;
        private System.Windows.Forms.Button btnAddPut1B;
        private System.Windows.Forms.Button btnAddPut2B;
        private System.Windows.Forms.Button btnAddPutTab;
        private System.Windows.Forms.Button btnAddPut3B;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnAddPut4B;
        private System.Windows.Forms.Button btnAddVar2B;
        private System.Windows.Forms.TextBox txtRawPut;
        private System.Windows.Forms.Button btnAddPutVar1B;
        private TabSels.TableParamsSelectSimple tableParamsSelect1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
    }
}
