using System;
using EvmeLix;

namespace SmartGas
{
    /// <summary>
    /// Marks the connection busy with a long operation; the view that shows it is handed in by the
    /// caller and dropped when the operation ends.
    /// </summary>
    public class BusyService : NotificationBase, IDisposable
    {
        public bool IsBusy { get; private set; }
        public object Control { get; private set; }

        public event EventHandler Started;
        public event EventHandler Stopped;

        public void StartBusy(object busyView)
        {
            Control = busyView;
            IsBusy = true;
            OnPropertyChanged("IsBusy");
            Started?.Invoke(this, EventArgs.Empty);
        }

        public void StopBusy()
        {
            Control = null;
            IsBusy = false;
            OnPropertyChanged("IsBusy");
            Stopped?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            if (IsBusy)
                StopBusy();
        }
    }
}
