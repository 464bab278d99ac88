using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using EvmeLix.WinForms.WinApi;
using EvmeLix.WinForms.Properties;
namespace CyroLia.WinForms.HelpersUC.Others
{
    public partial class Logs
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
            if (tm != null)
            {
                tm.Elapsed -= Tm_Elapsed;
                tm.Dispose();
            }
            if (logService != null)
            {
                logService.LogWritten -= LogService_LogWritten;
            }
            if (orgData != null)
            {
                orgData.CollectionChanged -= OrgData_CollectionChanged;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników
        private ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripBtnError;
        private System.Windows.Forms.ToolStripButton toolStripBtnWarning;
        private System.Windows.Forms.ToolStripButton toolStripBtnInfo;
        private System.Windows.Forms.ToolStripButton toolStripBtnClear;
        private System.Windows.Forms.DataGridView dataGridView1;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewTextBoxColumn colLvl;
        private DataGridViewTextBoxColumn colMsg;


        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Logs));
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnError = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnWarning = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnClear = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip2
            // 
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnError,
            this.toolStripBtnWarning,
            this.toolStripBtnInfo,
            this.toolStripBtnClear});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1116, 31);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripBtnError
            // 
            this.toolStripBtnError.CheckOnClick = true;
            this.toolStripBtnError.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolStripBtnError.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnError.Image")));
            this.toolStripBtnError.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnError.Name = "toolStripBtnError";
            this.toolStripBtnError.Size = new System.Drawing.Size(60, 28);
            this.toolStripBtnError.Text = "Error";
            this.toolStripBtnError.CheckedChanged += new System.EventHandler(this.toolStripBtnInfo_CheckedChanged);

            // 
            // toolStripBtnWarning
            // 
            this.toolStripBtnWarning.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripBtnWarning.CheckOnClick = true;
            this.toolStripBtnWarning.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolStripBtnWarning.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnWarning.Image")));
            this.toolStripBtnWarning.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnWarning.Name = "toolStripBtnWarning";
            this.toolStripBtnWarning.Size = new System.Drawing.Size(80, 28);
            this.toolStripBtnWarning.Text = "Warning";
            this.toolStripBtnWarning.CheckedChanged += new System.EventHandler(this.toolStripBtnInfo_CheckedChanged);
            // 
            // toolStripBtnInfo
            // 
            this.toolStripBtnInfo.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripBtnInfo.CheckOnClick = true;
            this.toolStripBtnInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolStripBtnInfo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnInfo.Image")));
            this.toolStripBtnInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnInfo.Name = "toolStripBtnInfo";
            this.toolStripBtnInfo.Size = new System.Drawing.Size(56, 28);
            this.toolStripBtnInfo.Text = "Info";
            this.toolStripBtnInfo.CheckedChanged += new System.EventHandler(this.toolStripBtnInfo_CheckedChanged);
            // 
            // toolStripBtnClear
            // 
            this.toolStripBtnClear.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripBtnClear.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolStripBtnClear.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnClear.Image")));
            this.toolStripBtnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnClear.Name = "toolStripBtnClear";
            this.toolStripBtnClear.Size = new System.Drawing.Size(76, 28);
            this.toolStripBtnClear.Text = "Wyczyść";
            this.toolStripBtnClear.Click += new System.EventHandler(this.toolStripBtnClear_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 31);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 28;
            this.dataGridView1.Size = new System.Drawing.Size(1116, 248);
            this.dataGridView1.TabIndex = 3;
            // 
            // Logs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip2);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "Logs";
            this.Size = new System.Drawing.Size(1116, 279);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
