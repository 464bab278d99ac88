/*
 * Hosts a device view and three profile views on the four pages of a custom tab control, and
 * colors each tab header by the validation state of its page. Init subscribes to every
 * configuration item, and any "IsChecked" or "HasChanged" change restarts a 250 ms timer whose
 * tick recolors all four headers, so a burst of changes repaints once. Header colors live in
 * TabColors, keyed by page, and are painted only after ConfigurationV_Load switches the tab
 * control to owner draw. Dragging one profile header onto another offers to copy that profile's
 * data, with the dragged page kept in the tab control's Tag from mouse down to mouse up. A header
 * context menu checks or unchecks every item of the part shown on the tab under the cursor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using EvmeLix.GazModem;
using CTS04Config.Configuration.ConfigControls;
using CTS04Config.Model;
using CTS04Config.Properties;


namespace CTS04Config
{
    public partial class ConfigurationV : UserControl
    {
        /// <summary>
        /// Child views are created before Init is called, because Init hands configuration to devUC
        /// and the three profile views.
        /// </summary>
        public ConfigurationV(IConfigurationCTS04V currentCfg)
        {
            InitializeComponent();
            this.tm = new Timer();

            // The timer only delays recoloring; each property change restarts it, so headers
            // update 250 ms after the last change in a burst.
            this.tm.Interval = 250;
            this.tm.Tick += new EventHandler(tm_Tick);

            zaznaczWszystkieToolStripMenuItem.Text = "Zaznacz wszystkie";
            odznaczWszystkieToolStripMenuItem.Text = "Odznacz wszystkie";

            tabPage1.Text = Resources.Ogólna;
            tabPage2.Text = Resources.Profil1;
            tabPage3.Text = Resources.Profil2;
            tabPage4.Text = Resources.Profil3;

            zaznaczWszystkieToolStripMenuItem.Image = Properties.Resources._1371660508_camera_test;
            odznaczWszystkieToolStripMenuItem.Image = Properties.Resources._1371660517_button_cancel;


            tabPage1.Text = Resources.Ogólna;
            tabPage2.Text = Resources.Profil1;
            tabPage3.Text = Resources.Profil2;
            tabPage4.Text = Resources.Profil3;


            // The device view sits on the first page and profiles 1–3 on the next three pages;
            // Init and SelectProperIdxs depend on this order matching ConfigurationParts indices
            // 0–3.
            this.devUC = new DeviceUC();
            this.prof1 = new ProfileUC(1);
            this.prof2 = new ProfileUC(2);
            this.prof3 = new ProfileUC(3);



            this.devUC.Dock = DockStyle.Fill;
            this.prof1.Dock = DockStyle.Fill;
            this.prof2.Dock = DockStyle.Fill;
            this.prof3.Dock = DockStyle.Fill;

            this.tabPage1.Controls.Add(this.devUC);
            this.tabPage2.Controls.Add(this.prof1);
            this.tabPage3.Controls.Add(this.prof2);
            this.tabPage4.Controls.Add(this.prof3);

            // MouseDown, MouseMove and MouseUp track which header is dragged; DragOver and
            // DragDrop act on it, and AllowDrop must be true for either to fire.
            this.tabControl1.MouseDown += new MouseEventHandler(tc_MouseDown);
            this.tabControl1.MouseUp += new MouseEventHandler(tc_MouseUp);
            this.tabControl1.MouseMove += new MouseEventHandler(tc_MouseMove);
            this.tabControl1.DragOver += new DragEventHandler(tc_DragOver);
            this.tabControl1.DragDrop += new DragEventHandler(this.tabControl1_DragDrop);
            this.tabControl1.AllowDrop = true;


            this.Init(currentCfg);

           
        }

        /// <summary>
        /// Stopping first makes the timer one-shot; every header is recolored regardless of which
        /// item changed.
        /// </summary>
        void tm_Tick(object sender, EventArgs e)
        {
            tm.Stop();
            ShowProperColors(tabPage1, this.devUC.MasterDetail);
            ShowProperColors(tabPage2, this.prof1.MasterDetail);
            ShowProperColors(tabPage3, this.prof2.MasterDetail);
            ShowProperColors(tabPage4, this.prof3.MasterDetail);
           
        }
        #region Configuration Tabs manipulation
        /// <summary>
        /// Ignores drops that do not carry a TabPage, and refuses drops that land off every header.
        /// </summary>
        private void tabControl1_DragDrop(object sender, DragEventArgs e)
        {

            TabControl tabControl = (TabControl)sender;
           if((e.Data.GetData(typeof(TabPage)))==null)
            {
                
                return;
            }
            TabPage draggedTabPage = (TabPage)e.Data.GetData(typeof(TabPage));

            // Get the destination tab index
            int draggedTabPageIndex = tabControl.TabPages.IndexOf(draggedTabPage);
            int destinationTabPageIndex = getHoverTabIndex(tabControl);
            if (destinationTabPageIndex < 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Swap destination tab page with dragged tab page
            TabPage destinationTabPage = tabControl.TabPages[destinationTabPageIndex];
            e.Effect = DragDropEffects.Move;
            if (draggedTabPage == destinationTabPage) return;

            Rectangle r1 = tabControl.GetTabRect(draggedTabPageIndex);
            Rectangle r2 = tabControl.GetTabRect(destinationTabPageIndex);

            // When the dragged header is narrower than the target, the copy is offered only once
            // the cursor has gone far enough into the target. Example moving right: r2.X = 100,
            // r2.Width = 90, r1.Width = 60 gives a threshold of 130, so the cursor offset from p
            // must exceed 130. A header at least as wide as the target is handled at once.
            if (r1.Width < r2.Width)
            {
                Point p = tabControl.PointToScreen(tabControl.Location);
                if (draggedTabPageIndex < destinationTabPageIndex)
                {
                    if (e.X - p.X > r2.X + r2.Width - r1.Width)
                    {
                        swapTabPages(tabControl, draggedTabPage, destinationTabPage);
                    }
                }
                else if (draggedTabPageIndex > destinationTabPageIndex)
                {
                    if (e.X - p.X < r2.X + r1.Width)
                    {
                        swapTabPages(tabControl, draggedTabPage, destinationTabPage);
                    }
                }
            }
            else
            {
                swapTabPages(tabControl, draggedTabPage, destinationTabPage);
            }            
            // swapTabPages never reorders pages, so this reselects the page the drag started from.
            tabControl.SelectedIndex = tabControl.TabPages.IndexOf(draggedTabPage);
        }

        /// <summary>
        /// Stores the pressed header's page in Tag; a press outside every header leaves Tag as it
        /// was.
        /// </summary>
        private void tc_MouseDown(object sender, MouseEventArgs e)
        {
            TabControl tabControl = (TabControl)sender;
            int hoverTabIndex = getHoverTabIndex(tabControl);
            if (hoverTabIndex >= 0)
            {
                tabControl.Tag = tabControl.TabPages[hoverTabIndex];
            }
        }

        private void tc_MouseUp(object sender, MouseEventArgs e)
        {
            //Release
            ((TabControl)sender).Tag = null;
        }

        private void tc_MouseMove(object sender, MouseEventArgs e)
        {
            TabControl tabControl = (TabControl)sender;
            // Starts a drag only while the left button is held and a header was pressed; MouseUp
            // clears Tag to end this state.
            if (e.Button != MouseButtons.Left || tabControl.Tag == null) return;
            TabPage draggedTab = (TabPage)tabControl.Tag;
            int draggedTabIndex = tabControl.TabPages.IndexOf(draggedTab);
            tabControl.DoDragDrop(draggedTab, DragDropEffects.All);
        }
        /// <summary>
        /// Sets only the cursor effect: Move over any header, None elsewhere. The copy itself
        /// happens on drop.
        /// </summary>
        private void tc_DragOver(object sender, DragEventArgs e)
        {
            TabControl tabControl = (TabControl)sender;
            if ((e.Data.GetData(typeof(TabPage))) == null)
            {
                return;
            }
            TabPage draggedTabPage = (TabPage)e.Data.GetData(typeof(TabPage));

            // Get the destination tab index
            int draggedTabPageIndex = tabControl.TabPages.IndexOf(draggedTabPage);
            int destinationTabPageIndex = getHoverTabIndex(tabControl);
            if (destinationTabPageIndex < 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            TabPage destinationTabPage = tabControl.TabPages[destinationTabPageIndex];
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// Tests the current cursor position, not event coordinates, against each header rectangle;
        /// returns -1 when the cursor is over no header.
        /// </summary>
        private int getHoverTabIndex(TabControl tc)
        {
            for (int i = 0; i < tc.TabPages.Count; i++)
            {
                if (tc.GetTabRect(i).Contains(tc.PointToClient(Cursor.Position))) return i;
            }
            return -1;
        }

       
        /// <summary>
        /// Copies rather than swaps. After a Yes answer, the source profile's data is loaded into
        /// the destination, and No or Cancel leave both unchanged. It returns silently unless both
        /// pages host a ProfileUC as their first control, so the device page never takes part.
        /// </summary>
        private void swapTabPages(TabControl tc, TabPage src, TabPage dst)
        {
            if (src == null || dst == null || src.Controls.Count <= 0 || dst.Controls.Count <= 0)
                return;

            ProfileUC spc = src.Controls[0] as ProfileUC;
            ProfileUC dst_pc=dst.Controls[0] as ProfileUC;
            if (spc == null || dst_pc == null) return;
            string txt = string.Format(Resources.CzyChceszPrzenieśćWszystkieDane,src.Text,dst.Text);
          if (MessageBox.Show(this, txt, Resources.KopiowanieProfilu, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {

                byte[] data = spc.PreapareConfigurationData(true);
                dst_pc.LoadProfData(data);
                MessageBox.Show(this, Resources.KopiowanieUdane, Resources.KopiowanieProfilu, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            
        }
        #endregion

        #region Tab Header Coloring

        /// <summary>
        /// Owner drawing is enabled here, so tab headers are painted by tabControl1_DrawItem from
        /// then on.
        /// </summary>
        private void ConfigurationV_Load(object sender, EventArgs e)
        {
            this.tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl1.DrawItem +=
            new DrawItemEventHandler(tabControl1_DrawItem);
        }
        /// <summary>
        /// Overwrites any earlier color for the page and invalidates the control so DrawItem
        /// repaints with it.
        /// </summary>
        private void SetTabHeader(TabPage page, Color color)
        {
            TabColors[page] = color;
            tabControl1.Invalidate();
        }

        /// <summary>
        /// Paints only pages that have an entry in TabColors. The text is centered and shifted 8 px
        /// right to clear the icon drawn at Bounds.X + 4. Example: bounds width 70 and text width
        /// 40 put the text at Left + 8 + 15 = Left + 23.
        /// </summary>
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (TabColors.ContainsKey(tabControl1.TabPages[e.Index]))
            {
                using (Brush br = new SolidBrush(TabColors[tabControl1.TabPages[e.Index]]))
                {
                    e.Graphics.FillRectangle(br, e.Bounds);
                    SizeF sz = e.Graphics.MeasureString(tabControl1.TabPages[e.Index].Text, e.Font);
                    e.Graphics.DrawString(tabControl1.TabPages[e.Index].Text, e.Font, Brushes.Black, 8 + e.Bounds.Left + (e.Bounds.Width - sz.Width) / 2, e.Bounds.Top + (e.Bounds.Height - sz.Height) / 2 + 1);
                    var img = imageList1.Images[tabControl1.TabPages[e.Index].ImageKey];

                    e.Graphics.DrawImage(img, e.Bounds.X + 4, 4);

                    Rectangle rect = e.Bounds;
                    rect.Offset(0, 1);
                    rect.Inflate(0, -1);
                }
            }
            
           
        }

       

        /// <summary>
        /// A page with no items gets Transparent, while one with items gets the ValidOK or
        /// ValidError color from settings, depending on whether all of them are valid.
        /// </summary>
        private void ShowProperColors(TabPage tv, IMasterDetailV master)
        {
            bool hasItems, allOK;
            master.DecorateValidation(out allOK, out hasItems);
            if (hasItems)
            {
                if (allOK)
                    SetTabHeader(tv, Settings.Default.ValidOK);
                else
                    SetTabHeader(tv, Settings.Default.ValidError);
            }
            else
                SetTabHeader(tv, Color.Transparent);
        }


        #endregion
        public IConfigurationCTS04V Configuration { get;private set; }

        /// <summary>
        /// The device view receives part 0 with the item list, and each profile view receives the
        /// whole configuration.
        /// </summary>
        public void Init(IConfigurationCTS04V config)
        {
            this.tabControl1.SelectedIndex = 0;
            this.devUC.MasterDetail.Init(config.Model.ConfigurationParts[0], config.Configuration);
            this.prof1.Init (config);
            this.prof2.Init(config);
            this.prof3.Init(config);

            foreach (var item in config.Configuration)
            {
                // Unsubscribing before subscribing keeps a repeated Init on the same items from
                // registering each handler twice.
                item.ControlView.Config.PropertyChanged -= Config_PropertyChanged;
                item.PropertyChanged -= item_PropertyChanged;
                item.PropertyChanged += item_PropertyChanged;
                item.ControlView.Config.PropertyChanged += Config_PropertyChanged;
            }
            this.Configuration = config;
            // A simulated IsChecked change starts the timer so headers get their first colors
            // after Init.
            item_PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
            
          
        }
        
        /// <summary>
        /// Restarts the timer, so only the last of several HasChanged notifications within 250 ms
        /// triggers a recolor.
        /// </summary>
        void Config_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName== "HasChanged")
            {tm.Stop();
                tm.Start();
            }
        }

        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName=="IsChecked")
            {
                tm.Stop();
                tm.Start();
            }
            
        }

        /// <summary>
        /// The error callback uses Invoke on the first open form, so the message box shows on that
        /// form's thread even if the helper reports from elsewhere. Afterwards, items initialized
        /// from a file are checked, which through item_PropertyChanged schedules a recolor.
        /// </summary>
        public void FillAllConfigurationElements(EEPROMData[] data,InitializeMode initMode)
        {
            CTS04Config.Model.RegisterMapHelper.FillAllConfigurationElements(data, initMode, this.Configuration.Model.ConfigurationParts, new Action<Exception, string>((ex, exc) =>

           {
               Application.OpenForms[0].Invoke(new MethodInvoker(() => { MessageBox.Show(Application.OpenForms[0], exc, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error); }));


           }));
            foreach (var item in this.Configuration.Configuration)
            {
                if (item.ControlView.Config.WasInitialized && item.ControlView.Config.InitMode == InitializeMode.File)
                    item.IsChecked = true;
            }
        }

        /// <summary>
        /// Selects the tab under the cursor so the menu actions apply to it; the menu is cancelled
        /// when the click is not on a header.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            Point p = tabControl1.PointToClient(Cursor.Position);
            for (int i = 0; i < tabControl1.TabCount; ++i)
            {
                if (tabControl1.GetTabRect(i).Contains(p))
                {
                    tabControl1.SelectedIndex = i;
                    return;
                }
            }
            e.Cancel = true;
        }

        private void zaznaczWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectProperIdxs(true);
        }
        /// <summary>
        /// The selected tab index i selects ConfigurationParts[i], and every item whose Config
        /// equals (==) one of that part's elements gets IsChecked = state. Each change restarts the
        /// timer; an index above 3 does nothing.
        /// </summary>
        private void SelectProperIdxs(bool state)
        {
            if(this.tabControl1.SelectedIndex>=0)
            {
                if(this.tabControl1.SelectedIndex==0)
                {
                    this.Configuration.Configuration.FindAll(w =>
                        {

                            return Array.Exists(this.Configuration.Model.ConfigurationParts[0].GetAll(), l => l == w.ControlView.Config);

                        }).ForEach(all =>
                        {
                            all.IsChecked = state;
                        });


                    return;
                }

                if (this.tabControl1.SelectedIndex ==1)
                {
                    this.Configuration.Configuration.FindAll(w =>
                    {

                        return Array.Exists(this.Configuration.Model.ConfigurationParts[1].GetAll(), l => l == w.ControlView.Config);

                    }).ForEach(all =>
                    {
                        all.IsChecked = state;
                    });
                    return;
                }

                if (this.tabControl1.SelectedIndex ==2)
                {
                    this.Configuration.Configuration.FindAll(w =>
                    {

                        return Array.Exists(this.Configuration.Model.ConfigurationParts[2].GetAll(), l => l == w.ControlView.Config);

                    }).ForEach(all =>
                    {
                        all.IsChecked = state;
                    });
                    return;
                }
                if(this.tabControl1.SelectedIndex ==3)
                {
                    this.Configuration.Configuration.FindAll(w =>
                    {

                        return Array.Exists(this.Configuration.Model.ConfigurationParts[3].GetAll(), l => l == w.ControlView.Config);

                    }).ForEach(all =>
                    {
                        all.IsChecked = state;
                    });
                    return;
                }
            }
        }

        private void odznaczWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectProperIdxs(false);
        }
    }
}
