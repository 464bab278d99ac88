/*
 * Holds one archive record: time stamps, status, volume and energy with their increases, peak
 * flows and optional device readings.
 */
using System;

namespace SmartGas.Archive
{
    public class ArchiveData
    {
        public DateTimeOffset Time { get; set; }
        public DateTimeOffset RegistrationTime { get; set; }
        public UInt32 Status { get; set; }
        /// <summary>
        /// Nullable values default to null, while the increase arrays start empty rather than null,
        /// so enumerating them needs no null check.
        /// </summary>
        public double? Volume { get; set; }
        public Increase[] VolumeIncreases { get; set; } = new Increase[0];
        public double? Energy { get; set; }
        public Increase[] EnergyIncreases { get; set; } = new Increase[0];
        public Increase MaxTemporaryFlow { get; set; }
        public Increase MaxHourlyFlow { get; set; }
        public double? CalorificValue { get; set; }
        public UInt32? ValveState { get; set; }
        public UInt32? PrepaidID { get; set; }
        public SByte? Temperature { get; set; }
        public byte? Battery { get; set; }
        public byte? GSMSignal { get; set; }
        public UInt16? SMS_RECEIVED { get; set; }
        public UInt16? SMS_SENT { get; set; }
        /// <summary>
        /// Default numeric format "F2" prints fixed-point with two decimals, e.g. 7.5 as 7.50.
        /// </summary>
        public string Format { get; set; } = "F2";
    }
}
