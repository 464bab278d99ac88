namespace SmartGasMaster
{
    partial class RequestCreatorUC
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
            this.lblName = new System.Windows.Forms.Label();
            this.rbGet = new System.Windows.Forms.RadioButton();
            this.rbPut = new System.Windows.Forms.RadioButton();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.pnlValue = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRaw = new System.Windows.Forms.TextBox();
            this.tabTable = new System.Windows.Forms.TabControl();
            this.tabPageParams = new System.Windows.Forms.TabPage();
            this.tableParamsSelect1 = new SmartGasObjCreator.TabSels.TableParamsSelect();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.putTabUC1 = new SmartGas.WinForms.UI.PutTabUC();
            this.pnlValue.SuspendLayout();
            this.tabTable.SuspendLayout();
            this.tabPageParams.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblName.Location = new System.Drawing.Point(3, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(0, 16);
            this.lblName.TabIndex = 0;
            // 
            // rbGet
            // 
            this.rbGet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbGet.AutoSize = true;
            this.rbGet.Location = new System.Drawing.Point(600, 4);
            this.rbGet.Name = "rbGet";
            this.rbGet.Size = new System.Drawing.Size(47, 17);
            this.rbGet.TabIndex = 1;
            this.rbGet.Text = "GET";
            // 
            // rbPut
            // 
            this.rbPut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbPut.AutoSize = true;
            this.rbPut.Location = new System.Drawing.Point(660, 4);
            this.rbPut.Name = "rbPut";
            this.rbPut.Size = new System.Drawing.Size(47, 17);
            this.rbPut.TabIndex = 2;
            this.rbPut.Text = "PUT";
            this.rbPut.CheckedChanged += new System.EventHandler(this.rbPut_CheckedChanged);
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(3, 28);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(729, 50);
            this.txtDescription.TabIndex = 3;
            // 
            // pnlValue
            // 
            this.pnlValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlValue.Controls.Add(this.label1);
            this.pnlValue.Controls.Add(this.txtValue);
            this.pnlValue.Controls.Add(this.lblUnit);
            this.pnlValue.Controls.Add(this.label2);
            this.pnlValue.Controls.Add(this.txtRaw);
            this.pnlValue.Location = new System.Drawing.Point(3, 84);
            this.pnlValue.Name = "pnlValue";
            this.pnlValue.Size = new System.Drawing.Size(729, 315);
            this.pnlValue.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wartość";
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Location = new System.Drawing.Point(80, 3);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(560, 20);
            this.txtValue.TabIndex = 1;
            // 
            // lblUnit
            // 
            this.lblUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(646, 6);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(0, 13);
            this.lblUnit.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "HEX";
            // 
            // txtRaw
            // 
            this.txtRaw.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRaw.Location = new System.Drawing.Point(80, 29);
            this.txtRaw.Name = "txtRaw";
            this.txtRaw.ReadOnly = true;
            this.txtRaw.Size = new System.Drawing.Size(560, 20);
            this.txtRaw.TabIndex = 4;
            // 
            // tabTable
            // 
            this.tabTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabTable.Controls.Add(this.tabPageParams);
            this.tabTable.Controls.Add(this.tabPageData);
            this.tabTable.Location = new System.Drawing.Point(3, 84);
            this.tabTable.Name = "tabTable";
            this.tabTable.SelectedIndex = 0;
            this.tabTable.Size = new System.Drawing.Size(729, 315);
            this.tabTable.TabIndex = 5;
            this.tabTable.Visible = false;
            // 
            // tabPageParams
            // 
            this.tabPageParams.Controls.Add(this.tableParamsSelect1);
            this.tabPageParams.Location = new System.Drawing.Point(4, 22);
            this.tabPageParams.Name = "tabPageParams";
            this.tabPageParams.Size = new System.Drawing.Size(721, 289);
            this.tabPageParams.TabIndex = 0;
            this.tabPageParams.Text = "Parametry tablicy";
            // 
            // tableParamsSelect1
            // 
            this.tableParamsSelect1.AutoScroll = true;
            this.tableParamsSelect1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableParamsSelect1.Name = "tableParamsSelect1";
            this.tableParamsSelect1.TabIndex = 0;
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.putTabUC1);
            this.tabPageData.Location = new System.Drawing.Point(4, 22);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Size = new System.Drawing.Size(721, 289);
            this.tabPageData.TabIndex = 1;
            this.tabPageData.Text = "Dane tablicy";
            // 
            // putTabUC1
            // 
            this.putTabUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.putTabUC1.Name = "putTabUC1";
            this.putTabUC1.TabIndex = 0;
            // 
            // RequestCreatorUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabTable);
            this.Controls.Add(this.pnlValue);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.rbPut);
            this.Controls.Add(this.rbGet);
            this.Controls.Add(this.lblName);
            this.Name = "RequestCreatorUC";
            this.Size = new System.Drawing.Size(735, 402);
            this.pnlValue.ResumeLayout(false);
            this.pnlValue.PerformLayout();
            this.tabPageParams.ResumeLayout(false);
            this.tabPageData.ResumeLayout(false);
            this.tabTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.RadioButton rbGet;
        private System.Windows.Forms.RadioButton rbPut;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Panel pnlValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRaw;
        private System.Windows.Forms.TabControl tabTable;
        private System.Windows.Forms.TabPage tabPageParams;
        private SmartGasObjCreator.TabSels.TableParamsSelect tableParamsSelect1;
        private System.Windows.Forms.TabPage tabPageData;
        private SmartGas.WinForms.UI.PutTabUC putTabUC1;
    }
}
