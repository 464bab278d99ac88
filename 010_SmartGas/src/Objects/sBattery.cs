/*
 * Decodes a 12-byte battery energy record into two 16-bit and two 32-bit unsigned counters, and
 * writes them back in the same order and widths. The byte constructor is the only place that sets
 * the counters, because their setters are private; the parameterless constructor leaves them at
 * zero. ToString lists each counter on its own labelled line.
 */
using NLog;
using SmartGas.Common;
using SmartGas.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SmartGas.Objects
{
    //Struktura BateryEnergy
    // 2B Stan operacji wykonanych na energii baterii:
    // - Wykorzystanie energii na pracę wewnątrz układu
    // 	 jedn.[.............mAs / 10]
    // - Wykorzystanie energii na podtrzymanie funkcji RTC
    // 	 jedn.[.............mAs / 10]
    // - Wykorzystanie energii na pokrycie zwiększonych strat
    // w elektronice wynikających z niesbilansowania układu
    // 	 (mAs) jedn.[mAs / 100000]
    // - Wykorzystanie energii na kompensację termiczną poboru
    // energii przez części układu posiadające kompensację termiczną
    // jedn.[mAs / 100000]

    [SerializableAttribute]
    public class sBattery : IRawBytes
    {
        public sBattery()
        {
        }

        public sBattery(byte[] data)
        {
            // 2 + 2 + 4 + 4 = 12 bytes; extra bytes are ignored, and null or shorter input is
            // logged and then thrown.
            if (data != null && data.Length >= 12)
            {
                using (BinaryReader br = new BinaryReader(new MemoryStream(data)))
                {
                    // Field order and widths must match GetBinary so that a decoded record
                    // re-encodes to its first 12 bytes.
                    InternalConsumptionBit = br.ReadUInt16();
                    BackUpEnergyMeterBit = br.ReadUInt16();
                    OverLoadEnergyMeterBit = br.ReadUInt32();
                    TemperatureCompensationBit = br.ReadUInt32();
                }
            }
            else
            {
                var message = $"Brak danych do zainicalizowania obiektu klasy {nameof(sBattery)}";
                logger.Error(message);
                throw new Exception(message);
            }
        }

        public UInt16 InternalConsumptionBit { get; private set; }
        public UInt16 BackUpEnergyMeterBit { get; private set; }
        public UInt32 OverLoadEnergyMeterBit { get; private set; }
        public UInt32 TemperatureCompensationBit { get; private set; }

        public byte[] GetBinary()
        {
            var outByteList = new List<byte>();

            outByteList.AddRange(BitConverter.GetBytes(InternalConsumptionBit));
            outByteList.AddRange(BitConverter.GetBytes(BackUpEnergyMeterBit));
            outByteList.AddRange(BitConverter.GetBytes(OverLoadEnergyMeterBit));
            outByteList.AddRange(BitConverter.GetBytes(TemperatureCompensationBit));

            return outByteList.ToArray();
        }

        public override string ToString()
        {
            // Any failure while formatting is logged as a warning and yields an empty string
            // instead of an exception.
            try
            {
               // Each counter line ends with Environment.NewLine, including the last one.
               return $"InternalConsumptionBit: {InternalConsumptionBit}{Environment.NewLine}BackUpEnergyMeterBit: {BackUpEnergyMeterBit}{Environment.NewLine}OverLoadEnergyMeterBit: {OverLoadEnergyMeterBit}{Environment.NewLine}TemperatureCompensationBit: {TemperatureCompensationBit}{Environment.NewLine}";
            }
            catch (Exception ex)
            {
                logger.Warn(ex.Message);
                return "";
            }
        }
        private static ILogger logger = LogManager.GetCurrentClassLogger();

    }
}
