/*
 * Designer part for a group: the constructor wraps each model child in a designer part, and the
 * group's Bounds is recomputed as the union of its parts' Bounds after Add, Insert or Remove.
 * Moving shifts every part Find returns by the same delta, while resizing or scaling rescales them
 * against the group's new Bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.designer.Controls;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    [Serializable]
    public class RGPDPartsGroup : RGPDParts
    {
        public RGPDPartsGroup(RGPPartsGroup rgpPartsGroup)
            : base(rgpPartsGroup)
        {
            // Groups cannot be resized or scaled below 10 by 10.
            _minimumSize = new Size(10, 10);
            //ﾂﾘｰﾉｰﾄﾞ初期表示時に展開表示するように（規定値fales）
            this.TreeNode.Expand();
            // Children for which CreateRGPDParts returns null are skipped; each Add recomputes the
            // group's Bounds.
            foreach (RGPBase child in ((RGPBase)rgpPartsGroup).Children.Values.ToList())
            {
                RGPDParts rgpdParts = RGPDScreen.CreateRGPDParts(child);
                if (rgpdParts != null)
                {
                    Add(rgpdParts);
                }
            }
            // Commits the computed union bounds into the model, with SuspendPropChange set only
            // around that call.
            RGPWorkspace.SuspendPropChange = true;
            AcceptChanges();
            RGPWorkspace.SuspendPropChange = false;
        }
        public override void Add(RGPDBase child)
        {
            base.Add(child);
            AdjustBounds();
        }
        public override void Remove()
        {
            base.Remove();
            AdjustBounds();
        }
        public override void Insert(int index, RGPDBase child)
        {
            base.Insert(index, child);
            AdjustBounds();
        }
        public override void OffsetBounds(int x, int y)
        {
            base.OffsetBounds(x, y);
            foreach (var item in Find<RGPDParts>(true, null))
            {
                item.OffsetBounds(x, y);
            }
        }
        public override void Resize(ContentAlignment resizeAlignment, int x, int y)
        {
            base.Resize(resizeAlignment, x, y);
            foreach (var item in Find<RGPDParts>(true, null))
            {
                // base.Resize runs first because Scale maps each part onto this group's already
                // updated Bounds.
                item.Scale(this);
            }
        }
        public override void Scale(RGPDParts parent)
        {
            base.Scale(parent);
            foreach (var item in Find<RGPDParts>(true, null))
            {
                item.Scale(this);
            }
        }
        public void AdjustBounds()
        {
            var rgpdPartsGroups = Find<RGPDPartsGroup>(true, null);
            rgpdPartsGroups.Insert(0, this);
            // This group is placed first and the list is walked backwards, so it is recomputed
            // after every group Find returned. Seeding Aggregate with the first part avoids
            // Rectangle.Empty, whose union would stretch to the origin: Empty with (10,10,5,5)
            // gives (0,0,15,15).
            foreach (var rgpdPartsGroup in rgpdPartsGroups.AsEnumerable().Reverse())
            {
                var parts = rgpdPartsGroup.Find<RGPDParts>(true, null);
                rgpdPartsGroup.Bounds = parts.Aggregate(
                    //最初の要素はこれで処理しないと正しい値とならない
                    //（万一を考慮して件数0件はEmpty）
                    (parts.Count > 0) ? (parts.First().Bounds) : Rectangle.Empty,
                    //処理
                    (n, elm) => { return Rectangle.Union(n, elm.Bounds); });
            }
        }
    }
}
