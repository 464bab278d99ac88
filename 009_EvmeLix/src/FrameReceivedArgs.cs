namespace EvmeLix
{
    /// <summary>
    /// Event arguments for a received frame
    /// </summary>
    public class FrameReceivedArgs<T> : FrameArgs<T>
    {
        /// <summary>
        /// Times and retry count come from the caller; only this assembly may create these
        /// arguments.
        /// </summary>
        internal FrameReceivedArgs(T frame, long tReact, long tAnsw, ushort trialNum)
            : base(frame)
        {
            ReactionTime = tReact;
            AnswerTime = tAnsw;
            Retry = trialNum;
        }
        /// <summary>
        /// Reaction time
        /// </summary>
        public long ReactionTime
        {
            get;
            private set;
        }
        /// <summary>
        /// Answer time
        /// </summary>
        public long AnswerTime
        {
            get;
            private set;
        }
        /// <summary>
        /// Retry number
        /// </summary>
        public ushort Retry
        {
            get;
            private set;
        }

    }
}
