namespace ObraLix {
    /// <summary>
    /// Przedstawia reprezentacje danych do wysłania 
    /// </summary>
    public class DataToSend {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="dpIdx">Indeks w bazie danych od którego będą ustawiane kolejne bajty</param>
        /// <param name="rawValue">Surowe dane</param>
        public DataToSend(ushort dpIdx, byte[] rawValue) {
            // The array is kept as given, so later changes to it by the caller show up in RawData.
            this.StartIdx = dpIdx;
            this.RawData = rawValue;
        }

        /// <summary>
        /// Indeks początkowy w bazie danych
        /// </summary>
        public ushort StartIdx { get; private set; }

        /// <summary>
        /// Surowe dane
        /// </summary>
        public byte[] RawData { get; private set; }
    }
}
