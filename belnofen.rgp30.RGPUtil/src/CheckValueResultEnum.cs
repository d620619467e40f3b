/*
 * Three-level outcome of a value check, where OK is zero and so the default.
 */
namespace belnofen.rgp30.RGPUtil
{
    public enum CheckValueResultEnum
    {
        OK,
        HasWarning,
        NG
    }
}
