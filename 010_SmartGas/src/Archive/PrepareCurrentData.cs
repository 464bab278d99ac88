/*
 * Reads the meter's current daily or monthly data through the sender in one call. Without common
 * objects it requests the separate data structures and then the clock, with the clock last in both
 * cases. With common objects it sends a single CRS04 data object instead. GetResponse remembers
 * each accepted response and throws when the next one equals it.
 */
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.Archive
{
    public class PrepareCurrentData
    {
        private SmartGasBase _sG;
        bool _isDaily;
        bool _isCommonObjUsed;
        /// <summary>
        /// Last accepted response; it is null until the first call, so the first response is never
        /// rejected.
        /// </summary>
        Obj[] previouseResponse = null;

        public PrepareCurrentData(SmartGasBase sg, bool isDaily, bool isCommonObjUsed = false)
        {
            _isDaily = isDaily;
            _sG = sg;
            _isCommonObjUsed = isCommonObjUsed;
        }

        private Obj[] EvmeLixObj(IObjBase currentCommonObj)
        {
            return _sG.SmartGasSender.GetResponse(new[]
                {
                    currentCommonObj
                });
        }

        private Obj[] Monthly()
        {
            List<IObjBase> objs = new List<IObjBase>();
            IObjBase MonthyDataCurrent = _sG.ObjSet.DataStructuresGroup.MONTHLY_DATA_CURRENT.PreapareGetRequest();
            IObjBase clock = _sG.ObjSet.ClockObjGroup.CLOCK.PreapareGetRequest();

            objs.Add(MonthyDataCurrent);
            objs.Add(clock);
            return _sG.SmartGasSender.GetResponse(objs.ToArray());
        }

        public Obj[] Daily()
        {
            List<IObjBase> objs = new List<IObjBase>();
            IObjBase PeriodEn = _sG.ObjSet.DataStructuresGroup.PERIODIC_ENERGY_DATA_CURRENT.PreapareGetRequest();
            IObjBase PeriodVol = _sG.ObjSet.DataStructuresGroup.PERIODIC_VOLUME_DATA_CURRENT.PreapareGetRequest();
            IObjBase HourlyUsageCur = _sG.ObjSet.FlowObjGroup.HOURLY_USAGE_CURRENT.PreapareGetRequest();
            IObjBase clock = _sG.ObjSet.ClockObjGroup.CLOCK.PreapareGetRequest();

            objs.Add(PeriodEn);
            objs.Add(PeriodVol);
            objs.Add(HourlyUsageCur);
            objs.Add(clock);
            return _sG.SmartGasSender.GetResponse(objs.ToArray());
        }

        public Obj[] GetResponse()
        {
            _sG.StopEvent.Reset();
            Obj[] obj;
            if (_isDaily)
            {
                if (_isCommonObjUsed)
                {
                    // The common-object path casts ObjSet to CRS04ObjSet; any other set makes the
                    // cast yield null and this line throw NullReferenceException.
                    obj = EvmeLixObj((_sG.ObjSet as CRS04ObjSet).CRS04TempGroup.DAILY_DATA_CURRENT.PreapareGetRequest());
                }
                else
                {
                    obj = Daily();
                }
            }
            else
            {
                if (_isCommonObjUsed)
                {
                    obj = EvmeLixObj((_sG.ObjSet as CRS04ObjSet).CRS04TempGroup.MONTHLY_DATA_CURRENT.PreapareGetRequest());
                }
                else
                {
                    obj = Monthly();
                }
            }

            // SequenceEqual compares element by element with Equals, so it rejects a response that
            // matches the previous one in order. After a throw previouseResponse is kept, so the
            // next call is checked against the same earlier data.
            if (previouseResponse != null && previouseResponse.SequenceEqual(obj))
            {
                throw new Exception("Otrzymano identyczny pakiet danych");
            }

            previouseResponse = obj;
            return obj;
        }
    }
}
