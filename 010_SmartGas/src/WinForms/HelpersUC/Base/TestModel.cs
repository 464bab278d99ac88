/*
 * Base class for tests run against one SmartGasBase connection: a subclass supplies Start, and
 * Execute wraps it with setup, result handling and cleanup. While a test is active, it copies
 * packets, datagrams, log entries and raw sent and received bytes into its own observable
 * collections, guarding them with one lock shared by the handlers and ClearTest. BeforeActions
 * applies the test's configuration, saves and tightens the ACK settings and subscribes the
 * collectors; AfterActions restores those settings and unsubscribes, and Execute calls it in a
 * finally block. SetData and GetData move results to and from TestData.
 */
using EvmeLix;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using NLog;
using SmartGas.Objects;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Tests;

namespace SmartGas.WinForms.HelpersUC.Base
{
    //klasa bazowa dla wszytskich testów
    public abstract class TestModel : NotificationBase, ITestElement, IDisposable
    {        
        // metoda wywołująca test - implementowana w klasach dziedziczących
        protected abstract TestResultCode Start();
        /// <summary>
        /// May be null when the test was created without a configuration; it is passed to
        /// ConfigurationPreaparator.SetConfig as is.
        /// </summary>
        protected TestConfiguration Configuration;

        public virtual ObservableCollection<DatagramArgs> Datagrams { get; private set; } = new ObservableCollection<DatagramArgs>();
        public virtual ObservableCollection<ObjArgs> Packets { get; private set; } = new ObservableCollection<ObjArgs>();
        //kolekcja wykorzystana do wyświetlania datagramów i packetów w DatagramGrid, oraz danych w AllData
        public virtual ObservableCollection<DataAllArg> DataTransmission { get; private set; } = new ObservableCollection<DataAllArg>();

        /// <summary>
        /// Shared by every writer of the four collections, so additions from event handlers and
        /// clearing in ClearTest do not interleave.
        /// </summary>
        object lockObj = new object();

        // Lista logów niezbędna aby zapisywać logi w pliku tekstowym dla konkretnego testu
        public ObservableCollection<LogEventInfo> Logs { get; private set; } = new ObservableCollection<LogEventInfo>();

        public TestModel() { }

        //określa czy dany test może być wywołany
        public virtual bool CanExecute()
        {
            return true;
        }

        private string m_Comment;
        public string Comment
        {
            get { return m_Comment; }
            set
            {
                m_Comment = value;
                OnPropertyChanged("Comment");
            }
        }

        //Uzupełnia test danymi - Parametry oraz logi, dzięki temu dostępna jst informacja o tym co się dzieje podczas testu
        public virtual bool SetData(TestData tData)
        {
            // Existing results are cleared first, so loading replaces data rather than appending
            // to it; a null tData leaves the test cleared and returns false.
            ClearTest();
            if (tData != null)
            {                
                Comment = tData.Comment;
                Result = tData.Result;
                StartTime = tData.StartTime;
                StopTime = tData.StopTime;
                // Logs are stored as LogData records and turned back into LogEventInfo with
                // GetLog.
                foreach (var item in tData.Logs)
                {
                    Logs.Add(item.GetLog());
                }
                foreach (var item in tData.Datagrams)
                {
                    Datagrams.Add(item);
                }
                foreach (var item in tData.DataTransmission)
                {
                    DataTransmission.Add(item);
                }
                foreach (var item in tData.Packets)
                {
                    Packets.Add(item);
                }
                return true;
            }
            return false;
        }

        //Pobierz dane aby je zapisać w pliku
        public virtual TestData GetData()
        {
            // The collections are copied into new arrays, so later additions to or clearing of
            // this test do not change the returned TestData.
            TestData ret = new TestData()
            {
                Id = Id,                
                Comment = Comment,
                Result = Result,
                StartTime = StartTime,
                StopTime = StopTime,
                Logs = Logs.Select(z => new LogData(z)).ToArray(),
                Datagrams = Datagrams.ToArray(),
                DataTransmission = DataTransmission.ToArray(),
                Packets = Packets.ToArray()
            };
            return ret;
        }
        
