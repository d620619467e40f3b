/*
 * Holds one device entry's settings as public fields, with Interlockdevno starting at -1 and
 * Status at true.
 */
namespace belnofen.rgp30.SlaveDriver.Common
{
    public class Device
    {
        public int No;
        public int DeviceCode;
        public int DeviceAddress;
        public AccessType Accesstype;
        public int Bit;
        public InterlockMode Interlockmode;
        public int Interlockdevno = -1;
        public int Purpose;
        public bool Status = true;
    }
}
