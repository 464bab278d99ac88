/*
 * Shows the decoded objects of one packet in a virtual ListView and, for the selected row, fills
 * detail tabs with a visual view, raw bytes, descriptions and table selections. Init resets every
 * view and builds a master only for packets from the device; a null master makes the whole control
 * treat the packet as a request. ShowView then stores the raw objects in lastObj and a parallel
 * array of resolved Obj in lastOb. The list pulls its rows through RetrieveVirtualItem and
 * CacheVirtualItems, and a selection change calls ShowControlForObj, which rebuilds the detail
 * tabs for that one row. btnCsv_Click exports the last selected resolved object to a CSV file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.WinForms.WinApi;
using NLog;
using SmartGas.Common;
using SmartGas.Layers.Objects.StdList.Helpers;
using SmartGas.Objects;
using SmartGas.PacketLayer;
using SmartGas.WinForms.Properties;

namespace SmartGas.WinForms.UI
{
    public partial class RqstObjListUC : UserControl
    {
        /// <summary>
        /// Shared logger; the caught exceptions in this control are logged by message and not
        /// rethrown, so a failing sub-view leaves its tab empty instead of breaking the list.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Resolved object of the current selection, written by ShowControlForObj and read by
        /// btnCsv_Click as the object to export.
        /// </summary>
        private Obj lastSelectedObj;
        /// <summary>
        /// Rows built by CacheVirtualItems, where myCache[k] is the row for list index firstItem +
        /// k. Null means there is no cache, and Init sets it back to null whenever new data is
        /// loaded.
        /// </summary>
        private ListViewItem[] myCache;
        private int firstItem;
        /// <summary>
        /// Catalogue passed to Init; the array from its GetAllObj, kept in objList, supplies the
        /// names, descriptions and templates that the other methods match by header Id.
        /// </summary>
        private IStdObjList stdObjSet;
        private Obj[] objList;
        /// <summary>
        /// Non-null only for packets from the device; isRequest is true exactly when this is null.
        /// </summary>
        private MasterSmartGas master;
        private bool isSlave;
        private IObjDescriptionService objDescService;

        /// <summary>
        /// Raw objects of the shown packet, one per list row in row order. lastOb holds the
        /// resolved Obj at the same index, so lastObj[i] and lastOb[i] both describe the row
        /// numbered i + 1.
        /// </summary>
        private IObjBase[] lastObj;
        private Obj[] lastOb;

        /// <summary>
        /// Replaces the designer texts with resource strings, then switches the list to virtual
        /// mode with six columns whose order must match the string array built by
        /// GetDescription4ObjBaseCols.
        /// </summary>
        public RqstObjListUC()
        {
            InitializeComponent();


            // The count label starts at zero until ShowView writes the real row count.
            lblRqstCount.Text = "0";
            chckSelectFirst.Text = Resources.AutomatycznieWybierajPierwszeZlecenie;
            btnCsv.Text = Resources.ZapiszZlecenie;
            label1.Text = Resources.IlośćZleceń;
            tabPage1.Text = Resources.Wizualizacja;
            tabPage5.Text = Resources.ParametryZlecenia;
            tabPage3.Text = Resources.OpisZlecenia;
            tabPage4.Text = Resources.SuroweBajty;
            tabPage2.Text = Resources.Opis;
            // One description service is created here and handed to every sub-view built later in
            // the visual tab.
            objDescService = new ObjDescriptionService(true);

            listView1.View = View.Details;
            // In virtual mode the list stores no items; every row comes from the
            // RetrieveVirtualItem handler, and VirtualListSize set in ShowView decides how many
            // are requested.
            listView1.VirtualMode = true;
            listView1.MultiSelect = false;

            listView1.Columns.Add("Lp.", 30, HorizontalAlignment.Left);
            listView1.Columns.Add("Mode", 39, HorizontalAlignment.Left);
            listView1.Columns.Add("Id", 50, HorizontalAlignment.Left);
            listView1.Columns.Add("Name", 270, HorizontalAlignment.Left);
            listView1.Columns.Add("Value", 180, HorizontalAlignment.Left);
            listView1.Columns.Add("Raw value (HEX)", 200, HorizontalAlignment.Left);
            // Keeps the selected row highlighted while focus moves into the detail tabs.
            listView1.HideSelection = false;

            listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            // Rows are supplied by these two handlers; selection reaches the detail tabs through
            // SelectedIndexChanged.
            listView1.RetrieveVirtualItem += ListView1_RetrieveVirtualItem;
            listView1.CacheVirtualItems += ListView1_CacheVirtualItems;
            listView1.SelectedIndexChanged += ListView1_SelectedIndexChanged;
        }

        /// <summary>
        /// Passes the 1-based row number and both array entries for the selected row; with no
        /// selection the call with nulls only clears the detail tabs.
        /// </summary>
        private void ListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                ShowControlForObj(listView1.SelectedIndices[0] + 1, lastObj[listView1.SelectedIndices[0]], lastOb[listView1.SelectedIndices[0]]);
            }
            else
            {
                ShowControlForObj(0, null, null);
            }
        }

        /// <summary>
        /// The list announces the range it is about to draw. If that range already lies inside the
        /// cached window nothing is rebuilt; otherwise a new window starting at StartIndex replaces
        /// it. Example: StartIndex 10 and EndIndex 24 give a window of 15 rows, and myCache[0] is
        /// the row for index 10, numbered 11.
        /// </summary>
        private void ListView1_CacheVirtualItems(object sender, CacheVirtualItemsEventArgs e)
        {
            if (myCache != null && e.StartIndex >= firstItem && e.EndIndex <= firstItem + myCache.Length)
            {
                return;
            }
            firstItem = e.StartIndex;
            // EndIndex is inclusive, hence the added one.
            int length = e.EndIndex - e.StartIndex + 1;
            myCache = new ListViewItem[length];
            for (int i = 0; i < length; i++)
            {
                // Row colours: GET rows light green, PUT rows light yellow, and an error header
                // overrides either with white text on red; RetrieveVirtualItem applies the same
                // rules.
                myCache[i] = new ListViewItem(GetDescription4ObjBaseCols(i + firstItem + 1, lastObj[i + firstItem]));
                if (lastObj[i + firstItem].Header.IsGet)
                {
                    myCache[i].BackColor = System.Drawing.Color.LightGreen;
                }
                else if (lastObj[i + firstItem].Header.IsGet == false)
                {
                    myCache[i].BackColor = System.Drawing.Color.LightYellow;
                }
                // Checked after the GET or PUT colour so that an error colour always wins.
                if (lastObj[i + firstItem].Header.IsError)
                {
                    myCache[i].BackColor = System.Drawing.Color.Red;
                    myCache[i].ForeColor = System.Drawing.Color.White;
                }
            }
        }

        /// <summary>
        /// Bounds-checks the index against lastObj before reading both arrays, then shows the
        /// details for that row.
        /// </summary>
        private void ListView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.ItemIndex >= 0 && lastObj != null && lastObj.Length > e.ItemIndex)
            {
                ShowControlForObj(e.ItemIndex + 1, lastObj[e.ItemIndex], lastOb[e.ItemIndex]);
            }
        }

        /// <summary>
        /// Serves one row, taken from the cache when the index lies in the cached window, otherwise
        /// built on the spot with the same colouring. An index outside lastObj leaves e.Item unset.
        /// </summary>
        private void ListView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (e.ItemIndex >= 0 && lastObj != null && lastObj.Length > e.ItemIndex)
            {
                // The cached window is half-open: index firstItem + myCache.Length is already
                // outside it.
                if (myCache != null && e.ItemIndex >= firstItem && e.ItemIndex < firstItem + myCache.Length)
                {
                    e.Item = myCache[e.ItemIndex - firstItem];
                }
                else
                {
                    e.Item = new ListViewItem(GetDescription4ObjBaseCols(e.ItemIndex + 1, lastObj[e.ItemIndex]));
                    if (lastObj[e.ItemIndex].Header.IsGet)
                    {
                        e.Item.BackColor = System.Drawing.Color.LightGreen;
                    }
                    else if (lastObj[e.ItemIndex].Header.IsGet == false)
                    {
                        e.Item.BackColor = System.Drawing.Color.LightYellow;
                    }
                    if (lastObj[e.ItemIndex].Header.IsError)
                    {
                        e.Item.BackColor = System.Drawing.Color.Red;
                        e.Item.ForeColor = System.Drawing.Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// Loads a new packet. objs are its objects, objSet the catalogue, isSlaveDev goes to the
        /// master, and dir chooses request or response handling. A null objSet leaves objList as it
        /// was. Drawing is suspended for the whole reset so the list and tabs repaint once at the
        /// end.
        /// </summary>
        public void Init(IObjBase[] objs, IStdObjList objSet, bool isSlaveDev, PacketDir dir)
        {
            btnCsv.Enabled = false;
            stdObjSet = objSet;
            if (objSet != null)
            {
                // objList feeds the name lookups in GetDescription4ObjBaseCols, the templates in
                // GetObj and the descriptions in ShowControlForObj.
                objList = stdObjSet.GetAllObj();
            }
            isSlave = isSlaveDev;
            this.SuspendDrawing();
            txtRawBytes.Text = "";
            txtDesc.Text = "";
            txtRqstDesc.Text = "";
            // The list size and cache are dropped before lastObj is replaced, so no row request
            // reads indexes of the old array.
            // A virtual list holds no items of its own (Mono refuses to clear one); its size is reset below.
            if (!listView1.VirtualMode) listView1.Items.Clear();
            listView1.VirtualListSize = 0;
            myCache = null;
            firstItem = 0;

            // An empty array makes the list handlers, which check lastObj.Length, see no rows
            // until ShowView stores the new ones.
            lastObj = new IObjBase[0];

            // Sub-views in the visual tab are disposed first, because Clear below only detaches
            // them.
            if (tabPage1.Controls.Count > 0)
            {
                foreach (var control in tabPage1.Controls)
                {
                    (control as Control).Dispose();
                }
            }
            tabPage1.Controls.Clear();
            txtObjDesc.Text = "";
            // The count stays empty when objs is null; ShowView writes it otherwise.
            lblRqstCount.Text = "";

            if (objs != null)
            {
                // The creator and the master take their mode from dir. Only FromDevice builds a
                // master, and a null master makes isRequest true for GetObj, GetDesc and
                // ShowControlForObj.
                var objF = new ObjectLayerCreator(dir == PacketDir.FromDevice);
                ObjectLayer ol = objF.Create(null);

                if (dir == PacketDir.FromDevice)
                {
                    master = new MasterSmartGas(ol, stdObjSet, isSlave, true);
                }
                else
                {
                    master = null;
                }

                // Only reached for non-null objs, so with null objs the list keeps zero rows.
                ShowView(objs);
            }
            this.ResumeDrawing();
        }

        /// <summary>
        /// True when no master exists, that is for any direction other than FromDevice.
        /// </summary>
        private bool isRequest
        {
            get { return master == null; }
        }

        /// <summary>
        /// Builds the six column texts in constructor order: row number, GET or PUT, the Id as 0x
        /// and three uppercase hex digits (Id 26 gives "0x01A"), the catalogue name (empty when not
        /// found or objList is null), the value text from GetDesc and the hex of the data bytes for
        /// data objects. idx is 1-based and lastOb[idx - 1] is the resolved object of the same row,
        /// so ShowView must have filled lastOb first.
        /// </summary>
        private string[] GetDescription4ObjBaseCols(int idx, IObjBase ob)
        {
            if (ob != null)
            {
                string name = "";
                if (objList != null)
                {
                    Obj ll = objList.FirstOrDefault(w => w.Id == ob.Header.Id);
                    if (ll != null)
                    {
                        name = ll.Name;
                    }
                }
                string valueStr = "";
                if (ob is IObjDataBase)
                {
                    valueStr = HexHelpers.GetBytesToString((ob as IObjDataBase).ValueData);
                }

                return new string[]
                           {
                               idx.ToString(),
                               ob.Header.IsGet ? "GET" : "PUT",
                               "0x" + ob.Header.Id.ToString("X3"),
                               name,
                               GetDesc(lastOb[idx - 1], ob),
                               valueStr
                           };
            }
            // A null entry yields no column texts.
            return null;
        }

        /// <summary>
        /// Stores the raw objects, resolves each one through GetObj into lastOb in the same order,
        /// then updates the mode label, the count and VirtualListSize. Setting VirtualListSize is
        /// what makes the list start asking for rows, so it happens after both arrays are in place.
        /// </summary>
        private void ShowView(IObjBase[] el)
        {
            lastObj = el;

            if (el != null && el.Length > 0)
            {
                // Resolution runs once per packet here, so the list handlers and the selection
                // only index into lastOb.
                lastOb = el.Select(z => GetObj(z)).ToArray();
            }

            // Control.Invoke runs the block on the control's own thread and waits until it has
            // finished.
            Invoke(new Action(() =>
                         {
                             if (isRequest)
                             {
                                 lblMode.ForeColor = System.Drawing.Color.Navy;
                             }
                             else
                             {
                                 lblMode.ForeColor = System.Drawing.Color.DarkRed;
                             }
                             lblMode.Text = (isRequest ? " REQUEST" : " RESPONSE");
                             lblRqstCount.Text = lastObj.Length.ToString();
                             listView1.VirtualListSize = lastObj.Length;

                             // Column 5 is the raw hex column; it is sized to its header text.
                             listView1.AutoResizeColumn(5, ColumnHeaderAutoResizeStyle.HeaderSize);

                             if (chckSelectFirst.Checked && listView1.VirtualListSize > 0)
                             {
                                 // Adding index 0 raises SelectedIndexChanged, which fills the
                                 // detail tabs for row 1 at once.
                                 listView1.SelectedIndices.Add(0);
                             }

                         }));
        }

        /// <summary>
        /// Resolves one raw object on a deep copy, so the entry in lastObj stays as received. For
        /// requests the catalogue entry with the same Id is used: no match wraps the copy in an
        /// ObjTst, and a match receives the copy through ExecuteResponse when the copy is a data
        /// object. Responses are resolved by the master. Null input gives null.
        /// </summary>
        private Obj GetObj(IObjBase itemOb)
        {
            if (itemOb != null)
            {
                var item = itemOb.DeepClone();
                if (isRequest)
                {
                    var rq = objList.FirstOrDefault(w => w.Id == item.Header.Id);
                    if (rq == null)
                    {
                        rq = new ObjTst(item, null);
                    }
                    else if (item is IObjDataBase)
                    {
                        // The order of clone and ExecuteResponse differs: for IDefintion templates
                        // the catalogue entry itself receives the response and is then cloned,
                        // while for others only the clone receives it.
                        if (rq is IDefintion)
                        {
                            rq.ExecuteResponse(item, true);
                            rq = rq.DeepClone<Obj>();
                        }
                        else
                        {
                            rq = rq.DeepClone<Obj>();
                            rq.ExecuteResponse(item, true);
                        }
                    }
                    // A matched entry whose copy is not a data object is returned as the catalogue
                    // instance itself, not a copy.
                    return rq;
                }

                // master is non-null here because isRequest is false.
                return master.GetObj(item);
            }
            return null;
        }

        /// <summary>
        /// Text for the Value column. Error and PUT entries show the result of the last operation
        /// instead of a value; tables, composites and definitions show "..." because their content
        /// appears in the visual tab; anything else shows ValueStr. In request mode only data
        /// objects get a text, all others an empty string.
        /// </summary>
        private string GetDesc(Obj objItem, IObjBase objBase)
        {
            if (objItem != null)
            {
                if (isRequest)
                {
                    if (objItem != null && objBase is IObjDataBase && objBase != null)
                    {
                        if (objBase.Header.IsError || (!objBase.Header.IsGet && (!(objBase is IObjDataBase))))
                        {
                            return objItem.LastOperation.ToString();
                        }
                        if (objItem is ObjTabList)
                        {
                            return "...";
                        }
                        if (objItem is IObjDataComposite)
                        {
                            return "...";
                        }
                        if (objItem is ObjDefinition)
                        {
                            return "...";
                        }
                        // Newlines become spaces so the value fits a single list row.
                        return objItem.ValueStr.Replace('\n', ' ');
                    }
                }
                else if (objBase != null)
                {
                    // In response mode a PUT row shows the operation result and a GET row shows
                    // the value that was read.
                    if (objBase.Header.IsError || !objBase.Header.IsGet)
                    {
                        return objItem.LastOperation.ToString();
                    }
                    if (objItem is ObjTabList)
                    {
                        return "...";
                    }
                    if (objItem is IObjDataComposite)
                    {
                        return "...";
                    }
                    if (objItem is ObjDefinition)
                    {
                        return "...";
                    }
                    return objItem.ValueStr.Replace('\n', ' ');
                }
            }
            return "";
        }

        /// <summary>
        /// Clears every detail view and disposes the previous visual sub-view, then fills the views
        /// for one row: itemOb is the raw object and objItem its resolved form. The visual tab then
        /// depends on mode and resolved type: a result label or text, a table view, a composite
        /// view, a definition view or a plain text box. Called with nulls, it only clears.
        /// </summary>
        private void ShowControlForObj(int idx, IObjBase itemOb, Obj objItem)
        {
            lastSelectedObj = objItem;
            // Reset first so a row without table selections does not keep showing those of the
            // previous row.
            tableParamsSelect1.Selections = null;
            txtDesc.Text = "";
            btnCsv.Enabled = false;
            txtObjDesc.Text = "";
            txtRawBytes.Text = "";
            txtRqstDesc.Text = "";

            if (tabPage1.Controls.Count > 0)
            {
                foreach (var control in tabPage1.Controls)
                {
                    (control as Control).Dispose();
                }
            }
            tabPage1.Controls.Clear();

            if (itemOb != null)
            {
                if (itemOb is ObjTab)
                {
                    tableParamsSelect1.Selections = ((itemOb as ObjTab).Selections);
                }

                // BitConverter writes bytes as dash-separated pairs; the dashes become spaces, so
                // bytes 0x0A and 0x1F show as "0A 1F".
                txtRawBytes.Text = BitConverter.ToString(itemOb.GetBinary()).Replace("-", " ");
                txtRqstDesc.Text = (itemOb).ToString();
                if (objList != null)
                {
                    try
                    {
                        // When no catalogue entry matches, FirstOrDefault gives null and reading
                        // Description throws; the catch logs it and the CSV button stays disabled.
                        txtDesc.Text = objList.FirstOrDefault(w => w.Id == itemOb.Header.Id).Description;
                        btnCsv.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message);
                    }
                }

                if (isRequest)
                {
                    if (objItem != null && itemOb is IObjDataBase)
                    {
                        txtObjDesc.Text = objItem.ToString();

                        if (itemOb != null)
                        {
                            // && binds tighter than ||, so this branch takes errors, or PUT
                            // entries that are not data objects.
                            if (itemOb.Header.IsError || (!itemOb.Header.IsGet) && !(itemOb is IObjDataBase))
                            {
                                Label lbl = new Label();
                                if (objItem.InitObj.Header.IsError)
                                {
                                    lbl.ForeColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    lbl.ForeColor = System.Drawing.Color.Green;
                                }
                                lbl.Text = objItem.LastOperation.ToString();
                                lbl.Dock = DockStyle.Fill;
                                tabPage1.Controls.Add(lbl);
                            }
                            else if (objItem is ObjTabList)
                            {
                                try
                                {
                                    GetTabUC tab = new GetTabUC();
                                    tab.Init(objItem as ObjTabList, stdObjSet, objDescService);

                                    tab.Dock = DockStyle.Fill;
                                    tabPage1.Controls.Add(tab);
                                    // Request mode passes true as the second argument of SetState;
                                    // the response branches pass false.
                                    tableParamsSelect1.SetState(itemOb.Header.IsGet, true, (itemOb as ObjTab).Selections, (objItem as ObjTabList).ObjToSave);
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex.Message);
                                }
                            }
                            else if (objItem is IObjDataComposite)
                            {
                                try
                                {
                                    var obj = new ObjDataCompositeUC(objItem as IObjDataComposite, objDescService);
                                    obj.Dock = DockStyle.Fill;
                                    tabPage1.Controls.Add(obj);
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex.Message);
                                }
                            }
                            else if (objItem is ObjDefinition)
                            {
                                try
                                {
                                    ObjDefinitionUC def = new ObjDefinitionUC();
                                    def.Dock = DockStyle.Fill;
                                    def.Init(objItem as ObjDefinition, stdObjSet, true);
                                    tabPage1.Controls.Add(def);
                                }
                                catch (Exception ex)
                                {
                                    // When the definition view fails, the raw value string is
                                    // shown in a read-only text box instead.
                                    logger.Error(ex.Message);
                                    TextBox txt = new TextBox();
                                    txt.Text = objItem.ValueStr;
                                    txt.Dock = DockStyle.Fill;
                                    txt.ReadOnly = true;
                                    txt.Margin = new Padding(3, 2, 2, 5);
                                    tabPage1.Controls.Add(txt);
                                }
                            }
                            else
                            {
                                var txt = new TextBox();
                                txt.Dock = DockStyle.Fill;
                                txt.ReadOnly = true;
                                txt.Margin = new Padding(3, 2, 2, 5);
                                txt.Multiline = true;
                                txt.Text = objItem.ValueStr;
                                tabPage1.Controls.Add(txt);
                            }
                        }
                    }
                    else if (itemOb is ObjTab && itemOb != null)
                    {
                        // Requests without data that are tables list their selections one per
                        // line, or the whole-object resource text when there are none.
                        RichTextBox txt = new RichTextBox();
                        txt.Dock = DockStyle.Fill;
                        txt.ReadOnly = true;
                        txt.Margin = new Padding(3, 2, 2, 5);
                        tabPage1.Controls.Add(txt);
                        var strbld = new System.Text.StringBuilder();
                        if ((itemOb as ObjTab).Selections != null && (itemOb as ObjTab).Selections.Length > 0)
                        {
                            foreach (var sel in (itemOb as ObjTab).Selections)
                            {
                                strbld.AppendLine(sel.ToString());
                            }
                        }
                        else
                        {
                            strbld.AppendLine(Resources.CałyObiekt);
                        }
                        txt.Text = strbld.ToString();

                        if (objItem is ObjTabList)
                        {
                            tableParamsSelect1.SetState(itemOb.Header.IsGet, true, (itemOb as ObjTab).Selections, (objItem as ObjTabList).ObjToSave);
                        }
                    }
                }
                else
                {
                    // In response mode objItem comes from the master, and the header of its
                    // InitObj decides whether an operation result or the read content is shown.
                    txtObjDesc.Text = objItem.ToString();

                    if (objItem.InitObj != null)
                    {
                        // Errors and PUT results become one red or green text: for tables the
                        // selections come first, and the last operation result is appended to
                        // them.
                        if (objItem.InitObj.Header.IsError || !objItem.InitObj.Header.IsGet)
                        {
                            RichTextBox txt = new RichTextBox();
                            txt.Margin = new Padding(3, 2, 2, 5);
                            txt.ReadOnly = true;
                            txt.Multiline = true;
                            if (objItem.InitObj.Header.IsError)
                            {
                                txt.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                txt.ForeColor = System.Drawing.Color.Green;
                            }
                            if (objItem.InitObj is ObjTab)
                            {
                                ObjTab tab = (objItem.InitObj as ObjTab);
                                var strb = new System.Text.StringBuilder();
                                if (tab.Selections != null)
                                {
                                    foreach (var sel in tab.Selections)
                                    {
                                        strb.AppendLine(sel.ToString());
                                    }
                                }
                                // A null and an empty selection list both produce the whole-object
                                // text.
                                if (tab.Selections == null || tab.Selections.Length == 0)
                                {
                                    strb.AppendLine(Resources.CałyObiekt);
                                }
                                txt.Text = strb.ToString();

                                if (objItem is ObjTabList)
                                {
                                    tableParamsSelect1.SetState(itemOb.Header.IsGet, false, (itemOb as ObjTab).Selections, (objItem as ObjTabList).ObjToSave);
                                }
                            }

                            txt.Text += objItem.LastOperation.ToString();
                            txt.Dock = DockStyle.Fill;
                            tabPage1.Controls.Add(txt);
                        }
                        else if (objItem is ObjTabList)
                        {
                            try
                            {
                                GetTabUC tab = new GetTabUC();
                                tab.Init(objItem as ObjTabList, stdObjSet, objDescService);

                                tab.Dock = DockStyle.Fill;
                                tabPage1.Controls.Add(tab);
                                if (objItem is ObjTabList)
                                {
                                    tableParamsSelect1.SetState(itemOb.Header.IsGet, false, (itemOb as ObjTab).Selections, (objItem as ObjTabList).ObjToSave);
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex.Message);
                            }
                        }
                        else if (objItem is IObjDataComposite)
                        {
                            try
                            {
                                var obj = new ObjDataCompositeUC(objItem as IObjDataComposite, objDescService);
                                obj.Dock = DockStyle.Fill;
                                tabPage1.Controls.Add(obj);
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex.Message);
                            }
                        }
                        else if (objItem is ObjDefinition)
                        {
                            try
                            {
                                ObjDefinitionUC def = new ObjDefinitionUC();
                                def.Dock = DockStyle.Fill;
                                def.Init(objItem as ObjDefinition, stdObjSet, true);
                                tabPage1.Controls.Add(def);
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex.Message);

                                // When the definition view fails, the text comes from the
                                // description service, given the catalogue entries for every row
                                // of the packet; if that also throws, ValueStr is shown and only a
                                // warning is logged.
                                string ll = "";
                                try
                                {
                                    ll = objDescService.GetDescription(objItem,
                                        lastObj.Select(z => objList.FirstOrDefault(w => w.Id == z.Header.Id)).ToArray());
                                }
                                catch (Exception ex1)
                                {
                                    ll = objItem.ValueStr;
                                    logger.Warn(ex1.Message);
                                }
                                TextBox txt = new TextBox();
                                txt.Multiline = true;
                                txt.Text = ll;
                                txt.Dock = DockStyle.Fill;
                                txt.ReadOnly = true;
                                txt.Margin = new Padding(3, 2, 2, 5);
                                tabPage1.Controls.Add(txt);
                            }
                        }
                        else
                        {
                            // Other objects get the same description-service text with the same
                            // ValueStr fallback.
                            string ll = "";
                            try
                            {
                                ll = objDescService.GetDescription(objItem,
                                    lastObj.Select(z => objList.FirstOrDefault(w => w.Id == z.Header.Id)).ToArray());
                            }
                            catch (Exception ex1)
                            {
                                ll = objItem.ValueStr;
                                logger.Warn(ex1.Message);
                            }
                            TextBox txt = new TextBox();
                            txt.Multiline = true;
                            txt.Text = ll;
                            txt.Dock = DockStyle.Fill;
                            txt.ReadOnly = true;
                            txt.Margin = new Padding(3, 2, 2, 5);
                            tabPage1.Controls.Add(txt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exports lastSelectedObj, the resolved object of the selected row, to a CSV file chosen
        /// by the user, suggesting the object name as file name. Tables use SaveComplexObj, except
        /// the access-permissions object, which is written by SavePermissionObj; composites use
        /// SaveComplexObj; anything else is added as a simple object and saved. After saving, the
        /// file is shown in the file explorer, and any failure is logged and shown in a message.
        /// </summary>
        private void btnCsv_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                try
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    Master.SaveObjToCsv objSaveToCsv = new Master.SaveObjToCsv();
                    saveFileDialog1.Title = Resources.WskażGdzieZapisaćDaneObiektu;
                    saveFileDialog1.FileName = lastSelectedObj.Name + ".csv";
                    saveFileDialog1.Filter = Resources.PlikiCSV + "|*.csv";

                    if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                    {
                        bool show = true;
                        if (lastSelectedObj is ObjTabList)
                        {
                            // The permissions object is recognised by its Id alone.
                            if (lastSelectedObj.Id != SmartGasDic.WPP_ACCESS_PERMISSIONS)
                            {
                                objSaveToCsv.SaveComplexObj((lastSelectedObj as ObjTabList), saveFileDialog1.FileName);
                            }
                            else
                            {
                                objSaveToCsv.SavePermissionObj((lastSelectedObj as ObjTabList), saveFileDialog1.FileName);
                            }
                        }
                        else if (lastSelectedObj is IObjDataComposite)
                        {
                            objSaveToCsv.SaveComplexObj((lastSelectedObj as IObjDataComposite), saveFileDialog1.FileName);
                        }
                        else
                        {
                            // Simple objects are queued first; Save then writes what was queued to
                            // the chosen file.
                            objSaveToCsv.AddSimpleObjectToSave(lastSelectedObj);
                            objSaveToCsv.Save(saveFileDialog1.FileName);
                        }

                        if (show)
                        {
                            ProcessHelpers.ShowInExplorer(saveFileDialog1.FileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message);
                    this.ShowExceptionMessage(ex);
                }
            }
        }
    }
}
