/*
 * Contracts for loading CRP03 firmware files and for byte-level helpers. A firmware file is
 * initialized from a Stream with an optional password and then exposes a header and a data field.
 * The data field's Initialize takes a header instance, so a header must exist before the data
 * field is read. The header carries the data length, a 32-bit CRC and whether a password is
 * required, and the data field yields Page arrays for the ID and the calculator.
 */
using System;
using System.IO;

namespace EvmeLix.Devices
{
    public interface IFirmwareFile
    {
        bool Initialize(Stream data, string pass = "");
    }

    public interface ICRP03FirmwareFile : IFirmwareFile
    {
        ICRP03FirmwareHeader Header { get; }

        ICRP03FirmwareDataField Data { get; }
    }

    public interface ICRP03FirmwareHeader
    {
        string FileID { get; }
        string FileType { get; }
        string FileVersion { get; }

        string PreapareSoftVersion { get; }

        string Version { get; }
        string VersionID { get; }
        string VersionCalculator { get; }

        string BootloaderVersion { get; }
        string BootloaderVersionID { get; }
        string BootloaderVersionCalculator { get; }

        string[] HardwareVersions { get; }

        string[] FactoryNumbers { get; }

        bool PasswordRequired { get; }

        UInt32 DataLength { get; }

        uint DataCRC32 { get; }

        bool Initialize(Stream firmware);
    }

    public interface ICRP03FirmwareDataField
    {
        FirmwareDescription[] Descriptions { get; }

        Page[] FirmwareID { get; }

        Page[] FirmwareCalculator { get; }

        bool Initialize(Stream data, ICRP03FirmwareHeader hdr, string pass = "");
    }

    public interface IBitmapGenerator
    {
        Stream GenerateBMP(byte[] rawData);
    }

    public interface IEncoderDecoder
    {
        byte[] Encode(byte[] source);
        byte[] Decode(byte[] source);
    }
}
