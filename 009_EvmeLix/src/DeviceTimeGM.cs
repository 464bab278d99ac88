using System;

namespace EvmeLix
{
    /// <summary>
    /// Odpowiedź GM-2 z czasem urządzenia (funkcja 0x48): data i czas w układzie pełnym
    /// </summary>
    public class DeviceTimeGM : GazModemResponseData
    {
        public DeviceTimeGM(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        public DateTime? Time { get; private set; }

        protected override void InitData(IGazModemReader gmRd, IGMDataStorage device = null)
        {
            Time = gmRd.GetDateTime(GMDateTime.FullDateTime);
        }

        public override string ToString()
        {
            return Time.HasValue ? Time.Value.ToString("yyyy-MM-dd HH:mm:ss") : "brak czasu";
        }
    }
}
