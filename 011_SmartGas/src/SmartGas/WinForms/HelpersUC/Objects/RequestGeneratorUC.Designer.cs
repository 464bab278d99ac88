namespace SmartGas.WinForms.HelpersUC.Objects
{
    partial class RequestGeneratorUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SmartGasMaster.RequestCreatorUC requestCreatorUC1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Button btnStop;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequestGeneratorUC));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.wykonajToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dodajDoKolejkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExecute = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnStop = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.requestCreatorUC1 = new SmartGasMaster.RequestCreatorUC();
            this.statusWithLink1 = new SmartGas.WinForms.HelpersUC.Others.StatusWithLink();
            this.filtrate1 = new SmartGas.WinForms.UI.Filtrate();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnSendAll = new System.Windows.Forms.Button();
            this.btnClearTasks = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Location = new System.Drawing.Point(2, 150);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(302, 377);
            this.dataGridView1.TabIndex = 120;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wykonajToolStripMenuItem,
            this.dodajDoKolejkiToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(183, 48);
            // 
            // wykonajToolStripMenuItem
            // 
            this.wykonajToolStripMenuItem.Image = global::SmartGas.WinForms.Properties.Resources.green;
            this.wykonajToolStripMenuItem.Name = "wykonajToolStripMenuItem";
            this.wykonajToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.wykonajToolStripMenuItem.Text = "Wykonaj (F5)";
            this.wykonajToolStripMenuItem.Click += new System.EventHandler(this.wykonajToolStripMenuItem_Click);
            // 
            // dodajDoKolejkiToolStripMenuItem
            // 
            this.dodajDoKolejkiToolStripMenuItem.Image = global::SmartGas.WinForms.Properties.Resources._1371660508_camera_test;
            this.dodajDoKolejkiToolStripMenuItem.Name = "dodajDoKolejkiToolStripMenuItem";
            this.dodajDoKolejkiToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.dodajDoKolejkiToolStripMenuItem.Text = "Dodaj do kolejki (F4)";
            this.dodajDoKolejkiToolStripMenuItem.Click += new System.EventHandler(this.dodajDoKolejkiToolStripMenuItem_Click);
            // 
            // btnExecute
            // 
            this.btnExecute.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnExecute.ForeColor = System.Drawing.Color.Black;
            this.btnExecute.ImageKey = "green.png";
            this.btnExecute.ImageList = this.imageList1;
            this.btnExecute.Location = new System.Drawing.Point(125, 116);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(180, 31);
            this.btnExecute.TabIndex = 121;
            this.btnExecute.Text = "Wykonaj (F5)";
            this.btnExecute.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.button2_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "bin.png");
            this.imageList1.Images.SetKeyName(1, "1418415713_dialog-close.png");
            this.imageList1.Images.SetKeyName(2, "green.png");
            // 
            // btnStop
            // 
            this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStop.ForeColor = System.Drawing.Color.Red;
            this.btnStop.Location = new System.Drawing.Point(3, 119);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(80, 25);
            this.btnStop.TabIndex = 124;
            this.btnStop.Text = "STOP";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Visible = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.requestCreatorUC1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(308, 119);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(741, 408);
            this.tableLayoutPanel1.TabIndex = 129;
            // 
            // requestCreatorUC1
            // 
            this.requestCreatorUC1.BackColor = System.Drawing.Color.White;
            this.requestCreatorUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.requestCreatorUC1.Location = new System.Drawing.Point(3, 3);
            this.requestCreatorUC1.Name = "requestCreatorUC1";
            this.requestCreatorUC1.Size = new System.Drawing.Size(735, 402);
            this.requestCreatorUC1.TabIndex = 119;
            // 
            // statusWithLink1
            // 
            this.statusWithLink1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.statusWithLink1.Location = new System.Drawing.Point(833, 72);
            this.statusWithLink1.Name = "statusWithLink1";
            this.statusWithLink1.Size = new System.Drawing.Size(213, 42);
            this.statusWithLink1.TabIndex = 128;
            // 
            // filtrate1
            // 
            this.filtrate1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filtrate1.FilteredObjs = null;
            this.filtrate1.Location = new System.Drawing.Point(0, 0);
            this.filtrate1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.filtrate1.MinimumSize = new System.Drawing.Size(350, 100);
            this.filtrate1.Name = "filtrate1";
            this.filtrate1.Size = new System.Drawing.Size(827, 116);
            this.filtrate1.TabIndex = 127;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(833, 3);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(213, 35);
            this.textBox1.TabIndex = 131;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // btnSendAll
            // 
            this.btnSendAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSendAll.ForeColor = System.Drawing.Color.Black;
            this.btnSendAll.ImageKey = "green.png";
            this.btnSendAll.ImageList = this.imageList1;
            this.btnSendAll.Location = new System.Drawing.Point(833, 40);
            this.btnSendAll.Name = "btnSendAll";
            this.btnSendAll.Size = new System.Drawing.Size(157, 26);
            this.btnSendAll.TabIndex = 132;
            this.btnSendAll.Text = "Wyślij (F2, F3)";
            this.btnSendAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSendAll.UseVisualStyleBackColor = true;
            this.btnSendAll.Click += new System.EventHandler(this.btnSendAll_Click);
            // 
            // btnClearTasks
            // 
            this.btnClearTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearTasks.ImageKey = "1418415713_dialog-close.png";
            this.btnClearTasks.ImageList = this.imageList1;
            this.btnClearTasks.Location = new System.Drawing.Point(1024, 40);
            this.btnClearTasks.Name = "btnClearTasks";
            this.btnClearTasks.Size = new System.Drawing.Size(22, 23);
            this.btnClearTasks.TabIndex = 133;
            this.btnClearTasks.UseVisualStyleBackColor = true;
            this.btnClearTasks.Click += new System.EventHandler(this.btnClearTasks_Click);
            // 
            // RequestGeneratorUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClearTasks);
            this.Controls.Add(this.btnSendAll);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.statusWithLink1);
            this.Controls.Add(this.filtrate1);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.dataGridView1);
            this.Name = "RequestGeneratorUC";
            this.Size = new System.Drawing.Size(1053, 527);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem wykonajToolStripMenuItem;
        private UI.Filtrate filtrate1;
        private HelpersUC.Others.StatusWithLink statusWithLink1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem dodajDoKolejkiToolStripMenuItem;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnSendAll;
        private System.Windows.Forms.Button btnClearTasks;
    }
}
