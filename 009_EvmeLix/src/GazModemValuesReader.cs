using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using System.ComponentModel;
using NLog;

namespace EvmeLix
{
    /// <summary>
    /// Класс для циклического опроса выбранных полей таблицы KWDB
    /// </summary>
    /// <remarks>2017-08-23 Создание.</remarks>
    internal class GazModemValuesReader<T> : IGazModemValuesReader<T> where T : Param
    {
        /// <summary>
        /// Device whose parameter table is reordered to idxsRead for polling and put back in its
        /// earlier order afterwards.
        /// </summary>
        private IGazModem2Device deviceToRead;
        private Func<byte, ushort, T[]> valsGet;
        private ushort[] idxsRead;
        /// <summary>
        /// Signalled means paused. Start always clears it, so every new run begins unpaused.
        /// </summary>
        private ManualResetEvent pauseEvnt = new ManualResetEvent(false);

        private ManualResetEvent stopEvent;
        private BackgroundWorker bw;
        private readonly object runLock = new object();
        private TimeSpan m_Frequency;
        /// <summary>
        /// Конструктор экземпляра класса-счиатывателя значений.
        /// </summary>
        /// <param name="dev">Экземпляр устройства из которого читать.</param>
        /// <param name="dataGet">Метод считывания данных с устройства.</param>
        /// <param name="stopEv">Событие внешнего сброса чтения.</param>
        /// <remarks>2017-08-23 Создание.</remarks>
        public GazModemValuesReader(IGazModem2Device dev, Func<byte, ushort, T[]> dataGet, ManualResetEvent stopEv = null)
        {
            valsGet = dataGet;
            deviceToRead = dev;
            stopEvent = stopEv;
        }

