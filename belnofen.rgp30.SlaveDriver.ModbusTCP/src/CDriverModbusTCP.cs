/*
 * Builds a Modbus/TCP slave driver's device table, either from the built-in raw areas or from an
 * XmlParam file, and checks it before use. DRV_LoadXML fills XmlR, DrvInfo, DevInfo/device_info,
 * the frame lengths and the address dialog. DRV_Initialize then stores the slave context and makes
 * one DeviceMap per device. Screen devices are checked and formatted against that table: outputs
 * are registered at once with the page's device memory, while inputs are queued.
 * DRV_CreateScanList goes page by page, placing the queued inputs in read frames and DM words,
 * writing each page to S<slave>.xml and clearing the per-page state. Model drivers hook in by
 * overriding the load steps and by adding address_convert entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;
using belnofen.rgp30.SlaveDriver.DeviceMemory;
using belnofen.rgp30.SlaveDriver.Interface;
using belnofen.rgp30.SlaveDriver.LocalXML;

namespace belnofen.rgp30.SlaveDriver.ModbusTCP
{
    /// <summary>
    /// フレーム長の設定（DeviceMapが使用）
    /// </summary>
    public class LOCAL_PARAM
    {
        /// <summary>
        /// Filled in CreateDeviceInformation from the XmlParam file when one was read, and from
        /// CONFIG otherwise. FrameLength_BIT comes from CONFIG in both cases. Each DeviceMap
        /// receives this object in DRV_Initialize.
        /// </summary>
        public int FrameLength_WORD_Basic;
        public int FrameLength_WORD;
        public int WORD_threshold;
        public int FrameLength_BIT;
    }

    /// <summary>
    /// Modbus/TCPスレーブドライバ
    /// Itself the generic Modbus/TCP device (raw areas 0X/1X/3X/4X) or a device defined in an
    /// XmlParam file; the model drivers derive from it and give their own device table.
    /// </summary>
    public class CDriverModbusTCP : CSlaveDriver
    {
        // 機種のDRVの情報
        protected XmlParam XmlR;
        /// <summary>
        /// Set by CreateDriverInformation. CheckDeviceInformation and DRV_Initialize treat null as
        /// "nothing loaded".
        /// </summary>
        protected DriverInformation DrvInfo;
        // デバイス番号の変換（機種固有）
        protected List<AddressConvert> address_convert;

        //スレーブドライバに通知される情報
        private int GPno;
        private int Slaveno;
        private int Pages;
        private CDeviceMemory[] dm;

        private DeviceInformationLocal[] DevInfo;
        /// <summary>
        /// Holds the same elements as DevInfo. The array is handed to callers; the list is what
        /// GetDevInfo and GetDefaultDevice search by device code.
        /// </summary>
        private List<DeviceInformationLocal> device_info;
        private LOCAL_PARAM LOCAL;
        /// <summary>
        /// True only after a successful deserialize; it decides where the word frame lengths are
        /// taken from.
        /// </summary>
        private bool from_xml;

        /// <summary>
        /// One map per DevInfo entry, in the same order, built in DRV_Initialize. It stays null
        /// until Initialize succeeds, and DRV_CreateScanList checks for that.
        /// </summary>
        private List<DeviceMap> device_map;
        /// <summary>
        /// Input registrations of every page, held until DRV_CreateScanList. Clear leaves this list
        /// intact, and pages are told apart by pageno.
        /// </summary>
        private List<DeviceArrayElement> device_input;
        // Read frames of the page being built; the key tells register (true) from coil frames.
        private List<KeyValuePair<bool, Query>> query;

        /// <summary>
        /// Opened and closed inside DRV_CreateScanList; XML_Write writes through it.
        /// </summary>
        private CLocalXML xmlw;
        /// <summary>
        /// Address-entry control over DevInfo, rebuilt by DRV_GetDeviceAddressControl after it has
        /// been disposed.
        /// </summary>
        private Dialog dialog;

        public CDriverModbusTCP()
        {
            // Empty for the generic device, so ConvertAddress leaves numbers unchanged; derived
            // drivers add their entries here.
            address_convert = new List<AddressConvert>();
        }

        #region 汎用Modbus/TCPデバイス
        /// <summary>
        /// Parsed by AccessStringToBit. Coil areas get no Float, and neither list offers an 8-bit
        /// type.
        /// </summary>
        static readonly string access_bit = "/Bit/I16/U16/I32/U32";
        static readonly string access_word = "/Bit/I16/U16/I32/U32/Float";
        /// <summary>
        /// The raw areas, numbered from 1 as in the Modbus notation (coil 1 is address 0).
        /// </summary>
        static readonly DeviceElement[] device = {
            new DeviceElement { dev_name = "0X", dev_code = 65536, dev_top = 1, dev_end = 65536, dev_bits = 1,  mod_type = "0X", access = access_bit,  mod_start = 0 },
            new DeviceElement { dev_name = "1X", dev_code = 65537, dev_top = 1, dev_end = 65536, dev_bits = 1,  mod_type = "1X", access = access_bit,  mod_start = 0 },
            new DeviceElement { dev_name = "3X", dev_code = 65539, dev_top = 1, dev_end = 65536, dev_bits = 16, mod_type = "3X", access = access_word, mod_start = 0 },
            new DeviceElement { dev_name = "4X", dev_code = 65540, dev_top = 1, dev_end = 65536, dev_bits = 16, mod_type = "4X", access = access_word, mod_start = 0 },
        };
        #endregion

        #region 機種情報の作成
        /// <summary>
        /// 機種情報の作成: the generic device unless an XML file has been read into XmlR.
        /// </summary>
        protected virtual void CreateDriverInformation()
        {
            // A file read by DRV_LoadXML is kept as it is; otherwise the built-in raw areas are
            // used, with CONFIG's code and name.
            if (XmlR == null)
            {
                XmlR = new XmlParam { Protocol = "MODBUSTCP", DriverCode = CONFIG.DriverCode, Name = CONFIG.Name, Element = device };
            }
            DrvInfo = new DriverInformation(XmlR.DriverCode, XmlR.Name, new string[] { "PROTOCOL:MODBUSTCP", "TIMEOUT", "UNIT_ID" });
        }

        /// <summary>
        /// デバイス情報の作成（XmlR.Elementから）
        /// </summary>
        protected void CreateDeviceInformation()
        {
            // Frame lengths come from CONFIG (a model driver may set those statics) or from the file.
            LOCAL = new LOCAL_PARAM
            {
                FrameLength_WORD_Basic = from_xml ? XmlR.FrameLength_WORD_Basic : CONFIG.FrameLength_WORD_Basic,
                FrameLength_WORD = from_xml ? XmlR.FrameLength_WORD : CONFIG.FrameLength_WORD,
                WORD_threshold = from_xml ? XmlR.WORD_threshold : CONFIG.WORD_threshold,
                FrameLength_BIT = CONFIG.FrameLength_BIT,
            };

            // A null Element gives an empty array, which CheckDeviceInformation then rejects.
            // Read/write access comes from mod_type, and the access-type mask comes from the
            // access string.
            DevInfo = (XmlR?.Element ?? new DeviceElement[0]).Select(e => new DeviceInformationLocal(e,
                e.dev_code, e.dev_name, e.dev_bits, e.dev_top, e.dev_end,
                (DispStyle)e.dev_disp, (DispStyle)e.dev_dispbit,
                AccessibleFromModType(e.mod_type), AccessStringToBit(e.access))).ToArray();
            device_info = DevInfo.ToList();

            // Built over the current DevInfo, so each load replaces the dialog.
            dialog = new Dialog(this, DevInfo);
        }

        /// <summary>
        /// デバイス情報のチェック: each area needs a known Modbus area, a range inside the
        /// Modbus addresses, an access type, a number style and a device code of its own.
        /// </summary>
        protected bool CheckDeviceInformation()
        {
            if (DrvInfo == null || DevInfo == null || DevInfo.Length == 0)
            {
                return false;
            }
            for (int i = 0; i < DevInfo.Length; i++)
            {
                DeviceInformationLocal d = DevInfo[i];
                // The table fails on any of these: a negative Modbus device code, no access types,
                // Min above Max, an undefined display style, a width other than 1, 8, 16 or 32, or
                // a Max whose Modbus address lies outside CONFIG.DEVICE_MIN..DEVICE_MAX. The
                // FindIndex test catches duplicate codes: with codes {65536, 65537, 65536}, index
                // 2 finds its first match at 0, not 2.
                if (d.Modbus.DeviceCode < 0 || d.Accesstype == 0 || d.Min > d.Max ||
                    !Enum.IsDefined(typeof(DispStyle), d.Disp) || !Enum.IsDefined(typeof(DispStyle), d.DispBit) ||
                    Array.IndexOf(new[] { 1, 8, 16, 32 }, d.DeviceLength) < 0 ||
                    !Utility.IsRange(d.GetModbusAddress(d.Max), CONFIG.DEVICE_MIN, CONFIG.DEVICE_MAX) ||
                    Array.FindIndex(DevInfo, x => x.DeviceCode == d.DeviceCode) != i)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region スレーブドライバインターフェースのメンバ
        /// <summary>
        /// null: the built-in table; a path: an XmlParam file defining a Modbus/TCP device.
        /// </summary>
        public virtual bool DRV_LoadXML(string xml_path)
        {
            // Cleared first so that a null path falls back to the built-in table instead of a
            // previously loaded file.
            XmlR = null;
            from_xml = false;
            if (xml_path != null)
            {
                try
                {
                    using (StreamReader sr = new StreamReader(xml_path))
                    {
                        XmlR = (XmlParam)new XmlSerializer(typeof(XmlParam)).Deserialize(sr);
                    }
                }
                catch (Exception)
                {
                    // Not an XmlParam file (the loader tries every *.xml in the folder).
                    return false;
                }
                from_xml = true;
            }
            // The order matters: CreateDeviceInformation reads XmlR, which CreateDriverInformation
            // fills in the built-in case, and the check needs the results of both.
            CreateDriverInformation();
            CreateDeviceInformation();
            return CheckDeviceInformation();
        }

        /// <summary>
        /// The parameters are stored even when this returns false. Every call starts fresh maps and
        /// lists, so registrations from an earlier Initialize are dropped.
        /// </summary>
        public bool DRV_Initialize(int _gpno, int _slaveno, int _pages, CDeviceMemory[] _dm)
        {
            GPno = _gpno;
            Slaveno = _slaveno;
            Pages = _pages;
            dm = _dm;

            if (DrvInfo == null || DevInfo == null)
            {
                return false;
            }
            // Each map gets the shared LOCAL frame lengths.
            device_map = DevInfo.Select(x => new DeviceMap(x, LOCAL)).ToList();
            device_input = new List<DeviceArrayElement>();
            query = new List<KeyValuePair<bool, Query>>();
            return true;
        }

        public DriverInformation DRV_GetDriverInformation()
        {
            return DrvInfo;
        }

        public DeviceInformation[] DRV_GetDeviceInformation()
        {
            return DevInfo;
        }

        public CtlDeviceAddress DRV_GetDeviceAddressControl()
        {
            // When the host has disposed the control, a new one is built over the same DevInfo.
            if (dialog.IsDisposed)
            {
                dialog = new Dialog(this, DevInfo);
            }
            return dialog;
        }

        public bool DRV_GetDeviceDefault(Mode _mode, AccessType _accesstype, out int _devicecode, out int _no)
        {
            DeviceInformationLocal device = GetDefaultDevice(_mode, _accesstype);
            if (device == null)
            {
                _devicecode = -1;
                _no = -1;
                return false;
            }
            _devicecode = device.DeviceCode;
            // The default number is the low end of the range, in the model's numbering when a
            // conversion exists; the upper bound is discarded.
            GetDeviceRange(device, out _no, out int max);
            return true;
        }

        /// <summary>
        /// 表示文字列を生成 [B/|H/|W/|L/|F/]S?:name number[.bit]
        /// </summary>
        public string DRV_GetDeviceString(int _slaveno, AccessType _accesstype, int _devicecode, int _deviceno, int _bitno)
        {
            string str = "";

            DeviceInformationLocal device = GetDevInfo(_devicecode);
            // An empty string means the combination is invalid: unknown code, a disallowed access
            // type, or (below) a number or bit out of range.
            if (device == null || (device.Accesstype & (uint)_accesstype) == 0)
            {
                return "";
            }
            int no = _deviceno;
            // The range is checked on the converted number, but the text shows the caller's
            // number. With decimal styles, slave 1, 4X, U16, number 100 gives "W/S1:4X100".
            if (!ConvertAddress(device, ref no) || !Utility.IsRange(no, device.Min, device.Max))
            {
                return "";
            }

            switch (_accesstype)
            {
                case AccessType.Bit: str += "B/"; break;
                case AccessType.I8: case AccessType.U8: case AccessType.IU8: str += "H/"; break;
                case AccessType.I16: case AccessType.U16: case AccessType.IU16: str += "W/"; break;
                case AccessType.I32: case AccessType.U32: case AccessType.IU32: str += "L/"; break;
                case AccessType.Float: str += "F/"; break;
                // Any other access type gives no string.
                default: return "";
            }
            str += "S" + _slaveno.ToString() + ":" + device.DeviceName + ToDisp(_deviceno, device.Disp);

            // ビットアクセス、或いはデバイスより狭い型の場合はビット番号を追加
            if (device.DeviceLength != 1 && (_accesstype == AccessType.Bit || Utility.BitLength(_accesstype) < device.DeviceLength))
            {
                // Only a Bit or a type narrower than the device adds ".bit". On a 16-bit register,
                // U8 with bit 8 gives "H/S1:4X100.8", while I32 and Float add nothing.
                if (!Utility.IsRange(_bitno, 0, device.DeviceLength - 1))
                {
                    return "";
                }
                str += "." + ToDisp(_bitno, device.DispBit);
            }
            return str;
        }

        public bool DRV_CheckDevice(Mode _mode, Device _device)
        {
            try
            {
                // The catch below returns false for any exception raised by these checks or
                // lookups.
                Utility.Check(_device.Status);

                DeviceInformationLocal devinfo = GetDevInfo(_device.DeviceCode);
                Utility.Check(devinfo != null);
                Utility.Check(((uint)_device.Accesstype & devinfo.Accesstype) != 0);

                switch (_mode)
                {
                    // Input needs read access and Output needs write access; any other mode is
                    // rejected. So the 1X and 3X areas, which are read-only, can only be inputs.
                    case Mode.Input:
                        Utility.Check((devinfo.Accessible & (uint)IO.In) != 0);
                        break;
                    case Mode.Output:
                        Utility.Check((devinfo.Accessible & (uint)IO.Out) != 0);
                        break;
                    default:
                        return false;
                }

                int no = _device.DeviceAddress;
                Utility.Check(ConvertAddress(devinfo, ref no));

                // デバイスの取れる範囲の確認（スタート-＞終了）
                int length = Utility.BitLength(_device.Accesstype);
                // The number of device units the value spans, rounded up: a 32-bit type on 16-bit
                // registers gives (32+15)/16 = 2, and on 1-bit coils gives 32.
                int device_count = (length + devinfo.DeviceLength - 1) / devinfo.DeviceLength;
                Utility.Check(Utility.IsRange(no, devinfo.Min, devinfo.Max));
                // Both the first and the last unit must be in range, so a 32-bit value starting at
                // the last register fails.
                Utility.Check(Utility.IsRange(no + device_count - 1, devinfo.Min, devinfo.Max));

                // ビットの確認: a bit inside the device, a narrower type on its own boundary
                Utility.Check(_device.Bit >= 0);
                if (devinfo.DeviceLength != 1)
                {
                    if (_device.Accesstype == AccessType.Bit)
                    {
                        Utility.Check(_device.Bit < devinfo.DeviceLength);
                    }
                    else if (length < devinfo.DeviceLength)
                    {
                        // A narrower type must start on a multiple of its own width: an 8-bit
                        // value on a 16-bit register may use bit 0 or 8 only.
                        Utility.Check(_device.Bit < devinfo.DeviceLength && (_device.Bit % length) == 0);
                    }
                }

                // Words over coils/inputs start on a 16-coil boundary (one DM word).
                if (!devinfo.Modbus.IsWordDevice && _device.Accesstype != AccessType.Bit)
                {
                    // The offset from the area start must be a multiple of 16: a Modbus address 32
                    // past Start passes, 33 past it fails.
                    Utility.Check(((devinfo.GetModbusAddress(no) - devinfo.Modbus.Start) & 15) == 0);
                }

                // 8bitデバイスの奇数境界など、Modbusアドレスにできないもの
                int bit = _device.Bit;
                Utility.Check(devinfo.GetModbusAddress(no, _device.Accesstype, ref bit) >= 0);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool DRV_RegisterScreenDevice(int _pageno, Mode _mode, Device _dev)
        {
            Device device = Utility.DeviceCopy(_dev);

            if (!DRV_CheckDevice(_mode, device))
            {
                return false;
            }
            // Cannot be null here, because DRV_CheckDevice has just looked up the same code.
            DeviceInformationLocal devinfo = GetDevInfo(device.DeviceCode);

            // The queued copy holds the device number after the model's conversion.
            int no = device.DeviceAddress;
            // The result is ignored because DRV_CheckDevice already required this conversion to
            // succeed.
            ConvertAddress(devinfo, ref no);
            device.DeviceAddress = no;
            // The bit has no meaning for 1-bit devices or for types at least as wide as the
            // device, so it is zeroed; a Bit or narrower type keeps its position.
            if (devinfo.DeviceLength == 1 || (device.Accesstype != AccessType.Bit && Utility.BitLength(device.Accesstype) >= devinfo.DeviceLength))
            {
                device.Bit = 0;
            }

            if (_mode == Mode.Input)
            {
                // 仮想メモリのリスト登録（DMはスキャンリスト作成時に割り付け）
                device_input.Add(new DeviceArrayElement { device = device, pageno = _pageno });
                return true;
            }
            else if (_mode == Mode.Output)
            {
                int bit = device.Bit;
                // Outputs go straight to the page's DM, with the Modbus address and bit as
                // adjusted for the type. dm must come from DRV_Initialize, and _pageno must index
                // it.
                int mno = devinfo.GetModbusAddress(device.DeviceAddress, device.Accesstype, ref bit);
                return dm[_pageno].RegisterOutput(device.No, Slaveno, device.Accesstype, devinfo.Modbus.Command, devinfo.DeviceLength,
                    mno, bit, devinfo.Swap, device.Interlockmode, device.Interlockdevno);
            }
            return false;
        }

        /// <summary>
        /// スキャンリストを作成してS&lt;slave&gt;.xmlに出力
        /// </summary>
        public bool DRV_CreateScanList(string _path)
        {
            bool ret = true;

            if (device_map == null)
            {
                return false;
            }
            try
            {
                // The file name is appended directly to _path, so _path must end with its own
                // separator.
                xmlw = new CLocalXML(_path + "S" + Slaveno.ToString() + ".xml");
                xmlw.TagOpen("SCANLIST");
                xmlw.WriteValue("PROTOCOL", "MODBUSTCP");
                // For each page: mark and allocate frames, register the inputs at their DM, write
                // the page, then reset the maps and frames. A failed input registration stops the
                // loop, but the file is still closed.
                for (int pageno = 0; pageno < Pages; pageno++)
                {
                    CreateScanList_Page(pageno);
                    if (!CreateDMList_Page(pageno))
                    {
                        ret = false;
                        break;
                    }
                    XML_Write(pageno);
                    Clear();
                }
                xmlw.TagClose("SCANLIST");
                xmlw.Close();
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }
        #endregion

        #region ヘルパメソッド
        /// <summary>
        /// 入力範囲: the model's own numbering where an address conversion exists.
        /// </summary>
        internal void GetDeviceRange(DeviceInformationLocal _info, out int _min, out int _max)
        {
            // The first conversion entry with the device's code is the one used.
            AddressConvert ac = address_convert.Find(x => x.DeviceCode == _info.DeviceCode);
            if (ac != null)
            {
                ac.GetWidth(out _min, out _max);
                return;
            }
            _min = _info.Min;
            _max = _info.Max;
        }

        /// <summary>
        /// 機種固有のデバイス番号を変換; false when the number cannot be converted.
        /// </summary>
        private bool ConvertAddress(DeviceInformationLocal _info, ref int _no)
        {
            // With no entry, the number is already a raw device number.
            AddressConvert ac = address_convert.Find(x => x.DeviceCode == _info.DeviceCode);
            if (ac == null)
            {
                return true;
            }
            GetDeviceRange(_info, out int min, out int max);
            // The range is checked in the model's numbering before converting.
            if (!Utility.IsRange(_no, min, max))
            {
                return false;
            }
            ac.Function(ref _no);
            // A negative converted number means the number has no raw equivalent.
            return _no >= 0;
        }

        private DeviceInformationLocal GetDevInfo(int _device_code)
        {
            // Returns null before DRV_LoadXML or for an unknown code.
            return device_info?.Find(x => x.DeviceCode == _device_code);
        }

        private DeviceInformationLocal GetDefaultDevice(Mode _mode, AccessType _accesstype)
        {
            uint io;
            if (_mode == Mode.Input)
            {
                io = (uint)IO.In;
            }
            else if (_mode == Mode.Output)
            {
                io = (uint)IO.Out;
            }
            else
            {
                return null;
            }
            List<DeviceInformationLocal> found = device_info.FindAll(x => (x.Accessible & io) != 0 && (x.Accesstype & (uint)_accesstype) != 0);
            if (found.Count == 0)
            {
                return null;
            }
            // 型サイズが収まるデバイスを優先（32bitは16bitデバイスでも可）
            int len = Math.Min(Utility.BitLength(_accesstype), 16);
            return found.Find(x => x.DeviceLength >= len) ?? found[0];
        }

        /// <summary>
        /// Coils and registers of the write areas (0X, 4X) can be read and written; inputs (1X, 3X)
        /// only read.
        /// </summary>
        private static uint AccessibleFromModType(string _mod_type)
        {
            // Only the exact strings "0X" and "4X" are writable; any other value, including null,
            // is read-only.
            return (_mod_type == "0X" || _mod_type == "4X") ? (uint)IO.InOut : (uint)IO.In;
        }

        private static uint AccessStringToBit(string s)
        {
            uint access = 0;
            string[] names = { "/Bit", "/I8", "/U8", "/I16", "/U16", "/I32", "/U32", "/Float" };
            AccessType[] types = { AccessType.Bit, AccessType.I8, AccessType.U8, AccessType.I16, AccessType.U16, AccessType.I32, AccessType.U32, AccessType.Float };
            for (int i = 0; i < names.Length; i++)
            {
                // Plain substring matching, where a null string gives no types.
                // "/Bit/I16/U16/I32/U32" yields Bit|I16|U16|I32|U32, and an empty result then
                // fails CheckDeviceInformation.
                if ((s ?? "").IndexOf(names[i]) >= 0)
                {
                    access |= (uint)types[i];
                }
            }
            return access;
        }

        private static string ToDisp(int _value, DispStyle _disp)
        {
            switch (_disp)
            {
                // Oct 10 gives "12", Hex 255 gives "FF", and any other style gives decimal.
                case DispStyle.Oct: return Convert.ToString(_value, 8);
                case DispStyle.Hex: return _value.ToString("X");
                default: return _value.ToString();
            }
        }

        /// <summary>
        /// Counts the page's inputs into the maps and gives each map its read frames and DM.
        /// </summary>
        private void CreateScanList_Page(int _pageno)
        {
            foreach (DeviceArrayElement e in device_input.FindAll(x => x.pageno == _pageno))
            {
                // Each input of the page is marked, with its type, in the map for its device code;
                // an input with no matching map is skipped.
                device_map.Find(x => x.info.DeviceCode == e.device.DeviceCode)?.Enable(e.device.DeviceAddress, e.device.Accesstype);
            }

            // Allocation continues from the page DM's current dmno, and the final value is written
            // back at the end.
            int dmno = dm[_pageno].dmno;
            foreach (DeviceMap map in device_map)
            {
                // 奇数の場合は偶数化する
                if ((dmno & 1) != 0)
                {
                    // Each map starts on an even DM number: 7 becomes 8.
                    dmno++;
                }
                List<Query> q = new List<Query>();
                // assign_dm returns the next DM number and fills q with the map's read frames.
                // Each frame is tagged as register or coil so XML_Write can label its count.
                dmno = map.assign_dm(_pageno, dmno, q);
                q.ForEach(x => query.Add(new KeyValuePair<bool, Query>(map.info.Modbus.IsWordDevice, x)));
            }
            dm[_pageno].dmno = dmno;
        }

        /// <summary>
        /// Registers the page's inputs at the DM (and bit) where their read frames put them.
        /// </summary>
        private bool CreateDMList_Page(int _pageno)
        {
            foreach (DeviceArrayElement e in device_input.FindAll(x => x.pageno == _pageno))
            {
                Device d = e.device;
                // Not null, because the device passed DRV_CheckDevice against DevInfo and
                // device_map holds one map per DevInfo entry.
                DeviceMap map = device_map.Find(x => x.info.DeviceCode == d.DeviceCode);
                DeviceInformationLocal info = map.info;

                int first = info.GetModbusAddress(d.DeviceAddress);
                // first is the Modbus address of the device number itself; mno is the address
                // after the type and bit adjustment. get_dmno gives the DM word for the device
                // number and is negative when it has none.
                int dmno = map.get_dmno(d.DeviceAddress);
                int bit = d.Bit;
                int mno = info.GetModbusAddress(d.DeviceAddress, d.Accesstype, ref bit);
                if (dmno < 0 || mno < 0)
                {
                    return false;
                }
                if (info.Modbus.IsWordDevice)
                {
                    // Registers take one DM word per Modbus address: first 100 and mno 101 give
                    // dmno + 1.
                    dmno += mno - first;
                }
                else
                {
                    // 16 coils per DM word
                    dmno += (mno - info.Modbus.Start) / 16 - (first - info.Modbus.Start) / 16;
                    // Example with Start 0, first 20 and mno 37: dmno + (37/16 - 20/16) = dmno +
                    // 1, and bit 37 % 16 = 5.
                    bit = (mno - info.Modbus.Start) % 16;
                }
                // One failed registration aborts the whole scan list.
                if (!dm[_pageno].RegisterInput(dmno, d.Accesstype, d.No, bit, info.Swap, d.Purpose))
                {
                    return false;
                }
            }
            return true;
        }

        private void XML_Write(int _pageno)
        {
            // A page with no read frames writes no PAGE element.
            if (query.Count <= 0)
            {
                return;
            }
            xmlw.TagOpen("PAGE");
            xmlw.WriteValue("NO", _pageno.ToString());
            xmlw.WriteValue("FRAMECOUNT", query.Count.ToString());
            xmlw.TagOpen("READ");
            foreach (KeyValuePair<bool, Query> q in query)
            {
                xmlw.TagOpen("FRAME");
                xmlw.WriteValue("COM", q.Value.device_name);
                // Register reads count words, coil reads count bits.
                xmlw.WriteValue(q.Key ? "WORDS" : "BITS", q.Value.count.ToString());
                xmlw.TagOpen("WORD");
                xmlw.TagOpen("DEVICE");
                xmlw.WriteValue("NO", q.Value.device_no.ToString());
                xmlw.TagClose("DEVICE");
                xmlw.TagOpen("DM");
                xmlw.WriteValue("NO", q.Value.dmno.ToString());
                xmlw.TagClose("DM");
                xmlw.TagClose("WORD");
                xmlw.TagClose("FRAME");
            }
            xmlw.TagClose("READ");
            xmlw.TagClose("PAGE");
        }

        private void Clear()
        {
            // Runs after each page so its frames and map state do not carry over; device_input is
            // kept.
            query.Clear();
            device_map.ForEach(x => x.Clear());
        }
        #endregion
    }
}
