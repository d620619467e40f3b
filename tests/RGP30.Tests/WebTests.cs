/*
 * Builds the web contents of a prepared project with WebContents.Build and PreviewBuild, then
 * checks what lands under the workspace's contents folder: per-screen pages and scripts in GP1,
 * the screen table, scan lists, pictures and Slave.xml. NewProject prepares every test's project:
 * station 1 gets the MELiQF driver code, and GP1 gets two screens, the first with one part of each
 * kind and the second with one numeric display. One test runs a built page's scripts under node
 * against a minimal document and compares the shown texts with the designer's own parts. Others
 * reach the build through FMain's Build menu and the address dialog.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPObject.UI;
using belnofen.rgp30.RGPUtil;
using belnofen.rgp30.designer.Web;
using belnofen.rgp30.designer.Windows;
using Xunit;

namespace RGP30.Tests
{
    /// <summary>
    /// Tool > Build and Tool > Preview of the designer (FMain): WebContents writes the web contents
    /// of the project in the workspace, as the panel unit serves them.
    /// </summary>
    [Collection("Drivers")]
    public class WebTests
    {
        /// <summary>
        /// The driver code written into station 1's driver.
        /// </summary>
        const int MELiQF = 0x20001;

        /// <summary>
        /// The Drivers collection fixture is injected only so that it exists before these tests;
        /// nothing from it is used here.
        /// </summary>
        public WebTests(DriverFolder drivers) { }

        /// <summary>A new project whose station 1 is an MELiQF PLC, with two screens in GP1.</summary>
        static RGPWorkspace NewProject(out RGPScreen s1, out RGPScreen s2)
        {
            // Values[1] of the devices is the one these tests call station 1; its driver code is
            // set before any part is added.
            var ws = TestHost.NewProject();
            ((RGPDevice)ws.Project.Devices.Children.Values[1]).Driver.DriverCode = MELiQF;
            // Folders[0] is GP1; AddScreen returns an ID that GetScreenFromID turns back into the
            // screen, and adding Main1 before Main2 makes them page1 and page2 in the built file
            // names.
            var screens = ws.Project.Applications.Folders[0].Screens;
            s1 = RGPWorkspace.GetScreenFromID(screens.AddScreen("Main1", ScreenTypeEnum.Screen));
            s2 = RGPWorkspace.GetScreenFromID(screens.AddScreen("Main2", ScreenTypeEnum.Screen));
            // Screen 1 gets a lamp, a switch, a numeric display, a text list, a gauge and a frame,
            // each with a script of its own, plus three shapes.
            var lamp = RGPLampSwitch.DefaultParts(s1, "LS0001", new Point(10, 10), 0, "SL_LAMP");
            s1.Add(lamp);
            s1.Add(RGPLampSwitch.DefaultParts(s1, "LS0002", new Point(80, 10), 0, "SL_SWITCH"));
            s1.Add(RGPNumericDisplay.DefaultParts(s1, "DD0001", new Point(10, 80), 0, new object[] { 0 }));
            s1.Add(RGPTextList.DefaultParts(s1, "DD0002", new Point(10, 130), 0, new object[] { 0 }));
            s1.Add(RGPGauge.DefaultParts(s1, "GG0001", new Point(200, 10), 0, new object[] { 0, "GG_METER" }));
            s1.Add(RGPShapeRect.DefaultParts(s1, "SP0001", new Point(10, 200), 0));
            s1.Add(RGPShapeCircle.DefaultParts(s1, "SP0002", new Point(80, 200), 0));
            s1.Add(RGPShapeText.DefaultParts(s1, "SP0006", new Rectangle(150, 200, 80, 30)));
            s1.Add(RGPFrame.DefaultParts(s1, "IF0007", new Rectangle(10, 300, 120, 120), 0, new object[] { "IF_FRAME" }));
            s2.Add(RGPNumericDisplay.DefaultParts(s2, "DD0001", new Point(10, 10), 0, new object[] { 0 }));
            return ws;
        }

        [Fact]
        public void Build_WritesPagesScanListAndSlaveXml()
        {
            var ws = NewProject(out var s1, out var s2);
            string contents = ws.GetContentsPath();

            // Build returns its error texts, and the array is empty on success; OutputSupportXML
            // is called with 80 to write Slave.xml at the contents root.
            var errors = WebContents.Build(contents, ws);
            RGPWorkspace.OutputSupportXML(contents, 80);

            Assert.True(errors.Length == 0, string.Join(" | ", errors));
            string gp1 = Path.Combine(contents, "GP1");
            // Pages are named page<number>_<UID>.html in GP1/html; a full build marks them with
            // _PREVIEW=0 and loads data.js with their page number.
            string page1 = File.ReadAllText(Path.Combine(gp1, "html", $"page1_{s1.UID}.html"));
            Assert.Contains("var _PREVIEW=0;", page1);
            Assert.Contains("data.js?page=1", page1);
            Assert.True(File.Exists(Path.Combine(gp1, "scripts", $"page2_{s2.UID}.js")));
            // Each part kind used has a non-empty script under its own name, as do main and the
            // bundled jQuery.
            foreach (var js in new[] { "main", "RGPScreen", "RGPLampSwitch", "RGPNumericDisplay", "RGPTextList", "RGPGauge", "RGPFrame", "jquery_3_3_1_min" })
            {
                Assert.True(new FileInfo(Path.Combine(gp1, "scripts", js + ".js")).Length > 0, js);
            }
            // folder.js keys Main2, the second page, under 1, and screen.tbl lists the page files
            // in screen order.
            Assert.Contains($"1: '{s2.UID}'", File.ReadAllText(Path.Combine(gp1, "scripts", "folder.js")));
            Assert.Equal(new[] { $"page1_{s1.UID}.html", $"page2_{s2.UID}.html" }, File.ReadAllLines(Path.Combine(gp1, "screen.tbl")));
            // the scan list of GP1 polls station 1, and the pictures are where pictbl.css points
            Assert.True(File.Exists(Path.Combine(gp1, "S1.xml")));
            Assert.True(Directory.Exists(Path.Combine(gp1, "Table", "images")));
            Assert.True(File.Exists(Path.Combine(gp1, "images", "favicon.ico")));
            Assert.True(File.Exists(Path.Combine(contents, "Slave.xml")));
        }

        /// <summary>The built page (its scripts run by node on a stand-in DOM and fed as main.js feeds
        /// them) shows each numeric display's value as the screen editor shows it, and the shown text
        /// typed in writes the same value back.</summary>
        [Fact]
        public void Build_NumericDisplayPage_ShowsTheDesignersTextAndWritesTypedTextBack()
        {
            var ws = NewProject(out var s1, out var s2);
            // Screen 2 gets two more displays, one scaled with two fixed-point digits and one of
            // Float type, so plain, fixed-point and real formatting are all covered.
            var fixedPoint = RGPNumericDisplay.DefaultParts(s2, "DD0002", new Point(10, 60), 0, new object[] { 0 });
            fixedPoint.EnableScaling = true;
            fixedPoint.ScalingType = ScalingTypeEnum.Fixed_Point;
            fixedPoint.FixedPoint = 2;
            var real = RGPNumericDisplay.DefaultParts(s2, "DD0003", new Point(10, 110), 0, new object[] { 0 });
            real.DataType = RGPNumericDisplay.DataTypeEnum.Float;
            s2.Add(fixedPoint);
            s2.Add(real);
            // All three take input, so each gets a write index; the expected lines follow this
            // list's order, so the page's children must come in the same order.
            var parts = s2.GetPartsList(false).Cast<RGPNumericDisplay>().ToArray();
            foreach (var p in parts) p.EnableInput = true;
            string contents = ws.GetContentsPath();
            Assert.Empty(WebContents.Build(contents, ws));

            string html = File.ReadAllText(Path.Combine(contents, "GP1", "html", $"page2_{s2.UID}.html"));
            // The page's own script tags give the files to run, except jQuery, media_stream and
            // main.js; the harness feeds page.update itself and stubs writing and the input dialog
            // in their place.
            var scripts = Regex.Matches(html, @"src=""\.\./scripts/([^""]+)""").Cast<Match>().Select(m => m.Groups[1].Value)
                .Where(f => !f.StartsWith("jquery") && !f.StartsWith("media_stream") && f != "main.js");
            string harness = Path.Combine(contents, "harness.js");
            // Getting an unknown element creates it, and each script runs in one shared context.
            // For raw 1234 and -42, all 16 data slots are filled, each child takes input (the
            // dialog returns the shown text unchanged), and the harness prints raw, uid, data-text
            // and the value written at the child's write index.
            File.WriteAllText(harness, @"
var vm = require('vm'), fs = require('fs'), path = require('path'), elms = {}, written = {};
global.window = global; global.navigator = { userAgent: 'Chrome/' }; global.addEventListener = function () {};
global.document = { addEventListener: function () {}, getElementById: function (id) {
    return elms[id] || (elms[id] = { a: {}, style: {}, addEventListener: function () {}, querySelector: function () { return null; },
        setAttribute: function (k, v) { this.a[k] = String(v); }, getAttribute: function (k) { return k in this.a ? this.a[k] : null; },
        removeAttribute: function (k) { delete this.a[k]; } }); } };
process.argv.slice(3).forEach(function (f) { vm.runInThisContext(fs.readFileSync(path.join(process.argv[2], f), 'utf8'), { filename: f }); });
window.rgpWrite = function (i, v) { written[i] = v; };
rgpInputDialog = function (title, text, done) { done(text); };
[1234, -42].forEach(function (raw) {
    page.update(new Array(16).fill(raw));
    page.children.forEach(function (c) { c.input(); console.log(raw + ' ' + c.uid + ' ' + c.elm.getAttribute('data-text') + ' ' + written[c.cfg.writeIndex]); });
});");
            // node gets the harness, the scripts folder and the script names; standard error joins
            // the output, so a script failure shows up in the comparison.
            var psi = new ProcessStartInfo("node", $"\"{harness}\" \"{Path.Combine(contents, "GP1", "scripts")}\" {string.Join(" ", scripts)}")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            string output;
            using (var node = Process.Start(psi))
            {
                output = node.StandardOutput.ReadToEnd() + node.StandardError.ReadToEnd();
                node.WaitForExit();
            }

            // Each expected line comes from setting the designer part's Value and refreshing its
            // view, in the same raw-then-part order; its last field is raw because typing the
            // shown text back must write that same value, e.g. the fixed-point text shown for 1234
            // must parse back to 1234.
            var expected = new[] { 1234, -42 }.SelectMany(raw => parts.Select(p =>
            {
                p.Value = raw;
                p.UpdatePartsView();
                return $"{raw} {p.UID} {p.DisplayData.Text} {raw}";
            }));
            Assert.Equal(string.Join("\n", expected), output.Trim());
        }

        [Fact]
        public void Build_Twice_RewritesTheFolder_WithTheSameFiles()
        {
            var ws = NewProject(out var s1, out var s2);
            string contents = ws.GetContentsPath();
            string stale = Path.Combine(contents, "GP1", "html", "stale.html");

            // The first build's hash list is saved, a stale page is dropped in, and the second
            // build must delete it and reproduce an identical hash list, as Compare expects after
            // a transfer.
            using (var t = new TempDir())
            {
                WebContents.Build(contents, ws);
                Assert.True(RGPHash.CreateHash(contents, t.File("project.hash")));
                File.WriteAllText(stale, "");
                var errors = WebContents.Build(contents, ws);

                Assert.True(errors.Length == 0, string.Join(" | ", errors));
                Assert.False(File.Exists(stale));
                // the hash list Compare takes after Transfer: the parts' own pictures are written alike
                Assert.True(RGPHash.CreateHash(contents, t.File("tmp.hash")));
                Assert.Equal(File.ReadAllText(t.File("project.hash")), File.ReadAllText(t.File("tmp.hash")));
            }
        }

        [Fact]
        public void BuildMenu_FailedCheck_ReportsTheFailureAndWritesNothing()
        {
            var ws = NewProject(out var s1, out var s2);
            // station 1 (MELiQF) has no D99999999
            ((RGPNumericDisplay)s2.GetPartsList(false)[0]).MonitorAddress.Address = 99999999;
            string contents = ws.GetContentsPath();
            string output;

            // FMain is made on the same workspace with the settings in the work folder, shown and
            // pumped once, then its Build handler is invoked by reflection; the output box is read
            // before the form is disposed.
            using (var main = new FMain(ws, TestHost.ConfigAt(Path.Combine(TestHost.WorkDir, "designer.cfg"))))
            {
                main.Show();
                Application.DoEvents();
                typeof(FMain).GetMethod("buildBToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, EventArgs.Empty });
                output = main.Controls.Find("richTextBox", true)[0].Text;
                ws.Project.Dirty = false;
            }

            // Both the has-error line and the build-failed line come from the designer's
            // resources, and the failed check must leave the contents folder missing or empty.
            var res = new System.Resources.ResourceManager("belnofen.rgp30.designer.Properties.Resources", typeof(FMain).Assembly);
            Assert.Contains(res.GetString("MSG_OUT_HAS_ERROR"), output);
            Assert.Contains(res.GetString("MSG_OUT_BUILD_FAILED"), output);
            Assert.False(Directory.Exists(contents) && Directory.EnumerateFileSystemEntries(contents).Any());
        }

        [Fact]
        public void Build_ScansTheFoldersPopupMonitorAddressAsABit()
        {
            var ws = NewProject(out var s1, out var s2);
            RGPFolder gp1 = ws.Project.Applications.Folders[0];
            // With the popup on, GP1's monitor address is set by picking entry 1 of the station
            // list in DDeviceAddress2, pressing OK and copying the dialog's address back.
            gp1.EnablePopup = true;
            // Station 1 picked in the address dialog, which offers its area for the address's type.
            using (var dlg = new DDeviceAddress2(null, gp1.PopupMonitorAddress.CopyAll(), false, false, false))
            {
                dlg.Show();
                ((ComboBox)dlg.Controls.Find("cmbConnectDriver", true).Single()).SelectedIndex = 1;
                ((Button)dlg.AcceptButton).PerformClick();
                gp1.PopupMonitorAddress = dlg.Address.CopyAll();
            }
            string contents = ws.GetContentsPath();

            var errors = WebContents.Build(contents, ws);

            Assert.True(errors.Length == 0, string.Join(" | ", errors));
            // The picked address is a bit address on S1, and in DEV_INPUT.xml the first DEVICE of
            // each of the two pages has Bit access.
            Assert.StartsWith("B/S1:", gp1.PopupMonitorAddress.ToString());
            // The folder's addresses are each page's first entries of the scan list.
            var pages = XDocument.Load(Path.Combine(contents, "GP1", "DEV_INPUT.xml")).Root.Elements("PAGE");
            Assert.Equal(new[] { "Bit", "Bit" }, pages.Select(p => p.Element("DEV").Element("DEVICE").Element("ACCESS").Value));
        }

        [Fact]
        public void PreviewBuild_WritesTheActiveScreenWithoutTheUnitsData()
        {
            var ws = NewProject(out var s1, out var s2);
            string contents = ws.GetContentsPath();

            // PreviewBuild returns the page's URL relative to the contents folder; a preview page
            // sets _PREVIEW=1 and loads neither data.js nor main.js, while the barcode folder and
            // NaN.svg are still written.
            string url = WebContents.PreviewBuild(contents, ws, s2);

            Assert.Equal($"GP1/html/page2_{s2.UID}.html", url);
            string page = File.ReadAllText(Path.Combine(contents, url));
            Assert.Contains("var _PREVIEW=1;", page);
            Assert.DoesNotContain("data.js", page);
            Assert.DoesNotContain("main.js", page);
            Assert.True(Directory.Exists(Path.Combine(contents, "GP1", "Table", "barcodes")));
            Assert.True(File.Exists(Path.Combine(contents, "GP1", "common", "NaN.svg")));
        }
    }
}
