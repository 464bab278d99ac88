/*
 * Builds the periodic and monthly archive definitions and their ring tables for a CRS04ObjSet. The
 * constructor casts the passed set and calls the two column builders. Each builder returns an
 * ordered list of object IDs: a few fixed leading columns, then optional blocks added in the fixed
 * order V, E, Z, P, D, S, G, depending on which DEVICE_FEATURES flags are set. Each ID list
 * becomes an ObjDefinition, and that definition's Definition is then passed to an ObjTabRing, so
 * the definitions must exist before the rings. Columns are computed once, from the DEVICE_FEATURES
 * value present at construction.
 */
using SmartGas.Common;
using SmartGas.Helpers;
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.Objects
{
    [Serializable]
    public class CRS04TempArchiveGroup : StdObjListGroup
    {
        /// <summary>
        /// Holds the set cast with "as", so it is null when the passed set is not a CRS04ObjSet;
        /// the column builders then dereference members of that null set.
        /// </summary>
        private CRS04ObjSet objList;

        public override string Name
        => "SG_2023 Archiwa";

        public override string Description
        => "Obiekty z nowelizacji SMART-GAS 2023 zawierające archiwa";

        public override string Image
        => "sgcrstemp";

        /// <summary>
        /// The ID lists are built only here, so a later change to DEVICE_FEATURES does not alter
        /// the columns of this instance.
        /// </summary>
        public CRS04TempArchiveGroup(IObjDefinitions nameDescService, StdObjSet objList)
        {
            //Pobierz wkaźnik do CRS04ObjSet
            this.objList = objList as CRS04ObjSet;

            // Each definition is built from the ID list returned for the current feature flags;
            // the monthly one below follows the same pattern with its own builder.
            PERIODIC_DATA_ARCHIVE_DEF = new ObjDefinition(objList, GetValsArchivePeriodic(objList as CRS04ObjSet),
                new ObjDefFunc("PERIODIC_DATA_ARCHIVE_DEF", "Definicja wiersza w archiwum periodycznym, zależna od DEVICE_FEATURES, stała, niezmienna", true, false, ObjRequirement.R), 1330);
            MONTHLY_DATA_ARCHIVE_DEF = new ObjDefinition(objList, GetValsArchiveMonthly(objList as CRS04ObjSet),
                new ObjDefFunc("MONTHLY_DATA_ARCHIVE_DEF", "Definicja wiersza w archiwum miesięcznym, zależna od DEVICE_FEATURES, stała, niezmienna", true, false, ObjRequirement.R), 1331);
            // The rings take the Definition of the objects created just above, which is why the
            // definitions are assigned first; 1024 is passed to each ring as given.
            PERIODIC_DATA_ARCHIVE = new ObjTabRing(PERIODIC_DATA_ARCHIVE_DEF.Definition, null, 1024, new ObjDefFunc("PERIODIC_DATA_ARCHIVE", "Archiwum okresowe", true, false, ObjRequirement.R), 1554);
            MONTHLY_DATA_ARCHIVE = new ObjTabRing(MONTHLY_DATA_ARCHIVE_DEF.Definition, null, 1024, new ObjDefFunc("MONTHLY_DATA_ARCHIVE", "Archiwum miesięczne", true, false, ObjRequirement.R), 1555);
        }

        public ObjDefinition PERIODIC_DATA_ARCHIVE_DEF { get; private set; }
        public ObjTabRing PERIODIC_DATA_ARCHIVE { get; private set; }
        public ObjDefinition MONTHLY_DATA_ARCHIVE_DEF { get; private set; }
        public ObjTabRing MONTHLY_DATA_ARCHIVE { get; private set; }

        /// <summary>
        /// Returns the periodic row columns in order: six fixed IDs, then one block per set feature
        /// flag. For example, with only V set the list has 6 + 6 = 12 IDs, and with V, E and D set
        /// it has 6 + 6 + 3 + 3 = 18.
        /// </summary>
        public ushort[] GetValsArchivePeriodic(CRS04ObjSet objList)
        {
            List<ushort> outVals = new List<ushort>();

            //Zawsze
            outVals.Add(objList.CRS04Temp2Group.DEVICE_FEATURES_READOUT.Id); //nieklasyczne, cechy układu mają być Readout
            outVals.Add(objList.StatusObjGroup.STATUS_LATCHED.Id); //1. Clasical
            outVals.Add(objList.CountersUsageObjGroup.UNITS.Id); //2. |
            outVals.Add(objList.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_TIME.Id); //4. Clasical
            outVals.Add(objList.CountersUsageObjGroup.COUNTERS_REGISTRATION_PERIOD.Id); //3. Clasical
            //Sztucznie dodany zegar (w oryginalnej bsd wykorzystywany zegar z grupy RTC)
            outVals.Add(objList.ClockObjGroup.CLOCK.Id); //ADDED!

            // Each test masks with one flag and compares against it, so a block is added only when
            // all bits of that flag are set; blocks are independent of each other.
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.V) == DeviceFeaturesOptions.V)
            {
                outVals.Add(objList.CountersUsageObjGroup.PERIOD_VOLUME_USAGE_COMPRESSED.Id); //5. Clasical
                outVals.Add(objList.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_VOLUME.Id); //6. Clasical
                outVals.Add(objList.FlowObjGroup.HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED.Id); //7. Clasical
                outVals.Add(objList.FlowObjGroup.HOURLY_FLOW_PERIOD_LATCHED.Id); //8. Clasical
                outVals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED.Id); //9. Clasical
                outVals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_PERIOD_LATCHED.Id); //10. Clasical
            }
            // Blocks are appended in this fixed order, and the position of an ID in the array is
            // its column position in the row.
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.E) == DeviceFeaturesOptions.E)
            {
                outVals.Add(objList.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_ENERGY.Id); //11. Clasical
                outVals.Add(objList.CountersUsageObjGroup.CALORIFIC_VALUE.Id); //12. Clasical
                outVals.Add(objList.CountersUsageObjGroup.PERIOD_ENERGY_USAGE_COMPRESSED.Id); //13. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.Z) == DeviceFeaturesOptions.Z)
            {
                outVals.Add(objList.ValveObjGroup.VALVE_STATE.Id); //14. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.P) == DeviceFeaturesOptions.P)
            {
                outVals.Add(objList.PrepaidObjGroup.PREPAID_TOPUP_ID.Id); //31. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.D) == DeviceFeaturesOptions.D)
            {
                outVals.Add(objList.DiagnosticsObjGroup.BATTERY_LEVEL.Id); //19. Clasical
                outVals.Add(objList.ModemObjGroup.GSM_QUALITY.Id); //20. Clasical
                outVals.Add(objList.DiagnosticsObjGroup.TEMPERATURE.Id); //21. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.S) == DeviceFeaturesOptions.S)
            {
                outVals.Add(objList.ModemObjGroup.MODEM_SMS_SENT.Id); //22. Clasical
                outVals.Add(objList.ModemObjGroup.MODEM_SMS_RECEIVED.Id); //23. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.G) == DeviceFeaturesOptions.G)
            {
                outVals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_SENT.Id); //24. Clasical
                outVals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_RECEIVED.Id); //25. Clasical
            }

            return outVals.ToArray();
        }

        /// <summary>
        /// Mirrors the periodic builder with month and daily-latch objects, but it has five fixed
        /// leading columns instead of six. For example, with V and Z set the list has 5 + 6 + 1 =
        /// 12 IDs.
        /// </summary>
        public ushort[] GetValsArchiveMonthly(CRS04ObjSet objList)
        {
            List<ushort> outVals = new List<ushort>();

            //Zawsze
            outVals.Add(objList.CRS04Temp2Group.DEVICE_FEATURES_READOUT.Id);
            outVals.Add(objList.StatusObjGroup.STATUS_LATCHED.Id); //1. Clasical
            outVals.Add(objList.CountersUsageObjGroup.UNITS.Id); //2. Clasical
            // Takes the place of the periodic archive last-time and registration-period columns
            // with a single daily-latch time column.
            outVals.Add(objList.ArchiveTimeObjGroup.LAST_DAILY_LATCH_TIME.Id); //3. (zmiana czasu archiwizacji)
            //Sztucznie dodany zegar (w oryginalnej bsd wykorzystywany zegar z grupy RTC)
            outVals.Add(objList.ClockObjGroup.CLOCK.Id); //ADDED!

            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.V) == DeviceFeaturesOptions.V)
            {
                outVals.Add(objList.CountersUsageObjGroup.MONTH_VOLUME_USAGE_COMPRESSED.Id); //5. Clasical
                // Uses the daily-latch volume where the periodic builder uses the counters archive
                // last volume.
                outVals.Add(objList.ArchiveTimeObjGroup.LAST_DAILY_LATCH_VOLUME.Id); //6. (miesiąc wolumen)
                outVals.Add(objList.FlowObjGroup.HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED.Id); //7. Clasical
                outVals.Add(objList.FlowObjGroup.HOURLY_FLOW_MONTHLY_LATCHED.Id); //8. Clasical
                outVals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED.Id); //9. Clasical
                outVals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_MONTHLY_LATCHED.Id); //10. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.E) == DeviceFeaturesOptions.E)
            {
                // Uses the daily-latch energy where the periodic builder uses the counters archive
                // last energy.
                outVals.Add(objList.ArchiveTimeObjGroup.LAST_DAILY_LATCH_ENERGY.Id); //11. (na licznikach energia chwilowa)
                outVals.Add(objList.CountersUsageObjGroup.CALORIFIC_VALUE.Id); //12. Clasical
                outVals.Add(objList.CountersUsageObjGroup.MONTH_ENERGY_USAGE_COMPRESSED.Id); //13. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.Z) == DeviceFeaturesOptions.Z)
            {
                outVals.Add(objList.ValveObjGroup.VALVE_STATE.Id); //14. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.P) == DeviceFeaturesOptions.P)
            {
                outVals.Add(objList.PrepaidObjGroup.PREPAID_TOPUP_ID.Id); //31. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.D) == DeviceFeaturesOptions.D)
            {
                outVals.Add(objList.DiagnosticsObjGroup.BATTERY_LEVEL.Id); //19. Clasical
                outVals.Add(objList.ModemObjGroup.GSM_QUALITY.Id); //20. Clasical
                outVals.Add(objList.DiagnosticsObjGroup.TEMPERATURE.Id); //21. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.S) == DeviceFeaturesOptions.S)
            {
                outVals.Add(objList.ModemObjGroup.MODEM_SMS_SENT.Id); //22. Clasical
                outVals.Add(objList.ModemObjGroup.MODEM_SMS_RECEIVED.Id); //23. Clasical
            }
            if ((objList.CRS04Temp2Group.DEVICE_FEATURES.Value & DeviceFeaturesOptions.G) == DeviceFeaturesOptions.G)
            {
                outVals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_SENT.Id); //24. Clasical
                outVals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_RECEIVED.Id); //25. Clasical
            }
            return outVals.ToArray();
        }
    }
}
