/*
 * A list of doubles that grows on demand, with NaN marking undefined slots and reads past the end.
 * Several members work from the last non-NaN slot: ToArray trims trailing NaN through it, and
 * Length reports it plus one. IsEmpty lets Length report 0 for an empty or all-NaN list.
 */
namespace NORBEVAN.DotNet.CL.Collections
{
    using System;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;

    public class DynamicDoubleArray : IEnumerable<double>
    {
        private readonly List<double> _storage = new List<double>();

        public virtual double this[int index]
        {
            get { return index < _storage.Count ? _storage[index] : double.NaN; }
            set
            {
                // A NaN write past the end returns without growing the list. Any other value pads
                // with NaN up to index.
                while (index >= _storage.Count)
                    if (!Double.IsNaN(value))
                        _storage.Add(Double.NaN);
                    else
                        return;
                _storage[index] = value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public IEnumerator<double> GetEnumerator()
        {
            return _storage.GetEnumerator();
        }

        public int SetMaxLength(int length)
        {
            // Returns the count minus length, so the result is negative when the list is already
            // shorter than length.
            var result = _storage.Count - length;
            if (_storage.Count > length)
                _storage.RemoveRange(length, result);
            return result;
        }

        public void UndefineItem(int index)
        {
            if (index < _storage.Count)
                _storage[index] = double.NaN;
        }

        public DynamicDoubleArray Copy()
        {
            var result = new DynamicDoubleArray();
            result._storage.AddRange(this);
            return result;
        }

        public int LastDefinedElementIndex
        {
            get
            {
                // Starts at 0, so a list with no defined slot reports 0, the same as a list whose
                // only defined slot is 0.
                var result = 0;
                for (var i = 0; i < _storage.Count; i++)
                    if (!Double.IsNaN(_storage[i])) result = i;
                return result;
            }
        }

        public double LastDefinedElement
        {
            // On an empty list, index 0 is out of range and List throws
            // ArgumentOutOfRangeException.
            get { return _storage[LastDefinedElementIndex]; }
            set { _storage[LastDefinedElementIndex] = value; }
        }
        

        public double[] ToArray()
        {
            // For example, [1, NaN, 3, NaN] gives [1, NaN, 3], while an all-NaN list gives a
            // single NaN.
            return _storage.Count < 1
                           ? _storage.ToArray()
                           : _storage.GetRange(0, LastDefinedElementIndex + 1).ToArray();
        }

        /// <summary>
        /// Raises capacity once before padding so the list is not reallocated repeatedly. It never
        /// shrinks the list.
        /// </summary>
        public void Preallocate(int length)
        {
            if (_storage.Capacity < length) _storage.Capacity = length;
            while (_storage.Count < length)
                _storage.Add(double.NaN);
        }

        public int DefinedElementsQty
        {
            get { return _storage.Count(el => !Double.IsNaN(el)); }
        }

        public void Clear()
        {
            _storage.Clear();
        }

        public bool IsEmpty
        {
            get { return _storage.Count < 1 || _storage.All(Double.IsNaN); }
        }

        public int Length
        {
            // For example, [NaN, 2, NaN] has length 2, while Count is 3.
            get { return IsEmpty ? 0 : LastDefinedElementIndex + 1; }
        }
    }
}
