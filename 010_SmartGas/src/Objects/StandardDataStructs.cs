/*
 * Builds ordered arrays of objects for archive records from a StdObjSet: one for period volume,
 * one for period energy and one for the month. Each method allocates a new 20-entry array on every
 * call, so changing one returned array does not affect another. The entries themselves are read
 * from objSet's group properties. A null objSet fails on the first group access.
 */
namespace SmartGas.Objects
{
    /// <summary>
    /// Statyczna klasa pomocnicza zawierająca standardowe zestawy obiektów do różnego rodzaju archiwum
    /// </summary>
    public static class StandardDataStructs
    {
        /// <summary>
        /// Returns 20 entries in this order. Position 1 is the latched status. Positions 2 to 8 are
        /// units, calorific value, the last counter archive time, volume and energy, the
        /// registration period, and the compressed period volume usage. Four flow entries follow,
        /// then valve, prepaid, battery, three modem readings, temperature, and the clock last.
        /// MODEM_SMS_SENT comes before MODEM_SMS_RECEIVED here, the reverse of their order in
        /// ModemObjGroup.
        /// </summary>
        public static Obj[] GetStdPeriodVolume(StdObjSet objSet)
        {
            Obj[] structure = new Obj[]
            {
                objSet.StatusObjGroup.STATUS_LATCHED,

                objSet.CountersUsageObjGroup.UNITS,
                objSet.CountersUsageObjGroup.CALORIFIC_VALUE,
                objSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_TIME,
                objSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_VOLUME,
                objSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_ENERGY,
                objSet.CountersUsageObjGroup.COUNTERS_REGISTRATION_PERIOD,
                objSet.CountersUsageObjGroup.PERIOD_VOLUME_USAGE_COMPRESSED,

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

                objSet.ClockObjGroup.CLOCK
            };
            return structure;
        }

        /// <summary>
        /// Holds the same 20 entries in the same positions as GetStdPeriodVolume, except position
        /// 8. There it holds PERIOD_ENERGY_USAGE_COMPRESSED in place of the volume usage.
        /// </summary>
        public static Obj[] GetStdPeriodEnergy(StdObjSet objSet)
        {
            Obj[] structure = new Obj[]
            {
                objSet.StatusObjGroup.STATUS_LATCHED,

                objSet.CountersUsageObjGroup.UNITS,
                objSet.CountersUsageObjGroup.CALORIFIC_VALUE,
                objSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_TIME,
                objSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_VOLUME,
                objSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_ENERGY,
                objSet.CountersUsageObjGroup.COUNTERS_REGISTRATION_PERIOD,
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

                objSet.ClockObjGroup.CLOCK
            };
            return structure;
        }

        /// <summary>
        /// Takes the last daily latch time, volume and energy from ArchiveTimeObjGroup in positions
        /// 4 to 6. It has no registration period, so positions 7 and 8 hold the compressed month
        /// volume and month energy usage. The flow entries are the monthly ones rather than the
        /// period ones. From position 13 onward it matches the period arrays.
        /// </summary>
        public static Obj[] GetStdMonth(StdObjSet objSet)
        {
            Obj[] structure = new Obj[]
            {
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

                objSet.ClockObjGroup.CLOCK
            };
            return structure;
        }
    }

    
}
