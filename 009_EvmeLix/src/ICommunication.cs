using System;
using System.ComponentModel;

namespace EvmeLix
{
    /// <summary>
    /// Raw write and read of a part of a buffer.
    /// </summary>
    public interface IDataTransferLite : IDisposable
    {
        void Write(byte[] data, int offset, int count);
        int Read(byte[] buffer, int offset, int count);
    }

    /// <summary>
    /// A byte stream in both directions that reports what it received.
    /// </summary>
    public interface IDataTransfer : IDataTransferLite, INotifyPropertyChanged
    {
        void Write(byte[] data);
        byte[] Read();
        void ClearInBuffer();
        event EventHandler<DataArg> DataReceived;
    }

    /// <summary>
    /// A communication channel (serial port, socket, modem, Bluetooth) that can be opened and closed.
    /// </summary>
    public interface ICommunication : IDataTransfer
    {
        string Info { get; }
        bool IsOpen { get; }
        bool IsReading { get; }
        bool IsWriting { get; }
        int ReadTimeout { get; set; }
        int WriteTimeout { get; set; }
        bool Open();
        void Close();
        void Configure(object settings);
        object GetConfig();
        void FlushBuffers();
        event EventHandler<DataArg> DataSended;
        event EventHandler<DataAllArg> DataChanged;
    }

    /// <summary>
    /// Gives the channel that is in use now.
    /// </summary>
    public interface IActiveConnection : INotifyPropertyChanged
    {
        ICommunication ActiveConnection { get; }
    }

    public enum DataDirection
    {
        Received,
        Sended
    }
}
