/*
 * Defines a Modbus/TCP driver for the DL8 by handing its identity and device table to the base
 * CDriverModbusTCP class. CONFIG holds the numeric driver code and two display names. CDriverDL8
 * wraps those names and a static DeviceElement table in XmlR and DrvInfo. DRV_LoadXML, given a
 * null path, runs that step, then the base class's device-information build and check, and returns
 * the check result.
 */
using System;

using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ModbusTCP;


namespace belnofen.rgp30.SlaveDriver.DriverDL8
{
    /// <summary>
    /// ドライバ用コンフィグ構造体
    /// </summary>
    public struct CONFIG
    {
        /// <summary>
        /// Built the same way as the DEV codes: group 4 in the upper 16 bits and 1 in the lower,
        /// giving 0x40001 (262145).
        /// </summary>
        public static readonly int DriverCode = 0x0004 << 16 | 1;
        /// <summary>
        /// The whole array goes into XmlParam.Name and reaches DriverInformation through XmlR.Name,
        /// so index 0 and index 1 keep the order the existing comments give.
        /// </summary>
        public static readonly string[] Name = {
            "DL8(Contoso) Modbus/TCP",                 // Programmer Editor 表示名
            "DL8(コントソ) Modbus/TCP"                 // Data Logger Lite 表示名
        };
    }

    // DL8ドライバ定義
    public class CDriverDL8 : CDriverModbusTCP
    {
        #region " コンストラクタ "
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CDriverDL8()
            : base()
        {

        }
        #endregion

        #region " ドライバ情報の作成 "
        /// <summary>
        /// ドライバ情報オブジェクトの作成
        /// </summary>
        protected override void CreateDriverInformation()
        {
            // XmlR must be assigned before the next statement, because DriverInformation takes its
            // name array from XmlR.Name rather than from CONFIG directly.
            base.XmlR = new XmlParam(){  // XMLデータのセッティング                                             
                                        Name = CONFIG.Name,
                                        Element = device
            };
            // The third argument lists three setting tags for the driver: the protocol, TIMEOUT
            // and UNIT_ID.
            base.DrvInfo = new DriverInformation(CONFIG.DriverCode, XmlR.Name, new string[] {"PROTOCOL:MODBUSTCP", "TIMEOUT", "UNIT_ID"});
        }
        #endregion
            
        #region "DRV_LoadXML - Descraged"
        /// <summary>
        /// ドライバ情報オブジェクトの作成(凍結メソッド)
        /// </summary>
        /// <param name="xml_path">（null固定）</param>
        /// <returns></returns>
        public override bool DRV_LoadXML(string xml_path)
        {
            // Only a null path is accepted; any non-null path skips all setup and returns false,
            // so callers must pass null to load the driver data.
            if (xml_path == null)
            {
                // Each successful call replaces XmlR and DrvInfo with newly created objects.
                this.CreateDriverInformation();                // ドライバ情報の作成
                // Device information is built and checked only after the driver information, in
                // this order.
                base.CreateDeviceInformation();                // デバイス情報の作成

                return base.CheckDeviceInformation();         // チェックして返す
            }
            return false;
        } 
        #endregion

        #region " XMLデータ用スキーマ "

        // AI
        private static readonly String access_ai = "/Bit/I16/U16";
        // DI

        private static readonly String access_di = "/Bit/I16/U16";
        // PI
        private static readonly String access_pi = "/Bit/I32/U32/Float";
        // CI
        private static readonly String access_ci = "/Bit/I32/U32/";

        // DO
        private static readonly string access_do = "/Bit/I16/U16";
        // AO 
        private static readonly string access_ao = "/Bit/I16/U16";


        // デバイスリスト
        private static readonly DeviceElement[] device = new DeviceElement[] {
            new DeviceElement(){  // アナログ入力
                            // dev_top and dev_end give each device's number range (1 to 32 or 1 to
                            // 64), and dev_bits its width (1, 16 or 32). mod_type uses the usual
                            // Modbus area names: 0X coils, 1X discrete inputs, 3X input registers
                            // and 4X holding registers. mod_start is the offset within that area,
                            // so PI and CI share 3X with AI but start at 100 and 200.
                            dev_name  = "AI",
                            dev_code  = (int)DEV.DEV_AI,
                            dev_top   =  1,
                            dev_end   = 32,
                            dev_bits  = 16,
                            mod_type  = "3X",
                            access    = CDriverDL8.access_ai,
                            mod_start = 0
            },
            new DeviceElement(){ // ディジタル入力
                            dev_name  = "DI",
                            dev_code  = (int)DEV.DEV_DI,
                            dev_top   =  1,
                            dev_end   = 64,
                            dev_bits  =  1,
                            mod_type  = "1X",
                            access    = CDriverDL8.access_di,
                            mod_start = 0
            },
            new DeviceElement(){  // パルス入力
                            dev_name  = "PI",
                            dev_code  = (int)DEV.DEV_PI,
                            dev_top   =   1,
                            dev_end   =  32,
                            dev_bits  =  32,
                            mod_type  = "3X",
                            access    = CDriverDL8.access_pi,
                            mod_start = 100
            },
            new DeviceElement(){  // カウンタ入力
                            dev_name  = "CI",
                            dev_code  = (int)DEV.DEV_CI,
                            dev_top   =   1,
                            dev_end   =  64,
                            dev_bits  =  32,
                            mod_type  = "3X",
                            access    = CDriverDL8.access_ci,
                            mod_start = 200
            },
            new DeviceElement(){  // ディジタル出力
                            dev_name  = "DO",
                            dev_code  = (int)DEV.DEV_DO,
                            dev_top   =   1,
                            dev_end   =  64,
                            dev_bits  =  1,
                            mod_type  = "0X",
                            access    = CDriverDL8.access_do,
                            mod_start = 0
            },
            new DeviceElement(){  // アナログ出力
                            dev_name  = "AO",
                            dev_code  = (int)DEV.DEV_AO,
                            dev_top   =   1,
                            dev_end   =  32,
                            dev_bits  =  16,
                            mod_type  = "4X",
                            access    = CDriverDL8.access_ao,
                            mod_start = 0
            }
        };

        #endregion
    }
}
