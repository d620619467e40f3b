/*
 * Picture shape drawn as back color, then back image, then border, with the base drawing last on
 * top.
 */
using System.Drawing;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    public class RGPDShapePicture : RGPDParts
    {
        public RGPDShapePicture(RGPParts rgpParts)
            :base(rgpParts)
        {
        }
        public override void Draw(Graphics g)
        {
            DrawBackColor(g, RGPParts);
            DrawBackImage(g, RGPParts);
            DrawBorder(g, RGPParts);
            base.Draw(g);
        }
    }
}
