/*
 * Serialises driver lookups and builds scan-list XML files for one GP. DriverInfo is a static
 * wrapper that forwards each driver query to the static methods of CDeviceList under one shared
 * lock, and records whether a driver load has succeeded. CScanList reads that flag in its
 * constructor. It then builds one CDeviceMemory per page and an array of per-slave CDeviceList
 * objects that all share that page memory. Slave 0 is always built with the RGP30 driver code. The
 * expected order is: load drivers, construct the CScanList, set slave types, register devices,
 * then call Create.
 */
using System;
using belnofen.rgp30;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.LocalXML;
using belnofen.rgp30.SlaveDriver.DeviceMemory;
using belnofen.rgp30.SlaveDriver.DeviceList;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;

namespace belnofen.rgp30.SlaveDriver.ScanList
{
    public class DriverInfo
    {
        /// <summary>
        /// ドライバ情報のロード 
        /// </summary>
        /// <param name="_dll_path">ドライバディレクトリへのパス</param>
        public static bool LoadDriver(string _dll_path)
        {
            // All DriverInfo methods share the one static lock, so calls into the static driver
            // data of CDeviceList never overlap. Driver_Loaded is only ever set to true here and
            // is never reset, so a later failed load leaves an earlier success in place.
            lock (lockObject)
            {
                bool st = belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList.LoadDriver(_dll_path);
                if (st == true)
                {
                    Driver_Loaded = true;
                }
                return st;
            }
        }

        /// <summary>
        /// ロードしたドライバ情報を取得する 
        /// </summary>
        /// <returns>ドライバ情報の配列 </returns>
        public static DriverInformation[] GetDriverInformation()
        {
            lock (lockObject)
            {
                return belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList.GetDriverInformation();
            }
        }

        /// <summary>
        /// ロードしたドライバ情報からデバイス情報を取得
        /// </summary>
        /// <param name="_driver_code">_driver_code:ドライバコード</param>
        /// <returns>デバイス情報のリスト or null:ドライバコードに該当するデバイス情報なし</returns>
        public static DeviceInformation[] GetDeviceInformation(int _driver_code)
        {
            lock (lockObject)
            {
                return belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList.GetDeviceInformationByDrivercode(_driver_code);
            }
        }

        public static CtlDeviceAddress GetDeviceAddressControlByDrivercode(int _driver_code)
        {
            lock (lockObject)
            {
                return belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList.GetDeviceAddressControlByDrivercode(_driver_code);
            }
        }


        public static bool GetDeviceDefault(int _drivercode, Mode _mode, AccessType _accesstype, out int _devicecode, out int _no)
        {
            lock (lockObject)
            {
                // The out values are staged in locals that start at -1 and are copied to the
                // caller after the call, so both outputs are always assigned.
                int dci = -1;
                int dno = -1;

                bool ret = belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList.GetDeviceDefault(_drivercode, _mode, _accesstype, out dci, out dno);

                _devicecode = dci;
                _no = dno;

                return ret;
            }
        }


        public static string GetDeviceString(int _drivercode, int _slaveno, AccessType _accesstype, int _devicecode, int _deviceno, int _bitno)
        {
            lock (lockObject)
            {
                // Only the slave number is checked before delegating; the driver code and device
                // arguments go through to CDeviceList unchecked.
                if (!Utility.IsRange(_slaveno, 0, SLAVE_MAX))
                {
                    return "";
                }
                string ds;

                ds = belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList.GetDeviceString(_drivercode, _slaveno, _accesstype, _devicecode, _deviceno, _bitno);

                return ds;
            }
        }

        /// <summary>
        /// デバイスチェック
        /// ・ドライバ上でのデバイスのタグ文字列チェック
        /// </summary>
        /// <param name="_mode">モード</param>
        /// <param name="_device">デバイス</param>
        /// <returns>可能：true、不可能：false</returns>
        public static bool CheckDevice(int _drivercode, Mode _mode, Device _device)
        {
            lock (lockObject)
            {
                return belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList.CheckDevice(_drivercode, _mode, _device);
            }
        }


        public DriverInfo()
        {
        }

