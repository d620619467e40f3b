namespace belnofen.rgp30.SlaveDriver.DriverMELiQF {
  /// <summary>通信機器自身が独自に持つデバイス一覧
  /// <br>データベースから与えられるデバイス</br>
  /// </summary>
  public enum DEV : int {
        /// <summary>
        /// These are the device codes compared with DeviceCode when the combo box is filled. A
        /// value that does not match the database code means the area is never found.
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
  /// WORD must stay 0 and DWORD 1, because code outside the enum may depend on these values.
  /// </summary>
  public enum QueryAccess : int {
    WORD  = 0,
    DWORD = 1,
  }
}
