/*
 * Tests the slave driver layer against driver DLLs copied into a temporary Driver folder. It
 * covers the device lists, defaults, address strings and range checks that DriverInfo gives for
 * each driver code, the address control it hands out, and the scan-list files CScanList writes.
 * DriverFolder is an xUnit collection fixture, so every test class in the "Drivers" collection
 * shares one folder, and those tests do not run in parallel with each other. DriverInfo keeps the
 * loaded drivers between calls, so each DriverTests instance loads the fixture's folder again
 * before its test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;
using belnofen.rgp30.SlaveDriver.ScanList;
using Xunit;

namespace RGP30.Tests
{
    /// <summary>
    /// Builds a Driver/ folder like the designer's (the driver DLLs copied from the test output)
    /// and loads it once through DriverInfo.LoadDriver, as RGPWorkspace.Initialize does.
    /// </summary>
    public sealed class DriverFolder : IDisposable
    {
        /// <summary>
        /// Base names of the driver assemblies. Each one is copied as
        /// belnofen.rgp30.SlaveDriver.&lt;name&gt;.dll from the test output directory, so all of
        /// them must sit there or File.Copy in the constructor throws.
        /// </summary>
        public static readonly string[] Dlls = { "DriverRGP30", "DriverMELiQF", "DriverMELiQR",
            "ModbusTCP", "DriverDL30", "DriverDL8", "DriverFAM3", "DriverTR30" };

        /// <summary>A Modbus/TCP device defined by a file in Driver/ (code 0x60001).</summary>
        public const string XmlDevice = @"<?xml version=""1.0""?>
<XmlParam><Protocol>MODBUSTCP</Protocol><DriverCode>393217</DriverCode>
  <Name><string>XML Device</string><string>XML Device</string></Name>
  <Element><DeviceElement><dev_name>HR</dev_name><dev_code>393216</dev_code><dev_top>0</dev_top><dev_end>99</dev_end>
    <dev_bits>16</dev_bits><access>/Bit/I16/U16</access><mod_type>4X</mod_type><mod_start>100</mod_start></DeviceElement></Element>
  <FrameLength_WORD_Basic>4</FrameLength_WORD_Basic><FrameLength_WORD>4</FrameLength_WORD>
</XmlParam>";
        /// <summary>
        /// Owns the temporary directory that holds the Driver folder; the fixture's Dispose hands
        /// it to Dir.Dispose.
        /// </summary>
        public readonly TempDir Dir = new TempDir();
        /// <summary>
        /// Result of the constructor's load of this folder, read by
        /// LoadDriver_RegistersTheDriversOfTheFolderByCode.
        /// </summary>
        public readonly bool Loaded;

        public DriverFolder()
        {
            string drv = Path.Combine(Dir.Path, "Driver");
            Directory.CreateDirectory(drv);
            foreach (var n in Dlls)
            {
                string name = "belnofen.rgp30.SlaveDriver." + n + ".dll";
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(drv, name));
            }
            // Beside the DLLs sits one device defined only by XML, so the load covers both kinds
            // of driver source.
            File.WriteAllText(Path.Combine(drv, "XmlDevice.xml"), XmlDevice);
            // The assemblies come from the designer's Driver/ whichever loads first (Info lists them there).
            DriverInfo.LoadDriver(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Driver"));
            // The second load, of this folder, is the one whose result is kept; the result of the
            // first load is discarded.
            Loaded = Load();
        }

        /// <summary>Loads this folder again (a workspace test may have loaded the designer's).</summary>
        public bool Load() => DriverInfo.LoadDriver(Path.Combine(Dir.Path, "Driver"));

        public void Dispose() { Dir.Dispose(); }
    }

    /// <summary>
    /// Binds the name "Drivers" to DriverFolder: xUnit builds one DriverFolder for the collection,
    /// passes it to each test class constructor that asks for it, and disposes it after the
    /// collection's last test.
    /// </summary>
    [CollectionDefinition("Drivers")]
    public class DriverCollection : ICollectionFixture<DriverFolder> { }

    [Collection("Drivers")]
    public class DriverTests
    {
        /// <summary>
        /// Driver codes passed to the DriverInfo calls below; the first test checks that both are
        /// registered.
        /// </summary>
        public const int RGP30 = 1;
        public const int MELiQF = 0x20001;
        /// <summary>
        /// Device codes inside those drivers: GW belongs to RGP30, and D, M and X to MELiQF, as the
        /// name assertions below confirm.
        /// </summary>
        const int GW = 2, D = 0x200a8, M = 0x20090, X = 0x2009c;

        readonly DriverFolder drivers;
        /// <summary>
        /// Reloads the shared folder before every test, since another test may have left DriverInfo
        /// loaded from a different Driver folder.
        /// </summary>
        public DriverTests(DriverFolder f) { drivers = f; f.Load(); }

        /// <summary>
        /// Builds a device for CheckDevice and RegisterDevice. Bit is the bit or byte position
        /// within the word and No the screen device number; both are zero unless given.
        /// </summary>
        internal static Device Dev(int code, int addr, AccessType type, int bit = 0, int no = 0)
        {
            return new Device { DeviceCode = code, DeviceAddress = addr, Accesstype = type, Bit = bit, No = no };
        }

        [Fact]
        public void LoadDriver_RegistersTheDriversOfTheFolderByCode()
        {
            Assert.True(drivers.Loaded);
            var info = DriverInfo.GetDriverInformation();
            // Filtering to the two codes keeps the check independent of the other drivers, while
            // the expected array still requires RGP30 to come before MELiQF in the reported order.
            Assert.Equal(new[] { RGP30, MELiQF }, info.Select(x => x.DriverCode).Where(c => c == RGP30 || c == MELiQF));
            Assert.Equal("RGP Internal Device", info.First(x => x.DriverCode == RGP30).DriverName[0]);
            Assert.StartsWith("MELSEC iQ-F", info.First(x => x.DriverCode == MELiQF).DriverName[0]);
            Assert.Contains("PROTOCOL:SLMP", info.First(x => x.DriverCode == MELiQF).PropertyNames);
        }

        [Fact]
        public void RGP30_DeviceListDefaultStringAndCheck()
        {
            Assert.Equal(new[] { "GB", "GW", "GL", "GF", "SW" }, DriverInfo.GetDeviceInformation(RGP30).Select(x => x.DeviceName));

            // For RGP30, an I16 input defaults to GW at device number 0.
            Assert.True(DriverInfo.GetDeviceDefault(RGP30, Mode.Input, AccessType.I16, out int code, out int no));
            Assert.Equal(GW, code);
            Assert.Equal(0, no);

            // The string is the access letter, a slash, S and the station, a colon, then the
            // device name and address, with .bit added for bit access: station 0, GW5, bit 3 gives
            // B/S0:GW5.3.
            Assert.Equal("W/S2:GW100", DriverInfo.GetDeviceString(RGP30, 2, AccessType.I16, GW, 100, 0));
            Assert.Equal("B/S0:GW5.3", DriverInfo.GetDeviceString(RGP30, 0, AccessType.Bit, GW, 5, 3));

            Assert.True(DriverInfo.CheckDevice(RGP30, Mode.Output, Dev(GW, 100, AccessType.I16)));
            // GW10000 is refused while GW100 passes, and for an input, bit 16 of GW1 is refused.
            Assert.False(DriverInfo.CheckDevice(RGP30, Mode.Output, Dev(GW, 10000, AccessType.I16)));
            Assert.False(DriverInfo.CheckDevice(RGP30, Mode.Input, Dev(GW, 1, AccessType.Bit, 16)));
        }

        [Fact]
        public void MELiQF_DeviceListDefaultStringAndCheck()
        {
            var names = DriverInfo.GetDeviceInformation(MELiQF).Select(x => x.DeviceName).ToArray();
            // Only the first four area names are checked.
            Assert.Equal(new[] { "M", "X", "Y", "D" }, names.Take(4));

            // Every area is readable and writable (DeviceElement's default I/O), so both modes
            // have a default: M for bits, D for words.
            Assert.True(DriverInfo.GetDeviceDefault(MELiQF, Mode.Input, AccessType.Bit, out int code, out int no));
            Assert.Equal(M, code);
            Assert.True(DriverInfo.GetDeviceDefault(MELiQF, Mode.Output, AccessType.I16, out code, out no));
            Assert.Equal(D, code);
            Assert.Equal(0, no);

            Assert.Equal("W/S2:D100", DriverInfo.GetDeviceString(MELiQF, 2, AccessType.I16, D, 100, 0));
            // X addresses print in octal, so address 15 shows as X17.
            Assert.Equal("B/S1:X17", DriverInfo.GetDeviceString(MELiQF, 1, AccessType.Bit, X, 15, 0));

            // D7999 passes as I16 but is refused as I32, and D8000 is refused outright, which
            // leaves 7999 as the last D word and open only to one-word access.
            Assert.True(DriverInfo.CheckDevice(MELiQF, Mode.Output, Dev(D, 7999, AccessType.I16)));
            Assert.False(DriverInfo.CheckDevice(MELiQF, Mode.Output, Dev(D, 7999, AccessType.I32)));
            Assert.False(DriverInfo.CheckDevice(MELiQF, Mode.Output, Dev(D, 8000, AccessType.I16)));
        }

        [Fact]
        public void MELiQF_ByteAccessOnAWordDevice_TakesSignedAndUnsignedAlike()
        {
            // Bit gives the byte's position in the word: 8 is accepted for I8 and U8 alike, and 4
            // is refused for I8.
            Assert.True(DriverInfo.CheckDevice(MELiQF, Mode.Input, Dev(D, 10, AccessType.I8, 8)));
            Assert.True(DriverInfo.CheckDevice(MELiQF, Mode.Input, Dev(D, 10, AccessType.U8, 8)));
            Assert.False(DriverInfo.CheckDevice(MELiQF, Mode.Input, Dev(D, 10, AccessType.I8, 4)));
        }

        /// <summary>
        /// Runs the driver's address control the way a dialog would. The control is put on a form
        /// and created before Device is set, check then inspects or edits it on screen, and the
        /// device read back afterwards is returned. Disposing the form on leaving also disposes the
        /// control.
        /// </summary>
        static DialogDevice Edit(int driver, DialogDevice d, Action<CtlDeviceAddress> check = null)
        {
            using (var form = new Form())
            {
                CtlDeviceAddress ctl = DriverInfo.GetDeviceAddressControlByDrivercode(driver);
                form.Controls.Add(ctl);
                form.CreateControl();
                ctl.Device = d;
                check?.Invoke(ctl);
                return ctl.Device;
            }
        }

        [Fact]
        public void AddressControl_ShowsAndHandsBackTheDevice()
        {
            var d = Edit(RGP30, new DialogDevice { Mode = Mode.Input, Accesstype = AccessType.Bit, DeviceCode = GW, DeviceAddress = 123, Bit = 4 });
            Assert.Equal(new object[] { GW, "GW", 123, 4, true }, new object[] { d.DeviceCode, d.DeviceName, d.DeviceAddress, d.Bit, d.Status });

            // An address past the area is pulled back to its last one; X shows octal and reads a typed number as octal.
            d = Edit(MELiQF, new DialogDevice { Mode = Mode.Output, Accesstype = AccessType.Bit, DeviceCode = X, DeviceAddress = 5000 }, ctl =>
            {
                // The BitNo entry is itself a DeviceNo, so the address box is the one DeviceNo
                // that is not a BitNo.
                DeviceNo no = ctl.Controls.OfType<DeviceNo>().Single(c => !(c is BitNo));
                // 5000 is pulled back to 0x3ff (1023), which is 1777 in octal; typing 17
                // afterwards reads as octal 15.
                Assert.Equal("1777", no.Text);
                Assert.Equal(0x3ff, ctl.Device.DeviceAddress);
                no.Text = "17";
            });
            Assert.Equal(new object[] { X, "X", 15 }, new object[] { d.DeviceCode, d.DeviceName, d.DeviceAddress });

            // A device of an area the mode does not offer gets the driver's default.
            d = Edit(RGP30, new DialogDevice { Mode = Mode.Output, Accesstype = AccessType.Float, DeviceCode = GW, DeviceAddress = 7 });
            // Here GW with Float on an output is replaced by code 4, named GF, at address 0.
            Assert.Equal(new object[] { 4, "GF", 0 }, new object[] { d.DeviceCode, d.DeviceName, d.DeviceAddress });
        }

        [Fact]
        public void AddressControl_HandsBackTheNumberTypedOverTheShownOne()
        {
            // One keystroke over the number that SetValue showed (Mono counts it as no edit).
            var d = Edit(RGP30, new DialogDevice { Mode = Mode.Input, Accesstype = AccessType.I16, DeviceCode = GW, DeviceAddress = 1 },
                ctl => ctl.Controls.OfType<DeviceNo>().Single(c => !(c is BitNo)).Text = "5");
            Assert.Equal(5, d.DeviceAddress);
        }

        [Fact]
        public void ScanList_Create_WritesGpDevicesAndTheSlmpStation()
        {
            using (var t = new TempDir())
            {
                // The constructor arguments come back in GP.xml in order, as GPNO 1, PAGES 2,
                // ACCESSLEVEL 3 and SCANTIMER 100.
                var sl = new CScanList(1, 2, 3, 100);
                // Station 2 is made a MELiQF slave. RegisterDevice takes page, station, mode and
                // device, and the RGP30 GW word is registered on station 0.
                Assert.True(sl.SetSlaveType(2, MELiQF));
                Assert.True(sl.RegisterDevice(0, 2, Mode.Input, Dev(D, 100, AccessType.I16, no: 1)));
                Assert.True(sl.RegisterDevice(0, 2, Mode.Input, Dev(M, 37, AccessType.Bit, no: 2)));
                Assert.True(sl.RegisterDevice(1, 0, Mode.Input, Dev(GW, 10, AccessType.I16, no: 3)));
                Assert.True(sl.RegisterDevice(1, 2, Mode.Output, Dev(D, 200, AccessType.U16, no: 4)));
                // 64 consecutive words on page 1 make one batch read.
                for (int i = 0; i < 64; i++)
                    Assert.True(sl.RegisterDevice(1, 2, Mode.Input, Dev(D, 1000 + i, AccessType.I16, no: 10 + i)));
                Assert.True(sl.Create(t.Path));

                var gp = XDocument.Load(t.File("GP.xml")).Root;
                Assert.Equal(new[] { "1", "2", "3", "100" }, new[] { "GPNO", "PAGES", "ACCESSLEVEL", "SCANTIMER" }.Select(n => gp.Element(n).Value));

                var pages = XDocument.Load(t.File("DEV_INPUT.xml")).Root.Elements("PAGE").ToList();
                // Entries are indexed by the screen device number (No), so the counts are the highest No + 1.
                Assert.Equal(new[] { "3", "74" }, pages.Select(p => p.Element("DEVCOUNT").Value));
                Assert.Contains(pages[1].Descendants("TYPE"), e => e.Value == "GW");

                var output = XDocument.Load(t.File("DEV_OUTPUT.xml")).Root;
                // D200 is the only output, and 0xA8 is the code that S2.xml below gives to D.
                Assert.Contains(output.Descendants(), e => e.Value == "0xA8");

                var s = XDocument.Load(t.File("S2.xml")).Root;
                Assert.Equal("SLMP", s.Element("PROTOCOL").Value);
                // Page 0's two scattered words go out as one random read of two words and no
                // double words. M37 appears at NO 32, which is 37 rounded down to a multiple of
                // 16, while D100 keeps 100.
                var p0 = s.Elements("PAGE").First(p => p.Element("NO").Value == "0");
                var random = p0.Element("READ_RANDOM").Element("FRAME");
                Assert.Equal(new[] { "0x0403", "0x0002", "2", "0" }, new[] { "COM", "SUB", "WORDS", "DWORDS" }.Select(n => random.Element(n).Value));
                // Sorting descending makes the check independent of the order the frame lists its
                // words in.
                Assert.Equal(new[] { "0xA8:100", "0x90:32" }, random.Elements("WORD").Select(w => w.Element("DEVICE").Element("CODE").Value + ":" + w.Element("DEVICE").Element("NO").Value).OrderByDescending(x => x));
                var p1 = s.Elements("PAGE").First(p => p.Element("NO").Value == "1");
                // Page 1's 64 words from D1000 form a single block read of 64 words starting at
                // 1000. The D200 output and the station 0 GW word are not part of it.
                var read = p1.Element("READ").Element("FRAME");
                Assert.Equal(new[] { "0x0401", "0x0002", "64", "0xA8", "1000" }, new[] { read.Element("COM").Value, read.Element("SUB").Value, read.Element("WORDS").Value, read.Element("WORD").Element("DEVICE").Element("CODE").Value, read.Element("WORD").Element("DEVICE").Element("NO").Value });
            }
        }

        [Fact]
        public void ScanList_RefusesADeviceTheEditorMarkedInvalid()
        {
            // A Status of false alone makes registration fail in both modes, even for an address
            // GW accepts elsewhere.
            var sl = new CScanList(0, 1, 0, 100);
            var d = Dev(GW, 10, AccessType.I16);
            d.Status = false;
            Assert.False(sl.RegisterDevice(0, 0, Mode.Input, d));
            Assert.False(sl.RegisterDevice(0, 0, Mode.Output, d));
        }
    }
}
