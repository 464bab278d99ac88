namespace EvmeLix.UI.CTS04
{
    partial class DiagnosticInfoUC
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
            this.lvValues = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvValues
            // 
            this.lvValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colValue});
            this.lvValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvValues.FullRowSelect = true;
            this.lvValues.GridLines = true;
            this.lvValues.Name = "lvValues";
            this.lvValues.TabIndex = 0;
            this.lvValues.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Nazwa";
            this.colName.Width = 250;
            // 
            // colValue
            // 
            this.colValue.Text = "Wartość";
            this.colValue.Width = 380;
            // 
            // DiagnosticInfoUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvValues);
            this.Name = "DiagnosticInfoUC";
            this.Size = new System.Drawing.Size(663, 453);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvValues;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colValue;
    }
}
