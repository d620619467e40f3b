/*
 * Property-grid facade for a screen. Each property reads and writes the matching member of the
 * owner cast to RGPScreen, while the attributes supply its category, resource text keys, editors
 * and converters. The owner must be an RGPScreen, since every accessor casts it and any other
 * owner throws InvalidCastException on first access. ScreenTypeEx turns the stored screen type
 * into display text and is the only property computed here rather than forwarded.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

using System.Xml.Serialization;

using belnofen.rgp30.RGPObject.UI;
using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject
{
	[TypeConverter(typeof(ScreenPropertyDisplayConverter))]
	public class RGPScreenProperty : RGPPropertyBase
	{
		//---------------------------------
		//
		//---------------------------------
		public RGPScreenProperty(RGPBase owner):base(owner)
		{}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Common")]
		[FromResource("PROP_NAME", "DESC_NAME", 0, 0)]
		public string Name
		{
			// The name is stored on the screen itself; this wrapper keeps no copy.
			set { ((RGPScreen)this._owner).Name = value; }
			get { return ((RGPScreen)_owner).Name; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Layout")]
		[FromResource("PROP_MOUNT", "DESC_MOUNT", 0 , 0)]
		public MountItemEnum ScreenMount
		{
			// Forwards the MountItemEnum id as is; the Mount table pairs each preset id with its
			// pixel size.
			set { ((RGPScreen)this._owner).ScreenMount = value; }
			get { return ((RGPScreen)this._owner).ScreenMount; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Layout")]
		[FromResource("PROP_VIEWPORT", "DESC_VIEWPORT", 0, 0)]
		[Hidden("EnableViewport")]
		public bool EnableViewport
		{
			set { ((RGPScreen)this._owner).EnableViewport = value; }
			get { return ((RGPScreen)_owner).EnableViewport; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Layout")]
		[FromResource("PROP_SCRSIZE", "DESC_SCRSIZE", 0, 0)]
		public Size Size
		{
			// Shown as Size but bound to the screen's SizeOrigin member, not to a member named
			// Size.
			set { ((RGPScreen)_owner).SizeOrigin = value; }
			get { return ((RGPScreen)_owner).SizeOrigin; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Appearance")]
		[FromResource("PROP_BGCOLOR", "DESC_BGCOLOR", 0, 0)]
		public Color BackgroundColor
		{
			set { ((RGPScreen)_owner).BackgroundColor = value; }
			get { return ((RGPScreen)_owner).BackgroundColor; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Appearance")]
		[FromResource("PROP_BGIMAGE", "DESC_BGIMAGE", 0, 0)]
		[Editor(typeof(UIESelectImage), typeof(UITypeEditor))]
		public RGPImage BackgroundImage
		{
			// Edited through UIESelectImage in the grid; the chosen RGPImage object is handed to
			// the screen.
			set { ((RGPScreen)_owner).BackgroundImage = value; }
			get { return ((RGPScreen)_owner).BackgroundImage; }
		}
		//---------------------------------
		//
		//---------------------------------
		[Browsable(false)]
		[RGPCategory("Appearance")]
		[FromResource("PROP_BORDERSIZE", "DESC_BORDERSIZE", 0, 0)]
		public int BorderSize
		{
			// Browsable(false) keeps this and BorederColor out of the grid, while code can still
			// read and write them.
			set { ((RGPScreen)_owner).BorderSize = value; }
			get { return ((RGPScreen)_owner).BorderSize; }
		}
		//---------------------------------
		//
		//---------------------------------
		[Browsable(false)]
		[RGPCategory("Appearance")]
		[FromResource("PROP_BORDERCOLOR", "DESC_BORDERCOLOR", 0, 0)]
		public Color BorederColor
		{
			set { ((RGPScreen)_owner).BorederColor = value; }
			get { return ((RGPScreen)_owner).BorederColor; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Appearance")]
		[FromResource("PROP_SHOWGRID", "DESC_SHOWGRID", 0, 0)]
		public bool ShowGrid
		{
			// ShowGrid, GridSize, GridColor and FollowGrid all forward unchanged; no range check
			// on GridSize happens here.
			set { ((RGPScreen)_owner).ShowGrid = value; }
			get { return ((RGPScreen)_owner).ShowGrid; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Appearance")]
		[FromResource("PROP_GRIDSIZE", "DESC_GRIDSIZE", 0, 0)]
		public int GridSize
		{
			set { ((RGPScreen)_owner).GridSize = value; }
			get { return ((RGPScreen)_owner).GridSize; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Appearance")]
		[FromResource("PROP_GRIDCOLOR", "DESC_GRIDCOLOR", 0, 0)]
		public Color GridColor
		{
			set { ((RGPScreen)_owner).GridColor = value; }
			get { return ((RGPScreen)_owner).GridColor; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Behavior")]
		[FromResource("PROP_FOLLOWGRID", "DESC_FOLLOWGRID", 0, 0)]
		public bool FollowGrid
		{
			set { ((RGPScreen)_owner).FollowGrid = value; }
			get { return ((RGPScreen)_owner).FollowGrid; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Appearance")]
		[FromResource("PROP_RATIO", "DESC_RATIO", 0, 0)]
		[Obsolete("Not Support.")]
		[Browsable(false)]
		public int Ratio
		{
			// Marked Obsolete and hidden from the grid, yet it still reads and writes the screen's
			// Ratio.
			set { ((RGPScreen)_owner).Ratio = value; }
			get { return ((RGPScreen)_owner).Ratio; }
		}
		//---------------------------------
		//
		//---------------------------------
		[Browsable(false)]
		[RGPCategory("Common")]
		[ReadOnly(true)]
		[FromResource("PROP_SCRNTYPE", "DESC_SCRNTYPE", 0, 0)]
		[TypeConverter(typeof(ListScreenConverter))]
		public ScreenTypeEnum ScreenType
		{
			// Hidden and read-only; the grid shows ScreenTypeEx as text in its place, and both use
			// the PROP_SCRNTYPE resource keys.
			set { ((RGPScreen)this._owner).ScreenType = value; }
			get { return ((RGPScreen)_owner).ScreenType; }
		}

		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("ChangeScreenEx")]
		[Hidden("NextScreen")]
		[FromResource("PROP_NEXTSCRN", "DESC_NEXTSCRN", 1, 0)]
		[TypeConverter(typeof(ListScreenConverter))]
		[ScreenListSource("NextScreen")]
		public  string NextScreen
		{
			// A screen name chosen through ListScreenConverter; it is stored as a plain string,
			// with no check here that it names an existing screen.
			set { ((RGPScreen)_owner).NextScreen = value; }
			get { return ((RGPScreen)_owner).NextScreen; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("ChangeScreenEx")]
		[Hidden("NextScale")]
		[FromResource("PROP_FRAMESCALE", "DESC_FRAMESCALE", 2, 0)]
		[TypeConverter(typeof(RatioConverter))]
		public int NextScale
		{
			// RatioConverter controls how this integer is shown and parsed in the grid.
			set { ((RGPScreen)_owner).NextScale = value; }
			get { return ((RGPScreen)_owner).NextScale; }
		}
		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("ExecAction")]
		[Hidden("Triggers")]
		[FromResource("PROP_TRIGGERS", "DESC_TRIGGERS", 1, 0)]
		[Editor(typeof(UIECollectionEditor<RGPTrigger>), typeof(UITypeEditor))]
		public RGPTrigger[] Triggers
		{
			// The collection editor edits RGPTrigger items, and the resulting array is passed to
			// the screen as given.
			set { ((RGPScreen)_owner).Triggers = value; }
			get { return ((RGPScreen)_owner).Triggers; }
		}

		//---------------------------------
		//
		//---------------------------------
		[RGPCategory("Common")]
		[ReadOnly(true)]
		[FromResource("PROP_SCRNTYPE", "DESC_SCRNTYPE", 0, 0)]
		[XmlIgnore]
		public string ScreenTypeEx
		{
			// The property has a getter only and is marked XmlIgnore, so the computed text is
			// never written to XML; the stored ScreenType remains the source.
			get
			{
				// Falls back to an empty string for any ScreenType not listed below.
				string buf = "";
				switch (((RGPScreen)_owner).ScreenType) {
					case ScreenTypeEnum.Screen:
						buf = Resources.TXT_SCR_BASE;
						break;
					case ScreenTypeEnum.Popup:
						buf = Resources.TXT_SCR_POP;
						break;
					case ScreenTypeEnum.Window:
						// Window splits in two by IsDialog: a dialog gets TXT_SCR_SUB_DLG, and any
						// other window gets TXT_SCR_SUB_SUB.
						if (((RGPScreen)_owner).IsDialog) {
							buf = Resources.TXT_SCR_SUB_DLG;
						} else {
							buf = Resources.TXT_SCR_SUB_SUB;
						}
						break;
				}
				return buf;
			}
		}

	}
}
