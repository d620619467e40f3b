/*
 * Handler signature for RequireFrameEvent, receiving the sender and a RequireFrameEventArgs.
 */
namespace belnofen.rgp30.RGPUtil.DBG
{
    public delegate void RequireFrameEventDelegate(object sender, RequireFrameEventArgs e);
}
