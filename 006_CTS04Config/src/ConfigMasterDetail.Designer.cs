namespace CTS04Config {
    
    
    public partial class ConfigMasterDetail : global::System.Windows.Forms.UserControl, IMasterDetailV {
        
        private global::System.ComponentModel.IContainer components;
        
        private global::System.Windows.Forms.TreeView treeMaster;
        
        private global::System.Windows.Forms.ImageList imageList1;
        
        private global::CTS04Config.Configuration.ConfigControls.SplitContainerEx splitContainerEx1;
        
        private global::CTS04Config.Configuration.ConfigControls.SplitContainerEx splitContainerEx2;
        
        private global::System.Windows.Forms.Label lblTitle;
        
        private global::System.Windows.Forms.PictureBox pictureBox1;
        
        private global::System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        
        private global::System.Windows.Forms.ToolStripMenuItem zaznaczWszystkieToolStripMenuItem;
        
        private global::System.Windows.Forms.ToolStripMenuItem odznaczWszystkieToolStripMenuItem;
        
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new global::System.ComponentModel.Container();
            this.imageList1 = new global::System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.zaznaczWszystkieToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.odznaczWszystkieToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerEx1 = new global::CTS04Config.Configuration.ConfigControls.SplitContainerEx();
            this.treeMaster = new global::System.Windows.Forms.TreeView();
            this.splitContainerEx2 = new global::CTS04Config.Configuration.ConfigControls.SplitContainerEx();
            this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
            this.lblTitle = new global::System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainerEx1.Panel1.SuspendLayout();
            this.splitContainerEx1.Panel2.SuspendLayout();
            this.splitContainerEx1.SuspendLayout();
            this.splitContainerEx2.Panel1.SuspendLayout();
            this.splitContainerEx2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new global::System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                    this.zaznaczWszystkieToolStripMenuItem,
                    this.odznaczWszystkieToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new global::System.Drawing.Size(172, 48);
            // 
            // zaznaczWszystkieToolStripMenuItem
            // 
            this.zaznaczWszystkieToolStripMenuItem.Image = global::CTS04Config.Properties.Resources._1371660508_camera_test;
            this.zaznaczWszystkieToolStripMenuItem.Name = "zaznaczWszystkieToolStripMenuItem";
            this.zaznaczWszystkieToolStripMenuItem.Size = new global::System.Drawing.Size(171, 22);
            this.zaznaczWszystkieToolStripMenuItem.Text = "Zaznacz wszystkie";
            this.zaznaczWszystkieToolStripMenuItem.Click += new global::System.EventHandler(this.zaznaczWszystkieToolStripMenuItem_Click);
            // 
            // odznaczWszystkieToolStripMenuItem
            // 
            this.odznaczWszystkieToolStripMenuItem.Image = global::CTS04Config.Properties.Resources._1371660517_button_cancel;
            this.odznaczWszystkieToolStripMenuItem.Name = "odznaczWszystkieToolStripMenuItem";
            this.odznaczWszystkieToolStripMenuItem.Size = new global::System.Drawing.Size(171, 22);
            this.odznaczWszystkieToolStripMenuItem.Text = "Odznacz wszystkie";
            this.odznaczWszystkieToolStripMenuItem.Click += new global::System.EventHandler(this.odznaczWszystkieToolStripMenuItem_Click);
            // 
            // splitContainerEx1
            // 
            this.splitContainerEx1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.splitContainerEx1.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerEx1.IsSplitterFixed = true;
            this.splitContainerEx1.Location = new global::System.Drawing.Point(0, 0);
            this.splitContainerEx1.Name = "splitContainerEx1";
            // 
            // splitContainerEx1.Panel1
            // 
            this.splitContainerEx1.Panel1.Controls.Add(this.treeMaster);
            // 
            // splitContainerEx1.Panel2
            // 
            this.splitContainerEx1.Panel2.Controls.Add(this.splitContainerEx2);
            this.splitContainerEx1.Size = new global::System.Drawing.Size(520, 300);
            this.splitContainerEx1.SplitterDistance = 171;
            this.splitContainerEx1.TabIndex = 2;
            // 
            // treeMaster
            // 
            this.treeMaster.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.treeMaster.HideSelection = false;
            this.treeMaster.ImageIndex = 0;
            this.treeMaster.ImageList = this.imageList1;
            this.treeMaster.Indent = 19;
            this.treeMaster.Location = new global::System.Drawing.Point(0, 0);
            this.treeMaster.Name = "treeMaster";
            this.treeMaster.SelectedImageIndex = 0;
            this.treeMaster.ShowLines = false;
            this.treeMaster.ShowRootLines = false;
            this.treeMaster.Size = new global::System.Drawing.Size(171, 300);
            this.treeMaster.TabIndex = 0;
            // 
            // splitContainerEx2
            // 
            this.splitContainerEx2.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.splitContainerEx2.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerEx2.IsSplitterFixed = true;
            this.splitContainerEx2.Location = new global::System.Drawing.Point(0, 0);
            this.splitContainerEx2.Name = "splitContainerEx2";
            this.splitContainerEx2.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerEx2.Panel1
            // 
            this.splitContainerEx2.Panel1.BackColor = global::System.Drawing.Color.LightYellow;
            this.splitContainerEx2.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainerEx2.Panel1.Controls.Add(this.lblTitle);
            this.splitContainerEx2.Size = new global::System.Drawing.Size(345, 300);
            this.splitContainerEx2.SplitterDistance = 25;
            this.splitContainerEx2.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new global::System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new global::System.Drawing.Size(26, 26);
            this.pictureBox1.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.lblTitle.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 238);
            this.lblTitle.Location = new global::System.Drawing.Point(25, 1);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new global::System.Drawing.Size(320, 25);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConfigMasterDetail
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerEx1);
            this.DoubleBuffered = true;
            this.Name = "ConfigMasterDetail";
            this.Size = new global::System.Drawing.Size(520, 300);
            this.Load += new global::System.EventHandler(this.ConfigMasterDetail_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainerEx1.Panel1.ResumeLayout(false);
            this.splitContainerEx1.Panel2.ResumeLayout(false);
            this.splitContainerEx1.ResumeLayout(false);
            this.splitContainerEx2.Panel1.ResumeLayout(false);
            this.splitContainerEx2.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
