/*
 * Wraps another ICommunication so its traffic can be watched. The wrapped channel's sent and
 * received events are re-raised from this object, and each is also raised as a DataChanged event
 * tagged with its direction. Writes go straight to the wrapped channel. Reads are served by a
 * reader created in the constructor, which is started on Open and stopped on Close or Dispose.
 * Most operations take one lock object, while IsOpen, Info and configuration calls pass through to
 * the wrapped channel. The wrapper takes over the wrapped channel: Dispose closes it and disposes
 * it.
 */
using System;
using System.Linq;
using EvmeLix.Factories;

namespace EvmeLix
{
    /// <summary>
    /// Implementataion of ICommunication with possability to debug operations
    /// </summary>
    public class CommunicationDebug : NotificationBase, ICommunication
    {
        /// <summary>
        /// Flag is writing
        /// </summary>
        private bool m_IsWriting = false;
        /// <summary>
        /// Flag is Reading 
        /// </summary>
        private bool m_IsReading = false;
        /// <summary>
        /// Original communication class
        /// </summary>
        private ICommunication comm;
        /// <summary>
        /// Clear event indicator
        /// </summary>
        private bool clearOnStart = false;
        /// <summary>
        /// Communication Reader
        /// </summary>
        private ICommunicationReader m_CommReader;

        /// <summary>
        /// Returns a reader
        /// </summary>
        /// <param name="comm"></param>
        /// <returns></returns>
        protected virtual ICommunicationReader GetReader(ICommunication comm)
        {
            // This runs from the constructor, so an override runs before any derived constructor
            // body. By then readIntervalms already holds the constructor argument, because it is
            // assigned just before this call.
            return CommunicationAnalyzerFactory.GetReader(comm, false, readIntervalms);
        }

        /// <summary>
        /// Read interval time ms
        /// </summary>
        int readIntervalms = 1;
        /// <summary>
        /// Object for syncronize operations
        /// </summary>
        private object lockObject = new object();

        /// <summary>
        /// Constructor with communication param class
        /// </summary>
        /// <param name="commToDebug">Original Communication Class</param>
        public CommunicationDebug(ICommunication commToDebug, int msInterval = 1, bool clearOnOpen = true)
        {
            clearOnStart = clearOnOpen;
            comm = commToDebug;
            comm.PropertyChanged += comm_PropertyChanged;
            // This must be set before GetReader on the next line, because GetReader passes
            // readIntervalms to the factory.
            readIntervalms = msInterval;
            m_CommReader = GetReader(comm);
            // These subscriptions forward the wrapped channel's traffic to this object's
            // DataSended, DataReceived and DataChanged subscribers.
            comm.DataSended += Comm_DataSended;
            comm.DataReceived += Comm_DataReceived;
        }

        /// <summary>
        /// The same argument object is re-raised, so the wrapped channel's timestamp is kept. It is
        /// then reported again on DataChanged as received traffic.
        /// </summary>
        private void Comm_DataReceived(object sender, DataArg e)
        {
            OnDataReceived(e);
            OnDataChanged(DataDirection.Received, e);
        }

        /// <summary>
        /// DataSended gets a new DataArg, which takes the current time. DataChanged keeps the
        /// timestamp carried by the wrapped channel's argument.
        /// </summary>
        private void Comm_DataSended(object sender, DataArg e)
        {
            OnDataSended(e.Data);
            OnDataChanged(DataDirection.Sended, e);
        }

        /// <summary>
        /// Only Info changes are forwarded. Other property names from the wrapped channel are not
        /// re-raised here.
        /// </summary>
        private void comm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Info")
                OnPropertyChanged("Info");
        }

        #region Public methods
        /// <summary>
        /// Is communication open
        /// </summary>
        public bool IsOpen
        {
            get
            {
                lock (lockObject)
                {
                    return comm.IsOpen;
                }
            }
        }
        /// <summary>
        /// Just return class speciefied in param
        /// </summary>
        public ICommunication OrginalCOM
        {
            get
            {
                return comm;
            }
        }
        /// <summary>
        /// Reader
        /// </summary>
        public ICommunicationReader Reader
        {
            get
            {
                return m_CommReader;
            }
        }

