/*
 * Keeps keys and values in two parallel lists paired by index, preserving insertion order and
 * allowing duplicate keys. Lookups scan linearly with IndexOf, so every key-based method acts only
 * on the first matching key.
 */
using System;
using System.Collections.Generic;

namespace belnofen.rgp30.RGPUtil
{
    [Serializable]
    public class RGPListAny<K, T>
    {
        private List<K> _keyList = new List<K>();
        private List<T> _valList = new List<T>();

        /// <summary>
        /// Returns the live list, so adding or removing through it breaks the index pairing unless
        /// Values is changed the same way.
        /// </summary>
        public List<K> Keys
        {
            get { return this._keyList; }
        }

        public List<T> Values
        {
            get { return this._valList; }
        }

        public int Count
        {
            get { return this._keyList.Count; }
        }

        public void Crear()
        {
            this._keyList.Clear();
            this._valList.Clear();
        }

        public void Add(K key, T val)
        {
            this._valList.Add(val);
            this._keyList.Add(key);
        }

        public void Remove(K key)
        {
            int index = this._keyList.IndexOf(key);
            if (index != -1)
            {
                this._valList.RemoveAt(index);
                this._keyList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Puts the new pair just before keyBase: keys [a, b] with keyBase b become [a, new, b].
        /// Nothing happens if keyBase is missing.
        /// </summary>
        public void Insert(K keyBase, K newKey, T val)
        {
            int index = this._keyList.IndexOf(keyBase);
            if (index != -1)
            {
                this._valList.Insert(index, val);
                this._keyList.Insert(index, newKey);
            }
        }

        public bool ContainsKey(K key)
        {
            return this._keyList.Contains(key);
        }

        public bool ContainsValue(T val)
        {
            return this._valList.Contains(val);
        }

        /// <summary>
        /// A missing key returns default(T), which cannot be told apart from a stored default
        /// value.
        /// </summary>
        public T GetItem(K key)
        {
            T ret = default(T);
            int index = this._keyList.IndexOf(key);
            if (index != -1)
            {
                ret = this._valList[index];
            }
            return ret;
        }
    }
}
