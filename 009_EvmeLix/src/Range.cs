using System;

namespace EvmeLix
{
    /// <summary>
    /// A closed range of values, From to To.
    /// </summary>
    [Serializable]
    public class Range<T>
    {
        public T From { get; set; }
        public T To { get; set; }
    }
}
