/*
 * Shows the configuration groups of one part as an icon tree on the left, and for the selected
 * leaf fills the right panel with that node's item controls under a header of icon and
 * description. Init walks the groups depth-first, through Analyze for nested subgroups, giving
 * every visible group a node, one image slot and a Tag holding the item view models whose Config
 * belongs to that group. Changes to a group's CanSee or Image are held back by two 250 ms timers
 * and then applied, as a full rebuild or as one icon swap. Selection always lands on leaves, a
 * right-click menu checks or unchecks the items under a node, and DecorateValidation colours nodes
 * by whether their checked items are valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CTS04Config.Configuration.ConfigControls;
using CTS04Config.Model;

namespace CTS04Config
{
    public partial class ConfigMasterDetail : UserControl, IMasterDetailV
    {
        /// <summary>
        /// Builds the designer controls, hooks the tree events through InitTreeView and creates
        /// both timers; the timers must exist before Init runs, because part_PropertyChanged starts
        /// them as soon as a group reports a change.
        /// </summary>
        public ConfigMasterDetail()
        {
            InitializeComponent();
            zaznaczWszystkieToolStripMenuItem.Text = "Zaznacz wszystkie";
            odznaczWszystkieToolStripMenuItem.Text = "Odznacz wszystkie";
            zaznaczWszystkieToolStripMenuItem.Image = Properties.Resources._1371660508_camera_test;
            odznaczWszystkieToolStripMenuItem.Image = Properties.Resources._1371660517_button_cancel;

            // Sets Indent to 15 in place of the designer's 19 and attaches the handlers; they are
            // attached only here, so a second call would run each handler twice per event.
            InitTreeView(treeMaster);
            (this.splitContainerEx2).TabStop = false;

            // Debounce timer for CanSee changes: every new change restarts it, so the rebuild
            // happens once, 250 ms after the last change.
            tmSee = new System.Windows.Forms.Timer();
            tmSee.Interval = 250;
            tmSee.Tick += new System.EventHandler(this.Tm_Tick);

            tmImage = new System.Windows.Forms.Timer();
            tmImage.Interval = 250;
            tmImage.Tick += new System.EventHandler(this.TmImage_Tick);
        }

        #region Images 

        /// <summary>
        /// Both timers fire once per wait, since each Tick handler stops its own timer first.
        /// </summary>
        private System.Windows.Forms.Timer tmSee;
        private System.Windows.Forms.Timer tmImage;

        /// <summary>
        /// Arguments of the latest Init call, kept so Tm_Tick can rebuild the tree with the same
        /// part and item list.
        /// </summary>
        private IConfigurationPart partInit;
        private List<IConfigItemVM> cfgInit;

        /// <summary>
        /// Group whose change is still waiting for its timer; null means nothing is pending.
        /// </summary>
        private IConfigurationGroup lastGroupSee;
        private IConfigurationGroup lastGroupImage;

        /// <summary>
        /// Looks for the node of the pending group among the descendants of every root (FromID does
        /// not compare a root node with itself) and puts a 16x16 thumbnail of the new image into
        /// that node's slot in the shared ImageList.
        /// </summary>
        void TmImage_Tick(object sender, EventArgs e)
        {
            tmImage.Stop();
            if (lastGroupImage != null)
            {
                foreach (TreeNode t in treeMaster.Nodes)
                {
                    TreeNode item = FromID(lastGroupImage.Name, t);
                    if (item != null)
                    {
                        Master.ImageList.Images[item.ImageIndex] = GetImageByKey(lastGroupImage.Image).GetThumbnailImage(16, 16, null, IntPtr.Zero);
                        this.treeMaster_AfterSelect(this, new TreeViewEventArgs(Master.SelectedNode, TreeViewAction.ByMouse));
                        break;
                    }
                }
                lastGroupImage = null;
            }
        }

        /// <summary>
        /// Clears the pending group before rebuilding, so a change raised while Init runs starts a
        /// new wait instead of being dropped; drawing is suspended so the control is not repainted
        /// while the tree is cleared and filled again.
        /// </summary>
        void Tm_Tick(object sender, EventArgs e)
        {
            tmSee.Stop();
            if (lastGroupSee != null)
            {
                lastGroupSee = null;
                EvmeLix.Helpers.SuspendDrawing(this);
                Init(partInit, cfgInit);
                EvmeLix.Helpers.ResumeDrawing(this);
            }
        }

        private void InitTreeView(TreeView tv)
        {
            tv.Indent = 15;
            tv.ShowPlusMinus = false;
            tv.ShowLines = false;
            tv.ShowRootLines = false;
            tv.ShowNodeToolTips = false;
            tv.FullRowSelect = true;
            tv.AfterExpand += new TreeViewEventHandler(tv_AfterExpand);
            tv.BeforeSelect += new TreeViewCancelEventHandler(treeMaster_BeforeSelect);
            tv.AfterSelect += new TreeViewEventHandler(treeMaster_AfterSelect);
            tv.MouseUp += new MouseEventHandler(treeMaster_MouseUp);
        }

        /// <summary>
        /// Keeps one root open at a time: expanding a root collapses every other expanded root, and
        /// Collapse(false) also collapses their children.
        /// </summary>
        void tv_AfterExpand(object sender, TreeViewEventArgs e)
        {
            TreeNode zm = e.Node;
            if (e.Node.Parent == null)
            {
                foreach (var item in treeMaster.Nodes)
                {
                    if (item != zm && (item as TreeNode).IsExpanded)
                    {
                        (item as TreeNode).Collapse(false);
                    }
                }
            }
        }

        /// <summary>
        /// Nodes with children can never stay selected. A mouse or programmatic selection of such a
        /// node is cancelled and moved to its first child. Setting SelectedNode here raises
        /// BeforeSelect again for that child, which passes when it is a leaf.
        /// </summary>
        void treeMaster_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null && e.Node.Nodes.Count > 0 && e.Action != TreeViewAction.ByKeyboard)
            {
                e.Cancel = true;
                treeMaster.SelectedNode = e.Node.Nodes[0];
                if (treeMaster.SelectedNode != null)
                    treeMaster.SelectedNode.EnsureVisible();
            }
            else if (e.Node != null && e.Node.Nodes.Count > 0 && e.Action == TreeViewAction.ByKeyboard)
            {
                // Keyboard case, with roots A(a1,a2) and B(b1,b2). Down from a2 reaches B: the
                // last child of B's previous sibling is a2, which is the current selection, so b1
                // is chosen. Up from b1 reaches B: that last child a2 is not selected, so a2 is
                // chosen.
                e.Cancel = true;

                // A parent with no previous sibling is the first one, so the selection goes to its
                // last child.
                if (e.Node.PrevNode == null)
                {
                    treeMaster.SelectedNode = e.Node.LastNode;
                    if (treeMaster.SelectedNode != null)
                        treeMaster.SelectedNode.EnsureVisible();
                }

                if (e.Node.PrevNode != null)
                {
                    // Target for upward movement: the previous sibling's last child, or the
                    // sibling itself when it is a leaf.
                    var zm = e.Node.PrevNode.Nodes.Count > 0 ? e.Node.PrevNode.LastNode : e.Node.PrevNode;
                    if (treeMaster.SelectedNode == zm)
                    {
                        treeMaster.SelectedNode = e.Node.Nodes[0];
                        if (treeMaster.SelectedNode != null)
                            treeMaster.SelectedNode.EnsureVisible();
                        return;
                    }
                }

                if (e.Node.PrevNode != null)
                {
                    treeMaster.SelectedNode = e.Node.PrevNode.Nodes.Count > 0 ? e.Node.PrevNode.LastNode : e.Node.PrevNode;
                    if (treeMaster.SelectedNode != null)
                        treeMaster.SelectedNode.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Every method goes through this property to reach the tree and its shared ImageList.
        /// </summary>
        protected TreeView Master
        {
            get
            {
                return treeMaster;
            }
        }

        /// <summary>
        /// Maps the group's image key to a resource name and loads it through the ResourceManager.
        /// A key not in the switch, or a name with no Image resource behind it, gives the info
        /// icon, so the method never returns null.
        /// </summary>
        private Image GetImageByKey(ImgElementCTS04 key)
        {
            string resName = "";
            switch (key)
            {
                case ImgElementCTS04.GazModem:
                    resName = "_600694";
                    break;
                case ImgElementCTS04.Structures:
                    resName = "medical_record_icon";
                    break;
                case ImgElementCTS04.General:
                    resName = "sett";
                    break;
                case ImgElementCTS04.Modbus:
                    resName = "Letter_M_icon";
                    break;
                case ImgElementCTS04.Profile:
                    resName = "deviceConfig";
                    break;
                case ImgElementCTS04.EventsGM3:
                    resName = "1378412660_onebit_36";
                    break;
                case ImgElementCTS04.DRO:
                    resName = "blue_notes_icon";
                    break;
                case ImgElementCTS04.DRD:
                    resName = "red_notes_icon";
                    break;
                case ImgElementCTS04.DRC:
                    resName = "yellow_notes_icon";
                    break;
                case ImgElementCTS04.CurrentData:
                    resName = "green_notes_icon";
                    break;
                case ImgElementCTS04.Diagnostics:
                    resName = "Defence_Visium_Diagnostic_icon";
                    break;
                case ImgElementCTS04.Configuration:
                    resName = "1371659647_configure";
                    break;
                case ImgElementCTS04.StateInputs:
                    resName = "GUID_38134213_0C69_44C1_B77A_B926BED1D022_low";
                    break;
                case ImgElementCTS04.Protocols:
                    resName = "icon_diagnostic_blue";
                    break;
                case ImgElementCTS04.FTP:
                    resName = "1391712297_ftp-px-png";
                    break;
                case ImgElementCTS04.GSM:
                    resName = "_1392913628_Phone";
                    break;
                case ImgElementCTS04.Channels:
                    resName = "service_trigger_editor_logo_48x48";
                    break;
                case ImgElementCTS04.Mail:
                    resName = "_1392913495_Mail_Alt";
                    break;
                case ImgElementCTS04.NTP:
                    resName = "ntp";
                    break;
                case ImgElementCTS04.Opto:
                    resName = "opto";
                    break;
                case ImgElementCTS04.RSGaz2:
                    resName = "com";
                    break;
                case ImgElementCTS04.Power:
                    resName = "_1389195659_laptop_charge";
                    break;
                case ImgElementCTS04.RSGaz2Prot:
                    resName = "userAc";
                    break;
                case ImgElementCTS04.ServerMode:
                    resName = "online";
                    break;
                case ImgElementCTS04.Sync:
                    resName = "1384269585_arrow_refresh";
                    break;
                case ImgElementCTS04.TCPUDP:
                    resName = "_36165";
                    break;
                case ImgElementCTS04.Time:
                    resName = "clock_time_1_64x64";
                    break;
                case ImgElementCTS04.Schedule:
                    resName = "1404823653_19";
                    break;
                case ImgElementCTS04.Yellow:
                    resName = "1194989232184685632led_circle_yellow.svg.thumb";
                    break;
                case ImgElementCTS04.Gray:
                    resName = "circle-th";
                    break;
                case ImgElementCTS04.Green:
                    resName = "led-green-th";
                    break;
            }

            object o = null;
            o = CTS04Config.Properties.Resources.ResourceManager.GetObject(resName);
            if (o != null && o is Image)
                return (o as Image);
            return Properties.Resources._1378917480_messagebox_info;
        }

        #endregion Images

        #region IMasterDetailV Members

        /// <summary>
        /// Rebuilds the whole tree. The selected node's text is read before Clear so the selection
        /// can be restored. Clearing the ImageList as well lets the counter zm match the image
        /// positions again. Images are added in depth-first order: roots G0(S0,S1) and G1 get slots
        /// G0=0, S0=1, S1=2, G1=3.
        /// </summary>
        public void Init(IConfigurationPart part, List<IConfigItemVM> cfgUCs)
        {
            partInit = part;
            cfgInit = cfgUCs;

            var zmEx = Master.SelectedNode != null ? Master.SelectedNode.Text : null;

            Master.Nodes.Clear();
            Master.ImageList.Images.Clear();

            int zm = 0;
            List<TreeNode> tall = new List<TreeNode>();

            for (int i = 0; i < part.Groups.Length; i++)
            {
                IConfigurationGroup g = part.Groups[i];

                // Subscribed before the CanSee test, so hidden groups still report when they
                // become visible; removing the handler before adding it keeps one subscription
                // across repeated Init calls.
                g.PropertyChanged -= part_PropertyChanged;
                g.PropertyChanged += part_PropertyChanged;

                if (!g.CanSee)
                    continue;

                TreeNode main1 = new TreeNode(g.Name); 
                main1.ToolTipText = g.Description;
                // The item list for this node: every item whose ControlView.Config is among the
                // group's GetAll() results. FindAll always returns a list, possibly empty, so
                // every node's Tag is a list.
                main1.Tag = cfgUCs.FindAll(w => Array.Exists(g.GetAll(), p => w.ControlView.Config == p));

                Master.ImageList.Images.Add(GetImageByKey(g.Image));
                main1.ImageIndex = zm++;
                main1.SelectedImageIndex = main1.ImageIndex;

                tall.Add(main1);

                g.PropertyChanged -= part_PropertyChanged;
                g.PropertyChanged += part_PropertyChanged;

                Analyze(Master, main1, g, cfgUCs, ref zm);
            }

            Master.Nodes.AddRange(tall.Count > 0 ? tall.ToArray() : new TreeNode[] { });

            // FromID compares only descendants of each root, so a previously selected root is not
            // found by its text. In that case, and when nothing was selected before, the first
            // root is chosen, and BeforeSelect moves that choice to its first child when it has
            // children.
            if (zmEx != null)
            {
                bool fnd = false;
                foreach (TreeNode mainx in Master.Nodes)
                {
                    TreeNode md = FromID(zmEx, mainx);
                    if (md != null)
                    {
                        Master.SelectedNode = md;
                        fnd = true;
                        break;
                    }
                }
                if (!fnd && Master.Nodes.Count > 0)
                {
                    Master.SelectedNode = Master.Nodes[0];
                }
            }
            else if (Master.Nodes.Count > 0)
            {
                Master.SelectedNode = Master.Nodes[0];
            }
        }
        

        /// <summary>
        /// Collects CanSee and Image changes per group. If a different group changes while one is
        /// pending, the pending change is applied at once so it is not lost, and then the new group
        /// waits. A null or non-group sender only clears the pending slot.
        /// </summary>
        private void part_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CanSee")
            {
                IConfigurationGroup p = sender as IConfigurationGroup;

                if (p != null && lastGroupSee != null && lastGroupSee != p)
                {
                    Tm_Tick(null, null);
                }

                lastGroupSee = p;

                if (p != null)
                {
                    tmSee.Stop();
                    tmSee.Start();
                }
            }
            else if (e.PropertyName == "Image")
            {
                IConfigurationGroup p = sender as IConfigurationGroup;

                if (p != null && lastGroupImage != null && lastGroupImage != p)
                {
                    TmImage_Tick(null, null);
                }

                lastGroupImage = p;

                if (p != null)
                {
                    tmImage.Stop();
                    tmImage.Start();
                }
            }
        }

         /// <summary>
         /// Depth-first search that returns the first descendant, in pre-order, whose Text is
         /// exactly itemId; rootNode itself is never compared. Matching is by display name, so
         /// among nodes with the same name only the first is found.
         /// </summary>
         private TreeNode FromID(string itemId, TreeNode rootNode)
        {
            foreach (TreeNode node in rootNode.Nodes)
            {
                if (node.Text.Equals(itemId))
                {
                    return node;
                }

                TreeNode nodeBuffer = FromID(itemId, node);

                if (nodeBuffer != null)
                {
                    return nodeBuffer;
                }
            }

            return null;
        }

        /// <summary>
        /// Only groups of type ISubGroup get child nodes; any other group stays a leaf. Hidden
        /// subgroups are skipped but stay subscribed, like the top-level groups in Init. zmImg is
        /// passed by ref so the image counter keeps running across the whole recursion.
        /// </summary>
        private void Analyze(TreeView master, TreeNode tn, IConfigurationGroup item, List<IConfigItemVM> cfgUCs, ref int zmImg)
        {
            var zmGroup = item as ISubGroup;
            if (zmGroup != null)
            { 
                List<TreeNode> tall = new List<TreeNode>();
                for (int i = 0; i < zmGroup.Groups.Length; i++)
                {
                    IConfigurationGroup subItem = zmGroup.Groups[i];
                    subItem.PropertyChanged -= part_PropertyChanged;
                    subItem.PropertyChanged += part_PropertyChanged;
                    if (!subItem.CanSee)
                        continue;
                    TreeNode sub1 = new TreeNode(subItem.Name);
                    sub1.ToolTipText = subItem.Description;
                    sub1.Tag = cfgUCs.FindAll(w => Array.Exists(subItem.GetAll(), p => w.ControlView.Config == p));

                    master.ImageList.Images.Add(GetImageByKey(subItem.Image));
                    sub1.ImageIndex = zmImg++;
                    sub1.SelectedImageIndex = sub1.ImageIndex;
                    tall.Add(sub1);

                    subItem.PropertyChanged -= part_PropertyChanged;
                    subItem.PropertyChanged += part_PropertyChanged;

                    Analyze(master, sub1, subItem, cfgUCs, ref zmImg);
                }
                tn.Nodes.AddRange(tall.Count > 0 ? tall.ToArray() : new TreeNode[] { });
                // A parent takes the Tag of its first child, so its item list is the same list
                // object as that child's; CheckAll and DecorateValidation read this Tag on parents
                // too.
                if(tn.GetNodeCount(false) > 0)
                {
                    tn.Tag = tn.Nodes[0].Tag;
                }
            }
        }

        /// <summary>
        /// The detail pane is rebuilt only when the node differs from selNode. After Init the old
        /// selNode is no longer in the tree, so the new selection always rebuilds. The header shows
        /// the node's image slot and its ToolTipText, which Init fills from the group's
        /// Description.
        /// </summary>
        void treeMaster_AfterSelect(object sender, TreeViewEventArgs e)
        {
            EvmeLix.Helpers.SuspendDrawing(this);
            if (e.Node != null && selNode != e.Node)
            {
                selNode = e.Node;

                // Removes the previous table; the item controls are taken from the view models and
                // placed again on each selection.
                this.splitContainerEx2.Panel2.Controls.Clear();

                pictureBox1.Image = e.Node.TreeView.ImageList.Images[e.Node.ImageIndex];
                lblTitle.Text = e.Node.ToolTipText;

                var zm = e.Node.Tag as List<IConfigItemVM>;
                if (zm != null)
                {
                    var xGen = new TableLayoutNoFlick();
                    xGen.SuspendLayout();
                    xGen.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
                    // One column and one row per item plus one; each item control is docked to
                    // fill its cell.
                    xGen.RowCount = zm.Count + 1;
                    xGen.ColumnCount = 1;
                    var zm3 = new Control[zm.Count];
                    for (int i = 0; i < zm.Count; i++)
                    {
                        (zm[i].UC as Control).Dock = DockStyle.Fill;
                        zm3[i] = zm[i].UC as Control;
                    }
                    if (zm3.Length > 0)
                        xGen.Controls.AddRange(zm3);
                    xGen.Dock = DockStyle.Fill;

                    this.splitContainerEx2.Panel2.Controls.Add(xGen);
                    xGen.ResumeLayout();
                }
            }

            TreeNode zm2 = e.Node;
            // Only a root can pass here, and BeforeSelect lets through only roots without
            // children, so selecting such a root collapses every other root, whether expanded or
            // not.
            if (e.Node != null && e.Node.Parent == null)
            {
                foreach (var item in treeMaster.Nodes)
                {
                    if (item != zm2)
                    {
                        (item as TreeNode).Collapse(false);
                    }
                }
            }
            EvmeLix.Helpers.ResumeDrawing(this);
        }
        /// <summary>
        /// lastNode is cleared on every mouse-up, so a left click leaves the menu commands with no
        /// node. A right click on a node with children shows the menu without selecting, because
        /// BeforeSelect would move the selection. A right click on a leaf selects it first, and a
        /// click on empty space selects nothing and shows no menu.
        /// </summary>
        void treeMaster_MouseUp(object sender, MouseEventArgs e)
        {
            lastNode = null;

            if (e.Button == MouseButtons.Right)
            {
                TreeNode n = this.treeMaster.GetNodeAt(e.X, e.Y);

                lastNode = n;

                if (n != null && n.Nodes.Count > 0)
                {
                    this.contextMenuStrip1.Show(this.treeMaster, e.Location);
                }
                else
                {
                    this.treeMaster.SelectedNode = n;

                    if (this.treeMaster.SelectedNode != null)
                    {
                        this.contextMenuStrip1.Show(this.treeMaster, e.Location);
                    }
                }
            }
        }

        /// <summary>
        /// lastNode is the node the menu acts on; selNode is the node the detail pane was last
        /// built for.
        /// </summary>
        TreeNode lastNode;
        TreeNode selNode;

        private void zaznaczWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckAll();
        }

        private void odznaczWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UncheckAll();
        }

        /// <summary>
        /// Checks the items of the right-clicked node and of its direct children only, not deeper
        /// levels. For a parent, the first child's items are set twice because the parent shares
        /// that child's list, which changes nothing.
        /// </summary>
        public void CheckAll()
        {
            var zm = lastNode;
            if (zm != null)
            {
                var zm1 = zm.Tag as List<IConfigItemVM>;
                if (zm1 != null)
                {
                    foreach (var item in zm1)
                    {
                        item.IsChecked = true;
                    }
                }
                foreach (TreeNode item in zm.Nodes)
                {
                    var zm3 = item.Tag as List<IConfigItemVM>;
                    if (zm3 != null)
                    {
                        foreach (var itemC in zm3)
                        {
                            itemC.IsChecked = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same walk as CheckAll, setting IsChecked to false.
        /// </summary>
        public void UncheckAll()
        {
            var zm = lastNode;
            if (zm != null)
            {
                var zm1 = zm.Tag as List<IConfigItemVM>;
                if (zm1 != null)
                {
                    foreach (var item in zm1)
                    {
                        item.IsChecked = false;
                    }
                }
                foreach (TreeNode item in zm.Nodes)
                {
                    var zm3 = item.Tag as List<IConfigItemVM>;
                    if (zm3 != null)
                    {
                        foreach (var itemC in zm3)
                        {
                            itemC.IsChecked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Colours every descendant from its own checked items: the OK colour when all are valid,
        /// the error colour when any is invalid, transparent when none is checked. An invalid child
        /// always turns the parent red. A valid one turns the parent green only while validGen is
        /// still true, so a parent turned red by an earlier child stays red.
        /// </summary>
        private void ShowProperCol(TreeNode item, ref bool validGen, ref bool resGen)
        {
            foreach (TreeNode item2 in item.Nodes)
            {
                bool empty = false;
                bool valid = true;
                List<IConfigItemVM> ze = item2.Tag as List<IConfigItemVM>;
                if (ze != null)
                {
                    foreach (IConfigItemVM item1 in ze)
                    {
                        if (item1.IsChecked)
                        {
                            if (!item1.ControlView.Config.IsValid)
                            {
                                valid = false;
                                validGen = false;
                            }
                            empty = true;
                            resGen = true;
                        }
                    }

                    if (empty)
                    {
                        if (valid)
                        {
                            item2.BackColor = CTS04Config.Properties.Settings.Default.ValidOK;
                            if (validGen)
                                item.BackColor = CTS04Config.Properties.Settings.Default.ValidOK;
                        }
                        else
                        {
                            item2.BackColor = CTS04Config.Properties.Settings.Default.ValidError;
                            item.BackColor = CTS04Config.Properties.Settings.Default.ValidError;
                        }
                    }
                    else
                    {
                        item2.BackColor = Color.Transparent;
                    }
                }

                ShowProperCol(item2, ref validGen, ref resGen);
            }
        }
        /// <summary>
        /// validGen ends false if any checked item in the tree is invalid, and resGen ends true if
        /// any item is checked; an empty tree gives true and false. Each root's Tag is used without
        /// a null test, relying on Init giving every node a list. With root R(c1 valid, c2
        /// invalid), both checked: R first gets the colour of its own list (c1's), then OK again
        /// from c1, then error from c2.
        /// </summary>
        public void DecorateValidation(out bool validGen, out bool resGen)
        {
            resGen = false;
            validGen = true;
            if (Master != null)
            {
                foreach (TreeNode item in Master.Nodes)
                {
                    bool empty = false;
                    bool valid = true;
                    List<IConfigItemVM> ze = item.Tag as List<IConfigItemVM>;

                    foreach (IConfigItemVM item1 in ze)
                    {
                        if (item1.IsChecked)
                        {
                            if (!item1.ControlView.Config.IsValid)
                            {
                                valid = false;
                                validGen = false;
                            }
                            empty = true;
                            resGen = true;
                        }
                    }

                    if (empty)
                    {
                        if (valid)
                        {
                            item.BackColor = CTS04Config.Properties.Settings.Default.ValidOK;
                        }
                        else
                        {
                            item.BackColor = CTS04Config.Properties.Settings.Default.ValidError;
                        }
                    }
                    else
                    {
                        item.BackColor = Color.Transparent;
                    }

                    ShowProperCol(item, ref validGen, ref resGen);
                }
            }
        }

        #endregion

        /// <summary>
        /// Selects the first root once the control loads; BeforeSelect moves this selection to the
        /// root's first child when it has children.
        /// </summary>
        private void ConfigMasterDetail_Load(object sender, EventArgs e)
        {
            if (treeMaster.Nodes.Count > 0)
            {
                treeMaster.SelectedNode = treeMaster.Nodes[0];
                treeMaster.Nodes[0].EnsureVisible();
            }
        }
    }
}
