/*
 * Defines binary records for calibration data blocks. Each record is read field by field from a
 * BinaryReader in Init and written back in the same order by GetRawData. Neither direction writes
 * lengths or markers, so the byte layout depends only on the order and types of those calls, and
 * Init and GetRawData must always be changed together. Version returns a fresh byte array on every
 * call. The two metrological records share one layout apart from the status enum type and the uint
 * stored just before ConstHF.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace EGMTester
{
    #region Kalibracja metrologiczna

    /// <summary>
    /// Holds a single uint, so its raw form is four bytes.
    /// </summary>
    public class CALIB_ConstHF : IStructBase, IStructVersion, IRawDataStruct
    {
        #region  IStructVersion Members

        public byte[] Version
        {
            // A new array is built on each call, so changing the returned bytes affects no other
            // caller.
            get { return new byte[] { 0x01, 0x02 }; }
        }

        #endregion

        public uint ConstHF { get; set; }

        #region IStructBase Members

        public void Init(BinaryReader br)
        {
            ConstHF = br.ReadUInt32();
        }
        #endregion

        public byte[] GetRawData()
        {
            using (MemoryStream dataStream = new MemoryStream())
            {
                using (BinaryWriter dataWriter = new BinaryWriter(dataStream))
                {
                    // BinaryWriter writes the uint as four little-endian bytes, which is the form
                    // ReadUInt32 in Init expects.
                    dataWriter.Write(ConstHF);

                    return dataStream.ToArray();
                }

            }
        }
    }


    public class CALIB_Metrological : IStructBase, IStructVersion, IRawDataStruct
    {
        #region  IStructVersion Members

        public byte[] Version
        {
            get { return new byte[] { 0x01 }; }
        }

        #endregion

        public CALIB_METROLOGICAL__eStatusData Status { get; set; }
        public char[] SerialNumber { get; set; }
        public byte[] Key { get; set; }
        public char[] YearOfManufacture { get; set; }
        public char[] MeterType { get; set; }
        public uint ConstLF { get; set; }
        public float Qstop { get; set; }
        public float Qmin { get; set; }
        public float Qmax { get; set; }
        public ushort DotPos { get; set; }
        public uint LcdVmDiv { get; set; }
        public CALIB_PulseOffset[] PulsesOffset { get; set; }

        public uint MinPulsesToCompare { get; set; }
        public uint ConstHF { get; set; }

        #region IStructBase Members

        /// <summary>
        /// Reads 123 bytes when all char fields are single-byte characters: 4 for status; 15, 32, 5
        /// and 5 for serial, key, year and type; 4 for ConstLF; 12 for three floats; 2 for DotPos;
        /// 4 for LcdVmDiv; 32 for two offsets; then 4 and 4.
        /// </summary>
        public void Init(BinaryReader br)
        {
            // The cast accepts any uint, including values that have no named enum member.
            Status = (CALIB_METROLOGICAL__eStatusData)br.ReadUInt32();
            // ReadChars decodes using the reader's encoding. A multi-byte character consumes more
            // than 15 bytes and shifts every later field.
            SerialNumber = br.ReadChars(15);
            Key = br.ReadBytes(32);
            YearOfManufacture = br.ReadChars(5);
            MeterType = br.ReadChars(5);
            ConstLF = br.ReadUInt32();
            Qstop = br.ReadSingle();
            Qmin = br.ReadSingle();
            Qmax = br.ReadSingle();
            DotPos = br.ReadUInt16();
            LcdVmDiv = br.ReadUInt32();
            // Always exactly two entries, each 16 bytes, read one after another from the same
            // reader.
            PulsesOffset = new CALIB_PulseOffset[2];
            for (int i = 0; i < PulsesOffset.Length; i++)
            {
                CALIB_PulseOffset pulsesOffset = new CALIB_PulseOffset();
                pulsesOffset.Init(br);
                PulsesOffset[i] = pulsesOffset;
            }
            MinPulsesToCompare = br.ReadUInt32();
            ConstHF = br.ReadUInt32();
        }
        #endregion

        public byte[] GetRawData()
        {
            using (MemoryStream dataStream = new MemoryStream())
            {
                using (BinaryWriter dataWriter = new BinaryWriter(dataStream))
                {
                    dataWriter.Write((uint)Status);
                    // Write(char[]) writes only the encoded characters, with no length prefix.
                    // SerialNumber must already hold 15 chars for Init to read the record back in
                    // step; the descriptors pad it to that size.
                    dataWriter.Write(SerialNumber);
                    dataWriter.Write(Key);
                    dataWriter.Write(YearOfManufacture);
                    dataWriter.Write(MeterType);
                    dataWriter.Write(ConstLF);
                    dataWriter.Write(Qstop);
                    dataWriter.Write(Qmin);
                    dataWriter.Write(Qmax);
                    dataWriter.Write(DotPos);
                    dataWriter.Write(LcdVmDiv);

                    // Writes as many entries as the array holds. Any count other than two changes
                    // the record length that Init expects.
                    foreach (var item in PulsesOffset)
                    {
                        dataWriter.Write(item.GetRawData());
                    }
                    dataWriter.Write(MinPulsesToCompare);
                    dataWriter.Write(ConstHF);

                    return dataStream.ToArray();
                }

            }
        }
    }

    public class CALIB_Metrological_v2 : IStructBase, IStructVersion, IRawDataStruct
    {
        #region  IStructVersion Members

        public byte[] Version
        {
            get { return new byte[] { 0x02 }; }
        }

        #endregion

        public CALIB_METROLOGICAL__eStatusData_v2 Status { get; set; }
        public char[] SerialNumber { get; set; }
        public byte[] Key { get; set; }
        public char[] YearOfManufacture { get; set; }
        public char[] MeterType { get; set; }
        public uint ConstLF { get; set; }
        public float Qstop { get; set; }
        public float Qmin { get; set; }
        public float Qmax { get; set; }
        public ushort DotPos { get; set; }
        public uint LcdVmDiv { get; set; }
        public CALIB_PulseOffset[] PulsesOffset { get; set; }

        public uint MaxVolumeChannelDiff { get; set; }
        public uint ConstHF { get; set; }

        #region IStructBase Members

        public void Init(BinaryReader br)
        {
            // Same layout as v1, except that the status is cast to the v2 enum.
            Status = (CALIB_METROLOGICAL__eStatusData_v2)br.ReadUInt32();
            SerialNumber = br.ReadChars(15);
            Key = br.ReadBytes(32);
            YearOfManufacture = br.ReadChars(5);
            MeterType = br.ReadChars(5);
            ConstLF = br.ReadUInt32();
            Qstop = br.ReadSingle();
            Qmin = br.ReadSingle();
            Qmax = br.ReadSingle();
            DotPos = br.ReadUInt16();
            LcdVmDiv = br.ReadUInt32();
            PulsesOffset = new CALIB_PulseOffset[2];
            for (int i = 0; i < PulsesOffset.Length; i++)
            {
                CALIB_PulseOffset pulsesOffset = new CALIB_PulseOffset();
                pulsesOffset.Init(br);
                PulsesOffset[i] = pulsesOffset;
            }
            // Reads the slot that v1 fills with MinPulsesToCompare. Both are uint, so v1 and v2
            // records have the same length.
            MaxVolumeChannelDiff = br.ReadUInt32();
            ConstHF = br.ReadUInt32();
        }
        #endregion

        public byte[] GetRawData()
        {
            using (MemoryStream dataStream = new MemoryStream())
            {
                using (BinaryWriter dataWriter = new BinaryWriter(dataStream))
                {
                    dataWriter.Write((uint)Status);
                    dataWriter.Write(SerialNumber);
                    dataWriter.Write(Key);
                    dataWriter.Write(YearOfManufacture);
                    dataWriter.Write(MeterType);
                    dataWriter.Write(ConstLF);
                    dataWriter.Write(Qstop);
                    dataWriter.Write(Qmin);
                    dataWriter.Write(Qmax);
                    dataWriter.Write(DotPos);
                    dataWriter.Write(LcdVmDiv);

                    foreach (var item in PulsesOffset)
                    {
                        dataWriter.Write(item.GetRawData());
                    }
                    dataWriter.Write(MaxVolumeChannelDiff);
                    dataWriter.Write(ConstHF);

                    return dataStream.ToArray();
                }

            }
        }
    }

    /// <summary>
    /// A pair of signed 64-bit counters. The raw form is 16 bytes: Fwd first, then Rev.
    /// </summary>
    public class CALIB_PulseOffset : IRawDataStruct
    {
        public long Fwd { get; set; }
        public long Rev { get; set; }

        /// <summary>
        /// Advances the shared reader by exactly 16 bytes, so the parent record's next read starts
        /// at the following field.
        /// </summary>
        public void Init(BinaryReader br)
        {
            Fwd = br.ReadInt64();
            Rev = br.ReadInt64();
        }

        public byte[] GetRawData()
        {
            List<byte> buf = new List<byte>();
            // Adds the bytes in the same order that Init reads them: the eight Fwd bytes, then the
            // eight Rev bytes.
            buf.AddRange(BitConverter.GetBytes(Fwd));
            buf.AddRange(BitConverter.GetBytes(Rev));

            return buf.ToArray();
        }
    }
    #endregion

    #region Kalibracja technologiczna

    /// <summary>
    /// Raw form is 34 bytes: a 4-byte status, seven 4-byte floats, and a 2-byte ExtensionsType at
    /// the end.
    /// </summary>
    public class CALIB_Technological : IStructBase, IStructVersion, IRawDataStruct
    {
        #region  IStructVersion Members

        public byte[] Version
        {
            get { return new byte[] { 0x01 }; }
        }

        #endregion

        public CALIB_TECHNOLOGICAL__eStatusData Status { get; set; }
        public float fcal { get; set; }
        public float Tcal { get; set; }
        public float K { get; set; }
        public float EquCoefA { get; set; }
        public float EquCoefB { get; set; }
        public float EquCoefC { get; set; }
        public float TambOffset { get; set; }

        public eeSwitch ExtensionsType { get; set; }

        #region IStructBase Members

        public void Init(BinaryReader br)
        {
            // Reads Status as four bytes before the floats. GetRawData writes it back the same way
            // through a uint cast.
            Status = (CALIB_TECHNOLOGICAL__eStatusData)br.ReadUInt32();
            fcal = br.ReadSingle();
            Tcal = br.ReadSingle();
            K = br.ReadSingle();
            EquCoefA = br.ReadSingle();
            EquCoefB = br.ReadSingle();
            EquCoefC = br.ReadSingle();
            TambOffset = br.ReadSingle();
            // Only two bytes, unlike Status's four. The cast accepts any ushort.
            ExtensionsType = (eeSwitch)br.ReadUInt16();

        }
        #endregion

        public byte[] GetRawData()
        {
            using (MemoryStream dataStream = new MemoryStream())
            {
                using (BinaryWriter dataWriter = new BinaryWriter(dataStream))
                {
                    dataWriter.Write((uint)Status);
                    dataWriter.Write(fcal);
                    dataWriter.Write(Tcal);
                    dataWriter.Write(K);
                    dataWriter.Write(EquCoefA);
                    dataWriter.Write(EquCoefB);
                    dataWriter.Write(EquCoefC);
                    dataWriter.Write(TambOffset);
                    // The ushort cast writes exactly the two bytes that ReadUInt16 in Init reads,
                    // whatever the enum's underlying type is.
                    dataWriter.Write((ushort)ExtensionsType);

                    return dataStream.ToArray();
                }

            }
        }
    }
    #endregion

}
