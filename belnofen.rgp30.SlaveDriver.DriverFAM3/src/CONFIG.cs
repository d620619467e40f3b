using System;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ModbusTCP;

namespace belnofen.rgp30.SlaveDriver.DriverFAM3{
    //=============================================================
    //モジュール共通定数定義
    public struct CONFIG{
        /// <summary>
        /// ドライバー識別コード
        /// </summary>
        public static readonly Int32 DriverCode = 327681;    //0x0005_0001
        /// <summary>
        /// ドライバー名称
        /// </summary>
        public static readonly String[] Name = {    "FA-M3(Yokogawa)",
                                                    "FA-M3（横河電機）"};
        /// <summary>
        /// デバイス最小値
        /// </summary>
        public static readonly Int32 DEVICE_MIN = 0;
        /// <summary>
        /// デバイス最大値
        /// </summary>
        public static readonly Int32 DEVICE_MAX = 65535;
        /// <summary>
        /// １フレームあたりの読み込みデータ長(WORD)
        /// </summary>
        public static readonly Int32 FrameLength_WORD = 124;
        /// <summary>
        /// 一括読み込みのWORD数
        /// </summary>
        public static readonly Int32 WORD_threshold = 32;
        /// <summary>
        /// １フレームあたりの読み込みデータ長(BIT)
        /// </summary>
        public static readonly Int32 FrameLength_BIT = 16;
    }    
}
