using System;
using CTS04Config.Model;

namespace EvmeLix.Serial
{
    /// <summary>
    /// Postęp wykrywania urządzenia (tekst do pokazania)
    /// </summary>
    public class ProgressArgs : EventArgs
    {
        public ProgressArgs(string progress) { Progress = progress; }
        public string Progress { get; private set; }
    }

    /// <summary>
    /// Koniec wykrywania: przerwane, błąd, znalezione urządzenie
    /// </summary>
    public class CompletedArgs : EventArgs
    {
        public CompletedArgs(bool isCancelled, Exception exception, GMDevice foundDevice)
        {
            IsCancelled = isCancelled;
            Exception = exception;
            FoundDevice = foundDevice;
        }

        public bool IsCancelled { get; private set; }
        public Exception Exception { get; private set; }
        public GMDevice FoundDevice { get; private set; }
    }

}
