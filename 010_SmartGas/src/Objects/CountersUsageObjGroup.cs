/*
 * Holds the volume and energy counters, their offsets, the last archived values, the compressed
 * usage arrays and a ring archive of clock, volume and energy. UNITS is created first because most
 * other members read it through their converters to scale raw integers. The constructor subscribes
 * to UNITS last, once all members exist. From then on, a change of unit selection refreshes every
 * unit-dependent member.
 */
using SmartGas.Helpers;
using SmartGas.Properties;
using System;
using System.ComponentModel;
using System.Text;

namespace SmartGas.Objects
{
    [Serializable]
    public class CountersUsageObjGroup : StdObjListGroup
    {
        public override string Name
        {
            get { return Resources.LiczydłaIZużycia; }
        }

        public override string Description
        {
            get { return this.Name; }
        }

        public override string Image { get { return "sgcounters"; } }

        /// <summary>
        /// Selects the scaling for every volume and energy converter in this group. It is built
        /// with imp0_01m3.
        /// </summary>
        public ObjVal<SmartGasUnits> UNITS { get; private set; }

        public ObjAdditionaConverter<double, UInt32> VOLUME { get; private set; }
        public ObjVal<double> VOLUME_MAX_VALUE { get; private set; }
        public ObjVal<double> COMMAND_VOLUME_OFFSET { get; private set; }
        public ObjVal<double> ENERGY { get; private set; }
        public ObjVal<double> COMMAND_ENERGY_OFFSET { get; private set; }
        public ObjVal<UInt16> CALORIFIC_VALUE { get; private set; }


        public ObjTabRing COUNTERS_ARCHIVE { get; private set; }


        public ObjVal<RegPeriod> COUNTERS_REGISTRATION_PERIOD { get; private set; }
        public ObjVal<DateTime> COUNTERS_ARCHIVE_LAST_TIME { get; private set; }
        public ObjVal<double> COUNTERS_ARCHIVE_LAST_VOLUME { get; private set; }
        public ObjVal<double> COUNTERS_ARCHIVE_LAST_ENERGY { get; private set; }

        public ObjVal<float[]> PERIOD_VOLUME_USAGE_COMPRESSED { get; private set; }
        public ObjVal<float[]> PERIOD_ENERGY_USAGE_COMPRESSED { get; private set; }
        public ObjVal<float[]> MONTH_VOLUME_USAGE_COMPRESSED { get; private set; }
        public ObjVal<float[]> MONTH_ENERGY_USAGE_COMPRESSED { get; private set; }

