/*
 * Carries optional datagram-layer settings for a test: nullable properties let a value stay unset,
 * alongside an ExtraIE object and a creation Policy.
 */
using SmartGas.DatagramLayer.Datagrams;

namespace SmartGas.WinForms.HelpersUC.Base
{
    public class DatagramLayerConfiguration
    {
        public byte? AckPolicy { get; set; }

        public bool? OnlyMultidatagrams { get; set; }

        public ushort? MTU { get; set; }

        public bool? AutoincrementRef { get; set; }

        public byte? RefNbr { get; set; }

        public AdditionalUserIE ExtraIE { get; set; }

        public DatagramCreationPolicy? Policy { get; set; }
    }
}
