/*
 * Contracts for getting an ICRP03ID through a settable delegate, choosing a screen directory, and
 * monitoring a device screen. In the monitor, Start takes a read time and screens arrive as
 * Streams through ScreenReceived, with separate started and stopped events.
 */
using System;
using System.ComponentModel;
using System.IO;
using EvmeLix;
using EvmeLix.Devices;

namespace ObraLix.Modules
{
    public interface IGetDeviceID
    {
        Func<ICRP03ID> GetIDDebug { get; set; }
    }

    public interface IScreenSaver : INotifyPropertyChanged
    {
        string ScreenDir { get; set; }
    }

    public interface IVirtualDesktopMonitor
    {
        event EventHandler<EventArgs<Stream>> ScreenReceived;

        void Start(int readTime);

        void Stop();

        bool IsBusy { get; }

        event EventHandler MonitorStopped;

        event EventHandler MonitorStarted;
    }
}
