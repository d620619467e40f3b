/*
 * Exposes a device's number, driver and description for property editing, forwarding each read and
 * write to the owning RGPDevice so that device's checks apply.
 */
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPObject.UI;
using System.Drawing.Design;
using System.ComponentModel;

namespace belnofen.rgp30.RGPObject {
	[TypeConverter(typeof(PropertyDisplayConverter))]
	public class RGPDeviceProperty : RGPPropertyBase {
		public RGPDeviceProperty(RGPBase owner)
			: base(owner) {
		}

		#region operation target
		[FromResource("PROP_SLAVENO", "DESC_SLAVENO", 0, 0)]
		public int DeviceNo {
			// There is no setter, so the number can't be changed from here.
			get { return ((RGPDevice)_owner).DriverNo; }
		}
		[Editor(typeof(belnofen.rgp30.RGPObject.UI.UIESelectDevice), typeof(UITypeEditor))]
		[FromResource("PROP_DRIVER", "DESC_DRIVER", 0, 0)]
		public RGPConnectDriver Driver {
			get { return ((RGPDevice)_owner).Driver; }
			// Assigning here runs RGPDevice.Driver, including the address refactoring when checks
			// aren't inhibited.
			set { ((RGPDevice)_owner).Driver = value;}
		}
		[FromResource("PROP_DEV_DESCRIPTION", "DESC_DEV_DESCRIPTION", 0, 0)]
		public string Description {
			get { return ((RGPDevice)_owner).Description; }
			set { ((RGPDevice)_owner).Description = value; }
		}

		#endregion
	}
}
