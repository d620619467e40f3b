/*
 * Defines the enums shared by the driver code: display radixes, I/O directions, modes, access
 * types and interlock modes.
 */
using System;
using System.Runtime.InteropServices;

namespace belnofen.rgp30.SlaveDriver.Common
{
    /// <summary>
    /// Each member's value is its number base, e.g. Hex is 16.
    /// </summary>
    public enum DispStyle
    {
        Bin = 2,    // 2進数
        Oct = 8,    // 8進数
        Dec = 10,   // 10進数
        Hex = 16    // 16進数

    }

    public enum IO
    {
        /// <summary>
        /// InOut is In OR Out, since 1 | 2 = 3.
        /// </summary>
        In = 1,
        Out = 2,
        InOut = 3,
    }

    public enum Mode
    {

        Input = 0,
        Output = 1,
        Both = 2
    }

    /// <summary>
    /// Single types are distinct bits; IU8, IU16 and IU32 each OR a signed and unsigned pair
    /// (0x0002 | 0x0004 = 0x0006), and Any ORs all nine bits (0x01ff).
    /// </summary>
    public enum AccessType
    {
        Unknown = 0x0000,
        Bit = 0x0001,
        I8 = 0x0002,
        U8 = 0x0004,
        I16 = 0x0008,
        U16 = 0x0010,
        I32 = 0x0020,
        U32 = 0x0040,
        Float = 0x0080,
        String = 0x0100,
        IU8 = 0x0006,
        IU16 = 0x0018,
        IU32 = 0x0060,
        Any = 0x01ff,
    }

    public enum InterlockMode
    {
        NONE = 0,
        ON = 1,
        OFF = 2
    }
}
