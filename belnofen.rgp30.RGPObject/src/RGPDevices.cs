/*
 * Holds the device slots as children keyed by UID. When built with a parent, it creates 33 devices
 * through the workspace.
 */
using System;
using System.Collections.Generic;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPObject.UI;

namespace belnofen.rgp30.RGPObject {
	[Serializable]
	public class RGPDevices : RGPBase {
		public RGPDevices() {
		}
		public RGPDevices(RGPBase parent) : base(parent) {
			this._prop = new RGPDevicesProperty(this);
			// Devices are gathered by DriverNo first, so they enter _children in ascending number
			// order; two devices with the same DriverNo would make SortedList.Add throw.
			SortedList<int, RGPDevice> sl = new SortedList<int, RGPDevice>();
			for (int i = 0; i < 33; i++) {
				RGPDevice device = RGPWorkspace.CreateDevice(this,i);
				sl.Add( device.DriverNo, device );
			}
			foreach (RGPDevice f in sl.Values) {
				this._children.Add( f.UID, f);
			}
		}
		#region property
		public override string UID {
			get { return "047FF70E-49C0-4265-BCFD-08B60F617D18"; }
			set {}
		}

		public override int ObjectType {
			get {
				return 4096;
			}
		}
		#endregion
		public override string ToString() {
			return Properties.Resources.TXT_Deviceis;
		}
	    public void Add(RGPDevice device)
	    {
	        // Unlike the constructor, this adds directly, with no ordering step, keyed by the
	        // device's UID.
	        Children.Add(device.UID, device);
	    }
	}
}
