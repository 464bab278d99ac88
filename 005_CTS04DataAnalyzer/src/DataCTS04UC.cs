/*
 * Loads a byte dump, splits it into GazModem frames and shows them in three views: a grid of
 * frames next to a hex dump, a tab set of CTS04 information items and a tab set of GazModem data
 * items. Init drives everything: it sets the shared storage, parses the frames, works out which
 * byte ranges match no frame and lets each frame initialize the data items. It then binds the grid
 * and builds the nested tab controls. The framesWr and noDataRanges fields that Init fills are
 * read later by the grid selection handler to colour the hex dump.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.GazModem;

namespace CTS04DataAnalyzer
{
    public partial class DataCTS04UC : UserControl
    {
        /// <summary>
        /// Set by Init and used as the caption of the error message box.
        /// </summary>
        public string Title { get; private set; }

        public DataCTS04UC()
        {
            InitializeComponent();
            m_DataStorage = new GMData(null, null, null, null);

            // With column generation off, only the four designer columns appear, each bound
            // through its DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.AllowUserToResizeColumns = false;

            
        }

        /// <summary>
        /// Builds a fresh set of CTS04 items on each call, so a new Init never sees data left over
        /// from an earlier load.
        /// </summary>
        private IGMDataItem[] getCts04InfoItems()
        {
            return new IGMDataItem[] { new CTS04PlateDataItem(), new CTS04EventsAlarmsDataItem(CTS04Config.AlarmsEventsStorage.GetAlarmsDescriptions(CTS04Config.AlarmsEventsStorage.GetAlarmsPath())),
            new CTS04DiagnosticDataItem()};
        }

        /// <summary>
        /// Items must be created after m_DataStorage is assigned, since most of them receive it.
        /// Array order is priority order: Init gives each frame to the first item whose Initialize
        /// accepts it. isPlumMom only swaps the momentary item at slot 7 for its PLUM variant.
        /// </summary>
        private IGMDataItem[] getGmDataItems(bool isPlumMom)
        {
            IGMDataItem momentaryDpIdx = new MomentaryDPIdxsDataItem(m_DataStorage);
            if (isPlumMom)
            {
                momentaryDpIdx = new MomentaryDPIdxsDataItemPLUM(m_DataStorage);
            }

            return new IGMDataItem[]{
                     new Info00DataItem(), //0
                     new Info09DataItem(), //1
                     new Info27DataItem(), //2

                     new TimeGM2DataItem(),//3
                     new DPTableDataItem(m_DataStorage), //4
                     new KWDBTableDataItem(m_DataStorage), //5
                     new ZDTableDataItem(m_DataStorage), //6

                     momentaryDpIdx, //7
                     new CurrentDataGM2DataItem(m_DataStorage), //8
                     new EventsGM2DataItem(m_DataStorage), //9
                     new EventsGM3DataItem(m_DataStorage), //10
                     new DRDGM1DataItem(), //11
                     new DRDGM1ColumnsDataItem(), //12
                     new DROGM2DataItem(m_DataStorage), //13
                     new DRDGM3DataItem(m_DataStorage), //14
                     new DRChGM3DataItem(m_DataStorage), //15
                        
                    
                     new EventsGM1DataItem(), //16
                     new CurrentDataGM1DataItem(), //17
                     new DROGM1DataItem(), //18
                    
             };
        }

        /// <summary>
        /// Walks framesWr in order and collects the gaps between frames as [start, stop) byte
        /// ranges. Example with dataLen 100 and frames at 0–20 and 30–50: the first frame starts at
        /// 0, so startRange becomes 20. The second starts at 30, so [20,30) is added and startRange
        /// becomes 50. After the loop, [50,100) is added.
        /// </summary>
        public List<IndexRangeHelper> FindNotRecognizedRanges(FrameWr[] frames, int dataLen)
        {
            List<IndexRangeHelper> notMatchedRanges = new List<IndexRangeHelper>();

            int startRange = 0;
            int stopRange = dataLen;

            for (int i = 0; i < framesWr.Length; i++)
            {
                if (framesWr[i].StartIdx == startRange)
                {
                    startRange += framesWr[i].Frame.RawFrame.Length;
                }
                else
                {
                    notMatchedRanges.Add(new IndexRangeHelper(startRange, framesWr[i].StartIdx));
                    startRange = framesWr[i].StopIdx;
                }
            }

            if (startRange < stopRange)
            {
                notMatchedRanges.Add(new IndexRangeHelper(startRange, stopRange));
            }

            return notMatchedRanges;
        }

        /// <summary>
        /// Runs through Invoke, so it can be called from a non-UI thread.
        /// </summary>
        public static void AppendText(RichTextBox box, string text, Color color)
        {
            box.Invoke(new Action(() =>
            {
                // A zero-length selection at the end makes the colour apply only to the appended
                // text.
                box.SelectionStart = box.TextLength;
                box.SelectionLength = 0;
                box.SelectionColor = color;
                box.AppendText(text);
                // Restores the default colour so that later text does not inherit the highlight.
                box.SelectionColor = box.ForeColor;
            }));
        }

        FrameWr[] framesWr = new FrameWr[0];
        /// <summary>
        /// Each frame gets a 1-based number (the first frame is 1) for the grid's Lp. column,
        /// together with the storage.
        /// </summary>
        private void AnalyzeRawFrames(FrameWr[] frames, IGMDataStorage ds)
        {
            List<FrameWrapper> frameWrappers = new List<FrameWrapper>();
            for (int fIdx = 0; fIdx < frames.Length; fIdx++)
            {
                frameWrappers.Add(new FrameWrapper(frames[fIdx], fIdx + 1, ds));
            }

            dataGridView1.DataSource = frameWrappers;
        }

        public GMData DataStor { get { return m_DataStorage; } }

        /// <summary>
        /// A null ds is replaced with an empty GMData so that items built afterwards never receive
        /// null.
        /// </summary>
        public void Init(string title, byte[] allData, GMData ds, bool isPlumMom)
        {
            Title = title;
            m_DataStorage = ds;

            if (m_DataStorage == null)
            {
                m_DataStorage = new GMData(null, null, null, null);
            }

            IGMDataItem[] gmDataItems = getGmDataItems(isPlumMom);
            IGMDataItem[] cts04InfoItems = getCts04InfoItems();

            lblLength.Text = "0";
            lblOffset.Text = "0";
            rchAllData.SuspendDrawing();
            // The dump has two hex characters per byte because the dashes are removed; GetTxtIdx
            // relies on this.
            rchAllData.Text = BitConverter.ToString(allData, 0).Replace("-", "");
            rchAllData.ResumeDrawing();
            lblAllDataSize.Text = string.Format("Wczytane bajty: {0}", allData.Length.ToString("N0"));

            try
            {
                // noDataRanges is computed right after framesWr is assigned because
                // FindNotRecognizedRanges reads the field.
                framesWr = GazModemHelpers.GetFramesWrapped(allData, new GazModemProtocolSettings(), UInt32.MaxValue);
                noDataRanges = FindNotRecognizedRanges(framesWr, allData.Length);

                long allFramesSize = 0;
                foreach (var item in framesWr)
                {
                    allFramesSize += item.Frame.RawFrame.Length;
                }


                dataGridView1.DataSource = null;
                tpGMData.Controls.Clear();
                tpCTS04.Controls.Clear();

                // Unrecognized bytes are the input length minus the summed raw frame lengths, for
                // example 100 − 40 = 60.
                lblNotAnalyzedData.Text = string.Format("Nierozpoznane bajty: {0}", (allData.Length - allFramesSize).ToString("N0"));

                // A frame can feed at most one GM item and at most one CTS04 item: each inner loop
                // stops at the first item whose Initialize returns true.
                foreach (var gmFrame in framesWr)
                {
                    foreach (var gmItem in gmDataItems)
                    {
                        if (gmItem.Initialize(gmFrame.Frame))
                        {
                            break;
                        }
                    }

                    foreach (var gmItem in cts04InfoItems)
                    {
                        if (gmItem.Initialize(gmFrame.Frame))
                        {
                            break;
                        }
                    }
                }

                // Binding happens only after the data items have consumed the frames, so the grid
                // and the tabs describe the same parse.
                AnalyzeRawFrames(framesWr, m_DataStorage);

                tpCTS04.Controls.Clear();
                tpGMData.Controls.Clear();

                TabControl tabControl = new TabControl();

                tabControl.ItemSize = new Size(100, 30);
                tabControl.Multiline = true;
                tabControl.Appearance = TabAppearance.FlatButtons;
                tabControl.Dock = DockStyle.Fill;

                var tabs2 = new List<TabPage>();

                // Only items whose InitData returns a control get a tab; items that matched no
                // frame are expected to return null.
                foreach (var item in cts04InfoItems)
                {
                    Control infoCtrl = item.InitData();
                    if (infoCtrl != null)
                    {
                        var tabPage = new TabPage(item.Title);
                        tabPage.Controls.Add(infoCtrl);

                        tabs2.Add(tabPage);
                    }
                }

                if (tabs2.Count > 0)
                {
                    tabControl.TabPages.AddRange(tabs2.ToArray());
                }

                tpCTS04.Controls.Add(tabControl);

                TabControl tabControl2 = new TabControl();

                tabControl2.ItemSize = new Size(100, 30);
                tabControl2.Multiline = true;
                tabControl2.Appearance = TabAppearance.FlatButtons;
                tabControl2.Dock = DockStyle.Fill;

                var tabs = new List<TabPage>();

                foreach (var item in gmDataItems)
                {
                    // An exception from one GM item's InitData skips only that item's tab and
                    // leaves the rest of the page intact.
                    try
                    {
                        Control infoCtrl = item.InitData();
                        if (infoCtrl != null)
                        {
                            var tabPage = new TabPage(item.Title);
                            tabPage.AutoScroll = true;
                            tabPage.Controls.Add(infoCtrl);

                            tabs.Add(tabPage);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }

                if (tabs.Count > 0)
                {
                    tabControl2.TabPages.AddRange(tabs.ToArray());
                }

                tpGMData.Controls.Add(tabControl2);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        List<IndexRangeHelper> noDataRanges = new List<IndexRangeHelper>();

        /// <summary>
        /// Converts a byte offset into a character offset in the hex dump, for example byte 5 →
        /// character 10.
        /// </summary>
        private int GetTxtIdx(int dataIdx)
        {
            return dataIdx * 2;
        }

        /// <summary>
        /// Repaints in layers, and the order matters because each later step overwrites the colour
        /// of earlier ones: first all text blue, then unrecognized ranges yellow on red, then the
        /// selected frame lime on black.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                rchAllData.SuspendDrawing();
                this.Invoke(new MethodInvoker(() =>
                {
                    rchAllData.SelectionStart = 0;
                    rchAllData.SelectionLength = rchAllData.TextLength;
                    rchAllData.SelectionColor = Color.Blue;
                    rchAllData.SelectionBackColor = Color.Transparent;
                }));
                foreach (var notMached in noDataRanges)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        rchAllData.SelectionStart = GetTxtIdx(notMached.StartIdx);
                        // Each byte is two characters, so a range of 10 bytes selects 20
                        // characters.
                        rchAllData.SelectionLength = notMached.Length * 2;
                        rchAllData.SelectionColor = Color.Yellow;
                        rchAllData.SelectionBackColor = Color.Red;
                    }));
                }

                // With several selected rows, each one is highlighted, but the frame view and the
                // offset and length labels end up showing the last row processed.
                for (int i = 0; i < dataGridView1.SelectedRows.Count; i++)
                {
                    var frameWrapper = dataGridView1.SelectedRows[i].DataBoundItem as FrameWrapper;

                    rawFrameControl1.ShowFrame(frameWrapper);
                    rawFrameControl1.Visible = true;

                    // Example: a frame at bytes 20–30 selects characters 40 to 60, and the labels
                    // show offset 20 and length 10.
                    rchAllData.SelectionStart = GetTxtIdx(frameWrapper.StartIdx);
                    rchAllData.SelectionLength = GetTxtIdx(frameWrapper.StopIdx - frameWrapper.StartIdx);
                    rchAllData.SelectionColor = Color.Lime;
                    rchAllData.SelectionBackColor = Color.Black;
                    lblOffset.Text = frameWrapper.StartIdx.ToString("N0");
                    lblLength.Text = (frameWrapper.StopIdx - frameWrapper.StartIdx).ToString("N0");
                }

                // Scrolls so the last highlighted frame is visible before drawing resumes.
                rchAllData.ScrollToCaret();
                rchAllData.ResumeDrawing();
            }
        }

        /// <summary>
        /// Colours each row by direction, with answers in light green and all other frames in light
        /// pink; header rows (index −1) and rows not bound to a FrameWrapper are skipped.
        /// </summary>
        private void dataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                var item = dataGridView1.Rows[e.RowIndex].DataBoundItem as FrameWrapper;
                if (item != null)
                {
                    if (item.IsAnswer)
                    {
                        dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                }
            }
        }
    }
}
