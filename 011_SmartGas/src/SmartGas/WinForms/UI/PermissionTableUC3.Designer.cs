
namespace SmartGas.WinForms.UI
{
    partial class PermissionTableUC3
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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chckAll = new System.Windows.Forms.CheckBox();
            this.btnZero = new System.Windows.Forms.Button();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.pnlMulti = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.nmRead = new System.Windows.Forms.NumericUpDown();
            this.nmWrite = new System.Windows.Forms.NumericUpDown();
            this.filtrate1 = new Filtrate();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlMulti.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmWrite)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(-1, 136);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(541, 417);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // chckAll
            // 
            this.chckAll.AutoSize = true;
            this.chckAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckAll.Location = new System.Drawing.Point(9, 110);
            this.chckAll.Name = "chckAll";
            this.chckAll.Size = new System.Drawing.Size(170, 22);
            this.chckAll.TabIndex = 3;
            this.chckAll.Text = "Zaznacz wszystkie";
            this.chckAll.UseVisualStyleBackColor = true;
            this.chckAll.CheckedChanged += new System.EventHandler(this.chckAll_CheckedChanged);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(178, 2);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new System.Drawing.Size(118, 23);
            this.btnZero.TabIndex = 5;
            this.btnZero.Text = "Zeruj zaznaczone";
            this.btnZero.UseVisualStyleBackColor = true;
            this.btnZero.Click += new System.EventHandler(this.btnZero_Click);
            // 
            // txtDesc
            // 
            this.txtDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDesc.Location = new System.Drawing.Point(546, 136);
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDesc.Size = new System.Drawing.Size(347, 417);
            this.txtDesc.TabIndex = 6;
            // 
            // pnlMulti
            // 
            this.pnlMulti.Controls.Add(this.button1);
            this.pnlMulti.Controls.Add(this.nmRead);
            this.pnlMulti.Controls.Add(this.nmWrite);
            this.pnlMulti.Controls.Add(this.btnZero);
            this.pnlMulti.Location = new System.Drawing.Point(422, 104);
            this.pnlMulti.Name = "pnlMulti";
            this.pnlMulti.Size = new System.Drawing.Size(301, 26);
            this.pnlMulti.TabIndex = 21;
            this.pnlMulti.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(112, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 23);
            this.button1.TabIndex = 20;
            this.button1.Text = "Ustaw";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // nmRead
            // 
            this.nmRead.Location = new System.Drawing.Point(6, 3);
            this.nmRead.Maximum = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.nmRead.Name = "nmRead";
            this.nmRead.Size = new System.Drawing.Size(48, 20);
            this.nmRead.TabIndex = 18;
            // 
            // nmWrite
            // 
            this.nmWrite.Location = new System.Drawing.Point(58, 3);
            this.nmWrite.Maximum = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.nmWrite.Name = "nmWrite";
            this.nmWrite.Size = new System.Drawing.Size(48, 20);
            this.nmWrite.TabIndex = 19;
            // 
            // filtrate1
            // 
            this.filtrate1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filtrate1.FilteredObjs = null;
            this.filtrate1.Location = new System.Drawing.Point(3, 3);
            this.filtrate1.MinimumSize = new System.Drawing.Size(350, 100);
            this.filtrate1.Name = "filtrate1";
            this.filtrate1.Size = new System.Drawing.Size(890, 100);
            this.filtrate1.TabIndex = 7;
            // 
            // PermissionTableUC3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMulti);
            this.Controls.Add(this.filtrate1);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.chckAll);
            this.Controls.Add(this.dataGridView1);
            this.Name = "PermissionTableUC3";
            this.Size = new System.Drawing.Size(896, 553);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlMulti.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nmRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmWrite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox chckAll;
        private System.Windows.Forms.Button btnZero;
        private System.Windows.Forms.TextBox txtDesc;
        private Filtrate filtrate1;
        private System.Windows.Forms.Panel pnlMulti;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.NumericUpDown nmRead;
        private System.Windows.Forms.NumericUpDown nmWrite;
    }
}
