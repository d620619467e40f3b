/*
 * Plans how enabled devices are read. Callers register device numbers on a DeviceMap with Enable,
 * then assign_dm sorts them and gives each one a dmno offset. Each offset lies either inside a
 * block read added to the map's own query_read list or in a single entry added to the caller's
 * shared QueryRandom list. Every assigner starts at the dmno it is given and returns the next free
 * one, so passing that value from map to map packs their data back to back. DeviceMap_LZ reads
 * every item on its own, DeviceMap_TS reads bits only as whole words in blocks, and DeviceMap_LT
 * does nothing until it is bound to coil and status lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.SlaveDriver.DriverMELiQR
{
	/// <summary>
	/// Plain field record describing one device; display styles default to decimal for values and
	/// hex for bits, and the direction defaults to InOut.
	/// </summary>
	public class DeviceElement
	{
		public string dev_name;
		public int dev_code;
		public int dev_start;
		public int dev_end;
		public DispStyle dev_disp = DispStyle.Dec;
		public DispStyle dev_dispbit = DispStyle.Hex;
		public IO dev_io = IO.InOut;
		public int dev_bits;
		public string access;
	}

	public struct CONFIG
	{
		
		/// <summary>
		/// Fixed driver settings shared by all maps; frame lengths are device counts for one block
		/// read, and each threshold is the smallest number of enabled items in a frame that earns a
		/// block read instead of single reads.
		/// </summary>
		public static readonly int DriverCode = 0x00020002;
		public static readonly string[] Name = { "MELSEC iQ-R(Mitsubishi Electric)", "MELSEC iQ-R(三菱電機)" };
		public static readonly int FrameLength_DWORD = 256;
		/// <summary>
		/// 128: a 256-device DWORD window becomes a block read only when at least half of its
		/// devices are enabled.
		/// </summary>
		public static readonly int DWORD_threshold = FrameLength_DWORD / 2;
		public static readonly int FrameLength_WORD = 256;
		/// <summary>
		/// 64: a word block needs a quarter of its 256-word window enabled.
		/// </summary>
		public static readonly int WORD_threshold = FrameLength_WORD / 4;
		public static readonly int FrameLength_WORD_TS = 256;
		public static readonly int MAX_LT = 240;
		/// <summary>
		/// Largest gap in device numbers that search_next still treats as the same run; MAX_LT caps
		/// a run at 240 entries.
		/// </summary>
		public static readonly int LT_threshold = 4;
		/// <summary>
		/// Bit devices are grouped in 16-bit words, so devno / 16 is the word index and devno &amp;
		/// 15 the bit inside it.
		/// </summary>
		public static readonly int FrameLength_BIT = 16;
		public static readonly int RANDOM_MAX = 96;

		public static readonly string COM_READ = "0x0401";
		public static readonly string COM_RANDOM = "0x0403";
		public static readonly string COM_SUB = "0x0002";
		public static readonly string SUBCOMMAND_BIT = "0x0003";	//ビット単位
		public static readonly string SUBCOMMAND_WORD = "0x0002";	//ワード単位
	}
	[DebuggerDisplay("Device Name = {DeviceName}, Device Code = {DeviceCode}")]
	public class DeviceInformationLocal : DeviceInformation
	{
		public DeviceInformationLocal()
		{
		}

		/// <summary>
		/// Forwards all arguments to DeviceInformation and always passes false as its last
		/// argument.
		/// </summary>
		public DeviceInformationLocal(int _DeviceCode, string _DeviceName, int _DeviceLength, int _Min, int _Max, DispStyle _Disp, DispStyle _DispBit, uint _Accesible, uint _Accesstype)
			: base(_DeviceCode, _DeviceName, _DeviceLength, _Min, _Max, _Disp, _DispBit, _Accesible, _Accesstype, false)
		{
		}
	}

	public class DeviceArrayElement
	{
		public Device device;
		public int pageno;
	}


	/// <summary>
	/// One block read: count words starting at device_no, with the data placed from dmno onward.
	/// </summary>
	public class Query
	{
		public int pageno;
		public int device_code;
		public int device_no;
		public int count;
		public int dmno;
		public int device_length;

		public Query()
		{
		}
		public Query(int _pageno, int _device_code, int _device_no, int _count, int _dmno, int _device_length)
		{
			this.pageno = _pageno;
			this.device_code = _device_code;
			this.device_no = _device_no;
			this.count = _count;
			this.dmno = _dmno;
			this.device_length = _device_length;
		}		
	}

	/// <summary>
	/// One single-item read at device_no into dmno; type tells whether it fills one dmno slot
	/// (WORD) or two (DWORD).
	/// </summary>
	public class QueryRandom
	{
		public int pageno;
		public int device_code;
		public int device_no;
		public int dmno;
		public int device_length;
		public QueryAccess type;
		public QueryRandom()
		{
		}
		public QueryRandom(int _pageno, int _device_code, int _device_no, int _dmno, int _device_length, QueryAccess _type)
		{
			this.pageno = _pageno;
			this.device_code = _device_code;
			this.device_no = _device_no;
			this.dmno = _dmno;
			this.device_length = _device_length;
			this.type = _type;
		}		
		
	}

	/// <summary>
	/// One enabled device number and its assigned dmno; -1 in either field means not set, and
	/// get_dmno and DeviceMap_LT rely on that.
	/// </summary>
	public class element
	{
		public int devno = (-1);
		public int dmno = (-1);
		public element()
		{
		}
		public element(int _devno)
		{
			this.devno = _devno;
		}
		/// <summary>
		/// Copies this element's dmno into the caller's variable; DeviceMap_LT uses it to give a
		/// status element the slot of a matching coil element.
		/// </summary>
		public void set_dmno(out int _dmno) { _dmno = dmno; }

	}

	[DebuggerDisplay("Device Name = {info.DeviceName}, Device Code = {info.DeviceCode}")]
	public class DeviceMap
	{
		/// <summary>
		/// Enabled device numbers. The assigners sort this list in place and write dmno into its
		/// elements, so element objects shared with other maps see those writes too.
		/// </summary>
		public List<element> enable;
		public DeviceInformationLocal info;
		public List<Query> query_read;
		public DeviceMap()
		{
		}

		public DeviceMap(DeviceInformationLocal _info)
		{
			enable = new List<element>();
			query_read = new List<Query>();
			info = _info;
		}
		/// <summary>
		/// Drops both registrations and block queries; entries already added to a caller's
		/// QueryRandom list stay there.
		/// </summary>
		public void Clear()
		{
			enable.Clear();
			query_read.Clear();
		}
		/// <summary>
		/// Rejects numbers outside info.Min..info.Max as Utility.IsRange judges them; a number
		/// already present is accepted without a second entry.
		/// </summary>
		private bool EnableReg(int _no)
		{
			if (!Utility.IsRange(_no, info.Min, info.Max))
			{
				return false;
			}
			if (!enable.Exists(x => { return x.devno == _no; }))
			{
				enable.Add(new element(_no));
			}
			return true;
		}
		/// <summary>
		/// Registers a run of consecutive device numbers: 1 for 32-bit devices, otherwise as many
		/// as Utility gives for the access type. It stops with false at the first number out of
		/// range, leaving the earlier ones registered; unsupported device lengths return false.
		/// </summary>
		public bool Enable(int _devno, AccessType _type)
		{
			int devno = _devno;
			int count;
			if (info.DeviceLength == 32)
			{
				count = 1;
			}
			else if (info.DeviceLength == 16)
			{
				count = Utility.WordLength(_type);
			}
			else if (info.DeviceLength == 1)
			{
				count = Utility.BitLength(_type);
			}
			else
			{
				return false;
			}
			for (int i = 0; i < count; ++i)
			{
				if (!EnableReg(devno))
				{
					return false;
				}
				++devno;
			}
			return true;
		}
		/// <summary>
		/// Chooses the assigner by device length; any other length leaves dmno unchanged.
		/// </summary>
		public virtual int assign_dm(int _pageno, int _dmno, List<QueryRandom> _query_random)
		{
			if (info.DeviceLength == 32)
			{
				return assign_dm_dword(_pageno, _dmno, _query_random);
			}
			else if (info.DeviceLength == 16)
			{
				return assign_dm_word(_pageno, _dmno, _query_random);
			}
			else if (info.DeviceLength == 1)
			{
				return assign_dm_bit(_pageno, _dmno, _query_random);
			}
			return _dmno;
		}

		/// <summary>
		/// Each DWORD device takes two dmno slots. For each head the window covers devices below
		/// head+256; with 128 or more enabled entries in it, the whole span becomes one block read.
		/// Example: devno 0..127 all enabled gives count (127-0+1)*2 = 256 and devno 5 gets dmno
		/// base+10.
		/// </summary>
		protected virtual int assign_dm_dword(int _pageno, int _dmno, List<QueryRandom> _query_random)
		{
			if (enable.Count <= 0)
			{
				return _dmno;
			}
			enable.Sort((a, b) => { return a.devno - b.devno; });
			int head = 0;
			int tail = 0;
			while (head < enable.Count)
			{
				int t1_dev = enable[head].devno;
				// tail is the first index outside the window; -1 means the window reaches the end
				// of the list.
				tail = enable.FindIndex(x => { return x.devno >= t1_dev + CONFIG.FrameLength_DWORD; });
				if (tail < 0)
				{
					tail = enable.Count;
				}

				// Too sparse: only the head device gets a random DWORD read and the next device
				// starts a new window.
				if (tail - head >= CONFIG.DWORD_threshold)
				{
					for (int i = head; i < tail; ++i)
					{
						enable[i].dmno = _dmno + (enable[i].devno - t1_dev) * 2;
					}
					int count = (enable[tail - 1].devno - t1_dev + 1) * 2;
					query_read.Add(new Query(_pageno, info.DeviceCode & 0xffff, t1_dev, count, _dmno, info.DeviceLength));
					_dmno += count;
					head = tail;
				}
				else
				{
					enable[head].dmno = _dmno;
					_query_random.Add(new QueryRandom(_pageno, info.DeviceCode & 0xffff, t1_dev, _dmno, info.DeviceLength, QueryAccess.DWORD));
					_dmno += 2;
					++head;
				}
			}
			return _dmno;
		}
		/// <summary>
		/// Like the DWORD case but one slot per word and a 64-entry threshold, and block reads must
		/// start at an even device number.
		/// </summary>
		protected virtual int assign_dm_word(int _pageno, int _dmno, List<QueryRandom> _query_random)
		{
			if (enable.Count <= 0)
			{
				return _dmno;
			}
			enable.Sort((a, b) => { return a.devno - b.devno; });
			int head = 0;
			int tail = 0;
			while (head < enable.Count)
			{
				int t1_dev = enable[head].devno;
				tail = enable.FindIndex(x => { return x.devno >= t1_dev + CONFIG.FrameLength_WORD; });
				if (tail < 0)
				{
				    tail = enable.Count;
				}

				if (tail - head >= CONFIG.WORD_threshold && (t1_dev & 1) == 0)
				{
					for (int i = head; i < tail; ++i)
					{
					    enable[i].dmno = _dmno + enable[i].devno - t1_dev;
					}
					int count = enable[tail - 1].devno - t1_dev + 1;
					query_read.Add(new Query(_pageno, info.DeviceCode & 0xffff, t1_dev, count, _dmno, info.DeviceLength));
					_dmno += count;
					head = tail;
				}
				else if ((t1_dev & 1) == 0 && head + 1 < enable.Count && enable[head + 1].devno == t1_dev + 1)
				{
				    enable[head].dmno = _dmno;
				    enable[head + 1].dmno = _dmno + 1;
				    _query_random.Add(new QueryRandom(_pageno, info.DeviceCode & 0xffff, t1_dev, _dmno, info.DeviceLength, QueryAccess.DWORD));
				    _dmno += 2;
					head += 2;
				}
				else
				{
				    enable[head].dmno = _dmno;
				    _query_random.Add(new QueryRandom(_pageno, info.DeviceCode & 0xffff, t1_dev, _dmno, info.DeviceLength, QueryAccess.WORD));
				    ++_dmno;
					++head;
				}

			}
			return _dmno;

		}
		/// <summary>
		/// Works on 16-bit words, not single bits: all enabled bits in one word share a dmno and
		/// are picked apart later by Adjust.
		/// </summary>
		protected virtual int assign_dm_bit(int _pageno, int _dmno, List<QueryRandom> _query_random)
		{
		    if (enable.Count <= 0)
		    {
		        return _dmno;
		    }
		    enable.Sort((a, b) => { return a.devno - b.devno; });

		    int head = 0;
		    int tail = 0;
		    while (head < enable.Count)
		    {
		        int t1_dev = enable[head].devno / CONFIG.FrameLength_BIT;
		        tail = enable.FindIndex(x => { return (x.devno / CONFIG.FrameLength_BIT) > t1_dev; });
		        if (tail < 0)
		        {
		            tail = enable.Count;
		        }

		        // An even word followed by enabled bits in the next word is read as one DWORD.
		        // Example: bits 3 and 20 lie in words 0 and 1, so bit 3 gets dmno d, bit 20 gets
		        // d+1, and the read starts at device 0.
		        if ((t1_dev & 1) == 0 && tail < enable.Count && (enable[tail].devno / CONFIG.FrameLength_BIT) == t1_dev + 1)
		        {
		            // Moves tail past the second word so its bits are covered by the same read.
		            tail = enable.FindIndex(x => { return (x.devno / CONFIG.FrameLength_BIT) > t1_dev + 1; });
		            if (tail < 0)
		            {
		                tail = enable.Count;
		            }
		            for (int i = head; i < tail; ++i)
		            {
		                if (enable[i].devno < t1_dev * CONFIG.FrameLength_BIT + CONFIG.FrameLength_BIT)
		                {
		                    enable[i].dmno = _dmno;
		                }
		                else
		                {
		                    enable[i].dmno = _dmno + 1;
		                }
		            }
		            _query_random.Add(new QueryRandom(_pageno, info.DeviceCode & 0xffff, t1_dev * CONFIG.FrameLength_BIT, _dmno, info.DeviceLength, QueryAccess.DWORD));
		            _dmno += 2;
		            head = tail;
		        }
		        else
		        {
		            // Otherwise the bits of this single word share one WORD random read.
		            for (int i = head; i < tail; ++i)
		            {
		                enable[i].dmno = _dmno;
		            }
		            _query_random.Add(new QueryRandom(_pageno, info.DeviceCode & 0xffff, t1_dev * CONFIG.FrameLength_BIT, _dmno, info.DeviceLength, QueryAccess.WORD));
		            _dmno += 1;
		            head = tail;
		        }
		    }
		    return _dmno;
		}
		/// <summary>
		/// Returns -1 when the device number was never enabled, and also when it is enabled but no
		/// assigner has set its dmno yet.
		/// </summary>
		public int get_dmno(int _device_no)
		{
		    int dmno = (-1);
		    int no = enable.FindIndex(x => { return x.devno == _device_no; });
		    if (no < 0)
		    {
		        return dmno;
		    }
		    dmno = enable[no].dmno;
		    return dmno;
		}
		/// <summary>
		/// Turns a device's dmno and bit offset into the word and bit that hold the value. For
		/// 32-bit devices every type but I32 moves a bit offset of 16 or more into the next word,
		/// e.g. bit 20 becomes dmno+1, bit 4; for bit devices the bit is the position within its
		/// 16-bit word.
		/// </summary>
		public virtual void Adjust(int dev_ofst, AccessType t, ref int dmno, ref int bit)
		{
		    if (info.DeviceLength == 32)
		    {
		        switch (t)
		        {
		            case AccessType.I32:
		                break;
		            case AccessType.U32:
		                if (bit >= 16)
		                {
		                    ++dmno;
		                    bit -= 16;
		                }
		                break;
		            case AccessType.I16:
		            case AccessType.U16:
		                if (bit >= 16)
		                {
		                    ++dmno;
		                    bit -= 16;
		                }
		                break;
		            case AccessType.Bit:
		            case AccessType.I8:
		                if (bit >= 16)
		                {
		                    ++dmno;
		                    bit -= 16;
		                }
		                break;
		        }
		    }
		    else if (info.DeviceLength == 16)
		    {
		    }
		    else if (info.DeviceLength == 1)
		    {
		        bit = dev_ofst & 15;
		    }
		}
	}

	/// <summary>
	/// Reads each enabled 32-bit device on its own as a random DWORD, never as a block.
	/// </summary>
	public class DeviceMap_LZ : DeviceMap
	{
		public DeviceMap_LZ()
		{
		}

		public DeviceMap_LZ(DeviceInformationLocal _info)
			: base(_info)
		{
		}

		protected override int assign_dm_dword(int _pageno, int _dmno, List<QueryRandom> _query_random)
		{
			if (enable.Count <= 0)
			{
				return _dmno;
			}
			enable.Sort((a, b) => { return a.devno - b.devno; });
			for (int i = 0; i < enable.Count; ++i)
			{
				int device_no = enable[i].devno;
				enable[i].dmno = _dmno;
				_query_random.Add(new QueryRandom(_pageno, info.DeviceCode & 0xffff, device_no, _dmno, info.DeviceLength, QueryAccess.DWORD));
				_dmno += 2;
			}
			return _dmno;
		}
	}

	public class DeviceMap_TS : DeviceMap
	{
		public DeviceMap_TS()
		{
		}

		public DeviceMap_TS(DeviceInformationLocal _info)
			: base(_info)
		{
		}
		/// <summary>
		/// Reduces the enabled bits to unique word indices, which stay in ascending order because
		/// enable is sorted first. Each group of words becomes one block read, and every bit then
		/// takes its word's dmno. This map never adds random reads.
		/// </summary>
		protected override int assign_dm_bit(int _pageno, int _dmno, List<QueryRandom> _query_random)
		{
			if (enable.Count <= 0)
			{
				return _dmno;
			}
			enable.Sort((a, b) => { return a.devno - b.devno; });

			List<element> enable_word = new List<element>();
			foreach (element e in enable)
			{
				if (!enable_word.Exists(x => { return x.devno == e.devno / CONFIG.FrameLength_BIT; }))
				{
					element a = new element();
					a.devno = e.devno / CONFIG.FrameLength_BIT;
                    enable_word.Add(a);
				}
			}
			int head = 0;
			int tail = 0;
			while (head < enable_word.Count)
			{
				// The group ends at the first word more than 256 words after the head word.
				tail = enable_word.FindIndex(x => { return x.devno > enable_word[head].devno + CONFIG.FrameLength_WORD_TS; });
				if (tail < 0)
				{
					tail = enable_word.Count;
				}
				for (int i = head; i < tail; ++i)
				{
					enable_word[i].dmno = _dmno + enable_word[i].devno - enable_word[head].devno;
				}
				// The read address is a bit number, so the word index is multiplied back by 16.
				int t1_dev = enable_word[head].devno * CONFIG.FrameLength_BIT;
				int count = enable_word[tail - 1].devno - enable_word[head].devno + 1;
				query_read.Add(new Query(_pageno, info.DeviceCode & 0xffff, t1_dev, count, _dmno, info.DeviceLength));
				_dmno += count;
				head = tail;
			}
			// Bits whose word is not found get -1.
			enable.ForEach(delegate(element e)
			{
				e.dmno = enable_word.Find(x => { return x.devno == e.devno / CONFIG.FrameLength_BIT; })?.dmno ?? (-1);
			});
			return _dmno;

		}
	}

	public class DeviceMap_LT : DeviceMap
	{
		/// <summary>
		/// coil and status are lists owned by other maps and bound in by Bind; bit_dev merges them
		/// by device number.
		/// </summary>
		private List<element> coil;
		private List<element> status;
		private List<element> bit_dev;
		/// <summary>
		/// Stays false until Bind is called; assign_dm returns unchanged while it is false.
		/// </summary>
		private bool Parent;

		public DeviceMap_LT()
		{
		}

		public DeviceMap_LT(DeviceInformationLocal _info)
			: base(_info)
		{

		}
		public void Bind(List<element> _coil, List<element> _status)
		{
			coil = _coil;
			status = _status;
			Parent = true;
		}

		/// <summary>
		/// The new list holds the same element objects as coil, so dmno values written through
		/// bit_dev reach the coil list. A status element is added only if no entry has its devno
		/// yet.
		/// </summary>
		private void Mix()
        {
            bit_dev = new List<element>(coil);
            foreach (element e in status)
            {
                if (!bit_dev.Exists(x => { return x.devno == e.devno; }))
                {
                    bit_dev.Add(e);
                }
            }
        }
        /// <summary>
        /// A status element left out by Mix because of a duplicate devno takes the dmno of the
        /// matching entry in bit_dev.
        /// </summary>
        private void reassign_dm()
        {
			foreach (element e in status)
			{
				if (e.dmno < 0)
				{
					bit_dev.Find(x => { return x.devno == e.devno; })?.set_dmno(out e.dmno);
				}
			}
		}
        /// <summary>
        /// Returns the exclusive end of the run starting at index t1, where neighbouring device
        /// numbers differ by at most 4, capped at 240 entries.
        /// </summary>
        private int search_next(int t1)
        {
            int t2 = t1 + 1;
            for (; t2 < bit_dev.Count; t2++)
            {
                if ((bit_dev[t2].devno - bit_dev[t2 - 1].devno) > CONFIG.LT_threshold)
                {
                    break;
                }
            }
            if ((t2 - t1) > CONFIG.MAX_LT)
            {
                t2 = t1 + CONFIG.MAX_LT;
            }
            return t2;
        }

		/// <summary>
		/// Requires Bind first. Each entry of bit_dev gets its own block read of 4 words, and
		/// enabled devices with the same number share that slot. Enabled devices matching no coil
		/// or status entry then get random DWORD reads. reassign_dm runs last so that duplicate
		/// status entries pick up the final slots.
		/// </summary>
		public override int assign_dm(int _pageno, int _dmno, List<QueryRandom> _query_random)
		{
			if (!Parent)
			{
				return _dmno;
			}
			Mix();
			if (enable.Count <= 0 && bit_dev.Count <= 0)
			{
				return _dmno;
			}
			enable.Sort((a, b) => { return a.devno - b.devno; });
			bit_dev.Sort((a, b) => { return a.devno - b.devno; });
			int t1 = 0;
			int t2 = 0;
			while (t1 < bit_dev.Count)
			{
				int t1_dev = bit_dev[t1].devno;
				// t2 is always t1+1 here, so each block covers one device and count is 4.
				t2 = t1 + 1;
				for (int i = t1; i < t2; ++i)
				{
					bit_dev[i].dmno = _dmno + (bit_dev[i].devno - t1_dev) * 4;
				}
				int count = (bit_dev[t2 - 1].devno - t1_dev + 1) * 4;
				query_read.Add(new Query(_pageno, info.DeviceCode & 0xffff, t1_dev, count, _dmno, info.DeviceLength));

				int head = t1_dev;
				int tail = bit_dev[t2 -1].devno;
				enable.FindAll(x => { return (head <= x.devno) && (x.devno <= tail); })
					?.ForEach(delegate(element e) { e.dmno = _dmno + (e.devno - t1_dev) * 4; });
				_dmno += count;
				t1 = t2;
			}

			foreach(element e in enable)
			{
				// Only devices not given a slot by a block read take a random read here.
				if (e.dmno < 0)
				{
					e.dmno = _dmno;
					_query_random.Add(new QueryRandom(_pageno, info.DeviceCode & 0xffff, e.devno, _dmno, info.DeviceLength, QueryAccess.DWORD));
					_dmno += 2;
				}
			}
			reassign_dm();
			return _dmno;
		}
		/// <summary>
		/// For the device codes listed here the value sits in the third word of the 4-word slot, at
		/// bit 0 or bit 1 according to the code; all other codes use the base rules.
		/// </summary>
		public override void Adjust(int dev_ofst, AccessType t, ref int dmno, ref int bit)
		{

			if ((info.DeviceCode == 0x00020050) || (info.DeviceCode == 0x00020058))
			{
				dmno += 2;
				bit = 0;
			}
			else if ((info.DeviceCode == 0x00020051) || (info.DeviceCode == 0x00020059))
			{
				dmno += 2;
				bit = 1;
			}
			else
			{
				base.Adjust(dev_ofst, t, ref dmno, ref bit);
			}
		}
	}


	/// <summary>
	/// Size of one random read: WORD fills one dmno slot and DWORD fills two.
	/// </summary>
	public enum QueryAccess : int {
		WORD  = 0,
		DWORD = 1,
	}
}
