namespace EvmeLix.GazModem
{
    public interface IUpgraderFunCodes
    {
        byte ClearFlashCode { get; }

        byte FlashUpgradeCode { get; }

        byte ConfirmCRCCode { get; }

        /// <summary>
        /// Maks oczekiwanie na wykonanie w sekundach
        /// </summary>
        byte MaxWaitTimeClear { get; }

        /// <summary>
        /// Maks oczekiwanie na wykonanie w sekundach
        /// </summary>
        byte MaxWaitTimeConfirmCRC { get; }

        /// <summary>
        /// Oczekiwanie po clear flash w milisekundach
        /// </summary>
        int WaitTimeClear {get;}

        /// <summary>
        /// Oczekiwanie po confirm CRC w milisekundach
        /// </summary>
        int WaitTimeConfirmCRC { get; }
    }
}
