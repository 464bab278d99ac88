/*
 * Turns arrays of meter objects, each tagged with a numeric Id, into ArchiveData rows and collects
 * them in the archive table of an owned SmartGasArchiveDatabase. prepareArchiveData does the core
 * work. It walks one object array and copies readings into fields. It shifts timestamps by an
 * optional time zone offset counted in 15-minute steps. It rebuilds timed series from compressed
 * arrays through timeOfLatch. InsertDataArchive sends archived arrays through it, one row each,
 * while prepareDataCurrent merges separate volume and energy composites and appends the live
 * hourly usage as a final volume point.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SmartGas.Common;
using SmartGas.Objects;

namespace SmartGas.Archive
{
    public class SmartGasDAO
    {
        /// <summary>
        /// Holds every row added through this instance; callers read ArchiveDataTable after the
        /// insert methods to collect the results.
        /// </summary>
        public SmartGasArchiveDatabase db { get; private set; }

        public SmartGasDAO()
        {
            db = new SmartGasArchiveDatabase();
        }

        /// <summary>
        /// Spreads a compressed array of increases over evenly spaced times ending at latchTime.
        /// The start is moved back by the whole span and then advanced one period before each
        /// assignment, so the last value lands exactly on latchTime. For example, period 1440 with
        /// three values and latch time T gives T minus 2 days, T minus 1 day and T. An empty array
        /// gives an empty result.
        /// </summary>
        private static Increase[] timeOfLatch(int periodInMinutes, ObjVal<float[]> increases, DateTimeOffset latchTime)
        {
            DateTimeOffset peak = latchTime - TimeSpan.FromMinutes(periodInMinutes * increases.Value.Length);
            Increase[] vols = new Increase[increases.Value.Length];
            for (int k = 0; k < vols.Length; k++)
            {
                vols[k] = new Increase();
                vols[k].Value = increases.Value[k];
                peak = peak.AddMinutes(periodInMinutes);
                vols[k].Time = peak;
            }
            return vols;
        }

        public void prepareDataCurrent(Obj[] objs)
        {
            // Both branches replace this instance; it only makes sure ad is assigned.
            ArchiveData ad = new ArchiveData();
            // A reply carrying either combined current object is handled as one table whose first
            // element wraps the full object array, so it is parsed like an archive record with no
            // outside offset.
            if (objs.Where( i => i.Id == SmartGasDic.DAILY_CURRENT_EVMELIX ).FirstOrDefault() != null
                || objs.Where(i => i.Id == SmartGasDic.MONTHLY_CURRENT_EVMELIX).FirstOrDefault() != null)
            {
                ad = SmartGasDAO.prepareArchiveData(((objs.FirstOrDefault() as ObjValTab<Obj[]>).Value));
            }
            else
            {
                // This branch expects CLOCK, both periodic composites and HOURLY_USAGE_CURRENT to
                // be present; a missing one makes its 'as' cast null and the following .Value
                // access throws.
                DateTimeOffset dt = (DateTimeOffset)(objs.Where( i => i.Id == SmartGasDic.CLOCK ).FirstOrDefault() as ObjVal<DateTime>).Value;
                ObjVal<sbyte> cTimeZone = objs.Where(i => i.Id == SmartGasDic.TIME_ZONE_OFFSET).FirstOrDefault() as ObjVal<sbyte>;
                TimeSpan? offset = null;
                // The offset counts 15-minute steps, so 4 becomes 60 minutes and -2 becomes -30
                // minutes; zero leaves offset null and the clock unshifted. ToOffset keeps the
                // same instant and only changes the offset it is shown in.
                if (cTimeZone != null && cTimeZone.Value != 0)
                {
                    offset = TimeSpan.FromMinutes(15 * cTimeZone.Value);
                    dt = dt.ToOffset((TimeSpan)offset);
                }
                // Volume and energy series arrive in separate composites, so each is parsed on its
                // own and only the energy increases are copied into the volume row; all other
                // fields of the energy row are dropped.
                ad = prepareArchiveData(((objs.Where(i => i.Id == SmartGasDic.PERIODIC_VOLUME_DATA_CURRENT).FirstOrDefault() as IObjDataComposite).Value), offset);
                ArchiveData ad1 = prepareArchiveData(((objs.Where(i => i.Id == SmartGasDic.PERIODIC_ENERGY_DATA_CURRENT).FirstOrDefault() as IObjDataComposite).Value), offset);
                ad.EnergyIncreases = ad1.EnergyIncreases;
                // The live hourly usage is appended after the archived points as one more volume
                // increase stamped with the meter clock.
                ObjVal<float> flow = objs.Where(i => i.Id == SmartGasDic.HOURLY_USAGE_CURRENT).FirstOrDefault() as ObjVal<float>;
                Increase newLastInc = new Increase();
                newLastInc.Value = flow.Value;
                newLastInc.Time = dt;
                List<Increase> incs = new List<Increase>();
                incs.AddRange(ad.VolumeIncreases);
                incs.Add(newLastInc);
                ad.VolumeIncreases = incs.ToArray();
            }
            // Each call adds exactly one row, whichever branch ran.
            db.ArchiveDataTable.Add(ad);
        }

        /// <summary>
        /// Builds one row by matching each object's Id; unlisted ids are ignored. When two ids set
        /// the same field (latch time vs counters time, daily vs counters volume or energy), the
        /// later object in the array wins. Each match casts to an expected ObjVal type, so an
        /// object with another value type gives null and throws.
        /// </summary>
        public static ArchiveData prepareArchiveData(Obj[] objs, TimeSpan? offset = null)
        {
            ArchiveData ad = new ArchiveData();
            // A TIME_ZONE_OFFSET inside the array overrides the offset argument, and here even a
            // zero value gives a non-null zero offset.
            if (objs.Where(i => i.Id == SmartGasDic.TIME_ZONE_OFFSET).Count() > 0)
            {
                sbyte x = (objs.Where(i => i.Id == SmartGasDic.TIME_ZONE_OFFSET).FirstOrDefault() as ObjVal<sbyte>).Value;
                offset = TimeSpan.FromMinutes(15 * x);
            }
            
            for(int i = 0; i < objs.Length; i++)
            {
                ushort id = objs[i].Id;
                if (id == SmartGasDic.STATUS_LATCHED)
                {
                    ad.Status = (uint)(objs[i] as ObjVal<FlagStatus>).Value;
                }
                else if (id == SmartGasDic.CALORIFIC_VALUE)
                {
                    // Stored in thousandths: 38500 becomes 38.5.
                    ad.CalorificValue = Convert.ToDouble((objs[i] as ObjVal<ushort>).Value / (double)1000);
                }
                else if (id == SmartGasDic.LAST_DAILY_LATCH_TIME)
                {
                    ad.RegistrationTime = (DateTimeOffset)(objs[i] as ObjVal<DateTime>).Value;
                    if (offset != null)
                    {
                        DateTimeOffset dt = ad.RegistrationTime;
                        ad.RegistrationTime = dt.ToOffset((TimeSpan)offset);
                    }
                }
                else if (id == SmartGasDic.COUNTERS_ARCHIVE_LAST_TIME)
                {
                    ad.RegistrationTime = (DateTimeOffset)(objs[i] as ObjVal<DateTime>).Value;
                    if (offset != null)
                    {
                        DateTimeOffset dt = ad.RegistrationTime;
                        ad.RegistrationTime = dt.ToOffset((TimeSpan)offset);
                    }
                }
                else if (id == SmartGasDic.LAST_DAILY_LATCH_VOLUME)
                {
                    ad.Volume = (objs[i] as ObjVal<double>).Value;
                }
                else if (id == SmartGasDic.COUNTERS_ARCHIVE_LAST_VOLUME)
                {
                    ad.Volume = (objs[i] as ObjVal<double>).Value;
                }
                else if (id == SmartGasDic.LAST_DAILY_LATCH_ENERGY)
                {
                    ad.Energy = (objs[i] as ObjVal<double>).Value;
                }
                else if (id == SmartGasDic.COUNTERS_ARCHIVE_LAST_ENERGY)
                {
                    ad.Energy = (objs[i] as ObjVal<double>).Value;
                }
                else if (id == SmartGasDic.MONTH_VOLUME_USAGE_COMPRESSED)
                {
                    // Monthly series hold one value per day (1440 minutes) ending at the last
                    // daily latch time, which must be present in the same array.
                    DateTimeOffset latTimeVol = (DateTimeOffset)(objs.Where(w => w.Id == SmartGasDic.LAST_DAILY_LATCH_TIME).FirstOrDefault() as ObjVal<DateTime>).Value;
                    if (offset != null)
                    {
                        latTimeVol = latTimeVol.ToOffset((TimeSpan)offset);
                    }
                    ad.VolumeIncreases = timeOfLatch(1440, (objs[i] as ObjVal<float[]>), latTimeVol);
                }
                else if (id == SmartGasDic.MONTH_ENERGY_USAGE_COMPRESSED)
                {
                    DateTimeOffset latTimeEn = (DateTimeOffset)(objs.Where(w => w.Id == SmartGasDic.LAST_DAILY_LATCH_TIME).FirstOrDefault() as ObjVal<DateTime>).Value;
                    if (offset != null)
                    {
                        latTimeEn = latTimeEn.ToOffset((TimeSpan)offset);
                    }
                    ad.EnergyIncreases = timeOfLatch(1440, (objs[i] as ObjVal<float[]>), latTimeEn);
                }
                else if (id == SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED)
                {
                    // Period series step by COUNTERS_REGISTRATION_PERIOD, cast to byte and used as
                    // minutes, and end at the counters archive time; both objects must be present.
                    DateTimeOffset latTimeVolIks = (DateTimeOffset)(objs.Where(w => w.Id == SmartGasDic.COUNTERS_ARCHIVE_LAST_TIME).FirstOrDefault() as ObjVal<DateTime>).Value;
                    if (offset != null)
                    {
                        latTimeVolIks = latTimeVolIks.ToOffset((TimeSpan)offset);
                    }
                    RegPeriod pVol = (RegPeriod)(objs.Where(w => w.Id == SmartGasDic.COUNTERS_REGISTRATION_PERIOD).FirstOrDefault() as ObjVal<RegPeriod>).Value;
                    ad.VolumeIncreases = timeOfLatch((byte)pVol, (objs[i] as ObjVal<float[]>), latTimeVolIks);
                }
                else if (id == SmartGasDic.PERIOD_ENERGY_USAGE_COMPRESSED)
                {
                    DateTimeOffset latTimePeriodEn = (DateTimeOffset)(objs.Where(w => w.Id == SmartGasDic.COUNTERS_ARCHIVE_LAST_TIME).FirstOrDefault() as ObjVal<DateTime>).Value;
                    if (offset != null)
                    {
                        latTimePeriodEn = latTimePeriodEn.ToOffset((TimeSpan)offset);
                    }
                    RegPeriod pEn = (RegPeriod)(objs.Where(w => w.Id == SmartGasDic.COUNTERS_REGISTRATION_PERIOD).FirstOrDefault() as ObjVal<RegPeriod>).Value;
                    ad.EnergyIncreases = timeOfLatch((byte)pEn, (objs[i] as ObjVal<float[]>), latTimePeriodEn);
                }
                else if (id == SmartGasDic.HOURLY_FLOW_MONTHLY_LATCHED)
                {
                    // The time of the maximum is stored as a count of hours back from the daily
                    // latch time: a count of 5 with the latch at 06:00 gives 01:00.
                    ad.MaxHourlyFlow = new Increase();
                    ad.MaxHourlyFlow.Value = (objs[i] as ObjVal<float>).Value;
                    DateTimeOffset latMHour = (DateTimeOffset)(objs.Where(w => w.Id == SmartGasDic.LAST_DAILY_LATCH_TIME).FirstOrDefault() as ObjVal<DateTime>).Value;
                    if (offset != null)
                    {
                        latMHour = latMHour.ToOffset((TimeSpan)offset);
                    }
                    TimeSpan maxHourTime = TimeSpan.FromHours((double)(objs.Where(w => w.Id == SmartGasDic.HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED).FirstOrDefault() as ObjVal<ushort>).Value);
                    ad.MaxHourlyFlow.Time = latMHour - maxHourTime;
                }
                else if (id == SmartGasDic.HOURLY_FLOW_PERIOD_LATCHED)
                {
                    // Same scheme, counted back from the counters archive time with a byte hour
                    // count. The minute part is then subtracted so the time falls on the hour,
                    // e.g. 14:37 becomes 14:00; seconds are left as they are.
                    ad.MaxHourlyFlow = new Increase();
                    ad.MaxHourlyFlow.Value = (objs[i] as ObjVal<float>).Value;
                    DateTimeOffset latPeHour = (DateTimeOffset)(objs.Where(w => w.Id == SmartGasDic.COUNTERS_ARCHIVE_LAST_TIME).FirstOrDefault() as ObjVal<DateTime>).Value;
                    if (offset != null)
                    {
                        latPeHour = latPeHour.ToOffset((TimeSpan)offset);
                    }
                    TimeSpan maxPeHourTime = TimeSpan.FromHours((double)(objs.Where(w => w.Id == SmartGasDic.HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED).FirstOrDefault() as ObjVal<byte>).Value);
                    ad.MaxHourlyFlow.Time = latPeHour - maxPeHourTime;
                    ad.MaxHourlyFlow.Time = ad.MaxHourlyFlow.Time.AddMinutes(-ad.MaxHourlyFlow.Time.Minute);
                }
                else if (id == SmartGasDic.TEMPORARY_FLOW_MONTHLY_LATCHED)
                {
                    // Here the stored count is minutes back from the latch time, e.g. 90 with the
                    // latch at 06:00 gives 04:30.
                    ad.MaxTemporaryFlow = new Increase();
                    ad.MaxTemporaryFlow.Value = (objs[i] as ObjVal<float>).Value;
                    DateTimeOffset latHour = (DateTimeOffset)(objs.Where(w => w.Id == SmartGasDic.LAST_DAILY_LATCH_TIME).FirstOrDefault() as ObjVal<DateTime>).Value;
                    if (offset != null)
                    {
                        latHour = latHour.ToOffset((TimeSpan)offset);
                    }
                    TimeSpan maxTime = TimeSpan.FromMinutes((double)(objs.Where(w => w.Id == SmartGasDic.TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED).FirstOrDefault() as ObjVal<ushort>).Value);
                    ad.MaxTemporaryFlow.Time = latHour - maxTime;
                }
                else if (id == SmartGasDic.TEMPORARY_FLOW_PERIOD_LATCHED)
                {
                    // Counters-archive variant of the same minute-based back count.
                    ad.MaxTemporaryFlow = new Increase();
                    ad.MaxTemporaryFlow.Value = (objs[i] as ObjVal<float>).Value;
                    DateTimeOffset peHour = (DateTimeOffset)(objs.Where(w => w.Id == SmartGasDic.COUNTERS_ARCHIVE_LAST_TIME).FirstOrDefault() as ObjVal<DateTime>).Value;
                    if (offset != null)
                    {
                        peHour = peHour.ToOffset((TimeSpan)offset);
                    }
                    TimeSpan maxPeTime = TimeSpan.FromMinutes((double)(objs.Where(w => w.Id == SmartGasDic.TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED).FirstOrDefault() as ObjVal<ushort>).Value);
                    ad.MaxTemporaryFlow.Time = peHour - maxPeTime;
                }
                else if (id == SmartGasDic.VALVE_STATE)
                {
                    // The enum is narrowed to byte before widening to uint.
                    ad.ValveState = (uint)(byte)(objs[i] as ObjVal<ValveState>).Value;
                }
                else if (id == SmartGasDic.PREPAID_TOPUP_ID)
                {
                    ad.PrepaidID = (uint)(objs[i] as ObjVal<byte>).Value;
                }
                else if (id == SmartGasDic.BATTERY_LEVEL)
                {
                    ad.Battery = (objs[i] as ObjVal<byte>).Value;
                }
                else if (id == SmartGasDic.GSM_QUALITY)
                {
                    ad.GSMSignal = (objs[i] as ObjVal<byte>).Value;
                }
                else if (id == SmartGasDic.MODEM_SMS_SENT)
                {
                    ad.SMS_SENT = (objs[i] as ObjVal<ushort>).Value;
                }
                else if (id == SmartGasDic.MODEM_SMS_RECEIVED)
                {
                    ad.SMS_RECEIVED = (objs[i] as ObjVal<ushort>).Value;
                }
                else if (id == SmartGasDic.TEMPERATURE)
                {
                    ad.Temperature = (objs[i] as ObjVal<sbyte>).Value;
                }
                else if (id == SmartGasDic.CLOCK)
                {
                    // The meter clock is shifted to the offset in the same way as the latch times.
                    ad.Time = (DateTimeOffset)((objs[i] as ObjVal<DateTime>).Value);
                    if (offset != null)
                    {
                        DateTimeOffset dt = ad.Time;
                        ad.Time = dt.ToOffset((TimeSpan)offset);
                    }
                }
                else if (id == SmartGasDic.UNITS)
                {
                    // The impulse unit picks the display format: 0.01 m3 gets two decimals, 0.1 m3
                    // gets one, and 1 or 10 m3 get none. Any other unit leaves Format unchanged.
                    if (((objs[i] as ObjVal<SmartGasUnits>).Value) == SmartGasUnits.imp0_01m3)
                    {
                        ad.Format = "F2";
                    }
                    else if (((objs[i] as ObjVal<SmartGasUnits>).Value) == SmartGasUnits.imp0_1m3)
                    {
                        ad.Format = "F1";
                    }
                    else if (((objs[i] as ObjVal<SmartGasUnits>).Value) == SmartGasUnits.imp10m3 || ((objs[i] as ObjVal<SmartGasUnits>).Value) == SmartGasUnits.imp1m3)
                    {
                        ad.Format = "F0";
                    }
                }
            }

            return ad;
        }

        /// <summary>
        /// Turns each array into one row, in list order, with no outside offset, so only a
        /// TIME_ZONE_OFFSET inside an array shifts its times.
        /// </summary>
        public void InsertDataArchive(List<Obj[]> obj)
        {
            for (int i = 0; i < obj.Count; i++)
            {
                db.ArchiveDataTable.Add(prepareArchiveData(obj[i]));
            }
        }
    }
}
