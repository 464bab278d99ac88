// Stand-in for the CRS04 meter's flash programming behind its firmware upgrade object
// (FirmwareUpgrade2), which takes the frames CRS04SmartUpgradeV2 builds (mode, function, data):
// Clear empties the image of that mode, Send writes a page at its address, and Confirm checks the
// CRC it is sent against that of the image (its bytes XORed with 0xA1, gaps erased to 0xFF, as
// CRS04FirmwareUL counts it); a mismatch is refused with OBJD_ERR_WRONG_VALUE.
using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas.FirmwareUpgrade;
using SmartGas.Objects;
using SmartGas.Objects.Validators;

namespace SmartGasMeter
{
    class FirmwareFlash : ValidatorBase<byte[]>
    {
        readonly Dictionary<byte, List<PageRaw>> images = new Dictionary<byte, List<PageRaw>>();

        /// <summary>
        /// The meter's object takes the frame when this gives 0.
        /// </summary>
        public override ushort Validate(byte[] frame)
        {
            if (!images.ContainsKey(frame[0]) || frame[1] == (byte)FirmwareFunction.Clear)
                images[frame[0]] = new List<PageRaw>();
            var image = images[frame[0]];
            if (frame[1] == (byte)FirmwareFunction.Send)
                image.Add(new PageRaw(BitConverter.ToUInt32(frame, 2), frame.Skip(8).Take(BitConverter.ToUInt16(frame, 6)).ToArray()));
            else if (frame[1] == (byte)FirmwareFunction.Confirm)
            {
                var xored = image.Select(p => new PageRaw(p.StartAddress, p.Data.Select(b => (byte)(b ^ 0xA1)).ToArray())).ToList();
                var last = image.OrderBy(p => p.StartAddress).LastOrDefault();
                if (last == null || CRS04FirmwareUL.FlashCRC16(xored, image.Min(p => p.StartAddress), last.StartAddress + (uint)last.Data.Length) != BitConverter.ToUInt16(frame, 2))
                    return (ushort)ObjErrorCode.OBJD_ERR_WRONG_VALUE;
            }
            return 0;
        }
    }
}