        /// <summary>
        /// База данных была переиндексирована.
        /// </summary>
        /// <remarks>2017-10-03 Создание.</remarks>
        protected void OnKWDBSetting()
        {
            EventHandler handler = SettingKWDB;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Запуск циклического чтения.
        /// </summary>
        /// <param name="frequency">Интервал между запросами.</param>
        /// <remarks>2017-08-23 Создание.</remarks>
        public void Start(TimeSpan frequency, ushort[] idxToRead)
        {
            // Cleared before the worker starts, so a pause left over from an earlier run does not
            // hold the new loop.
            pauseEvnt.Reset();
            Frequency = frequency;
            idxsRead = idxToRead;
            OnReadingStarted();
            // Handlers are detached from the previous worker, so its late completion no longer
            // raises ReadingStopped through this instance.
            if (bw != null)
            {
                bw.CancelAsync();
                bw.DoWork -= bw_DoWork;
                bw.RunWorkerCompleted -= bw_RunWorkerCompleted;
            }
            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnReadingStopped(e.Error);
        }

        /// <summary>
        /// Событие приостановки обмена.
        /// </summary>
        /// <remarks>2019-02-28 Добавление.</remarks>
        public event EventHandler Paused;

        /// <summary>
        /// Вызывается при событии приостановки обмена.
        /// </summary>
        /// <remarks>2019-02-28 Добавление.</remarks>
        protected void OnPaused()
        {
            EventHandler handler = Paused;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Приостановлен ли опрос.
        /// </summary>
        /// <remarks>2019-02-28 Добавление.</remarks>
        public bool IsPaused
        {
            get
            {
                // WaitOne(0) only tests the state without blocking.
                return pauseEvnt.WaitOne(0);
            }
        }

        /// <summary>
        /// Пауза\Продолжить опрос.
        /// </summary>
        /// <remarks>2019-02-28 Добавление.</remarks>
        public void PauseResume()
        {
            // Toggles the state: a paused reader resumes and a running one pauses.
            if (IsPaused)
            {
                pauseEvnt.Reset();
                return;
            }
            pauseEvnt.Set();
        }

        /// <summary>
        /// Фоновая задача, которая занимается опросом устройства.
        /// </summary>
        /// <remarks>2017-08-23 Создание.</remarks>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // A worker cancelled by Start ends, and puts the order back, before the next one reads
            // and reorders the table.
            lock (runLock)
            {
            var worker = sender as BackgroundWorker;
            // The table is refreshed first, so the order check below sees the device's current
            // order.
            deviceToRead.RefreshKWDBTable();
            KWDBTable table = deviceToRead.KWDBTable;
            bool reorderMatch = false;
            // The order matches only when the table positions equal idxsRead element by element.
            // For example, positions {3,5} against idxsRead {5,3} do not match.
            if (table.Parameters.Length == idxsRead.Length)
            {
                reorderMatch = true;
                for (int i = 0; i < table.Parameters.Length; i++)
                {
                    if (table.Parameters[i].Position != idxsRead[i])
                    {
                        reorderMatch = false;
                        break;
                    }
                }
            }
            if (!reorderMatch)
            {
                // Raised before the device table is reordered, and raised again before the earlier
                // order is restored.
                OnKWDBSetting();
            }
            // On a mismatch the table is reordered to idxsRead. If the device refuses, the loop is
            // skipped and the worker ends without reading any values.
            if (reorderMatch || deviceToRead.OrderParametersLong(0, 255, idxsRead))
            {
                try
                {
                do
                {
                    // Stop and cancel are checked at the start of each pass as well as in the loop
                    // condition, so a pass that is already pending is not run.
                    if (stopEvent != null && stopEvent.WaitOne(0))
                    {
                        break;
                    }
                    if (e.Cancel)
                    {
                        break;
                    }
                    if (worker.CancellationPending)
                    {
                        break;
                    }
                    // Each pass made while paused raises Paused and loops again without any wait.
                    if (!pauseEvnt.WaitOne(0))
                    {
                        // Reads idxsRead.Length values starting at index 0 of the reordered table.
                        T[] parameters = GazModemHelpers.GetAllValues(valsGet, (ushort)idxsRead.Length, 0, 0xFF, null);
                        // A read counts as successful only when every requested value came back.
                        if (parameters.Length == idxsRead.Length)
                        {
                            OnValuesRead(parameters, true);
                        }
                        else
                        {
                            OnValuesRead(parameters, false);
                        }
                        if (stopEvent != null)
                        {
                            // Waiting on stopEvent lets an external stop end the interval early
                            // instead of after the full Frequency.
                            stopEvent.WaitOne(Frequency);
                        }
                        else
                        {
                            Thread.Sleep(Frequency);
                        }
                    }
                    else
                    {
                        OnPaused();
                    }
                }
                while (!e.Cancel && !worker.CancellationPending && (stopEvent == null || !stopEvent.WaitOne(0)));
                }
                finally
                {
                // Positions come from the table snapshot taken before the reordering, so they
                // describe the device's earlier order.
                List<ushort> listIdx = new List<ushort>();
                foreach (KWDBTableParam par in table.Parameters)
                {
                    listIdx.Add(par.Position);
                }
                // Restoring is needed only when this run changed the order itself.
                if (!reorderMatch)
                {
                    OnKWDBSetting();
                    deviceToRead.OrderParametersLong(0, 255, listIdx.ToArray());
                }
                }

                // Marks the run as cancelled, so RunWorkerCompleted sees Cancelled whatever ended
                // the loop.
                e.Cancel = true;
            }
            }
        }
        /// <summary>
        /// Остановить опрос прибора.
        /// </summary>
        /// <remarks>2017-08-23 Создание.</remarks>
        public void Stop()
        {
            // CancelAsync only requests a stop. The loop notices it at its next check, which can
            // come after a full Frequency wait.
            if (IsBusy)
            {
                bw.CancelAsync();
            }
        }

        /// <summary>
        /// Событие запуска циклического опроса.
        /// </summary>
        /// <remarks>2017-08-23 Создание.</remarks>
        public event EventHandler ReadingStarted;

        /// <summary>
        /// Событие остановки циклического опроса.
        /// </summary>
        /// <remarks>2017-08-23 Создание.</remarks>
        public event EventHandler<ExceptionArgs> ReadingStopped;

        /// <summary>
        /// Возвращает период опроса.
        /// </summary>
        /// <remarks>2017-08-23 Создание.</remarks>
        public TimeSpan Frequency
        {
            get
            {
                return m_Frequency;
            }
            set
            {
                // FrequencyChanged is raised on every assignment, even when the value does not
                // change.
                TimeSpan oldFreq = m_Frequency;
                m_Frequency = value;
                OnFrequencyChanged(oldFreq, value);
            }
        }

        /// <summary>
        /// Вызывается при событии запуска циклического опроса.
        /// </summary>
        /// <remarks>2017-08-23 Создание.</remarks>
        protected void OnReadingStarted()
        {
            EventHandler handler = ReadingStarted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Вызывается при событии остановки циклического опроса.
        /// </summary>
        /// <param name="ex">Ошибка.</param>
        /// <remarks>2017-08-23 Создание.</remarks>
        protected void OnReadingStopped(Exception ex)
        {
            EventHandler<ExceptionArgs> handler = ReadingStopped as EventHandler<ExceptionArgs>;
            if (handler != null)
            {
                handler(this, new ExceptionArgs(ex));
            }
        }
        /// <summary>
        /// Вызывается при событии получения ответа от устройства.
        /// </summary>
        /// <param name="data">Массив прочитанных значений.</param>
        /// <param name="readOK">Успешное чтение или нет.</param>
        /// <remarks>2017-08-23 Создание.</remarks>
        protected void OnValuesRead(T[] data, bool readOK)
        {
            EventHandler<ValuesArgs<T>> handler = ValuesRead;
            if (handler != null)
            {
                handler(this, new ValuesArgs<T>(data, readOK));
            }
        }
        /// <summary>
        /// Вызывается при событии изменения периода опроса.
        /// </summary>
        /// <param name="oldF">Старый период.</param>
        /// <param name="newF">Новый период.</param>
        /// <remarks>2017-08-23 Создание.</remarks>
        protected void OnFrequencyChanged(TimeSpan oldF, TimeSpan newF)
        {
            EventHandler<FrequencyArgs> handler = FrequencyChanged;
            if (handler != null)
            {
                handler(this, new FrequencyArgs(oldF, newF));
            }
        }
        /// <summary>
        /// Событие получения ответа от устройства.
        /// </summary>
        /// <remarks>2017-08-23 Создание.</remarks>
        public event EventHandler<ValuesArgs<T>> ValuesRead;
        /// <summary>
        /// Событие изменения периода опроса.
        /// </summary>
        /// <remarks>2017-08-23 Создание.</remarks>
        public event EventHandler<FrequencyArgs> FrequencyChanged;
        /// <summary>
        /// Является ли класс активным(Запущен и не остановлен)
        /// </summary>
        /// <remarks>2017-08-23 Создание.</remarks>
        public bool IsBusy
        {
            get
            {
                return bw != null && bw.IsBusy;
            }
        }
        /// <summary>
        /// Произвести разовое считывание значений.
        /// </summary>
        /// <param name="idxToRead">Массив индексов параметров для чтения.</param>
        /// <returns>Массив считанных параметров или пустой массив.</returns>
        /// <remarks>2017-08-23 Создание.</remarks>
        public T[] ReadOnce(ushort[] idxToRead)
        {
            // Replaces idxsRead, the same field the background loop uses.
            idxsRead = idxToRead;
            try
            {
                OnReadingStarted();
                List<ushort> curIdxsRead = new List<ushort>();
                foreach (KWDBTableParam par in deviceToRead.KWDBTable.Parameters)
                {
                    curIdxsRead.Add(par.Position);
                }
                // idx is the offset at which idxsRead appears in the current order, and -1 means
                // it does not appear there. In that case the table is reordered and reading starts
                // at 0.
                int idx = ContainerHelpers.IsSubsetOf(curIdxsRead.ToArray(), idxsRead);
                if (idx == -1)
                {
                    if (!deviceToRead.OrderParametersLong(0, 255, idxsRead))
                    {
                        // The device refused the reorder, so null is returned and ReadingStopped
                        // is not raised.
                        return null;
                    }
                    else
                    {
                        idx = 0;
                    }
                }
                T[] result = GazModemHelpers.GetAllValues(valsGet, (ushort)idxsRead.Length, (ushort)idx, 0xFF, null);
                // An empty result is reported as a failed read.
                if (result.Length == 0)
                {
                    OnValuesRead(result, false);
                }
                else
                {
                    OnValuesRead(result, true);
                }
                OnReadingStopped(null);
                return result;
            }
            catch (Exception ex)
            {
                // Any exception is only logged. The caller gets null and ReadingStopped is not
                // raised.
                logger.Error(ex.Message);
            }
            return null;
        }

        static Logger logger = LogManager.GetCurrentClassLogger();
        public event EventHandler SettingKWDB;
    }
}
