namespace CTS04Config.ServiceFunctions
{
    partial class DataAnalyzerFrm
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

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnPlum = new System.Windows.Forms.ToolStripButton();
            this.dataCTS04UC1 = new CTS04DataAnalyzer.DataCTS04UC();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this.btnPlum});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(951, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnOpen
            // 
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(77, 22);
            this.btnOpen.Text = "Otwórz plik...";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnPlum
            // 
            this.btnPlum.CheckOnClick = true;
            this.btnPlum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPlum.Name = "btnPlum";
            this.btnPlum.Size = new System.Drawing.Size(101, 22);
            this.btnPlum.Text = "Urządzenie PLUM";
            this.btnPlum.CheckedChanged += new System.EventHandler(this.btnPlum_CheckedChanged);
            // 
            // dataCTS04UC1
            // 
            this.dataCTS04UC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataCTS04UC1.Location = new System.Drawing.Point(0, 25);
            this.dataCTS04UC1.Name = "dataCTS04UC1";
            this.dataCTS04UC1.Size = new System.Drawing.Size(951, 486);
            this.dataCTS04UC1.TabIndex = 1;
            // 
            // DataAnalyzerFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(951, 511);
            this.Controls.Add(this.dataCTS04UC1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DataAnalyzerFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Analiza danych RS-GAZ2";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.ToolStripButton btnPlum;
        private CTS04DataAnalyzer.DataCTS04UC dataCTS04UC1;
    }
}
