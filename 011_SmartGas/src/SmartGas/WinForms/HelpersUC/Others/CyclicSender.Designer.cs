namespace SmartGas.WinForms.HelpersUC.Others {
    partial class CyclicSender {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btnStopCycklic = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.nmCyclic = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCyclic = new System.Windows.Forms.TextBox();
            this.btnStartCyclic = new System.Windows.Forms.Button();
            this.chckWait4Ans = new System.Windows.Forms.CheckBox();
            this.lblCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nmCyclic)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStopCycklic
            // 
            this.btnStopCycklic.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStopCycklic.Location = new System.Drawing.Point(290, 92);
            this.btnStopCycklic.Name = "btnStopCycklic";
            this.btnStopCycklic.Size = new System.Drawing.Size(122, 42);
            this.btnStopCycklic.TabIndex = 100;
            this.btnStopCycklic.Text = "Zatrzymaj";
            this.btnStopCycklic.UseVisualStyleBackColor = true;
            this.btnStopCycklic.Visible = false;
            this.btnStopCycklic.Click += new System.EventHandler(this.btnStopCycklic_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(287, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 13);
            this.label5.TabIndex = 99;
            this.label5.Text = "Wysyłaj co ile milisekund";
            // 
            // nmCyclic
            // 
            this.nmCyclic.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nmCyclic.Location = new System.Drawing.Point(286, 55);
            this.nmCyclic.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nmCyclic.Name = "nmCyclic";
            this.nmCyclic.Size = new System.Drawing.Size(126, 31);
            this.nmCyclic.TabIndex = 98;
            this.nmCyclic.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nmCyclic.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 13);
            this.label4.TabIndex = 95;
            this.label4.Text = "Zlecenia do wysłania";
            // 
            // txtCyclic
            // 
            this.txtCyclic.Location = new System.Drawing.Point(7, 17);
            this.txtCyclic.Multiline = true;
            this.txtCyclic.Name = "txtCyclic";
            this.txtCyclic.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCyclic.Size = new System.Drawing.Size(277, 117);
            this.txtCyclic.TabIndex = 94;
            this.txtCyclic.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCyclic_KeyDown);
            // 
            // btnStartCyclic
            // 
            this.btnStartCyclic.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStartCyclic.Location = new System.Drawing.Point(290, 92);
            this.btnStartCyclic.Name = "btnStartCyclic";
            this.btnStartCyclic.Size = new System.Drawing.Size(122, 42);
            this.btnStartCyclic.TabIndex = 93;
            this.btnStartCyclic.Text = "Rozpocznij";
            this.btnStartCyclic.UseVisualStyleBackColor = true;
            this.btnStartCyclic.Click += new System.EventHandler(this.btnStartCyclic_Click);
            // 
            // chckWait4Ans
            // 
            this.chckWait4Ans.AutoSize = true;
            this.chckWait4Ans.Checked = true;
            this.chckWait4Ans.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckWait4Ans.Location = new System.Drawing.Point(290, 8);
            this.chckWait4Ans.Name = "chckWait4Ans";
            this.chckWait4Ans.Size = new System.Drawing.Size(127, 17);
            this.chckWait4Ans.TabIndex = 101;
            this.chckWait4Ans.Text = "Czekaj na odpowiedź";
            this.chckWait4Ans.UseVisualStyleBackColor = true;
            this.chckWait4Ans.CheckedChanged += new System.EventHandler(this.chckWait4Ans_CheckedChanged);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(134, 1);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(13, 13);
            this.lblCount.TabIndex = 102;
            this.lblCount.Text = "0";
            // 
            // CyclicSender
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.chckWait4Ans);
            this.Controls.Add(this.btnStartCyclic);
            this.Controls.Add(this.btnStopCycklic);
            this.Controls.Add(this.txtCyclic);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nmCyclic);
            this.Controls.Add(this.label5);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CyclicSender";
            this.Size = new System.Drawing.Size(422, 143);
            ((System.ComponentModel.ISupportInitialize)(this.nmCyclic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnStopCycklic;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nmCyclic;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCyclic;
        private System.Windows.Forms.Button btnStartCyclic;
        private System.Windows.Forms.CheckBox chckWait4Ans;
        private System.Windows.Forms.Label lblCount;
    }
}
