/*
 * Work axis as short with Z = 0, Y = 1 and X = 2.
 */
using System.ComponentModel;

namespace SmartGas.Objects
{
    public enum eSelectionWorkAxis : short
    {
        [Description("Z")]
        eeSelectionWorkAxis_Z,
        [Description("Y")]
        eeSelectionWorkAxis_Y,
        [Description("X")]
        eeSelectionWorkAxis_X,
    }
}
