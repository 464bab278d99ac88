/*
 * Shows a decoded packet as a virtual list of its object actions and, for the selected row, a set
 * of detail tabs. Either Init overload resets every panel, parses the packet body through an
 * ObjectLayer and hands its ObjActions to ShowView. ShowView stores them in lastObj, resolves each
 * one into an Obj in the parallel array lastOb and sizes the list. The ListView then pulls rows on
 * demand through RetrieveVirtualItem and CacheVirtualItems, which build cells from those two
 * arrays with GetDescription4ObjBaseCols and GetDesc. Selecting a row calls ShowControlForObj,
 * which rebuilds the visualization tab and remembers the object for the CSV export button, while
 * whether master is set decides request or response handling throughout.
 */
namespace SmartGas.WinForms.UI
{
    using SmartGas;
    using SmartGas.Common;
    using SmartGas.Objects;
    using SmartGas.Layers.Objects.StdList;
    using SmartGas.Layers.Objects.StdList.Helpers;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using EvmeLix;
    using EvmeLix.WinForms.WinApi;
    using SmartGasObjCreator.TabSels;
    using PacketLayer;
    using SmartGas.WinForms.CommonControls;
    using SmartGas.WinForms.UI.Master;
    using NLog;

    public class PacketVisUC : UserControl
    {
        /// <summary>
        /// Shared NLog logger. The display code logs exception messages here instead of letting
        /// them escape, so a failing detail view leaves the rest of the control usable.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Obj shown by the last ShowControlForObj call. btnCsv_Click exports it and takes the file
        /// name from its Name, so it has to follow the current selection.
        /// </summary>
        private Obj lastSelectedObj = null;

        /// <summary>
        /// Rows prepared by ListView1_CacheVirtualItems. Element 0 is the row at list index
        /// firstItem, so list index n is found at myCache[n - firstItem].
        /// </summary>
        private ListViewItem[] myCache;
        /// <summary>
        /// List index of myCache[0]. It is reset to 0 together with myCache whenever a new packet
        /// is loaded.
        /// </summary>
        private int firstItem;

        /// <summary>
        /// The designer layout is built first, and only then are captions replaced by resource
        /// strings and the list reconfigured. Settings made here therefore win over
        /// InitializeComponent: the header, hidden there, becomes a non-clickable header.
        /// </summary>
        public PacketVisUC()
        {
            InitializeComponent();
            lblRqstCount.Text =  "0";
            tabPage9.Text = Properties.Resources.ListaZleceń;
            chckSelectFirst.Text = Properties.Resources.AutomatycznieWybierajPierwszeZlecenie;
            btnCsv.Text = Properties.Resources.ZapiszZlecenie;
            label1.Text = Properties.Resources.IlośćZleceń;
            tabPage1.Text = Properties.Resources.Wizualizacja;
            tabPage5.Text = Properties.Resources.ParametryZlecenia;
            tabPage3.Text = Properties.Resources.OpisZlecenia;
            tabPage4.Text = Properties.Resources.SuroweBajty;
            tabPage2.Text = Properties.Resources.Opis;
            tabPage6.Text = Properties.Resources.Opis;
            rch_PacketRaw.Text = "";

            this.objDescService = new ObjDescriptionService(true);

            // In virtual mode the ListView holds no items. Its row count comes from
            // VirtualListSize and each row is requested through RetrieveVirtualItem. The six
            // columns match, in order, the six strings returned by GetDescription4ObjBaseCols.
            listView1.View = View.Details;
            listView1.VirtualMode = true;
            listView1.MultiSelect = false;
            listView1.Columns.Add("Lp.", 30, HorizontalAlignment.Left);
            listView1.Columns.Add("Mode", 39, HorizontalAlignment.Left);
            listView1.Columns.Add("Id", 50, HorizontalAlignment.Left);
            listView1.Columns.Add("Name", 270, HorizontalAlignment.Left);
            listView1.Columns.Add("Value", 180, HorizontalAlignment.Left);
            listView1.Columns.Add("Raw value (HEX)", 200, HorizontalAlignment.Left);
            listView1.HideSelection = false;
            listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;


            // A virtual list needs a RetrieveVirtualItem handler as soon as VirtualListSize is
            // above zero, which first happens in ShowView.
            listView1.RetrieveVirtualItem += ListView1_RetrieveVirtualItem;
            listView1.CacheVirtualItems += ListView1_CacheVirtualItems;
            listView1.SelectedIndexChanged += ListView1_SelectedIndexChanged;
        }

