using System;

namespace SmartGas.FirmwareUpgrade
{
    /// <summary>
    /// Clear and CRC-confirm timing for one mode. A Max value is the total limit from the first
    /// request. A WaitTime value is the pause before the second poll. Later polls are 200 ms apart.
    /// </summary>
    public class FirmwareDef
    {
        public FirmwareDef(FirmwareMode mode, TimeSpan maxWaitForTimeClear, TimeSpan waitTimeClear,
            TimeSpan maxWaitForTimeConfirmCRC, TimeSpan waitTimeConfirmCRC)
        {
            this.Mode = mode;

            this.MaxWaitTimeClear = maxWaitForTimeClear;
            this.WaitTimeClear = waitTimeClear;

            this.MaxWaitTimeConfirmCRC = maxWaitForTimeConfirmCRC;
            this.WaitTimeConfirmCRC = waitTimeConfirmCRC;
        }

        public FirmwareMode Mode { get; private set; }

        /// <summary>
        /// Maksymalny czas oczekiwania na clear firmware
        /// </summary>
        public TimeSpan MaxWaitTimeClear { get; private set; }

        /// <summary>
        /// Czas oczekiwania po zleceniu czyszcenia
        /// </summary>
        public TimeSpan WaitTimeClear { get; private set; }

        /// <summary>
        /// Maksymalny czas oczekiwania na potwerdzenie CRC
        /// </summary>
        public TimeSpan MaxWaitTimeConfirmCRC { get; private set; }

        /// <summary>
        /// Czas oczekiwania na odrzucenie odpowiedzi na potwierdzenie CRC
        /// </summary>
        public TimeSpan WaitTimeConfirmCRC { get; private set; }
    }
}
