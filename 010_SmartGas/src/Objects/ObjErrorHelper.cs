/*
 * Maps a device status word to ObjErrorCode: 0x8100 to 0x81FF give OBJD_ERR_HARDWARE, and 0x8201
 * to 0x82FF give OBJD_ERR_FIRMWARE. Any other value, 0x8200 included, is cast directly to
 * ObjErrorCode.
 */
using System;

namespace SmartGas.Objects
{
    /// <summary>
    /// Преобразование кода ошибки устройства в ObjErrorCode
    /// </summary>
    [Serializable]
    public class ObjErrorHelper
    {
        public static ObjErrorCode GetErrorCode(ushort val)
        {
            if (val >= 0x8100 && val < 0x8200)
                return ObjErrorCode.OBJD_ERR_HARDWARE;
            if (val > 0x8200 && val < 0x8300)
                return ObjErrorCode.OBJD_ERR_FIRMWARE;

            return (ObjErrorCode)val;
        }
    }
}