        /// <summary>
        /// List rows are 0-based while the displayed number is 1-based, hence the +1; lastObj and
        /// lastOb share the row index. With no selection, ShowControlForObj(0, null, null) clears
        /// the detail tabs and disables the CSV button.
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
        /// The ListView calls this with an inclusive index range it is about to show. Example: with
        /// firstItem 10 and a 20-item cache, a request for rows 12..25 returns early. A request for
        /// rows 40..55 instead rebuilds the cache as 16 items starting at 40.
        /// </summary>
        private void ListView1_CacheVirtualItems(object sender, CacheVirtualItemsEventArgs e)
        {
            // Check if the cache needs to be refreshed.
            if (myCache != null
                && e.StartIndex >= firstItem
                && e.EndIndex <= firstItem + myCache.Length)
            {
                // If the newly requested cache is a subset of the old cache, 
                // no need to rebuild everything, so do nothing.
                return;
            }
            // Update the cache with the newly requested data
            firstItem = e.StartIndex;

            // Populate a new cache. 
            var length = e.EndIndex - e.StartIndex + 1; // indexes are inclusive
            myCache = new ListViewItem[length];

            // Loop around and fill the cache with the actual data
            for (var i = 0; i < length; i++)
            {
                // The display number is one more than the list index. This matches the idx
                // argument that GetDescription4ObjBaseCols turns back into a lastOb index with idx
                // - 1.
                myCache[i] = new ListViewItem(this.GetDescription4ObjBaseCols(i + firstItem + 1, lastObj[i + firstItem]));
                // GET rows get a light green background and all others a light yellow one. An
                // error header then overrides both with white text on red.
                if (lastObj[i + firstItem].Header.IsGet)
                {
                    myCache[i].BackColor = Color.LightGreen;
                }
                else if (!lastObj[i + firstItem].Header.IsGet)
                {
                    myCache[i].BackColor = Color.LightYellow;
                }

                if (lastObj[i + firstItem].Header.IsError)
                {
                    myCache[i].BackColor = Color.Red;
                    myCache[i].ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Same selection handling as ListView1_SelectedIndexChanged, but bounds-checked against
        /// lastObj and driven by the item index in the event arguments.
        /// </summary>
        private void ListView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.ItemIndex >= 0 && lastObj != null && lastObj.Length > e.ItemIndex)
            {
                ShowControlForObj(e.ItemIndex + 1, lastObj[e.ItemIndex], lastOb[e.ItemIndex]);
            }
        }

        /// <summary>
        /// Supplies the item for a valid index. The guard covers requests that arrive while lastObj
        /// is empty after a reset.
        /// </summary>
        private void ListView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (e.ItemIndex >= 0 && lastObj != null && lastObj.Length > e.ItemIndex)
            {
                // A cache hit, so get the ListViewItem from the cache instead of making a new one.
                if (myCache != null && e.ItemIndex >= firstItem && e.ItemIndex < firstItem + myCache.Length)
                {
                    e.Item = myCache[e.ItemIndex - firstItem];
                }
                else
                {
                    // A cache miss, so create a new ListViewItem and pass it back.
                    e.Item = new ListViewItem(this.GetDescription4ObjBaseCols(e.ItemIndex + 1, lastObj[e.ItemIndex]));
                    // Same cell text and colours as in ListView1_CacheVirtualItems, so cached and
                    // uncached rows look identical.
                    if (lastObj[e.ItemIndex].Header.IsGet)
                    {
                        e.Item.BackColor = Color.LightGreen;
                    }
                    else if (!lastObj[e.ItemIndex].Header.IsGet)
                    {
                        e.Item.BackColor = Color.LightYellow;
                    }

                    if (lastObj[e.ItemIndex].Header.IsError)
                    {
                        e.Item.BackColor = Color.Red;
                        e.Item.ForeColor = Color.White;
                    }
                }
            }

        }

        /// <summary>
        /// Loads a packet body given as raw bytes. dir false builds the ObjectLayer with true and
        /// creates a MasterSmartGas, the same pairing the other overload uses for packets from the
        /// device, which puts the view in response mode. dir true leaves master null, which is
        /// request mode. Drawing is suspended for the whole reset and reload and resumed in finally
        /// even if parsing throws.
        /// </summary>
        public void Init(byte[] wo_data,  IStdObjList objSet, bool isSlaveDev, bool dir, string desc)
        {
            this.packetHdrInfoUC1.Visible = false;
            this.btnCsv.Enabled = false;
            this.stdObjSet = objSet;
            if (stdObjSet != null)
            {
                // objList is replaced only when an object set is given. With a null objSet the
                // definitions of the previous packet stay in use for names and descriptions.
                this.objList = stdObjSet.GetAllObj();
            }
            this.isSlave = isSlaveDev;
            this.SuspendDrawing();
            try
            {

            this.packetDescriptionUC1.Init(null);
            this.rch_PacketRaw.Text = "";

            this.txtRawBytes.Text = "";
            this.txtDesc.Text = "";
            this.txtRqstDesc.Text = "";
            

            // The row count and cache are cleared before lastObj is replaced. Otherwise the list
            // could ask for rows from the new array while reusing items cached from the previous
            // packet.
            // A virtual list holds no items of its own (Mono refuses to clear one); its size is reset below.
            if (!this.listView1.VirtualMode) this.listView1.Items.Clear();
            this.listView1.VirtualListSize = 0;
            this.myCache = null;
            this.firstItem = 0;
            // An empty array keeps lastObj non-null between packets. If the body is empty or
            // missing, nothing else replaces it.
            lastObj = new IObjBase[0];
            if (this.tabPage1.Controls.Count > 0)
            {
                // Visualization controls are created per selection and owned by tabPage1, so they
                // are disposed before Clear. Clear alone would only detach them.
                foreach (var ctrl in this.tabPage1.Controls)
                {
                    (ctrl as Control).Dispose();

                }
            }
            this.tabPage1.Controls.Clear();
            this.txtObjDesc.Text = "";
            this.lblRqstCount.Text = "";

            // A null or empty body leaves the list at zero rows and all panels blank.
            if (wo_data != null && wo_data.Length != 0)
            {
                // The creator flag and the presence of master always agree: true goes with a new
                // MasterSmartGas, false with null.
                ObjectLayer objrequest = (new ObjectLayerCreator(!dir)).Create(null);
                if (dir == false)
                {
                    this.master = new MasterSmartGas(objrequest, stdObjSet, isSlave, true);
                }
                else
                {
                    this.master = null;
                }
                using (MemoryStream ms = new MemoryStream(wo_data))
                {
                    // InitBinary reads the body from the stream and fills ObjActions, which
                    // ShowView turns into list rows. In this overload an exception from parsing is
                    // not caught and propagates to the caller, after drawing is resumed.
                    objrequest.InitBinary(ms);
                    this.ShowView(objrequest.ObjActions);
                }
            }

            }
            finally
            {
                this.ResumeDrawing();
            }
        }

