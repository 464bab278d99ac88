/*
 * Assembles fixed object lists that define the field layout of device records: an alarm/event
 * record, a periodic record and a monthly (daily-latch) record. Each list is built from a shared
 * CRS04ObjSet and a CRS04TempGroup that supplies the record's index and time-zone fields.
 * DefinitionBase wraps such a list as an IDefintion, and the composite objects in DeviceStructs
 * use it as their layout. The position of each entry in an array is the record's field order.
 */
using System;
using SmartGas.Common;
using SmartGas.Helpers;
using SmartGas.Objects.Validators;

namespace SmartGas.Objects
{
    public static class CRS04DataStructs
    {
        /// <summary>
        /// An alarm record combines the temp group's index, code, time-zone offset and parameter
        /// with the device clock from the shared set.
        /// </summary>
        public static Obj[] GetAlarmsEvents(CRS04ObjSet objSet, CRS04TempGroup tempGroup)
        {
            return new Obj[] { tempGroup.UniqueAlarmIndex,
                                tempGroup.AlarmCode, 
                                objSet.ClockObjGroup.CLOCK, 
                                tempGroup.TimeZoneOffset,
                                tempGroup.AlarmParameter
            };
        }
        public static IDefintion GetDefinition(Obj[] obj)
        {
            return new DefinitionBase(obj);
        }
        /// <summary>
        /// The periodic layout pairs the period usage arrays and period flow offsets with the
        /// counters archive last time, registration period and last volume and energy.
        /// ObjDescriptionService looks up these same related objects by Id to describe those
        /// arrays.
        /// </summary>
        public static Obj[] GetPeriodical(CRS04ObjSet objSet, CRS04TempGroup tempGroup)
        {
            return new Obj[]
            {   tempGroup.LAST_INDEX_PERIODIC, 
                objSet.StatusObjGroup.STATUS_LATCHED, 
                objSet.CountersUsageObjGroup.UNITS,
                objSet.CountersUsageObjGroup.CALORIFIC_VALUE,
                objSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_TIME,
                objSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_VOLUME,
                objSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_ENERGY, 
                objSet.CountersUsageObjGroup.COUNTERS_REGISTRATION_PERIOD,
                objSet.CountersUsageObjGroup.PERIOD_VOLUME_USAGE_COMPRESSED, 
                objSet.CountersUsageObjGroup.PERIOD_ENERGY_USAGE_COMPRESSED, 
                objSet.FlowObjGroup.HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED,
                objSet.FlowObjGroup.HOURLY_FLOW_PERIOD_LATCHED, 
                objSet.FlowObjGroup.TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED,
                objSet.FlowObjGroup.TEMPORARY_FLOW_PERIOD_LATCHED, 
                objSet.ValveObjGroup.VALVE_STATE,
                objSet.PrepaidObjGroup.PREPAID_TOPUP_ID,
                objSet.DiagnosticsObjGroup.BATTERY_LEVEL,
                objSet.ModemObjGroup.GSM_QUALITY,
                objSet.ModemObjGroup.MODEM_SMS_SENT,
                objSet.ModemObjGroup.MODEM_SMS_RECEIVED,
                objSet.DiagnosticsObjGroup.TEMPERATURE, 
                objSet.ClockObjGroup.CLOCK,
                tempGroup.TimeZoneOffset
            };
        }
        /// <summary>
        /// The monthly layout swaps in the daily latch time, volume and energy, the monthly usage
        /// arrays and the monthly flow offsets. From the valve state onward the tail matches
        /// GetPeriodical.
        /// </summary>
        public static Obj[] GetMonthly(CRS04ObjSet objSet, CRS04TempGroup tempGroup)
        {
            return new Obj[]
            { tempGroup.LAST_INDEX_DAILY,
                objSet.StatusObjGroup.STATUS_LATCHED, 
                objSet.CountersUsageObjGroup.UNITS,
                objSet.CountersUsageObjGroup.CALORIFIC_VALUE,
                objSet.ArchiveTimeObjGroup.LAST_DAILY_LATCH_TIME,
                objSet.ArchiveTimeObjGroup.LAST_DAILY_LATCH_VOLUME,
                objSet.ArchiveTimeObjGroup.LAST_DAILY_LATCH_ENERGY, 
                objSet.CountersUsageObjGroup.MONTH_VOLUME_USAGE_COMPRESSED,
                objSet.CountersUsageObjGroup.MONTH_ENERGY_USAGE_COMPRESSED, 
                objSet.FlowObjGroup.HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED,
                objSet.FlowObjGroup.HOURLY_FLOW_MONTHLY_LATCHED,
                objSet.FlowObjGroup.TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED,
                objSet.FlowObjGroup.TEMPORARY_FLOW_MONTHLY_LATCHED, 
                objSet.ValveObjGroup.VALVE_STATE,
                objSet.PrepaidObjGroup.PREPAID_TOPUP_ID,
                objSet.DiagnosticsObjGroup.BATTERY_LEVEL,
                objSet.ModemObjGroup.GSM_QUALITY,
                objSet.ModemObjGroup.MODEM_SMS_SENT,
                objSet.ModemObjGroup.MODEM_SMS_RECEIVED,
                objSet.DiagnosticsObjGroup.TEMPERATURE, 
                objSet.ClockObjGroup.CLOCK, 
                tempGroup.TimeZoneOffset
            };
        }
    }
    /// <summary>
    /// Holds the object array that defines a composite's layout. It derives from a notification
    /// base so the composites can subscribe to its PropertyChanged. Definition is assigned only in
    /// the constructor.
    /// </summary>
    [Serializable]
    public class DefinitionBase : EvmeLix.NotificationBase, IDefintion
    {   
        public DefinitionBase(Obj[] definition) {
            Definition = definition;
        }

        public Obj[] Definition
        {
            get;
            private set;
        }
    }
}
