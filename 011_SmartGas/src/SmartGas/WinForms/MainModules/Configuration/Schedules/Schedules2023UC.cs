/*
 * Shows an array of ScheduleModel2023 schedules as one owner-drawn tab per schedule, with a single
 * shared ScheduleItem2023 editor that moves into whichever tab is selected. Initialize binds the
 * array in several steps. It subscribes to each model's PropertyChanged, rebuilds the tabs with
 * each model stored in its page's Tag, and restores the tab index kept by SaveSelectedIdx. A
 * HasChanged notification recolours the label and the headers through TabColors, which
 * tabControl1_DrawItem reads while painting. The drag handlers copy one tab's schedule onto
 * another's.
 */
namespace SmartGas.WinForms.MainModules.Configuration.Schedules
{
    using EvmeLix;
    using SmartGas.Schedules;
    using SmartGas.WinForms.UI.Schedules;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class Schedules2023UC : UserControl
    {
        /// <summary>
        /// The array last passed to Initialize. Each element is also the Tag of the tab built for
        /// it, and this control stays subscribed to each element's PropertyChanged until the next
        /// Initialize.
        /// </summary>
        private ScheduleModel2023[] schedules;

        /// <summary>
        /// Tab index written by SaveSelectedIdx. The next Initialize reapplies it only when it is
        /// below the new tab count.
        /// </summary>
        private int lastSelectedIndx { get; set; }

        /// <summary>
        /// Header fill colour per tab page, written by SetTabHeader and read by
        /// tabControl1_DrawItem. A page with no entry paints as SystemColors.Control.
        /// </summary>
        System.Collections.Generic.Dictionary<TabPage, Color> TabColors = new System.Collections.Generic.Dictionary<TabPage, Color>();

        /// <summary>
        /// One editor serves every tab: it is moved into the selected page instead of each page
        /// owning its own.
        /// </summary>
        ScheduleItem2023 scheduleItem1;


        public Schedules2023UC()
        {
            this.InitializeComponent();
            // Replaces the designer text with the resource string plus a version suffix.
            this.lblsch.Text = WinForms.Properties.Resources.Harmonogramy + " v2023";
            this.scheduleItem1 = new ScheduleItem2023();
            // OwnerDrawFixed makes the tab control raise DrawItem, so every header is painted by
            // tabControl1_DrawItem in its TabColors colour.
            this.tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl1.DrawItem += new DrawItemEventHandler(this.tabControl1_DrawItem);
        }

        private void SetTabHeader(TabPage page, Color color)
        {
            // Overwrites any earlier colour for the page; Invalidate makes the headers repaint
            // with the new one.
            TabColors[page] = color;
            this.tabControl1.Invalidate();
        }

        private void tc_MouseDown(object sender, MouseEventArgs e)
        {
            // Remembers the pressed tab in the control's Tag. MouseMove starts a drag only while
            // Tag is set, and MouseUp clears it.
            TabControl tc = (TabControl)sender;
            int index = this.getHoverTabIndex(tc);
            if (index >= 0)
                tc.Tag = tc.TabPages[index];
        }

        private void tc_MouseUp(object sender, MouseEventArgs e)
        {
            TabControl tc = (TabControl)sender;
            tc.Tag = null;
        }

        private void tc_MouseMove(object sender, MouseEventArgs e)
        {
            TabControl tc = (TabControl)sender;
            // A drag starts only while the left button is held after a press that landed on a tab
            // header.
            if (e.Button != MouseButtons.Left || tc.Tag == null)
                return;

            TabPage tp = (TabPage)tc.Tag;
            int dragToIndex = tc.TabPages.IndexOf(tp);

            // The TabPage itself is the drag data, which tc_DragOver reads back by its type.
            tc.DoDragDrop(tp, DragDropEffects.All);
        }

        private void tc_DragOver(object sender, DragEventArgs e)
        {
            TabControl tc = (TabControl)sender;
            // Data that is not a TabPage is ignored, and the drag effect is left unchanged.
            if (e.Data.GetData(typeof(TabPage)) == null)
                return;

            TabPage sourceTabPage = (TabPage)e.Data.GetData(typeof(TabPage));
            int sourceIndex = tc.TabPages.IndexOf(sourceTabPage);

            int dropIndex = this.getHoverTabIndex(tc);
            // Outside every tab header the drop is refused.
            if (dropIndex < 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            TabPage dropTabPage = tc.TabPages[dropIndex];
            e.Effect = DragDropEffects.Move;
            // Hovering over the dragged tab itself accepts the move but copies nothing.
            if (sourceTabPage == dropTabPage)
                return;

            Rectangle sourceTabRect = tc.GetTabRect(sourceIndex);
            Rectangle dropTabRect = tc.GetTabRect(dropIndex);

            // When the dragged header is narrower than the target, the copy waits until the cursor
            // is far enough across it. With a target at X 100 and width 60 and a dragged header 40
            // wide, a rightward drag copies once the cursor offset passes 100 + 60 - 40 = 120, and
            // a leftward one once it falls below 100 + 40 = 140. An equal or wider header copies
            // at once.
            if (sourceTabRect.Width < dropTabRect.Width)
            {
                Point dropTabScreenPoint = tc.PointToScreen(tc.Location);
                if (sourceIndex < dropIndex)
                {
                    if (e.X - dropTabScreenPoint.X > (dropTabRect.X + dropTabRect.Width - sourceTabRect.Width))
                        this.swapTabPages(tc, sourceTabPage, dropTabPage);
                }
                else if (sourceIndex > dropIndex)
                {
                    if (e.X - dropTabScreenPoint.X < (dropTabRect.X + sourceTabRect.Width))
                        this.swapTabPages(tc, sourceTabPage, dropTabPage);
                }
            }
            else
            {
                this.swapTabPages(tc, sourceTabPage, dropTabPage);
            }
            // Keeps the dragged page selected. When the index changes,
            // listView1_SelectedIndexChanged rebinds the editor.
            tc.SelectedIndex = tc.TabPages.IndexOf(sourceTabPage);
        }

        private int getHoverTabIndex(TabControl tc)
        {
            // Cursor.Position is in screen coordinates, so it is converted to the tab control's
            // client coordinates before each header rectangle is tested. The first header that
            // contains it wins, and -1 means none does.
            for (int i = 0; i < tc.TabPages.Count; i++)
            {
                if (tc.GetTabRect(i).Contains(tc.PointToClient(Cursor.Position)))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// No pages move: CopyTo copies the schedule in src's Tag onto the one in dst's Tag, and
        /// Refresh repaints the control.
        /// </summary>
        private void swapTabPages(TabControl tc, TabPage src, TabPage dst)
        {
            (src.Tag as ScheduleModel2023).CopyTo(dst.Tag as ScheduleModel2023);
            tc.Refresh();
        }

        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Pages with no entry in TabColors keep the default control colour.
            Color tabColor = SystemColors.Control;
            if( TabColors.ContainsKey(tabControl1.TabPages[e.Index]))
            {
                tabColor = TabColors[tabControl1.TabPages[e.Index]];
            }

            using (Brush brush = new SolidBrush(tabColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
                // The text is centred in the header. With bounds Left 10 and width 80 and a
                // measured text width of 30, it starts at 10 + (80 - 30) / 2 = 35, and it sits one
                // pixel below the vertical centre.
                SizeF sizeF = e.Graphics.MeasureString(tabControl1.TabPages[e.Index].Text, e.Font);
                e.Graphics.DrawString(tabControl1.TabPages[e.Index].Text, e.Font, Brushes.Black, e.Bounds.Left + (e.Bounds.Width - sizeF.Width) / 2, e.Bounds.Top + (e.Bounds.Height - sizeF.Height) / 2 + 1);

                Rectangle rect = e.Bounds;
                // Offset then Inflate lowers the top edge of the border by two pixels and keeps
                // its bottom edge: bounds at Y 2 with height 20 give Y 4 with height 18.
                rect.Offset(0, 1);
                rect.Inflate(0, -1);
                e.Graphics.DrawRectangle(Pens.DarkGray, rect);
                e.DrawFocusRectangle();
            }
        }

        public void Initialize(ScheduleModel2023[] scheduleTab)
        {
            // Handlers are detached from the previous array before the new one is subscribed. A
            // model bound again therefore never holds two handlers, and a dropped model no longer
            // recolours this control.
            if(this.schedules != null)
            {
                foreach (var it in this.schedules)
                {
                    it.PropertyChanged -= It_PropertyChanged;
                }
            }
            this.schedules = scheduleTab;
            if (this.schedules != null)
            {
                foreach (var it in this.schedules)
                {
                    it.PropertyChanged += It_PropertyChanged;
                }
            }

            // The selection handler stays off while pages are replaced, so the intermediate
            // selection changes from Clear and AddRange do not rebind the editor.
            this.tabControl1.SelectedIndexChanged -= listView1_SelectedIndexChanged;
            TabPage[] tabPages = new TabPage[scheduleTab.Length];
            for (int i = 0; i < scheduleTab.Length; i++)
            {
                // Each page is titled with its schedule's Index and keeps the model in Tag, where
                // the colouring, drawing and editor code read it back.
                tabPages[i] = new System.Windows.Forms.TabPage(schedules[i].Index.ToString());
                tabPages[i].Tag = schedules[i];
            }

            // The focus leaves the editor first: when the page that holds it goes, Mono moves the
            // focus onto the tab control, whose Enter asks for a selected page that is gone.
            this.tabControl1.Focus();
            this.tabControl1.TabPages.Clear();
            this.tabControl1.TabPages.AddRange(tabPages);

            // A saved index that still fits is restored, for example 3 with five new tabs.
            // Otherwise, for example 3 with two tabs, the first tab is selected.
            if(lastSelectedIndx < tabControl1.TabPages.Count)
            {
                // Runs before the handler is reattached, so the move to tab 0 is silent and only
                // the move to the saved tab reaches the editor.
                clearSelections();
                this.tabControl1.SelectedIndexChanged += listView1_SelectedIndexChanged;
                this.tabControl1.SelectedTab = tabControl1.TabPages[lastSelectedIndx];
            }
            else
            {
                this.tabControl1.SelectedIndexChanged += listView1_SelectedIndexChanged;
                this.tabControl1.SelectedIndex = 0;
            }
            // Called directly because assigning the tab that is already selected, as with a saved
            // index of 0, raises no SelectedIndexChanged. The call makes sure the editor is bound
            // to the current page.
            listView1_SelectedIndexChanged(null, EventArgs.Empty);

            // Paints the label and headers for the new models, which have no other trigger until
            // one of them reports HasChanged.
            HasChangedSch();
        }


        /// <summary>
        /// Sprawdza czy coś się zmieniło w harmonogramach
        /// i oznacza etykietę oraz zakładki odpowiednim kolorem
        /// </summary>
        private void HasChangedSch()
        {
            // Evaluated on the calling thread. The UI updates then run on the control's thread,
            // through Invoke when the notification came from another thread.
            bool HasHappend = schedules.Any(z => z.HasChanged);
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (HasHappend) lblsch.BackColor = Color.Yellow;
                    else lblsch.BackColor = Color.Transparent;

                    foreach(TabPage page in tabControl1.TabPages)
                    {
                        var m = page.Tag as ScheduleModel2023;
                        // Green marks an active schedule, and the later Yellow for a changed one
                        // overrides it, so a changed tab always shows Yellow.
                        if(m.Active)
                        {
                            this.SetTabHeader(page, Color.LightGreen);
                        }
                        else
                        {
                            this.SetTabHeader(page, SystemColors.Control);
                        }
                        if (m.HasChanged)
                        {
                            this.SetTabHeader(page, Color.Yellow);
                        }
                    }
                });
            }
            else
            {
                // The same colouring as the invoked branch, run directly because the caller is
                // already on the UI thread.
                if (HasHappend) lblsch.BackColor = Color.Yellow;
                else lblsch.BackColor = Color.Transparent;

                foreach (TabPage page in tabControl1.TabPages)
                {
                    var m = page.Tag as ScheduleModel2023;
                    if (m.Active)
                    {
                        this.SetTabHeader(page, Color.LightGreen);
                    }
                    else
                    {
                        this.SetTabHeader(page, SystemColors.Control);
                    }
                    if (m.HasChanged)
                    {
                        this.SetTabHeader(page, Color.Yellow);
                    }
                }
            }
        }

        private void It_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only HasChanged triggers a recolour; other property notifications are ignored here.
            if(e.PropertyName == "HasChanged")
            {
                this.HasChangedSch();
            }
        }

