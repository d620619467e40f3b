/*
 * Exposes the settings of an RGPLampSwitch part to a property grid. Each property casts the shared
 * _owner to RGPLampSwitch and forwards reads and writes to it, so this class holds no state of its
 * own. An owner of any other type makes every access throw InvalidCastException. Attributes sort
 * the properties into the Common, Lamp, Switch and SwitchAction categories, attach resource keys,
 * and choose custom editors and converters. The owner's action list appears once as an editable
 * array and again as read-only typed views of fixed slots, and two checks report whether that list
 * holds exactly one frame-open or frame-close action.
 */
using belnofen.rgp30.RGPObject.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Diagnostics;

namespace belnofen.rgp30.RGPObject
{
	/// <summary>
	/// Description of RGPLampSwitchProperty.
	/// </summary>
	[TypeConverter(typeof(PropAttrLampSwitchConverter))]
	public class RGPLampSwitchProperty : RGPPartsProperty
	{
		public RGPLampSwitchProperty(RGPBase owner) : base(owner){}

		[RGPCategory("Common"),
		Hidden("EnableLamp"),
		FromResource("PROP_ENABLELAMP", "DESC_ENABLELAMP")]
		public bool EnableLamp
		{
			get{return ((RGPLampSwitch)_owner).EnableLamp;}
			set{((RGPLampSwitch)_owner).EnableLamp = value;}
		}

		[RGPCategory("Common"),
		Hidden("EnableSwitch"),
		FromResource("PROP_ENABLESWITCH", "DESC_ENABLESWITCH")]
		public bool EnableSwitch
		{
			get{return ((RGPLampSwitch)_owner).EnableSwitch;}
			set{((RGPLampSwitch)_owner).EnableSwitch = value;}
		}

		[RGPCategory("Lamp"),
		Hidden("MonitorType"),
		FromResource("PROP_MONITORTYPE", "DESC_MONITORTYPE")]
		public MonitorType MonitorType
		{
			get{return ((RGPLampSwitch)_owner).MonitorType;}
			set{((RGPLampSwitch)_owner).MonitorType = value;}
		}

		[RGPCategory("Lamp"),
		Hidden("BitNumber"),
		FromResource("PROP_BITNUMBER", "DESC_BITNUMBER")]
		public int BitNumber
		{
			get{return ((RGPLampSwitch)_owner).BitNumber;}
			set{((RGPLampSwitch)_owner).BitNumber = value;}
		}

		[RGPCategory("Lamp"),
		Hidden("StateCondition"),
		FromResource("PROP_STATECONDITION", "DESC_STATECONDITION")]
		public StateCondition StateCondition
		{
			get{return ((RGPLampSwitch)_owner).StateCondition;}
			set{((RGPLampSwitch)_owner).StateCondition = value;}
		}

		[RGPCategory("Lamp"),
		Hidden("LampDisps"),
		FromResource("PROP_PARTSFIGURE", "DESC_PARTSFIGURE"),
		Editor(typeof(CollectionEditorDisp),typeof(UITypeEditor))]
		public Disp[] LampDisps
		{
			get{return ((RGPLampSwitch)_owner).LampDisps;}
			set{((RGPLampSwitch)_owner).LampDisps = value;}
		}
		
		/// <summary>
		/// Bit monitoring takes an array of addresses edited by CollectionEditorDevAddr, while
		/// MonitorAddressWord below takes a single address; both use the PROP_MONADDR and
		/// DESC_MONADDR resource keys.
		/// </summary>
		[RGPCategory("Lamp"),
		Hidden("MonitorAddressBit"),
		FromResource("PROP_MONADDR", "DESC_MONADDR"),
		Editor(typeof(CollectionEditorDevAddr),typeof(UITypeEditor))]
		public DevAddress[] MonitorAddressBit
		{
			get{return ((RGPLampSwitch)_owner).MonitorAddressBit;}
			set{((RGPLampSwitch)_owner).MonitorAddressBit = value;}
		}

		[RGPCategory("Lamp"),
		Hidden("MonitorAddressWord"),
		FromResource("PROP_MONADDR", "DESC_MONADDR")]
		public DevAddress MonitorAddressWord
		{
			get{return ((RGPLampSwitch)_owner).MonitorAddressWord;}
			set{((RGPLampSwitch)_owner).MonitorAddressWord = value;}
		}
		
		[RGPCategory("Switch"),
		Hidden("EnableInterlock"),
		FromResource("PROP_ENABLEILOCK", "DESC_ENABLEILOCK")]
		public bool EnableInterlock
		{
			get{return ((RGPLampSwitch)_owner).EnableInterlock;}
			set{((RGPLampSwitch)_owner).EnableInterlock = value;}
		}

