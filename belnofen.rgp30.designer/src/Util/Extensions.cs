/*
 * Small extension helpers for colors, images, WinForms controls and property grids; the tree walks
 * list nodes depth-first, each node before its children.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Util
{
    public static class Extensions
    {
        public static int ToRgb(this System.Drawing.Color color)
        {
            // Masks off the alpha byte: an opaque color whose ToArgb is 0xFF123456 gives 0x123456.
            return (color.ToArgb() & 0x00ffffff);
        }

        /// <summary>
        /// The image is encoded in the given format into memory, and those bytes become the Base64
        /// text.
        /// </summary>
        public static string ToBase64(this Image image, System.Drawing.Imaging.ImageFormat format)
        {
            string base64String = "";
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                image.Save(ms, format);
                base64String = Convert.ToBase64String(ms.ToArray());
            }
            return base64String;
        }

        /// <summary>
        /// DoubleBuffered is a protected property, so it is set through reflection with the
        /// non-public instance flags.
        /// </summary>
        public static void EnableDoubleBuffering(this Control control)
        {
            // controlにダブルバッファリングを設定する
            control.GetType().InvokeMember("DoubleBuffered",
                                           BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty,
                                           null, control, new object[] { true });
        }

        /// <summary>
        /// The receiver is not used; the search starts at parent and excludes it, returning matches
        /// at every depth, each before those nested in it. A null parent gives an empty list.
        /// </summary>
        public static List<T> RetrieveControls<T>(this Control control, Control parent)
            where T : Control
        {
            List<T> list = new List<T>();
            if (parent != null)
            {
                foreach (Control child in parent.Controls)
                {
                    if (child is T)
                    {
                        list.Add(child as T);
                    }
                    list.AddRange(child.RetrieveControls<T>(child));
                }
            }
            return list;
        }

        /// <summary>
        /// Lists every descendant of parent, excluding parent itself, in pre-order; a null parent,
        /// null getChildren or null child list adds nothing for that branch.
        /// </summary>
        public static List<T> Flatten<T>(this T parent, Func<T, List<T>> getChildren)
        {
            List<T> list = new List<T>();
            if (parent != null && getChildren != null)
            {
                List<T> children = getChildren(parent);
                if (children != null)
                {
                    foreach (var child in children)
                    {
                        list.Add(child);
                        list.AddRange(Flatten(child, getChildren));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Walks up from the selected item to the root, then lists the whole tree from there;
        /// nothing is yielded when the grid is null or has no selection.
        /// </summary>
        public static IEnumerable<GridItem> EnumerateAllItems(this PropertyGrid grid)
        {
            if (grid != null)
            {
                if (grid.SelectedGridItem == null)
                    yield break;

                GridItem root = grid.SelectedGridItem;
                while (root?.Parent != null)
                {
                    root = root.Parent;
                }
                foreach (var item in EnumerateAllItems(root))
                    yield return item;
            }
        }

        /// <summary>
        /// Yields the item, then each child's subtree in order; a null item yields nothing.
        /// </summary>
        public static IEnumerable<GridItem> EnumerateAllItems(this GridItem item)
        {
            if (item == null)
                yield break;
            yield return item;
            foreach (GridItem child in item.GridItems)
                foreach (GridItem i in child.EnumerateAllItems())
                    yield return i;
        }
    }
}
