/*
 * Turns sample indices into runs of consecutive values. SelectConsecutive pairs each element with
 * the one before it, and FindSequences uses it twice: first to find the breaks between runs, then
 * to measure the distance between those breaks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ObraLix
{
    public static class Extensions
    {
        /// <summary>
        /// Yields one result per adjacent pair, so n elements give n-1 results; an empty or
        /// one-element source gives none.
        /// </summary>
        public static IEnumerable<TResult> SelectConsecutive<TSource, TResult>(
            this IEnumerable<TSource> source, Func<TSource, TSource, TResult> selector)
        {
            using (IEnumerator<TSource> iter = source.GetEnumerator())
            {
                if (!iter.MoveNext())
                {
                    yield break;
                }
                TSource firstEl = iter.Current;
                while (iter.MoveNext())
                {
                    yield return selector(firstEl, iter.Current);
                    firstEl = iter.Current;
                }
            }
        }

        // reguła znajdowania sekwencji rekordów ze względu na indeks
        static readonly uint?[] End = new uint?[1];
        /// <summary>
        /// The one-element null array End pads both ends, so the first and last values count as
        /// breaks. Example: {3,4,5,8} becomes null,3,4,5,8,null, breaks stay at pair positions 0, 3
        /// and 4, and the result is (3,3),(1,8) as (length, start). Duplicates are dropped before
        /// positions are counted, and empty input gives nothing.
        /// </summary>
        public static IEnumerable<Tuple<uint, uint>> FindSequences(IEnumerable<uint> input)
        {
            // wynik w formacie Tuple<liczba_indeksow, indeks_pocz>
            return End.Concat(input.OrderBy(x => x)
                        .Select(x => (uint?)x))
                        .Concat(End)
                        .SelectConsecutive((x, y) => Tuple.Create(x, y))
                        .Where(z => z.Item1 != z.Item2)
                        .Select((z, index) => new { z, index })
                        .Where(both => both.z.Item2 != both.z.Item1 + 1)
                        .SelectConsecutive((start1, start2) => Tuple.Create((uint)(start2.index - start1.index), start1.z.Item2.Value));            
        }
    }
}
