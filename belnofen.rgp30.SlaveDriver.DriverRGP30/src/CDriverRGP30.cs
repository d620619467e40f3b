/*
 * Implements a slave driver over a fixed table of five internal devices (GB, GW, GL, GF, SW), each
 * numbered 0 to 9999 and allowing both input and output. DRV_LoadXML with a null path copies that
 * table into device_info and builds the Dialog editor. DRV_Initialize stores the slave number and
 * the per-page device memory array dm. Default selection, address-string formatting and validation
 * all look devices up in device_info. DRV_RegisterScreenDevice normalizes and checks a device,
 * then registers it with dm for the given page, so both setup calls must run before any
 * registration.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using belnofen.rgp30.SlaveDriver.Interface;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.DeviceMemory;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;

namespace belnofen.rgp30.SlaveDriver.DriverRGP30
{
	#region 定数
	/// <summary>
	/// ドライバの基本情報
	/// </summary>
	public struct CONFIG
	{
		/// <summary>
		/// Code handed to DriverInformation in DrvInfo together with the two display names.
		/// </summary>
		public static readonly int DriverCode = 1;

		/// <summary>
		/// Both display names travel as one array into DriverInformation.
		/// </summary>
		public static readonly string[] DriverName = new string[] { "RGP Internal Device", "RGP 内部デバイス"};

		/// <summary>
		/// Lowest number for every DevInfo entry; DRV_GetDeviceDefault returns an entry's Min as
		/// the default number, so defaults start here.
		/// </summary>
		public static readonly int DEVICE_MIN = 0;

		/// <summary>
		/// Highest number for every entry; Dialog lowers its own upper bound when one value spans
		/// several device numbers.
		/// </summary>
		public static readonly int DEVICE_MAX = 9999;
	}

	/// <summary>
	/// デバイス名を列挙
	/// </summary>
	public enum DEV
	{
		/// <summary>GBデバイスコード</summary>
		DEV_GB	= 1,
		/// <summary>GWデバイスコード</summary>
		DEV_GW	= 2,
		/// <summary>GLデバイスコード</summary>
		DEV_GL	= 3,
		/// <summary>GFデバイスコード</summary>
		DEV_GF	= 4,
		/// <summary>SWデバイスコード</summary>
		DEV_SW	= 4098
	};

	/// <summary>
	/// デバイス（ローカル版）
	/// </summary>
	public class DeviceInformationLocal : DeviceInformation
	{
		public DeviceInformationLocal() { }

		public DeviceInformationLocal(
				int _DeviceCode,
				string _DeviceName,
				int _DeviceLength,
				int _Min,
				int _Max,
				DispStyle _Disp,
				DispStyle _DispBit,
				uint _Accesible,
				uint _Accesstype)
			: base(
				_DeviceCode,
				_DeviceName,
				_DeviceLength,
				_Min,
				_Max,
				_Disp,
				_DispBit,
				_Accesible,
				_Accesstype,
				false)
		{
		}

		/// <summary>
		/// Same as the constructor above, but passes _hidden on; DevInfo passes true only for SW,
		/// and Dialog leaves entries whose Hidden is set out of its name list.
		/// </summary>
		public DeviceInformationLocal(
				int _DeviceCode,
				string _DeviceName,
				int _DeviceLength,
				int _Min,
				int _Max,
				DispStyle _Disp,
				DispStyle _DispBit,
				uint _Accesible,
				uint _Accesstype,
				bool _hidden)

			: base(
				_DeviceCode,
				_DeviceName,
				_DeviceLength,
				_Min,
				_Max,
				_Disp,
				_DispBit,
				_Accesible,
				_Accesstype,
				false,
				_hidden)
		{
		}
	}
	#endregion

	/// <summary>
	/// MODBUSTCPスレーブドライバ
	/// </summary>
	public class CDriverRGP30 : CSlaveDriver
	{
		/// <summary>ドライバの情報（つねに更新すること）</summary>
		private static readonly DriverInformation DrvInfo = new DriverInformation(
			CONFIG.DriverCode,
			CONFIG.DriverName,
			new string[] { "PROTOCOL:MODBUSTCP", "TIMEOUT", "UNIT_ID" });

		//スレーブドライバに通知される情報
		private int GPno;
		/// <summary>
		/// Slave number from DRV_Initialize; sent with every output registration and not otherwise
		/// read.
		/// </summary>
		private int Slaveno;
		private int Pages;
		/// <summary>
		/// Device memory areas indexed by the page number given to DRV_RegisterScreenDevice.
		/// </summary>
		private CDeviceMemory[] dm;

		//ローカルリスト
		private List<DeviceInformationLocal> device_info;

		// デバイス編集コントロール
		private Dialog dialog;

		//デバイス情報
		private readonly DeviceInformationLocal[] DevInfo = new DeviceInformationLocal[]
		{
			new DeviceInformationLocal(
				(int)DEV.DEV_GB, "GB", 1, CONFIG.DEVICE_MIN, CONFIG.DEVICE_MAX,
				DispStyle.Dec, DispStyle.Dec,
				(uint)IO.In | (uint)IO.Out,
				(uint)AccessType.Bit),
			new DeviceInformationLocal(
				(int)DEV.DEV_GW, "GW", 16, CONFIG.DEVICE_MIN, CONFIG.DEVICE_MAX,
				DispStyle.Dec, DispStyle.Dec,
				(uint)IO.In | (uint)IO.Out,
				(uint)AccessType.Bit | (uint)AccessType.I16 | (uint)AccessType.U16),
			new DeviceInformationLocal(
				(int)DEV.DEV_GL, "GL", 32, CONFIG.DEVICE_MIN, CONFIG.DEVICE_MAX,
				DispStyle.Dec, DispStyle.Dec,
				(uint)IO.In | (uint)IO.Out,
				(uint)AccessType.Bit | (uint)AccessType.I32 | (uint)AccessType.U32),
			new DeviceInformationLocal(
				(int)DEV.DEV_GF, "GF", 32, CONFIG.DEVICE_MIN, CONFIG.DEVICE_MAX,
				DispStyle.Dec, DispStyle.Dec,
				(uint)IO.In | (uint)IO.Out,
				(uint)AccessType.Float),
			new DeviceInformationLocal(
				(int)DEV.DEV_SW, "SW", 16, CONFIG.DEVICE_MIN, CONFIG.DEVICE_MAX,
				DispStyle.Dec, DispStyle.Dec,
				(uint)IO.In | (uint)IO.Out,
				(uint)AccessType.Bit | (uint)AccessType.I16 | (uint)AccessType.U16,
				true)
		};

		#region 初期化処理
		// 起動時の処理
		public CDriverRGP30()
		{
		}
		#endregion

		#region スレーブドライバインターフェースのメンバ
		/// <summary>
		/// DRV_InitializeでGPUワークへデータを転記する前に呼ばれる
		/// このコールバックにてスレーブドライバが通信に必要なデータをDBに定義する
		/// </summary>
		public bool DRV_LoadXML(string xml_path)
		{
			//XML必要なし

			if (xml_path == null)
			{
				//サンプルデバイス情報出力

				device_info = new List<DeviceInformationLocal>(DevInfo);
				// device_info and dialog are set only on this null-path branch, and the lookup
				// helpers and DRV_GetDeviceAddressControl depend on them.
				dialog = new Dialog(this, DevInfo);

				return true;
			}

			// A non-null path is refused and neither list nor editor is built.
			return false;
		}


		/// <summary>
		/// システム立ち上げ時に呼ばれる
		/// ここでDevInfoの情報をローカルリストに登録する
		/// デバッグ時はnullを渡されるので注意
		/// </summary>
		/// <param name="_gpno">GP番号</param>
		/// <param name="_slaveno">スレーブ接続番号</param>
		/// <param name="_pages">ページ数</param>
		/// <param name="_dm">デバイスメモリ領域</param>
		public bool DRV_Initialize(
				int _gpno,
				int _slaveno,
				int _pages,
				CDeviceMemory[] _dm)
		{
			//スレーブドライバに通知される情報
			GPno = _gpno;
			// Stored as given; registrations later index the stored array by page number without
			// further checks.
			Slaveno = _slaveno;
			Pages = _pages;
			dm = _dm;

			return true;
		}


		/// <summary>
		/// ドライバの情報を返す
		/// </summary>
		public DriverInformation DRV_GetDriverInformation()
		{
			// The same static instance is returned from every driver object.
			return DrvInfo;
		}


		/// <summary>
		/// 編集コントロールへデバイス情報を返す
		/// 編集を実行した時に使用する
		/// </summary>
		public DeviceInformation[] DRV_GetDeviceInformation()
		{
			// Returns the instance's own array, hidden SW entry included.
			return DevInfo;
		}


		/// <summary>
		/// 編集コントロールへデバイス情報を返す
		/// デバイス一覧の作成、編集に使用
		/// </summary>
		public CtlDeviceAddress DRV_GetDeviceAddressControl()
		{
			//念のため編集コントロールが有効かチェック
			if (dialog.IsDisposed)
			{
				//無効な場合は再作成
				dialog = new Dialog(this, DevInfo);
			}

			// Relies on DRV_LoadXML(null) having created dialog; a disposed editor is replaced
			// above by a new one over the same DevInfo.
			return dialog;
		}


		/// <summary>
		/// デフォルトのデバイス
		/// </summary>
		private DeviceInformationLocal GetDefaultDevice(Mode _mode, AccessType _accesstype)
		{
			// Narrows in three steps: devices allowing the mode's direction and the access type,
			// then those whose DeviceLength equals Utility.BitLength of the access type, then
			// those whose Accessible is that direction alone. Each step falls back to the first
			// entry of the previous list when it matches nothing, so DevInfo order breaks ties.
			// Example: Input with I16, if BitLength gives 16, GW and SW pass two steps, neither is
			// input-only, so GW is returned.
			List<DeviceInformationLocal> found_devices;
			List<DeviceInformationLocal> widetype_devices;

			if (_mode == Mode.Input)
			{
				//表示可能なデバイスを検索
				found_devices = device_info.FindAll((DeviceInformationLocal x) => {
					return (
						(x.Accessible & (uint)(IO.In)) != 0 &&
						(x.Accesstype & (uint)_accesstype) != 0);
				});

				//表示可能なデバイスがなかった場合
				if (found_devices.Count == 0)
				{
					//デフォルトなし
					return (null);
				}

				//型サイズが一致するデバイスを検索
				widetype_devices = found_devices.FindAll((DeviceInformationLocal x) => {
					return (
						Utility.BitLength(_accesstype) == x.DeviceLength);
				});

				//広さの一致するデバイスがなかった場合
				if (widetype_devices.Count == 0)
				{
					//とりあえず見つけた中で最初のデバイスを返す
					return (found_devices[0]);
				}

				// Later steps only search within the width-matched set.
				found_devices = widetype_devices;

				//広さの一致するデバイスから表示可能なデバイスを検索
				widetype_devices = found_devices.FindAll((DeviceInformationLocal x) => {
					// Every shown entry has In and Out both set, so with this table the
					// exact-match filter finds nothing and the width-matched first entry is used.
					return (
						x.Accessible == (uint)IO.In);
				});

				//表示のみ専用デバイスがなかった場合
				if (widetype_devices.Count == 0)
				{
					//広さの一致するデバイスの中で最初のデバイスを返す
					return (found_devices[0]);
				}

				//見つけた中で最初のデバイスを返す
				return (widetype_devices[0]);
			}
			else if (_mode == Mode.Output)
			{
				//書き込み可能なデバイスを検索
				found_devices = device_info.FindAll((DeviceInformationLocal x) => {
					// Mirrors the Input branch with IO.Out in place of IO.In.
					return (
						(x.Accessible & (uint)IO.Out) != 0 &&
						(x.Accesstype & (uint)_accesstype) != 0);
				});

				//書き込み可能なデバイスがなかった場合
				if (found_devices.Count == 0)
				{
					//デフォルトなし
					return (null);
				}

				//型サイズが一致するデバイスを検索
				widetype_devices = found_devices.FindAll((DeviceInformationLocal x) => {
					return (
						Utility.BitLength(_accesstype) == x.DeviceLength);
				});

				//広さの一致するデバイスがなかった場合
				if (widetype_devices.Count == 0)
				{
					//とりあえず見つけた中で最初のデバイスを返す
					return (found_devices[0]);
				}

				found_devices = widetype_devices;

				//広さの一致するデバイスから書き込み可能なデバイスを検索
				widetype_devices = found_devices.FindAll((DeviceInformationLocal x) => {
					return (
						x.Accessible == (uint)IO.Out);
				});

				//入力専用デバイスがなかった場合
				if (widetype_devices.Count == 0)
				{
					//広さの一致するデバイスの中で最初のデバイスを返す
					return (found_devices[0]);
				}

				//見つけた中で最初のデバイスを返す
				return (widetype_devices[0]);
			}

			// Mode.Both or any other mode has no default.
			return (null);
		}


		/// <summary>
		/// 編集コントロールへ初期設定情報を返す
		/// </summary>
		public bool DRV_GetDeviceDefault(
			Mode    _mode,
			AccessType _accesstype,
			out int _devicecode,
			out int _no )
		{
			// On no match both outputs become -1 and the result is false; otherwise the device
			// code and its Min are returned.
			DeviceInformationLocal default_device = GetDefaultDevice(_mode, _accesstype);

			//デフォルトデバイスがなかった場合
			if (default_device == null)
			{
				_devicecode = (int)(-1);
				_no = (int)(-1);
				return (false);
			}

			_devicecode = default_device.DeviceCode;
			_no = default_device.Min;
			return (true);
		}


		/// <summary>
		/// GDD変換へデバイス文字列を返す
		/// </summary>
		public string DRV_GetDeviceString(
			int _slaveno,
			AccessType _accesstype,
			int _devicecode,
			int _deviceno,
			int _bitno)
		{
			// Builds access prefix, "S" and slave number, device name, device number, and for Bit
			// access on a multi-bit device a dot and bit number; any failed check returns an empty
			// string. Example: Bit, slave 1, GW, number 100, bit 3 gives "B/S1:GW100.3", since GW
			// shows both numbers in decimal.
			string result = "";

			//デバイス情報を取得
			DeviceInformationLocal device = device_info.Find((DeviceInformationLocal x) => {
				// Reads device_info, so DRV_LoadXML(null) must have run.
				return (x.DeviceCode == _devicecode);
			});

			//見つからなかった場合
			if (device == null)
			{
				//変換失敗
				return ("");
			}

			//アクセスタイプが不一致な場合
			if ((device.Accesstype & (uint)_accesstype) == 0)
			{
				//エラー
				return ("");
			}

			//デバイス番号の範囲が不正
			if (!Utility.IsRange(_deviceno, device.Min, device.Max))
			{
				//エラー
				return ("");
			}

			//アクセスタイプ
			switch (_accesstype)
			{
				//ビット
				case AccessType.Bit:
					result += "B/";
					break;

				//符号付ハーフワード
				case AccessType.I8:
				// All three 8-bit types share the H prefix.
				case AccessType.U8:
				case AccessType.IU8:
					result += "H/";
					break;

				//符号付ワード
				case AccessType.I16:
				case AccessType.U16:
				case AccessType.IU16:
					result += "W/";
					break;

				//符号付ダブルワード
				case AccessType.I32:
				case AccessType.U32:
				case AccessType.IU32:
					result += "L/";
					break;

				//単精度浮動小数点（float）
				case AccessType.Float:
					result += "F/";
					break;

				// Any access type value not listed above yields an empty string.
				default:
					//エラー
					return ("");
			}

			//スレーブ番号
			result += "S" + _slaveno.ToString() + ":";

			//デバイス名
			result += device.DeviceName;

			//デバイス番号（表示形式）
			switch (device.Disp)
			{
				//10進数表記
				case DispStyle.Dec:
					result += _deviceno.ToString();
					break;

				//8進数表記
				case DispStyle.Oct:
					result += Convert.ToString((int)_deviceno, 8);
					break;

				//16進数表記
				case DispStyle.Hex:
					// Uppercase hex digits with no prefix.
					result += ((int)_deviceno).ToString("X");
					break;

				default:
					//エラー
					return ("");
			}

			//アクセスタイプがビット、かつ、１デバイスが１バイト以上の場合
			if (
				_accesstype == AccessType.Bit &&
				device.DeviceLength != 1)
			{
				//ビット番号が範囲外の場合
				if (!Utility.IsRange(_bitno, 0, (device.DeviceLength - 1)))
				{
					//エラー
					return ("");
				}

				// Reached only when the bit number passed the range check just above, for example
				// 0 to 15 on GW.
				result += ".";

				//ビット番号の表示形式によって変換
				switch (device.DispBit)
				{
					//10進数表記
					case DispStyle.Dec:
						result += _bitno.ToString();
						break;

					//8進数表記
					case DispStyle.Oct:
						result += Convert.ToString((int)_bitno, 8);
						break;

					//16進数表記
					case DispStyle.Hex:
						result += ((int)_bitno).ToString("X");
						break;

					default:
						return ("");
				}
			}

			return (result);
		}


		/// <summary>
		/// 各画面から参照デバイスの有効性確認
		/// </summary>
		public bool DRV_CheckDevice(Mode _mode, Device _device)
		{
			// Any exception inside the try, including from the Utility.Check calls, ends in the
			// catch and yields false. Checks run in order: status, known code, shared access-type
			// bit, direction for the mode, number range, then width rules.
			try
			{
				//デバイスの情報が有効な場合
				Utility.Check(_device.Status);

				//デバイス情報を取得
				DeviceInformationLocal device = GetDevInfo(_device.DeviceCode);

				//デバイス情報が見つからない場合
				Utility.Check(device != null);

				//アクセスタイプが不一致の場合
				Utility.Check(((int)_device.Accesstype & (int)device.Accesstype) != 0);

				//入力用の場合
				if (_mode == Mode.Input)
				{
					//入力可能なデバイスでない場合
					Utility.Check((device.Accessible & (uint)IO.In) != 0);
				}
				//出力用の場合
				else if (_mode == Mode.Output)
				{
					//出力可能なデバイスでない場合
					Utility.Check((device.Accessible & (uint)IO.Out) != 0);
				}
				else
				{
					// Only Input and Output are accepted here; Mode.Both returns false.
					return (false);
				}

				//デバイス番号の範囲チェック
				Utility.Check(Utility.IsRange(_device.DeviceAddress, device.Min, device.Max));

				//デバイスサイズが 1 でない場合
				if (device.DeviceLength != 1)
				{
					//デバイスサイズが 16 の場合
					if (device.DeviceLength == 16)
					{
						//ﾋﾞｯﾄでのﾋﾞｯﾄ番号0～15以外はエラー
						if (_device.Accesstype == AccessType.Bit)
						{
							// On a 16-bit device Bit access must name bit 0 to 15; I16 and U16 are
							// the only other types allowed.
							Utility.Check(_device.Bit < 16);
						}
						//ﾜｰﾄﾞ以外はエラー
						else if (
							_device.Accesstype != AccessType.I16 &&
							_device.Accesstype != AccessType.U16
						)
						{
							return (false);
						}
					}
					//デバイスサイズが 32 の場合
					else if (device.DeviceLength == 32)
					{
						//ﾋﾞｯﾄでのﾋﾞｯﾄ番号0～31以外はエラー
						if (_device.Accesstype == AccessType.Bit)
						{
							// On a 32-bit device Bit access allows bits 0 to 31; otherwise only
							// I32, U32 and Float pass.
							Utility.Check(_device.Bit < 32);
						}
						//ﾀﾞﾌﾞﾙﾜｰﾄﾞ、浮動小数点以外はエラー
						else if (
							_device.Accesstype != AccessType.I32 &&
							_device.Accesstype != AccessType.U32 &&
							_device.Accesstype != AccessType.Float
						)
						{
							return (false);
						}
					}
				}
			}
			catch (Exception)
			{
				return (false);
			}

			// 1-bit devices get no width rule beyond the access-type mask checked earlier.
			return (true);
		}


		/// <summary>
		/// 型に合わせたビット番号の最適化
		/// </summary>
		private void OptDevice(Device _device)
		{
			//デバイス情報を取得
			DeviceInformationLocal device = GetDevInfo(_device.DeviceCode);

			//デバイス情報が見つからない場合
			if (device == null) { return; }

			//デバイスサイズが 1bit
			if (device.DeviceLength == 1)
			{
				// A 1-bit device never has a bit offset. For wider devices, whole-value access
				// types get Bit 0 below, while Bit access keeps its number for DRV_CheckDevice to
				// range-check.
				_device.Bit = 0;
				return;
			}

			//デバイスサイズが 8 の場合
			if (device.DeviceLength == 8)
			{
				//ハーフワード
				if (
					_device.Accesstype == AccessType.I8 ||
					_device.Accesstype == AccessType.U8
				)
				{
					// 8-bit branch; no shown DevInfo entry has length 8.
					_device.Bit = 0;
					return;
				}
				//ワード系
				else if (
					_device.Accesstype == AccessType.I16 ||
					_device.Accesstype == AccessType.U16 ||
					_device.Accesstype == AccessType.Float
				)
				{
					_device.Bit = 0;
					return;
				}
				//ダブルワード
				else if (
					_device.Accesstype == AccessType.I32 ||
					_device.Accesstype == AccessType.U32
				)
				{
					_device.Bit = 0;
					return;
				}
			}
			//デバイスサイズが 16 の場合
			else if (device.DeviceLength == 16)
			{
				//ワード系
				if (
					_device.Accesstype == AccessType.I16 ||
					_device.Accesstype == AccessType.U16 ||
					_device.Accesstype == AccessType.Float
				)
				{
					_device.Bit = 0;
					return;
				}
				//ダブルワード
				else if (
					_device.Accesstype == AccessType.I32 ||
					_device.Accesstype == AccessType.U32
				)
				{
					_device.Bit = 0;
					return;
				}
			}
			//デバイスサイズが 32 の場合
			else if (device.DeviceLength == 32)
			{
				//ダブルワード、浮動小数点
				if (
					_device.Accesstype == AccessType.I32 ||
					_device.Accesstype == AccessType.U32 ||
					_device.Accesstype == AccessType.Float
				)
				{
					_device.Bit = 0;
					return;
				}
			}

			// Bit access on 16- or 32-bit devices and unlisted combinations arrive here with Bit
			// unchanged.
			return;
		}


		/// <summary>
		/// メモリ領域へデバイスをマッピング
		///
		/// _pageno	ページ番号
		/// _mode	デバイス領域
		/// 入力デバイス登録：入力参照している編集内容のデバイスを順次登録
		/// 出力デバイス登録：このスレーブが出力参照している編集内容のデバイスを順次登録
		/// _dev	デバイス
		/// </summary>
		public bool DRV_RegisterScreenDevice(
				int _pageno,
				Mode _mode,
				Device _dev)
		{
			//デバイス情報を複製
			Device device = Utility.DeviceCopy(_dev);

			//型に合わせたビット番号の最適化
			OptDevice(device);

			//デバイス情報の確認
			if (!DRV_CheckDevice(_mode, device))
			{
				// OptDevice and the check operate on the value returned by Utility.DeviceCopy, not
				// on _dev itself; a failed check stops before dm is touched.
				return (false);
			}

			//入力用メモリに登録する場合
			if (_mode == Mode.Input)
			{
				//入力元のデバイスによって変換
				switch ((DEV)device.DeviceCode)
				{
					//GBデバイスの場合
					case DEV.DEV_GB:
						// Each DEV code maps to the MemoryType of the same name; dm[_pageno] needs
						// DRV_Initialize to have run with an array covering this page.
						return (dm[_pageno].RegisterInput(
							MemoryType.GB,
							device.DeviceAddress,
							device.Accesstype,
							device.No,
							(int)device.Bit,
							false,
							device.Purpose));

					//GWデバイスの場合
					case DEV.DEV_GW:
						return (dm[_pageno].RegisterInput(
							MemoryType.GW,
							device.DeviceAddress,
							device.Accesstype,
							device.No,
							(int)device.Bit,
							false,
							device.Purpose));

					//GLデバイスの場合
					case DEV.DEV_GL:
						return (dm[_pageno].RegisterInput(
							MemoryType.GL,
							device.DeviceAddress,
							device.Accesstype,
							device.No,
							(int)device.Bit,
							false,
							device.Purpose));

					//GFデバイスの場合
					case DEV.DEV_GF:
						return (dm[_pageno].RegisterInput(
							MemoryType.GF,
							device.DeviceAddress,
							device.Accesstype,
							device.No,
							(int)device.Bit,
							false,
							device.Purpose));

					//SWデバイスの場合
					case DEV.DEV_SW:
						return (dm[_pageno].RegisterInput(
							MemoryType.SW,
							device.DeviceAddress,
							device.Accesstype,
							device.No,
							(int)device.Bit,
							false,
							device.Purpose));

					//その他のデバイスの場合
					default:
						// Codes outside DEV fall through to false, though DRV_CheckDevice already
						// rejects codes absent from device_info.
						break;
				}
			}
			//出力用メモリに登録する場合
			else if (_mode == Mode.Output)
			{
				//デバイス名
				string device_name = GetDeviceName(device.DeviceCode);

				//デバイス名が存在する場合
				if (device_name != "")
				{
					//デバイスサイズを取得
					int device_length = device_info.Find((DeviceInformationLocal x) =>
						{ return (x.DeviceCode == device.DeviceCode); }
					).DeviceLength;

					// Output registration passes the device name and length instead of a
					// MemoryType, plus this driver's Slaveno and the interlock settings; the Find
					// above cannot return null because DRV_CheckDevice already found the code.
					return (dm[_pageno].RegisterOutput(
						device.No,
						Slaveno,
						device.Accesstype,
						device_name,
						device_length,
						device.DeviceAddress,
						(int)device.Bit,
						false,
						device.Interlockmode,
						device.Interlockdevno));
				}
			}

			// Reached for unmatched input codes, an empty name, or a mode other than Input and
			// Output.
			return (false);
		}


		/// <summary>
		/// スキャンリスト作成
		/// </summary>
		public bool DRV_CreateScanList(string _path)
		{
            // Reports success without creating anything; _path is not read.
            return true;
		}
		#endregion


		#region ヘルパメソッド
		/// <summary>
		/// デバイス名を取得
		/// </summary>
		/// <param name="_device_code">デバイスコード</param>
		/// <returns>デバイス名</returns>
		private string GetDeviceName(int _device_code)
		{
			// Mirrors the names in DevInfo; an unknown code gives an empty string, which
			// DRV_RegisterScreenDevice treats as not found.
			string name;

			switch (_device_code)
			{
				case (int)DEV.DEV_GB:
					name = "GB";
					break;

				case (int)DEV.DEV_GW:
					name = "GW";
					break;

				case (int)DEV.DEV_GL:
					name = "GL";
					break;

				case (int)DEV.DEV_GF:
					name = "GF";
					break;

				case (int)DEV.DEV_SW:
					name = "SW";
					break;

				default:
					name = "";
					break;
			}

			return (name);
		}


		/// <summary>
		/// デバイス情報を検索し、同じコードがなければnull
		/// </summary>
		/// <param name="_device_code">デバイスコード</param>
		/// <returns>デバイス情報</returns>
		private DeviceInformationLocal GetDevInfo(int _device_code)
		{
			// Returns the first entry with the code, or null; needs device_info from
			// DRV_LoadXML(null).
			DeviceInformationLocal find_device;

			//検索
			find_device = device_info.Find((DeviceInformationLocal x) => {
				return (x.DeviceCode == _device_code);
			});

			return (find_device);
		}
		#endregion
	}
}
