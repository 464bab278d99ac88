/*
 * Holds a serializable record of one test run: its outcome, timing, captured logs, datagrams,
 * transmissions and packets. LogData converts NLog events to and from a serializable form.
 * TempTestAll is the list container that the repositories read and write as a whole. ExtraData is
 * a free byte slot, which TestModelSteps fills with its steps' own records serialized through an
 * in-memory repository.
 */
using System;
using System.Collections.Generic;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests
{
    [Serializable]
    public class TestData
    {
        public int Id { get; set; }
        public string Comment { get; set; }
        public TestResultCode Result { get; set; }

        public DateTime? StartTime { get; set; }
        public DateTime? StopTime { get; set; }

        public LogData[] Logs { get; set; }
        public SmartGas.DatagramLayer.Datagrams.DatagramArgs[] Datagrams { get; set; }
        public EvmeLix.DataAllArg[] DataTransmission { get; set; }
        public ObjArgs[] Packets { get; set; }

        public byte[] ExtraData { get; set; }
    }

    [Serializable]
    public class LogData
    {
        /// <summary>
        /// Copies only TimeStamp and the raw Message. Info, Warn and Error map to LogLvl, and any
        /// other NLog level (for example Debug or Fatal) leaves Level at its default value.
        /// </summary>
        public LogData(NLog.LogEventInfo log)
        {
            Timestamp = log.TimeStamp;
            Message = log.Message;

            if (log.Level == NLog.LogLevel.Info)
            {
                Level = LogLvl.Info;
            }
            else if (log.Level == NLog.LogLevel.Warn)
            {
                Level = LogLvl.Warning;
            }
            else if (log.Level == NLog.LogLevel.Error)
            {
                Level = LogLvl.Error;
            }
        }

        /// <summary>
        /// Reverses the constructor's mapping into a fresh LogEventInfo; a Level other than Info,
        /// Warning or Error leaves the event's level as LogEventInfo initializes it.
        /// </summary>
        public NLog.LogEventInfo GetLog()
        {
            var log = new NLog.LogEventInfo();
            log.TimeStamp = Timestamp;
            log.Message = Message;

            if (Level == LogLvl.Info)
            {
                log.Level = NLog.LogLevel.Info;
            }
            else if (Level == LogLvl.Warning)
            {
                log.Level = NLog.LogLevel.Warn;
            }
            else if (Level == LogLvl.Error)
            {
                log.Level = NLog.LogLevel.Error;
            }

            return log;
        }

        public DateTime Timestamp { get; set; }
        public string Message { get; set; }
        public LogLvl Level { get; set; }
    }

    [Serializable]
    class TempTestAll
    {
        /// <summary>
        /// Initialized to an empty list so a freshly created container serializes as an empty store
        /// rather than with a null list.
        /// </summary>
        public List<TestData> Data { get; set; } = new List<TestData>();
    }
}
