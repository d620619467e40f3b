using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPUtil;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Text;

namespace belnofen.rgp30.designer.Web
{
    /// <summary>
    /// One application folder (GP1..GP8) of the web contents: html/, css/, scripts/, images/ and
    /// common/ under path, remade empty on each build. Writes the runtime files from the resources
    /// (once each) and the part images, and returns their URLs relative to html/.
    /// </summary>
    public class WebGpX
    {
        private readonly HashSet<string> _written = new HashSet<string>();

        public DirectoryInfo GpXDir { get; }
        public DirectoryInfo HtmlDir { get; }
        public DirectoryInfo CssDir { get; }
        public DirectoryInfo ScriptsDir { get; }
        public DirectoryInfo ImagesDir { get; }
        public DirectoryInfo CommonDir { get; }

        /// <summary>
        /// The images written for each screen: SUID (screen UID) and URL; a page preloads its own.
        /// </summary>
        public DataTable OutputImages { get; } = new DataTable();

        public WebGpX(string path, string baseDir)
        {
            if (Directory.Exists(path))
            {
                RGPTools.DeleteDirRecursive(path);
            }
            GpXDir = Directory.CreateDirectory(path);
            HtmlDir = GpXDir.CreateSubdirectory("html");
            CssDir = GpXDir.CreateSubdirectory("css");
            ScriptsDir = GpXDir.CreateSubdirectory("scripts");
            ImagesDir = GpXDir.CreateSubdirectory("images");
            CommonDir = GpXDir.CreateSubdirectory("common");
            OutputImages.Columns.Add("SUID", typeof(string));
            OutputImages.Columns.Add("URL", typeof(string));
        }

        /// <summary>
        /// Writes the text resource name_js (from res, else the designer's) to scripts/name.js;
        /// returns "../scripts/name.js", or "" when there is no such resource.
        /// </summary>
        public string OutputJsFile(string name, ResourceManager res)
        {
            return OutputResource(name, "js", res, ScriptsDir, "scripts");
        }

        /// <summary>
        /// Writes the text resource name_css to css/name.css; returns "../css/name.css" or "".
        /// </summary>
        public string OutputCssFile(string name)
        {
            return OutputResource(name, "css", null, CssDir, "css");
        }

        /// <summary>
        /// Writes the text resource name_ext to common/name.ext; returns "../common/name.ext" or "".
        /// </summary>
        public string OutputCommonFile(string name, string ext)
        {
            return OutputResource(name, ext, null, CommonDir, "common");
        }

        private string OutputResource(string name, string ext, ResourceManager res, DirectoryInfo dir, string url)
        {
            string file = name + "." + ext;
            if (!_written.Contains(file))
            {
                string text = res?.GetString(name + "_" + ext) ?? Properties.Resources.ResourceManager.GetString(name + "_" + ext);
                if (text == null)
                {
                    return "";
                }
                File.WriteAllText(Path.Combine(dir.FullName, file), text, new UTF8Encoding(false));
                _written.Add(file);
            }
            return $"../{url}/{file}";
        }

        /// <summary>
        /// A picture of the picture table is at ../Table/images/; any other picture is written to
        /// images/ as PNG, named by its hash. Returns its URL, or "" for no picture.
        /// </summary>
        public string OutputImageFile(RGPImage image, string suid)
        {
            if (image == null)
            {
                return "";
            }
            string url = "";
            if (image.Number != -1)
            {
                string name = image.GetNameByTable();
                if (name.Length > 0)
                {
                    url = "../Table/images/" + name;
                }
            }
            else if (image.Path.Length > 0)
            {
                var img = image.GetImage((object)null);
                // libgdiplus leaves the unused slots of a loaded palette (the parts' own 4-bit
                // pictures) random: a 32-bit copy encodes the same on every build.
                if (img != null && Type.GetType("Mono.Runtime") != null)
                {
                    img = new Bitmap(img);
                }
                if (img != null)
                {
                    string file = "img" + RGPImage.GetImageHash(img) + ".png";
                    string fpath = Path.Combine(ImagesDir.FullName, file);
                    if (!File.Exists(fpath))
                    {
                        img.Save(fpath, ImageFormat.Png);
                    }
                    url = "../images/" + file;
                }
            }
            return AddImage(suid, url);
        }

        /// <summary>
        /// The text of a lamp/switch display drawn as a picture (PictureText) of the part's size.
        /// </summary>
        public string OutputImageFile(Disp disp, RGPParts parts, string suid)
        {
            return OutputTextImage(disp.Text, disp.Font, parts.Bounds.Size, disp.ForeColor, disp.TextAlign, 1, suid);
        }

        /// <summary>
        /// The text of a text part drawn as a picture (PictureText) of the part's size.
        /// </summary>
        public string OutputImageFile(DisplayData data, RGPParts parts, string suid)
        {
            int valign = data.TextVAlign == TextVAlign.Top ? 0 : data.TextVAlign == TextVAlign.Bottom ? 2 : 1;
            return OutputTextImage(data.Text, data.Font, parts.Bounds.Size, data.ForeColor, data.TextAlign, valign, suid);
        }

        private string OutputTextImage(string text, Font font, Size size, Color foreColor, TextAlign align, int valign, string suid)
        {
            int halign = align == TextAlign.Left ? 0 : align == TextAlign.Right ? 2 : 1;
            string file = RGPTextRenderer.Output(ImagesDir.FullName, text, font, size, foreColor, Color.Transparent, halign, valign);
            return AddImage(suid, file.Length > 0 ? "../images/" + file : "");
        }

        private string AddImage(string suid, string url)
        {
            if (url.Length > 0)
            {
                OutputImages.Rows.Add(suid, url);
            }
            return url;
        }
    }
}
