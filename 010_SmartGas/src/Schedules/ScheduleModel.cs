/*
 * Presents one schedule row of device objects as bindable properties and a readable summary. The
 * constructor picks eight typed objects out of the row by Id and subscribes to the change events
 * of every object in the row. Each value setter writes through to its object and raises
 * notifications for itself and for the derived IsOn, HasChanged and Description properties.
 * Description treats 255 as "any" for year, month, day, hour and minute. WeekDay stores the seven
 * day flags as bits, with 0xFF meaning no flag is set.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using EvmeLix;
using SmartGas;
using SmartGas.Objects;
using SmartGas.Schedules;
using SmartGas.Properties;

namespace SmartGas.Schedules
{
    public class ScheduleModel : NotificationBase
    {
        /// <summary>
        /// Each field points to an object owned by the row passed in, so changes land directly in
        /// that row's objects.
        /// </summary>
        private ObjVal<byte> yr;
        private ObjVal<byte> mth;
        private ObjVal<byte> day;
        private ObjVal<byte> weekDay;
        private ObjVal<byte> min;
        private ObjVal<byte> hr;
        private ObjVal<bool> localTime;
        private ObjVal<string> cmd;

        /// <summary>
        /// Copies through the target's setters, so the target writes into its own objects and
        /// raises its own notifications; no object references are shared.
        /// </summary>
        public void CopyTo(ScheduleModel to)
        {
            to.Command = this.Command;
            to.Day = this.Day;
            to.Hour = this.Hour;
            to.IsLocalTime = this.IsLocalTime;
            to.Minute = this.Minute;
            to.Month = this.Month;
            to.WeekDay = this.WeekDay;
            to.Year = this.Year;
        }

        /// <summary>
        /// An Id missing from the row leaves its field null, and later property access then throws.
        /// An object of the wrong generic type makes the cast throw here.
        /// </summary>
        public ScheduleModel(byte idx, Obj[] row)
        {
            this.Index = idx;
            this.yr = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 274);
            this.mth = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 275);
            this.day = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 276);
            this.weekDay = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 277);
            this.hr = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 278);
            this.min = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 279);
            this.localTime = (ObjVal<bool>)row.FirstOrDefault(w => w.Id == 280);
            this.cmd = (ObjVal<string>)row.FirstOrDefault(w => w.Id == 1296);
            // The handler is attached to every object in the row, including any whose Id matches
            // none of the eight fields.
            foreach (Obj o in row)
            {
                o.PropertyChanged += new PropertyChangedEventHandler(Item_PropertyChanged);
            }
        }

        /// <summary>
        /// Forwards only an object's HasChanged change, and re-raises it as IsOn and HasChanged for
        /// this model.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasChanged")
            {
                OnPropertyChanged("IsOn");
                OnPropertyChanged("HasChanged");
            }
        }

        /// <summary>
        /// Builds the text from resource strings in a fixed order: year, month, day, week days,
        /// hour, minute, time base, command. An entry that is off yields only the Wyłączony
        /// resource.
        /// </summary>
        public string Description
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (this.IsOn)
                {
                    try
                    {
                        // A stored year is an offset from 2000. Example: 24 is shown as 2024.
                        if (this.Year == 255)
                            sb.Append(Resources.KażdegoRoku);
                        else
                            sb.Append(Resources.WRoku + (this.Year + 2000).ToString() + ", ");
                        // Any month outside 1–12 other than 255 makes the DateTime constructor
                        // throw, and the catch below then replaces the whole text.
                        if (this.Month == 255)
                            sb.Append(Resources.KażdegoMiesiąca);
                        else
                            sb.Append(Resources.WMiesiącu + new DateTime(2000, this.Month, 1).ToString("MMMM") + ", ");

                        // 255 adds nothing. Values below 127 are shown as the day number. Example:
                        // 130 is shown as 130 − 127 = 3 followed by the OdKońcaMiesiąca resource.
                        if (this.Day != 255)
                        {
                            if (this.Day < 127)
                                sb.Append(Resources.Dnia + this.Day + ", ");
                            else
                                sb.Append(Resources.Dnia + (this.Day - 127) + Resources.OdKońcaMiesiąca);
                        }
                        // obsluga dni tygodnia
                        bool allSelected = this.OnMonday && this.OnTuesday && this.OnWensday && this.OnThursday && this.OnFriday && this.OnSaturday && this.OnSunday;
                        // Having all seven flags or none both give the same single resource;
                        // otherwise one resource is appended per set flag, Monday first.
                        bool noneSelected = !this.OnMonday && !this.OnTuesday && !this.OnWensday && !this.OnThursday && !this.OnFriday && !this.OnSaturday && !this.OnSunday;
                        if (allSelected || noneSelected)
                            sb.Append(Resources.WeWszystkieDniTygodnia);
                        else
                        {
                            if (this.OnMonday)
                                sb.Append(Resources.WPoniedziałki);
                            if (this.OnTuesday)
                                sb.Append(Resources.WeWtorki);
                            if (this.OnWensday)
                                sb.Append(Resources.WŚrody);
                            if (this.OnThursday)
                                sb.Append(Resources.WCzwartki);
                            if (this.OnFriday)
                                sb.Append(Resources.WPiątki);
                            if (this.OnSaturday)
                                sb.Append(Resources.WSoboty);
                            if (this.OnSunday)
                                sb.Append(Resources.WNiedziele);
                        }
                        // Hour and minute use 255 as "every", like the date fields.
                        if (this.Hour == 255)
                            sb.Append(Resources.OKażdejGodzinie);
                        else
                            sb.Append(Resources.OGodzinie + this.Hour + ", ");
                        if (this.Minute == 255)
                            sb.Append(Resources.WKażdejMinucie);
                        else
                            sb.Append(Resources.WMinucie + this.Minute + ", ");

                        if (this.IsLocalTime)
                            sb.Append(Resources.CzasuLokalnego);
                        else
                            sb.Append(Resources.CzasuUniwersalnegoUTC);

                        // A null or empty command appends the NieWykonujŻadnegoPolecenia resource.
                        if (String.IsNullOrEmpty(this.Command))
                            sb.Append(Resources.NieWykonujŻadnegoPolecenia);
                        else
                            sb.Append(Resources.WykonajPolecenie + this.Command + ".");
                    }
                    catch (Exception)
                    {
                        // Any exception while formatting returns this resource alone, discarding
                        // the partial text.
                        return Resources.HarmonogramZawieraBłędneDane;
                    }
                }
                else
                    sb.Append(Resources.Wyłączony);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Built fresh on each read, in a fixed order, from the eight fields.
        /// </summary>
        public Obj[] AllObjs
        {
            get
            {
                return new Obj[] { this.yr, this.mth, this.day, this.weekDay, this.hr, this.min, this.localTime, this.cmd };
            }
        }

        /// <summary>
        /// True as soon as any of the eight objects reports a change.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                return this.AllObjs.Any(z => z.HasChanged);
            }
        }

        public byte Index { get; private set; }

        /// <summary>
        /// Writes the values that make IsOn false: 255 in every byte field, local time off and an
        /// empty command. Each setter raises its own notifications as well.
        /// </summary>
        public void Reset()
        {
            Year = 255;
            Month = 255;
            Day = 255;
            WeekDay = 255;
            Minute = 255;
            Hour = 255;
            IsLocalTime = false;
            Command = "";
            OnPropertyChanged("IsReset");
        }

        /// <summary>
        /// Constant true; it exists only as the target of the notification raised by Reset.
        /// </summary>
        public bool IsReset { get { return true; } }

        /// <summary>
        /// Raises the derived notifications without changing any value.
        /// </summary>
        public void RerfreshNotifications()
        {
            OnPropertyChanged("IsOn");
            OnPropertyChanged("HasChanged");
        }

        /// <summary>
        /// Off only when every byte field is 255, the local-time flag is false and the command is
        /// null or empty. Example: setting only Hour to 8 turns the entry on.
        /// </summary>
        public bool IsOn
        {
            get
            {
                return this.yr.Value != 255 ||
                    this.mth.Value != 255 ||
                    this.day.Value != 255 ||
                    this.weekDay.Value != 255 ||
                    this.min.Value != 255 ||
                    this.hr.Value != 255 ||
                    this.localTime.Value || !String.IsNullOrEmpty(this.cmd.Value);
            }

        }

        /// <summary>
        /// Each value setter follows this pattern: write the object, then notify the property
        /// itself and the three derived properties.
        /// </summary>
        public byte Year
        {
            get
            {
                return this.yr.Value;
            }
            set
            {
                this.yr.Value = value;
                OnPropertyChanged("Year");
                OnPropertyChanged("IsOn");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("Description");
            }
        }

        public byte Month
        {
            get
            {
                return this.mth.Value;
            }
            set
            {
                this.mth.Value = value;
                OnPropertyChanged("Month");
                OnPropertyChanged("IsOn");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("Description");
            }
        }

        public byte Day
        {
            get
            {
                return this.day.Value;
            }
            set
            {
                this.day.Value = value;
                OnPropertyChanged("Day");
                OnPropertyChanged("IsOn");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Monday is bit 1 (0x02), Tuesday through Saturday are bits 2–6, and Sunday is bit 0. 0xFF
        /// is read as no day selected.
        /// </summary>
        public bool OnMonday
        {
            get { return this.WeekDay != 0xFF && (this.WeekDay & 0x02) == 2; }
            set 
            {
                // 0xFF is first turned into an empty mask so that setting one flag does not keep
                // the other bits. Example: 0xFF with Monday on gives 0x02.
                if (this.WeekDay == 0xFF)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 0x02;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~0x02);
                // Clearing the last flag stores 0xFF instead of 0. Example: 0x02 with Monday off
                // gives 0 and then 0xFF.
                if (this.WeekDay == 0)
                    this.WeekDay = 0xFF;
                OnPropertyChanged("OnMonday");
            }
        }

        public bool OnTuesday
        {
            get { return this.WeekDay != 0xFF && (this.WeekDay & 0x04) == 4; }
            set 
            {
                if (this.WeekDay == 0xFF)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 0x04;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~0x04);
                if (this.WeekDay == 0)
                    this.WeekDay = 0xFF;
                OnPropertyChanged("OnTuesday");
            }
        }

        public bool OnWensday
        {
            get { return this.WeekDay != 0xFF && (this.WeekDay & 0x08) == 8; }
            set 
            {
                if (this.WeekDay == 0xFF)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 0x08;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~0x08);
                if (this.WeekDay == 0)
                    this.WeekDay = 0xFF;
                OnPropertyChanged("OnWensday");
            }
        }

        public bool OnThursday
        {
            get { return this.WeekDay != 0xFF && (this.WeekDay & 0x10) == 16; }
            set 
            {
                if (this.WeekDay == 0xFF)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 0x10;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~0x10);
                if (this.WeekDay == 0)
                    this.WeekDay = 0xFF;
                OnPropertyChanged("OnThursday");
            }
        }

        public bool OnFriday
        {
            get { return this.WeekDay != 0xFF && (this.WeekDay & 0x20) == 32; }
            set 
            {
                if (this.WeekDay == 0xFF)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 0x20;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~0x20);
                if (this.WeekDay == 0)
                    this.WeekDay = 0xFF;
                OnPropertyChanged("OnFriday");
            }
        }

        public bool OnSaturday
        {
            get { return this.WeekDay != 0xFF && (this.WeekDay & 0x40) == 64; }
            set 
            {
                if (this.WeekDay == 0xFF)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 0x40;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~0x40);
                if (this.WeekDay == 0)
                    this.WeekDay = 0xFF;
                OnPropertyChanged("OnSaturday");
            }
        }

        public bool OnSunday
        {
            get { return this.WeekDay != 0xFF && (this.WeekDay & 0x01) == 1; }
            set 
            {
                if (this.WeekDay == 0xFF)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 0x01;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~0x01);
                if (this.WeekDay == 0)
                    this.WeekDay = 0xFF;
                OnPropertyChanged("OnSunday");
            }
        }

        /// <summary>
        /// Every day flag is derived from this byte, so all seven are notified along with the
        /// derived properties.
        /// </summary>
        public byte WeekDay
        {
            get
            {
                return this.weekDay.Value;
            }
            set
            {
                this.weekDay.Value = value;

                OnPropertyChanged("WeekDay");
                OnPropertyChanged("IsOn");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("Description");
                OnPropertyChanged("OnSunday");
                OnPropertyChanged("OnMonday");
                OnPropertyChanged("OnTuesday");
                OnPropertyChanged("OnWensday");
                OnPropertyChanged("OnThursday");
                OnPropertyChanged("OnFriday");
                OnPropertyChanged("OnSaturday");
            }
        }

        public byte Minute
        {
            get
            {
                return this.min.Value;
            }
            set
            {
                this.min.Value = value;
                OnPropertyChanged("Minute");
                OnPropertyChanged("IsOn");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("Description");
            }
        }

        public byte Hour
        {
            get
            {
                return this.hr.Value;
            }
            set
            {
                this.hr.Value = value;
                OnPropertyChanged("Hour");
                OnPropertyChanged("IsOn");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("Description");
            }
        }

        public bool IsLocalTime
        {
            get
            {
                return this.localTime.Value;
            }
            set
            {
                this.localTime.Value = value;
                OnPropertyChanged("IsLocalTime");
                OnPropertyChanged("IsOn");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("Description");
            }
        }

        public string Command
        {
            get
            {
                return this.cmd.Value;
            }
            set
            {
                this.cmd.Value = value;
                OnPropertyChanged("Command");
                OnPropertyChanged("IsOn");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("Description");
            }
        }
    }
}
