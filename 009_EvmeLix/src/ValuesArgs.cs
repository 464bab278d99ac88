using System;

namespace EvmeLix
{
    /// <summary>
    /// Аргументы события получения значений от устройства.
    /// </summary>
    /// <typeparam name="T">Тип прочитанных параметров.</typeparam>
    public class ValuesArgs<T> : EventArgs
    {
        /// <summary>
        /// Успешное чтение или нет.
        /// </summary>
        public bool ReadOK
        {
            get;
            private set;
        }

        /// <summary>
        /// Время получения значений.
        /// </summary>
        public DateTime TimeStamp
        {
            get;
            set;
        }

        /// <summary>
        /// Массив прочитанных значений.
        /// </summary>
        public T[] Data
        {
            get;
            private set;
        }

        public ValuesArgs(T[] data, bool readOK)
        {
            ReadOK = readOK;
            // The timestamp is the local time when these args were built, which is when the event
            // was raised rather than when the device answered.
            TimeStamp = DateTime.Now;
            Data = data;
        }
    }
}
