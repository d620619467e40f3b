using System.Xml.Serialization;

namespace belnofen.rgp30.SlaveDriver.ModbusTCP
{
    /// <summary>
    /// XML
    /// </summary>

    public class DeviceElement
    {
        /// <summary>
        /// デバイス名
        /// </summary>
        public string dev_name;

        /// <summary>
        /// デバイスコード
        /// </summary>
        public int dev_code;

        /// <summary>
        /// 表示設定
        /// </summary>
        public int dev_disp = 10;

        /// <summary>
        /// ビット表示設定
        /// </summary>
        public int dev_dispbit = 10;

        /// <summary>
        /// workswap
        /// </summary>
        public bool swap;

        /// <summary>
        /// 許容範囲Min値
        /// </summary>
        public int dev_top;

        /// <summary>
        /// 許容範囲Max値
        /// </summary>
        public int dev_end;

        /// <summary>
        /// デバイスのビット数
        /// </summary>
        public int dev_bits;

        /// <summary>
        /// アクセス許可 0:不可 1:R 2:W 3:R/W
        /// </summary>
        public string access;

        /// <summary>
        /// Modbus参照先 0X:Coil 1X:DI 3X:IR 4X:HR
        /// </summary>
        public string mod_type;

        /// <summary>
        /// Modbus先頭アドレス
        /// </summary>
        public int mod_start;

    }





    /// <summary>
    /// XMLファイル記述用クラスです
    /// </summary>
    public class XmlParam
    {
        /// <summary>
        /// プロトコル
        /// </summary>
        public string Protocol;

        /// <summary>
        /// ドライバコード
        /// </summary>
        public int DriverCode;

        /// <summary>
        /// 機種名
        /// </summary>
        public string[] Name;

        /// <summary>
        /// デバイス情報
        /// </summary>
        public DeviceElement[] Element;
        /// <summary>
        /// 基本ワード長
        /// </summary>
        public int FrameLength_WORD_Basic = 8;
        /// <summary>
        /// 最大ワード長
        /// </summary>
        public int FrameLength_WORD = 124;
        /// <summary>
        /// ワード申請期待度
        /// </summary>
        public int WORD_threshold = 32;
    }
}
