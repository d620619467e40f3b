using System;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ModbusTCP;

namespace belnofen.rgp30.SlaveDriver.DriverTR30
{
    /// <summary>
    /// DriverCodeと各名称
    /// </summary>
    public struct CONFIG
    {
        /// <summary>
        /// 0x40003 is 262147, the code that identifies this driver in the driver information.
        /// </summary>
        public static readonly Int32 DriverCode = 0x40003;
        /// <summary>
        /// The first name is the English name and the second the Japanese one; both are passed on
        /// as the driver name.
        /// </summary>
        public static readonly System.String[] Name = new System.String[]{"TR30(Northwind) Modbus/TCP", "TR30(ノースウィンド) Modbus/TCP"};
    }

    /// <summary>
    /// デバイスを列挙
    /// </summary>
    public enum DEV
    {
        /// <summary>
        /// Single-area codes start at 65536 (0x10000) and two-level codes at 196608 (0x30000); each
        /// group counts up by one from its base.
        /// </summary>
        DEV_0X = 65536,      // AREA:0X, TYPE:ビット, WRITE, LIST, 1階層
        DEV_1X = 65537,      // AREA:1X, TYPE:ビット, READ, LIST, 1階層
        DEV_3X = 65539,     // AREA:3X, TYPE:ワード, READ, LIST, 1階層
        DEV_4X = 65540,     // AREA:4X, TYPE:ワード, WRITE, LIST, 1階層

        DEV_AI = 196608,     // AREA:3X, TYPE:ワード, READ, LIST, 2階層
        DEV_DI = 196609,      // AREA:1X, TYPE:ビット, READ, LIST, 2階層
        DEV_PI = 196610,    // AREA:3X, TYPE:2ワード, READ, LIST, 2階層
        DEV_CI = 196611,    // AREA:3X, TYPE:2ワード, READ, LIST, 2階層
        DEV_OI = 196612,    // AREA:3X, TYPE:2ワード, READ, LIST, 2階層
        DEV_MD = 196613,      // AREA:1X, TYPE:ビット, READ, LIST, 2階層
        DEV_MA = 196614,     // AREA:3X, TYPE:ワード, READ, LIST, 2階層
        DEV_AO = 196615,     // AREA:4X, TYPE:ワード, READ, LIST, 2階層
        DEV_DO = 196616,      // AREA:4X, TYPE:ビット, READ, LIST, 2階層

        DEV_AIS = 196617,    // AREA:3X, TYPE:ワード, WRITE, LIST, 2階層
        DEV_DIS = 196618,     // AREA:1X, TYPE:ビット, WRITE, LIST, 2階層
        DEV_PIS = 196619,   // AREA:3X, TYPE:2ワード, WRITE, LIST, 2階層
        DEV_IREG = 196620,  // AREA:0X, TYPE:ビット
        DEV_STS = 196621,   // AREA:1X, TYPE:ビット
        DEV_ERR = 196622,   // AREA:1X, TYPE:ビット
    }

    /// <summary>
    /// Adds no protocol handling of its own; only the driver information and device table differ
    /// from the Modbus/TCP base.
    /// </summary>
    public class CDriverTR30G : CDriverModbusTCP
    {
        public CDriverTR30G()
            : base()
        {
        }

        /// <summary>
        /// Builds the driver information from the static name and device table, so a configuration
        /// file is not needed.
        /// </summary>
        protected override void CreateDriverInformation()
        {
            // The device table is static and shared by every instance of this driver.
            XmlR = new XmlParam
            {
                Name = CONFIG.Name,
                Element = device
            };
            // The strings after the name list the protocol and the settings this driver accepts.
            DrvInfo = new DriverInformation(CONFIG.DriverCode, XmlR.Name, new System.String[]
            {
                "PROTOCOL:MODBUSTCP",
                "TIMEOUT", "UNIT_ID"
            });
        }

        /// <summary>
        /// A null path is the only case that builds the driver information in code; any non-null
        /// path returns false without loading anything.
        /// </summary>
        public override Boolean DRV_LoadXML(System.String xml_path)
        {
            if (xml_path == null)
            {
                // Driver information must exist before device information is built and checked, so
                // this order is kept.
                this.CreateDriverInformation();
                this.CreateDeviceInformation();
                return this.CheckDeviceInformation();
            }
            return false;
        }

        //用途欄
        //アクセサ I16 U16　Float使用不可　ワード
        static readonly System.String access_ai = "/Bit/I16/U16";

        //アクセサ I16 U16　Float使用不可　
        static readonly System.String access_di = "/Bit/I16/U16";

