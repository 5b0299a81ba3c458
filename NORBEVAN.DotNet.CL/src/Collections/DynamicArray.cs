/*
 * A list-backed array that grows on demand. It pads with a default value given at construction, or
 * default(T) otherwise, and reads that default for any index past its end. Trimming, resetting and
 * clearing touch only the stored part.
 */
namespace NORBEVAN.DotNet.CL.Collections
{
    using System.Collections;
    using System.Collections.Generic;

    public class DynamicArray<T> : IEnumerable<T>
    {
        private readonly T _defaultValue;
        private readonly List<T> _storage = new List<T>();

        public DynamicArray() { }
        public DynamicArray(T defaultValue) { _defaultValue = defaultValue; }

        public virtual T this[int index]
        {
            get { return index < _storage.Count ? _storage[index] : _defaultValue; }
            set
            {
                // Writing at index 5 of a 2-item array first appends defaults at indexes 2, 3 and
                // 4.
                while (index >= _storage.Count)
                    _storage.Add(_defaultValue);
                _storage[index] = value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public IEnumerator<T> GetEnumerator()
        {
            return _storage.GetEnumerator();
        }

        public int SetMaxLength(int length)
        {
            // Returns the stored count minus length. Five items with length 3 lose two and the
            // method returns 2; two items with length 3 lose nothing and it returns -1.
            var result = _storage.Count - length;
            if (_storage.Count > length)
                _storage.RemoveRange(length, result);
            return result;
        }

        public void UndefineItem(int index)
        {
            // Resetting to the default keeps the slot, so the stored count does not shrink.
            if (index < _storage.Count)
                _storage[index] = _defaultValue;
        }

        public DynamicArray<T> Copy()
        {
            var result = new DynamicArray<T>(_defaultValue);
            // The copy gets the same elements and default, so reference-type elements are shared
            // by both arrays.
            result._storage.AddRange(this);
            return result;
        }

        public void Clear()
        {
            _storage.Clear();
        }
    }
}