        /// <summary>
        /// Same value as CScanList.SLAVE_MAX; the two must stay equal for the range checks in both
        /// classes to agree.
        /// </summary>
        static readonly int SLAVE_MAX = 33;
        static object lockObject = new object();
        /// <summary>
        /// Public and writable; the CScanList constructor refuses to initialise unless this is
        /// true.
        /// </summary>
        public static bool Driver_Loaded = false;
    }





    public class CScanList
    {

        static readonly int DriverCode_RGP30 = 1;

        static readonly int GP_MAX = 7;               /// <summary>GPの最大値（7） </summary> 
        static readonly int PAGE_MAX = 1024;            /// <summary>ページ数の最大値（1024）</summary> 
        static readonly int SLAVE_MAX = 33;
        static readonly int ACCESS_LEVEL_MAX = 7;
        static readonly int SCANTIMER_MAX = 1000;

        int GPNo;
        int Pages;
        int AccessLevel;
        int ScanTimer;
        /// <summary>
        /// Holds one entry per page, indexed by page number. The same array is passed to every
        /// CDeviceList, so all slaves share one page memory, and Create walks it to write the
        /// device lists.
        /// </summary>
        belnofen.rgp30.SlaveDriver.DeviceMemory.CDeviceMemory[] dm;
        /// <summary>
        /// Indexed by slave number. A null slot means no driver is set for that slave, and every
        /// lookup on it returns a default failure value.
        /// </summary>
        belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList[] slave;
        /// <summary>
        /// コンストラクタ 
        /// </summary>
        /// <param name="_gpno">Gp番号</param>
        /// <param name="_pages">ページ数</param>
        /// <param name="_access_level">アクセスレベル</param>
        /// <param name="_scantimer">スキャンタイマー</param>
        public CScanList(int _gpno, int _pages, int _access_level, int _scantimer) : this(_gpno, _pages, _access_level, _scantimer, "")
        {
        }
		/// <summary>
		/// Per-instance lock that guards the slave array while slaves are set, queried, registered
		/// and written out.
		/// </summary>
		private object LockObj = new object(); 
        string HttpProto = "";
        /// <summary>
        /// Each failed check returns early without throwing, so dm and slave stay null. Every later
        /// instance method then fails with false, null, -1 or "". The caller cannot tell from the
        /// constructor itself that setup failed.
        /// </summary>
        public CScanList(int _gpno, int _pages, int _access_level, int _scantimer, string _httpProto)
        {
            if (DriverInfo.Driver_Loaded != true)
            {
                return;
            }
            if (!Utility.IsRange(_gpno, 0, GP_MAX))
            {
                return;
            }
            if (!Utility.IsRange(_pages, 0, PAGE_MAX))
            {
                return;
            }
            if (!Utility.IsRange(_access_level, 0, ACCESS_LEVEL_MAX))
            {
                return;
            }
            if (!Utility.IsRange(_scantimer, 0, SCANTIMER_MAX))
            {
                return;
            }
            GPNo = _gpno;
            Pages = _pages;
            AccessLevel = _access_level;
            ScanTimer = _scantimer;
            HttpProto = _httpProto;

            // For example, _pages = 3 creates three page memories, for pages 0, 1 and 2, each
            // tagged with this GP number.
            dm = new belnofen.rgp30.SlaveDriver.DeviceMemory.CDeviceMemory[_pages];
            for (int pageNo = 0; pageNo < _pages; pageNo++)
            {
                dm[pageNo] = new belnofen.rgp30.SlaveDriver.DeviceMemory.CDeviceMemory(GPNo, pageNo);
            }

            // The array is sized SLAVE_MAX + 1 (34 slots), so that index SLAVE_MAX is a valid
            // slot.
            slave = new belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList[SLAVE_MAX + 1];
            // Slave 0 is filled here with the RGP30 driver code. The result of CreateDriver is not
            // checked.
            slave[0] = new belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList(GPNo, 0, DriverCode_RGP30, Pages, dm);
            slave[0].CreateDriver();
        }

