using System;

namespace EvmeLix
{
    /// <summary>
    /// Базовый класс для запросов с данными.
    /// </summary>
    /// <remarks>2017-07-13 add abstract.</remarks>
    public abstract class CommandGM
    {
        /// <summary>
        /// Возвращает объект содержащий данные запроса.
        /// </summary>
        /// <remarks>2017-04-10 Переименование из Data.</remarks>
        public abstract byte[] GetData();
    }

    /// <summary>
    /// Базовый класо запросов без данных.
    /// </summary>
    /// <remarks>2017-06-09 Переименование из PlainCommand.</remarks>
    public class NoDataCMDGM : CommandGM
    {
        /// <summary>
        /// Получение запроса.
        /// </summary>
        public override byte[] GetData()
        {
            // Commands without data send an empty payload, never null.
            return new byte[0];
        }
    }
    /// <summary>
    /// Запрос с данными для работы с таблицами газомодемного протокола (Id, Zd, Dp, KWDb).
    /// </summary>
    /// <remarks>2017-07-13 Переименование из Table.</remarks>
    public class GazModemTableCommand : CommandGM
    {
        /// <summary>
        /// Номер таблицы N таблицы. 
        /// </summary>
        /// <remarks>2017-06-09 Description comments.</remarks>
        public byte N
        {
            get;
            set;
        }

        /// <summary>
        /// Индекс начала чтения в таблице.
        /// </summary>
        public ushort I
        {
            get;
            set;
        }

        /// <summary>
        /// Получить непосредственные данные для запроса.
        /// </summary>
        public override byte[] GetData()
        {
            return Factories.RawDataFactory.GetData(N, I);
        }
    }
    /// <summary>
    /// Запрос с данными для установки Даты и времени на газомодемном устройстве.
    /// </summary>
    /// <remarks>2017-07-13 Переименование.</remarks>
    public class GazModemSetDateTimeCMD : CommandGM
    {
        /// <summary>
        /// Устанавливаемая Дата и время для газомодемного устройства.
        /// </summary>
        public DateTime DateTime
        {
            get;
            set;
        }
        /// <summary>
        /// Непосредственные данные для запроса Даты времени.
        /// </summary>
        public override byte[] GetData()
        {
            // The full date-and-time format is used, so the date and the time are sent together.
            return Factories.RawDataFactory.GetData(DateTime, GMDateTime.FullDateTime);
        }
    }
}
