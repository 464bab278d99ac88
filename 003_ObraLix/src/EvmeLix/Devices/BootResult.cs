using System;

namespace EvmeLix.Devices
{
    /// <summary>
    /// End of a restart: whether the device came back, its plate then, or the error.
    /// </summary>
    public class BootResult : EventArgs
    {
        public BootResult(bool success, DeviceInfo09 plate, Exception error = null)
        {
            Success = success;
            Plate = plate;
            Error = error;
        }

        public bool Success { get; private set; }
        public DeviceInfo09 Plate { get; private set; }
        public Exception Error { get; private set; }
    }
}
