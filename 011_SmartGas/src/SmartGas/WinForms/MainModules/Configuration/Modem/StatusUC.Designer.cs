namespace SmartGas.WinForms.MainModules.Configuration.Modem
{
    partial class StatusUC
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
            this.components = new System.ComponentModel.Container();
            this.txtCommands = new System.Windows.Forms.TextBox();
            this.flagsSelectorUC2 = new SmartGas.WinForms.MainModules.RequestGenerator.FlagsSelectorUC();
            this.flagsSelectorUC1 = new SmartGas.WinForms.MainModules.RequestGenerator.FlagsSelectorUC();
            this.lblStatusUpMask = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblStatusDown = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblStatusCmd = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.btnChooseCmds = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtCommands
            // 
            this.txtCommands.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtCommands.Location = new System.Drawing.Point(3, 28);
            this.txtCommands.Multiline = true;
            this.txtCommands.Name = "txtCommands";
            this.txtCommands.Size = new System.Drawing.Size(264, 29);
            this.txtCommands.TabIndex = 4;
            this.txtCommands.TextChanged += new System.EventHandler(this.txtCommands_TextChanged);
            // 
            // flagsSelectorUC2
            // 
            this.flagsSelectorUC2.Location = new System.Drawing.Point(558, 97);
            this.flagsSelectorUC2.Name = "flagsSelectorUC2";
            this.flagsSelectorUC2.Size = new System.Drawing.Size(543, 370);
            this.flagsSelectorUC2.TabIndex = 1;
            // 
            // flagsSelectorUC1
            // 
            this.flagsSelectorUC1.Location = new System.Drawing.Point(3, 97);
            this.flagsSelectorUC1.Name = "flagsSelectorUC1";
            this.flagsSelectorUC1.Size = new System.Drawing.Size(547, 370);
            this.flagsSelectorUC1.TabIndex = 0;
            // 
            // lblStatusUpMask
            // 
            this.lblStatusUpMask.ForceChangedVisible = false;
            this.lblStatusUpMask.Location = new System.Drawing.Point(3, 78);
            this.lblStatusUpMask.Name = "lblStatusUpMask";
            this.lblStatusUpMask.Size = new System.Drawing.Size(546, 16);
            this.lblStatusUpMask.TabIndex = 6;
            // 
            // lblStatusDown
            // 
            this.lblStatusDown.ForceChangedVisible = false;
            this.lblStatusDown.Location = new System.Drawing.Point(555, 78);
            this.lblStatusDown.Name = "lblStatusDown";
            this.lblStatusDown.Size = new System.Drawing.Size(535, 16);
            this.lblStatusDown.TabIndex = 7;
            // 
            // lblStatusCmd
            // 
            this.lblStatusCmd.ForceChangedVisible = false;
            this.lblStatusCmd.Location = new System.Drawing.Point(3, 6);
            this.lblStatusCmd.Name = "lblStatusCmd";
            this.lblStatusCmd.Size = new System.Drawing.Size(264, 16);
            this.lblStatusCmd.TabIndex = 8;
            // 
            // btnChooseCmds
            // 
            this.btnChooseCmds.Location = new System.Drawing.Point(273, 31);
            this.btnChooseCmds.Name = "btnChooseCmds";
            this.btnChooseCmds.Size = new System.Drawing.Size(102, 23);
            this.btnChooseCmds.TabIndex = 9;
            this.btnChooseCmds.Text = "Wybierz z listy";
            this.btnChooseCmds.UseVisualStyleBackColor = true;
            this.btnChooseCmds.Click += new System.EventHandler(this.btnChooseCmds_Click);
            // 
            // StatusUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.btnChooseCmds);
            this.Controls.Add(this.lblStatusCmd);
            this.Controls.Add(this.lblStatusDown);
            this.Controls.Add(this.lblStatusUpMask);
            this.Controls.Add(this.txtCommands);
            this.Controls.Add(this.flagsSelectorUC2);
            this.Controls.Add(this.flagsSelectorUC1);
            this.Name = "StatusUC";
            this.Size = new System.Drawing.Size(1105, 471);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private RequestGenerator.FlagsSelectorUC flagsSelectorUC1;
        private RequestGenerator.FlagsSelectorUC flagsSelectorUC2;
        private System.Windows.Forms.TextBox txtCommands;
        private Configuration.SmartElementLabel lblStatusUpMask;
        private Configuration.SmartElementLabel lblStatusDown;
        private Configuration.SmartElementLabel lblStatusCmd;
        private System.Windows.Forms.Button btnChooseCmds;

    }
}
