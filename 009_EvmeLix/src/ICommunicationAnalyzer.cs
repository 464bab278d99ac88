using System;

namespace EvmeLix
{
    /// <summary>
    /// Czytnik działający w tle
    /// </summary>
    public interface ICommunicationReader
    {
        bool IsReading { get; }
        void Start();
        void Stop();
        byte[] ReadData();
        int ReadData(byte[] data, int offset, int count);
        event EventHandler<DataArg> DataReceived;
    }

    /// <summary>
    /// Nadajnik działający w tle
    /// </summary>
    public interface ICommunicationWriter
    {
        bool IsWriting { get; }
        void Start();
        void Stop();
        event EventHandler<DataArg> DataSended;
    }

    /// <summary>
    /// Zbiera odebrane dane i podaje je wraz z możliwością odpowiedzi
    /// </summary>
    public interface ICommunicationDataCollector
    {
        event EventHandler<QuestionArgs> DataCollected;
    }

    /// <summary>
    /// Analizator transmisji
    /// </summary>
    public interface ICommunicationAnalyzer
    {
        bool IsAnalyzing { get; }
        void Start();
        void Stop();
        event EventHandler<AnalyzerArgs> ErrorOccured;
        event EventHandler<DataArg> AnalysisOK;
    }

    /// <summary>
    /// Kody błędów analizy
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// Odebrano inną wartość niż wysłano
        /// </summary>
        WrongValue
    }

    /// <summary>
    /// Błąd analizy: kod i pozycja bajtu
    /// </summary>
    public class AnalyzerArgs : EventArgs
    {
        public AnalyzerArgs(ErrorCode code, long index)
        {
            Code = code;
            Index = index;
        }

        public ErrorCode Code { get; private set; }
        public long Index { get; private set; }
    }

    /// <summary>
    /// Pozwala odpowiedzieć przez kanał, z którego przyszły dane
    /// </summary>
    public class CanSendSerialPortAdapter
    {
        ICommunication comm;

        public CanSendSerialPortAdapter(ICommunication communication)
        {
            comm = communication;
        }

        public void Send(byte[] data)
        {
            comm.Write(data);
        }
    }

    /// <summary>
    /// Odebrane dane (pytanie) i kanał do odpowiedzi
    /// </summary>
    public class QuestionArgs : EventArgs
    {
        public QuestionArgs(CanSendSerialPortAdapter answerer, byte[] data)
        {
            Answerer = answerer;
            Data = data;
        }

        public CanSendSerialPortAdapter Answerer { get; private set; }
        public byte[] Data { get; private set; }
    }
}
