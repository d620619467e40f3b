/*
 * Keeps window bounds inside the combined working area of all screens, and forces a full garbage
 * collection that logs memory figures from before and after.
 */
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Util
{
    internal static class Misc
    {
        /// <summary>
        /// ウィンドウがスクリーン内に収まるよう補正
        /// </summary>
        /// <param name="bounds">ウィンドウの座標・サイズ</param>
        /// <returns>補正された座標・サイズ</returns>
        public static Rectangle CorrectRectangleOnScreen(Rectangle bounds)
        {
            // The union of all working areas is their bounding rectangle, so gaps between screens
            // of different sizes count as inside.
            Rectangle allScreens = System.Windows.Forms.Screen.AllScreens.First().WorkingArea;
            allScreens = System.Windows.Forms.Screen.AllScreens.Aggregate<System.Windows.Forms.Screen, Rectangle>(allScreens, (n, elm) => Rectangle.Union(n, elm.WorkingArea));

            // E.g. with one 1920x1040 work area and bounds (1800, 100, 400, 300), X moves to 1520
            // so the right edge meets 1920; a window wider than 1920 is moved to the left edge and
            // then cut to 1920 wide.
            if (!allScreens.Contains(bounds))
            {
                // ウィンドウの右か下が範囲外、または表示領域全体が範囲外なら、
                // 領域内に収まるよう補正
                if (bounds.Right > allScreens.Right)
                    bounds.X = allScreens.Right - bounds.Width;
                if (bounds.Bottom > allScreens.Bottom)
                    bounds.Y = allScreens.Bottom - bounds.Height;

                // さらにウィンドウが左上に表示されるよう補正
                if (bounds.X < allScreens.X)
                    bounds.X = allScreens.X;
                if (bounds.Y < allScreens.Y)
                    bounds.Y = allScreens.Y;

                // 小さい場合はウィンドウのサイズを調整する
                if (bounds.Right > allScreens.Right)
                    bounds.Width = allScreens.Width;
                if (bounds.Bottom > allScreens.Bottom)
                    bounds.Height = allScreens.Height;
            }
            return bounds;
        }

        /// <summary>
        /// ガベージコレクションを実行する
        /// </summary>
        public static void GCCollect()
        {
            Log.Trace();
            long t = System.GC.GetTotalMemory(false);
            long p = Process.GetCurrentProcess().PrivateMemorySize64;
            // Collecting, waiting for finalizers and collecting again also reclaims objects that
            // only became free when their finalizers ran.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
            // Logs managed heap size and private bytes before and after, in megabytes with two
            // decimals.
            Log.Info($"GC.Collect. total: {t / 1024.0f / 1024.0f:F}MB -> {System.GC.GetTotalMemory(false) / 1024.0f / 1024.0f:F}MB / private: {p / 1024.0f / 1024.0f:F}MB -> {Process.GetCurrentProcess().PrivateMemorySize64 / 1024.0f / 1024.0f:F}MB");
        }
    }
}
