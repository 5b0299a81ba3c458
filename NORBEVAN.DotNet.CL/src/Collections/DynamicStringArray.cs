/*
 * Wraps a list of strings as an array that grows on demand: reads past the end return null, and
 * writes past the end pad the gap with nulls, except that a blank value written past the end is
 * dropped. LastDefinedElementIndex finds the last non-blank entry, and ToArray and
 * LastDefinedElement both rely on it, so trailing blank entries are trimmed on export.
 * SetMaxLength, UndefineItem and Clear shrink or blank the store, and Copy builds a new instance
 * holding the same entries.
 */
using System.Collections;
using System.Collections.Generic;

namespace NORBEVAN.DotNet.CL.Collections
{
    public class DynamicStringArray : IEnumerable<string>
    {
        private readonly List<string> _storage = new List<string>();

        public virtual string this[int index]
        {
            get
            {
                return index < _storage.Count ? _storage[index] : null;
            }
            set
            {
                // Writing a null or whitespace value beyond the end changes nothing, so blanks
                // never lengthen the store; inside the range they overwrite as normal.
                if (index >= _storage.Count && string.IsNullOrWhiteSpace(value)) return;

                while (index >= _storage.Count) _storage.Add(null);

                _storage[index] = value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return _storage.GetEnumerator();
        }

        public int SetMaxLength(int length)
        {
            // Returns count minus length: with 5 items and length 3, two are removed and 2 is
            // returned; with length 7 nothing is removed and -2 is returned.
            var difference = _storage.Count - length;
            if (_storage.Count > length) _storage.RemoveRange(length, difference);
            return difference;
        }

        public void UndefineItem(int index)
        {
            if (index < _storage.Count) _storage[index] = null;
        }

        public DynamicStringArray Copy()
        {
            var result = new DynamicStringArray();
            result._storage.AddRange(this);
            return result;
        }

        public int LastDefinedElementIndex
        {
            get
            {
                // Starts at 0, so both a store whose only non-blank entry is at index 0 and an
                // empty or all-blank store give 0.
                var result = 0;
                for (var i = 0; i < _storage.Count; i++) if (!string.IsNullOrWhiteSpace(_storage[i])) result = i;
                return result;
            }
        }

        public string LastDefinedElement
        {
            get
            {
                // With an empty store, index 0 is past the end and the List indexer throws
                // ArgumentOutOfRangeException, for both get and set.
                return _storage[LastDefinedElementIndex];
            }
            set
            {
                _storage[LastDefinedElementIndex] = value;
            }
        }

        public string[] ToArray()
        {
            // Keeps entries up to the last non-blank one: [a, null, b, null] gives [a, null, b];
            // an all-blank, non-empty store still yields its first entry.
            return _storage.Count >= 1 ? _storage.GetRange(0, LastDefinedElementIndex + 1).ToArray() : _storage.ToArray();
        }

        public void Preallocate(int length)
        {
            if (_storage.Capacity < length) _storage.Capacity = length;
            while (_storage.Count < length) _storage.Add(null);
        }

        public void Clear()
        {
            _storage.Clear();
        }
    }
}
