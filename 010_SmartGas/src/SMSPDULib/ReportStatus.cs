/*
 * Status report outcomes: Success 0, NotSend 0x60, NoResponseFromSME 0x62.
 */
namespace SMSPDULib {
    public enum ReportStatus {
        Success = 0,
        NotSend = 0x60,
        NoResponseFromSME = 0x62
    }
}
