/*
 * Models one numbered device slot: its device number, the connection driver settings bound to it
 * and a free-text description, plus a property wrapper for editing. Its UID comes from a workspace
 * table indexed by the device number. Setters go through SetProperty, and a new driver is also
 * passed to RGPWorkspace.RefactorAddress unless checks are inhibited.
 */
using System;
using System.ComponentModel;
using belnofen.rgp30.RGPObject;
using System.Xml.Serialization;
using belnofen.rgp30.RGPObject.UI;
using System.Drawing.Design;

namespace belnofen.rgp30.RGPObject {
	[Serializable]
	public class RGPDevice : RGPBase {
		private int _driverNo;
		private RGPConnectDriver _driver;
		private string _description = "";

		public RGPDevice() {
			this._prop = new RGPDeviceProperty(this);
		}
		/// <summary>
		/// The parent is cast to RGPDevices for the driver, so any other parent type throws
		/// InvalidCastException.
		/// </summary>
		public RGPDevice(RGPBase parent,int deviceNo ) : base( parent ) {
			this._driverNo = deviceNo;
			this._driver = new RGPConnectDriver( this, (RGPDevices)parent);
			this._prop = new RGPDeviceProperty(this);
		}
		/// <summary>
		/// Builds a fresh driver for this slot, then copies each listed driver setting and the
		/// description from tmp; tmp's driver object itself is not reused.
		/// </summary>
		public RGPDevice(RGPBase parent, int deviceNo, RGPDevice tmp)
			: base(parent) {
			this._driverNo = deviceNo;
			this._driver = new RGPConnectDriver(this, (RGPDevices)parent);
			this._prop = new RGPDeviceProperty(this);
			this._driver.DriverCode = tmp._driver.DriverCode;
			this._driver.FrameSize = tmp._driver.FrameSize;
			this._driver.IPAddress = tmp._driver.IPAddress;
			this._driver.NetworkNo = tmp._driver.NetworkNo;
			this._driver.NodeNo = tmp._driver.NodeNo;
			this._driver.Port = tmp._driver.Port;
			this._driver.ProcesserNo = tmp._driver.ProcesserNo;
			this._driver.RequireSwap = tmp._driver.RequireSwap;
			this._driver.Timeout = tmp._driver.Timeout;
			this._driver.UnitID = tmp._driver.UnitID;
			this._description = tmp._description;
		}
		#region property
		public override string UID {
			// The setter ignores values, so UID always follows DriverNo; a number outside the
			// table's range throws.
			get { return RGPWorkspace.UID_RGP_DEVICE[this._driverNo]; }
			set { }
		}
		[XmlIgnore]
		public int DriverNo {
			get { return _driverNo; }
			set {
				this._driverNo = value;
				this.SetProperty(ref _driverNo,value);
			}
		}
		public RGPConnectDriver Driver {
			get { return _driver; }
			set {
				this.SetProperty(ref _driver,value);
				// When InhibitCheck is set, only the new driver is stored, with no address
				// refactoring.
				if (!RGPWorkspace.InhibitCheck) {
					RGPWorkspace.RefactorAddress(_driverNo,value);
				}
			}
		}
		public string Description {
			get { return _description; }
			set {
				if (!RGPWorkspace.InhibitCheck) {
					// A string that fails IsGeneralStr shows an error and falls back to the
					// current description; the 80 limit below applies even when checks are
					// inhibited.
					value = RGPBase.AdjustString(value);
					if (!RGPTools.IsGeneralStr(value)) {
						DProperty.ShowErrorBox(null, Properties.Resources.ERR_NOTSUPPORT_STR);
						value = this._description;
					}
				}
				RGPTools.RTrim(80, ref value);
				this.SetProperty(ref this._description, value);
			}
		}
		#endregion

		public override int ObjectType {
			get {
				return 4352;
			}
		}

		/// <summary>
		/// For device 3: DriverCode -1 gives "S3: (driver)"; a non-blank description replaces the
		/// whole text, prefix included; otherwise the result is "S3: [driver]".
		/// </summary>
		public override string ToString() {
			string ret = "";
			ret = "S" + this._driverNo.ToString() + ": ";
			if (this._driver.DriverCode==-1) {
				ret += "(" + this._driver.ToString() + ")";
			}else if (this._description.Trim().Length > 0) {
				ret = this._description;
			} else {
				ret += "[" + this._driver.ToString() + "]";
			}
			return ret;
		}
	}
}
