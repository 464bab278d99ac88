/*
 * Wraps one schedule row of device objects as a bindable model. The constructor picks eleven
 * ObjVal entries out of the row by numeric Id and keeps them as backing fields, and each scalar
 * property reads or writes the Value of one of those entries. Each setter raises notifications for
 * itself, HasChanged and Description, so a bound view recomputes the composed text after any edit.
 * HasChanged is derived from the held objects' own change flags. The seven day flags are bits of
 * the single WeekDay byte, and 255 acts as a sentinel in the date and time fields that Description
 * renders differently from a concrete value.
 */
using SmartGas.Objects;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace SmartGas.Schedules
{
    public class ScheduleModel2023 : EvmeLix.NotificationBase
    {
        /// <summary>
        /// Backing ObjVal entries taken from the row; the properties below never replace them, they
        /// only read and write their Value, so AllObjs keeps handing out the same instances after
        /// edits or CopyTo.
        /// </summary>
        ObjVal<byte> yr;
        ObjVal<byte> mth;
        ObjVal<byte> day;
        ObjVal<byte> weekDay;
        ObjVal<byte> min;
        ObjVal<byte> hr;
        ObjVal<bool> localTime;
        ObjVal<string> cmd;
        ObjVal<bool> active;
        ObjVal<bool> closeConnection;
        /// <summary>
        /// Read as a number of seconds by Description; 0 selects the "run exactly at the set time"
        /// text instead.
        /// </summary>
        ObjVal<UInt16> maxDelay;

        /// <summary>
        /// Copies values, not object references: every assignment goes through the target's
        /// setters, so the target's own ObjVal entries receive the values and the target raises its
        /// full set of notifications, including the seven day flags when WeekDay is assigned. Index
        /// is not copied, so the target keeps its own position.
        /// </summary>
        public void CopyTo(ScheduleModel2023 to)
        {
            to.Command = this.Command;
            to.Day = this.Day;
            to.Hour = this.Hour;
            to.IsLocalTime = this.IsLocalTime;
            to.Minute = this.Minute;
            to.Month = this.Month;
            to.WeekDay = this.WeekDay;
            to.Year = this.Year;
            // These three are also copied through their setters.
            to.Active = this.Active;
            to.MaxDelay = this.MaxDelay;
            to.CloseConnection = this.CloseConnection;
        }

        /// <summary>
        /// Index is stored as given and never changes afterwards, since its setter is private.
        /// </summary>
        public ScheduleModel2023(byte idx, Obj[] row)
        {
            this.Index = idx;
            // FirstOrDefault leaves a field null when no row item has that Id, and the explicit
            // cast throws InvalidCastException if the matching item is not of the expected ObjVal
            // type.
            yr = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 274);
            mth = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 275);
            day = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 276);
            weekDay = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 277);
            hr = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 278);
            min = (ObjVal<byte>)row.FirstOrDefault(w => w.Id == 279);
            localTime = (ObjVal<bool>)row.FirstOrDefault(w => w.Id == 280);
            cmd = (ObjVal<string>)row.FirstOrDefault(w => w.Id == 1296);
            active = (ObjVal<bool>)row.FirstOrDefault(w => w.Id == 295);
            closeConnection = (ObjVal<bool>)row.FirstOrDefault(w => w.Id == 296);
            maxDelay = (ObjVal<UInt16>)row.FirstOrDefault(w => w.Id == 545);
            // Subscribes to every item in the row, not only the eleven picked above, so a
            // HasChanged notification from any row item is re-raised by this model.
            foreach (var item in row)
            {
                item.PropertyChanged += this.Item_PropertyChanged;
            }
        }

        /// <summary>
        /// Forwards only HasChanged notifications; other property names raised by the row items are
        /// ignored here.
        /// </summary>
        void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasChanged")
            {
                this.OnPropertyChanged("HasChanged");
            }
        }

        /// <summary>
        /// Built fresh on every read from the current values; it is never cached, which is why each
        /// setter raises a Description notification.
        /// </summary>
        public string Description
        {
            get
            {
                StringBuilder strBld = new StringBuilder();
                // An inactive schedule yields just the disabled text, whatever the other fields
                // hold.
                if (this.Active)
                {
                    // Any exception while composing, for example an invalid month, discards the
                    // partial text and returns the error resource instead.
                    try
                    {
                        // A concrete year is stored as an offset from 2000: Year 23 renders as
                        // 2023.
                        if (Year == 255)
                            strBld.Append(Properties.Resources.KażdegoRoku);
                        else
                            strBld.Append(Properties.Resources.WRoku + (Year + 2000) + ", ");
                        // The fixed year and day only serve to build a valid DateTime for the
                        // month name, which comes from the current culture via the MMMM format.
                        // Month 0 or 13 makes the DateTime constructor throw
                        // ArgumentOutOfRangeException, which the catch below turns into the error
                        // text.
                        if (Month == 255)
                            strBld.Append(Properties.Resources.KażdegoMiesiąca);
                        else
                            strBld.Append(Properties.Resources.WMiesiącu + new DateTime(2000, this.Month, 1).ToString("MMMM") + ", ");

                        // With Day at 255 nothing at all is appended for the day, unlike year and
                        // month, which have their own sentinel texts.
                        if (Day != 255)
                        {
                            var day = Day;
                            // Values of 127 and above are printed with 127 subtracted and a
                            // different trailing resource: Day 130 prints 3, Day 127 prints 0.
                            // Lower values print as stored.
                            if (day >= (byte)127)
                                strBld.Append(Properties.Resources.Dnia + (day - (byte)127) + Properties.Resources.OdKońcaMiesiąca);
                            else
                                strBld.Append(Properties.Resources.Dnia + Day + ", ");
                        }
                        // An empty mask is stored as 255, which makes every day getter false, so
                        // noneDays also covers WeekDay == 255 and renders the same text as all
                        // seven days set.
                        bool allDays = false;
                        bool noneDays = false;
                        allDays = this.OnMonday && this.OnTuesday && this.OnWensday && this.OnThursday && this.OnFriday && this.OnSaturday && this.OnSunday;
                        noneDays = !this.OnMonday && !this.OnTuesday && !this.OnWensday && !this.OnThursday && !this.OnFriday && !this.OnSaturday && !this.OnSunday;
                        if (allDays || noneDays)
                            strBld.Append(Properties.Resources.WeWszystkieDniTygodnia);
                        else
                        {
                            if (this.OnMonday)
                                strBld.Append(Properties.Resources.WPoniedziałki);
                            if (this.OnTuesday)
                                strBld.Append(Properties.Resources.WeWtorki);
                            if (this.OnWensday)
                                strBld.Append(Properties.Resources.WŚrody);
                            if (this.OnThursday)
                                strBld.Append(Properties.Resources.WCzwartki);
                            if (this.OnFriday)
                                strBld.Append(Properties.Resources.WPiątki);
                            if (this.OnSaturday)
                                strBld.Append(Properties.Resources.WSoboty);
                            if (this.OnSunday)
                                strBld.Append(Properties.Resources.WNiedziele);
                        }
                        // Hour and minute are printed as stored, without range checks; only 255
                        // switches to the sentinel text.
                        if (Hour == 255)
                            strBld.Append(Properties.Resources.OKażdejGodzinie);
                        else
                            strBld.Append(Properties.Resources.OGodzinie + Hour + ", ");
                        if (Minute == 255)
                            strBld.Append(Properties.Resources.WKażdejMinucie);
                        else
                            strBld.Append(Properties.Resources.WMinucie + Minute + ", ");
                        if (IsLocalTime)
                            strBld.Append(Properties.Resources.CzasuLokalnego);
                        else
                            strBld.Append(Properties.Resources.CzasuUniwersalnegoUTC);
                        // Null and empty both select the no-command text.
                        if (string.IsNullOrEmpty(Command))
                            strBld.Append(Properties.Resources.NieWykonujŻadnegoPolecenia);
                        else
                            strBld.Append(Properties.Resources.WykonajPolecenie + Command + ".");

                        // MaxDelay 30 renders as the delay text followed by 30 and the seconds
                        // word.
                        if (MaxDelay == 0)
                            strBld.Append(" Uruchom dokładnie o zadanym czasie");
                        else
                            strBld.Append(" Uruchom z maksymalnym opóźnieniem: " + MaxDelay + " sekund ");
                        if (CloseConnection)
                            strBld.Append(" Po wykonanym harmonogramie zamknij połączenie.");
                        else
                            strBld.Append(" Po wykonanym harmonogramie oczekuj na komunikację ze strony systemu nadrzędnego.");
                    }
                    catch (Exception)
                    {
                        // Returning here drops everything appended so far, so the caller sees
                        // either the full description or only the error text.
                        return Properties.Resources.HarmonogramZawieraBłędneDane;
                    }
                }
                else
                    strBld.Append(Properties.Resources.Wyłączony);
                return strBld.ToString();
            }
        }
        /// <summary>
        /// Allocates a new array on each read, in a fixed order. An entry is null if its Id was
        /// missing from the row.
        /// </summary>
        public Obj[] AllObjs
        {
            get
            {
                return new Obj[]
                { 
                    yr, mth, day, weekDay, hr, min, localTime, cmd, active, closeConnection, maxDelay
                };
            }
        }
        /// <summary>
        /// True as soon as any one of the eleven held objects reports HasChanged. Row items not
        /// among them are not consulted here, though their notifications are still forwarded.
        /// </summary>
        public bool HasChanged
        {
            get { return this.AllObjs.Any(z => z.HasChanged); }
        }
        public byte Index { get; private set; }
        /// <summary>
        /// Sets every byte field to 255 and clears flags, command and delay. Each assignment goes
        /// through its setter, so listeners receive a full round of notifications before the final
        /// IsReset one.
        /// </summary>
        public void Reset()
        {
            this.Year = byte.MaxValue;
            this.Month = byte.MaxValue;
            this.Day = byte.MaxValue;
            this.WeekDay = byte.MaxValue;
            this.Minute = byte.MaxValue;
            this.Hour = byte.MaxValue;
            this.IsLocalTime = false;
            this.Command = "";
            this.CloseConnection = false;
            this.MaxDelay = 0;
            this.Active = false;
            // Raised last, after all values are cleared, so a listener on IsReset sees the reset
            // state.
            this.OnPropertyChanged("IsReset");
        }
        /// <summary>
        /// Always true; the value carries no state, and only the notification raised by Reset
        /// signals that a reset happened.
        /// </summary>
        public bool IsReset { get { return true; } }

        /// <summary>
        /// Raises notifications without changing any value, so listeners re-read Active and
        /// HasChanged when the underlying values changed outside these setters.
        /// </summary>
        public void RerfreshNotifications()
        {
            this.OnPropertyChanged("Active");
            this.OnPropertyChanged("HasChanged");
        }
        /// <summary>
        /// Same pattern as the other scalar setters: write Value, then notify the property itself,
        /// HasChanged and Description.
        /// </summary>
        public bool Active
        {
            get
            {
                return active.Value;
            }
            set
            {
                active.Value = value;
                this.OnPropertyChanged("Active");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
            }
        }
        public bool CloseConnection
        {
            get
            {
                return closeConnection.Value;
            }
            set
            {
                closeConnection.Value = value;
                this.OnPropertyChanged("CloseConnection");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
            }
        }
        public UInt16 MaxDelay
        {
            get
            {
                return maxDelay.Value;
            }
            set
            {
                maxDelay.Value = value;
                this.OnPropertyChanged("MaxDelay");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
            }
        }
        /// <summary>
        /// Stored as the raw byte; Description adds 2000 when it renders it, and 255 stays a
        /// sentinel.
        /// </summary>
        public byte Year
        {
            get
            {
                return yr.Value;
            }
            set
            {
                yr.Value = value;
                this.OnPropertyChanged("Year");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
            }
        }
        public byte Month
        {
            get
            {
                return mth.Value;
            }
            set
            {
                mth.Value = value;
                this.OnPropertyChanged("Month");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
            }
        }
        public byte Day
        {
            get
            {
                return day.Value;
            }
            set
            {
                day.Value = value;
                this.OnPropertyChanged("Day");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
            }
        }
        /// <summary>
        /// Each day flag maps to one bit of WeekDay: Sunday 1, Monday 2, Tuesday 4, Wednesday 8,
        /// Thursday 16, Friday 32, Saturday 64. Bit 128 is not read by any flag.
        /// </summary>
        public bool OnMonday
        {
            // WeekDay 255 is treated as the empty mask, so every flag reads false rather than
            // reading the set bit.
            get { return this.WeekDay == byte.MaxValue ? false : (this.WeekDay & 2) == 2; }
            set
            {
                // The sentinel is cleared to 0 before the bit is changed, so setting Monday on
                // from 255 yields 2 rather than leaving 255. Each of these writes goes through the
                // WeekDay setter.
                if (this.WeekDay == byte.MaxValue)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 2;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~2);
                // Clearing the last remaining bit stores 255, not 0: with WeekDay 2, turning
                // Monday off gives 0 and then 255. The empty mask therefore never stays at 0,
                // though 0 is written briefly before being replaced.
                if (this.WeekDay == 0)
                    this.WeekDay = byte.MaxValue;
                this.OnPropertyChanged("OnMonday");
            }
        }
        public bool OnTuesday
        {
            get { return this.WeekDay == byte.MaxValue ? false : (this.WeekDay & 4) == 4; }
            set
            {
                if (this.WeekDay == byte.MaxValue)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 4;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~4);
                if (this.WeekDay == 0)
                    this.WeekDay = byte.MaxValue;
                this.OnPropertyChanged("OnTuesday");
            }
        }
        public bool OnWensday
        {
            get { return this.WeekDay == byte.MaxValue ? false : (this.WeekDay & 8) == 8; }
            set
            {
                if (this.WeekDay == byte.MaxValue)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 8;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~8);
                if (this.WeekDay == 0)
                    this.WeekDay = byte.MaxValue;
                this.OnPropertyChanged("OnWensday");
            }
        }
        public bool OnThursday
        {
            get { return this.WeekDay == byte.MaxValue ? false : (this.WeekDay & 16) == 16; }
            set
            {
                if (this.WeekDay == byte.MaxValue)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 16;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~16);
                if (this.WeekDay == 0)
                    this.WeekDay = byte.MaxValue;
                this.OnPropertyChanged("OnThursday");
            }
        }
        public bool OnFriday
        {
            get { return this.WeekDay == byte.MaxValue ? false : (this.WeekDay & 32) == 32; }
            set
            {
                if (this.WeekDay == byte.MaxValue)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 32;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~32);
                if (this.WeekDay == 0)
                    this.WeekDay = byte.MaxValue;
                this.OnPropertyChanged("OnFriday");
            }
        }
        public bool OnSaturday
        {
            get { return this.WeekDay == byte.MaxValue ? false : (this.WeekDay & 64) == 64; }
            set
            {
                if (this.WeekDay == byte.MaxValue)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 64;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~64);
                if (this.WeekDay == 0)
                    this.WeekDay = byte.MaxValue;
                this.OnPropertyChanged("OnSaturday");
            }
        }
        /// <summary>
        /// Sunday uses the lowest bit, value 1, unlike the order of the other flags.
        /// </summary>
        public bool OnSunday
        {
            get { return this.WeekDay == byte.MaxValue ? false : (this.WeekDay & 1) == 1; }
            set
            {
                if (this.WeekDay == byte.MaxValue)
                    this.WeekDay = 0;
                if (value)
                    this.WeekDay |= 1;
                else
                    this.WeekDay = (byte)(this.WeekDay & ~1);
                if (this.WeekDay == 0)
                    this.WeekDay = byte.MaxValue;
                this.OnPropertyChanged("OnSunday");
            }
        }
        /// <summary>
        /// Writing the mask changes all seven day flags at once, so their notifications are raised
        /// here. A single day-flag setter can pass through this setter up to three times, for
        /// example 255 to 0 to 2.
        /// </summary>
        public byte WeekDay
        {
            get
            {
                return weekDay.Value;
            }
            set
            {
                weekDay.Value = value;
                this.OnPropertyChanged("WeekDay");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
                // Raised because each day getter reads WeekDay; without these, bound day
                // checkboxes would keep stale values after WeekDay, Reset or CopyTo change the
                // mask.
                this.OnPropertyChanged("OnSunday");
                this.OnPropertyChanged("OnMonday");
                this.OnPropertyChanged("OnTuesday");
                this.OnPropertyChanged("OnWensday");
                this.OnPropertyChanged("OnThursday");
                this.OnPropertyChanged("OnFriday");
                this.OnPropertyChanged("OnSaturday");
            }
        }
        public byte Minute
        {
            get
            {
                return min.Value;
            }
            set
            {
                min.Value = value;
                this.OnPropertyChanged("Minute");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
            }
        }
        public byte Hour
        {
            get
            {
                return hr.Value;
            }
            set
            {
                hr.Value = value;
                this.OnPropertyChanged("Hour");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
            }
        }
        /// <summary>
        /// Chooses between the local-time and UTC text in Description; Reset sets it to false.
        /// </summary>
        public bool IsLocalTime
        {
            get
            {
                return localTime.Value;
            }
            set
            {
                localTime.Value = value;
                this.OnPropertyChanged("IsLocalTime");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
            }
        }
        /// <summary>
        /// Description treats null and empty alike as no command; Reset stores an empty string.
        /// </summary>
        public string Command
        {
            get
            {
                return cmd.Value;
            }
            set
            {
                cmd.Value = value;
                this.OnPropertyChanged("Command");
                this.OnPropertyChanged("HasChanged");
                this.OnPropertyChanged("Description");
            }
        }
    }
}
