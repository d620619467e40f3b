/*
 * Adapts the Modbus TCP slave driver to FA-M3 device addressing through a static device table and
 * an extra address converter for X. The constructor registers ConvertXtoModbus and GetWidthX for X
 * addresses. DRV_LoadXML builds the driver information from the built-in tables instead of reading
 * a file. CreateDriverInformation also copies this driver's frame and range constants into the
 * static ModbusTCP.CONFIG.
 */
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ModbusTCP;

namespace belnofen.rgp30.SlaveDriver.DriverFAM3{
    //=================================================
    public class CDriverFAM3 : CDriverModbusTCP{
        //=========================================
        //
        //=========================================
        public CDriverFAM3():base(){
            // Registers the X-specific converter so X numbers written in module, slot and point
            // form are turned into plain X numbers (65..8192).
            address_convert.Add(new AddressConvert(
                                    (int)DEV.DEV_X,
                                    new AddressConvert.ConvertFunction(ConvertXtoModbus),
                                    new AddressConvert.OrgWidth(GetWidthX)));
        }

        //=========================================
        protected override void CreateDriverInformation(){
            // Driver parameters come from the static CONFIG name and the device table below, not
            // from a parsed XML file.
            XmlR = new XmlParam
            {
                Name = CONFIG.Name,
                Element = device,
            };

            DrvInfo = new DriverInformation(
                CONFIG.DriverCode,
                XmlR.Name,
                new string[]{
                    "PROTOCOL:MODBUSTCP",
                    "TIMEOUT",
                    "UNIT_ID"});

            //定数設定
            ModbusTCP.CONFIG.DEVICE_MAX = CONFIG.DEVICE_MAX;
            // These are static fields of the shared ModbusTCP.CONFIG, so setting them here changes
            // the values every reader of that struct sees.
            ModbusTCP.CONFIG.DEVICE_MIN = CONFIG.DEVICE_MIN;
            ModbusTCP.CONFIG.FrameLength_BIT = CONFIG.FrameLength_BIT;
            ModbusTCP.CONFIG.FrameLength_WORD = CONFIG.FrameLength_WORD;
            ModbusTCP.CONFIG.WORD_threshold = CONFIG.WORD_threshold;
        }

        //=========================================
        static readonly string access_bit = "/Bit/I8/U8/I16/U16/I32/U32";
        /// <summary>
        /// Word devices allow the same access types as bit devices.
        /// </summary>
        static readonly string access_word = "/Bit/I8/U8/I16/U16/I32/U32";
        /// <summary>
        /// デバイス情報
        /// </summary>
        static readonly DeviceElement[] device = {
            new DeviceElement(){
                // mod_type names the Modbus area, and mod_start gives the offset used for that
                // device within it.
                dev_name = "I", 
                dev_code = (int)DEV.DEV_I,
                dev_top = 1,
                dev_end = 65535,
                dev_bits = 1,
                mod_type = "0X",
                access = access_bit,
                mod_start = 0},
            new DeviceElement(){
                dev_name = "X", 
                dev_code = (int)DEV.DEV_X,
                dev_top = 65,
                dev_end = 8192,
                dev_bits = 1,
                mod_type = "1X",
                access = access_bit,
                mod_start = 64},
            new DeviceElement(){
                dev_name = "M", 
                dev_code = (int)DEV.DEV_M,
                dev_top = 1,
                dev_end = 9984,
                dev_bits = 1,
                mod_type = "1X",
                access = access_bit,
                mod_start = 10000},
            new DeviceElement(){
                dev_name = "Z", 
                dev_code = (int)DEV.DEV_Z,
                dev_top = 1,
                dev_end = 1024,
                dev_bits = 16,
                mod_type = "3X",
                access = access_word,
                mod_start = 0},
            new DeviceElement(){
                dev_name = "D", 
                dev_code = (int)DEV.DEV_D,
                dev_top = 1,
                dev_end = 65535,
                dev_bits = 16,
                mod_type = "4X",
                access = access_word,
                mod_start = 0},
        };
        //=========================================
        /// <summary>
        /// DriverXML読み込み
        /// </summary>
        /// <param name="xml_path"></param>
        /// <returns></returns>
        //-----------------------------------------
        public override bool DRV_LoadXML(string xml_path){
            // Only a null path builds the information. It runs driver info, then device info, then
            // returns the result of the check; any real path returns false.
            if(xml_path == null){                     
                CreateDriverInformation();
                CreateDeviceInformation();
                return CheckDeviceInformation();
            }else{
                return false;
            }
        } 
        private void ConvertXtoModbus(ref int _xno){
            int ret_dec = 0;
            int val = _xno;
            // Splits the number into decimal fields MSSPP, so 10305 gives module 1, slot 3, point
            // 5.
            int ModNo = val / 10000;
            int _tmp = val % 10000;
            int SlotNo = _tmp / 100;
            int PointNo = _tmp % 100;
            // If any of the three range checks fails, the result becomes -1 and the formula below
            // is skipped.
            if(!Utility.IsRange(ModNo, 0, 7)) ret_dec = -1;
            if(!Utility.IsRange(SlotNo, 2, 16)) ret_dec = -1;
            if(!Utility.IsRange(PointNo, 1, 64)) ret_dec = -1;
            if(ret_dec >= 0){
                // Each module spans 1024 points and each slot 64, with slot numbering starting at
                // 1. For 10305 this gives 1024 + 128 + 5 = 1157.
                ret_dec = ModNo * 1024 + (SlotNo -1) * 64 + PointNo;
                if(!Utility.IsRange(ret_dec, 65, 8192)) ret_dec = -1;
            }
            // The result replaces the caller's value through ref, and -1 marks an invalid address.
            _xno = ret_dec;
        }
        private void GetWidthX(out int _min, out int _max){
            // 201 and 71664 are the encoded forms of X65 and X8192, the ends of X's range in the
            // device table.
            _min = 201;
            _max = 71664;
        }
    }
}
