using EvmeLix.UI;

namespace CTS04Config
{
    partial class DevEventsAlarmsConfigItemV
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
            this.cmbAlMode = new BindableComboBox();
            this.cmbDest = new BindableComboBox();
            this.SuspendLayout();
            // 
            // cmbAlMode
            // 
            this.cmbAlMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlMode.FormattingEnabled = true;
            this.cmbAlMode.Location = new System.Drawing.Point(6, 4);
            this.cmbAlMode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.cmbAlMode.Name = "cmbAlMode";
            this.cmbAlMode.Size = new System.Drawing.Size(100, 21);
            this.cmbAlMode.TabIndex = 2;
            // 
            // cmbDest
            // 
            this.cmbDest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDest.FormattingEnabled = true;
            this.cmbDest.Location = new System.Drawing.Point(115, 4);
            this.cmbDest.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.cmbDest.Name = "cmbDest";
            this.cmbDest.Size = new System.Drawing.Size(131, 21);
            this.cmbDest.TabIndex = 1;
            // 
            // DevEventsAlarmsConfigItemV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.cmbAlMode);
            this.Controls.Add(this.cmbDest);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DevEventsAlarmsConfigItemV";
            this.Size = new System.Drawing.Size(246, 28);
            this.ResumeLayout(false);

        }

        #endregion

        private BindableComboBox cmbDest;
        private BindableComboBox cmbAlMode;
    }
}
