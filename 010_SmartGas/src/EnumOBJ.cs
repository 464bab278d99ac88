namespace SmartGas
{
    /// <summary>
    /// Codes of the table options (TBL_ACC_*), the first byte of each option on the wire. TIME is 1
    /// and TIMEBACKREL 6 as PrepareArchiveData reads them; the others follow the mode numbers of
    /// the request files that RequestLoaderCSV reads.
    /// </summary>
    public enum EnumOBJ : byte
    {
        TBL_ACC_IDX = 0x00,
        TBL_ACC_TIME = 0x01,
        TBL_ACC_TIME_BACK = 0x02,
        TBL_ACC_COLS = 0x03,
        TBL_ACC_TOTALIDX = 0x04,
        TBL_ACC_COLS_INFO = 0x05,
        TBL_ACC_TIMEBACKREL = 0x06
    }
}
