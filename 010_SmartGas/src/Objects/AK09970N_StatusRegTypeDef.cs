/*
 * Bit flags of a 16-bit magnetic sensor status register; each Description states what a set or
 * clear bit means. Values combine with bitwise OR, so a raw register of 0x0101 reads as erradc |
 * drdy, and bits 0x0004 through 0x0080 carry no name.
 */
using System;
using System.ComponentModel;

namespace SmartGas.Objects
{
    [FlagsAttribute]
    public enum AK09970N_StatusRegTypeDef : ushort
    {
        [Description("'1': ADC overflow occurred and measurement data is not correct")]
        erradc = 0x0001,
        [Description("'1': Data overrun")]
        dor = 0x0002,
        /// <summary>
        /// drdy is the only flag whose text says when it clears: when a measurement register is
        /// read all the way through or a setting register is accessed, so reading the data changes
        /// this bit.
        /// </summary>
        [Description("'1': new data is ready; DRDY bit turns to “1” when data is ready in Single measurement mode and Continuous measurement mode 1, 2, 3, 4, 5, 6, and 7.\r\n" +
                    "                       '0': when any one of measurement data register (HX,HY or/and HZ register) is read all the way through or access to Setting Registers (address 20h to 27h).")]
        drdy = 0x0100,
        /// <summary>
        /// The six sw flags come in threshold pairs per axis, X at 0x0200 and 0x0400, Y at 0x0800
        /// and 0x1000, Z at 0x2000 and 0x4000; a clear bit means the returning threshold, a set bit
        /// the operating threshold.
        /// </summary>
        [Description(" '0': Measurement data of X-axis exceed returning threshold 1\r\n" +
                    "                        '1': Measurement data of X-axis exceed operating threshold 1")]
        swx1 = 0x0200,
        [Description(" '0': Measurement data of X-axis exceed returning threshold 2\r\n" +
                    "                        '1': Measurement data of X-axis exceed operating threshold 2")]
        swx2 = 0x0400,
        [Description(" '0': Measurement data of Y-axis exceed returning threshold 1\r\n" +
                    "                        '1': Measurement data of Y-axis exceed operating threshold 1")]
        swy1 = 0x0800,
        [Description(" '0': Measurement data of Y-axis exceed returning threshold 2\r\n" +
                    "                        '1': Measurement data of Y-axis exceed operating threshold 2")]
        swy2 = 0x1000,
        [Description(" '0': Measurement data of Z-axis exceed returning threshold 1\r\n" +
                    "                        '1': Measurement data of Z-axis exceed operating threshold 1")]
        swz1 = 0x2000,
        [Description(" '0': Measurement data of Z-axis exceed returning threshold 2\r\n" +
                    "                        '1': Measurement data of Z-axis exceed operating threshold 2")]
        swz2 = 0x4000,
        [Description(" '1': Magnetic sensor overflow occurred (X and/or Y-axis)")]
        errxy = 0x8000,
    }
}
