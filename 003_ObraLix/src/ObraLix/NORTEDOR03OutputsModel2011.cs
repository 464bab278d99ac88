/*
 * Extends NORTEDOR03OutputsModel2006 with four description elements, one per output. Each is named
 * after its data point and starts with its output label, e.g. "OUT1".
 */
using System;
using DORRENIX.Properties;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using System.IO.Ports;

namespace ObraLix
{
    public class NORTEDOR03OutputsModel2011 : NORTEDOR03OutputsModel2006
    {
        public NORTEDOR03OutputsModel2011(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // One combined validator instance serves all four descriptions. It limits characters
            // to the range bounded by 0x20 and 0x7F and the length to 15.
            IValidator<string> validator = new AsciiRangeValidator('\x20', '\x7F').And(new MaxLengthValidator(15));
            OUT1opis = new ConfigElement<string>(GetDPByName("OUT1opis"), GetDPByName("OUT1opis").Name, "OUT1", validator);
            OUT2opis = new ConfigElement<string>(GetDPByName("OUT2opis"), GetDPByName("OUT2opis").Name, "OUT2", validator);
            OUT3opis = new ConfigElement<string>(GetDPByName("OUT3opis"), GetDPByName("OUT3opis").Name, "OUT3", validator);
            OUT4opis = new ConfigElement<string>(GetDPByName("OUT4opis"), GetDPByName("OUT4opis").Name, "OUT4", validator);
        }

        public ConfigElement<String> OUT1opis { get; private set; }
        public ConfigElement<String> OUT2opis { get; private set; }
        public ConfigElement<String> OUT3opis { get; private set; }
        public ConfigElement<String> OUT4opis { get; private set; }
    }
}