        /// <summary>
        /// Loads a full packet object. The header strip is shown and initialised from it, and its
        /// raw bytes appear as hex on the description tab. Only an IPacket is decoded into list
        /// rows; any other IPacketBase gets the description and raw hex only.
        /// </summary>
        public void Init(IPacketBase obj, IStdObjList objSet, bool isSlaveDev)
        {
            this.packetHdrInfoUC1.Visible = true;
            this.packetHdrInfoUC1.Init(obj);
            this.btnCsv.Enabled = false;
            this.stdObjSet = objSet;
            if (objSet != null)
            {
                this.objList = stdObjSet.GetAllObj();
            }
            this.isSlave = isSlaveDev;
            // Drawing is resumed at the end of the method. Parse errors are caught below so that
            // this point is still reached for them.
            this.SuspendDrawing();

            this.packetDescriptionUC1.Init(null);
            this.txtRawBytes.Text = "";
            this.txtDesc.Text = "";
            this.txtRqstDesc.Text = "";


            // A virtual list holds no items of its own (Mono refuses to clear one); its size is reset below.
            if (!this.listView1.VirtualMode) this.listView1.Items.Clear();
            this.listView1.VirtualListSize = 0;
            this.myCache = null;
            this.firstItem = 0;
            lastObj = new IObjBase[0];
            if (this.tabPage1.Controls.Count > 0)
            {
                foreach (var ctrl in this.tabPage1.Controls)
                {
                    (ctrl as Control).Dispose();

                }
            }
            this.tabPage1.Controls.Clear();
            this.txtObjDesc.Text = "";
            this.lblRqstCount.Text = "";

            if (obj != null)
            {
                if (obj is IPacket)
                {
                    this.packetDescriptionUC1.Init(obj);

                    this.rch_PacketRaw.Text = HexHelpers.GetBytesToString(obj.GetBinary());

                    // Packets from the device are decoded in response mode with a MasterSmartGas.
                    // Packets to the device leave master null and are treated as requests.
                    ObjectLayer objrequest = (new ObjectLayerCreator(obj.ControlByte.DIR == PacketDir.FromDevice)).Create(null);
                    if (obj.ControlByte.DIR == PacketDir.FromDevice)
                    {
                        this.master = new MasterSmartGas(objrequest, stdObjSet, isSlave, true);
                    }
                    else
                    {
                        this.master = null;
                    }
                    using (MemoryStream ms = new MemoryStream((obj as IPacket).Data))
                    {
                        try
                        {
                            objrequest.InitBinary(ms);
                            this.ShowView(objrequest.ObjActions);
                        }
                        catch (Exception ex)
                        {
                            // A body that fails to parse is reported in a message instead of rows,
                            // leaving the list at zero rows.
                            this.ShowExceptionMessage(ex);
                        }

                    }
                }
                else if (obj != null)
                {
                    
                    this.packetDescriptionUC1.Init(obj);
                    this.rch_PacketRaw.Text = HexHelpers.GetBytesToString(obj.GetBinary());
                }
            }
           
            
            this.ResumeDrawing();
        }

        /// <summary>
        /// Request mode is defined only by master being null, so master has to be set before
        /// ShowView, GetObj or GetDesc run.
        /// </summary>
        private bool isRequest { get { return this.master == null; } }


        /// <summary>
        /// Object set passed to the latest Init. It is handed to detail controls such as GetTabUC
        /// and ObjDefinitionUC.
        /// </summary>
        IStdObjList stdObjSet;

        /// <summary>
        /// Definitions from stdObjSet.GetAllObj(). They are searched by Id for row names,
        /// descriptions and request-mode resolution.
        /// </summary>
        Obj[] objList;

        /// <summary>
        /// Set only for response-mode decoding; GetObj then delegates every object to its GetObj.
        /// </summary>
        MasterSmartGas master = null;

        bool isSlave = false;

        /// <summary>
        /// Created once in the constructor and shared by every detail control and description
        /// lookup.
        /// </summary>
        private IObjDescriptionService objDescService;

        /// <summary>
        /// Object actions decoded from the current packet, one per list row. lastOb holds the
        /// matching resolved Obj at the same index and is rebuilt alongside it in ShowView.
        /// </summary>
        private IObjBase[] lastObj = null;
        private Obj[] lastOb = null;

        /// <summary>
        /// Builds the six cell strings of a list row; idx is the 1-based row number, so lastOb[idx
        /// - 1] is the resolved object for ob. The Id is printed as three hex digits, so Id 42
        /// gives "0x02A". The name comes from the first objList entry with the same Id and is
        /// otherwise empty. The last cell holds the hex of ValueData, only for data objects.
        /// Returns null for a null object.
        /// </summary>
        private string[] GetDescription4ObjBaseCols(int idx, IObjBase ob)
        {
            if (ob != null)
            {
                string name = "";
                if (objList != null)
                {
                    var oi = objList.FirstOrDefault(w => w.Id == ob.Header.Id);
                    if (oi != null)
                    {
                        name = oi.Name;

                    }
                }
                string valuestr = "";
                if (ob is IObjDataBase)
                {
                    valuestr = HexHelpers.GetBytesToString(((ob as IObjDataBase).ValueData));
                }

                return new string[] { idx.ToString(),
                         ob.Header.IsGet ? "GET" : "PUT", "0x" + ob.Header.Id.ToString("X3"),  name, GetDesc(lastOb[idx -1], ob), valuestr };

            }
            return null;
        }

        /// <summary>
        /// lastOb is filled before the list is resized, because setting VirtualListSize makes the
        /// ListView request rows, and each row reads lastOb through GetDesc. The UI updates run
        /// through Invoke so ShowView can be reached from code that is not on the control's thread;
        /// Invoke blocks until they finish.
        /// </summary>
        private void ShowView(IObjBase[] el)
        {
            this.lastObj = el;
            // For an empty action list lastOb keeps its previous contents. It is not read in that
            // case, since the list size becomes zero.
            if (el != null && el.Length > 0)
            {
                this.lastOb = el.Select(z => this.GetObj(z)).ToArray();
            }
            this.Invoke(new Action(() =>
            {
                if (this.isRequest)
                {
                    this.lblMode.ForeColor = Color.Navy;
                }
                else
                {
                    this.lblMode.ForeColor = Color.DarkRed;
                }
                this.lblMode.Text = this.isRequest ? " REQUEST" : " RESPONSE";
                this.lblRqstCount.Text = this.lastObj.Length.ToString();
                this.listView1.VirtualListSize = this.lastObj.Length;
                this.listView1.AutoResizeColumn(5, ColumnHeaderAutoResizeStyle.HeaderSize);
                //Automatycznie wybieramy pierwsze zlecenie jeśli taka opcja jest ustawiona w UI
                if (chckSelectFirst.Checked && this.listView1.VirtualListSize > 0)
                {
                    // Adding index 0 raises SelectedIndexChanged, which fills the detail tabs for
                    // the first action.
                    this.listView1.SelectedIndices.Add(0);
                }
            }));
        }

