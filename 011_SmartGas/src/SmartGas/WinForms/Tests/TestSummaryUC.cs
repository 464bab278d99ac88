/*
 * A user control that lists a test group's tests in a read-only grid, colours each result cell,
 * exports reports and passes double-clicked rows to a tracker. Init binds the grid to the rows
 * Testelpers.GetAll returns for the group, and CellFormatting colours the result column as cells
 * are drawn. The report button asks for a file, picks a generator from the chosen filter and
 * writes the stored group into the new file. Double-clicks have no effect until SetTestTracker has
 * supplied a tracker.
 */
using SmartGas.WinForms.HelpersUC.Base;
using EvmeLix.WinForms.WinApi;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SmartGas.Tests;
using SmartGas.Tests.Structures;
using Raports = SmartGas.Tests.Raports;

namespace SmartGas.WinForms.Tests
{
    public class TestSummaryUC : UserControl
    {
        TestGroup _TestGroup;
        /// <summary>
        /// Kept as fields so CellFormatting can compare against col3.Index and find the result
        /// column.
        /// </summary>
        DataGridViewTextBoxColumn col1, col2, col3, col4, col5, col6;
        /// <summary>
        /// Optional: while it is null, double-clicks on rows are ignored.
        /// </summary>
        ActiveTestTracker trackerService;

        private IContainer components;
        private DataGridView dataGridView1;
        private Button btnReport;
        private Label lblDescription;
        private ImageList imageList1;

        public TestSummaryUC()
        {
            InitializeComponent();
            this.lblDescription.Text = "Opis";

            // With auto-generation off, only the six columns below appear, each bound by
            // DataPropertyName to a property of the bound item.
            dataGridView1.AutoGenerateColumns = false;
            col1 = new DataGridViewTextBoxColumn();
            col1.DataPropertyName = "Id";
            col1.HeaderText = "ID";
            col2 = new DataGridViewTextBoxColumn();
            col2.DataPropertyName = "Name";
            col2.HeaderText = "Nazwa";
            col3 = new DataGridViewTextBoxColumn();
            col3.DataPropertyName = "Result";
            col3.HeaderText = "Wynik";
            col4 = new DataGridViewTextBoxColumn();
            col4.DataPropertyName = "StartTime";
            col4.HeaderText = "Czas początku";
            col5 = new DataGridViewTextBoxColumn();
            col5.DataPropertyName = "StopTime";
            col5.HeaderText = "Czas końca";
            col6 = new DataGridViewTextBoxColumn();
            col6.DataPropertyName = "Comment";
            col6.HeaderText = "Komentarz";

            dataGridView1.Columns.AddRange(col1, col2, col3, col4, col5, col6);
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AllowUserToResizeRows = false;
            // Widths are set by position in AddRange order (0 ID, 1 Name, 2 Result, 3 StartTime, 4
            // StopTime), so col6 keeps the default width.
            dataGridView1.Columns[0].Width = 30;
            dataGridView1.Columns[1].Width = 450;
            dataGridView1.Columns[2].Width = 50;
            dataGridView1.Columns[3].Width = 120;
            dataGridView1.Columns[4].Width = 120;
            dataGridView1.ReadOnly = true;

            // Formatting is hooked here in code, while the double-click handler is hooked in
            // InitializeComponent.
            dataGridView1.CellFormatting += this.DataGridView1_CellFormatting;
        }

