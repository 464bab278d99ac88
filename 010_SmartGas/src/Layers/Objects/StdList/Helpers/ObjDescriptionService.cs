/*
 * Builds a readable description string for a meter object, using related objects from the same
 * record to add per-interval usage lines or to turn a stored offset into an absolute timestamp.
 * GetDescription finds the archive times, registration period and last volume or energy readings
 * by Id. It passes them, type-cast, to the virtual GetObjDescription. For compressed usage arrays
 * that method also builds a GrowthService and keeps it in GServ. Static helpers work on
 * column-sorted tables: they pair each row's flow object with a latch time, or collect the
 * GrowthService instances built from every usage object.
 */
using System;
using System.Collections.Generic;
using SmartGas.Objects;
using System.Linq;
using SmartGas.Common;
using SmartGas.Archive;
using SmartGas.Helpers;
using System.Text;

namespace SmartGas.Layers.Objects.StdList.Helpers
{
    public class ObjDescriptionService : IObjDescriptionService
    {
        /// <summary>
        /// When set, usage arrays are described with a summed total line instead of the object's
        /// own ValueStr.
        /// </summary>
        private bool simpleVersion;
        /// <summary>
        /// Set by the last GetObjDescription call that reached a usage-array branch and left
        /// untouched otherwise, so it stays null on a fresh instance; GetAllGrowthServices relies
        /// on this to tell whether a service was built.
        /// </summary>
        public GrowthService GServ { get; private set; }

        public ObjDescriptionService(bool sVersion = false)
        {
            simpleVersion = sVersion;
        }

        public string GetDescription(Obj obj, Obj[] objectsRelated)
        {
            // Each lookup takes the first related object with the matching Id, or null. The `as`
            // casts in the call below also give null when the object has another value type, so
            // every branch in GetObjDescription checks for null before use.
            Obj objCountersArchiveLastTime = objectsRelated.FirstOrDefault(w => w.Id == SmartGasDic.COUNTERS_ARCHIVE_LAST_TIME);
            Obj lastDailyLatchTime = objectsRelated.FirstOrDefault(w => w.Id == SmartGasDic.LAST_DAILY_LATCH_TIME);
            Obj objCountersPeriod = objectsRelated.FirstOrDefault(w => w.Id == SmartGasDic.COUNTERS_REGISTRATION_PERIOD);
            Obj lastVolume = objectsRelated.FirstOrDefault(w => w.Id == SmartGasDic.COUNTERS_ARCHIVE_LAST_VOLUME);
            Obj lastEnergy = objectsRelated.FirstOrDefault(w => w.Id == SmartGasDic.COUNTERS_ARCHIVE_LAST_ENERGY);
            Obj lastVolumeDaily = objectsRelated.FirstOrDefault(w => w.Id == SmartGasDic.LAST_DAILY_LATCH_VOLUME);
            Obj lastEnergyDaily = objectsRelated.FirstOrDefault(w => w.Id == SmartGasDic.LAST_DAILY_LATCH_ENERGY);
            return GetObjDescription(obj, objCountersPeriod as ObjVal<RegPeriod>, objCountersArchiveLastTime as ObjVal<DateTime>, lastDailyLatchTime as ObjVal<DateTime>, lastVolume as ObjVal<double>, lastEnergy as ObjVal<double>, lastVolumeDaily as ObjVal<double>, lastEnergyDaily as ObjVal<double>);
        }