        /// <summary>
        /// Turns a decoded action into the Obj used for display, working on the
        /// SerializerHelpers.DeepClone result. In response mode this goes to master.GetObj. In
        /// request mode the definition is looked up by Id, and unknown Ids are wrapped in a new
        /// ObjTst. For data actions the value is applied with ExecuteResponse: an IDefintion entry
        /// is updated in objList and then cloned, while any other entry is cloned first and the
        /// clone receives the value. For a non-data action the objList entry itself is returned.
        /// </summary>
        private Obj GetObj(IObjBase itemOb)
        {
            if (itemOb != null)
            {
                var item = SerializerHelpers.DeepClone(itemOb);

                if (this.isRequest)
                {
                    var itemOt = objList.FirstOrDefault(w => w.Id == item.Header.Id); 

                   if (itemOt == null)
                    {
                        itemOt = new ObjTst(item, null);
                    }
                    else if (item is IObjDataBase)
                    {
                        if (itemOt is IDefintion)
                        {
                            itemOt.ExecuteResponse(item, true);
                            itemOt = SerializerHelpers.DeepClone(itemOt);
                        }
                        else
                        {
                            itemOt = SerializerHelpers.DeepClone(itemOt);
                            itemOt.ExecuteResponse(item, true);
                        }

                    }
                    return itemOt;
                }
                else
                {
                    return master.GetObj(item);
                    
                }
            }
            return null;
            
        }

        /// <summary>
        /// Text for the Value column. The composite kinds ObjTabList, IObjDataComposite and
        /// ObjDefinition show "..." and are viewed in the detail tab. Plain values use ValueStr
        /// with newlines turned into spaces so they stay on one row. Error actions, and in response
        /// mode also PUT actions, show LastOperation instead. In request mode only data actions get
        /// text; everything else yields an empty cell.
        /// </summary>
        private string GetDesc(Obj objItem, IObjBase objBase)
        {
            if (objItem != null)
            {
                if (this.isRequest)
                {
                    if (objItem != null)
                    {
                        if (objBase is IObjDataBase && objBase != null)
                        {
                            if (objBase.Header.IsError ||(!objBase.Header.IsGet && !(objBase is IObjDataBase)))
                            {
                                return objItem.LastOperation.ToString();
                            }
                            else if (objItem is ObjTabList)
                            {
                                return "...";
                            }
                            else if (objItem is IObjDataComposite)
                            {
                                return "...";
                            }
                            else if (objItem is ObjDefinition)
                            {
                                return "...";
                            }
                            else
                            {
                                return objItem.ValueStr.Replace('\n', ' ');
                            }
                        }
                    }
                }
                else
                {
                    if (objBase != null)
                    {
                            if (objBase.Header.IsError || (!objBase.Header.IsGet))
                            {
                                return objItem.LastOperation.ToString();
                            }
                            else if (objItem is ObjTabList)
                            {
                                return "...";
                            }
                            else if (objItem is IObjDataComposite)
                            {
                                return "...";
                            }
                            else if (objItem is ObjDefinition)
                            {
                                return "...";
                            }
                            else
                            {
                                return objItem.ValueStr.Replace('\n', ' ');
                            }
                    }
                }
            }
            return "";

        }