        public void Reset()
        {
            // Each model is detached while it resets, so any notifications Reset raises do not
            // recolour everything once per model. One HasChangedSch afterwards updates the label
            // and all tabs.
            foreach (ScheduleModel2023 scheduleUC in this.schedules)
            {
                scheduleUC.PropertyChanged -= It_PropertyChanged;
                scheduleUC.Reset();
                scheduleUC.PropertyChanged += It_PropertyChanged;
            }
            this.HasChangedSch();
        }

        private void clearSelections()
        {
            // When called from Initialize the selection handler is detached, so the editor is not
            // updated here.
            this.tabControl1.SelectedIndex = 0;
        }

        public void SaveSelectedIdx()
        {
            // Call this before the next Initialize to keep the same tab. If the new set has no
            // more tabs than this index, Initialize falls back to tab 0.
            lastSelectedIndx = this.tabControl1.SelectedIndex;
        }

        public void RefreshCurrentItem()
        {
            // Follows the same steps as the selection handler, for reloading the editor without a
            // selection change. Adding the shared editor to this page takes it off its previous
            // page, and it is then bound to this page's model.
            if (this.tabControl1.SelectedTab != null)
            {
                this.scheduleItem1.Visible = true;
                this.tabControl1.SelectedTab.Controls.Clear();
                this.tabControl1.SelectedTab.Controls.Add(this.scheduleItem1);

                this.scheduleItem1.InitObjects(tabControl1.SelectedTab.Tag as ScheduleModel2023);
            }
            else
            {
                this.scheduleItem1.Visible = false;
            }
        }

        /// <summary>
        /// Attached by Initialize, so it runs on every later selection change. With no selected
        /// tab, as when there are no schedules, the editor is hidden instead.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedTab != null)
            {
                this.scheduleItem1.Visible = true;
                this.tabControl1.SelectedTab.Controls.Clear();
                this.tabControl1.SelectedTab.Controls.Add(this.scheduleItem1);

                this.scheduleItem1.InitObjects(tabControl1.SelectedTab.Tag as ScheduleModel2023);
            }
            else
            {
                this.scheduleItem1.Visible = false;
            }
        }

        public void PrepareToSend()
        {
            // Forwards to the shared editor, which InitObjects last bound to the selected tab's
            // schedule.
            this.scheduleItem1.PreapareObjectsBack();
        }

    }
}
