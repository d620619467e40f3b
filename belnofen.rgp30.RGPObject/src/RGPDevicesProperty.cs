/*
 * Exposes for property editing how many children the owner holds, read straight from its Children
 * collection.
 */
using belnofen.rgp30.RGPObject;
using System.ComponentModel;

namespace belnofen.rgp30.RGPObject {
	[TypeConverter(typeof(PropertyDisplayConverter))]
	public class RGPDevicesProperty : RGPPropertyBase {
		public RGPDevicesProperty(RGPBase owner)
			: base(owner) {
		}
		public int Count {
			get { return this._owner.Children.Count; }
		}
	}
}
