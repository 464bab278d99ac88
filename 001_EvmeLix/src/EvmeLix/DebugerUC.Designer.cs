namespace EvmeLix
{
    partial class DebugerUC
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugerUC));
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.wyczyśćToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.chckDebugerActive = new System.Windows.Forms.CheckBox();
            this.chckLogFile = new System.Windows.Forms.CheckBox();
            this.chckHEX = new System.Windows.Forms.CheckBox();
            this.rchData = new FastColoredTextBoxNS.FastColoredTextBox();
            this.btnSendToDev = new System.Windows.Forms.Button();
            this.txtMsgToSend = new System.Windows.Forms.TextBox();
            this.rbBinary = new System.Windows.Forms.RadioButton();
            this.rbTxt = new System.Windows.Forms.RadioButton();
            this.contextMenuStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rchData)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wyczyśćToolStripMenuItem2});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(102, 26);
            // 
            // wyczyśćToolStripMenuItem2
            // 
            this.wyczyśćToolStripMenuItem2.Name = "wyczyśćToolStripMenuItem2";
            this.wyczyśćToolStripMenuItem2.Size = new System.Drawing.Size(101, 22);
            this.wyczyśćToolStripMenuItem2.Text = "Clear";
            this.wyczyśćToolStripMenuItem2.Click += new System.EventHandler(this.wyczyśćToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1372088444_System Terminal.png");
            this.imageList1.Images.SetKeyName(1, "1372779739_Blackboard.png");
            // 
            // chckDebugerActive
            // 
            this.chckDebugerActive.AutoSize = true;
            this.chckDebugerActive.Checked = true;
            this.chckDebugerActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckDebugerActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckDebugerActive.Location = new System.Drawing.Point(10, 5);
            this.chckDebugerActive.Name = "chckDebugerActive";
            this.chckDebugerActive.Size = new System.Drawing.Size(62, 17);
            this.chckDebugerActive.TabIndex = 12;
            this.chckDebugerActive.Text = "Active";
            this.chckDebugerActive.UseVisualStyleBackColor = true;
            this.chckDebugerActive.CheckedChanged += new System.EventHandler(this.chckDebugerActive_CheckedChanged);
            // 
            // chckLogFile
            // 
            this.chckLogFile.AutoSize = true;
            this.chckLogFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckLogFile.Location = new System.Drawing.Point(83, 5);
            this.chckLogFile.Name = "chckLogFile";
            this.chckLogFile.Size = new System.Drawing.Size(166, 17);
            this.chckLogFile.TabIndex = 13;
            this.chckLogFile.Text = "Loguj transmisję do pliku";
            this.chckLogFile.UseVisualStyleBackColor = true;
            this.chckLogFile.CheckedChanged += new System.EventHandler(this.chckLogToFile_CheckedChanged);
            // 
            // chckHEX
            // 
            this.chckHEX.Checked = true;
            this.chckHEX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckHEX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckHEX.Location = new System.Drawing.Point(368, 7);
            this.chckHEX.Name = "chckHEX";
            this.chckHEX.Size = new System.Drawing.Size(48, 17);
            this.chckHEX.TabIndex = 14;
            this.chckHEX.Text = "HEX";
            this.chckHEX.UseVisualStyleBackColor = true;
            // 
            // rchData
            // 
            this.rchData.AllowMacroRecording = false;
            this.rchData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rchData.AutoCompleteBracketsList = new char[0];
            this.rchData.AutoIndent = false;
            this.rchData.AutoIndentChars = false;
            this.rchData.AutoIndentCharsPatterns = "\r\n";
            this.rchData.AutoScrollMinSize = new System.Drawing.Size(2, 14);
            this.rchData.BackBrush = null;
            this.rchData.BackColor = System.Drawing.Color.Black;
            this.rchData.BookmarkColor = System.Drawing.Color.Red;
            this.rchData.CaretBlinking = false;
            this.rchData.CaretVisible = false;
            this.rchData.CharHeight = 14;
            this.rchData.CharWidth = 8;
            this.rchData.CommentPrefix = "";
            this.rchData.ContextMenuStrip = this.contextMenuStrip3;
            this.rchData.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.rchData.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.rchData.HighlightFoldingIndicator = false;
            this.rchData.IsReplaceMode = false;
            this.rchData.Location = new System.Drawing.Point(3, 28);
            this.rchData.Name = "rchData";
            this.rchData.Paddings = new System.Windows.Forms.Padding(0);
            this.rchData.ReadOnly = true;
            this.rchData.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.rchData.ServiceColors = ((FastColoredTextBoxNS.ServiceColors)(resources.GetObject("rchData.ServiceColors")));
            this.rchData.ShowLineNumbers = false;
            this.rchData.Size = new System.Drawing.Size(777, 193);
            this.rchData.TabIndex = 10;
            this.rchData.Zoom = 100;
            // 
            // btnSendToDev
            // 
            this.btnSendToDev.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSendToDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSendToDev.Location = new System.Drawing.Point(708, 3);
            this.btnSendToDev.Name = "btnSendToDev";
            this.btnSendToDev.Size = new System.Drawing.Size(72, 23);
            this.btnSendToDev.TabIndex = 9;
            this.btnSendToDev.Text = "Send";
            this.btnSendToDev.UseVisualStyleBackColor = true;
            this.btnSendToDev.Click += new System.EventHandler(this.btnSendToDev_Click);
            // 
            // txtMsgToSend
            // 
            this.txtMsgToSend.AutoCompleteCustomSource.AddRange(new string[] {
            "RESET"});
            this.txtMsgToSend.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtMsgToSend.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtMsgToSend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMsgToSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtMsgToSend.Location = new System.Drawing.Point(421, 5);
            this.txtMsgToSend.Name = "txtMsgToSend";
            this.txtMsgToSend.Size = new System.Drawing.Size(281, 20);
            this.txtMsgToSend.TabIndex = 8;
            this.txtMsgToSend.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMsgToSend_KeyUp);
            // 
            // rbBinary
            // 
            this.rbBinary.AutoSize = true;
            this.rbBinary.Checked = true;
            this.rbBinary.Location = new System.Drawing.Point(255, 5);
            this.rbBinary.Name = "rbBinary";
            this.rbBinary.Size = new System.Drawing.Size(40, 17);
            this.rbBinary.TabIndex = 14;
            this.rbBinary.TabStop = true;
            this.rbBinary.Text = "Bin";
            this.rbBinary.UseVisualStyleBackColor = true;
            // 
            // rbTxt
            // 
            this.rbTxt.AutoSize = true;
            this.rbTxt.Location = new System.Drawing.Point(301, 5);
            this.rbTxt.Name = "rbTxt";
            this.rbTxt.Size = new System.Drawing.Size(46, 17);
            this.rbTxt.TabIndex = 15;
            this.rbTxt.Text = "Text";
            this.rbTxt.UseVisualStyleBackColor = true;
            // 
            // DebugerUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rchData);
            this.Controls.Add(this.chckHEX);
            this.Controls.Add(this.btnSendToDev);
            this.Controls.Add(this.txtMsgToSend);
            this.Controls.Add(this.rbTxt);
            this.Controls.Add(this.rbBinary);
            this.Controls.Add(this.chckLogFile);
            this.Controls.Add(this.chckDebugerActive);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "DebugerUC";
            this.Size = new System.Drawing.Size(780, 221);
            this.contextMenuStrip3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rchData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem wyczyśćToolStripMenuItem2;
        private System.Windows.Forms.CheckBox chckDebugerActive;
        private System.Windows.Forms.CheckBox chckLogFile;
        private System.Windows.Forms.CheckBox chckHEX;
        private FastColoredTextBoxNS.FastColoredTextBox rchData;
        private System.Windows.Forms.Button btnSendToDev;
        private System.Windows.Forms.TextBox txtMsgToSend;
        private System.Windows.Forms.RadioButton rbBinary;
        private System.Windows.Forms.RadioButton rbTxt;
    }
}