        /// <summary>
        /// スレーブのタイプをセットする 
        /// タイプセットすると、寸前にセットしたタイプがクリアされ、新たにドライバを生成する 
        /// </summary>
        /// <param name="_slaveno">スレーブ局番号</param>
        /// <param name="_drivercode">ドライバコード（インストールする時ドライバマネージャが決める）</param>
        /// <returns>成功true/失敗false</returns>
        public bool SetSlaveType(int _slaveno, int _drivercode)
        {
            // The range check needs only the argument, so it runs before taking the lock.
            if (!Utility.IsRange(_slaveno, 0, SLAVE_MAX))
            {
                return false;
            }
            lock (LockObj)
            {
                if (slave == null)
                {
                    return false;
                }
                // システムで使用中のドライバコードはセットできないようにする 
                if (_drivercode == DriverCode_RGP30)
                {
                    // Driver code 1 is reserved for the list built in the constructor. Any request
                    // that passes it returns false and leaves the slot unchanged.
                    return false;
                }

                // ドライバコードが0未満なら初期化する 
                if (_drivercode < 0)
                {
                    // A negative code empties the slot. Lookups on that slave then return their
                    // defaults, and Create skips it.
                    slave[_slaveno] = null;
                    return true;
                }

                // The new list is built and its driver created before the slot is touched. If
                // CreateDriver fails, the previous entry stays. For example, if slave 3 holds code
                // 5 and setting code 7 fails, slave 3 keeps code 5.
                belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList ds = new belnofen.rgp30.SlaveDriver.DeviceList.CDeviceList(GPNo, _slaveno, _drivercode, Pages, dm);
                bool ret = ds.CreateDriver();
                if (ret == true)
                {
                    slave[_slaveno] = ds;
                }
                return ret;
            }
        }

        /// <summary>
        /// スレーブのタイプを取得する 
        /// </summary>
        /// <param name="_slaveno">スレーブ局番号</param>
        /// <returns>ドライバコード（インストールする時ドライバマネージャが決める）</returns>
        public int GetSlaveType(int _slaveno)
        {
            if (!Utility.IsRange(_slaveno, 0, SLAVE_MAX))
            {
                return -1;
            }
            lock (LockObj)
            {
                // The null-conditional chain returns -1 when construction aborted or the slot is
                // empty, the same value as an out-of-range slave number.
                return slave?[_slaveno]?.Drivercode ?? -1;
            }
        }

        /// <summary>
        /// スレーブのデバイス情報を返す 
        /// </summary>
        /// <param name="_slaveno">スレーブ局 番号</param>
        /// <returns>デバイス情報配列 or null:エラー</returns>
        public DeviceInformation[] GetDeviceInformation(int _slaveno)
        {
            if (!Utility.IsRange(_slaveno, 0, SLAVE_MAX))
            {
                return null;
            }
            lock (LockObj)
            {
                // Returns null when construction aborted or no driver is set for this slave.
                return (slave?[_slaveno])?.GetDeviceInformation();
            }
        }

        /// <summary>
        /// スレーブのデバイスアドレスコントロールを返す 
        /// </summary>
        /// <param name="_slaveno">スレーブ局 番号</param>
        /// <returns>デバイスアドレスコントロール or null:エラー</returns>
        public CtlDeviceAddress GetDeviceAddressControl(int _slaveno)
        {
            if (!Utility.IsRange(_slaveno, 0, SLAVE_MAX))
            {
                return null;
            }
            lock (LockObj)
            {
                // Returns null when construction aborted or no driver is set for this slave.
                return (slave?[_slaveno])?.GetDeviceAddressControl();
            }
        }

