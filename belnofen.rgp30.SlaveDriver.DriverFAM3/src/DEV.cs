using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.SlaveDriver.DriverFAM3 {
    //=========================================
    //===== デバイスコード =====
    //=========================================
    public enum DEV : int {
        /// <summary>I</summary>
        DEV_I   = 0x00040000,
        /// <summary>X</summary>
        DEV_X   = 0x00040001,
        /// <summary>M</summary>
        DEV_M   = 0x00040002,
        /// <summary>Z</summary>
        DEV_Z   = 0x00040003,
        /// <summary>D</summary>
        DEV_D   = 0x00040004,
    }
}
