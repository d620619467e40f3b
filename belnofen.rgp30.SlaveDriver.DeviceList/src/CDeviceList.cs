/*
 * Finds slave driver plugins by loading each DLL in one folder and making every concrete
 * CSlaveDriver subtype that has a parameterless constructor, once for each XML file it accepts and
 * once with no XML. LoadDriver fills static lists shared by all instances. The static queries look
 * up the stored instance by driver code, while each CDeviceList builds its own driver in
 * CreateDriver and forwards calls to it. LoadDriver must run before the static lookups or
 * CreateDriver can find anything. Until CreateDriver succeeds, the instance forwarders return
 * null, an empty string or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.DeviceMemory;
using belnofen.rgp30.SlaveDriver.Interface;

namespace belnofen.rgp30.SlaveDriver.DeviceList
{
    /// <summary>
    /// One loaded driver entry: the type to make again, the DLL and XML paths it was accepted with,
    /// its code, and the instance that answers the static queries.
    /// </summary>
    public class DriverParam
    {
        public Type                       t;
        public string                     dll_path;
        public string                     xml_path;
        public int                        DriverCode;
        /// <summary>
        /// For XML entries, this instance has already had Initialize(-1, -1, -1, null) called on it
        /// after being added.
        /// </summary>
        public CSlaveDriver               drv;

        public DriverParam() {}

        public DriverParam(Type _t, string _dll_path, string _xml_path, int _DriverCode, CSlaveDriver _drv)
        {
            t           = _t;
            dll_path    = _dll_path;
            xml_path    = _xml_path;
            DriverCode  = _DriverCode;
            drv         = _drv;
        }
    }

    public class CDeviceList
    {
        private CDeviceMemory[]     dm;
        private CSlaveDriver        dev;

        /// <summary>
        /// DrvInfo and DriverList get entries in the same order, but only DrvInfo is sorted
        /// afterwards, so their indexes do not line up.
        /// </summary>
        private static List<DriverInformation>  DrvInfo;
        private static DriverInformation[]      DrvInfoArray;
        private static List<DriverParam>        DriverList;

        ////////////// Public プロパティ ////////////////////////////

        public int      GPno        { get; }
        public int      Slaveno     { get; }
        public int      Drivercode  { get; }
        public int      Pages       { get; }

        ////////////// Public staticメソッド ///////////////////////
        public static bool LoadDriver(string _dll_path)
        {
            // Each call starts new lists and drops earlier entries. DrvInfoArray is only replaced
            // at the end, so an early false return leaves the previous array while DriverList is
            // empty.
            DrvInfo     = new List<DriverInformation>();
            DriverList  = new List<DriverParam>();

            String[] dllpath_list, xmlpath_list;

            try
            {
                // Only the top folder is searched. A missing or invalid path throws here, and the
                // method returns false.
                dllpath_list    = Directory.GetFiles(_dll_path, "*.dll");
                xmlpath_list    = Directory.GetFiles(_dll_path, "*.xml");
            }
            catch (Exception)
            {
                return  false;
            }

            // A folder holding only XML files yields no drivers and returns false.
            if (dllpath_list.Length == 0)
            {
                return false;
            }

            foreach (var s in dllpath_list)
            {
                try
                {
                    // An exception from loading the assembly, GetTypes or any constructor skips
                    // the remaining types of that DLL only. The outer loop continues with the next
                    // file. Only types that can be made with no arguments are tried.
                    foreach (var type in Assembly.LoadFrom(s).GetTypes())
                    {
                        if( ! type.IsInterface && ! type.IsAbstract && ! type.ContainsGenericParameters && type.GetConstructor(Type.EmptyTypes) != null && typeof(CSlaveDriver).IsAssignableFrom(type) )
                        { 
                            CSlaveDriver     d1;

                            d1  = Activator.CreateInstance(type) as CSlaveDriver;

                            if( d1 != null )
                            { 
                                foreach(var t in xmlpath_list)
                                { 
                                    // Every XML the driver accepts adds an entry holding this
                                    // instance, and a new instance is then made for the next file.
                                    // For example, a driver that accepts two of three XML files
                                    // gives two entries, plus a third if the no-XML step below
                                    // also succeeds.
                                    if (d1.DRV_LoadXML(t))
                                    {
                                        DrvInfo.Add(d1.DRV_GetDriverInformation());
                                        DriverList.Add(new DriverParam(type, s, t, d1.DRV_GetDriverInformation().DriverCode, d1));
                                        // The result of Initialize is ignored here, unlike the
                                        // no-XML case below, where a failed Initialize keeps the
                                        // entry out.
                                        d1.DRV_Initialize(-1, -1, -1, null);

                                        d1  = Activator.CreateInstance(type) as CSlaveDriver;

                                        if( d1 == null )
                                        { 
                                            // This ends the whole load with the lists partly
                                            // filled and DrvInfoArray not refreshed.
                                            return false;
                                        }
                                    }
                                }

                                // The instance left over after the XML loop is tried with no XML.
                                // It is added only if both LoadXML(null) and Initialize succeed,
                                // and otherwise it is discarded.
                                if (d1.DRV_LoadXML(null)&& d1.DRV_Initialize(-1,-1,-1,null))
                                { 
                                    DrvInfo.Add(d1.DRV_GetDriverInformation());
                                    DriverList.Add(new DriverParam(type, s, null, d1.DRV_GetDriverInformation().DriverCode, d1));
                                }
                            }
                        }
                    }
                }
                catch (ReflectionTypeLoadException) {}
                catch (Exception) {}
            }

            // Sorts by ascending driver code, so codes 30, 10, 20 become 10, 20, 30. Entries with
            // the same code all stay.
            DrvInfo.Sort((a,b) => a.DriverCode - b.DriverCode);
            DrvInfoArray    = DrvInfo.ToArray();

            return true;
        }

        /// <summary>
        /// Returns the stored array itself, which is null until a load reaches the end.
        /// </summary>
        public static DriverInformation[] GetDriverInformation()
        {
            return  DrvInfoArray;
        }

        public static DeviceInformation[] GetDeviceInformationByDrivercode(int _drivercode)
        {
            DriverParam     drv;

            // Find returns the first entry with this code in load order. It gives null when
            // LoadDriver has not run or no code matches.
            drv     = DriverList?.Find(x => x.DriverCode == _drivercode);

            if (drv == null)
            {
                return  null;
            }

            return  drv.drv.DRV_GetDeviceInformation();
        }

        public static ControlDeviceAddress.CtlDeviceAddress GetDeviceAddressControlByDrivercode(int _drivercode)
        {
            DriverParam     drv;

            drv     = DriverList?.Find(x => x.DriverCode == _drivercode);

            if (drv == null)
            {
                return null;
            }

            return drv.drv.DRV_GetDeviceAddressControl();
        }

        public static bool GetDeviceDefault(int _drivercode,
            Mode _mode, AccessType _accesstype,
            out int _devicecode, out int _no)
        {
            int     tmp_devicecode  = -1;
            int     tmp_no          = -1;
            DriverParam     drv;

            // An unknown code leaves drv null, and the call then throws NullReferenceException,
            // which is caught to return false.
            try
            {
                drv             = DriverList?.Find(x => x.DriverCode == _drivercode);
                return drv.drv.DRV_GetDeviceDefault(_mode, _accesstype,
                    out tmp_devicecode, out tmp_no);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The finally block sets both outputs on every path, so a failed lookup gives
                // false with -1 and -1.
                _devicecode     = tmp_devicecode;
                _no             = tmp_no;
            }
        }

        public static string GetDeviceString(int _drivercode, int _slaveno,
            AccessType _accesstype, int _devicecode, int _deviceno, int _bitno)
        {
            DriverParam     drv;
            string          s;

            drv = DriverList?.Find(x => x.DriverCode == _drivercode);
            // An unknown code, or a null string from the driver, gives an empty string.
            s   = drv?.drv.DRV_GetDeviceString(_slaveno, _accesstype,
                        _devicecode, _deviceno, _bitno) ?? "";

            return s;
        }

        public static bool CheckDevice(int _drivercode,
            Mode _mode, Device _device)
        {
            DriverParam     drv;

            drv     = DriverList?.Find(x => x.DriverCode == _drivercode);
            return drv?.drv.DRV_CheckDevice(_mode, _device) ?? false;
        }

        ////////////// Public コンストラクタ/デストラクタ //////////////

        public CDeviceList(int _gpno, int _slaveno, int _drivercode, int _pages, 
            CDeviceMemory[] _dm)
        {
            // Only stores the values. No driver exists until CreateDriver is called.
            GPno            = _gpno;
            Slaveno         = _slaveno;
            Drivercode      = _drivercode;
            Pages           = _pages;
            dm              = _dm;
        }

        ////////////// Public メソッド //////////////


        public bool CreateDriver()
        {
            DriverParam     d;
            CSlaveDriver    temp;

            // The type and XML path of the first matching entry are reused to build a new
            // instance, so each CDeviceList keeps its own driver state apart from the shared
            // lookup instance.
            d   = DriverList?.Find(x => x.DriverCode == Drivercode);

            if( d == null )
            {
                return  false;
            }

            try
            { 
                temp    = Activator.CreateInstance(d.t) as CSlaveDriver;

                if (temp == null)
                {
                    return false;
                }

                // xml_path is null for the no-XML entry, which repeats the LoadXML(null) call that
                // entry was accepted with.
                if (!temp.DRV_LoadXML(d.xml_path))
                {
                    return false;
                }

                // dev is set only after Initialize succeeds, so a failed or throwing Initialize
                // leaves it unset and the method returns false.
                if (!temp.DRV_Initialize(GPno, Slaveno, Pages, dm))
                {
                    return false;
                }
                dev     = temp;
            }
            catch(Exception)
            {
                return  false;
            }

            return  true;
        }

        public DeviceInformation[] GetDeviceInformation()
        {
            // Returns null until CreateDriver has succeeded.
            return dev?.DRV_GetDeviceInformation();
        }

        public ControlDeviceAddress.CtlDeviceAddress GetDeviceAddressControl()
        {
            return  dev?.DRV_GetDeviceAddressControl();
        }

        public bool GetDeviceDefault(Mode _mode, AccessType _accesstype, 
                out int _devicecode, out int _no)
        {
            int tmp_devicecode   = -1;
            int tmp_no           = -1;
            bool    ret;

            // Without a driver this gives false, and both outputs keep -1.
            ret = dev?.DRV_GetDeviceDefault(_mode, _accesstype, 
                        out tmp_devicecode , out tmp_no) ?? false;

            _devicecode  = tmp_devicecode;
            _no          = tmp_no;


            return ret;
        }

        public string GetDeviceString(int _slaveno,
                AccessType _accesstype, 
                int _devicecode , int _deviceno, int _bitno)
        {
            // Gives an empty string when there is no driver or the driver returns null.
            return  dev?.DRV_GetDeviceString(_slaveno, _accesstype, 
                        _devicecode, _deviceno, _bitno) ?? "";
        }

        public bool CheckDevice(Mode _mode, Device _device)
        {
            return dev?.DRV_CheckDevice(_mode, _device) ?? false;
        }

        public bool RegisterScreenDevice(int _pageno, Mode _mode, Device _device)
        {
            // Forwards the page number as given. The result is false when no driver has been
            // created.
            return dev?.DRV_RegisterScreenDevice(_pageno, _mode, _device) ?? false;
        }

        public bool CreateScanList(string _path)
        {
            // The path is passed straight to the driver. The result is false when no driver has
            // been created.
            return dev?.DRV_CreateScanList(_path) ?? false;
        }
    }
}
