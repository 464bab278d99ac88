namespace CTS04DataAnalyzer
{
    partial class RawFrameControl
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
            this.rchFrame = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rchFrame
            // 
            this.rchFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rchFrame.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rchFrame.Location = new System.Drawing.Point(0, 0);
            this.rchFrame.Name = "rchFrame";
            this.rchFrame.ReadOnly = true;
            this.rchFrame.Size = new System.Drawing.Size(929, 220);
            this.rchFrame.TabIndex = 0;
            this.rchFrame.Text = "";
            // 
            // RawFrameControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rchFrame);
            this.Name = "RawFrameControl";
            this.Size = new System.Drawing.Size(929, 220);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rchFrame;
    }
}
