/*
 * Holds the connection settings for one slave driver used by a device: driver code, IP address and
 * port, frame size, timeout, unit ID, byte-swap flag, and network, node and processor numbers.
 * Each setter writes its field directly when rgpBase is null, and otherwise hands the field, the
 * new value and the property name to rgpBase.SetProperty. Before every assignment, DriverCode
 * stores the old code in PrevDriverCode. Copy makes a copy through a serialization round trip and
 * then reattaches the devices reference. ToString shows the driver's name, looked up by code in
 * the current UI language.
 */
using System;
using System.ComponentModel;
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.RGPObject {
    #region "RGPConnectDriver"
    /// <summary>
    /// RGPが使用するSlaveDriverの情報クラス
    /// </summary>
    [Serializable]
    public class RGPConnectDriver : PropertyHelper {

        #region フィールド

        /// <summary>
        /// The device collection given to the constructor. Copy carries the same reference over to
        /// the copy.
        /// </summary>
        RGPDevices _devices;
        int _driverCode = -1;
        string _iPAddress = "0.0.0.0";
        int _port = 0;
        int _frameSize = 256;
        /// <summary>
        /// Stored in milliseconds while the Timeout property works in seconds, so the default of
        /// 1000 reads back as 1.
        /// </summary>
        int _timeout = 1000;
        int _unitID = 1;
        bool _requireSwap = false;
        int _networkNo = 0;
        int _nodeNo = 255;
        int _processerNo = 1023;

        #endregion フィールド

        #region 初期化
        /// <summary>
        /// Unlike the other constructor, this one leaves PrevDriverCode at 0 instead of copying the
        /// initial -1 code.
        /// </summary>
        public RGPConnectDriver() { }
        /// <summary>
        /// 所属するオブジェクトを指定してＲＧＰドライバ情報クラスを初期化します。
        /// </summary>
        /// <param name="device">ＲＧＰディバイス（所属するオブジェクト）</param>
        /// <param name="devices">デバイスの管理クラス</param>
        public RGPConnectDriver(RGPDevice device, RGPDevices devices)
            : base(device) {

            // Starts PrevDriverCode equal to the current code, so no change appears to have
            // happened yet.
            PrevDriverCode = _driverCode;
            _devices = devices;
        }
        #endregion 初期化

        #region プロパティ
        /// <summary>
        /// ドライバコードを取得、設定します。
        /// </summary>
        [RGPCategory("Common")]
        [TypeConverter(typeof(ListValueConvertor))]
        [ListType(ListValueConvertor.ListTypeEnum.DriverList)]
        public int DriverCode {
            get { return _driverCode; }
            set {
                // Recorded even when the new value equals the old one. For example, from code 3,
                // setting 5 gives Prev 3; setting 5 again gives Prev 5.
                PrevDriverCode = _driverCode;

                // Without an owner helper, the field is written directly and nothing else is
                // informed of the change.
                if (rgpBase == null) {
                    _driverCode = value;
                } else {
                    rgpBase.SetProperty<int>(ref _driverCode, value, "DriverCode");
                }
            }
        }
        /// <summary>
        /// IPアドレスを取得、設定します。
        /// </summary>
        [RGPCategory("Common")]
        public String IPAddress {
            get { return _iPAddress; }
            set {
                if (rgpBase == null) {
                    _iPAddress = value;
                } else {
                    rgpBase.SetProperty<string>(ref _iPAddress, value, "IPAddress");
                }
            }
        }
        /// <summary>
        /// ポート番号を取得、設定します。
        /// </summary>
        [RGPCategory("Common")]
        public int Port {
            get { return _port; }
            set {
                if (rgpBase == null) {
                    _port = value;
                } else {
                    rgpBase.SetProperty<int>(ref _port, value, "Port");
                }
            }
        }
        /// <summary>
        /// フレームサイズを取得、設定します。
        /// </summary>
        [RGPCategory("Common")]
        public int FrameSize {
            get { return _frameSize; }
            set {
                if (rgpBase == null) {
                    _frameSize = value;
                } else {
                    rgpBase.SetProperty<int>(ref _frameSize, value, "FrameSize");
                }
            }
        }
        /// <summary>
        /// タイムアウト値を取得、設定します。
        /// </summary>
        [RGPCategory("Common")]
        public int Timeout {
            // Integer division truncates: a stored 1500 reads back as 1.
            get { return _timeout / 1000; }
            set {
                if (rgpBase == null) {
                    // Setting 2 stores 2000. Inputs above 2,147,483 go beyond the int range once
                    // multiplied by 1000.
                    _timeout = value * 1000;
                } else {
                    // SetProperty receives the millisecond figure, not the seconds value the
                    // caller passed.
                    rgpBase.SetProperty<int>(ref _timeout, value * 1000, "Timeout");
                }
            }
        }
        /// <summary>
        /// ユニットＩＤを取得、設定します。
        /// </summary>
        public int UnitID {
            get { return _unitID; }
            set {
                if (rgpBase == null) {
                    _unitID = value;
                } else {
                    rgpBase.SetProperty<int>(ref _unitID, value, "UnitID");
                }
            }
        }
        /// <summary>
        /// エンディアン変換要否を取得、設定します。
        /// </summary>
        public bool RequireSwap {
            get { return _requireSwap; }
            set {
                if (rgpBase == null) {
                    _requireSwap = value;
                } else {
                    rgpBase.SetProperty<bool>(ref _requireSwap, value, "RequireSwap");
                }
            }
        }
        /// <summary>
        /// ネットワークナンバーを取得、設定します。
        /// </summary>
        public int NetworkNo {
            get { return _networkNo; }
            set {
                if (rgpBase == null) {
                    _networkNo = value;
                } else {
                    rgpBase.SetProperty<int>(ref _networkNo, value, "NetworkNo");
                }
            }
        }
        public int NodeNo {
            get { return _nodeNo; }
            set {
                if (rgpBase == null) {
                    _nodeNo = value;
                } else {
                    rgpBase.SetProperty<int>(ref _nodeNo, value, "NodeNo");
                }
            }
        }
        public int ProcesserNo {
            get { return _processerNo; }
            set {
                if (rgpBase == null) {
                    _processerNo = value;
                } else {
                    rgpBase.SetProperty<int>(ref _processerNo, value, "ProcesserNo");
                }
            }
        }
        /// <summary>
        /// ドライバ変更前のドライバコードを取得、設定します。
        /// </summary>
        public int PrevDriverCode { get; set; }
        #endregion プロパティ

        #region メソッド
        /// <summary>
        /// 現在のオブジェクトと同じ内容のコピーを作成します。
        /// </summary>
        public RGPConnectDriver Copy() {
            // The serialize/deserialize round trip produces an independent object. _devices is
            // then assigned by hand so the copy refers to the same device collection.
            RGPConnectDriver ccD = RGPWorkspace.Deserialize<RGPConnectDriver>(RGPWorkspace.Serialize<RGPConnectDriver>(this));
            ccD._devices = _devices;
            return ccD;
        }

        /// <summary>
        /// オブジェクトを表す文字列を取得します。
        /// </summary>
        public override string ToString() {
            // Returns the driver's display name rather than any of the connection settings.
            return GetDriverString();
        }

        /// <summary>
        /// パラメータに対応したドライバの名称を取得します。
        /// </summary>
        private string GetDriverString() {
            // Stays "n/a" when no driver information exists for the current code.
            string drvName = "n/a";

            // Looks up the driver by the current code, so the default -1 is looked up as well.
            DriverInformation de = RGPWorkspace.GetDriverInfo(_driverCode);

            if (de != null) {
                // カルチャー情報によりドライバ名を切り替える
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ja") {
                    // Index 1 holds the Japanese name and index 0 the other name. A ja-JP UI
                    // culture gives "ja" and therefore index 1; en-US gives index 0.
                    drvName = de.DriverName[1];
                } else {
                    drvName = de.DriverName[0];
                }

            } else {
                // A code with no driver information (its driver is not installed here) is shown
                // as n/a and kept, so a save does not lose it.
                drvName = "n/a";
            }
            return drvName;
        }
        #endregion メソッド
    }
    #endregion

}
