namespace SmartGas.WinForms.UI.Master
{
    partial class ObjRecSndUC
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
            this.nrudResponse = new System.Windows.Forms.NumericUpDown();
            this.nrudTimeout = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnReceive = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.filtrate1 = new SmartGas.WinForms.UI.Filtrate();
            this.prepereObjectTablePresentation1 = new SmartGas.WinForms.UI.ObjectTablePresentation();
            ((System.ComponentModel.ISupportInitialize)(this.nrudResponse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrudTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // nrudResponse
            // 
            this.nrudResponse.Location = new System.Drawing.Point(6, 16);
            this.nrudResponse.Name = "nrudResponse";
            this.nrudResponse.Size = new System.Drawing.Size(59, 20);
            this.nrudResponse.TabIndex = 1;
            this.nrudResponse.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrudResponse.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // nrudTimeout
            // 
            this.nrudTimeout.Location = new System.Drawing.Point(74, 16);
            this.nrudTimeout.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.nrudTimeout.Name = "nrudTimeout";
            this.nrudTimeout.Size = new System.Drawing.Size(81, 20);
            this.nrudTimeout.TabIndex = 2;
            this.nrudTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrudTimeout.Value = new decimal(new int[] { 5000, 0, 0, 0 });
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Liczba prób";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(88, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Timeout (ms)";
            // 
            // btnSend
            // 
            this.btnSend.Enabled = false;
            this.btnSend.Location = new System.Drawing.Point(275, 9);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 5;
            this.btnSend.Text = "Wyślij";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnReceive
            // 
            this.btnReceive.Enabled = false;
            this.btnReceive.Location = new System.Drawing.Point(183, 9);
            this.btnReceive.Name = "btnReceive";
            this.btnReceive.Size = new System.Drawing.Size(75, 23);
            this.btnReceive.TabIndex = 6;
            this.btnReceive.Text = "Pobierz";
            this.btnReceive.UseVisualStyleBackColor = true;
            this.btnReceive.Click += new System.EventHandler(this.btnReceive_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(3, 144);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(74, 17);
            this.checkBox1.TabIndex = 8;
            this.checkBox1.Text = "Wszystkie";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(369, 9);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 23);
            this.btnRead.TabIndex = 10;
            this.btnRead.Text = "Wczytaj";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(450, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.button2_Click);
            // 
            // filtrate1
            // 
            this.filtrate1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filtrate1.FilteredObjs = null;
            this.filtrate1.Location = new System.Drawing.Point(0, 38);
            this.filtrate1.MinimumSize = new System.Drawing.Size(350, 100);
            this.filtrate1.Name = "filtrate1";
            this.filtrate1.Size = new System.Drawing.Size(811, 100);
            this.filtrate1.TabIndex = 9;
            // 
            // prepereObjectTablePresentation1
            // 
            this.prepereObjectTablePresentation1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prepereObjectTablePresentation1.Location = new System.Drawing.Point(0, 144);
            this.prepereObjectTablePresentation1.Name = "prepereObjectTablePresentation1";
            this.prepereObjectTablePresentation1.Size = new System.Drawing.Size(814, 446);
            this.prepereObjectTablePresentation1.TabIndex = 7;
            // 
            // ObjRecSndUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.filtrate1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.prepereObjectTablePresentation1);
            this.Controls.Add(this.btnReceive);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nrudTimeout);
            this.Controls.Add(this.nrudResponse);
            this.Name = "ObjRecSndUC";
            this.Size = new System.Drawing.Size(814, 593);
            ((System.ComponentModel.ISupportInitialize)(this.nrudResponse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrudTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.NumericUpDown nrudResponse;
        private System.Windows.Forms.NumericUpDown nrudTimeout;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnReceive;
        private SmartGas.WinForms.UI.ObjectTablePresentation prepereObjectTablePresentation1;
        private System.Windows.Forms.CheckBox checkBox1;
        private SmartGas.WinForms.UI.Filtrate filtrate1;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnSave;
    }
}
