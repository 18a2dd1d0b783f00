/*
 * Small helpers over IEnumerable: an empty sequence, a deferred per-item side effect, and eager
 * loops with or without a zero-based index.
 */
using System;
using System.Collections.Generic;

namespace RSG.Promises
{
    public static class EnumerableExt
    {
        public static IEnumerable<T> Empty<T> ()
        {
            return new T[0];
        }

        /// <summary>
        /// Deferred: fn runs for each item only as the result is enumerated, just before that item
        /// is yielded, and again on every re-enumeration.
        /// </summary>
        public static IEnumerable<T> LazyEach<T> (this IEnumerable<T> source, Action<T> fn)
        {
            foreach (T item in source) {
                fn(item);
                yield return item;
            }   
        }

        public static void Each<T> (this IEnumerable<T> source, Action<T> fn)
        {
            foreach (T item in source) {
                fn(item);
            }
        }

        public static void Each<T> (this IEnumerable<T> source, Action<T, int> fn)
        {
            var i = 0;
            foreach (T item in source) {
                fn(item, i++);
            }
        }
    }
}