        public CountersUsageObjGroup(IObjDefinitions nameDescService, ObjVal<DateTime> clock)
        {
            UNITS = new ObjVal<SmartGasUnits>(
                     SmartGasUnits.imp0_01m3, nameDescService, 256, new EnumDataBinary<SmartGasUnits>());
            // VOLUME pairs a plain UInt32 converter with the unit-scaled double converter, while
            // the neighbouring members use only the scaled one.
            VOLUME = new ObjAdditionaConverter<double, uint>(new UInt32DataBinary(), 0, nameDescService, 1029, new DoubleUInt32DataBinary(UNITS, UnitsMode.Volume), null, null, "[m³]");
            VOLUME_MAX_VALUE = new ObjVal<double>(0, nameDescService, 1067, new DoubleUInt32DataBinary(UNITS, UnitsMode.Volume), null, null, "[m³]");
            // Overwrites the raw bytes with four 0xFF bytes, the largest UInt32 (4294967295).
            // Because every byte is the same, host byte order does not matter, and the double
            // shown is that count decoded under the current units.
            VOLUME_MAX_VALUE.RawValue = BitConverter.GetBytes(uint.MaxValue);
            // Offsets use the signed Int32 converter, unlike the unsigned counters, so a negative
            // offset can be represented.
            COMMAND_VOLUME_OFFSET = new ObjVal<double>(0, nameDescService, 1030, new DoubleInt32DataBinary(UNITS, UnitsMode.Volume), null, null, "[m³]");
            ENERGY = new ObjVal<double>(0, nameDescService, 1031, new DoubleUInt32DataBinary(UNITS, UnitsMode.Energy), null, null, "[kWh]");
            COMMAND_ENERGY_OFFSET = new ObjVal<double>(0, nameDescService, 1032, new DoubleInt32DataBinary(UNITS, UnitsMode.Energy), null, null, "[kWh]");
            // Calorific value ignores UNITS and is read with a little-endian UInt16 converter.
            CALORIFIC_VALUE = new ObjVal<UInt16>(0, nameDescService, 513, new UInt16DataBinary(true), null, null, "[Wh/m³]");
            // The archive's columns are the clock supplied by the caller plus VOLUME and ENERGY,
            // so each row's time comes from that outside object.
            COUNTERS_ARCHIVE =
                new ObjTabRing(new Obj[] { clock, VOLUME, ENERGY }, null, 170, nameDescService, 1536);
            COUNTERS_REGISTRATION_PERIOD =
                new ObjVal<RegPeriod>(
                   RegPeriod.Minutes_60, nameDescService, 257, new EnumDataBinary<RegPeriod>());
            COUNTERS_ARCHIVE_LAST_TIME =
                new ObjVal<DateTime>(
                    new DateTime(1970, 1, 1), nameDescService, 1033, new DateTimeDataBinary());
            COUNTERS_ARCHIVE_LAST_VOLUME =
                new ObjVal<double>(
                     0, nameDescService, 1034, new DoubleUInt32DataBinary(UNITS, UnitsMode.Volume), null, null, "[m³]");
            COUNTERS_ARCHIVE_LAST_ENERGY =
                new ObjVal<double>(0, nameDescService, 1035, new DoubleUInt32DataBinary(UNITS, UnitsMode.Energy), null, null, "[kWh]");


            // The four compressed usage arrays start empty and decode per period or per month
            // through PeriodUsage and MonthUsage with the shared UNITS.
            PERIOD_VOLUME_USAGE_COMPRESSED = new ObjVal<float[]>(new float[] { }, nameDescService, 1283, new PeriodUsage(UNITS, UnitsMode.Volume), null, null, "[m³]");
            PERIOD_ENERGY_USAGE_COMPRESSED = new ObjVal<float[]>(new float[] { }, nameDescService, 1284, new PeriodUsage(UNITS, UnitsMode.Energy), null, null, "[kWh]");
            MONTH_VOLUME_USAGE_COMPRESSED = new ObjVal<float[]>(new float[] { }, nameDescService, 1285, new MonthUsage(UNITS, UnitsMode.Volume), null, null, "[m³]");
            MONTH_ENERGY_USAGE_COMPRESSED = new ObjVal<float[]>(new float[] { }, nameDescService, 1286, new MonthUsage(UNITS, UnitsMode.Energy), null, null, "[kWh]");

            UNITS.PropertyChanged += this.UNITS_PropertyChanged;
        }

        /// <summary>
        /// Acts only on a change of the Value property; other notifications from UNITS are ignored.
        /// </summary>
        private void UNITS_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // Refreshes each of the eleven members built with UNITS. A new member that reads
                // UNITS needs a line here, or it will not be refreshed when the units change.
                VOLUME.RefreshValues();
                COMMAND_VOLUME_OFFSET.RefreshValues();
                ENERGY.RefreshValues();
                COMMAND_ENERGY_OFFSET.RefreshValues();
                COUNTERS_ARCHIVE_LAST_VOLUME.RefreshValues();
                COUNTERS_ARCHIVE_LAST_ENERGY.RefreshValues();
                VOLUME_MAX_VALUE.RefreshValues();
                PERIOD_VOLUME_USAGE_COMPRESSED.RefreshValues();
                PERIOD_ENERGY_USAGE_COMPRESSED.RefreshValues();
                MONTH_VOLUME_USAGE_COMPRESSED.RefreshValues();
                MONTH_ENERGY_USAGE_COMPRESSED.RefreshValues();
            }
        }
    }
}
