/*
 * Property-grid wrapper for a screens container; it exposes only Count, the number of the owner's
 * children.
 */
using System;

using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
	[Serializable]
	public class RGPScreensProperty : RGPPropertyBase
	{
		//---------------------------------
		//
		//---------------------------------
		public RGPScreensProperty(RGPBase owner):base(owner)
		{}

		//---------------------------------
		//
		//---------------------------------
		public int Count {
			get { return _owner.Children.Count; }
		}
	}
}
