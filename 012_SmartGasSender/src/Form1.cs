/*
 * Hosts one SmartGasBase session as a user control: a tree of modules on the left, the selected
 * module's page on the right, a busy area, a connection label and a collapsible transmission view.
 * The constructor builds the tree nodes once through MainModulesService and subscribes to the
 * session's PropertyChanged, BusyService and WrongIV events, and Dispose removes those handlers
 * again. Selecting a node creates that module's page by reflection on first use, initializes it
 * with the session or a view model from CommonServices, and caches it per type. Each change of
 * IsConnected rebuilds the tree, and busy start and stop swap the tree-and-page split for the busy
 * service's control and back.
 */
using EvmeLix.UI;
using NLog;
using SmartGas;
using SmartGas.WinForms.DB;
using SmartGas.WinForms.Helpers;
using SmartGas.WinForms.Helpers.Controls;
using SmartGas.WinForms.HelpersUC.Base;
using SmartGas.WinForms.MainModules;
using SmartGas.WinForms.MainModules.Configuration;
using SmartGas.WinForms.MainModules.Configuration.Counters;
using SmartGas.WinForms.MainModules.DebugInfo;
using SmartGasMaster;
using SmartGasMaster.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvmeLix;
using static SmartGas.SmartGasBase;

namespace SmartGasSender
{
    public class Form1 : UserControl
    {
        /// <summary>
        /// One page instance per module type, filled on first selection and reused afterwards, so a
        /// page keeps its state between selections; every entry is disposed in Dispose.
        /// </summary>
        private Dictionary<Type, UserControl> buffer = new Dictionary<Type, UserControl>();
        private SmartGasBase sg;
        private CommonServices cs;
        /// <summary>
        /// Built once in the constructor and handed to every ShowPages call, so rebuilding the tree
        /// reuses the same nodes with the same Tags.
        /// </summary>
        private TreeNode[] pages;
        private MainModulesService mainModServ;
        private DebugerUC transmissionSpy;
        /// <summary>
        /// Makes the work in Form1_Load run once, even if Load is raised again.
        /// </summary>
        private bool isInit = false;
        /// <summary>
        /// The protocol layers window; only the most recently opened one is held here.
        /// </summary>
        Form frm = null;
        /// <summary>
        /// The connection whose Info the label follows, so its handler is dropped at the next
        /// connect and at Dispose.
        /// </summary>
        private ICommunication infoConnection;
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        private ToolStripButton toolStripButton3;
        private ToolStrip toolStrip1;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanelNoFlick flowLayoutPanelNoFlick1;
        private General2UC general2UC1;
        private BusyControlUC busyControlUC1;
        private Panel pnlMain;
        private DebugInfoUC debugInfoUC1;
        private PictureBox pbCommonLogo;
        private ToolStripButton tsTerminate;
        private ToolStripSeparator toolStripSeparator1;
        private StatsUC statsUC1;
        private ToolStripButton tslSGLayers;
        private SplitContainer splitContainer2;
        private TreeView treeView1;
        private Label lblComm;
        private FlowLayoutPanelNoFlick flowLayoutPanelNoFlick2;

