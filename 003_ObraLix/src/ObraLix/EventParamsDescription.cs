/*
 * Turns one event's parameters into rows of position, name, description, status, value, unit and
 * extra text, using the parameter table for each definition and value format. An optional
 * IExtraInfo hook may rewrite value, unit and extra.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvmeLix;
using EvmeLix.GazModem;

namespace ObraLix
{
    public class EventParamsDescription
    {
        public Tuple<int, string, string, object, object, string, object>[] CreateEventDescription(EventGM3 evnt, DPVersion fndTableDesc, ZDVersion zdVer, IExtraInfo extraInf, bool showValueWhenStatusIsNoData)
        {

            var eventTable = new List<Tuple<int, string, string, object, object, string, object>>();

            // Passed by ref to the hook on every iteration, so an index parameter can steer how
            // later parameters of this event are decoded; parameter order therefore matters.
            DPItem valLastPar = null; 

            for (int idx = 0; idx < evnt.Parameters.Length; ++idx)
            {
                // Any parameter that is not a ValueItemGM2 throws InvalidCastException here.
                var par = (ValueItemGM2)evnt.Parameters[idx];

                var dpItem = fndTableDesc.DPItems.FirstOrDefault(w => w.Index == par.DPParam.Index);

                // Parameters with no table definition give no row, but idx still advances, so the
                // first column keeps the 1-based position in the event.
                if (dpItem != null)
                {
                    GazModemBaseElement gazModemBaseElem = new GazModemBaseElement(par, dpItem);

                    object valCalc = gazModemBaseElem.FormattedValue;

                    object extra = null;
                    // Unit can be changed by the extra info
                    string unit = dpItem.Unit;

                    if (extraInf != null)
                        extraInf.GenerateExtraInfo(fndTableDesc, zdVer, ref valLastPar, par, ref valCalc, ref extra, ref unit);


                    // With NoData status the value becomes an empty string unless the caller asks
                    // to keep it; the status is still reported.
                    if (par.Status == StatusVal.NoData && !showValueWhenStatusIsNoData)
                    {
                        valCalc = "";
                    }

                    eventTable.Add(new Tuple<int, string, string, object, object, string, object>(idx + 1,
                        dpItem.Name, dpItem.Description, par.Status, valCalc, unit, extra));
                }
            }

            // Both paths return a non-null array, which is empty when no parameter had a
            // definition.
            if (eventTable.Count > 0)
            {
                return eventTable.ToArray();
            }
            return new Tuple<int, string, string, object, object, string, object>[0];

        }
    }
}
