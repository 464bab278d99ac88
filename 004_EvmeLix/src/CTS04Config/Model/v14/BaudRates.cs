/*
 * Two encodings of serial speed: BaudRates stores the rate itself, while BaudRates2 stores a byte
 * index from 0 to 4.
 */
using CTS04Config.Model.v14;

namespace CTS04Config.Model.v14
{
    public enum BaudRates : uint
    {
        b9600 = 9600, b19200 = 19200, b38400 = 38400, b57600 = 57600, b115200 = 115200
    }

    /// <summary>
    /// Values follow member order, so a stored byte 2 means 38400; reordering the members changes
    /// what every stored index means.
    /// </summary>
    public enum BaudRates2 : byte
    {
        [System.ComponentModel.Description("9600")]
        b9600 = 0,

        [System.ComponentModel.Description("19200")]
        b19200,

        [System.ComponentModel.Description("38400")]
        b38400,

        [System.ComponentModel.Description("57600")]
        b57600,

        [System.ComponentModel.Description("115200")]
        b115200
    }
}
