/*
 * Visibility rules for project properties in the property display, based on the project instance's
 * own Model rather than on the workspace. The auto shutdown and reboot settings exist only for the
 * RGP30_N2 and RGP6_N2 models. Each address row further needs its enable flag, and unlisted keys
 * are visible.
 */
namespace belnofen.rgp30.RGPObject
{
    public class PropAttrProjectConverter : PropertyDisplayConverter
    {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            bool ret = true;
            RGPProjectProperty pro = (RGPProjectProperty)instance;

            switch (attrHidden.Key)
            {
                case "ProjectLang":
                    ret = true;
                    break;
                case "EnableAutoShutdown":
                    ret = (
                        pro.Model == RGPObject.ModelEnum.RGP30_N2
                     || pro.Model == RGPObject.ModelEnum.RGP6_N2
                    );
                    break;
                case "AutoShutdownAddress":
                    ret = (pro.EnableAutoShutdown
                        && (pro.Model == RGPObject.ModelEnum.RGP30_N2
                        ||  pro.Model == RGPObject.ModelEnum.RGP6_N2));
                    break;
                case "EnableAutoReboot":
                    ret = (pro.Model == RGPObject.ModelEnum.RGP30_N2
                        || pro.Model == RGPObject.ModelEnum.RGP6_N2);
                    break;
                case "AutoRebootAddress":
                    ret = (pro.EnableAutoReboot
                        && (pro.Model == RGPObject.ModelEnum.RGP30_N2
                        || pro.Model == RGPObject.ModelEnum.RGP6_N2));
                    break;
                // Shown when either feature is on for those models: for example, Model RGP6_N2
                // with EnableAutoReboot true and EnableAutoShutdown false shows IntervalDevice and
                // AutoRebootAddress but hides AutoShutdownAddress.
                case "IntervalDevice":
                    ret = (pro.EnableAutoShutdown || pro.EnableAutoReboot)
                       && (pro.Model == RGPObject.ModelEnum.RGP30_N2 || pro.Model == RGPObject.ModelEnum.RGP6_N2);
                    break;
                default:
                    ret = true;
                    break;
            }
            return ret;
        }
    }
}
