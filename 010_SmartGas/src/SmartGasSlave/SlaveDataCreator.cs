/*
 * Fills a StdObjSet with simulated meter content: fixed identity values, randomly coded alarm and
 * event entries, and a minute-by-minute usage history with daily, monthly and
 * discontinuity-triggered latches. Each generator writes values into the shared object set and
 * then calls Latch on the archive or log objects, so values must be set before each Latch. The
 * alarm and event generators move CLOCK to each entry's time and restore it at the end.
 * GenerateFakeArchiveData leaves CLOCK just past its last step. Several paths cast the set to
 * CRS04ObjSet, so any other set type gives a null there and a NullReferenceException.
 */
using System;
using System.Linq;
using SmartGas.Helpers;
using SmartGas.Objects;
using System.Collections.Generic;

namespace SmartGasSlave
{
    public class SlaveDataCreator
    {
        /// <summary>
        /// The object set that every generator reads from and writes into.
        /// </summary>
        private StdObjSet objStd;

        public SlaveDataCreator(StdObjSet objList)
        {
            objStd = objList;
        }

        /// <summary>
        /// Writes count alarm entries evenly spaced from stopTime back towards startTime, each with
        /// a random code from 0 to 16 and its timestamp text as the parameter. The first entry
        /// written gets the highest unique index (count - 1) and the last gets 0.
        /// </summary>
        public void GenerateAlarms(DateTime startTime, DateTime stopTime, int count)
        {
            DateTime bckpClock = objStd.ClockObjGroup.CLOCK.Value;
            Random rnd = new Random();
            // Whole seconds between entries, truncated: 100 s and count 4 give 25, so entries fall
            // at stop, stop-25, stop-50 and stop-75 with indexes 3, 2, 1, 0. If the span is
            // shorter than count seconds this is 0, and only the count check below ends the loop.
            int period = (int)((stopTime - startTime).TotalSeconds / count);
            uint i = 0;
            for (DateTime time = stopTime; time > startTime; time = time.AddSeconds(-period))
            {
                (objStd as CRS04ObjSet).CRS04TempGroup.UniqueAlarmIndex.Value = (uint)count - i - 1;
                (objStd as CRS04ObjSet).CRS04TempGroup.AlarmCode.Value = (AlarmCode)(ushort)rnd.Next(0, 17);
                (objStd as CRS04ObjSet).CRS04TempGroup.AlarmParameter.Value = time.ToString();
                // CLOCK is moved to the entry's time right before the latch.
                objStd.ClockObjGroup.CLOCK.Value = time;
                (objStd as CRS04ObjSet).CRS04TempGroup.Alarms.Latch();
                // Caps the number of entries at count, whatever the spacing.
                if (++i >= count)
                    break;
            }

            // Puts back the clock saved at the start, so the caller's time is unchanged.
            objStd.ClockObjGroup.CLOCK.Value = bckpClock;
        }

        /// <summary>
        /// Same spacing, indexing and clock handling as GenerateAlarms, but codes are drawn from
        /// 1000 to 1002 and entries go to the Events log.
        /// </summary>
        public void GenerateEvents(DateTime startTime, DateTime stopTime, int count)
        {
            DateTime bckpClock = objStd.ClockObjGroup.CLOCK.Value;
            Random rnd = new Random();
            int period = (int)((stopTime - startTime).TotalSeconds / count);
            uint i = 0;
            for (DateTime time = stopTime; time > startTime; time = time.AddSeconds(-period))
            {
                (objStd as CRS04ObjSet).CRS04TempGroup.UniqueAlarmIndex.Value = (uint)count - i - 1;
                (objStd as CRS04ObjSet).CRS04TempGroup.AlarmCode.Value = (AlarmCode)(ushort)rnd.Next(1000, 1003);
                (objStd as CRS04ObjSet).CRS04TempGroup.AlarmParameter.Value = time.ToString();
                objStd.ClockObjGroup.CLOCK.Value = time;
                (objStd as CRS04ObjSet).CRS04TempGroup.Events.Latch();
                if (++i >= count)
                    break;
            }

            objStd.ClockObjGroup.CLOCK.Value = bckpClock;
        }

