/*
 * Holds a driver's number with its name and property-name arrays, all fixed at construction.
 */
namespace belnofen.rgp30.SlaveDriver.Common
{
    public class DriverInformation
    {

        public int DriverCode { get; }     //ドライバ番号
        public string[] DriverName { get; }  //ドライバ名称
        public string[] PropertyNames { get; }    // Privateプロパティの名称

        /// <summary>
        /// Keeps the array references as given, so later changes to the caller's arrays show
        /// through these properties.
        /// </summary>
        public DriverInformation(int _DriverCode, string[] _DriverName, string[] _PropertyNames)
        {
            this.DriverCode = _DriverCode;
            this.DriverName = _DriverName;
            this.PropertyNames = _PropertyNames;
        }
    }
}
