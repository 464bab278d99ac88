using System;
using System.ComponentModel;

namespace EvmeLix
{
    public interface IConnectable : INotifyPropertyChanged, IDisposable
    {
        ICommunication Comm { get; }
        bool IsConnected { get; }
        void Connect();
        void Disconnect();
        event EventHandler<ConnectionArgs> ConnectedStateChanged;
    }

    public interface IInternetSettings
    {
        string IPAddress { get; set; }
        int Port { get; set; }
        bool IsTCP { get; set; }
    }
}
