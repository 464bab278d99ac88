/*
 * Distinguishes an ordinary SMS from a status report.
 */
namespace SMSPDULib {
    public enum SMSType {
        SMS,
        StatusReport
    }
}
