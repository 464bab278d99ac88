/*
 * Fetches alarm and event records from a CRS04 device through AlarmItemLoader, either within the
 * StartTime–StopTime window or as the most recent entries, and merges the visible kinds into
 * Source. Get resets all three arrays and loads each visible kind unless sG.StopEvent is already
 * signalled. It then calls CombineAlarms. CombineAlarms also reruns whenever AlarmsVisible or
 * EventsVisible changes, so toggling a kind reshapes Source without fetching again. SaveToFile and
 * GenerateRaport export whatever Source holds at that moment.
 */
using System.Linq;
using SmartGas.Objects;
using EvmeLix;
using System.Collections.Generic;
using SmartGas.WinForms.MainModules.Alarms;
using System.IO;
using SmartGas.WinForms.UI.Master;

namespace SmartGas
{
    using SmartGas.Alarms;
    using System;

    public class AlarmsVM : NotificationBase, IDisposable
    {
        bool findByTime;
        DateTime startTime;
        DateTime stopTime;
        SmartGasBase sG;
        AlarmItem[] source;
        AlarmItem[] alarms;
        AlarmItem[] events;

        ObjTabRing _alarmBasedObj;
        ObjTabRing _eventBasedObj;


        /// <summary>
        /// Passed as the second argument of GetMostRecentAlarms for both kinds.
        /// </summary>
        ushort m_Step = 32;

        public bool FindByTime
        {
            get { return findByTime; }
            set
            {
                findByTime = value;
                OnPropertyChanged("FindByTime");
            }
        }

        public ushort Step
        {
            get { return m_Step; }
            set
            {
                m_Step = value;
                OnPropertyChanged("Step");
            }
        }

        /// <summary>
        /// Number of recent entries asked for when Get is called with GetAll false.
        /// </summary>
        ushort m_ItemsToGet = 32;
        public ushort ItemsToGet
        {
            get { return m_ItemsToGet; }
            set
            {
                m_ItemsToGet = value;
                OnPropertyChanged("ItemsToGet");
            }
        }


        public DateTime StartTime
        {
            get
            {
                return startTime;
            }
            set
            {
                startTime = value;
                OnPropertyChanged("StartTime");
            }
        }

        public DateTime StopTime
        {
            get
            {
                return stopTime;
            }
            set
            {
                stopTime = value;
                OnPropertyChanged("StopTime");
            }
        }

        public void Get(bool GetAll)
        {
            // Cleared first, so a kind that is hidden or skipped after a stop leaves no stale
            // records in the merged result.
            source = null;
            events = null;
            alarms = null;

            if (AlarmsVisible)
            {
                // WaitOne(0) only tests the event without blocking; once it is signalled, this
                // kind is not requested.
                if (sG.StopEvent.WaitOne(0) == false)
                {
                    var result = new AlarmItemLoader(sG.SmartGasSenderIsolated, _alarmBasedObj, sG.StopEvent);
                    if (FindByTime)
                    {
                        alarms = result.GetAlarms(startTime, stopTime);
                    }
                    else
                    {
                        if (GetAll)
                        {
                            // GetAll asks for 10000 entries instead of ItemsToGet, with the same
                            // Step.
                            alarms = result.GetMostRecentAlarms(10000, Step);
                        }
                        else
                        {
                            alarms = result.GetMostRecentAlarms(ItemsToGet, Step);
                        }
                    }
                }
            }
            if (EventsVisible)
            {
                if (sG.StopEvent.WaitOne(0) == false)
                {
                    // Events go through the same loader logic, built on the Events table instead
                    // of Alarms.
                    var result = new AlarmItemLoader(sG.SmartGasSenderIsolated, _eventBasedObj, sG.StopEvent);
                    if (FindByTime)
                    {
                        events = result.GetAlarms(startTime, stopTime);
                    }
                    else
                    {
                        if (GetAll)
                        {
                            events = result.GetMostRecentAlarms(10000, Step);
                        }
                        else
                        {
                            events = result.GetMostRecentAlarms(ItemsToGet, Step);
                        }
                    }
                }
            }

            CombineAlarms();
        }

        public AlarmItem[] Source
        {
            get
            {
                return source;
            }
        }

        public AlarmsVM(SmartGasBase sg)
        {
            sG = sg;
            // sg.ObjSet must be a CRS04ObjSet; otherwise the as cast yields null and the next line
            // throws NullReferenceException.
            var objSet = sg.ObjSet as CRS04ObjSet;

            _alarmBasedObj = objSet.CRS04TempGroup.Alarms;
            _eventBasedObj = objSet.CRS04TempGroup.Events;

            // These setters already run CombineAlarms: after the first, Source is null, and after
            // the second, with both kinds shown, it is an empty array.
            AlarmsVisible = true;
            EventsVisible = true;

            // The default search window runs from 30 days before construction to 4 hours after it.
            StartTime = System.DateTime.Now.AddDays(-30);
            StopTime = System.DateTime.Now.AddHours(4);
        }

        bool m_AlarmsVisible;

        public bool AlarmsVisible
        {
            get { return m_AlarmsVisible; }
            set

            {
                m_AlarmsVisible = value;
                CombineAlarms();
                OnPropertyChanged("AlarmsVisible");
            }
        }

        bool m_EventsVisible;

        public bool EventsVisible
        {
            get { return m_EventsVisible; }
            set
            {
                m_EventsVisible = value;
                CombineAlarms();
                OnPropertyChanged("EventsVisible");
            }
        }

        /// <summary>
        /// With both kinds visible, the merged list is sorted newest first by Unique_idx read as an
        /// unsigned number, so "30", "7" and "12" become 30, 12, 7; uint.Parse throws if an index
        /// is not numeric. With one kind shown, the loader's order is kept and an empty result
        /// becomes null, whereas with both shown it stays an empty array.
        /// </summary>
        void CombineAlarms()
        {
            List<AlarmItem> temp = new List<AlarmItem>();
            if (AlarmsVisible && alarms != null) temp.AddRange(alarms);
            if (EventsVisible && events != null) temp.AddRange(events);
            if (AlarmsVisible && EventsVisible)
            {
                source = temp.OrderByDescending(g => { return uint.Parse(g.Unique_idx); }).ToArray();
            }
            else
            {
                if(temp!=null && temp.Count > 0)
                    source = temp.ToArray();
                else
                    source = null;
            }
            OnPropertyChanged("Source");
        }



        public void SaveToFile(string fileName)
        {
            SaveObjToCsv result = new SaveObjToCsv();
            result.SaveAlarms(source, fileName,sG);
        }

        /// <summary>
        /// Encoding.ASCII turns every non-ASCII character of the report into '?', and the bytes are
        /// written at the stream's current position.
        /// </summary>
        public void GenerateRaport(MemoryStream ms)
        {
            SaveObjToCsv result = new SaveObjToCsv();
            var txt = result.GenerateAlarmRaport(source,sG);  
            byte[] buf = System.Text.Encoding.ASCII.GetBytes(txt);
            ms.Write(buf, 0, buf.Length);
        }

        /// <summary>
        /// Only drops the arrays and raises no notification, so bound views keep their last Source
        /// until the next CombineAlarms.
        /// </summary>
        public void Dispose()
        {
            source = null;
            events = null;
            alarms = null;
        }
    }     
}
