/*
 * Tests three add-in part classes that are loaded from the *.parts.dll files in the test's base
 * folder. Register fills RGPWorkspace's two static type tables, one keyed by full name and one by
 * assembly-qualified name, and every lookup below depends on it having run first. NewScreen then
 * builds a project screen, and Place creates a part from the table by class name, sizes it, names
 * it, loads it and adds it. Drawn renders the part and copies its picture. The tests check the
 * registration data, drawn pixels, Check verdicts, whether dialogs stay open after refused
 * entries, XML and copy round trips, and the generated web text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using belnofen.rgp30.RGPAddinParts;
using belnofen.rgp30.RGPAddinParts.IPCam;
using belnofen.rgp30.RGPAddinParts.QRCode;
using belnofen.rgp30.RGPAddinParts.SimpleGauge;
using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.RGPObject;
using Xunit;

namespace RGP30.Tests
{
    public class AddinTests
    {
        /// <summary>
        /// These keys must equal each class's Type.FullName, because Register stores types under
        /// FullName.
        /// </summary>
        const string Gauge = "belnofen.rgp30.RGPAddinParts.SimpleGauge.RGPSGaugeV";
        const string QR = "belnofen.rgp30.RGPAddinParts.QRCode.RGPQRCode";
        const string Cam = "belnofen.rgp30.RGPAddinParts.IPCam.RGPIPCam";

        /// <summary>
        /// Serialises NewScreen's registration and project creation across calls.
        /// </summary>
        static readonly object Lock = new object();

        // The designer's start (Program.cs): every public IAddinParts class of each *.parts.dll
        // beside the exe that CreateInstanceFromDll can make is registered by full name.
        static void Register()
        {
            // Only the top level of the base folder is searched; if no file matches, nothing is
            // registered and the later lookups fail.
            foreach (string path in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.parts.dll"))
            {
                foreach (Type t in Assembly.LoadFrom(path).GetTypes())
                {
                    // The interface is found by its simple name. The ContainsKey check lets every
                    // test call Register again without adding a name twice. A type is kept only if
                    // CreateInstanceFromDll can actually build it.
                    if (t.IsClass && t.IsPublic && t.GetInterface("IAddinParts") != null
                        && !RGPWorkspace._listType.ContainsKey(t.FullName)
                        && AddinnPartsCommon.CreateInstanceFromDll(path, t.FullName) != null)
                    {
                        // Both tables are filled together. The paste check in
                        // Parts_KeepTheirPropertiesThroughXml_AndCopy reads the assembly-qualified
                        // one.
                        RGPWorkspace._listType.Add(t.FullName, t);
                        RGPWorkspace._listTypeQ.Add(t.AssemblyQualifiedName, t);
                    }
                }
            }
        }

        // A workspace with a new project, and a new screen of its first folder.
        static RGPScreen NewScreen()
        {
            lock (Lock)
            {
                Register();
                var ws = TestHost.NewProject();
                RGPFolder folder = ws.Project.Applications.Folders.First();
                // The name takes the first six hex digits of a new GUID, such as "S3f9a1c", so
                // each call adds a screen with a different name. The uid that AddScreen returns is
                // then used to fetch the screen.
                string uid = folder.Screens.AddScreen("S" + Guid.NewGuid().ToString("N").Substring(0, 6), ScreenTypeEnum.Screen);
                return (RGPScreen)folder.Screens.Children.GetItem(uid);
            }
        }

        // Dropping a part on a screen (UVScreenEditor.NewParts.cs): made by class name, 120x120, named by prefix.
        static T Place<T>(RGPScreen screen, string className) where T : RGPParts
        {
            // If creation gives null, the cast passes null through and Assert.NotNull fails. A
            // part of the wrong class throws InvalidCastException here instead.
            var p = (T)AddinnPartsCommon.CreateInstanceFromList(RGPWorkspace._listType, className, screen, "A0009");
            Assert.NotNull(p);
            // The 120 px square is the size that the pixel positions and the QR image size below
            // depend on.
            p.Bounds = new Rectangle(0, 0, 120, 120);
            // The name comes from the screen's default for the part's prefix and is set before the
            // part is loaded and added.
            p.Name = screen.GetDefaultName(((IAddinParts)p).Prefix);
            ((IAddinParts)p).InitLoad();
            screen.Add(p);
            return p;
        }

        static Bitmap Drawn(RGPParts p)
        {
            p.UpdatePartsView();
            // new Bitmap copies the background, so the caller can dispose it and a later redraw
            // leaves it unchanged.
            return new Bitmap(p.DisplayData.BackGround);
        }

        [Fact]
        public void Start_RegistersTheThreePartsWithNameIconAndAPartsBoxCategory()
        {
            Register();
            var shown = new[] { PartsCategoryEnum.Gauge, PartsCategoryEnum.Container, PartsCategoryEnum.DataDisplay,
                PartsCategoryEnum.LampSwitch, PartsCategoryEnum.Shape, PartsCategoryEnum.MultiMedia };
            foreach (string name in new[] { Gauge, QR, Cam })
            {
                Assert.True(RGPWorkspace._listType.ContainsKey(name), name);
                // Each type needs a parameterless constructor. The category must be one of the six
                // that the parts box shows.
                var parts = (IAddinParts)Activator.CreateInstance(RGPWorkspace._listType[name]);
                Assert.False(string.IsNullOrEmpty(parts.GetName()));
                Assert.NotNull(parts.GetIcon());
                Assert.Contains(parts.PartsCategory, shown);
            }
        }

        [Fact]
        public void Gauge_DrawsItsLimitBands_AndRedrawsWhenALimitIsTurnedOff()
        {
            var g = Place<RGPSGaugeV>(NewScreen(), Gauge);
            g.ShowScale = true;
            g.Limit = new belnofen.rgp30.RGPAddinParts.SimpleGauge.Limit { Max = 100, Min = 0, EnableHH = true, HH = 90, EnableH = true, H = 80 };

            using (var bmp = Drawn(g))
            {
                // The scale strip is the left 12 px; HH takes its top tenth, H the next tenth.
                Assert.Equal(g.LLHHColor.ToArgb(), bmp.GetPixel(5, 5).ToArgb());
                // With a 120 px height a tenth is 12 px. So y=5 lies in the HH band (90 to 100),
                // y=18 in the H band (80 to 90), and (60,60) in the indicator.
                Assert.Equal(g.LHColor.ToArgb(), bmp.GetPixel(5, 18).ToArgb());
                Assert.Equal(g.IndicatorColor.ToArgb(), bmp.GetPixel(60, 60).ToArgb());
            }

            // With HH off, the H band reaches the top, so (5,5) now shows LHColor. This proves
            // that assigning Limit triggers a new drawing.
            g.Limit = new belnofen.rgp30.RGPAddinParts.SimpleGauge.Limit { Max = 100, Min = 0, EnableH = true, H = 80 };
            using (var bmp = Drawn(g))
            {
                Assert.Equal(g.LHColor.ToArgb(), bmp.GetPixel(5, 5).ToArgb());
            }
        }

        [Fact]
        public void Gauge_Check_RefusesLimitsOutOfOrder_InEitherDirection()
        {
            var g = Place<RGPSGaugeV>(NewScreen(), Gauge);
            var reasons = new List<ReasonEnum>();
            // Collects every reason that Check reports through the callback, so the test can
            // confirm the reason was reported as well as returned.
            RGPProject.CheckResult cb = (r, uid, ex) => reasons.Add(r);

            g.Limit = new belnofen.rgp30.RGPAddinParts.SimpleGauge.Limit { Max = 100, Min = 0, EnableHH = true, HH = 90, EnableL = true, L = 10 };
            Assert.True(g.Check(cb).Result);

            // HH 70 lies below H 80, which is out of order.
            g.Limit = new belnofen.rgp30.RGPAddinParts.SimpleGauge.Limit { Max = 100, Min = 0, EnableHH = true, HH = 70, EnableH = true, H = 80 };
            var bad = g.Check(cb);
            Assert.False(bad.Result);
            Assert.Equal(ReasonEnum.InvalidPartsParam, bad.Reason);
            Assert.Contains(ReasonEnum.InvalidPartsParam, reasons);

            // Max below Min reverses the order the levels must follow.
            g.Limit = new belnofen.rgp30.RGPAddinParts.SimpleGauge.Limit { Max = 0, Min = 100, EnableH = true, H = 20, EnableL = true, L = 80 };
            // With Max 0 and Min 100 the order reverses, so H 20 below L 80 is accepted, while H
            // 80 above L 20 is refused.
            Assert.True(g.Check(null).Result);
            g.Limit = new belnofen.rgp30.RGPAddinParts.SimpleGauge.Limit { Max = 0, Min = 100, EnableH = true, H = 80, EnableL = true, L = 20 };
            Assert.False(g.Check(null).Result);

            // Equal Max and Min is refused even when no level is enabled.
            g.Limit = new belnofen.rgp30.RGPAddinParts.SimpleGauge.Limit { Max = 50, Min = 50 };
            Assert.False(g.Check(null).Result);
        }

        // Shows dlg as a modal dialog and runs act in it, closing each message box or dialog that
        // act opens. True when dlg is still open afterwards.
        static bool StaysOpen(Form dlg, Action act)
        {
            bool open = false;
            // This is the Windows Forms timer, so its ticks run on the UI thread inside whichever
            // modal loop is current. That includes a message box opened by act.
            using (var t = new Timer { Interval = 300 })
            {
                // Each tick closes one other visible modal form. Once none is left, the tick stops
                // the timer, marks dlg as still open and closes it. If dlg closes by itself first,
                // ShowDialog returns, the timer is disposed and open stays false.
                t.Tick += (s, e) =>
                {
                    Form other = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != dlg && f.Modal && f.Visible);
                    if (other != null) other.Close();
                    else { t.Stop(); open = true; dlg.Close(); }
                };
                EventHandler shown = null;
                // The handler removes itself, so a dialog shown again by a later StaysOpen call
                // does not rerun this act. The timer starts before act, because act may block in a
                // modal box that only the timer can close.
                shown = (s, e) => { dlg.Shown -= shown; t.Start(); act(); };
                dlg.Shown += shown;
                dlg.ShowDialog();
            }
            return open;
        }

        [Fact]
        public void GaugeDialog_AndItsAddressDialog_StayOpenAfterARefusedEntry()
        {
            var g = Place<RGPSGaugeV>(NewScreen(), Gauge);
            g.Limit = new belnofen.rgp30.RGPAddinParts.SimpleGauge.Limit { Max = 100, Min = 0, EnableHH = true, HH = 90, EnableH = true, H = 80 };
            using (var dlg = new belnofen.rgp30.RGPAddinParts.SimpleGauge.DProperty(g))
            {
                // Searches nested controls by name. Single throws unless exactly one control
                // matches.
                Control C(string name) => dlg.Controls.Find(name, true).Single();
                // The button opens a dialog that the timer closes, and the property dialog must
                // remain open afterwards.
                Assert.True(StaysOpen(dlg, () => ((Button)C("btnAddrMon")).PerformClick()));
                // HH below H: "値が正しくありません", and the dialog keeps what was typed.
                Assert.True(StaysOpen(dlg, () => { ((NumericUpDown)C("nudHH")).Value = 70; ((Button)C("btnOK")).PerformClick(); }));
                // The dialog keeps 70, while the part still holds 90, so the refused entry never
                // reached the part.
                Assert.Equal(70, ((NumericUpDown)C("nudHH")).Value);
                Assert.Equal(90, g.Limit.HH);
            }
            // The address dialog's symbol tab with no symbol chosen.
            using (var dlg = new belnofen.rgp30.RGPObject.UI.DDeviceAddress2(g, g.MonitorAddress, false, false, false))
            {
                // The second tab is selected, and the accept button is clicked with nothing
                // chosen.
                Assert.True(StaysOpen(dlg, () => { ((TabControl)dlg.Controls.Find("tabMain", true).Single()).SelectedIndex = 1; dlg.AcceptButton.PerformClick(); }));
            }
        }

        [Fact]
        public void QRCode_DrawsTheCodeOfItsText_AndRedrawsWhenTheTextChanges()
        {
            var q = Place<RGPQRCode>(NewScreen(), QR);
            q.Text = "HELLO";
            byte[] a, b;
            using (var bmp = Drawn(q))
            {
                Assert.Equal(new Size(120, 120), bmp.Size);
                // Reads all 14,400 pixels, and both pure black and pure white must appear.
                var px = Enumerable.Range(0, 120).SelectMany(x => Enumerable.Range(0, 120).Select(y => bmp.GetPixel(x, y).ToArgb())).ToList();
                Assert.Contains(Color.Black.ToArgb(), px);
                Assert.Contains(Color.White.ToArgb(), px);
                a = Png(bmp);
            }
            q.Text = "WORLD 123";
            using (var bmp = Drawn(q))
            {
                b = Png(bmp);
            }
            // Whole images are compared as PNG bytes; differing bytes show that changing the text
            // redrew the code.
            Assert.NotEqual(a, b);
        }

        static byte[] Png(Bitmap bmp)
        {
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }

        [Fact]
        public void IPCam_DrawsItsFrame_RefusesNoProtocol_AndAllowsThreePerScreen()
        {
            var screen = NewScreen();
            var c = Place<RGPIPCam>(screen, Cam);
            using (var bmp = Drawn(c))
            {
                Assert.NotNull(bmp);
            }
            // The background colour is compared by ToArgb, so only the channel values count.
            Assert.Equal(Color.FromArgb(128, 64, 255, 64).ToArgb(), c.DisplayData.BackColor.ToArgb());

            Assert.True(c.Check(null).Result);
            c.CamProto = CamProtoEnum.NONE;
            var r = c.Check(null);
            Assert.False(r.Result);
            // Having no protocol is an error, not a warning.
            Assert.False(r.IsWarning);

            Place<RGPIPCam>(screen, Cam);
            Place<RGPIPCam>(screen, Cam);
            // Three cameras are on the screen already. The fourth is created but not added, so
            // only CanAddRange's verdict is tested. The & operator keeps bit 0x20 of that result,
            // which must be set.
            var fourth = (RGPParts)AddinnPartsCommon.CreateInstanceFromList(RGPWorkspace._listType, Cam, screen, "A0009");
            string msg;
            Assert.NotEqual(0, screen.CanAddRange(new[] { fourth }, out msg) & 0x20);
            Assert.False(string.IsNullOrEmpty(msg));
        }

        [Fact]
        public void Parts_KeepTheirPropertiesThroughXml_AndCopy()
        {
            var screen = NewScreen();
            var g = Place<RGPSGaugeV>(screen, Gauge);
            g.GaugeType = GaugeTypeEnum.Meter;
            g.Limit = new belnofen.rgp30.RGPAddinParts.SimpleGauge.Limit { Max = 200, Min = 0, EnableHH = true, HH = 150 };
            g.ScaleInterval = ScaleIntervalEnum.I25;
            g.IndicatorColor = Color.FromArgb(255, 10, 20, 30);
            var q = Place<RGPQRCode>(screen, QR);
            q.InputMode = InputModeEnum.Number;
            q.Number = 7;
            var c = Place<RGPIPCam>(screen, Cam);
            c.LiveUri = "cam.local/live";
            c.LiveType = LiveTypeEnum.STREAM;
            c.CamProto = CamProtoEnum.RTSP_WSS;

            // Each part is sent through GetXml and rebuilt. Colours are compared by ToArgb,
            // because Color equality also compares how the colour was made.
            var g2 = RGPBase.GetObjectFromXml<RGPSGaugeV>(g.GetXml());
            Assert.Equal(GaugeTypeEnum.Meter, g2.GaugeType);
            Assert.Equal(150, g2.Limit.HH);
            Assert.True(g2.Limit.EnableHH);
            Assert.Equal(ScaleIntervalEnum.I25, g2.ScaleInterval);
            Assert.Equal(g.IndicatorColor.ToArgb(), g2.IndicatorColor.ToArgb());
            var q2 = RGPBase.GetObjectFromXml<RGPQRCode>(q.GetXml());
            Assert.Equal(InputModeEnum.Number, q2.InputMode);
            Assert.Equal(7, q2.Number);
            var c2 = RGPBase.GetObjectFromXml<RGPIPCam>(c.GetXml());
            Assert.Equal("cam.local/live", c2.LiveUri);
            Assert.Equal(CamProtoEnum.RTSP_WSS, c2.CamProto);

            // Paste (RGPDSerializer): the copy constructor by assembly-qualified name.
            var copy = (RGPIPCam)Activator.CreateInstance(RGPWorkspace._listTypeQ[typeof(RGPIPCam).AssemblyQualifiedName], null, "IC9", c);
            Assert.Equal(LiveTypeEnum.STREAM, copy.LiveType);
        }

        [Fact]
        public void WebBuild_WritesEachPartsHtmlCssAndScripts()
        {
            var screen = NewScreen();
            var parts = new IAddinParts[] { Place<RGPSGaugeV>(screen, Gauge), Place<RGPQRCode>(screen, QR), Place<RGPIPCam>(screen, Cam) };
            foreach (var p in parts)
            {
                var uid = ((RGPBase)p).UID;
                // Sets a fixed path for any image the part saves, before the output methods that
                // may call it run.
                p.SetSavePictureCallback(img => "../images/x.png");
                // The element id, the CSS selector and the script's constructor call are all built
                // from "id" plus UID or from the class name.
                Assert.Contains("id=\"id" + uid + "\"", p.GetHtmlString());
                Assert.Contains("#id" + uid, p.GetCssString());
                string js = p.GetJSString();
                string cls = p.GetType().Name;
                Assert.Contains("new " + cls + "(", js);
                // WebPage.cs writes the class from the part's resource "<TypeName>_js".
                Assert.Contains("function " + cls + "(", p.GetResMgr().GetString(cls + "_js"));
            }

            var cam = (RGPIPCam)parts[2];
            cam.LiveUri = "cam.local/img.jpg";
            cam.CamProto = CamProtoEnum.HTTPS;
            Assert.Contains("liveUri: 'https://cam.local/img.jpg'", cam.GetJSString());
            Assert.Contains("<img class=\"scrn\"", cam.GetHtmlString());

            using (var t = new TempDir())
            {
                // PutExtFiles writes the two camera scripts under scripts/ in the given folder,
                // and each file must name its own script.
                cam.PutExtFiles(t.Path);
                Assert.Contains("IPCamS", File.ReadAllText(Path.Combine(t.Path, "scripts", "IPCamS.js")));
                Assert.Contains("IPCamN", File.ReadAllText(Path.Combine(t.Path, "scripts", "IPCamN.js")));
            }
        }
    }
}
