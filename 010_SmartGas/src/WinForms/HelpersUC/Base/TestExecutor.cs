/*
 * Runs a list of tests one after another on a thread-pool thread, exposing progress, pass and fail
 * counts and timing as notifying properties. StartAsync resets the stop and pause events and
 * queues a loop that saves the connection configuration, checks for pause or stop before each
 * test, executes it, raises TestCompleted and updates progress, then restores the saved
 * configuration. Stop and PauseResume signal that loop from another thread through two
 * ManualResetEvent fields, and Stop also aborts the running test through its own stop event.
 * Property notifications from the loop are raised on the worker thread.
 */
using System;
using System.Linq;
using System.Threading;

namespace SmartGas.WinForms.HelpersUC.Base
{
    // klasa służąca do wykonywania testów
    public class TestExecutor : EvmeLix.NotificationBase
    {
        // czy w danym momencie wykonywane są testy
        private bool m_IsActive;
        public bool IsActive
        {
            get { return m_IsActive; }
            private set
            {
                m_IsActive = value;
                OnPropertyChanged("IsActive");
            }
        }

        // Czas rozpoczęcia wykonywania testu, null jeśli żaden nie jest wykonywany
        private DateTime? m_StartTime;

        public DateTime? StartTime
        {
            get { return m_StartTime; }
            private set
            {
                m_StartTime = value;
                OnPropertyChanged("StartTime");
                OnPropertyChanged("Elapsed");
            }
        }

        private DateTime? m_StopTime;

        public DateTime? StopTime
        {
            get { return m_StopTime; }
            private set
            {
                m_StopTime = value;
                OnPropertyChanged("StopTime");
                OnPropertyChanged("Elapsed");
            }
        }

        /// <summary>
        /// Returns the executor to its idle state; with tests null, Passed and Failed read 0, which
        /// is why their notifications are raised here.
        /// </summary>
        public void Clear()
        {
            Progress100 = 0;
            IsActive = false;
            StartTime = null;
            StopTime = null;
            tests = null;
            OnPropertyChanged("Passed");
            OnPropertyChanged("Failed");
        }

        /// <summary>
        /// Set by Stop and only reset at the start of a new run, so once set, every later check in
        /// the same run sees it.
        /// </summary>
        ManualResetEvent stopEv = new ManualResetEvent(false);

        private TestModel[] tests = null;

        /// <summary>
        /// Counted from the current test list on each read, so it changes as tests finish.
        /// </summary>
        public int Passed
        {
            get
            {
                if (tests == null)
                    return 0;
                return tests.Count(w => w.Result == TestResultCode.Success);
            }
        }

        public int Failed
        {
            get
            {
                if (tests == null)
                    return 0;
                return tests.Count(w => w.Result == TestResultCode.Failed);
            }
        }

        private int m_Progress = 0;
        public int Progress100
        {
            get { return m_Progress; }
            set
            {
                m_Progress = value;
                OnPropertyChanged("Progress100");
            }
        }

        /// <summary>
        /// E.g. a start at 10:00:00 and a stop at 10:00:07 give 7 seconds; while running, it
        /// measures up to now.
        /// </summary>
        public TimeSpan Elapsed
        {
            get
            {
                if (StartTime.HasValue)
                {
                    if (StopTime.HasValue)
                        return StopTime.Value - StartTime.Value;
                    return DateTime.Now - StartTime.Value;
                }
                return TimeSpan.FromSeconds(0);
            }
        }

        public event EventHandler<EvmeLix.EventArgs<TestModel>> TestCompleted;

