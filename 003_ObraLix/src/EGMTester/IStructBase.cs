using System.IO;

namespace EGMTester
{
    /// <summary>
    /// Calibration record carried in a CALIB_DataStruct: the versions of the layout it reads and
    /// its wire form.
    /// </summary>
    public interface IStructBase
    {
        byte[] Version { get; }

        void Init(BinaryReader br);

        byte[] GetRawData();
    }

    /// <summary>
    /// Marks the property-grid views of the calibration records.
    /// </summary>
    public interface ICalibDesc
    {
    }
}
