/*
 * Holds a number paired with a device address string as a value type with public, writable fields.
 */
namespace belnofen.rgp30.designer.Web
{
    public struct SlvaveDevPair
    {
        public int No;
        public string DevAddrString;

        public SlvaveDevPair(int No, string DevAddrString)
        {
            this.No = No;
            this.DevAddrString = DevAddrString;
        }
    }
}
