/*
 * Models a screen part that can work as a lamp, a switch, or both. As a lamp, it picks one of
 * several display styles from the value of the device addresses it monitors. As a switch, it runs
 * a list of actions and has a normal and a touched style. DefaultParts builds a preset from a type
 * string. The constructors and the property setters keep the lamp display list and the bit-address
 * list sized to the monitor settings through ChangeDispLength. UpdatePartsView copies the chosen
 * style into DisplayData, the address methods report what the part reads, writes and is gated by,
 * and Check reports invalid settings through a callback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using belnofen.rgp30.RGPObject.Properties;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// The XmlInclude attributes name each concrete action type, so XmlSerializer can write and
    /// read the SwitchAction list as its derived types rather than only the base type.
    /// </summary>
    [Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(BitAction))]
	[System.Xml.Serialization.XmlInclude(typeof(WordAction))]
	[System.Xml.Serialization.XmlInclude(typeof(ScreenChangeAction))]
	[System.Xml.Serialization.XmlInclude(typeof(FrameOpenAction))]
	[System.Xml.Serialization.XmlInclude(typeof(FrameCloseAction))]
	[System.Xml.Serialization.XmlInclude(typeof(WebApiAction))]
    public class RGPLampSwitch : RGPParts
    {
        private bool _enableLamp = true;

        private bool _enableSwitch = true;

		/// <summary>
		/// Selects the preset kind. EnableSwitch reads it to decide whether an empty action list
		/// gets a default alternate bit action.
		/// </summary>
		private LSTypeEnum _LSType;

		private MonitorType _monitorType = MonitorType.Bit;

        /// <summary>
        /// Number of monitored bits, kept between 1 and 4 by the BitNumber setter. It drives both
        /// list lengths in ChangeDispLength.
        /// </summary>
        private int _bitNumber = 1;

        /// <summary>
        /// One display style per lamp state. Its length follows MonitorType, StateCondition and
        /// BitNumber.
        /// </summary>
        private SupList<Disp> _lampDisps;

        private StateCondition _stateCondition;

        /// <summary>
        /// Holds one bit address per monitored bit, so its length matches BitNumber once
        /// ChangeDispLength has run.
        /// </summary>
        private SupList<DevAddress> _monitorAddressBit;

        private DevAddress _monitorAddressWord;

        private bool _enableInterlock;

        private DevAddress _interlockAddress;

        private InterlockCondition _interlockCondition;

        private int _onDelay;

        private int _offDelay;

        /// <summary>
        /// Switch appearance. UpdatePartsView shows only DispNorm, while DispToutched is only
        /// stored, copied and scanned for images here.
        /// </summary>
        private Disp _dispNorm;

        private Disp _dispToutched;

        /// <summary>
        /// Actions run by the switch. Their order matters to Check, which warns when a screen
        /// change is not the last action.
        /// </summary>
        private SupList<SwitchAction> _switchAction;

		private bool _beep;

		private bool _pictureText;



		/// <summary>
		/// Builds a ready-made part for one of the type strings. args must hold exactly one
		/// element, and that element is cast to String, so a non-string argument throws an
		/// InvalidCastException. value is stored as the part's Value, and for lamps it also picks
		/// the first display. The name passed in is replaced at the end by a default name from the
		/// parent, which must be an RGPScreen.
		/// </summary>
		public static RGPLampSwitch DefaultParts(RGPBase parent, String name, Point location, int value, params object[] args) {
            if (args.Length != 1)
            {
                throw new RGPException("Invalid args.");
            }

            RGPLampSwitch parts = new RGPLampSwitch(parent, name);
            parts.Location = location;
            parts.Size = new Size(60, 60);

            // An unknown type string matches no branch below, so the part keeps only the shared
            // defaults set in this method.
            String type = (String)args[0];

            parts.MonitorType = MonitorType.Bit;
            parts.BitNumber = 1;
            // StateCondition.Position makes ChangeDispLength size the lamp list to BitNumber + 1,
            // which gives 2 displays for 1 bit. That is why indexes 0 and 1 can be filled next.
            parts.StateCondition = StateCondition.Position;

            parts.LampDisps[0] = new Disp(parts);
            parts.LampDisps[0].BackColor = RGPTools.ConvColor(Color.Transparent);
            parts.LampDisps[0].BorderColor = RGPTools.ConvColor(Color.Transparent);
            parts.LampDisps[0].BorderSize = 0;
            parts.LampDisps[0].Font = RGPTools.DefaultFont();
            parts.LampDisps[0].ForeColor = RGPTools.ConvColor(Color.White);
            parts.LampDisps[0].TextAlign = TextAlign.Center;
            parts.LampDisps[0].Text = "";
            parts.LampDisps[0].Image = RGPImage.FromInternal("icon_A_6", parts);

            parts.LampDisps[1] = new Disp(parts);
            parts.LampDisps[1].BackColor = RGPTools.ConvColor(Color.Transparent);
            parts.LampDisps[1].BorderColor = RGPTools.ConvColor(Color.Transparent);
            parts.LampDisps[1].BorderSize = 0;
            parts.LampDisps[1].Font = RGPTools.DefaultFont();
            parts.LampDisps[1].ForeColor = RGPTools.ConvColor(Color.White);
            parts.LampDisps[1].TextAlign = TextAlign.Center;
            parts.LampDisps[1].Text = "";
            parts.LampDisps[1].Image = RGPImage.FromInternal("icon_B_6", parts);
            
            for(int i = 0; i < 1; i++)
            {
                parts._monitorAddressBit[i] = RGPWorkspace.GetDefaultAddress(true, 0, (RGPParts)parts);
            }

            parts.MonitorAddressWord = RGPWorkspace.GetDefaultAddress(false, 0, (RGPParts)parts);

            parts.EnableInterlock = false;

            parts.InterlockAddress = RGPWorkspace.GetDefaultAddress(true, 0, (RGPParts)parts);

            parts.InterlockCondition = InterlockCondition.Hi;

            parts.OnDelay = 0;

            parts.OffDelay = 0;

			parts.DispNorm = new Disp(parts);
			parts.DispNorm.Image = RGPImage.FromInternal("icon_E_3", parts);
			parts.DispNorm.BorderSize = 0;
			parts.DispNorm.BorderColor = RGPTools.ConvColor(Color.White);

			parts.DispToutched = new Disp(parts);
			parts.DispToutched.Image = RGPImage.FromInternal("icon_E_3", parts);
			parts.DispToutched.BorderSize = 2;
			parts.DispToutched.BorderColor = RGPTools.ConvColor(Color.White);

			// Starts from an empty action list, so each branch decides which actions exist.
			parts.SwitchAction = new List<SwitchAction>();

			if (type == "SL_SWITCH")
			{
				// The type is set before EnableSwitch because that setter checks the type when it
				// adds a default action. If checks are not inhibited, the setter already adds the
				// alternate bit action, and the Count test below then skips adding a second one.
				parts.LampSwitchType = LSTypeEnum.SwitchPriority;

				parts.EnableLamp = false;
				parts.EnableSwitch = true;

				if(parts.SwitchAction.Count == 0)
				{
					BitAction actionParts = new BitAction(parts);
					actionParts.BitActionType = BitActionEnum.Alternate;
					actionParts.TargetAddress = RGPWorkspace.GetDefaultAddress(true, 1, (RGPParts)parts);
					actionParts.TargetAddress.AccessType = AccessType.Bit;
					parts.SwitchAction.Add(actionParts);
				}

				parts.DisplayData.SetDisp(parts.DispNorm);
			}
			else if (type == "SL_LAMP")
            {
				parts.LampSwitchType = LSTypeEnum.LampPriority;

                parts.EnableLamp = true;
                parts.EnableSwitch = false;

                // Uses value as the index of the initial lamp display. For example, value 1 shows
                // LampDisps[1], and any value at or past the list length falls back to display 0.
                if (parts.LampDisps.Length > value)
                {
                    parts.DisplayData.SetDisp(parts.LampDisps[value]);
                }
                else
                {
                    parts.DisplayData.SetDisp(parts.LampDisps[0]);
                }
            }
            else if (type == "SL_SW_FOPEN")
            {
				// ExtChgWindow is not a lamp or switch priority type, so EnableSwitch adds no
				// default bit action. The three frame-open actions below are the only actions.
				parts.LampSwitchType = LSTypeEnum.ExtChgWindow;

                parts.EnableLamp = false;
                parts.EnableSwitch = true;

                parts.Size = new Size(80, 40);

				parts.DispNorm.Image = RGPImage.FromInternal("icon_G_1", parts);
				parts.DispNorm.Text = Resources.TXT_FOPEN_DEFAULT;
				parts.DispNorm.ForeColor = RGPTools.ConvColor(Color.White);

				parts.DispToutched.Image = RGPImage.FromInternal("icon_H_1", parts);
				parts.DispToutched.Text = Resources.TXT_FOPEN_DEFAULT;
				parts.DispToutched.ForeColor = RGPTools.ConvColor(Color.White);

				// Adds three non-dialog frame-open actions.
				for (int i = 0; i < 3; i++)
                {
                    FrameOpenAction actionParts = new FrameOpenAction(parts);
                    actionParts.IsDialog = false;
                    parts.SwitchAction.Add(actionParts);
                }

				parts.DisplayData.SetDisp(parts.DispNorm);
			}
            else if (type == "SL_SW_FCLOSE")
            {
				// The close preset gets a single frame-close action.
				parts.LampSwitchType = LSTypeEnum.ExtClose;

				parts.EnableLamp = false;
                parts.EnableSwitch = true;

                parts.Size = new Size(80, 40);

				parts.DispNorm.Image = RGPImage.FromInternal("icon_G_1", parts);
				parts.DispNorm.Text = Resources.TXT_FCLOSE_DEFAULT;
				parts.DispNorm.ForeColor = RGPTools.ConvColor(Color.White);

				parts.DispToutched.Image = RGPImage.FromInternal("icon_H_1", parts);
				parts.DispToutched.Text = Resources.TXT_FCLOSE_DEFAULT;
				parts.DispToutched.ForeColor = RGPTools.ConvColor(Color.White);

				FrameCloseAction actionParts = new FrameCloseAction(parts);
                parts.SwitchAction.Add(actionParts);

				parts.DisplayData.SetDisp(parts.DispNorm);
			}
            else if (type == "SL_SW_CHGSCRN")
            {
				parts.LampSwitchType = LSTypeEnum.ExtChgScreen;

				parts.EnableLamp = false;
                parts.EnableSwitch = true;

                parts.Size = new Size(80, 40);

				parts.DispNorm.Image = RGPImage.FromInternal("icon_G_1", parts);
				parts.DispNorm.Text = Resources.TXT_CHGSCRN_DEFAULT;
				parts.DispNorm.ForeColor = RGPTools.ConvColor(Color.White);

				parts.DispToutched.Image = RGPImage.FromInternal("icon_H_1", parts);
				parts.DispToutched.Text = Resources.TXT_CHGSCRN_DEFAULT;
				parts.DispToutched.ForeColor = RGPTools.ConvColor(Color.White);

				ScreenChangeAction actionParts = new ScreenChangeAction(parts);
                parts.SwitchAction.Add(actionParts);

				parts.DisplayData.SetDisp(parts.DispNorm);
            }
            else if (type == "SL_SW_SHOWDLG")
            {
				// The dialog preset reuses FrameOpenAction with IsDialog set to true, so it
				// differs from SL_SW_FOPEN by that flag and by having one action instead of three.
				parts.LampSwitchType = LSTypeEnum.ExtChgDialog;

				parts.EnableLamp = false;
                parts.EnableSwitch = true;

                parts.Size = new Size(80, 40);

				parts.DispNorm.Image = RGPImage.FromInternal("icon_G_1", parts);
				parts.DispNorm.Text = Resources.TXT_SHOWDLG_DEFAULT;
				parts.DispNorm.ForeColor = RGPTools.ConvColor(Color.White);

				parts.DispToutched.Image = RGPImage.FromInternal("icon_H_1", parts);
				parts.DispToutched.Text = Resources.TXT_SHOWDLG_DEFAULT;
				parts.DispToutched.ForeColor = RGPTools.ConvColor(Color.White);

				FrameOpenAction actionParts = new FrameOpenAction(parts);
                actionParts.IsDialog = true;
                parts.SwitchAction.Add(actionParts);

				parts.DisplayData.SetDisp(parts.DispNorm);
			}

			parts.Value = value;

            parts.Name = ((RGPScreen)parent).GetDefaultName("LS");

            return parts;
        }

		/// <summary>
		/// Parameterless constructor for deserialization. The list and address fields stay null
		/// until the matching setters assign them, and ChangeDispLength does nothing while
		/// _lampDisps is null.
		/// </summary>
		public RGPLampSwitch()
        {
            _prop = new RGPLampSwitchProperty(this);
        }

		/// <summary>
		/// The lists are created before ChangeDispLength runs, because it needs a non-null
		/// _lampDisps and _monitorAddressBit to size them from the default field values.
		/// </summary>
		public RGPLampSwitch(RGPBase parent, String name)
            : base(parent, name)
        {
            _lampDisps = new SupList<Disp>(this);
            _monitorAddressBit = new SupList<DevAddress>(this);
            _monitorAddressWord = new DevAddress(this);
            ChangeDispLength();

            _dispNorm = new Disp(this);

            _dispToutched = new Disp(this);

            _interlockAddress = RGPWorkspace.GetDefaultAddress(true, 0, this);
			_interlockAddress.AccessType = AccessType.Bit;
			_switchAction = new SupList<SwitchAction>(this);

			_interlockAddress.AccessType = AccessType.Bit;

			_prop = new RGPLampSwitchProperty(this);
        }

        /// <summary>
        /// Builds a copy of tmp attached to parent. The copy keeps tmp's UID.
        /// </summary>
        public RGPLampSwitch(RGPBase parent, String name, RGPLampSwitch tmp)
            : base(parent, name, tmp)
        {
            _lampDisps = new SupList<Disp>(this);
            _monitorAddressBit = new SupList<DevAddress>(this);
            _monitorAddressWord = new DevAddress(this);
            ChangeDispLength();

            _dispNorm = new Disp(this);

            _dispToutched = new Disp(this);

            _interlockAddress = RGPWorkspace.GetDefaultAddress(true, 0, this);
			_interlockAddress.AccessType = AccessType.Bit;

			_switchAction = new SupList<SwitchAction>(this);

			// The type is written straight to the field before EnableSwitch is assigned, so the
			// setter's default-action check already sees the copied type.
			_LSType = tmp.LampSwitchType;

			UID = tmp.UID;
            EnableLamp = tmp.EnableLamp;
            EnableSwitch = tmp.EnableSwitch;

            BitNumber = tmp.BitNumber;
            StateCondition = tmp.StateCondition;
            MonitorType = tmp.MonitorType;
            // Assigned after BitNumber, StateCondition and MonitorType have each resized the list,
            // so the final length is tmp's length. Each display is then given this part's size.
            LampDisps = tmp.LampDisps;
            foreach (Disp dsp in LampDisps)
            {
                dsp.Size = this.Size;
            }
            MonitorAddressBit = tmp.MonitorAddressBit;
            MonitorAddressWord = tmp.MonitorAddressWord;

            EnableInterlock = tmp.EnableInterlock;
            InterlockAddress = tmp.InterlockAddress;
            InterlockCondition = tmp.InterlockCondition;

            OnDelay = tmp.OnDelay;
            OffDelay = tmp.OffDelay;

            DispNorm = tmp.DispNorm;
            DispNorm.Size = this.Size;
            DispToutched = tmp.DispToutched;
            DispToutched.Size = this.Size;
            // SwitchAction is assigned after EnableSwitch, so it replaces any default action the
            // setter added to the still-empty list.
            SwitchAction = tmp.SwitchAction;

			// Copied into the fields directly, so SetProperty is not called for these two.
			_beep = tmp._beep;
			_pictureText = tmp._pictureText;

			_prop = new RGPLampSwitchProperty(this);
        }

        /// <summary>
        /// Turning the lamp on or off resizes the lamp and bit-address lists through
        /// ChangeDispLength.
        /// </summary>
        public bool EnableLamp
        {
            get { return _enableLamp; }
            set 
            {
                this.SetProperty(ref _enableLamp, value, "EnableLamp");
                ChangeDispLength(); 
            }
        }

        public bool EnableSwitch
        {
            get { return _enableSwitch; }
            set 
            {
                this.SetProperty(ref _enableSwitch, value, "EnableSwitch");
                ChangeDispLength();

                // The default action is skipped while checks are inhibited, which keeps loading
                // from adding actions. Only the LampPriority and SwitchPriority types get the default
                // alternate bit.
                if (!RGPWorkspace.InhibitCheck)
                {
                    if (value && _switchAction.Count == 0)
                    {
						if ((LampSwitchType == LSTypeEnum.LampPriority) || 
							(LampSwitchType == LSTypeEnum.SwitchPriority))
                        {
                            BitAction actionParts = new BitAction(this);
                            actionParts.BitActionType = BitActionEnum.Alternate;
                            actionParts.TargetAddress = RGPWorkspace.GetDefaultAddress(true, 1, this);
							actionParts.TargetAddress.AccessType = AccessType.Bit;
							_switchAction.Add(actionParts);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Clamps to 1 through 4 before storing. For example, 0 becomes 1 and 7 becomes 4. The
		/// lists are then resized to match.
		/// </summary>
		public int BitNumber
        {
            get { return _bitNumber; }
            set
            {
                if (value < 1) value = 1;
                if (value > 4) value = 4;

                this.SetProperty(ref _bitNumber, value, "BitNumber");
                ChangeDispLength();
            }
        }

        /// <summary>
        /// Changes how many lamp displays a bit monitor needs: BitNumber + 1 for Position,
        /// otherwise 2 to the power BitNumber.
        /// </summary>
        public StateCondition StateCondition
        {
            get { return _stateCondition; }
            set 
            {
                this.SetProperty(ref _stateCondition, value, "StateCondition");
                ChangeDispLength();
            }
        }

        /// <summary>
        /// Switching to Word gives 16 lamp displays. Switching to Bit resizes from BitNumber and
        /// StateCondition.
        /// </summary>
        public MonitorType MonitorType
        {
            get { return _monitorType; }
            set 
            {
                this.SetProperty(ref _monitorType, value, "MonitorType");
                ChangeDispLength();
            }
        }

        /// <summary>
        /// The setter wraps the array in a new SupList bound to this part. It does not call
        /// ChangeDispLength, so the length is taken as given.
        /// </summary>
        public Disp[] LampDisps
        {
            get { return _lampDisps.ToArray(); }
            set { this.SetProperty(ref _lampDisps, SupList<Disp>.ToList(value, this), "LampDisps"); }
        }

        public DevAddress[] MonitorAddressBit
        {
            get { return _monitorAddressBit.ToArray(); }
            set { this.SetProperty(ref _monitorAddressBit, SupList<DevAddress>.ToList(value, this), "MonitorAddressBit"); }
        }

        public DevAddress MonitorAddressWord
        {
            get { return _monitorAddressWord; }
            set { this.SetProperty(ref _monitorAddressWord, value, "MonitorAddressWord"); }
        }

        public bool EnableInterlock
        {
            get { return _enableInterlock; }
            set { this.SetProperty(ref _enableInterlock, value, "EnableInterlock"); }
        }

        public DevAddress InterlockAddress
        {
            get { return _interlockAddress; }
            set { this.SetProperty(ref _interlockAddress, value, "InterlockAddress"); }
        }

        public InterlockCondition InterlockCondition
        {
            get { return _interlockCondition; }
            set { this.SetProperty(ref _interlockCondition, value, "InterlockCondition"); }
        }

        /// <summary>
        /// Clamped to 0 through 30000. For example, -5 is stored as 0 and 40000 as 30000. OffDelay
        /// below uses the same range.
        /// </summary>
        public int OnDelay
        {
            get { return _onDelay; }
            set
            {
                if (value < 0) value = 0;
                if (value > 30000) value = 30000;
                this.SetProperty(ref _onDelay, value, "OnDelay");
            }
        }

        public int OffDelay
        {
            get { return _offDelay; }
            set
            {
                if (value < 0) value = 0;
                if (value > 30000) value = 30000;
                this.SetProperty(ref _offDelay, value, "OffDelay");
            }
        }

        public Disp DispNorm
        {
            get { return _dispNorm; }
            set { this.SetProperty(ref _dispNorm, value, "DispNorm"); }
        }

        public Disp DispToutched
        {
            get { return _dispToutched; }
            set { this.SetProperty(ref _dispToutched, value, "DispToutched"); }
        }

        /// <summary>
        /// The getter returns the live list, so adding to it changes the part without going through
        /// SetProperty, as DefaultParts does. The setter copies the elements into a new SupList
        /// bound to this part.
        /// </summary>
        public List<SwitchAction> SwitchAction
        {
            get { return _switchAction; }
            set { this.SetProperty(ref _switchAction, SupList<SwitchAction>.ToList(value.ToArray(), this), "SwitchAction"); }
        }

		public LSTypeEnum LampSwitchType
		{
			get { return _LSType; }
			set { this.SetProperty(ref _LSType, value, "LampSwitchType"); }
		}

		/// <summary>
		/// Excluded from XML serialization. Reads and writes pass through to the base value
		/// unchanged.
		/// </summary>
		[XmlIgnore()]
		public override int Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				base.Value = value;
			}
		}

		public bool Beep
		{
			get { return _beep; }
			set { this.SetProperty(ref _beep, value, "Beep"); }
		}
		public bool PictureText
		{
			get { return _pictureText; }
			set { this.SetProperty(ref _pictureText, value, "PictureText"); }
		}

		/// <summary>
		/// Does nothing for this part type.
		/// </summary>
		public override void RemoveRGP6Prop()
		{

		}

		/// <summary>
		/// Copies one style into DisplayData. The lamp takes precedence when enabled, otherwise the
		/// switch's normal style is shown. With both disabled, DisplayData is left unchanged. Each
		/// image is cloned so DisplayData holds its own Image object, or null when GetImage returns
		/// null.
		/// </summary>
		public override void UpdatePartsView()
        {
            if (EnableLamp)
            {
                if (MonitorType == MonitorType.Bit)
                {
                    int dispLength = this.LampDisps.Length;
                    // Wraps Value into the display range. For example, with 2 displays, Value 3
                    // gives index 1.
                    int dispValue = this.Value % dispLength;

                    if (dispLength > dispValue)
                    {
                        this.DisplayData.BackColor = LampDisps[dispValue].BackColor;
                        this.DisplayData.BackGround = LampDisps[dispValue].Image.GetImage(this.Size)?.Clone() as System.Drawing.Image;
                        this.DisplayData.BorderColor = LampDisps[dispValue].BorderColor;
                        this.DisplayData.BorderSize = LampDisps[dispValue].BorderSize;
                        this.DisplayData.Text = LampDisps[dispValue].Text;
                        this.DisplayData.TextAlign = LampDisps[dispValue].TextAlign;
                        this.DisplayData.TextVAlign = TextVAlign.Middle;
                        this.DisplayData.Font = LampDisps[dispValue].Font;
                        this.DisplayData.ForeColor = LampDisps[dispValue].ForeColor;
                    }
                }
                else
                {
                    // In word mode the low four bits of Value select one of up to 16 displays. For
                    // example, Value 0x23 selects display 3. If the list is shorter than that
                    // index, nothing is updated.
                    if (LampDisps.Length > (this.Value & 0x0F))
                    {
                        this.DisplayData.BackColor = LampDisps[this.Value & 0x0F].BackColor;
                        this.DisplayData.BackGround = LampDisps[this.Value & 0x0F].Image.GetImage(this.Size)?.Clone() as System.Drawing.Image;
                        this.DisplayData.BorderColor = LampDisps[this.Value & 0x0F].BorderColor;
                        this.DisplayData.BorderSize = LampDisps[this.Value & 0x0F].BorderSize;
                        this.DisplayData.Text = LampDisps[this.Value & 0x0F].Text;
                        this.DisplayData.TextAlign = LampDisps[this.Value & 0x0F].TextAlign;
                        this.DisplayData.TextVAlign = TextVAlign.Middle;
                        this.DisplayData.Font = LampDisps[this.Value & 0x0F].Font;
                        this.DisplayData.ForeColor = LampDisps[this.Value & 0x0F].ForeColor;
                    }
                }
            }
            else if (EnableSwitch)
            {
                this.DisplayData.BackColor = DispNorm.BackColor;
                this.DisplayData.BackGround = DispNorm.Image.GetImage(this.Size)?.Clone() as System.Drawing.Image;
                this.DisplayData.BorderColor = DispNorm.BorderColor;
                this.DisplayData.BorderSize = DispNorm.BorderSize;
                this.DisplayData.Text = DispNorm.Text;
                this.DisplayData.TextAlign = DispNorm.TextAlign;
                this.DisplayData.TextVAlign = TextVAlign.Middle;
                this.DisplayData.Font = DispNorm.Font;
                this.DisplayData.ForeColor = DispNorm.ForeColor;
            }
        }

        /// <summary>
        /// Lists the addresses the part needs to read, without removing duplicates. The lamp
        /// contributes its bit addresses or its single word address. The switch contributes only
        /// the actions whose result depends on a device value: an alternate bit action's target, an
        /// increment or decrement word action's target, and a copy word action's source. Other
        /// action types add nothing.
        /// </summary>
        public override DevAddress[] GetReadAddresses()
        {
            List<DevAddress> addressTable = new List<DevAddress>();

            if (EnableLamp)
            {
                if (MonitorType == MonitorType.Bit)
                {
                    foreach (DevAddress address in this.MonitorAddressBit)
                    {
                        addressTable.Add(address);
                    }
                }
                else if (MonitorType == MonitorType.Word)
                {
                    addressTable.Add(this.MonitorAddressWord);
                }
            }

            if (EnableSwitch)
            {
                foreach (SwitchAction action in this.SwitchAction)
                {
                    switch (action.SwitchActionType)
                    {
						case SwitchActionType.BitAction:
						{
							BitAction bitAction = (BitAction)action;
							if (bitAction.BitActionType == BitActionEnum.Alternate)
							{
								addressTable.Add(bitAction.TargetAddress);
							}
						}
						break;
					case SwitchActionType.WordAction:
						{
							WordAction wordAction = (WordAction)action;
							if ((wordAction.WordActionType == WordActionEnum.Increment) || 
								(wordAction.WordActionType == WordActionEnum.Decrement))
							{
								addressTable.Add(wordAction.TargetAddress);
							}
							else if (wordAction.WordActionType == WordActionEnum.Copy)
							{
								addressTable.Add(wordAction.SourceAddress);
							}
						}
						break;
					case SwitchActionType.ScreenChangeAction:
						break;
					case SwitchActionType.FrameOpenAction:
						break;
					}
				}
            }

            return addressTable.ToArray();
        }

        /// <summary>
        /// Returns null unless both the switch and the interlock are enabled. Otherwise it writes
        /// InterlockCondition into the stored InterlockAddress object itself before returning it,
        /// so the part's own address carries the condition afterwards.
        /// </summary>
        public override DevAddress GetInterlockAddresse()
        {
            DevAddress address = null;
            if (this.EnableSwitch && this.EnableInterlock)
            {
                address = InterlockAddress;
                address.InterlockCondition = this.InterlockCondition;
            }
            return address;
        }

        /// <summary>
        /// Lists the target of every bit and word action, whatever their subtype. Screen, frame and
        /// other action types write nothing here. Duplicates are kept.
        /// </summary>
        public override DevAddress[] GetWriteAddresses()
        {
            List<DevAddress> addressTable = new List<DevAddress>();

            if (EnableSwitch)
            {
                foreach (SwitchAction action in this.SwitchAction)
                {
                    switch (action.SwitchActionType)
                    {
						case SwitchActionType.BitAction:
						{
							BitAction bitAction = (BitAction)action;
							addressTable.Add(bitAction.TargetAddress);
						}
						break;
					case SwitchActionType.WordAction:
						{
							WordAction wordAction = (WordAction)action;
							addressTable.Add(wordAction.TargetAddress);
                    	}
                    	break;
					}
				}
            }

            return addressTable.ToArray();
        }

        /// <summary>
        /// Collects file-system image paths from every lamp display and both switch displays. Each
        /// path is split on ':' and only a path with exactly one colon counts, as its second part
        /// in upper case. For example, "a:b.png" adds "B.PNG", while a path with no colon or with
        /// two colons is skipped.
        /// </summary>
        public override string[] GetImagePath()
        {
            List<string> list = new List<string>();

            foreach (var disp in this.LampDisps)
            {
                if (disp.Image != null && disp.Image.ImageLoaction == ImageLoactionEnum.FileSystem)
                {
                    string[] sAry = disp.Image.Path.Split(new char[] { ':' });
                    if (sAry.Length == 2)
                    {
                        list.Add(sAry[1].ToUpper());
                    }
                }
            }

            if (this._dispNorm.Image != null && this._dispNorm.Image.ImageLoaction == ImageLoactionEnum.FileSystem)
            {
                string[] sAry = _dispNorm.Image.Path.Split(new char[] { ':' });
                if (sAry.Length == 2)
                {
                    list.Add(sAry[1].ToUpper());
                }
            }

            if (this._dispToutched.Image != null && this._dispToutched.Image.ImageLoaction == ImageLoactionEnum.FileSystem)
            {
                string[] sAry = _dispToutched.Image.Path.Split(new char[] { ':' });
                if (sAry.Length == 2)
                {
                    list.Add(sAry[1].ToUpper());
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Adds lamp and switch checks to the base result. Each finding overwrites Reason and
        /// IsWarning, so res describes the last finding, while the callback, when not null, is told
        /// about every one. A later warning leaves Result false after an earlier error but sets
        /// IsWarning to true.
        /// </summary>
        public override RGPCheckResult Check(RGPProject.CheckResult resultCallback)
        {
            RGPCheckResult res = base.Check(resultCallback);

            // Always false, so each res.Result &= duplicateErr marks the check as failed.
            const bool duplicateErr = false;

            RGPScreen scrn = RGPWorkspace.GetScreenFromObjectID(this.UID);

            // A part with both lamp and switch disabled has no function and is an error.
            if (!_enableLamp && !_enableSwitch)
            {
                res.Result &= duplicateErr;
                res.Reason = ReasonEnum.InvalidPartsParam;
                res.IsWarning = false;
                if (resultCallback != null)
                {
                    resultCallback.Invoke(
                        res.Reason,
                        this.UID,
                        new Exception(Resources.ERR_INVALID_LAMP_SW_ENABLE));
                }
            }

            if (_enableSwitch)
            {
                if (_switchAction.Count == 0)
                {
                    res.Result &= duplicateErr;
                    res.Reason = ReasonEnum.InvalidPartsParam;
                    res.IsWarning = false;
                    if (resultCallback != null)
                    {
                        resultCallback.Invoke(
                            res.Reason,
                            this.UID,
                            new Exception(Resources.ERR_INVALID_SW_ACTION));
                    }
                }

                int ix = 0;
                foreach (SwitchAction swAct in _switchAction)
                {
                    // Only ChangeScreen-type screen change actions are checked. The target must
                    // exist and must have the same PID as the screen holding this part, and both
                    // failures report the same not-found message.
                    if (swAct.SwitchActionType == SwitchActionType.ScreenChangeAction)
                    {
                        ScreenChangeAction scAct = (ScreenChangeAction)swAct;
                        if (scAct.ScreenChangeActionType == ScreenChangeActionEnum.ChangeScreen)
                        {
                            var _scrn = RGPWorkspace.GetScreenFromID(scAct.Screen);
                            if (_scrn == null)
                            {
                                res.Result &= duplicateErr;
                                res.Reason = ReasonEnum.InvalidPartsParam;
                                res.IsWarning = false;
                                if (resultCallback != null)
                                {
                                    resultCallback.Invoke(
                                        res.Reason,
                                        this.UID,
                                        new Exception(Resources.ERR_NOTFOUND_SCRN));
                                }
                            }
                            else
                            {
                                if (_scrn.PID != scrn.PID)
                                {
                                    res.Result &= duplicateErr;
                                    res.Reason = ReasonEnum.InvalidPartsParam;
                                    res.IsWarning = false;
                                    if (resultCallback != null)
                                    {
                                        resultCallback.Invoke(
                                            res.Reason,
                                            this.UID,
                                            new Exception(Resources.ERR_NOTFOUND_SCRN));
                                    }
                                }
                            }

                            // A screen change that is not the last action gives only a warning.
                            // Result is combined with true and stays unchanged. For example, with
                            // 3 actions, one at index 0 or 1 warns and one at index 2 does not.
                            if (ix < (_switchAction.Count - 1))
                            {
                                res.Result &= true;
                                res.Reason = ReasonEnum.Warnning;
                                res.IsWarning = true;
                                if (resultCallback != null)
                                {
                                    resultCallback.Invoke(
                                        res.Reason,
                                        this.UID,
                                        new Exception(Resources.ERR_INVALID_ACTION));
                                }
                            }

                        }
                    }
                    ix++;
                }
            }

            return res;
        }

        /// <summary>
        /// Disposes the image of every lamp display and of both switch displays before the base
        /// cleanup.
        /// </summary>
        public override void Dispose()
        {
            foreach (Disp di in _lampDisps)
            {
                di.Image.Dispose();
            }
            _dispNorm.Image.Dispose();
            _dispToutched.Image.Dispose();
            base.Dispose();
        }
        

        /// <summary>
        /// Keeps the lists consistent with the monitor settings and is called by the constructors
        /// and by every setter that affects them. It does nothing until _lampDisps exists. With the
        /// lamp disabled, the lists keep their length and only the display sizes are refreshed.
        /// </summary>
        private void ChangeDispLength()
        {
            if (_lampDisps != null)
            {
                if (_enableLamp)
                {
                    if (_monitorType == MonitorType.Bit)
                    {
                        if (_monitorAddressBit != null)
                        {
                            // Rebuilds the bit-monitor list to exactly BitNumber entries (1 to 4).
                            // The constructors call this before the ctor body sets BitNumber, so a
                            // fresh part starts with one entry. Each added slot (a new DevAddress
                            // has a zeroed device) and any slot without a device is then reset to
                            // the default bit address.
                            int count = _monitorAddressBit.Count;
                            _monitorAddressBit = new SupList<DevAddress>(_monitorAddressBit, _bitNumber);
                            // 不正値は初期化
                            for (int i = 0; i < _monitorAddressBit.Count; ++i)
                            {
                                if (i >= count || _monitorAddressBit[i].Device == null)
                                {
                                    _monitorAddressBit[i] = RGPWorkspace.GetDefaultAddress(true, 0, this);
                                }
                            }
                            // Position needs one display per bit plus one, and any other condition
                            // needs one per bit combination. For example, BitNumber 2 gives 3
                            // displays for Position and 4 otherwise, and the maximum BitNumber of
                            // 4 gives 16.
                            if (_stateCondition == StateCondition.Position)
                            {
                                _lampDisps = new SupList<Disp>(_lampDisps, _bitNumber + 1);
                            }
                            else
                            {
                                _lampDisps = new SupList<Disp>(_lampDisps, (int)Math.Pow(2, _bitNumber));
                            }
                        }
                    }
                    else
                    {
                        // Word monitoring always uses 16 displays, matching the four-bit index
                        // taken from Value in UpdatePartsView. The bit-address list is left as it
                        // is.
                        _lampDisps = new SupList<Disp>(_lampDisps, 0x10);
                    }
                    
                }

                // Every display, old or new, is given the part's current size.
                foreach (Disp di in _lampDisps)
                {
                    di.Size = this.Size;
                }
            }
        }
    }
}