        /// <summary>
        /// Open Communication
        /// </summary>
        /// <returns>bool - success of opening communication</returns>
        public bool Open()
        {
            // This returns true only when this call opened the channel. If the channel was already
            // open, or the wrapped Open fails, it returns false and the reader is not started.
            lock (lockObject)
            {
                if (!comm.IsOpen)
                {
                    if (!comm.Open())
                    {
                        return false;
                    }
                    OnPropertyChanged("IsOpen");
                    // The IsReading setter takes lockObject again while Open already holds it.
                    // Monitor locks are reentrant, so this does not block.
                    IsReading = false;

                    m_CommReader.Start();

                    // When clearOnStart is set (the constructor default is true), old driver data
                    // and anything the reader already collected are dropped right after opening.
                    if (clearOnStart)
                        FlushBuffers();

                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Close Communication
        /// </summary>
        public void Close()
        {
            lock (lockObject)
            {
                // When the channel is already closed, nothing happens and no IsOpen change is
                // raised. Otherwise the reader is stopped before the wrapped channel is closed.
                if (comm.IsOpen)
                {
                    m_CommReader.Stop();
                    comm.Close();
                    OnPropertyChanged("IsOpen");
                    IsReading = false;
                }
            }
        }
        /// <summary>
        /// Write Data    
        /// </summary>
        /// <param name="data">data to send</param>
        public void Write(byte[] data)
        {
            // This sends the whole array. A null array throws here when data.Length is read.
            Write(data, 0, data.Length);
        }

        public void Write(byte[] data, int offset, int count)
        {
            lock (lockObject)
            {
                // IsWriting is true only while the wrapped write runs. Each change raises
                // IsWriting while the lock is held.
                IsWriting = true;
                ((IDataTransferLite)comm).Write(data, offset, count);
                IsWriting = false;
            }
        }
        /// <summary>
        /// Read from buffer
        /// </summary>
        /// <returns></returns>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (lockObject)
            {
                // Reads come from the reader, not the wrapped channel, and hold the lock for the
                // whole call. A Write or Close from another thread therefore waits until a
                // blocking read returns or times out.
                IsReading = true;
                int d = m_CommReader.ReadData(buffer, offset, count);
                IsReading = false;
                return d;
            }
        }

        public byte[] Read()
        {
            lock (lockObject)
            {
                IsReading = true;
                byte[] d = m_CommReader.ReadData();
                IsReading = false;
                return d;
            }
        }
        /// <summary>
        /// Flush buffers and read old data 
        /// It is workaround for old data on driver buffer
        /// </summary>
        public void FlushBuffers()
        {
            lock (lockObject)
            {
                // The wrapped channel's buffers are flushed first. The reader's ReadData result is
                // then thrown away, dropping what the reader had already collected.
                comm.FlushBuffers();
                m_CommReader.ReadData();
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            lock (lockObject)
            {
                // Events are unsubscribed before the wrapped channel is disposed, so it raises
                // nothing more into this wrapper. The wrapped channel is disposed last, after the
                // reader has stopped.
                comm.Close();
                comm.PropertyChanged -= comm_PropertyChanged;
                comm.DataSended -= Comm_DataSended;
                comm.DataReceived -= Comm_DataReceived;
                m_CommReader.Stop();
                comm.Dispose();
            }
        }
        #endregion

        #region ICommunicationDataTransferBase Members

        public bool IsWriting
        {
            get
            {
                lock (lockObject) { return m_IsWriting; }

            }
            private set
            {
                lock (lockObject)
                {
                    m_IsWriting = value;
                    OnPropertyChanged("IsWriting");
                }
            }
        }

        public bool IsReading
        {
            get
            {
                lock (lockObject) { return m_IsReading; }
            }
            // Unlike IsWriting, this setter is public, so callers can change the flag and raise
            // IsReading.
            set
            {
                lock (lockObject)
                {
                    m_IsReading = value;
                    OnPropertyChanged("IsReading");
                }
            }
        }
        /// <summary>
        /// Info (sniffer added)
        /// </summary>
        public string Info
        {
            get
            {
                // This appends " (sniffer)" to the wrapped channel's Info; for example, "COM3"
                // becomes "COM3 (sniffer)".
                lock (lockObject) { return string.Format("{0} (sniffer)", comm.Info); }
            }
        }
        /// <summary>
        /// Configure
        /// </summary>
        /// <param name="settings"></param>
        public void Configure(object settings)
        {
            lock (lockObject)
            {
                // Info is raised after configuring, because this wrapper's Info is built from the
                // wrapped channel's Info.
                comm.Configure(settings);
                OnPropertyChanged("Info");
            }
        }
        /// <summary>
        /// Get current configuration
        /// </summary>
        /// <returns></returns>
        public object GetConfig()
        {
            lock (lockObject) { return comm.GetConfig(); }
        }

        protected void OnDataReceived(DataArg data)
        {
            if (DataReceived != null)
                DataReceived(this, data);
        }

        protected void OnDataSended(byte[] data)
        {
            if (DataSended != null)
                DataSended(this, new DataArg(data));
        }

        public event EventHandler<DataArg> DataReceived;
        public event EventHandler<DataArg> DataSended;

        #endregion

        #region ICommunicationDataAnalyzer Members

        /// <summary>
        /// This overload keeps the timestamp of the given argument. The byte-array overload below
        /// stamps the current time instead.
        /// </summary>
        protected void OnDataChanged(DataDirection dir, DataArg arg)
        {
            if (DataChanged != null)
                DataChanged(this, new DataAllArg(arg.Data, arg.TimeStamp, dir));
        }

        protected void OnDataChanged(DataDirection dir, byte[] data)
        {
            if (DataChanged != null)
                DataChanged(this, new DataAllArg(data, dir));
        }

        public event EventHandler<DataAllArg> DataChanged;
        #endregion

        #region ICommunicationParams Members

        /// <summary>
        /// The timeouts pass straight to the wrapped channel without taking the lock.
        /// </summary>
        public int ReadTimeout
        {
            get
            {
                return comm.ReadTimeout;
            }
            set
            {
                comm.ReadTimeout = value;
            }
        }

        public int WriteTimeout
        {
            get
            {
                return comm.WriteTimeout;
            }
            set
            {
                comm.WriteTimeout = value;
            }
        }

        #endregion
        /// <summary>
        /// Clear in buffer
        /// </summary>
        public void ClearInBuffer()
        {
            lock (lockObject)
            {
                // This runs only while the channel is open. It reads all buffered data through
                // Read and discards it.
                if (comm.IsOpen)
                {
                    Read();
                }
            }
        }

        public override string ToString()
        {
            // This uses the wrapped channel's ToString, not Info.
            return string.Format("Info: {0}", OrginalCOM.ToString());
        }
    }
}
