/*
 * Static helper class offering a method that takes an exception argument.
 */
using System;
namespace belnofen.rgp30.RGPObject
{
    public static class DebugUtil
    {
        #region Methods
        public static void ExceptionHolder(Exception e)
        {
        }
        #endregion
    }
}