        private bool m_IsActive;
        /// <summary>
        /// Also gates the DataSended and DataReceived handlers: raw bytes are recorded only while
        /// this is true, that is, between the start and end of Execute.
        /// </summary>
        public bool IsActive
        {
            get { return m_IsActive; }
            private set
            {
                m_IsActive = value;
                OnPropertyChanged("IsActive");
                OnPropertyChanged("IsNotActive");
            }
        }

        public bool IsNotActive
        {
            get { return !IsActive; }
        }

        public virtual void ClearTest()
        {
            StartTime = null;
            StopTime = null;
            IsActive = false;
            Result = TestResultCode.None;
            // Clears under the same lock the handlers use, so an event cannot add to a collection
            // while it is being emptied.
            lock (lockObj)
            {
                Datagrams.Clear();
                DataTransmission.Clear();
                Packets.Clear();
                Logs.Clear();
            }
            Comment = "";
        }

        protected SmartGasBase _sg { get; private set; } //połączenie na którym będzie wykonywany test

        public int Id { get; private set; } //id testu

        public string Name { get; private set; } // Nazwa testu

        public string Description { get; private set; } // Opis testu

        // Wynik testu - gdy wykonanie metody Start zakończy się wyjątkiem wartość ustawiona jest na Failed
        private TestResultCode m_Result;
        public TestResultCode Result
        {
            get { return m_Result; }
            protected set
            {
                m_Result = value;
                OnPropertyChanged("Result");
            }
        }               

        protected TestModel(SmartGasBase sg, int id, string name, string desc, TestConfiguration config)
        {
            this.Configuration = config;
            Id = id;
            _sg = sg;
            Name = name;
            Description = desc;
            Result = TestResultCode.None;
            // Subscribing to PropertyChanged lets the test attach to a new ActiveConnection, and
            // BeforeDisconnect detaches it from the current one; Dispose removes both
            // subscriptions.
            _sg.PropertyChanged += SmartGasBase_PropertyChanged;
            _sg.BeforeDisconnect += SmartGasBase_BeforeDisconnect;
            if (_sg.ActiveConnection != null)
            {
                // Removing before adding keeps a single subscription per handler for this
                // instance, even if the same connection was already hooked.
                _sg.ActiveConnection.DataReceived -= ActiveConnection_DataReceived;
                _sg.ActiveConnection.DataSended -= ActiveConnection_DataSended;
                _sg.ActiveConnection.DataReceived += ActiveConnection_DataReceived;
                _sg.ActiveConnection.DataSended += ActiveConnection_DataSended;
            }
        }

        private void SmartGasBase_BeforeDisconnect(object sender, EventArgs e)
        {
            if (_sg.ActiveConnection != null)
            {
                _sg.ActiveConnection.DataReceived -= ActiveConnection_DataReceived;
                _sg.ActiveConnection.DataSended -= ActiveConnection_DataSended;
            }
        }

        // Obsługa zdarzeń wysyłania danych
        protected virtual void ActiveConnection_DataSended(object sender, DataArg e)
        {
            if (IsActive)
            {
                lock (lockObj)
                {
                    // Only e.Data and e.TimeStamp are kept, tagged with the direction, so
                    // DataTransmission holds both directions in arrival order.
                    DataTransmission.Add(new DataAllArg(e.Data, e.TimeStamp, DataDirection.Sended));
                }
            }
        }

        // Obsługa zdarzeń odbioru danych
        protected virtual void ActiveConnection_DataReceived(object sender, DataArg e)
        {
            if (IsActive)
            {
                lock (lockObj)
                {
                    DataTransmission.Add(new DataAllArg(e.Data, e.TimeStamp, DataDirection.Received));
                }                
            }
        }

