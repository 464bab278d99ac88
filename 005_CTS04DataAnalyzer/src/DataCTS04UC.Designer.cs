namespace CTS04DataAnalyzer
{
    partial class DataCTS04UC
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpRawFrames = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblLength = new System.Windows.Forms.Label();
            this.lblOffset = new System.Windows.Forms.Label();
            this.lblNotAnalyzedData = new System.Windows.Forms.Label();
            this.lblAllDataSize = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rchAllData = new System.Windows.Forms.RichTextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colLP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFunNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFunc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpCTS04 = new System.Windows.Forms.TabPage();
            this.tpGMData = new System.Windows.Forms.TabPage();
            this.rawFrameControl1 = new CTS04DataAnalyzer.RawFrameControl();
            this.tabControl1.SuspendLayout();
            this.tpRawFrames.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpRawFrames);
            this.tabControl1.Controls.Add(this.tpCTS04);
            this.tabControl1.Controls.Add(this.tpGMData);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(951, 486);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControl1.TabIndex = 2;
            // 
            // tpRawFrames
            // 
            this.tpRawFrames.Controls.Add(this.label4);
            this.tpRawFrames.Controls.Add(this.label3);
            this.tpRawFrames.Controls.Add(this.lblLength);
            this.tpRawFrames.Controls.Add(this.lblOffset);
            this.tpRawFrames.Controls.Add(this.lblNotAnalyzedData);
            this.tpRawFrames.Controls.Add(this.lblAllDataSize);
            this.tpRawFrames.Controls.Add(this.label1);
            this.tpRawFrames.Controls.Add(this.rchAllData);
            this.tpRawFrames.Controls.Add(this.dataGridView1);
            this.tpRawFrames.Controls.Add(this.rawFrameControl1);
            this.tpRawFrames.Location = new System.Drawing.Point(4, 22);
            this.tpRawFrames.Name = "tpRawFrames";
            this.tpRawFrames.Padding = new System.Windows.Forms.Padding(3);
            this.tpRawFrames.Size = new System.Drawing.Size(943, 460);
            this.tpRawFrames.TabIndex = 9;
            this.tpRawFrames.Text = "Surowe ramki";
            this.tpRawFrames.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(680, 222);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Długość:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(507, 221);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Offset:";
            // 
            // lblLength
            // 
            this.lblLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLength.Location = new System.Drawing.Point(738, 222);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(176, 14);
            this.lblLength.TabIndex = 20;
            this.lblLength.Text = "0";
            // 
            // lblOffset
            // 
            this.lblOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblOffset.Location = new System.Drawing.Point(558, 221);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(116, 14);
            this.lblOffset.TabIndex = 19;
            this.lblOffset.Text = "0";
            // 
            // lblNotAnalyzedData
            // 
            this.lblNotAnalyzedData.Location = new System.Drawing.Point(795, 5);
            this.lblNotAnalyzedData.Name = "lblNotAnalyzedData";
            this.lblNotAnalyzedData.Size = new System.Drawing.Size(176, 14);
            this.lblNotAnalyzedData.TabIndex = 18;
            // 
            // lblAllDataSize
            // 
            this.lblAllDataSize.Location = new System.Drawing.Point(630, 5);
            this.lblAllDataSize.Name = "lblAllDataSize";
            this.lblAllDataSize.Size = new System.Drawing.Size(159, 14);
            this.lblAllDataSize.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(507, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Analizowane dane";
            // 
            // rchAllData
            // 
            this.rchAllData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rchAllData.Location = new System.Drawing.Point(507, 22);
            this.rchAllData.Name = "rchAllData";
            this.rchAllData.ReadOnly = true;
            this.rchAllData.Size = new System.Drawing.Size(428, 194);
            this.rchAllData.TabIndex = 15;
            this.rchAllData.Text = "";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLP,
            this.colMode,
            this.colFunNr,
            this.colFunc});
            this.dataGridView1.Location = new System.Drawing.Point(6, 6);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(495, 225);
            this.dataGridView1.TabIndex = 14;
            this.dataGridView1.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView1_RowPrePaint);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // colLP
            // 
            this.colLP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colLP.DataPropertyName = "Index";
            this.colLP.HeaderText = "Lp.";
            this.colLP.Name = "colLP";
            this.colLP.ReadOnly = true;
            this.colLP.Width = 47;
            // 
            // colMode
            // 
            this.colMode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colMode.DataPropertyName = "FrameMode";
            this.colMode.HeaderText = "Tryb";
            this.colMode.Name = "colMode";
            this.colMode.ReadOnly = true;
            this.colMode.Width = 53;
            // 
            // colFunNr
            // 
            this.colFunNr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colFunNr.DataPropertyName = "FrameCode";
            this.colFunNr.HeaderText = "Funkcja (hex)";
            this.colFunNr.Name = "colFunNr";
            this.colFunNr.ReadOnly = true;
            this.colFunNr.Width = 96;
            // 
            // colFunc
            // 
            this.colFunc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colFunc.DataPropertyName = "FrameType";
            this.colFunc.HeaderText = "Opis";
            this.colFunc.Name = "colFunc";
            this.colFunc.ReadOnly = true;
            this.colFunc.Width = 53;
            // 
            // tpCTS04
            // 
            this.tpCTS04.Location = new System.Drawing.Point(4, 22);
            this.tpCTS04.Name = "tpCTS04";
            this.tpCTS04.Padding = new System.Windows.Forms.Padding(3);
            this.tpCTS04.Size = new System.Drawing.Size(929, 477);
            this.tpCTS04.TabIndex = 16;
            this.tpCTS04.Text = "Informacje CTS04";
            this.tpCTS04.UseVisualStyleBackColor = true;
            // 
            // tpGMData
            // 
            this.tpGMData.Location = new System.Drawing.Point(4, 22);
            this.tpGMData.Name = "tpGMData";
            this.tpGMData.Padding = new System.Windows.Forms.Padding(3);
            this.tpGMData.Size = new System.Drawing.Size(929, 477);
            this.tpGMData.TabIndex = 17;
            this.tpGMData.Text = "Dane GazModem";
            this.tpGMData.UseVisualStyleBackColor = true;
            // 
            // rawFrameControl1
            // 
            this.rawFrameControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rawFrameControl1.Location = new System.Drawing.Point(6, 237);
            this.rawFrameControl1.Name = "rawFrameControl1";
            this.rawFrameControl1.Size = new System.Drawing.Size(929, 220);
            this.rawFrameControl1.TabIndex = 13;
            this.rawFrameControl1.Visible = false;
            // 
            // DataCTS04UC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "DataCTS04UC";
            this.Size = new System.Drawing.Size(951, 486);
            this.tabControl1.ResumeLayout(false);
            this.tpRawFrames.ResumeLayout(false);
            this.tpRawFrames.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private RawFrameControl rawFrameControl1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.RichTextBox rchAllData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblNotAnalyzedData;
        private System.Windows.Forms.Label lblAllDataSize;
        private GMData m_DataStorage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFunNr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFunc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.TabPage tpRawFrames;
        private System.Windows.Forms.TabPage tpCTS04;
        private System.Windows.Forms.TabPage tpGMData;
        private System.Windows.Forms.TabControl tabControl1;

        
    }
}
