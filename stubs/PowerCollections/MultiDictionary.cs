// Stand-in for Wintellect.PowerCollections' MultiDictionary<TKey, TValue>, which no package
// registry serves: the members this code base calls, kept in a Dictionary of Lists.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>
    /// Maps each key to several values. A key whose values are all removed is no longer held.
    /// </summary>
    public class MultiDictionary<TKey, TValue>
    {
        private readonly bool allowDuplicateValues;
        private readonly Dictionary<TKey, List<TValue>> values = new Dictionary<TKey, List<TValue>>();

        public MultiDictionary(bool allowDuplicateValues)
        {
            this.allowDuplicateValues = allowDuplicateValues;
        }

        /// <summary>
        /// The keys that hold at least one value.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                var keys = new List<TKey>();
                foreach (KeyValuePair<TKey, List<TValue>> pair in values)
                {
                    if (pair.Value.Count > 0)
                    {
                        keys.Add(pair.Key);
                    }
                }
                return keys;
            }
        }

        /// <summary>
        /// The key's values, empty for a key that is not held. The collection follows later
        /// additions and removals under the key.
        /// </summary>
        public ICollection<TValue> this[TKey key]
        {
            get { return ValuesOf(key); }
        }

        public void Add(TKey key, TValue value)
        {
            List<TValue> keyValues = ValuesOf(key);
            if (allowDuplicateValues || !keyValues.Contains(value))
            {
                keyValues.Add(value);
            }
        }

        public bool ContainsKey(TKey key)
        {
            List<TValue> keyValues;
            return values.TryGetValue(key, out keyValues) && keyValues.Count > 0;
        }

        /// <summary>
        /// Removes one occurrence of the value under the key.
        /// </summary>
        public bool Remove(TKey key, TValue value)
        {
            List<TValue> keyValues;
            return values.TryGetValue(key, out keyValues) && keyValues.Remove(value);
        }

        private List<TValue> ValuesOf(TKey key)
        {
            List<TValue> keyValues;
            if (!values.TryGetValue(key, out keyValues))
            {
                keyValues = new List<TValue>();
                values.Add(key, keyValues);
            }
            return keyValues;
        }
    }
}
