namespace SmartGas.WinForms.CommonControls
{
    partial class PacketHdrInfoUC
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
            this.flowLayoutPanelNoFlick1 = new EvmeLix.UI.FlowLayoutPanelNoFlick();
            this.label1 = new System.Windows.Forms.Label();
            this.lblEnc = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblACLVL = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSerial = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblRAD = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblDIR = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblSESO = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanelNoFlick1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelNoFlick1
            // 
            this.flowLayoutPanelNoFlick1.AutoScroll = true;
            this.flowLayoutPanelNoFlick1.Controls.Add(this.label13);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.lblID);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.label11);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.lblSESO);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.label9);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.lblDIR);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.label5);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.lblSerial);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.label1);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.lblEnc);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.label3);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.lblACLVL);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.label7);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.lblRAD);
            this.flowLayoutPanelNoFlick1.Controls.Add(this.label2);
            this.flowLayoutPanelNoFlick1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelNoFlick1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelNoFlick1.Name = "flowLayoutPanelNoFlick1";
            this.flowLayoutPanelNoFlick1.Size = new System.Drawing.Size(910, 16);
            this.flowLayoutPanelNoFlick1.TabIndex = 0;
            this.flowLayoutPanelNoFlick1.WrapContents = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(483, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Szyfrowanie:";
            // 
            // lblEnc
            // 
            this.lblEnc.AutoSize = true;
            this.lblEnc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEnc.Location = new System.Drawing.Point(556, 0);
            this.lblEnc.Name = "lblEnc";
            this.lblEnc.Size = new System.Drawing.Size(55, 13);
            this.lblEnc.TabIndex = 1;
            this.lblEnc.Text = "wyączone";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(617, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Kontrola dostępu:";
            // 
            // lblACLVL
            // 
            this.lblACLVL.AutoSize = true;
            this.lblACLVL.BackColor = System.Drawing.Color.Lime;
            this.lblACLVL.Location = new System.Drawing.Point(713, 0);
            this.lblACLVL.Name = "lblACLVL";
            this.lblACLVL.Size = new System.Drawing.Size(47, 13);
            this.lblACLVL.TabIndex = 3;
            this.lblACLVL.Text = "aktywna";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(374, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Nr fabryczny:";
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblSerial.Location = new System.Drawing.Point(449, 0);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(28, 13);
            this.lblSerial.TabIndex = 5;
            this.lblSerial.Text = "brak";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(766, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Adres zwrotny:";
            // 
            // lblRAD
            // 
            this.lblRAD.AutoSize = true;
            this.lblRAD.BackColor = System.Drawing.Color.Lime;
            this.lblRAD.Location = new System.Drawing.Point(848, 0);
            this.lblRAD.Name = "lblRAD";
            this.lblRAD.Size = new System.Drawing.Size(53, 13);
            this.lblRAD.TabIndex = 7;
            this.lblRAD.Text = "włączony";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(243, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(52, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Kierunek:";
            // 
            // lblDIR
            // 
            this.lblDIR.AutoSize = true;
            this.lblDIR.BackColor = System.Drawing.Color.Aqua;
            this.lblDIR.ForeColor = System.Drawing.Color.Black;
            this.lblDIR.Location = new System.Drawing.Point(301, 0);
            this.lblDIR.Name = "lblDIR";
            this.lblDIR.Size = new System.Drawing.Size(67, 13);
            this.lblDIR.TabIndex = 9;
            this.lblDIR.Text = "z rejestratora";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(76, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "Inicjator sesji:";
            // 
            // lblSESO
            // 
            this.lblSESO.AutoSize = true;
            this.lblSESO.BackColor = System.Drawing.Color.Aqua;
            this.lblSESO.ForeColor = System.Drawing.Color.Black;
            this.lblSESO.Location = new System.Drawing.Point(152, 0);
            this.lblSESO.Name = "lblSESO";
            this.lblSESO.Size = new System.Drawing.Size(85, 13);
            this.lblSESO.TabIndex = 11;
            this.lblSESO.Text = "system centralny";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(42, 13);
            this.label13.TabIndex = 12;
            this.label13.Text = "Id sesji:";
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblID.ForeColor = System.Drawing.Color.Black;
            this.lblID.Location = new System.Drawing.Point(51, 0);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(19, 13);
            this.lblID.TabIndex = 13;
            this.lblID.Text = "12";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(907, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 14;
            // 
            // PacketHdrInfoUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanelNoFlick1);
            this.Name = "PacketHdrInfoUC";
            this.Size = new System.Drawing.Size(910, 16);
            this.flowLayoutPanelNoFlick1.ResumeLayout(false);
            this.flowLayoutPanelNoFlick1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EvmeLix.UI.FlowLayoutPanelNoFlick flowLayoutPanelNoFlick1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblSESO;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblDIR;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblEnc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblACLVL;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblRAD;
        private System.Windows.Forms.Label label2;
    }
}
