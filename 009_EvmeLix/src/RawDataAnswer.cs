/*
 * Response type whose InitData reads the rest of the reply stream with StreamHelpers.ReadFully,
 * without storing the bytes it reads anywhere in this class.
 */
using EvmeLix.Factories;


namespace EvmeLix
{
    /// <summary>
    /// Ответ и данные прибора.
    /// </summary>
    /// <remarks>2016-3-5 Создание</remarks>
    public class RawDataAnswer : GazModemResponseData
    {
        public RawDataAnswer(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        protected override void InitData(IGazModemReader gmRD, IGMDataStorage device = null)
        {
            StreamHelpers.ReadFully(gmRD.BaseStream);
        }
    }
}
