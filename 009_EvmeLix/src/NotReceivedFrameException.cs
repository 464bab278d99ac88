/*
 * An exception that carries the frame that was sent, with the default Exception message.
 */
using System;

namespace EvmeLix
{
    public class NotReceivedFrameException : Exception
    {
        public IBaseFrame SentFrame { get; protected set; }
        public NotReceivedFrameException(IBaseFrame sentFrame)
        {
            SentFrame = sentFrame;
        }
    }
}
