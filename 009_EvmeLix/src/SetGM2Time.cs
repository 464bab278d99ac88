namespace EvmeLix
{
    /// <summary>
    /// Класс реализующий ответ ГМ-2 устройства на установку
    /// текущего времени
    /// </summary>
    /// <remarks>2016-3-14 Создание</remarks>
    public class SetGM2Time : GazModemResponseData
    {
        public SetGM2Time(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        /// <summary>
        /// This reply has no fields to parse. The frame code alone shows the result.
        /// </summary>
        protected override void InitData(IGazModemReader gmRd, IGMDataStorage device = null)
        {
        }
    }
}
