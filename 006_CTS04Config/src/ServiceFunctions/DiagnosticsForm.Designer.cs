using System;
using CTS04Config.Properties;

namespace CTS04Config.ServiceFunctions
{
    partial class DiagnosticsForm
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Windows Form Designer generated code
        private DiagnosticV diagnosticV1;

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager c = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsForm));
            diagnosticV1 = new DiagnosticV();
            this.SuspendLayout();
            // 
            // diagnosticV1
            // 
            diagnosticV1.Dock = System.Windows.Forms.DockStyle.Fill;
            diagnosticV1.Location = new System.Drawing.Point(0, 0);
            diagnosticV1.Name = "diagnosticV1";
            diagnosticV1.Size = new System.Drawing.Size(661, 500);
            diagnosticV1.TabIndex = 0;
            // 
            // DiagnosticsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 500);
            this.Controls.Add(diagnosticV1);
            this.Icon = ((System.Drawing.Icon)(c.GetObject("$this.Icon")));
            this.Name = "DiagnosticsForm";
            this.Text = Resources.Diagnostyka;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(DiagnosticsForm_FormClosing);
            this.Load += new System.EventHandler(DiagnosticsForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
