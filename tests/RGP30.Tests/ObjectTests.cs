using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.RGPObject;
using Xunit;

namespace RGP30.Tests
{
    [Collection("Drivers")]
    public class ObjectTests
    {
        static RGPWorkspace Ws() => TestHost.NewProject();

        [Fact]
        public void NewProject_SaveAs_Open()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = Ws();
                RGPProject p = ws.Project;
                Assert.Equal(33, p.Devices.Children.Count);
                Assert.Equal(8, p.Applications.Folders.Length);
                RGPScreens scrs = p.Applications.Folders[0].Screens;
                string uid = scrs.AddScreen("S1");
                RGPScreen scr = (RGPScreen)scrs.GetChildFromName(uid);
                var parts = new List<RGPParts> {
                    RGPLampSwitch.DefaultParts(scr, "LS0001", new Point(10, 10), 0, "SL_LAMP"),
                    RGPNumericDisplay.DefaultParts(scr, "DD0001", new Point(100, 10), 0, new object[] { 0 }),
                    RGPTextList.DefaultParts(scr, "DD0002", new Point(100, 60), 0, new object[] { 0 }),
                    RGPGauge.DefaultParts(scr, "GG0001", new Point(200, 10), 0, new object[] { 0, "GG_TANK" }),
                    RGPShapeRect.DefaultParts(scr, "R1", new Point(10, 200), 0),
                    RGPShapeText.DefaultParts(scr, "T1", new Point(10, 300)),
                };
                foreach (var x in parts) scr.Children.Add(x.UID, x);
                string path = t.File("p.rgp");
                string msg;
                bool ok = ws.SaveAsProject(path, out msg);
                Assert.True(ok, msg);
                Assert.True(File.Exists(path));
                Assert.Equal(1, ws.OpenProject(path));
                RGPScreen scr2 = (RGPScreen)ws.Project.GetChildFromName(uid, true);
                Assert.NotNull(scr2);
                Assert.Equal(parts.Select(x => x.Name), scr2.Children.Values.Cast<RGPParts>().Select(x => x.Name));
                Assert.Equal(scr2.UID, scr2.Children.Values[0].PID);
                Assert.Equal(parts.Select(x => x.Bounds), scr2.Children.Values.Cast<RGPParts>().Select(x => x.Bounds));
                Assert.Equal(0, ws.OpenProject(t.File("none.rgp")));
            }
        }

        static List<ReasonEnum> Check(RGPProject p)
        {
            var got = new List<ReasonEnum>();
            var done = new System.Threading.ManualResetEventSlim();
            p.CheckProject((r, uid, e) => { lock (got) got.Add(r); if (uid == "") done.Set(); });
            Assert.True(done.Wait(30000));
            return got;
        }

        [Fact]
        public void CheckProject_ReportsABadAddress_AndSuccessWhenClean()
        {
            RGPWorkspace ws = Ws();
            RGPScreens scrs = ws.Project.Applications.Folders[0].Screens;
            RGPScreen scr = (RGPScreen)scrs.GetChildFromName(scrs.AddScreen("S1"));
            var dd = RGPNumericDisplay.DefaultParts(scr, "DD0001", new Point(10, 10), 0, new object[] { 0 });
            scr.Children.Add(dd.UID, dd);
            Assert.Equal(new List<ReasonEnum> { ReasonEnum.Success }, Check(ws.Project));
            dd.MonitorAddress.Device.DeviceCode = 0x7fff;
            var got = Check(ws.Project);
            Assert.Contains(ReasonEnum.InvalidDriverParam, got);
            Assert.Equal(ReasonEnum.HasError, got.Last());
        }

        [Fact]
        public void ScreenClipboard_CopiesAScreenWithItsParts()
        {
            RGPWorkspace ws = Ws();
            RGPScreens scrs = ws.Project.Applications.Folders[0].Screens;
            RGPScreen scr = (RGPScreen)scrs.GetChildFromName(scrs.AddScreen("S1"));
            var r = RGPShapeRect.DefaultParts(scr, "R1", new Point(10, 10), 0);
            scr.Children.Add(r.UID, r);
            Assert.True(RGPWorkspace.BeginCopyScreen());
            RGPWorkspace.CopyScreen(0, scr.GetRGPData());
            var files = RGPWorkspace.GetClipboardList().Keys.ToArray();
            Assert.Single(files);
            RGPData data = RGPWorkspace.PasteScreen(files[0]);
            RGPScreen copy = (RGPScreen)data.GetRGPObject();
            Assert.Equal("S1", copy.Name);
            Assert.NotEqual(scr.UID, copy.UID);
            Assert.Single(data.Children);
            Assert.Equal(r.Name, ((RGPParts)data.Children[0].GetRGPObject()).Name);
        }
    }
}
