/*
 * Wraps an existing dictionary and raises CollectionChanged after each successful change made
 * through the wrapper: adds, removes, indexer writes and clears. Lookups, counts and enumeration
 * go straight to the wrapped dictionary. Changes made to that dictionary directly raise no event.
 * Event arguments carry the key rather than the key/value pair, so handlers must look up the value
 * themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Utils
{
    public class ObservableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, ICollection<KeyValuePair<TKey, TValue>>
    {
        /// <summary>
        /// The wrapped dictionary is held by reference and is the only storage; nothing here keeps
        /// its own copy of the entries.
        /// </summary>
        readonly IDictionary<TKey, TValue> _dict;

        public ObservableDictionary(IDictionary<TKey, TValue> dict)
        {
            _dict = dict;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        public void Add(TKey key, TValue value)
        {
            _dict.Add(key, value);
            // The event is raised only after the inner Add returns, so a duplicate key that throws
            // there produces no event.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, key));
        }

        public bool ContainsKey(TKey key)
        {
            return _dict.ContainsKey(key);
        }

        public ICollection<TKey> Keys => _dict.Keys;

        public bool Remove(TKey key)
        {
            var ret = _dict.Remove(key);
            // Removing a key that was absent returns false and raises nothing.
            if (ret) OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, key));
            return ret;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _dict.TryGetValue(key, out value);
        }

        public ICollection<TValue> Values => _dict.Values;

        public TValue this[TKey key]
        {
            get
            {
                return _dict[key];
            }
            set
            {
                // Existence is checked before the write so the event can tell a replacement from a
                // new key: an existing key raises Replace with the key as new item and null as old
                // item, and a new key raises Add.
                var existed = _dict.ContainsKey(key);
                _dict[key] = value;
                OnCollectionChanged(existed
                    ? new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, key, null)
                    : new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, key));
            }
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            _dict.Add(item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item.Key));
        }

        public void Clear()
        {
            _dict.Clear();
            // Clear reports Reset, which names no keys, and raises it even when the dictionary was
            // already empty.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return _dict.Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            _dict.CopyTo(array, arrayIndex);
        }

        public int Count => _dict.Count;

        public bool IsReadOnly => _dict.IsReadOnly;

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            var ret = _dict.Remove(item);
            if (ret) OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item.Key));
            return ret;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return _dict.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _dict.GetEnumerator();
        }
    }
}