        /// <summary>
        /// Rebuilds every detail tab for the chosen action; itemOb is the decoded action and
        /// objItem its resolved Obj from lastOb. Everything is cleared first, so a null itemOb just
        /// leaves the tabs empty. The visualization tab gets one control chosen by mode and object
        /// kind, with a plain text box as fallback where a specialised control throws.
        /// </summary>
        private void ShowControlForObj(int idx, IObjBase itemOb, Obj objItem)
        {
            lastSelectedObj = objItem;
            this.tableParamsSelect1.Selections = null;

            this.txtDesc.Text = "";
            this.btnCsv.Enabled = false;
            this.txtObjDesc.Text = "";
            this.txtRawBytes.Text = "";
            this.txtRqstDesc.Text = "";
            if (this.tabPage1.Controls.Count > 0)
            {
                foreach (var ctrl in this.tabPage1.Controls)
                {
                    (ctrl as Control).Dispose();

                }
            }
            this.tabPage1.Controls.Clear();
            if (itemOb != null)
            {
                if (itemOb is ObjTab)
                {
                    this.tableParamsSelect1.Selections = (itemOb as ObjTab).Selections;
                }
                // Raw bytes are shown as space-separated hex pairs; for example, bytes 1, 2 and 10
                // become "01 02 0A".
                this.txtRawBytes.Text = BitConverter.ToString(itemOb.GetBinary()).Replace("-", " ");
                this.txtRqstDesc.Text = itemOb.ToString();

                if (objList != null)
                {
                    // If no definition has this Id, FirstOrDefault returns null and reading
                    // Description throws. The catch logs it and the CSV button stays disabled, so
                    // export is offered only for objects found in objList.
                    try
                    {
                        this.txtDesc.Text = objList.FirstOrDefault(w => w.Id == itemOb.Header.Id).Description;
                        this.btnCsv.Enabled = true;
                    }
                    catch(Exception ex)
                    {
                        logger.Error(ex.Message);
                    }
                }

                if (this.isRequest)
                {
                    // Request mode: data actions get a visualization of the resolved value. Other
                    // table actions (ObjTab) get a list of their selections in the branch below.
                    if (objItem != null && itemOb is IObjDataBase)
                    {
                        this.txtObjDesc.Text = objItem.ToString();
                        if (itemOb != null)
                        {
                            if (itemOb.Header.IsError || (!itemOb.Header.IsGet && !(itemOb is IObjDataBase)))
                            {

                                Label lbl = new Label();
                                // The label colour follows the error flag of the object's InitObj:
                                // red for an error, green otherwise.
                                if (objItem.InitObj.Header.IsError)
                                {
                                    lbl.ForeColor = Color.Red;
                                }
                                else
                                {
                                    lbl.ForeColor = Color.Green;
                                }
                                lbl.Text = objItem.LastOperation.ToString();
                                lbl.Dock = DockStyle.Fill;
                                this.tabPage1.Controls.Add(lbl);
                            }
                            else if (objItem is ObjTabList)
                            {
                                try
                                {
                                    GetTabUC gt = new GetTabUC();
                                    gt.Init(objItem as ObjTabList, stdObjSet, this.objDescService);
                                    gt.Dock = DockStyle.Fill;
                                    this.tabPage1.Controls.Add(gt);
                                    // The second argument is true in request mode and false in
                                    // response mode. The selections come from the action and the
                                    // objects to save from the resolved table.
                                    this.tableParamsSelect1.SetState(itemOb.Header.IsGet, true, (itemOb as ObjTab).Selections, (objItem as ObjTabList).ObjToSave);
                                }
                                catch(Exception ex)
                                {
                                    logger.Error(ex.Message);
                                }
                            }
                            else if (objItem is IObjDataComposite)
                            {
                                try
                                {
                                    ObjDataCompositeUC dc = new ObjDataCompositeUC(objItem as IObjDataComposite, this.objDescService);
                                    dc.Dock = DockStyle.Fill;
                                    this.tabPage1.Controls.Add(dc);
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
                                    ObjDefinitionUC objDefCtrl = new ObjDefinitionUC();
                                    objDefCtrl.Dock = DockStyle.Fill;
                                    objDefCtrl.Init(objItem as ObjDefinition, this.stdObjSet, true);
                                    this.tabPage1.Controls.Add(objDefCtrl);
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex.Message);
                                    // Fallback when the definition control fails: the ValueStr
                                    // text in a read-only box.
                                    TextBox strStatus11 = new TextBox();
                                    strStatus11.Text = objItem.ValueStr;
                                    strStatus11.Dock = DockStyle.Fill;
                                    strStatus11.ReadOnly = true;
                                    strStatus11.Margin = new Padding(3, 2, 2, 5);
                                    this.tabPage1.Controls.Add(strStatus11);
                                }
                            }
                            else
                            {
                                TextBox strStatus = new TextBox();
                                strStatus.Dock = DockStyle.Fill;
                                strStatus.ReadOnly = true;
                                strStatus.Margin = new Padding(3, 2, 2, 5);
                                strStatus.Multiline = true;
                                strStatus.Text =  objItem.ValueStr;
                                this.tabPage1.Controls.Add(strStatus);
                            }
                        }
                    }
                    else if (itemOb != null && itemOb is ObjTab)
                    {
                        // Lists each selected table option on its own line, or the whole-object
                        // text when there are none.
                        RichTextBox strStatus = new RichTextBox();
                        strStatus.Dock = DockStyle.Fill;
                        strStatus.ReadOnly = true;
                        strStatus.Margin = new Padding(3, 2, 2, 5);
                        StringBuilder sb = new StringBuilder();

                        if((itemOb as ObjTab).Selections != null && (itemOb as ObjTab).Selections.Length >0)
                        {
                            foreach (var o in (itemOb as ObjTab).Selections)
                            {
                                sb.AppendLine(o.ToString());
                            }
                        }
                        else
                        {
                            sb.AppendLine(Properties.Resources.CałyObiekt);
                        }
                        strStatus.Text = sb.ToString();
                        this.tabPage1.Controls.Add(strStatus);
                        if (objItem is ObjTabList)
                        {
                            this.tableParamsSelect1.SetState(itemOb.Header.IsGet, true, (itemOb as ObjTab).Selections, (objItem as ObjTabList).ObjToSave);
                        }
                    }
                }
                else
                {

                    // Response mode: InitObj of the resolved object decides the view. When InitObj
                    // is null, only the description tab is filled.
                    this.txtObjDesc.Text = objItem.ToString();
                    if (objItem.InitObj != null)
                    {
                        // Errors and PUT acknowledgements get a status box instead of a value
                        // view. It is red for an error and green otherwise, and it ends with
                        // LastOperation.
                        if (objItem.InitObj.Header.IsError || !objItem.InitObj.Header.IsGet)
                        {
                            RichTextBox strStatus = new RichTextBox();
                            strStatus.Margin = new Padding(3, 2, 2, 5);
                            strStatus.ReadOnly = true;
                            strStatus.Multiline = true;
                            if (objItem.InitObj.Header.IsError)
                            {
                                strStatus.ForeColor = Color.Red;
                            }
                            else
                            {
                                strStatus.ForeColor = Color.Green;
                            }
                            if (objItem.InitObj is ObjTab)
                            {
                                ObjTab o = objItem.InitObj as ObjTab;
                                StringBuilder sb = new StringBuilder();

                                if (o.Selections != null)
                                {
                                    foreach (var s in o.Selections)
                                    {
                                        sb.AppendLine(s.ToString());
                                    }
                                }
                                // Empty and missing selections both mean the whole object.
                                if (o.Selections == null || o.Selections.Length == 0)
                                {
                                    sb.AppendLine(Properties.Resources.CałyObiekt);
                                }
                                strStatus.Text = sb.ToString();
                                if (objItem is ObjTabList)
                                {
                                    this.tableParamsSelect1.SetState(itemOb.Header.IsGet, false, (itemOb as ObjTab).Selections, (objItem as ObjTabList).ObjToSave);
                                }
                            }
                            strStatus.Text += objItem.LastOperation;
                            strStatus.Dock = DockStyle.Fill;
                            this.tabPage1.Controls.Add(strStatus);
                        }
                        else
                        {

                            if (objItem is ObjTabList)
                            {
                                try
                                {
                                    GetTabUC gt = new GetTabUC();
                                    gt.Init(objItem as ObjTabList, stdObjSet, this.objDescService);
                                    gt.Dock = DockStyle.Fill;
                                    this.tabPage1.Controls.Add(gt);
                                    if (objItem is ObjTabList)
                                    {
                                        this.tableParamsSelect1.SetState(itemOb.Header.IsGet, false, (itemOb as ObjTab).Selections, (objItem as ObjTabList).ObjToSave);
                                    }
                                }
                                catch(Exception ex)
                                {
                                    logger.Error(ex.Message);
                                }
                            }
                            else if (objItem is IObjDataComposite)
                            {
                                try
                                {
                                    ObjDataCompositeUC dataCompCtrl = new ObjDataCompositeUC(objItem as IObjDataComposite, this.objDescService);
                                    dataCompCtrl.Dock = DockStyle.Fill;
                                    this.tabPage1.Controls.Add(dataCompCtrl);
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
                                    ObjDefinitionUC objDefCtrl = new ObjDefinitionUC();
                                    objDefCtrl.Dock = DockStyle.Fill;
                                    objDefCtrl.Init(objItem as ObjDefinition, this.stdObjSet, true);
                                    this.tabPage1.Controls.Add(objDefCtrl);
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex.Message);
                                    string str = "";
                                    try
                                    {
                                        // Fallback text comes from the description service, which
                                        // also receives the definition of every action in the
                                        // packet, with null where an Id is unknown. If that call
                                        // fails too, ValueStr is shown.
                                        str = objDescService.GetDescription(objItem, lastObj.Select(z => objList.FirstOrDefault(w => w.Id == z.Header.Id)).ToArray());
                                    }
                                    catch (Exception ex1)
                                    {
                                        str = objItem.ValueStr;
                                        logger.Warn(ex1.Message);
                                    }

                                    TextBox strStatus11 = new TextBox();
                                    strStatus11.Multiline = true;
                                    strStatus11.Text = str;
                                    strStatus11.Dock = DockStyle.Fill;
                                    strStatus11.ReadOnly = true;
                                    strStatus11.Margin = new Padding(3, 2, 2, 5);
                                    this.tabPage1.Controls.Add(strStatus11);
                                }
                            }
                            else if (objItem is ObjVal<ScanOperator[]>)
                            {
                                try
                                {
                                    // Scan operator arrays get their own control, fed with the
                                    // array value. Failures fall back to description text, as for
                                    // definitions.
                                    ScanOperatorsUC scanOpCtrl = new ScanOperatorsUC();
                                    scanOpCtrl.Dock = DockStyle.Fill;
                                    scanOpCtrl.Init((objItem as ObjVal<ScanOperator[]>).Value);
                                    this.tabPage1.Controls.Add(scanOpCtrl);
                                }
                                catch (Exception ex)
                                {
                                    string str = "";
                                    try
                                    {
                                        str = objDescService.GetDescription(objItem, lastObj.Select(z => objList.FirstOrDefault(w => w.Id == z.Header.Id)).ToArray());
                                    }
                                    catch (Exception)
                                    {
                                        str = objItem.ValueStr;
                                        logger.Warn(ex.Message);
                                    }

                                    TextBox strStatus11 = new TextBox();
                                    strStatus11.Multiline = true;
                                    strStatus11.Text = str;
                                    strStatus11.Dock = DockStyle.Fill;
                                    strStatus11.ReadOnly = true;
                                    strStatus11.Margin = new Padding(3, 2, 2, 5);
                                    this.tabPage1.Controls.Add(strStatus11);
                                }
                            }
                            else
                            {
                                // Every other response value is shown as descriptive text from the
                                // service, or as ValueStr if the service throws.
                                string str = "";
                                try
                                {
                                    str = objDescService.GetDescription(objItem, lastObj.Select(z => objList.FirstOrDefault(w => w.Id == z.Header.Id)).ToArray());
                                }
                                catch (Exception ex)
                                {
                                    str = objItem.ValueStr;
                                    logger.Warn(ex.Message);
                                }

                                TextBox strStatus11 = new TextBox();
                                strStatus11.Multiline = true;
                                strStatus11.Text = str;
                                strStatus11.Dock = DockStyle.Fill;
                                strStatus11.ReadOnly = true;
                                strStatus11.Margin = new Padding(3, 2, 2, 5);
                                this.tabPage1.Controls.Add(strStatus11);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exports lastSelectedObj rather than the row data, so it relies on ShowControlForObj
        /// having run for the current selection. Tables use SaveComplexObj, except the
        /// WPP_ACCESS_PERMISSIONS object, which is written with SavePermissionObj. Composites use
        /// SaveComplexObj, and anything else is written as a single simple object. After saving,
        /// the file is shown in the file manager; failures are logged and reported in a message.
        /// </summary>
        private void btnCsv_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                try
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    SaveObjToCsv saveToCsv = new SaveObjToCsv();
                    saveFileDialog1.Title = Properties.Resources.WskażGdzieZapisaćDaneObiektu;
                    saveFileDialog1.FileName = this.lastSelectedObj.Name + ".csv";
                    saveFileDialog1.Filter = Properties.Resources.PlikiCSV + "|*.csv";
                    if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                    {
                        int ask = 1;
                        if (this.lastSelectedObj is ObjTabList)
                        {
                            if (this.lastSelectedObj.Id != SmartGasDic.WPP_ACCESS_PERMISSIONS)
                            {
                                saveToCsv.SaveComplexObj(this.lastSelectedObj as ObjTabList, saveFileDialog1.FileName);
                            }
                            else
                            {
                                saveToCsv.SavePermissionObj(this.lastSelectedObj as ObjTabList, saveFileDialog1.FileName);
                            }
                        }
                        else if (this.lastSelectedObj is IObjDataComposite)
                        {
                            saveToCsv.SaveComplexObj(this.lastSelectedObj as IObjDataComposite, saveFileDialog1.FileName);
                        }
                        else
                        {
                            saveToCsv.AddSimpleObjectToSave(lastSelectedObj);
                            saveToCsv.Save(saveFileDialog1.FileName);
                        }
                        if (ask != 0)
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

        private IContainer components = null;

        /// <summary>
        /// Disposes designer components such as imageList1. Child controls, including those added
        /// to tabPage1, are disposed by the base Control.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The list and its buttons sit above the detail tabs in splitContainer1,
        /// and txtDesc sits beside the list in splitContainer2. tabControl2 puts this list page
        /// next to the packet description page. Captions set here are overwritten with resource
        /// strings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PacketVisUC));
            this.imageList1 = new ImageList(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tabControl2 = new TabControl();
            this.tabPage9 = new TabPage();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.lblMode = new Label();
            this.chckSelectFirst = new CheckBox();
            this.btnCsv = new Button();
            this.listView1 = new ListView();
            this.lblRqstCount = new Label();
            this.label1 = new Label();
            this.txtDesc = new TextBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage5 = new TabPage();
            this.tableParamsSelect1 = new TableParamsSelect();
            this.tabPage3 = new TabPage();
            this.txtRqstDesc = new TextBox();
            this.tabPage4 = new TabPage();
            this.txtRawBytes = new TextBox();
            this.tabPage2 = new TabPage();
            this.txtObjDesc = new TextBox();
            this.tabPage6 = new TabPage();
            this.label2 = new Label();
            this.rch_PacketRaw = new RichTextBox();
            this.packetDescriptionUC1 = new PacketDescriptionUC();
            this.packetHdrInfoUC1 = new PacketHdrInfoUC();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage9.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "csv.png");
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tabControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.packetHdrInfoUC1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(1090, 599);
            this.tableLayoutPanel1.TabIndex = 107;
            // 
            // tabControl2
            // 
            this.tabControl2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabControl2.Controls.Add(this.tabPage9);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.ItemSize = new Size(120, 18);
            this.tabControl2.Location = new Point(3, 25);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new Size(1084, 571);
            this.tabControl2.SizeMode = TabSizeMode.Fixed;
            this.tabControl2.TabIndex = 109;
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.splitContainer1);
            this.tabPage9.Location = new Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new Padding(3);
            this.tabPage9.Size = new Size(1076, 545);
            this.tabPage9.TabIndex = 3;
            this.tabPage9.Text = "Lista zleceń";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new Size(1070, 539);
            this.splitContainer1.SplitterDistance = 189;
            this.splitContainer1.TabIndex = 106;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel2;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lblMode);
            this.splitContainer2.Panel1.Controls.Add(this.chckSelectFirst);
            this.splitContainer2.Panel1.Controls.Add(this.btnCsv);
            this.splitContainer2.Panel1.Controls.Add(this.listView1);
            this.splitContainer2.Panel1.Controls.Add(this.lblRqstCount);
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.txtDesc);
            this.splitContainer2.Size = new Size(1070, 189);
            this.splitContainer2.SplitterDistance = 807;
            this.splitContainer2.TabIndex = 106;
            // 
            // lblMode
            // 
            this.lblMode.BackColor = Color.Yellow;
            this.lblMode.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblMode.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblMode.Location = new Point(3, 5);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new Size(87, 13);
            this.lblMode.TabIndex = 106;
            // 
            // chckSelectFirst
            // 
            this.chckSelectFirst.AutoSize = true;
            this.chckSelectFirst.Checked = true;
            this.chckSelectFirst.CheckState = CheckState.Checked;
            this.chckSelectFirst.Location = new Point(246, 3);
            this.chckSelectFirst.Name = "chckSelectFirst";
            this.chckSelectFirst.Size = new Size(222, 17);
            this.chckSelectFirst.TabIndex = 103;
            this.chckSelectFirst.Text = "Automatycznie wybieraj pierwsze zlecenie";
            this.chckSelectFirst.UseVisualStyleBackColor = true;
            // 
            // btnCsv
            // 
            this.btnCsv.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCsv.Enabled = false;
            this.btnCsv.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCsv.ImageKey = "csv.png";
            this.btnCsv.ImageList = this.imageList1;
            this.btnCsv.Location = new Point(693, -1);
            this.btnCsv.Name = "btnCsv";
            this.btnCsv.Size = new Size(112, 21);
            this.btnCsv.TabIndex = 105;
            this.btnCsv.Text = "Zapisz zlecenie";
            this.btnCsv.TextAlign = ContentAlignment.MiddleLeft;
            this.btnCsv.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCsv.UseVisualStyleBackColor = true;
            this.btnCsv.Click += new EventHandler(this.btnCsv_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.None;
            this.listView1.Location = new Point(0, 21);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = false;
            this.listView1.Size = new Size(805, 164);
            this.listView1.TabIndex = 102;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            // 
            // lblRqstCount
            // 
            this.lblRqstCount.Location = new Point(175, 4);
            this.lblRqstCount.Name = "lblRqstCount";
            this.lblRqstCount.Size = new Size(66, 13);
            this.lblRqstCount.TabIndex = 100;
            this.lblRqstCount.Text = "0";
            this.lblRqstCount.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new Point(96, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(79, 13);
            this.label1.TabIndex = 99;
            this.label1.Text = "Ilość zleceń:";
            // 
            // txtDesc
            // 
            this.txtDesc.BackColor = Color.White;
            this.txtDesc.BorderStyle = BorderStyle.None;
            this.txtDesc.Dock = DockStyle.Fill;
            this.txtDesc.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.txtDesc.Location = new Point(0, 0);
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.ScrollBars = ScrollBars.Vertical;
            this.txtDesc.Size = new Size(255, 185);
            this.txtDesc.TabIndex = 104;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(1066, 342);
            this.tabControl1.TabIndex = 104;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(1058, 316);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Wizualizacja";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.tableParamsSelect1);
            this.tabPage5.Location = new Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new Padding(3);
            this.tabPage5.Size = new Size(1058, 316);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Parametry zlecenia";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tableParamsSelect1
            // 
            this.tableParamsSelect1.AutoScroll = true;
            this.tableParamsSelect1.Dock = DockStyle.Fill;
            this.tableParamsSelect1.Enabled = false;
            this.tableParamsSelect1.Location = new Point(3, 3);
            this.tableParamsSelect1.Name = "tableParamsSelect1";
            this.tableParamsSelect1.Selections = new TableOption[0];
            this.tableParamsSelect1.Size = new Size(1052, 310);
            this.tableParamsSelect1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtRqstDesc);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(1058, 316);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Opis zlecenia";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // txtRqstDesc
            // 
            this.txtRqstDesc.Dock = DockStyle.Fill;
            this.txtRqstDesc.Location = new Point(3, 3);
            this.txtRqstDesc.Multiline = true;
            this.txtRqstDesc.Name = "txtRqstDesc";
            this.txtRqstDesc.ReadOnly = true;
            this.txtRqstDesc.ScrollBars = ScrollBars.Vertical;
            this.txtRqstDesc.Size = new Size(1052, 310);
            this.txtRqstDesc.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.txtRawBytes);
            this.tabPage4.Location = new Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(1058, 316);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Surowe bajty";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // txtRawBytes
            // 
            this.txtRawBytes.Dock = DockStyle.Fill;
            this.txtRawBytes.Location = new Point(3, 3);
            this.txtRawBytes.Multiline = true;
            this.txtRawBytes.Name = "txtRawBytes";
            this.txtRawBytes.ReadOnly = true;
            this.txtRawBytes.ScrollBars = ScrollBars.Vertical;
            this.txtRawBytes.Size = new Size(1052, 310);
            this.txtRawBytes.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtObjDesc);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(1058, 316);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Opis";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtObjDesc
            // 
            this.txtObjDesc.Dock = DockStyle.Fill;
            this.txtObjDesc.Location = new Point(3, 3);
            this.txtObjDesc.Multiline = true;
            this.txtObjDesc.Name = "txtObjDesc";
            this.txtObjDesc.ReadOnly = true;
            this.txtObjDesc.ScrollBars = ScrollBars.Vertical;
            this.txtObjDesc.Size = new Size(1052, 310);
            this.txtObjDesc.TabIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.AutoScroll = true;
            this.tabPage6.Controls.Add(this.label2);
            this.tabPage6.Controls.Add(this.rch_PacketRaw);
            this.tabPage6.Controls.Add(this.packetDescriptionUC1);
            this.tabPage6.Location = new Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new Padding(3);
            this.tabPage6.Size = new Size(1076, 545);
            this.tabPage6.TabIndex = 0;
            this.tabPage6.Text = "Opis";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new Point(3, 311);
            this.label2.Name = "label2";
            this.label2.Size = new Size(91, 13);
            this.label2.TabIndex = 104;
            this.label2.Text = "RAW_PACKET";
            // 
            // rch_PacketRaw
            // 
            this.rch_PacketRaw.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.rch_PacketRaw.BackColor = SystemColors.Control;
            this.rch_PacketRaw.DetectUrls = false;
            this.rch_PacketRaw.Location = new Point(3, 327);
            this.rch_PacketRaw.Name = "rch_PacketRaw";
            this.rch_PacketRaw.ReadOnly = true;
            this.rch_PacketRaw.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            this.rch_PacketRaw.Size = new Size(1067, 215);
            this.rch_PacketRaw.TabIndex = 103;
            this.rch_PacketRaw.Text = "";
            // 
            // packetDescriptionUC1
            // 
            this.packetDescriptionUC1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.packetDescriptionUC1.AutoScroll = true;
            this.packetDescriptionUC1.Location = new Point(3, 3);
            this.packetDescriptionUC1.Name = "packetDescriptionUC1";
            this.packetDescriptionUC1.Size = new Size(1067, 305);
            this.packetDescriptionUC1.TabIndex = 102;
            // 
            // packetHdrInfoUC1
            // 
            this.packetHdrInfoUC1.BackColor = Color.White;
            this.packetHdrInfoUC1.Dock = DockStyle.Fill;
            this.packetHdrInfoUC1.Location = new Point(3, 3);
            this.packetHdrInfoUC1.Name = "packetHdrInfoUC1";
            this.packetHdrInfoUC1.Size = new Size(1084, 16);
            this.packetHdrInfoUC1.TabIndex = 108;
            // 
            // PacketVisUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "PacketVisUC";
            this.Size = new Size(1090, 599);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls. tabPage1 is the one whose contents change at run time:
        /// ShowControlForObj and both Init overloads replace them.
        /// </summary>
        private ImageList imageList1;
        private TableLayoutPanel tableLayoutPanel1;
        private PacketHdrInfoUC packetHdrInfoUC1;
        private TabControl tabControl2;
        private TabPage tabPage9;
        private SplitContainer splitContainer1;
        private CheckBox chckSelectFirst;
        private Button btnCsv;
        private Label label1;
        private ListView listView1;
        private Label lblRqstCount;
        private TextBox txtDesc;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage5;
        private TableParamsSelect tableParamsSelect1;
        private TabPage tabPage3;
        private TextBox txtRqstDesc;
        private TabPage tabPage4;
        private TextBox txtRawBytes;
        private TabPage tabPage2;
        private TextBox txtObjDesc;
        private TabPage tabPage6;
        private SplitContainer splitContainer2;
        private PacketDescriptionUC packetDescriptionUC1;
        private Label lblMode;
        private RichTextBox rch_PacketRaw;
        private Label label2;
    }
}
