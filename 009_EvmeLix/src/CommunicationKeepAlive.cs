/*
 * Sends a keep-alive after a period of silence on a channel. A timer fires every silentTime, and
 * any traffic reported through DataChanged restarts it, so the keep-alive goes out only after a
 * full silentTime with no traffic. Each tick queues work on the thread pool, which runs the given
 * action or, when there is none, writes m_DataToSend. Exceptions from that work are logged, not
 * rethrown. Start creates the timer and subscribes to the channel; Stop disposes the timer and
 * unsubscribes.
 */
using System;
using System.Threading;
using NLog;

namespace EvmeLix
{
    public class CommunicationKeepAlive
    {
        TimeSpan silentTime;
        ICommunication comm;
        Action actionToDo;
        private static Logger logger = LogManager.GetCurrentClassLogger();
        Timer tm = null;
        private bool m_IsBusy = false;
        TimerCallback tmCallback;
        /// <summary>
        /// This single byte is written when no action was given. Derived classes can replace it.
        /// </summary>
        protected byte[] m_DataToSend = new byte[] { 0x0 };
        DateTime lastTransmissionTime;
        public CommunicationKeepAlive(ICommunication comunicationChannel, TimeSpan silent, Action actToDo = null)
        {
            actionToDo = actToDo;
            comm = comunicationChannel;
            silentTime = silent;
            tmCallback = new TimerCallback(TimerAction);
        }

        private void TimerAction(object obj)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                try
                {
                    if (actionToDo != null)
                    {
                        actionToDo();
                    }
                    else
                    {
                        (comm as IDataTransfer).Write(m_DataToSend);
                    }
                }
                catch (Exception p)
                {
                    logger.Error(p.Message);
                }
            });
        }


        public void Start()
        {
            m_IsBusy = true;
            comm.DataChanged += comm_DataChanged;
            tm = new Timer(tmCallback, null, silentTime, silentTime);
            LastTransTime = DateTime.Now;
        }


        public DateTime LastTransTime
        {
            get
            {
                lock (synObj)
                {
                    return lastTransmissionTime;
                }
            }
            private set
            {
                lock (synObj)
                {
                    lastTransmissionTime = value;
                }
            }
        }

        void comm_DataChanged(object sender, DataAllArg e)
        {
            LastTransTime = DateTime.Now;
            // This pushes the next tick a full silentTime ahead. For example, with a 5 s silence
            // time, traffic at 3 s moves the next keep-alive from 5 s to 8 s.
            tm.Change(silentTime, silentTime);
        }

        public void Stop()
        {
            if (tm != null) tm.Dispose();
            comm.DataChanged -= comm_DataChanged;
            m_IsBusy = false;
        }

        public bool IsBusy
        {
            get { return m_IsBusy; }
        }

        private object synObj = new object();
    }
}
