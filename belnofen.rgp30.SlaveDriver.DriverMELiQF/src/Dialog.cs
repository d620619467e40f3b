/*
 * Provides the address-setting control for this driver: a drop-down of device names, a device
 * number field and a bit number field. The two-argument constructor stores the driver and a copy
 * of the device information list. RegisterDevice filters that list by the device's mode and access
 * type into info, fills the drop-down in the same order, then chooses an entry and clamps the
 * address. Selecting an entry runs device_change, which sets the allowed number and bit ranges.
 * UpdateDevice copies the selection back, so drop-down indices must keep matching info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;
using belnofen.rgp30.SlaveDriver.DriverMELiQR;

namespace belnofen.rgp30.SlaveDriver.DriverMELiQF {
  /// <summary>デバイスアドレスの設定ダイアログ
  /// </summary>
  /// <remarks>
  /// ・機種依存の共通デバイスアドレスを設定ダイアログの定義する
  /// </remarks>
  public partial class Dialog : CtlDeviceAddress {
    private List<DeviceInformationLocal> DevInfo;
    private List<DeviceInformationLocal> info = null;
    private CDriverMELiQF driver;

    public Dialog() {
      InitializeComponent();

      // Lays out the three fields through the base class before any data is loaded.
      base.AlignmentCtl(this.DeviceName, this.DeviceNo, this.BitNo);
    }

    /// <summary>データベースを呼び出すためにドライバのインスタンスをパラメータで受ける
    /// </summary>
    public Dialog(CDriverMELiQF _driver, DeviceInformationLocal[] _DevInfoView)
      : this() {
      driver = _driver;
      DevInfo = _DevInfoView.ToList();

      // Starts with nothing selected; RegisterDevice makes the real selection.
      DeviceName.SelectedIndex = -1;
    }
    #region Register Device
    /// <summary>
    /// 「アドレス設定」ダイアログのコンボボックスの「登録」を行う
    /// </summary>
    /// <param name="_device">デバイス構造体</param>
    public override void RegisterDevice(DialogDevice _device) {
      if(_device == null)
        return;
      DeviceName.Items.Clear();

      #region デバイスの絞込み
      // Builds an IO flag mask from the mode; any other mode gives 0, so the filter below matches
      // nothing and the method returns with an empty drop-down.
      UInt32 Mask;
      if(_device.Mode == Common.Mode.Input)
        Mask = (uint)IO.In;
      else if(_device.Mode == Common.Mode.Output)
        Mask = (uint)IO.Out;
      else if(_device.Mode == Common.Mode.Both)
        Mask = (uint)(IO.In | IO.Out);
      else
        Mask = 0;

      this.info = DevInfo.FindAll(
        delegate(DeviceInformationLocal x) {
          // An entry is kept only if it shares at least one IO flag with the mask and at least one
          // access-type bit with the device.
          return ((x.Accessible & Mask) != 0) && ((x.Accesstype & (UInt32)_device.Accesstype) != 0);
        });
      if(this.info == null)
        return;
      if(this.info.Count <= 0)
        return;
      #endregion

      #region コンボボックスの作成
      // Items are added in info order, so a drop-down index is also an index into info.
      foreach(DeviceInformationLocal di in this.info) {
        DeviceName.Items.Add(di.DeviceName);
      }

      int tgt = this.info.FindIndex(
        delegate(DeviceInformationLocal x) {
          return x.DeviceCode == _device.DeviceCode;
        });
      // When the device code is not among the filtered entries, the driver's default code and
      // address replace the device's own, and the search is repeated; tgt can still be -1.
      if(tgt < 0) {
        int DeviceCode, DeviceAddress;
        //機種追加でデバイスコードが見つからない場合に追加したデバイスコードのアドレスを返す
        if(driver.DRV_GetDeviceDefault(_device.Mode, _device.Accesstype, out DeviceCode, out DeviceAddress)) {
          _device.DeviceCode = DeviceCode;
          _device.DeviceAddress = DeviceAddress;
          tgt = this.info.FindIndex(
            delegate(DeviceInformationLocal x) {
              return x.DeviceCode == _device.DeviceCode;
            });
        }
      }
      else {
        //座席追加でデバイスコードが見つかる場合にデバイスアドレスの増減をチェック
        DeviceInformationLocal di = this.info[tgt];
        // r is how many addresses past the first one value occupies, a ceiling division minus one.
        // If BitLength gives 32 and DeviceLength is 16, r = (32+15)/16-1 = 1, so the highest start
        // address is Max-1.
        int r = (Common.Utility.BitLength(device.Accesstype) + di.DeviceLength - 1) / di.DeviceLength - 1;
          // Clamps the address into [Min, Max-r] so the whole value stays inside the device.
          if(_device.DeviceAddress < (int)di.Min) {
            _device.DeviceAddress = (int)di.Min;
          }
          else if(_device.DeviceAddress >(int)(di.Max - r)) {
            _device.DeviceAddress = (int)(di.Max - r);
          }
        }

      //デバイスコードから取り出した座席をComboBoxにSetValeしてTextに反映
      DeviceName.SelectedIndex = tgt;
      // Items.Clear reset the selection, so setting SelectedIndex to a valid entry raises
      // SelectedIndexChanged and applies the ranges before these values are set.
      if(tgt >= 0) {
        DeviceNo.SetValue(_device.DeviceAddress);
        if(BitNo.Enabled == true) {
          BitNo.SetValue(_device.Bit);
        }
      }
      else {
        //上記のチェックに該当しない場合にコンボボックスの一番最初（アドレスが少ない）にTextにデフォルト値を反映させる。
        /*Textと座席コンボボックスとの整合性を崩さないようにデフォルト座席をdeviceに登録せずTextへの反映だけを行う。*/
        tgt = 0;
        // The fallback only fills the fields; the device and the drop-down selection are left
        // unchanged.
        DeviceNo.SetValue(info[0].Min);
        BitNo.SetValue(0);
      }
      #endregion
    }
    #endregion
    #region Update Device
    /// <summary>
    /// 「アドレス設定」ダイアログの「OK」ボタンを押して、
    /// 現在の「アドレス設定」ダイアログの中身からデバイスクラスに「更新」を行う
    /// </summary>
    /// <param name="_device">デバイス構造体</param>
    public override void UpdateDevice(DialogDevice _device) {
      // インスタンスが無い場合
      if(_device == null)
        return;

      // With no selection the device is left untouched.
      int index = DeviceName.SelectedIndex;
      if(index < 0)
        return;

      DeviceInformationLocal di = info[index];
      _device.DeviceCode = di.DeviceCode;
      _device.DeviceName = di.DeviceName;
      _device.DeviceAddress = DeviceNo.GetValue();
      _device.Bit = BitNo.GetValue();
      // Status starts true and turns false only when an enabled field is left blank.
      _device.Status = true;

      if(DeviceNo.Enabled == true) {
        if(DeviceNo.Text.Length <= 0)
          _device.Status = false;
      }
      if(BitNo.Enabled == true) {
        if(BitNo.Text.Length <= 0)
          _device.Status = false;
      }
    }
    #endregion



    #region Device Change
    /// <summary>
    /// デバイス名称選択した場合と選択しないでデバイスアドレスにTextした場合に、
    /// 登録可能範囲を全て有効になるように最大登録数にて範囲設定を行う
    /// </summary>
    private void device_change(int index)
    {
      DeviceInformationLocal di = info[index];
      // Limits the device number to Max-r, as in RegisterDevice, so a multi-address value fits.
      int r = (Common.Utility.BitLength(device.Accesstype) + di.DeviceLength - 1) / di.DeviceLength - 1;
      DeviceNo.SetStyle(di.Disp, di.Min, di.Max - r);
      //立ち上げ時にBITデバイスに対する設定
      if((device.Accesstype & Common.AccessType.Bit) != 0) {
        //2ビット以上の場合
        if(di.DeviceLength > 1) {
          // For bit access the bit number covers every bit of one address, in steps of 1.
          BitNo.SetStyle(di.DispBit, 0, (int)(di.DeviceLength - 1));
          BitNo.Increment = 1;

          if(Common.Utility.IsRange(BitNo.GetValue(), 0, (int)(di.DeviceLength - 1)) == false) {
            BitNo.SetValue(0);
          }
          this.BitNo.Enabled = true;
        }
        //1ビットの場合
        else {
          BitNo.SetValue(0);
          this.BitNo.Enabled = false;
        }
      }
      //立ち上げ時にBYTEデバイスに対する設定
      else if((device.Accesstype & (Common.AccessType.I8 | Common.AccessType.U8)) != 0) {
        //8ビットを超える場合
        if(di.DeviceLength > 8) {
          // For byte access the bit number moves in steps of 8 up to DeviceLength-8; for example,
          // a 16-bit device allows only 0 or 8.
          BitNo.SetStyle(di.DispBit, 0, (int)(di.DeviceLength - 8));
          BitNo.Increment = 8;
          // Resets to 0 when the current value is out of range or not on a byte boundary.
          if(BitNo.GetValue() >= (int)di.DeviceLength || (BitNo.GetValue() % 8) != 0) {
            BitNo.SetValue(0);
          }
          this.BitNo.Enabled = true;
        }
        //8ビット以下を設定した場合
        else {
          BitNo.SetValue(0);
          this.BitNo.Enabled = false;
        }
      }
      //立ち上げ時にWORDまたはDWORDデバイスに対する設定
      else if((device.Accesstype & (Common.AccessType.I16 | Common.AccessType.U16)) != 0) {
        //16ビットを超える場合
        if(di.DeviceLength > 16) {
          // With a 32-bit device this allows 0 or 16, in steps of 16.
          BitNo.SetStyle(di.DispBit, 0, (int)(di.DeviceLength - 16));
          BitNo.Increment = 16;
          if(BitNo.GetValue() >= (int)di.DeviceLength || (BitNo.GetValue() % 16) != 0) {
            BitNo.SetValue(0);
          }
          this.BitNo.Enabled = true;
        }
        //16ビット以下を設定した場合
        else {
          BitNo.SetValue(0);
          this.BitNo.Enabled = false;
        }
      }
      //立ち上げ時にビット,バイト,ワード,Dワード以外に対する設定
      else {
        // Other access types have no bit offset, so the field is zeroed and disabled.
        BitNo.SetValue(0);
        this.BitNo.Enabled = false;
      }

    }
    #endregion
    //
    // デバイスアドレスにTextが発生してUpコントロールを押して
    // デバイスアドレスの数値が更新された場合も反応して下記メソッドに繋がる
    #region Device Name
    /// <summary>
    /// デバイス名称変更したとき
    /// デバイス名称の変更によってデバイスアドレス、ビットデバイスが切り替わるのでそれらを対象とする
    /// </summary>
    private void DeviceName_SelectedIndexChanged(object sender, EventArgs e) {
      // The selection becomes -1 while the drop-down is being rebuilt, and there is no entry to
      // apply then.
      if(DeviceName.SelectedIndex < 0) {
        return;
      }

      device_change(DeviceName.SelectedIndex);
      // Refreshes both fields after device_change has set their new styles and values.
      DeviceNo.UpdateDisplay();
      BitNo.UpdateDisplay();
    }
    #endregion
  }
}
