/*
 * Holds optional maximum receive and transmit buffer sizes for a test.
 */
namespace SmartGas.WinForms.HelpersUC.Base
{
    public class GeneralConfiguration
    {
        public ushort? MaxRXBuffer { get; set; }

        public ushort? MaxTXBuffer { get; set; }
    }
}
