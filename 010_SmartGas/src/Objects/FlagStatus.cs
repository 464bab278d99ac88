/*
 * 32-bit status flags, one per condition, combined with bitwise OR; each LocalizableDescription
 * key repeats the member name.
 */
using System;

namespace SmartGas.Objects
{
    [FlagsAttribute]
    public enum FlagStatus : uint
    {
        /// <summary>
        /// NONE = 0 means no condition is set; with Flags, HasFlag(NONE) is true for every value,
        /// so test NONE by equality.
        /// </summary>
        NONE = 0,

        [LocalizableDescription("FLAG_ERROR_SIM_CARD")]
        FLAG_ERROR_SIM_CARD = 0x0001,
        [LocalizableDescription("FLAG_ERROR_MODEM")]
        FLAG_ERROR_MODEM = 0x0002,
        [LocalizableDescription("FLAG_MAX_HOUR_FLOW")]
        FLAG_MAX_HOUR_FLOW = 0x0004,
        [LocalizableDescription("FLAG_MAX_TEMPORAL_FLOW")]
        FLAG_MAX_TEMPORAL_FLOW	= 0x0008,
        [LocalizableDescription("FLAG_TAMPER_MAGNETIC")]
        FLAG_TAMPER_MAGNETIC = 0x0010,
        [LocalizableDescription("FLAG_TAMPER_REMOVE")]
        FLAG_TAMPER_REMOVE = 0x0020,
        [LocalizableDescription("FLAG_TAMPER_OPEN")]
        FLAG_TAMPER_OPEN = 0x0040,
        [LocalizableDescription("FLAG_IR_FLAG")]
        FLAG_IR_FLAG = 0x0080,
        [LocalizableDescription("FLAG_BATTERY_LOW")]
        FLAG_BATTERY_LOW = 0x0100,
        [LocalizableDescription("FLAG_LOW_VOLTAGE")]
        FLAG_LOW_VOLTAGE	= 0x0200,
        [LocalizableDescription("FLAG_BUTTON")]
        FLAG_BUTTON = 0x0400,
        [LocalizableDescription("FLAG_VALVE_ERROR")]
        FLAG_VALVE_ERROR = 0x0800,
        [LocalizableDescription("FLAG_VALVE_OPEN_ACTIVATION")]
        FLAG_VALVE_OPEN_ACTIVATION = 0x1000,
        [LocalizableDescription("FLAG_VALVE_LEAK_TEST_FAILED")]
        FLAG_VALVE_LEAK_TEST_FAILED = 0x2000,
        [LocalizableDescription("FLAG_VALVE_CLOSE_FAILED")]
        FLAG_VALVE_CLOSE_FAILED = 0x4000,
        [LocalizableDescription("FLAG_TOPUP_END")]
        FLAG_TOPUP_END	= 0x8000,
        /// <summary>
        /// Bits 16 to 19 hold clock, volume, energy and installation flags; bits 20 to 26 carry no
        /// name, so the next flag jumps to 0x8000000.
        /// </summary>
        [LocalizableDescription("FLAG_LARGE_CLOCK_SET")]
        FLAG_LARGE_CLOCK_SET = 0x10000,
        [LocalizableDescription("FLAG_VOLUME_SET")]
        FLAG_VOLUME_SET = 0x20000,
        [LocalizableDescription("FLAG_ENERGY_SET")]
        FLAG_ENERGY_SET = 0x40000,
        [LocalizableDescription("FLAG_INSTALLATION")]
        FLAG_INSTALLATION = 0x80000,
        [LocalizableDescription("FLAG_DISCONTINUITY")]
        FLAG_DISCONTINUITY = 0x8000000,
        [LocalizableDescription("FLAG_VOLUME_SET_OFFSET")]
        FLAG_VOLUME_SET_OFFSET = 0x10000000,
        [LocalizableDescription("FLAG_ENERGY_SET_OFFSET")]
        FLAG_ENERGY_SET_OFFSET = 0x20000000,
        [LocalizableDescription("FLAG_DEVICE_RESTART")]
        FLAG_DEVICE_RESTART = 0x40000000,
        /// <summary>
        /// 0x80000000 exceeds Int32.MaxValue and fits only because the underlying type is uint; a
        /// cast through int would turn this flag negative.
        /// </summary>
        [LocalizableDescription("FLAG_OTHER_PARAM_CHANGE")]
        FLAG_OTHER_PARAM_CHANGE = 0x80000000,
    }
}
