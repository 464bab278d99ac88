/*
 * Splits a string into fixed-length pieces, logging and throwing on bad arguments.
 */
using System;
using System.Collections.Generic;
using NLog;

namespace EvmeLix
{
    public static class StringExtensions
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Because of yield this is an iterator, so the argument checks run when enumeration
        /// starts, not when the method is called. The last piece may be shorter: "abcdefg" with 3
        /// gives "abc", "def", "g". An empty string gives no pieces.
        /// </summary>
        public static IEnumerable<string> SplitInParts(this string s, Int32 partLength)
        {
            if (s == null)
            {
                var exception = new ArgumentNullException(@"s");
                logger.Error(exception.Message);
                throw exception;
            }

            if (partLength <= 0)
            {
                var exception = new ArgumentException(@"Part length has to be positive.", @"partLength");
                logger.Error(exception.Message);
                throw exception;
            }

            for (int i = 0; i < s.Length; i += partLength)
            {
                yield return s.Substring(i, Math.Min(partLength, s.Length - i));
            }
        }
    }
}
