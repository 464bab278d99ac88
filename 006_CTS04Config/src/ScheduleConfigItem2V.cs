/*
 * Edits a TimeSchedule held in a BytesValueConfigItem using off, daily, weekly and monthly radio
 * buttons, hour and minute boxes, three combo boxes and a once checkbox. The constructor fills the
 * label texts and the combo lists, subscribes to the model's PropertyChanged and calls InitView to
 * load the current schedule into the controls. Each control change runs a handler that calls
 * GetModel to build a new TimeSchedule from the controls and assigns it to the model's Value. When
 * the model reports a Value change, InitView runs again. InitView's own control assignments raise
 * those same handlers, so a refresh also writes back to the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.WinForms;
using CTS04Config.Model;

namespace CTS04Config
{
    public partial class ScheduleConfigItem2V : UserControl, IConfigItemView
    {
        /// <summary>
        /// Stays null until the end of the constructor. GetModel and the handlers rely on that to
        /// skip writes during setup.
        /// </summary>
        private BytesValueConfigItem<TimeSchedule> tempModel;
        /// <summary>
        /// Each entry's Value is the byte written as the schedule's day byte. Its position in the
        /// list is not stored.
        /// </summary>
        private ValueName<byte>[] weekDays;
        private ValueName<byte>[] monthDays;
        private ValueName<byte>[] oneDayParts;

        public ScheduleConfigItem2V(BytesValueConfigItem<TimeSchedule> model)
        {
            InitializeComponent();

            // label text ---------------
            this.rbMonthDay.Text = Properties.Resources.RazWMiesiącu;
            this.label4.Text = Properties.Resources.Minuta;
            this.rbWeekDay.Text = Properties.Resources.RazWTygodniu;
            this.rbDaily.Text = Properties.Resources.Codziennie;
            this.label3.Text = Properties.Resources.Godzina;
            this.rbOFF.Text = Properties.Resources.Wyłączony;
            this.label2.Text = Properties.Resources.DzieńTygodnia;
            this.label5.Text = Properties.Resources.IleRazyDziennie;
            this.label1.Text = Properties.Resources.DzieńMiesiąca;
            this.chckOnce.Text = Properties.Resources.Jednorazowo;

            this.rbMonthDay.Text = Properties.Resources.RazWMiesiącu;
            this.label4.Text = Properties.Resources.Minuta;
            this.rbWeekDay.Text = Properties.Resources.RazWTygodniu;
            this.rbDaily.Text = Properties.Resources.Codziennie;
            this.label3.Text = Properties.Resources.Godzina;
            this.rbOFF.Text = Properties.Resources.Wyłączony;
            this.label2.Text = Properties.Resources.DzieńTygodnia;
            this.label5.Text = Properties.Resources.IleRazyDziennie;
            this.label1.Text = Properties.Resources.DzieńMiesiąca;
            this.chckOnce.Text = Properties.Resources.Jednorazowo;
            // --------------------------
            
            this.Hour.TextChanged += new EventHandler(rbDaily_CheckedChanged);
            this.Min.TextChanged += new EventHandler(rbDaily_CheckedChanged);

            // Monday to Saturday carry 1 to 6 and Sunday carries 0, even though Sunday is listed
            // last.
            weekDays = new ValueName<byte>[7] { 
                new ValueName<byte>(CTS04Config.Properties.Resources.Poniedziałek, (byte)1, String.Empty, true),
                new ValueName<byte>(Properties.Resources.Wtorek, (byte)2, String.Empty, true),
                new ValueName<byte>(Properties.Resources.Środa, (byte)3, String.Empty, true),
                new ValueName<byte>(Properties.Resources.Czwartek, (byte)4, String.Empty, true),
                new ValueName<byte>(Properties.Resources.Piątek, (byte)5, String.Empty, true),
                new ValueName<byte>(Properties.Resources.Sobota, (byte)6, String.Empty, true),
                new ValueName<byte>(Properties.Resources.Niedziela, (byte)0, String.Empty, true)
            };

            //one day parts - dzielniki 24h
            oneDayParts = new ValueName<byte>[9]{
                new ValueName<byte>(CTS04Config.Properties.Resources.Raz,(byte)1, String.Empty, true),
                new ValueName<byte>(CTS04Config.Properties.Resources.Co12h,(byte)2, String.Empty, true),
                new ValueName<byte>(CTS04Config.Properties.Resources.Co8h  ,(byte)3, String.Empty, true),
                new ValueName<byte>(CTS04Config.Properties.Resources.Co6h  ,(byte)4, String.Empty, true),
                new ValueName<byte>(CTS04Config.Properties.Resources.Co4h  ,(byte)6, String.Empty, true),
                new ValueName<byte>(CTS04Config.Properties.Resources.Co2h  ,(byte)12, String.Empty, true),
                new ValueName<byte>(CTS04Config.Properties.Resources.Co1h  ,(byte)24, String.Empty, true),
                new ValueName<byte>(CTS04Config.Properties.Resources.Co30min  ,(byte)48, String.Empty, true),
                new ValueName<byte>(CTS04Config.Properties.Resources.Co15min  ,(byte)96, String.Empty, true)
            };

            // The Ostatni entry has value 0 and is followed by days 1 to 31, so the index and the
            // value match for all 32 entries.
            List<ValueName<byte>> mth = new List<ValueName<byte>>();
            mth.Add(new ValueName<byte>(CTS04Config.Properties.Resources.Ostatni, (byte)0, String.Empty, true));
            for (byte i = 1; i <= 31; i++)
            {
                mth.Add(new ValueName<byte>(i.ToString(), i, String.Empty, true));
            }
            monthDays = mth.ToArray();
            // Binding a DataSource can raise SelectedIndexChanged, which reaches
            // rbDaily_CheckedChanged while tempModel is still null, so nothing is written.
            cmbMth.DataSource = monthDays;
            cmbDay.DataSource = weekDays;
            cmbPartDay.DataSource = oneDayParts;
            // With ValueMember set, SelectedValue returns the entry's Value, which GetModel
            // unboxes as a byte.
            cmbDay.ValueMember = "Value";
            cmbDay.DisplayMember = "Name";
            cmbMth.ValueMember = "Value";
            cmbMth.DisplayMember = "Name";
            cmbPartDay.ValueMember = "Value";
            cmbPartDay.DisplayMember = "Name";

            tempModel = model;
            tempModel.PropertyChanged += new PropertyChangedEventHandler(tempModel_PropertyChanged);
            InitView(tempModel.Value);
        }

        private void Hour_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only the Value property triggers a refresh.
        /// </summary>
        void tempModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                InitView(tempModel.Value);
            }
        }

        /// <summary>
        /// The mode tests run in order (daily, then month day, then week day), so the first flag
        /// that matches decides which panel is shown.
        /// </summary>
        private void InitView(TimeSchedule model)
        {
            // A zero mode means off. The time panel and the once box are hidden, while Hour, Min
            // and the combo selections keep their previous values.
            if (model.Mode == 0)
            {
                rbOFF.Checked = true;
                pnlAll.Visible = false;
                chckOnce.Checked = false;
                chckOnce.Visible = false;
            }
            else
            {
                pnlAll.Visible = true;
                Hour.Value = model.Hour;
                Min.Value = model.Min;
                if ((model.Mode & TimeScheduleMode.Daily) == TimeScheduleMode.Daily)
                {
                    pnlWeek.Visible = false;
                    pnlMth.Visible = false;
                    pnlPartDay.Visible = true;
                    rbDaily.Checked = true;
                    chckOnce.Visible = true;
                    List<ValueName<byte>> mthList = new List<ValueName<byte>>(oneDayParts);
                    // Find returns null when model.Day matches no entry, so the first entry is used then.
                    cmbPartDay.SelectedItem = mthList.Find(d => d.Value == model.Day) ?? mthList[0];
                }
                else if ((model.Mode & TimeScheduleMode.MonthDay) == TimeScheduleMode.MonthDay)
                {
                    pnlWeek.Visible = false;
                    pnlPartDay.Visible = false;
                    pnlMth.Visible = true;
                    rbMonthDay.Checked = true;
                    chckOnce.Visible = true;
                    List<ValueName<byte>> mthList = new List<ValueName<byte>>(monthDays);
                    // A day byte above 31 matches no entry and falls back to the Ostatni entry.
                    cmbMth.SelectedItem = mthList.Find(d => d.Value == model.Day) ?? mthList[0];
                }
                else if ((model.Mode & TimeScheduleMode.WeekDay) == TimeScheduleMode.WeekDay)
                {
                    pnlWeek.Visible = true;
                    pnlMth.Visible = false;
                    pnlPartDay.Visible = false;
                    rbWeekDay.Checked = true;
                    chckOnce.Visible = true;
                    List<ValueName<byte>> mthList = new List<ValueName<byte>>(weekDays);
                    // A day byte above 6 falls back to Monday, the first entry.
                    cmbDay.SelectedItem = mthList.Find(d => d.Value == model.Day) ?? mthList[0];
                }

                // The once flag is tested separately from the type, so it can combine with any of
                // the three modes.
                if ((model.Mode & TimeScheduleMode.Once) == TimeScheduleMode.Once)
                {
                    chckOnce.Checked = true;
                    chckOnce.Visible = true;
                }
                else
                {
                    chckOnce.Checked = false;
                    chckOnce.Visible = true;
                }
            }               
        }

        /// <summary>
        /// Returns the same model instance that this control edits.
        /// </summary>
        public IConfigItem Config
        {
            get { return tempModel; }
        }

        /// <summary>
        /// Packs the controls into four bytes (mode flags, day byte, hour, minute) and passes them
        /// in that order to the TimeSchedule constructor. Returns null before the model is set.
        /// </summary>
        private TimeSchedule GetModel()
        {
            if (tempModel != null)
            {
                // Starts as all zeros, so off gives mode 0 with day, hour and minute all 0.
                byte[] v = new byte[4] { 0, 0, 0, 0 };

                if (rbOFF.Checked)
                {
                    v[0] = 0x00;
                }
                else
                {
                    // The designer limits Hour to 0–23 and Min to 0–59, so both casts fit in a
                    // byte.
                    v[2] = (byte)Hour.Value;
                    v[3] = (byte)Min.Value;
                    if (rbDaily.Checked)
                    {
                        v[0] = 0x01;
                        // In daily mode the byte is a count per day that splits the 1440 minutes
                        // evenly: 4 gives 360-minute steps and 96 gives 15-minute steps.
                        v[1] = (byte)cmbPartDay.SelectedValue;
                    }
                    else if (rbWeekDay.Checked)
                    {
                        v[0] = 0x02;
                        v[1] = (byte)cmbDay.SelectedValue;
                    }
                    else if (rbMonthDay.Checked)
                    {
                        v[0] = 0x04;
                        v[1] = (byte)cmbMth.SelectedValue;
                    }

                    if (chckOnce.Checked)
                    {
                        // Sets the top bit on top of the type bits. For example, weekly on Sunday
                        // at 07:30 once gives {0x82, 0, 7, 30}.
                        v[0] |= 0x80;
                    }
                }

                return new TimeSchedule((TimeScheduleMode)v[0], v[1], v[2], v[3]);
            }
            return null;
        }

        /// <summary>
        /// Shared by the radio buttons, Hour, Min and the three combo boxes, and writes a new
        /// schedule on each change.
        /// </summary>
        private void rbDaily_CheckedChanged(object sender, EventArgs e)
        {
            TimeSchedule m = GetModel();
            if (tempModel != null)
            {
                tempModel.Value = m;
            }
        }

        /// <summary>
        /// Does the same write as rbDaily_CheckedChanged, for the once checkbox.
        /// </summary>
        private void chckOnce_CheckedChanged(object sender, EventArgs e)
        {
            TimeSchedule m = GetModel();
            if (tempModel != null)
            {
                tempModel.Value = m;
            }
        }
    }
}
