/*
 * Holds a decoded service reply. The raw sub-function and result bytes are cast to their enums,
 * and Status exposes the first sub-data byte, or null when there is none.
 */
using EvmeLix;

namespace EGMTester
{
    public class ExecuteServiceAnswer
    {
        public ExecuteServiceAnswer(byte answSubCode, byte answResultCode, byte[] answSubData)
        {
            // These casts accept any byte value, including values that are not named members of
            // the enum.
            AnswerSubCode = (eF106CalibSubFunction)answSubCode;
            AnswerResultCode = (F106CalibSubFunctionResult)answResultCode;
            AnswerSubData = answSubData;
        }

        public eF106CalibSubFunction AnswerSubCode { get; private set; }
        public F106CalibSubFunctionResult AnswerResultCode { get; private set; }
        public byte[] AnswerSubData { get; private set; }

        public byte? Status 
        { 
            get 
            {
                if (this.AnswerSubData != null && this.AnswerSubData.Length > 0)
                    return this.AnswerSubData[0]; 
                else return null; 
            } 
        }
    }
}
