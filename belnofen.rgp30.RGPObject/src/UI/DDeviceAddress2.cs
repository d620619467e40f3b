/*
 * Lets the user pick a device address in one of two ways: by choosing a connected driver and
 * editing the address in that driver's own control, or by choosing a named symbol from the project
 * database. All edits go into a working copy, _devAddressTmp, and the caller's DevAddress is
 * written only in btnOK_Click. The constructor must set the working copy before InitList,
 * InitSymbol and UpdateValue, because they, and the selection handlers their changes reach, read
 * it. Choosing a symbol rewrites the working copy, rebuilds the driver list and reselects the
 * matching driver, which swaps in a fresh editor control. The radio buttons rerun InitSymbol with
 * their bit value to filter the symbol list by type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;
using belnofen.rgp30.SlaveDriver.ScanList;
using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPConfig;

namespace belnofen.rgp30.RGPObject.UI
{
    public partial class DDeviceAddress2 : Form
    {
        /// <summary>
        /// The caller's address object. btnOK_Click writes into it, and Address returns it.
        /// </summary>
        private DevAddress _devAddress = null;
        /// <summary>
        /// Working copy that the symbol and driver selections change, so the caller's address stays
        /// as it was until OK.
        /// </summary>
        private DevAddress _devAddressTmp = null;
        /// <summary>
        /// The driver-specific editor currently docked in pnlConteiner; ChangeChiled replaces it
        /// whenever the driver selection changes.
        /// </summary>
        private CtlDeviceAddress _child = null;
        private RGPParts _rgpParts = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="devAddress"></param>
        public DDeviceAddress2(RGPParts rgpParts, DevAddress devAddress, bool AddrOnly, bool ignoreExp, bool ignoreSys)
        {
            InitializeComponent();
            if (AddrOnly)
            {
                // Drops the symbol tab, so tab index 1 no longer exists and the symbol-tab code
                // below is skipped.
                tabMain.TabPages.RemoveAt(1);
            }

            // RGP6ならばシステム変数は⽆視する
            if ((RGPWorkspace.GetContext().Project.Model == ModelEnum.RGP6_G
                || RGPWorkspace.GetContext().Project.Model == ModelEnum.RGP6_N))
            {
                // Forcing this hides rbtnSystem and clears bit 2 in the symbol-type mask below.
                ignoreSys = true;
            }

            // 以下、宣⾔
            _rgpParts = rgpParts;
            _devAddress = devAddress;
            // Must be assigned before InitList, whose selection changes reach ChangeChiled, which
            // builds no editor while _devAddressTmp is null.
            _devAddressTmp = devAddress.Copy();
            // Assigning a clone gives the working copy its own Device object, so symbol selections
            // that write into _devAddressTmp.Device leave devAddress.Device untouched.
            _devAddressTmp.Device = (DialogDevice)devAddress.Device.Clone();

            // Bit mask of symbol types for InitSymbol, using the same values as the radio buttons:
            // 1 device, 2 system, 16 expression, 255 all.
            int stype = 255;
            if ( ignoreExp )
            {
                rbtnExp.Visible = false;
                // 255 & 239 = 239, which clears bit 16, the rbtnExp value.
                stype &= 239;
            }
            if (ignoreSys)
            {
                rbtnSystem.Visible = false;
                // Clears bit 2, the rbtnSystem value; with both flags set, 255 becomes 237 and
                // only the device type remains among the bits InitSymbol tests.
                stype &= 253;
            }
            if (ignoreExp && ignoreSys)
            {
                rbtnDevice.Visible = false;
            }

            //デバイスコンボボックスの一覧を初期化
            InitList();

            //選択リストボックスの一覧を初期化
            InitSymbol( stype );

            //値の更新
            UpdateValue();

            // シンボル
            if (!AddrOnly)
            {
                // Text is set while tab 0 is still selected, so cmbSymbol_SelectedIndexChanged
                // returns early and does not overwrite the working copy; the tab switch comes
                // after.
                if (_devAddressTmp.IsSymbol)
                {
                    cmbSymbol.Text = _devAddressTmp.SymbolName;
                    this.tabMain.SelectedIndex = 1;
                }
            }
        } // end DDeviceAddress2

        /// <summary>
        /// Setting this calls UpdateValue, which reads the working copy rather than the new value.
        /// </summary>
        public DevAddress Address
        {
            get
            {
                return _devAddress;
            }
            set
            {
                _devAddress = value;
                UpdateValue();
            }
        } //end Address

        /// <summary>
        /// OKボタンの動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // アドレスタブ
            if (tabMain.SelectedIndex == 0)
            {
                //デバイスもしくはscan-list Noが未選択
                if (cmbConnectDriver.SelectedIndex == -1)
                {
                    // Clearing DialogResult keeps the dialog open so the user can pick a driver.
                    DProperty.ShowErrorBox(this, belnofen.rgp30.RGPObject.Properties.Resources.ERR_ENTER_SNBLORADDR);
                    // btnOK carries no DialogResult (Mono closes a modal dialog on it even when
                    // Click resets it), so the dialog stays open after the error box.
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // シンボルタブ
            if (tabMain.SelectedIndex == 1)
            {
                //シンボル未選択
                if (cmbSymbol.SelectedIndex == -1 || cmbSymbol.SelectedIndex == 0)
                {
                    // Index 0 is rejected along with -1; the code takes row 0 to be the blank
                    // entry InitSymbol adds to the list.
                    DProperty.ShowErrorBox(this, belnofen.rgp30.RGPObject.Properties.Resources.ERR_ENTER_SNBLORADDR);
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            if (cmbConnectDriver.SelectedItem != null)
            {

                // Only when the editor's Device reports Status true are the edits copied out;
                // otherwise the dialog still closes with OK and the caller's address is left as it
                // was.
                if (_child.Device.Status)
                {
                    DriverItem di = (DriverItem)cmbConnectDriver.SelectedItem;

                    // The caller gets a clone because _child is disposed when the form closes.
                    _devAddress.Device = (DialogDevice)_child.Device.Clone();
                    _devAddress.rgpDevice = di.rgpDevice;
                    _devAddress.ConnectDeviceNo = di.DriverNo;
                    _devAddress.SymbolName = cmbSymbol.Text;
                    // True whenever OK is pressed on the symbol tab, even though the device data
                    // here comes from the driver editor.
                    _devAddress.IsSymbol = (tabMain.SelectedIndex != 0);
                    _devAddress.IsExpression = false;

                    RGPWorkspace.SetDirty();
                }
                else
                {
                    this.DialogResult = DialogResult.OK; // UIでチェックを行わない
                }
            }
            else
            {
                // エクスプレッションなので入力なし
                _devAddress.SymbolName = cmbSymbol.Text;
                // Reached only on the symbol tab, since tab 0 already rejects an empty driver
                // selection. UpdateValue leaves the driver unselected for an EDGE_CONTACT symbol,
                // so here only the symbol name and flags are stored, not a device.
                _devAddress.IsSymbol = (tabMain.SelectedIndex != 0);
                _devAddress.IsExpression = true;

                RGPWorkspace.SetDirty();
            }
            this.DialogResult = DialogResult.OK;

        } // end btnOK_Click

        /// <summary>
        /// ⼩画⾯の⾒た⽬を設定する
        /// </summary>
        private void UpdateValue()
        {
            DriverItem find_di = null;

            // 変数データの場合、エクスプレッションのときもある

            int no = -1;

            // An EDGE_CONTACT symbol (IsSymbol and IsExpression both true) skips the search, so no
            // driver is selected.
            if (!(this._devAddressTmp.IsSymbol && this._devAddressTmp.IsExpression))
            {
                // SlaveNoを探索
                foreach (var item in cmbConnectDriver.Items)
                {
                    // Counts every item, not only matches, so no ends as the index of the matching
                    // item.
                    no++;

                    if (item.GetType() == typeof(DriverItem)
                        && _devAddressTmp != null)
                    {
                        if (((DriverItem)item).DriverNo == _devAddressTmp.ConnectDeviceNo)
                        {
                            find_di = (DriverItem)item;
                            break;
                        }
                    }
                }
            }

            if (find_di != null)
            {
                // For example, with items whose DriverNo values are 3, 5 and 7 and a
                // ConnectDeviceNo of 5, the loop stops at no = 1.
                cmbConnectDriver.SelectedIndex = no;
            }
            else
            {
                // Also covers a ConnectDeviceNo that matches no item; in that case no has run to
                // the last index, and it is ignored.
                cmbConnectDriver.SelectedIndex = -1; // エクスプレッションの場合は、変数が選択されない(送信装置でエクスプレッションの値が取得される)
            }

        } // end UpdateValue


        /// <summary>
        /// パネル上のコントロールを交換
        /// </summary>
        /// <param name="item"></param>
        private void ChangeChiled(DriverItem item)
        {
            // 初期化
            if (pnlConteiner.HasChildren)
            {
                // Disposes the old editor controls before the panel is emptied, so they are not
                // left in memory after they are detached.
                foreach (Control item1 in pnlConteiner.Controls)
                {
                    if (item1 is CtlDeviceAddress)
                    {
                        (item1 as CtlDeviceAddress).Dispose();
                    }
                }
                pnlConteiner.Controls.Clear();
            }

            if (item != null && _devAddressTmp != null)
            {
                // The editor control type depends on the selected driver's code, so a new instance
                // is created for every selection.
                _child = DriverInfo.GetDeviceAddressControlByDrivercode(item.rgpDevice.Driver.DriverCode);
                DialogDevice tmp_dev = (DialogDevice)_devAddressTmp.Device.Clone();
                // Only the clone given to the editor is remapped from 4098 to 2; _devAddressTmp
                // keeps its own code.
                if (tmp_dev.DeviceCode == 4098)
                {
                    tmp_dev.DeviceCode = 2;
                }

                _child.Device = tmp_dev;
                _child.Dock = DockStyle.Fill;

                pnlConteiner.Controls.Add(_child);
            }

        } // end ChangeChiled

        private void _child_PropertyChanged(object sender, EventArgs e)
        {
            if (cmbConnectDriver.SelectedIndex != -1)
            {
                DriverItem di = (DriverItem)cmbConnectDriver.SelectedItem;

                string tmp = string.Format(_child.ToString(), "S" + di.DriverNo + ":");

                string disp = DriverInfo.GetDeviceString(
                    _devAddressTmp.DeviceCode,
                    _devAddressTmp.ConnectDeviceNo,
                    _devAddressTmp.AccessType,
                    _devAddressTmp.DeviceCode, _devAddressTmp.Device.No, _devAddressTmp.BitPosition);
            }

        } // end _child_PropertyChanged

        private void InitList()
        {
            RGPWorkspace context = RGPWorkspace.GetContext();
            if (context != null)
            {
                List<DriverItem> pl = new List<DriverItem>();
                foreach(RGPDevice rgpdevice in context.Project.Devices.Children.Values)
                {
                    // Devices whose DriverCode is -1 are left out of the list.
                    if( rgpdevice.Driver.DriverCode != -1 )
                    {
                        DriverItem item = new DriverItem();
                        item.DriverNo = rgpdevice.DriverNo;
                        item.rgpDevice = rgpdevice;
                        item.DeviceName = rgpdevice.ToString();

                        pl.Add(item);
                    }
                }

                // DeviceName is the text shown and DriverNo the value; UpdateValue matches drivers
                // against ConnectDeviceNo by DriverNo.
                cmbConnectDriver.DisplayMember = "DeviceName";
                cmbConnectDriver.ValueMember = "DriverNo";
                // Rebinding replaces the whole list. When called again from
                // cmbSymbol_SelectedIndexChanged, the selection change reaches ChangeChiled, which
                // rebuilds the editor from the updated working copy.
                cmbConnectDriver.DataSource = pl;

                if (pl.Count > 0)
                {
                    cmbConnectDriver.SelectedIndex = 0; // ⼀番先頭をみる
                }
            }
        }

        private void InitSymbol(int stype)
        {
            // Unlike InitList, this method does not check context for null.
            RGPWorkspace context = RGPWorkspace.GetContext();

            // RGP6_NではNGマニュアルアドレスへの書込みは禁⽌
            if ((context.Project.Model == ModelEnum.RGP6_G || context.Project.Model == ModelEnum.RGP6_N))
            {
                // Clears bits 2 and 4. For example, 255 becomes 249, so the system type "1" drops
                // out of the SymbolType filter; bit 4 is not one of the bits tested below.
                stype = ( ( stype & 0xFFFFD ) 
                          & 0xFFFFB );
            }

            int at = -1;
            string subQuery = "";
            List<string> wheres = new List<string>();

            // The access types are bit flags, where each combined type is the OR of its parts (IU8
            // 6 = 2|4, IU16 24 = 8|16, IU32 96 = 32|64). A single type therefore also matches
            // symbols of its combined type, and a combined type matches any of its parts. at also
            // fills the blank row's AccessType.
            switch ( _devAddressTmp.AccessType)
            {
                case AccessType.Bit:
                    at = 1;
                    wheres.Add("(AccessType=1)");
                    break;

                case AccessType.I8:
                    at = 2;
                    wheres.Add("(AccessType=2 or AccessType=6)");
                    break;

                case AccessType.U8:
                    at = 4;
                    wheres.Add("(AccessType=4 or AccessType=6)");
                    break;

                case AccessType.IU8:
                    at = 6;
                    wheres.Add("(AccessType=2 or AccessType=4 or AccessType=6)");
                    break;

                case AccessType.I16:
                    at = 8;
                    wheres.Add("(AccessType=8 or AccessType=24)");
                    break;

                case AccessType.U16:
                    at = 16;
                    wheres.Add("(AccessType=16 or AccessType=24)");
                    break;

                case AccessType.IU16:
                    at = 24;
                    wheres.Add("(AccessType=8 or AccessType=16 or AccessType=24)");
                    break;

                case AccessType.I32:
                    at = 32;
                    wheres.Add("(AccessType=32 or AccessType=96)");
                    break;

                case AccessType.U32:
                    at = 64;
                    wheres.Add("(AccessType=64 or AccessType=96)");
                    break;

                case AccessType.IU32:
                    at = 96;
                    wheres.Add("(AccessType=32 or AccessType=64 or AccessType=96)");
                    break;

                case AccessType.Float:
                    at = 128;
                    wheres.Add("(AccessType=128)");
                    break;


                default:
                    // With an unknown access type, no AccessType condition is added and the blank
                    // row gets -1.
                    at = -1;
                    break;
            }

            // シンボル種別
            List<string> symbleTypes = new List<string>();
            if ((stype & 1) != 0)
            {
                symbleTypes.Add("0");
            }
            if ((stype & 2) != 0)
            {
                symbleTypes.Add("1");
            }
            if ((stype & 16) != 0)
            {
                symbleTypes.Add("9");
            }

            // When the mask has none of bits 1, 2 or 16, no SymbolType condition is added, so
            // symbols of all types are listed.
            if (symbleTypes.Count > 0)
            {
                // Builds, for example, "(SymbolType in (0,1,9))"; the closing parenthesis is added
                // outside the format.
                wheres.Add(string.Format("(SymbolType in ({0})", string.Join(",", symbleTypes)) + ")");
            }

            //forcetype
            if (_devAddressTmp.Mode == 0)
            {
                // Mode 0 accepts IOMode 1 or 3, mode 1 accepts 2 or 3, mode 2 accepts only 3, and
                // any other mode adds no condition.
                wheres.Add("(IOMode in (1,3))");
            }
            else if (_devAddressTmp.Mode == 1)
            {
                wheres.Add("(IOMode in (2,3))");
            }
            else if (_devAddressTmp.Mode == 2)
            {
                wheres.Add("(IOMode=3)");
            }

            // 検索条件
            if (wheres.Count > 0)
            {
                // For example, Bit access, a mask of 255 on a non-RGP6 model and Mode 0 give "
                // where ((AccessType=1) and (SymbolType in (0,1,9)) and (IOMode in (1,3))) ".
                subQuery = string.Format(" where ({0}) ", string.Join(" and ", wheres));
            }


            // 検索条件にマッチするデバイスを取得
            System.Text.StringBuilder queryString = new System.Text.StringBuilder();
            // 空白オブジェクト
            queryString.Append("select ");
            // A row of constants selected from vSymbol gives one copy per vSymbol row, and union
            // reduces them to one blank entry. If vSymbol is empty, no blank row appears at all.
            queryString.Append("'' as SymbolName,'' as SlaveID ,0 as SlaveNo, {0} as AccessType, -1 as DeviceCode,0 as AddressPos,0 as BitPos,'' as Comment, 0 as SymbolType, 0 as IOMode  ");
            queryString.Append("from vSymbol ");
            queryString.Append("union ");
            queryString.Append("select ");
            queryString.Append("SymbolName, SlaveID, SlaveNo, AccessType, DeviceCode, AddressPos, BitPos, Comment, SymbolType, IOMode ");
            queryString.Append("from vSymbol " + subQuery);
            string query = string.Format(queryString.ToString(), at);

            using (CursorEx cx = context.Database.GetCursorEx(query ))
            {
                cmbSymbol.DisplayMember = "SymbolName";
                cmbSymbol.ValueMember = "SymbolName";
                // Binds a copy of the cursor's table, so the combo's rows live in a separate
                // DataTable from the one the cursor holds.
                cmbSymbol.DataSource = cx.Table.Copy();
            }

        } // end InitSymbol


        #region " イベント処理 "

        private void cmbConnectDriver_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbConnectDriver.SelectedItem != null)
            {
                DriverItem di = (DriverItem)cmbConnectDriver.SelectedItem;

                this.ChangeChiled(di);
            }
        }

        private void cmbSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView drv = (DataRowView)cmbSymbol.SelectedItem;

            if (drv != null)
            {
                // Selection changes made while another tab is showing, such as during construction
                // or while the list is rebound, are ignored.
                if (this.tabMain.SelectedIndex != 1)
                {
                    return;
                }

                // SymbolType 9 is handled separately because such a symbol has no device data of
                // its own.
                if (Database.DBInt(drv["SymbolType"], -1) != 9) // EDGE_CONTACTシンボル以外
                {
                    // Missing columns default to -1 in the working copy.
                    _devAddressTmp.Device.SlaveNo = Database.DBInt(drv["SlaveNo"], -1);
                    _devAddressTmp.Device.DeviceCode = Database.DBInt(drv["DeviceCode"], -1);
                    _devAddressTmp.Device.DeviceAddress = Database.DBInt(drv["AddressPos"], -1);
                    _devAddressTmp.Device.Bit = Database.DBInt(drv["BitPos"], -1);

                    _devAddressTmp.IsSymbol = true;
                    _devAddressTmp.IsExpression = false;

                    // ANDs the row's flags with the caller's original access type, not the working
                    // copy's, so narrowing does not build up across selections. For example, IU16
                    // 24 & 16 gives U16.
                    int at = (int)_devAddress.Device.Accesstype;
                    at &= Database.DBInt(drv["AccessType"], 0);
                    _devAddressTmp.Device.Accesstype = (AccessType)at; // ビットフラグだからね
                }
                else  // EDGE_CONTACTシンボル
                {
                    _devAddressTmp.Device.SlaveNo = 0; // データが無いのでローカル
                    _devAddressTmp.Device.DeviceCode = 0; // データが無いので0
                    _devAddressTmp.Device.DeviceAddress = 0; //データが無いので0
                    _devAddressTmp.Device.Bit = 0; //あと、EDGE_CONTACTの場合はビットが無い

                    _devAddressTmp.IsSymbol = true;
                    // Marking it as an expression makes UpdateValue leave the driver unselected,
                    // which sends btnOK_Click down its expression branch.
                    _devAddressTmp.IsExpression = true;

                    int at = (int)_devAddress.Device.Accesstype;
                    at &= Database.DBInt(drv["AccessType"], 0);
                    _devAddressTmp.Device.Accesstype = (AccessType)at; // ビットフラグだからね
                }

                // シンボル選択時
                InitList();
                // 値の更新
                UpdateValue();
            }
        } // end cmbSymbol_SelectedIndexChanged

        #endregion

        private void DDeviceAddress_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_child != null)
            {
                // Disposes the editor still docked in the panel when the form closes.
                _child.Dispose();
            }
        }

        private void rbtn_CheckedChanged(object sender, EventArgs e)
        {
            RadioButtonEx rbtn = (RadioButtonEx)sender;
            // CheckedChanged fires for both the button being cleared and the one being set; only
            // the newly checked button re-queries. Its Value is passed as the mask without the
            // constructor's ignoreExp and ignoreSys masking.
            if (rbtn.Checked)
            {
                InitSymbol(rbtn.Value);
            }
        }

        /// <summary>
        /// Item type bound to cmbConnectDriver. It carries the driver number used for matching and
        /// the device that btnOK_Click stores in the address.
        /// </summary>
        public class DriverItem
        {
            public int DriverNo { get; set; }

            public RGPDevice rgpDevice { get; set; }

            public string DeviceName { get; set; }
        } // end DriverItem

    } // end DDeviceAddress2
} // end belnofen.rgp30.RGPObject.UI