        /// <summary>
        /// The session is dereferenced at once, so sgbase must not be null. InitializeComponent has
        /// to run first because it creates every control set below. The tree handlers are attached
        /// before ShowPages, so the initial SelectedNode assignment in ShowPages already opens a
        /// page.
        /// </summary>
        public Form1(SmartGasBase sgbase)
        {
            sg = sgbase;
            cs = new CommonServices(sg);
            InitializeComponent();
            toolStrip1.Text = "toolStrip1";
            tsTerminate.Text = Resources.ZakończSesję;
            tslSGLayers.Text = Resources.KonfiguracjaWarstwProtokołu;
            toolStripButton3.Text = Resources.PodglądTransmisji;
            tsTerminate.Image = Resources._1371660517_button_cancel;
            tslSGLayers.Image = Resources.sg;
            toolStripButton3.Image = Resources.ID_17;
            pbCommonLogo.Image = Resources.ZNAK_C1;
            DoubleBuffered = true;
            treeView1.AfterSelect += TabControl1_SelectedIndexChanged;
            treeView1.BeforeSelect += TreeView1_BeforeSelect;
            mainModServ = new MainModulesService(treeView1);
            // The service mode flag goes to InitTabControl, so which nodes exist can depend on it.
            pages = mainModServ.InitTabControl(mainModServ.GetTypes(), IOC.Settings.ServiceMode);
            ShowPages(pages);

            sg.PropertyChanged += _sG_PropertyChanged;
            sg.BusyService.Started += BusyService_Started;
            sg.BusyService.Stopped += BusyService_Stopped;
            sg.BusyService.PropertyChanged += BusyService_PropertyChanged;

            busyControlUC1.StopEvent = sg.StopEvent;

            // Outside service mode the debug info control is neither initialized nor shown.
            if (IOC.Settings.ServiceMode)
            {
                debugInfoUC1.Init(sg, IOC.Settings.ServiceMode);
            }

            debugInfoUC1.Visible = IOC.Settings.ServiceMode;

            statsUC1.Init(sg, "", true);


            sg.WrongIV += SmartGasSenderIsolated_WrongIV;
        }

        /// <summary>
        /// Does nothing; it is attached in the constructor and detached in Dispose.
        /// </summary>
        private void TreeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {

        }
        /// <summary>
        /// Opens the page for the selected node. A node with children shows the page of its first
        /// child, so selecting a group opens its first module. A node whose Tag is not a
        /// Tuple&lt;Type, SmartGasMainModuleAttribute&gt; changes nothing on the right.
        /// </summary>
        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var s = sender as TreeView;

