/*
 * Disposable source with Start, Stop and IsActive that raises PulseDataArrived carrying PulseData.
 */
using System;
using EvmeLix;
namespace PulseDataAnalyzer
{
    public interface IPulseDataReceiver : IDisposable
    {
        void Start();
        void Stop();
        bool IsActive { get; }
        event EventHandler<EventArgs<PulseData>> PulseDataArrived;
    }
}
