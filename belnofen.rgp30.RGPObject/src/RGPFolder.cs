/*
 * Describes one GP folder: its polling intervals, required level, screen synchronisation, popup
 * and change-screen monitor addresses, comment, HTTP choice and a list of triggers, with an
 * RGPScreens child created in Init. Range-checked setters keep the old value on bad input, and all
 * changes go through SetProperty. GetReadAddresses and GetWriteAddresses work out which device
 * addresses the folder needs from these settings and its OnBit triggers. Check scans trigger
 * actions for change-subscreen actions that have an empty target.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using belnofen.rgp30.RGPObject.UI;
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.RGPObject {
	[Serializable]
	public class RGPFolder : RGPBase {
		private int requireLevel;
		private ScreenSyncEnum _screenSync;
		private int _interval = 10;
		private int _intervalDevice = 10;
		private int _idx;
		private string _comment = "";
		private bool _enablePopup;
		private string _screen = "";
		private DevAddress _monitorAddrPopup;
		private Point _popupLocation = new Point(0, 0);
		private bool _enableChgScreenEx;
		private DevAddress _monitorAddrChgScreen;
		private HTTPProtoEnum _httpProto;
		private List<RGPTrigger> _triggers = new List<RGPTrigger>();
		

		/// <summary>
		/// Sets only the property wrapper, leaving _idx at 0, no screens child and null monitor
		/// addresses.
		/// </summary>
		public RGPFolder() {
			this._prop = new RGPFolderProperty(this);
		}
		/// <param name="idx"> 0 or 1 </param>
		public RGPFolder(RGPBase parent, int idx)
			: base(parent) {
			Init(parent, idx);
		}
		/// <param name="idx"> 0 or 1 </param>
		public RGPFolder(RGPBase parent, int idx, RGPFolder tmp)
			: base(parent) {
			// Init builds a new screens child, so tmp's screens are not copied. The monitor
			// addresses become the same DevAddress objects as tmp's, replacing Init's defaults.
			// The trigger list is new but holds tmp's trigger instances, so editing one trigger
			// affects both folders.
			Init(parent,idx);
			this.UID = tmp.UID;
			this._interval = tmp.Interval;
			this._intervalDevice = tmp.IntervalDevice;
			this.requireLevel = tmp.RequireLevel;
			this._screenSync = tmp.ScreenSync;
			this._enablePopup = tmp.EnablePopup;
			this._screen = tmp.Screen;
			this._monitorAddrPopup = tmp.PopupMonitorAddress;
			this._popupLocation = tmp.PopupLocation;
			this._enableChgScreenEx = tmp.EnableChgScreenEx;
			this._monitorAddrChgScreen = tmp.ChgScreenMonitorAddres;
			this._comment = tmp.Comment;
			this._httpProto = tmp._httpProto;

			// Triggerは作りなおさない。
			this.Triggers = new List<RGPTrigger>(tmp.Triggers).ToArray();

		}

		private void Init(RGPBase parent, int idx) {
			this._prop = new RGPFolderProperty(this);
			this._idx = idx;
			// The screens object is the first child added, which Screens relies on when it reads
			// Values[0].
			RGPScreens screens = new RGPScreens(this);
			this._children.Add( screens.UID,screens);

			// モニタアドレスの初期値を設定
            _monitorAddrPopup = new DevAddress((RGPParts)null);
			// Popup monitoring defaults to Bit access and change-screen monitoring to I16 access,
			// with no owning part.
			_monitorAddrPopup.AccessType= AccessType.Bit;
            _monitorAddrChgScreen = new DevAddress((RGPParts)null);
			_monitorAddrChgScreen.AccessType = AccessType.I16;
		}
		#region property
		public override string UID {
			// Index 0 or 1 selects the folder's fixed UID; the setter discards values.
			get { return RGPWorkspace.UID_RGP_FOLDERS[this._idx]; }
			set {}
		}
		public RGPScreens Screens {
			get { return (RGPScreens)this._children.Values[0]; }
		}
		public int Index {
			get { return this._idx; }
			set {
				this.SetProperty(ref _idx, value);
			}
		}
		public int Interval {
			get { return _interval; }
			set {
				// Accepts 0 to 1000 inclusive; 1500 or -1 leaves the current value (default 10)
				// and shows no error.
				if( value<0 || value>1000) {
					value = _interval;
				}
				this.SetProperty(ref this._interval, value);
			}
		}
		public int IntervalDevice {
			get { return _intervalDevice; }
			set {
				if( value<0 || value>1000) {
					value = _intervalDevice;
				}
				this.SetProperty(ref this._intervalDevice, value);
			}
		}
		public int RequireLevel {
			get { return requireLevel; }
			set {
				// Levels 0 to 7 are accepted; anything else silently keeps the old level.
				if (value < 0 || value > 7) {
					value = this.requireLevel;
				}
				this.SetProperty(ref requireLevel, value);
			}
		}
		public ScreenSyncEnum ScreenSync {
			get { return _screenSync; }
			set {
				this.SetProperty(ref _screenSync, value);
			}
		}
		public bool EnablePopup {
			get { return _enablePopup; }
			set {
				this.SetProperty(ref _enablePopup, value);
			}
		}
		public string Screen {
			get { return _screen; }
			set {
				this.SetProperty(ref _screen, value);
			}
		}
		public DevAddress PopupMonitorAddress {
			get { return _monitorAddrPopup; }
			set {
				this.SetProperty(ref _monitorAddrPopup, value);
			}
		}
		public Point PopupLocation {
			get { return _popupLocation; }
			set {
				if (!RGPWorkspace.InhibitCheck) {
					// Each coordinate must lie in 0..3840. When InhibitCheck is set, both the
					// check and the error box are skipped, and any point is stored.
					if (value.X < 0 || value.X > 3840 || value.Y < 0 || value.Y > 3840) {
						DProperty.ShowErrorBox(null, Properties.Resources.ERR_OUTOFRANGE);
						value= this._popupLocation;
					}
				}
				this.SetProperty(ref _popupLocation, value);
			}
		}
		public bool EnableChgScreenEx {
			get { return _enableChgScreenEx; }
			set {
				this.SetProperty(ref _enableChgScreenEx, value);
			}
		}
		public DevAddress ChgScreenMonitorAddres {
			get { return _monitorAddrChgScreen; }
			set {
				this.SetProperty(ref _monitorAddrChgScreen, value);
			}
		}
		public string Comment {
			get { return _comment; }
			set {
				// Same handling as RGPDevice.Description, but trimmed with a limit of 255.
				if (!RGPWorkspace.InhibitCheck) {
					value = RGPBase.AdjustString(value);
					if (!RGPTools.IsGeneralStr(value)) {
						DProperty.ShowErrorBox(null, Properties.Resources.ERR_NOTSUPPORT_STR);
						value = this._comment;
					}
				}
				RGPTools.RTrim(255, ref value);
				this.SetProperty(ref _comment, value);
			}
		}
		/// <summary>
		/// HTTPプロトコル使用するかどうかを指定する。
		/// </summary>
		public HTTPProtoEnum HTTPProto {
			get { return _httpProto; }
			set {
				this.SetProperty(ref _httpProto, value);
			}
		}

		public RGPTrigger[] Triggers {
			// Returns a copy, so changing the returned array doesn't alter the folder. Changes
			// must be assigned back through the setter, which copies its input into a new list.
			get { return _triggers.ToArray(); }
			set {
				this.SetProperty(ref this._triggers, new List<RGPTrigger>(value));
			}
		}

		#endregion


		public override int ObjectType {
			get {
				return 8448;
			}
		}

		public override string ToString() {
			// Index 0 shows as "GP1", index 1 as "GP2".
			return "GP" + (_idx + 1).ToString();
		}

		public DevAddress[] GetReadAddresses() {
			// The order is popup address, then change-screen address, then one address per OnBit
			// trigger; duplicates are kept.
			List<DevAddress> res = new List<DevAddress>();
			if (this.EnablePopup) {
				res.Add(this.PopupMonitorAddress);
			}
            // The change-screen address is read only when the feature is enabled and ScreenSync is
            // Sync.
            if (this.EnableChgScreenEx && this.ScreenSync == ScreenSyncEnum.Sync ) {
                res.Add(this.ChgScreenMonitorAddres);
            }
			foreach (RGPTrigger tr in this.Triggers) {
				if (tr is OnBit) {
					OnBit ons = tr as OnBit;
					res.Add(ons.TriggerAddress);
				}
			}
			return res.ToArray();
		}
		/// <summary>
		/// Only OnBit triggers marked TurnOffAfterChange need writing back.
		/// </summary>
		public DevAddress[] GetWriteAddresses() {
			List<DevAddress> res = new List<DevAddress>();
			foreach (RGPTrigger tr in this.Triggers) {
				if (tr is OnBit) {
					OnBit ons = tr as OnBit;
					if (ons.TurnOffAfterChange) {
						res.Add(ons.TriggerAddress);
					}
				}
			}
			return res.ToArray();
		}

		public override RGPCheckResult Check(RGPProject.CheckResult resultCallback) {
			// result stays false, so r.Result &= result clears Result at the first offending
			// action, and it stays false after that.
			bool result = false;
			RGPCheckResult r;
			r = new RGPCheckResult();
			r.Result = true;
			// フォルダに定義したすべてのトリガに対して行う。
			foreach (RGPTrigger trg in this._triggers) {
				foreach (RGPTriggerAction act in trg.TriggerActions) {
					// フォルダ切り替え―の場合にターゲットが空欄なら、
					// エラーをよぶ
					if (act is TriggerActionChangeSubScreen &&
						(act as TriggerActionChangeSubScreen).Target == "" ) {
						// Each empty target calls the callback once. Reason and IsWarning get the
						// same values each time.
						r.Result &= result;
						r.Reason = ReasonEnum.InvalidPartsParam;
						r.IsWarning = false;
						if (resultCallback != null) {
							resultCallback(r.Reason, this.UID, new Exception(Properties.Resources.ERR_NOTFOUND_FRAME));
						}
					}
				}
			}
			return r;
		}
	}
}