        /// <summary>
        /// Handlers are attached when ActiveConnection changes to a non-null value; the previous
        /// connection is detached in BeforeDisconnect.
        /// </summary>
        private void SmartGasBase_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //zmiana połączenia na aktualne
            if (e.PropertyName == "ActiveConnection" && _sg.ActiveConnection != null)
            {
                _sg.ActiveConnection.DataReceived += ActiveConnection_DataReceived;
                _sg.ActiveConnection.DataSended += ActiveConnection_DataSended;
            }
        }

        //Dodanie handlerów odpowiedzialnych za zbieranie danych do przeprowadzenia testu
        protected virtual void AddCollectionHandlers()
        {
            // These subscriptions are made per run in BeforeActions and removed in AfterActions,
            // so collection changes outside a run are not copied.
            _sg.Packets.CollectionChanged += Packets_CollectionChanged;
            _sg.Datagrams.CollectionChanged += Datagrams_CollectionChanged;            
        }

        /// <summary>
        /// Saved by BeforeActions and written back by AfterActions, so the connection's own ACK
        /// settings survive the test.
        /// </summary>
        int ackRetries; //początkowa wartość ACK Retries
        double ackTimeoutMS; //początkowa wartość ACK Timeout

        //działania przed rozpoczęciem testu
        public virtual void BeforeActions()
        {
            // Configuration is applied first, so the ACK values saved on the next lines are the
            // ones in effect after it.
            ConfigurationPreaparator.SetConfig(_sg, Configuration);
            ackRetries = _sg.AckSettings.AckRetries;
            ackTimeoutMS = _sg.AckSettings.AckTimeout.TotalMilliseconds;
            // E.g. with retries 3 and a 2000 ms timeout on the connection, the test runs with 1
            // and 5000 ms, and AfterActions puts back 3 and 2000.
            _sg.AckSettings.AckRetries = 1; //w testach retries musi być ustawione na 1, aby nie generowal się dodatkowy ruch
            _sg.AckSettings.AckTimeout = TimeSpan.FromMilliseconds(5000); //w testach timeout jest zazwyeczaj ustawiony na 5 sekund
            AddCollectionHandlers();
            // LoggerTarget is static, so this handler receives the entries written through it
            // during the run, not only ones logged by this test.
            SmartGasBase.LoggerTarget.LogWritten += LoggerTarget_LogWritten;
        }

