using System;

namespace SMSPDULib
{
    /// <summary>
    /// Класс исключений, означающих, что тип SMS не определён стандартом GSM 03.40.
    /// </summary>
    class UnknownSMSTypeException : System.Exception
    {
        /// <summary>
        /// Конструктор класса исключений, означающих, что тип SMS не определён стандартом GSM 03.40.
        /// </summary>
        /// <param name="pduType">PDU тип SMS</param> 
        public UnknownSMSTypeException(byte pduType)
            : base(String.Format("Unknow SMS type. PDU type binary: {0}.", Convert.ToString(pduType, 2)))
        {
        }
    }
}
