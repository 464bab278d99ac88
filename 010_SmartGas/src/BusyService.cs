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
        public object BusyView { get; private set; }

        public void StartBusy(object busyView)
        {
            BusyView = busyView;
            IsBusy = true;
            OnPropertyChanged("IsBusy");
        }

        public void StopBusy()
        {
            BusyView = null;
            IsBusy = false;
            OnPropertyChanged("IsBusy");
        }

        public void Dispose()
        {
            if (IsBusy)
                StopBusy();
        }
    }
}
