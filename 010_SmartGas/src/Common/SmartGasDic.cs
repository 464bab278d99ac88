/*
 * Holds named numeric identifiers as static read-only fields of one static class, mostly ushort
 * codes plus two int values, so other code can refer to a code by its name instead of repeating
 * the number. The class has no methods or state beyond these fields.
 */
namespace SmartGas.Common
{
    /// <summary>
    /// The fields are static readonly rather than const, so callers read their values at run time
    /// instead of getting them copied in when compiled, and they cannot be used as switch case
    /// labels or as attribute arguments.
    /// </summary>
    public static class SmartGasDic
    {
        /// <summary>
        /// The four *_COMPRESSED usage codes take the consecutive values 0x0503 to 0x0506. The
        /// periodic, monthly and user-structure codes further down fill 0x0511 to 0x051A without
        /// gaps.
        /// </summary>
        public static readonly ushort PERIOD_VOLUME_USAGE_COMPRESSED = 0x0503;
        public static readonly ushort PERIOD_ENERGY_USAGE_COMPRESSED = 0x0504;
        public static readonly ushort MONTH_VOLUME_USAGE_COMPRESSED = 0x0505;
        public static readonly ushort MONTH_ENERGY_USAGE_COMPRESSED = 0x0506;

        public static readonly ushort PERIODIC_VOLUME_DATA_CURRENT = 0x0512;
        public static readonly ushort CLOCK = 0x040C;
        public static readonly ushort TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED = 0x0209;
        public static readonly ushort HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED = 0x020B;
        public static readonly ushort HOURLY_FLOW_MONTHLY_LATCHED = 0x020A;
        public static readonly ushort HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED = 0x0102;
        public static readonly ushort TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED = 0x0206;
        public static readonly ushort COUNTERS_ARCHIVE_LAST_TIME = 0x0409;
        public static readonly ushort LAST_DAILY_LATCH_TIME = 0x0428;
        public static readonly ushort COUNTERS_REGISTRATION_PERIOD = 0x0101;
        public static readonly ushort COUNTERS_ARCHIVE_LAST_VOLUME = 0x040A;
        public static readonly ushort COUNTERS_ARCHIVE_LAST_ENERGY = 0x040B;
        public static readonly ushort LAST_DAILY_LATCH_VOLUME = 0x0429;
        public static readonly ushort LAST_DAILY_LATCH_ENERGY = 0x042A;
        public static readonly ushort STATUS_PERIODIC_LATCHED = 0x0422;
        public static readonly ushort BATTERY_LEVEL = 0x0107;
        public static readonly ushort TEMPERATURE = 0x0108;
        public static readonly ushort GSM_QUALITY = 0x010A;
        public static readonly ushort TEMPORARY_FLOW_MONTHLY_LATCHED = 0x0208;
        public static readonly ushort TEMPORARY_FLOW_PERIOD_LATCHED = 0x0205;
        public static readonly ushort UNITS = 0x0100;

        /// <summary>
        /// The fields are not sorted by value; for example, LATITUDE 0x0401 comes after LONGITUDE
        /// 0x0402, so look a code up by its name and not by where it sits.
        /// </summary>
        public static readonly ushort STATUS_LATCHED = 0x042C;
        public static readonly ushort CALORIFIC_VALUE = 0x0201;
        public static readonly ushort HOURLY_FLOW_PERIOD_LATCHED = 0x0207;
        public static readonly ushort VALVE_STATE = 0x010E;
        public static readonly ushort PREPAID_TOPUP_ID = 0x0110;
        public static readonly ushort MODEM_SMS_SENT = 0x0211;
        public static readonly ushort MODEM_SMS_RECEIVED = 0x0210;
        public static readonly ushort WPP_ACCESS_PERMISSIONS = 0x060E;
        public static readonly ushort SCHEDULE_TABLE = 0x0601;
        public static readonly ushort PERIODIC_VOLUME_DATA_LATCHED = 0x0511;
        public static readonly ushort PERIODIC_ENERGY_DATA_LATCHED = 0x0513;
        public static readonly ushort MONTHLY_DATA_LATCHED = 0x0515;
        public static readonly ushort PERIODIC_ENERGY_DATA_CURRENT = 0x0514;
        public static readonly ushort MONTHLY_DATA_CURRENT = 0x0516;
        public static readonly ushort USER_STRUCTURE_1 = 0x0517;
        public static readonly ushort USER_STRUCTURE_2 = 0x0518;
        public static readonly ushort USER_STRUCTURE_3 = 0x0519;
        public static readonly ushort USER_STRUCTURE_4 = 0x051A;
        /// <summary>
        /// These two fields are int, not ushort. Their values are above 65535, so putting one into
        /// a ushort needs an explicit cast that drops the upper 16 bits.
        /// </summary>
        public static readonly int TURN_ON_GSM_MODEM = 0x15A00102;
        public static readonly int FIRMWARE_UPGRADE = 0x15A00103;
        public static readonly ushort HOURLY_USAGE_CURRENT = 0x0204;
        public static readonly ushort SERIAL_NUMBER = 0x0400;
        public static readonly ushort VOLUME = 0x0405;
        public static readonly ushort SIM_PIN = 0x0507;
        public static readonly ushort LONGITUDE = 0x0402;
        public static readonly ushort LATITUDE = 0x0401;
        public static readonly ushort GAS_METER_SERIAL_NBR = 0x0501;
        public static readonly ushort TIME_ZONE_OFFSET = 0x018A;
        public static readonly ushort DAILY_CURRENT_EVMELIX = 0x0683;
        public static readonly ushort MONTHLY_CURRENT_EVMELIX = 0x0685;

    }
}
