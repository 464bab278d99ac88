/*
 * Holds a parsed service-function reply: the echoed function byte, the result code (callers treat
 * zero as success) and the remaining data bytes.
 */
namespace EvmeLix.Devices
{
    public class ExecuteServiceAnswer
    {
        public ExecuteServiceAnswer(byte ansF, byte cFun, byte[] dta)
        {
            AnswerFun = ansF;
            AnswerCode = cFun;
            AnswerData = dta;
        }

        public byte AnswerFun { get; private set; }
        public byte AnswerCode { get; private set; }
        public byte[] AnswerData { get; private set; }

    }
}
