namespace EvmeLix
{
    /// <summary>
    /// Walidator ramek
    /// </summary>
    public interface IFrameValidator
    {
        /// <summary>
        /// Czy ramka jest poprawna
        /// </summary>
        bool Validate(IFrame frame);
    }
}