		[RGPCategory("Switch"),
		Hidden("InterlockAddress"),
		FromResource("PROP_ILOCKADDR", "DESC_ILOCKADDR"),
		IgnoreExpression]
		public DevAddress InterlockAddress
		{
			get{return ((RGPLampSwitch)_owner).InterlockAddress;}
			set{((RGPLampSwitch)_owner).InterlockAddress = value;}
		}

		[RGPCategory("Switch"),
		Hidden("InterlockCondition"),
		FromResource("PROP_ILOCKCOND", "DESC_ILOCKCOND")]
		public InterlockCondition InterlockCondition
		{
			get{return ((RGPLampSwitch)_owner).InterlockCondition;}
			set{((RGPLampSwitch)_owner).InterlockCondition = value;}
		}

		/// <summary>
		/// MSecConverter handles the grid text for these int delay values, and OffDelay uses it the
		/// same way.
		/// </summary>
		[RGPCategory("Switch"),
		Hidden("OnDelay"),
		FromResource("PROP_ONDELAY", "DESC_ONDELAY"),
		TypeConverter(typeof(MSecConverter))]
		public int OnDelay
		{
			get{return ((RGPLampSwitch)_owner).OnDelay;}
			set{((RGPLampSwitch)_owner).OnDelay = value;}
		}

		[RGPCategory("Switch"),
		Hidden("OffDelay"),
		FromResource("PROP_OFFDELAY", "DESC_OFFDELAY"),
		TypeConverter(typeof(MSecConverter))]
		public int OffDelay
		{
			get{return ((RGPLampSwitch)_owner).OffDelay;}
			set{((RGPLampSwitch)_owner).OffDelay = value;}
		}

		[RGPCategory("Switch"),
		Hidden("DispNorm"),
		FromResource("PROP_DISPNORM", "DESC_DISPNORM")]
		public Disp DispNorm
		{
			get{return ((RGPLampSwitch)_owner).DispNorm;}
			set{((RGPLampSwitch)_owner).DispNorm = value;}
		}

		[RGPCategory("Switch"),
		Hidden("DispToutched"),
		FromResource("PROP_DISPTOUTCH", "DESC_DISPTOUTCH")]
		public Disp DispToutched
		{
			get{return ((RGPLampSwitch)_owner).DispToutched;}
			set{((RGPLampSwitch)_owner).DispToutched = value;}
		}

		/// <summary>
		/// The getter gives the grid a new array built from the owner's list, so replacing array
		/// slots changes nothing until the setter runs. The setter builds a new List from the
		/// edited array and assigns it to the owner, and a null array makes ToList throw
		/// ArgumentNullException.
		/// </summary>
		[RGPCategory("SwitchAction"),
		Hidden("SwitchAction"),
		FromResource("PROP_SWITCHACTION", "DESC_SWITCHACTION"),
		Editor(typeof(belnofen.rgp30.RGPObject.UI.UIESwitchAction), typeof(UITypeEditor))]
		public SwitchAction[] SwitchAction
		{
			get
			{
				return ((RGPLampSwitch)_owner).SwitchAction.ToArray();
			}
			set
			{
				((RGPLampSwitch)_owner).SwitchAction = value.ToList<SwitchAction>();
			}
		}
		
		/// <summary>
		/// These read-only views cast one fixed slot of the action list to the expected action
		/// type. They return null when the list is null or too short, but a slot holding a
		/// different action type makes the cast throw InvalidCastException. XmlIgnore keeps the
		/// views out of XML serialization, so the same action is not written a second time through
		/// them.
		/// </summary>
		[RGPCategory("SwitchAction"),
		Hidden("ScreenChangeAction"),
		FromResource("PROP_CHGSCRN", "DESC_CHGSCRN"),
		XmlIgnore]
		public ScreenChangeAction ScreenChangeAction
		{
			get
			{
				List<SwitchAction> l = ((RGPLampSwitch)_owner).SwitchAction;
				if (l != null&& 0 < l.Count) return (ScreenChangeAction)l[0];
				return null;
			}
		}
		
		[RGPCategory("SwitchAction"),
		Hidden("FrameOpenAction"),
		FromResource("PROP_CHGSUBSCRN1", "DESC_CHGSUBSCRN"),
		XmlIgnore]
		public FrameOpenAction FrameOpenAction1
		{
			get
			{
				List<SwitchAction> l = ((RGPLampSwitch)_owner).SwitchAction;
				if (l != null&& 0 < l.Count) return (FrameOpenAction)l[0];
				return null;
			}
		}
		
