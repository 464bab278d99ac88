/*
 * Compares data table version strings as integers, so "9" sorts before "21". If either string
 * fails to parse, the pair counts as equal.
 */
using System;
using System.Collections.Generic;

namespace ObraLix {
    public class DefaultDPVersionComparer : IComparer<String> {
        public int Compare(string x, string y) {
            int intX, intY;
            if (Int32.TryParse(x, out intX) && Int32.TryParse(y, out intY)) {
                return intX.CompareTo(intY);
            }
            return 0;
        }
    }
}
