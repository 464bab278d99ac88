/*
 * Lists the device objects that can be read or written, lets the user tick them in a grid, and
 * moves their values between the device, CSV or ZIP files and the table. Init must be called with
 * a SmartGasBase before anything else. It builds the ticked-object list, passes it to the filter
 * control, derives the filtered subset, initializes the table, adds a checkbox column and hooks
 * the grid's virtual-mode events. Tick flags live in ObjChecked instances shared by the full and
 * filtered lists, so ticks survive refiltering. Send and receive work runs on the thread pool and
 * returns to the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NLog;
using SmartGas.Objects;
using SmartGasSender;

namespace SmartGas.WinForms.UI.Master
{
    [SmartGas.WinForms.Helpers.SmartGasMainModule(typeof(Properties.Resources), "Konfiguracja1", null, false, "ZestawObiektów", "ModułOdczytuIZapisuZestawuObiektów", 70, false, "", ImageKey = "ID_10")]
    public partial class ObjRecSndUC : UserControl
    {
        private SmartGasBase _sG;
        /// <summary>
        /// Set when the connection reports connected, and cleared through ConnectionChanged at the
        /// start of the next send or receive click.
        /// </summary>
        private bool hasChanged;
        private DataGridViewCheckBoxColumn colDataToSend;
        /// <summary>
        /// Filled by GetAllObjects during Init.
        /// </summary>
        private List<Obj> objList;
        /// <summary>
        /// One wrapper per objList entry, carrying that object's tick flag.
        /// </summary>
        private List<ObjChecked> objWBoolListAll;
        /// <summary>
        /// Subset of objWBoolListAll that the filter currently reports, in the same order. A grid
        /// row index is an index into this list, and every cell handler relies on that.
        /// </summary>
        private List<ObjChecked> objWBoolListFiltr;

        private static Logger logger = LogManager.GetCurrentClassLogger();

        public ObjRecSndUC()
        {
            InitializeComponent();

            label1.Text = Properties.Resources.LiczbaPrób;
            label2.Text = Properties.Resources.TimeoutMs;
            btnSend.Text = Properties.Resources.Wyślij;
            btnReceive.Text = Properties.Resources.Pobierz;
            checkBox1.Text = Properties.Resources.Wszystkie;
            btnRead.Text = Properties.Resources.Wczytaj;
            btnSave.Text = Properties.Resources.Zapisz;

            // Starts empty; GetAllObjects appends to it.
            objWBoolListAll = new List<ObjChecked>();
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="sG">SG</param>
        public void Init(SmartGasBase sG)
        {
            _sG = sG;
            _sG.PropertyChanged += ChangedSG;
            // The module opens on a connected device, so the buttons take the present state.
            ChangedSG(_sG, new System.ComponentModel.PropertyChangedEventArgs("IsConnected"));

            // Must run before filtrate1.Initialize, because the filter is given the objects
            // wrapped here.
            GetAllObjects();

            filtrate1.Initialize(objWBoolListAll.Select(z => z._Obj).ToArray(), _sG);

            // Reads filtrate1.FilteredObjs, so it runs after the filter has been initialized.
            UseFiltration();

            prepereObjectTablePresentation1.Initialize(objWBoolListFiltr.Select(o => o._Obj).ToArray(), _sG);

            filtrate1.PropertyChanged += Filtrate1_PropertyChanged;
            PreapareColumns();

            // In virtual mode, the checkbox cells are read from and written back to
            // objWBoolListFiltr through these handlers.
            prepereObjectTablePresentation1.GetDataGridView().CellValueNeeded += ObjRecSndUC_CellValueNeeded;
            prepereObjectTablePresentation1.GetDataGridView().CellValuePushed += ObjRecSndUC_CellValuePushed;
            prepereObjectTablePresentation1.GetDataGridView().CellValueChanged += ObjRecSndUC_CellValueChanged;
        }

        /// <summary>
        /// Applies the current filter to the object list
        /// </summary>
        private void UseFiltration()
        {
            // Keeps the order of objWBoolListAll. Contains is a linear search per object.
            objWBoolListFiltr = objWBoolListAll.Where(obj => filtrate1.FilteredObjs.Contains(obj._Obj)).ToList();
        }

        private void Filtrate1_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Virtual mode is off while the rows are cleared and the table is rebuilt for the new
            // subset. It is then switched back on, so the checkbox cells are again supplied by
            // CellValueNeeded.
            prepereObjectTablePresentation1.GetDataGridView().VirtualMode = false;
            prepereObjectTablePresentation1.GetDataGridView().Rows.Clear();
            UseFiltration();
            prepereObjectTablePresentation1.Initialize(objWBoolListFiltr.Select(o => o._Obj).ToArray(), _sG);
            prepereObjectTablePresentation1.GetDataGridView().VirtualMode = true;
        }

        private void ObjRecSndUC_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // An edit in any column at index 1 or above ticks that row's object, so an edited
            // value is selected for sending. The row bounds skip indices outside the filtered
            // list.
            if ((e.ColumnIndex >= 1) && (e.RowIndex >= 0)  && (e.RowIndex < objWBoolListFiltr.Count))
            {
                objWBoolListFiltr[e.RowIndex]._IsChecked = true;
            }
        }

        private void ObjRecSndUC_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Stores the user's tick. The cast expects the checkbox column to push a bool.
            if (e.ColumnIndex == colDataToSend.Index && e.RowIndex >= 0  && (e.RowIndex < objWBoolListFiltr.Count))
            {
                objWBoolListFiltr[e.RowIndex]._IsChecked = (bool) e.Value;
            }
        }

        void ObjRecSndUC_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Only the checkbox column is supplied here; other columns are left to the table
            // control.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex<objWBoolListFiltr.Count)
            {
                var obj = objWBoolListFiltr[e.RowIndex];
                if (e.ColumnIndex == colDataToSend.Index)
                {
                    e.Value = obj._IsChecked;
                }
            }
        }

        private void PreapareColumns()
        {
            colDataToSend = new DataGridViewCheckBoxColumn();
            colDataToSend.HeaderText = Properties.Resources.WyślijOdbierz;
            colDataToSend.Width = 50;

            prepereObjectTablePresentation1.AddSpecialColumn(colDataToSend, 0);
        }

        /// <summary>
        /// Получение объектов для чтения и записи
        /// </summary>
        private void GetAllObjects()
        {
            // Keeps objects that are readable or writable and whose Id is below 1536.
            objList = _sG.ObjSet.GetAllObj().Where(w => (w.CanRead || w.CanWrite) && w.Id < 1536).ToList();
                
            foreach (Obj item in objList)
            {
                objWBoolListAll.Add(new ObjChecked(item));
            }
        }

        private void ChangedSG(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsConnected changes affect the buttons; other property names fall through
            // without effect.
            if (e.PropertyName.Equals("IsConnected") && _sG.IsConnected == false)
            {
                btnSend.Enabled = false;
                btnReceive.Enabled = false; 
            }
            else if (e.PropertyName.Equals("IsConnected") && _sG.IsConnected == true)
            {
                hasChanged = true;
                btnSend.Enabled = true;
                btnReceive.Enabled = true;
            }
        }

        /// <summary>
        /// Метод изменения соединения
        /// </summary>
        private void ConnectionChanged()
        {
            hasChanged = false;
        }

        private void btnReceive_Click(object sender, EventArgs e)
        {
            if (hasChanged == true)
                ConnectionChanged();

            // Disabled before queuing, so a second click cannot start an overlapping request. The
            // finally block re-enables it on the UI thread.
            btnReceive.Enabled = false;
 
            System.Threading.ThreadPool.QueueUserWorkItem(w =>
            {
                try
                {
                    // Evaluated lazily on the worker thread. Only ticked, readable objects from
                    // the current filter are included. If none are ticked, an empty request array
                    // is passed on.
                    var getResponses = objWBoolListFiltr
                        .Where(y => y._IsChecked)
                        .Select(z => z._Obj)
                        .Where(d => d.CanRead);

                    // The returned responses are not used here; the grid is then invalidated so it
                    // repaints from the objects.
                    _sG.SmartGasSender.GetResponse(getResponses.Select(z => z.PreapareGetRequest()).ToArray());

                    // Controls may only be touched on the UI thread, so the repaint, the error box
                    // and the button reset all go through Invoke.
                    this.Invoke((MethodInvoker) (() => {
                        prepereObjectTablePresentation1.GetDataGridView().Invalidate(true);
                    }));
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message);
                    this.Invoke((MethodInvoker) (() => {
                        MessageBox.Show(this, ex.Message, Properties.Resources.Pobierz, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
                finally
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        btnReceive.Enabled = true;
                    }));
                }
            });
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (hasChanged == true)
                ConnectionChanged();

            btnSend.Enabled = false;

            System.Threading.ThreadPool.QueueUserWorkItem(w =>
            {
                try
                {
                    // Only ticked objects in the current filter that are writable are sent.
                    var putEvents = objWBoolListFiltr.Where(y => y._IsChecked)
                                                    .Select(z => z._Obj)
                                                    .Where(d => d.CanWrite);


                        var responses = _sG.SmartGasSender.GetResponse(putEvents.Select(z => z.PreaparePutRequest()).ToArray());

                        // The repaint happens only when at least one response came back.
                        if (responses != null && responses.Length != 0)
                        {
                            this.Invoke((MethodInvoker) (() => {
                                prepereObjectTablePresentation1.GetDataGridView().Invalidate(true);
                            }));
                        }
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message);
                    this.Invoke((MethodInvoker) (() => {
                        MessageBox.Show(this, ex.Message, Properties.Resources.Wyślij, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
                finally
                {
                    this.Invoke((MethodInvoker) (() => {btnSend.Enabled = true;}));
            }});
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            var cbx = (CheckBox) sender;

            // Applies only to the filtered list; objects hidden by the filter keep their ticks.
            // Refresh then repaints, so CellValueNeeded reads the new flags.
            foreach (var item in objWBoolListFiltr)
            {
                item._IsChecked = cbx.Checked;
            }

            prepereObjectTablePresentation1.GetDataGridView().Refresh();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            OpenFileDialog o = new OpenFileDialog();
            o.Multiselect = true;
            // Offers two entries, CSV and ZIP, both under the same label. Every chosen file is
            // handled by RequestLoaderCSV.
            o.Filter = Properties.Resources.Dane+"|*.csv|"+ Properties.Resources.Dane+"|*.zip";
            o.Title = Properties.Resources.WskażDaneTestuDoWczytania;
            if (o.ShowDialog(this) == DialogResult.OK)
            {
                foreach (var file in o.FileNames)
                {
                    IRequestLoader loader = new RequestLoaderCSV(_sG.ObjSet);
                    var requests = loader.LoadRequests(file);

                    if (requests != null && requests.Length>0)
                    {
                        foreach (var item in requests)
                        {
                            // Matches by header Id across the whole object set, not just the
                            // filtered list. Requests whose Id matches no object are skipped.
                            Obj obj = _sG.ObjSet.GetAllObj().FirstOrDefault(z => z.Id == item.Header.Id);
                            if (obj != null)
                            {
                                obj.ExecuteResponse(item, true);
                            }
                        }
                    }
                }
            }
            // Runs even when the dialog is cancelled.
            prepereObjectTablePresentation1.GetDataGridView().Refresh();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            SaveFileDialog s = new SaveFileDialog();
            s.Filter = Properties.Resources.Dane+"|*.csv";
            s.Title = Properties.Resources.WskażDaneTestuDoWczytania;
            if (s.ShowDialog(this) == DialogResult.OK)
            {
                var filename = s.FileName;
                var save = new SaveObjToCsv();
                
                foreach (var obj in objWBoolListFiltr)
                {
                    if (obj._IsChecked == true)
                    {
                        if (obj._Obj is IObjDataComposite)
                        {
                            // Each composite object gets its own file, with its Id inserted before
                            // the last four characters. For example, "data.csv" with Id 12 becomes
                            // "data12.csv". This assumes a four-character extension.
                            filename = s.FileName.Insert(s.FileName.Count()-4, obj._Obj.Id.ToString());
                            save.SaveComplexObj(obj._Obj as IObjDataComposite, filename);
                        }
                        else
                        {
                            save.AddSimpleObjectToSave(obj._Obj);
                        }
                    }
                }
                // Simple objects collected above are written together under the chosen name.
                save.Save(s.FileName);
                // Shows filename, which is the last composite file written, or the chosen name if
                // there was none.
                EvmeLix.WinForms.WinApi.ProcessHelpers.ShowInExplorer(filename);
            }
        }
    }
}
