/*
 * Sums the Value of every Increase and rounds to three decimals, so 1.2344 and 2.0003 give 3.235,
 * and an empty array gives 0.
 */
using SmartGas.Archive;
using System;
using System.Linq;

namespace SmartGas.Helpers
{
    public class IncreaseHelper
    {

        public double calculateIncrease(Increase[] increases)
        {
            double sum = Math.Round(increases.Sum(s =>
                s.Value
                ), 3);
            return sum;
        }
    }
}
