namespace EvmeLix
{
    /// <summary>
    /// Путь команды - Абстрактный класс
    /// </summary>
    public class GazModemCCBase
    {
        public string Name
        {
            get;
            private set;
        }

        public string Desc
        {
            get;
            private set;
        }
    }
    /// <summary>
    /// Путь команды, состоящий из запроса и ответа.
    /// </summary>
    /// <typeparam name="T">Тип запроса с данными для команды.</typeparam>
    /// <typeparam name="U">Тип ответа, хранящего данные от устройства.</typeparam>
    public class GazModemCCC<T, U> : GazModemCCBase
        where T : CommandGM
        where U : GazModemResponseData
    {
        /// <summary>
        /// Pairs a request with the response type that is expected for it.
        /// </summary>
        public GazModemCCC(T rqst, U rsp)
        {
            Request = rqst;
            Response = rsp; 
        }

        public T Request
        {
            get;
            private set;
        }

        public U Response
        {
            get;
            private set;
        }
    }
}