		[RGPCategory("SwitchAction"),
		Hidden("FrameOpenAction"),
		FromResource("PROP_CHGSUBSCRN2", "DESC_CHGSUBSCRN"),
		XmlIgnore]
		public FrameOpenAction FrameOpenAction2
		{
			get
			{
				List<SwitchAction> l = ((RGPLampSwitch)_owner).SwitchAction;
				// Slot 1 needs at least two actions: with Count 2 the check 1 < 2 passes and the
				// second action is returned, and with Count 1 the result is null; FrameOpenAction3
				// likewise needs three.
				if (l != null&& 1 < l.Count) return (FrameOpenAction)l[1];
				return null;
			}
			}
		
		[RGPCategory("SwitchAction"),
		Hidden("FrameOpenAction"),
		FromResource("PROP_CHGSUBSCRN3", "DESC_CHGSUBSCRN"),
		XmlIgnore]
		public FrameOpenAction FrameOpenAction3
		{
			get
			{
				List<SwitchAction> l = ((RGPLampSwitch)_owner).SwitchAction;
				if (l != null&& 2 < l.Count) return (FrameOpenAction)l[2];
				return null;
			}
		}
		
		/// <summary>
		/// &#x8A8D;&#x8B58;&#x7528;
		/// </summary>
		[RGPCategory("SwitchAction"),
		Hidden("DialogOpenAction"),
		FromResource("PROP_CHGDLG", "DESC_CHGDLG"),
		XmlIgnore]
		public FrameOpenAction DialogOpenAction
		{
			// Reads slot 0 exactly as FrameOpenAction1 does; only its Hidden key and resource keys
			// differ.
			get
			{
				List<SwitchAction> l = ((RGPLampSwitch)_owner).SwitchAction;
				if (l != null&& 0 < l.Count) return (FrameOpenAction)l[0];
				return null;
			}
		}
		
		/// <summary>
		/// Browsable(false) also keeps it out of the property grid, so it is reachable only from
		/// code.
		/// </summary>
		[RGPCategory("SwitchAction"),
		Hidden("FrameCloseAction"),
		FromResource("PROP_CLOSEFRAME", "DESC_CLOSEFRAME"),
		Browsable(false),
		XmlIgnore]
		public FrameCloseAction FrameCloseAction
		{
			get
			{
				List<SwitchAction> l = ((RGPLampSwitch)_owner).SwitchAction;
				if (l != null && 0 < l.Count) return (FrameCloseAction)l[0];
				return null;
			}
		}

		/// <summary>
		/// It is not shown in the grid and is marked read-only there, yet the setter still forwards
		/// to the owner, so code can change the type.
		/// </summary>
		[Browsable(false)]
		[RGPCategory("Common")]
		[ReadOnly(true)]
		public LSTypeEnum LampSwitchType
		{
			get { return ((RGPLampSwitch)_owner).LampSwitchType; }
			set { ((RGPLampSwitch)_owner).LampSwitchType = value; }
		}

		/// <summary>
		/// FrameOpen&#x306E;&#x30C1;&#x30A7;&#x30C3;&#x30AF;
		/// </summary>
		/// <returns></returns>
		public bool IsFrameOpen()
		{
			bool ret = false;
			RGPLampSwitch r = (RGPLampSwitch)_owner;
			// True only when there is exactly one action whose runtime type is FrameOpenAction
			// itself. An empty list, two actions, or a subclass of FrameOpenAction all give false,
			// and a null list throws NullReferenceException.
			if (1 == r.SwitchAction.Count
				&& r.SwitchAction[0].GetType() == typeof(FrameOpenAction))
			{
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// FrameClose&#x306E;&#x30C1;&#x30A7;&#x30C3;&#x30AF;
		/// </summary>
		/// <returns></returns>
		public bool IsFrameClose()
		{
			bool ret = false;
			RGPLampSwitch r = (RGPLampSwitch)_owner;
			// The same test as IsFrameOpen, but for FrameCloseAction; comparing GetType() excludes
			// derived types.
			if (1 == r.SwitchAction.Count
				&& r.SwitchAction[0].GetType() == typeof(FrameCloseAction))
			{
				ret = true;
			}
			return ret;
		}

		[RGPCategory("Switch"),
		Hidden("Beep"),
		FromResource("PROP_BEEP", "DESC_BEEP")]
		public bool Beep
		{
			get { return ((RGPLampSwitch)_owner).Beep; }
			set { ((RGPLampSwitch)_owner).Beep = value; }
		}

		[RGPCategory("Common"),
		Hidden("PictureText"),
		FromResource("PROP_PICTEXT", "DESC_PICTEXT")]
		public bool PictureText
		{
			get { return ((RGPLampSwitch)_owner).PictureText; }
			set { ((RGPLampSwitch)_owner).PictureText = value; }
		}
	}
}
