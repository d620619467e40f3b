/*
 * Ordered key-to-object collection built from two parallel lists, where the key at index i belongs
 * to the value at index i; every mutator changes both lists at the same index to keep them paired.
 * Added objects get the owner as Parent and removed ones lose it, and each mutation marks the
 * owner dirty when an owner is set. Keys are not checked for uniqueness, and lookups by key use
 * the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
	[Serializable()]
	public class RGPList
	{
		//---------------------------------
		//
		//---------------------------------
		private RGPBase _owner;

		//---------------------------------
		//
		//---------------------------------
		List<string>	_keyList = new List<string>();

		//---------------------------------
		//
		//---------------------------------
		List<RGPBase>	_valList = new List<RGPBase>();

		//---------------------------------
		//
		//---------------------------------
		public RGPList() { }
		//---------------------------------
		//
		//---------------------------------
		public RGPList(RGPBase owner)
		{
			this._owner	   = owner;
		}

		//---------------------------------
		//
		//---------------------------------
		public List<string> Keys
		{
			// Keys and Values return the live lists, so any change made through them must keep
			// both lists in step.
			get { return _keyList; }
		}
		//---------------------------------
		//
		//---------------------------------
		public List<RGPBase> Values
		{
			get { return _valList; }
		}
		//---------------------------------
		//
		//---------------------------------
		public int Count	{ 
			get { return _keyList.Count; }
		}
		//---------------------------------
		//
		//---------------------------------
		public void Crear()
		{
			_keyList.Clear();
			_valList.Clear();
			if (_owner != null) {
				_owner.Dirty = true;
			}
		}
		//---------------------------------
		//
		//---------------------------------
		public void Add(string key, RGPBase val)
		{
			// A null val throws here, before either list changes.
			val.Parent = _owner;
			_valList.Add(val);
			_keyList.Add(key);
			if (_owner != null) {
				_owner.Dirty = true;
			}
		}
		//---------------------------------
		//
		//---------------------------------
		public void Remove(string key)
		{
			int idx = _keyList.IndexOf(key);

			if (idx != -1) {
				_valList[idx].Parent = null;
				_valList.RemoveAt(idx);
				_keyList.RemoveAt(idx);
			}
			// The owner is marked dirty even when the key was not found and nothing changed.
			if (_owner != null) {
				_owner.Dirty = true;
			}
		}
		//---------------------------------
		//
		//---------------------------------
		public void Insert(string keyBase, string newKey, RGPBase val)
		{
			// The new pair goes before keyBase and takes its index; an unknown keyBase inserts
			// nothing.
			int idx = _keyList.IndexOf(keyBase);

			if (idx != -1) {
				val.Parent = _owner;
				_valList.Insert(idx, val);
				_keyList.Insert(idx, newKey);
			}
			if (_owner != null) {
				_owner.Dirty = true;
			}
		}
		//---------------------------------
		//
		//---------------------------------
		public bool ContainsKey(string key)
		{
			return _keyList.Contains(key);
		}
		//---------------------------------
		//
		//---------------------------------
		public bool ContainsValue(RGPBase val)
		{
			return _valList.Contains(val);
		}
		//---------------------------------
		//
		//---------------------------------
		public RGPBase GetItem(string key)
		{
			RGPBase v = null;
			int idx = _keyList.IndexOf(key);

			if (idx != -1) {
				v = _valList[idx];
			}
			return v;
		}
	}
}
