namespace SmartGas.WinForms.Client
{
    partial class CArchiveUC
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
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.btnGet = new System.Windows.Forms.Button();
            this.btnConfig = new System.Windows.Forms.Button();
            this.btnCsvFull = new System.Windows.Forms.Button();
            this.btnCsvSimple = new System.Windows.Forms.Button();
            this.btnDoc = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.growthArchiveUC1 = new SmartGas.WinForms.MainModules.ArchiveManager.Client.GrowthArchiveUC();
            this.flpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // flpTop
            // 
            this.flpTop.AutoSize = true;
            this.flpTop.Controls.Add(this.lblFrom);
            this.flpTop.Controls.Add(this.dtpFrom);
            this.flpTop.Controls.Add(this.lblTo);
            this.flpTop.Controls.Add(this.dtpTo);
            this.flpTop.Controls.Add(this.btnGet);
            this.flpTop.Controls.Add(this.btnConfig);
            this.flpTop.Controls.Add(this.btnCsvFull);
            this.flpTop.Controls.Add(this.btnCsvSimple);
            this.flpTop.Controls.Add(this.btnDoc);
            this.flpTop.Controls.Add(this.lblInfo);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(1000, 31);
            this.flpTop.TabIndex = 0;
            // 
            // lblFrom
            // 
            this.lblFrom.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFrom.AutoSize = true;
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "Od";
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(130, 20);
            this.dtpFrom.TabIndex = 1;
            // 
            // lblTo
            // 
            this.lblTo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTo.AutoSize = true;
            this.lblTo.Name = "lblTo";
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "Do";
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(130, 20);
            this.dtpTo.TabIndex = 3;
            // 
            // btnGet
            // 
            this.btnGet.AutoSize = true;
            this.btnGet.Name = "btnGet";
            this.btnGet.TabIndex = 4;
            this.btnGet.Text = "Pobierz";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.AutoSize = true;
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.TabIndex = 5;
            this.btnConfig.Text = "Konfiguracja";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnCsvFull
            // 
            this.btnCsvFull.AutoSize = true;
            this.btnCsvFull.Enabled = false;
            this.btnCsvFull.Name = "btnCsvFull";
            this.btnCsvFull.TabIndex = 6;
            this.btnCsvFull.Text = "CSV (pełny)";
            this.btnCsvFull.UseVisualStyleBackColor = true;
            this.btnCsvFull.Click += new System.EventHandler(this.btnCsv_Click);
            // 
            // btnCsvSimple
            // 
            this.btnCsvSimple.AutoSize = true;
            this.btnCsvSimple.Enabled = false;
            this.btnCsvSimple.Name = "btnCsvSimple";
            this.btnCsvSimple.TabIndex = 7;
            this.btnCsvSimple.Text = "CSV (prosty)";
            this.btnCsvSimple.UseVisualStyleBackColor = true;
            this.btnCsvSimple.Click += new System.EventHandler(this.btnCsv_Click);
            // 
            // btnDoc
            // 
            this.btnDoc.AutoSize = true;
            this.btnDoc.Enabled = false;
            this.btnDoc.Name = "btnDoc";
            this.btnDoc.TabIndex = 8;
            this.btnDoc.Text = "Raport (docx)";
            this.btnDoc.UseVisualStyleBackColor = true;
            this.btnDoc.Click += new System.EventHandler(this.btnDoc_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInfo.AutoSize = true;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.TabIndex = 9;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 31);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.growthArchiveUC1);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 569);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.TabIndex = 0;
            // 
            // growthArchiveUC1
            // 
            this.growthArchiveUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.growthArchiveUC1.Name = "growthArchiveUC1";
            this.growthArchiveUC1.TabIndex = 0;
            // 
            // CArchiveUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.flpTop);
            this.Name = "CArchiveUC";
            this.Size = new System.Drawing.Size(1000, 600);
            this.flpTop.ResumeLayout(false);
            this.flpTop.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Button btnGet;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Button btnCsvFull;
        private System.Windows.Forms.Button btnCsvSimple;
        private System.Windows.Forms.Button btnDoc;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private SmartGas.WinForms.MainModules.ArchiveManager.Client.GrowthArchiveUC growthArchiveUC1;
    }
}
