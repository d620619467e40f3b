/*
 * Wraps an add-in part for the designer and paints it in layers: back color, back image, border,
 * text, then the base drawing.
 */
using System;
using belnofen.rgp30.RGPAddinParts;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    /// <summary>
    /// アドインパーツ情報（デザイナー用）
    /// </summary>
    [Serializable()]
    public class RGPDAddin : RGPDParts
    {
        /// <summary>
        /// The cast to RGPParts throws InvalidCastException for an add-in that is not an RGPParts.
        /// </summary>
        public RGPDAddin(IAddinParts rgpParts)
            : base((RGPParts)rgpParts)
        { }

        /// <summary>
        /// パーツを描画する
        /// </summary>
        /// <param name="g">描画オブジェクト</param>
        public override void Draw(System.Drawing.Graphics g)
        {
            DrawBackColor(g, RGPParts);
            DrawBackImage(g, RGPParts);
            DrawBorder(g, RGPParts);
            DrawText(g, RGPParts);
            base.Draw(g);
        }
    }
}
