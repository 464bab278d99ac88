using System;

namespace EvmeLix
{
    /// <summary>
    /// Event arguments carrying a frame
    /// </summary>
    public class FrameArgs<T> : EventArgs
    {
        public FrameArgs(T frame)
        {
            // The timestamp is taken when the arguments are built, not when the frame was
            // received.
            TimeStamp = DateTime.Now;
            Frame = frame;
        }
        /// <summary>
        /// Frame
        /// </summary>
        public T Frame
        {
            get;
            private set;
        }


        public DateTime TimeStamp
        {
            get;
            private set;
        }
    }
}
