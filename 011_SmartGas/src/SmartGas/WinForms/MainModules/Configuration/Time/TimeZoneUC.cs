/*
 * Links a device's clock time-zone objects to a system time-zone combo box, a seasonal-shift
 * checkbox and summer/winter radio buttons. Offsets are stored in 15-minute units. A
 * TIME_ZONE_OFFSET of 127 (winter) or -128 (summer) means seasonal mode, and the real offsets are
 * then held in TIME_ZONE_OFFSET_WINTER and TIME_ZONE_OFFSET_SUMMER, with summer four units above
 * winter. Init and Sender_ResponseArrived decode the objects into the controls, with the checkbox
 * and radio handlers detached while they do so. The UI handlers encode the user's choice back
 * through timeShift.
 */
using System;
using CyroLia.WinForms.HelpersUC.Base;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using SmartGas.Objects;
using EvmeLix;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.WinForms.MainModules.Configuration.Time
{
    public partial class TimeZoneUC : UserControl
    {
        private SmartGasBase sg;
        /// <summary>
        /// Filled once with the system zones; it is both the combo's data source and the list
        /// searched for a zone matching a device offset.
        /// </summary>
        private ReadOnlyCollection<TimeZoneInfo> tzCollection;

        /// <summary>
        /// Null until Init runs; the combo handler checks for this because it can fire earlier.
        /// </summary>
        public ClockObjGroup ClockObjGroup { get; private set; }

        public TimeZoneUC()
        {
            InitializeComponent();

            lblTimeOffset.Text = Properties.Resources.StrefaCzasowa;
            chckSezons.Text = Properties.Resources.PrzesunięcieCzasowe;
            rbSummer.Text = Properties.Resources.CzasLetni;
            rbWinter.Text = Properties.Resources.CzasZimowy;
            lblAutoTime.Text = Properties.Resources.AutomatycznaZmianaCzasu;
            chckAutoTimeChange.Text = Properties.Resources.Włączona;

            tzCollection = TimeZoneInfo.GetSystemTimeZones();
            // Setting DataSource fires cbTimeZone_SelectedIndexChanged, but ClockObjGroup is still
            // null here, so nothing is written to the device objects.
            cbTimeZone.DataSource = tzCollection;

            // Panel holding the seasonal controls gets its Enabled state from
            // chckAutoTimeChange.Checked; DataSourceUpdateMode.Never keeps the panel from writing
            // back to the checkbox.
            panel1.DataBindings.Add(new NegateBinding("Enabled", chckAutoTimeChange, "Checked", 
                DataSourceUpdateMode.Never));
        }

        public void Init(ClockObjGroup clockObjGroup, SmartGasBase sb)
        {
            sg = sb;
            ClockObjGroup = clockObjGroup;
            // sb and sg are the same instance; these subscriptions follow sender replacement and
            // disconnection.
            sb.PropertyChanged += Sb_PropertyChanged;
            sg.BeforeDisconnect += Sg_BeforeDisconnect;

            lblTimeOffset.Init(new Obj[]
            {
                ClockObjGroup.TIME_ZONE_OFFSET, ClockObjGroup.TIME_ZONE_OFFSET_WINTER,
                ClockObjGroup.TIME_ZONE_OFFSET_SUMMER
            }, sg, false);

            //временно неактивные обработчики событий
            chckSezons.CheckedChanged -= checkBox1_CheckedChanged;
            // Detached so that the programmatic Checked changes below do not call timeShift and
            // write values back to the device objects.
            rbSummer.CheckedChanged -= rbSeazon_CheckedChanged;
            rbWinter.CheckedChanged -= rbSeazon_CheckedChanged;

            TimeSpan baseOffset;
            // Either marker value means seasonal mode; the exact value then chooses which radio is
            // shown.
            if (ClockObjGroup.TIME_ZONE_OFFSET.Value.Equals((sbyte) 127)
                ||ClockObjGroup.TIME_ZONE_OFFSET.Value.Equals((sbyte) (-128)))
           {                                         //двойной or поскольку есть разные варианты стандартного значения в приборах
                // Only these two assignments are marshalled when Init is called from another
                // thread.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        chckSezons.Checked = true;
                        groupBox1.Enabled = true;
                    }));
                }
                else
                {
                    chckSezons.Checked = true;
                    groupBox1.Enabled = true;
                }

                if (ClockObjGroup.TIME_ZONE_OFFSET.Value == 127)
                {
                    rbWinter.Checked = true;
                    // Winter value 4 gives 15 * 4 = 60 minutes, i.e. UTC+01:00.
                    baseOffset = TimeSpan.FromMinutes(15 * ClockObjGroup.TIME_ZONE_OFFSET_WINTER.Value);
                }
                else
                {
                    rbSummer.Checked = true;
                    // Summer is stored one hour (four units) above winter, so a value of 8 decodes
                    // to 15 * (8 - 4) = 60 minutes, the same base offset.
                    baseOffset = TimeSpan.FromMinutes(15 * (ClockObjGroup.TIME_ZONE_OFFSET_SUMMER.Value -4));
                }
            }
            else
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        chckSezons.Checked = false;
                        groupBox1.Enabled = false;
                    }));

                }
                else
                {
                    chckSezons.Checked = false;
                    groupBox1.Enabled = false;
                }
                // Without seasons the offset itself is the value, e.g. -20 gives -300 minutes,
                // UTC-05:00.
                baseOffset = TimeSpan.FromMinutes(15 * ClockObjGroup.TIME_ZONE_OFFSET.Value);
            }
            //интересующая зона времени
            TimeZoneInfo tmz; 
            //если зона времени компьютера совпадает с зоной времени прибора, то выводим ее
            if (TimeZoneInfo.Local.BaseUtcOffset == baseOffset)
                tmz = TimeZoneInfo.Local;
            else
            {
                // Several zones share a base offset, so the local zone wins when it matches;
                // otherwise the first match is taken, or null if none matches.
                tmz = tzCollection.Where(w => w.BaseUtcOffset == baseOffset).FirstOrDefault();
            }
            // The combo handler stays attached, so this selection re-encodes the decoded offset
            // into the objects through cbTimeZone_SelectedIndexChanged.
            cbTimeZone.SelectedItem = tmz;

            chckSezons.CheckedChanged += checkBox1_CheckedChanged;
            rbSummer.CheckedChanged += rbSeazon_CheckedChanged;
            rbWinter.CheckedChanged += rbSeazon_CheckedChanged;

            // Removing before adding keeps repeated subscriptions from stacking on the same
            // sender.
            if (sg.SmartGasSender != null)
            {
                sg.SmartGasSender.ResponseArrived -= Sender_ResponseArrived;
                sg.SmartGasSender.ResponseArrived += Sender_ResponseArrived;
            }

            // Two-way binding writes the checkbox state to TIME_ZONE_AUTO_OFFSET.Value as soon as
            // it changes; Dispose clears these bindings.
            chckAutoTimeChange.DataBindings.Add("Checked", sg.ObjSet.ClockObjGroup.TIME_ZONE_AUTO_OFFSET, "Value", false,
                DataSourceUpdateMode.OnPropertyChanged);
            lblAutoTime.Init(sg.ObjSet.ClockObjGroup.TIME_ZONE_AUTO_OFFSET, sg, false, false);

            // Runs the response decoding once by hand; the array passes its Id filter because it
            // contains the TIME_ZONE_OFFSET object.
            Sender_ResponseArrived(null, new EventArgs<Obj[]>(new Obj[]{sg.ObjSet.ClockObjGroup.TIME_ZONE_OFFSET}));
        }

        /// <summary>
        /// Detaches from the current sender so responses are no longer handled after the connection
        /// closes.
        /// </summary>
        void Sg_BeforeDisconnect(object sender, EventArgs e)
        {
            if (sg.SmartGasSender != null)
                sg.SmartGasSender.ResponseArrived -= Sender_ResponseArrived;
        }

        /// <summary>
        /// A new sender instance needs its own subscription; the removal first avoids a duplicate
        /// if it is already attached.
        /// </summary>
        void Sb_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SmartGasSender" && sg.SmartGasSender != null)
            {
                sg.SmartGasSender.ResponseArrived -= Sender_ResponseArrived;
                sg.SmartGasSender.ResponseArrived += Sender_ResponseArrived;
            }
        }


        /// <summary>
        /// This handler may run off the UI thread, which is why its control updates are marshalled
        /// through Invoke. It reacts only to responses that contain one of the three
        /// offset objects.
        /// </summary>
        void Sender_ResponseArrived(object sender, EventArgs<Obj[]> e)
        {
            if (InvokeRequired)
            {
                // Re-enters on the UI thread and returns, so the code below always runs there.
                Invoke(new MethodInvoker(() => Sender_ResponseArrived(sender, e)));
                return;
            }
            // Responses with null data, or without any of the three offset Ids, leave the controls
            // unchanged.
            if (e.Data!=null&&e.Data.Any(z => z.Id == ClockObjGroup.TIME_ZONE_OFFSET.Id || 
                z.Id == ClockObjGroup.TIME_ZONE_OFFSET_WINTER.Id || z.Id == ClockObjGroup.TIME_ZONE_OFFSET_SUMMER.Id))
            {
                //временно неактивные обработчики событий
                chckSezons.CheckedChanged -= checkBox1_CheckedChanged;
                rbSummer.CheckedChanged -= rbSeazon_CheckedChanged;
                rbWinter.CheckedChanged -= rbSeazon_CheckedChanged;

                TimeZoneInfo tmz;
                // Same decoding as in Init: 127 means winter and -128 means summer, and any other
                // value is a plain offset.
                if (ClockObjGroup.TIME_ZONE_OFFSET.Value.Equals((sbyte)127)
                || ClockObjGroup.TIME_ZONE_OFFSET.Value.Equals((sbyte)(-128)))
                {
                    chckSezons.Checked = true;
                    groupBox1.Enabled = true;

                    if (ClockObjGroup.TIME_ZONE_OFFSET.Value == 127)
                    {
                        rbWinter.Checked = true;
                        var baseOffset = TimeSpan.FromMinutes(15 * ClockObjGroup.TIME_ZONE_OFFSET_WINTER.Value);
                        if (TimeZoneInfo.Local.BaseUtcOffset == baseOffset)
                            tmz = TimeZoneInfo.Local;
                        else
                        {
                            tmz = tzCollection.Where(w => w.BaseUtcOffset == baseOffset).FirstOrDefault();
                        }
                    }
                    else
                    {
                        rbSummer.Checked = true;
                        var baseOffset = TimeSpan.FromMinutes(15 * (ClockObjGroup.TIME_ZONE_OFFSET_SUMMER.Value-4));
                        //если зона времени компьютера совпадает с зоной времени прибора, то выводим ее
                        if (TimeZoneInfo.Local.BaseUtcOffset == baseOffset)
                            tmz = TimeZoneInfo.Local;
                        else
                        {
                            tmz = tzCollection.Where(w => w.BaseUtcOffset == baseOffset).FirstOrDefault();
                        }
                    }
                }
                else
                {
                    chckSezons.Checked = false;
                    groupBox1.Enabled = false;
                    var baseOffset = TimeSpan.FromMinutes(15 * ClockObjGroup.TIME_ZONE_OFFSET.Value);
                    //если зона времени компьютера совпадает с зоной времени прибора, то выводим ее
                    if (TimeZoneInfo.Local.BaseUtcOffset == baseOffset)
                        tmz = TimeZoneInfo.Local;
                    else
                    {
                        tmz = tzCollection.Where(w => w.BaseUtcOffset == baseOffset).FirstOrDefault();
                    }
                }
                // As in Init, this selection fires the combo handler, which writes the offsets
                // back.
                cbTimeZone.SelectedItem = tmz;

                chckSezons.CheckedChanged += checkBox1_CheckedChanged;
                rbSummer.CheckedChanged += rbSeazon_CheckedChanged;
                rbWinter.CheckedChanged += rbSeazon_CheckedChanged;
            }
        }

        /// <summary>
        /// Encodes the selected zone and season choice into the three offset objects; returns
        /// without writing when no zone is selected.
        /// </summary>
        private void timeShift()
        {
            var selectedZone = cbTimeZone.SelectedItem as TimeZoneInfo;
            if (selectedZone == null)
                return;
            // TotalMinutes / 15 gives the 15-minute count, e.g. UTC+05:30 is 330 / 15 = 22; the
            // later sbyte casts truncate it.
            var minutes = selectedZone.BaseUtcOffset.TotalMinutes/15;
            if (chckSezons.Checked)
            {
                if (rbSummer.Checked)
                {
                    // In seasonal mode both branches store winter = minutes and summer = minutes +
                    // 4, and only the marker differs: -128 for summer, 127 for winter.
                    ClockObjGroup.TIME_ZONE_OFFSET_SUMMER.Value = (sbyte) (minutes + 4);
                    ClockObjGroup.TIME_ZONE_OFFSET_WINTER.Value = (sbyte) minutes;
                    ClockObjGroup.TIME_ZONE_OFFSET.Value = (sbyte) (-128);
                }
                else
                {
                    ClockObjGroup.TIME_ZONE_OFFSET_WINTER.Value = (sbyte) minutes;
                    ClockObjGroup.TIME_ZONE_OFFSET_SUMMER.Value = (sbyte) (minutes + 4);
                    ClockObjGroup.TIME_ZONE_OFFSET.Value = (sbyte) 127;
                }
            }
            else
            {
                // Without seasons only the plain offset is written; the winter and summer objects
                // are left as they were.
                ClockObjGroup.TIME_ZONE_OFFSET.Value = (sbyte) minutes;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the radios only while seasons are on, then re-encodes so the marker or plain
            // offset matches the new state.
            groupBox1.Enabled = chckSezons.Checked;
            timeShift();
        }

        private void cbTimeZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedZone = cbTimeZone.SelectedItem as TimeZoneInfo;
            if (selectedZone == null)
                return;
            var minutes = selectedZone.BaseUtcOffset.TotalMinutes/15;
            // Skipped before Init, since the DataSource assignment in the constructor already
            // raises this event.
            if (ClockObjGroup != null)
            {
                if (!chckSezons.Checked)
                    ClockObjGroup.TIME_ZONE_OFFSET.Value = (sbyte) minutes;
                else
                    timeShift();
            }
        }

        /// <summary>
        /// Both radios share this handler, so switching season calls timeShift twice, once for each
        /// radio; the second call writes the same values.
        /// </summary>
        private void rbSeazon_CheckedChanged(object sender, EventArgs e)
        {
            timeShift();
        }
    }
}
