using System;

namespace EvmeLix
{
    /// <summary>
    /// Класс-обертка, используемая при взаимодействии с устройствами газомодемного протокола. Содержим ответ, 
    /// полученный от устройства. Варинант получения ответа: <code>GMResponse res = deviceTest.Send(testFrame);</code>
    /// </summary>
    /// <typeparam name="T">Конкретный класс ответа, в зависимоти от класса команды, отправленной в запросе.</typeparam>
    public class GazModemResponse<T>
        where T : GazModemResponseData
    {
        /// <summary>
        /// Конструктор ответа на отправленную команду.
        /// </summary>
        /// <param name="answerFrame">Фрейм с ответом.</param>
        /// <param name="expectedCode">Код ожидаемого ответа, например 0x8C - Чтение идентификации.</param>
        /// <param name="stor">Устройство для выполнения запроса, если определено - производится разбор принимаемых фреймов.</param>
        public GazModemResponse(IFrame answerFrame, byte expectedCode, IGMDataStorage stor = null)
        {
            // ExpectedCode and storage are set before the frame, because setting the frame runs
            // Init, which needs both.
            ExpectedCode = expectedCode;
            m_Storage = stor;
            ResultFrame = answerFrame;
        }
        /// <summary>
        /// Интерпретация ответа из фрейма в формат GMResult.
        /// </summary>
        /// <returns>Результат ответа GMResult.</returns>
        public GMResult Result
        {
            get
            {
                // Service codes are checked before ExpectedCode. If ExpectedCode is one of these
                // codes, the result is never ExpectedCode.
                if(ResultFrame.Code == 0xb0)
                {
                    return GMResult.AuthorizationRequest;
                }
                if(ResultFrame.Code == 0x7f)
                {
                    return GMResult.NoData_Error;
                }
                if(ResultFrame.Code == 0x7e)
                {
                    return GMResult.WrongData_NoCommand;
                }
                if(ResultFrame.Code == 0xe5)
                {
                    return GMResult.OK;
                }
                if(ResultFrame.Code == ExpectedCode)
                {
                    return GMResult.ExpectedCode;
                }
                return GMResult.NotExpectedCode;
            }
        }

        /// <summary>
        /// Фрейм ответа, полученого в ответ на отправленный запрос.
        /// </summary>
        /// <remarks>2017-06-09 Convert frame to response.</remarks>
        public IFrame ResultFrame
        {
            get
            {
                return m_Frame;
            }
            protected set
            {
                m_Frame = value;
                Init();
            }
        }

        /// <summary>
        /// Answer is built only for the expected code, through a constructor taking (byte[],
        /// IGMDataStorage). Every T must declare one.
        /// </summary>
        protected virtual void Init()
        {
            if (Result == GMResult.ExpectedCode)
            {
                Answer = (T)Activator.CreateInstance(typeof(T),
                    ResultFrame.Data, Storage);
            }
            else
            {
                Answer = default(T);
            }
        }

        /// <summary>
        /// Ответ, соответствующий ожидаемому коду запроса суффикса.
        /// </summary>
        public T Answer { get; protected set; }

        /// <summary>
        /// Хранилище данных где хранятся данные со временем последнего обновления.
        /// </summary>
        /// <remarks>2016-3-14 Создание</remarks>
        public IGMDataStorage Storage
        {
            get
            {
                return m_Storage;
            }
            set
            {
                m_Storage = value;
                // Init runs again, so Answer is rebuilt with the new storage.
                Init();
            }
        }

        /// <summary>
        /// Код суффикса, ответ с которым ожидается.
        /// </summary>
        /// <remarks>2013-09-06 Создание</remarks>
        public byte ExpectedCode
        {
            get;
            protected set;
        }
        private IFrame m_Frame;
        private IGMDataStorage m_Storage;
    }
}
