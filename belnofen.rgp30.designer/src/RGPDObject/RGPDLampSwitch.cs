/*
 * Wraps a lamp switch for the designer and paints it in layers, with back color under back image
 * under border under text, before the base drawing runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    /// <summary>
    /// ランプスイッチ情報（デザイナー用）
    /// </summary>
    [Serializable()]
    public class RGPDLampSwitch : RGPDParts
    {
        public RGPDLampSwitch(RGPLampSwitch rgpParts)
            : base(rgpParts)
        { }

        /// <summary>
        /// パーツを描画する
        /// </summary>
        /// <param name="g">描画オブジェクト</param>
        public override void Draw(Graphics g)
        {
            // Order matters: each call paints over the one before it.
            DrawBackColor(g, RGPParts);
            DrawBackImage(g, RGPParts);
            DrawBorder(g, RGPParts);
            DrawText(g, RGPParts);
            base.Draw(g);
        }
    }
}
