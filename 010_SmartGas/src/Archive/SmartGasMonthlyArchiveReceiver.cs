/*
 * Answers a monthly archive request for one meter. It builds object-id groups from the caller's
 * check boxes and reads the matching records for the time range through PrepareAllData. It can
 * also append a current-data record. Everything is then converted into ArchiveData rows through a
 * fresh SmartGasDAO. ArchiveConfigColumns is rebuilt on each GetData call and must be filled
 * before selectDataRange runs, because that method reads it.
 */
using NLog;
using SmartGas.Common;
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;


namespace SmartGas.Archive
{
    public class SmartGasMonthlyArchiveReceiver : IDataArchiveReceiver
    {
        /// <summary>
        /// Passed to both PrepareAllData and PrepareCurrentData.
        /// </summary>
        SmartGasBase _sG;
        /// <summary>
        /// Groups of ids, each with a flag saying whether it is read; every GetData call rebuilds
        /// the list.
        /// </summary>
        public List<ArchiveConfigItem> ArchiveConfigColumns { get; private set; }

        public SmartGasMonthlyArchiveReceiver(SmartGasBase sG)
        {  
            _sG = sG;
        }        

        public ArchiveData[] GetData(DateTime startTime, DateTime stopTime, ReadDataConfiguration config)
        {
            SmartGasDAO dao = new SmartGasDAO();
            ArchiveConfigColumns = new List<ArchiveConfigItem>();
            // Always read, because prepareArchiveData times the monthly series and the maximum
            // flows from LAST_DAILY_LATCH_TIME.
            ArchiveConfigColumns.Add(new ArchiveConfigItem(true,
                new ushort[] {
                        SmartGasDic.UNITS,
                        SmartGasDic.CLOCK,
                        SmartGasDic.STATUS_LATCHED,
                        SmartGasDic.LAST_DAILY_LATCH_TIME
			            }));
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isCalorificValuechkd,
            new ushort[] {
                        SmartGasDic.CALORIFIC_VALUE
						    }));
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isValveStatechkd,
            new ushort[] {
                        SmartGasDic.VALVE_STATE
                            }));

            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isPrepaidIdchkd,
            new ushort[] {
                        SmartGasDic.PREPAID_TOPUP_ID
                            }));
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isTemperaturechkd,
            new ushort[] {
                        SmartGasDic.TEMPERATURE
                            }));
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isBatterychkd,
            new ushort[] {
                        SmartGasDic.BATTERY_LEVEL
                            }));
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isGSMQualitychkd,
            new ushort[] {
                        SmartGasDic.GSM_QUALITY
                            }));
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isSMSRecievedchkd,
            new ushort[] {
                        SmartGasDic.MODEM_SMS_RECEIVED
                            }));
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isSMSSendchkd,
            new ushort[] {
                        SmartGasDic.MODEM_SMS_SENT
                            }));


            // Each scalar shares a flag with its compressed monthly series, and that series is
            // timed from the latch time in the first group.
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isVolumechkd,
            new ushort[] {
                        SmartGasDic.LAST_DAILY_LATCH_VOLUME,
						SmartGasDic.MONTH_VOLUME_USAGE_COMPRESSED
				    }));
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isEnergychkd,
            new ushort[] {
                        SmartGasDic.LAST_DAILY_LATCH_ENERGY,
						SmartGasDic.MONTH_ENERGY_USAGE_COMPRESSED
				    }));
            // Each maximum is paired with its compressed time object, which prepareArchiveData
            // reads to date it.
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isMaxHourlyUsagechkd,
            new ushort[] {
                        SmartGasDic.HOURLY_FLOW_MONTHLY_LATCHED,
                        SmartGasDic.HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED
				    }));
            ArchiveConfigColumns.Add(new ArchiveConfigItem(config.isMaxTempUsagechkd,
            new ushort[] {
                        SmartGasDic.TEMPORARY_FLOW_MONTHLY_LATCHED,
                        SmartGasDic.TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED
				    }));

            // The time zone offset is read only with the common object; when present,
            // prepareArchiveData shifts every timestamp in the rows by it.
            if (config.isCommonObjUsed)
            {
                ArchiveConfigColumns.Add(new ArchiveConfigItem(true,
                new ushort[] {
                        SmartGasDic.TIME_ZONE_OFFSET,
                    }));
            }

            // selectDataRange always returns a PrepareAllData, so these casts succeed.
            IPrepareData prepare = selectDataRange(startTime, stopTime);
            (prepare as PrepareAllData).AddColumnsWhenAllColumnsAreChecked = !config.isSavingModeOff;
            (prepare as PrepareAllData).UseEvmeLixSpecialObject = config.isCommonObjUsed;
            ObjTabReturnData response = prepare.GetResponse();
            // Current data is added only when requested and when the range ends less than a day
            // before local now. Its object array is appended as one more record, so it goes
            // through the same row conversion as archived records.
            if (config.isDataCurrentchkd && stopTime > DateTime.Now - TimeSpan.FromDays(1))
            {
                PrepareCurrentData pC = new PrepareCurrentData(_sG, false, config.isCommonObjUsed);
                IObjDataComposite current = pC.GetResponse()?.FirstOrDefault() as IObjDataComposite;
                if (current != null)
                    response.Objects.Add(current.Value);
            }

            // Records present means each becomes a row. Otherwise rows are returned only if the
            // table already holds some, and if not, a plain Exception is thrown.
            if (response != null && response.Objects.Count > 0)
            {
                dao.InsertDataArchive(response.Objects);
                return dao.db.ArchiveDataTable.ToArray();
            }
            else
            {
                if (dao != null && dao.db != null && dao.db.ArchiveDataTable != null && dao.db.ArchiveDataTable.Count > 0)
                {
                    return dao.db.ArchiveDataTable.ToArray();
                }
                else
                {
                    throw new Exception("Brak Danych do wczytania");
                }
            }
        }

        /// <summary>
        /// Flattens the ids of every checked group into one array for PrepareAllData, covering
        /// startTime to stopTime.
        /// </summary>
        IPrepareData selectDataRange(DateTime startTime, DateTime stopTime)
        {
            IPrepareData prepare = new PrepareAllData(_sG,
                ArchiveConfigColumns.Where(w => w.itemChecked == true).SelectMany(z => z.columns.Select(y => (ushort)y)).ToArray(), false, startTime, stopTime);

            return prepare;
        }
    }
}
