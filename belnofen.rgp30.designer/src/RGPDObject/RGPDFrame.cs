/*
 * Wraps a frame for the designer, locks inline frames in place in the tree, and paints only back
 * color and border before the base drawing.
 */
using System.Drawing;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    /// <summary>
    /// フレーム情報（デザイナー用）
    /// </summary>
    public class RGPDFrame : RGPDParts
    {
        public RGPDFrame(RGPFrame rgpParts)
            : base(rgpParts)
        {
            // Only inline frames are restricted; other frame types keep whatever node settings the
            // base constructor left.
            if (rgpParts.FrameType == FrameTypeEnum.Inline)
            {
                // フレームレイアウトはドラッグできない
                TreeNode.Drag = false;
                // ノードを挿入できない
                TreeNode.AllowToInsert = false;
            }
        }

        /// <summary>
        /// パーツを描画する
        /// </summary>
        /// <param name="g">描画オブジェクト</param>
        public override void Draw(Graphics g)
        {
            DrawBackColor(g, RGPParts);
            DrawBorder(g, RGPParts);
            base.Draw(g);
        }
    }
}