        /// <summary>
        /// スレーブ用のデフォルトのデバイスコードを返す 
        /// _accesstypeがOnly系だったらデフォルトのデバイスコードは-1になる 
        /// </summary>
        /// <param name="_slaveno">スレーブ番号</param>
        /// <param name="_mode">モード</param>
        /// <param name="_accesstype">アクセス属性</param>
        /// <param name="_devicecode">デバイスコード（決まっている値）</param>
        /// <param name="_no">デバイス番号</param>
        /// <returns>true:成功、false:エラー</returns>
        public bool GetDeviceDefault(int _slaveno, Mode _mode, AccessType _accesstype, out int _devicecode, out int _no)
        {
            if (!Utility.IsRange(_slaveno, 0, SLAVE_MAX))
            {
                // Both outs are set to -1 on the early exit, because out parameters must be
                // assigned on every path.
                _devicecode = -1;
                _no = -1;
                return false;
            }
            lock (LockObj)
            {
                int dci = -1;
                int dno = -1;

                // When the slot is empty the call is skipped, so dci and dno stay -1 and the
                // result falls back to false.
                bool ret = slave?[_slaveno]?.GetDeviceDefault(_mode, _accesstype, out dci, out dno) ?? false;

                _devicecode = dci;
                _no = dno;

                return ret;
            }
        }

        /// <summary>
        /// スレーブ用の文字列を返す（RGPによる） 
        /// </summary>
        /// <param name="_slaveno">スレーブ j番号（値によっては0）</param>
        /// <param name="_accesstype">アクセス属性</param>
        /// <param name="_devicecode">デバイスコード</param>
        /// <param name="_deviceno">デバイス番号</param>
        /// <param name="_bitno">ビット番号</param>
        /// <returns>デバイスコードに対する文字列| エラーの場合 ""</returns>
        public string GetDeviceString(int _slaveno, AccessType _accesstype, int _devicecode, int _deviceno, int _bitno)
        {
            if (!Utility.IsRange(_slaveno, 0, SLAVE_MAX))
            {
                return "";
            }
            lock (LockObj)
            {
                // The slave number is also passed on to the slave list, alongside the device
                // arguments.
                return slave?[_slaveno]?.GetDeviceString(_slaveno, _accesstype, _devicecode, _deviceno, _bitno) ?? "";

            }
        }
        /// <summary>
        /// デバイスチェック
        /// スレーブ用の値チェック（ドライバによる値チェック）
        /// </summary>
        /// <param name="_slaveno">スレーブ　番号</param>
        /// <param name="_mode">モード</param>
        /// <param name="_device">デバイスデータ</param>
        /// <returns>成功true|失敗false</returns>
        public bool CheckDevice(int _slaveno, Mode _mode, Device _device)
        {
            if (!Utility.IsRange(_slaveno, 0, SLAVE_MAX))
            {
                return false;
            }
            // A null device is rejected before the lock, so the driver never sees it.
            if (_device == null)
            {
                return false;
            }
            lock (LockObj)
            {
                return slave?[_slaveno]?.CheckDevice(_mode, _device) ?? false;
            }
        }

