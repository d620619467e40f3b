/*
 * Presents a folder's settings for property editing, grouped by RGPCategory into behaviour, popup,
 * common, change-screen and action sections, with labels and descriptions taken from resource
 * keys. Every property forwards straight to the owning RGPFolder, so the range checks, error boxes
 * and SetProperty there apply to edits made here. Several entries carry a Hidden attribute naming
 * the property, and the class uses PropAttrFolderConverter.
 */
using System.ComponentModel;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPObject.UI;
using System.Drawing.Design;
using belnofen.rgp30.SlaveDriver.Common;
using System.Drawing;

namespace belnofen.rgp30.RGPObject {
	[TypeConverter(typeof(PropAttrFolderConverter))]
	public class RGPFolderProperty : RGPPropertyBase {
		public RGPFolderProperty(RGPBase owner)
			: base(owner) {
		}

		#region Properties
		// 動作
		[RGPCategory("Behavior")]
		[FromResource("PROP_INTERVAL", "DESC_INTERVAL", 0, 0)]
		public int Interval {
			// The folder setter ignores values outside 0..1000, so the grid keeps showing the old
			// interval.
			get { return ((RGPFolder)_owner).Interval; }
			set { ((RGPFolder)_owner).Interval = value; }
		}
		[RGPCategory("Behavior")]
		[FromResource("PROP_INTERVALDEVICE", "DESC_INTERVALDEVICE", 0, 0)]
		public int IntervalDevice  {
			// Same 0..1000 rule as Interval, kept separately on the folder.
			get { return ((RGPFolder)_owner).IntervalDevice; }
			set { ((RGPFolder)_owner).IntervalDevice = value; }
		}
		[RGPCategory("Behavior")]
		[FromResource("PROP_LEVEL", "DESC_LEVEL", 0, 0)]
		public int RequireLevel {
			// Only 0 to 7 is stored; other input leaves the level unchanged.
			get { return ((RGPFolder)_owner).RequireLevel; }
			set { ((RGPFolder)_owner).RequireLevel = value; }
		}
		[RGPCategory("Behavior")]
		[FromResource("PROP_SCRNSYNC", "DESC_SCRNSYNC", 0, 0)]
		public ScreenSyncEnum ScreenSync {
			get { return ((RGPFolder)_owner).ScreenSync; }
			set { ((RGPFolder)_owner).ScreenSync = value; }
		}
		// ポップアップ
		[RGPCategory("Popup")]
		[FromResource("PROP_ENABLEPOPUP", "DESC_ENABLEPOPUP", 0, 0)]
		public bool EnablePopup {
			get { return ((RGPFolder)_owner).EnablePopup; }
			set { ((RGPFolder)_owner).EnablePopup = value; }
		}
		[RGPCategory("Popup")]
		[Hidden("Screen")]
		[FromResource("PROP_POPUPSCRN", "DESC_POPUPSCRN", 0, 0)]
		[TypeConverter(typeof(ListScreenConverter))]
		public string Screen {
			// The string is offered through ListScreenConverter and stored on the folder as given,
			// with no check here.
			get { return ((RGPFolder)_owner).Screen; }
			set { ((RGPFolder)_owner).Screen = value; }
		}
		[RGPCategory("Popup")]
		[Hidden("PopupMonitorAddress")]
        [FromResource("PROP_MONADDR", "DESC_MONADDR", 0, 0)]
		public DevAddress PopupMonitorAddress {
			get { return ((RGPFolder)_owner).PopupMonitorAddress; }
			set { ((RGPFolder)_owner).PopupMonitorAddress = value; }
		}
		[RGPCategory("Popup")]
		[Hidden("PopupLocation")]
		[FromResource("PROP_POPUPLOC", "DESC_POPUPLOC", 0, 0)]
		public Point PopupLocation {
			// Coordinates beyond 0..3840 raise the folder's out-of-range error unless checks are
			// inhibited.
			get { return ((RGPFolder)_owner).PopupLocation; }
			set { ((RGPFolder)_owner).PopupLocation = value; }
		}
		// その他
		[RGPCategory("Common")]
		[FromResource("PROP_COMMENT", "DESC_COMMENT", 0, 0)]
		public string Comment {
			// Limited to 255 after the checks, compared with 80 for a device description.
			get { return ((RGPFolder)_owner).Comment; }
			set { ((RGPFolder)_owner).Comment = value; }
		}
		[RGPCategory("Common")]
		[Hidden("HTTPProto")]
		[FromResource("PROP_HTTPPROTO", "DESC_HTTPPROTO", 0, 0)]
		public HTTPProtoEnum HTTPProto {
			get { return ((RGPFolder)_owner).HTTPProto; }
			set { ((RGPFolder)_owner).HTTPProto = value; }
		}

        // ChangeScreenEx
        [RGPCategory("ChangeScreenEx")]
        [Hidden("EnableChgScreenEx")]
        [FromResource("PROP_ENABLECHGSCRNEX", "DESC_ENABLECHGSCRNEX", 1, 0)]
        public bool EnableChgScreenEx
        {
            // The change-screen monitor address is read only when this is true and ScreenSync is
            // Sync.
            get { return ((RGPFolder)_owner).EnableChgScreenEx; }
            set { ((RGPFolder)_owner).EnableChgScreenEx = value; }
        }
        [RGPCategory("ChangeScreenEx")]
        [Hidden("ChgScreenMonitorAddres")]
        [FromResource("PROP_MONADDR", "DESC_MONADDR", 2, 1)]
        public DevAddress ChgScreenMonitorAddres
        {
			// Shares the PROP_MONADDR and DESC_MONADDR keys with the popup monitor address, but
			// with different numeric attribute arguments.
			get { return ((RGPFolder)_owner).ChgScreenMonitorAddres; }
			set { ((RGPFolder)_owner).ChgScreenMonitorAddres = value; }
		}

		// トリガリスト
		[RGPCategory("ExecAction")]
		[Hidden("Triggers")]
		[FromResource("PROP_TRIGGERS", "DESC_TRIGGERS", 1, 0)]
		[Editor(typeof(UIECollectionEditor<RGPTrigger>), typeof(UITypeEditor))]
		public RGPTrigger[] Triggers {
			// The collection editor gets a copy of the folder's triggers, so edits take effect
			// only when the result is assigned back through this setter.
			get { return ((RGPFolder)_owner).Triggers; }
			set { ((RGPFolder)_owner).Triggers = value; }
		}
		#endregion

	}
}
