/*
 * Defines the numeric codes for the devices this driver offers, and a struct of static driver
 * settings. The settings are a driver code, an English and a Japanese display name, a limit value
 * and SLMP command strings.
 */
namespace belnofen.rgp30.SlaveDriver.DriverMELiQF {
  /// <summary>通信機器自身が独自に持つデバイス一覧
  /// <br>データベースから与えられるデバイス</br>
  /// </summary>
  public enum DEV : int {
        /// <summary>
        /// Each member carries a fixed integer code, so the enum can be cast to and from int
        /// without a lookup.
        /// </summary>
        DEV_SM      = 131217     ,
        DEV_SD      = 131241     ,
        DEV_X       = 131228     ,
        DEV_Y       = 131229     ,
        DEV_M       = 131216     ,
        DEV_L       = 131218     ,
        DEV_F       = 131219     ,
        DEV_V       = 131220     ,
        DEV_B       = 131232     ,
        DEV_S       = 131224     ,
        DEV_D       = 131240     ,
        DEV_W       = 131252     ,
        DEV_TS      = 131265     ,
        DEV_TC      = 131264     ,
        DEV_TN      = 131266     ,
        DEV_LTS     = 131153     ,
        DEV_LTC     = 131152     ,
        DEV_LTN     = 131154     ,
        DEV_STS     = 131271     ,
        DEV_STC     = 131270     ,
        DEV_STN     = 131272     ,
        DEV_LSTS    = 131161     ,
        DEV_LSTC    = 131160     ,
        DEV_LSTN    = 131162     ,
        DEV_CS      = 131268     ,
        DEV_CC      = 131267     ,
        DEV_CN      = 131269     ,
        DEV_LCS     = 131157     ,
        DEV_LCC     = 131156     ,
        DEV_LCN     = 131158     ,
        DEV_SB      = 131233     ,
        DEV_SW      = 131253     ,
        DEV_Z       = 131276     ,
        DEV_LZ      = 131170     ,
        DEV_R       = 131247     ,
        DEV_ZR      = 131248     ,
  }
  /// <summary>
  /// ドライバの基本情報 (the SLMP constants as for iQ-R)
  /// </summary>
  public struct CONFIG {
    public static readonly int DriverCode = 0x00020001;
    /// <summary>
    /// The first entry is the English display name and the second the Japanese one.
    /// </summary>
    public static readonly string[] Name = { "MELSEC iQ-F(Mitsubishi Electric)", "MELSEC iQ-F(三菱電機)" };
    public static readonly int RANDOM_MAX = 96;

    /// <summary>
    /// The command and subcommand values are kept as text with a 0x prefix rather than as integers.
    /// </summary>
    public static readonly string COM_READ = "0x0401";
    public static readonly string COM_RANDOM = "0x0403";
    /// <summary>
    /// COM_SUB holds the same text as SUBCOMMAND_WORD.
    /// </summary>
    public static readonly string COM_SUB = "0x0002";
    public static readonly string SUBCOMMAND_BIT = "0x0003";	//ビット単位
    public static readonly string SUBCOMMAND_WORD = "0x0002";	//ワード単位
  }
}
