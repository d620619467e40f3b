/*
 * Plain data types for an address listing. Each AddressListItem pairs ID and name strings for
 * project, folder, screen, window, part and device address, plus a property name. AddressListXXX
 * is a typed list of these items with no members of its own.
 */
#region Using
using System.Collections.Generic;
#endregion

namespace belnofen.rgp30.RGPObject
{
    #region AddressListItem
    public class AddressListItem
    {
        #region Properties
        public string ProjectID { get; set; }
        public string ProjectName { get; set; }
        public string FolderID { get; set; }
        public string FolderName { get; set; }
        public string ScreenID { get; set; }
        public string ScreenName { get; set; }
        public string WindowID { get; set; }
        public string WindowName { get; set; }
        public string PartsID { get; set; }
        public string PartsName { get; set; }
        public string DevAddressID { get; set; }
        public string DevAddressName { get; set; }
        public string PropertyName { get; set; }
        #endregion
    }
    #endregion

    #region AddressListXXX
    public class AddressListXXX : List<AddressListItem>
    {
    }
    #endregion
}
