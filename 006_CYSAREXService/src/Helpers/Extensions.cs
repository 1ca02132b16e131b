/*
 * Small extension methods: one counts a character in a string, and one runs an action on each
 * element of a sequence.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace CYSAREX.Service.Helpers
{
    public static class Extensions
    {
        /// <summary>
        /// Scans every character and returns 0 for a null or empty string.
        /// </summary>
        public static int Count(this string str, char ch)
        {
            int nRes = 0;
            if (!string.IsNullOrEmpty(str))
            {
                foreach (var curCh in str)
                {
                    if (curCh == ch)
                    {
                        nRes++;
                    }
                }
            }
            return nRes;
        }

        /// <summary>
        /// Runs action on each item in enumeration order. A null sequence throws when the foreach
        /// starts.
        /// </summary>
        public static void Apply<T>(this IEnumerable<T> enumerable,Action<T> action)
        {
            foreach (var item in enumerable)
            {
                action(item);
            }
        }
    }
}
