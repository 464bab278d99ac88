using EvmeLix.UI;
using SmartGas.WinForms.Properties;

namespace SmartGas.WinForms.MainModules.Configuration.Counters
{
    partial class General2UC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SmartGasBase sg;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.TextBox txtHardware;
        private System.Windows.Forms.TextBox txtFirmware;
        private System.Windows.Forms.TextBox txtDeviceType;
        private System.Windows.Forms.TextBox txtCSQ;
        private SmartElementLabel lblFactory;
        private SmartElementLabel lblDevType;
        private SmartElementLabel lblFirmware;
        private SmartElementLabel lblHardware;
        private SmartElementLabel lblBatt;
        private SmartElementLabel lblCSQ;
        private SmartElementLabelComposite lblLocalTime;
        private System.Windows.Forms.Label lblDeviceTime;
        private System.Windows.Forms.Button btnDisconnect;
        private SmartElementLabelComposite lblV;
        private System.Windows.Forms.RichTextBox txtV;
        private SmartElementLabelComposite lblE;
        private System.Windows.Forms.RichTextBox txtE;
        private System.Windows.Forms.PictureBox pbMagnetic;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem resetujToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private ProgressLabel txtBatt;
        private SmartElementLabel lblGasMeter;
        private System.Windows.Forms.TextBox txtGasMeter;
        private System.Windows.Forms.Binding bndGasMeter;
        private System.Windows.Forms.ToolTip toolTip2;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.txtHardware = new System.Windows.Forms.TextBox();
            this.txtFirmware = new System.Windows.Forms.TextBox();
            this.txtDeviceType = new System.Windows.Forms.TextBox();
            this.txtCSQ = new System.Windows.Forms.TextBox();
            this.lblDeviceTime = new System.Windows.Forms.Label();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.txtV = new System.Windows.Forms.RichTextBox();
            this.txtE = new System.Windows.Forms.RichTextBox();
            this.pbMagnetic = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtBatt = new EvmeLix.UI.ProgressLabel();
            this.txtGasMeter = new System.Windows.Forms.TextBox();
            this.lblGasMeter = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblE = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabelComposite();
            this.lblV = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabelComposite();
            this.lblLocalTime = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabelComposite();
            this.lblCSQ = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblBatt = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblHardware = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblFirmware = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblDevType = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.lblFactory = new SmartGas.WinForms.MainModules.Configuration.SmartElementLabel();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbMagnetic)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(6, 17);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.ReadOnly = true;
            this.txtSerial.Size = new System.Drawing.Size(84, 20);
            this.txtSerial.TabIndex = 3;
            // 
            // txtHardware
            // 
            this.txtHardware.Location = new System.Drawing.Point(266, 17);
            this.txtHardware.Name = "txtHardware";
            this.txtHardware.ReadOnly = true;
            this.txtHardware.Size = new System.Drawing.Size(85, 20);
            this.txtHardware.TabIndex = 5;
            // 
            // txtFirmware
            // 
            this.txtFirmware.Location = new System.Drawing.Point(177, 17);
            this.txtFirmware.Name = "txtFirmware";
            this.txtFirmware.ReadOnly = true;
            this.txtFirmware.Size = new System.Drawing.Size(85, 20);
            this.txtFirmware.TabIndex = 8;
            // 
            // txtDeviceType
            // 
            this.txtDeviceType.Location = new System.Drawing.Point(96, 17);
            this.txtDeviceType.Name = "txtDeviceType";
            this.txtDeviceType.ReadOnly = true;
            this.txtDeviceType.Size = new System.Drawing.Size(76, 20);
            this.txtDeviceType.TabIndex = 11;
            // 
            // txtCSQ
            // 
            this.txtCSQ.Location = new System.Drawing.Point(356, 17);
            this.txtCSQ.Name = "txtCSQ";
            this.txtCSQ.ReadOnly = true;
            this.txtCSQ.Size = new System.Drawing.Size(54, 20);
            this.txtCSQ.TabIndex = 16;
            // 
            // lblDeviceTime
            // 
            this.lblDeviceTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDeviceTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDeviceTime.Location = new System.Drawing.Point(854, 18);
            this.lblDeviceTime.Name = "lblDeviceTime";
            this.lblDeviceTime.Size = new System.Drawing.Size(168, 20);
            this.lblDeviceTime.TabIndex = 27;
            this.lblDeviceTime.Text = "2018-10-10  20:13:59";
            this.lblDeviceTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Image = global::SmartGas.WinForms.Properties.Resources._1418233255_button_cancel;
            this.btnDisconnect.Location = new System.Drawing.Point(1028, 0);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(33, 38);
            this.btnDisconnect.TabIndex = 29;
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // txtV
            // 
            this.txtV.BackColor = System.Drawing.Color.Black;
            this.txtV.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtV.ForeColor = System.Drawing.Color.White;
            this.txtV.Location = new System.Drawing.Point(715, 0);
            this.txtV.Multiline = false;
            this.txtV.Name = "txtV";
            this.txtV.ReadOnly = true;
            this.txtV.Size = new System.Drawing.Size(133, 20);
            this.txtV.TabIndex = 30;
            this.txtV.Text = "";
            // 
            // txtE
            // 
            this.txtE.BackColor = System.Drawing.Color.Black;
            this.txtE.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtE.ForeColor = System.Drawing.Color.White;
            this.txtE.Location = new System.Drawing.Point(715, 19);
            this.txtE.Multiline = false;
            this.txtE.Name = "txtE";
            this.txtE.ReadOnly = true;
            this.txtE.Size = new System.Drawing.Size(133, 20);
            this.txtE.TabIndex = 32;
            this.txtE.Text = "";
            // 
            // pbMagnetic
            // 
            this.pbMagnetic.ContextMenuStrip = this.contextMenuStrip1;
            this.pbMagnetic.Image = Resources.magnetic;
            this.pbMagnetic.Location = new System.Drawing.Point(611, 2);
            this.pbMagnetic.Name = "pbMagnetic";
            this.pbMagnetic.Size = new System.Drawing.Size(33, 33);
            this.pbMagnetic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMagnetic.TabIndex = 34;
            this.pbMagnetic.TabStop = false;
            this.pbMagnetic.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetujToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 26);
            // 
            // resetujToolStripMenuItem
            // 
            this.resetujToolStripMenuItem.Image = global::SmartGas.WinForms.Properties.Resources._1371660517_button_cancel;
            this.resetujToolStripMenuItem.Name = "resetujToolStripMenuItem";
            this.resetujToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.resetujToolStripMenuItem.Text = "Resetuj";
            this.resetujToolStripMenuItem.Click += new System.EventHandler(this.resetujToolStripMenuItem_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.toolTip1.ToolTipTitle = "Ingerencja polem magnetycznym";
            // 
            // txtBatt
            // 
            this.txtBatt.HideBar = false;
            this.txtBatt.Location = new System.Drawing.Point(417, 17);
            this.txtBatt.Name = "txtBatt";
            this.txtBatt.Size = new System.Drawing.Size(60, 20);
            this.txtBatt.TabIndex = 35;
            this.txtBatt.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // txtGasMeter
            // 
            this.txtGasMeter.Location = new System.Drawing.Point(483, 17);
            this.txtGasMeter.Name = "txtGasMeter";
            this.txtGasMeter.ReadOnly = true;
            this.txtGasMeter.Size = new System.Drawing.Size(121, 20);
            this.txtGasMeter.TabIndex = 36;
            // 
            // lblGasMeter
            // 
            this.lblGasMeter.ForceChangedVisible = false;
            this.lblGasMeter.Location = new System.Drawing.Point(483, 0);
            this.lblGasMeter.Name = "lblGasMeter";
            this.lblGasMeter.Size = new System.Drawing.Size(121, 16);
            this.lblGasMeter.TabIndex = 37;
            // 
            // lblE
            // 
            this.lblE.ForceChangedVisible = false;
            this.lblE.Location = new System.Drawing.Point(649, 19);
            this.lblE.Name = "lblE";
            this.lblE.Size = new System.Drawing.Size(60, 16);
            this.lblE.TabIndex = 33;
            // 
            // lblV
            // 
            this.lblV.ForceChangedVisible = false;
            this.lblV.Location = new System.Drawing.Point(649, 0);
            this.lblV.Name = "lblV";
            this.lblV.Size = new System.Drawing.Size(60, 16);
            this.lblV.TabIndex = 31;
            // 
            // lblLocalTime
            // 
            this.lblLocalTime.ForceChangedVisible = false;
            this.lblLocalTime.Location = new System.Drawing.Point(853, 1);
            this.lblLocalTime.Name = "lblLocalTime";
            this.lblLocalTime.Size = new System.Drawing.Size(160, 16);
            this.lblLocalTime.TabIndex = 28;
            // 
            // lblCSQ
            // 
            this.lblCSQ.ForceChangedVisible = false;
            this.lblCSQ.Location = new System.Drawing.Point(357, 0);
            this.lblCSQ.Name = "lblCSQ";
            this.lblCSQ.Size = new System.Drawing.Size(54, 16);
            this.lblCSQ.TabIndex = 26;
            // 
            // lblBatt
            // 
            this.lblBatt.ForceChangedVisible = false;
            this.lblBatt.Location = new System.Drawing.Point(415, 0);
            this.lblBatt.Name = "lblBatt";
            this.lblBatt.Size = new System.Drawing.Size(62, 16);
            this.lblBatt.TabIndex = 25;
            // 
            // lblHardware
            // 
            this.lblHardware.ForceChangedVisible = false;
            this.lblHardware.Location = new System.Drawing.Point(264, 0);
            this.lblHardware.Name = "lblHardware";
            this.lblHardware.Size = new System.Drawing.Size(83, 16);
            this.lblHardware.TabIndex = 23;
            // 
            // lblFirmware
            // 
            this.lblFirmware.ForceChangedVisible = false;
            this.lblFirmware.Location = new System.Drawing.Point(178, 0);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new System.Drawing.Size(80, 16);
            this.lblFirmware.TabIndex = 22;
            // 
            // lblDevType
            // 
            this.lblDevType.ForceChangedVisible = false;
            this.lblDevType.Location = new System.Drawing.Point(96, 0);
            this.lblDevType.Name = "lblDevType";
            this.lblDevType.Size = new System.Drawing.Size(76, 16);
            this.lblDevType.TabIndex = 21;
            // 
            // lblFactory
            // 
            this.lblFactory.ForceChangedVisible = false;
            this.lblFactory.Location = new System.Drawing.Point(6, 0);
            this.lblFactory.Name = "lblFactory";
            this.lblFactory.Size = new System.Drawing.Size(84, 16);
            this.lblFactory.TabIndex = 20;
            // 
            // toolTip2
            // 
            this.toolTip2.AutoPopDelay = 10000;
            this.toolTip2.InitialDelay = 500;
            this.toolTip2.ReshowDelay = 100;
            this.toolTip2.ShowAlways = true;
            this.toolTip2.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            // 
            // General2UC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblGasMeter);
            this.Controls.Add(this.txtGasMeter);
            this.Controls.Add(this.txtBatt);
            this.Controls.Add(this.pbMagnetic);
            this.Controls.Add(this.lblE);
            this.Controls.Add(this.txtE);
            this.Controls.Add(this.lblV);
            this.Controls.Add(this.txtV);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.lblLocalTime);
            this.Controls.Add(this.lblDeviceTime);
            this.Controls.Add(this.lblCSQ);
            this.Controls.Add(this.lblBatt);
            this.Controls.Add(this.lblHardware);
            this.Controls.Add(this.lblFirmware);
            this.Controls.Add(this.lblDevType);
            this.Controls.Add(this.lblFactory);
            this.Controls.Add(this.txtCSQ);
            this.Controls.Add(this.txtDeviceType);
            this.Controls.Add(this.txtFirmware);
            this.Controls.Add(this.txtHardware);
            this.Controls.Add(this.txtSerial);
            this.DoubleBuffered = true;
            this.Name = "General2UC";
            this.Size = new System.Drawing.Size(1081, 38);
            ((System.ComponentModel.ISupportInitialize)(this.pbMagnetic)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
