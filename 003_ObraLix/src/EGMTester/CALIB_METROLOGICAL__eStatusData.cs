/*
 * Status flags for metrological calibration data, packed into a uint. MARKER_Mask selects the top
 * four bits and MARKER sets them to 0xA, so (v & MARKER_Mask) == MARKER tests that nibble. MASK
 * covers the low twelve bits, 0x001 through 0x800, where every data flag sits.
 */
using System;
namespace EGMTester {



// Type: enum __eStatusData
[Flags]
public enum CALIB_METROLOGICAL__eStatusData : uint {
	CALIB_METROLOGICAL__StatusData_MARKER = 0xA0000000,
	CALIB_METROLOGICAL__StatusData_MARKER_Mask = 0xF0000000,
	CALIB_METROLOGICAL__StatusData_SerialNumber = 0x00000001,
	CALIB_METROLOGICAL__StatusData_Key = 0x00000002,
	CALIB_METROLOGICAL__StatusData_YearOfManufacture = 0x00000004,
	CALIB_METROLOGICAL__StatusData_MeterType = 0x00000008,
	CALIB_METROLOGICAL__StatusData_ConstLF = 0x00000010,
	CALIB_METROLOGICAL__StatusData_Qstop = 0x00000020,
	CALIB_METROLOGICAL__StatusData_Qmin = 0x00000040,
	CALIB_METROLOGICAL__StatusData_Qmax = 0x00000080,
	CALIB_METROLOGICAL__StatusData_DotPos = 0x00000100,
	CALIB_METROLOGICAL__StatusData_LcdVmDiv = 0x00000200,
	CALIB_METROLOGICAL__StatusData_PulsesOffset = 0x00000400,
	CALIB_METROLOGICAL__StatusData_MinPulsesToCompare = 0x00000800,
	CALIB_METROLOGICAL__StatusData_ConstHF = 0x00000100,
	CALIB_METROLOGICAL__StatusData_MASK = 0x0000FFF,
};

}
