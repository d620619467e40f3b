/*
 * Shows which device addresses the open project uses, one device type at a time, as a grid of
 * colored cells. Picking a folder rebuilds the driver combo, and picking a driver rebuilds the
 * device-type combo. A type change then refills `_tbl` through
 * `RefreshUsedAddress`/`SetUsedAddress` and resizes the virtual upper list in
 * `RefreshAddressList`. Upper rows are built on demand in `lvAddress_RetrieveVirtualItem`, which
 * reads `_tbl` by `OrgAddr`. Selecting a row lists its matching `_tbl` rows in the lower pane, and
 * double-clicking one of those raises `AddressDoubleClicked` with its parts ID. The two ignore
 * flags mute the change handlers while a combo is being rebound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.Controls
{
    public partial class UVAddressList : UserControl
    {
        /// <summary>下ペインのダブルクリックイベント</summary>
        [Category("UVAddressList"), Description("アドレス(下ペイン)がダブルクリックされたときに発生します。")]
        public event Action<object, string> AddressDoubleClicked;

        /// <summary>
        /// Set while `RefreshDeviceCombo` rebinds `tcmbDevice`, so the change events raised by the
        /// rebind are ignored. The handler then runs only for the explicit -1/0 reset made after
        /// the flag is cleared.
        /// </summary>
        private bool ignoreDevice = false;
        /// <summary>
        /// Same role as `ignoreDevice`, but for `tcmbType` while `RefreshDeviceTypeCombo` replaces
        /// its DataSource.
        /// </summary>
        private bool ignoreDeviceType = false;
        /// <summary>
        /// The last type index accepted by `tcmbType_SelectedIndexChanged`.
        /// `lvAddress_RetrieveVirtualItem` puts the combo back to this index if it has moved,
        /// before it reads the selected device type.
        /// </summary>
        private int backup_tcmbType_index = 0;

        /// <summary>
        /// Holds one row per used address for the current driver and device type, plus the extra
        /// rows `SetUsedAddress` adds for multi-word accesses and for masks spilling into later
        /// rows. Lookups match on DriverCode, DeviceCode and OrgAddr, where OrgAddr is the offset
        /// of a grid row's first address from the device's Min.
        /// </summary>
        DataTable _tbl = new DataTable("DevAddress");

        public UVAddressList()
        {
            InitializeComponent();

            // `SetUsedAddress` adds rows by position, so these thirteen columns must stay in the
            // same order as its object arrays. Filters and lookups elsewhere use the column names
            // exactly as written here.
            _tbl.Columns.Add("ObjectType", typeof(string));
            _tbl.Columns.Add("ObjectCode", typeof(string));
            _tbl.Columns.Add("ObjectName", typeof(string));
            _tbl.Columns.Add("PartstCode", typeof(string));
            _tbl.Columns.Add("PartsName", typeof(string));
            _tbl.Columns.Add("AddressName", typeof(string));
            _tbl.Columns.Add("DriverCode", typeof(int));
            _tbl.Columns.Add("DeviceCode", typeof(int));
            _tbl.Columns.Add("AccessType", typeof(int));
            _tbl.Columns.Add("AddressPos", typeof(int));
            _tbl.Columns.Add("BitPos", typeof(int));
            _tbl.Columns.Add("OrgAddr", typeof(int));
            _tbl.Columns.Add("BitsValue", typeof(long));
        }

        public void Clear()
        {
            // Can be called from any thread; when off the UI thread it re-runs itself there
            // through `Invoke` and returns.
            if (InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate () { this.Clear(); });
                return;
            }

            // Going through -1 raises `SelectedIndexChanged` even when index 0 was already
            // selected, so the driver combo is always rebuilt.
            tcmbFolder.SelectedIndex = -1;
            tcmbFolder.SelectedIndex = 0;
            // Driver code 1 matches the first row that `RefreshDeviceCombo` puts in the driver
            // combo.
            RefreshDeviceTypeCombo(1);

            // `_tbl` must be filled before the list is resized, because rows are drawn on demand
            // from `_tbl`.
            this.RefreshUsedAddress();
            this.RefreshAddressList();
        }

        private void RefreshDeviceCombo()
        {
            ignoreDevice = true;

            // The driver combo's table starts with value 1 and the `CAP_RGP` caption. It then gets
            // every driver from the converter list whose key is greater than zero, in the list's
            // key order.
            SortedList<int, string> list = RGPObject.ListValueConvertor.kvList[(int)RGPObject.ListValueConvertor.ListTypeEnum.DriverList];
            DataTable dtb = new DataTable();
            dtb.Columns.Add("Value", typeof(int));
            dtb.Columns.Add("Display", typeof(string));
            dtb.Rows.Add(new object[] { 1, Properties.Resources.CAP_RGP });
            foreach (KeyValuePair<int, string> pair in list)
            {
                if (pair.Key > 0)
                    dtb.Rows.Add(new object[] { pair.Key, pair.Value });
            }
            // The items become `DataRowView`s, so elsewhere `[0]` reads the Value column (the
            // driver code) and `[1]` reads the Display text.
            tcmbDevice.ComboBox.DataSource = dtb;
            tcmbDevice.ComboBox.DisplayMember = "Display";
            tcmbDevice.ComboBox.ValueMember = "Value";

            ignoreDevice = false;

            // Runs after the flag is cleared, so the -1/0 reset fires the handler once and loads
            // the device types for the first driver.
            if (tcmbDevice.ComboBox.Items.Count > 0)
            {
                tcmbDevice.ComboBox.SelectedIndex = -1;
                tcmbDevice.ComboBox.SelectedIndex = 0;
            }
        }

        private void RefreshDeviceTypeCombo()
        {
            // Precondition: a driver row is selected. If no row is selected, the cast yields null
            // and indexing it throws. The only caller checks `SelectedIndex >= 0` first. `DBInt`
            // falls back to -1.
            int driverCode = RGPData.Database.DBInt(
                ((DataRowView)tcmbDevice.ComboBox.SelectedItem)[0], -1);

            RefreshDeviceTypeCombo(driverCode);
        }

        private void RefreshDeviceTypeCombo(int driverCode)
        {
            ignoreDeviceType = true;

            // Clones the returned array and passes each entry to the `DeviceInformation`
            // constructor, so the combo binds to a new array of new objects rather than to the
            // array the device list returned.
            SlaveDriver.Common.DeviceInformation[] dataSrc = (SlaveDriver.Common.DeviceInformation[])
                SlaveDriver.DeviceList.CDeviceList.GetDeviceInformationByDrivercode(driverCode).Clone();
            SlaveDriver.Common.DeviceInformation[] dataTgt = new SlaveDriver.Common.DeviceInformation[dataSrc.Length];

            for (int i = 0; i < dataTgt.Length; i++)
            {
                dataTgt[i] = new SlaveDriver.Common.DeviceInformation(dataSrc[i]);
            }

            // Display and value members are set before the DataSource, while `ignoreDeviceType`
            // still mutes the handler.
            tcmbType.ComboBox.DisplayMember = "DeviceName";
            tcmbType.ComboBox.ValueMember = "DeviceCode";
            tcmbType.ComboBox.DataSource = dataTgt;

            ignoreDeviceType = false;
            

            // The forced -1/0 change runs `tcmbType_SelectedIndexChanged`, which records the index
            // and refreshes `_tbl` and the grid for the first type.
            if (tcmbType.ComboBox.Items.Count > 0)
            {
                tcmbType.ComboBox.SelectedIndex = -1;
                tcmbType.ComboBox.SelectedIndex = 0;
            }
        }

        private void RefreshAddressList()
        {
            // Returns without touching the list unless a folder, a driver and a type are all
            // selected. Nothing is rebuilt unless the driver code is positive as well.
            if (tcmbFolder.SelectedIndex < 0) return;

            if (tcmbDevice.ComboBox.SelectedIndex == -1) return;
            if (tcmbType.ComboBox.SelectedIndex == -1) return;

            int driverCode = RGPData.Database.DBInt(
                ((DataRowView)tcmbDevice.ComboBox.SelectedItem)[0], -1);

            SlaveDriver.Common.DeviceInformation deviceInformation =
                (SlaveDriver.Common.DeviceInformation)tcmbType.ComboBox.SelectedItem;
            if (driverCode > 0 && deviceInformation != null)
            {
                this.lvAddress.BeginUpdate();
                try
                {
                    // The row count is zeroed first so no rows are fetched while the columns are
                    // being rebuilt.
                    this.lvAddress.VirtualListSize = 0;
                    this.lvAddress.Columns.Clear();
                    ColumnHeader ch = lvAddress.Columns.Add("Address");
                    // A "Word" column is added only when DeviceLength is over 2, and the Address
                    // column is then widened to 80. Otherwise the Address column itself gets width
                    // 60.
                    if (deviceInformation.DeviceLength > 2)
                    {
                        ch.Width = 80;
                        ch = lvAddress.Columns.Add("Word");
                    }
                    ch.Width = 60;

                    int colCount = 0;
                    // Bit devices (length 1) and length-16 devices both get 16 cell columns;
                    // others get one per DeviceLength unit. For example, length 1 gives Address
                    // plus 16 columns (17 in all), and length 16 gives Address, Word and 16
                    // columns (18 in all).
                    if (deviceInformation.DeviceLength == 1 || deviceInformation.DeviceLength == 16)
                    {
                        colCount = 16;
                    }
                    else
                    {
                        colCount = deviceInformation.DeviceLength;
                    }
                    for (int i = 0; i < colCount; i++)
                    {
                        ch = this.lvAddress.Columns.Add(" +" + i.ToString("00"));
                        ch.Width = 50;
                    }

                    // The Min..Max range is inclusive. On bit devices each row holds 16 addresses,
                    // rounded up: Min 0 and Max 99 give 100 addresses, 100 / 16 = 6 remainder 4,
                    // so 7 rows.
                    int addrCount = deviceInformation.Max - deviceInformation.Min + 1;
                    if (deviceInformation.DeviceLength == 1)
                    {
                        if (addrCount % 16 > 0)
                            addrCount = addrCount / 16 + 1;
                        else
                            addrCount = addrCount / 16;
                    }
                    this.lvAddress.VirtualListSize = addrCount;

                    // The detail pane is emptied. A previously selected row is re-selected only if
                    // it still falls inside the new row count.
                    lvDetail.Items.Clear();
                    int selectedIndex = -1;
                    if (lvAddress.SelectedIndices.Count > 0) selectedIndex = lvAddress.SelectedIndices[0];
                    lvAddress.SelectedIndices.Clear();
                    if (selectedIndex >= 0 && selectedIndex < addrCount)
                    {
                        this.lvAddress.SelectedIndices.Add(selectedIndex);
                        this.lvAddress.Items[0].EnsureVisible();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while rebuilding is shown as a message box. `EndUpdate` still
                    // runs afterwards because it sits outside the try.
                    MessageBox.Show(ex.Message);
                }

                this.lvAddress.EndUpdate();
            }
        }

        private void RefreshUsedAddress()
        {
            // The table is emptied first, so it stays empty whenever a folder, driver or type is
            // missing.
            _tbl.Rows.Clear();

            int folderIndex = tcmbFolder.SelectedIndex;
            if (folderIndex < 0) return;

            if (tcmbDevice.ComboBox.SelectedIndex == -1) return;
            if (tcmbType.ComboBox.SelectedIndex == -1) return;

            int driverCode = RGPData.Database.DBInt(
                ((DataRowView)tcmbDevice.ComboBox.SelectedItem)[0], -1);
            SlaveDriver.Common.DeviceInformation deviceInformation =
                (SlaveDriver.Common.DeviceInformation)tcmbType.ComboBox.SelectedItem;

            // Walks the project's reads, then the folder's reads, then each screen's reads, then
            // each part's read, interlock and write addresses. Every address goes through
            // `SetUsedAddress`, which keeps only those matching the selected driver and type.
            RGPProject proj = RGPWorkspace.GetContext().Project;
            //プロジェクト配下
            foreach (DevAddress _addr in proj.GetReadAddresses())
            {
                // A symbol holding an expression is recalculated and expanded with
                // `GetDevAddresses`. Each resulting address is recorded with the symbol name added
                // to its label; any other address is recorded as it is.
                if (_addr.IsSymbol && _addr.IsExpression)
                {
                    _addr.RecalcAddress();
                    foreach (DevAddress _da in DevAddress.GetDevAddresses(_addr, true))
                    {
                        this.SetUsedAddress(driverCode, deviceInformation, _da, "Project", "", "Project", "", "[R][" + _addr.SymbolName + "] ");
                    }
                }
                else
                {
                    this.SetUsedAddress(driverCode, deviceInformation, _addr, "Project", "", "Project", "", "[R] ");
                }
            }
            //フォルダ配下
            RGPFolder folder = (RGPFolder)proj.Applications.Children.Values[folderIndex];
            foreach (DevAddress _addr in folder.GetReadAddresses())
            {
                if (_addr.IsSymbol && _addr.IsExpression)
                {
                    _addr.RecalcAddress();
                    foreach (DevAddress _da in DevAddress.GetDevAddresses(_addr, true))
                    {
                        this.SetUsedAddress(driverCode, deviceInformation, _da, "Folder", folder.UID, folder.ToString(), "", "[R][" + _addr.SymbolName + "] ");
                    }
                }
                else
                {
                    this.SetUsedAddress(driverCode, deviceInformation, _addr, "Folder", folder.UID, folder.ToString(), "", "[R] ");
                }
            }
            //画面配下
            foreach (RGPScreen screen in folder.Screens.Children.Values)
            {
                //スクリーン直下のリード
                foreach (DevAddress _addr in screen.GetReadAddresses())
                {
                    if (_addr.IsSymbol && _addr.IsExpression)
                    {
                        _addr.RecalcAddress();
                        foreach (DevAddress _da in DevAddress.GetDevAddresses(_addr, true))
                        {
                            this.SetUsedAddress(driverCode, deviceInformation, _da, "Screen", screen.UID, screen.ToString(), "", "[R][" + _addr.SymbolName + "] ");
                        }
                    }
                    else
                    {
                        this.SetUsedAddress(driverCode, deviceInformation, _addr, "Screen", screen.UID, screen.ToString(), "", "[R] ");
                    }
                }

                //パーツ
                foreach (RGPParts parts in screen.GetPartsList(false))
                {
                    foreach (DevAddress _addr in parts.GetReadAddresses())
                    {
                        if (_addr.IsSymbol && _addr.IsExpression)
                        {
                            _addr.RecalcAddress();
                            foreach (DevAddress _da in DevAddress.GetDevAddresses(_addr, true))
                            {
                                this.SetUsedAddress(driverCode, deviceInformation, _da, "Screen", screen.UID, screen.Name, parts.UID, "[R][" + _addr.SymbolName + "] " + parts.ToString());
                            }
                        }
                        else
                        {
                            this.SetUsedAddress(driverCode, deviceInformation, _addr, "Screen", screen.UID, screen.Name, parts.UID, "[R] " + parts.ToString());
                        }
                    }
                    // Interlock addresses are expanded once by `GetDevAddresses`, then any symbol
                    // expression among them is expanded again.
                    foreach (DevAddress _addr in DevAddress.GetDevAddresses(parts.GetInterlockAddresse(), true))
                    {
                        if (_addr.IsSymbol && _addr.IsExpression)
                        {
                            _addr.RecalcAddress();
                            foreach (DevAddress _da in DevAddress.GetDevAddresses(_addr, true))
                            {
                                this.SetUsedAddress(driverCode, deviceInformation, _da, "Screen", screen.UID, screen.Name, parts.UID, "[I][" + _addr.SymbolName + "] " + parts.ToString());
                            }
                        }
                        else
                        {
                            this.SetUsedAddress(driverCode, deviceInformation, _addr, "Screen", screen.UID, screen.Name, parts.UID, "[I] " + parts.ToString());
                        }
                    }
                    // Write addresses are recorded as they come, with no symbol expansion and a
                    // "[W]" label.
                    foreach (DevAddress _addr in parts.GetWriteAddresses())
                    {
                        this.SetUsedAddress(driverCode, deviceInformation, _addr, "Screen", screen.UID, screen.Name, parts.UID, "[W] " + parts.ToString());
                    }
                }
            }
        }

        private void SetUsedAddress(int driverCode, SlaveDriver.Common.DeviceInformation deviceInformation, DevAddress addr, string ObjType, string objID, string objName, string pID, string pName)
        {
            // Adds nothing unless the address's driver (looked up from its slave number) and
            // device code match the selection. OrgAddr marks the grid row, and BitsValue holds the
            // mask of that row's cells the address covers.
            int addrCount = 0;
            int bitCount = 0;
            int orgAddr = 0;
            long bits = 0;
            long bits16 = 0;
            long bits32 = 0;

            // The word count and bit width of the access type drive the extra rows and the mask
            // width below.
            addrCount = SlaveDriver.Common.Utility.WordLength(addr.Device.Accesstype);
            bitCount = SlaveDriver.Common.Utility.BitLength(addr.Device.Accesstype);

            addr.RecalcAddress();

            if (RGPWorkspace.GetDriverCode(addr.SlaveNo) == driverCode && addr.DeviceCode == deviceInformation.DeviceCode)
            {
                if (deviceInformation.DeviceLength == 1)
                {
                    // On bit devices, OrgAddr is the offset rounded down to a multiple of 16. For
                    // example, with Min 0 and Address 37: temp is 37, OrgAddr is 32, and a bit
                    // access gives mask `1 << 5` = 0x20, which is column +05.
                    int temp = addr.Address - deviceInformation.Min;
                    orgAddr = temp - (temp % 16);
                    if (addr.AccessType == SlaveDriver.Common.AccessType.Bit)
                    {
                        bits = 1L << (temp % 16);
                    }
                    else
                    {
                        // The mask is 8 bits wide up to 8 bits, otherwise 16 bits, plus another 16
                        // bits for each 16 bits beyond the first. So 32 bits loops once and gives
                        // 0xFFFFFFFF.
                        long val = 0xFF;
                        if (bitCount > 8) val = 0xFFFF;
                        for (int i = 0; i < (bitCount / 16) - 1; i++)
                        {
                            val = (val << 16) + 0xFFFF;
                        }
                        // The shifted mask can spill past a 16-cell row. Any part beyond 32 bits
                        // goes to `bits32` (two rows on), then any part beyond 16 goes to `bits16`
                        // (next row). For example, 16 bits at temp 37 gives 0x1FFFE0, which splits
                        // into row 32 = 0xFFE0 and row 48 = 0x1F.
                        bits = val << (temp % 16);
                        if (bits > 0xFFFFFFFF)
                        {
                            bits32 = bits >> 32;
                            bits &= 0xFFFFFFFF;
                        }
                        if (bits > 0xFFFF)
                        {
                            bits16 = bits >> 16;
                            bits &= 0xFFFF;
                        }
                    }
                }
                else
                {
                    // On other devices each address is its own row. Only bit access sets a cell
                    // (the bit at BitPosition); word accesses keep mask 0 and show only through
                    // the Word column's color.
                    orgAddr = addr.Address - deviceInformation.Min;
                    if (addr.AccessType == SlaveDriver.Common.AccessType.Bit)
                    {
                        bits = (uint)(1 << addr.BitPosition);
                    }
                    else
                    {
                        bits = 0;
                    }
                }
                _tbl.Rows.Add(new object[] {
                    ObjType,
                    objID,
                    objName,
                    pID,
                    pName,
                    addr.ToString(),
                    driverCode,
                    addr.DeviceCode,
                    (int)addr.AccessType,
                    addr.Address,
                    addr.BitPosition,
                    orgAddr,
                    bits
                    });

                // For length-16 devices, a non-bit access adds one more row for each further word
                // it spans, at OrgAddr + 1, + 2 and so on. These rows carry the same mask.
                if (deviceInformation.DeviceLength == 16 && addr.AccessType != SlaveDriver.Common.AccessType.Bit)
                {
                    for (int i = 0; i < addrCount - 1; i++)
                    {
                        _tbl.Rows.Add(new object[] {
                            ObjType,
                            objID,
                            objName,
                            pID,
                            pName,
                            addr.ToString(),
                            driverCode,
                            addr.DeviceCode,
                            (int)addr.AccessType,
                            addr.Address + (i + 1),
                            addr.BitPosition,
                            orgAddr + (i + 1),
                            bits
                            });
                    }
                }
                // `bits16` and `bits32` are only set in the bit-device branch. Offsets 0x10 and
                // 0x20 are the next one and two 16-address rows.
                if (bits16 > 0)
                {
                    _tbl.Rows.Add(new object[] {
                        ObjType,
                        objID,
                        objName,
                        pID,
                        pName,
                        addr.ToString(),
                        driverCode,
                        addr.DeviceCode,
                        (int)addr.AccessType,
                        addr.Address + 0x10,
                        addr.BitPosition,
                        orgAddr + 0x10,
                        bits16
                        });
                }
                if (bits32 > 0)
                {
                    _tbl.Rows.Add(new object[] {
                        ObjType,
                        objID,
                        objName,
                        pID,
                        pName,
                        addr.ToString(),
                        driverCode,
                        addr.DeviceCode,
                        (int)addr.AccessType,
                        addr.Address + 0x20,
                        addr.BitPosition,
                        orgAddr + 0x20,
                        bits32
                        });
                }
            }
        }

        private void UVAddressList_Load(object sender, EventArgs e)
        {

            // Skipped in the designer. Resetting the folder through -1 fires its handler, which
            // builds the driver combo.
            if (this.DesignMode) return;
            tcmbFolder.SelectedIndex = -1;
            tcmbFolder.SelectedIndex = 0;

            //lvAddress(アドレス読み出しの一番へりの部分)を仮想リストモードにして、イベントハンドラを登録
            this.lvAddress.VirtualMode = true;
            // Virtual mode is switched on here at run time, so rows come only from
            // `lvAddress_RetrieveVirtualItem`, starting with none.
            this.lvAddress.VirtualListSize = 0;
            this.lvAddress.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.lvAddress_RetrieveVirtualItem);

            // Loads the device types of driver 1, which selects the first type and fills the grid.
            RefreshDeviceTypeCombo(1);
        }

        private void lvAddress_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Puts the type combo back to the last accepted index if it has moved, so the row is
            // drawn for the type that `_tbl` was built for.
            if (backup_tcmbType_index != tcmbType.ComboBox.SelectedIndex)
            {
                tcmbType.ComboBox.SelectedIndex = backup_tcmbType_index;
            }
            try
            {
                if (!this.DesignMode)
                {
                    int folderCode = this.tcmbFolder.SelectedIndex;

                    int driverCode = RGPData.Database.DBInt(
                        ((DataRowView)this.tcmbDevice.ComboBox.SelectedItem)[0], -1);

                    SlaveDriver.Common.DeviceInformation deviceInformation =
                        (SlaveDriver.Common.DeviceInformation)this.tcmbType.ComboBox.SelectedItem;

                    if (deviceInformation != null)
                    {
                        int addrStep = 0;
                        int colCount = 0;
                        if (deviceInformation.DeviceLength == 1)
                        {
                            addrStep = 16;
                            colCount = 16;
                        }
                        else
                        {
                            addrStep = 1;
                            colCount = deviceInformation.DeviceLength;
                        }
                        // Row index times the row step, plus Min, gives the row's first address.
                        // It is shown after the device name in the base given by `Disp`, in upper
                        // case: in base 16, address 32 shows as "20".
                        int startAddr = e.ItemIndex * addrStep + deviceInformation.Min;
                        ListViewItem item = new ListViewItem();
                        item.Text = string.Format("{0}{1}", deviceInformation.DeviceName,
                            Convert.ToString(startAddr, (int)deviceInformation.Disp).ToUpper());
                        item.UseItemStyleForSubItems = false;
                        ListViewItem.ListViewSubItem subItem;

                        // `_tbl` is matched on the offset from Min, the same value
                        // `SetUsedAddress` stored in OrgAddr.
                        String filter = String.Format("DriverCode={0} and DeviceCode={1} and OrgAddr={2}",
                            driverCode, deviceInformation.DeviceCode, startAddr - deviceInformation.Min);
                        DataRow[] rows = _tbl.Select(filter);

                        // The Word cell turns light green if any matching row has an AccessType
                        // other than 1.
                        if (deviceInformation.DeviceLength > 2)
                        {
                            subItem = item.SubItems.Add("");
                            Color _c = Color.White;
                            foreach (DataRow row in rows)
                            {
                                if (RGPData.Database.DBInt(row["AccessType"], -1) != 1)
                                    _c = Color.LightGreen;
                            }
                            subItem.BackColor = _c;
                        }

                        // The masks of all matching rows are ORed together. Cell i turns light
                        // green when bit i of the result is set.
                        long bits = 0;
                        foreach (DataRow row in rows)
                        {
                            bits = bits | RGPData.Database.DBLng(row["BitsValue"], 0);
                        }

                        for (int i = 0; i < colCount; i++)
                        {
                            subItem = item.SubItems.Add("");
                            if ((bits & (1L << i)) != 0L)
                            {
                                subItem.BackColor = Color.LightGreen;
                            }
                            else
                            {
                                subItem.BackColor = Color.White;
                            }
                        }
                        // If the built cells don't match the current column count, the row is
                        // replaced with blank cells, one per column.
                        if (this.lvAddress.Columns.Count != item.SubItems.Count)
                        {
                            ListViewItem.ListViewSubItem[] subItems = new ListViewItem.ListViewSubItem[this.lvAddress.Columns.Count];
                            for (int i = 0; i < subItems.Length; i++)
                            {
                                subItems[i] = new ListViewItem.ListViewSubItem();
                            }
                            item.SubItems.Clear();
                            item.SubItems.AddRange(subItems);
                        }
                        // Any failure while building or handing over the row is swallowed, so a
                        // bad row never raises out of the event.
                        try
                        {
                            e.Item = item;
                            e.Item.Selected = false;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            
        }

        private void tbtnRefresh_Click(object sender, EventArgs e)
        {
            // The same order as a type change: refill `_tbl`, then rebuild the grid.
            if (this.DesignMode) return;
            this.RefreshUsedAddress();
            this.RefreshAddressList();
        }

        private void tcmbFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            // Rebuilds the driver combo, which cascades to the type combo and the grid.
            this.RefreshDeviceCombo();
        }

        private void tcmbDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            // Ignores events raised while the combo is rebound, and changes to no selection.
            if (this.ignoreDevice) return;
            if (tcmbDevice.ComboBox.SelectedIndex < 0) return;

            this.RefreshDeviceTypeCombo();
        }

        private void tcmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            if (this.ignoreDeviceType) return;
            if (tcmbType.ComboBox.SelectedIndex < 0) return;

            // Remembered so `lvAddress_RetrieveVirtualItem` can restore this type if the combo
            // drifts.
            backup_tcmbType_index = tcmbType.ComboBox.SelectedIndex;


            this.RefreshUsedAddress();
            this.RefreshAddressList();
        }

        private void lvAddress_Click(object sender, EventArgs e)
        {
        }

        private void lvAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            // The lower pane is always cleared first, so it stays empty when no row is selected.
            this.lvDetail.Items.Clear();
            if (this.lvAddress.SelectedIndices.Count == 0) return;

            int index = this.lvAddress.SelectedIndices[0];
            int folderCode = this.tcmbFolder.SelectedIndex;

            DataRowView driver = (DataRowView)this.tcmbDevice.ComboBox.SelectedItem;

            SlaveDriver.Common.DeviceInformation deviceInformation =
                (SlaveDriver.Common.DeviceInformation)this.tcmbType.ComboBox.SelectedItem;

            if (deviceInformation != null && driver != null)
            {
                int addrStep = 0;
                int colCount = 0;
                if (deviceInformation.DeviceLength == 1)
                {
                    addrStep = 16;
                    colCount = 16;
                }
                else
                {
                    addrStep = 1;
                    colCount = deviceInformation.DeviceLength;
                }
                // Row index times the step is already the offset from Min, the value stored in
                // OrgAddr. On a bit device, row 2 is offset 32.
                int startAddr = index * addrStep;

                String filter = String.Format("DriverCode={0} and DeviceCode={1} and OrgAddr={2}",
                    driver[0], deviceInformation.DeviceCode, startAddr);
                DataRow[] rows = _tbl.Select(filter);
                foreach (DataRow row in rows)
                {
                    // Each matching `_tbl` row becomes one line showing object name, address text
                    // and part label. The Tag holds the part UID, or "" for non-part rows.
                    ListViewItem item = this.lvDetail.Items.Add((string)row["ObjectName"]);
                    item.SubItems.Add((string)row["AddressName"]);
                    item.SubItems.Add(RGPData.Database.DBString(row["PartsName"], ""));
                    item.Tag = RGPData.Database.DBString(row["PartstCode"], "");

                    // Grouped by ObjectType; a type matching none of the four names gets no group.
                    // Part rows are stored as "Screen", so they appear in the screen group.
                    if (RGPData.Database.DBString(row["ObjectType"], "") == "Screen")
                    {
                        item.Group = this.lvDetail.Groups["gScreen"];
                    }
                    else if (RGPData.Database.DBString(row["ObjectType"], "") == "Symbol")
                    {
                        item.Group = this.lvDetail.Groups["gSymbol"];
                    }
                    else if (RGPData.Database.DBString(row["ObjectType"], "") == "Folder")
                    {
                        item.Group = this.lvDetail.Groups["gFolder"];
                    }
                    else if (RGPData.Database.DBString(row["ObjectType"], "") == "Project")
                    {
                        item.Group = this.lvDetail.Groups["gProject"];
                    }
                }
            }

        }

        private void lvDetail_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            ListViewHitTestInfo info = this.lvDetail.HitTest(e.Location);
            // Fires only when an item was hit, there is a subscriber and the Tag is a non-empty
            // string. Any exception, such as a null Tag, ends the handler silently.
            if (info.Item != null && this.AddressDoubleClicked != null)
            {

                try
                {
                    if (info.Item.Tag.GetType() == typeof(string))
                    {
                        string partsId = (string)info.Item.Tag;
                        if (partsId.Length > 0)
                        {
                            this.AddressDoubleClicked.Invoke(this, partsId);
                        }
                    }
                }
                catch
                {
                    return;
                }
            }
        }

        private void tbtnSearch_Click(object sender, EventArgs e)
        {
            int folderCode = this.tcmbFolder.SelectedIndex;
            object device = this.tcmbDevice.ComboBox.SelectedItem;
        }

        private void lvAddress_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void tbtnSrch_Click(object sender, EventArgs e)
        {
            // The menu item's name picks the access type for a blank address passed to the search
            // dialog. An unknown name leaves the default.
            var tbtngroup = (ToolStripMenuItem)sender; 
            DevAddress addr = new DevAddress((RGPParts)null);
            switch(tbtngroup.Name)
            {
                case "tbtnBitSrch":
                    addr.AccessType = SlaveDriver.Common.AccessType.Bit;
                    break;

                case "tbtnW8Srch":
                    addr.AccessType = SlaveDriver.Common.AccessType.U8;
                    break;

                case "tbtnW16Srch":
                    addr.AccessType = SlaveDriver.Common.AccessType.U16;
                    break;

                case "tbtnW32Srch":
                    addr.AccessType = SlaveDriver.Common.AccessType.U32;
                    break;

                case "tbtnFloatSrch":
                    addr.AccessType = SlaveDriver.Common.AccessType.Float;
                    break;
            }
            
            RGPObject.UI.DDeviceAddress2 daddr = new RGPObject.UI.DDeviceAddress2(null, addr, true, true, true);

            if (daddr.ShowDialog(this) == DialogResult.OK)
            {
                DevAddress address = daddr.Address;

                // The driver row is chosen by comparing its Display text with the driver's
                // `ToString()`. That selection cascades into the type combo, and picking the type
                // refreshes `_tbl` and the grid.
                string selected_driver = address.rgpDevice.Driver.ToString();
                foreach (DataRowView item2 in tcmbDevice.ComboBox.Items)
                {
                    if ((string)item2[1] == selected_driver)
                    {
                        tcmbDevice.ComboBox.SelectedItem = item2;
                        break;
                    }
                }
                SlaveDriver.Common.DeviceInformation item = null;
                foreach (SlaveDriver.Common.DeviceInformation item3 in tcmbType.ComboBox.Items)
                {
                    if (daddr.Address.DeviceCode == item3.DeviceCode)
                    {
                        tcmbType.ComboBox.SelectedItem = item3;
                        break;
                    }
                }
                // If no type matched, this reads whatever type was already selected.
                item = (SlaveDriver.Common.DeviceInformation)tcmbType.ComboBox.SelectedItem;

                int addrStep = 0;
                int colCount = 0;
                if (item.DeviceLength == 1)
                {
                    addrStep = 16;
                    colCount = 16;
                }
                else
                {
                    addrStep = 1;
                    colCount = item.DeviceLength;
                }
                // Row index = offset from Min divided by the row step. For example, address 37 on
                // a bit device with Min 0 gives row 2.
                int index = (address.Address - item.Min) / addrStep;

                // Outside the grid's range the dialog result is ignored. Otherwise the row is
                // selected, then scrolled into view in a second update block.
                if (index >= 0 && index < this.lvAddress.Items.Count)
                {
                    this.lvAddress.BeginUpdate();
                    this.lvAddress.SelectedIndices.Clear();
                    this.lvAddress.SelectedIndices.Add(index);
                    this.lvAddress.EndUpdate();
                    System.Threading.Thread.Sleep(1);
                    this.lvAddress.BeginUpdate();
                    this.lvAddress.Items[index].EnsureVisible();
                    this.lvAddress.EndUpdate();
                }
            }
        }

        private void tbtnSearch_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button part opens the same menu as the arrow, so every search starts by
            // picking an access type.
            tbtnSearch.ShowDropDown();
        }
    }
}
