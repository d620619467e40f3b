/*
 * Defines a Modbus/TCP slave driver variant whose device groups are described by a static table,
 * and builds the driver's metadata from that table. DRV_LoadXML with a null path runs
 * CreateDriverInformation, then CreateDeviceInformation, then CheckDeviceInformation, so that XmlR
 * and DrvInfo are set before the later two calls; it returns the result of the check. Any non-null
 * path returns false without loading anything. The DEV enum supplies the codes the table rows
 * carry.
 */
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ModbusTCP;

namespace belnofen.rgp30.SlaveDriver.DriverDL30
{
    public struct CONFIG
    {
        public static readonly int   DriverCode = 0x40002;
        /// <summary>
        /// The two entries travel together: CreateDriverInformation hands this array to
        /// XmlParam.Name and then passes XmlR.Name on to DriverInformation.
        /// </summary>
        public static readonly string[] Name = new string[]{ "DL30(BelnoFen) Modbus/TCP", "DL30(エム・システム技研) Modbus/TCP" };
    }

    public class CDriverDL30 : CDriverModbusTCP
    {
	    /* 物理アドレス16進数アクセス可能（アドレスをプレフィックスしない場合は10進数） */
	    private static readonly string     access_ai	= @"/Bit/I16/U16";			// ドライバオリジナル
	    private static readonly string     access_di	= @"/Bit/I16/U16";			// ドライバオリジナル
	    /// <summary>
	    /// The 32-bit groups PI and PIS add I32, U32 and Float access, matching their dev_bits of
	    /// 32 in the device table, while MA allows Float only.
	    /// </summary>
	    private static readonly string     access_pi	= @"/Bit/I32/U32/Float";	// ドライバオリジナル
	    private static readonly string     access_ma	= @"/Float";				// ドライバオリジナル
	    private static readonly string     access_md	= @"/Bit/I16/U16/";			// ドライバオリジナル
	    private static readonly string     access_do	= @"/Bit/I16/U16";			// ドライバオリジナル
	    private static readonly string     access_ao	= @"/Bit/I16/U16";			// ドライバオリジナル
	    private static readonly string     access_ais	= @"/Bit/I16/U16";			// ドライバオリジナル
	    private static readonly string     access_dis	= @"/Bit/I16/U16";			// ドライバオリジナル
	    private static readonly string     access_pis	= @"/Bit/I32/U32/Float";	// ドライバオリジナル


	    /// <summary>
	    /// Each row gives a group's numbering range (dev_top to dev_end), its bit width, its Modbus
	    /// area and an offset. Several rows share one area and differ only in mod_start. For
	    /// example, 0X is used by DO (0), MD (1000) and DIS (4000), and 4X by AO (0), MA (1000),
	    /// AIS (4000) and PIS (5000).
	    /// </summary>
	    static readonly DeviceElement[] device = new DeviceElement[]
	    {
		    new DeviceElement{ dev_name = "AI",  dev_code = (int)DEV.DEV_AI,  dev_top = 1, dev_end = 128, dev_disp = 10, dev_bits = 16, mod_type = "3X", access = access_ai,  mod_start = 0    },
		    new DeviceElement{ dev_name = "DI",  dev_code = (int)DEV.DEV_DI,  dev_top = 1, dev_end = 256, dev_disp = 10, dev_bits = 1,  mod_type = "1X", access = access_di,  mod_start = 0    },
		    new DeviceElement{ dev_name = "PI",  dev_code = (int)DEV.DEV_PI,  dev_top = 1, dev_end = 128, dev_disp = 10, dev_bits = 32, mod_type = "3X", access = access_pi,  mod_start = 1000 },
		    new DeviceElement{ dev_name = "MA",  dev_code = (int)DEV.DEV_MA,  dev_top = 1, dev_end = 256, dev_disp = 10, dev_bits = 32, mod_type = "4X", access = access_ma,  mod_start = 1000 },
		    new DeviceElement{ dev_name = "MD",  dev_code = (int)DEV.DEV_MD,  dev_top = 1, dev_end = 256, dev_disp = 10, dev_bits = 1,  mod_type = "0X", access = access_md,  mod_start = 1000 },
		    new DeviceElement{ dev_name = "DO",  dev_code = (int)DEV.DEV_DO,  dev_top = 1, dev_end = 128, dev_disp = 10, dev_bits = 1,  mod_type = "0X", access = access_do,  mod_start = 0    },
		    new DeviceElement{ dev_name = "AO",  dev_code = (int)DEV.DEV_AO,  dev_top = 1, dev_end = 64,  dev_disp = 10, dev_bits = 16, mod_type = "4X", access = access_ao,  mod_start = 0    },
		    new DeviceElement{ dev_name = "AIS", dev_code = (int)DEV.DEV_AIS, dev_top = 1, dev_end = 128, dev_disp = 10, dev_bits = 16, mod_type = "4X", access = access_ais, mod_start = 4000 },
		    new DeviceElement{ dev_name = "DIS", dev_code = (int)DEV.DEV_DIS, dev_top = 1, dev_end = 256, dev_disp = 10, dev_bits = 1,  mod_type = "0X", access = access_dis, mod_start = 4000 },
		    new DeviceElement{ dev_name = "PIS", dev_code = (int)DEV.DEV_PIS, dev_top = 1, dev_end = 128, dev_disp = 10, dev_bits = 32, mod_type = "4X", access = access_pis, mod_start = 5000 },
	    };

