using CTS04Config.Properties;

namespace CTS04Config
{
    partial class StringConfigItemV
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
            this.txtStringValue = new System.Windows.Forms.TextBox();
            this.chckMask = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // txtStringValue
            this.txtStringValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtStringValue.Location = new System.Drawing.Point(2, 2);
            this.txtStringValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtStringValue.MinimumSize = new System.Drawing.Size(100, 20);
            this.txtStringValue.Name = "txtStringValue";
            this.txtStringValue.Size = new System.Drawing.Size(165,
                                                               20);
            this.txtStringValue.TabIndex = 0;
            // chckMask
            this.chckMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chckMask.AutoSize = true;
            this.chckMask.Location = new System.Drawing.Point(169, 3);
            this.chckMask.Margin = new System.Windows.Forms.Padding(0);
            this.chckMask.Name = "chckMask";
            this.chckMask.Size = new System.Drawing.Size(50, 17);
            this.chckMask.TabIndex = 1;
            this.chckMask.Text = Resources.Ukryj;
            this.chckMask.UseVisualStyleBackColor = true;
            this.chckMask.CheckedChanged += new System.EventHandler(this.chckMask_CheckedChanged);
            // StringConfigItemV
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chckMask);
            this.Controls.Add(this.txtStringValue);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StringConfigItemV";
            this.Size = new System.Drawing.Size(217, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtStringValue;
        private System.Windows.Forms.CheckBox chckMask;
    }
}
