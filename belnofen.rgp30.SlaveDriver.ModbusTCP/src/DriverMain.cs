/*
 * Collects the Modbus addresses a device area needs, packs them into read frames and gives each
 * address a data memory (dm) number. Enable is called per device access and records the Modbus
 * addresses that access touches, without duplicates. assign_dm sorts them, cuts them into frames
 * bounded by the LOCAL_PARAM limits and adds one Query per frame. It hands out consecutive dm
 * numbers from the value passed in and returns the next free one. get_dmno reads those numbers, so
 * it is meaningful only after assign_dm; before that every dmno is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO.Compression;
using Microsoft.Win32;
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.SlaveDriver.ModbusTCP
{
    public class DeviceArrayElement
    {
        public Device device;
        public int pageno;
    }

    public class Query
    {
        public int pageno;
        public String device_name;
        /// <summary>
        /// device_no is the frame's first Modbus address, and count is its length in registers
        /// (coils for bit areas), gaps included. dmno is the dm number of the frame's first word.
        /// </summary>
        public int device_no;
        public int count;
        public int dmno;

        public Query() { }
        public Query(int _pageno, String _device_name, int _device_no, int _count, int _dmno)
        {
            pageno = _pageno;
            device_name = _device_name;
            device_no = _device_no;
            count = _count;
            dmno = _dmno;
        }
    }

    public class element
    {
        /// <summary>
        /// devno holds a Modbus address, not a device number.
        /// </summary>
        public int devno;
        public int dmno;

        public element() { }
        public element(int _devno)
        {
            devno = _devno;
        }
    }


    /// <summary>
    /// DeviceMapクラス
    /// </summary>
    public class DeviceMap
    {
        public List<element> enable;
        public DeviceInformationLocal info;
        public LOCAL_PARAM LOCAL;

        public DeviceMap() { }
        public DeviceMap(DeviceInformationLocal _info, LOCAL_PARAM _local)
        {
            enable = new List<element>();
            info = _info;
            LOCAL = _local;
        }

        public void Clear()
        {
            enable.Clear();
        }

        /// <summary>
        /// Out-of-range addresses fail, and an address already listed is not added again, so
        /// repeated Enable calls for the same access change nothing.
        /// </summary>
        private Boolean EnableModbusReg(int _no)
        {
            if (!Utility.IsRange(_no, CONFIG.DEVICE_MIN, CONFIG.DEVICE_MAX))
                return false;
            if (!enable.Exists(x => x.devno == _no))
                enable.Add(new element(_no));
            return true;
        }


        /// <summary>
        /// IECアドレス 絶対番地配置登録
        /// 手前でコンパイルのデバイス単位を調べており可変部は無い。
        /// </summary>
        /// <param name="_devno">I/Oメモリアドレス番号</param>
        /// <param name="_type">アクセスタイプ</param>
        /// <returns>配置計画登録成否</returns>

        public bool Enable(int _devno, AccessType _type)
        {
            // Uses the base address with no bit adjustment. For word areas the count is at least
            // DeviceLength / 16, so a 32-bit device registers at least 2 registers; an 8-bit
            // device gives 0 and the type alone decides.
            int start = info.GetModbusAddress(_devno);
            int command_length;

            if (info.Modbus.IsWordDevice) // WORD系デバイス
            {
                command_length = Utility.WordLength(_type);
                if (command_length < info.DeviceLength / 16)
                    command_length = info.DeviceLength / 16;
            }
            else
            {
                command_length = Utility.BitLength(_type);
            }

            for (int i = 0; i < command_length; i++)
            {
                // On failure, the addresses registered before this one stay in the list.
                if (!EnableModbusReg(start))
                    return false;
                start++;
            }
            return true;
        }



        public int assign_dm(int _pageno, int _dmno, List<Query> _query)
        {
            if (info.Modbus.IsWordDevice)    // WORD系デバイス
                return assign_dm_word(_pageno, _dmno, _query, info.Modbus.Command);
            else						// BIT系デバイス
                return assign_dm_bit(_pageno, _dmno, _query, info.Modbus.Command);
        }



        private int assign_dm_word(int _pageno, int _dmno, List<Query> _query, String _com_code)
        {
            if (enable.Count <= 0)
                return _dmno;

            // The comparer subtracts devno values; these lie within 0..65535, so the difference
            // cannot overflow.
            enable.Sort((a, b) => (a.devno - b.devno));

            for (int i = 0, j; i < enable.Count; i = j)
            {
                int t1_dev = enable[i].devno;
                j = enable.FindIndex(x => x.devno >= (t1_dev + LOCAL.FrameLength_WORD));
                if (j < 0)
                {
                    j = enable.Count;
                }
                else
                {
                    // t1_devが奇数で、ギリギリ拾える部分に奇数があるときは2デバイスサイズを偶数にする
                    if ((t1_dev & 1) != 0)
                    {
                        // With an odd start, if both addresses at the frame boundary are wanted,
                        // the frame stops one register early so that the next frame starts on an
                        // even address with the pair together. Example: length 124, t1_dev 101,
                        // with 224 and 225 both wanted, moves j to the first entry at 224 or
                        // above.
                        Boolean btt1 = enable.Exists(x => x.devno == (t1_dev + LOCAL.FrameLength_WORD - 1));
                        Boolean tt1 = enable.Exists(x => x.devno == (t1_dev + LOCAL.FrameLength_WORD));
                        if (btt1 & tt1)
                        {
                            j = enable.FindIndex(x => x.devno >= (t1_dev + LOCAL.FrameLength_WORD - 1));
                        }
                    }
                }

                // 最大サイズまで無いが要求が無くなる直前のデバイスを1デバイスサイズ以下にする
                // その際にギリギリ拾える部分に奇数があるときは2デバイスサイズを偶数にする
                if ((j - i) < LOCAL.WORD_threshold)
                {
                    // A frame with fewer than LOCAL.WORD_threshold entries is recut to
                    // LOCAL.FrameLength_WORD_Basic registers, even when it reached the list's end.
                    // Example with basic length 8: entries 10, 11, 12 and 20 put j at 20, so the
                    // frame covers 10 to 12.
                    j = enable.FindIndex(x => x.devno >= (t1_dev + LOCAL.FrameLength_WORD_Basic));
                    if (j < 0)
                    {
                        j = enable.Count;
                    }
                    else 
                    {
                        if ((t1_dev & 1) != 0)
                        {
                            Boolean btt1 = enable.Exists(x => x.devno == (t1_dev + LOCAL.FrameLength_WORD_Basic - 1));
                            Boolean tt1 = enable.Exists(x => x.devno == (t1_dev + LOCAL.FrameLength_WORD_Basic));
                            if (btt1 & tt1)
                            {
                                j = enable.FindIndex(x => x.devno >= (t1_dev + LOCAL.FrameLength_WORD_Basic - 1));
                            }
                        }
                    }
                }
                for (int k = 0; k < (j - i); k++)
                {
                    // An address's dm number is its distance from the frame start, so gaps inside
                    // a frame also use dm space.
                    enable[i + k].dmno = _dmno + enable[i + k].devno - t1_dev;
                }

                // In the example above the length is 12 - 10 + 1 = 3, and the next frame starts at
                // _dmno + 3.
                int wl = enable[j - 1].devno - t1_dev + 1;

                _query.Add(new Query(_pageno, _com_code, t1_dev, wl, _dmno));
                _dmno += wl;
            }
            return _dmno;
        }


        private int assign_dm_bit(int _pageno, int _dmno, List<Query> _query, String _com_code)
        {
            if (enable.Count <= 0)
                return _dmno;

            enable.Sort((a, b) => (a.devno - b.devno));

            for (int i = 0, j; i < enable.Count; i = j)
            {
                // Coil frames are counted in 16-coil words relative to Start, and span at most
                // LOCAL.FrameLength_BIT words, with the same odd-start rule.
                int t1_dev = (enable[i].devno - info.Modbus.Start) / 16;
                j = enable.FindIndex(x => ((x.devno - info.Modbus.Start) / 16  >= (t1_dev + LOCAL.FrameLength_BIT)));
                if (j < 0)
                {
                    j = enable.Count;
                }
                else
                {
                    // t1_devが奇数で、ギリギリ拾える部分に奇数があるときは2デバイスサイズを偶数にする
                    if ((t1_dev & 1) != 0)
                    {
                        Boolean btt1 = enable.Exists(x => ((x.devno - info.Modbus.Start) / 16 == (t1_dev + LOCAL.FrameLength_BIT - 1)));


                        Boolean tt1 = enable.Exists(x => ((x.devno - info.Modbus.Start) / 16 == (t1_dev + LOCAL.FrameLength_BIT)));
                        if (btt1 & tt1)
                        {
                            j = enable.FindIndex(x => ((x.devno - info.Modbus.Start) / 16 >= (t1_dev + LOCAL.FrameLength_BIT - 1)));
                        }
                    }
                }
                for (int k = 0; k < (j - i); k++)
                {
                    // All coils in one 16-coil word share a dm number.
                    enable[i + k].dmno = _dmno + (enable[i + k].devno - info.Modbus.Start) / 16 - t1_dev;
                }

                int wl = (enable[j - 1].devno - info.Modbus.Start) / 16 - t1_dev + 1;
                //BITデバイスはそのまま　++
                int bit_info = enable[j - 1].devno - info.Modbus.Start - t1_dev * 16 + 1;

                // Example with Start 0 and coils 3, 20 and 40: dm offsets are 0, 1 and 2, wl is 3,
                // and the query reads 41 coils from address 0.
                _query.Add(new Query(_pageno, _com_code, info.Modbus.Start + t1_dev*16 , bit_info, _dmno));

                _dmno += wl;
            }
            return _dmno;
        }



        /// <summary>
        /// Uses the base address, so a device wider than 16 bits returns the dm number of its first
        /// register; returns -1 if that address was never enabled.
        /// </summary>
        public int get_dmno(int _device_no)
        {
            int ret_val;
            int mno = info.GetModbusAddress(_device_no);
            int ix = enable.FindIndex(x => x.devno == mno);
            if (ix >= 0)
                ret_val = enable[ix].dmno;
            else
                ret_val = -1;

            return ret_val;
        }
    }
    /// <summary>
    /// Pairs a device code with a delegate that rewrites a number in place and one that reports a
    /// min and max.
    /// </summary>
    public class AddressConvert
    {
        public delegate void ConvertFunction(ref int _no);
        public delegate void OrgWidth(out int _min, out int _max);
        public int DeviceCode;
        public ConvertFunction Function;
        public OrgWidth GetWidth;
        public AddressConvert() { }
        public AddressConvert(int _DeviceCode, ConvertFunction _Function, OrgWidth _GetWidth)
        {
            DeviceCode = _DeviceCode;
            Function = _Function;
            GetWidth = _GetWidth;
        }
    }

}
