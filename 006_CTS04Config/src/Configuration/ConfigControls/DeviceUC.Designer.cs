namespace CTS04Config.Configuration.ConfigControls
{
    public class DeviceUC : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public DeviceUC()
        {
            InitializeComponent();
        }

        public IMasterDetailV MasterDetail
        {
            get { return configMasterDetail2; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.configMasterDetail2 = new CTS04Config.ConfigMasterDetail();
            this.SuspendLayout();
            // 
            // configMasterDetail2
            // 
            this.configMasterDetail2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configMasterDetail2.Location = new System.Drawing.Point(0, 0);
            this.configMasterDetail2.Name = "configMasterDetail2";
            this.configMasterDetail2.Size = new System.Drawing.Size(676, 292);
            this.configMasterDetail2.TabIndex = 0;
            // 
            // DeviceUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.configMasterDetail2);
            this.Name = "DeviceUC";
            this.Size = new System.Drawing.Size(676, 292);
            this.ResumeLayout(false);

        }

        private ConfigMasterDetail configMasterDetail2;
    }
}
