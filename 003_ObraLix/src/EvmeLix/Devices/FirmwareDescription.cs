/*
 * Pairs a culture name with a description text; both are set once in the constructor and read-only
 * afterwards.
 */
namespace EvmeLix.Devices
{
    public class FirmwareDescription
    {
        public FirmwareDescription(string culture, string html)
        {
            CultureName = culture;
            Text = html;
        }

        public string CultureName { get; private set; }
        public string Text { get; private set; }
    }
}
