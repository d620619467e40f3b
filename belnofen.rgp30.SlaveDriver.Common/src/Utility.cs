/*
 * Static helpers for the driver: the size of an access type in words and in bits, a field-by-field
 * copy of a Device, an inclusive range test that accepts its bounds in either order, and a check
 * that throws DriverException when given false.
 */
namespace belnofen.rgp30.SlaveDriver.Common
{
    public class Utility
    {

        /// <summary>
        /// Bit and all 8- and 16-bit types take one word, while the 32-bit types and Float take
        /// two. String, Any, Unknown and any unlisted combination return 0.
        /// </summary>
        public static int WordLength(AccessType _type)
        {
            int length = 0;
            switch (_type)
            {
                case AccessType.Bit:
                case AccessType.I8:
                case AccessType.U8:
                case AccessType.IU8:
                case AccessType.I16:
                case AccessType.U16:
                case AccessType.IU16:
                    length = 1;
                    break;
                case AccessType.I32:
                case AccessType.U32:
                case AccessType.IU32:
                case AccessType.Float:
                    length = 2;
                    break;
                default:
                    break;
            }
            return length;
        }


        /// <summary>
        /// Gives the width in bits: 1 for Bit, then 8, 16 or 32 by type, with Float counted as 32.
        /// String, Any and Unknown all return 0, so a caller cannot tell them apart.
        /// </summary>
        public static int BitLength(AccessType _type)
        {
            int length = 0;
            switch (_type)
            {
                case AccessType.Bit:
                    length = 1;
                    break;
                case AccessType.I8:
                case AccessType.U8:
                case AccessType.IU8:
                    length = 8;
                    break;
                case AccessType.I16:
                case AccessType.U16:
                case AccessType.IU16:
                    length = 16;
                    break;
                case AccessType.I32:
                case AccessType.U32:
                case AccessType.IU32:
                case AccessType.Float:
                    length = 32;
                    break;
                default:
                    break;
            }
            return length;
        }

        // Device構造体値のコピー作成
        public static Device DeviceCopy(Device _d)
        {
            // Builds a new Device and copies all nine fields, so changing the copy leaves _d
            // untouched. A null _d throws NullReferenceException.
            Device _device = new Device();
            _device.No = _d.No;
            _device.DeviceCode = _d.DeviceCode;
            _device.DeviceAddress = _d.DeviceAddress;
            _device.Accesstype = _d.Accesstype;
            _device.Bit = _d.Bit;
            _device.Interlockmode = _d.Interlockmode;
            _device.Interlockdevno = _d.Interlockdevno;
            _device.Purpose = _d.Purpose;
            _device.Status = _d.Status;

            return _device;
        }

        /// <summary>
        /// Both ends are included and the bounds may come in either order. IsRange(5, 10, 1) takes
        /// the else branch and checks 1 &lt;= 5 &lt;= 10, returning true, and IsRange(10, 10, 1) is
        /// also true.
        /// </summary>
        public static bool IsRange(int value, int _x, int _y)
        {

            if (_x <= _y)
            {
                return (_x <= value && value <= _y);

            }
            else
            {
                return (_y <= value && value <= _x);
            }
        }

        /// <summary>
        /// Throws DriverException with a fixed message when status is false and does nothing
        /// otherwise. The message does not say which condition failed.
        /// </summary>
        public static void Check(bool status)
        {
            if (!status)
                throw new DriverException($"Check Error");
        }


    }
}