        // rozpoczyna wykonywanie testów w osobnym wątku
        // sg - połączenie test będą wykonywane dla tego połączenia
        // testsToBeDone - lista testow do wykonania
        public void StartAsync(SmartGasBase sg, TestModel[] testsToBeDone)
        {
            // Both events are reset so that a stop or pause left over from a previous run does not
            // end or pause this one at once.
            pauseResume.Reset();
            stopEv.Reset();
            Progress100 = 0;
            tests = testsToBeDone; //aktualizacja listy wykonywanych testów
            OnPropertyChanged("Passed");
            OnPropertyChanged("Failed");
            IsActive = true;
            StartTime = DateTime.Now;
            StopTime = null;

            ThreadPool.QueueUserWorkItem((w) =>
            {
                TestConfiguration defaultConfig = new TestConfiguration();
                // The connection's current settings are captured before any test changes them, and
                // they are restored after the loop.
                defaultConfig = ConfigurationPreaparator.GetConfig(sg); //zachowanie obecnej konfiguracji połączenia

                // count is a float, so index / count is not integer division; with 3 tests,
                // 1/3*100 = 33.3 rounds to 33, 2/3*100 = 66.7 rounds to 67, and the last gives
                // 100.
                float count = testsToBeDone.Length;
                int index = 0; // aktualnie wykonywany
                foreach (TestModel item in testsToBeDone)
                {

                    // Pause only takes effect between tests. The event is reset so the next
                    // PauseResume call acts as resume; WaitAny then blocks until Stop (index 0) or
                    // another PauseResume (index 1).
                    if (pauseResume.WaitOne(0, false))
                    {
                        IsPaused = true;
                        pauseResume.Reset();
                        logger.Log(NLog.LogLevel.Error, "Użytkownik wstrzymał wykonywanie testów");
                        if (WaitHandle.WaitAny(new WaitHandle[] { stopEv, pauseResume }) == 1)
                        {
                            IsPaused = false;
                            pauseResume.Reset();
                            logger.Log(NLog.LogLevel.Error, "Użytkownik wznowił wykonywanie testów");
                        }
                        else
                        {
                            IsPaused = false;
                            logger.Log(NLog.LogLevel.Error, "Użytkownik zakończył testy");                            
                            break;
                        }
                    }
                    if (stopEv.WaitOne(0, false))
                    {
                        logger.Log(NLog.LogLevel.Error, "Użytkownik zakończył testy");
                        break;
                    }

                    // m_ActiveTest lets Stop reach the running test and abort it.
                    m_ActiveTest = item;
                    item.Execute();
                    OnTestCompleted(item);
                    m_ActiveTest = null;
                    index++; //po wykonaniu przestawiamy wykonujący się test na kolejny
                    OnPropertyChanged("Passed");
                    OnPropertyChanged("Failed");
                    Progress100 = Convert.ToInt32((index / count) * 100);
                }
                StopTime = DateTime.Now;
                IsActive = false;
                ConfigurationPreaparator.SetConfig(sg, defaultConfig);//powrót do poprzedniej konfiguracji połączenia
            });
        }

        // zakończenie testów, które są aktualnie wykonywane
        public void Stop()
        {
            // With the pause signal cleared, a loop blocked in WaitAny can only be woken by
            // stopEv, so WaitAny returns 0 and the loop ends.
            pauseResume.Reset();
            stopEv.Set();
            if (m_ActiveTest != null && m_ActiveTest.IsActive)
            {
                m_ActiveTest.Abort();
            }
        }

        // wywoływane po zakończeniu wykonywania testu
        protected void OnTestCompleted(TestModel tm)
        {
            if (TestCompleted != null)
            {
                TestCompleted(this, new EvmeLix.EventArgs<TestModel>(tm));
            }
        }

        //mechanizm wstrzymania i wznowienia wykonywania testów
        private ManualResetEvent pauseResume = new ManualResetEvent(false);

        public bool IsPaused
        {
            get { return m_IsPaused; }
            private set
            {
                m_IsPaused = value;
                OnPropertyChanged("IsPaused");
            }
        }

        /// <summary>
        /// The same call both pauses and resumes: the loop reads the first signal as pause and the
        /// next one, while paused, as resume.
        /// </summary>
        public void PauseResume()
        {
            pauseResume.Set();
        }

        private bool m_IsPaused;

        private TestModel m_ActiveTest = null;

        protected static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
