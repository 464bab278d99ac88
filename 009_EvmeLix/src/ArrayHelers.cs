using System;

namespace EvmeLix
{
    /// <summary>
    /// Расширения для LINQ
    /// </summary>
    public static class ArrayHelers
    {
        /// <summary>
        /// Вырезает подмассив из основного массива
        /// </summary>
        /// <typeparam name="T">Тип данных в массиве</typeparam>
        /// <param name="data">Сам массив</param>
        /// <param name="index">Индекс первого элемента</param>
        /// <param name="length">Длина подмассива</param>
        /// <returns>Вырезанный подмассив</returns>
        public static T[] SubArray<T>(this T[] data, int index, int length)
        {
            T[] result = new T[length];
            // Throws ArgumentException when index + length runs past the end of data. A length of
            // 0 gives an empty array.
            Array.Copy(data, index, result, 0, length);
            return result;
        }

        /// <summary>
        /// True when both arrays have the same length and equal elements.
        /// </summary>
        public static bool AreTheSame<T>(this T[] data, T[] other)
        {
            if (data == null || other == null)
                return data == other;
            return data.Length == other.Length && System.Linq.Enumerable.SequenceEqual(data, other);
        }
    }
}
