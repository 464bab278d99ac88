/*
 * Edits one TimeSchedule held in a BytesValueConfigItem through off, daily, weekly and monthly
 * radio buttons, hour and minute inputs, two day pickers and a one-time check box. Model-to-view
 * flow goes through InitView, which runs at construction and again whenever the model reports a
 * change of Value. View-to-model flow goes the other way: the change handlers ask GetModel to
 * rebuild a whole schedule from the current control states and assign it to the model's Value.
 * Both directions share tempModel, so a control change made inside InitView can feed back a
 * schedule built from partly updated controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvmeLix;
using CTS04Config.Model;
using CTS04Config.Properties;

namespace CTS04Config
{
    public partial class ScheduleConfigItemV : UserControl, IConfigItemView
    {
        public ScheduleConfigItemV(BytesValueConfigItem<TimeSchedule> model)
        {
            this.InitializeComponent();

            this.rbMonthDay.Text = Resources.RazWMiesiącu;
            this.label4.Text = Resources.Minuta;
            this.rbWeekDay.Text = Resources.RazWTygodniu;
            this.rbDaily.Text = Resources.Codziennie;
            this.label3.Text = Resources.Godzina;
            this.rbOFF.Text = Resources.Wyłączony;
            this.label2.Text = Resources.DzieńTygodnia;
            this.label1.Text = Resources.DzieńMiesiąca;
            this.chckOnce.Text = Resources.Jednorazowo;

            this.rbMonthDay.Text = Resources.RazWMiesiącu;
            this.label4.Text = Resources.Minuta;
            this.rbWeekDay.Text = Resources.RazWTygodniu;
            this.rbDaily.Text = Resources.Codziennie;
            this.label3.Text = Resources.Godzina;
            this.rbOFF.Text = Resources.Wyłączony;
            this.label2.Text = Resources.DzieńTygodnia;
            this.label1.Text = Resources.DzieńMiesiąca;
            this.chckOnce.Text = Resources.Jednorazowo;


            // Time edits reuse the radio handler, so any Hour or Min change rebuilds and stores
            // the full schedule, not just the time.
            this.Hour.TextChanged += new EventHandler(this.rbDaily_CheckedChanged);
            this.Min.TextChanged += new EventHandler(this.rbDaily_CheckedChanged);

            // Values run Sunday 0, Monday 1 through Saturday 6, while the list shows Monday first;
            // GetModel stores the picked Value as the day byte.
            this.weekDays = new ValueName<byte>[]
                                {
                                    new ValueName<byte>(Resources.Poniedziałek, 1, "", true),
                                    new ValueName<byte>(Resources.Wtorek, 2, "", true),
                                    new ValueName<byte>(Resources.Środa, 3, "", true),
                                    new ValueName<byte>(Resources.Czwartek, 4, "", true),
                                    new ValueName<byte>(Resources.Piątek, 5, "", true),
                                    new ValueName<byte>(Resources.Sobota, 6, "", true),
                                    new ValueName<byte>(Resources.Niedziela, 0, "", true)
                                };
            // Index 0 holds the Ostatni entry with value 0, followed by days 1 to 31; a byte
            // counter suffices because the loop stops at 32.
            var monthDaysL = new List<ValueName<byte>>();
            monthDaysL.Add(new ValueName<byte>(Resources.Ostatni, 0, "", true));
            for (byte i = 1; i <= 31; i++)
            {
                monthDaysL.Add(new ValueName<byte>(i.ToString(), i, "", true));
            }
            this.monthDays = monthDaysL.ToArray();
            this.cmbMth.DataSource = this.monthDays;
            this.cmbDay.DataSource = this.weekDays;

            this.cmbDay.ValueMember = "Value";
            this.cmbDay.DisplayMember = "Name";
            this.cmbMth.ValueMember = "Value";
            this.cmbMth.DisplayMember = "Name";
            // The model is stored and subscribed before InitView, so any handler fired while
            // InitView fills the controls already finds tempModel and writes back to it.
            this.tempModel = model;
            this.tempModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tempModel_PropertyChanged);
            this.InitView(this.tempModel.Value);
        }

        private BytesValueConfigItem<TimeSchedule> tempModel;
        private ValueName<byte>[] weekDays;
        private ValueName<byte>[] monthDays;
        private void tempModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                this.InitView(this.tempModel.Value);
            }
        }


        private void InitView(TimeSchedule model)
        {
            // Off returns before Hour and Min are touched, so those inputs keep whatever they last
            // showed.
            if (model.Mode == TimeScheduleMode.Off)
            {
                this.rbOFF.Checked = true;
                this.pnlAll.Visible = false;
                this.chckOnce.Checked = false;
                this.chckOnce.Visible = false;
                return;
            }
            else
            {
                this.pnlAll.Visible = true;
                this.Hour.Value = (decimal)model.Hour;
                this.Min.Value = (decimal)model.Min;
                // Mode is a flag set tested in the order Daily, MonthDay, WeekDay, so the first
                // set bit wins; a mode matching none of them leaves radios and panels as they
                // were.
                if ((model.Mode & TimeScheduleMode.Daily) == TimeScheduleMode.Daily)
                {
                    this.pnlWeek.Visible = false;
                    this.pnlMth.Visible = false;

                    this.rbDaily.Checked = true;
                    this.chckOnce.Visible = true;
                }
                else if ((model.Mode & TimeScheduleMode.MonthDay) == TimeScheduleMode.MonthDay)
                {
                    this.pnlWeek.Visible = false;
                    this.pnlMth.Visible = true;

                    this.rbMonthDay.Checked = true;

                    this.chckOnce.Visible = true;
                    // Find returns null when no entry's Value equals Day, e.g. Day 40, and index 0
                    // is then selected: the value-0 entry here, Monday in the weekday list.
                    List<ValueName<byte>> monthDaysL = new List<ValueName<byte>>(this.monthDays);
                    // When no entry matches Day, the first day is selected.
                    this.cmbMth.SelectedItem = monthDaysL.Find((ValueName<byte> d) => { return d.Value == model.Day; }) ?? monthDaysL[0];
                }
                else if ((model.Mode & TimeScheduleMode.WeekDay) == TimeScheduleMode.WeekDay)
                {
                    this.pnlWeek.Visible = true;
                    this.pnlMth.Visible = false;
                    this.rbWeekDay.Checked = true;

                    this.chckOnce.Visible = true;
                    List<ValueName<byte>> weekDaysL = new List<ValueName<byte>>(this.weekDays);
                    this.cmbDay.SelectedItem = weekDaysL.Find((ValueName<byte> d) => { return d.Value == model.Day; }) ?? weekDaysL[0];
                }

                // Once is read independently of the day mode, and the check box is shown in every
                // non-Off case.
                if ((model.Mode & TimeScheduleMode.Once) == TimeScheduleMode.Once)
                {
                    this.chckOnce.Checked = true;
                    this.chckOnce.Visible = true;
                }
                else
                {
                    this.chckOnce.Checked = false;
                    this.chckOnce.Visible = true;
                }
            }
        }

        /// <summary>
        /// Hands callers the same model instance this view edits.
        /// </summary>
        public IConfigItem Config
        {
            get
            {
                return this.tempModel;
            }
        }

        /// <summary>
        /// Packs the controls into four bytes: mode, day, hour, minute. Example: weekly, Wednesday,
        /// 7:30, once checked gives {WeekDay|Once, 3, 7, 30}. Returns null without a model.
        /// </summary>
        private TimeSchedule GetModel()
        {
            if (this.tempModel != null)
            {
                byte[] value = new byte[4];
                if (rbOFF.Checked == true)
                {
                    // Off leaves day, hour and minute at zero.
                    value[0] = (byte)TimeScheduleMode.Off;
                }
                else
                {
                    value[2] = (byte)this.Hour.Value;
                    value[3] = (byte)this.Min.Value;
                    if (rbDaily.Checked == true)
                    {
                        // Daily keeps the day byte at zero; only weekly and monthly fill it from
                        // their combo box.
                        value[0] = (byte)TimeScheduleMode.Daily;
                    }
                    else if (rbWeekDay.Checked == true)
                    {
                        value[0] = (byte)TimeScheduleMode.WeekDay;
                        value[1] = (byte)this.cmbDay.SelectedValue;
                    }
                    else if (rbMonthDay.Checked == true)
                    {
                        value[0] = (byte)TimeScheduleMode.MonthDay;
                        value[1] = (byte)this.cmbMth.SelectedValue;
                    }
                    // Once is ORed onto whichever mode was chosen; with Off it is never added.
                    if (this.chckOnce.Checked == true)
                    {
                        value[0] |= (byte)TimeScheduleMode.Once;
                    }
                }
                return new TimeSchedule((TimeScheduleMode)value[0], value[1], value[2], value[3]);
            }

            return null;
        }

        /// <summary>
        /// Hour and Min text changes arrive here too; each call replaces the model's whole Value
        /// with a freshly built schedule.
        /// </summary>
        private void rbDaily_CheckedChanged(object sender, EventArgs e)
        {
            TimeSchedule model = this.GetModel();
            if (this.tempModel != null)
            {
                this.tempModel.Value = model;
            }
        }

        /// <summary>
        /// Same write-back as the radio handler, triggered when the one-time box is toggled.
        /// </summary>
        private void chckOnce_CheckedChanged(object sender, EventArgs e)
        {
            TimeSchedule model = this.GetModel();
            if (this.tempModel != null)
            {
                this.tempModel.Value = model;
            }
        }
    }
}
