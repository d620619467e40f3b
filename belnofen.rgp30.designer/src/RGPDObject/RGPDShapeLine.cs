/*
 * Line shape that reuses the path shape's editing, hit testing and drawing unchanged.
 */
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    public class RGPDShapeLine: RGPDShapePath
    {
        public RGPDShapeLine(RGPShapeLine rgpParts)
            : base(rgpParts)
        {
        }
    }
}
