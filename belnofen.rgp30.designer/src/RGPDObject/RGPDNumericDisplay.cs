/*
 * Draws a numeric display part in layers: background colour, background image, border, then text,
 * and last the base placeholder outline used when the model part has no visible border.
 */
using System.Drawing;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.designer.Controls;

namespace belnofen.rgp30.designer.RGPDObject
{
    public class RGPDNumericDisplay : RGPDParts
    {
        public RGPDNumericDisplay(RGPNumericDisplay rgpParts) : base(rgpParts)
        {

        }
        public override void Draw(Graphics g)
        {
            DrawBackColor(g, this.RGPParts);
            DrawBackImage(g, this.RGPParts);
            DrawBorder(g, this.RGPParts);
            DrawText(g, this.RGPParts);
            base.Draw(g);
        }
    }
}
