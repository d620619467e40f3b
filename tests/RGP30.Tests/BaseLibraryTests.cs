/*
 * Exercises four base-library pieces on their own, each test in a fresh temporary folder from
 * TempDir. The tests cover the config file, which is created with defaults and then reloaded, and
 * the archiver, which compresses a folder and extracts it again. They also cover the CLocalXML
 * writer, whose output is read back with XDocument, and CDeviceMemory, whose registered inputs and
 * outputs are written as XML lists. Each test builds its input, calls the library, then checks the
 * written file or the return values, so a failure points at one component's round trip.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;
using belnofen.rgp30.RGPArchive;
using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.DeviceMemory;
using belnofen.rgp30.SlaveDriver.LocalXML;
using Xunit;

namespace RGP30.Tests
{
    public class BaseLibraryTests
    {
        [Fact]
        public void Config_WritesDefaultsWhenMissing_AndReadsBackASavedValue()
        {
            using (var t = new TempDir())
            {
                string path = Path.Combine(t.Path, "sub", "designer.cfg");
                // ConfigAt must create the file even though its sub folder does not exist yet, and
                // a fresh file carries RequireComp as true.
                var cfg = TestHost.ConfigAt(path);
                Assert.True(File.Exists(path));
                Assert.True(cfg.RO.RequireComp);

                cfg.RO.PathWork = "/work/x";
                cfg.RO.RequireComp = false;
                // SaveCfg writes the changed values, so a second ConfigAt on the same path, a
                // separate instance, reads them back instead of the defaults.
                cfg.SaveCfg();

                var again = TestHost.ConfigAt(path);
                Assert.Equal("/work/x", again.RO.PathWork);
                Assert.False(again.RO.RequireComp);
            }
        }

        [Fact]
        public void Archiver_RoundTripsAFolder_AndRefusesToOverwrite()
        {
            using (var t = new TempDir())
            {
                var src = Directory.CreateDirectory(Path.Combine(t.Path, "src"));
                // Byte 250 is above 127, so text decoding would change the content. The second
                // file has a non-ASCII name and UTF-8 content, so the names and text must survive
                // the archive unchanged.
                File.WriteAllBytes(Path.Combine(src.FullName, "a.bin"), new byte[] { 1, 2, 3, 250 });
                File.WriteAllText(Path.Combine(src.FullName, "画面データ.txt"), "テキスト", Encoding.UTF8);
                string zip = t.File("p.rgp");

                using (var a = new Archiver())
                {
                    // Compress and Extract report failure as false rather than throwing, so each
                    // step is checked through its bool.
                    Assert.True(a.Compress(src, zip, true));
                    string dst = Path.Combine(t.Path, "dst");
                    Assert.True(a.Extract(new FileInfo(zip), dst));
                    Assert.Equal(new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes(Path.Combine(dst, "a.bin")));
                    Assert.Equal("テキスト", File.ReadAllText(Path.Combine(dst, "画面データ.txt"), Encoding.UTF8));

                    // A second extract into a folder that now holds the files returns false
                    // instead of overwriting them, and an archive that does not exist also returns
                    // false.
                    Assert.False(a.Extract(new FileInfo(zip), dst));
                    Assert.False(a.Extract(new FileInfo(t.File("missing.rgp")), dst));
                }
            }
        }

        [Fact]
        public void LocalXml_WritesWhatReadsBack()
        {
            using (var t = new TempDir())
            {
                var xml = new CLocalXML(t.File("a.xml"));
                xml.TagOpen("ROOT");
                xml.WriteValue("NAME", "GP1");
                xml.TagClose("ROOT");
                // Close must write the file before XDocument loads it. After Close the writer is
                // finished, so any further TagOpen throws DriverException.
                xml.Close();
                Assert.Equal("GP1", XDocument.Load(t.File("a.xml")).Root.Element("NAME").Value);
                Assert.Throws<DriverException>(() => xml.TagOpen("AFTER"));
            }
        }

        [Fact]
        public void DeviceMemory_WritesInputAndOutputListsForTwoDevices()
        {
            // The 3 given here is what the input list's PAGE NO is expected to hold.
            var mem = new CDeviceMemory(0, 3);
            Assert.True(mem.RegisterInput(MemoryType.GW, 10, AccessType.I32, 0, 0, true));
            Assert.True(mem.RegisterInput(MemoryType.DM, 20, AccessType.Bit, 1, 5, false, 1));
            // Address 9000 is rejected with false and adds no entry, which is why DEVCOUNT below
            // is 2 and not 3.
            Assert.False(mem.RegisterInput(MemoryType.DM, 9000, AccessType.Bit, 2, 0, false));
            Assert.True(mem.RegisterOutput(0, 2, AccessType.U16, "D", 1, 100, 0, false, InterlockMode.NONE, -1, ""));
            Assert.True(mem.RegisterOutput(1, 2, AccessType.Float, "W", 2, 8, 0, true, InterlockMode.ON, 0, "P"));

            using (var t = new TempDir())
            {
                var xml = new CLocalXML(t.File("in.xml"));
                // CreateInputDeviceList writes only inside the tag the caller opened, so the test
                // wraps it in DEV_INPUT and closes the file before loading it.
                xml.TagOpen("DEV_INPUT"); mem.CreateInputDeviceList(xml); xml.TagClose("DEV_INPUT"); xml.Close();
                var page = XDocument.Load(t.File("in.xml")).Root.Element("PAGE");
                Assert.Equal("3", page.Element("NO").Value);
                Assert.Equal("2", page.Element("DEVCOUNT").Value);
                Assert.Equal("1", page.Element("PURPOSE").Element("SHUTDOWN").Value);
                var devs = page.Elements("DEV").Select(d => d.Element("DEVICE")).ToList();
                Assert.Equal(new[] { "GW", "DM" }, devs.Select(d => d.Element("TYPE").Value));
                // The first input, registered with swap true, writes SWAP as true. The second,
                // registered with false, gets no SWAP element at all, and its bit 5 appears as
                // BIT.
                Assert.Equal("true", devs[0].Element("SWAP").Value);
                Assert.Null(devs[1].Element("SWAP"));
                Assert.Equal("5", devs[1].Element("BIT").Value);

                xml = new CLocalXML(t.File("out.xml"));
                xml.TagOpen("DEV_OUTPUT"); mem.CreateOutputDeviceList(xml); xml.TagClose("DEV_OUTPUT"); xml.Close();
                var outs = XDocument.Load(t.File("out.xml")).Root.Element("PAGE").Elements("DEV").ToList();
                // Outputs keep their registration order and write the access type and interlock
                // mode by enum name, U16 then Float. The last string argument of the second
                // output, P, becomes PARAM.
                Assert.Equal(new[] { "U16", "Float" }, outs.Select(d => d.Element("ACCESS").Value));
                Assert.Equal("NONE", outs[0].Element("INTERLOCK").Element("MODE").Value);
                Assert.Equal("ON", outs[1].Element("INTERLOCK").Element("MODE").Value);
                Assert.Equal("P", outs[1].Element("PARAM").Value);
            }
        }
    }
}
