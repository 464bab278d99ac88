/*
 * Chooses which archive to read for a date range and column list, and hands each read to
 * PrepareArchiveData. GetResponse picks between daily and monthly reads, and between the CRS04
 * "all" archives and the standard ones. A standard daily read may query the volume and energy
 * archives separately. Results go into two properties whose setters append the second result as an
 * extra column of the first once both hold the same number of rows. GetResponse clears the shared
 * stop event first, so a stop raised during the daily volume read skips the energy read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas.Common;
using SmartGas.Objects;

namespace SmartGas.Archive
{
    /// <summary>
    /// Klasa analizuje polecenia użytkownika oraz przekazuje je do funkcji zwirającej dane z archiwum.
    /// </summary>
    public class PrepareAllData : IPrepareData
    {
        ObjTabReturnData _response;
        ObjTabReturnData _response2;
        /// <summary>
        /// The setter ignores null or a value whose Objects is null and keeps the previous result.
        /// When Response2 already holds the same number of rows, those rows are added as a column
        /// to the new value.
        /// </summary>
        ObjTabReturnData Response
        {
            get
            {
                return _response;
            }
            set
            {
                if (value != null && value.Objects != null)
                {
                    _response = value;
                    if (Response2 != null && Response2.Objects != null
                        && Response.Objects.Count == Response2.Objects.Count)
                    {
                        Response.AddColumn(Response2.Objects.ToList());
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors Response: whichever of the pair is assigned second triggers the column merge,
        /// provided both row counts are equal.
        /// </summary>
        ObjTabReturnData Response2
        {
            get
            {
                return _response2;
            }
            set
            {
                if (value != null && value.Objects != null)
                {
                    _response2 = value;
                    if (Response != null && Response.Objects != null
                        && Response.Objects.Count == Response2.Objects.Count)
                    {
                        Response.AddColumn(Response2.Objects.ToList());
                    }
                }
            }
        }

        /// <summary>
        /// These four fields are set once by the constructor and reused by every archive query.
        /// </summary>
        SmartGasBase _sG;
        bool _isDaily;
        DateTime _beginDate;
        DateTime _endDate;

        bool _useEvmeLixSpecialObject;
        public bool UseEvmeLixSpecialObject
        {
            get
            {
                return _useEvmeLixSpecialObject;
            }
            set
            {
                _useEvmeLixSpecialObject = value;
            }
        }

        public PrepareAllData(SmartGasBase sg, ushort[] columns, bool isDaily, DateTime start, DateTime stop)
        {
            _beginDate = start;
            _endDate = stop;
            _isDaily = isDaily;
            _sG = sg;
            Columns = columns;
        }

        public bool AddColumnsWhenAllColumnsAreChecked { get; set; }

        /// <summary>
        /// Reads one archive with all configured columns. Because the result passes through the
        /// Response setter, a result with null Objects leaves the earlier Response in place, and
        /// that earlier value is what gets returned.
        /// </summary>
        private ObjTabReturnData OneObjectArchive(ObjTabRing dataObj)
        {
            List<ushort> columns = new List<ushort>();
            columns.AddRange(Columns);
            var pad = new PrepareArchiveData(dataObj, _beginDate, _endDate, columns, _sG.SmartGasSenderIsolated);
            pad.AddColumnsWhenAllColumnsAreChecked = this.AddColumnsWhenAllColumnsAreChecked;
            Response = pad.GetResponse();
            return Response;
        }


        /// <summary>
        /// Standard daily read. With columns {VOLUME, ENERGY, X}, the volume archive gets {VOLUME,
        /// X} and the energy archive gets {ENERGY} alone. Equal row counts then join the energy
        /// values as a column. With the energy column but no volume column, the whole list goes to
        /// the energy archive; otherwise it goes to the volume archive.
        /// </summary>
        public ObjTabReturnData Daily()
        {
            var energyArchive = _sG.ObjSet.DataStructuresGroup.PERIODIC_ENERGY_DATA_ARCHIVE;
            var volumeArchive = _sG.ObjSet.DataStructuresGroup.PERIODIC_VOLUME_DATA_ARCHIVE;
            List<ushort> columns = new List<ushort>();
            columns.AddRange(Columns);
            // Resets both results so a merge can only involve data from this call. The setters
            // skip a value whose Objects is null, so this only takes effect when a new
            // ObjTabReturnData has an Objects list.
            Response = new ObjTabReturnData();
            Response2= new ObjTabReturnData();
            if (columns.Contains(SmartGasDic.PERIOD_ENERGY_USAGE_COMPRESSED))
            {
                if (columns.Contains(SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED))
                {
                    columns.Remove(SmartGasDic.PERIOD_ENERGY_USAGE_COMPRESSED);
                    var pad1 = new PrepareArchiveData(volumeArchive, _beginDate, _endDate, columns, _sG.SmartGasSenderIsolated);
                    pad1.AddColumnsWhenAllColumnsAreChecked = this.AddColumnsWhenAllColumnsAreChecked;
                    Response = pad1.GetResponse();

                    // WaitOne(0) polls the stop event without blocking. If it is signalled, null
                    // is returned and the energy archive is never read.
                    if (_sG.StopEvent.WaitOne(0, false))
                        return null;

                    var pad2 = new PrepareArchiveData(energyArchive, _beginDate, _endDate, new List<ushort>() { SmartGasDic.PERIOD_ENERGY_USAGE_COMPRESSED }, _sG.SmartGasSenderIsolated);
                    pad2.AddColumnsWhenAllColumnsAreChecked = this.AddColumnsWhenAllColumnsAreChecked;
                    Response2 = pad2.GetResponse();
                }
                else
                {
                    var pad1 = new PrepareArchiveData(energyArchive, _beginDate, _endDate, columns, _sG.SmartGasSenderIsolated);
                    pad1.AddColumnsWhenAllColumnsAreChecked = this.AddColumnsWhenAllColumnsAreChecked;
                    Response = pad1.GetResponse();
                }
            }
            else
            {
                var pad1 = new PrepareArchiveData(volumeArchive, _beginDate, _endDate, columns, _sG.SmartGasSenderIsolated);
                pad1.AddColumnsWhenAllColumnsAreChecked = this.AddColumnsWhenAllColumnsAreChecked;
                Response = pad1.GetResponse();
            }
            return Response;
        }

        public ushort[] Columns
        {
            get;
            private set;
        }
        /// <summary>
        /// Entry point: a daily or monthly read, through either the CRS04 special objects or the
        /// standard data structures group.
        /// </summary>
        public ObjTabReturnData GetResponse()
        {
            // Clears any earlier stop signal so Daily reacts only to a stop raised during this
            // call.
            _sG.StopEvent.Reset();
            if (_isDaily)
            {
                // The special path casts ObjSet to CRS04ObjSet, which throws InvalidCastException
                // for any other object set type.
                if (UseEvmeLixSpecialObject)
                {
                    return OneObjectArchive(((CRS04ObjSet)_sG.ObjSet).CRS04TempGroup.DAILY_ARCHIVE_ALL);
                }
                else
                {
                    return Daily();
                }
            }
            else
            {
                if (UseEvmeLixSpecialObject)
                {
                    return OneObjectArchive(((CRS04ObjSet)_sG.ObjSet).CRS04TempGroup.MONTHLY_ARCHIVE_ALL);
                }
                else
                {
                    return OneObjectArchive(_sG.ObjSet.DataStructuresGroup.MONTHLY_ARCHIVE);
                }
            }
        }
    }
}
