/*
 * A list of references that grows on demand, with null marking undefined slots and reads past the
 * end. A null write past the end does not grow it. The last non-null slot drives
 * LastDefinedElementIndex and LastDefinedElement.
 */
namespace NORBEVAN.DotNet.CL.Collections
{
    using System.Collections;
    using System.Collections.Generic;

    public class DynamicRefArray<T> : IEnumerable<T> where T: class
    {
        private readonly List<T> _storage = new List<T>();

        public virtual T this[int index]
        {
            get { return index < _storage.Count ? _storage[index] : null; }
            set
            {
                // Writing null at or beyond the end does nothing. Any other value pads with nulls
                // up to index.
                if (index >= _storage.Count && value == null) return;
                while (index >= _storage.Count)
                    _storage.Add(null);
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
                _storage[index] = null;
        }

        public DynamicRefArray<T> Copy()
        {
            var result = new DynamicRefArray<T>();
            // The copy holds the same references, so changes to the objects show in both arrays.
            result._storage.AddRange(this);
            return result;
        }

        public int LastDefinedElementIndex
        {
            get
            {
                var lastDefinedIndex = -1;
                for (var i = 0; i < _storage.Count; i++)
                    if (_storage[i] != null) lastDefinedIndex = i;
                // Returns -1 when every slot is null or the list is empty. LastDefinedElement then
                // indexes -1, and List throws ArgumentOutOfRangeException.
                return lastDefinedIndex;
            }
        }

        public T LastDefinedElement
        {
            get { return _storage[LastDefinedElementIndex]; }
            set { _storage[LastDefinedElementIndex] = value; }
        }

        public void Clear()
        {
            _storage.Clear();
        }
    }
}
