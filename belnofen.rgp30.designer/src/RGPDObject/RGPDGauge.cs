/*
 * Wraps a gauge for the designer and paints it as back color, then back image, then border, with
 * the base drawing last; no text layer is drawn.
 */
using System.Drawing;
using System.Xml.Serialization;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    /// <summary>
    /// ゲージ情報（デザイナー用）
    /// </summary>
    public class RGPDGauge : RGPDParts
    {
        public RGPDGauge(RGPGauge rgpParts)
            : base(rgpParts)
        { }

        /// <summary>
        /// パーツを描画する
        /// </summary>
        /// <param name="g">描画オブジェクト</param>
        public override void Draw(Graphics g)
        {
            DrawBackColor(g, RGPParts);
            DrawBackImage(g, RGPParts);
            DrawBorder(g, RGPParts);
            base.Draw(g);
        }
    }
}