        /// <summary>
        /// Writes a fixed device identity, position, GSM cell data and settings, overwriting
        /// whatever the set held; versions are stored as four-part dotted values parsed as
        /// IPAddress.
        /// </summary>
        public void GenerateGeneralInfo()
        {
            objStd.StatusObjGroup.STATUS.Value = FlagStatus.FLAG_IR_FLAG;
            objStd.InfoObjGroup.SERIAL_NBR.Value = 33554433;
            objStd.InfoObjGroup.CLIENT_ID.Value = "GASNET NORTH 0001";
            objStd.InfoObjGroup.DEVICE_TYPE_NAME.Value = "CRS-04";
            objStd.InfoObjGroup.FIRMWARE_VERSION.Value = System.Net.IPAddress.Parse("0.0.3.2");
            objStd.InfoObjGroup.HARDWARE_VERSION.Value = System.Net.IPAddress.Parse("2.0.0.0");
            objStd.InfoObjGroup.LATITUDE.Value = 51.804281;
            objStd.InfoObjGroup.LONGITUDE.Value = 19.387733;
            objStd.ModemObjGroup.GSM_NETWORK_CODE.Value = "26001";
            objStd.ModemObjGroup.GSM_BTS_LAC.Value = 33161;
            objStd.ModemObjGroup.GSM_BTS_CELL_ID.Value = 11602;
            objStd.EventCfgObjGroup.EVENT_LINK.Value = EventLink.SMS;
            objStd.ArchiveTimeObjGroup.MONTHLY_DATA_LATCH_DAY.Value = 1;
        }

