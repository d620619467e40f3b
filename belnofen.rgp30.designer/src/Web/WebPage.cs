/*
 * Generates the browser files for one screen of a folder: an HTML page, a regular stylesheet, an
 * IE variant stylesheet outside preview, and a page script, all named from the page number and
 * screen UID. WebPage takes the screen's parts in the constructor, then OutputHtml, OutputCss and
 * OutputJs each walk that list and dispatch on each part's runtime type. They write markup,
 * per-part CSS rules and RGPScreen/part constructor calls. The three outputs are tied together by
 * element ids of the form id+UID and by data-disp-state, data-state and data-disp-scale attribute
 * values. The shared WebGpX supplies directories and resolves script, stylesheet and image paths.
 * PreviewOutput sets a preview flag first, which changes what all three writers emit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using belnofen.rgp30.RGPAddinParts;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPUtil;
using belnofen.rgp30.RGPTransfer;

namespace belnofen.rgp30.designer.Web
{
    /// <summary>
    /// Holds the output targets and source data for one screen. An instance is built per page
    /// number and screen, and its Output or PreviewOutput method is then called to write the files.
    /// </summary>
    public class WebPage
    {
        /// <summary>
        /// Target for the page markup, named page{n}_{UID}.html in HtmlDir. The HTML refers to the
        /// stylesheet and script by the Name values of the fields below, so all names must stay in
        /// step.
        /// </summary>
        FileInfo _htmlFile;
        /// <summary>
        /// Regular stylesheet. OutputHtml links it as ../css/{Name} with the element id RGPStyle.
        /// </summary>
        FileInfo _cssFile;
        /// <summary>
        /// Stylesheet with the _ie suffix, written only when OutputCss gets IsIE true. The HTML
        /// does not link it itself; it passes the page number and UID to chgCss4IE instead.
        /// </summary>
        FileInfo _cssFileIe;
        /// <summary>
        /// Per-page script holding the RGPScreen construction and the part registrations.
        /// OutputHtml loads it as ../scripts/{Name} after the part class scripts whose constructors
        /// it calls.
        /// </summary>
        FileInfo _jsFile;
        /// <summary>
        /// Page written by OutputMenu in GpXDir, named page{n}.html.
        /// </summary>
        FileInfo _menuFile;
        /// <summary>
        /// Shared output context. It supplies the directories and turns script, stylesheet and
        /// image references into the paths written into the files.
        /// </summary>
        WebGpX _gpx;
        /// <summary>
        /// Set only by PreviewOutput and never cleared. Every writer reads it, so it must be set
        /// before OutputHtml runs.
        /// </summary>
        bool _isPreview;
        RGPScreen _screen;
        RGPFolder _folder;
        /// <summary>
        /// Parts of _screen from GetPartsList(true). HTML, CSS and JS iterate this same list, so
        /// each part gets matching markup, rules and script in the same order.
        /// </summary>
        List<RGPParts> _children;
        /// <summary>
        /// Page number used in file names and as no in the page script. The expression and variable
        /// tables are looked up at _pageno - 1.
        /// </summary>
        int _pageno;
        /// <summary>
        /// Maps a page index to expression names and their JavaScript source. OutputJs pastes each
        /// source verbatim into a function body.
        /// </summary>
        SortedList<int, SortedList<string, string>> _expTable;
        /// <summary>
        /// Maps a page index to variable indexes and names, emitted as the variables array of the
        /// page script.
        /// </summary>
        SortedList<int, SortedList<int, string>> _valTable;
        /// <summary>
        /// Write-device pairs emitted as the writedevs table. The field starts as an empty list, so
        /// OutputJs writes an empty object when the constructor gets no list.
        /// </summary>
        List<SlvaveDevPair> _lstWriteDevs = new List<SlvaveDevPair>();

        /// <summary>
        /// Derives every output file name from pageno and screen.UID and takes the part list. The
        /// trailing option array is used only when it holds exactly one List&lt;SlvaveDevPair&gt;;
        /// any other shape keeps the empty default list.
        /// </summary>
        public WebPage(WebGpX gpx, RGPFolder folder, RGPScreen screen, int pageno, SortedList<int, SortedList<string, string>> ExpTable, SortedList<int, SortedList<int, string>> ValTable, params object[] option)
        {
            _gpx = gpx;

            _screen = screen;
            _folder = folder;
            _children = screen.GetPartsList(true);
            _pageno = pageno;
            // Example: pageno 2 and UID s1 give HtmlDir/page2_s1.html, CssDir/page2_s1.css and
            // page2_s1_ie.css, and ScriptsDir/page2_s1.js.
            _htmlFile = new FileInfo(System.IO.Path.Combine(gpx.HtmlDir.FullName, String.Format("page{0}_{1}.html", pageno, screen.UID)));
            _cssFile = new FileInfo(System.IO.Path.Combine(gpx.CssDir.FullName, String.Format("page{0}_{1}.css", pageno, screen.UID)));
            _cssFileIe = new FileInfo(System.IO.Path.Combine(gpx.CssDir.FullName, String.Format("page{0}_{1}_ie.css", pageno, screen.UID)));
            _jsFile = new FileInfo(System.IO.Path.Combine(gpx.ScriptsDir.FullName, String.Format("page{0}_{1}.js", pageno, screen.UID)));
            _isPreview = false;
            _expTable = ExpTable;
            _valTable = ValTable;
            _menuFile = new FileInfo(System.IO.Path.Combine(_gpx.GpXDir.FullName, string.Format("page{0}.html", pageno)));

            // A null passed as the sole option fails the is test, so _lstWriteDevs keeps its empty
            // default.
            if (option.Length == 1 && option[0] is List<SlvaveDevPair>)
            {
                _lstWriteDevs = option[0] as List<SlvaveDevPair>;
            }
        }

        /// <summary>
        /// Returns the preview flag as 1 or 0 so it can be written directly as a JavaScript number
        /// in the _PREVIEW variable.
        /// </summary>
        public int iPreview()
        {
            if (_isPreview) return 1;
            return 0;
        }

        /// <summary>
        /// Writes the preview set: HTML, the regular stylesheet and the page script, without the IE
        /// stylesheet or the BkWorker script. The flag is set first because OutputHtml, OutputCss
        /// and OutputJs all read it.
        /// </summary>
        public void PreviewOutput()
        {
            _isPreview = true;
            OutputHtml();
            OutputCss(false);
            OutputJs();
        }

        /// <summary>
        /// Writes the full set, including both stylesheets. Because _isPreview is never cleared,
        /// calling this after PreviewOutput on the same instance still emits the preview variants.
        /// </summary>
        public void Output()
        {
            OutputHtml();
            OutputCss(false);
            // A second pass over the same parts for the IE stylesheet; each OutputCss call creates
            // its own file.
            OutputCss(true);
            OutputJs();

            // Requests the BkWorker script from the shared context. The returned path is not
            // written into this page.
            _gpx.OutputJsFile("BkWorker", null);
        }


        /// <summary>
        /// Writes a small HTML page whose inline script sets location.href to this screen's page
        /// under html/, through a zero-delay setTimeout.
        /// </summary>
        void OutputMenu()
        {
            // The braces are concatenated outside the interpolated string so they become the
            // literal body of link(). For example, page 3 with UID s1 yields
            // {location.href='html/page3_s1.html'}.
            var href = "{" + $"location.href='html/page{_pageno}_{_screen.UID}.html'" + "}";
            var html = $"<!DOCTYPE html><html><head><meta charset=\"UTF- 8\"" +
                $"http-equiv=\"X-UA-Compatible\"content=\"IE=edge\"><title>Page Open</title>" +
                $"<script type=\"text/javascript\">setTimeout('link()', 0);function link(){href}</script></head></html>";
            using (StreamWriter so = new StreamWriter(_menuFile.Create()))
            {
                so.Write(html);
            }
        }

        /// <summary>
        /// Writes the page markup in this order: the head with stylesheets and library scripts, the
        /// screen container with a built-in popup frame, one element per part, an optional overlay,
        /// the error boxes, one class script per part type, and finally the page script. The page
        /// script comes last because it constructs objects from the class scripts loaded before it.
        /// </summary>
        void OutputHtml()
        {
            using (StreamWriter so = new StreamWriter(_htmlFile.Create()))
            {
                string vpStr = "";
                // With EnableViewport the viewport is pinned to the screen's design width, so an
                // 800-pixel screen gives width=800. Otherwise the page follows the device width at
                // initial scale 1.
                if (_screen.EnableViewport)
                {
                    vpStr = $" name=\"viewport\" content=\"width={_screen.SizeOrigin.Width}\" ";
                }
                else
                {
                    vpStr = " name=\"viewport\" content=\"width=device-width, initial-scale=1\" ";
                }

                // The stylesheet and favicon paths are relative to the html directory, so the
                // html, css and images directories must be siblings. The dialog and behavior
                // stylesheets are resolved through the shared context.
                so.Write(
                    $@"<!DOCTYPE html>
<html>
    <head>
        <meta charset =""UTF-8"" >
        <meta http-equiv=""X-UA-Compatible"" content=""IE=edge"">
        <meta {vpStr}>
        <title>{_screen.Name}</title>
        <link rel=""stylesheet"" href=""../css/pictbl.css"">
        <link id=""RGPStyle"" rel=""stylesheet"" href=""../css/{_cssFile.Name}"">
        <link rel=""stylesheet"" href=""{_gpx.OutputCssFile("dialog")}"">
        <link rel=""stylesheet"" href=""{_gpx.OutputCssFile("behavior")}"">
        <link rel=""icon"" href=""../images/favicon.ico"" type=""image/x-icon"" />
        <link rel=""shortcut icon"" href=""../images/favicon.ico"" />");

                // _PREVIEW is declared in its own script before any library script loads, so every
                // later script can read it: 1 in preview and 0 otherwise.
                so.Write(
                    $@"
        <script type=""text/javascript"">var _PREVIEW={iPreview()};</script>");

                // Loads the library scripts, then calls chgCss4IE with this page number and UID.
                // The screen div's class is the screen's runtime type name and its id is id+UID,
                // the selector form OutputCss writes. The #idpopup frame is always emitted;
                // OutputCss positions and sizes it from the folder's popup settings.
                so.Write(
                    $@"
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("jquery_3_3_1_min", null)}""></script>
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("media_stream_library_min", null)}""></script>
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("dialog", null)}""></script>
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("init", null)}""></script>
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("reslang", null)}""></script>
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("functions", null)}""></script>
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("triggers", null)}""></script>
        <script type=""text/javascript"">chgCss4IE({_pageno}, '{_screen.UID}');</script>
    </head>
    <body>
        <div class=""{_screen.GetType().Name}"" id=""id{_screen.UID}"" name=""{_screen.Name}"" {PicTableClass(_screen.BackgroundImage)}>
            <div class=""RGPFrame"" id=""idpopup"">
                <div class=""BF_RGP""></div>
                <iframe scrolling=""auto"" frameborder=""no""></iframe>
            </div>");

                // Each branch writes one element per part, with its class set to the part's type
                // name and its id set to id+UID, so the CSS and script can find it. Most parts get
                // empty BF_RGP and AF_RGP child divs, which the IE stylesheet styles in place of
                // ::before and ::after.
                foreach (var child in _children)
                {
                    // Addin parts render themselves. The picture callback is set before
                    // PutExtFiles and GetHtmlString, so any image they save through it is stored
                    // under this screen's UID.
                    if (child is IAddinParts)
                    {
                        (child as IAddinParts).SetSavePictureCallback(new SavePictureDelegate(PictureSave));
                        (child as IAddinParts).PutExtFiles(_gpx.GpXDir.FullName);
                        so.Write((child as IAddinParts).GetHtmlString());
                    }
                    else if (child is RGPGauge)
                    {
                        // The gauge's inner markup is a resource string looked up by the gauge
                        // type name plus _xml. If no resource matches, GetString returns null and
                        // the interpolation writes nothing.
                        so.Write(
                        $@"
            <div class=""{child.GetType().Name}"" id=""id{child.UID}"" name=""{child.Name}"">
                <div class=""BF_RGP""></div>
                {Properties.Resources.ResourceManager.GetString(((child as RGPGauge).GaugeType.ToString() + "_xml"))}
            </div>");
                    }
                    else if (child is RGPShapePath)
                    {
                        // Paths are drawn as inline SVG. The viewBox origin is the part's Bounds.X
                        // and Bounds.Y, so points given in those same coordinates map onto the
                        // part's div.
                        var rp = child as RGPShapePath;
                        var points = rp.PathPoints;
                        // A horizontal or vertical line has zero width or height, so the line size
                        // is used instead and the SVG is never zero-sized. For example, a flat
                        // line with LineSize 3 gets height 3.
                        var w = rp.Bounds.Width == 0 ? rp.DisplayData.LineSize : rp.Bounds.Width;
                        var h = rp.Bounds.Height == 0 ? rp.DisplayData.LineSize : rp.Bounds.Height;
                        // Example: points (0,0), (10,5), (20,0) give M 0 0 L 10 5 L 20 0, with Z
                        // appended when IsClose is set. The fill alpha goes to fill-opacity
                        // because the fill attribute holds only #RRGGBB. A shape with zero width
                        // or height renders with crispEdges.
                        so.Write(
                        $@"
            <div class=""{child.GetType().Name}"" id=""id{child.UID}"" name=""{child.Name}"">
                <svg width=""{w}"" height=""{h}"" viewBox=""{rp.Bounds.X} {rp.Bounds.Y} {w} {h}"" preserveAspectRatio=""none"" xml:space=""preserve""
                     stroke=""{GetSvgColorString(rp.DisplayData.LineColor)}"" 
                     stroke-width=""{rp.DisplayData.LineSize}"" 
                     stroke-linejoin=""bevel"" 
                     fill=""{GetSvgColorString(rp.DisplayData.FillColor)}"" 
                     fill-rule=""evenodd"" 
                     fill-opacity=""{GetAlpha(rp.DisplayData.FillColor)}"" 
                     shape-rendering=""{(child.Bounds.Width != 0 && child.Bounds.Height != 0 ? "auto" : "crispEdges")}"">
                    <path d=""M {string.Join(" L ", points.Select(p => p.X + " " + p.Y))}{(rp.DisplayData.IsClose ? " Z" : "")}""></path>
                </svg>
            </div>");
                    }
                    else if (child is RGPShapePicture)
                    {
                        // Picture parts use the same empty BF_RGP/AF_RGP shell. The image comes
                        // from the part's CSS background, and PicTableClass adds no attribute
                        // text.
                        so.Write(
                        $@"
            <div class=""{child.GetType().Name}"" id=""id{child.UID}"" name=""{child.Name}"" {PicTableClass(child)}>
                <div class=""BF_RGP"" ></div>
                <div class=""AF_RGP"" ></div>
            </div>
                        ");
                    }
                    else if (child is RGPFrame)
                    {
                        // Frames carry data-disp-scale set to their own Scale. That value selects
                        // one of the per-scale rules written by OutputCssRGPFrame.
                        so.Write(
                        $@"
            <div class=""{child.GetType().Name}"" id=""id{child.UID}"" name=""{child.Name}"" data-disp-scale={(child as RGPFrame).Scale}>
                <div class=""BF_RGP"" ></div>
                <iframe scrolling=""auto"" frameborder=""no""></iframe>
            </div>");
                    }
                    else
                    {
                        // On RGP6_N and RGP6_N2 models a numeric display gets two elements: the
                        // display div, and a second div whose id ends in sub and holds a tel
                        // input. The input's step attribute comes from GetDecPlace, and
                        // OutputCssRGPNumericDisplay hides the sub div.
                        if (child is RGPNumericDisplay)
                        {
                            if (RGPWorkspace.GetContext().Project.Model == ModelEnum.RGP6_N || RGPWorkspace.GetContext().Project.Model == ModelEnum.RGP6_N2)
                            {
                                so.Write(
                                $@"
            <div class=""{child.GetType().Name}"" id=""id{child.UID}"" name=""{child.Name}"">
                <div class=""BF_RGP"" >
            </div></div>
            <div class=""{child.GetType().Name}"" id=""id{child.UID}sub"" name=""{child.Name}""><input class=""RGPInput"" type=""tel"" {GetDecPlace(child as RGPNumericDisplay)}></div>
            
                        ");
                                // Skips the generic markup below, so the display is not emitted
                                // twice.
                                continue;
                            }
                        }
                        // Fallback for parts such as lamps, switches, text lists, numeric displays
                        // on other models, rectangles, circles and text shapes. Each gets an empty
                        // shell that is styled entirely by CSS.
                        so.Write(
                        $@"
            <div class=""{child.GetType().Name}"" id=""id{child.UID}"" name=""{child.Name}"" {PicTableClass(child)}>
                <div class=""BF_RGP"" ></div>
                <div class=""AF_RGP"" ></div>
            </div>
                        ");
                    }
                }

                // The overlay is a second element with the screen's class and id screen-overlay,
                // painted with the screen background color. It is omitted in preview.
                if (!_isPreview)
                {
                    so.Write($@"
            <div class=""{_screen.GetType().Name}"" id=""screen-overlay""></div>");
                }

                // Closes the screen div, then adds two hidden error boxes whose data-text values
                // the non-IE stylesheet shows through ::after. The Error, RGPScreen and RGPFrame
                // scripts are always loaded, RGPFrame even when the screen has no frame.
                so.Write(
                    $@"
        </div>
        <div id=""error-dialog-container"">
            <div id=""error-dialog-read"" data-text=""read error""></div>
            <div id=""error-dialog-write"" data-text=""write error""></div>
        </div>
        
        
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("Error", null)}""></script>
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("RGPScreen", null)}""></script>
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("RGPFrame", null)}""></script>");

                // Loads one script per distinct part type. Grouping by runtime type and taking the
                // first part avoids loading a class script once per instance.
                foreach (var child in _children.GroupBy(c => c.GetType()).Select(g => g.First()))
                {
                    string file = "";
                    if (child is IAddinParts)
                    {
                        (child as IAddinParts).SetSavePictureCallback(new SavePictureDelegate(PictureSave));
                        // An addin may supply a resource manager, which is passed along with its
                        // type name. Without one, null is passed, as for built-in parts.
                        var res = (child as IAddinParts).GetResMgr();
                        if (res != null)
                        {
                            file = _gpx.OutputJsFile(child.GetType().Name, res);
                        }
                        else
                        {
                            file = _gpx.OutputJsFile(child.GetType().Name, null);
                        }
                    }
                    else
                    {
                        file = _gpx.OutputJsFile(child.GetType().Name, null);
                    }
                    // No tag is written when the context returns an empty path. RGPFrame is
                    // skipped because its script tag was already written above.
                    if (!String.IsNullOrEmpty(file) && !(child is RGPFrame))
                    {
                        so.Write(
                    $@"
        <script type=""text/javascript"" src=""{file}"" ></script>");
                    }
                }

                // folder.js and then the page script are loaded after every class script.
                so.Write(
                    $@"
        <script type=""text/javascript"" src=""../scripts/folder.js""></script>
        <script type=""text/javascript"" src=""../scripts/{_jsFile.Name}""></script>");

                // Outside preview, data.js is requested with the page number as a query value,
                // followed by the main script. Preview pages load neither.
                if (!_isPreview)
                {
                    so.Write($@"
        <script type=""text/javascript"" src=""data.js?page={_pageno}""></script>
        <script type=""text/javascript"" src=""{_gpx.OutputJsFile("main", null)}""></script>");
                }

                so.Write(
                    $@"
    </body>
</html>");
            }
        }

        /// <summary>
        /// Returns the SVG mask reference url(#mm) for a circle-masked picture, and an empty string
        /// otherwise.
        /// </summary>
        string PictureMask(RGPShapePicture p)
        {
            if (p.CircleMask)
            {
                return "url(#mm)";
            }
            return "";
        }

        /// <summary>
        /// Writes one stylesheet in this order: fixed base rules, the border and text layer rules,
        /// the screen, popup and error-box rules, then a box rule plus type-specific rules for each
        /// part. Every part selector has the form .TypeName#idUID to match the markup from
        /// OutputHtml. A part type that matches no branch throws, leaving the file partly written.
        /// </summary>
        void OutputCss(bool IsIE)
        {
            // IsIE picks the _ie file. The two variants differ only in the layer rules, the
            // error-box rules and the per-part border and text rules.
            using (StreamWriter so = new StreamWriter(IsIE ? _cssFileIe.Create() : _cssFile.Create()))
            {
                string tmp = "";
                // Base rules: number inputs lose their spin buttons, every RGP-prefixed element
                // loses margins and text selection, and every RGP-prefixed div is absolutely
                // positioned with a centered, non-repeating background. Part placement therefore
                // comes only from the left and top written for each part.
                so.Write(
$@"@charset ""UTF-8"";
/* for input tag  */
input[type=""number""]::-webkit-outer-spin-button,
input[type=""number""]::-webkit-inner-spin-button {{
    -webkit-appearance: none;
    margin: 0;
}}
input[type=""number""] {{
    -moz-appearance:textfield;
}}
input::-ms-clear {{
    visibility: hidden
}}