        public CDriverDL30()
        {
        }

	    /// <summary>
	    /// XmlR must be assigned before DrvInfo, because the DriverInformation constructor reads
	    /// XmlR.Name.
	    /// </summary>
	    protected override void CreateDriverInformation()
	    {
		    XmlR = new XmlParam
		    {
			    Name    = CONFIG.Name,
			    Element = device
		    };

		    // Besides the code and names, the driver declares three option strings: the Modbus/TCP
		    // protocol tag, TIMEOUT and UNIT_ID.
		    DrvInfo = new DriverInformation
		    (
			    CONFIG.DriverCode,
			    XmlR.Name,
			    new string[]{ "PROTOCOL:MODBUSTCP", "TIMEOUT", "UNIT_ID" }
		    );
	    }
	
	    /********************************************************************************
	     *
	     *	機　能　概　要:	XML ファイル読み込み処理
	     *
	     *	機能説明	:	既定のXMLファイルを読み込みます。
	                        DLL 内にドライバ定義文字列が作成されenk
	     *
	     *	備　　　　考:	なし
	     *
	     *********************************************************************************/
	    public override bool DRV_LoadXML(string xml_path)
	    {
		    /*　DLL 内にドライバ定義文字列を作ります　*/
		    if (xml_path == null)
		    {
			    // The order matters: the device information step follows the creation of XmlR, and
			    // the check runs last on what was built.
			    CreateDriverInformation();
			    CreateDeviceInformation();
			    return CheckDeviceInformation();
		    }
		    // Any supplied path is rejected; only the built-in definition can be loaded.
		    return false;
	    }
    }

    /// <summary>
    /// Values fall in two ranges, 0x10000-based for Modbus areas and 0x30000-based for device
    /// groups. The table rows take their dev_code from the second range.
    /// </summary>
    public enum DEV
    {
		    DEV_0X = 65536,		/* 0x10000 */
		    DEV_1X = 65537,	/* 0x10001 */
		    DEV_3X = 65539,	/* 0x10003 */
		    DEV_4X = 65540,	/* 0x10004 */
		    DEV_AI = 196608,	/* 0x30000 */
		    DEV_DI = 196609,	/* 0x30001 */
		    DEV_PI = 196610,	/* 0x30002 */
		    DEV_CI = 196611,	/* 0x30003 */
		    DEV_OI = 196612,	/* 0x30004 */
		    DEV_MD = 196613,	/* 0x30005 */
		    DEV_MA = 196614,	/* 0x30006 */
		    DEV_AO = 196615,	/* 0x30007 */
		    DEV_DO = 196616,	/* 0x30008 */
		    DEV_AIS = 196617,	/* 0x30009 */
		    DEV_DIS = 196618,	/* 0x3000A */
		    DEV_PIS = 196619,	/* 0x3000B */
    };
}