        /// <summary>
        /// Simulates the meter from startTime to stopTime in steps of regPeriod minutes. Each step
        /// can apply discontinuities, update diagnostics, register usage, and run the daily latch
        /// at gasHour:00 and the monthly latch on gasDay. regPeriod must be above zero: it is used
        /// as a modulus and as the step size.
        /// </summary>
        public void GenerateFakeArchiveData(DateTime startTime, DateTime stopTime, byte gasHour, byte gasDay, byte regPeriod, Tuple<FlagStatus, DateTime>[] discontinuities)
        {
            // Drops seconds and milliseconds so the Minute and Hour checks below meet exact whole
            // minutes.
            startTime = startTime.AddSeconds(-startTime.Second);
            startTime = startTime.AddMilliseconds(-startTime.Millisecond);
            ObjAdditionaConverter<double, uint> volume = objStd.CountersUsageObjGroup.VOLUME;
            ObjVal<double> energy = objStd.CountersUsageObjGroup.ENERGY;
            ObjVal<double> arcLastVolume = objStd.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_VOLUME;
            ObjVal<double> arcLastEnergy = objStd.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_ENERGY;
            ObjVal<DateTime> arcLastTime = objStd.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_TIME;
            ObjVal<double> lastDailyLatchVolume = objStd.ArchiveTimeObjGroup.LAST_DAILY_LATCH_VOLUME;
            ObjVal<double> lastDailyLatchEnergy = objStd.ArchiveTimeObjGroup.LAST_DAILY_LATCH_ENERGY;
            ObjVal<DateTime> lastDailyLatchTime = objStd.ArchiveTimeObjGroup.LAST_DAILY_LATCH_TIME;
            ObjVal<FlagStatus> statusLatched = objStd.StatusObjGroup.STATUS_LATCHED;
            ObjVal<FlagStatus> periodicStatusLatched = objStd.StatusObjGroup.STATUS_PERIODIC_LATCHED;
            ObjVal<FlagStatus> monthlyStatusLatched = objStd.StatusObjGroup.STATUS_MONTHLY_LATCHED;
            ObjTabRing periodicVolumeArc = objStd.DataStructuresGroup.PERIODIC_VOLUME_DATA_ARCHIVE;
            ObjTabRing periodicEnergyArc = objStd.DataStructuresGroup.PERIODIC_ENERGY_DATA_ARCHIVE;
            ObjTabRing monthlyArc = objStd.DataStructuresGroup.MONTHLY_ARCHIVE;
            ObjTabRing dailyArchiveAll = (objStd as CRS04ObjSet).CRS04TempGroup.DAILY_ARCHIVE_ALL;
            ObjTabRing monthlyArchiveAll = (objStd as CRS04ObjSet).CRS04TempGroup.MONTHLY_ARCHIVE_ALL;
            ObjVal<float[]> periodUsageVolumeCompr = objStd.CountersUsageObjGroup.PERIOD_VOLUME_USAGE_COMPRESSED;
            ObjVal<float[]> periodUseageEnergyCompr = objStd.CountersUsageObjGroup.PERIOD_ENERGY_USAGE_COMPRESSED;
            ObjVal<float[]> monthlyUseageVolumeCompr = objStd.CountersUsageObjGroup.MONTH_VOLUME_USAGE_COMPRESSED;
            ObjVal<float[]> monthlyUseageEnergyCompr = objStd.CountersUsageObjGroup.MONTH_ENERGY_USAGE_COMPRESSED;
            ObjVal<ushort> smsReceived = objStd.ModemObjGroup.MODEM_SMS_RECEIVED;
            ObjVal<ushort> smsSent = objStd.ModemObjGroup.MODEM_SMS_SENT;
            ObjVal<byte> gsmQuality = objStd.ModemObjGroup.GSM_QUALITY;
            ObjVal<byte> batteryLevel = objStd.DiagnosticsObjGroup.BATTERY_LEVEL;
            ObjVal<sbyte> temperature = objStd.DiagnosticsObjGroup.TEMPERATURE;
            ObjVal<DateTime> clock = objStd.ClockObjGroup.CLOCK;
            ObjTabRing counterArchive = objStd.CountersUsageObjGroup.COUNTERS_ARCHIVE;

            ObjDataCompositeLatched periodicDataLatchedVolume = objStd.DataStructuresGroup.PERIODIC_VOLUME_DATA_LATCHED;
            ObjDataCompositeLatched periodicDataLatchedEnergy = objStd.DataStructuresGroup.PERIODIC_ENERGY_DATA_LATCHED;
            ObjDataCompositeLatched monthlyDataLatched = objStd.DataStructuresGroup.MONTHLY_DATA_LATCHED;
            Random rnd = new Random((int)DateTime.Now.Ticks);
            // The first daily and monthly records latched in this run are flagged as
            // discontinuities.
            periodicStatusLatched.Value = FlagStatus.FLAG_DISCONTINUITY;
            monthlyStatusLatched.Value = FlagStatus.FLAG_DISCONTINUITY;
            batteryLevel.Value = 100;
            // Simulated temporary peak flows with their times, kept since the last monthly latch
            // or discontinuity, used for the monthly peak.
            var maxTempFlow = new List<Tuple<float, DateTime>>();
            while (startTime <= stopTime)
            {
                if (discontinuities != null)
                {
                    // Picks discontinuities in the interval just before this step, using
                    // COUNTERS_REGISTRATION_PERIOD rather than regPeriod: with 15 and a step at
                    // 10:15, times from 10:00 up to but not including 10:15 match.
                    var discItems = discontinuities.Where(discItem => discItem.Item2 >= startTime.AddMinutes(-(byte)(objStd.CountersUsageObjGroup.COUNTERS_REGISTRATION_PERIOD.Value))
                                                               && discItem.Item2 < startTime);
                    if (discItems.Count() > 0)
                    {
                        // ORs the flags of all matching items so the next latched records carry
                        // every one of them.
                        FlagStatus tempStatus = FlagStatus.NONE;
                        foreach (var discItem in discItems)
                        {
                            tempStatus |= discItem.Item1;
                        }
                        foreach (var discItem in discItems)
                        {
                            // For a true discontinuity, the daily and monthly archives are latched
                            // at its time with their pending statuses, and all partial histories
                            // are cleared so the next period starts empty.
                            clock.Value = discItem.Item2;
                            if (discItem.Item1.HasFlag(FlagStatus.FLAG_DISCONTINUITY))
                            {
                                statusLatched.Value = periodicStatusLatched.Value;
                                periodicVolumeArc.Latch();
                                periodicEnergyArc.Latch();
                                dailyArchiveAll.Latch();
                                statusLatched.Value = monthlyStatusLatched.Value;
                                monthlyArc.Latch();
                                monthlyArchiveAll.Latch();
                                periodUsageVolumeCompr.Value = new float[0];
                                periodUseageEnergyCompr.Value = new float[0];
                                maxTempFlow = new List<Tuple<float, DateTime>>();
                                monthlyUseageVolumeCompr.Value = new float[0];
                                monthlyUseageEnergyCompr.Value = new float[0];
                            }
                        }
                        // The combined flags become the pending status of both the next daily and
                        // the next monthly record.
                        monthlyStatusLatched.Value = tempStatus;
                        periodicStatusLatched.Value = tempStatus;
                        statusLatched.Value = FlagStatus.NONE;
                    }
                }
                clock.Value = startTime;
                // Signal quality is 10 to 30 and temperature -5 to 19.
                gsmQuality.Value = (byte)rnd.Next(10, 31);
                temperature.Value = (sbyte)rnd.Next(-5, 20);
                // Battery drops by one at 07:00 on days 7, 14, 21 and 28, and only when a step
                // lands exactly on that minute.
                if (startTime.Minute == 0 && startTime.Hour == 7 && startTime.Day % 7 == 0)
                {
                    --batteryLevel.Value;
                }
                if (startTime.Day % 7 == 0 && startTime.Minute == 0 && startTime.Hour == 11)
                {
                    // Next(1, 2) always returns 1, so sent grows by one and received by zero or
                    // one.
                    smsSent.Value = (ushort)(smsSent.Value + (byte)rnd.Next(1, 2));
                    smsReceived.Value = (ushort)(smsReceived.Value + (byte)rnd.Next(0, 2));
                }
                // Registers usage only on minutes that are multiples of regPeriod: with 15 and a
                // start at minute 0 every step registers, with a start at minute 7 none do.
                if (startTime.Minute % regPeriod == 0)
                {
                    float usageVolume = (float)(rnd.NextDouble() * 0.11);
                    // Energy is volume times CALORIFIC_VALUE divided by 1000.
                    float usageEnergy = usageVolume * ((float)(objStd.CountersUsageObjGroup.CALORIFIC_VALUE.Value) / 1000);

                    volume.Value += usageVolume;
                    energy.Value += usageEnergy;

                    // The compressed history is rebuilt with the new entry appended, since it is
                    // held as a fixed array.
                    var periodUsageVolumeHistory = new List<float>(periodUsageVolumeCompr.Value);
                    var periodUsageEnergyHistory = new List<float>(periodUseageEnergyCompr.Value);

                    periodUsageVolumeHistory.Add(usageVolume);
                    periodUsageEnergyHistory.Add(usageEnergy);

                    periodUsageVolumeCompr.Value = periodUsageVolumeHistory.ToArray();
                    periodUseageEnergyCompr.Value = periodUsageEnergyHistory.ToArray();
                    objStd.FlowObjGroup.HOURLY_FLOW_PERIOD_LATCHED.Value = periodUsageVolumeHistory.Max();
                    // Stores how many entries back from the newest the maximum lies: for 0.02,
                    // 0.09, 0.05 the maximum is at index 1, giving 3 - 1 - 1 = 1.
                    objStd.FlowObjGroup.HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED.Value =
                        (byte)(periodUsageVolumeHistory.Count - 1 - Array.IndexOf(periodUsageVolumeHistory.ToArray(), periodUsageVolumeHistory.Max()));

                    arcLastEnergy.Value = energy.Value;
                    arcLastVolume.Value = volume.Value;
                    arcLastTime.Value = clock.Value;
                    // The peak time is a random number of minutes back, below 60 times the number
                    // of registered entries; the peak is between 0.12 and 0.41.
                    ushort randTemp = (ushort)rnd.Next(periodUsageVolumeHistory.Count * 60);
                    var tempMax = new Tuple<float, DateTime>((float)(0.12 + (rnd.NextDouble() * 0.29)), arcLastTime.Value.AddMinutes(-randTemp));
                    objStd.FlowObjGroup.TEMPORARY_FLOW_PERIOD_LATCHED.Value = tempMax.Item1;
                    objStd.FlowObjGroup.TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED.Value = randTemp;
                    maxTempFlow.Add(tempMax);
                    counterArchive.Latch();
                }
                // Daily summary at gasHour:00. Minute 0 always passes the regPeriod check above,
                // so the period history and maxTempFlow hold at least this step's entry and Max
                // cannot meet an empty list.
                if (startTime.Hour == gasHour && startTime.Minute == 0)
                {
                    var monthlyHistory = new List<float>(monthlyUseageVolumeCompr.Value);
                    var monthlyEnergyHistory = new List<float>(monthlyUseageEnergyCompr.Value);
                    // Each day's total volume becomes one entry of the monthly history.
                    monthlyHistory.Add(periodUsageVolumeCompr.Value.Sum());
                    monthlyEnergyHistory.Add(periodUseageEnergyCompr.Value.Sum());
                    monthlyUseageVolumeCompr.Value = monthlyHistory.ToArray();
                    monthlyUseageEnergyCompr.Value = monthlyEnergyHistory.ToArray();
                    lastDailyLatchEnergy.Value = energy.Value;
                    lastDailyLatchVolume.Value = volume.Value;
                    lastDailyLatchTime.Value = clock.Value;
                    objStd.FlowObjGroup.HOURLY_FLOW_MONTHLY_LATCHED.Value = monthlyHistory.Max();
                    objStd.FlowObjGroup.HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED.Value =
                        (byte)(monthlyHistory.Count - 1 - Array.IndexOf(monthlyHistory.ToArray(), monthlyHistory.Max()));
                    objStd.FlowObjGroup.TEMPORARY_FLOW_MONTHLY_LATCHED.Value =
                        maxTempFlow.Max(e => e.Item1);
                    // Minutes from the largest temporary flow to the daily latch time; on a tie
                    // the earliest entry wins.
                    objStd.FlowObjGroup.TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED.Value =
                        (ushort)(lastDailyLatchTime.Value - maxTempFlow.First(w => w.Item1 == maxTempFlow.Max(e => e.Item1)).Item2).TotalMinutes;
                }
                // Must follow the block above, because it clears the period histories that block
                // just summed.
                if (startTime.Hour == gasHour && startTime.Minute == 0)
                {
                    // STATUS_LATCHED holds the pending daily status only while the latches run,
                    // then both are cleared.
                    statusLatched.Value = periodicStatusLatched.Value;
                    periodicDataLatchedVolume.Latch();
                    periodicDataLatchedEnergy.Latch();
                    periodicVolumeArc.Latch();
                    periodicEnergyArc.Latch();
                    dailyArchiveAll.Latch();
                    periodicStatusLatched.Value = FlagStatus.NONE;
                    statusLatched.Value = FlagStatus.NONE;
                    periodUsageVolumeCompr.Value = new float[0];
                    periodUseageEnergyCompr.Value = new float[0];
                }
                // Monthly latch runs after the daily one on the same step, so the month includes
                // that day's total.
                if (startTime.Hour == gasHour && startTime.Minute == 0 && startTime.Day == gasDay)
                {
                    statusLatched.Value = monthlyStatusLatched.Value;
                    monthlyDataLatched.Latch();
                    monthlyArc.Latch();
                    monthlyArchiveAll.Latch();
                    statusLatched.Value = FlagStatus.NONE;
                    monthlyStatusLatched.Value = FlagStatus.NONE;
                    monthlyUseageVolumeCompr.Value = new float[0];
                    monthlyUseageEnergyCompr.Value = new float[0];
                    maxTempFlow = new List<Tuple<float, DateTime>>();
                }
                startTime = startTime.AddMinutes(regPeriod);
            }
            // Leaves CLOCK 17 minutes 35 seconds after the last simulated step.
            objStd.ClockObjGroup.CLOCK.Value = objStd.ClockObjGroup.CLOCK.Value.AddSeconds(60 * 17 + 35);
            // Current usage and temporary flow get fresh random values, not taken from the
            // simulated history.
            objStd.FlowObjGroup.HOURLY_USAGE_CURRENT.Value = (float)(rnd.NextDouble() * 0.11);
            objStd.FlowObjGroup.TEMPORARY_FLOW.Value = (float)(rnd.NextDouble() * 0.21);
        }
    }
}
