namespace EvmeLix.UI
{
    partial class ModemSettingsUC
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
            this.serialUC = new EvmeLix.UI.SerialPortSettingsUC();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lblPIN = new System.Windows.Forms.Label();
            this.txtPIN = new EvmeLix.UI.CueTextBox();
            this.lblInit = new System.Windows.Forms.Label();
            this.txtInit = new System.Windows.Forms.TextBox();
            this.chkManual = new System.Windows.Forms.CheckBox();
            this.chkCTS04 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // serialUC
            // 
            this.serialUC.Location = new System.Drawing.Point(0, 0);
            this.serialUC.Name = "serialUC";
            this.serialUC.Size = new System.Drawing.Size(420, 128);
            this.serialUC.TabIndex = 0;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(3, 135);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(90, 13);
            this.lblPhone.TabIndex = 1;
            this.lblPhone.Text = "Numer telefonu:";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(100, 132);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(130, 20);
            this.txtPhone.TabIndex = 2;
            // 
            // lblPIN
            // 
            this.lblPIN.AutoSize = true;
            this.lblPIN.Location = new System.Drawing.Point(245, 135);
            this.lblPIN.Name = "lblPIN";
            this.lblPIN.Size = new System.Drawing.Size(28, 13);
            this.lblPIN.TabIndex = 3;
            this.lblPIN.Text = "PIN:";
            // 
            // txtPIN
            // 
            this.txtPIN.Location = new System.Drawing.Point(280, 132);
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.Size = new System.Drawing.Size(60, 20);
            this.txtPIN.TabIndex = 4;
            this.txtPIN.Cue = "PIN";
            this.txtPIN.HasPassword = true;
            // 
            // lblInit
            // 
            this.lblInit.AutoSize = true;
            this.lblInit.Location = new System.Drawing.Point(3, 161);
            this.lblInit.Name = "lblInit";
            this.lblInit.Size = new System.Drawing.Size(90, 13);
            this.lblInit.TabIndex = 5;
            this.lblInit.Text = "Inicjalizacja:";
            // 
            // txtInit
            // 
            this.txtInit.Location = new System.Drawing.Point(100, 158);
            this.txtInit.Name = "txtInit";
            this.txtInit.Size = new System.Drawing.Size(130, 20);
            this.txtInit.TabIndex = 6;
            // 
            // chkManual
            // 
            this.chkManual.AutoSize = true;
            this.chkManual.Location = new System.Drawing.Point(245, 160);
            this.chkManual.Name = "chkManual";
            this.chkManual.Size = new System.Drawing.Size(85, 17);
            this.chkManual.TabIndex = 7;
            this.chkManual.Text = "Tryb ręczny";
            this.chkManual.UseVisualStyleBackColor = true;
            // 
            // chkCTS04
            // 
            this.chkCTS04.AutoSize = true;
            this.chkCTS04.Location = new System.Drawing.Point(340, 160);
            this.chkCTS04.Name = "chkCTS04";
            this.chkCTS04.Size = new System.Drawing.Size(60, 17);
            this.chkCTS04.TabIndex = 8;
            this.chkCTS04.Text = "CTS04";
            this.chkCTS04.UseVisualStyleBackColor = true;
            // 
            // ModemSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.serialUC);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblPIN);
            this.Controls.Add(this.txtPIN);
            this.Controls.Add(this.lblInit);
            this.Controls.Add(this.txtInit);
            this.Controls.Add(this.chkManual);
            this.Controls.Add(this.chkCTS04);
            this.Name = "ModemSettingsUC";
            this.Size = new System.Drawing.Size(420, 185);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private EvmeLix.UI.SerialPortSettingsUC serialUC;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label lblPIN;
        private EvmeLix.UI.CueTextBox txtPIN;
        private System.Windows.Forms.Label lblInit;
        private System.Windows.Forms.TextBox txtInit;
        private System.Windows.Forms.CheckBox chkManual;
        private System.Windows.Forms.CheckBox chkCTS04;
    }
}