*[class^=""RGP""] {{
    margin: 0;
    padding: 0;

    /* ドラッグを許可しない（ランプ/スイッチのmouseleaveを検知するため） */
    user-select:none;
    -webkit-user-select:none;
    -ms-user-select: none;
    -moz-user-select:none;
    -khtml-user-select:none;
    -webkit-user-drag:none;
    -khtml-user-drag:none;
}}
div[class^=""RGP""] {{
    position: absolute;
    background-repeat: no-repeat;
    background-position: center;
    box-sizing: border-box;
    overflow: hidden;
    -webkit-tap-highlight-color: rgba(0,0,0,0);
}}
#tmpframe{{
    visiblity: hidden;
}}
                ");

                // The IE branch styles real .BF_RGP and .AF_RGP child divs; the other branch uses
                // ::before for the border layer and ::after for text. In both variants, a NaN
                // attribute value of 1 overlays NaN.svg on the border layer.
                if (IsIE)
                {
                    so.Write(
$@"
div[class^=""BF_RGP""] {{ /*枠線を表示*/
    position: absolute;
    box-sizing: border-box;
    width: 100%; height: 100%;
}}
div[class^=""BF_RGP""][NaN=""1""] {{ /*枠線とXを表示*/
    position: absolute;
    box-sizing: border-box;
    width: 100%; height: 100%;
    background-image:url(""../common/NaN.svg"");
    background-repeat: no-repeat;
    background-position: center;
    background-size: 100% 100%;
}}
div[class^=""AF_RGP""] {{ /*文字列を表示*/
    position: absolute;
    word-break: break-word;
    overflow-wrap: break-word;
    word-wrap: break-word; /* for IE, Edge */
}}");
                }
                else
                {
                    so.Write(
$@"
div[class^=""RGP""]::before {{ /*枠線を表示*/
    position: absolute;
    box-sizing: border-box;
    width: 100%; height: 100%;
    content: """";
}}
div[class^=""RGP""][NaN=""1""]::before {{ /*枠線とXを表示*/
    position: absolute;
    box-sizing: border-box;
    width: 100%; height: 100%;
    content: """";
    background-image:url(""../common/NaN.svg"");
    background-repeat: no-repeat;
    background-position: center;
    background-size: 100% 100%;
}}
div[class^=""RGP""]::after {{ /*文字列を表示*/
    position: absolute;
    word-break: break-word;
    overflow-wrap: break-word;
    word-wrap: break-word; /* for IE, Edge */
    content: """";
}}");
                }

                // The body takes the screen background color, and the screen div takes the design
                // size with its background image stretched to that size. The popup frame is placed
                // at the folder's PopupLocation and sized from the folder's popup screen, or 0 by
                // 0 when GetScreenFromID finds none. The error container stacks its boxes
                // vertically below 640px width and side by side from 640px.
                so.Write(
$@"
body{{
    background-color: {GetRgbaString(_screen.BackgroundColor)};
}}
.{_screen.GetType().Name} {{
    left: 0px; top: 0px; width: {_screen.SizeOrigin.Width}px; height: {_screen.SizeOrigin.Height}px;
    //background-color: {GetRgbaString(_screen.BackgroundColor)};
    background-image: url(""{_gpx.OutputImageFile(_screen.BackgroundImage, _screen.UID)}"");
    background-size: {_screen.SizeOrigin.Width}px {_screen.SizeOrigin.Height}px;
    border: {_screen.BorderSize}px solid {GetRgbaString(_screen.BorederColor)};
}}
.{_screen.GetType().Name}#screen-overlay {{
     background-color: {GetRgbaString(_screen.BackgroundColor)};
}}

/* ポップアップ */
.RGPFrame#idpopup {{
    left: {_folder.PopupLocation.X}px;
    top: {_folder.PopupLocation.Y}px;
    width: {(RGPWorkspace.GetScreenFromID(_folder.Screen) == null ? 0 : RGPWorkspace.GetScreenFromID(_folder.Screen).SizeOrigin.Width)}px;
    height: {(RGPWorkspace.GetScreenFromID(_folder.Screen) == null ? 0 : RGPWorkspace.GetScreenFromID(_folder.Screen).SizeOrigin.Height)}px;
}}
.RGPFrame#idpopup > iframe {{
    position:relative;
    width: 100%; height: 100%;
	border: none;
	transform: scale(1);
	-moz-transform: scale(1);
	-webkit-transform: scale(1);
	-o-transform: scale(1);
	-ms-transform: scale(1);
}}

/* エラーダイアログ */
#error-dialog-container {{
    position: fixed;
    width: 100%;
    left: 0;
    top: 0;
    display: flex;
    pointer-events: none;
}}
@media screen and (max-width: 639px) {{
    /* ～639px：縦方向 */
#error-dialog-container {{
        flex-direction: column;
    }}
}}
@media screen and (min-width: 640px) {{
    /* 640px～：横方向 */
#error-dialog-container {{
        flex-direction: row;
    }}
}}");

                // In IE the error boxes are styled directly; elsewhere their text comes from
                // data-text through ::after. The read box ignores pointer events and the write box
                // accepts them. The background is orange at alpha 50, which GetRgbaString writes
                // as 0.2 (50/255 = 0.196).
                if (IsIE)
                {
                    so.Write(
$@"
#error-dialog-read {{
                width: 100%;
    padding: 5px;
    background-color: {GetRgbaString(Color.FromArgb(50, Color.Orange))};
    border: 1px solid {GetRgbaString(Color.OrangeRed)};
    display: none;
    pointer-events: none;

    word-break: break-word;
    overflow-wrap: break-word;
    word-wrap: break-word; /* for IE, Edge */
    width: 100%;
    color: {GetRgbaString(Color.Red)};
}}
#error-dialog-write {{
    width: 100%;
    padding: 5px;
    background-color: {GetRgbaString(Color.FromArgb(50, Color.Orange))};
    border: 1px solid {GetRgbaString(Color.OrangeRed)};
    display: none;
    pointer-events: auto;

    word-break: break-word;
    overflow-wrap: break-word;
    word-wrap: break-word; /* for IE, Edge */
    width: 100%;
    color: {GetRgbaString(Color.Red)};
}}");
                }
                else
                {
                    so.Write(
$@"
#error-dialog-read {{
                width: 100%;
    padding: 5px;
    background-color: {GetRgbaString(Color.FromArgb(50, Color.Orange))};
    border: 1px solid {GetRgbaString(Color.OrangeRed)};
    display: none;
    pointer-events: none;
}}
#error-dialog-read::after {{
    word-break: break-word;
    overflow-wrap: break-word;
    word-wrap: break-word; /* for IE, Edge */
    width: 100%;
    color: {GetRgbaString(Color.Red)};
    content: attr(data-text)"""";
}}
#error-dialog-write {{
    width: 100%;
    padding: 5px;
    background-color: {GetRgbaString(Color.FromArgb(50, Color.Orange))};
    border: 1px solid {GetRgbaString(Color.OrangeRed)};
    display: none;
    pointer-events: auto;
}}
#error-dialog-write::after {{
    word-break: break-word;
    overflow-wrap: break-word;
    word-wrap: break-word; /* for IE, Edge */
    width: 100%;
    color: {GetRgbaString(Color.Red)};
    content: attr(data-text)"""";
}}");
                }

                // Every part first gets its box: left, top, width and height from Bounds, with the
                // background stretched to the same size. The type-specific rules written after it
                // can override these values.
                foreach (var child in _children)
                {
                    so.Write(
$@"
.{child.GetType().Name}#id{child.UID} {{
    left: {child.Bounds.Left}px; top: {child.Bounds.Top}px; width: {child.Bounds.Width}px; height: {child.Bounds.Height}px;
    background-size: {child.Bounds.Width}px {child.Bounds.Height}px;
}}"
                    );

                    // The type checks run in this order and the first match wins. Lines and paths
                    // share the SVG rules, groups need only the box rule, and addin parts supply
                    // their own CSS text.
                    if (child is RGPLampSwitch)
                    {
                        OutputCssRGPLampSwitch(_gpx, _screen, child as RGPLampSwitch, so, IsIE);
                    }
                    else if (child is RGPNumericDisplay)
                    {
                        OutputCssRGPNumericDisplay(_gpx, _screen, child as RGPNumericDisplay, so, IsIE);
                    }
                    else if (child is RGPTextList)
                    {
                        OutputCssRGPTextList(_gpx, _screen, child as RGPTextList, so, IsIE);
                    }
                    else if (child is RGPGauge)
                    {
                        OutputCssRGPGauge(_gpx, _screen, child as RGPGauge, so);
                    }
                    else if(child is RGPShapeRect)
                    {
                        OutputCssRGPShapeRect(_gpx, _screen, child as RGPShapeRect, so);
                    }
                    else if (child is RGPShapeCircle)
                    {
                        OutputCssRGPShapeCircle(_gpx, _screen, child as RGPShapeCircle, so);
                    }
                    else if (child is RGPShapeLine || child is RGPShapePath)
                    {
                        OutputCssRGPShapePath(_gpx, _screen, child as RGPShapePath, so);
                    }
                    else if (child is RGPShapeText)
                    {
                        OutputCssRGPShapeText(_gpx, _screen, child as RGPShapeText, so, IsIE);
                    }
                    else if (child is RGPShapePicture)
                    {
                        OutputCssRGPShapePicture(_gpx, _screen, child as RGPShapePicture, so);
                    }
                    else if (child is RGPFrame)
                    {
                        OutputCssRGPFrame(_gpx, _screen, child as RGPFrame, so);
                    }
                    else if (child is RGPPartsGroup)
                    {

                    }
                    else if (child is IAddinParts)
                    {
                        so.Write((child as IAddinParts).GetCssString());
                    }
                    else
                    {
                        // Any other part type ends the stylesheet with this exception.
                        throw new Exception("Unknown parts type!!");
                    }
                }
            }
        }

        /// <summary>
        /// Writes the state rules for a lamp/switch. With the lamp enabled there is one rule set
        /// per LampDisps entry; otherwise there are two sets, keyed norm and toutched. Each set
        /// holds the background color and image, an optional animation, a border layer, and either
        /// a text layer or, with PictureText outside IE, a rendered text image.
        /// </summary>
        void OutputCssRGPLampSwitch(WebGpX gpx, RGPScreen screen, RGPLampSwitch child, StreamWriter sw, bool IsIE)
        {
            if (child.EnableLamp)
            {
                // The array index is the state value. For example, three entries give rules for
                // data-disp-state 0, 1 and 2.
                for (int i = 0; i < child.LampDisps.Length; i++)
                {
                    Disp disp = child.LampDisps[i];
                    sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""] {{
    background-color: {GetRgbaString(disp.BackColor)};
    background-image: url(""{gpx.OutputImageFile(disp.Image, screen.UID)}"");
");
                    // Anime selects one of three animation names, blink, hbeat or blinkbeat, each
                    // running 0.3s and alternating forever. Any other value adds no animation.
                    if (disp.Anime == FigureAnimeEnum.BLINK)
                    {
                        sw.Write(
$@"
    -webkit-animation:blink 0.3s ease-in-out infinite alternate;
    -moz-animation:blink 0.3s ease-in-out infinite alternate;
    -ms-animation:blink 0.3s ease-in-out infinite alternate;
    -o-animation:blink 0.3s ease-in-out infinite alternate;
    animation:blink 0.3s ease-in-out infinite alternate;
");
                    }
                    else if (disp.Anime == FigureAnimeEnum.HOTBEAT)
                    {
                        sw.Write(
$@"
    -webkit-animation:hbeat 0.3s ease-in-out infinite alternate;
    -moz-animation:hbeat 0.3s ease-in-out infinite alternate;
    -ms-animation:hbeat 0.3s ease-in-out infinite alternate;
    -o-animation:hbeat 0.3s ease-in-out infinite alternate;
    animation:hbeat 0.3s ease-in-out infinite alternate;
");
                    }
                    else if (disp.Anime == FigureAnimeEnum.BLINK_HOTBEAT)
                    {
                        sw.Write(
$@"
    -webkit-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    -moz-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    -ms-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    -o-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    animation:blinkbeat 0.3s ease-in-out infinite alternate;
");
                    }
                    // Closes the state rule opened above, after the optional animation lines.
                    sw.Write($@"
}}");


                    // In IE the text layer gets position, alignment, font and color but no
                    // content. Elsewhere, unless PictureText is set, ::after sets content to the
                    // display text and centers it vertically through GetTextVAlignString(Middle).
                    if (IsIE)
                    {
                        sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""] > .BF_RGP {{
    border: {disp.BorderSize}px solid {GetRgbaString(disp.BorderColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""] > .AF_RGP {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(disp.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(disp.Font)};
    color: {GetRgbaString(disp.ForeColor)};
}}
                    ");
                    }
                    else
                    {
                        // javascriptのHTMLElement.innerTextで文字列の挿入はしない
                        if (!child.PictureText)
                        {
                            // Disp.Text is placed inside CSS double quotes as it stands, so the
                            // text ON gives content: "ON".
                            sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""]::before {{
    border: {disp.BorderSize}px solid {GetRgbaString(disp.BorderColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""]::after {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(disp.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(disp.Font)};
    color: {GetRgbaString(disp.ForeColor)};
    content: ""{disp.Text}"";
}}");
                        }
                        else
                        {
                            // With PictureText, the text is drawn as an image from the Disp and
                            // the part and used as the ::before background; no ::after rule is
                            // written.
                            sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""]::before {{
    background-image: url(""{gpx.OutputImageFile(disp, child, screen.UID)}"");
    border: {disp.BorderSize}px solid {GetRgbaString(disp.BorderColor)};
    overflow: hidden;
}}");
                        }
                    }
                }
            }
            else if (!child.EnableLamp)
            {
                // ノーマル時

                sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""norm""] {{
    background-color: {GetRgbaString(child.DispNorm.BackColor)};
    background-image: url(""{gpx.OutputImageFile(child.DispNorm.Image, screen.UID)}"");
");

                // Applies the same animation mapping as the lamp states to the norm display.
                if (child.DispNorm.Anime == FigureAnimeEnum.BLINK)
                {
                    sw.Write(
$@"
    -webkit-animation:blink 0.3s ease-in-out infinite alternate;
    -moz-animation:blink 0.3s ease-in-out infinite alternate;
    -ms-animation:blink 0.3s ease-in-out infinite alternate;
    -o-animation:blink 0.3s ease-in-out infinite alternate;
    animation:blink 0.3s ease-in-out infinite alternate;
");
                }
                else if (child.DispNorm.Anime == FigureAnimeEnum.HOTBEAT)
                {
                    sw.Write(
$@"
    -webkit-animation:hbeat 0.3s ease-in-out infinite alternate;
    -moz-animation:hbeat 0.3s ease-in-out infinite alternate;
    -ms-animation:hbeat 0.3s ease-in-out infinite alternate;
    -o-animation:hbeat 0.3s ease-in-out infinite alternate;
    animation:hbeat 0.3s ease-in-out infinite alternate;
");
                }
                else if (child.DispNorm.Anime == FigureAnimeEnum.BLINK_HOTBEAT)
                {
                    sw.Write(
$@"
    -webkit-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    -moz-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    -ms-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    -o-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    animation:blinkbeat 0.3s ease-in-out infinite alternate;
");
                }
                sw.Write($@"
}}");


                // The norm border and text layers are chosen the same way as for the lamp states.
                if (IsIE)
                {
                    sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""norm""] > .BF_RGP {{
    border: {child.DispNorm.BorderSize}px solid {GetRgbaString(child.DispNorm.BorderColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-disp-state=""norm""] > .AF_RGP {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispNorm.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispNorm.Font)};
    color: {GetRgbaString(child.DispNorm.ForeColor)};
}}");
                }
                else
                {
                    // javascriptのHTMLElement.innerTextで文字列の挿入はしない
                    if (!child.PictureText)
                    {
                        sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""norm""]::before {{
    border: {child.DispNorm.BorderSize}px solid {GetRgbaString(child.DispNorm.BorderColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-disp-state=""norm""]::after {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispNorm.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispNorm.Font)};
    color: {GetRgbaString(child.DispNorm.ForeColor)};
    content: ""{child.DispNorm.Text}"";
}}");
                    }
                    else
                    {
                        sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""norm""]::before {{
    background-image: url(""{gpx.OutputImageFile(child.DispNorm, child, screen.UID)}"");
    border: {child.DispNorm.BorderSize}px solid {GetRgbaString(child.DispNorm.BorderColor)};
    overflow: hidden;
}}");
                    }
                }

                // タッチ時
                sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""toutched""] {{
    background-color: {GetRgbaString(child.DispToutched.BackColor)};
    background-image: url(""{gpx.OutputImageFile(child.DispToutched.Image, screen.UID)}"");
");

                // The toutched state repeats the norm pattern with DispToutched, giving the look
                // for data-disp-state toutched.
                if (child.DispToutched.Anime == FigureAnimeEnum.BLINK)
                {
                    sw.Write(
$@"
    -webkit-animation:blink 0.3s ease-in-out infinite alternate;
    -moz-animation:blink 0.3s ease-in-out infinite alternate;
    -ms-animation:blink 0.3s ease-in-out infinite alternate;
    -o-animation:blink 0.3s ease-in-out infinite alternate;
    animation:blink 0.3s ease-in-out infinite alternate;
");
                }
                else if (child.DispToutched.Anime == FigureAnimeEnum.HOTBEAT)
                {
                    sw.Write(
$@"
    -webkit-animation:hbeat 0.3s ease-in-out infinite alternate;
    -moz-animation:hbeat 0.3s ease-in-out infinite alternate;
    -ms-animation:hbeat 0.3s ease-in-out infinite alternate;
    -o-animation:hbeat 0.3s ease-in-out infinite alternate;
    animation:hbeat 0.3s ease-in-out infinite alternate;
");
                }
                else if (child.DispToutched.Anime == FigureAnimeEnum.BLINK_HOTBEAT)
                {
                    sw.Write(
$@"
    -webkit-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    -moz-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    -ms-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    -o-animation:blinkbeat 0.3s ease-in-out infinite alternate;
    animation:blinkbeat 0.3s ease-in-out infinite alternate;
");
                }
                sw.Write($@"
}}");


                if (IsIE)
                {
                    sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""toutched""] > .BF_RGP{{
    border: {child.DispToutched.BorderSize}px solid {GetRgbaString(child.DispToutched.BorderColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-disp-state=""toutched""] > .AF_RGP{{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispToutched.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispToutched.Font)};
    color: {GetRgbaString(child.DispToutched.ForeColor)};
}}");

                }
                else
                {
                    // javascriptのHTMLElement.innerTextで文字列の挿入はしない
                    if (!child.PictureText)
                    {
                        sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""toutched""]::before{{
    border: {child.DispToutched.BorderSize}px solid {GetRgbaString(child.DispToutched.BorderColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-disp-state=""toutched""]::after{{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispToutched.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispToutched.Font)};
    color: {GetRgbaString(child.DispToutched.ForeColor)};
    content: ""{child.DispToutched.Text}"";
}}");
                    }
                    else
                    {
                        sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""toutched""]::before {{
    background-image: url(""{gpx.OutputImageFile(child.DispToutched, child, screen.UID)}"");
    border: {child.DispToutched.BorderSize}px solid {GetRgbaString(child.DispToutched.BorderColor)};
    overflow: hidden;
}}");
                    }
                }
            }
        }

        /// <summary>
        /// Writes the display rules: a base set from Disp, then overrides for data-state HH, H, L
        /// and LL taken from DispHH through DispLL. The overrides change border, background,
        /// horizontal alignment, font and color on top of the base set.
        /// </summary>
        void OutputCssRGPNumericDisplay(WebGpX gpx, RGPScreen screen, RGPNumericDisplay child, StreamWriter sw, bool IsIE)
        {
            sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} {{
    background-image: url(""{gpx.OutputImageFile(child.Disp.Image, screen.UID)}"");
}}");

            // The IE branch returns early, so the IE stylesheet never gets the sub input rules
            // written further down.
            if (IsIE)
            {
                sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} > .BF_RGP {{
    border: {child.Disp.BorderSize}px solid {GetRgbaString(child.Disp.BorderColor)};
    background-color: {GetRgbaString(child.Disp.BackColor)};
}}
.{child.GetType().Name}#id{child.UID} > .AF_RGP {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.Disp.DataAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.Disp.Font)};
    color: {GetRgbaString(child.Disp.ForeColor)};
    content: attr(data-text)"""";
}}
.{child.GetType().Name}#id{child.UID}[data-state=""HH""] > .BF_RGP {{
    border: {child.DispHH.BorderSize}px solid {GetRgbaString(child.DispHH.BorderColor)};
    background-color: {GetRgbaString(child.DispHH.BackColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-state=""HH""] > .AF_RGP {{
    //width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispHH.DataAlign)}; /* hirizonal align */
    //{GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispHH.Font)};
    color: {GetRgbaString(child.DispHH.ForeColor)};
    //content: attr(data-text)"""";
}}
.{child.GetType().Name}#id{child.UID}[data-state=""H""] > .BF_RGP {{
    border: {child.DispH.BorderSize}px solid {GetRgbaString(child.DispH.BorderColor)};
    background-color: {GetRgbaString(child.DispH.BackColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-state=""H""] > .AF_RGP {{
    //width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispH.DataAlign)}; /* hirizonal align */
    //{GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispH.Font)};
    color: {GetRgbaString(child.DispH.ForeColor)};
    //content: attr(data-text)"""";
}}
.{child.GetType().Name}#id{child.UID}[data-state=""L""] > .BF_RGP {{
    border: {child.DispL.BorderSize}px solid {GetRgbaString(child.DispL.BorderColor)};
    background-color: {GetRgbaString(child.DispL.BackColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-state=""L""] > .AF_RGP {{
    //width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispL.DataAlign)}; /* hirizonal align */
    //{GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispL.Font)};
    color: {GetRgbaString(child.DispL.ForeColor)};
    //content: attr(data-text)"""";
}}
.{child.GetType().Name}#id{child.UID}[data-state=""LL""] > .BF_RGP {{
    border: {child.DispLL.BorderSize}px solid {GetRgbaString(child.DispLL.BorderColor)};
    background-color: {GetRgbaString(child.DispLL.BackColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-state=""LL""] > .AF_RGP {{
    //width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispLL.DataAlign)}; /* hirizonal align */
    //{GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispLL.Font)};
    color: {GetRgbaString(child.DispLL.ForeColor)};
    //content: attr(data-text)"""";
}}
");
                return;
            }
            else
            {
                // Outside IE, border and background go on ::before, and the value text comes from
                // the element's data-text attribute through ::after.
                sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}::before {{
    border: {child.Disp.BorderSize}px solid {GetRgbaString(child.Disp.BorderColor)};
    background-color: {GetRgbaString(child.Disp.BackColor)};
}}
.{child.GetType().Name}#id{child.UID}::after {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.Disp.DataAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.Disp.Font)};
    color: {GetRgbaString(child.Disp.ForeColor)};
    content: attr(data-text)"""";
}}

.{child.GetType().Name}#id{child.UID}[data-state=""HH""]::before {{
    border: {child.DispHH.BorderSize}px solid {GetRgbaString(child.DispHH.BorderColor)};
    background-color: {GetRgbaString(child.DispHH.BackColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-state=""HH""]::after {{
    //width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispHH.DataAlign)}; /* hirizonal align */
    //{GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispHH.Font)};
    color: {GetRgbaString(child.DispHH.ForeColor)};
    //content: attr(data-text)"""";
}}

.{child.GetType().Name}#id{child.UID}[data-state=""H""]::before {{
    border: {child.DispH.BorderSize}px solid {GetRgbaString(child.DispH.BorderColor)};
    background-color: {GetRgbaString(child.DispH.BackColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-state=""H""]::after {{
    //width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispH.DataAlign)}; /* hirizonal align */
    //{GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispH.Font)};
    color: {GetRgbaString(child.DispH.ForeColor)};
    //content: attr(data-text)"""";
}}

.{child.GetType().Name}#id{child.UID}[data-state=""L""]::before {{
    border: {child.DispL.BorderSize}px solid {GetRgbaString(child.DispL.BorderColor)};
    background-color: {GetRgbaString(child.DispL.BackColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-state=""L""]::after {{
    //width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispL.DataAlign)}; /* hirizonal align */
    //{GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispL.Font)};
    color: {GetRgbaString(child.DispL.ForeColor)};
    //content: attr(data-text)"""";
}}

.{child.GetType().Name}#id{child.UID}[data-state=""LL""]::before {{
    border: {child.DispLL.BorderSize}px solid {GetRgbaString(child.DispLL.BorderColor)};
    background-color: {GetRgbaString(child.DispLL.BackColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-state=""LL""]::after {{
    //width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DispLL.DataAlign)}; /* hirizonal align */
    //{GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.DispLL.Font)};
    color: {GetRgbaString(child.DispLL.ForeColor)};
    //content: attr(data-text)"""";
}}

");
            }




            // キーボード入力対応(POS)
            if (RGPWorkspace.GetContext().Project.Model == ModelEnum.RGP6_N || RGPWorkspace.GetContext().Project.Model == ModelEnum.RGP6_N2)
            {
                // RGP6_N and RGP6_N2 only: the sub element from OutputHtml covers the display at
                // the same bounds, but it starts hidden and passes pointer events through.
                sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}sub {{
    
    left: {child.Bounds.Left}px; top: {child.Bounds.Top}px; width: {child.Bounds.Width}px; height: {child.Bounds.Height}px;
    background-size: {child.Bounds.Width}px {child.Bounds.Height}px;
    border-width: 0px;
    pointer-events: none;
    display: none;
}}
");
                // The input fills the sub box and, unlike other RGP elements, allows selection. It
                // uses the display's font, centered, on a yellow background.
                sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}sub > input{{
    user-select:all;
    -webkit-user-select:all;
    -ms-user-select: all;
    -moz-user-select:all;
    -khtml-user-select:all;
    -webkit-user-drag:all;
    -khtml-user-drag:all;
    width: {child.Bounds.Width}px; height: {child.Bounds.Height}px;
    background-size: {child.Bounds.Width}px {child.Bounds.Height}px;
    background-color: yellow;
    text-align: center;
    border-width: 0px;
    {GetFontStyleString(child.Disp.Font)};
}}
");
            }
        }

        /// <summary>
        /// With a text table, the element shows its data-text attribute through a single rule set.
        /// Without one, each Disps entry gets its own state rule with fixed text, selected by its
        /// data-disp-state index. Both paths turn off pointer events on the element.
        /// </summary>
        void OutputCssRGPTextList(WebGpX gpx, RGPScreen screen, RGPTextList child, StreamWriter sw, bool isIe)
        {
            if (child.EnableTextTable)
            {
                sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} {{
    background-color: {GetRgbaString(child.Disp.BackColor)};
    pointer-events: none;
}}");

                if (isIe)
                {
                    sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} > .BF_RGP {{
    border: {child.Disp.BorderSize}px solid {GetRgbaString(child.Disp.BorderColor)};
}}
.{child.GetType().Name}#id{child.UID} > .AF_RGP {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.Disp.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.Disp.Font)};
    color: {GetRgbaString(child.Disp.ForeColor)};
    content: attr(data-text)"""";
}}");
                }
                else
                {
                    sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}::before {{
    border: {child.Disp.BorderSize}px solid {GetRgbaString(child.Disp.BorderColor)};
}}");
                    sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}::after {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.Disp.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(child.Disp.Font)};
    color: {GetRgbaString(child.Disp.ForeColor)};
    content: attr(data-text)"""";
}}");
                }
            }
            else
            {
                // テキストテーブルを使用しない場合はタッチで文字列を表示させるために2つ書く
                for (int i = 0; i < child.Disps.Length; i++)
                {
                    // For example, two Disps give states 0 and 1, each with its own background,
                    // border, font, color and quoted text.
                    var disp = child.Disps[i];
                    sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""] {{
    background-color: {GetRgbaString(disp.BackColor)};
    pointer-events: none;
}}");
                    // Unlike the lamp rules, the IE branch here also writes the content value on
                    // .AF_RGP.
                    if (isIe)
                    {
                        sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""] > .BF_RGP {{
    border: {disp.BorderSize}px solid {GetRgbaString(disp.BorderColor)};
}}
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""] > .AF_RGP {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(disp.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(disp.Font)};
    color: {GetRgbaString(disp.ForeColor)};
    content: ""{disp.Text}"";
}}");
                    }
                    else
                    {
                        sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""]::before {{
    border: {disp.BorderSize}px solid {GetRgbaString(disp.BorderColor)};
}}");
                        sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-state=""{i}""]::after {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(disp.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(TextVAlign.Middle)}; /* vertical align */
    {GetFontStyleString(disp.Font)};
    color: {GetRgbaString(disp.ForeColor)};
    content: ""{disp.Text}"";
}}");
                    }
                }

            }
        }

        /// <summary>
        /// Gauges get only a background and a border; their drawing is the resource markup written
        /// by OutputHtml.
        /// </summary>
        void OutputCssRGPGauge(WebGpX gpx, RGPScreen screen, RGPGauge child, StreamWriter sw)
        {
            sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} {{
    background-color: {GetRgbaString(child.Disp.BackColor)};
    border: {child.Disp.BorderSize}px solid {GetRgbaString(child.Disp.BorderColor)};
}}");
        }

        /// <summary>
        /// The rectangle's fill becomes the background and its line becomes the border. A fully
        /// transparent fill turns off pointer events, so touches reach the parts beneath.
        /// </summary>
        void OutputCssRGPShapeRect(WebGpX gpx, RGPScreen screen, RGPShapeRect child, StreamWriter sw)
        {
            sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} {{
    background-color: {GetRgbaString(child.DisplayData.FillColor)};
    border: {child.DisplayData.LineSize}px solid {GetRgbaString(child.DisplayData.LineColor)};
    {GetPointerEvents(child.DisplayData.FillColor.A)}
}}");
        }

        /// <summary>
        /// Same as the rectangle plus a 50% border-radius, which rounds the box into an ellipse.
        /// </summary>
        void OutputCssRGPShapeCircle(WebGpX gpx, RGPScreen screen, RGPShapeCircle child, StreamWriter sw)
        {
            sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} {{
    background-color: {GetRgbaString(child.DisplayData.FillColor)};
    border: {child.DisplayData.LineSize}px solid {GetRgbaString(child.DisplayData.LineColor)};
    border-radius: 50%;
    {GetPointerEvents(child.DisplayData.FillColor.A)}
}}");
        }

        /// <summary>
        /// Path boxes let the SVG draw past their bounds, so strokes outside Bounds stay visible.
        /// The boxes never take pointer events.
        /// </summary>
        void OutputCssRGPShapePath(WebGpX gpx, RGPScreen screen, RGPShapePath child, StreamWriter sw)
        {
            sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} {{
    overflow: visible; /* SVGをはみ出して表示させる */
    pointer-events: none;
}}
.{child.GetType().Name}#id{child.UID} > svg {{
    position: absolute;
    overflow: visible; /* Pathをはみ出して表示させる */
}}");
        }

        /// <summary>
        /// Text shapes clip to their box and ignore pointer events. In IE the .AF_RGP layer gets
        /// only style, and OutputJs sets its text. Elsewhere the text is CSS content or, with
        /// PictureText, an image behind :before.
        /// </summary>
        void OutputCssRGPShapeText(WebGpX gpx, RGPScreen screen, RGPShapeText child, StreamWriter sw, bool isIe)
        {
            sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} {{
    background-color: {GetRgbaString(child.DisplayData.BackColor)};
    overflow: hidden;
    pointer-events: none;
}}");

            if (isIe)
            {
                sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}  > .BF_RGP  {{
    border: {child.DisplayData.BorderSize}px solid {GetRgbaString(child.DisplayData.BorderColor)};
}}
.{child.GetType().Name}#id{child.UID} > .AF_RGP {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DisplayData.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(child.DisplayData.TextVAlign)}; /* vertical align */
    {GetFontStyleString(child.DisplayData.Font)};
    color: {GetRgbaString(child.DisplayData.ForeColor)};
}}");
            }
            else
            {
                // javascriptのHTMLElement.innerTextで文字列の挿入はしない
                if (!child.PictureText)
                {
                    sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}::before {{
    border: {child.DisplayData.BorderSize}px solid {GetRgbaString(child.DisplayData.BorderColor)};
}}");

                    sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}::after {{
    width: {child.Bounds.Width}px;
    text-align: {GetTextAlignString(child.DisplayData.TextAlign)}; /* hirizonal align */
    {GetTextVAlignString(child.DisplayData.TextVAlign)}; /* vertical align */
    {GetFontStyleString(child.DisplayData.Font)};
    color: {GetRgbaString(child.DisplayData.ForeColor)};
    content: ""{child.DisplayData.Text}"";
}}");
                }
                else
                {
                    sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}:before {{
    background-color: {GetRgbaString(child.DisplayData.BackColor)};
    background-image: url(""{gpx.OutputImageFile(child.DisplayData, child, screen.UID)}"");
    border: {child.DisplayData.BorderSize}px solid {GetRgbaString(child.DisplayData.BorderColor)};
    background-repeat: no-repeat;
}}");
                }
            }
        }

        /// <summary>
        /// Picture parts get background color, image and border on the element itself, and anything
        /// beyond the box is clipped.
        /// </summary>
        void OutputCssRGPShapePicture(WebGpX gpx, RGPScreen screen, RGPShapePicture child, StreamWriter sw)
        {
            sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} {{
    background-color: {GetRgbaString(child.DisplayData.BackColor)};
    background-image: url(""{gpx.OutputImageFile(child.Image, screen.UID)}"");
    border: {child.DisplayData.BorderSize}px solid {GetRgbaString(child.DisplayData.BorderColor)};
    overflow: hidden;
}}");
        }

        /// <summary>
        /// Collects every scale at which this frame may be shown and writes one rule per distinct
        /// scale. The sources are: the frame's own Scale; FrameOpenAction scales on this screen's
        /// switches that target this frame; every TriggerActionChangeSubScreen scale on the screen,
        /// whatever its target; the screen's NextScale; and the NextScale of each non-dialog Window
        /// screen in the folder.
        /// </summary>
        void OutputCssRGPFrame(WebGpX gpx, RGPScreen screen, RGPFrame child, StreamWriter sw)
        {
            List<int> scales = new List<int>();
            //自分のポップアップをチェック
            scales.Add(child.Scale);

            // このフォルダのLampSwitchをチェック
            foreach (var rsw in screen.GetPartsList(true).Where(c => c is RGPLampSwitch).Cast<RGPLampSwitch>())
            {
                foreach (var action in rsw.SwitchAction)
                {
                    if (action is FrameOpenAction && (action as FrameOpenAction).Frame == child.UID)
                    {
                        scales.Add((action as FrameOpenAction).Scale);
                    }
                }
            }

            // このフォルダのトリガーをチェック
            foreach (RGPTrigger tr in screen.Triggers)
            {
                foreach (RGPTriggerAction act in tr.TriggerActions)
                {
                    if (act is TriggerActionChangeSubScreen)
                    {
                        var csc = act as TriggerActionChangeSubScreen;
                        scales.Add(csc.Scale);
                    }
                }
            }

            // このフォルダのScreenChangeExのScaleをチェック
            scales.Add(screen.NextScale);

            // このフォルダのScreenのScaleをチェック
            foreach (RGPScreen scrn in _folder.Screens.Children.Values)
            {
                if (scrn.ScreenType == ScreenTypeEnum.Window &&
                    scrn.IsDialog == false)
                {
                    scales.Add(scrn.NextScale);
                }
            }

            // Duplicates are removed and the list is sorted, so 100, 50, 100, 75 becomes 50, 75,
            // 100.
            scales = scales.Distinct().OrderBy(s => s).ToList();

            foreach (int scale in scales)
            {
                // Scale is a percentage. The box is enlarged by 100/scale and then shrunk back by
                // the transform, so it covers its design area while showing scaled content: Width
                // 400 at scale 50 gives width 800px and scale(0.5). Scrollbars are hidden, and the
                // @-moz-document block sets overflow to hidden. A scale of 0 would make the float
                // division give Infinity.
                sw.Write(
$@"
.{child.GetType().Name}#id{child.UID}[data-disp-scale=""{scale}""] {{
    overflow: auto;
    -webkit-overflow-scrolling: touch;
    -ms-overflow-style: none;

    width: {child.Width * 100f / scale}px; height: {child.Height * 100f / scale}px;
    transform-origin: 0 0;
    -moz-transform-origin: 0 0;
    -webkit-transform-origin: 0 0;
    -o-transform-origin: 0 0;
    -ms-transform-origin: 0 0;
	transform: scale({scale / 100f});
	-moz-transform: scale({scale / 100f});
	-webkit-transform: scale({scale / 100f});
	-o-transform: scale({scale / 100f});
	-ms-transform: scale({scale / 100f});
}}
@-moz-document url-prefix() {{
    .{child.GetType().Name}#id{child.UID}[data-disp-scale=""{scale}""] {{
        overflow: hidden;
    }}
}}

