/*
 * Declares an internal class named Win32 that has no members.
 */
namespace belnofen.rgp30.RGPUtil
{
    class Win32
    {
    }
}
