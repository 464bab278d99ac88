using System;
using System.ComponentModel;
using System.Threading;

namespace EvmeLix
{
    /// <summary>
    /// Provides autonomous transmission to specified COM (timer)
    /// </summary>
    internal class CommunicationWriter : ICommunicationWriter
    {
        /// <summary>
        /// Serial port
        /// </summary>
        protected ICommunication m_Comm;
        /// <summary>
        /// Background Work Object
        /// </summary>
        private BackgroundWorker bw;
        /// <summary>
        /// Data get func to send
        /// </summary>
        private Func<byte[]> m_GetDataToWrite;
        /// <summary>
        /// Write frequency
        /// </summary>
        private TimeSpan m_WriteFrequency;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="comm">Communication interface</param>
        /// <param name="dataToWrite">Fnc that returns data to write</param>
        /// <param name="writeFreq">Write frequency</param>
        public CommunicationWriter(ICommunication comm, Func<byte[]> dataToWrite, TimeSpan writeFreq)
        {
            m_Comm = comm;
            m_WriteFrequency = writeFreq;
            m_GetDataToWrite = dataToWrite;
        }
        /// <summary>
        /// Is Writing
        /// </summary>
        public bool IsWriting
        {
            get
            {
                return ((bw != null) && bw.IsBusy);
            }
        }
        /// <summary>
        /// Start Writing
        /// </summary>
        public void Start()
        {
            // A running worker is only asked to cancel; the new worker starts without waiting for
            // it.
            Stop();
            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }


        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).Dispose();
        }

        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker w = sender as BackgroundWorker;
            do
            {
                if (w.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (m_Comm.IsOpen)
                {
                    // The data function is called on the worker thread each cycle; the event fires
                    // only for non-empty data.
                    byte[] getData = m_GetDataToWrite();
                    (m_Comm as IDataTransfer).Write(getData);
                    if (getData != null)
                        if (getData.Length > 0)
                            OnDataSended(getData);
                }
                // A zero frequency gives a busy loop; a sub-millisecond fraction is truncated.
                Thread.Sleep((int)m_WriteFrequency.TotalMilliseconds);
            } while (true);
        }
        /// <summary>
        /// Stops the Writer
        /// </summary>
        public void Stop()
        {
            if (IsWriting)
            {
                bw.CancelAsync();
            }
        }
        /// <summary>
        /// Data transmitted event raiser
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnDataSended(byte[] data)
        {
            if (DataSended != null)
                DataSended(this, new DataArg(data));
        }
        /// <summary>
        /// Event Data sended
        /// </summary>
        public event EventHandler<DataArg> DataSended;
    }
}
