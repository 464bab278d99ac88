using System.Collections.Generic;
using System.Linq;

namespace CTS04Config.ServiceFunctions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The last count elements (all when there are fewer).
        /// </summary>
        public static IEnumerable<T> TakeLast<T>(this IEnumerable<T> source, int count)
        {
            var list = source.ToList();
            return list.Skip(list.Count - count);
        }
    }
}
