/*
 * A serializable exception type that adds no members of its own; each constructor passes its
 * message and inner exception straight to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace SmartGas.WinForms.MainModules
{
    [Serializable]
    public class ExceptionNoDataToSend : System.Exception
    {
        public ExceptionNoDataToSend() { }
        public ExceptionNoDataToSend(string message) : base(message) { }
        public ExceptionNoDataToSend(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Rebuilds an instance from serialized data, which the Serializable attribute needs.
        /// </summary>
        protected ExceptionNoDataToSend(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
