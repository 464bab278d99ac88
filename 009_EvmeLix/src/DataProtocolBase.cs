/*
 * Runs request–answer exchanges over an ICommunication channel. Send writes a frame and, if asked,
 * collects bytes until the subclass's AnalyzeBuffer recognizes a complete answer, retrying when
 * none comes. Writes wait on the canSend gate, which opens a set delay after the channel reports
 * open and closes when it reports closed. Delay also spaces frames by a gap counted from the last
 * send or answer, kept in first. lockObj serializes whole transactions, the optional stop event
 * cuts waits short, and results reach the caller's callback and the SentFrame, ReceivedFrame and
 * Error events.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.Linq;
using NLog;

namespace EvmeLix {
    public abstract class DataProtocolBase<T> : IDataProtocol<T> where T : class,IBaseFrame
    {
        ICommunication m_Comm;

        protected int m_DeviceTimeout;

        bool ignoreEcho;

        /// <summary>
        /// Ilość powtórzeń
        /// </summary>
        protected ushort m_Retries;

        /// <summary>
        /// okres ramka z ramką
        /// </summary>
        protected int m_NextDataTimeout;

        /// <summary>
        /// całkowity timeout
        /// </summary>
        protected int m_TotalTimeout;

        /// <summary>
        /// opóźnienie między wysyłanymi ramkami
        /// </summary>
        protected int m_InterFramesDelay;

        ManualResetEvent stopEvent;

        #region IDataProtocolLite Members

        /// <summary>
        /// Milliseconds to wait after the channel opens before canSend is set; 0 makes the timer
        /// fire at once.
        /// </summary>
        protected int waitTimeInMsAfterConnect;
        /// <summary>
        /// opóźnienie między otrzymaną ramką a strtem kolejnej
        /// </summary>
        public int DeviceTimeout
        {
            get { return m_DeviceTimeout; }
            // Setting DeviceTimeout also makes the total timeout twice its value and the
            // between-chunks timeout equal to it, e.g. 800 gives 1600 and 800; set those
            // afterwards if they should differ.
            set
            {
                m_DeviceTimeout = value;
                m_TotalTimeout = m_DeviceTimeout * 2;
                m_NextDataTimeout = m_DeviceTimeout;


            }
        }

        public bool IgnoreEcho
        {
            get { return ignoreEcho; }
            set { ignoreEcho = value; }
        }

        public ManualResetEvent StopEvnt
        {
            get { return stopEvent; }
            set { stopEvent = value; }
        }

        #endregion

        /// <summary>
        /// Ticks of the last write or answer; Delay measures the inter-frame gap from here,
        /// starting from construction time.
        /// </summary>
        protected long first = DateTime.Now.Ticks;

        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        protected object lockObj = new object();
        /// <summary>
        /// Stays closed until the post-connect timer fires; Delay waits on it before every write.
        /// </summary>
        ManualResetEvent canSend = new ManualResetEvent(false);
        System.Threading.Timer tm1;
        /// <summary>
        /// Receives every byte read so far in the current attempt and must return null until they
        /// hold a complete frame.
        /// </summary>
        protected abstract T AnalyzeBuffer(List<byte> dataBuff);
       
        protected DataProtocolBase(ICommunication comm, int deviceTimeout,int interFramesDelay,
                ushort retries, int nextDataTimeout, int totalTimeout ,int waitBeforeSendingFirstByteMs,
                ManualResetEvent ev = null, bool ignoreEchoFrames = false)
        {
            ignoreEcho = ignoreEchoFrames;

            m_Comm = comm;
            // The setter runs first, then the explicit totalTimeout and nextDataTimeout below
            // overwrite what it derived, so the constructor arguments win.
            this.DeviceTimeout = deviceTimeout;
            m_TotalTimeout = totalTimeout;
            m_InterFramesDelay = interFramesDelay;
            m_Retries = retries;
            stopEvent = ev;
            m_NextDataTimeout = nextDataTimeout;
            waitTimeInMsAfterConnect = waitBeforeSendingFirstByteMs;
            comm.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(comm_PropertyChanged);
            // An already open channel sends no IsOpen change, so the gate timer is started here.
            if(comm.IsOpen){
                if(tm1!=null)
                    tm1.Dispose();
                 tm1 = new System.Threading.Timer(new System.Threading.TimerCallback(Tst), null, waitTimeInMsAfterConnect, -1);
            }
        }
        
        void comm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Being open restarts the one-shot connect delay (period -1); being closed shuts the
            // gate, so the next Send waits in Delay.
            if (e.PropertyName == "IsOpen" || e.PropertyName == "Info")
            {
                if (CommunicationChannel.IsOpen)
                {
                    if (tm1 != null)
                        tm1.Dispose();
                    tm1 = new System.Threading.Timer(new System.Threading.TimerCallback(Tst), null, waitTimeInMsAfterConnect, -1);
                }
                else
                    canSend.Reset();
            }
        }

        private void Tst(object obj)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((w) =>
                {
                    // Runs on the thread pool and disposes whichever timer tm1 points to at that
                    // moment; with no wait after connecting it can run before tm1 is assigned.
                    if (tm1 != null)
                        tm1.Dispose();
                    canSend.Set();
                }
                );
        }

        #region IDataProtocolLite Members

        public void Stop()
        {
            // Stop only signals; a running Send or ReceiveAnswer polls the event and exits. Send
            // resets it when it starts, so a Stop issued before Send does not cancel that Send.
            if (stopEvent != null)
                stopEvent.Set();
        }

        /// <summary>
        /// Synchronous: the inner Send calls the callback before it returns, so ret holds the
        /// answer, or null after timeout, cancel, or when not waiting.
        /// </summary>
        public T Send(T data, bool waitForAnswer = false)
        {
            T ret = null;
            if (waitForAnswer)
                Send(data, (T frRec, long tF, long tR, ushort rtr, Exception ex) =>
                {
                    if (ex == null)
                        ret = frRec; 
                }
                );
            else
                Send(data, null);
            return ret;
        }

        /// <summary>
        /// Called before every write, retries included, so any change it makes is applied again on
        /// each attempt.
        /// </summary>
        protected virtual void ModifyFrameBeforeSend(T data)
        { 
        }

        public virtual void Send(T data, System.Action<T, long, long, ushort, Exception> answer)
        {
            // The lock covers the whole transaction with its retries, so callers on other threads
            // queue and answers cannot interleave.
            lock (lockObj)
            {
                if (stopEvent != null)
                    stopEvent.Reset();
                T frRec = null;
                long reactionTime = 0;
                long answerTime = 0;
                Exception exc = null;
                ushort sendTrials = 0;
                // Only a requested and failed answer repeats the loop; without a callback exc
                // stays null and one pass is made.
                do
                {
                    // A cancelled Send returns without calling answer or raising events.
                    if (stopEvent != null && stopEvent.WaitOne(0, false))
                        return;
                    Delay();
                    // Leftover bytes from earlier traffic are dropped so they are not taken as
                    // this answer.
                    m_Comm.ClearInBuffer();


                    try
                    {
                        ModifyFrameBeforeSend(data);
                        m_Comm.Write(data.RawFrame);
                    }

                    catch (Exception ex)
                    {
                        // A write failure is reported but the attempt goes on to wait for an
                        // answer; a missing answer then leads to a retry.
                        logger.Error(ex.Message);
                        
                        OnError(ex);
                        if (stopEvent != null && stopEvent.WaitOne(0, false))
                            return;
                    }

                    first = DateTime.Now.Ticks;
                    OnFrameSent(data);

                    if (answer != null)
                    {
                        ReceiveAnswer((fr, rT, aT, ex) =>
                        {
                            first = DateTime.Now.Ticks;
                            // sendTrials counts attempts that reached a result, the successful one
                            // included.
                            sendTrials++;
                            frRec = fr; reactionTime = rT; answerTime = aT; exc = ex;
                        });


                        // With IgnoreEcho, a reply byte-equal to the sent frame is treated as an
                        // echo and one more answer is read; that read does not add to sendTrials.
                        if (IgnoreEcho && frRec != null && frRec.RawFrame.SequenceEqual(data.RawFrame))
                        {
                            ReceiveAnswer((fr, rT, aT, ex) =>
                            {
                                first = DateTime.Now.Ticks;
                                frRec = fr; reactionTime = rT; answerTime = aT; exc = ex;
                            });
                        }
                    }
                    if (exc != null)
                        OnError(exc);

                    // The ushort values promote to int, so this breaks once sendTrials exceeds
                    // m_Retries: with m_Retries 2, failures leave 1, then 0, then -1, giving at
                    // most three attempts.
                    if (m_Retries - sendTrials < 0)
                        break;
                    Thread.Sleep(1);
                }
                while (exc != null);

                if (answer != null)
                {

                    // On success the attempt count goes with the frame; after the last failure a
                    // NotReceivedFrameException follows the per-attempt Error events. The callback
                    // then runs while lockObj is held.
                    if (exc == null)
                        OnFrameReceived(frRec, reactionTime, answerTime, sendTrials);
                    else
                        OnError(new NotReceivedFrameException(data));

                    answer(frRec, reactionTime, answerTime, sendTrials, exc);
                }
            }
        }

        /// <summary>
        /// opóźnienie między ramkami
        /// </summary>
        protected virtual void Delay()
        {
            TimeSpan nowO = TimeSpan.FromTicks(DateTime.Now.Ticks);
            TimeSpan firstO = TimeSpan.FromTicks(first);
            // Example: m_InterFramesDelay 50 with 20 ms since first gives a 30 ms wait, cut short
            // if the stop event is set.
            long diff = (long)(nowO - firstO).TotalMilliseconds;
            if (diff <= m_InterFramesDelay)
            {
                if (stopEvent != null)
                    stopEvent.WaitOne((int)(m_InterFramesDelay - diff), false);
                else
                    Thread.Sleep((int)(m_InterFramesDelay - diff));
            }
            // Waits up to 90 s for the connect gate; the result is ignored, so the write goes
            // ahead after that time either way.
            canSend.WaitOne(90000,false);
        }

        protected virtual void ReceiveAnswer(System.Action<T, long, long, Exception> answer)
        { 
            //transakcja
            long reactionTime = 0;
            long answerTime = 0;

            List<byte> dataBuff = new List<byte>();
            Stopwatch sw = new Stopwatch();
            // sw measures silence since the start or the last chunk; sw1 measures the whole
            // exchange.
            Stopwatch sw1 = new Stopwatch();
            // Before any byte the allowed silence is DeviceTimeout; after an incomplete chunk it
            // becomes m_NextDataTimeout.
            var nextDataTimeout = DeviceTimeout;
            sw.Start();
            sw1.Start();
            bool isCanceled = false;
            do
            {
                if (stopEvent != null && stopEvent.WaitOne(0, false))
                {
                    isCanceled = true;
                    break;
                }

                // The channel's Read must give an empty array, not null, when nothing is waiting.
                byte[] buffer = m_Comm.Read();
                if (buffer.Length > 0)
                {
                    // reactionTime is the time until the first bytes arrive.
                    if (reactionTime == 0)
                        reactionTime = sw.ElapsedMilliseconds;
                    dataBuff.AddRange(buffer);
                    T fr = AnalyzeBuffer(dataBuff);
                    if (fr != null)
                    {
                         sw.Stop();
                    sw1.Stop();
                        answerTime = sw1.ElapsedMilliseconds;
                        answer(fr, reactionTime, answerTime, null);
                        return;
                    }
                    else
                    {
                        // Each partial chunk restarts the silence timer, so steady but slow data
                        // keeps the loop going until m_TotalTimeout.
                        nextDataTimeout = m_NextDataTimeout;
                        sw.Reset();
                        sw.Start();
                    }
                }


                // Example: DeviceTimeout 1000, m_NextDataTimeout 200, m_TotalTimeout 2000: no
                // bytes in the first second times out, a chunk at 300 ms then 250 ms of silence
                // times out, and trickling data stops at 2 s.
                if (sw1.ElapsedMilliseconds > m_TotalTimeout)
                    break;
                if (stopEvent != null)
                    stopEvent.WaitOne(1, false);
            
                else
                    Thread.Sleep(1);
            }
            while (sw.ElapsedMilliseconds <= nextDataTimeout);
            sw.Stop();
            sw1.Stop();
            answerTime = sw1.ElapsedMilliseconds;
            // The frame here is always null, with OperationCanceledException after a stop and
            // TimeoutException otherwise.
            if (isCanceled)
                answer(null, reactionTime, answerTime, new OperationCanceledException("Operacja została przerwana"));
            else
                answer(null, reactionTime, answerTime, new TimeoutException());
        }

        

        #endregion


        protected void OnFrameSent(T frame)
        {
            // The delegate is read once so the null check and the call use the same value.
            var local = SentFrame;
            if (local != null)
                local(this, new FrameArgs<T>(frame));
        }

        protected void OnFrameReceived(T frame,long rT,long aT,ushort rTr)
        {
            var local = ReceivedFrame;
            if (local != null)
                local(this, new FrameReceivedArgs<T>(frame,rT,aT,rTr));
        }

        protected void OnError(Exception ex)
        {
            var local = Error;
            if (local != null)
                local(this, new ExceptionArgs(ex));
        }

        #region IDataProtocol Members

        public event EventHandler<FrameArgs<T>> SentFrame;

        public event EventHandler<FrameReceivedArgs<T>> ReceivedFrame;

        public event EventHandler<ExceptionArgs> Error;

        public ICommunication CommunicationChannel
        {
            get { return m_Comm; }
        }

        #endregion
    }
}