        /// <summary>
        /// Pulse areas are two-word values, so they allow 32-bit and Float accessors rather than
        /// the 16-bit ones used by single-word areas.
        /// </summary>
        static readonly System.String access_pi = "/Bit/I32/U32/Float";

        static readonly System.String access_oi = "/Bit/I32/U32/Float";

        /// <summary>
        /// IREG, STS and ERR allow bit access only.
        /// </summary>
        static readonly System.String access_ireg = "/Bit";

        static readonly System.String access_sts = "/Bit";

        static readonly System.String access_err = "/Bit";

        //用途欄
        //アクセサ I16 U16　Float使用不可　ワード 
        static readonly System.String access_ais = "/Bit/I16/U16";

        //用途欄
        //アクセサ I16 U16　Float使用不可　
        static readonly System.String access_dis = "/Bit/I16/U16";

        static readonly System.String access_pis = "/Bit/I32/U32/Float";

        /// <summary>
        /// CDriverTR30Gが使用するデバイス情報
        /// goplc.iniに記載する項目が設定できる
        /// 設定方法は指定しているxsdファイル
        /// デバイスのサイズやビット数はプロトコルに依存
        /// </summary>
        static readonly DeviceElement[] device = new DeviceElement[]
        {
            // dev_name  ACCESSBYプロパティの文字列
            // dev_code  DEVコードをDevice Codeに変換
            // dev_top   Record先頭
            // dev_end   Recordの終端(NULLを入れると-1以下の数値になり使われない)
            // dev_disp  アドレスの表示方法   8進:8,16進:16,10進:10 等(2進には対応していません)
            // dev_bits  ビット単位での先頭アドレスから内容を記載
            // mod_type  0x/1x/3x/4x その他1個 string型入力
            // access    そのデバイスでアクセス可能な属性     プログラムに合わせた構文
            // mod_start モジュールでの開始アドレス

            // ワード
            new DeviceElement{dev_name = "AI", dev_code = (Int32)DEV.DEV_AI, dev_top = 1, dev_end = 64, dev_disp = 10, dev_bits = 16, mod_type = "3X", access = access_ai, mod_start = 0},
            
            // ビット
            new DeviceElement{dev_name = "DI", dev_code = (Int32)DEV.DEV_DI, dev_top = 1, dev_end = 64, dev_disp = 10, dev_bits = 1, mod_type = "1X", access = access_di, mod_start = 0},
           
            // 2ワード
            new DeviceElement{dev_name = "PI", dev_code = (Int32)DEV.DEV_PI, dev_top = 1, dev_end = 32, dev_disp = 10, dev_bits = 32, mod_type = "3X", access = access_pi, mod_start = 200},
           
            // 2ワード
            new DeviceElement{dev_name = "OI", dev_code = (Int32)DEV.DEV_OI, dev_top = 1, dev_end = 32, dev_disp = 10, dev_bits = 32, mod_type = "3X", access = access_oi, mod_start = 400},
           
            // ビット
            new DeviceElement{dev_name = "IREG", dev_code = (Int32)DEV.DEV_IREG, dev_top = 1, dev_end = 3, dev_disp = 10, dev_bits = 1, mod_type = "0X", access = access_ireg, mod_start =  8000},

            // ビット
            new DeviceElement{dev_name = "STS", dev_code = (Int32)DEV.DEV_STS, dev_top = 1, dev_end = 2, dev_disp = 10, dev_bits = 1, mod_type = "1X", access = access_sts, mod_start = 8000},

            // ビット
            new DeviceElement{dev_name = "ERR", dev_code = (Int32)DEV.DEV_ERR, dev_top = 1, dev_end = 3, dev_disp = 10, dev_bits = 1, mod_type = "1X", access = access_err, mod_start = 8100},

            // ワード
            new DeviceElement{dev_name = "AIS", dev_code = (Int32)DEV.DEV_AIS, dev_top = 1, dev_end = 64, dev_disp = 10, dev_bits = 16, mod_type = "4X", access = access_ais, mod_start = 4000},

            // ビット
            new DeviceElement{dev_name = "DIS", dev_code = (Int32)DEV.DEV_DIS, dev_top = 1, dev_end = 64, dev_disp = 10, dev_bits = 1, mod_type = "0X", access = access_dis, mod_start = 4000},
            
            // 2ワード
            new DeviceElement{dev_name = "PIS", dev_code = (Int32)DEV.DEV_PIS, dev_top = 1, dev_end = 32, dev_disp = 10, dev_bits = 32, mod_type = "4X", access = access_pis, mod_start = 4200},

        };
    }
}
