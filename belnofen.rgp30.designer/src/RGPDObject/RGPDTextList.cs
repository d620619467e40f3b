/*
 * Text list drawn like the text shape: back color, border, text, then the base drawing last.
 */
using System.Drawing;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    public class RGPDTextList: RGPDParts
    {
        public RGPDTextList(RGPTextList rgpParts)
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