        public void SetTestTracker(ActiveTestTracker tracker)
        {
            trackerService = tracker;
        }

        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells report index -1, so only data cells of the Result column are coloured.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 &&
                e.ColumnIndex == this.col3.Index)
            {
                DataGridView view = (DataGridView)this.dataGridView1;

                object itemValue = view.Rows[e.RowIndex].DataBoundItem as SmartGas.WinForms.HelpersUC.Base.TestModel;
                var model = itemValue as SmartGas.WinForms.HelpersUC.Base.TestModel;
                // Runs on each formatting pass, so the colour follows the item's current Result.
                view[e.ColumnIndex, e.RowIndex].Style.BackColor = TestResultColors.RowColor(model.Result);
            }
        }

        public void Init(TestGroup tG, String Description)
        {
            _TestGroup = tG;
            // Each call replaces the data source, so the grid shows only the latest group.
            dataGridView1.DataSource = Testelpers.GetAll(_TestGroup);
            this.lblDescription.Text = Description;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            String  path="";
            SaveFileDialog s = new SaveFileDialog();
            s.AddExtension = true;
            // The order of these pairs fixes the 1-based FilterIndex tested below. Two entries
            // share *.txt, so only the index tells the two log formats apart.
            s.Filter = "Raport|*.docx|Log programu|*.txt|Log transmisji|*.txt|Raport zbiorczy|*.zip|Wszystkie dane|*.sgt";
            s.Title = "Wskaż miejsce gdzie zapisać raport";
            // The yyMMddHHmmss pattern gives twelve digits after the prefix. AddExtension adds the
            // extension of the selected filter.
            s.FileName = String.Format("Raport_{0:yyMMddHHmmss}", DateTime.Now);

            if (s.ShowDialog(this) == DialogResult.OK)
            {
                path = s.FileName;
                // The file is created, overwriting any existing one, before a generator is chosen.
                using (var stream = System.IO.File.Create(path))
                {
                    Raports.IRaportGenerator gen = null;
                    if (s.FilterIndex == 1)
                    {
                        gen = new Raports.DocTestRaport(Properties.Resources.ZNAK_C);
                    }
                    else if (s.FilterIndex == 2)
                    {
                        gen = new Raports.LogTestRaport();
                    }
                    else if (s.FilterIndex == 3)
                    {
                        gen = new Raports.TransmissionTestRaport(TimeSpan.FromMilliseconds(700));
                    }
                    else if (s.FilterIndex == 4)
                    {
                        // Bundles four generators, with the same settings as the single options,
                        // each written under its own entry name.
                        gen = new Raports.CompleteZipTestRaport(new[] {
                            new Tuple<string, Raports.IRaportGenerator>("Raport.docx", new Raports.DocTestRaport(Properties.Resources.ZNAK_C)),
                            new Tuple<string, Raports.IRaportGenerator>("Logs.txt", new Raports.LogTestRaport()),
                            new Tuple<string, Raports.IRaportGenerator>("LogsT.txt", new Raports.TransmissionTestRaport(TimeSpan.FromMilliseconds(700))),
                            new Tuple<string, Raports.IRaportGenerator>("AllData.sgt", new Raports.RawDataRaportSGT())
                            });
                    }
                    else if (s.FilterIndex == 5)
                    {
                        gen = new Raports.RawDataRaportSGT();
                    }
                    // For an index outside 1–5, gen stays null and the created file stays empty.
                    if (gen != null)
                        gen.Generate(_TestGroup, stream);
                }
                // Runs after the using block, so the stream is already closed when the file is
                // shown.
                ProcessHelpers.ShowInExplorer(path);
            }


        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives RowIndex -1 and is skipped.
            if (trackerService != null && e.RowIndex >= 0)
            {
                DataGridView grid = sender as DataGridView;
                // Items that are not a TestModel set ActiveElement to null.
                trackerService.ActiveElement = grid.Rows[e.RowIndex].DataBoundItem as SmartGas.WinForms.HelpersUC.Base.TestModel;
            }
        }

        /// <summary>
        /// components owns imageList1, so disposing it also releases the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the area below the description label, and the button's
        /// Click goes to button4_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TestSummaryUC));
            this.dataGridView1 = new DataGridView();
            this.lblDescription = new Label();
            this.btnReport = new Button();
            this.imageList1 = new ImageList(this.components);
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(-3, 34);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(659, 252);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDescription.AutoEllipsis = true;
            this.lblDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblDescription.Location = new Point(0, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(618, 31);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Opis";
            // 
            // btnReport
            // 
            this.btnReport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnReport.ImageKey = "generetePDF.png";
            this.btnReport.ImageList = this.imageList1;
            this.btnReport.Location = new Point(624, -1);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new Size(32, 32);
            this.btnReport.TabIndex = 5;
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new EventHandler(this.button4_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "generetePDF.png");
            // 
            // TestSummaryUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnReport);
            this.Name = "TestSummaryUC";
            this.Size = new Size(659, 289);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
