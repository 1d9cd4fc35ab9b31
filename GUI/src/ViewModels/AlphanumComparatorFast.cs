using System;
using System.Collections;
using System.Collections.Generic;

namespace GUI.ViewModels
{
    /// <summary>
    /// Orders strings so that digit runs compare by value. For example, "file9" sorts before
    /// "file10" because 9 &lt; 10.
    /// </summary>
    public class AlphanumComparatorFast : IComparer<object>
    {
        public int Compare(object x, object y) 
        {
            // A null value, or a null ToString, on either side makes the pair compare as equal.
            string s1 = x == null ? null : x.ToString();

            if (s1 == null)
            {
                return 0;
            }
            string s2 = y == null ? null : y.ToString();
            if (s2 == null)
            {
                return 0;
            }

            int len1 = s1.Length;
            int len2 = s2.Length;
            int marker1 = 0;
            int marker2 = 0;

            // Walk through two the strings with two markers.
            while (marker1 < len1 && marker2 < len2)
            {
                char ch1 = s1[marker1];
                char ch2 = s2[marker2];

                // Some buffers we can build up characters in for each chunk.
                char[] space1 = new char[len1];
                int loc1 = 0;
                char[] space2 = new char[len2];
                int loc2 = 0;

                // Walk through all following characters that are digits or
                // characters in BOTH strings starting at the appropriate marker.
                // Collect char arrays.
                do
                {
                    space1[loc1++] = ch1;
                    marker1++;

                    if (marker1 < len1)
                    {
                        ch1 = s1[marker1];
                    }
                    else
                    {
                        break;
                    }
                } while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                do
                {
                    space2[loc2++] = ch2;
                    marker2++;

                    if (marker2 < len2)
                    {
                        ch2 = s2[marker2];
                    }
                    else
                    {
                        break;
                    }
                } while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                // If we have collected numbers, compare them numerically.
                // Otherwise, if we have strings, compare them alphabetically.
                string str1 = new string(space1);
                string str2 = new string(space2);

                int result;

                // Chunks compare numerically only when both are digits. A digit chunk against a
                // text chunk falls back to culture-sensitive string comparison.
                if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                {
                    // Digit runs compare by length after leading zeros, then digit by digit, so any length works.
                    string thisNumericChunk = new string(space1, 0, loc1).TrimStart('0');
                    string thatNumericChunk = new string(space2, 0, loc2).TrimStart('0');
                    result = thisNumericChunk.Length != thatNumericChunk.Length
                        ? thisNumericChunk.Length.CompareTo(thatNumericChunk.Length)
                        : string.CompareOrdinal(thisNumericChunk, thatNumericChunk);
                }
                else
                {
                    result = str1.CompareTo(str2);
                }

                if (result != 0)
                {
                    return result;
                }
            }
            // When no chunk differed, length decides and the shorter string sorts first.
            return len1 - len2;
        }
    }
}
