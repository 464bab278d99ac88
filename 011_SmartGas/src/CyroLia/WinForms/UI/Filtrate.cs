/*
 * Narrows a set of objects for display in two steps and publishes the result through the
 * FilteredObjs property. ShowOBJ first keeps readable or writable objects that pass the group list
 * and the requirement flags, then runs the text from txtSearch through Filter. Filter matches
 * hexadecimal IDs, star prefixes and plain substrings. Changes in either helper control reach
 * ShowOBJ through PropertyChanged handlers, and a 250 ms timer reruns it after text input.
 * Initialize must be called before any of this, because it creates the timer and fills the helper
 * lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SmartGas.Objects;

using EvmeLix;
using System.Globalization;
using CyroLia.WinForms.HelpersUC;

namespace SmartGas.WinForms.UI
{
    public partial class Filtrate : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Set by Initialize; Filter uses it only when no array is passed to it.
        /// </summary>
        private Obj[] allObjs;
        private Obj[] _filteredObjs;
        public Obj[] FilteredObjs
        {
            get
            {
                return _filteredObjs;
            }

            set
            {
                // Every assignment raises PropertyChanged, including the ones inside Filter, so
                // listeners may see intermediate results before ShowOBJ sets the final array.
                this._filteredObjs = value;
                this.OnPropertyChanged("FilteredObjs");
            }
        }

        /// <summary>
        /// Created in Initialize, so it is null until then; Dispose checks for this.
        /// </summary>
        private Timer tm1;

        private void OnPropertyChanged(string prop)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;


        public Filtrate()
        {
            InitializeComponent();
            
            lblNUM.Text = "0";
            this.txtSearch.Cue = Properties.Resources.WyszukajPoIDLubNazwie;
        }

        /// <summary>
        /// Sets the objects to filter and fills the group and requirement lists.
        /// </summary>
        /// <param name="objGroup"></param>
        /// <param name="sg"></param>
        public void Initialize(Obj[] objGroup, SmartGas.SmartGasBase sg)
        {
            allObjs = objGroup;
            _filteredObjs = allObjs;


            // Stop followed by Start resets the interval, so a tick comes only 250 ms after the
            // last restart.
            tm1 = new Timer();
            tm1.Interval = 250;
            tm1.Tick -= Tm1_Tick;
            tm1.Tick += Tm1_Tick;

            // The group list is filled from the whole object set of sg, not from objGroup; both
            // helper lists start fully checked so the first ShowOBJ hides nothing by group or
            // flag.
            this.groupObjectList1.AddObjectsToList(sg.ObjSet.GetAll());
            this.groupObjectList1.CheckAll(true);
            this.objRequirementUC1.CheckAll(true);
            this.objRequirementUC1.PropertyChanged += SelectedRequirement1_PropertyChanged;
            this.groupObjectList1.PropertyChanged += GroupObjectList1_PropertyChanged;
            ShowOBJ();
        }

        private void GroupObjectList1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FilteredObjects")
            {
                HandleUserControlCheckBoxClicked(null, EventArgs.Empty);
            }
        }

        private void SelectedRequirement1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Requirement")
            {
                HandleUserControlCheckBoxClicked(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles what happens when the Filter Control Checkbox is clicked.
        /// </summary>
        /// <param name="sender">The object that sent this message.</param>
        /// <param name="data">The data associated with the change.</param>
        private void HandleUserControlCheckBoxClicked(object sender, EventArgs data)
        {
            // Drawing is suspended around ShowOBJ so the label and the listeners' updates appear
            // together.
            this.SuspendDrawing();
            ShowOBJ();
            this.ResumeDrawing();
        }


        private void Tm1_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each restart give exactly one ShowOBJ run;
            // txtSearch.TextChanged is also wired here, so a text change reruns ShowOBJ at once.
            tm1.Stop();
            ShowOBJ();
        }

        /// <summary>
        /// Function Filter compares selected ID (or name) String from txtSearch with all para in this device.
        /// A filter with spaces is split into hexadecimal IDs and prefixes ending with a star.
        /// A single filter ending with a star is matched as a prefix of ID and name,
        /// and every filter is matched as a part of ID and name.
        /// </summary>
        /// <param name="filter">txtSearch.txt to filter</param>
        /// <param name="allObjs">objects to filter, all objects when null</param>
        /// <returns>SortedObjs</returns>

        Obj[] Filter(string filter, Obj[] allObjs = null)
        {
            List<Obj> objs = new List<Obj> { };

            if (allObjs == null)
                allObjs = this.allObjs;

            // An empty filter returns the input array itself, not a copy.
            if (string.IsNullOrEmpty(filter))
            {
                FilteredObjs = allObjs;
                return FilteredObjs;
            }

            // With spaces, each token is read separately: a token that parses as a hexadecimal
            // ushort is treated as an ID, so "1A 2B" selects IDs 26 and 43; letters-only tokens
            // such as "abc" are also valid hex and become IDs, never name prefixes.
            if (filter.Contains(" "))
            {
                string[] splitFilters = filter.Split(' ');
                List<ushort> idFilter = new List<ushort>();

                foreach (string singleFilter in splitFilters)
                {

                    ushort number;
                    // Empty tokens from double spaces fail to parse and contain no star, so they
                    // are skipped.
                    if (ushort.TryParse(singleFilter, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out number))
                    {
                        idFilter.Add(number);
                    }
                    else if (singleFilter.Contains("*"))
                    { 
                        //wyszukanie od rozpoczecianajwcześniejszego w znakach i dopisuje do listy znalezionych IDków


                        int starPosition = singleFilter.IndexOf("*");
                        // The key is the ID as at least three lowercase hex digits, uppercased,
                        // then a space and the uppercased name, e.g. Id 26 named "Flow" gives "01A
                        // FLOW". Only the text before the first star is used, so "01*" matches it.
                        Obj[] objsFound = Array.FindAll(allObjs, w => (w.Id.ToString("x3").ToUpper() + " " + w.Name.ToUpper()).StartsWith(singleFilter.ToUpper().Substring(0, (starPosition)))
                                                        );
                        foreach (Obj item in objsFound)
                        {
                            objs.Add(item);
                        }
                    }
                }

                // ID matches are appended after all prefix matches, and an ID with no object adds
                // nothing.
                if (idFilter.Count > 0)
                {
                    foreach (ushort item in idFilter)
                    {
                        var obj = allObjs.FirstOrDefault(w => w.Id == item);
                        if (obj != null)
                            objs.Add(obj);

                    }
                }

            }
            else
            {
                if (filter.Contains("*"))
                {
                    // The last character is dropped as the star, and the rest is matched against
                    // the start of the same "ID NAME" key.
                    Obj[] objsFound = Array.FindAll(allObjs, w => (w.Id.ToString("x3").ToUpper() + " " + w.Name.ToUpper()).StartsWith(filter.ToUpper().Substring(0, filter.Length - 1))                               );
                    foreach (Obj item in objsFound)
                    {
                        objs.Add(item);
                    }
                }
                // Every single-token filter is also tried as a case-insensitive substring of the
                // lowercase key, so "low" finds "01a flow".
                foreach (Obj item in allObjs)
                {
                    if ((item.Id.ToString("x3") + " " + item.Name).ToLower().Contains(filter.ToLower()))
                    {

                        objs.Add(item);
                    }
                }
            }
            // No match yields an empty array rather than null, so callers can read Length safely.
            if (objs.Count > 0)
            {
                FilteredObjs = objs.ToArray();
            }
            else
            {
                FilteredObjs = new Obj[0];
            }

            return FilteredObjs;
        }

        /// <summary>
        /// Restarts the filter timer each time the text of the filter changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            tm1.Stop();
            tm1.Start();
        }

        private void ShowOBJ()
        {
            Obj[] objs = new Obj[0];


            // The system flag does not select objects; it only decides whether system-flagged
            // objects stay visible.
            bool showHidden = (this.objRequirementUC1.Requirement & ObjRequirement.system) == ObjRequirement.system;


            ObjRequirement req = this.objRequirementUC1.Requirement;

            req &= ~ObjRequirement.system;

            // With no flag left, only objects whose Requirement is exactly none are kept;
            // otherwise an object needs at least one flag in common with req.
            if (req == ObjRequirement.none)
            {

                objs = Array.FindAll(this.groupObjectList1.FilteredObjects, w => (w.CanRead || w.CanWrite) && w.Requirement == ObjRequirement.none);
                objs = Filter(txtSearch.Text, objs);

            }
            else
            {
                objs = Array.FindAll(this.groupObjectList1.FilteredObjects, w => (w.CanRead || w.CanWrite) && (w.Requirement & req) != 0);
                
                objs = Filter(txtSearch.Text, objs);
            }


            if (!showHidden)
            {
                // Removes every object carrying the system flag, then repeats the text filter on
                // the smaller array.
                objs = objs.Where(w => !((w.Requirement & ObjRequirement.system) == ObjRequirement.system)).ToArray();

                objs = Filter(txtSearch.Text, objs);
            }

            // The label shows how many objects are published by the next line.
            lblNUM.Text = objs.Length.ToString();

            this.FilteredObjs = objs;
        }
    }
}
