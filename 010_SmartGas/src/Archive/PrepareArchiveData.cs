/*
 * Reads one archive object for a time range and column set, building the rows backwards in time
 * through a synchronous chain of requests. GetResponse creates the result container and sends the
 * first request. Each reply is assigned to Objs, whose setter either stores the rows via
 * MenageResponse or, when the device reports the answer too large, halves the window and asks
 * again. GetResponse returns only after this chain stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas.Objects;
namespace SmartGas.Archive
{
    /// <summary>
    /// Klasa analizuje polecenia użytkownika oraz przekazuje je do funkcji zwirającej dane z archiwum.
    /// </summary>
    internal class PrepareArchiveData : IPrepareData
    {
        private ObjTabList _objTab;
        private TBL_ACC_TIME _mainSelection;
        private ObjTabReturnData objReturnData;
        private TBL_ACC_COLS _additionalSelection;
        public List<ushort> ColumnSelections;
        /// <summary>
        /// Zero until the first too-large reply; afterwards it is the current window length, halved
        /// on each further too-large reply.
        /// </summary>
        private TimeSpan _step;
        private SmartGasSender.ISender _sender;

        private Obj[] _objs;

        public DateTime StartTime
        {
            get
            {
                return _mainSelection.StartTime;
            }
            set
            {
                _mainSelection.StartTime = value;
            }
        }
        public DateTime StopTime
        {
            get
            {
                return _mainSelection.StopTime;
            }
            set
            {
                _mainSelection.StopTime = value;
            }
        }

        /// <summary>
        /// Guards _objs. C# locks are reentrant, so the setter can call SendRequest and assign Objs
        /// again on the same thread without deadlocking.
        /// </summary>
        object lockObj = new object();
        public PrepareArchiveData(ObjTabList objTab, DateTime startTime, DateTime stopTime, List<ushort> columnSelections, SmartGasSender.ISender sender)
        {
            ColumnSelections = columnSelections;
            _objTab = EvmeLix.SerializerHelpers.DeepClone(objTab);
            _mainSelection = new TBL_ACC_TIME(startTime, stopTime);
            _additionalSelection = new TBL_ACC_COLS(ColumnSelections.ToArray());
            _sender = sender;
        }

        Obj[] Objs
        {
            get
            {
                lock (lockObj)
                {
                    return _objs;
                }
            }
            set
            {
                lock (lockObj)
                {

                    // A reply is stored only when its last element reports OBJD_OK and its first
                    // ValueStr differs from the stored reply. An identical repeated reply
                    // therefore does not trigger another round.
                    if (value != null && (ObjErrorCode)value.LastOrDefault().LastOperation == ObjErrorCode.OBJD_OK)
                    {
                        if (Objs == null || _objs!=null && _objs.Count() >0 && value.Count()>0 && !_objs[0].ValueStr.Equals(value[0].ValueStr))
                        {
                            _objs = value;
                            MenageResponse();
                        }
                    }
                    else if (value != null && value.LastOrDefault().LastOperation == ObjErrorCode.OBJD_ERR_TOO_LARGE)
                    {
                        // Example: a 1–31 Jan request that is too large sets the step to 30 days,
                        // halves it to 15, and moves StartTime to 16 Jan before resending. Replies
                        // with other error codes stop the chain and keep the rows collected so
                        // far.
                        if (_step.Ticks == 0)
                        {
                            _step = StopTime - StartTime;
                        }
                        _step = new TimeSpan(_step.Ticks / 2);
                        StartTime = StopTime - _step;
                        SendRequest();
                    }

                }
            }
        }

        private void MenageResponse()
        {
            // Only replies whose first element is an ObjTabList add rows.
            if (Objs.Length > 0 && (object)Objs[0] is ObjTabList)//odpowiedź ObjTabList
            {
                ObjTabList objTabList2;
                objTabList2 = (object)Objs[0] as ObjTabList;
                //rejestracja danych archiwalnych
                if (objTabList2.ObjSaved != null && objTabList2.ObjSaved.Count > 0)
                {

                    // Inserting at index 0 from the last item down keeps the block's order and
                    // places it before earlier, later-dated blocks. Example: [d20,d21] plus saved
                    // [d10,d11] becomes [d10,d11,d20,d21].
                    for (int i = objTabList2.ObjSaved.Count - 1; i >= 0; --i)
                    {
                        objReturnData.Objects.Insert(0, objTabList2.ObjSaved[i]);
                    }

                    var res2 = objTabList2.Selections.Where(w => w.Code == 1 || w.Code == 6).FirstOrDefault();
                    if (res2 != null)
                    {
                        DateTime selectedStart;
                        if (res2 is TBL_ACC_TIME)
                        {
                            selectedStart = (res2 as TBL_ACC_TIME).StartTime;
                        }
                        else
                        {
                            selectedStart = (res2 as TBL_ACC_TIME_BACK_REL_Response).StartTime;
                        }

                        // If the device reports a start different from the one requested, the next
                        // request ends 1 ms before that reported start.
                        if (StartTime.Ticks - selectedStart.Ticks != 0 && StartTime < StopTime && selectedStart < StopTime)
                        {
                            StopTime = selectedStart - TimeSpan.FromMilliseconds(1);
                            SendRequest();
                        }
                    }
                }

            }
        }


        private void SendRequest()
        {
            // Uses the overall start on the first request, when the window would begin before the
            // overall start, or when less than one step remains. Otherwise the window is StopTime
            // minus the step.
            if (_step.Ticks == 0 || StartTime < objReturnData.StartTime || objReturnData.StartTime > StopTime - _step)
            {
                StartTime = objReturnData.StartTime;
            }
            else
            {
                StartTime = StopTime - _step;
            }
            TableOption[] options = null ;
            if (!AddColumnsWhenAllColumnsAreChecked)
            {
                // When the requested columns match the object's ObjToSave ids in any order, only
                // the time selection is sent, unless AddColumnsWhenAllColumnsAreChecked forces the
                // column selection as well.
                if( _objTab.ObjToSave.Select(w=>w.Id).OrderBy(z=>z).SequenceEqual(_additionalSelection.Columns.OrderBy(z=>z)))
                {
                    options = new TableOption[] { _mainSelection };
                }
                else
                {
                    options = new TableOption[]{_mainSelection, _additionalSelection   };
                }
            }
            else
            {
                options = new TableOption[]{_mainSelection, _additionalSelection   };
            }
            _objTab.Selections =  options;
            
            IObjBase obj = _objTab.PreapareGetRequest();
            
            // The reply is assigned straight to Objs, so processing and any follow-up request
            // happen inside this call.
            Objs = _sender.GetResponse(new IObjBase[] { obj });
        }

        public bool AddColumnsWhenAllColumnsAreChecked { get; set; }
        public ObjTabReturnData GetResponse()
        {
            // At this point StartTime is still the constructor's start, so objReturnData keeps the
            // full range, which SendRequest uses as its lower bound.
            objReturnData = new ObjTabReturnData(StartTime, StopTime);
            SendRequest();
            return objReturnData;
        }
        
    }
}
