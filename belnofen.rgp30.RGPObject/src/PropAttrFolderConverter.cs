/*
 * Visibility rules for folder properties in the property display. GetVisibility reads the folder's
 * current values on each call: popup settings show only while EnablePopup is on, and the extended
 * screen-change switch shows only when ScreenSync is Sync. Keys without a case stay visible.
 */
namespace belnofen.rgp30.RGPObject
{
    public class PropAttrFolderConverter : PropertyDisplayConverter
    {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            bool ret = true;
            RGPFolderProperty folder = (RGPFolderProperty)instance;
            switch (attrHidden.Key)
            {
                case "Interval":
                    ret = true;
                    break;
                case "RequireLevel":
                    ret = true;
                    break;
                case "ScreenSync":
                    ret = true;
                    break;
                case "EnablePopup":
                    ret = true;
                    break;
                // Screen, PopupMonitorAddress and PopupLocation all follow EnablePopup, so turning
                // it off hides all three together.
                case "Screen":
                    ret = folder.EnablePopup;
                    break;
                case "PopupMonitorAddress":
                    ret = folder.EnablePopup;
                    break;
                case "PopupLocation":
                    ret = folder.EnablePopup;
                    break;
                case "EnableChgScreenEx":
                    ret = folder.ScreenSync == ScreenSyncEnum.Sync;
                    break;
                // Needs both conditions: EnableChgScreenEx true with ScreenSync Sync shows it,
                // while EnableChgScreenEx true under any other ScreenSync value hides it.
                case "ChgScreenMonitorAddres":
                    ret = folder.EnableChgScreenEx && folder.ScreenSync == ScreenSyncEnum.Sync;
                    break;
                case "HTTPProto":
                    // Hidden only for RGP30_N, with the model read from the open workspace
                    // project.
                    ret = RGPWorkspace.GetContext().Project.Model != belnofen.rgp30.RGPObject.ModelEnum.RGP30_N;
                    break;
                default:
                    ret = true;
                    break;
            }
            return ret;
        }
    }
}
