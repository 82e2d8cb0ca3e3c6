/*
 * Provides a first-match search that returns null instead of throwing, and a string equality
 * comparer that ignores case under the invariant culture, for use as the key comparer of
 * dictionaries and hash sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanlavik.Collections
{
    public static class CollectionsUtils
    {
        /// <summary>
        /// A null source or no match yields null. The scan stops at the first hit, so for "a",
        /// "bb", "cc" with a length-2 matcher it returns "bb" and never tests "cc".
        /// </summary>
        public static TSource FirstOrNull<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> matcher) where TSource : class
        {
            TSource result = null;
            IEnumerator<TSource> iterator = null;

            if (source != null)
            {
                iterator = source.GetEnumerator();
                while (iterator.MoveNext())
                {
                    if (matcher(iterator.Current))
                    {
                        result = iterator.Current;
                        break;
                    }
                }
            }

            return result;
        }
    }

    public class StringCaseInsensitiveComparer : IEqualityComparer<string>
    {
        //Fields
        private CaseInsensitiveComparer _comparer;

        // Constructors
        public StringCaseInsensitiveComparer()
        {
            _comparer = CaseInsensitiveComparer.DefaultInvariant;
        }

        //public methodes
        public bool Equals(string x, string y)
        {
            if (_comparer.Compare(x, y) == 0)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(string obj)
        {
            // Lower-cases with the invariant culture so that strings Equals treats as equal, like
            // "ABC" and "abc", get the same hash; obj must not be null.
            return obj.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture).GetHashCode();
        }
    }
}
