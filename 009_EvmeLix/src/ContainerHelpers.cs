using System;
using System.Collections.Generic;

namespace EvmeLix
{
    /// <summary>
    /// Podział tablic na bloki i wyszukiwanie zbiorów indeksów
    /// </summary>
    public static class ContainerHelpers
    {
        /// <summary>
        /// Dzieli tablicę na bloki po <paramref name="size"/> elementów; ostatni może być krótszy
        /// </summary>
        public static T[][] Split<T>(this T[] data, int size)
        {
            var ret = new List<T[]>();
            for (int i = 0; i < data.Length; i += size)
            {
                ret.Add(data.SubArray(i, Math.Min(size, data.Length - i)));
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Dzieli tablicę na bloki po <paramref name="size"/> elementów; ostatni blok jest dopełniany
        /// wartością domyślną (zerami) do pełnej długości
        /// </summary>
        public static T[][] SplitAndFill<T>(this T[] data, int size)
        {
            var ret = Split(data, size);
            if (ret.Length > 0 && ret[ret.Length - 1].Length < size)
            {
                var last = ret[ret.Length - 1];
                Array.Resize(ref last, size);
                ret[ret.Length - 1] = last;
            }
            return ret;
        }

        /// <summary>
        /// Zwraca pozycję, od której <paramref name="subset"/> występuje w <paramref name="set"/> jako
        /// ciągły fragment, albo -1 gdy nie występuje
        /// </summary>
        public static int IsSubsetOf<T>(this T[] set, T[] subset)
        {
            var cmp = EqualityComparer<T>.Default;
            for (int i = 0; i + subset.Length <= set.Length; i++)
            {
                int j = 0;
                while (j < subset.Length && cmp.Equals(set[i + j], subset[j])) j++;
                if (j == subset.Length) return i;
            }
            return -1;
        }

        /// <summary>
        /// Grupuje wybrane indeksy w zakresy ciągłe w kolejności <paramref name="allIndexes"/>.
        /// Między dwoma wybranymi może zostać dopełnionych najwyżej <paramref name="maxFill"/>
        /// niewybranych indeksów, a zakres ma najwyżej <paramref name="maxSetSize"/> elementów.
        /// </summary>
        public static List<List<T>> GetSets<T>(T[] allIndexes, T[] selected, int maxFill, int maxSetSize)
        {
            var sets = new List<List<T>>();
            var chosen = new HashSet<T>(selected);
            int start = -1, last = -1;
            for (int i = 0; i <= allIndexes.Length; i++)
            {
                if (i < allIndexes.Length && !chosen.Contains(allIndexes[i])) continue;
                if (start >= 0 && (i == allIndexes.Length || i - last - 1 > maxFill || i - start + 1 > maxSetSize))
                {
                    sets.Add(new List<T>(allIndexes.SubArray(start, last - start + 1)));
                    start = -1;
                }
                if (i == allIndexes.Length) break;
                if (start < 0) start = i;
                last = i;
            }
            return sets;
        }
    }
}
