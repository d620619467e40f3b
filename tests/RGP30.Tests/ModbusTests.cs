/*
 * Checks the driver layer through its public entry points: loading the driver folder, each
 * driver's device list, default device and address text, address range checks, the address
 * control's round trip, and the scan list's generated station files. Every test first loads the
 * shared DriverFolder. Driver and device codes are the constants declared below. The scan list
 * test registers devices on stations and pages, calls Create into a temporary folder, and then
 * reads back S1–S3.xml, DEV_INPUT.xml and DEV_OUTPUT.xml to check the Modbus read frames and each
 * device's DM position.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;
using belnofen.rgp30.SlaveDriver.ScanList;
using Xunit;
using static RGP30.Tests.DriverTests;

namespace RGP30.Tests
{
    [Collection("Drivers")]
    public class ModbusTests
    {
        /// <summary>
        /// Driver codes, which are passed as the driver argument of DriverInfo and
        /// CScanList.SetSlaveType.
        /// </summary>
        const int Modbus = 65537, DL8 = 0x40001, DL30 = 0x40002, TR30 = 0x40003, FAM3 = 0x50001, XmlDevice = 0x60001;
        /// <summary>
        /// Device codes, which are passed as the device code of Dev and DialogDevice.
        /// </summary>
        const int C0X = 65536, C1X = 65537, C4X = 65540, FAM3_X = 0x40001, HR = 0x60000;

        readonly DriverFolder drivers;
        /// <summary>
        /// xUnit supplies the DriverFolder for the Drivers collection, and Load runs again before
        /// every test.
        /// </summary>
        public ModbusTests(DriverFolder f) { drivers = f; f.Load(); }

        [Fact]
        public void LoadDriver_RegistersTheModbusFamilyAndTheDeviceDefinedByXml()
        {
            Assert.True(drivers.Loaded);
            var info = DriverInfo.GetDriverInformation().ToDictionary(x => x.DriverCode);
            Assert.Equal("Modbus/TCP Device", info[Modbus].DriverName[0]);
            Assert.Equal("DL8(Contoso) Modbus/TCP", info[DL8].DriverName[0]);
            Assert.Equal("DL30(BelnoFen) Modbus/TCP", info[DL30].DriverName[0]);
            Assert.Equal("TR30(Northwind) Modbus/TCP", info[TR30].DriverName[0]);
            Assert.Equal("FA-M3(Yokogawa)", info[FAM3].DriverName[0]);
            Assert.Equal("XML Device", info[XmlDevice].DriverName[0]);
            Assert.Contains("PROTOCOL:MODBUSTCP", info[FAM3].PropertyNames);
        }

        /// <summary>
        /// The station number for GetDeviceString is read from the expected text:
        /// "W/S3:4X100".Substring(3, 1) gives "3" and "L/S1:PI5" gives "1", so this works only for
        /// one-digit stations. A nonzero readOnly is a device code that output mode must refuse; 0
        /// skips that check.
        /// </summary>
        [Theory]
        [InlineData(Modbus, "0X 1X 3X 4X", Mode.Output, AccessType.I16, C4X, 1, AccessType.I16, C4X, 100, 0, "W/S3:4X100", 65539)]
        [InlineData(DL30, "AI DI PI MA MD DO AO AIS DIS PIS", Mode.Input, AccessType.I16, 196608, 1, AccessType.I32, 196610, 5, 0, "L/S1:PI5", 0)]
        [InlineData(DL8, "AI DI PI CI DO AO", Mode.Output, AccessType.Bit, 196616, 1, AccessType.Bit, 196615, 3, 15, "B/S1:AO3.15", 0)]
        [InlineData(TR30, "AI DI PI OI IREG STS ERR AIS DIS PIS", Mode.Input, AccessType.Float, 196610, 1, AccessType.Bit, 196621, 2, 0, "B/S1:STS2", 0)]
        [InlineData(FAM3, "I X M Z D", Mode.Input, AccessType.Bit, 0x40000, 1, AccessType.Bit, FAM3_X, 10305, 0, "B/S1:X10305", 0)]
        public void Driver_DevicesDefaultAndAddressString(int driver, string names, Mode mode, AccessType type, int defCode, int defNo,
            AccessType sType, int sCode, int sNo, int sBit, string text, int readOnly)
        {
            Assert.Equal(names, string.Join(" ", DriverInfo.GetDeviceInformation(driver).Select(x => x.DeviceName)));
            Assert.True(DriverInfo.GetDeviceDefault(driver, mode, type, out int code, out int no));
            // Code and number are compared as one pair so that a failure shows both values.
            Assert.Equal(new[] { defCode, defNo }, new[] { code, no });
            Assert.Equal(text, DriverInfo.GetDeviceString(driver, int.Parse(text.Substring(3, 1)), sType, sCode, sNo, sBit));
            // The device that the address string describes must also pass CheckDevice for input.
            Assert.True(DriverInfo.CheckDevice(driver, Mode.Input, Dev(sCode, sNo, sType, sBit)));
            if (readOnly != 0)
                Assert.False(DriverInfo.CheckDevice(driver, Mode.Output, Dev(readOnly, sNo, sType)));
        }

        [Theory]
        [InlineData(DL30, 196610, 128, AccessType.I32, 129)]       // PI 1..128
        [InlineData(DL8, 196615, 32, AccessType.I16, 33)]          // AO 1..32
        [InlineData(TR30, 196621, 2, AccessType.Bit, 3)]           // STS 1..2 (IREG has 1..3)
        [InlineData(FAM3, FAM3_X, 71664, AccessType.Bit, 10165)]   // X is module/slot/point; point 65 does not exist
        [InlineData(Modbus, C0X, 17, AccessType.I16, 18)]          // a word of coils starts on a 16-coil boundary
        public void Driver_CheckDevice_AcceptsTheLastAddressAndRefusesABadOne(int driver, int code, int good, AccessType type, int bad)
        {
            Assert.True(DriverInfo.CheckDevice(driver, Mode.Input, Dev(code, good, type)));
            Assert.False(DriverInfo.CheckDevice(driver, Mode.Input, Dev(code, bad, type)));
        }

        /// <summary>
        /// Puts the driver's address control on a form, creates its handles, assigns Device and
        /// reads it back. Disposing the form also disposes the control, so only the returned
        /// DialogDevice is used afterwards.
        /// </summary>
        static DialogDevice Edit(int driver, DialogDevice d)
        {
            using (var form = new Form())
            {
                CtlDeviceAddress ctl = DriverInfo.GetDeviceAddressControlByDrivercode(driver);
                form.Controls.Add(ctl);
                form.CreateControl();
                ctl.Device = d;
                return ctl.Device;
            }
        }

        [Fact]
        public void AddressControl_HandsBackTheDevice_InTheModelsOwnNumbering()
        {
            var d = Edit(Modbus, new DialogDevice { Mode = Mode.Output, Accesstype = AccessType.I16, DeviceCode = C4X, DeviceAddress = 100 });
            // The control keeps the driver's own code and address (C4X, 100) and adds the name
            // "4X" and a true Status.
            Assert.Equal(new object[] { C4X, "4X", 100, true }, new object[] { d.DeviceCode, d.DeviceName, d.DeviceAddress, d.Status });

            d = Edit(FAM3, new DialogDevice { Mode = Mode.Input, Accesstype = AccessType.Bit, DeviceCode = FAM3_X, DeviceAddress = 10305 });
            Assert.Equal(new object[] { FAM3_X, "X", 10305 }, new object[] { d.DeviceCode, d.DeviceName, d.DeviceAddress });
        }

        /// <summary>
        /// Turns each READ FRAME into "COM WORDS|BITS=count start dmN", for example "0x03 WORDS=4 0
        /// dm4". A frame that has neither WORDS nor BITS throws a NullReferenceException here.
        /// </summary>
        static string[] Frames(XElement page)
        {
            return page.Element("READ").Elements("FRAME").Select(f => string.Join(" ", f.Element("COM").Value,
                (f.Element("WORDS") ?? f.Element("BITS")).Name + "=" + (f.Element("WORDS") ?? f.Element("BITS")).Value,
                f.Element("WORD").Element("DEVICE").Element("NO").Value, "dm" + f.Element("WORD").Element("DM").Element("NO").Value)).ToArray();
        }

        [Fact]
        public void ScanList_Create_WritesTheModbusStationsReadFrames()
        {
            using (var t = new TempDir())
            {
                // The first RegisterDevice argument picks the page and the second the station, as
                // the assertions on pages[0] and pages[1] show.
                var sl = new CScanList(0, 2, 0, 100);
                Assert.True(sl.SetSlaveType(1, Modbus));
                Assert.True(sl.SetSlaveType(2, FAM3));
                Assert.True(sl.SetSlaveType(3, XmlDevice));
                Assert.True(sl.RegisterDevice(0, 1, Mode.Input, Dev(C4X, 1, AccessType.I16, no: 1)));
                Assert.True(sl.RegisterDevice(0, 1, Mode.Input, Dev(C4X, 3, AccessType.I32, no: 2)));
                Assert.True(sl.RegisterDevice(0, 1, Mode.Input, Dev(C0X, 17, AccessType.Bit, no: 3)));
                Assert.True(sl.RegisterDevice(0, 1, Mode.Input, Dev(C1X, 1, AccessType.I16, no: 4)));
                Assert.True(sl.RegisterDevice(0, 1, Mode.Output, Dev(C4X, 50, AccessType.U16, no: 1)));
                // FA-M3 X10305 (module 1, slot 3, point 5) is input 1157, Modbus address 64 + 1092.
                Assert.True(sl.RegisterDevice(0, 2, Mode.Input, Dev(FAM3_X, 10305, AccessType.Bit, no: 5)));
                // Registers 4X1 through 4X130 on page 1, which is more than one frame may hold, so
                // the read must be split.
                for (int i = 0; i < 130; i++)
                    Assert.True(sl.RegisterDevice(1, 1, Mode.Input, Dev(C4X, 1 + i, AccessType.I16, no: i)));
                for (int i = 0; i < 10; i++)
                    Assert.True(sl.RegisterDevice(1, 3, Mode.Input, Dev(HR, i, AccessType.U16, no: 200 + i)));
                // Create writes one S<station>.xml per station plus DEV_INPUT.xml and
                // DEV_OUTPUT.xml into the folder.
                Assert.True(sl.Create(t.Path));

                var s1 = XDocument.Load(t.File("S1.xml")).Root;
                Assert.Equal("MODBUSTCP", s1.Element("PROTOCOL").Value);
                var pages = s1.Elements("PAGE").ToList();
                // Coil 17 is read from start 16. The 1X word reads 16 inputs from 0. The 4X I16 at
                // 1 and the I32 at 3–4 merge into one 4-word read from 0 at dm4–dm7.
                Assert.Equal(new[] { "0x01 BITS=1 16 dm0", "0x02 BITS=16 0 dm2", "0x03 WORDS=4 0 dm4" }, Frames(pages[0]));
                // At most 124 registers a frame.
                Assert.Equal(new[] { "0x03 WORDS=124 0 dm0", "0x03 WORDS=6 124 dm124" }, Frames(pages[1]));

                // Page 0's DM continues across stations: station 1 ends at dm7, so station 2
                // starts at dm8, and the five inputs 1152–1156 cover the FA-M3 point.
                Assert.Equal(new[] { "0x02 BITS=5 1152 dm8" }, Frames(XDocument.Load(t.File("S2.xml")).Root.Element("PAGE")));
                // The XML device's own frame lengths (4 words); page 1's DM continues after station 1.
                Assert.Equal(new[] { "0x03 WORDS=4 100 dm130", "0x03 WORDS=4 104 dm134", "0x03 WORDS=2 108 dm138" },
                    Frames(XDocument.Load(t.File("S3.xml")).Root.Element("PAGE")));

                // Maps each input DEV number to "DM.bit" of its DEVICE element.
                var devs = XDocument.Load(t.File("DEV_INPUT.xml")).Root.Element("PAGE").Elements("DEV")
                    .ToDictionary(e => e.Element("NO").Value, e => e.Element("DEVICE").Element("NO").Value + "." + e.Element("DEVICE").Element("BIT").Value);
                // Traced: no 1 (4X1) sits at dm4. No 2 (4X3) is two words further, at dm6. No 3
                // (the coil) is dm0, no 4 (1X) is dm2, and no 5 is bit 1156 − 1152 = 4 of dm8.
                Assert.Equal(new[] { "4.0", "6.0", "0.0", "2.0", "8.4" }, new[] { "1", "2", "3", "4", "5" }.Select(n => devs[n]));

                var output = XDocument.Load(t.File("DEV_OUTPUT.xml")).Root.Element("PAGE").Elements("DEV").ElementAt(1).Element("DEVICE");
                // The output 4X50 is written with function 0x03 and the one-based address 50
                // becomes 49.
                Assert.Equal(new[] { "0x03", "49" }, new[] { output.Element("CODE").Value, output.Element("NO").Value });
            }
        }
    }
}