        /// <summary>
        /// Cases are tried in a fixed order and the first match returns: flag status, period usage
        /// arrays, monthly usage arrays, then four latched-time offsets. Anything else, or a case
        /// whose required related object is null, falls through to item.ValueStr.
        /// </summary>
        protected virtual string GetObjDescription(Obj item, ObjVal<RegPeriod> objCountersPeriod, ObjVal<DateTime> objCountersArchiveLastTime, ObjVal<DateTime> lastDailyLatchTime, ObjVal<double> lastVolume, ObjVal<double> lastEnergy, ObjVal<double> lastVolumeDaily, ObjVal<double> lastEnergyDaily)
        {
            // Flag status puts the raw numeric value first; a flag value of 5 gives "5: " followed
            // by the ValueStr text.
            if (item is ObjVal<FlagStatus>) return ((uint)(item as ObjVal<FlagStatus>).Value).ToString() + ": " + item.ValueStr;
            if (item.Id == SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED || item.Id == SmartGasDic.PERIOD_ENERGY_USAGE_COMPRESSED)
            {
                if (objCountersArchiveLastTime != null && objCountersPeriod != null)
                {
                    // The registration period is narrowed to a byte before it reaches
                    // GrowthService.
                    byte tCountersPeriod = (byte)objCountersPeriod.Value;
                    var tnewVal = (item as ObjVal<float[]>).Value;
                    // Defaults used when the encoder does not implement IUnitable: an empty format
                    // string and imp1m3 units.
                    string units = "";
                    SmartGasUnits tSmartGasUnits = SmartGasUnits.imp1m3;

                    if ((item as ObjVal<float[]>).EncodeDecode is IUnitable)
                    {
                        // The same format string is used below to format the summed total in
                        // simple mode.
                        units = ((item as ObjVal<float[]>).EncodeDecode as IUnitable).Format;
                        tSmartGasUnits = ((item as ObjVal<float[]>).EncodeDecode as IUnitable).Units.Value;
                    }

                    DateTime lastArchiveTime = objCountersArchiveLastTime.Value;
                    double? lastarc = null;
                    // The last archived counter that matches the array kind (volume for the volume
                    // array, energy for the energy array) is the reference reading. It stays null
                    // if that related object is missing, and the GrowthService is still built.
                    if (item.Id == SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED && lastVolume != null) lastarc = lastVolume.Value;
                    else
                        if (item.Id == SmartGasDic.PERIOD_ENERGY_USAGE_COMPRESSED && lastEnergy != null) lastarc = lastEnergy.Value;
                    GrowthService gServ = new GrowthService(tnewVal, lastArchiveTime, lastarc, tCountersPeriod, units, tSmartGasUnits, item);
                    // Kept so callers such as GetAllGrowthServices can read the service after
                    // GetDescription returns.
                    GServ = gServ;

                    if (simpleVersion)
                    {
                        // Simple mode replaces ValueStr with the sum of all array entries,
                        // formatted with the encoder's format string; entries 1.5, 2 and 0.5 give
                        // a total of 4.
                        return "Łącznie: " + tnewVal.Sum().ToString(units) + Environment.NewLine 
                            + gServ.ValuesDescription;
                    }
                    return item.ValueStr + Environment.NewLine + gServ.ValuesDescription;
                }
            }

            if (item.Id == SmartGasDic.MONTH_VOLUME_USAGE_COMPRESSED || item.Id == SmartGasDic.MONTH_ENERGY_USAGE_COMPRESSED)
            {
                if (lastDailyLatchTime != null)
                {
                    // Monthly arrays pass the fixed value 1440 in place of a registration period
                    // read from the device. They use the daily latch time and the daily latch
                    // volume or energy as reference instead of the counters archive.
                    ushort tCountersPeriod = 1440;
                    var tnewVal = (item as ObjVal<float[]>).Value;
                    string units = "";
                    SmartGasUnits tSmartGasUnits = SmartGasUnits.imp1m3;

                    if ((item as ObjVal<float[]>).EncodeDecode is IUnitable)
                    {
                        units = ((item as ObjVal<float[]>).EncodeDecode as IUnitable).Format;
                        tSmartGasUnits = ((item as ObjVal<float[]>).EncodeDecode as IUnitable).Units.Value;
                    }

                    DateTime lastArchiveTime = lastDailyLatchTime.Value;
                    double? lastarc = null;
                    if (item.Id == SmartGasDic.MONTH_VOLUME_USAGE_COMPRESSED && lastVolumeDaily != null) lastarc = lastVolumeDaily.Value;
                    else
                        if (item.Id == SmartGasDic.MONTH_ENERGY_USAGE_COMPRESSED && lastEnergyDaily != null) lastarc = lastEnergyDaily.Value;
                    GrowthService gServ = new GrowthService(tnewVal, lastArchiveTime, lastarc, tCountersPeriod, units, tSmartGasUnits, item);
                    GServ = gServ;
                    if (simpleVersion)
                    {
                        return "Łącznie: " + tnewVal.Sum().ToString(units) + Environment.NewLine 
                            + gServ.ValuesDescription;
                    }
                    return item.ValueStr + Environment.NewLine + gServ.ValuesDescription;
                }
            }

            // The offset cases subtract the object's value from a reference latch time and append
            // the result below ValueStr as "yyyy-MM-dd HH:mm:ss". Monthly objects count back from
            // the last daily latch, period objects from the counters archive last time.
            if (item.Id == SmartGasDic.TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED && lastDailyLatchTime != null)
            {
                StringBuilder strB = new StringBuilder();
                strB.AppendLine(item.ValueStr);
                ushort dt = (item as ObjVal<ushort>).Value;
                // The value counts minutes back: a latch at 06:00 with value 90 gives 04:30 on the
                // same day.
                strB.Append(lastDailyLatchTime.Value.AddMinutes(-dt).ToString("yyyy-MM-dd HH:mm:ss"));
                // Trim strips outer whitespace, such as leading spaces in ValueStr.
                return strB.ToString().Trim();
            }

            if (item.Id == SmartGasDic.HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED && lastDailyLatchTime != null)
            {
                StringBuilder strB = new StringBuilder();
                strB.AppendLine(item.ValueStr);
                ushort dt = (item as ObjVal<ushort>).Value;
                // Here the value counts hours back: a latch at 06:00 with value 3 gives 03:00.
                strB.Append(lastDailyLatchTime.Value.AddHours(-dt).ToString("yyyy-MM-dd HH:mm:ss"));
                return strB.ToString().Trim();
            }

            if (item.Id == SmartGasDic.TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED && objCountersArchiveLastTime != null)
            {
                StringBuilder strB = new StringBuilder();
                strB.AppendLine(item.ValueStr);
                ushort dt = (item as ObjVal<ushort>).Value;
                strB.Append(objCountersArchiveLastTime.Value.AddMinutes(-dt).ToString("yyyy-MM-dd HH:mm:ss"));
                return strB.ToString().Trim();
            }

            if (item.Id == SmartGasDic.HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED && objCountersArchiveLastTime != null)
            {
                StringBuilder strB = new StringBuilder();
                strB.AppendLine(item.ValueStr);
                // This object holds a byte of hours. The reference time is first cut back to its
                // whole hour by removing the minutes, with seconds kept, so 06:40:15 with value 2
                // gives 04:00:15.
                byte dt = (item as ObjVal<byte>).Value;
                DateTime tateTime = objCountersArchiveLastTime.Value;
                tateTime = tateTime.AddMinutes(-tateTime.Minute);
                tateTime = tateTime.AddHours(-dt);
                strB.Append(tateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                return strB.ToString().Trim();
            }
            return item.ValueStr;
        }
        /// <summary>
        /// Makes one entry per row index of the first column. Every column must be at least that
        /// long, since SelectedTemporaryFlowColumn indexes each column at the same position.
        /// </summary>
        public static KeyValuePair<DateTime, Obj>[] TemporaryFlowColumn(ushort objId, List<Obj[]> sortedObjByColumn)
        {
            List<KeyValuePair<DateTime, Obj>> resLst = new List<KeyValuePair<DateTime, Obj>>();
            //перебор по строкам - индекс строки соответствует индексу колонки
            for (int i = 0; i < sortedObjByColumn[0].Length; i++)
            {
                //собираю колонку
                resLst.Add(SelectedTemporaryFlowColumn(objId, i, sortedObjByColumn));
            }
            return resLst.ToArray();
        }
        /// <summary>
        /// Pairs the latch time at idx with the entry at idx of the first column whose entry there
        /// has objId. Returns a default pair, a null object and DateTime.MinValue, when no latch
        /// times are found or no column matches.
        /// </summary>
        public static KeyValuePair<DateTime, Obj> SelectedTemporaryFlowColumn(ushort objId, int idx, List<Obj[]> sortedObjByColumn)
        {
            List<DateTime> dateTimes = timeOfLatch(sortedObjByColumn);
            if (dateTimes != null && dateTimes.Count > 0)
            {
                foreach (Obj[] column in sortedObjByColumn)
                {
                    if (column[idx].Id == objId)
                    {
                        return new KeyValuePair<DateTime, Obj>(dateTimes[idx], column[idx]);
                    }
                }
            }
            return default(KeyValuePair<DateTime, Obj>);
        }
        private static List<DateTime> timeOfLatch(List<Obj[]> sortedObjByColumn)
        {
            // Locates the reference time columns for the two ids; -1 marks a column that is
            // absent.
            int idxPer = sortedObjByColumn.GetTimeColumnIndex(1033);
            int idxMon = sortedObjByColumn.GetTimeColumnIndex(1064);

            // The first column whose leading object is a period or monthly temporary-flow offset
            // decides the result, and its offsets are converted with the matching time column.
            // Returns null when no column matches or the needed time column is missing.
            foreach (Obj[] column in sortedObjByColumn)
            {
                if (column[0].Id == SmartGasDic.TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED && idxPer != -1)
                {
                    return HourlyFlow.dateTimeListConverter(column, sortedObjByColumn[idxPer]);
                }
                else if (column[0].Id == SmartGasDic.TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED && idxMon != -1)
                {
                    return HourlyFlow.dateTimeListConverter(column, sortedObjByColumn[idxMon]);
                }
            }
            return null;
        }

        /// <summary>
        /// Every object whose Id lies between PERIOD_VOLUME_USAGE_COMPRESSED and
        /// MONTH_ENERGY_USAGE_COMPRESSED gets a new service instance, with its own array as the
        /// related objects, so lookups stay within one row. Ids in that range that match no usage
        /// branch leave GServ null and are skipped.
        /// </summary>
        public static List<GrowthService> GetAllGrowthServices(List<Obj[]> objects)
        {
            List<GrowthService> resLst = new List<GrowthService>();
            // i follows the index of objArr, so objects[i] is the array being iterated.
            int i = 0;
            foreach (var objArr in objects)
            {
                foreach (var obj in objArr)
                {
                    if (obj.Id >= SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED
                        && obj.Id <= SmartGasDic.MONTH_ENERGY_USAGE_COMPRESSED)
                    {
                        var os = new ObjDescriptionService();
                        os.GetDescription(obj, objects[i]);
                        if (os.GServ != null)
                        {
                            resLst.Add(os.GServ);
                        }
                    }
                }
                i++;
            }
            return resLst;
        }

        /// <summary>
        /// Each element must be an ObjVal&lt;DateTime&gt;; any other type makes the cast null, and
        /// reading Value then throws a NullReferenceException.
        /// </summary>
        public static List<DateTime> ConvertObjValDTtoDT(Obj[] listObj)
        {
            List<DateTime> resLst = new List<DateTime>();
            foreach (var obj in listObj)
            {
                resLst.Add((obj as ObjVal<DateTime>).Value);
            }
            return resLst;
        }
    }
}