            if (s.SelectedNode != null)
            {
                Tuple<Type, SmartGasMainModuleAttribute> skrot = null;

                if (s.SelectedNode.Nodes.Count > 0)
                {
                    skrot = s.SelectedNode.Nodes[0].Tag as Tuple<Type, SmartGasMainModuleAttribute>;
                }
                else
                {
                    skrot = s.SelectedNode.Tag as Tuple<Type, SmartGasMainModuleAttribute>;
                }

                if (skrot != null)
                {
                    UserControl res = null;

                    // A cached page is shown as it is; the creation and Init steps below run only
                    // on the first selection of each type.
                    if (buffer.ContainsKey(skrot.Item1))
                    {
                        res = buffer[skrot.Item1];


                    }
                    else
                    {

                        // A type with a constructor taking SmartGasBase gets the session through
                        // it and is not given an Init call; any other type is built with its
                        // parameterless constructor and initialized through Init below.
                        if (skrot.Item1.GetConstructor(new Type[] { typeof(SmartGasBase) }) != null)
                        {
                            res = Activator.CreateInstance(skrot.Item1, new object[] { sg }) as UserControl;
                            // Connection pages start from the stored port, baud rate, Bluetooth
                            // address and service mode.
                            if ((res as ConnectionSimpleUC) != null)
                            {
                                (res as ConnectionSimpleUC).ServiceMode = IOC.Settings.ServiceMode;
                                (res as ConnectionSimpleUC).COMPort = IOC.Settings.ComPort;
                                (res as ConnectionSimpleUC).BaudRate = IOC.Settings.BaudRate;
                                (res as ConnectionSimpleUC).BluetoothAddress = IOC.Settings.BluetoothAddress;
                            }
                        }
                        else
                        {
                            res = Activator.CreateInstance(skrot.Item1) as UserControl;

                            if ((res as ConnectionSimpleUC) != null)
                            {
                                (res as ConnectionSimpleUC).ServiceMode = IOC.Settings.ServiceMode;
                                (res as ConnectionSimpleUC).COMPort = IOC.Settings.ComPort;
                                (res as ConnectionSimpleUC).BaudRate = IOC.Settings.BaudRate;
                                (res as ConnectionSimpleUC).BluetoothAddress = IOC.Settings.BluetoothAddress;
                            }

                            // Init is looked up by name among public methods; with more than one
                            // public Init overload, GetMethod(string) throws
                            // AmbiguousMatchException.
                            var init_func = skrot.Item1.GetMethod("Init");


                            if (init_func != null)
                            {
                                var prms = init_func.GetParameters();

                                // Matching is by exact parameter count and types, e.g.
                                // Init(SmartGasBase, AlarmsVM) receives cs.Alarms. An Init whose
                                // signature matches none of these branches is not called.
                                if (prms.Length == 1 && prms[0].ParameterType == typeof(SmartGasBase))
                                {
                                    init_func.Invoke(res, new object[] { sg });
                                }
                                else if (prms.Length == 2 && prms[0].ParameterType == typeof(SmartGasBase) && prms[1].ParameterType == typeof(AlarmsVM))
                                {
                                    init_func.Invoke(res, new object[] { sg, cs.Alarms });
                                }
                                else if (prms.Length == 2 && prms[0].ParameterType == typeof(SmartGasBase) && prms[1].ParameterType == typeof(SchedulesVM))
                                {
                                    init_func.Invoke(res, new object[] { sg, cs.Schedules });
                                }
                                else if (prms.Length == 2 && prms[0].ParameterType == typeof(SmartGasBase) && prms[1].ParameterType == typeof(Schedules2023VM))
                                {
                                    init_func.Invoke(res, new object[] { sg, cs.Schedules2023 });
                                }
                                else if (prms.Length == 3 && prms[0].ParameterType == typeof(SmartGasBase) && prms[1].ParameterType == typeof(SmartGas.WinForms.Client.ArchiveVM) && prms[2].ParameterType == typeof(SmartGas.WinForms.Client.ArchiveVM))
                                {
                                    // With two ArchiveVM parameters, the daily archive goes first
                                    // and the monthly archive second.
                                    init_func.Invoke(res, new object[] { sg, cs.DailyArchive, cs.MonthlyArchive });
                                }
                                else if (prms.Length == 2 && prms[0].ParameterType == typeof(SmartGasBase) && prms[1].ParameterType == typeof(ConfigurationVM))
                                {
                                    init_func.Invoke(res, new object[] { sg, cs.Configuration });
                                }
                                else if (prms.Length == 2 && prms[0].ParameterType == typeof(SmartGasBase) && prms[1].ParameterType == typeof(CommonServices))
                                {
                                    init_func.Invoke(res, new object[] { sg, cs });
                                }
                                else if (prms.Length == 2 && prms[0].ParameterType == typeof(SmartGasBase) && prms[1].ParameterType == typeof(AccessPrermissionsVM))
                                {
                                    init_func.Invoke(res, new object[] { sg, cs.AccessPermissions });
                                }

                            }
                        }

                        // These layout settings are applied once, at creation, and the cached
                        // instance keeps them.
                        res.Dock = DockStyle.Fill;
                        res.AutoScroll = true;
                        res.Margin = new Padding(3);
                        buffer.Add(skrot.Item1, res);
                    }

                    // Controls.Clear removes the previous page without disposing it; it stays in
                    // buffer for reuse and is disposed in Dispose.
                    splitContainer2.Panel2.Controls.Clear();
                    splitContainer2.Panel2.Controls.Add(res);
                }
            }
        }

        /// <summary>
        /// The handler removal and child disposal run for both values of disposing; only the
        /// components container depends on it. Handlers are removed from the session, which can
        /// outlive this control, so its later events do not reach disposed controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            sg.WrongIV -= SmartGasSenderIsolated_WrongIV;
            general2UC1.Dispose();


            treeView1.AfterSelect -= TabControl1_SelectedIndexChanged;
            treeView1.BeforeSelect -= TreeView1_BeforeSelect;

