using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Brarovo.Framework.Common
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }

    public static class ObjectExtensions
    {
        public static bool In<T>(this T value, params T[] values)
        {
            return values.Contains(value);
        }

        public static bool NotIn<T>(this T value, params T[] values)
        {
            return !values.Contains(value);
        }

        public static IEnumerable<T> AsSequence<T>(this T value)
        {
            yield return value;
        }
    }

    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        public static string Join<T>(this IEnumerable<T> items, string separator, Func<T, string> selector)
        {
            return string.Join(separator, items.Select(selector));
        }

        public static string JoinWithComma(this IEnumerable<string> items)
        {
            return items.Join(", ");
        }

        public static string Join(this IEnumerable<string> items, string separator)
        {
            return string.Join(separator, items);
        }

        /// <summary>
        /// Removes each of the items from the collection.
        /// </summary>
        public static void Remove<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                collection.Remove(item);
            }
        }

        /// <summary>
        /// All the items with the greatest key.
        /// </summary>
        public static IEnumerable<T> MaxBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> keySelector)
        {
            var list = items.ToList();
            if (list.Count == 0)
            {
                return list;
            }

            var max = list.Max(keySelector);
            return list.Where(item => Comparer<TKey>.Default.Compare(keySelector(item), max) == 0);
        }

        public static IEnumerable<T> SkipLast<T>(this IEnumerable<T> items, int count)
        {
            var list = items.ToList();
            return list.Take(Math.Max(0, list.Count - count));
        }
    }

    public static class GuidExtensions
    {
        public static bool IsEmpty(this Guid value)
        {
            return value == Guid.Empty;
        }
    }

    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value of the key; when there is none, the factory's value, which is added under the key.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> factory)
        {
            TValue value;
            if (!dictionary.TryGetValue(key, out value))
            {
                value = factory(key);
                dictionary.Add(key, value);
            }
            return value;
        }

        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default(TValue))
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }
    }

    /// <summary>
    /// Enters a lock for the span of a using block: the returned object exits it when disposed.
    /// </summary>
    public static class ReaderWriterLockSlimExtensions
    {
        public static IDisposable GetReadLock(this ReaderWriterLockSlim rwLock)
        {
            rwLock.EnterReadLock();
            return new LockExit(rwLock.ExitReadLock);
        }

        public static IDisposable GetUpgradeableReadLock(this ReaderWriterLockSlim rwLock)
        {
            rwLock.EnterUpgradeableReadLock();
            return new LockExit(rwLock.ExitUpgradeableReadLock);
        }

        public static IDisposable GetWriteLock(this ReaderWriterLockSlim rwLock)
        {
            rwLock.EnterWriteLock();
            return new LockExit(rwLock.ExitWriteLock);
        }

        private sealed class LockExit : IDisposable
        {
            private Action exit;

            public LockExit(Action exit)
            {
                this.exit = exit;
            }

            public void Dispose()
            {
                exit?.Invoke();
                exit = null;
            }
        }
    }

    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }

        /// <summary>
        /// Makes the collection hold the given items and no others.
        /// </summary>
        public static void Set<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            collection.Clear();
            collection.AddRange(items);
        }
    }

    public static class HexStringHelper
    {
        public static string ToHexString(this byte[] data)
        {
            return ToHexString(data, 0, data.Length);
        }

        public static string ToHexString(byte[] data, int offset, int count)
        {
            return BitConverter.ToString(data, offset, count).Replace("-", string.Empty);
        }

        public static byte[] ToByteArray(string hex)
        {
            var bytes = new byte[hex.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
