/*
 * Text shape drawn as back color, then border, then text, with the base drawing last on top.
 */
using System.Drawing;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    public class RGPDShapeText : RGPDParts
    {
        public RGPDShapeText(RGPShapeText rgpParts)
            : base(rgpParts)
        {
        }
        public override void Draw(Graphics g)
        {
            DrawBackColor(g, RGPParts);
            DrawBorder(g, RGPParts);
            DrawText(g, RGPParts);
            base.Draw(g);
        }
    }
}
