using System;
using System.Text;

namespace EGMTester
{
    /// <summary>
    /// The underlying type is byte, so each result fits in one byte. Only 0 means success.
    /// </summary>
    public enum F106CalibSubFunctionResult : byte
    {
        eeF106CalibSubFunctionResult_OK = 0,
        eeF106CalibSubFunctionResult_UnknownSubFunction = 1,
        eeF106CalibSubFunctionResult_ErrorLogin = 2,
        eeF106CalibSubFunctionResult_ErrorAccess = 3,
        eeF106CalibSubFunctionResult_WrongData = 4,
        eeF106CalibSubFunctionResult_Error = 5,
        eeF106CalibSubFunctionResult_Busy = 6
    }

    public enum eF106CalibSubFunction : byte
    {
        eeF106CalibSubFunction_ProtectCalib = 0,
        eeF106CalibSubFunction_UnProtectCalib = 1,
        eeF106CalibSubFunction_CheckProtectCalib = 2,
        eeF106CalibSubFunction_ReadCalib = 3,
        eeF106CalibSubFunction_WriteCalib = 4,
        eeF106CalibSubFunction_SystemReset = 5,
        eeF106CalibSubFunction_EraseAllVolume = 6,
        eeF106CalibSubFunction_DefaultCalib = 7,
        eeF106CalibSubFunction_EraseDiagnosticData = 8,
        eeF106CalibSubFunction_ReplaceBattery = 9,
        eeF106CalibSubFunction_EraseEvents = 10,
        eeF106CalibSubFunction_DefaultConfig = 11,
        eeF106CalibSubFunction_ErasePeriod = 12,
        eeF106CalibSubFunction_EraseDaily = 13,
        /// <summary>
        /// This code sits at 0x7F, well apart from the run 0 to 13, so adding new sub-functions at
        /// the end does not reach it.
        /// </summary>
        eeF106CalibSubFunction_ERROR = 0x7F
    }

    public enum eeUpgradeRetInfo : byte
    {
        Erase = 0,
        Programing = 1,
        CheckCRC = 2,
        /// <summary>
        /// Erase, programming and CRC check run as steps 0, 1 and 2. Chip erase and flash read use
        /// the top of the byte range so they stay apart from that sequence.
        /// </summary>
        EraseChip = 0xFE,
        ReadFlash = 0xFF
    }

    public enum eeSwitch : ushort
    {
        NONE = 0,
        _4_20mA = 1,
        Encoder = 2,
        RSGaz = 3,
        MBus = 4
    }

    /// <summary>
    /// Because of [Flags], values can be joined with '|'. A field counts as valid when its bit is
    /// set and the marker check passes.
    /// </summary>
    [Flags]
    public enum CALIB_METROLOGICAL__eStatusData_v2 : uint
    {
        /* Location 32 bits definition */
        CALIB_METROLOGICAL__StatusData_MARKER = 0xA0000000,
        /// <summary>
        /// A status word counts as marked only when (value &amp; MARKER_Mask) == MARKER, so only
        /// the top four bits are compared. For example, 0xA0000003 passes and has bits 0 and 1 set,
        /// while 0x00000003 fails even though its data bits are the same.
        /// </summary>
        CALIB_METROLOGICAL__StatusData_MARKER_Mask = 0xF0000000,

