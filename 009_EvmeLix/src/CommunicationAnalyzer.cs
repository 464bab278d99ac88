using System;
using System.Collections.Generic;
using System.Linq;

namespace EvmeLix
{
    /// <summary>
    /// Analyzes incoming data from device
    /// </summary>
    internal class CommunicationAnalyzer : ICommunicationAnalyzer
    {
        /// <summary>
        /// Communication Reader
        /// </summary>
        private ICommunicationReader m_Reader;
        /// <summary>
        /// Communication Writer
        /// </summary>
        private ICommunicationWriter m_Writer;
        /// <summary>
        /// Synchronization object
        /// </summary>
        private object syncObject = new object();
        /// <summary>
        /// Data Reveived list
        /// </summary>
        private List<byte> m_DataReceived = new List<byte>();
        /// <summary>
        /// Data Sended list
        /// </summary>
        private List<byte> m_DataSended = new List<byte>();
        /// <summary>
        /// Is Analyzing
        /// </summary>
        private bool m_Analyzing = false;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commWriter"></param>
        /// <param name="commReader"></param>
        public CommunicationAnalyzer(ICommunicationWriter commWriter, ICommunicationReader commReader)
        {
            m_Reader = commReader;
            m_Writer = commWriter;

            m_Reader.DataReceived += m_Reader_DataReceived;
            m_Writer.DataSended += m_Writer_DataSended;
        }

        void m_Writer_DataSended(object sender, DataArg e)
        {
            lock (syncObject)
            {
                m_DataSended.AddRange(e.Data);
            }
        }
        /// <summary>
        /// Data Received event indication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_Reader_DataReceived(object sender, DataArg e)
        {
            lock (syncObject)
            {
                m_DataReceived.AddRange(e.Data);

                Analyze();

            }
        }
        /// <summary>
        /// Do Analysis
        /// </summary>
        private void Analyze()
        {
            lock (syncObject)
            {
                // Waits until at least as many bytes were sent as received; comparing earlier
                // would index past the sent list.
                if (m_DataReceived.Count > m_DataSended.Count)
                    return;
                //Do Analysis
                for (int i = 0; i < m_DataReceived.Count; i++)
                {
                    //Not the same
                    if (m_DataReceived[i] != m_DataSended[i])
                    {
                        //Return error
                        OnErrorOccured(i, ErrorCode.WrongValue);
                        // On a mismatch the compared bytes are dropped from both lists, so later
                        // received bytes are compared against the following sent bytes.
                        int errCount = m_DataReceived.Count;
                        m_DataReceived.Clear();
                        m_DataSended.RemoveRange(0, errCount);
                        return;
                    }
                }

                //Send the same
                OnAnalysisOK(m_DataReceived.ToArray());
                // Example: 5 sent, 3 received and matching gives AnalysisOK with 3 bytes, leaving
                // 2 sent bytes for the next echo.
                int count = m_DataReceived.Count;
                m_DataReceived.Clear();
                m_DataSended.RemoveRange(0, count);
            }
        }
        /// <summary>
        /// Flag if is Analyzing data
        /// </summary>
        public bool IsAnalyzing
        {
            get
            {
                return m_Analyzing;
            }
        }
        long idx = 0;
        /// <summary>
        /// Start Analyze
        /// </summary>
        public void Start()
        {
            // The counter is reset here.
            idx = 0;
            m_Analyzing = true;
            // The reader starts before the writer so echoes of the first writes are not missed.
            m_Reader.Start();
            m_Writer.Start();
        }
        /// <summary>
        /// Stop Analyze
        /// </summary>
        public void Stop()
        {
            m_Analyzing = false;
            m_Writer.Stop();
            m_Reader.Stop();
        }
        /// <summary>
        /// Error occured
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="code"></param>
        protected void OnErrorOccured(long idx, ErrorCode code)
        {
            if (ErrorOccured != null)
                ErrorOccured(this, new AnalyzerArgs(code, idx));
        }
        /// <summary>
        /// Event error occured
        /// </summary>
        public event EventHandler<AnalyzerArgs> ErrorOccured;
        /// <summary>
        /// Analysis OK
        /// </summary>
        /// <param name="data"></param>
        protected void OnAnalysisOK(byte[] data)
        {
            if (AnalysisOK != null)
                AnalysisOK(this, new DataArg(data));
        }
        /// <summary>
        /// Analyze no Error Event
        /// </summary>
        public event EventHandler<DataArg> AnalysisOK;
    }
}
