/*
 * Provides an exception sink whose method body is empty, so an exception passed to it is simply
 * discarded.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using belnofen.rgp30.designer.Controls;

namespace belnofen.rgp30.designer.Util
{
    public static class DebugUtil
    {
        public static void ExceptionHolder(Exception e)
        { }
    }
}
