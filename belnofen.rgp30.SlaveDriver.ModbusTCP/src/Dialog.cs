/*
 * Lets the user pick a device and address for a device entry. RegisterDevice filters the device
 * table given to the constructor by the entry's mode and access type, fills the device-name combo
 * box from that filtered list in the same order, selects the entry's device (or the driver's
 * default) and clamps its address into the driver's range. Selecting a device runs device_change,
 * which sets the address limits and enables the bit field only when a device word is wider than
 * the access unit. UpdateDevice writes the choice back by reading the filtered list at the combo
 * index, so RegisterDevice must run before either of them.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.SlaveDriver.ModbusTCP
{
	/// <summary>
	/// デバイス選択ダイアログ
	/// </summary>
	public partial class Dialog : CtlDeviceAddress
	{
		//デバイス情報
		private List<DeviceInformationLocal> DevInfo;
		//該当するリスト
		private List<DeviceInformationLocal> info;
		// モジュール
		private CDriverModbusTCP driver;


		#region 初期処理
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Dialog()
		{
			InitializeComponent();

			//配置調整
			AlignmentCtl(DeviceName, DeviceNo, BitNo);
		}


		public Dialog( CDriverModbusTCP _driver, DeviceInformationLocal[] _DevInfoView ) : this()
		{
			driver = _driver;
			DevInfo = new List<DeviceInformationLocal>(_DevInfoView);
			// Nothing is selected until RegisterDevice fills the list.
			DeviceName.SelectedIndex = -1;
		}


		/// <summary>
		/// デバイスを登録
		/// 設定
		/// </summary>
		/// <param name="_device">デバイス情報</param>
		public override void RegisterDevice(DialogDevice _device)
		{
			UInt32 Mask;

			//デバイスエントリが必要
			if (_device == null) { return; }

			//アイテムをクリア
			DeviceName.Items.Clear();

			//モードごとにマスクビットを作成
			if (_device.Mode == Mode.Input)
			{
				Mask = ((uint)IO.In);
			}
			else if (_device.Mode == Mode.Output)
			{
				Mask = ((uint)IO.Out);
			}
			else if (_device.Mode == Mode.Both)
			{
				Mask = ((uint)IO.In | (uint)IO.Out);
			}
			else
			{
				Mask = ((uint)0);
			}

			//モードとﾁｪｯｸﾊﾟﾀｰﾝと一致したﾃﾞﾊﾞｲｽを検索
			info = DevInfo.FindAll((DeviceInformationLocal x) => {
				// A device is kept only if it shares an I/O bit with the mask and an access-type
				// bit with the entry; an unknown mode gives mask 0, so nothing matches and the
				// method returns with an empty combo box.
				return (
					(x.Accessible & Mask) != 0 &&
					(x.Accesstype & (uint)_device.Accesstype) != 0);
			});

			//検索できなかった場合
			if (info == null) { return; }

			//２つ以上の可能性があるので厳重に判定
			if (info.Count <= 0) { return; }

			//デバイス名を登録
			foreach (DeviceInformationLocal device_info in info)
			{
				DeviceName.Items.Add(device_info.DeviceName);
			}

			//既存のデバイスコードと一致するリスト番号を取得
			int index = info.FindIndex((DeviceInformationLocal x) => {
				return (x.DeviceCode == _device.DeviceCode);
			});

			//ページ編集初期画面の場合
			if (index < 0)
			{
				// The entry's code is not in the list, so the driver's default code and address
				// are tried; if that code is not listed either, index stays -1.
				int dev_code, dev_no;

				//初期値を取得
				if (driver.DRV_GetDeviceDefault(
					_device.Mode,
					_device.Accesstype,
					out dev_code,
					out dev_no))
				{
					//デフォルト値を編集
					_device.DeviceCode = dev_code;
					_device.DeviceAddress = dev_no;

					//デバイスコードを一致させる
					index = info.FindIndex((DeviceInformationLocal x) => {
						return (x.DeviceCode == _device.DeviceCode);
					});
				}
			}
			//デバイス情報更新の場合
			else
			{
				DeviceInformationLocal found_device = info[index];
				// Counts the extra addresses one value spans, by rounding up: a bit length of 32
				// over a device length of 16 gives (32 + 15) / 16 - 1 = 1, so the start address
				// may go up to max - 1.
				int high_address_limit = (Utility.BitLength(device.Accesstype) + found_device.DeviceLength - 1)
					/ found_device.DeviceLength - 1;
				driver.GetDeviceRange(found_device, out int min, out int max);

				//デバイス範囲チェック
				if (_device.DeviceAddress < min)
				{
					_device.DeviceAddress = min;
				}
				else if (_device.DeviceAddress > (max - high_address_limit))
				{
					_device.DeviceAddress = max - high_address_limit;
				}

			}

			//選択
			DeviceName.SelectedIndex = index;

			//選択されたデバイスは有効か
			if(index >= 0)
			{
				//アドレス編集
				DeviceNo.SetValue(_device.DeviceAddress);

				//ビット番号が使用可能な場合
				if (BitNo.Enabled)
				{
					BitNo.SetValue(_device.Bit);
				}
			}
			else
			{
				// The combo box stays unselected; the address field shows the first listed
				// device's lowest address and the bit number 0.
				index = 0;
				driver.GetDeviceRange(info[0], out int min, out int max);
				DeviceNo.SetValue(min);
				BitNo.SetValue(0);
			}

			return;
		}


		//設定中のデバイス情報を返す
		public override void UpdateDevice(DialogDevice _device)
		{
			int index;

			//デバイスエントリが必要
			if (_device == null) { return; }

			//シリアルコンボボックスが選択されていない場合
			index = DeviceName.SelectedIndex;
			// With no device chosen the entry is left as it was, Status included.
			if (index < 0) { return; }

			//デバイス情報を取得
			DeviceInformationLocal find_device = info[index];

			//デバイス情報を返す
			_device.DeviceCode = find_device.DeviceCode;
			_device.DeviceName = find_device.DeviceName;
			_device.DeviceAddress = DeviceNo.GetValue();
			_device.Bit = BitNo.GetValue();

			//デバイス情報を更新
			_device.Status = true;
			// An enabled field left blank marks the entry invalid.
			if (DeviceNo.Enabled && DeviceNo.Text.Length <= 0) { _device.Status = false; }
			if (BitNo.Enabled && BitNo.Text.Length <= 0) { _device.Status = false; }
		}
		#endregion


		//デバイスが変化したときの処理（デバイス情報、アクセスタイプの組み合わせで使用可能範囲が変わる）
		private void device_change(int index)
		{

			DeviceInformationLocal device_entry = info[index];
			int high_address_limit = (Utility.BitLength(device.Accesstype) + device_entry.DeviceLength - 1)
				/ device_entry.DeviceLength - 1;

			//アドレス範囲の調整
			driver.GetDeviceRange(device_entry, out int min, out int max);
			// The upper limit is lowered so a value spanning several addresses still ends at or
			// below max.
			DeviceNo.SetStyle(device_entry.Disp, min, max - high_address_limit);

			//ビット
			if ((device.Accesstype & AccessType.Bit) != 0)
			{
				// Bit access allows bits 0 to DeviceLength - 1, and only when a device word holds
				// more than one bit.
				if (device_entry.DeviceLength > 1)
				{
					//ビット
					BitNo.SetStyle(device_entry.DispBit, 0, device_entry.DeviceLength - 1);
					BitNo.Increment = 1;

					//値が範囲外だった場合は調整
					if (!Utility.IsRange((int)BitNo.GetValue(), 0, device_entry.DeviceLength - 1))
					{
						BitNo.SetValue(0);
					}

					BitNo.Enabled = true;
				}
				else
				{
					BitNo.SetValue(0);
					BitNo.Enabled = false;
				}
			}
			//ハーフワード
			else if ((device.Accesstype & (AccessType.I8 | AccessType.U8)) != 0)
			{
				// 8-bit access moves in steps of 8: a device length of 16 gives the range 0 to 8,
				// so only 0 or 8, and any other value is reset to 0.
				if (device_entry.DeviceLength > 8)
				{
					//ビット
					BitNo.SetStyle(device_entry.DispBit, 0, device_entry.DeviceLength - 8);
					BitNo.Increment = 8;

					//値が範囲外だった場合は調整
					if ((BitNo.GetValue() >= device_entry.DeviceLength) || ((BitNo.GetValue() % 8) != 0))
					{
						BitNo.SetValue(0);
					}

					BitNo.Enabled = true;
				}
				else
				{
					BitNo.SetValue(0);
					BitNo.Enabled = false;
				}
			}
			//ワード系
			else if ((device.Accesstype & (AccessType.I16 | AccessType.U16)) != 0)
			{
				if (device_entry.DeviceLength > 16)
				{
					//ビット
					BitNo.SetStyle(device_entry.DispBit, 0, device_entry.DeviceLength - 16);
					BitNo.Increment = 16;

					//値が範囲外だった場合は調整
					if ((BitNo.GetValue() >= device_entry.DeviceLength) || ((BitNo.GetValue() % 16) != 0))
					{
						BitNo.SetValue(0);
					}

					BitNo.Enabled = true;
				}
				else
				{
					BitNo.SetValue(0);
					BitNo.Enabled = false;
				}
			}
			//それ以外
			else
			{
				BitNo.SetValue(0);
				BitNo.Enabled = false;
			}
		}


		/// <summary>
		/// デバイス選択変化
		/// </summary>
		void DeviceName_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index;

			//シリアルコンボボックスが選択されていない場合
			index = DeviceName.SelectedIndex;
			if (index < 0) { return; }

			// The index refers to the filtered list, whose order matches the combo box items.
			device_change(index);

			//設定値の表示を更新
			DeviceNo.UpdateDisplay();
			BitNo.UpdateDisplay();
		}
	}
}
