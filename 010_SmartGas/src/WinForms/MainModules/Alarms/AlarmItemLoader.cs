/*
 * Reads alarm rows from a device's ring table through an ISender and turns each row into an
 * AlarmItem. All three public queries reuse one private table object and set its Selections (none,
 * an index range or a time range) before preparing a get request, so calls on one instance share
 * that state. GetMostRecentAlarms walks the index range in chunks. For each chunk it calls
 * GetAlarm, which lowers the chunk size when the device answers with fewer rows than asked and
 * fetches the rest recursively. An optional ManualResetEvent lets another thread stop the chunked
 * read between chunks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SmartGas.Alarms;
using EvmeLix;
using NLog;
using SmartGasSender;
using SmartGas.Objects;

namespace SmartGas.WinForms.MainModules.Alarms
{
    public class AlarmItemLoader:IAlarmService
    {
        SmartGasSender.ISender _sender;
        ObjTabRing _alarm;
        ushort _step;
        /// <summary>
        /// Checked without waiting before each chunk in GetMostRecentAlarms; once it is signalled
        /// the loop ends and returns the rows read so far. When it is null, the read is never
        /// stopped this way.
        /// </summary>
        private ManualResetEvent stopEvent;
        static private NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public ManualResetEvent StopEvnt
        {
            set
            {
                stopEvent = value;
            }
            get
            {
                return stopEvent;
            }
        }

        public AlarmItemLoader(SmartGasSender.ISender sender, ObjTabRing alarm, ManualResetEvent ev = null)
        {
            _sender = sender;
            // Works on the object returned by DeepClone with its selections and saved rows
            // cleared, so each request starts without a selection.
            _alarm = alarm.DeepClone();
            _alarm.Selections = null;
            _alarm.ObjSaved = null;
            stopEvent = ev;
        }
        private Obj[] sendToDevice(ushort startIdx, ushort stopIdx = ushort.MaxValue)
        {
            // With the default stop index of ushort.MaxValue the range is open-ended, starting at
            // startIdx.
            var option = new TBL_ACC_IDX(startIdx, stopIdx);
            _alarm.Selections = new TableOption[] { option };
            var item = _alarm.PreapareGetRequest();
            var answer = _sender.GetResponse(new IObjBase[] { item });
            return answer;
        }

        /// <summary>
        /// Returns true when the range was read, whole or in parts, and false when the caller
        /// should stop: no answer, a failed read, or a range reaching past the table. The ref
        /// parameter shadows the field and carries the chunk size the device accepted back to the
        /// caller.
        /// </summary>
        private bool GetAlarm(ushort startIdx, ushort stopIdx, List<AlarmItem> alarmList, ref ushort _step)
        {
            var item = sendToDevice(startIdx, stopIdx);
            if (item != null)
            {
                ObjTabRing tmp;
                // The requested range reaches past the table, so reread open-ended from startIdx
                // to take the rows that exist, then return false so the caller stops advancing.
                if (item[0].LastOperation == ObjErrorCode.OBJD_ERR_TBL_OUT_OF_RANGE)
                {
                    tmp = sendToDevice(startIdx) [0] as ObjTabRing;
                    if (tmp != null && tmp.LastOperation == ObjErrorCode.OBJD_OK)
                    {
                        alarmList.AddRange(objToList(tmp));
                    }

                    return false;
                }
                // The device refused the size, or answered with a shorter range than asked, i.e.
                // its returned stop index differs from stopIdx.
                if (item[0].LastOperation == ObjErrorCode.OBJD_ERR_TOO_LARGE || ((item[0] as ObjTabRing).Selections != null && ((item[0] as ObjTabRing).Selections[0] as TBL_ACC_IDX).StopIdx != stopIdx))
                {
                    List<AlarmItem> tmpAlarms = new List<AlarmItem>();
                    // After a non-OK answer, ask again open-ended; the indexes in that answer then
                    // give the range size the device accepts.
                    if (item[0].LastOperation != ObjErrorCode.OBJD_OK)
                    {
                        item = sendToDevice(startIdx);
                        if (item == null || item[0].LastOperation != ObjErrorCode.OBJD_OK)
                            return false;
                    }
                    ushort stopIdxTmp = ((item[0] as ObjTabRing).Selections[0] as TBL_ACC_IDX).StopIdx;
                    ushort startIdxTmp = ((item[0] as ObjTabRing).Selections[0] as TBL_ACC_IDX).StartIdx;
                    // Computed as the number of rows returned, e.g. indexes 10..19 give 10.
                    _step = (ushort)(stopIdxTmp - startIdxTmp + 1);
                    tmpAlarms.AddRange(objToList(item[0] as ObjTabRing));
                    alarmList.AddRange(tmpAlarms);
                    // Fetch the rest of the requested range from just after the last returned row;
                    // e.g. asked 0..49 and got 0..19, so _step becomes 20 and 20..49 is requested
                    // next.
                    GetAlarm((ushort)(stopIdxTmp + 1), stopIdx, alarmList, ref _step);
                    return true;

                }
                if (item[0].LastOperation != ObjErrorCode.OBJD_OK)
                {
                    return false;
                }

                alarmList.AddRange(objToList(item[0] as ObjTabRing));
                return true;
            }

            return false;

        }

        /// <summary>
        /// Each saved row of the table becomes one AlarmItem, in table order.
        /// </summary>
        private List<AlarmItem> objToList(ObjTabRing items)
        {
            List<AlarmItem> retVal = new List<AlarmItem>();
            foreach (var item in items.ObjSaved)
            {
                retVal.Add(makeAlarmItem(item));
            }
            return retVal;
        }
        /// <summary>
        /// Expects five columns in this order: text, AlarmCode, DateTime, sbyte, text.
        /// </summary>
        private AlarmItem makeAlarmItem(Obj[] row)
        {
            return new AlarmItem(row[0].ValueStr, ((row[1] as ObjVal<AlarmCode>).Value), ((row[2] as ObjVal<DateTime>).Value), ((row[3] as ObjVal<sbyte>).Value), row[4].ValueStr);
        }

        public AlarmItem[] GetAllAlarms()
        {
            List<AlarmItem> alarmsList = new List<AlarmItem>();
            // No selection means the request covers the whole table; a non-OK answer yields an
            // empty array.
            _alarm.Selections = null;
            var item = _alarm.PreapareGetRequest();
            var tmp = (_sender.GetResponse(new IObjBase[] { item }))[0] as ObjTabRing;
            if (tmp != null && tmp.LastOperation == ObjErrorCode.OBJD_OK)
            {
                alarmsList.AddRange(objToList(tmp));
            }
            return alarmsList.ToArray();
        }

        public AlarmItem[] GetMostRecentAlarms(ushort alarmsCount, ushort step)
        {
            _step = step;
            List<AlarmItem> alarmsList = new List<AlarmItem>();
            // backupedStep goes by ref to GetAlarm, which may shrink it to the size the device
            // accepts. The next iteration copies it into _step. The current iteration still
            // advances by the old step, because GetAlarm already fetched the whole requested
            // range.
            ushort backupedStep = _step;
            ushort from = 0;
            while (from < alarmsCount)
            {
                _step = backupedStep;
                if (stopEvent != null && stopEvent.WaitOne(0, false))
                    break;

                // e.g. alarmsCount 25, step 10: ranges 0..9 and 10..19, then 20..29 clamped to
                // 20..24.
                ushort to = (ushort)(from + _step - 1);

                if (to > alarmsCount - 1)
                    to = (ushort)(alarmsCount - 1);

                try
                {
                    if (!GetAlarm(from, to, alarmsList, ref backupedStep))
                        break;
                }
                catch (Exception ex)
                {
                    // An exception in one chunk is logged, and the loop moves on to the next chunk
                    // instead of ending.
                    logger.Error(ex);
                }
                from += _step;
            }

            return alarmsList.ToArray();
        }
      
        public AlarmItem[] GetAlarms(DateTime startTime, DateTime stopTime)
        {
            // Selects rows by time range instead of by index; a non-OK answer gives an empty
            // array.
            TBL_ACC_TIME time = new TBL_ACC_TIME(startTime, stopTime);
            _alarm.Selections = new TableOption[] { time };
            var item = _alarm.PreapareGetRequest();
            var tmp = (_sender.GetResponse(new IObjBase[] { item }))[0] as ObjTabRing;
            if (tmp != null && tmp.LastOperation == ObjErrorCode.OBJD_OK)
            {
                var items = objToList(tmp);
               
                if (items != null)
                { 
                    return items.ToArray();
                }
            }

            return new AlarmItem[0];
        }
    }
}
