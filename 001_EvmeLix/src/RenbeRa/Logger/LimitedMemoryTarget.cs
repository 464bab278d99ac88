using System;
using System.Collections.Generic;
using EvmeLix;
using NLog;
using NLog.Targets;

namespace RenbeRa.Logger
{
    /// <summary>
    /// Źródło zdarzeń logu dla podglądu (Logs).
    /// </summary>
    public interface ILoggerService
    {
        event EventHandler<EventArgs<LogEventInfo>> LogWritten;
    }

    /// <summary>
    /// Cel NLog trzymający w pamięci ostatnie Limit zdarzeń; każde nowe zgłasza przez LogWritten.
    /// </summary>
    [Target("LimitedMemory")]
    public class LimitedMemoryTarget : Target, ILoggerService
    {
        readonly Queue<LogEventInfo> logs = new Queue<LogEventInfo>();

        public int Limit { get; set; } = 1000;

        public event EventHandler<EventArgs<LogEventInfo>> LogWritten;

        /// <summary>
        /// Zapamiętane zdarzenia, od najstarszego.
        /// </summary>
        public LogEventInfo[] Logs
        {
            get
            {
                lock (logs)
                    return logs.ToArray();
            }
        }

        protected override void Write(LogEventInfo logEvent)
        {
            lock (logs)
            {
                logs.Enqueue(logEvent);
                while (logs.Count > Limit)
                    logs.Dequeue();
            }
            LogWritten?.Invoke(this, new EventArgs<LogEventInfo>(logEvent));
        }
    }
}
