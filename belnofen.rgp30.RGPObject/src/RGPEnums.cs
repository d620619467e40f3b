using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.RGPObject
{
	// The names of these enums are written into project XML, scan-list XML and page scripts:
	// each value has one name.

	/// <summary>Result reason of a check (RGPProject.CheckResult).</summary>
	public enum ReasonEnum
	{
		Success,
		HasError,
		Warnning,
		InvalidDriverParam,
		InvalidExpression,
		InvalidPartsParam,
	}

	/// <summary>Panel model; the values are the model codes of RGPWorkspace.GetModelName.</summary>
	public enum ModelEnum
	{
		RGP30_N = 0,
		RGP30_G = 1,
		RGP6_N = 2,
		RGP6_G = 3,
		RGP30_N2 = 4,
		RGP6_N2 = 6,
	}

	/// <summary>Kind of screen; the order is the sort order of RGPScreens.</summary>
	public enum ScreenTypeEnum
	{
		Screen = 0,
		Window = 1,
		Popup = 2,
	}

	/// <summary>How a frame part shows its screen (FTYPE_*).</summary>
	public enum FrameTypeEnum
	{
		Inline = 0,
		Window,
		Dialog,
	}

	/// <summary>What drives a frame part's screen (ACT_*).</summary>
	public enum FrameActionEnum
	{
		Device = 0,
		Switch,
	}

	/// <summary>Screen change by screen or by URL.</summary>
	public enum ScreenChangeActionEnum
	{
		ChangeScreen = 0,
		NavigateByURL,
	}

	/// <summary>Kind of a switch action (the SwitchAction subclasses).</summary>
	public enum SwitchActionType
	{
		BitAction,
		WordAction,
		ScreenChangeAction,
		FrameOpenAction,
		FrameCloseAction,
		WebApiAction,
	}

	public enum TextAlign
	{
		Left,
		Center,
		Right,
	}

	public enum TextVAlign
	{
		Top,
		Middle,
		Bottom,
	}

	/// <summary>Kind of a lamp/switch part.</summary>
	public enum LSTypeEnum
	{
		SwitchPriority,
		LampPriority,
		SwitchSimple,
		ExtChgScreen,
		ExtChgWindow,
		ExtChgDialog,
		ExtClose,
	}

	/// <summary>Screen sizes offered by Mount.</summary>
	public enum MountItemEnum
	{
		VGA_640_480,
		SVGA_800_600,
		XGA_1024_768,
		SXGA_1280_1024,
		HD_1280_720,
		FHD_1920_1080,
		Custom,
	}

	/// <summary>Monitoring by bit or word; cast to AccessType for the monitor address.</summary>
	public enum MonitorType
	{
		Bit = AccessType.Bit,
		Word = AccessType.I16,
	}

	/// <summary>Lamp state by one bit or by position (word value).</summary>
	public enum StateCondition
	{
		Onbit1 = 0,
		Position = 1,
	}

	/// <summary>Interlock works while the interlock bit is high or low (combo index).</summary>
	public enum InterlockCondition
	{
		Hi = 0,
		Lo = 1,
	}

	public enum ScalingTypeEnum
	{
		Fixed_Point,
		Offsett_Gain,
		Zero_Span,
	}

	public enum ProjectLangEnum
	{
		none,
		ja,
		en,
	}

	public enum ScreenSyncEnum
	{
		None,
		Sync,
	}

	public enum HTTPProtoEnum
	{
		HTTP,
		HTTPS,
	}

	public enum WordActionEnum
	{
		Write,
		Copy,
		Increment,
		Decrement,
	}

	public enum BitActionEnum
	{
		Alternate,
		Set,
		Reset,
		Momentary,
	}

	public enum HttpMethodTypeEnum
	{
		GET,
		POST,
	}

	/// <summary>Membership of a part in a group.</summary>
	public enum GroupState
	{
		NONE,
		GROUP,
		MEMBER,
	}

	/// <summary>Target of a navigation by URL.</summary>
	public enum ScreenTarget
	{
		Self,
		Blank,
	}

	public enum ImageFormatEnum
	{
		OTHER,
		BMP,
		GIF,
		JPG,
		PNG,
	}

	public enum ImageLoactionEnum
	{
		Emptey,
		Internal,
		FileSystem,
	}

	/// <summary>Animation of a figure.</summary>
	public enum FigureAnimeEnum
	{
		NONE,
		BLINK,
		HOTBEAT,
		BLINK_HOTBEAT,
	}

	/// <summary>The ObjectType of each RGPBase kind (TypeNo in table RGPObjects).</summary>
	public enum RGPBaseTypeIDs
	{
		RGPProject = 0,
		RGPDevices = 4096,
		RGPDevice = 4352,
		RGPApplications = 8192,
		RGPFolder = 8448,
		RGPScreens = 8704,
		RGPScreen = 8720,
		RGPParts = 9216,
	}
}
