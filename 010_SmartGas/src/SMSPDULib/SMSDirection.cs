/*
 * Two directions for an SMS: Received or Submited.
 */
namespace SMSPDULib {
    public enum SMSDirection {
        Received,
        Submited
    }
}
