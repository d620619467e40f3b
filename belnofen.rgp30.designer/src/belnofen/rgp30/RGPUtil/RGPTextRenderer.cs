/*
 * Renders a string into a bitmap of fixed size, saves it as a PNG under a name derived from its
 * content in the given folder, and returns that name. The background is filled, the text drawn
 * anti-aliased with the requested alignment, and the bitmap's bytes are hashed with MD5, so two
 * calls that produce identical bytes yield the same file name. Any exception yields an empty
 * string.
 */
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace belnofen.rgp30.RGPUtil
{
    public static class RGPTextRenderer
    {
        /// <summary>
        /// halign and valign use 0 for near, 2 for far and any other value for center; path is a
        /// folder joined to the generated name with a backslash, and the return value is the bare
        /// file name, not the full path.
        /// </summary>
        public static string Output(string path, string text, Font font, Size size, Color foreColor, Color backColor, int halign, int valign)
        {
            string ret = "";
            try
            {
                using (Bitmap dstBmp = new Bitmap(size.Width, size.Height))
                {
                    using (Graphics g = Graphics.FromImage(dstBmp))
                    {
                        using (SolidBrush sb = new SolidBrush(backColor))
                        {
                            g.FillRectangle(sb, 0, 0, size.Width, size.Height);
                        }

                        // フォントや塗りつぶす色を設定
                        using (StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
                        {
                            using (Brush brush = new SolidBrush(foreColor))
                            {
                                if (halign == 0)
                                {
                                    sf.Alignment = StringAlignment.Near;
                                }
                                else if (halign == 2)
                                {
                                    sf.Alignment = StringAlignment.Far;
                                }
                                else
                                {
                                    sf.Alignment = StringAlignment.Center;
                                }
                                if (valign == 0)
                                {
                                    sf.LineAlignment = StringAlignment.Near;
                                }
                                else if (valign == 2)
                                {
                                    sf.LineAlignment = StringAlignment.Far;
                                }
                                else
                                {
                                    sf.LineAlignment = StringAlignment.Center;
                                }
                                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                                float fontsize = font.SizeInPoints * 1f;
                                Font fontdraw = new Font(font.FontFamily, fontsize, font.Style);

                                // 文字列がタテ長で描画されるのを防ぐ。
                                // 文字列の幅を確認し、size に収まるよう拡幅する。
                                SizeF csize = g.MeasureString(text, fontdraw, size.Width);

                                // MeasureString wraps at the bitmap width, so csize.Height is the
                                // height of the wrapped text; when that exceeds the bitmap, the
                                // layout rectangle grows equally up and down so that centered text
                                // stays centered and the overflow is clipped on both sides. For
                                // example, a height of 20 and a measured 31 give marg 5, so r gets
                                // Y -5 and height 30.
                                Rectangle r = new Rectangle(new Point(0, 0), size);
                                if (r.Height < csize.Height)
                                {
                                    int marg = (int)((csize.Height - r.Height) / 2);
                                    r.Y -= marg;
                                    r.Height += marg * 2;
                                }

                                RectangleF cp = g.ClipBounds;
                                // Drawing is limited to the intersection of the bitmap area and
                                // the current clip, and the earlier clip is put back in finally
                                // even if DrawString throws.
                                g.SetClip(Rectangle.Intersect(new Rectangle(new Point(0, 0), size), Rectangle.Round(cp)));
                                try
                                {
                                    g.DrawString(text, fontdraw, brush, r, sf);
                                }
                                finally
                                {
                                    g.SetClip(cp);
                                }
                            }
                        }

                        if (dstBmp != null)
                        {
                            ImageConverter ic = new ImageConverter();
                            // 画像をバイト配列に変換する
                            byte[] img_bytes = (byte[])ic.ConvertTo(
                                dstBmp, typeof(byte[]));

                            // The name is "simg", then the 32 lowercase hex digits of the MD5
                            // hash, then ".png"; a later call whose output has the same bytes
                            // overwrites the same file.
                            using (MD5CryptoServiceProvider md5 =
                                new MD5CryptoServiceProvider())
                            {
                                // MD5計算
                                byte[] md5_bytes = md5.ComputeHash(img_bytes);

                                //文字列
                                System.Text.StringBuilder stb = new System.Text.StringBuilder();
                                foreach (byte stm in md5_bytes)
                                {
                                    // x2は16進数2桁の意味
                                    stb.Append(stm.ToString("x2"));
                                }
                                ret = "simg" + stb.ToString() + ".png";
                            }
                        }

                        dstBmp.Save(path + "\\" + ret, ImageFormat.Png);
                    }
                }
            }
            catch
            {
                // Also reached when Save fails after the name was computed, so a non-empty result
                // means the file was written.
                ret = "";
            }

            return ret ;
        }

    }
}
