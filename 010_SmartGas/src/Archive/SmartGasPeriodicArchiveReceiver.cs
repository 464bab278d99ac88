/*
 * Reads archived meter data for a time range and returns it as ArchiveData rows. GetData first
 * rebuilds ArchiveConfigColumns from the flags in ReadDataConfiguration. selectDataRange then
 * flattens the columns of the checked entries into a PrepareAllData request, and the response is
 * written through a SmartGasDAO. When that option is set and the range reaches into the last day,
 * current data is also read and handed to the DAO before the archive rows are inserted. The column
 * list is instance state, so it must be filled before selectDataRange runs.
 */
using SmartGas.Common;
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.Archive
{
    public class SmartGasPeriodicArchiveReceiver : IDataArchiveReceiver
    {
        #region Contructor

        private SmartGasBase _sG;
        /// <summary>
        /// Rebuilt on every GetData call and read by selectDataRange; each entry pairs a checked
        /// flag with the columns requested for that option.
        /// </summary>
        public List<ArchiveConfigItem> ArchiveConfigColumns { get; private set; }
        public SmartGasPeriodicArchiveReceiver(SmartGasBase sG)
        {
            _sG = sG;
        }

        #endregion

        #region GetData
        public ArchiveData[] GetData(DateTime startTime, DateTime stopTime, ReadDataConfiguration config)
        {
             SmartGasDAO db = new SmartGasDAO();

             ArchiveConfigColumns = new List<ArchiveConfigItem>();
             // This first entry is always checked, so these five base columns are requested
             // whatever the configuration holds. Example: with only the volume and energy flags
             // set and no common object, the request holds these five plus the columns of those
             // two entries.
             ArchiveConfigColumns.Add(new ArchiveConfigItem(true, SmartGasDic.UNITS, SmartGasDic.CLOCK, SmartGasDic.STATUS_LATCHED, SmartGasDic.COUNTERS_ARCHIVE_LAST_TIME,
                                                            SmartGasDic.COUNTERS_REGISTRATION_PERIOD));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isCalorificValuechkd, SmartGasDic.CALORIFIC_VALUE));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isValveStatechkd , SmartGasDic.VALVE_STATE ));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isPrepaidIdchkd, SmartGasDic.PREPAID_TOPUP_ID));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isTemperaturechkd , SmartGasDic.TEMPERATURE ));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isBatterychkd , SmartGasDic.BATTERY_LEVEL ));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isGSMQualitychkd , SmartGasDic.GSM_QUALITY));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isSMSRecievedchkd, SmartGasDic.MODEM_SMS_RECEIVED ));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isSMSSendchkd , SmartGasDic.MODEM_SMS_SENT ));

             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isVolumechkd , SmartGasDic.COUNTERS_ARCHIVE_LAST_VOLUME, SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isMaxHourlyUsagechkd, SmartGasDic.HOURLY_FLOW_PERIOD_LATCHED , SmartGasDic.HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isMaxTempUsagechkd, SmartGasDic.TEMPORARY_FLOW_PERIOD_LATCHED , SmartGasDic.TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED));
             ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isEnergychkd, SmartGasDic.PERIOD_ENERGY_USAGE_COMPRESSED , SmartGasDic.COUNTERS_ARCHIVE_LAST_ENERGY));

             if (config.isCommonObjUsed)
                 ArchiveConfigColumns.Add(new ArchiveConfigItem(true, SmartGasDic.TIME_ZONE_OFFSET));
            
            IPrepareData selectRange = selectDataRange(startTime, stopTime);
            (selectRange as PrepareAllData).AddColumnsWhenAllColumnsAreChecked = !config.isSavingModeOff;
            (selectRange as PrepareAllData).UseEvmeLixSpecialObject = config.isCommonObjUsed;

            ObjTabReturnData collectData = selectRange.GetResponse();

            // Current data is read only when that option is set and stopTime is later than one day
            // before the local clock now.
            if (config.isDataCurrentchkd && stopTime > DateTime.Now - TimeSpan.FromDays(1))
            {
                PrepareCurrentData currentData = new PrepareCurrentData(_sG, true, config.isCommonObjUsed);
                var current = currentData.GetResponse();
                if (current != null)
                    db.prepareDataCurrent(current);
            }

            // New archive objects are inserted and the DAO's table is returned. Without them, any
            // rows the table already holds are returned, and an empty result ends in an exception.
            if (collectData != null && collectData.Objects.Count > 0)
            {
                db.InsertDataArchive(collectData.Objects);
                return db.db.ArchiveDataTable.ToArray();
            }
            else if (db != null && db.db != null && db.db.ArchiveDataTable != null && db.db.ArchiveDataTable.Count > 0)
            {
                return db.db.ArchiveDataTable.ToArray();
            }

            throw new Exception("Brak Danych do wczytania");
        }
        private IPrepareData selectDataRange(DateTime startTime, DateTime stopTime)
        {
            // Only entries whose itemChecked is true contribute, and their columns are
            // concatenated in list order.
            return new PrepareAllData(_sG, ArchiveConfigColumns.Where(w => w.itemChecked).SelectMany(z => z.columns.Select(y => y)).ToArray(), true, startTime, stopTime);
        }
        #endregion
    }
}
