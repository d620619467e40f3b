/*
 * Edits a lamp/switch object's properties in a tabbed control while working only on a deep copy
 * rebuilt from the original's XML. The constructor builds that copy, decides whether the lamp and
 * switch checkboxes can be toggled, adds the interlock address button and calls Init to load the
 * copy's values into the controls. Each control event then writes its value straight into the
 * copy's property object (_prop) and rebuilds any panels that depend on it. Commit validates the
 * name and every display panel, then copies the _prop fields onto the target object's property
 * object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject.Properties;
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// タッチスイッチ/ランプのプロパティ　コントロール
    /// </summary>
    public partial class CtlPropLampSwitch : CtlProp
    {
        #region "メンバー変数"
        /// <summary>
        /// Working copy deserialized from the original's XML. The action list reads from it, and
        /// the action dialog replaces its SwitchAction on OK.
        /// </summary>
        private RGPLampSwitch _rgpObjectWork;
        /// <summary>
        /// Refers to the same object as _rgpObjectWork; its Size is passed to every CtlDisp built
        /// in RefreshDisps.
        /// </summary>
        private RGPLampSwitch _rgpLampSwitch;
        /// <summary>
        /// Property object of the working copy. Every control handler writes into it, and Commit
        /// reads from it.
        /// </summary>
        private RGPLampSwitchProperty _prop;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CtlPropLampSwitch(RGPBase org)
            : base(org)
        {
            InitializeComponent();

            //ワークスペースを作成（簡易ディープコピー）
            string _xml = org.GetXml();
            // Saves the current flag so that the finally block restores exactly the earlier value,
            // even when GetObjectFromXml throws.
            bool _save = RGPWorkspace.InhibitCheck;
            RGPWorkspace.InhibitCheck = true;
            try
            {
                _rgpObjectWork = RGPBase.GetObjectFromXml<RGPLampSwitch>(_xml);
            }
            finally
            {
                RGPWorkspace.InhibitCheck = _save;
            }

            _rgpLampSwitch = (RGPLampSwitch)_rgpObjectWork;
            // The copy's property must be an RGPLampSwitchProperty; otherwise the as-cast yields
            // null and the type check below throws a NullReferenceException.
            _prop = _rgpLampSwitch.RGPProperty as RGPLampSwitchProperty;

            // Only LampPriority and SwitchPriority let the user toggle the lamp and switch sections.
            // Every other type shows the loaded EnableLamp/EnableSwitch values as fixed.
            if (_prop.LampSwitchType == LSTypeEnum.LampPriority || _prop.LampSwitchType == LSTypeEnum.SwitchPriority)
            {
                chkLamp.Enabled = true;
                chkSwitch.Enabled = true;
            }
            else
            {
                chkLamp.Enabled = false;
                chkSwitch.Enabled = false;
            }

            //インターロックアドレス
            DevAddrButton butInterlockAddress = new DevAddrButton(_prop.InterlockAddress);
            butInterlockAddress.Name = "INTERLOCK_ADDR";
            butInterlockAddress.Height = 28;
            butInterlockAddress.Dock = DockStyle.Fill;
            butInterlockAddress.Click += new EventHandler(btnInterlockAddress_Click);
            pnlInterlockAddr.Controls.Add(butInterlockAddress);


            // Must run after _prop and the interlock button exist. Setting Checked and
            // SelectedIndex in Init fires the handlers wired by InitializeComponent, which write
            // the same values back into _prop and rebuild the panels.
            Init();
        }

        #endregion

        #region "データ アップデート"

        /// <summary>
        /// データ反映
        /// </summary>
        /// <param name="rgpObject">オブジェクト</param>
        /// <remarks>内容を変更したとき呼ばれます</remarks>
        public override void Commit(ref RGPBase rgpObject)
        {
            // The target must be an RGPLampSwitch, or the cast throws. Its property object is
            // changed only at the end, after every check has passed, so a thrown RGPException
            // leaves the target as it was.
            RGPLampSwitchProperty prop = ((RGPLampSwitch)rgpObject).RGPProperty as RGPLampSwitchProperty;

            //スイッチ名前
            txtName.Text = RGPBase.AdjustString(txtName.Text);
            // The name is normalized by AdjustString and written back to the text box before it is
            // checked, so the user sees the adjusted text.
            if (RGPTools.IsGeneralStr(txtName.Text) == false)
            {
                throw new RGPException(Resources.TXT_COMMON_NAME + Resources.ERR_NOTSUPPORT_STR);
            }
            _prop.Name = txtName.Text;


            //ランプ設定
            foreach (CtlDisp ctl in pnlDisp.Controls)
            {
                try
                {
                    ctl.Commit();
                }
                catch (RGPException ex)
                {
                    // A lamp display's error is reported only when the lamp is enabled. Otherwise
                    // the lamp panel is unused and the error is dropped.
                    if (chkLamp.Checked)
                    {
                        throw new RGPException(string.Format(Resources.ERR_LAMP0, ex.Message));
                    }
                }
            }

            //スイッチ設定
            foreach (CtlDisp ctl in pnlSwitchDisp.Controls)
            {
                try
                {
                    ctl.Commit();
                }
                catch (RGPException ex)
                {
                    // A switch display's error counts only when the switch is enabled and the lamp
                    // is off. ChgVisiblity disables this panel whenever the lamp is checked.
                    if (chkLamp.Checked == false && chkSwitch.Checked)
                    {
                        throw new RGPException(string.Format(Resources.ERR_SWITCH0, ex.Message));
                    }
                }
            }



            // Every field is copied from the working copy's property object to the target's
            // property object.
            prop.Name = _prop.Name;
            prop.EnableLamp = _prop.EnableLamp;
            prop.EnableSwitch = _prop.EnableSwitch;
            prop.MonitorType = _prop.MonitorType;
            prop.BitNumber = _prop.BitNumber;
            prop.DispNorm = _prop.DispNorm;
            prop.DispToutched = _prop.DispToutched;
            prop.EnableInterlock = _prop.EnableInterlock;
            prop.InterlockAddress = _prop.InterlockAddress;
            prop.InterlockCondition = _prop.InterlockCondition;
            prop.LampDisps = _prop.LampDisps;
            prop.LampSwitchType = _prop.LampSwitchType;
            prop.Location = _prop.Location;
            prop.MonitorAddressBit = _prop.MonitorAddressBit;
            prop.MonitorAddressWord = _prop.MonitorAddressWord;
            prop.Name = _prop.Name;
            prop.OffDelay = _prop.OffDelay;
            prop.OnDelay = _prop.OnDelay;
            prop.Size = _prop.Size;
            prop.StateCondition = _prop.StateCondition;
            prop.SwitchAction = _prop.SwitchAction;
            prop.PictureText = _prop.PictureText;
            prop.Beep = _prop.Beep;

        }
        #endregion

        #region "処理ルーチン"

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            txtName.Text = _prop.Name;
            chkLamp.Checked = _prop.EnableLamp;
            chkSwitch.Checked = _prop.EnableSwitch;
            // Word monitoring maps to index 1 and Bit maps to index 0, matching the order used by
            // cmbMonitorType_SelectedIndexChanged.
            cmbMonitorType.SelectedIndex = (_prop.MonitorType == MonitorType.Bit) ? 0 : 1;
            // BitNumber 1 to 4 maps to combo index 0 to 3. The combo holds four items, so any
            // other BitNumber is out of range for SelectedIndex.
            cmbBitNumber.SelectedIndex = _prop.BitNumber - 1;
            cmbStateCondition.SelectedIndex = (_prop.StateCondition == StateCondition.Onbit1) ? 0 : 1;
            chkEnableInterlock.Checked = _prop.EnableInterlock;
            // The enum value is used directly as the index, so InterlockCondition's numeric values
            // must follow the combo's two-item order.
            cmbILCondition.SelectedIndex = (int)_prop.InterlockCondition;
            // Delays are stored in milliseconds and shown in seconds. For example, 1500 shows as
            // 1.5. A result above the control's maximum of 30 makes the Value setter throw.
            iudOffDelay.Value = (decimal)_prop.OffDelay / 1000;
            iudOnDelay.Value = (decimal)_prop.OnDelay / 1000;
            chkPicText.Checked = _prop.PictureText;
            chkBeep.Checked = _prop.Beep;

            // Rebuilds the panels before the tab visibility is set.
            RefreshCollection();

            //タブ表示,非表示
            ChgVisiblity();
        }

        /// <summary>
        /// Every CtlDisp built in RefreshDisps subscribes to this handler, which does nothing, so
        /// display change notifications have no effect here.
        /// </summary>
        private void CtlDisp_OnChangeDisp(object sender, int srcIdx, int[] dstIdxs)
        {
        }



        /// <summary>
        /// タブの表示/非表示
        /// </summary>
        private void ChgVisiblity()
        {
            //ランプ設定タブ
            if (chkLamp.Checked)
            {
                // With the lamp enabled, the lamp tab is shown and the switch display panel is
                // greyed out and disabled. Commit ignores errors from that panel in this state.
                tabProp.ShowEx("tabpLamp");
                pnlSwitchDisp.Enabled = false;
                pnlSwitchDisp.BackColor = Color.LightGray; //全体をグレー表示
            }
            else
            {
                tabProp.HideEx("tabpLamp");
                pnlSwitchDisp.Enabled = true;
                pnlSwitchDisp.BackColor = Color.White;    //表示を白に戻す
            }

            //スイッチ設定タブ
            if (chkSwitch.Checked)
            {
                tabProp.ShowEx("tabpSwitch");
            }
            else
            {
                tabProp.HideEx("tabpSwitch");
            }

            // Bit count and state condition apply only to Bit monitoring. They are hidden for
            // index 1 (Word) and shown for index 0 and for no selection.
            lblBitNumber.Visible =
                lblStateCondition.Visible =
                cmbBitNumber.Visible =
                cmbStateCondition.Visible =
                (cmbMonitorType.SelectedIndex != 1);

            gIL.Visible = chkEnableInterlock.Checked;
        }

        private void RefreshCollection()
        {
            //監視アドレスパネル更新
            RefreshAddrs();
            //表示パネル更新
            RefreshDisps();
            //動作設定表示
            RefreshAction();
        }

        /// <summary>
        /// 監視アドレスパネル更新
        /// </summary>
        private void RefreshAddrs()
        {
            // Address buttons are rebuilt from scratch each time, so no buttons from the previous
            // monitor type or bit count remain.
            pnlMonitorAddress.Controls.Clear();

            if (_prop.MonitorType == MonitorType.Bit)
            {
                // The loop counts down because controls docked to Top stack each newly added
                // control above the earlier ones. For example, BitNumber 3 adds buttons 2, 1, 0
                // and shows them as 0, 1, 2 from the top. MonitorAddressBit needs at least
                // BitNumber entries.
                for (int i = _prop.BitNumber - 1; i >= 0; i--)
                {
                    DevAddrButton addrItem =
                                new DevAddrButton(
                                            _prop.MonitorAddressBit[i]);
                    addrItem.Height = 24;
                    addrItem.Dock = DockStyle.Top;
                    // ExtStr holds the bit index as text. The single Word button leaves it unset.
                    addrItem.ExtStr = i.ToString();
                    addrItem.Click += new EventHandler(btnMonitorAddress_Click);
                    pnlMonitorAddress.Controls.Add(addrItem);
                }
            }
            else    
            {
                DevAddrButton addrItem =
                                new DevAddrButton(_prop.MonitorAddressWord);
                addrItem.Height = 24;
                addrItem.Dock = DockStyle.Top;
                addrItem.Click += new EventHandler(btnMonitorAddress_Click);
                pnlMonitorAddress.Controls.Add(addrItem);

            }
        }

        /// <summary>
        /// 表示パネル更新
        /// </summary>
        private void RefreshDisps()
        {
            // Layout is suspended while both display panels are cleared and refilled, and it is
            // resumed at the end.
            this.SuspendLayout();

            //ランプ設定
            pnlDisp.Controls.Clear();
            // Each display is made 18 pixels narrower than its panel to leave room for a vertical
            // scroll bar.
            int scrollWidth = 18;

            for (int i = 0; i < _prop.LampDisps.Length; i++)
            {
                string s = "";
                CtlDisp item;
                if (_prop.MonitorType == MonitorType.Bit)
                {
                    // With Onbit1, entry 0 is the all-bits-off state and entry i is bit i-1 on;
                    // for example, i = 1 gives bit 0.
                    if (_prop.StateCondition == StateCondition.Onbit1)
                    {
                        if (i == 0)
                        {
                            s = Resources.TXT_ALLBIT_OFF;
                        }
                        else
                        {
                            s = string.Format(Resources.TXT_xBIT_ON0, i - 1);
                        }
                    }
                    else
                    {
                        // Pads i in binary and keeps the last BitNumber digits. For example, i = 5
                        // with BitNumber 3 gives "0000101", which becomes "101". The four-zero pad
                        // keeps the string long enough for BitNumber up to 4.
                        string bit = "0000" + Convert.ToString(i, 2);
                        bit = bit.Substring(bit.Length - _prop.BitNumber, _prop.BitNumber);
                        s = Resources.TXT_BIT_PTRN + bit;
                    }
                }
                else
                {
                    s = string.Format(Resources.TXT_WORD_VAL0, i);
                }

                item = new CtlDisp(_prop.LampDisps[i], s, i, _prop.LampDisps.Length, _rgpLampSwitch.Size);
                item.Name = "LAMP";
                item.BorderStyle = BorderStyle.FixedSingle;
                item.Width = pnlDisp.Width - scrollWidth;
                item.OnChangeDisp += new CtlDisp.OnChangeDispEventHandler(CtlDisp_OnChangeDisp);
                // Items are added in order, so item i is placed at i times the item height.
                item.Top = pnlDisp.Controls.Count * item.Height;

                pnlDisp.Controls.Add(item);
            }

            //スイッチ設定
            pnlSwitchDisp.Controls.Clear();

            // The normal and pressed displays are built as two entries (indexes 1 and 0 of 2) and
            // stacked one item height apart.
            CtlDisp item1 = new CtlDisp(_prop.DispNorm, Resources.TXT_SW_NORM, 1, 2, _rgpLampSwitch.Size);
            item1.Name = "SWITCH";
            item1.BorderStyle = BorderStyle.FixedSingle;
            item1.Width = pnlSwitchDisp.Width - scrollWidth;
            item1.OnChangeDisp += new CtlDisp.OnChangeDispEventHandler(CtlDisp_OnChangeDisp);
            item1.Top = 0;

            pnlSwitchDisp.Controls.Add(item1);

            CtlDisp item2 = new CtlDisp(_prop.DispToutched, Resources.TXT_SW_PSED, 0, 2, _rgpLampSwitch.Size);
            item2.Name = "SWITCH";
            item2.BorderStyle = BorderStyle.FixedSingle;
            item2.Width = pnlSwitchDisp.Width - scrollWidth;
            item2.OnChangeDisp += new CtlDisp.OnChangeDispEventHandler(CtlDisp_OnChangeDisp);
            item2.Top = item2.Height;

            pnlSwitchDisp.Controls.Add(item2);

            this.ResumeLayout(false);
        }

        private void RefreshAction()
        {
            // The list is rebuilt only while the switch is enabled. Otherwise it keeps whatever it
            // showed before.
            if (_prop.EnableSwitch)
            {
                lvAction.Items.Clear();

                int no = 1;
                foreach (SwitchAction action in _rgpObjectWork.SwitchAction)
                {
                    // The first column holds the 1-based number. The edit and double-click
                    // handlers parse it back and subtract 1 to get the action index.
                    lvAction.Items.Add(no.ToString()).SubItems.Add(action.ToString());
                    no++;
                }
            }
        }


        /// <summary>
        /// 監視アドレス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMonitorAddress_Click(object sender, EventArgs e)
        {
            DevAddrButton addrItem = sender as DevAddrButton;

            DDeviceAddress2 dlg =
                new DDeviceAddress2(_rgpObjectWork, addrItem.Address,
                false, false, false);

            // The address is applied to the button only when the dialog returns OK. Cancel leaves
            // the button unchanged.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                addrItem.Address = dlg.Address;
            }
        }

        /// <summary>
        /// インタロックアドレス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInterlockAddress_Click(object sender, EventArgs e)
        {
            DevAddrButton addrItem = sender as DevAddrButton;

            // This opens the same dialog as for monitor addresses, but with the second flag set to
            // true.
            DDeviceAddress2 dlg =
                                new DDeviceAddress2(_rgpObjectWork,
                                addrItem.Address, false, true, false);

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                addrItem.Address = dlg.Address;
            }
        }

        #endregion

        #region "コントロールイベント"

        private void cmbMonitorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _prop.MonitorType = (cmbMonitorType.SelectedIndex == 0) ?
                                    MonitorType.Bit : MonitorType.Word;

            // Switching between Bit and Word changes which fields are visible and rebuilds the
            // address buttons and display captions for the new type.
            ChgVisiblity();
            RefreshCollection();
        }

        private void cmbBitNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo index 0 to 3 becomes BitNumber 1 to 4, which changes the number of address
            // buttons and the width of the bit-pattern captions.
            _prop.BitNumber = cmbBitNumber.SelectedIndex + 1;

            RefreshCollection();
        }

        private void cmbStateCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the update when no item is selected (index -1) but still refreshes. The cast
            // relies on the enum order matching the combo items, as Init's mapping of Onbit1 to
            // index 0 assumes.
            if (cmbStateCondition.SelectedIndex >= 0)
            {
                _prop.StateCondition = (StateCondition)cmbStateCondition.SelectedIndex;
            }

            RefreshCollection();
        }

        private void chkLamp_CheckedChanged(object sender, EventArgs e)
        {
            _prop.EnableLamp = chkLamp.Checked;
            ChgVisiblity();
        }

        private void chkSwitch_CheckedChanged(object sender, EventArgs e)
        {
            _prop.EnableSwitch = chkSwitch.Checked;
            // Turning the switch on with no actions adds one default action: an Alternate bit
            // action on the workspace's default address with I16 access. This ensures the action
            // list is never empty when the switch is first enabled.
            if (chkSwitch.Checked && _prop.SwitchAction.Length == 0)
            {
                BitAction action = new BitAction((RGPLampSwitch)_prop.Owner);
                action.BitActionType = BitActionEnum.Alternate;
                action.TargetAddress = RGPWorkspace.GetDefaultAddress(true, 1, (RGPLampSwitch)_prop.Owner);
                action.TargetAddress.AccessType = AccessType.I16;
                ((RGPLampSwitch)_prop.Owner).SwitchAction.Add(action);
            }
            RefreshAction();
            ChgVisiblity();
        }

        private void chkEnableInterlock_CheckedChanged(object sender, EventArgs e)
        {
            _prop.EnableInterlock = chkEnableInterlock.Checked;
            ChgVisiblity();

        }

        private void cmbILCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbILCondition.SelectedIndex >= 0)
            {
                _prop.InterlockCondition = (InterlockCondition)cmbILCondition.SelectedIndex;
            }
        }

        private void iudOffDelay_ValueChanged(object sender, EventArgs e)
        {
            // Seconds are converted back to milliseconds. For example, 1.5 gives 1500. With one
            // decimal place the product is a whole number, so the cast loses nothing.
            _prop.OffDelay = (int)(iudOffDelay.Value * 1000);
        }

        private void iudOnDelay_ValueChanged(object sender, EventArgs e)
        {
            _prop.OnDelay = (int)(iudOnDelay.Value * 1000);
        }

        private void btnEditAction_Click(object sender, EventArgs e)
        {
            int idx = -1;
            // Passes -1 to the dialog when no row is selected or when more than one row is
            // selected.
            if (lvAction.SelectedItems.Count == 1)
            {
                idx = int.Parse(lvAction.SelectedItems[0].Text) - 1;
            }

            ShowDSwitcAction(idx);
        }

        private void lvAction_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo lv = lvAction.HitTest(e.X, e.Y);
            int idx = -1;
            // A double-click on empty space in the list yields no item, so the dialog opens with
            // -1.
            if (lv.Item != null)
            {
                idx = int.Parse(lv.Item.Text) - 1;
            }

            ShowDSwitcAction(idx);
        }

        private void pnlDisp_Scroll(object sender, ScrollEventArgs e)
        {
            // Moves the panel's content to the new vertical scroll value and keeps the horizontal
            // position at 0.
            pnlDisp.AutoScrollPosition = new Point(0, e.NewValue);
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Edits a further XML copy of the working object, so the working object changes only when
        /// the dialog returns OK.
        /// </summary>
        private void ShowDSwitcAction(int idx)
        {
            //編集用のコピーを作成
            RGPLampSwitch rgpLamp = null;
            string xml = RGPBase.GetXml<RGPLampSwitch>(_rgpObjectWork);
            RGPWorkspace.InhibitCheck = true;
            try
            {
                rgpLamp = RGPBase.GetObjectFromXml<RGPLampSwitch>(xml);
            }
            catch
            {
            }
            finally
            {
                RGPWorkspace.InhibitCheck = false;
            }

            using (DSwitchAction dlg = new DSwitchAction(rgpLamp, idx))
            {
                // The dialog's list is built from the extra copy's actions, with that copy as
                // their owner.
                dlg.SwitchActions = SupList<SwitchAction>.ToList<RGPLampSwitch>(rgpLamp.SwitchAction.ToArray(), rgpLamp);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _rgpObjectWork.SwitchAction = dlg.SwitchActions;
                    RefreshAction();
                }
            }
        }


        private void _toolTip_Popup(object sender, PopupEventArgs e)
        {
        }

        //小数点形式の数値入力用
        private void iudDelay_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                NumericUpDown iud = sender as NumericUpDown;
                // NumericUpDown keeps the last valid Value while its text is blank. Writing Value
                // back into Text restores the visible number.
                if (iud.Text.Length == 0)//Enterキー等で未入力状態になった時はValueを再代入
                {
                    iud.Text = iud.Value.ToString();
                }
            }
        }

        private void chkPicText_CheckedChanged(object sender, EventArgs e)
        {
            // Like the other handlers, this writes only to the working copy; nothing reaches the
            // target object until Commit.
            _prop.PictureText = chkPicText.Checked;
        }

        private void chkBeep_CheckedChanged(object sender, EventArgs e)
        {
            // The beep setting is stored on the working copy and is copied to the target with the
            // other fields in Commit.
            _prop.Beep = chkBeep.Checked;
        }


        #endregion

    }
}