        /// <summary>
        /// スレーブ用のデバイス情報を、スキャンリスト内のデバイス管理陣へ登録する
        /// </summary>
        /// <param name="_pageno">ページ番号</param>
        /// <param name="_slaveno">スレーブ番号</param>
        /// <param name="_mode">デバイスモード</param>
        /// <param name="_device">スキャンリスト内のデバイス管理陣へ格納される情報 </param>
        /// <returns>true 正常</returns>
        /// <returns>false エラー</returns>
        public bool RegisterDevice(int _pageno, int _slaveno, Mode _mode, Device _device)
        {
            // The upper bound is Pages - 1, so with Pages = 4 the bound passed is 3. If
            // construction aborted, Pages is 0 and the bound becomes -1.
            if (!Utility.IsRange(_pageno, 0, Pages - 1))
            {
                return false;
            }
            if (!Utility.IsRange(_slaveno, 0, SLAVE_MAX))
            {
                return false;
            }
            if (_device == null)
            {
                return false;
            }

            lock (LockObj)
            {
                // Registration goes through the slave's list, which was built with the shared dm
                // array; that is the data Create later writes per page.
                return slave?[_slaveno]?.RegisterScreenDevice(_pageno, _mode, _device) ?? false;
            }
        }
        #region create遣ってt
        /// <summary>
        /// スキャンリストを作成する （GP.xml、DEV_INPUT.xml、DEV_OUTPUT.xml作成）
        /// </summary>
        /// <param name="_xml_path">GP.xmlの出力先ディレクトリ指定(不正な場合、または無しの場合はカレントディレクトリに書き出す)</param>
        /// <returns>成功true|失敗false</returns>
        public bool Create(string _xml_path)
        {
            // The lock is held for the whole run, so slave types cannot change between writing the
            // per-driver lists and GP.xml.
            lock (LockObj)
            {
                if (slave == null)
                {
                    return false;
                }
                if (_xml_path == null)
                {
                    return false;
                }
                if (_xml_path.Length < 1)
                {    //最後がバックスラッシュのときは、何もつけない、\でないときはバックスラッシュをつける
                    return false;
                }
                belnofen.rgp30.SlaveDriver.LocalXML.CLocalXML localXml = null;
                string xmlPath;
                // Ensures the directory string ends in a backslash before file names are appended;
                // for example, "out" becomes "out\" and "out\" is used unchanged.
                if (_xml_path[_xml_path.Length - 1] == '\\')
                {
                    xmlPath = _xml_path; /// <summary>出力先ディレクトリ</summary>
                }
                else
                {
                    xmlPath = _xml_path + '\\';
                }

                // ドライバごとのスキャンリスト生成 
                for (int slaveNo = 0; slaveNo < slave.Length; slaveNo++)
                {
                    // A null slot yields null, which is not equal to false, so empty slots are
                    // skipped. Only an explicit false aborts, and files already written for
                    // earlier slaves are left on disk.
                    if (slave?[slaveNo]?.CreateScanList(xmlPath) == false)
                    {
                        	return false;
                    }
                }

                // DEV_INPUT.xml生成 
                try
                {
                    // Any exception while writing DEV_INPUT.xml returns false. Later files,
                    // including GP.xml, are then not written.
                    localXml = new belnofen.rgp30.SlaveDriver.LocalXML.CLocalXML(xmlPath + "DEV_INPUT.xml");

                    localXml.TagOpen("DEV_INPUT");
                    // All page memories are written in page order under one DEV_INPUT root
                    // element.
                    for (int pageNo = 0; pageNo < Pages; pageNo++)
                    {
                        dm[pageNo].CreateInputDeviceList(localXml);
                    }
                    localXml.TagClose("DEV_INPUT");
                    localXml.Close();
                }
                catch (Exception)
                {
                    return false;
                }
                // DEV_OUTPUT.xml生成 
                try
                {
                    // Written only after DEV_INPUT.xml succeeded, with the same exception
                    // handling: a failure stops before GP.xml.
                    localXml = new belnofen.rgp30.SlaveDriver.LocalXML.CLocalXML(xmlPath + "DEV_OUTPUT.xml");

                    localXml.TagOpen("DEV_OUTPUT");
                    for (int pageNo = 0; pageNo < Pages; pageNo++)
                    {
                        // Output devices of every page go under one DEV_OUTPUT root, in page order
                        // 0 to Pages - 1.
                        dm[pageNo].CreateOutputDeviceList(localXml);
                    }
                    localXml.TagClose("DEV_OUTPUT");
                    localXml.Close();
                }
                catch (Exception)
                {
                    return false;
                }
                // GP.xmlファイルを生成する 
                try
                {
                    // GP.xml is written last, so it exists only if all per-slave lists and both
                    // device files were produced.
                    localXml = new CLocalXML(xmlPath + "GP.xml");

                    localXml.TagOpen("GP_CONFIG");

                    // Writes the four values stored by the constructor, as decimal strings.
                    localXml.WriteValue("GPNO", GPNo.ToString());
                    localXml.WriteValue("PAGES", Pages.ToString());
                    localXml.WriteValue("ACCESSLEVEL", AccessLevel.ToString());
                    localXml.WriteValue("SCANTIMER", ScanTimer.ToString());
                    // HTTPPROTOCOL is written only for a non-empty protocol string. The
                    // four-argument constructor passes "", so instances built with it never write
                    // this element.
                    if (HttpProto != "")
                    {
                        localXml.WriteValue("HTTPPROTOCOL", HttpProto);
                    }

                    localXml.TagClose("GP_CONFIG");

                    localXml.Close();

                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion
    }
}
