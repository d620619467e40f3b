/*
 * Visibility rules for switch action properties, attached to SwitchAction through its
 * TypeConverter attribute. GetVisibility starts from visible and branches on the instance's exact
 * runtime type. WordAction, ScreenChangeAction and FrameOpenAction each get their own rules, while
 * any other action, or a key without a case, stays visible. Most rules read the action's current
 * mode, so the rows shown change with it.
 */
namespace belnofen.rgp30.RGPObject
{
    class PropAttrSwitchActionConverter : PropertyDisplayConverter
    {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            bool ret = true;

            // Exact type comparison: a subclass of these actions falls through to the default of
            // visible, and a null instance throws here.
            if (instance.GetType() == typeof(WordAction))
            {
                WordAction wa = (WordAction)instance;
                switch (attrHidden.Key)
                {
                    case "WordActionType":
                        ret = true;
                        break;
                    case "TargetAddress":
                        ret = true;
                        break;
                    case "WriteValue":
                        ret = wa.WordActionType == WordActionEnum.Write;
                        break;
                    case "SourceAddress":
                        ret = wa.WordActionType == WordActionEnum.Copy;
                        break;
                }
            }
            else if (instance.GetType() == typeof(ScreenChangeAction))
            {
                ScreenChangeAction ca = (ScreenChangeAction)instance;
                switch (attrHidden.Key)
                {
                    case "ScreenChangeActionType":
                        // The mode choice is hidden on RGP30_N and RGP6_N projects, with the model
                        // read from the open workspace.
                        ret = RGPWorkspace.GetContext().Project.Model != ModelEnum.RGP30_N && RGPWorkspace.GetContext().Project.Model != ModelEnum.RGP6_N;
                        break;
                    case "Screen":
                        ret = ca.ScreenChangeActionType == ScreenChangeActionEnum.ChangeScreen;
                        break;
                    case "URL":
                        ret = ca.ScreenChangeActionType == ScreenChangeActionEnum.NavigateByURL;
                        break;
                    case "ScreenTarget":
                        // ScreenTarget is derived from the mode by ScreenChangeAction itself, so
                        // its row is always hidden.
                        ret = false;
                        break;
                }
            }
            else if (instance.GetType() == typeof(FrameOpenAction))
            {
                FrameOpenAction fa = (FrameOpenAction)instance;
                switch (attrHidden.Key)
                {
                    case "ScreenChangeActionType":
                        // Dialog frames hide the mode choice and sub-frames show it; URL or Screen
                        // then follows the chosen mode, e.g. NavigateByURL shows URL and hides
                        // Screen.
                        ret = !fa.IsDialog;
                        break;
                    case "Frame":
                        ret = true;
                        break;
                    case "URL":
                        ret = fa.ScreenChangeActionType == ScreenChangeActionEnum.NavigateByURL;
                        break;
                    case "Screen":
                        ret = fa.ScreenChangeActionType == ScreenChangeActionEnum.ChangeScreen;
                        break;
                }
            }
            return ret;
        }
    }
}