            if (sg != null)
            {
                // The layers window is closed if still shown, then disposed.
                if (frm != null)
                {
                    if (frm.Visible)
                    {
                        frm.Close();
                    }
                    frm.Dispose();
                }

                statsUC1.Dispose();
                if (transmissionSpy != null)
                {
                    transmissionSpy.Load -= TransmissionSpy_Load;
                }
                sg.PropertyChanged -= _sG_PropertyChanged;
                if (infoConnection != null)
                {
                    infoConnection.PropertyChanged -= ActiveConnection_PropertyChanged;
                }
                sg.BusyService.Started -= BusyService_Started;
                sg.BusyService.Stopped -= BusyService_Stopped;
                sg.BusyService.PropertyChanged -= BusyService_PropertyChanged;
                debugInfoUC1.Dispose();

                general2UC1.Dispose();
                busyControlUC1.Dispose();
                pbCommonLogo.Dispose();
                if (transmissionSpy != null)
                {
                    transmissionSpy.Dispose();
                }

                // Pages that are cached but not shown are no longer children of any control, so
                // disposing them here is the only place they are released.
                foreach (var item in buffer)
                {
                    item.Value.Dispose();
                }

                if (splitContainer2.Panel2.Controls.Count > 0)
                {
                    splitContainer2.Panel2.Controls[0].Dispose();
                }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds the tree from the cached node array and selects a start node. Example:
        /// disconnected in normal mode, only pages[0] is added and selected, so only that page can
        /// be reached until IsConnected becomes true. Disconnected in service mode, all nodes are
        /// added and Nodes[0] is selected.
        /// </summary>
        private void ShowPages(TreeNode[] pages)
        {
            // Layout is suspended while nodes are cleared and re-added and resumed once at the
            // end.
            treeView1.SuspendLayout();
            treeView1.Nodes.Clear();

            // pages.First() throws when the array is empty.
            if (sg.IsConnected == false && IOC.Settings.ServiceMode == false)
            {
                treeView1.Nodes.Add(pages.First());
            }
            else
            {
                treeView1.Nodes.AddRange(pages);
            }

            if (sg.IsConnected && treeView1.Nodes.Count > 1)
            {
                // The second module of the second top-level node, or that node itself when it has
                // fewer. Assigning SelectedNode raises AfterSelect, which opens that page.
                var second = treeView1.Nodes[1];
                treeView1.SelectedNode = second.Nodes.Count > 1 ? second.Nodes[1] : second;
            }
            else
            {
                // Covers both the disconnected case and a connected tree with a single top-level
                // node.
                treeView1.SelectedNode = treeView1.Nodes[0];
            }

            treeView1.ResumeLayout();
        }


        /// <summary>
        /// The extended style bit is added to the base parameters before the window is created,
        /// together with the DoubleBuffered setting from the constructor.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Turn on WS_EX_COMPOSITED
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Reacts only when BusyService.Control is replaced. pnlMain's child at index 0 is
        /// splitContainer2, added in InitializeComponent, and every later child is removed before
        /// the new control is added.
        /// </summary>
        private void BusyService_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(sg.BusyService.Control))
            {
                if (pnlMain.Controls.Count > 1)
                {
                    // The count excluding index 0 gives how many removals run, e.g. 3 children
                    // gives i = 2, two RemoveAt(1) calls and one child left.
                    int i = pnlMain.Controls.Count - 1;
                    while (i-- > 0)
                    {
                        pnlMain.Controls.RemoveAt(1);
                    }
                }

                pnlMain.Controls.Add(sg.BusyService.Control as Control);
            }
        }

        /// <summary>
        /// Hides the busy indicator, shows the tree-and-page split again and drops every busy
        /// control after index 0. The event can arrive on another thread, so the UI work is
        /// marshalled with Invoke; both branches do the same.
        /// </summary>
        private void BusyService_Stopped(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    busyControlUC1.Visible = false;
                    splitContainer2.Visible = true;
                    if (pnlMain.Controls.Count > 1)
                    {
                        int i = pnlMain.Controls.Count - 1;
                        while (i-- > 0)
                        {
                            pnlMain.Controls.RemoveAt(1);
                        }
                    }
                }));
            }
            else
            {
                busyControlUC1.Visible = false;
                splitContainer2.Visible = true;
                if (pnlMain.Controls.Count > 1)
                {
                    int i = pnlMain.Controls.Count - 1;
                    while (i-- > 0)
                    {
                        pnlMain.Controls.RemoveAt(1);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the busy indicator. When the busy service supplies a Control, it replaces any
        /// earlier busy control, fills pnlMain and the tree-and-page split is hidden. When it
        /// supplies none, only the indicator appears and the split stays visible.
        /// </summary>
        private void BusyService_Started(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    busyControlUC1.Visible = true;
                    if (sg.BusyService.Control != null)
                    {
                        int i = pnlMain.Controls.Count - 1;
                        while (i-- > 0)
                        {
                            pnlMain.Controls.RemoveAt(1);
                        }

                        Control c = sg.BusyService.Control as Control;
                        c.Dock = DockStyle.Fill;

                        pnlMain.Controls.Add(c);
                        splitContainer2.Visible = false;
                    }
                }));
            }
            else
            {
                busyControlUC1.Visible = true;
                if (sg.BusyService.Control != null)
                {
                    int i = pnlMain.Controls.Count - 1;
                    while (i-- > 0)
                    {
                        pnlMain.Controls.RemoveAt(1);
                    }

                    Control c = sg.BusyService.Control as Control;
                    c.Dock = DockStyle.Fill;

                    pnlMain.Controls.Add(c);
                    splitContainer2.Visible = false;
                }
            }
        }


        /// <summary>
        /// Reacts only to IsConnected. The label is cleared first through a blocking Invoke. On
        /// connect the Info handler moves to the new connection, its port settings are saved to
        /// IOC.Settings, and the tree is rebuilt; on disconnect only the tree is rebuilt, which in
        /// normal mode shrinks it to the first node.
        /// </summary>
        private void _sG_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(sg.IsConnected))
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblComm.Text = "";
                }));

                if (sg.IsConnected)
                {
                    if (sg.ActiveConnection != null)
                    {
                        // The handler moves from the previous connection to this one.
                        if (infoConnection != null)
                        {
                            infoConnection.PropertyChanged -= ActiveConnection_PropertyChanged;
                        }
                        infoConnection = sg.ActiveConnection;
                        infoConnection.PropertyChanged += ActiveConnection_PropertyChanged;
                        this.Invoke(new MethodInvoker(() =>
                        {
                            if (sg.ActiveConnection != null)
                            {
                                lblComm.Text = sg.ActiveConnection.Info.ToString();
                            }
                            else
                            {
                                lblComm.Text = "";
                            }
                        }));
                        // Only SerialPortSettings are stored; any other configuration leaves the
                        // saved port and baud rate as they were.
                        var cfg = sg.ActiveConnection.GetConfig();
                        if (cfg != null)
                        {
                            var cfgser = cfg as SerialPortSettings;
                            if (cfgser != null)
                            {
                                IOC.Settings.ComPort = cfgser.PortName;
                                IOC.Settings.BaudRate = cfgser.Baud;
                            }
                        }

                        // A cached connection page is read after the serial configuration, so its
                        // port, baud rate and Bluetooth address overwrite those just saved. Only
                        // the first one found is used.
                        foreach (var uc in buffer)
                        {
                            if (uc.Value is ConnectionSimpleUC)
                            {
                                IOC.Settings.BluetoothAddress = (uc.Value as ConnectionSimpleUC).BluetoothAddress;
                                IOC.Settings.ComPort = (uc.Value as ConnectionSimpleUC).COMPort;
                                IOC.Settings.BaudRate = (uc.Value as ConnectionSimpleUC).BaudRate;
                                break;
                            }
                        }

                    }
                    // ShowPages changes controls, so it runs on the UI thread, directly or through
                    // Invoke.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            ShowPages(pages);
                        }));
                    }
                    else
                    {
                        ShowPages(pages);
                    }
                }
                else
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            ShowPages(pages);
                        }));
                    }
                    else
                    {
                        ShowPages(pages);
                    }
                }
            }
        }

        /// <summary>
        /// Rechecks ActiveConnection inside the UI callback because the connection can be cleared
        /// between the event and the callback. The event does not wait for the callback: closing,
        /// the connection raises it under the lock that its Info getter takes.
        /// </summary>
        private void ActiveConnection_PropertyChanged(object s, System.ComponentModel.PropertyChangedEventArgs e1)
        {
            // Only changes of Info update the label; other property changes of the connection are
            // ignored.
            if (e1.PropertyName == nameof(sg.ActiveConnection.Info))
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {

                    if (sg.ActiveConnection == null)
                    {
                        lblComm.Text = "";
                    }
                    else
                    {
                        lblComm.Text = sg.ActiveConnection.Info.ToString();
                    }
                }));
            }
        }

        /// <summary>
        /// uint.MaxValue only shows an error box and leaves the IV as it is, since adding 1 to it
        /// would wrap to 0. Any other value shows a box with only an OK button, then turns on
        /// auto-increment and sets the IV one above the value, e.g. 41 gives 42, whatever the user
        /// chooses.
        /// </summary>
        private void SmartGasSenderIsolated_WrongIV(object sender, EventArgs<uint> e)
        {
            if (e.Data == uint.MaxValue)
            {
                MessageBox.Show(this, "Przekroczono maksymalną wartość IV, zresetuj pole IV w urządzeniu", "Niezgodna wartość IV", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(this, "Wprowadzone IV jest mniejsze od ostatnio użytego. Wprowadź IV o wartośći większej niż " + e.Data + "\nCzy wprowadzić wartość autmatycznie?", "Niezgodna wartość IV", MessageBoxButtons.OK, MessageBoxIcon.Question);
                sg.PacketFact.AutoincrementIV = true;
                sg.PacketFact.IV = e.Data + 1;
            }

        }

        /// <summary>
        /// Toggles the bottom panel holding the transmission view; the designer starts it
        /// collapsed.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
        }

        /// <summary>
        /// Adds the transmission view and initializes general2UC1 on the first Load. The view's own
        /// Init waits for its Load event, which is raised the first time it is shown, so a view
        /// that stays collapsed is never initialized.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (!isInit)
            {
                transmissionSpy = new DebugerUC();
                transmissionSpy.Load += TransmissionSpy_Load;
                transmissionSpy.Dock = DockStyle.Fill;
                splitContainer1.Panel2.Controls.Add(transmissionSpy);

                general2UC1.Init(sg);
                isInit = true;
            }
        }

        private void TransmissionSpy_Load(object sender, EventArgs e)
        {
            transmissionSpy.Init(sg);
        }

        /// <summary>
        /// The help file is given by name only, not by a full path.
        /// </summary>
        private void Form1_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "SmartGasMaster.chm");
        }

        /// <summary>
        /// Hands session termination to the session; the resulting IsConnected change rebuilds the
        /// tree through _sG_PropertyChanged.
        /// </summary>
        private void tsTerminate_Click(object sender, EventArgs e)
        {
            sg.Terminate();
        }

        /// <summary>
        /// Each click closes the previous layers window if it is shown and opens a new 400 by 400
        /// window with a fresh LayersCfgUC, owned by this control. Only the newest window is kept
        /// in frm, and Dispose closes and disposes that one.
        /// </summary>
        private void tslSGLayers_Click(object sender, EventArgs e)
        {
            if (frm != null)
            {
                if (frm.Visible)
                {
                    frm.Close();
                }
            }
            frm = new Form();
            frm.MaximizeBox = false;
            frm.Width = 400;
            frm.Height = 400;
            frm.Text = Resources.KonfiguracjaWarstwProtokołu;
            LayersCfgUC luc = new LayersCfgUC(sg);
            luc.Dock = DockStyle.Fill;
            luc.AutoScroll = true;
            luc.Margin = new Padding(3);
            frm.Controls.Add(luc);

            frm.Show(this);
        }

        /// <summary>
        /// Lays out a top flow panel with the toolbar, statistics and connection label, and below
        /// it splitContainer1. Its top panel holds a table with the logo and busy row, pnlMain and
        /// the debug row, and its bottom panel holds the transmission view. pnlMain gets
        /// splitContainer2 as its first child, which the busy handlers keep at index 0.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer1 = new SplitContainer();
            tableLayoutPanel1 = new TableLayoutPanel();
            debugInfoUC1 = new DebugInfoUC();
            flowLayoutPanelNoFlick1 = new FlowLayoutPanelNoFlick();
            pbCommonLogo = new PictureBox();
            general2UC1 = new General2UC();
            busyControlUC1 = new BusyControlUC();
            pnlMain = new Panel();
            splitContainer2 = new SplitContainer();
            treeView1 = new TreeView();
            toolStrip1 = new ToolStrip();
            tsTerminate = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tslSGLayers = new ToolStripButton();
            toolStripButton3 = new ToolStripButton();
            lblComm = new Label();
            statsUC1 = new StatsUC();
            flowLayoutPanelNoFlick2 = new FlowLayoutPanelNoFlick();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanelNoFlick1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbCommonLogo)).BeginInit();
            pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.SuspendLayout();
            toolStrip1.SuspendLayout();
            flowLayoutPanelNoFlick2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            splitContainer1.Location = new System.Drawing.Point(0, 35);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(tableLayoutPanel1);
            splitContainer1.Panel2Collapsed = true;
            splitContainer1.Size = new System.Drawing.Size(1314, 666);
            splitContainer1.SplitterDistance = 486;
            splitContainer1.TabIndex = 79;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(debugInfoUC1, 0, 2);
            tableLayoutPanel1.Controls.Add(flowLayoutPanelNoFlick1, 0, 0);
            tableLayoutPanel1.Controls.Add(pnlMain, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(1310, 662);
            tableLayoutPanel1.TabIndex = 79;
            // 
            // debugInfoUC1
            // 
            debugInfoUC1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            debugInfoUC1.Dock = DockStyle.Fill;
            debugInfoUC1.Location = new System.Drawing.Point(3, 590);
            debugInfoUC1.Margin = new Padding(3, 0, 3, 3);
            debugInfoUC1.Name = "debugInfoUC1";
            debugInfoUC1.Size = new System.Drawing.Size(1304, 69);
            debugInfoUC1.TabIndex = 2;
            // 
            // flowLayoutPanelNoFlick1
            // 
            flowLayoutPanelNoFlick1.Controls.Add(pbCommonLogo);
            flowLayoutPanelNoFlick1.Controls.Add(general2UC1);
            flowLayoutPanelNoFlick1.Controls.Add(busyControlUC1);
            flowLayoutPanelNoFlick1.Dock = DockStyle.Fill;
            flowLayoutPanelNoFlick1.Location = new System.Drawing.Point(3, 3);
            flowLayoutPanelNoFlick1.Name = "flowLayoutPanelNoFlick1";
            flowLayoutPanelNoFlick1.Size = new System.Drawing.Size(1304, 43);
            flowLayoutPanelNoFlick1.TabIndex = 79;
            flowLayoutPanelNoFlick1.AutoSize = true;
            // 
            // pbCommonLogo
            // 
            pbCommonLogo.Image = Resources.ZNAK_C1;
            pbCommonLogo.Location = new System.Drawing.Point(3, 3);
            pbCommonLogo.Name = "pbCommonLogo";
            pbCommonLogo.Size = new System.Drawing.Size(156, 38);
            pbCommonLogo.SizeMode = PictureBoxSizeMode.Zoom;
            pbCommonLogo.TabIndex = 2;
            pbCommonLogo.TabStop = false;
            // 
            // general2UC1
            // 
            general2UC1.AutoSize = true;
            general2UC1.Location = new System.Drawing.Point(165, 3);
            general2UC1.Name = "general2UC1";
            general2UC1.Size = new System.Drawing.Size(1070, 38);
            general2UC1.TabIndex = 0;
            // 
            // busyControlUC1
            // 
            busyControlUC1.Location = new System.Drawing.Point(1238, 2);
            busyControlUC1.Margin = new Padding(0, 2, 0, 0);
            busyControlUC1.Name = "busyControlUC1";
            busyControlUC1.Size = new System.Drawing.Size(46, 38);
            busyControlUC1.StopEvent = null;
            busyControlUC1.TabIndex = 1;
            busyControlUC1.Visible = false;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(splitContainer2);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(3, 52);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(1304, 535);
            pnlMain.TabIndex = 80;
            // 
            // splitContainer2
            // 
            splitContainer2.BorderStyle = BorderStyle.Fixed3D;
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.FixedPanel = FixedPanel.Panel1;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(treeView1);
            splitContainer2.Size = new System.Drawing.Size(1304, 535);
            splitContainer2.SplitterDistance = 170;
            splitContainer2.TabIndex = 0;
            // 
            // treeView1
            // 
            treeView1.Dock = DockStyle.Fill;
            treeView1.FullRowSelect = true;
            treeView1.HideSelection = false;
            treeView1.Location = new System.Drawing.Point(0, 0);
            treeView1.Name = "treeView1";
            treeView1.Size = new System.Drawing.Size(166, 531);
            treeView1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            toolStrip1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            toolStrip1.AutoSize = true;
            toolStrip1.Dock = DockStyle.None;
            toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsTerminate, toolStripSeparator1, tslSGLayers, toolStripButton3 });
            toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(433, 27);
            toolStrip1.TabIndex = 64;
            toolStrip1.Text = "toolStrip1";
            // 
            // tsTerminate
            // 
            tsTerminate.Image = Resources._1371660517_button_cancel;
            tsTerminate.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsTerminate.Name = "tsTerminate";
            tsTerminate.Size = new System.Drawing.Size(103, 24);
            tsTerminate.Text = "Zakończ sesję";
            tsTerminate.Click += tsTerminate_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // tslSGLayers
            // 
            tslSGLayers.Image = Resources.sg;
            tslSGLayers.ImageTransparentColor = System.Drawing.Color.Magenta;
            tslSGLayers.Name = "tslSGLayers";
            tslSGLayers.Size = new System.Drawing.Size(193, 24);
            tslSGLayers.Text = "Konfiguracja warstw protokołu";
            tslSGLayers.Click += tslSGLayers_Click;
            // 
            // toolStripButton3
            // 
            toolStripButton3.Image = Resources.ID_17;
            toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton3.Name = "toolStripButton3";
            toolStripButton3.Size = new System.Drawing.Size(129, 24);
            toolStripButton3.Text = "Podgląd transmisji";
            toolStripButton3.Click += toolStripButton3_Click;
            // 
            // lblComm
            // 
            lblComm.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblComm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblComm.Location = new System.Drawing.Point(826, 0);
            lblComm.Name = "lblComm";
            lblComm.Size = new System.Drawing.Size(367, 24);
            lblComm.TabIndex = 81;
            lblComm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // statsUC1
            // 
            statsUC1.BackColor = System.Drawing.SystemColors.Control;
            statsUC1.EnableSending = true;
            statsUC1.Location = new System.Drawing.Point(436, 3);
            statsUC1.Name = "statsUC1";
            statsUC1.Size = new System.Drawing.Size(384, 26);
            statsUC1.TabIndex = 80;
            // 
            // flowLayoutPanelNoFlick2
            // 
            flowLayoutPanelNoFlick2.AutoScroll = true;
            flowLayoutPanelNoFlick2.Controls.Add(toolStrip1);
            flowLayoutPanelNoFlick2.Controls.Add(statsUC1);
            flowLayoutPanelNoFlick2.Controls.Add(lblComm);
            flowLayoutPanelNoFlick2.Dock = DockStyle.Top;
            flowLayoutPanelNoFlick2.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanelNoFlick2.Name = "flowLayoutPanelNoFlick2";
            flowLayoutPanelNoFlick2.Size = new System.Drawing.Size(1314, 34);
            flowLayoutPanelNoFlick2.TabIndex = 82;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(flowLayoutPanelNoFlick2);
            this.Controls.Add(splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "Form1";
            this.Size = new System.Drawing.Size(1314, 701);
            this.Load += Form1_Load;
            this.HelpRequested += Form1_HelpRequested;
            splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            flowLayoutPanelNoFlick1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pbCommonLogo)).EndInit();
            pnlMain.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).EndInit();
            splitContainer2.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            flowLayoutPanelNoFlick2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
