/*
 * A ListView whose constructor turns on double buffering, so redraws are painted off screen first.
 */
using System.Windows.Forms;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// ちらつきを抑えたリストビュー(仮想モードで画像を多数表示するため)
    /// </summary>
    public class ListViewEx : ListView
    {
        public ListViewEx()
        {
            DoubleBuffered = true;
        }
    }
}
