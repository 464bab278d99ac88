/*
 * Object access result codes as ushort: OBJD_OK is 0 and every error has bit 0x8000 set, so a
 * result can be checked as an error by that bit.
 */
namespace SmartGas.Objects
{
    public enum ObjErrorCode : ushort
    {
        #region specification errors

        OBJD_OK = 0x0000,
        OBJD_ERR_NOT_FOUND = 0x8001,
        OBJD_ERR_READ_DENIED = 0x8002,
        OBJD_ERR_WRITE_DENIED = 0x8003,
        OBJD_ERR_WRONG_SIZE = 0x8004,
        OBJD_ERR_WRONG_VALUE = 0x8005,
        OBJD_ERR_UNEXPECTED_END = 0x8006,
        OBJD_ERR_TOO_LARGE = 0x8007,
        OBJD_ERR_TBL_OUT_OF_RANGE = 0x8008,
        OBJD_ERR_TBL_PARAM_UNKNOWN = 0x8009,
        OBJD_ERR_TBL_PARAM_ERROR = 0x800a,
        OBJD_ERR_TBL_COL_ERROR = 0x800b,
        OBJD_ERR_ACCLVL_ERROR = 0x800c,
        OBJD_ERR_ACCPASS_ERROR = 0x800d,
        OBJD_ERR_NOT_INITIALISED = 0x800e,

        /// <summary>
        /// Hardware, firmware and the device errors GSMisBusy and CommandParametersError use the
        /// high bytes 0x81, 0x82 and 0x83, apart from the 0x80 specification block.
        /// </summary>
        OBJD_ERR_HARDWARE = 0x8100,

        OBJD_ERR_FIRMWARE = 0x8200,

        OBJD_ERR_UNKNOWN = 0x8FFF,

        #endregion

        #region device errors

        GSMisBusy = 0x8300,
        CommandParametersError = 0x8301

        #endregion
    }

}
