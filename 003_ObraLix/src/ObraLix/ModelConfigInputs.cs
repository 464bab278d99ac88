/*
 * Defines configuration models. One is a config element that carries named values; in the input
 * models, the 2011 variant adds text descriptions for inputs IN1 to IN6, and the 2020 variant
 * reuses it unchanged.
 */
using System;
using DORRENIX.Properties;
using ObraLix.Modules.Configuration;

namespace ObraLix
{
    public class ConfigElementList<T> : ConfigElement<T>
    {
        /// <summary>
        /// Named values given by the caller, kept as passed.
        /// </summary>
        public EvmeLix.ValueName<T>[] Elements { get; private set; }
        public ConfigElementList(EvmeLix.GazModem.DPItem dp, string name, T value, EvmeLix.ValueName<T>[] elements, IValidator<T> valid = null)
            : base(dp, name, value, valid)
        {
            this.Elements = elements;
        }
    }
    /// <summary>
    /// Model dla Nortedor03 compatibilnego z wersją mikroprogramu IN na urządzeniach od modułu 2011
    /// </summary>
    public class NORTEDOR03InputsModel2011 : NORTEDOR03InputsModel
    {
        /// <summary>
        /// Nazwy z IN1-IN6
        /// </summary>
        public ConfigElement<String> IN1opis { get; private set; }
        public ConfigElement<String> IN2opis { get; private set; }
        public ConfigElement<String> IN3opis { get; private set; }
        public ConfigElement<String> IN4opis { get; private set; }
        public ConfigElement<String> IN5opis { get; private set; }
        public ConfigElement<String> IN6opis { get; private set; }

        public NORTEDOR03InputsModel2011(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp)
        {
            // One validator is shared by all six descriptions: characters must pass the ASCII
            // range check from space to 127, and the text must pass the 15-character limit.
            IValidator<String> strValid = new AsciiRangeValidator(' ', (Char)127).And(new MaxLengthValidator(15));

            // Each label is the data point's own Name, and the default text is the input label,
            // e.g. IN1.
            IN1opis = new ConfigElement<String>(GetDPByName("IN1opis"), GetDPByName("IN1opis").Name, "IN1", strValid);
            IN2opis = new ConfigElement<String>(GetDPByName("IN2opis"), GetDPByName("IN2opis").Name, "IN2", strValid);
            IN3opis = new ConfigElement<String>(GetDPByName("IN3opis"), GetDPByName("IN3opis").Name, "IN3", strValid);
            IN4opis = new ConfigElement<String>(GetDPByName("IN4opis"), GetDPByName("IN4opis").Name, "IN4", strValid);
            IN5opis = new ConfigElement<String>(GetDPByName("IN5opis"), GetDPByName("IN5opis").Name, "IN5", strValid);
            IN6opis = new ConfigElement<String>(GetDPByName("IN6opis"), GetDPByName("IN6opis").Name, "IN6", strValid);
        }
    }

    public class NORTEDOR03InputsModel2020 : NORTEDOR03InputsModel2011
    {
        /// <summary>
        /// Adds nothing to the 2011 model, so the same data points, defaults and validators apply.
        /// </summary>
        public NORTEDOR03InputsModel2020(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp)
        {

        }
    }
}