        /* bit 0: valid data in SerialNumber */
        CALIB_METROLOGICAL__StatusData_SerialNumber = 0x00000001,
        /* bit 1: valid data in Key */
        CALIB_METROLOGICAL__StatusData_Key = 0x00000002,
        /* bit 2: valid data in YearOfManufacture */
        CALIB_METROLOGICAL__StatusData_YearOfManufacture = 0x00000004,
        /* bit 3: valid data in MeterType */
        CALIB_METROLOGICAL__StatusData_MeterType = 0x00000008,
        /* bit 4: valid data in ConstLF */
        CALIB_METROLOGICAL__StatusData_ConstLF = 0x00000010,
        /* bit 5: valid data in Qstop */
        CALIB_METROLOGICAL__StatusData_Qstop = 0x00000020,
        /* bit 6: valid data in Qmin */
        CALIB_METROLOGICAL__StatusData_Qmin = 0x00000040,
        /* bit 7: valid data in Qmax */
        CALIB_METROLOGICAL__StatusData_Qmax = 0x00000080,
        /* bit 8: valid data in DotPos */
        CALIB_METROLOGICAL__StatusData_DotPos = 0x00000100,
        /* bit 9: valid data in LcdVmDiv */
        CALIB_METROLOGICAL__StatusData_LcdVmDiv = 0x00000200,
        /* bit 10: valid data in PulsesOffset */
        CALIB_METROLOGICAL__StatusData_PulsesOffset = 0x00000400,
        /* bit 11: valid data in MaxVolumeChannelDiff */
        CALIB_METROLOGICAL__StatusData_MaxVolumeChannelDiff = 0x00000800,
        /* bit 8: valid data in ConstHF */
        CALIB_METROLOGICAL__StatusData_ConstHF = 0x00000100,

        /// <summary>
        /// The mask covers bits 0 to 11 (0x00000FFF). ANDing with it drops the marker nibble and
        /// leaves only the validity flags.
        /// </summary>
        CALIB_METROLOGICAL__StatusData_MASK = 0x00000FFF
    }

    [Flags]
    public enum CALIB_TECHNOLOGICAL__eStatusData : uint
    {
        /* Location 32 bits definition */
        CALIB_TECHNOLOGICAL__StatusData_MARKER = 0xA0000000,
        /// <summary>
        /// The marker check works as in the metrological status: (value &amp; MARKER_Mask) must
        /// equal MARKER, which is 0xA in the top four bits.
        /// </summary>
        CALIB_TECHNOLOGICAL__StatusData_MARKER_Mask = 0xF0000000,

        /* bit 0: valid data in fcal */
        CALIB_TECHNOLOGICAL__StatusData_fcal = 0x00000001,
        /* bit 1: valid data in Tcal */
        CALIB_TECHNOLOGICAL__StatusData_Tcal = 0x00000002,
        /* bit 2: valid data in K */
        CALIB_TECHNOLOGICAL__StatusData_K = 0x00000004,
        /* bit 3: valid data in EquCoefA */
        CALIB_TECHNOLOGICAL__StatusData_EquCoefA = 0x00000008,
        /* bit 4: valid data in EquCoefB */
        CALIB_TECHNOLOGICAL__StatusData_EquCoefB = 0x00000010,
        /* bit 5: valid data in EquCoefC */
        CALIB_TECHNOLOGICAL__StatusData_EquCoefC = 0x00000020,
        /* bit 6: valid data in DeltaRecal */
        CALIB_TECHNOLOGICAL__StatusData_DeltaRecal = 0x00000040,
        /* bit 7: valid data in TambOffset */
        CALIB_TECHNOLOGICAL__StatusData_TambOffset = 0x00000080,
        /* bit 8: valid data in ExtensionsType */
        CALIB_TECHNOLOGICAL__StatusData_ExtensionsType = 0x00000100,

        /// <summary>
        /// The mask covers bits 0 to 8 (0x000001FF), which is the nine flags defined here.
        /// </summary>
        CALIB_TECHNOLOGICAL__StatusData_MASK = 0x000001FF
    }

    /// <summary>
    /// These codes select which calibration structure a read or write refers to.
    /// </summary>
    public enum CalibStructCode : byte
    {
        CalibMetrological = 0x0A,
        CalibTechnological = 0x0B,
        CALIB_ConstHF = 0x0C
    }

    public interface IFirmwareProtocol
    {

        bool IsFW { get; set; }
        bool SendEraseCommand(uint address, uint length);
        byte[] ReadFlash(uint address, ushort len);
        bool EraseChipFlash();
        /// <summary>
        /// The nullable return lets a caller tell that no value came back apart from a real value
        /// of zero.
        /// </summary>
        ushort? SendProgramCommand(ushort idx, uint address, byte[] data, bool reqestAck);
        bool SendCRCCommand(ushort crc);
    }

    public interface IRawDataStruct
    {
        void Init(System.IO.BinaryReader br);
        byte[] GetRawData();
    }

    public interface IStructVersion
    {
        byte[] Version { get; }
    }
}
