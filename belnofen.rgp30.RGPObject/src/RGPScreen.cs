/*
 * Models one screen of a project: its display settings, its screen-level triggers and a tree of
 * child parts, with checks that limit what may be placed on it. The three size properties keep the
 * original size, the displayed size and the mount id in step, and each setter writes the other two
 * fields directly before raising its own change notification. CanAddRange and the CheckPictSize
 * family test part counts, frame counts, add-in deployments, placement rules and total picture
 * area, while Add itself checks nothing. SetRelation turns UID links between switches, frames and
 * sibling screens into freshly generated RIDs, and ApplyRelation turns those RIDs back into UIDs.
 * The template constructor and Init rebuild the child tree by reflection, recursing into groups.
 */
using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPUtil;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
    [Serializable]
    public class RGPScreen : RGPBase, IDisposable
    {
        /// <summary>
        /// Inclusive bounds the SizeOrigin setter clamps each side to; the clamp is per side, so a
        /// 100x5000 request becomes 240x3840.
        /// </summary>
        public const int MIN_SCREEN_LENGTH = 240;
        public const int MAX_SCREEN_LENGTH = 3840;
        /// <summary>
        /// Cap on the total number of parts, groups included, that CanAddRange allows; reaching it
        /// sets bit 0x01.
        /// </summary>
        private const int MAX_PARTS = 1024;
        /// <summary>
        /// Most window-type frames a screen may hold; exceeding it sets bit 0x02 in CanAddRange.
        /// </summary>
        private const int MAX_SUBFRAME = 3;
        /// <summary>
        /// Most dialog-type frames a screen may hold; exceeding it sets bit 0x04 in CanAddRange.
        /// </summary>
        private const int MAX_DLGFRAME = 1;
        /// <summary>
        /// Multiplier on the screen area that gives the allowed total picture area: a 640x480
        /// screen allows 640*480*2 = 614,400.
        /// </summary>
        private const int MAX_PICT_R = 2;
        /// <summary>
        /// Created by Init when still null; the parameterless constructor does not run Init, so it
        /// can stay null there, and the image checks test it for null.
        /// </summary>
        private RGPImage _backgroundImage;
        private int _borderSize;
        private ScreenTypeEnum _screenType;

        private bool _isDialog = false;

        private string _name = "";
        /// <summary>
        /// Displayed size, derived from _sizeOrigin times _ratio/100; with _ratio held at 100 the
        /// two sizes are equal.
        /// </summary>
        private Size _sizeGraph = new Size(640, 480);
        private Size _sizeOrigin = new Size(640, 480);
        private Color _backgroundColor = RGPTools.ConvColor(Color.Black);
        private Color _borederColor = RGPTools.ConvColor(Color.White);
        private bool _showGrid = true;
        private int _gridSize = 10;
        private Color _gridColor = RGPTools.ConvColor(Color.Red);
        private bool _followGrid = true;
        /// <summary>
        /// Percent scale between _sizeOrigin and _sizeGraph; the Ratio setter only ever stores 100.
        /// </summary>
        private int _ratio = 100;
        /// <summary>
        /// Mount id derived from the original size by Mount.GetMountID whenever either size setter
        /// runs.
        /// </summary>
        private MountItemEnum _mount = MountItemEnum.Custom;
        private bool _enableViewport = true;

        private string _nextScreen = "";
        /// <summary>
        /// Kept between 50 and 100 by the NextScale setter.
        /// </summary>
        private int _nextScale = 100;
        private List<RGPTrigger> _triggers = new List<RGPTrigger>();

        public string NextScreen
        {
            get { return _nextScreen; }
            set { base.SetProperty<string>(ref _nextScreen, value, "NextScreen"); }
        }

        public int NextScale
        {
            get { return _nextScale; }
            set
            {
                // Out-of-range values fall back to the current value instead of being clamped:
                // setting 120 while the value is 100 leaves 100, and SetProperty then receives the
                // unchanged value.
                if (value > 100 || value < 50)
                {
                    value = _nextScale;
                }
                base.SetProperty(ref _nextScale, value, "NextScale");
            }
        }

        [Browsable(false)]
        public bool IsDialog
        {
            get { return _isDialog; }
            set { base.SetProperty<bool>(ref _isDialog, value, "IsDialog"); }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // When the workspace inhibits checks, no validation or error box happens and only
                // the trim below applies.
                if (!RGPWorkspace.InhibitCheck)
                {
                    value = RGPBase.AdjustString(value);
                    // A blank name, or one RGPTools.IsGeneralStr rejects, shows an error box and
                    // reverts to the current name.
                    if (value.Trim().Length < 1)
                    {
                        DProperty.ShowErrorBox(null, Properties.Resources.MSG_ENTER_SCRNNAME);
                        value = this._name;
                    }
                    if (!RGPTools.IsGeneralStr(value))
                    {
                        DProperty.ShowErrorBox(null, Properties.Resources.ERR_NOTSUPPORT_STR);
                        value = this._name;
                    }
                }
                // Applied whether or not validation ran, before the value is stored and announced.
                RGPTools.RTrim(16, ref value);
                SetProperty(ref _name, value, "Name");
            }
        }

        [XmlIgnore]
        public Size SizeGraph
        {
            get { return _sizeGraph; }
            set
            {
                // Reverses the ratio to find the original size: at ratio 100, 800x600 maps to
                // 800x600; the float result is truncated toward zero.
                Size _sizeOrigin = new Size((int)(value.Width * (100.0F / _ratio)), (int)(value.Height * (100.0F / _ratio)));
                // Origin and mount are written straight to the fields, so only SizeGraph raises a
                // change notification, and it does so once all three are consistent.
                this._sizeOrigin = _sizeOrigin;
                this._mount = Mount.GetMountID(_sizeOrigin);
                base.SetProperty(ref _sizeGraph, value, "SizeGraph");
            }
        }

        public Size SizeOrigin
        {
            get { return _sizeOrigin; }
            set {

                // Each side is clamped on its own to MIN_SCREEN_LENGTH..MAX_SCREEN_LENGTH before
                // anything is derived from it.
                int width = value.Width;
                int height = value.Height;
                if (width < MIN_SCREEN_LENGTH)
                {
                    width = MIN_SCREEN_LENGTH;
                }
                if (height < MIN_SCREEN_LENGTH)
                {
                    height = MIN_SCREEN_LENGTH;
                }
                if (width > MAX_SCREEN_LENGTH)
                {
                    width = MAX_SCREEN_LENGTH;
                }
                if (height > MAX_SCREEN_LENGTH)
                {
                    height = MAX_SCREEN_LENGTH;
                }

                Size tTemp = new Size(width, height);
                // Displayed size is the clamped size scaled by _ratio/100 and truncated; at ratio
                // 100 it equals the clamped size.
                Size tSizeGraph = new Size((int)(tTemp.Width * (this._ratio / 100f)), (int)(tTemp.Height * (this._ratio / 100f)));
                this._sizeGraph = tSizeGraph;
                // The mount id comes from the clamped size, and only SizeOrigin is announced;
                // _sizeGraph and _mount change without notification.
                this._mount = Mount.GetMountID(tTemp);
                base.SetProperty(ref _sizeOrigin, tTemp, "SizeOrigin");
            }
        }
        
        [XmlIgnore]
        public MountItemEnum ScreenMount
        {
            get { return _mount; }
            set
            {
                // Mount.GetMountSize receives the current original size along with the new mount
                // id, and the displayed size is derived from its result at the current ratio.
                Size _sizeOrigin = Mount.GetMountSize(value, this._sizeOrigin);
                Size _sizeGraph = new Size((int)(_sizeOrigin.Width * (this._ratio / 100f)), (int)(_sizeOrigin.Height * (this._ratio / 100f)));
                this._sizeOrigin = _sizeOrigin;
                this._sizeGraph = _sizeGraph;
                // Both sizes were stored directly, so listeners receive only the ScreenMount
                // notification.
                base.SetProperty(ref _mount, value, "ScreenMount");
            }
        }

        public bool EnableViewport
        {
            get { return _enableViewport; }
            set { base.SetProperty(ref _enableViewport, value, "EnableViewport"); }
        }

        [XmlIgnore]
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set { base.SetProperty(ref _backgroundColor, value, "BackgroundColor"); }
        }

        /// <summary>
        /// Integer ARGB form of BackgroundColor; because the Color property is marked XmlIgnore,
        /// XmlSerializer writes and reads this value instead, and writing it goes through the
        /// BackgroundColor setter.
        /// </summary>
        public int xBackgroundColor
        {
            get { return BackgroundColor.ToArgb(); }
            set { BackgroundColor = Color.FromArgb(value); }
        }

        public RGPImage BackgroundImage
        {
            get { return _backgroundImage; }
            set { base.SetProperty(ref _backgroundImage, value, "BackgroundImage"); }
        }

        public int BorderSize
        {
            get { return _borderSize; }
            set { base.SetProperty(ref _borderSize, value, "BorderSize"); }
        }

        [XmlIgnore]
        public Color BorederColor
        {
            get { return _borederColor; }
            set { base.SetProperty(ref _borederColor, value, "BorederColor"); }
        }

        /// <summary>
        /// Serialized ARGB form of BorederColor, working the same way as xBackgroundColor.
        /// </summary>
        public int xBorederColor
        {
            get { return BorederColor.ToArgb(); }
            set { BorederColor = Color.FromArgb(value); }
        }

        public bool ShowGrid
        {
            get { return _showGrid; }
            set { base.SetProperty(ref _showGrid, value, "ShowGrid"); }
        }

        public int GridSize
        {
            get { return _gridSize; }
            set {
                // Values outside 1..640 keep the current grid size, so zero or negative sizes are
                // never stored through this setter.
                if (value < 1 || value > 640)
                {
                    value = _gridSize;
                }
                base.SetProperty(ref _gridSize, value, "GridSize"); }
        }

        [XmlIgnore]
        public Color GridColor
        {
            get { return _gridColor; }
            set { base.SetProperty(ref _gridColor, value, "GridColor"); }
        }

        /// <summary>
        /// Serialized ARGB form of GridColor, working the same way as xBackgroundColor.
        /// </summary>
        public int xGridColor
        {
            get { return GridColor.ToArgb(); }
            set { GridColor = Color.FromArgb(value); }
        }

        public bool FollowGrid
        {
            get { return _followGrid; }
            set { base.SetProperty(ref _followGrid, value, "FollowGrid"); }
        }

        [Obsolete("Not Support.")]
        public int Ratio
        {
            get { return _ratio; }
            // The incoming value is ignored and 100 is stored, so every ratio-based size
            // conversion in this class maps a size to itself.
            set
            {
                _ratio = 100;
            }
        }

        public ScreenTypeEnum ScreenType
        {
            get { return _screenType; }
            set { base.SetProperty(ref _screenType, value, "ScreenType"); }
        }

        public RGPTrigger[] Triggers
        {
            // Each read returns a new array, so changing the array does not change the screen, but
            // the trigger objects are shared, so changes to them stick. The setter copies the
            // given array into a new list; a null array throws ArgumentNullException from the List
            // constructor.
            get { return _triggers.ToArray(); }
            set { base.SetProperty(ref _triggers, new List<RGPTrigger>(value), "Triggers"); }
        }

        /// <summary>
        /// Relation id that SetRelation regenerates on every call and ApplyRelation matches;
        /// XmlIgnore keeps XmlSerializer from writing it.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public override string RID { get; set; }

        public override int ObjectType { get { return 8720; } }


        /// <summary>
        /// Parameterless constructor, as XmlSerializer requires; it skips Init, so no background
        /// image or child parts are created here.
        /// </summary>
        public RGPScreen()
        {
            _prop = new RGPScreenProperty(this);
        }

        /// <summary>
        /// Starts from default settings; Init then sets the name and builds child parts from what
        /// RGPWorkspace.CreateRGPTmps returns for this screen.
        /// </summary>
        public RGPScreen(RGPBase parent, string name)
            : base(parent)
        {
            Init(name);
        }

        public RGPScreen(RGPBase parent, string name, RGPScreen tmp)
            : base(parent)
        {
            // Settings are copied through the public setters, so their range checks, name
            // validation and change notifications run; the copy keeps the template's UID.
            UID = tmp.UID;
            Name = tmp.Name;
            // Goes through the clamp and recomputes the displayed size and mount id.
            SizeOrigin = tmp.SizeOrigin;
            BackgroundColor = tmp.BackgroundColor;
            BorderSize = tmp.BorderSize;
            BorederColor = tmp.BorederColor;
            ShowGrid = tmp.ShowGrid;
            GridSize = tmp.GridSize;
            GridColor = tmp.GridColor;
            FollowGrid = tmp.FollowGrid;
            BackgroundImage = tmp.BackgroundImage;
            ScreenType = tmp.ScreenType;
            // Fields from here on are assigned directly, skipping the NextScale range check and
            // any notification.
            _isDialog = tmp._isDialog;
            _nextScreen = tmp._nextScreen;
            _nextScale = tmp._nextScale;
            // Builds a new trigger list holding the same trigger objects as the template.
            Triggers = new List<RGPTrigger>(tmp.Triggers).ToArray();
            _enableViewport = tmp._enableViewport;
            // Init runs last: it keeps the copied background image, overwrites _name with the name
            // argument without validation, and replaces the property object.
            Init(name);
        }

        private void Init(string name)
        {
            // Only creates an image when none exists, so one copied by the template constructor is
            // kept.
            if (_backgroundImage == null)
            {
                _backgroundImage = new RGPImage();
            }
            int tLength = 9216;
            _name = name;
            _prop = new RGPScreenProperty(this);
            RGPBase[] tmps = RGPWorkspace.CreateRGPTmps(this, tLength);
            foreach (RGPBase rgpTmp in tmps)
            {
                // Looks up the object's own (RGPBase, string, same type) constructor by reflection
                // and calls it with this screen as parent and the object as template. If a type
                // lacks that constructor, GetConstructor returns null and the call throws a
                // NullReferenceException.
                RGPParts rgpParts = (RGPParts)rgpTmp.GetType().GetConstructor(new Type[] { typeof(RGPBase), typeof(string), rgpTmp.GetType() }).Invoke(new object[] { this, ((RGPParts)rgpTmp).Name, rgpTmp });
                _children.Add(rgpParts.UID, rgpParts);
                // Groups get their members built the same way, recursively through GrpChild.
                if (rgpParts is RGPPartsGroup)
                {
                    GrpChild((RGPPartsGroup)rgpParts);
                }
            }
        }

        /// <summary>
        /// Same as the loop in Init, but with the group as parent and the new parts stored in the
        /// group's Children, recursing into nested groups to any depth.
        /// </summary>
        private void GrpChild(RGPPartsGroup grp)
        {
            int tLength = 9216;
            RGPBase[] tmps = RGPWorkspace.CreateRGPTmps(grp, tLength);
            foreach (RGPBase rgpTmp in tmps)
            {
                RGPParts rgpParts = (RGPParts)rgpTmp.GetType().GetConstructor(new Type[] { typeof(RGPBase), typeof(string), rgpTmp.GetType() }).Invoke(new object[] { grp, ((RGPParts)rgpTmp).Name, rgpTmp });
                grp.Children.Add(rgpParts.UID, rgpParts);
                if (rgpParts is RGPPartsGroup)
                {
                    GrpChild((RGPPartsGroup)rgpParts);
                }
            }
        }

        public void RefreshChildrenParent()
        {
            // Writes this screen's UID into every trigger and trigger action; Triggers returns a
            // copied array, but the trigger objects are shared, so the assignments reach the
            // stored triggers.
            foreach (RGPTrigger tg in Triggers)
            {
                tg.ID = this.UID;
                foreach (RGPTriggerAction ta in tg.TriggerActions)
                {
                    ta.ID = this.UID;
                }
            }
        }

        public void RemoveRGP6Prop()
        {
        }

        /// <summary>
        /// Returns bit flags, zero when everything may be added: 0x01 too many parts, 0x02 too many
        /// window frames, 0x04 too many dialog frames, 0x08 a frame or switch action not allowed on
        /// this screen type, 0x10 too much picture area, 0x20 an add-in over its deployment limit,
        /// with msg set to that add-in's MaxDepMsg.
        /// </summary>
        public int CanAddRange(RGPParts[] ps,out string msg)
        {
            // Existing parts are listed with groups included, so groups count toward MAX_PARTS.
            List<RGPParts> list = this.GetPartsList(false);
            int partsNum = list.Count;
            int frame = 0;
            int dlgframe = 0;
            Dictionary<Type, int> addnParts = new Dictionary<Type, int>();
            msg = "";

            // Tallies existing window frames, dialog frames and add-ins per concrete type as the
            // starting counts.
            foreach (RGPParts rgpParts in list)
            {
                if (rgpParts is RGPFrame)
                {
                    RGPFrame rgpFrame = rgpParts as RGPFrame;

                    if (rgpFrame.FrameType == FrameTypeEnum.Window)
                    {
                        frame++;
                    }
                    else if (rgpFrame.FrameType == FrameTypeEnum.Dialog)
                    {
                        dlgframe++;
                    }
                }

                if (rgpParts.IsAddin)
                {
                    if( !addnParts.Keys.Contains(rgpParts.GetType()))
                    {
                        addnParts.Add(rgpParts.GetType(),0);
                    }
                    addnParts[rgpParts.GetType()]++;
                }
            }

            // Flattens each candidate with ListingParts, so a group and all its descendants are
            // each checked and counted.
            List<RGPParts> self = new List<RGPParts>();
            foreach (RGPParts rgpParts in ps)
            {
                ListingParts(rgpParts, ref self);
            }

            // Most failures break out of the candidate loop, so usually one bit is set; the breaks
            // in the switch-action loop leave only that inner loop, so 0x08 from an action can
            // combine with a later bit.
            int retCode = 0;
            foreach (RGPParts rgpParts in self)
            {
                // The cap is tested before the candidate is counted: with 1023 existing parts the
                // first candidate passes and the second sets 0x01.
                if (partsNum >= MAX_PARTS)
                {
                    retCode |= 0x01;
                    break;
                }
                partsNum++;
                if (rgpParts is RGPFrame)
                {
                    RGPFrame rgpFrame = rgpParts as RGPFrame;
                    if (rgpFrame.FrameType == FrameTypeEnum.Window)
                    {
                        if (frame >= MAX_SUBFRAME)
                        {
                            retCode |= 0x02;
                            break;
                        }
                        frame++;
                    }
                    else if (rgpFrame.FrameType == FrameTypeEnum.Dialog)
                    {
                        if (dlgframe >= MAX_DLGFRAME)
                        {
                            retCode |= 0x04;
                            break;
                        }
                        dlgframe++;
                    }
                    // A frame of any type, including one that passed its own count check, may only
                    // be placed on a base screen.
                    if (this.ScreenType != ScreenTypeEnum.Screen)
                    {
                        retCode |= 0x08;
                        break;
                    }
                }
                if (rgpParts.IsAddin)
                {
                    if (!addnParts.Keys.Contains(rgpParts.GetType()))
                    {
                        addnParts.Add(rgpParts.GetType(), 0);
                    }
                    // A MaxDeployments of -1 means no limit; otherwise existing parts and earlier
                    // candidates of the same concrete type count together: with a limit of 2 and
                    // one existing, the first candidate passes and the second fails.
                    if (addnParts[rgpParts.GetType()] >= rgpParts.MaxDeployments && rgpParts.MaxDeployments!=-1)
                    {
                        retCode |= 0x20;
                        msg = rgpParts.MaxDepMsg;
                        break;
                    }
                    addnParts[rgpParts.GetType()]++;
                }
                if (rgpParts is RGPLampSwitch)
                {
                    // Screen-change and frame-open actions are allowed only on a base screen, and
                    // a frame-close action only on a window-type screen that is also a dialog.
                    foreach (SwitchAction action in (rgpParts as RGPLampSwitch).SwitchAction)
                    {
                        if (action is FrameOpenAction)
                        {
                            if(ScreenType == ScreenTypeEnum.Screen)
                            {
                                continue;
                            }
                            retCode |= 0x08;
                            break;                            
                        }
                        else if (action is ScreenChangeAction)
                        {
                            if (ScreenType == ScreenTypeEnum.Screen)
                            {
                                continue;
                            }
                            retCode |= 0x08;
                            break;
                        }
                        else if (action is FrameCloseAction)
                        {
                            if (ScreenType != ScreenTypeEnum.Window || !IsDialog) 
                            {
                                retCode |= 0x08;
                                break;
                            }
                        }
                    }
                }
                // Each picture or switch candidate is checked against the existing parts plus
                // itself; earlier candidates from the same batch are not yet on the screen, so
                // their areas are not added.
                if (rgpParts is RGPShapePicture || rgpParts is RGPLampSwitch)
                {
                    if (!CheckPictSizeL(rgpParts))
                    {
                        retCode |= 0x10;
                        break;
                    }
                }
            }
            return retCode;
        }

        public void Add(RGPParts parts)
        {
            // Add itself checks no limits; those are CanAddRange's job. The insertion is bracketed
            // by SuspendEvent and ResumeEvent on the part, and the screen is marked dirty
            // afterwards.
            parts.SuspendEvent();
            this.Children.Add(parts.UID,parts);
            parts.ResumeEvent();
            this.Dirty = true;
        }

        public object[] PartsList()
        {
            return null;
        }

        public List<RGPParts> GetPartsList(bool ignoreGroup)
        {
            // Walks the tree depth first, keying each part by a rising counter so the sorted list
            // keeps visit order. Children A, group G holding B and C, then D give A, G, B, C, D,
            // or A, B, C, D when ignoreGroup is true.
            SortedList<int, RGPParts> sList = new SortedList<int, RGPParts>();
            int idx = 0;
            int idxLast = 10000;
            GetPartsList(this, ignoreGroup, ref idx, ref idxLast, ref sList);
            return sList.Values.ToList();
        }

        public void GetPartsList(RGPBase rgpObject, bool ignoreGroup, ref int idx, ref int idxLast, ref SortedList<int, RGPParts> lst)
        {
            // Only groups are descended into; a frame is listed but its own children are not, and
            // with ignoreGroup set a group is left out while its members are still listed.
            if (rgpObject is RGPScreen)
            {
                foreach (RGPParts rgpParts in ((RGPScreen)rgpObject).Children.Values)
                {
                    if (rgpParts is RGPPartsGroup)
                    {
                        if (!ignoreGroup)
                        {
                            lst.Add(idx++, rgpParts);
                        }
                        GetPartsList(rgpParts, ignoreGroup, ref idx, ref idxLast, ref lst);
                    }
                    else if (rgpParts is RGPFrame)
                    {
                        lst.Add(idx++, rgpParts);
                    }
                    else
                    {
                        lst.Add(idx++, rgpParts);
                    }
                }
            }
            else if (rgpObject is RGPParts)
            {
                foreach (RGPParts rgpParts in ((RGPParts)rgpObject).Children.Values)
                {
                    if (rgpParts is RGPPartsGroup)
                    {
                        if (!ignoreGroup)
                        {
                            lst.Add(idx++, rgpParts);
                        }
                        GetPartsList(rgpParts, ignoreGroup, ref idx, ref idxLast, ref lst);
                    }
                    else if (rgpParts is RGPFrame)
                    {
                        lst.Add(idx++, rgpParts);
                    }
                    else
                    {
                        lst.Add(idx++, rgpParts);
                    }
                }
            }
        }

        public void SetValue(int val)
        {
            // Sets Value on direct children only, not on members inside groups, with events
            // suspended around each assignment.
            foreach (RGPParts rgpPartse in this.Children.Values)
            {
                rgpPartse.SuspendEvent();
                rgpPartse.Value = val;
                rgpPartse.ResumeEvent();
            }
        }

        public string GetDefaultName(string sign)
        {
            // Finds the highest number after the two-character prefix among direct children and
            // returns the next one, padded to four digits: with SW0003 and SW0010 present, sign SW
            // gives SW0011; with none, SW0001. Only two-character signs can match, names of two
            // characters or fewer are skipped, and suffixes that fail int.TryParse are ignored.
            int code = 0x0000;
            foreach (RGPParts rgpParts in this.Children.Values)
            {
                if (rgpParts.Name.Length > 2 && rgpParts.Name.Substring(0,2) == sign)
                {
                    string suffix = rgpParts.Name.Substring(2);
                    int code2 = 0;
                    if (int.TryParse(suffix, out code2) && code2 > code)
                    {
                        code = code2;
                    }
                }
            }
            return string.Format("{0}{1:0000}", sign, code + 1);
        }

        public override string[] GetImagePath()
        {
            List<string> tNames = new List<string>();
            // A file-system background path is split on ':', and only when that gives exactly two
            // pieces is the second piece taken, upper-cased; otherwise the background adds
            // nothing.
            if (this.BackgroundImage != null && this.BackgroundImage.ImageLoaction == ImageLoactionEnum.FileSystem)
            {
                string[] ss = this.BackgroundImage.Path.Split(':');
                if (ss.Length == 2)
                {
                    tNames.Add(ss[1].ToUpper());
                }
            }
            // Paths from every non-group part follow; duplicates are kept.
            foreach (RGPParts rgpParts in this.GetPartsList(true))
            {
                tNames.AddRange(rgpParts.GetImagePath());
            }
            return tNames.ToArray();
        }

        /// <summary>
        /// 静的な画像のみ対象
        /// </summary>
        /// <param name="rgpParts"></param>
        /// <returns></returns>
        public bool CheckPictSizeL(RGPParts rgpParts)
        {
            // Sums the background area, the candidate's area and the existing parts' areas and
            // fails when the sum exceeds MAX_PICT_R times the screen area. Unlike CheckPictSize(),
            // a background whose Area is 0 adds nothing here, and any exception makes the result
            // false.
            bool tResult = true;
            long tTotal = 0;
            int maxLength = SizeOrigin.Width;
            int maxHeight = SizeOrigin.Height;

            if (this.BackgroundImage != null && this.BackgroundImage.HasImage)
            {
                tTotal += this.BackgroundImage.Area;
            }
            try
            {
                tTotal += CheckPictSize(rgpParts);

                // The list leaves out groups, since their members are listed on their own, so each
                // member of a group is counted once.
                foreach (RGPParts rgpParts2 in this.GetPartsList(true))
                {
                    tTotal += CheckPictSize(rgpParts2);
                }
                // On a 640x480 screen the bound is 614,400: a full-screen background plus one
                // 400x300 picture totals 427,200 and passes, while a second 640x480 picture would
                // bring it to 734,400 and fail.
                if (tTotal > SizeOrigin.Width * SizeOrigin.Height * MAX_PICT_R)
                {
                    tResult = false;
                }
            }
            catch
            {
                tResult = false;
            }
            return tResult;
        }

        /// <summary>
        /// 静的な画像のみ対象
        /// </summary>
        /// <returns></returns>
        public bool CheckPictSize()
        {
            bool tResult = true;
            long tTotal = 0;
            int maxLength = SizeOrigin.Width;
            int maxHeight = SizeOrigin.Height;

            if (this.BackgroundImage != null && this.BackgroundImage.HasImage)
            {
                // Here a background image whose Area is 0 counts as filling the whole screen,
                // adding 307,200 on a 640x480 screen.
                tTotal += (this.BackgroundImage.Area == 0) ? (maxLength * maxHeight) : this.BackgroundImage.Area;
            }
            try
            {
                // Sums every non-group part; any exception turns the result into false.
                foreach (RGPParts rgpParts in this.GetPartsList(true))
                {
                    tTotal += CheckPictSize(rgpParts);
                }
                if (tTotal > SizeOrigin.Width * SizeOrigin.Height * MAX_PICT_R)
                {
                    tResult = false;
                }
            }
            catch
            {
                tResult = false;
            }
            return tResult;
        }

        /// <summary>
        /// Returns the picture area a part contributes: switches and picture shapes count one image
        /// each, any other part sums its children recursively, and an image whose Area is 0 counts
        /// as the part's Width*Height, so a 100x50 part adds 5,000.
        /// </summary>
        private long CheckPictSize(RGPParts rgpParts)
        {
            long tResult = 0;
            if (rgpParts is RGPLampSwitch)
            {
                RGPLampSwitch target = rgpParts as RGPLampSwitch;
                if (target.EnableLamp)
                {
                    // Stops at the first lamp display whose Image is non-null, adding its area
                    // only if it holds an image; later displays are never looked at.
                    foreach (Disp disp in target.LampDisps)
                    {
                        if (disp.Image != null)
                        {
                            if (!disp.Image.HasImage) { break; }
                            tResult += (disp.Image.Area == 0) ? (rgpParts.Width * rgpParts.Height) : (disp.Image.Area);
                            break;
                        }
                    }
                }
                // Only a switch without a lamp counts its switch images: DispNorm's when its Image
                // is non-null, otherwise DispToutched's.
                if (!target.EnableLamp && target.EnableSwitch)
                {
                    if (target.DispNorm.Image != null)
                    {
                        if (target.DispNorm.Image.HasImage) 
                        {
                            tResult += (target.DispNorm.Image.Area == 0) ? (rgpParts.Width * rgpParts.Height) : (target.DispNorm.Image.Area);
                        }
                    }
                    else if (target.DispToutched.Image != null)
                    {
                        if (target.DispToutched.Image.HasImage)
                        {
                            tResult += (target.DispToutched.Image.Area == 0) ? (rgpParts.Width * rgpParts.Height) : (target.DispToutched.Image.Area);
                        }
                    }
                }
            }
            else if (rgpParts is RGPShapePicture)
            {
                RGPShapePicture target = rgpParts as RGPShapePicture;
                // A picture shape counts only when Database.DBString of its path, with an empty
                // default, is non-empty.
                if (Database.DBString(target.Image.Path, "") != "")
                {
                    tResult += (target.Image.Area == 0) ? (rgpParts.Width * rgpParts.Height) : (target.Image.Area);
                }
            }
            else
            {
                // Any other part, such as a group passed in directly, adds the sum of its
                // children.
                if (rgpParts.Children.Count > 0)
                {
                    foreach (RGPParts rgpParts2 in rgpParts.Children.Values)
                    {
                        tResult += CheckPictSize(rgpParts2);
                    }
                }
            }
            return tResult;
        }

        public DevAddress[] GetReadAddresses()
        {
            List<DevAddress> tResult = new List<DevAddress>();

            // Collects the trigger address of every OnBit trigger; other trigger types add
            // nothing.
            foreach (RGPTrigger tg in Triggers)
            {
                if (tg is OnBit)
                {
                    OnBit target = (tg as OnBit);
                    tResult.Add(target.TriggerAddress);
                }
            }
            return tResult.ToArray();
        }

        public DevAddress[] GetWriteAddresses()
        {
            List<DevAddress> tResult = new List<DevAddress>();

            // Only OnBit triggers with TurnOffAfterChange set add their address, so the result is
            // a subset of GetReadAddresses.
            foreach (RGPTrigger tg in Triggers)
            {
                if (tg is OnBit)
                {
                    OnBit target = (tg as OnBit);
                    if (target.TurnOffAfterChange)
                    {
                        tResult.Add(target.TriggerAddress);
                    }
                }
            }
            return tResult.ToArray();
        }

        /// <summary>
        /// Casts Parent to RGPScreens, so it throws when the screen has no parent or a parent of
        /// another type.
        /// </summary>
        public override string ToString()
        {
            // 描画情報選択ツリー用文字列（DeepSelectForm用）
            return string.Format("{0} {1}", this.Name, ((RGPScreens)Parent).GetExtString(this));
        }

        /// <summary>
        /// Disposes the background image and every direct child, casting each to RGPParts, then
        /// calls base.Dispose rather than this.Dispose, which would call Close again.
        /// </summary>
        public void Close()
        {
            if (_backgroundImage != null)
            {
                _backgroundImage.Dispose();
            }
            foreach (RGPBase rgpParts in _children.Values)
            {
                ((RGPParts)rgpParts).Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Disposing and closing take the same path.
        /// </summary>
        public override void Dispose()
        {
            Close();
        }

        /// <summary>
        /// For Error check.
        /// </summary>
        /// <returns></returns>
        public override RGPCheckResult Check(RGPProject.CheckResult resultCallback)
        {
            // testy is always false, so each ret.Result &= testy forces the result to false, and
            // Reason keeps the last failure found.
            bool testy = false;
            RGPCheckResult ret = new RGPCheckResult();
            ret.Result = true;
            // An oversized picture total is reported once through the callback; a null callback is
            // skipped.
            if (!CheckPictSize())
            {
                ret.Result &= testy;
                ret.Reason = ReasonEnum.InvalidPartsParam;
                ret.IsWarning = false;
                if (resultCallback != null)
                {
                    resultCallback(ret.Reason, UID, new Exception(string.Format(Properties.Resources.ERR_TOOLARGE_STR0, Properties.Resources.TXT_IMG)));
                }
            }
            // Each change-subscreen trigger action whose Target is an empty string is reported
            // separately through the callback.
            foreach (RGPTrigger rgp in _triggers)
            {
                foreach (RGPTriggerAction target in rgp.TriggerActions)
                {
                    if (target is TriggerActionChangeSubScreen)
                    {
                        if ((target as TriggerActionChangeSubScreen).Target == "")
                        {
                            ret.Result &= testy;
                            ret.Reason = ReasonEnum.InvalidPartsParam;
                            ret.IsWarning = false;
                            if (resultCallback != null)
                            {
                                resultCallback(ret.Reason, UID, new Exception(Properties.Resources.ERR_NOTFOUND_FRAME));
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 保存時に画面中の部品から部品間関係情報を検索し再取得する
        /// </summary>
        /// <param name="lstParts"></param>
        public void SetRelation(List<RGPParts> lstParts)
        {
            // Every screen in the parent collection, not only this one, gets a new GUID RID on
            // each call, so screen RIDs copied into actions by an earlier call no longer match.
            RGPScreens tScrns = (RGPScreens)this.Parent;
            foreach (RGPBase outScreen in tScrns.Children.Values)
            {
                Guid tRGuuid = Guid.NewGuid();
                outScreen.RID = tRGuuid.ToString();
            }

            List<RGPParts> tLstParts = null;
            // With no list given, the screen's own non-group parts are used; frame targets are
            // looked up only in this list.
            if (lstParts == null)
            {
                tLstParts = this.GetPartsList(true);
            }
            else
            {
                tLstParts = lstParts;
            }
            // Each part gets a fresh RID before any link is copied, so the copied RIDs are the
            // current ones.
            foreach (RGPParts rgpPart in tLstParts)
            {
                Guid tRGuuid = Guid.NewGuid();
                rgpPart.RID = tRGuuid.ToString();
            }

            foreach (RGPParts rgpParts in tLstParts)
            {
                if (rgpParts is RGPLampSwitch)
                {
                    foreach (ScreenChangeAction sca in ((RGPLampSwitch)rgpParts).SwitchAction.FindAll(n => n is ScreenChangeAction))
                    {
                        // A null UID is skipped, and a UID with no match leaves the stored RID
                        // unchanged.
                        if (sca.Screen != null)
                        {
                            RGPBase tTarget = tScrns.Children.Values.Find(n => n.UID == sca.Screen);
                            if (tTarget != null)
                            {
                                sca.ScreenRID = tTarget.RID;
                            }
                        }
                    }
                    foreach (FrameOpenAction foa in ((RGPLampSwitch)rgpParts).SwitchAction.FindAll(n => n is FrameOpenAction))
                    {
                        if (foa.Frame != null)
                        {
                            RGPFrame tTargetF = tLstParts.Find(n => n.UID == foa.Frame) as RGPFrame;
                            if (tTargetF != null)
                            {
                                foa.FrameRID = tTargetF.RID;
                            }
                        }
                        if (foa.Screen != null)
                        {
                            RGPBase tTargetS = tScrns.Children.Values.Find(n => n.UID == foa.Screen);
                            if (tTargetS != null)
                            {
                                foa.ScreenRID = tTargetS.RID;
                            }
                        }
                    }
                }
                else if (rgpParts is RGPFrame)
                {
                    RGPFrame tFrame = rgpParts as RGPFrame;
                    if (tFrame.SrcInit != null)
                    {
                        // Frame sources are resolved among the screens of the collection holding
                        // the frame's owner screen, storing the matched screen's RID for SrcInit
                        // and for Src.
                        RGPBase tScreenT = ((RGPScreens)((RGPFrame)tFrame).GetOwnerScreen().Parent).Children.Values.Find(n => n.UID == tFrame.SrcInit);
                        if (tScreenT != null)
                        {
                            ((RGPFrame)tFrame).ScreenInitRID = ((RGPScreen)tScreenT).RID;
                        }
                    }
                    if (tFrame.Src != null)
                    {
                        RGPBase tScreenT = ((RGPScreens)((RGPFrame)tFrame).GetOwnerScreen().Parent).Children.Values.Find(n => n.UID == tFrame.Src);
                        if (tScreenT != null)
                        {
                            ((RGPFrame)tFrame).ScreenRID = ((RGPScreen)tScreenT).RID;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存時に画面中の部品から部品間関係情報を次回RGP起動時利用のために再反映する
        /// </summary>
        /// <param name="lstParts"></param>
        public void ApplyRelation(List<RGPParts> lstParts)
        {
            // Reverses SetRelation: each RID is looked up and replaced by the target's current
            // UID, so it depends on the RIDs SetRelation assigned.
            RGPScreens tScrns = (RGPScreens)this.Parent;
            List<RGPParts> tLstParts = null;
            if (lstParts == null)
            {
                tLstParts = this.GetPartsList(true);
            }
            else
            {
                tLstParts = lstParts;
            }

            foreach (RGPParts rgpParts in tLstParts)
            {
                if (rgpParts is RGPLampSwitch)
                {
                    foreach (ScreenChangeAction sca in ((RGPLampSwitch)rgpParts).SwitchAction.FindAll(n => n is ScreenChangeAction))
                    {
                        // The action's back-reference to its switch is set even when the action
                        // has no ScreenRID.
                        sca.RGPParts = rgpParts;
                        if (sca.ScreenRID != null)
                        {
                            // A RID with no matching screen clears the link to an empty string,
                            // while a null RID leaves the UID untouched.
                            RGPBase tTarget = tScrns.Children.Values.Find(n => n.RID == sca.ScreenRID);
                            if (tTarget != null)
                            {
                                sca.Screen = tTarget.UID;
                            }
                            else
                            {
                                sca.Screen = "";
                            }
                        }
                    }
                    foreach (FrameOpenAction foa in ((RGPLampSwitch)rgpParts).SwitchAction.FindAll(n => n is FrameOpenAction))
                    {
                        foa.RGPParts = rgpParts;
                        if (foa.FrameRID != null)
                        {
                            // A frame RID not found in the list leaves Frame unchanged, unlike the
                            // screen links, which are cleared.
                            RGPFrame tTargetF = tLstParts.Find(n => n.RID == foa.FrameRID) as RGPFrame;
                            if (tTargetF != null)
                            {
                                foa.Frame = tTargetF.UID;
                            }
                        }
                        if (foa.ScreenRID != null)
                        {
                            RGPBase tTargetS = tScrns.Children.Values.Find(n => n.RID == foa.ScreenRID);
                            if (tTargetS != null)
                            {
                                foa.Screen = tTargetS.UID;
                            }
                            else
                            {
                                foa.Screen = "";
                            }
                        }
                    }
                }
                else if (rgpParts is RGPFrame)
                {
                    RGPFrame tFrame = rgpParts as RGPFrame;
                    if (tFrame.ScreenInitRID != null)
                    {
                        // A frame source whose RID matches no screen is cleared to an empty
                        // string.
                        RGPBase tScreenT = ((RGPScreens)((RGPFrame)tFrame).GetOwnerScreen().Parent).Children.Values.Find(n => n.RID == tFrame.ScreenInitRID);
                        if (tScreenT != null)
                        {
                            ((RGPFrame)tFrame).SrcInit = ((RGPScreen)tScreenT).UID;
                        }
                        else
                        {
                            ((RGPFrame)tFrame).SrcInit = "";
                        }
                    }
                    if (tFrame.ScreenRID != null)
                    {
                        RGPBase tScreenT = ((RGPScreens)((RGPFrame)tFrame).GetOwnerScreen().Parent).Children.Values.Find(n => n.RID == tFrame.ScreenRID);
                        if (tScreenT != null)
                        {
                            ((RGPFrame)tFrame).Src = ((RGPScreen)tScreenT).UID;
                        }
                        else
                        {
                            ((RGPFrame)tFrame).Src = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the part and then all its descendants depth first, groups and frames alike, unlike
        /// GetPartsList, which does not descend into frames.
        /// </summary>
        private void ListingParts(RGPParts p, ref List<RGPParts> lst)
        {
            lst.Add(p);
            foreach (RGPParts cc in p.Children.Values)
            {
                ListingParts(cc, ref lst);
            }
        }
    }
}
