/*
 * Turns one configured device element into a Modbus mapping and converts device numbers into
 * Modbus register or coil addresses. The constructor reads the element's Modbus area to pick an
 * area code, a word-or-bit flag and a read function code. It reads the element's bit width to pick
 * a shift between device offsets and Modbus addresses. GetModbusAddress applies that shift to the
 * offset from Min. Its bit-aware form then moves the register and bit index so that accesses
 * inside 8-bit or 32-bit devices land on the right 16-bit register, following the element's Swap
 * order.
 */
using System;
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.SlaveDriver.ModbusTCP
{
    public struct CONFIG
    {
        public static readonly int DriverCode = 65537;
        public static readonly string[] Name = { "Modbus/TCP Device", "Modbus/TCPデバイス" };

        /// <summary>
        /// Bounds for Modbus addresses that a map accepts when registering them; the upper bound is
        /// the top of the 16-bit Modbus address space.
        /// </summary>
        public static int DEVICE_MIN = 0;
        public static int DEVICE_MAX = UInt16.MaxValue;
        

        /// <summary>
        /// Frame sizing defaults: word frames span at most FrameLength_WORD registers, and groups
        /// with fewer than WORD_threshold entries fall back to FrameLength_WORD_Basic. Bit frames
        /// span FrameLength_BIT 16-coil words. The grouping code reads same-named limits from
        /// LOCAL_PARAM.
        /// </summary>
        public static int FrameLength_WORD_Basic = 8;
        public static int FrameLength_WORD = 124;
        public static int WORD_threshold = 32;
        public static int FrameLength_BIT = 16;
        

    }

    /// <summary>
    /// Modbusフォーマット
    /// </summary>
    public class ModbusDevice
    {
        public int DeviceCode;
        public int Start;
        public bool IsWordDevice;
        public string Command;
        /// <summary>
        /// Shift from device offset to Modbus address: a positive n multiplies the offset by 2^n,
        /// so one device spans several addresses; -1 halves it, so two devices share one register.
        /// </summary>
        public int DevToMod_LShift;
    }

    /// <summary>
    /// デバイス情報
    /// </summary>
    public class DeviceInformationLocal : DeviceInformation
    {
        public ModbusDevice Modbus;
        public DeviceElement device_element;

        public DeviceInformationLocal() { }
        public DeviceInformationLocal(DeviceElement _e,
                                           int _DeviceCode,
                                           String _DeviceName,
                                           int _DeviceLength,
                                           int _Min, int _Max,
                                           DispStyle _Disp, DispStyle _DispBit,
                                           uint _Accesible, uint _Accesstype)
            : base(_DeviceCode, _DeviceName, _DeviceLength, _Min, _Max, _Disp, _DispBit, _Accesible, _Accesstype, _e.swap)
        {
            Modbus = new ModbusDevice();
            // Command holds the Modbus read function code for the area: 01 coils, 02 discrete
            // inputs, 04 input registers, 03 holding registers. An unknown area gets code -1 and
            // an empty command, and is handled as a bit area.
            switch (_e.mod_type)
            {
                //デバイスコードの設定
                case "0X":      // Coil
                    Modbus.DeviceCode = 65536;
                    Modbus.IsWordDevice = false;
                    Modbus.Command = "0x01";
                    break;
                case "1X":      // Discrete Input
                    Modbus.DeviceCode = 65537;
                    Modbus.IsWordDevice = false;
                    Modbus.Command = "0x02";
                    break;
                case "3X":      // Input Register
                    Modbus.DeviceCode = 65539;
                    Modbus.IsWordDevice = true;
                    Modbus.Command = "0x04";
                    break;
                case "4X":      // Holding Register
                    Modbus.DeviceCode = 65540;
                    Modbus.IsWordDevice = true;
                    Modbus.Command = "0x03";
                    break;
                default:        // None
                    Modbus.DeviceCode = -1;
                    Modbus.IsWordDevice = false;
                    Modbus.Command = "";
                    break;
            }
            Modbus.Start = _e.mod_start;

            //デバイスコードからのLシフト値
            if (Modbus.IsWordDevice)
            {
                // Registers are 16 bits wide, so an 8-bit device is half a register (shift -1) and
                // a 32-bit device is two registers (shift 1); any other width is treated as 16.
                switch (_e.dev_bits)
                {
                    case 8: Modbus.DevToMod_LShift = -1; break;
                    case 16: Modbus.DevToMod_LShift = 0; break;
                    case 32: Modbus.DevToMod_LShift = 1; break;
                    default: Modbus.DevToMod_LShift = 0; break;
                }
            }
            else        // IsWordDevice=false
            {
                // Each coil is one bit, so a device covers 2^shift coils: 8 bits give 3, 16 give
                // 4, 32 give 5; other widths map one coil per device.
                switch (_e.dev_bits)
                {
                    case 1:       Modbus.DevToMod_LShift = 0; break;
                    case 8:       Modbus.DevToMod_LShift = 3; break;
                    case 16:      Modbus.DevToMod_LShift = 4; break;
                    case 32:      Modbus.DevToMod_LShift = 5; break;
                    default:      Modbus.DevToMod_LShift = 0; break;
                }
            }
            device_element = _e;
        }

        /// <summary>
        /// For a 32-bit device in normal order, a Bit, 8-bit or 16-bit access at bit 16 or above
        /// moves to the next register with 16 subtracted; for example, register 106 bit 20 becomes
        /// register 107 bit 4. Other types leave register and bit unchanged.
        /// </summary>
        private int adjust_32bit_Normal(int _mno, AccessType _type, ref int _Bit)
        {
            switch (_type)
            {
                case AccessType.Bit:       //1--32bit+
                    if (_Bit >= 16)  { _mno++; _Bit -= 16; }
                    break;
                case AccessType.I8:      //2
                case AccessType.U8:       //4
                    if (_Bit >= 16)  { _mno++; _Bit -= 16; }
                    break;
                case AccessType.I16:      //8
                case AccessType.U16:     //16
                    if (_Bit >= 16)  { _mno++; _Bit -= 16; }
                    break;
                case AccessType.I32:               //32
                    break;
                case AccessType.Float:               //128
                    break;
            }
            return _mno;
        }

        /// <summary>
        /// Swap order reverses the pair: bits 16 and up stay in the first register with 16
        /// subtracted, and lower bits move to the next register. Register 106 bit 20 becomes 106
        /// bit 4; bit 4 becomes 107 bit 4.
        /// </summary>
        private int adjust_32bit_Swap(int _mno, AccessType _type, ref int _Bit)
        {
            switch (_type)
            {
                case AccessType.Bit:       //1--32bit+
                    if (_Bit >= 16)  _Bit -= 16;
                    else             _mno++;
                    break;
                case AccessType.I8:      //2
                case AccessType.U8:       //4
                    if (_Bit >= 16)  _Bit -= 16;
                    else          _mno++;
                    break;
                case AccessType.I16:      //8
                case AccessType.U16:     //16
                    if (_Bit >= 16)  _Bit -= 16;
                    else          _mno++;
                    break;
                case AccessType.I32:               //32
                    break;
                case AccessType.Float:               //128
                    break;
            }
            return _mno;
        }



        /// <summary>
        /// Two 8-bit devices share one register, and the offset's low bit picks the half. In normal
        /// order an odd offset is the upper byte, so a Bit access gains 8 and an 8-bit access
        /// starts at bit 8. A 16-bit or wider access at an odd offset would straddle registers and
        /// yields -1.
        /// </summary>
        private int adjust_8bit_Normal(int _device_offset, int _mno, AccessType _type, ref int _Bit)
        {
            switch (_type)
            {
                case AccessType.Bit:       //1--32bit+
                    if ((_device_offset & 0x1) != 0) _Bit += 8;
                    break;
                case AccessType.I8:      //2
                case AccessType.U8:       //4
                    if ((_device_offset & 0x1) != 0) _Bit = 8;
                    break;
                case AccessType.I16:      //8
                case AccessType.U16:     //16
                    if ((_device_offset & 0x1) != 0) return -1;
                    break;
                case AccessType.I32:               //32
                    // bool型で8bit デバイスが選択されること自体想定外だが...
                case AccessType.U32:              //64
                case AccessType.Float:               //128
                    if ((_device_offset & 1) != 0) return -1;
                    break;
            }

            return _mno;
        }

        /// <summary>
        /// Same as the normal case with the halves exchanged: even offsets map to bits 8 to 15, and
        /// odd offsets still reject accesses of 16 bits or more with -1.
        /// </summary>
        private int adjust_8bit_Swap(int _device_offset, int _mno, AccessType _type, ref int _Bit)
        {
            switch (_type)
            {
                case AccessType.Bit:       //1--32bit+
                    if ((_device_offset & 0x1) == 0) _Bit += 8;
                    break;
                case AccessType.I8:      //2
                case AccessType.U8:       //4
                    if ((_device_offset & 0x1) == 0) _Bit = 8;
                    break;
                case AccessType.I16:      //8
                case AccessType.U16:     //16
                    if ((_device_offset & 0x1) != 0) return -1;
                    break;
                case AccessType.I32:               //32
                case AccessType.U32:              //64
                case AccessType.Float:               //128
                    if ((_device_offset & 0x1) != 0) return -1;
                    break;
            }
            return _mno;
        }

        /// <summary>
        /// Start plus the offset from Min, shifted by DevToMod_LShift. Example: Start 100, Min 0,
        /// 32-bit device 3 gives 100 + (3 &lt;&lt; 1) = 106; with 8-bit devices, device 5 gives 100
        /// + (5 &gt;&gt; 1) = 102.
        /// </summary>
        public int GetModbusAddress(int _device_no)
        {
            int ret_val;
            int DO = DeviceOffset(_device_no);

            if (Modbus.DevToMod_LShift < 0)
            {
                ret_val = Modbus.Start + (DO >> -Modbus.DevToMod_LShift);
            }
            else
            {
                ret_val = Modbus.Start + (DO << Modbus.DevToMod_LShift);
            }
            return ret_val;
        }





        /// <summary>
        /// Computes the same base address, then, for word areas, lets the width and order helpers
        /// move the register and update _Bit in place. A result of -1 means the access cannot be
        /// mapped: an odd 8-bit offset with a wide type, or a DeviceLength other than 8, 16 or 32.
        /// </summary>
        public int GetModbusAddress(int _device_no, AccessType _type, ref int _Bit)
        {
            int ret_val;
            int do_val = DeviceOffset(_device_no);

            if (Modbus.DevToMod_LShift < 0)
            {
                ret_val = Modbus.Start + (do_val >> -Modbus.DevToMod_LShift);
            }
            else
            {
                ret_val = Modbus.Start + (do_val << Modbus.DevToMod_LShift);
            }

            //デバイスコード選択
            if (Modbus.IsWordDevice) // WORD系デバイス
            {
                if (!Swap)     // Normal順 (Host→対象機器)　上位->下位
                {
                    switch (DeviceLength)
                    {
                        case 32: ret_val = adjust_32bit_Normal(ret_val, _type, ref _Bit);  break;
                        case 16: break;
                        case 8:  ret_val = adjust_8bit_Normal(do_val, ret_val, _type, ref _Bit); break;
                        default: return -1;
                    }
                }
                else      // Swap順 (Host→対象機器)　下位->上位
                {
                    switch (DeviceLength)
                    {
                        case 32: ret_val = adjust_32bit_Swap(ret_val, _type, ref _Bit); break;
                        case 16: break;
                        case 8:  ret_val = adjust_8bit_Swap(do_val, ret_val, _type, ref _Bit); break;
                        default: return -1;
                    }
                }
            }
            else           //BIT系デバイス
            {
                // In coil areas each bit has its own address, so the bit index is folded into the
                // address and cleared; coil 40 with _Bit 3 becomes coil 43 with bit 0.
                ret_val += _Bit;
                _Bit = 0;
            }

            return ret_val;
        }

        /// <summary>
        /// A number below Min gives a negative offset.
        /// </summary>
        public int DeviceOffset(int _device_address)
        {
            return _device_address - this.Min;
        }
    }
}
