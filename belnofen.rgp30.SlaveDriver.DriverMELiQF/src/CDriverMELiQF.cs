/*
 * Builds the device metadata for an SLMP slave driver, checks and formats device addresses for the
 * setup dialog, and turns the devices registered on screens into per-page scan lists written as
 * XML. DRV_LoadXML(null) must run first: it fills DrvInfo, DevInfo and the dialog from the static
 * device table at the end of the class. DRV_Initialize then wraps each device in a DeviceMap, or a
 * subclass chosen by device code, and sets the Initialize flag. DRV_RegisterScreenDevice registers
 * output devices with the page's CDeviceMemory at once and queues input devices in device_input.
 * DRV_CreateScanList then walks the pages: the maps count the queued inputs and assign data-memory
 * numbers, the inputs are registered at those offsets, the page's READ_RANDOM and READ frames are
 * written, and the per-page query state is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;
using belnofen.rgp30.SlaveDriver.DriverMELiQR;
using belnofen.rgp30.SlaveDriver.DeviceMemory;
using belnofen.rgp30.SlaveDriver.Interface;
using belnofen.rgp30.SlaveDriver.LocalXML;

namespace belnofen.rgp30.SlaveDriver.DriverMELiQF
{
    /// <summary>
    /// Slave driver whose device set comes from the static device table below. The state built by
    /// DRV_LoadXML and DRV_Initialize is shared by every later DRV_ call on the same instance.
    /// </summary>
    public class CDriverMELiQF : CSlaveDriver
    {
        private int GPno;			// 自GP番号
        /// <summary>
        /// Passed to RegisterOutput for each output device and used in the scan-list file name, as
        /// S&lt;Slaveno&gt;.xml.
        /// </summary>
        private int Slaveno;			// スレーブユニット番号

        /// <summary>
        /// Upper bound for the page loop in DRV_CreateScanList and for the page guards in
        /// CreateScanList_Page and CreateDMList_Page.
        /// </summary>
        private int Pages;			// 画面数（DM処理で必要）

        // 機種のDRVの情報
        DriverInformation DrvInfo = null;							// ドライバ情報
        /// <summary>
        /// One entry per element of the static device table, in table order. DRV_Initialize builds
        /// DevMap in the same order.
        /// </summary>
        DeviceInformationLocal[] DevInfo = null;						// デバイス情報
        /// <summary>
        /// Holds the same element references as DevInfo, so the lookups in GetDefaultDevice and
        /// DRV_GetDeviceString see the same objects the maps later wrap.
        /// </summary>
        List<DeviceInformationLocal> device_info;							// デバイス情報（同じものをList化）

        // データメモリのサーバDLLへのアクセスオブジェクト
        CDeviceMemory[] dm;

        // 機種固有のメモリマップ情報
        DeviceMap[] DevMap = null;							// デバイスマップ規定情報
        /// <summary>
        /// Same order as DevMap. It stays null until DRV_Initialize runs, which is why GetDevInfo
        /// reaches it through ?. and returns null before initialization.
        /// </summary>
        List<DeviceMap> device_map;							// デバイスマップ（同じものをList化）

        // 入出力中間データとスキャンリストデータ
        List<QueryRandom> query_random;						// リードランダム重複チェック用
        /// <summary>
        /// Collects input registrations for all pages, each tagged with its page number. Clear does
        /// not empty it, so the page methods pick their entries out by pageno.
        /// </summary>
        List<DeviceArrayElement> device_input;					// 画面入力こみの元データ
        
        // XMLファイル生成用
        CLocalXML xmlw;								// XMLライター

        // ダイアログアクセス用
        Dialog dialog;								// ダイアログハンドル

        /// <summary>
        /// 宣言時の初期値は強制的に書き込む（判定用に未設定を保留）
        /// </summary>
        bool Initialize;							// 2重初期化防止フラグ


        //----------------------------------------------------------
        //
        // 三菱R系列QCPU用KernelCドライバ
        //
        //	三菱R系列QCPUはCPUにより3E／4E
        //--------------------------------------------------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CDriverMELiQF()
        {
        }

        //-----------------------------------------------------
        //
        // 機種サーバのオーバーライド処理
        //
        //----------------------------------------------------

        /// <summary>
        /// 機種情報の作成
        /// </summary>
        protected virtual void CreateDriverInformation()
        {
            // Driver code and name come from CONFIG. The string array lists the settings the
            // driver exposes, led by the protocol entry.
            DrvInfo = new DriverInformation(CONFIG.DriverCode, CONFIG.Name, new string[] { "PROTOCOL:SLMP", "TIMEOUT", "NETWORK_ID", "STATION_ID","CPU_ID" });
        }

        /// <summary>
        /// デバイス情報の取得
        /// </summary>
        private void CreateDeviceInformation()
        {
            // Sized from the static device table, so every device the driver knows comes from that
            // table.
            DevInfo = new DeviceInformationLocal[device.Length];
            for(int i=0;i<device.Length;i++)
            {
                DevInfo[i] = CreateDevInfo(device[i]);
            }
            device_info = DevInfo.ToList<DeviceInformationLocal>();

            // The dialog gets the same DevInfo array, so its device choices match what the checks
            // below accept.
            dialog = new Dialog(this, DevInfo);
        }

        /// <summary>
        /// xmlファイルの読み込み
        /// </summary>
        /// <param name="xml_path">設定ファイルのパス</param>
        /// <returns>正常な場合はtrueを返す</returns>
        public bool DRV_LoadXML(string xml_path)
        {
            // Only a null path loads anything, and it loads from the built-in table. A non-null
            // path returns false and leaves DrvInfo, DevInfo and the dialog as they were.
            if(xml_path == null)
            {
                CreateDriverInformation();
                CreateDeviceInformation();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="_gpno">PLC番号</param>
        /// <param name="_slaveno">スレーブユニット番号</param>
        /// <param name="_pages">ページ数</param>
        /// <param name="_dm">データメモリ用サーバモジュールのアクセスハンドラインタフェース</param>
        /// <returns>正常な場合はtrueを返す</returns>
        public bool DRV_Initialize(int _gpno,int _slaveno,int _pages,CDeviceMemory[] _dm)
        {
            // These are stored before the null check, so they are kept even when the method
            // returns false.
            this.GPno = _gpno;
            this.Slaveno = _slaveno;
            this.Pages = _pages;
            this.dm = _dm;

            // nullチェック
            if(DrvInfo == null || DevInfo == null)
            {
                // Reached when DRV_LoadXML(null) has not run yet. Initialize stays false, and
                // scan-list creation and device checks will then fail.
                return false;
            }

            // デバイスマップの作成
            DevMap = new DeviceMap[DevInfo.Length];
            for (int i = 0; i < DevInfo.Length; i++)
            {
                // Each device code picks the map class that will count reads and assign data
                // memory for it. The codes match the LCN/LZ and timer/counter entries in the
                // device table, and any other code gets the plain DeviceMap.
                switch (DevInfo[i].DeviceCode)
                {
                    // LCN,LZデバイス(32bit)
                    case 0x20056:   // LCN
                    case 0x20062:   // LZ
                        DevMap[i] = new DeviceMap_LZ(DevInfo[i]);
                        break;

                    // TS,TC,STS,STC,CS,CC,LCS,LCC（ワードアクセスできない）
                    case 0x20054:   // LCC
                    case 0x20055:   // LCS
                    case 0x200c0:   // TC
                    case 0x200c1:   // TS
                    case 0x200c3:   // CC
                    case 0x200c4:   // CS
                    case 0x200c6:   // STC
                    case 0x200c7:   // STS
                        DevMap[i] = new DeviceMap_TS(DevInfo[i]);
                        break;

                    // デフォルト
                    default:
                        DevMap[i] = new DeviceMap(DevInfo[i]);
                        break;
                }
            }
            // Kept in the same order as DevInfo. The scan-list and XML passes walk the maps in
            // this order, so it decides the order of data-memory assignment and of READ frames.
            device_map = DevMap.ToList<DeviceMap>();

            // 取得型データ
            device_input = new List<DeviceArrayElement>();

            // クエリ
            query_random = new List<QueryRandom>();

            // Set only here. DRV_CheckDevice and DRV_CreateScanList refuse to work until this line
            // has run.
            Initialize = true;
            return true;
        }

        /// <summary>
        /// ドライバ情報の取得
        /// </summary>
        /// <returns>ドライバ情報</returns>
        public DriverInformation DRV_GetDriverInformation()
        {
            return DrvInfo;
        }

        /// <summary>
        /// デバイス情報の取得
        /// </summary>
        /// <returns>デバイス情報</returns>
        public DeviceInformation[] DRV_GetDeviceInformation()
        {
            return DevInfo;
        }

        /// <summary>
        /// 設定ダイアログの取得
        /// </summary>
        /// <returns>設定ダイアログのコントロールを返す</returns>
        public CtlDeviceAddress DRV_GetDeviceAddressControl()
        {
            // The control may have been disposed by its host, so a new one is built over the same
            // DevInfo rather than handing back a dead control.
            if(dialog.IsDisposed)
            {
                dialog = new Dialog(this, DevInfo);
            }
            return dialog;
        }

        /// <summary>
        /// デフォルトのデバイスエレメントを取得
        /// </summary>
        /// <param name="_mode">Input/Output</param>
        /// <param name="_accesstype">アクセスタイプ</param>
        /// <returns>リスト中の一つ</returns>
        DeviceInformationLocal GetDefaultDevice(Mode _mode,AccessType _accesstype)
        {
            List<DeviceInformationLocal> device;

            // Bit 1 of Accessible marks an input-capable device and bit 2 an output-capable one,
            // the same rule DRV_CheckDevice applies.
            if (_mode == Mode.Input)
            {
                // Keeps devices that allow input and whose access mask includes at least one flag
                // of the requested type, in table order.
                List<DeviceInformationLocal> input_device = device_info.FindAll(x => (x.Accessible & 1u) != 0 && (x.Accesstype & (uint)_accesstype) != 0);
                if (input_device.Count == 0)
                {
                    return null;
                }

                // The wanted width is capped at 16, so a 32-bit request also accepts a 16-bit
                // device. Devices at least that wide are preferred, and if none exists the first
                // matching device is used even if it is narrower.
                int len = Utility.BitLength(_accesstype);
                if (len > 16)
                {
                    len = 16;
                }

                // アクセスタイプの範囲内で見る
                device = input_device.FindAll(x => x.DeviceLength >= len);
                if (device.Count != 0)
                {
                    // First device in table order that is wide enough. The order of the static
                    // table therefore decides the default.
                    return device[0];
                }
                return input_device[0];
            }
            else if (_mode == Mode.Output)
            {
                // Same selection as the input branch, but it requires the output bit (2) in
                // Accessible.
                List<DeviceInformationLocal> output_device = device_info.FindAll(x => (x.Accessible & 2u) != 0 && (x.Accesstype & (uint)_accesstype) != 0);
                if (output_device.Count == 0)
                {
                    return null;
                }

                int len = Utility.BitLength(_accesstype);
                if (len > 16)
                {
                    len = 16;
                }

                // アクセスタイプの範囲内で見る
                device = output_device.FindAll(x => x.DeviceLength >= len);
                if (device.Count != 0)
                {
                    return device[0];
                }
                return output_device[0];
            }
            // A mode other than Input or Output has no default device.
            return null;
        }

        /// <summary>
        /// デフォルトのデバイスエレメントを取得
        /// </summary>
        /// <param name="_mode">Input/Output</param>
        /// <param name="_accesstype">アクセスタイプ</param>
        /// <param name="_devicecode">デバイスコード</param>
        /// <param name="_no">デバイスNo</param>
        /// <returns>リスト中の一つ</returns>
        public bool DRV_GetDeviceDefault(Mode _mode, AccessType _accesstype, out int _devicecode, out int _no)
        {
            // The out values are -1 when no device fits. Callers should test the return value
            // before using them.
            DeviceInformationLocal device = GetDefaultDevice(_mode, _accesstype);
            if (device == null)
            {
                _devicecode = -1;
                _no = -1;
                return false;
            }

            _devicecode = device.DeviceCode;
            // The default address is the lowest valid number of the chosen device.
            _no = device.Min;
            return true;
        }

        /// <summary>
        /// 表示文字列を生成
        /// [Aw/]S?:deviceno[.bitno]
        /// </summary>
        /// <param name="_slaveno">スレーブNo</param>
        /// <param name="_accesstype">アクセスタイプ</param>
        /// <param name="_devicecode">デバイスコード</param>
        /// <param name="_deviceno">デバイスNo</param>
        /// <param name="_bitno">ビットNo</param>
        /// <returns>文字列</returns>
        public string DRV_GetDeviceString(int _slaveno, AccessType _accesstype, int _devicecode, int _deviceno, int _bitno)
	    {
            // アドレス
            String str = "";

            // デバイス情報
            DeviceInformationLocal device = device_info.Find(x => x.DeviceCode == _devicecode);
            // Looks the device up in device_info, so this works after DRV_LoadXML and before
            // DRV_Initialize. An unknown code, a disallowed access type or an out-of-range number
            // all give an empty string.
            if (device == null)
            {
                return "";
            }

            if ((device.Accesstype & (uint)_accesstype) == 0)
            {
                return "";
            }

            // 範囲エラー
            if (!Utility.IsRange(_deviceno, device.Min, device.Max))
            {
                return "";
            }

            // アクセスタイプ
            switch (_accesstype)
            {
                // The prefix encodes the access width: B bit, H 8-bit, W 16-bit, L 32-bit, F
                // float. The signed, unsigned and IU variants of a width share one prefix, and any
                // other value gives an empty string.
                case AccessType.Bit: str += "B/"; break;
                case AccessType.I8: case AccessType.U8: case AccessType.IU8: str += "H/"; break;
                case AccessType.I16: case AccessType.U16: case AccessType.IU16: str += "W/"; break;
                case AccessType.I32: case AccessType.U32: case AccessType.IU32: str += "L/"; break;
                case AccessType.Float: str += "F/"; break;
                default: return "";
            }

            // アドレス
            str += "S" + _slaveno.ToString() + ":";

            str += device.DeviceName;
            // The device number is printed in the device's display base. For example, number 10 on
            // an octal device such as X prints as X12, and 255 on a hex device prints as FF.
            switch (device.Disp)
            {
                case DispStyle.Dec: str += _deviceno.ToString(); break;
                case DispStyle.Oct: str += Convert.ToString(_deviceno, 8); break;
                case DispStyle.Hex: str += _deviceno.ToString("X"); break;
                default: return "";
            }

            // B/
            // デバイスが単一ビットか、ビットアクセスの場合はビット指定
            if (_accesstype == AccessType.Bit && device.DeviceLength != 1)
            {
                // 範囲エラー
                if (!Utility.IsRange(_bitno, 0, device.DeviceLength - 1))
                {
                    return "";
                }

                // Bit access on a multi-bit device gets a bit suffix after a dot. The bit must be
                // within 0..DeviceLength-1, so a 16-bit device accepts 0..15. One-bit devices such
                // as M take no suffix.
                str += ".";

                // The bit number uses its own display base, which can differ from the
                // device-number base.
                switch (device.DispBit)
                {
                    case DispStyle.Dec: str += _bitno.ToString(); break;
                    case DispStyle.Oct: str += Convert.ToString(_bitno, 8); break;
                    case DispStyle.Hex: str += _bitno.ToString("X"); break;
                    default: return "";
                }
            }
            else if ( (((int)_accesstype & ((int)AccessType.I8 | (int)AccessType.U8 | (int)AccessType.IU8)) != 0 && device.DeviceLength > 8 ) ||
                        (((int)_accesstype & ((int)AccessType.I16 | (int)AccessType.U16 | (int)AccessType.IU16)) != 0 && device.DeviceLength > 16 ))
            {
                // 範囲エラー
                if (!Utility.IsRange(_bitno, 0, device.DeviceLength - 1))
                {
                    return "";
                }

                // 8bit系だが8bitを超えるデバイスの場合、或いは
                // 16bit系だが16bitを超えるデバイスの場合はビット番号を追加
                str += ".";

                // Reached when an 8-bit type addresses a device wider than 8 bits, or a 16-bit
                // type addresses a device wider than 16 bits. The suffix then shows which part of
                // the device is read, in the bit display base.
                switch (device.DispBit)
                {
                    case DispStyle.Dec: str += _bitno.ToString(); break;
                    case DispStyle.Oct: str += Convert.ToString(_bitno, 8); break;
                    case DispStyle.Hex: str += _bitno.ToString("X"); break;
                    default: return "";
                }
            }
            // For example, 16-bit access to device D number 100 on slave 2 gives W/S2:D100, and a
            // Bit access to bit 3 of it adds .3 when the bit base is decimal.
            return str;
        }

        /// <summary>
        /// デバイスチェック処理
        /// </summary>
        /// <param name="_mode">入力/出力モード</param>
        /// <param name="_device">チェックする装置</param>
        /// <returns>正常な場合はtrueを返す</returns>
        public bool DRV_CheckDevice(Mode _mode, Device _device)
        {
            // Any exception raised inside this block is caught below and reported as false. The
            // checks run in order: initialization, selection status, known device code, allowed
            // access type, input/output permission and nonzero length. Then come the start and end
            // address range and the bit position. The end address uses device_count, the access
            // width in bits divided by DeviceLength and rounded up. If BitLength gives 32 for I32
            // on a 16-bit device, (32+15)/16 = 2 devices, so the second device number must also be
            // within Max.
            try
            {
                // Initializeの初期化確認
                Utility.Check(Initialize);

                // 選択確認
                Utility.Check(_device.Status);

                // GetDevInfo goes through device_map, so this yields null before DRV_Initialize
                // has run.
                DeviceInformationLocal devinfo = GetDevInfo(_device.DeviceCode);

                // デバイス指定の確認
                Utility.Check(devinfo != null);

                // アクセス可能かどうか
                Utility.Check(((uint)_device.Accesstype & devinfo.Accesstype) != 0);

                // I/Oの確認
                switch (_mode)
                {
                    // The mode must match the device's Accessible bits: 1 for input, 2 for output.
                    case Mode.Input:
                        Utility.Check((devinfo.Accessible & 1u) != 0);
                        break;

                    case Mode.Output:
                        Utility.Check((devinfo.Accessible & 2u) != 0);
                        break;

                    // Any other mode is rejected.
                    default:
                        return false;
                }

                // デバイスレングスが0であるならば処理は続行せず
                Utility.Check(devinfo.DeviceLength != 0);

                // デバイス走査数の算出
                int device_count = (Utility.BitLength(_device.Accesstype) + devinfo.DeviceLength - 1) / devinfo.DeviceLength;

                // チェックデバイスNo
                int check_no = _device.DeviceAddress;

                // デバイス範囲の確認
                Utility.Check(Utility.IsRange(check_no, devinfo.Min, devinfo.Max));

                // デバイスの取れる範囲の確認（スタート-＞終了）
                Utility.Check(Utility.IsRange(check_no + device_count - 1, devinfo.Min, devinfo.Max));

                // ビットの確認
                Utility.Check(_device.Bit >= 0);
                // One-bit devices skip the bit checks entirely. Multi-bit devices must be 16 or 32
                // bits wide, and any other width returns false.
                if (devinfo.DeviceLength != 1)  // ビットではない
                {
                    // On a 16-bit device a Bit access may use bits 0..15, and I8/U8/IU8 must start
                    // on a byte boundary (bit 0 or 8). I16, U16, I32, U32 and Float pass with any
                    // bit. Any other type, IU16 among them, returns false.
                    if (devinfo.DeviceLength == 16)
                    {
                        if (_device.Accesstype == AccessType.Bit)
                        {
                            Utility.Check(_device.Bit < 16);
                        }
                        else if (_device.Accesstype == AccessType.I8 || _device.Accesstype == AccessType.U8 || _device.Accesstype == AccessType.IU8)
                        {
                            // (Bit & 7) == 0 allows only multiples of 8, so 8 passes and 4 fails.
                            Utility.Check((_device.Bit & 7) == 0);
                        }
                        else if (_device.Accesstype == AccessType.I16 || _device.Accesstype == AccessType.U16 ||
                                    _device.Accesstype == AccessType.I32 || _device.Accesstype == AccessType.U32 ||
                                    _device.Accesstype == AccessType.Float)
                        {
                            // OK
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (devinfo.DeviceLength == 32)
                    {
                        // On a 32-bit device a Bit access may use bits 0..31, 8-bit types need a
                        // multiple of 8, 16-bit types a multiple of 16, and 32-bit or Float access
                        // passes.
                        if (_device.Accesstype == AccessType.Bit)
                        {
                            Utility.Check(_device.Bit < 32);
                        }
                        else if (_device.Accesstype == AccessType.I8 || _device.Accesstype == AccessType.U8 || _device.Accesstype == AccessType.IU8)
                        {
                            Utility.Check((_device.Bit & 7) == 0);
                        }
                        else if (_device.Accesstype == AccessType.I16 || _device.Accesstype == AccessType.U16
                                    || _device.Accesstype == AccessType.IU16)
                        {
                            // (Bit & 15) == 0 allows bit 0 or 16, the two halves of the 32-bit
                            // device.
                            Utility.Check((_device.Bit & 15) == 0);
                        }
                        else if (_device.Accesstype == AccessType.I32 || _device.Accesstype == AccessType.U32 ||
                                    _device.Accesstype == AccessType.Float)
                        {
                            // OK;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }	
            }
            catch (Exception)
            {
                // Failures signalled by an exception from any check above end here as false rather
                // than reaching the caller.
                return false;
            }
            return true;
        }

        /// <summary>
        /// デバイスの補正
        /// </summary>
        /// <param name="_device">補正する装置</param>
        private void OptDevice(Device _device)
        {
            // Adjusts Bit in place on the object passed in. Unknown codes leave it unchanged.
            DeviceInformationLocal device = GetDevInfo(_device.DeviceCode);
            if (device == null)
            {
                return;
            }

            // ビットデバイス
            if (device.DeviceLength == 1)
            {
                // A one-bit device has no bit offset, so Bit is forced to 0 whatever the access
                // type.
                _device.Bit = 0;
                return;
            }

            // 8bitデバイス
            if (device.DeviceLength == 8)
            {
                // An 8-bit device read at 8, 16, 32 or float width starts at bit 0. Bit access
                // keeps its Bit value.
                if (_device.Accesstype == AccessType.I8 || _device.Accesstype == AccessType.U8)
                {
                    _device.Bit = 0;
                    return;
                }
                else if (_device.Accesstype == AccessType.I16 || _device.Accesstype == AccessType.U16)
                {
                    _device.Bit = 0;
                    return;
                }
                else if (_device.Accesstype == AccessType.I32 || _device.Accesstype == AccessType.U32 ||
                            _device.Accesstype == AccessType.Float)
                {
                    _device.Bit = 0;
                    return;
                }
            }
            else if (device.DeviceLength == 16)
            {
                // On a 16-bit device only whole-word and wider accesses reset Bit. Bit and 8-bit
                // accesses keep the bit offset that DRV_CheckDevice then validates.
                if (_device.Accesstype == AccessType.I16 || _device.Accesstype == AccessType.U16)
                {
                    _device.Bit = 0;
                    return;
                }
                else if (_device.Accesstype == AccessType.I32 || _device.Accesstype == AccessType.U32 ||
                            _device.Accesstype == AccessType.Float)
                {
                    _device.Bit = 0;
                    return;
                }
            }
            else if (device.DeviceLength == 32)
            {
                // A 32-bit device resets Bit only for 32-bit or float access. Narrower accesses
                // keep their offset for the alignment checks.
                if (_device.Accesstype == AccessType.I32 || _device.Accesstype == AccessType.U32 ||
                            _device.Accesstype == AccessType.Float)
                {
                    _device.Bit = 0;
                    return;
                }
            }
        }

        /// <summary>
        /// 画面でのデバイスの登録
        /// </summary>
        /// <param name="_pageno">ページ番号</param>
        /// <param name="_mode">I/Oモード</param>
        /// <param name="_dev">動作装置</param>
        /// <returns>正常な場合はtrueを返す</returns>
        public bool DRV_RegisterScreenDevice(int _pageno, Mode _mode, Device _dev)
        {
            // 最適化
            Device _device = Utility.DeviceCopy(_dev);
            // OptDevice and the checks work on the object returned by Utility.DeviceCopy, not on
            // _dev. Normalizing Bit first lets a stray bit value on a full-width access pass
            // DRV_CheckDevice.
            OptDevice(_device);

            // アクセスチェックの確認
            if (!DRV_CheckDevice(_mode, _device))
            {
                return false;
            }

            // Input devices are only queued here. Their data memory is assigned later in
            // DRV_CreateScanList, page by page.
            if (_mode == Mode.Input)
            {
                // 仮想メモリのリスト登録
                DeviceArrayElement a = new DeviceArrayElement();
                a.device = _device;
                a.pageno = _pageno;
                device_input.Add(a);
                return true;
            }
            else if(_mode == Mode.Output)
            {
                // Output needs the map, so it fails before DRV_Initialize or for a code with no
                // map.
                DeviceMap map = device_map.Find(x => x.info.DeviceCode == _device.DeviceCode);
                DeviceInformationLocal dev_info = map?.info;
                if (dev_info == null)
                {
                    return false;
                }

                // 出力装置
                string outdevcode = GetOutputDeviceCode(_device.DeviceCode);
                // One-bit devices use the bit subcommand and all wider devices the word
                // subcommand, both taken from CONFIG.
                string subcommand;
                if (map.info.DeviceLength == 1)
                {
                    subcommand = CONFIG.SUBCOMMAND_BIT;
                }
                else
                {
                    subcommand = CONFIG.SUBCOMMAND_WORD;
                }

                // Outputs go straight into the page's data-memory object, with the device code as
                // a hex string and the device's bit width. _pageno indexes dm directly.
                return dm[_pageno].RegisterOutput(_device.No, Slaveno, _device.Accesstype, outdevcode, dev_info.DeviceLength, _device.DeviceAddress, _device.Bit,
                    false, _device.Interlockmode, _device.Interlockdevno, subcommand);
            }
            return false;
        }

        /// <summary>
        /// スキャンリストを作成してXMLファイルに出力
        /// </summary>
        /// <param name="_path">スキャンリストファイルの検索パス</param>
        /// <returns>正常な場合はtrueを返す</returns>
        public bool DRV_CreateScanList(string _path)
        {
            bool ret = true;

            // 未初期化時はファイル生成は行わない
            if (!Initialize)
            {
                // Without DRV_Initialize the maps and lists do not exist, so no file is created.
                return false;
            }

            try
            {
                // Opens S<Slaveno>.xml under _path and writes the SCANLIST header before any page.
                XML_Open(_path);
                for (int pageno = 0; pageno < Pages; pageno++)
                {
                    // スキャンリストの作成（各機種ドライバに依存）
                    CreateScanList_Page(pageno);

                    // データメモリの確保
                    if (!CreateDMList_Page(pageno))
                    {
                        // On a DM registration failure the remaining pages are skipped. The loop
                        // is left with break, so XML_Close still runs and the file holds the pages
                        // written before the failure.
                        ret = false;
                        break;  // エラーが発生したら以下は行わない
                    }

                    // XMLファイルの登録
                    XML_Write(pageno);

                    // クリア
                    Clear();
                }
                // The per-page order above matters: scan-list assignment must precede DM
                // registration, which reads the map offsets. XML_Write reads query_random and the
                // map queries. Clear must follow, or the next page would inherit this page's
                // queries.
                XML_Close();
            }
            catch (Exception)
            {
                // An exception anywhere in the loop skips XML_Close and makes the whole call
                // return false.
                ret = false;
            }
            return ret;
        }

        //-------------------------------------
        //
        //
        // libs	
        //
        //
        //-------------------------------------

        /// <summary>
        /// デバイスエレメント情報の作成
        /// </summary>
        /// <param name="_e">作成するデバイスエレメント情報</param>
        private DeviceInformationLocal CreateDevInfo(DeviceElement _e)
        {
            // Converts one table entry into device information. The access string becomes a flag
            // mask and dev_io is passed through as the Accessible bits.
            uint access = AccessStringToBit(_e.access);
            return new DeviceInformationLocal(_e.dev_code, _e.dev_name, _e.dev_bits, _e.dev_start, _e.dev_end, _e.dev_disp, _e.dev_dispbit, (uint)_e.dev_io, access);
        }


        private uint AccessStringToBit(string s)
        {
            uint access = 0;
            // Each token is found by substring search, so order in the string does not matter.
            // Only Bit, I8, U8, I16, U16, I32, U32 and Float can be set, never the IU flags. For
            // access_bit the result is every flag except Float.
            if (s.IndexOf("/Bit") >= 0)
            {
                access |= (uint)AccessType.Bit;
            }
            if (s.IndexOf("/I8") >= 0)
            {
                access |= (uint)AccessType.I8;
            }
            if (s.IndexOf("/U8") >= 0)
            {
                access |= (uint)AccessType.U8;
            }
            if (s.IndexOf("/I16") >= 0)
            {
                access |= (uint)AccessType.I16;
            }
            if (s.IndexOf("/U16") >= 0)
            {
                access |= (uint)AccessType.U16;
            }
            if (s.IndexOf("/I32") >= 0)
            {
                access |= (uint)AccessType.I32;
            }
            if (s.IndexOf("/U32") >= 0)
            {
                access |= (uint)AccessType.U32;
            }
            if (s.IndexOf("/Float") >= 0)
            {
                access |= (uint)AccessType.Float;
            }
            // An empty or unmatched string gives 0, and DRV_CheckDevice then rejects every access
            // type for that device.
            return access;
        }

        /// <summary>
        /// DM処理のスキャンリストの作成処理
        /// </summary>
        private void CreateScanList_Page(int _pageno)
        {
            // Pages outside the configured count are ignored.
            if (_pageno >= Pages)
            {
                return;
            }

            // QueryWord/Random/Block等
            // device_list中で_pagenoが一致していてかつInput指定のデバイスに＋＋する（画面入力）
            List<DeviceArrayElement> device_page = device_input.FindAll(x => x.pageno == _pageno);
            // First pass: each input device on this page tells its map which address and access
            // type it needs, so the map can plan its reads.
            foreach (DeviceArrayElement _device in device_page)
            {
                // デバイス指定が必要なのでデバイスを取得。
                Device d = _device.device;
                DeviceMap map = device_map.Find(x => x.info.DeviceCode == d.DeviceCode);
                if (map != null)
                {
                    // カウントアップ
                    map.Enable(d.DeviceAddress, d.Accesstype);
                }
            }

            // Assignment continues from the data-memory number the page already holds. Output
            // registrations do not show here; only dmno is read.
            int dmno = dm[_pageno].dmno;
            // QueryWord/Random/Blockを作る（画面入力）
            foreach (DeviceMap map in device_map)
            {
                // 奇数の場合は偶数化する
                if ((dmno & 1) != 0)
                {
                    // Each map's block starts on an even number. For example, if the previous map
                    // ends at 5, the next starts at 6. The rounding also applies before the first
                    // map.
                    dmno++;
                }

                // 各機種に依存するDMのアサイン
                dmno = map.assign_dm(_pageno, dmno, query_random);
            }
            // The final number is written back so the page records how much data memory the inputs
            // use.
            dm[_pageno].dmno = dmno;
        }

        /// <summary>
        /// DMエリアの作成処理
        /// </summary>
        private bool CreateDMList_Page(int _pageno)
        {
            // Unlike CreateScanList_Page, an out-of-range page counts as a failure here.
            if (_pageno >= Pages)
            {
                return false;
            }

            // DM割り付け処理
            List<DeviceArrayElement> device_page = device_input.FindAll(x => x.pageno == _pageno);
            // Runs after CreateScanList_Page for the same page, so each map can give the
            // data-memory number it assigned to the input's address.
            foreach (DeviceArrayElement _device in device_page)
            {
                // デバイス指定が必要なのでデバイスを取得。
                Device d = _device.device;
                DeviceMap map = device_map.Find(x => x.info.DeviceCode == d.DeviceCode);
                if (map != null)
                {
                    // オフセット
                    int dm_offset = map.get_dmno(d.DeviceAddress);

                    // デバイスアドレス
                    int device_start = d.DeviceAddress;

                    // デバイスビット
                    int device_bit = d.Bit;

                    // 機種依存の補正
                    map.Adjust(device_start, d.Accesstype, ref dm_offset, ref device_bit);

                    // The offset and bit may have been changed by the map's Adjust. The first
                    // rejected registration stops the page and fails DRV_CreateScanList.
                    if (!dm[_pageno].RegisterInput(dm_offset, d.Accesstype, d.No, device_bit, false, d.Purpose))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 装置コードの生成
        /// </summary>
        string GetOutputDeviceCode(int _device_code)
        {
            // Only the low byte of the device code survives the cast, printed as two uppercase hex
            // digits. For example, 0x200A8 becomes "0xA8".
            return "0x" + ((byte)_device_code).ToString("X2");
        }

        /// <summary>
        /// XMLファイルの作成
        /// </summary>
        void XML_Open(string _path)
        {
            // _path is joined directly to the file name, so it needs its own trailing separator.
            // For example, "scan/" with slave 2 gives "scan/S2.xml".
            xmlw = new CLocalXML(_path + "S" + Slaveno.ToString() + ".xml");

            // 共通ヘッダ
            xmlw.TagOpen("SCANLIST");
            // The SCANLIST element stays open until XML_Close, and each page is written inside it.
            xmlw.WriteValue("PROTOCOL", "SLMP");
        }

        // スキャンリストエレメント（ランダム）
        void write_string_random(CStringXML xmls, string tag_word, QueryRandom q, int offset)
        {
            // WORD/RANDOM
            xmls.TagOpen(tag_word);

            // 一意のオフセット
            xmls.WriteValue("NO", offset.ToString());
            
            // デバイス情報
            xmls.TagOpen("DEVICE");
            // One random-read entry: its position in the frame, the target device (hex code and
            // number) and the data-memory number that receives the value.
            xmls.WriteValue("CODE", GetOutputDeviceCode(q.device_code));
            xmls.WriteValue("NO", q.device_no.ToString());
            xmls.TagClose("DEVICE");

            // DM
            xmls.TagOpen("DM");
            xmls.WriteValue("NO", q.dmno.ToString());
            xmls.TagClose("DM");

            xmls.TagClose(tag_word);
        }

        // スキャンリストエレメント（リード）
        void write_string_read(CStringXML xmls, Query q)
        {
            // WORD
            xmls.TagOpen("WORD");

            // デバイス情報
            xmls.TagOpen("DEVICE");
            // One block-read entry: start device and destination data memory. The word count is
            // written by the caller as the frame's WORDS value.
            xmls.WriteValue("CODE", GetOutputDeviceCode(q.device_code));
            xmls.WriteValue("NO", q.device_no.ToString());
            xmls.TagClose("DEVICE");

            // DM
            xmls.TagOpen("DM");
            xmls.WriteValue("NO", q.dmno.ToString());
            xmls.TagClose("DM");

            xmls.TagClose("WORD");
        }

        /// <summary>
        /// XMLファイルに変換
        /// </summary>
        /// <param name="_value">変換したXMLの</param>
        int create_xml_string(ref string _value)
        {
            // Builds the page's scan text into _value and returns the number of frames in it,
            // counting both the READ_RANDOM and the READ sections.
            int framecount = 0;

            // 文字列作成
            CStringXML xmls = new CStringXML();

            // 'READ_RANDOM'の設定
            xmls.TagOpen("READ_RANDOM");
            // The random queries are split into frames of at most CONFIG.RANDOM_MAX entries. For
            // example, 25 queries with a limit of 10 give frames of 10, 10 and 5, because i
            // advances by the size of the frame just built.
            if (query_random.Count > 0)
            {
                // フレーム分割
                int allcnt = query_random.Count;
                int send_data_count = allcnt;
                for (int i = 0; i < allcnt; i += send_data_count)
                {
                    send_data_count = allcnt - i;
                    if (send_data_count > CONFIG.RANDOM_MAX)
                    {
                        send_data_count = CONFIG.RANDOM_MAX;
                    }

                    // アサイン（0,1）Dword/Word(WORD=0,DWORD=1)
                    List<QueryRandom> words = new List<QueryRandom>();
                    List<QueryRandom> dwords = new List<QueryRandom>();
                    for (int j = i; j < i + send_data_count; j++)
                    {
                        // Within a frame, words and double words are listed separately, each
                        // numbered from 0. Queries of any other type are left out of the frame but
                        // still count toward its size.
                        if (query_random[j].type == QueryAccess.DWORD)
                        {
                            dwords.Add(query_random[j]);
                        }
                        else if (query_random[j].type == QueryAccess.WORD)
                        {
                            words.Add(query_random[j]);
                        }
                    }

                    // 各フレーム
                    xmls.TagOpen("FRAME");

                    // フレーム固有情報
                    xmls.WriteValue("COM", CONFIG.COM_RANDOM);
                    xmls.WriteValue("SUB", CONFIG.COM_SUB);
                    // The WORDS and DWORDS counts must match the entries written below, since they
                    // describe the same frame.
                    xmls.WriteValue("WORDS", words.Count.ToString());
                    xmls.WriteValue("DWORDS", dwords.Count.ToString());

                    // WORDデバイスの設定
                    if (words.Count > 0)
                    {
                        for (int j = 0; j < words.Count; j++)
                        {
                            write_string_random(xmls, "WORD", words[j], j);
                        }
                    }

                    // DOWORDデバイスの設定
                    if (dwords.Count > 0)
                    {
                        for (int j = 0; j < dwords.Count; j++)
                        {
                            write_string_random(xmls, "DWORD", dwords[j], j);
                        }
                    }

                    xmls.TagClose("FRAME");
                    // An empty query_random produces an empty READ_RANDOM element and adds no
                    // frames.
                    framecount++;
                }
            }
            xmls.TagClose("READ_RANDOM");

            // 'READ'の設定
            xmls.TagOpen("READ");

            // デバイスコードを分類して走査する
            foreach (DeviceMap map in device_map)
            {
                Query onequery;
                // Each map contributes one READ frame per read query it built, in device_map
                // order.
                if (map.query_read.Count > 0)
                {
                    for (int i = 0; i < map.query_read.Count; i++)
                    {
                        onequery = map.query_read[i];

                        // 各フレーム
                        xmls.TagOpen("FRAME");

                        // フレーム固有情報
                        xmls.WriteValue("COM", CONFIG.COM_READ);
                        xmls.WriteValue("SUB", CONFIG.COM_SUB);
                        // WORDS here is the query's count, the length of the block read that
                        // starts at the device in write_string_read.
                        xmls.WriteValue("WORDS", onequery.count.ToString());
                        write_string_read(xmls, onequery);
                        xmls.TagClose("FRAME");
                        framecount++;
                    }
                }
            }
            xmls.TagClose("READ");
            _value = xmls.Value;
            return framecount;
        }

        /// <summary>
        /// ページのスキャンリストをXMLファイルに出力
        /// </summary>
        /// <param name="_pageno">ページ番号</param>
        void XML_Write(int _pageno)
        {
            // framecount reports whether the page has any reads at all. The string is built either
            // way.
            string scanstring = "";
            int framecount = create_xml_string(ref scanstring);
            // A page with no frames gets no PAGE element, so page numbers in the file can have
            // gaps.
            if(framecount <= 0)
            {
                return;
            }

            // スキャンリストの作成（スレーブ数／ページごとに修正）
            xmlw.TagOpen("PAGE");
            xmlw.WriteValue("NO", _pageno.ToString());
            xmlw.WriteValue("FRAMECOUNT", framecount.ToString());
            // The frame text is inserted as already-formed markup inside the PAGE element.
            xmlw.WriteDirect(scanstring);
            xmlw.TagClose("PAGE");
        }

        /// <summary>
        /// XMLファイルのクローズ
        /// </summary>
        void XML_Close()
        {
            // Closes the root element opened in XML_Open before the file is closed.
            xmlw.TagClose("SCANLIST");
            xmlw.Close();
        }

        /// <summary>
        /// クリア
        /// </summary>
        void Clear()
        {
            // ランダムアクセスの中間データ
            query_random.Clear();
            // Each map drops its per-page counts and queries, so the next page's
            // CreateScanList_Page starts from nothing. device_input is kept, since it holds every
            // page's entries.
            for (int i = 0; i < device_map.Count; i++)
            {
                device_map[i].Clear();
            }
        }

        /// <summary>
        /// デバイス情報
        /// </summary>
        DeviceInformationLocal GetDevInfo(int _device_code)
        {
            // Searches the maps, not device_info. Before DRV_Initialize the ?. makes this return
            // null, and DRV_CheckDevice treats that as an unknown device.
            DeviceMap map = device_map?.Find(x => x.info.DeviceCode == _device_code);
            return map?.info;
        }

        /// <summary>
        /// Access string for one-bit devices: every listed width, without Float.
        /// </summary>
        static readonly string access_bit = "/Bit/I8/U8/I16/U16/I32/U32";
        /// <summary>
        /// Access string for word devices: the bit-device set plus Float.
        /// </summary>
        static readonly string access_word = "/Bit/I8/U8/I16/U16/I32/U32/Float";
        /// <summary>
        /// The source of every device the driver offers, with name, code, last number, bit width,
        /// access string and, for some, a display base. Table order decides DevInfo and DevMap
        /// order, the default chosen by GetDefaultDevice, and the order of data-memory assignment.
        /// The one-bit timer and counter entries and the 32-bit entries carry the codes that
        /// DRV_Initialize routes to DeviceMap_TS and DeviceMap_LZ.
        /// </summary>
        static readonly DeviceElement[] device = {
            new DeviceElement { dev_name="M",dev_code=0x20090,dev_end=0x7fff,dev_bits=1,access=access_bit },
            new DeviceElement { dev_name="X",dev_code=0x2009c,dev_end=0x03ff,dev_bits=1,access=access_bit,dev_disp=DispStyle.Oct },
            new DeviceElement { dev_name="Y",dev_code=0x2009d,dev_end=0x03ff,dev_bits=1,access=access_bit,dev_disp=DispStyle.Oct },
            new DeviceElement { dev_name="D",dev_code=0x200a8,dev_end=0x1f3f,dev_bits=16,access=access_word },
            new DeviceElement { dev_name="SM",dev_code=0x20091,dev_end=0x270f,dev_bits=1,access=access_bit },
            new DeviceElement { dev_name="SD",dev_code=0x200a9,dev_end=0x2edf,dev_bits=16,access=access_word },
            new DeviceElement { dev_name="L",dev_code=0x20092,dev_end=0x7fff,dev_bits=1,access=access_bit },
            new DeviceElement { dev_name="F",dev_code=0x20093,dev_end=0x7fff,dev_bits=1,access=access_bit },
            new DeviceElement { dev_name="B",dev_code=0x200a0,dev_end=0x7fff,dev_bits=1,access=access_bit,dev_disp=DispStyle.Hex },
            new DeviceElement { dev_name="S",dev_code=0x20098,dev_end=0x0fff,dev_bits=1,access=access_bit },
            new DeviceElement { dev_name="W",dev_code=0x200b4,dev_end=0x7fff,dev_bits=16,access=access_word,dev_disp=DispStyle.Hex },

            new DeviceElement { dev_name="TS",dev_code=0x200c1,dev_end=0x03ff,dev_bits=1,access="/Bit" },
            new DeviceElement { dev_name="TC",dev_code=0x200c0,dev_end=0x03ff,dev_bits=1,access="/Bit" },
            new DeviceElement { dev_name="TN",dev_code=0x200c2,dev_end=0x03ff,dev_bits=16,access="/U16" },
            new DeviceElement { dev_name="STS",dev_code=0x200c7,dev_end=0x03ff,dev_bits=1,access="/Bit" },
            new DeviceElement { dev_name="STC",dev_code=0x200c6,dev_end=0x03ff,dev_bits=1,access="/Bit" },
            new DeviceElement { dev_name="STN",dev_code=0x200c8,dev_end=0x03ff,dev_bits=16,access="/U16" },
            new DeviceElement { dev_name="CS",dev_code=0x200c4,dev_end=0x03ff,dev_bits=1,access="/Bit" },
            new DeviceElement { dev_name="CC",dev_code=0x200c3,dev_end=0x03ff,dev_bits=1,access="/Bit" },
            new DeviceElement { dev_name="CN",dev_code=0x200c5,dev_end=0x03ff,dev_bits=16,access="/U16" },

            new DeviceElement { dev_name="SB",dev_code=0x200a1,dev_end=0x7fff,dev_bits=1,access=access_bit,dev_disp=DispStyle.Hex },
            new DeviceElement { dev_name="SW",dev_code=0x200b5,dev_end=0x7fff,dev_bits=16,access=access_word,dev_disp=DispStyle.Hex },

            new DeviceElement { dev_name="LCS",dev_code=0x20055,dev_end=0x03ff,dev_bits=1,access="/Bit" },
            new DeviceElement { dev_name="LCC",dev_code=0x20054,dev_end=0x03ff,dev_bits=1,access="/Bit" },
            new DeviceElement { dev_name="LCN",dev_code=0x20056,dev_end=0x03ff,dev_bits=32,access="/U32" },
            new DeviceElement { dev_name="Z",dev_code=0x200cc,dev_end=0x0017,dev_bits=16,access=access_word },
            new DeviceElement { dev_name="LZ",dev_code=0x20062,dev_end=0x000b,dev_bits=32,access="/U32" },
            new DeviceElement { dev_name="R",dev_code=0x200af,dev_end=0x7fff,dev_bits=16,access=access_word},
            };
    }
}
