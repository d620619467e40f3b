/*
 * Decides which properties of a lamp/switch object the grid shows: GetVisibility is called with
 * the HiddenAttribute of one property and returns false to hide it. The lamp switch type turns on
 * the lamp and switch sections, and each enable flag then exposes its own settings. The monitor
 * type and the lamp switch type each pick one address or action among several. Keys not listed
 * stay visible, and the option values are not read.
 */
using belnofen.rgp30.RGPUtil;

namespace belnofen.rgp30.RGPObject
{
    public class PropAttrLampSwitchConverter : PropertyDisplayConverter
    {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            bool bRetVal = true; //Return False to be invisible
            // The instance must be an RGPLampSwitchProperty; any other object throws
            // InvalidCastException.
            RGPLampSwitchProperty prop = (RGPLampSwitchProperty)instance;

            // Key names the property being asked about and is matched case-sensitively against the
            // names below.
            switch (attrHidden.Key)
            {
                // Both enable flags are offered only for the LampPriority and SwitchPriority types.
                case "EnableLamp":
                    // The checks below read the stored flags, not whether EnableLamp or
                    // EnableSwitch is itself shown, so a flag left true under another type still
                    // shows its dependents.
                    if (prop.LampSwitchType == LSTypeEnum.LampPriority || prop.LampSwitchType == LSTypeEnum.SwitchPriority)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "EnableSwitch":
                    if (prop.LampSwitchType == LSTypeEnum.LampPriority || prop.LampSwitchType == LSTypeEnum.SwitchPriority)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "MonitorType":
                    // Lamp section: MonitorType and LampDisps need only EnableLamp, while the
                    // bit-only settings further on also need MonitorType Bit.
                    if (prop.EnableLamp == true)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                // BitNumber, StateCondition and MonitorAddressBit share one rule: the lamp is on
                // and it monitors a bit.
                case "BitNumber":
                    if (prop.EnableLamp == true && prop.MonitorType == MonitorType.Bit)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "StateCondition":
                    if (prop.EnableLamp == true && prop.MonitorType == MonitorType.Bit)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "LampDisps":
                    if (prop.EnableLamp == true)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "MonitorAddressBit":
                    if (prop.EnableLamp == true && prop.MonitorType == MonitorType.Bit)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "MonitorAddressWord":
                    // The word address is the counterpart of MonitorAddressBit, so for any state
                    // at most one of the two is shown.
                    if (prop.EnableLamp == true && prop.MonitorType == MonitorType.Word)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "EnableInterlock":
                    // Switch section: interlock, delays and beep need EnableSwitch, and the
                    // interlock address and condition also need EnableInterlock.
                    if (prop.EnableSwitch == true)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "InterlockAddress":
                    if (prop.EnableSwitch == true && prop.EnableInterlock == true)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "InterlockCondition":
                    if (prop.EnableSwitch == true && prop.EnableInterlock == true)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "OnDelay":
                    if (prop.EnableSwitch == true)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "OffDelay":
                    if (prop.EnableSwitch == true)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "DispNorm":
                    // The plain normal and touched displays appear only for a switch without a
                    // lamp; with a lamp, LampDisps is offered instead.
                    if (prop.EnableSwitch == true && prop.EnableLamp == false)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "DispToutched":
                    if (prop.EnableSwitch == true && prop.EnableLamp == false)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "SwitchAction":
                    // The general switch action is shown for any switch type except the four
                    // external ones, each of which has its own action below; for example,
                    // ExtChgWindow hides SwitchAction and shows FrameOpenAction.
                    if (prop.EnableSwitch == true && prop.LampSwitchType != LSTypeEnum.ExtChgScreen
                        && prop.LampSwitchType != LSTypeEnum.ExtChgWindow && prop.LampSwitchType != LSTypeEnum.ExtChgDialog
                        && prop.LampSwitchType != LSTypeEnum.ExtClose)
                    {
                        bRetVal = true;
                    }
                    else
                        bRetVal = false;
                    break;
                case "ScreenChangeAction":
                    if (prop.EnableSwitch == true && prop.LampSwitchType == LSTypeEnum.ExtChgScreen)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "FrameOpenAction":
                    if (prop.EnableSwitch == true && prop.LampSwitchType == LSTypeEnum.ExtChgWindow)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "DialogOpenAction":
                    if (prop.EnableSwitch == true && prop.LampSwitchType == LSTypeEnum.ExtChgDialog)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "FrameCloseAction":
                    if (prop.EnableSwitch == true && prop.LampSwitchType == LSTypeEnum.ExtClose)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;
                case "Beep":
                    if (prop.EnableSwitch == true)
                        bRetVal = true;
                    else
                        bRetVal = false;
                    break;

                // PictureText is always visible, the same result as the default case.
                case "PictureText":
                    bRetVal = true;
                    break;
                default:
                    bRetVal = true;
                    break;
            }
            return bRetVal;
        }
    }
}
