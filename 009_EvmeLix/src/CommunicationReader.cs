/*
 * Collects data from a channel on a background worker. Every CollectDataTime the worker reads
 * whatever the channel returns and appends it to a bounded buffer. It then raises DataReceived and
 * DataCollected with that chunk. Callers take data from the buffer either all at once, or into an
 * array, waiting until something arrives or the channel's ReadTimeout elapses. One lock guards the
 * buffer between the worker and the readers. When OpenAndCloseConnection is set, Start and Stop
 * also open and close the channel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using NLog;

namespace EvmeLix
{
    /// <summary>
    /// Provides autonomous receive from specified COM
    /// </summary>
    public class CommunicationReader : ICommunicationReader, ICommunicationDataCollector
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
        /// Stop sets this event so the worker's wait between reads ends at once instead of after
        /// the full CollectDataTime. Start resets it before launching a new worker.
        /// </summary>
        private ManualResetEvent stopEv = new ManualResetEvent(false);

        /// <summary>
        /// Data collected time
        /// </summary>
        public TimeSpan CollectDataTime { get; set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="comm">Communication interface</param>
        /// <param name="openAndCloseConn">Communication opening is responsibility of this class</param>
        /// <param name="bufferLength"></param>
        public CommunicationReader(ICommunication comm, bool openAndCloseConn, TimeSpan collectTime, int bufferLength = 60240)
        {
            bufferLen = bufferLength;
            m_Comm = comm;
            OpenAndCloseConnection = openAndCloseConn;
            CollectDataTime = collectTime;
        }
        /// <summary>
        /// Flag is running Reading
        /// </summary>
        public bool IsReading
        {
            get
            {
                return ((bw != null) && bw.IsBusy);
            }

        }
        /// <summary>
        /// Start Reading
        /// </summary>
        public void Start()
        {
            // A running worker is told to stop before a new one is created.
            Stop();
            if (OpenAndCloseConnection)
            {
                m_Comm.Open();
            }
            bw = new BackgroundWorker();

            bw.WorkerSupportsCancellation = true;
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            stopEv.Reset();
            bw.RunWorkerAsync();
        }

        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).Dispose();
        }
        /// <summary>
        /// Work top
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker w = sender as BackgroundWorker;
            do
            {
                // The loop exits on either a cancel request or the stop event.
                if (w.CancellationPending || stopEv.WaitOne(0, false))
                {
                    e.Cancel = true; return;
                }
                lock (lockObject)
                {
                    if (m_Comm.IsOpen)
                    {
                        byte[] buf = (m_Comm as IDataTransfer).Read();
                        if (buf != null)
                            if (buf.Length > 0)
                            {
                                // The oldest bytes are dropped so the buffer keeps at most
                                // bufferLen bytes. For example, with bufferLen 10, 8 bytes
                                // buffered and 5 received, newLen is 13, so the first 3 bytes are
                                // removed and 10 remain.
                                int newLen = buf.Length + m_CircBuffer.Count;
                                if (newLen > bufferLen)
                                {
                                    int diff = newLen - bufferLen;
                                    m_CircBuffer.RemoveRange(0, diff);
                                }
                                m_CircBuffer.AddRange(buf);

                                // Handlers run on the worker thread while the buffer lock is still
                                // held.
                                OnDataReceived(buf);
                            }
                    }
                }
            } while (!stopEv.WaitOne(CollectDataTime, false));

        }
        /// <summary>
        /// Stop Reader
        /// </summary>
        public void Stop()
        {
            // When no worker is running, nothing is done, and the channel is not closed either.
            if (IsReading)
            {
                bw.CancelAsync();

                if (OpenAndCloseConnection)
                {
                    m_Comm.Close();
                }
                stopEv.Set();
            }
        }

        /// <summary>
        /// Connection open or close flag
        /// </summary>
        public bool OpenAndCloseConnection
        {
            get;
            private set;
        }
        /// <summary>
        /// Data Received event
        /// </summary>
        public event EventHandler<DataArg> DataReceived;
        /// <summary>
        /// Raises a Data Recived event
        /// </summary>
        /// <param name="data">Received data</param>
        protected virtual void OnDataReceived(byte[] data)
        {
            if (DataReceived != null)
                DataReceived(this, new DataArg(data));
            if (DataCollected != null)
                DataCollected(this, new QuestionArgs(new CanSendSerialPortAdapter(m_Comm), data));
        }
        /// <summary>
        /// Returns all buffered data and clears the buffer
        /// </summary>
        /// <returns></returns>
        public byte[] ReadData()
        {
            lock (lockObject)
            {
                byte[] readed = null;
                // This hands over the whole buffer and starts a fresh list. With nothing buffered
                // it returns an empty array, never null.
                if (m_CircBuffer != null)
                    if (m_CircBuffer.Count > 0)
                    {
                        readed = m_CircBuffer.ToArray();
                        m_CircBuffer = new List<byte>();
                    }
                if (readed == null)
                    readed = new byte[0];
                return readed;
            }
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();

        public int ReadData(byte[] data, int offset, int count)
        {
            // This waits until at least one byte is buffered, then copies up to count bytes into
            // data at offset and returns how many it copied. That can be fewer than count; for
            // example, count 10 with 4 bytes buffered returns 4. The buffer is polled every
            // millisecond, and if nothing arrives within m_Comm.ReadTimeout milliseconds a
            // TimeoutException is thrown.
            int rem = count;
            Stopwatch s = new Stopwatch();
            s.Start();
            do
            {

                lock (lockObject)
                {
                    if (m_CircBuffer != null)
                        if (m_CircBuffer.Count > 0)
                        {
                            int retNum = (count > m_CircBuffer.Count) ? m_CircBuffer.Count : count;
                            try
                            {
                                // A copy failure, such as a destination too small for the bytes,
                                // is logged, and polling continues until the timeout.
                                byte[] toCopy = m_CircBuffer.GetRange(0, retNum).ToArray();
                                Array.Copy(toCopy, 0, data, offset, toCopy.Length);

                                m_CircBuffer.RemoveRange(0, toCopy.Length);

                                rem -= toCopy.Length;
                                break;
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex.Message);
                            }

                        }
                }
                if (s.ElapsedMilliseconds > m_Comm.ReadTimeout)
                    throw new TimeoutException();
                Thread.Sleep(1);



            } while (true);
            s.Stop();
            return count - rem;
        }

        public event EventHandler<QuestionArgs> DataCollected;

        private object lockObject = new object();

        private int bufferLen;
        /// <summary>
        /// The oldest bytes come first. The worker appends at the end, and readers remove from the
        /// front.
        /// </summary>
        private List<byte> m_CircBuffer = new List<byte>();
    }
}
