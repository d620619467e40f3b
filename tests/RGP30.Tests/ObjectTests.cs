/*
 * Tests the project object model through the workspace that TestHost hands out. They cover saving
 * and reopening projects, checking a project, which parts each screen type accepts, the screen
 * clipboard, stored pictures and the support XML. Each test starts from Ws(), which gives a new
 * project in that workspace. Static workspace members, such as the clipboard and image store, are
 * used directly. Assertions read results from return codes, out messages or files the workspace
 * writes into a TempDir.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using belnofen.rgp30.RGPConfig;
using System.Xml;
using belnofen.rgp30.RGPArchive;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.designer.Web;
using Xunit;

namespace RGP30.Tests
{
    /// <summary>
    /// Sharing the "Drivers" collection with the other workspace tests makes xUnit run these one at
    /// a time instead of in parallel with them.
    /// </summary>
    [Collection("Drivers")]
    public class ObjectTests
    {
        /// <summary>
        /// TestHost.NewProject takes a lock, points the settings at a temp work folder and asserts
        /// that NewProject succeeded, so every test here begins with an unchanged new project.
        /// </summary>
        static RGPWorkspace Ws() => TestHost.NewProject();

        [Fact]
        public void NewProject_SaveAs_Open()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = Ws();
                RGPProject p = ws.Project;
                // A new project holds 33 devices and 8 application folders; the tests below rely
                // on this when they index Folders[0] and Devices.Children.Values[1].
                Assert.Equal(33, p.Devices.Children.Count);
                Assert.Equal(8, p.Applications.Folders.Length);
                RGPScreens scrs = p.Applications.Folders[0].Screens;
                // AddScreen returns the new screen's UID, not its name; the same UID finds the
                // screen again after the project is reopened.
                string uid = scrs.AddScreen("S1");
                RGPScreen scr = (RGPScreen)scrs.GetChildFromName(uid);
                // The order of this list matters: the reopened screen's children are compared with
                // it by name and by bounds, element by element.
                var parts = new List<RGPParts> {
                    RGPLampSwitch.DefaultParts(scr, "LS0001", new Point(10, 10), 0, "SL_LAMP"),
                    RGPNumericDisplay.DefaultParts(scr, "DD0001", new Point(100, 10), 0, new object[] { 0 }),
                    RGPTextList.DefaultParts(scr, "DD0002", new Point(100, 60), 0, new object[] { 0 }),
                    RGPGauge.DefaultParts(scr, "GG0001", new Point(200, 10), 0, new object[] { 0, "GG_TANK" }),
                    RGPShapeRect.DefaultParts(scr, "R1", new Point(10, 200), 0),
                    RGPShapeText.DefaultParts(scr, "T1", new Point(10, 300)),
                };
                // Children are keyed by each part's UID.
                foreach (var x in parts) scr.Children.Add(x.UID, x);
                // A device whose driver is not installed here is shown as n/a and keeps its code.
                RGPDevice dev = (RGPDevice)p.Devices.Children.Values[1];
                dev.Driver.DriverCode = 0x7f0001;
                Assert.Contains("n/a", dev.ToString());
                string path = t.File("p.rgp");
                string msg;
                // On failure SaveAsProject reports through msg, which Assert.True shows as the
                // failure text.
                bool ok = ws.SaveAsProject(path, out msg);
                Assert.True(ok, msg);
                Assert.True(File.Exists(path));
                // OpenProject returns 1 here for a saved project and 0 below for a path that does
                // not exist.
                Assert.Equal(1, ws.OpenProject(path));
                // Passing true lets the lookup search the whole project tree, since the screen
                // sits below a folder's Screens.
                RGPScreen scr2 = (RGPScreen)ws.Project.GetChildFromName(uid, true);
                Assert.NotNull(scr2);
                Assert.Equal(parts.Select(x => x.Name), scr2.Children.Values.Cast<RGPParts>().Select(x => x.Name));
                // After reloading, the first part's PID is the screen's UID, so the parent link is
                // rebuilt from the file.
                Assert.Equal(scr2.UID, scr2.Children.Values[0].PID);
                Assert.Equal(parts.Select(x => x.Bounds), scr2.Children.Values.Cast<RGPParts>().Select(x => x.Bounds));
                // The unknown driver code survives the save and reopen unchanged.
                Assert.Equal(0x7f0001, ((RGPDevice)ws.Project.Devices.Children.Values[1]).Driver.DriverCode);
                Assert.Equal(0, ws.OpenProject(t.File("none.rgp")));
            }
        }

        // A copied trigger has its own actions: editing the copy's leaves the source's as it was.
        [Fact]
        public void TriggerCopy_HasItsOwnActions()
        {
            // The copy constructor is under test; the source holds one change-screen action
            // targeting "A".
            var src = new OnCycle { TriggerActions = new RGPTriggerAction[] { new TriggerActionChangeScreen { Screen = "A" } } };
            var copy = new OnCycle(src);
            ((TriggerActionChangeScreen)copy.TriggerActions[0]).Screen = "B";
            Assert.Equal("A", ((TriggerActionChangeScreen)src.TriggerActions[0]).Screen);
        }

        /// <summary>
        /// CheckProject reports through a callback, one call per reason. The lock and the event let
        /// the test wait on those calls. A call with an empty uid marks the last report and
        /// releases the wait. If it does not come within 30 seconds the test fails. The reasons are
        /// returned in the order they arrived.
        /// </summary>
        static List<ReasonEnum> Check(RGPProject p)
        {
            var got = new List<ReasonEnum>();
            var done = new System.Threading.ManualResetEventSlim();
            p.CheckProject((r, uid, e) => { lock (got) got.Add(r); if (uid == "") done.Set(); });
            Assert.True(done.Wait(30000));
            return got;
        }

        [Fact]
        public void CanAddRange_TakesFramesAndScreenChangesOnBaseScreens_AndTheCloseSwitchOnDialogs()
        {
            RGPScreens scrs = Ws().Project.Applications.Folders[0].Screens;
            // Each AddScreen result is resolved straight away to the screen object.
            var screen = (RGPScreen)scrs.GetChildFromName(scrs.AddScreen("B1", ScreenTypeEnum.Screen));
            var window = (RGPScreen)scrs.GetChildFromName(scrs.AddScreen("W1", ScreenTypeEnum.Window));
            var dialog = (RGPScreen)scrs.GetChildFromName(scrs.AddScreen("D1", ScreenTypeEnum.Window));
            // As the project explorer does: the type is set after AddScreen.
            window.ScreenType = dialog.ScreenType = ScreenTypeEnum.Window;
            dialog.IsDialog = true;
            // check wraps CanAddRange for a single part: 0 means the part is accepted, and any
            // other value is a rejection; the message is ignored.
            Func<RGPScreen, RGPParts, int> check = (s, p) => { string msg; return s.CanAddRange(new[] { p }, out msg); };
            Func<RGPScreen, RGPParts> frame = s => RGPFrame.DefaultParts(s, "IF0007", new Rectangle(0, 0, 120, 120), 0, new object[] { "IF_FRAME" });
            Func<RGPScreen, string, RGPParts> sw = (s, type) => RGPLampSwitch.DefaultParts(s, "LS0002", Point.Empty, 0, type);

            // A base screen accepts a frame, a change-screen switch and a switch of type
            // SL_SW_FOPEN.
            Assert.Equal(0, check(screen, frame(screen)));
            Assert.Equal(0, check(screen, sw(screen, "SL_SW_CHGSCRN")));
            Assert.Equal(0, check(screen, sw(screen, "SL_SW_FOPEN")));
            // A plain window rejects a frame and a change-screen switch with the same code, 0x08.
            Assert.Equal(0x08, check(window, frame(window)));
            Assert.Equal(0x08, check(window, sw(window, "SL_SW_CHGSCRN")));
            // A base screen rejects a switch of type SL_SW_FCLOSE, while a window marked as a
            // dialog accepts it.
            Assert.Equal(0x08, check(screen, sw(screen, "SL_SW_FCLOSE")));
            Assert.Equal(0, check(dialog, sw(dialog, "SL_SW_FCLOSE")));
        }

        [Fact]
        public void CheckProject_ReportsABadAddress_AndSuccessWhenClean()
        {
            RGPWorkspace ws = Ws();
            RGPScreens scrs = ws.Project.Applications.Folders[0].Screens;
            RGPScreen scr = (RGPScreen)scrs.GetChildFromName(scrs.AddScreen("S1"));
            var dd = RGPNumericDisplay.DefaultParts(scr, "DD0001", new Point(10, 10), 0, new object[] { 0 });
            scr.Children.Add(dd.UID, dd);
            // A clean project yields exactly one report, Success.
            Assert.Equal(new List<ReasonEnum> { ReasonEnum.Success }, Check(ws.Project));
            // An unknown device code on the display's monitor address makes the check report
            // InvalidDriverParam, and HasError comes last.
            dd.MonitorAddress.Device.DeviceCode = 0x7fff;
            var got = Check(ws.Project);
            Assert.Contains(ReasonEnum.InvalidDriverParam, got);
            Assert.Equal(ReasonEnum.HasError, got.Last());
        }

        // The bits that BitNumber adds take the default bit address (a new DevAddress has a
        // zeroed device, which no driver knows).
        [Fact]
        public void BitNumber_GivesEachAddedBitTheDefaultBitAddress()
        {
            RGPWorkspace ws = Ws();
            ((RGPDevice)ws.Project.Devices.Children.Values[1]).Driver.DriverCode = 0x20001;   // MELSEC iQ-F
            RGPScreens scrs = ws.Project.Applications.Folders[0].Screens;
            RGPScreen scr = (RGPScreen)scrs.GetChildFromName(scrs.AddScreen("S1"));
            var ls = RGPLampSwitch.DefaultParts(scr, "LS0001", new Point(10, 10), 0, "SL_LAMP");
            // Raising BitNumber to 3 gives three entries, and each prints the same default
            // address.
            ls.BitNumber = 3;
            Assert.Equal(new[] { "B/S1:M0", "B/S1:M0", "B/S1:M0" }, ls.MonitorAddressBit.Select(a => a.ToString()));
        }

        [Fact]
        public void ScreenClipboard_CopiesAScreenWithItsParts()
        {
            RGPWorkspace ws = Ws();
            RGPScreens scrs = ws.Project.Applications.Folders[0].Screens;
            RGPScreen scr = (RGPScreen)scrs.GetChildFromName(scrs.AddScreen("S1"));
            var r = RGPShapeRect.DefaultParts(scr, "R1", new Point(10, 10), 0);
            scr.Children.Add(r.UID, r);
            // BeginCopyScreen must succeed before CopyScreen stores the screen's data.
            // GetClipboardList then lists exactly one stored entry.
            Assert.True(RGPWorkspace.BeginCopyScreen());
            RGPWorkspace.CopyScreen(0, scr.GetRGPData());
            var files = RGPWorkspace.GetClipboardList().Keys.ToArray();
            Assert.Single(files);
            // Pasting gives a screen with the same name but a new UID. Its rectangle comes back as
            // the single child of the data.
            RGPData data = RGPWorkspace.PasteScreen(files[0]);
            RGPScreen copy = (RGPScreen)data.GetRGPObject();
            Assert.Equal("S1", copy.Name);
            Assert.NotEqual(scr.UID, copy.UID);
            Assert.Single(data.Children);
            Assert.Equal(r.Name, ((RGPParts)data.Children[0].GetRGPObject()).Name);
        }

        [Fact]
        public void OpenProject_ZeroForABrokenFile_TwoForAnArchiveWithoutDatabase()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = Ws();
                // Five arbitrary bytes are not an archive, so OpenProject returns 0.
                File.WriteAllBytes(t.File("broken.rgp"), new byte[] { 1, 2, 3, 4, 5 });
                Assert.Equal(0, ws.OpenProject(t.File("broken.rgp")));
                Directory.CreateDirectory(t.File("src"));
                File.WriteAllText(Path.Combine(t.File("src"), "readme.txt"), "x");
                // An archive holding only a text file opens as 2, telling it apart from an
                // unreadable file.
                using (var a = new Archiver()) Assert.True(a.Compress(new DirectoryInfo(t.File("src")), t.File("nodb.rgp"), true));
                Assert.Equal(2, ws.OpenProject(t.File("nodb.rgp")));
            }
        }

        [Fact]
        public void OutputSupportXML_WritesTheUsedSlaveWithItsDriversFields()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = Ws();
                // The first device with DriverNo 3 is configured; its number appears as NO=3 in
                // the output.
                RGPDevice dev = ws.Project.Devices.Children.Values.Cast<RGPDevice>().First(d => d.DriverNo == 3);
                dev.Driver.DriverCode = 0x20001;   // MELSEC iQ-F
                dev.Driver.IPAddress = "192.0.2.10";
                dev.Driver.Port = 5010;
                // OutputSupportXML writes Slave.xml and RGP30SYS.xml into the given folder.
                RGPWorkspace.OutputSupportXML(t.Path, 30559);
                var doc = new XmlDocument();
                doc.Load(t.File("Slave.xml"));
                // Assert.Single returns the only SLAVE node, so only the configured device is
                // written.
                XmlElement slave = (XmlElement)Assert.Single(doc.SelectNodes("/SLAVE_INFO/SLAVE").Cast<XmlNode>());
                // The child elements are joined in document order as name=text, so their order and
                // values are both checked.
                Assert.Equal("NO=3 PROTOCOL=SLMP IPADDR=192.0.2.10 PORT=5010 TIMEOUT=1 NETWORK_ID=0 STATION_ID=255 CPU_ID=1023",
                    string.Join(" ", slave.ChildNodes.Cast<XmlElement>().Select(e => e.Name + "=" + e.InnerText)));
                Assert.True(File.Exists(t.File("RGP30SYS.xml")));
            }
        }

        [Fact]
        public void BackupImage_StoresAResizedPicture_AndAnSvgDrawsThroughRGPImage()
        {
            using (var t = new TempDir())
            {
                Ws();
                Size size = new Size(20, 10);
                string png = t.File("a.png");
                // The source bitmap is 40×20, twice the 20×10 size it is stored at.
                using (var bmp = new Bitmap(40, 20)) bmp.Save(png);
                bool isRaster;
                int area = 0;
                string stored;
                using (Image img = RGPImage.FromFile(png, size, out isRaster, ref area, false))
                    stored = RGPWorkspace.BackupImage(png, img, isRaster, size);
                // BackupImage returns a reference of the form File:img<hex>.png, which
                // RGPImage.Path accepts.
                Assert.Matches("^File:img[0-9A-Fa-f]+\\.png$", stored);
                using (var r = new RGPImage((RGPParts)null) { Path = stored })
                    Assert.Equal(size, r.GetImage(size).Size);
                string svg = t.File("b.svg");
                File.WriteAllText(svg, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"30\" height=\"15\"><rect width=\"30\" height=\"15\" fill=\"#ff0000\"/></svg>");
                using (Image img = RGPImage.FromFile(svg, size, out isRaster, ref area, false))
                    stored = RGPWorkspace.BackupImage(svg, img, isRaster, size);
                // The SVG is kept as vector data. It draws at its own 30×15 rather than the
                // requested size. Pixel (15,7) lies inside its red rectangle.
                Assert.False(isRaster);
                Assert.EndsWith(".svg", stored);
                using (var r = new RGPImage((RGPParts)null) { Path = stored })
                {
                    var drawn = (Bitmap)r.GetImage(size);
                    Assert.Equal(new Size(30, 15), drawn.Size);
                    Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), drawn.GetPixel(15, 7).ToArgb());
                }
            }
        }

        [Fact]
        public void GetTableInfo_SumsThePicturesTheBuildCopied()
        {
            RGPWorkspace ws = Ws();
            // Pictures referenced by PictureTable are read from imgList under the work folder.
            string lib = Path.Combine(ws.Loader.WorkPath, "imgList");
            Directory.CreateDirectory(lib);
            using (var bmp = new Bitmap(8, 8)) bmp.Save(Path.Combine(lib, "img1.png"));
            // One row registers img1.png, so the built contents copy exactly one picture.
            ws.Database.Execute("insert into PictureTable (Grp, [Number], Path, Comment) values (?,?,?,?)", 0, 1, "img1.png", "");
            WebContents.Build(ws.GetContentsPath(), ws);
            // ImageSize equals the byte length of that single copied file.
            Assert.Equal(new FileInfo(Path.Combine(lib, "img1.png")).Length, ws.GetTableInfo().ImageSize);
        }

        [Fact]
        public void SaveAs_KeepsOnlyTheImagesAScreenUses()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = Ws();
                RGPScreens scrs = ws.Project.Applications.Folders[0].Screens;
                RGPScreen scr = (RGPScreen)scrs.GetChildFromName(scrs.AddScreen("S1"));
                var stored = new List<string>();
                // Two pictures, 4 and 6 pixels square, are stored; only the first becomes the
                // screen's background.
                foreach (var w in new[] { 4, 6 })
                {
                    string png = t.File(w + ".png");
                    using (var bmp = new Bitmap(w, w)) bmp.Save(png);
                    using (Image img = Image.FromFile(png)) stored.Add(RGPWorkspace.BackupImage(png, img, true, new Size(w, w)));
                }
                scr.BackgroundImage = new RGPImage((RGPParts)null) { Path = stored[0] };
                string msg;
                Assert.True(ws.SaveAsProject(t.File("p.rgp"), out msg), msg);
                Assert.Equal(1, ws.OpenProject(t.File("p.rgp")));
                // After saving and reopening, the picture the screen uses can be restored to an
                // existing file, while the unused one has been dropped.
                Assert.True(File.Exists(RGPWorkspace.RestoreImage(stored[0])));
                Assert.False(File.Exists(RGPWorkspace.RestoreImage(stored[1])));
            }
        }
    }
}
