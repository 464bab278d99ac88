/*
 * Fetches alarms either as the most recent ones by count and step, or within a time range.
 */
using System;
using SmartGas.Alarms;

namespace SmartGas.WinForms.MainModules.Alarms
{
    public interface IAlarmService
    {
        AlarmItem[] GetMostRecentAlarms(ushort alarmsCount, ushort step);
        AlarmItem[] GetAlarms(DateTime startTime, DateTime stopTime);
    }
}
