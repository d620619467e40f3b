/*
 * List of PropNotifyer items that belong to one RGPParts object. Add, Remove and the Move methods
 * give any item lacking an RGPParts the list's own, and the Move methods reorder an item already
 * in the list. These methods hide List<T> members with new rather than override them, so calls
 * through a List<T> reference skip the RGPParts assignment. A resizing constructor copies a source
 * list and pads it with fresh items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;


namespace belnofen.rgp30.RGPObject
{
	[Serializable()]
	public class SupList<T> : List<T>
		where T : PropNotifyer
	{
		internal RGPParts	_rgpParts;

		//---------------------------------
		//
		//---------------------------------
		public static SupList<T> ToList<K>(T[] array, K rgp) where K : RGPParts
		{
			// Items go through Add, so each item without an RGPParts receives rgp.
			SupList<T> sl = new SupList<T>(rgp);

			foreach (T a in array) {
				sl.Add(a);
			}
			return sl;
		}
		//---------------------------------
		//
		//---------------------------------
		public SupList(RGPParts rgpParts)
		{
			_rgpParts = rgpParts;
		}

		//---------------------------------
		//
		//---------------------------------
		public SupList(SupList<T> src, int size)
		{
			_rgpParts = src._rgpParts;

			for (int i = 0; i < size; i++) {
				// Source items are shared by reference. With 2 source items and size 4, two are
				// copied and two new ones appended; a smaller size drops the tail.
				if (i < src.Count) {
					this.Add(src[i]);
				} else {
					// Activator.CreateInstance<T> needs a public parameterless constructor on T
					// and throws at run time otherwise.
					T a = Activator.CreateInstance<T>();
					a.RGPParts = _rgpParts;
					this.Add(a);
				}
			}
		}
		//---------------------------------
		//
		//---------------------------------
		public SupList(T[] src)
		{
			// This constructor leaves _rgpParts null, so Add gives nothing to items that lack an
			// RGPParts.
			for (int i = 0; i < src.Length; i ++ ) {
				this.Add(src[i]);
			}
		}

		//---------------------------------
		//
		//---------------------------------
		[XmlIgnore]
		public RGPParts ParentParts
		{
			set { _rgpParts = value; }
			get { return _rgpParts; }
		}
		//---------------------------------
		//
		//---------------------------------
		new public void Add(T item)
		{
			if (item.RGPParts == null) {
				item.RGPParts = _rgpParts;
			}
			base.Add(item);
		}
		//---------------------------------
		//
		//---------------------------------
		new public void Remove(T item)
		{
			if (item.RGPParts == null) {
				item.RGPParts = _rgpParts;
			}
			base.Remove(item);
		}
		//---------------------------------
		//
		//---------------------------------
		new public T Insert(int index, T item)
		{
			// Unlike Add, Insert does not set the item's RGPParts.
			base.Insert(index, item);
			return item;
		}
		//---------------------------------
		//
		//---------------------------------
		public void MoveLast(T item)
		{
			if (item.RGPParts == null) {
				item.RGPParts = _rgpParts;
			}
			base.Remove(item);
			base.Add(item);
		}
		//---------------------------------
		//
		//---------------------------------
		public void MoveFirst(T item)
		{
			if (item.RGPParts == null) {
				item.RGPParts = _rgpParts;
			}
			base.Remove(item);
			base.Insert(0, item);
		}
		//---------------------------------
		//
		//---------------------------------
		public void MovePrev(T item)
		{
			if (item.RGPParts == null) {
				item.RGPParts = _rgpParts;
			}

			int i = base.IndexOf(item);
			if (i > 0) {
				base.Remove(item);
				base.Insert(i - 1, item);
			}
		}
		//---------------------------------
		//
		//---------------------------------
		public void MoveNext(T item)
		{
			if (item.RGPParts == null) {
				item.RGPParts = _rgpParts;
			}

			int i = base.IndexOf(item);
			if (i < (base.Count - 1)) {
				base.Remove(item);
				base.Insert(i + 1, item);
			}
		}
	}
}
