/*
 * Holds one block of raw ADC readings taken from a binary stream. Init reads them in wire order,
 * and ToString lists them one per line.
 */
using System;
using System.IO;

namespace EvmeLix.GazModem
{
    public class CTS04ADCRawValue
    {
        public UInt16 Temp_bin { get; private set; }

        public UInt16 Vzas_bin { get; private set; }

        public UInt16 Vrsg_p_bin { get; private set; }

        public UInt16 Vrsg_m_bin { get; private set; }

        public UInt16 Vgsm_bin { get; private set; }

        public UInt16 Vrtc_bin { get; private set; }

        public UInt16 Bat1_bin { get; private set; }

        public UInt16 Bat2_bin { get; private set; }

        public UInt16 Bat3_bin { get; private set; }

        public UInt16 EnergyCounter_bin { get; private set; }

        public UInt32 EnergyCompensation_bin { get; private set; }

        public UInt32 EnergyUsage_bin { get; private set; }

        /// <summary>
        /// Reads ten UInt16 values followed by two UInt32 values, 28 bytes in little-endian order.
        /// If the stream ends early, the exception is caught and the remaining properties keep
        /// their previous values, which is 0 on a new instance.
        /// </summary>
        public void Init(BinaryReader br)
        {
            try
            {
                this.Temp_bin = br.ReadUInt16();
                this.Vzas_bin = br.ReadUInt16();
                this.Vrsg_p_bin = br.ReadUInt16();
                this.Vrsg_m_bin = br.ReadUInt16();
                this.Vgsm_bin = br.ReadUInt16();
                this.Vrtc_bin = br.ReadUInt16();
                this.Bat1_bin = br.ReadUInt16();
                this.Bat2_bin = br.ReadUInt16();
                this.Bat3_bin = br.ReadUInt16();
                this.EnergyCounter_bin = br.ReadUInt16();
                // On the wire the usage value comes before the compensation value, the reverse of
                // the property and ToString order.
                this.EnergyUsage_bin = br.ReadUInt32();
                this.EnergyCompensation_bin = br.ReadUInt32();
            }
            catch (System.Exception  ) { }
        }

        public override string ToString()
        {
            return string.Format("Temp_bin: {0}\nVzas_bin: {1}\nVrsg_p_bin: {2}\nVrsg_m_bin: {3}\nVgsm_bin: {4}\nVrtc_bin: {5}\nBat1_bin: {6}\nBat2_bin: {7}\nBat3_bin: {8}\nEnergyCounter_bin: {9}\nEnergyCompensation_bin: {10}\nEnergyUsage_bin: {11}", Temp_bin, Vzas_bin, Vrsg_p_bin, Vrsg_m_bin, Vgsm_bin, Vrtc_bin, Bat1_bin, Bat2_bin, Bat3_bin, EnergyCounter_bin, EnergyCompensation_bin, EnergyUsage_bin);
        }
    }
}
