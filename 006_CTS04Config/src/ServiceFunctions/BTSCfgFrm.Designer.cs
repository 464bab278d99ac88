namespace CTS04Config.ServiceFunctions
{
    partial class BTSCfgFrm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BTSCfgFrm));
            this.btnScan = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.checkBoxList1 = new EWSoftware.ListControls.CheckBoxList();
            this.btnInit = new System.Windows.Forms.Button();
            this.lblGSM = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxList1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnScan
            // 
            this.btnScan.Enabled = false;
            this.btnScan.ImageIndex = 2;
            this.btnScan.ImageList = this.imageList1;
            this.btnScan.Location = new System.Drawing.Point(141, 2);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(87, 32);
            this.btnScan.TabIndex = 1;
            this.btnScan.Text = "Skanuj";
            this.btnScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1371660508_camera_test.png");
            this.imageList1.Images.SetKeyName(1, "1371660517_button_cancel.png");
            this.imageList1.Images.SetKeyName(2, "1380819596_gnome-session-reboot.png");
            this.imageList1.Images.SetKeyName(3, "restore.png");
            this.imageList1.Images.SetKeyName(4, "1389195525_close_delete.png");
            this.imageList1.Images.SetKeyName(5, "1392913628_Phone.png");
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.ImageIndex = 0;
            this.button1.ImageList = this.imageList1;
            this.button1.Location = new System.Drawing.Point(12, 269);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(109, 39);
            this.button1.TabIndex = 2;
            this.button1.Text = "Zapisz";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.ImageIndex = 3;
            this.button2.ImageList = this.imageList1;
            this.button2.Location = new System.Drawing.Point(266, 269);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(138, 39);
            this.button2.TabIndex = 3;
            this.button2.Text = "Przywróć domyślne";
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.ImageIndex = 4;
            this.button3.ImageList = this.imageList1;
            this.button3.Location = new System.Drawing.Point(538, 269);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(109, 39);
            this.button3.TabIndex = 4;
            this.button3.Text = "Zamknij";
            this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // checkBoxList1
            // 
            this.checkBoxList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxList1.BindingMembersBindingContext = null;
            this.checkBoxList1.Location = new System.Drawing.Point(2, 38);
            this.checkBoxList1.Name = "checkBoxList1";
            this.checkBoxList1.Size = new System.Drawing.Size(656, 225);
            this.checkBoxList1.TabIndex = 6;
            this.checkBoxList1.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            // 
            // btnInit
            // 
            this.btnInit.Enabled = false;
            this.btnInit.ImageIndex = 5;
            this.btnInit.ImageList = this.imageList1;
            this.btnInit.Location = new System.Drawing.Point(12, 2);
            this.btnInit.Name = "btnInit";
            this.btnInit.Size = new System.Drawing.Size(109, 32);
            this.btnInit.TabIndex = 7;
            this.btnInit.Text = "Inicjalizuj";
            this.btnInit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnInit.UseVisualStyleBackColor = true;
            this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
            // 
            // lblGSM
            // 
            this.lblGSM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblGSM.Location = new System.Drawing.Point(234, 8);
            this.lblGSM.Name = "lblGSM";
            this.lblGSM.Size = new System.Drawing.Size(413, 25);
            this.lblGSM.TabIndex = 8;
            // 
            // BTSCfgFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 312);
            this.Controls.Add(this.lblGSM);
            this.Controls.Add(this.btnInit);
            this.Controls.Add(this.checkBoxList1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnScan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BTSCfgFrm";
            this.ShowIcon = false;
            this.Text = "BTS config";
            this.Load += new System.EventHandler(this.BTSCfgFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxList1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private EWSoftware.ListControls.CheckBoxList checkBoxList1;
        private System.Windows.Forms.Button btnInit;
        private System.Windows.Forms.Label lblGSM;
    }
}
