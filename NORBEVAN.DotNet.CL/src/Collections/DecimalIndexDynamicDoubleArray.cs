/*
 * Stores doubles at arbitrary decimal positions, kept in key order, and treats NaN as not defined.
 * The indexer reads NaN for absent keys and creates no key for a NaN write. Enumeration yields the
 * values in ascending key order. Trimming works either by count, keeping the lowest keys, or by a
 * highest allowed key.
 */
namespace NORBEVAN.DotNet.CL.Collections
{
    using System;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;

    public class DecimalIndexDynamicDoubleArray: IEnumerable<double>
    {
        private readonly SortedDictionary<decimal, double> _storage = new SortedDictionary<decimal, double>();

        public virtual double this[decimal index]
        {
            get { return !_storage.ContainsKey(index) ? Double.NaN : _storage[index]; }
            set
            {
                // Writing NaN to an absent key does nothing, but writing NaN to a present key
                // keeps that key with a NaN value.
                if (!_storage.ContainsKey(index) &&
                    Double.IsNaN(value)) return;
                // ReSharper disable once PossibleNullReferenceException
                if (_storage.ContainsKey(index))
                    _storage[index] = value;
                else
                    _storage.Add(index, value);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        public IEnumerator<double> GetEnumerator()
        {
            return _storage.Values.GetEnumerator();
        }

        public int SetMaxLength(int length)
        {
            // Counts the removed entries; negative when the array is already shorter than length,
            // as in the other dynamic arrays.
            var result = _storage.Count > length ? 0 : _storage.Count - length;
            // Iterates over a list copy because removing from the SortedDictionary while
            // enumerating it would throw. For example, 5 entries with length 3 lose their two
            // highest keys and the method returns 2.
            var e = _storage.ToList().GetEnumerator();
            var index = 0;
            while (e.MoveNext())
            {
                if (index >= length)
                {
                    _storage.Remove(e.Current.Key);
                    ++result;
                }
                ++index;
            }
            return result;
        }

        public void UndefineItem(decimal index)
        {
            if (_storage.ContainsKey(index)) _storage.Remove(index);
        }

        public decimal LastDefinedElementIndex
        {
            get
            {
                // With no entries, Max throws InvalidOperationException, and LastDefinedElement
                // inherits that exception.
                return _storage.Keys.Max();
            }
        }

        public double LastDefinedElement
        {
            get { return _storage[LastDefinedElementIndex]; }
            set { _storage[LastDefinedElementIndex] = value; }
        }

        public int SetMaxIndex(decimal maxIndex)
        {
            var result = 0;
            // ReSharper disable once PossibleNullReferenceException
            foreach (var kvp in _storage.Where(kvp => kvp.Key > maxIndex).ToList())
            {
                _storage.Remove(kvp.Key);
                ++result;
            }
            return result;
        }
    }
}
