using SmartGas.Common;
using SmartGas.Objects;

namespace SmartGas.WinForms.UI
{
    partial class RqstObjListUC
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RqstObjListUC));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lblMode = new System.Windows.Forms.Label();
            this.chckSelectFirst = new System.Windows.Forms.CheckBox();
            this.btnCsv = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.lblRqstCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tableParamsSelect1 = new SmartGasObjCreator.TabSels.TableParamsSelect();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txtRqstDesc = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.txtRawBytes = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtObjDesc = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "csv.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new System.Drawing.Size(1090, 599);
            this.splitContainer1.SplitterDistance = 189;
            this.splitContainer1.TabIndex = 108;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.lblMode);
            this.splitContainer2.Panel1.Controls.Add(this.chckSelectFirst);
            this.splitContainer2.Panel1.Controls.Add(this.btnCsv);
            this.splitContainer2.Panel1.Controls.Add(this.listView1);
            this.splitContainer2.Panel1.Controls.Add(this.lblRqstCount);
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.txtDesc);
            this.splitContainer2.Size = new System.Drawing.Size(1090, 189);
            this.splitContainer2.SplitterDistance = 827;
            this.splitContainer2.TabIndex = 106;
            // 
            // lblMode
            // 
            this.lblMode.BackColor = System.Drawing.Color.Yellow;
            this.lblMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblMode.Location = new System.Drawing.Point(3, 5);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(87, 13);
            this.lblMode.TabIndex = 106;
            // 
            // chckSelectFirst
            // 
            this.chckSelectFirst.AutoSize = true;
            this.chckSelectFirst.Checked = true;
            this.chckSelectFirst.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckSelectFirst.Location = new System.Drawing.Point(246, 3);
            this.chckSelectFirst.Name = "chckSelectFirst";
            this.chckSelectFirst.Size = new System.Drawing.Size(222, 17);
            this.chckSelectFirst.TabIndex = 103;
            this.chckSelectFirst.Text = "Automatycznie wybieraj pierwsze zlecenie";
            this.chckSelectFirst.UseVisualStyleBackColor = true;
            // 
            // btnCsv
            // 
            this.btnCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCsv.Enabled = false;
            this.btnCsv.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCsv.ImageKey = "csv.png";
            this.btnCsv.ImageList = this.imageList1;
            this.btnCsv.Location = new System.Drawing.Point(713, -1);
            this.btnCsv.Name = "btnCsv";
            this.btnCsv.Size = new System.Drawing.Size(112, 21);
            this.btnCsv.TabIndex = 105;
            this.btnCsv.Text = "Zapisz zlecenie";
            this.btnCsv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCsv.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCsv.UseVisualStyleBackColor = true;
            this.btnCsv.Click += new System.EventHandler(this.btnCsv_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point(0, 21);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = false;
            this.listView1.Size = new System.Drawing.Size(825, 164);
            this.listView1.TabIndex = 102;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // lblRqstCount
            // 
            this.lblRqstCount.Location = new System.Drawing.Point(175, 4);
            this.lblRqstCount.Name = "lblRqstCount";
            this.lblRqstCount.Size = new System.Drawing.Size(66, 13);
            this.lblRqstCount.TabIndex = 100;
            this.lblRqstCount.Text = "0";
            this.lblRqstCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(96, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 99;
            this.label1.Text = "Ilość zleceń:";
            // 
            // txtDesc
            // 
            this.txtDesc.BackColor = System.Drawing.Color.White;
            this.txtDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtDesc.Location = new System.Drawing.Point(0, 0);
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDesc.Size = new System.Drawing.Size(255, 185);
            this.txtDesc.TabIndex = 104;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1086, 402);
            this.tabControl1.TabIndex = 104;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1078, 376);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Wizualizacja";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.tableParamsSelect1);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(1058, 338);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Parametry zlecenia";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tableParamsSelect1
            // 
            this.tableParamsSelect1.AutoScroll = true;
            this.tableParamsSelect1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableParamsSelect1.Enabled = false;
            this.tableParamsSelect1.Location = new System.Drawing.Point(3, 3);
            this.tableParamsSelect1.Name = "tableParamsSelect1";
            this.tableParamsSelect1.Selections = new TableOption[0];
            this.tableParamsSelect1.Size = new System.Drawing.Size(1052, 332);
            this.tableParamsSelect1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtRqstDesc);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1058, 338);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Opis zlecenia";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // txtRqstDesc
            // 
            this.txtRqstDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRqstDesc.Location = new System.Drawing.Point(3, 3);
            this.txtRqstDesc.Multiline = true;
            this.txtRqstDesc.Name = "txtRqstDesc";
            this.txtRqstDesc.ReadOnly = true;
            this.txtRqstDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRqstDesc.Size = new System.Drawing.Size(1052, 332);
            this.txtRqstDesc.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.txtRawBytes);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1058, 338);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Surowe bajty";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // txtRawBytes
            // 
            this.txtRawBytes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRawBytes.Location = new System.Drawing.Point(3, 3);
            this.txtRawBytes.Multiline = true;
            this.txtRawBytes.Name = "txtRawBytes";
            this.txtRawBytes.ReadOnly = true;
            this.txtRawBytes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRawBytes.Size = new System.Drawing.Size(1052, 332);
            this.txtRawBytes.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtObjDesc);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1058, 338);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Opis";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtObjDesc
            // 
            this.txtObjDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtObjDesc.Location = new System.Drawing.Point(3, 3);
            this.txtObjDesc.Multiline = true;
            this.txtObjDesc.Name = "txtObjDesc";
            this.txtObjDesc.ReadOnly = true;
            this.txtObjDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtObjDesc.Size = new System.Drawing.Size(1052, 332);
            this.txtObjDesc.TabIndex = 0;
            // 
            // RqstObjListUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "RqstObjListUC";
            this.Size = new System.Drawing.Size(1090, 599);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.CheckBox chckSelectFirst;
        private System.Windows.Forms.Button btnCsv;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Label lblRqstCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage5;
        private SmartGasObjCreator.TabSels.TableParamsSelect tableParamsSelect1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox txtRqstDesc;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox txtRawBytes;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox txtObjDesc;
    }
}
