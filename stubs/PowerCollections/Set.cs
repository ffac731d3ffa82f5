// Stand-in for Wintellect.PowerCollections' Set<T>, which no package registry serves: the
// members this code base calls, handed on to System.Collections.Generic.HashSet<T>.
using System.Collections;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public class Set<T> : ICollection<T>
    {
        private readonly HashSet<T> items = new HashSet<T>();

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(T item)
        {
            // Keeps an equal item already present; PowerCollections' Set replaces it instead.
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            return items.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
