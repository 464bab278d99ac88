/*
 * Two fixed sets of upgrade parameters for CRS04Device2: subcommand codes, time limits in seconds
 * (compared with elapsed seconds) and first poll delays in milliseconds.
 */
namespace EvmeLix.GazModem
{
    public class UpgraderFunCodes : IUpgraderFunCodes
    {

        public byte ClearFlashCode { get { return 0x10; } }

        public byte ConfirmCRCCode { get { return 0x11; } }

        public byte FlashUpgradeCode { get { return 0x12; } }

        public byte MaxWaitTimeClear { get { return 60; } }

        public byte MaxWaitTimeConfirmCRC { get { return 10; } }

        public int WaitTimeClear { get { return 5000; } }

        public int WaitTimeConfirmCRC { get { return 1000; } }
    }

    /// <summary>
    /// The same roles as UpgraderFunCodes, but it uses subcommands 0x13–0x15, a 10 s limit for
    /// clearing instead of 60 s, and different first poll delays.
    /// </summary>
    public class UpgraderFunCodesBootloader : IUpgraderFunCodes
    {
        public byte ClearFlashCode { get { return 0x13; } }

        public byte ConfirmCRCCode { get { return 0x14; } }

        public byte FlashUpgradeCode { get { return 0x15; } }

        public byte MaxWaitTimeClear { get { return 10; } }

        public byte MaxWaitTimeConfirmCRC { get { return 10; } }

        public int WaitTimeClear { get { return 600; } }

        public int WaitTimeConfirmCRC { get { return 2200; } }
    }
}
