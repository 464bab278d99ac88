/*
 * Response type for replies whose payload has nothing to parse; the empty InitData leaves the
 * reader untouched.
 */
namespace EvmeLix
{
    /// <summary>
    /// Ответ без данных
    /// </summary>
    /// <remarks>2016-3-5 Создание</remarks>
    public class NoDataAnswer : GazModemResponseData
    {
        public NoDataAnswer(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        protected override void InitData(IGazModemReader gmRD, IGMDataStorage device = null)
        {
        }
    } 
}
