/*
 * Describes one kind of device as values fixed when the object is built: code, name, length, value
 * range, display styles, two flag words, and the swap and hidden switches. The ten- and
 * eleven-argument constructors take every value from their arguments, and the copy constructor
 * duplicates another instance property by property. No property can be changed after construction
 * from outside the class.
 */
namespace belnofen.rgp30.SlaveDriver.Common
{
    public class DeviceInformation
    {
        public int DeviceCode { get; }      // デバイスコード
        public string DeviceName { get; }    // デバイス名
        public int DeviceLength { get; }     // デバイス長
        public int Min { get; }              // Min値
        public int Max { get; }              // Max値
        public DispStyle Disp { get; }       // 表示形式
        public DispStyle DispBit { get; }    // ビット表示形式
        public uint Accessible { get; }      // 使用不可フラグ
        public uint Accesstype { get; }      // アクセス型フラグ
        public bool Swap { get; }            // バイトとワード入れ替え
        /// <summary>
        /// This is the only property with a setter, which is private, but only the constructors
        /// assign it.
        /// </summary>
        public bool Hidden { get; private set; }             // 表示隠し

        // デバイス名はNullを返す
        public DeviceInformation()
        {

        }

        /// <summary>
        /// Hidden keeps its default of false here; otherwise it sets the same values as the
        /// eleven-argument overload below.
        /// </summary>
        public DeviceInformation(int _DeviceCode, string _DeviceName, int _DeviceLength, int _Min, int _Max, DispStyle _Disp, DispStyle _DispBit, uint _Accesible, uint _Accesstype, bool _Swap)
        {
            this.DeviceCode = _DeviceCode;
            this.DeviceName = _DeviceName;
            this.DeviceLength = _DeviceLength;
            this.Min = _Min;
            this.Max = _Max;
            this.Disp = _Disp;
            this.DispBit = _DispBit;
            this.Accessible = _Accesible;
            this.Accesstype = _Accesstype;
            this.Swap = _Swap;
        }

        public DeviceInformation(int _DeviceCode, string _DeviceName, int _DeviceLength, int _Min, int _Max, DispStyle _Disp, DispStyle _DispBit, uint _Accesible, uint _Accesstype, bool _Swap,bool _hidden)
        {
            this.DeviceCode = _DeviceCode;
            this.DeviceName = _DeviceName;
            this.DeviceLength = _DeviceLength;
            this.Min = _Min;
            this.Max = _Max;
            this.Disp = _Disp;
            this.DispBit = _DispBit;
            this.Accessible = _Accesible;
            this.Accesstype = _Accesstype;
            this.Swap = _Swap;
            this.Hidden = _hidden;
        }

        /// <summary>
        /// Copies all eleven properties from inf, Hidden included; a null inf throws
        /// NullReferenceException at the first read.
        /// </summary>
        public DeviceInformation(DeviceInformation inf)
        {
            this.DeviceCode = inf.DeviceCode;
            this.DeviceName = inf.DeviceName;
            this.DeviceLength = inf.DeviceLength;
            this.Min = inf.Min;
            this.Max = inf.Max;
            this.Disp = inf.Disp;
            this.DispBit = inf.DispBit;
            this.Accessible = inf.Accessible;
            this.Accesstype = inf.Accesstype;
            this.Swap = inf.Swap;
            this.Hidden = inf.Hidden;
        }

    }
}
