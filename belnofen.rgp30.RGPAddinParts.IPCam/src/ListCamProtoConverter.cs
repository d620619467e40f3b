namespace belnofen.rgp30.RGPAddinParts.IPCam
{
    using System.Collections.Generic;
    using belnofen.rgp30.RGPObject;

    /// <summary>
    /// Drop-down of the camera protocols a camera can be set to; NONE (no protocol, refused by
    /// Check) is not offered.
    /// </summary>
    public class ListCamProtoConverter : ListEnumConverter<CamProtoEnum>
    {
        protected override KeyValuePair<CamProtoEnum, string>[] GetItems()
        {
            return new[] {
                Item(CamProtoEnum.HTTP, "HTTP"),
                Item(CamProtoEnum.HTTPS, "HTTPS"),
                Item(CamProtoEnum.RTSP_WS, "RTSP over WebSocket (ws)"),
                Item(CamProtoEnum.RTSP_WSS, "RTSP over WebSocket (wss)"),
            };
        }
    }
}
