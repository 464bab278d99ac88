namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// First byte of a datagram in the device's debug trace.
    /// </summary>
    public enum DatagramID : byte
    {
        ObjStream = 0xFE
    }
}