        //Obsługa Zdarzenia dodania nowego packetu (wykorzystane w metodzie dodającej kolekcje handlerów)
        private void Packets_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            lock (lockObj)
            {
                // Only Add actions are copied; removals, resets or replacements in the
                // connection's collections leave this test's copies unchanged.
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (var item in e.NewItems)
                    {
                        Packets.Add((ObjArgs)item);
                    }
                }
            }
        }

        //Obsługa Zdarzenia dodania nowego datagramu (wykorzystane w metodzie dodającej kolekcje handlerów)
        private void Datagrams_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            lock (lockObj)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (var item in e.NewItems)
                    {
                        Datagrams.Add((DatagramArgs)item);
                    }
                }
            }
        }

        //działania po wykonaniu testu
        public virtual void AfterActions()
        {
            _sg.AckSettings.AckRetries = ackRetries;
            // The timeout was saved as milliseconds in a double and is rebuilt here, e.g. 2000.0
            // becomes a 2-second TimeSpan.
            _sg.AckSettings.AckTimeout = TimeSpan.FromMilliseconds(ackTimeoutMS);
            //Odjęcie wszystkich handlerów
            _sg.Packets.CollectionChanged -= Packets_CollectionChanged;
            _sg.Datagrams.CollectionChanged -= Datagrams_CollectionChanged;           
            SmartGasBase.LoggerTarget.LogWritten -= LoggerTarget_LogWritten;
        }

        //Odczyt logów (wykorzystywane podczas zbierania danych do przeprowadzenia testu)
        private void LoggerTarget_LogWritten(object sender, EventArgs<LogEventInfo> e)
        {
            lock (lockObj)
            {
                Logs.Add(e.Data);
            }
        }

        DateTime? startTime;
        /// <summary>
        /// Czas startu testu
        /// </summary>
        public DateTime? StartTime
        {
            get { return startTime; }
            private set
            {
                startTime = value;
                OnPropertyChanged("StartTime");
                OnPropertyChanged("Elapsed");
            }
        }

        DateTime? stopTime;
        /// <summary>
        /// Czas zakończenia testu
        /// </summary>
        public DateTime? StopTime
        {
            get { return stopTime; }
            private set
            {
                stopTime = value;
                OnPropertyChanged("StopTime");
                OnPropertyChanged("Elapsed");
            }
        }

        /// <summary>
        /// Czas wykonania testu
        /// </summary>
        public TimeSpan Elapsed
        {
            get
            {
                // While the test runs, StopTime is null, so the value grows with the clock; after
                // Execute it is fixed, e.g. 12:00:00 to 12:00:03 gives 3 seconds.
                if (StartTime.HasValue)
                {
                    if (StopTime.HasValue)
                        return StopTime.Value - StartTime.Value;
                    return DateTime.Now - StartTime.Value;
                }
                return TimeSpan.FromSeconds(0);
            }
        }

        //wykonanie testu
        public virtual TestResultCode Execute()
        {            
            // StopEvent is reset first so that a stop left from an earlier Abort does not end this
            // run immediately.
            _sg.StopEvent.Reset();
            // ClearTest sets IsActive false and Result None, so both are set again just after it.
            ClearTest();
            IsActive = true;
            Result = TestResultCode.Working;
            StartTime = null;
            StopTime = null;
            StartTime = DateTime.Now;
            Restore();
            // A refused test ends with Result None and never calls BeforeActions, Start or
            // AfterActions, so nothing needs undoing.
            if (!CanExecute())
            {
                logger.Log(LogLevel.Error, "Test od Id=" + Id + " nie może być wykonany");
                Result = TestResultCode.None;
                StopTime = DateTime.Now;
                IsActive = false;
                return TestResultCode.None;
            }
            try
            {
                BeforeActions();                
                logger.Log(LogLevel.Info, "Test o id: " + Id + " rozpoczęty");
                // The value returned by Start is the test's result; an exception thrown from
                // BeforeActions or Start yields Failed through the catch instead.
                Result = Start();
                logger.Log(LogLevel.Info, "Test o id: " + Id + " zakończony " + Result);
                return Result;
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex, "Błąd podczas wykonywania testu o Id: " + Id);                
                Result = TestResultCode.Failed;
                return Result;
            }
            finally
            {
                // Runs on success, failure and exception alike, so ACK settings and event
                // subscriptions are restored in every case before the test is marked inactive.
                AfterActions();
                StopTime = DateTime.Now;
                IsActive = false;                
            }            
        }

        /// <summary>
        /// Called by Execute after the start time is set and before CanExecute; it does nothing
        /// here, and overriding it adds a step at that point.
        /// </summary>
        protected virtual void Restore()
        {            
        }

        //przerwanie wykonywania testu
        public virtual void Abort()
        {
            // Only signals StopEvent; the running Start ends early only if it checks that event,
            // as PutTestCheckErrorCode does.
            _sg.StopEvent.Set();
        }

        /// <summary>
        /// Removes the connection-level subscriptions made in the constructor.
        /// </summary>
        public virtual void Dispose()
        {
            _sg.PropertyChanged -= SmartGasBase_PropertyChanged;
            _sg.BeforeDisconnect -= SmartGasBase_BeforeDisconnect;
        }

        public override string ToString()
        {
            // The test's name is its display text.
            return string.Format("{0}", Name);
        }

        protected static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
