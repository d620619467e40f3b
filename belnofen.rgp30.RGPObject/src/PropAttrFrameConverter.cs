namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// プロパティ表示コンバータ
    /// </summary>
    public class PropAttrFrameConverter : PropertyDisplayConverter
    {
        /// <summary>
        /// プロパティの属性値取得。オーバーライドしてください。
        /// </summary>
        /// <param name="attrHidden">プロパティ属性</param>
        /// <param name="instance">プロパティのあるクラス名</param>
        /// <param name="option">コンバータに渡すパラメータ</param>
        /// <returns>プロパティの属性</returns>
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            // Visbilty属性
            bool bVisible = true;   // True = Visible, False = Hidden

            // Only an exact RGPFrameProperty is examined. A derived type or any other object shows
            // every property.
            if (instance.GetType() == typeof(RGPFrameProperty))
            {
                RGPFrameProperty FrameProp = (RGPFrameProperty)instance;

                switch (attrHidden.Key)
                {
                    case "ScreenChangeAction":
                        // The screen-change action is shown for an Inline frame, or for any frame whose
                        // action is Device.
                        if (FrameProp.FrameType == FrameTypeEnum.Inline
                         || FrameProp.FrameAction == FrameActionEnum.Device)
                            bVisible = true;
                        else
                            bVisible = false;
                        break;
                    case "FrameAction":
                        // FrameAction is hidden only for an Inline frame.
                        if (FrameProp.FrameType != FrameTypeEnum.Inline)
                            bVisible = true;
                        else
                            bVisible = false;
                        break;
                    case "Src":
                        // Src is hidden when navigation is by URL or the frame follows switches, and shown
                        // otherwise.
                        if (FrameProp.ScreenChangeAction == ScreenChangeActionEnum.NavigateByURL
                         || FrameProp.FrameAction == FrameActionEnum.Switch)
                            bVisible = false;
                        else
                            bVisible = true;
                        break;
                    case "Uri":
                        // Uri appears only for a Device frame that navigates by URL. It is the counterpart
                        // of Src, and the two are not strict complements.
                        if (FrameProp.ScreenChangeAction == ScreenChangeActionEnum.NavigateByURL
                         && FrameProp.FrameAction == FrameActionEnum.Device)
                            bVisible = true;
                        else
                            bVisible = false;
                        break;
                    case "ScreenChangeActionInit":
                        // The initial screen-change action applies only to Window and Inline
                        // frames.
                        if (FrameProp.FrameType == FrameTypeEnum.Window
                         || FrameProp.FrameType == FrameTypeEnum.Inline)
                            bVisible = true;
                        else
                            bVisible = false;
                        break;
                    case "SrcInit":
                        // SrcInit and UriInit show only for a Window, and only when the initial
                        // action matches. An Inline frame shows neither.
                        if (FrameProp.ScreenChangeActionInit == ScreenChangeActionEnum.ChangeScreen
                         && FrameProp.FrameType == FrameTypeEnum.Window)
                            bVisible = true;
                        else
                            bVisible = false;
                        break;
                    case "UriInit":
                        if (FrameProp.ScreenChangeActionInit == ScreenChangeActionEnum.NavigateByURL
                         && FrameProp.FrameType == FrameTypeEnum.Window)
                            bVisible = true;
                        else
                            bVisible = false;
                        break;
                    case "MonitorAddress":
                        // The monitor address matters only when a non-Inline frame follows the device.
                        if (FrameProp.FrameType != FrameTypeEnum.Inline
                         && FrameProp.FrameAction == FrameActionEnum.Device)
                            bVisible = true;
                        else
                            bVisible = false;
                        break;
                    case "Scale":
                        if (FrameProp.FrameType == FrameTypeEnum.Window)
                        {
                            bVisible = true;
                        }
                        else
                        {
                            bVisible = false;
                        }
                        break;
                }
            }
            return bVisible;
        }
    }
}