.{child.GetType().Name}#id{child.UID}[data-disp-scale=""{scale}""]::-webkit-scrollbar {{
    display: none;
}}

.{child.GetType().Name}#id{child.UID}[data-disp-scale=""{scale}""] > iframe {{
    width: 100%; height: 100%;
    display: block;
	border: none;

	transform: scale(1);
	-moz-transform: scale(1);
	-webkit-transform: scale(1);
	-o-transform: scale(1);
	-ms-transform: scale(1);
}}");
            }

            // プレビュー時はポップアップが存在しない
            if (this._isPreview)
            {
                // Only in preview does the frame element itself get a background and a border.
                sw.Write(
$@"
.{child.GetType().Name}#id{child.UID} {{
    background-color: {GetRgbaString(child.DisplayData.BackColor)};
    border: {child.DisplayData.BorderSize}px solid {GetRgbaString(child.DisplayData.BorderColor)};
}}");
            }
        }

        /// <summary>
        /// Writes the page script in this order: globals and image preloading, the writedevs table,
        /// the variables and expressions for this page, the RGPScreen object with folder, trigger,
        /// popup and screen settings, then one children.push per part that has script. Every push
        /// uses page, so the RGPScreen construction has to precede them.
        /// </summary>
        void OutputJs()
        {
            // popupTop stays 0 unless the folder enables the popup.
            int popup_y = 0;
            string popup_src = "''";
            int dlg_y = 0;
            if (_folder.EnablePopup)
                popup_y = _folder.PopupLocation.Y;
            // フォーム上のポップアップフレームを抽出
            foreach (var child in _screen.GetPartsList(true))
            {
                if (child is RGPFrame)
                {
                    RGPFrame frame = child as RGPFrame;
                    // Only the first Dialog-type frame in part order is used: its quoted UID
                    // becomes dlgframe and its Y becomes dlgTop.
                    if (frame.FrameType == FrameTypeEnum.Dialog)
                    {
                        // 最初のひとつだけ
                        popup_src = "'" + frame.UID + "'";
                        dlg_y = frame.Y;
                        break;
                    }
                }
            }

            using (StreamWriter so = new StreamWriter(_jsFile.Create()))
            {
                // Sets up the globals: the project language, resources and error texts, the media
                // stream library handle, an AudioContext where the browser offers one, the unit
                // model as RGP_UNIT, and the browser type. MSIE on an RGP6_N or RGP6_N2 unit is
                // sent to notsupport.html.
                so.Write(
                    $@"
// language
window.rgpLang = '{RGPWorkspace.GetContext().Project.ProjectLang.ToString()}';
// resorce
window.rgpRes = new RGPRes(window.rgpLang);
// init errors
initErrors(window.rgpLang);
// ipcam pipelines
const msl = window.mediaStreamLibrary;
// AudioContext
if (window.AudioContext || window.webkitAudioContext){{
    window.actx = new (window.AudioContext || window.webkitAudioContext)();
}}
// RGP UNIT
var RGP_UNIT = '{RGPWorkspace.GetContext().Project.Model.ToString()}';
// ブラウザ判別
var BWSR_TYPE = getBrowserType();
if (BWSR_TYPE==='MSIE' && (RGP_UNIT==='RGP6_N' || RGP_UNIT==='RGP6_N2')){{
    location.href='./notsupport.html';
}}
// 画像をプリロード
var images = [];
image_preload = function(e) {{
    let image = new Image();
	image.src = e;
    images.push(image);
}}
");
                // Preloads each image the shared context lists for this screen: the rows of
                // OutputImages whose SUID equals this UID, with one image_preload call per URL.
                foreach (DataRow dr in _gpx.OutputImages.Select(String.Format("SUID='{0}'", _screen.UID)))
                {
                    so.Write($@"{string.Format("image_preload('{0}');{1}", dr["URL"], Environment.NewLine)}");
                }

                // 書込みデバイステーブル
                so.Write(
                    $@"
// 書込みデバイステーブル
var writedevs = {{}};
");

                // Each pair becomes writedevs[No] = 'DevAddrString', keyed by the pair's number.
                if (_lstWriteDevs != null)
                {
                    foreach (SlvaveDevPair item in _lstWriteDevs)
                    {
                        so.Write(
                        $@"writedevs[{item.No}]='{item.DevAddrString}';{Environment.NewLine}");
                    }
                }

                List<string> variables = new List<string>();
                if (_valTable.ContainsKey(_pageno - 1))
                {
                    foreach (var vars in _valTable[_pageno - 1])
                    {
                        variables.Add(
                        $@"{{index: {vars.Key}, name: '{vars.Value}'}}");
                    }
                }

                // Variables for this page are looked up at _pageno - 1, so page 1 reads key 0.
                // With no entry the array stays empty; otherwise each variable becomes {index,
                // name}, with the name in single quotes.
                so.Write(
                    $@"
// Variables
let variables = [];");
                if (_valTable.ContainsKey(_pageno - 1))
                {
                    foreach (var vars in _valTable[_pageno - 1])
                    {
                        so.Write(
                        $@"
variables.push({string.Format("{{index: {0}, name: '{1}'}}", vars.Key, vars.Value)});");
                    }
                }

                so.Write(
                    $@"
// Expressions
let expressions = [];");
                // Expressions use the same page index. Each source is placed verbatim inside a try
                // block, so a runtime error leaves v undefined rather than stopping the script; a
                // syntax error in a source would still break the whole file.
                if (_expTable.ContainsKey(_pageno - 1))
                {
                    foreach (var express in _expTable[_pageno - 1])
                    {
                        so.Write(
                        $@"
expressions.push(
    {{
        name: '{express.Key}',
        func:   function(){{
                    let v;
                    try{{
                        v = {express.Value};
                    }}catch(e){{}};
                    return v;
                }}
    }}
);");
                    }
                }

                // Builds the page object. Booleans are lowercased into JavaScript literals,
                // missing monitor addresses become index -1 through ReadIndexString, and screen
                // UIDs go through ConfirmScreen. totalp counts the Screen-type entries in the
                // folder's first child collection. triggersFolder and triggersScreen are empty
                // arrays unless this screen is a Screen type.
                so.Write(
                    $@"
var page = new RGPScreen(
    '{_screen.UID}',
    {{
        // Folder
        name: '{_gpx.GpXDir.Name}',
        interval: {_folder.Interval},
        screenSync: '{_folder.ScreenSync}',

        // 2020
        triggersFolder: {TriggerString(_folder.Triggers)},
        triggersScreen: {TriggerString(_screen.Triggers)},

        // Popup
        enablePopup: {_folder.EnablePopup.ToString().ToLower()},
        readIndex: {ReadIndexString(_folder.PopupMonitorAddress)},
        screen: '{RGPWorkspace.ConfirmScreen(_folder.Screen, _folder.Children.Values[0] as RGPScreens)}', // UID
        popupTop: {popup_y},

        // ChangeScreenEx
        enableChgScreenEx: {_folder.EnableChgScreenEx.ToString().ToLower()},
        readIndexEx: {ReadIndexString(_folder.ChgScreenMonitorAddres)},
        nextScreen: '{_screen.NextScreen}',
        nextScale:{_screen.NextScale},

        // Screen
        no: {_pageno},
        // Total PageCount
        totalp: {_folder.Children.Values[0].Children.Values.Count(n => (n as RGPScreen).ScreenType == ScreenTypeEnum.Screen)},
        bgImgNo: {_screen.BackgroundImage.Number},

        // Dialog
        dlgframe: {popup_src},
        dlgTop: {dlg_y},

        // variables and expressions
        variables: variables,
        expressions: expressions
    }}
);
");

                // With the popup enabled, the page gets a child frame with id popup, matching the
                // #idpopup element from OutputHtml. It reads PopupMonitorAddress and uses the
                // folder's screen UID, as stored, as src.
                if (_folder.EnablePopup)
                {
                    // Requests the RGPFrame script again; its tag is already in the HTML.
                    _gpx.OutputJsFile("RGPFrame", null);

                    so.Write(
                        $@"
page.children.push(new RGPFrame(
    'popup',
    {{
        frameType: 'Popup',
        frameAction: 'Device',
        screenChangeAction: 'ChangeScreen',
        readIndex: {ReadIndexString(_folder.PopupMonitorAddress)},
        src: '{_folder.Screen}'
    }}
));");
                }

                // Registers parts with the same kind of type dispatch as the CSS. Rectangles,
                // circles, lines, paths and groups get no script entry.
                foreach (var child in _children)
                {
                    if (child is RGPLampSwitch)
                    {
                        OutputJsRGPLampSwitch(_gpx, _screen, child as RGPLampSwitch, so);
                    }
                    else if (child is RGPNumericDisplay)
                    {
                        OutputJsRGPNumericDisplay(_gpx, _screen, child as RGPNumericDisplay, so);
                    }
                    else if (child is RGPTextList)
                    {
                        OutputJsRGPTextList(_gpx, _screen, child as RGPTextList, so);
                    }
                    else if (child is RGPGauge)
                    {
                        OutputJsRGPGauge(_gpx, _screen, child as RGPGauge, so);
                    }
                    else if (child is RGPFrame)
                    {
                        OutputJsRGPFrame(_gpx, _screen, child as RGPFrame, so);
                    }
                    else if (child is RGPShapeText)
                    {
                        // The IE stylesheet gives text shapes no CSS content, so under MSIE the
                        // script sets the .AF_RGP innerText directly. The text is placed in single
                        // quotes as it stands.
                        so.Write(
                        $@"
if (BWSR_TYPE==='MSIE') document.querySelector('#id{child.UID}').querySelector('.AF_RGP').innerText='{(child as RGPShapeText).Text}';");
                    }
                    else if (child is RGPShapePicture)
                    {
                        OutputJsRGPPicture(_gpx, _screen, child as RGPShapePicture, so);
                    }
                    else if (child is IAddinParts)
                    {
                        // Addin parts supply their own script text.
                        so.Write((child as IAddinParts).GetJSString());
                    }
                }
            }
        }


        /// <summary>
        /// Registers a lamp/switch. The options literal is written in pieces: each optional section
        /// starts with a comma to continue it, and the final write closes it. Image numbers are
        /// always sent, both for the lamp states and for norm plus toutched.
        /// </summary>
        void OutputJsRGPLampSwitch(WebGpX gpx, RGPScreen screen, RGPLampSwitch child, StreamWriter sw)
        {
            gpx.OutputJsFile(child.GetType().Name, null);
            sw.Write(
$@"
page.children.push(new RGPLampSwitch(
    '{child.UID}',
    {{
        enableLamp: {child.EnableLamp.ToString().ToLower()},
        enableSwitch: {child.EnableSwitch.ToString().ToLower()},
        imgNosLP: [{WebContents.dispsImg(child.LampDisps)}],
        imgNosSW: [{WebContents.dispsImg(new Disp[] { child.DispNorm, child.DispToutched })}]

");
            // Lamp section: the monitor type and condition, the bit read indexes sorted by
            // ReadIndex, the word read index, and the text of every lamp state.
            if (child.EnableLamp)
            {
                sw.Write(
                    $@",

        // Lamp
        monitorType: '{child.MonitorType}',
        stateCondition: '{child.StateCondition}',
        bitReadIndexes: [{string.Join(", ", child.MonitorAddressBit.OrderBy(addr => addr.ReadIndex).Select(addr => ReadIndexString(addr)))}],
        wordReadIndex: {ReadIndexString(child.MonitorAddressWord)},
        textList: [{WebContents.dispsText(child.LampDisps)}]");
            }

            // A switch without a lamp still needs texts, which are taken from norm and toutched in
            // that order.
            if (!child.EnableLamp && child.EnableSwitch)
            {
                sw.Write(
                    $@",
        textList: [{WebContents.dispsText(new Disp[] { child.DispNorm, child.DispToutched })}]");
            }

            // Switch section. In preview both delays are forced to 0 and the action list is empty.
            if (child.EnableSwitch)
            {
                int offDelay = _isPreview ? 0 : child.OffDelay;
                int onDelay = _isPreview ? 0 : child.OnDelay;
                sw.Write(
                    $@",

        // Switch
        beep: {child.Beep.ToString().ToLower()},
        enableInterlock: {child.EnableInterlock.ToString().ToLower()},
        interlockCondition: '{child.InterlockCondition}',
        interlockIndex: {child.GetInterlockAddresse()?.InterlockIndex ?? -1},
        offDelay: {offDelay},
        onDelay: {onDelay},");

                if (_isPreview)
                {
                    sw.Write(
                        $@"
        switchAction: []");
                }
                else
                {
                    // Actions are copied up to and including the first ScreenChangeAction, so Bit,
                    // ScreenChange, Word sends only Bit and ScreenChange.
                    List<SwitchAction> swAction = new List<SwitchAction>();
                    foreach (var sa in child.SwitchAction)
                    {
                        swAction.Add(sa);
                        if (sa is ScreenChangeAction) break; // 画面遷移以降のアクションは実行しない
                    }

                    // Each action becomes an object tagged with its type. A missing bit target
                    // gives writeIndex -1, and a word action without a source reports the target's
                    // data type. Screen and frame references go through ConfirmScreen and
                    // ConfirmFrame. An unknown type gives an empty string, which leaves an empty
                    // slot between the commas of the array.
                    sw.Write(
$@"

        switchAction: [{string.Join(",", swAction.Select(sa =>
                        {
                            switch (sa.SwitchActionType)
                            {
                                case SwitchActionType.BitAction:
                                    BitAction bi = sa as BitAction;
                                    return $@"
            {{
                switchActionType: '{SwitchActionType.BitAction}',
                bitActionType: '{bi.BitActionType}',
                readIndex: {ReadIndexString(bi.TargetAddress)},
                writeIndex: {bi.TargetAddress?.WriteIndex ?? -1}
            }}";
                                case SwitchActionType.WordAction:
                                    WordAction wo = sa as WordAction;
                                    return $@"
            {{
                switchActionType: '{SwitchActionType.WordAction}',
                wordActionType: '{wo.WordActionType}',
                srcReadIndex: {ReadIndexString(wo.SourceAddress)},
                srcDataType: '{wo.SourceAddress?.AccessType ?? wo.TargetAddress.AccessType}',
                tgtReadIndex: {ReadIndexString(wo.TargetAddress)},
                tgtDataType: '{wo.TargetAddress.AccessType}',
                writeIndex: {wo.TargetAddress.WriteIndex},
                writeValue: {wo.WriteValue}
            }}";
                                case SwitchActionType.ScreenChangeAction:
                                    ScreenChangeAction ch = sa as ScreenChangeAction;
                                    return $@"
            {{
                switchActionType: '{SwitchActionType.ScreenChangeAction}',
                screenChangeActionType: '{ch.ScreenChangeActionType}',
                screen: '{RGPWorkspace.ConfirmScreen(ch.Screen, screen.Parent as RGPScreens)}',
                screenNo: {ch.ScreenNo},
                url: '{ch.URL}',
                screenTarget: '{ch.ScreenTarget}'
            }}";
                                case SwitchActionType.FrameOpenAction:
                                    FrameOpenAction fo = sa as FrameOpenAction;
                                    return $@"
            {{
                switchActionType: '{SwitchActionType.FrameOpenAction}',
                frame: '{RGPWorkspace.ConfirmFrame(fo.Frame, screen)}',
                screenChangeActionType: '{fo.ScreenChangeActionType}',
                screen: '{RGPWorkspace.ConfirmScreen(fo.Screen, screen.Parent as RGPScreens)}',
                screenNo: {fo.ScreenNo},
                url: '{fo.URL}',
                scale: {fo.Scale}
            }}";
                                case SwitchActionType.FrameCloseAction:
                                    FrameCloseAction fc = sa as FrameCloseAction;
                                    return $@"
            {{
                switchActionType: '{SwitchActionType.FrameCloseAction}',
                frame: '{RGPWorkspace.ConfirmFrame(fc.Frame, screen)}'
            }}";
                                case SwitchActionType.WebApiAction:
                                    WebApiAction web = sa as WebApiAction;
                                    var fmt = $@"
            {{
                switchActionType: '{SwitchActionType.WebApiAction.ToString()}',
                httpMethodType: '{web.HttpMethodType}',
                parameterString: '{web.ParameterString}',
                uri: '{web.Uri}'
                
            }}";
                                    return fmt;
                                default:
                                    return "";
                            }
                        }))}
        ]");
                }
            }

            // Closes the options literal and the push call opened at the start.
            sw.Write(
$@"
    }}
));");
        }

        /// <summary>
        /// Registers a numeric display with its scaling, input, interlock and alarm settings.
        /// limitF and limitD both get the same formatted maximum and minimum, and interlockIndex is
        /// -1 when there is no interlock address.
        /// </summary>
        void OutputJsRGPNumericDisplay(WebGpX gpx, RGPScreen screen, RGPNumericDisplay child, StreamWriter sw)
        {
            gpx.OutputJsFile(child.GetType().Name, null);
            sw.Write(
$@"
page.children.push(new RGPNumericDisplay(
    '{child.UID}',
    {{
        enableScaling: {child.EnableScaling.ToString().ToLower()},
        scaleCoefficient: {child.ScaleCoefficient},
        scaleOffset: {child.ScaleOffset},
        decimalPlace: {child.DecimalPlace},
        fixedPoint: {child.FixedPoint},
        scalingType: '{child.ScalingType}',
        zb: {child.Zb},
        sb: {child.Sb},
        zr: {child.Zr},
        sr: {child.Sr},
        readIndex: {ReadIndexString(child.MonitorAddress)},
        writeIndex: {child.MonitorAddress.WriteIndex},

        dataType: '{child.DataType}',
        enableInput: {child.EnableInput.ToString().ToLower()},
        enableInterlock: {child.EnableInterlock.ToString().ToLower()},
        interlockCondition: '{child.InterlockCondition}',
        interlockIndex: {child.GetInterlockAddresse()?.InterlockIndex ?? -1},
        enableInputRange: {child.EnableInputRange.ToString().ToLower()},
        limitF: {{ maxValue: {child.FormatedMax()}, minValue: {child.FormatedMin()}}},
        limitD: {{ maxValue: {child.FormatedMax()}, minValue: {child.FormatedMin()}}},
        model: '{RGPWorkspace.GetContext().Project.Model.ToString()}',
        enableHH: {child.EnableHH.ToString().ToLower()},
        enableH: {child.EnableH.ToString().ToLower()},
        enableL: {child.EnableL.ToString().ToLower()},
        enableLL: {child.EnableLL.ToString().ToLower()},
        hh: {child.HH},
        h: {child.H},
        l: {child.L},
        ll: {child.LL}
    }}
));");
        }

        /// <summary>
        /// Registers a text list. With a text table, the textList array is empty and the table
        /// number is sent; otherwise textList holds the text of each Disps entry.
        /// </summary>
        void OutputJsRGPTextList(WebGpX gpx, RGPScreen screen, RGPTextList child, StreamWriter sw)
        {
            gpx.OutputJsFile(child.GetType().Name, null);
            sw.Write(
$@"
page.children.push(new RGPTextList(
    '{child.UID}',
    {{
        enableTextTable: {child.EnableTextTable.ToString().ToLower()},
        tableNo: {child.TableNo},
        textListNum: {child.Disps.Length},
        readIndex: {ReadIndexString(child.MonitorAddress)},
        textList: [{(child.EnableTextTable ? "" : WebContents.dispsText(child.Disps))}]
    }}
));");
        }

        /// <summary>
        /// Registers a gauge. Its D and F threshold and limit pairs are sent as they stand, and its
        /// colors as rgb() without alpha.
        /// </summary>
        void OutputJsRGPGauge(WebGpX gpx, RGPScreen screen, RGPGauge child, StreamWriter sw)
        {
            gpx.OutputJsFile(child.GetType().Name, null);
            sw.Write(
$@"
page.children.push(new RGPGauge(
    '{child.UID}',
    {{
        gaugeType: '{child.GaugeType}',
        dataType: '{child.DataType}',
        enableH: {child.EnableH.ToString().ToLower()},
        enableHH: {child.EnableHH.ToString().ToLower()},
        enableL: {child.EnableL.ToString().ToLower()},
        enableLL: {child.EnableLL.ToString().ToLower()},
        HD: {child.HD},
        HF: {child.HF},
        HHD: {child.HHD},
        HHF: {child.HHF},
        LD: {child.LD},
        LF: {child.LF},
        LLD: {child.LLD},
        LLF: {child.LLF},
        maxD: {child.MaxD},
        maxF: {child.MaxF},
        minD: {child.MinD},
        minF: {child.MinF},
        readIndex: {ReadIndexString(child.MonitorAddress)},
        colorIndicator: '{GetRgbString(child.IndicatorColor)}',
        colorLH: '{GetRgbString(child.LHColor)}',
        colorLLHH: '{GetRgbString(child.LLHHColor)}'
    }}
));");
        }

        /// <summary>
        /// Registers a frame with its current and initial source settings. Both screen UIDs are
        /// checked by ConfirmScreen against this screen's parent collection.
        /// </summary>
        void OutputJsRGPFrame(WebGpX gpx, RGPScreen screen, RGPFrame child, StreamWriter sw)
        {
            gpx.OutputJsFile(child.GetType().Name, null);
            sw.Write(
$@"
page.children.push(new RGPFrame(
    '{child.UID}',
    {{
        frameType: '{child.FrameType}',
        frameAction: '{child.FrameAction}',
        screenChangeAction: '{child.ScreenChangeAction}',
        readIndex: {ReadIndexString(child.MonitorAddress)},
        src: '{RGPWorkspace.ConfirmScreen(child.Src, screen.Parent as RGPScreens)}',
        uri: '{child.Uri}',
        screenChangeActionInit: '{child.ScreenChangeActionInit}',
        srcInit: '{RGPWorkspace.ConfirmScreen(child.SrcInit, screen.Parent as RGPScreens)}',
        uriInit: '{child.UriInit}'
    }}
));");
        }

        /// <summary>
        /// Registers a picture with its picture-table flag, monitor address and image number.
        /// </summary>
        void OutputJsRGPPicture(WebGpX gpx, RGPScreen screen, RGPShapePicture child, StreamWriter sw)
        {
            gpx.OutputJsFile(child.GetType().Name, null);
            sw.Write(
$@"
page.children.push(new RGPShapePicture(
    '{child.UID}',
    {{
        usePictureTable: {child.UsePictureTable.ToString().ToLower()},
        readIndex: {ReadIndexString(child.MonitorAddress)},
        imageNo: {child.Image.Number}
    }}
));");
        }

        /// <summary>
        /// Maps the alignment to a CSS text-align value; any unlisted value falls back to left.
        /// </summary>
        static string GetTextAlignString(TextAlign textAlign)
        {
            switch (textAlign)
            {
                case TextAlign.Right:
                    return "right";
                case TextAlign.Left:
                    return "left";
                case TextAlign.Center:
                    return "center";
                default:
                    return "left";
            }
        }

        /// <summary>
        /// Returns the vertical placement declarations without a trailing semicolon, because the
        /// caller's template adds it.
        /// </summary>
        static string GetTextVAlignString(TextVAlign textAlign)
        {
            switch (textAlign)
            {
                case TextVAlign.Top:
                    return "top: 0";
                case TextVAlign.Bottom:
                    return "bottom: 0";
                case TextVAlign.Middle:
                    // Centering: top 50% puts the text layer's top edge at mid-height, and
                    // translate(0, -50%) lifts it by half its own height.
                    return "top: 50%; -webkit-transform: translate(0, -50%); transform: translate(0, -50%)";
                default:
                    return "top: 0";
            }
        }

        /// <summary>
        /// Alpha is dropped: R 10, G 20, B 30 gives rgb(10, 20, 30) whatever the alpha.
        /// </summary>
        static string GetRgbString(Color color)
        {
            return String.Format(String.Format("rgb({0}, {1}, {2})", color.R, color.G, color.B));
        }

        /// <summary>
        /// For example, A 128, R 255, G 0, B 0 gives rgba(255, 0, 0, 0.5).
        /// </summary>
        static string GetRgbaString(Color color)
        {
            return String.Format(String.Format("rgba({0}, {1}, {2}, {3})", color.R, color.G, color.B, GetAlpha(color)));
        }

        /// <summary>
        /// For example, R 255, G 128, B 0 gives #FF8000. The SVG writer passes alpha separately as
        /// fill-opacity.
        /// </summary>
        static string GetSvgColorString(Color color)
        {
            return String.Format(String.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B));
        }

        /// <summary>
        /// Scales alpha to the range 0 to 1, rounded to two places: 255 gives 1, 128 gives 0.5
        /// (from 0.50196), and 1 gives 0 (from 0.0039).
        /// </summary>
        static double GetAlpha(Color color)
        {
            if (color.A != 0)
            {
                return Math.Round(color.A / 255f, 2);
            }
            return 0;
        }

        /// <summary>
        /// Builds a CSS font shorthand from a System.Drawing font: bold and italic first, then the
        /// size in points over Font.Height in pixels, then the quoted family name. Underline and
        /// strikeout add a text-decoration declaration. Example: a bold 12pt font with Height 16,
        /// family F and underline gives font: bold 12pt/16px "F"; text-decoration: underline.
        /// </summary>
        static string GetFontStyleString(Font font)
        {
            string ret = "font:";

            if (font.Bold) ret += $@" bold";
            if (font.Italic) ret += $@" italic";
            ret += $@" {font.Size}pt/{font.Height}px";
            ret += $@" ""{font.FontFamily.Name}""";

            if ((font.Underline == true) || (font.Strikeout == true))
            {
                ret += $@"; text-decoration:";
                if (font.Underline) ret = ret += $@" underline";
                if (font.Strikeout) ret = ret += $@" line-through";
            }

            return ret;
        }

        /// <summary>
        /// Only a fully transparent fill (alpha 0) disables pointer events; any other alpha returns
        /// nothing.
        /// </summary>
        static string GetPointerEvents(int a)
        {
            if (a == 0) return "pointer-events: none;";
            return "";
        }

        /// <summary>
        /// Builds the step attribute for the keyboard input in three cases: I32 data with decimals,
        /// scaled data that is not fixed-point with decimals, or fixed-point scaling with
        /// FixedPoint digits. Input disabled or no decimals gives an empty string. Example:
        /// DecimalPlace 3 pads two zeros, giving step="0.001".
        /// </summary>
        static string GetDecPlace(RGPNumericDisplay rgpParts)
        {
            string ret = "";
            // キーボード入力可
            if (rgpParts.EnableInput)
            {
                // Bin/BCD入力可
                if (rgpParts.DataType == RGPNumericDisplay.DataTypeEnum.I32 &&
                    rgpParts.DecimalPlace > 0)
                {
                    ret = "step=\"0." + new string('0', rgpParts.DecimalPlace - 1) + "1\"";
                }
                // スケーリング変換対象の入力可
                else if (rgpParts.EnableScaling &&
                    rgpParts.ScalingType != ScalingTypeEnum.Fixed_Point && rgpParts.DecimalPlace > 0)
                {
                    ret = "step=\"0." + new string('0', rgpParts.DecimalPlace - 1) + "1\"";
                }
                // 固定小数点演算入力可
                else if (rgpParts.EnableScaling && rgpParts.ScalingType == ScalingTypeEnum.Fixed_Point &
                    rgpParts.FixedPoint > 0)
                {
                    ret = "step=\"0." + new string('0', rgpParts.FixedPoint - 1) + "1\"";
                }
            }
            return ret;
        }

        // picture
        string PictureSave(RGPImage rgpImage)
        {
            // Given to addin parts as their picture callback: stores the image under this screen's
            // UID and returns the path from the shared context.
            return _gpx.OutputImageFile(rgpImage, this._screen.UID);
        }

        // ReadIndexString
        string ReadIndexString(DevAddress addr)
        {
            // Builds a JavaScript object literal for a device address. A null address gives index
            // -1 with an empty name and type, so the script always receives the same shape.
            string ret = "";
            if (addr != null)
            {
                ret = $@"{{index: {addr.ReadIndex.ToString()}, varname: '{addr.VariableName}', type: '{addr.AccessType.ToString()}'}}";
            }
            else
            {
                ret = "{index: -1, varname: '', type: ''}";
            }
            return ret;
        }

        // TriggerString
        string TriggerString(RGPTrigger[] trgs)
        {
            // Triggers are emitted only for Screen-type screens; every other screen type gets [].
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            if (_screen.ScreenType == ScreenTypeEnum.Screen)
            {
                string str = string.Join(", ", trgs.Select(v => TrgString(v as RGPTrigger)));
                sb.Append(str);
            }
            sb.Append("]");
            return sb.ToString();
        }

        // TrgString
        string TrgString(RGPTrigger trg)
        {
            // Serializes one trigger as a JavaScript object keyed by its runtime type name, adding
            // the fields that type needs before the actions array. Unlisted types get only type
            // and actions.
            StringBuilder sb = new StringBuilder();

            // object
            sb.Append("{");
            string trgType = trg.GetType().Name;
            sb.Append(string.Format("type: '{0}', ", trgType));
            switch (trgType)
            {
                case "OnCycle":
                    sb.Append(string.Format("interval: {0}, ", (trg as OnCycle).Interval));
                    break;
                case "OnTime":
                    // OnTime gets its time formatted as HH:mm:ss (for example 08:30:00), an id
                    // made of ONTIME_ plus ID and UID, and prev 0.
                    sb.Append(string.Format("time: '{0}', idTime: '{1}', prev: {2}, ", (trg as OnTime).Time.ToString("HH:mm:ss"), "ONTIME_" + trg.ID + "_" + trg.UID, "0"));
                    break;
                case "OnBit":
                    sb.Append(string.Format("turnOffAfterChange: {0}, ", (trg as OnBit).TurnOffAfterChange.ToString().ToLower()));
                    sb.Append(string.Format("readIndex: {0}, ", ReadIndexString((trg as OnBit).TriggerAddress)));
                    // writeIndex is sent only when the bit is to be turned off after the change.
                    if ((trg as OnBit).TurnOffAfterChange)
                    {
                        sb.Append(string.Format("writeIndex: {0}, ", (trg as OnBit).TriggerAddress.WriteIndex));
                    }
                    break;
                case "OnPageOpen":
                    break;
                case "OnPageClose":
                    break;
                default:
                    break;
            }
            // Every field before this one ends with a comma and a space, so actions always follows
            // validly, whatever fields came first.
            sb.Append(string.Format("actions: [{0}] ",
                string.Join(", ",
                trg.TriggerActions.Select(a => TrgActionString((RGPTriggerAction)a)))));
            sb.Append("}");

            return sb.ToString();
        }

        // TrgActionString
        string TrgActionString(RGPTriggerAction act)
        {
            // Serializes one trigger action. A change-screen action adds its screen; a sub-screen
            // change adds screen, target and scale; any other type gives only its type name.
            StringBuilder sb = new StringBuilder();

            string type = act.GetType().Name;
            sb.Append("{");
            sb.Append(string.Format("type: '{0}', ", type));
            switch (type)
            {
                case "TriggerActionChangeScreen":
                    sb.Append(string.Format("screen: '{0}' ", (act as TriggerActionChangeScreen).Screen));
                    break;
                case "TriggerActionChangeSubScreen":
                    sb.Append(string.Format("screen: '{0}', ", (act as TriggerActionChangeSubScreen).Screen));
                    sb.Append(string.Format("target: '{0}', ", (act as TriggerActionChangeSubScreen).Target));
                    sb.Append(string.Format("scale: {0} ", (act as TriggerActionChangeSubScreen).Scale));
                    break;
                default:
                    break;
            }
            sb.Append("}");

            return sb.ToString();
        }

        // main screen class
        string PicTableClass(RGPImage img)
        {
            // Returns an empty string for every image, so the markup gets no extra attribute from
            // it.
            string ret = "";

            return ret;
        }

        // sub parts class
        string PicTableClass(RGPParts parts)
        {
            // Picks the image that stands for the part: the first lamp state for a lamp, the norm
            // display for a switch-only part, or the picture's image. The image overload above
            // turns that image into an empty string. Other parts, and lamp/switch parts with both
            // features off, also give an empty string.
            string ret = "";
            if (parts is RGPLampSwitch)
            {
                RGPLampSwitch rls = parts as RGPLampSwitch;
                if (rls.EnableLamp)
                {
                    ret = PicTableClass(rls.LampDisps[0].Image);
                }
                else if (rls.EnableSwitch)
                {
                    ret = PicTableClass(rls.DispNorm.Image);
                }
            }
            else if (parts is RGPShapePicture)
            {
                ret = PicTableClass((parts as RGPShapePicture).Image);
            }

            return ret;
        }
    }
}
