using System;
using System.Threading;

namespace EvmeLix
{
    /// <summary>
    /// Request/answer exchange of frames over a channel.
    /// </summary>
    public interface IDataProtocol<T> where T : class, IBaseFrame
    {
        ICommunication CommunicationChannel { get; }
        int DeviceTimeout { get; set; }
        bool IgnoreEcho { get; set; }
        ManualResetEvent StopEvnt { get; set; }
        void Stop();
        T Send(T data, bool waitForAnswer = false);
        void Send(T data, Action<T, long, long, ushort, Exception> answer);
        event EventHandler<FrameArgs<T>> SentFrame;
        event EventHandler<FrameReceivedArgs<T>> ReceivedFrame;
        event EventHandler<ExceptionArgs> Error;
    }
}
