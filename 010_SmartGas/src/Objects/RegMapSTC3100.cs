/*
 * Decodes a 64-byte block of device registers into typed fields and can rebuild the bytes.
 * sREG_MODE and sREG_CTRL unpack the mode and control bytes into bit fields. The register map
 * reads the remaining fields in order, sign-extends the current and temperature words, and offers
 * scaled readings. GetBinary writes the same 64-byte layout back, and the default constructor
 * gives a zero-valued map of that size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using EvmeLix;

namespace SmartGas.Objects
{
    /// <summary>
    /// Unpacks bits 0 to 4 of the control byte into flags and drops bits 5 to 7; for example, 0x13
    /// sets IO0DATA, GG_RST and PORDET, and GetBinary gives 0x13 back.
    /// </summary>
    [Serializable]
    public class sREG_CTRL
    {
        public sREG_CTRL(byte data)
        {
            IO0DATA = data.GetBit(0);
            GG_RST = data.GetBit(1);
            GG_EOC = data.GetBit(2);
            VTM_EOC = data.GetBit(3);
            PORDET = data.GetBit(4);
        }

        public bool IO0DATA { get; private set; }

        public bool GG_RST { get; private set; }

        public bool GG_EOC { get; private set; }

        public bool VTM_EOC { get; private set; }

        public bool PORDET { get; private set; }

        public byte GetBinary()
        {
            byte ret = 0;
            ret = BitHelpers.SetBit(ret, 0, IO0DATA);
            ret = BitHelpers.SetBit(ret, 1, GG_RST);
            ret = BitHelpers.SetBit(ret, 2, GG_EOC);
            ret = BitHelpers.SetBit(ret, 3, VTM_EOC);
            ret = BitHelpers.SetBit(ret, 4, PORDET);
            return ret;
        }

        public override string ToString()
        {
            return string.Format("IO0DATA: {1}{0}" + 
                                "GG_RST: {2}{0}" +
                                "GG_EOC: {3}{0}" +
                                "VTM_EOC: {4}{0}" +
                                "PORDET: {5}{0}",
                                Environment.NewLine,
                                IO0DATA,
                                GG_RST,
                                GG_EOC,
                                VTM_EOC,
                                PORDET);
        }
    }

    /// <summary>
    /// Unpacks the mode byte into bit 0, a two-bit field from bits 1 and 2, bit 3 and bit 4; for
    /// example, 0x16 gives SET_EXT_CLK false, GG_RES 3, GG_CAL false and GG_RUN true, and GetBinary
    /// rebuilds 0x16.
    /// </summary>
    [Serializable]
    public class sREG_MODE
    {
        public sREG_MODE(byte data)
        {
            SET_EXT_CLK = data.GetBit(0);
            GG_RES = (byte)((data >> 1) & 0x03);
            GG_CAL = data.GetBit(3);
            GG_RUN = data.GetBit(4);
        }

        public bool SET_EXT_CLK { get; private set; }

        public byte GG_RES { get; private set; }

        public bool GG_CAL { get; private set; }

        public bool GG_RUN { get; private set; }

        public byte GetBinary()
        {
            byte ret = 0;
            ret = BitHelpers.SetBit(ret, 0, SET_EXT_CLK);
            ret = BitHelpers.SetBit(ret, 1, BitHelpers.GetBit(GG_RES, 0));
            ret = BitHelpers.SetBit(ret, 2, BitHelpers.GetBit(GG_RES, 1));
            ret = BitHelpers.SetBit(ret, 3, GG_CAL);
            ret = BitHelpers.SetBit(ret, 4, GG_RUN);
            return ret;
        }

        public override string ToString()
        {
            return string.Format("SET_EXT_CLCK: {1}{0}" + 
                                "GG_RES: {2}{0}" +
                                "GG_CAL: {3}{0}" +
                                "GG_RUN: {4}{0}",
                                Environment.NewLine,
                                SET_EXT_CLK,
                                GG_RES,
                                GG_CAL,
                                GG_RUN);
        }
    }

    [Serializable]
    public class RegMapSTC3100 : IRawBytes
    {
        /// <summary>
        /// Resolution is 2.44mV.
        /// </summary>
        public double REG_VOLTAGE_V
        {
            // Example: raw 1500 gives 1500 * 2.44 / 1000 = 3.66 V.
            get { return (REG_VOLTAGE * 2.44) / 1000; }
        }

        /// <summary>
        /// Resolution is 11.77μV/R
        /// </summary>
        public double REG_CURRENT_mA
        {
            // Example: raw 100 gives 100 * 11.77 / 50 = 23.54.
            get { return (REG_CURRENT * 11.77) / 50; }
        }

        /// <summary>
        /// Resolution is 0.125°C.
        /// </summary>
        public double REG_TEMPERATURE_C
        {
            // Example: raw 200 gives 25.0, and raw -8 gives -1.0.
            get { return REG_TEMPERATURE * 0.125; }
        }

        /// <summary>
        /// Resolution is 6.7μAh/R.
        /// </summary>
        public double REG_CHARGE_mA
        {
            // Example: raw 500 gives 500 * 6.7 / 50 = 67.0.
            get { return (REG_CHARGE * 6.7) / 50; }
        }

        public sREG_MODE REG_MODE { get; private set; }

        public sREG_CTRL REG_CTRL { get; private set; }
        
        public Int16 REG_CHARGE { get; private set; }

        public UInt16 REG_COUNTER { get; private set; }

        public Int16 REG_CURRENT { get; private set; }

        public Int16 REG_VOLTAGE { get; private set; }

        public Int16 REG_TEMPERATURE { get; private set; }

        public byte[] dumbreg { get; private set; }

        public UInt64 REG_ID { get; private set; }

        public byte[] REG_RAM { get; private set; }


        /// <summary>
        /// Zero mode and control bytes plus 12 and 32 zero bytes keep GetBinary at the full 64
        /// bytes.
        /// </summary>
        public RegMapSTC3100()
        {
            REG_MODE = new sREG_MODE(0);
            REG_CTRL = new sREG_CTRL(0);
            dumbreg = new byte[12];
            REG_RAM = new byte[32];
        }

        public RegMapSTC3100(byte[] data)
        {
            // Layout: mode and control bytes (1 byte each), five 16-bit words, 12 bytes, an 8-byte
            // id and 32 bytes, 64 in all; BinaryReader reads the numbers little-endian, and any
            // bytes past 64 are ignored.
            if (data != null && data.Length >= 64)
            {
                using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
                {
                    REG_MODE = new sREG_MODE(reader.ReadByte());
                    REG_CTRL = new sREG_CTRL(reader.ReadByte());
                    REG_CHARGE = reader.ReadInt16();
                    REG_COUNTER = reader.ReadUInt16();

                    Int16 REG_CURRENT_BAD = reader.ReadInt16();

                    // Keeps the low 14 bits and sign-extends bit 13: shifting left by 2 moves it
                    // into the sign bit, and dividing by 4 brings it back exactly. Example: 0x3FFF
                    // becomes 0xFFFC (-4) and then -1.
                    REG_CURRENT_BAD = (Int16)(REG_CURRENT_BAD << 2);
                    REG_CURRENT_BAD = (Int16)(REG_CURRENT_BAD / 4);

                    REG_CURRENT = (Int16)REG_CURRENT_BAD;

                    REG_VOLTAGE = reader.ReadInt16();
                    REG_TEMPERATURE = reader.ReadInt16();

                    // Does the same for the low 12 bits using an arithmetic shift: 0x0FFF becomes
                    // 0xFFF0 (-16) and then -1, while 0x00C8 stays 200.
                    REG_TEMPERATURE = (Int16)(REG_TEMPERATURE << 4);
                    REG_TEMPERATURE = (Int16)(REG_TEMPERATURE >> 4);

                    dumbreg = reader.ReadBytes(12);
                    REG_ID = reader.ReadUInt64();
                    REG_RAM = reader.ReadBytes(32);
                }
            }
            else
            {
                // Null or short input is logged and rejected with an exception, so no partly
                // filled map is produced.
                string mess = "Brak danych do zainicalizowania obiektu klasy RegMapSTC3100";
                logger.Error(mess);
                throw new Exception(mess);
            }
        }

        /// <summary>
        /// Writes the fields back in reading order using BitConverter, which follows host byte
        /// order and so matches the reader on little-endian hosts. The current and temperature
        /// words go out sign-extended, so a raw current of 0x3FFF comes back as 0xFFFF.
        /// </summary>
        public byte[] GetBinary()
        {
            List<byte> ret = new List<byte>();
            ret.Add(REG_MODE.GetBinary());
            ret.Add(REG_CTRL.GetBinary());
            ret.AddRange(BitConverter.GetBytes(REG_CHARGE));
            ret.AddRange(BitConverter.GetBytes(REG_COUNTER));
            ret.AddRange(BitConverter.GetBytes(REG_CURRENT));
            ret.AddRange(BitConverter.GetBytes(REG_VOLTAGE));
            ret.AddRange(BitConverter.GetBytes(REG_TEMPERATURE));
            ret.AddRange(dumbreg);
            ret.AddRange(BitConverter.GetBytes(REG_ID));
            ret.AddRange(REG_RAM);
            return ret.ToArray();
        }

        public override string ToString()
        {
            // Any failure while formatting is logged as a warning and gives an empty string.
            try
            {
                return string.Format("REG_MODE:{0}{1}{0}" +
                                    "REG_CTRL:{0}{2}{0}" +
                                    "REG_CHARGE: {3}{0}" +
                                    "REG_COUNTER: {4}{0}" +
                                    "REG_CURRENT: {5}{0}" +
                                    "REG_VOLTAGE: {6}{0}" +
                                    "REG_TEMPERATURE: {7}{0}" +
                                    "dumbreg: {8}{0}" +
                                    "REG_ID: {9}{0}" +
                                    "REG_RAM: {10}{0}",
                                    Environment.NewLine,
                                    REG_MODE,
                                    REG_CTRL,
                                    REG_CHARGE,
                                    REG_COUNTER,
                                    REG_CURRENT,
                                    REG_VOLTAGE,
                                    REG_TEMPERATURE,
                                    BitConverter.ToString(dumbreg).Replace("-", ""),
                                    REG_ID,
                                    BitConverter.ToString(REG_RAM).Replace("-", ""));
            }
            catch (Exception ex)
            {
                logger.Warn(ex.Message);
                return "";
            }
        }

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
