namespace EvmeLix
{
    /// <summary>
    /// Ответ обозначающий успешность принятия команды прибором (данные отсутствуют).
    /// Например: sendsms, setpin, other.
    /// </summary>
    /// <remarks>2016-3-5 Создание</remarks>
    public class BoolDataAnswer : GazModemResponseData
    {
        public bool Result { get; private set; }

        public BoolDataAnswer(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        protected override void InitData(IGazModemReader gmRD, IGMDataStorage device = null)
        {
            // A zero status byte means the command was accepted, and any other value gives false.
            Result = gmRD.GetByte() == 0;
        }
    } 
}
