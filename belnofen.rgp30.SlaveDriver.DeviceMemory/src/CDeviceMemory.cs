/*
 * Keeps two per-page registration tables and writes them as XML. The input table maps each slot to
 * a memory kind, a memory number, an access type, a bit, a byte-swap flag and a purpose. The
 * output table maps each slot to a slave number and a PG device address, plus an interlock setting
 * and extra text. RegisterInput and RegisterOutput place an entry at a given index, growing the
 * list with default entries to reach it. The two Create methods write the tables through
 * CLocalXML. All list access is done under the one LockObj, so registration and serialization
 * never overlap on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.SlaveDriver.DeviceMemory
{
	/// <summary>
	/// Upper bounds on the memory number that RegisterInput accepts: DM_MAX when the target is
	/// MemoryType.DM, G_MAX for every other memory type.
	/// </summary>
	public struct CONFIG
	{
			public static readonly int		DM_MAX		= 8190;				//	最大論理デバイス番号
			public static readonly int		G_MAX		= 9999;				//	最大論理デバイス番号
	}


	/// <summary>
	///	ｽﾚｰﾌﾞ入力ﾃﾞﾊﾞｲｽﾘｽﾄｸﾗｽ
	///	GP-IBﾍﾟｰｼﾞより、書き込みが行われる場合、ﾓｼﾞｭｰﾙと通信する。
	///	通信内容は、DMに格析する。
	/// </summary>
	public class ListInput
	{
		/// <summary>
		/// Checked against CONFIG.DM_MAX or CONFIG.G_MAX in RegisterInput, depending on mtype, and
		/// written as DEVICE/NO.
		/// </summary>
		public int						dmno;								/// DMﾊﾞｯﾌｧのDMの先頭asciiﾃﾞﾊﾞｲｽ番号
		public AccessType				type;								/// ﾃﾞｰﾀ型
		public int						bit;								/// ﾌﾋﾞｯﾄ位置
		public bool						swap;								/// ﾊﾞｲﾄ逆順
		public MemoryType				mtype;								/// ﾒﾓﾘﾀｲﾌﾟ：DM/ GBﾒﾓﾘ/  GF:ローカルブロック共通変数
		public int						purpose;							/// 用途
		//	ｺﾝｽﾄﾗｸﾀ
		public ListInput()
		{
			// Filler slots made by list growth keep these values, so a gap serializes as a DM
			// entry with number 0, bit 0 and no purpose.
			mtype = MemoryType.DM;
			dmno = 0;
			type = default(AccessType);
			bit = 0;
			swap = false;
			purpose = 0;
		}

		public ListInput(Int32 _dmno, AccessType _type, Int32 _bit, Boolean _swap, int _purpose)
		{
			mtype = MemoryType.DM;
			dmno = _dmno;
			type = _type;
			bit = _bit;
			swap = _swap;
			purpose = _purpose;
		}

		public ListInput(MemoryType _mtype, Int32 _dmno, AccessType _type, Int32 _bit, Boolean _swap, int _purpose)
		{
			mtype = _mtype;
			dmno = _dmno;
			type = _type;
			bit = _bit;
			swap = _swap;
			purpose = _purpose;
		}

		//	各ﾛｰｶﾙﾊﾟｰｽを登録する
		public void Set(Int32 _dmno, AccessType _type, Int32 _bit, Boolean _swap, int _purpose)
		{
			// This overload always resets mtype to DM, so re-registering a slot through it drops
			// any earlier GB, GW, GL, GF or SW target.
			mtype = MemoryType.DM;
			dmno = _dmno;
			type = _type;
			bit = _bit;
			swap = _swap;
			purpose = _purpose;
		}

		//	各ﾛｰｶﾙﾊﾟｰｽを登録する
		public void Set(MemoryType _mtype, Int32 _dmno, AccessType _type, Int32 _bit, Boolean _swap, int _purpose)
		{
			mtype = _mtype;
			dmno = _dmno;
			type = _type;
			bit = _bit;
			swap = _swap;
			purpose = _purpose;
		}
	}


	/// <summary>
	///	ｽﾚｰﾌﾞ出力ﾃﾞﾊﾞｲｽﾘｽﾄｸﾗｽ
	///	DMの変化検出を行い、ﾓｼﾞｭｰﾙと通信する。
	/// </summary>
	public class ListOutput
	{
		public Int32					slaveno;							/// スレーブのデバイス番号
		public AccessType				type;								/// ﾃﾞｰﾀ型
		public string					device_code;						/// ﾃﾞﾊﾞｲｽｺｰﾄﾞ
		public int						device_length;						/// ﾃﾞﾊﾞｲｽ長
		public Int32					device_no;							/// ﾃﾞﾊﾞｲｽ番号
		public Int32					bit;								/// ﾌﾋﾞｯﾄ位置
		public Boolean					swap;								/// ﾊﾞｲﾄ逆順
		public InterlockMode			interlockmode;						/// ｲﾝﾀｰﾛｯｸﾓｰﾄﾞ
		public int						interlockdevno;						/// ｲﾝﾀｰﾛｯｸﾃﾞﾊﾞｲｽ番号
		public string					param;								/// 付加情報
		//	ｺﾝｽﾄﾗｸﾀ
		public ListOutput()
		{
			slaveno = 0;
			type = default(AccessType);
			// Filler slots made by RegisterOutput growth serialize with CODE "Unknown" and LENGTH
			// 0, because device_length keeps its default here.
			device_code = "Unknown";
			device_no = 0;
			bit = 0;
			swap = false;
			interlockmode = InterlockMode.NONE;
			interlockdevno = -1;					//	未使用
			// With an empty param, CreateOutputDeviceList omits the PARAM element for entries
			// built here.
			param = "";
		}

		public ListOutput(Int32 _slaveno, AccessType _type, String _device_code, 
							int _device_length, Int32 _device_no, Int32 _bit, 
							Boolean _swap, InterlockMode _interlockmode, Int32 _interlockdevno)
		{
			// This constructor does not assign param, so it stays null.
			slaveno = _slaveno;
			type = _type;
			device_code = _device_code;
			device_length = _device_length;
			device_no = _device_no;
			bit = _bit;
			swap = _swap;
			interlockmode = _interlockmode;
			interlockdevno = _interlockdevno;
		}

		public ListOutput(Int32 _slaveno, AccessType _type, String _device_code, 
							int _device_length, Int32 _device_no, Int32 _bit, 
							Boolean _swap, InterlockMode _interlockmode, Int32 _interlockdevno, String _param)
		{
			slaveno = _slaveno;
			type = _type;
			device_code = _device_code;
			device_length = _device_length;
			device_no = _device_no;
			bit = _bit;
			swap = _swap;
			interlockmode = _interlockmode;
			interlockdevno = _interlockdevno;
			param = _param;
		}

		public void Set(Int32 _slaveno, AccessType _type, String _device_code, 
							int _device_length, Int32 _device_no, Int32 _bit, 
							Boolean _swap, InterlockMode _interlockmode, Int32 _interlockdevno)
		{
			// Leaves param untouched, so a slot keeps any PARAM given by an earlier registration
			// through the ten-argument overload.
			slaveno = _slaveno;
			type = _type;
			device_code = _device_code;
			device_length = _device_length;
			device_no = _device_no;
			bit = _bit;
			swap = _swap;
			interlockmode = _interlockmode;
			interlockdevno = _interlockdevno;
		}

		public void Set(Int32 _slaveno, AccessType _type, String _device_code,
							int _device_length, Int32 _device_no, Int32 _bit,
							Boolean _swap, InterlockMode _interlockmode, Int32 _interlockdevno, String _param)
		{
			slaveno = _slaveno;
			type = _type;
			device_code = _device_code;
			device_length = _device_length;
			device_no = _device_no;
			bit = _bit;
			swap = _swap;
			interlockmode = _interlockmode;
			interlockdevno = _interlockdevno;
			param = _param;
		}
	}



	/// <summary>
	/// DMのバッファを管理し、各DMページのデータを管理する。
	/// </summary>
	public class CDeviceMemory
	{
		/// <summary>
		/// GPNo and PageNo stay 0 here, so each PAGE element written by this instance carries NO 0.
		/// </summary>
		public CDeviceMemory()
		{
			//	ﾘｽﾄの初期化
			this.list_input = new List<ListInput>();
			this.list_output = new List<ListOutput>();
			// dmno is written as DMCOUNT by CreateInputDeviceList and stays 0 until a caller sets
			// it.
			dmno = 0;
		}
		public CDeviceMemory(Int32 _gpno, Int32 _pageno)
		{
			//	ﾘｽﾄの初期化
			this.list_input = new List<ListInput>();
			this.list_output = new List<ListOutput>();
			dmno = 0;
			//	GP/Pageの設定
			GPNo = _gpno;
			PageNo = _pageno;
		}

		/// <summary>
		/// スレーブ入力ﾃﾞﾊﾞｲｽﾘｽﾄへの登録処理を行う
		/// </summary>
		/// <param name="_dmno">登録先DMﾊｯﾌｧのDM番号</param>
		/// <param name="_type">登録先ﾃﾞｰﾀﾀｲﾌﾟ</param>
		/// <param name="_scrdevno">転送対象スレーブ番号</param>
		/// <param name="_bit">ﾌﾋﾞｯﾄ位置</param>
		/// <param name="_swap">ﾊﾞｲﾄ逆順</param>
		/// <param name="_purpose">ﾓｼﾞｭｰﾙ用途</param>
		/// <returns></returns>
		public bool RegisterInput(Int32 _dmno, AccessType _type, 
										Int32 _scrdevno, Int32 _bit, Boolean _swap, int _purpose = 0)
		{
			//	ﾃﾞﾊﾞｲｽ番号･ｽﾚｰﾌﾞ番号の正当性をﾁｪｯｸ
			if(Common.Utility.IsRange(_dmno, 0, CONFIG.DM_MAX) == false){
				// Out-of-range numbers return false before the lock is taken, and the list is left
				// unchanged.
				return(false);
			}
			//	管理情報を保護する
			lock(LockObj){
				//	該当ﾃﾞﾊﾞｲｽ番号に相当するﾘｽﾄの作成
				if(list_input.Count < _scrdevno+1){
					// Pads with default entries up to and including _scrdevno. For example, with
					// Count 2 and _scrdevno 4, indices 2, 3 and 4 are added, and only index 4 is
					// then filled.
					for(int i = list_input.Count; i < _scrdevno+1; i++){
						list_input.Add(new ListInput());
					}
				}
				//	ｽﾚｰﾌﾞﾘｽﾄに登録
				list_input[_scrdevno].Set(_dmno, _type, _bit, _swap, _purpose);
			}
			// Only _dmno is validated; _scrdevno is used as a list index exactly as given.
			return(true);
		}


		/// <summary>
		/// スレーブ入力ﾃﾞﾊﾞｲｽﾘｽﾄへの登録処理を行う
		/// </summary>
		/// <param name="_mtype">登録先DMﾊｯﾌｧのﾒﾓﾘﾀｲﾌﾟ</param>
		/// <param name="_dmno">登録先DMﾊｯﾌｧのDM番号</param>
		/// <param name="_type">登録先ﾃﾞｰﾀﾀｲﾌﾟ</param>
		/// <param name="_scrdevno">転送対象スレーブ番号</param>
		/// <param name="_bit">ﾌﾋﾞｯﾄ位置</param>
		/// <param name="_swap">ﾊﾞｲﾄ逆順</param>
		/// <param name="_purpose">ﾓｼﾞｭｰﾙ用途</param>
		/// <returns></returns>
		public bool RegisterInput(MemoryType _mtype, Int32 _dmno, AccessType _type,
										Int32 _scrdevno, Int32 _bit, Boolean _swap, int _purpose = 0)
		{
			// Picks the bound from the memory kind. For example, number 9000 passes for GB (9000 ≤
			// 9999) but fails for DM (9000 > 8190).
			int _max = _mtype == MemoryType.DM ? CONFIG.DM_MAX : CONFIG.G_MAX;
			//	ﾃﾞﾊﾞｲｽ番号･ｽﾚｰﾌﾞ番号の正当性をﾁｪｯｸ
			if (Common.Utility.IsRange(_dmno, 0, _max) == false){
				return(false);
			}
			//	管理情報を保護する
			lock (LockObj) {
				//	該当ﾃﾞﾊﾞｲｽ番号に相当するﾘｽﾄの作成
				if (list_input.Count < _scrdevno + 1) {
					// Same padding as the DM-only overload: the slots between the old Count and
					// _scrdevno get default entries.
					for (int i = list_input.Count; i < _scrdevno + 1; i++) {
						list_input.Add(new ListInput());
					}
				}
				//	ｽﾚｰﾌﾞﾘｽﾄに登録
				list_input[_scrdevno].Set(_mtype, _dmno, _type, _bit, _swap, _purpose);
			}
			return (true);
		}

		/// <summary>
		/// スレーブ出力ﾃﾞﾊﾞｲｽﾘｽﾄへの登録処理を行う
		/// </summary>
		/// <param name="_scrdevno">ｽﾚｰﾌﾞﾘｽﾄの位置指示番号:デバイス番号</param>
		/// <param name="_slaveno">転送対象ｽﾚｰﾌﾞ番号</param>
		/// <param name="_type">登録先ﾃﾞｰﾀﾀｲﾌﾟ</param>
		/// <param name="_device_code">転送対象PGﾃﾞﾊﾞｲｽｺｰﾄﾞ</param>
		/// <param name="_device_length">転送対象PGﾃﾞﾊﾞｲｽ長の指定</param>
		/// <param name="_device_no">転送対象PGﾃﾞﾊﾞｲｽ番号</param>
		/// <param name="_bit">ﾌﾋﾞｯﾄ位置</param>
		/// <param name="_swap">ﾊﾞｲﾄ逆順</param>
		/// <param name="_interlockmode">連動変化検出の条件</param>
		/// <param name="_interlockdevno">検出を待つﾃﾞﾊﾞｲｽの番号</param>
		/// <returns></returns>
		public bool RegisterOutput(Int32 _scrdevno, Int32 _slaveno, AccessType _type, 
									String _device_code, int _device_length, Int32 _device_no, Int32 _bit, Boolean _swap, 
									InterlockMode _interlockmode, Int32 _interlockdevno)
		{
			//	管理情報を保護する
			lock(LockObj){
				//	該当ｽﾚｰﾌﾞ番号に相当するﾘｽﾄの作成
				if (list_output.Count < _scrdevno + 1) {
					// Padding example: with Count 2 and _scrdevno 4, three defaults are appended,
					// and the entry at index 4 is then overwritten by Set.
					for (int i = list_output.Count; i < _scrdevno + 1; i++) {
						list_output.Add(new ListOutput());
					}
				}
				//	ﾘｽﾄに登録
				list_output[_scrdevno].Set(_slaveno, _type, _device_code, _device_length, _device_no, _bit, _swap, 
											_interlockmode, _interlockdevno);
			}
			// No argument is validated, so this overload always reports true.
			return(true);
		}



		/// <summary>
		/// スレーブ出力ﾃﾞﾊﾞｲｽﾘｽﾄへの登録処理を行う
		/// </summary>
		/// <param name="_scrdevno">ｽﾚｰﾌﾞﾘｽﾄの位置指示番号:デバイス番号</param>
		/// <param name="_slaveno">転送対象ｽﾚｰﾌﾞ番号</param>
		/// <param name="_type">登録先ﾃﾞｰﾀﾀｲﾌﾟ</param>
		/// <param name="_device_code">転送対象PGﾃﾞﾊﾞｲｽｺｰﾄﾞ</param>
		/// <param name="_device_length">転送対象PGﾃﾞﾊﾞｲｽ長の指定</param>
		/// <param name="_device_no">転送対象PGﾃﾞﾊﾞｲｽ番号</param>
		/// <param name="_bit">ﾌﾋﾞｯﾄ位置</param>
		/// <param name="_swap">ﾊﾞｲﾄ逆順</param>
		/// <param name="_interlockmode">連動変化検出の条件</param>
		/// <param name="_interlockdevno">検出を待つﾃﾞﾊﾞｲｽの番号</param>
		/// <param name="_param">付加情報</param>
		/// <returns></returns>
		public bool RegisterOutput(Int32 _scrdevno, Int32 _slaveno, AccessType _type, 
									String _device_code, int _device_length, Int32 _device_no, Int32 _bit, Boolean _swap, 
									InterlockMode _interlockmode, Int32 _interlockdevno, String _param)
		{
			//	管理情報を保護する
			lock(LockObj){
				//	該当ｽﾚｰﾌﾞ番号に相当するﾘｽﾄの作成
				if (list_output.Count < _scrdevno + 1) {
					// Same padding as the other overload; the new default entries have an empty
					// param.
					for (int i = list_output.Count; i < _scrdevno + 1; i++) {
						list_output.Add(new ListOutput());
					}
				}
				//	ﾘｽﾄに登録
				list_output[_scrdevno].Set(_slaveno, _type, _device_code, _device_length, _device_no, _bit, _swap, 
											_interlockmode, _interlockdevno, _param);
			}
			return(true);
		}

		/// <summary>
		/// XMLで保存する用に文字列化する
		/// </summary>
		/// <param name="_xml"></param>
		public void CreateInputDeviceList(LocalXML.CLocalXML _xml)
		{
			//	管理情報を保護する
			lock(LockObj){
				// With no inputs registered, nothing is written, not even an empty PAGE element,
				// unlike CreateOutputDeviceList.
				if (list_input.Count <= 0) {
					return;
				}

				_xml.TagOpen("PAGE");
				_xml.WriteValue("NO", PageNo.ToString());									//	ﾍﾟｰｼﾞ番号
				_xml.WriteValue("DEVCOUNT", list_input.Count.ToString());					//	含まれるデバイス数
				_xml.WriteValue("DMCOUNT", dmno.ToString());								//	使用のDM番号

				//	用途に該当するｽﾚｰﾌﾞﾃﾞﾊﾞｲｽﾘｽﾄが存在する場合は、予め用途を記載する
				if (list_input.Where(s => s.purpose > 0).Count() > 0) {
					_xml.TagOpen("PURPOSE");
					//	用途に該当するｽﾚｰﾌﾞﾃﾞﾊﾞｲｽをﾘｽﾄから取り出す
					foreach (ListInput s in list_input) {
						//	いまのところ用途は２つしかない
						switch (s.purpose) {
							// The value written is the slot index. A positive purpose other than 1
							// or 2 writes nothing inside PURPOSE.
							case 1:	_xml.WriteValue("SHUTDOWN", list_input.IndexOf(s).ToString());		break;
							case 2:	_xml.WriteValue("REBOOT", list_input.IndexOf(s).ToString());		break;
						}
					}
					_xml.TagClose("PURPOSE");
				}

				//	対象デバイスのコメント記載
				foreach (ListInput s in list_input) {
					_xml.TagOpen("DEV");										//	ﾃﾞﾊﾞｲｽ情報
					// IndexOf returns the slot position because every slot holds its own instance
					// and ListInput does not override Equals.
					_xml.WriteValue("NO", list_input.IndexOf(s).ToString());	//	ﾃﾞﾊﾞｲｽ番号
					_xml.TagOpen("DEVICE");										//	対象ﾃﾞﾊﾞｲｽ
					_xml.WriteValue("TYPE", MemoryTypeToString(s.mtype));		//	ﾒﾓﾘﾀｲﾌﾟ
					_xml.WriteValue("NO", s.dmno.ToString());					//	ﾃﾞﾊﾞｲｽ番号
					_xml.WriteValue("ACCESS", AccessTypeToString(s.type));		//	ﾃﾞｰﾀ型式
					_xml.WriteValue("BIT", s.bit.ToString());					//	BIT位置
					// SWAP is written only when the access type shares a flag bit with I32, U32 or
					// Float. Other types, such as Bit or I16, omit it.
					if((s.type & (AccessType.I32 | AccessType.U32 | AccessType.Float)) != 0){
						_xml.WriteValue("SWAP", SwapToString(s.swap));			//	ﾊﾞｲﾄ逆転
					}
					_xml.TagClose("DEVICE");
					_xml.TagClose("DEV");
				}
				_xml.TagClose("PAGE");
			}
		}

		/// <summary>
		/// XMLで保存する用に文字列化する
		/// </summary>
		/// <param name="_xml"></param>
		public void CreateOutputDeviceList(LocalXML.CLocalXML _xml)
		{
			//	管理情報を保護する
			lock(LockObj){
				// A PAGE element is always written, even with an empty list, in which case
				// DEVCOUNT is 0.
				_xml.TagOpen("PAGE");
				_xml.WriteValue("NO", PageNo.ToString());										//	ﾍﾟｰｼﾞ番号
				_xml.WriteValue("DEVCOUNT", list_output.Count.ToString());						//	ﾃﾞﾊﾞｲｽ数
				//	対象デバイスのコメント記載
				foreach (ListOutput ld in list_output) {
					_xml.TagOpen("DEV");											//	ﾃﾞﾊﾞｲｽ情報
					_xml.WriteValue("NO", list_output.IndexOf(ld).ToString());					//	ﾃﾞﾊﾞｲｽ番号
					_xml.WriteValue("SLAVE", ld.slaveno.ToString());							//	ｽﾚｰﾌﾞﾃﾞﾊﾞｲｽ番号
					_xml.WriteValue("ACCESS", AccessTypeToString(ld.type));						//	ﾃﾞｰﾀ型式
					_xml.TagOpen("DEVICE");													//	対象PGﾃﾞﾊﾞｲｽ
					_xml.WriteValue("CODE", ld.device_code);									//	PGﾃﾞﾊﾞｲｽｺｰﾄﾞ
					_xml.WriteValue("LENGTH", ld.device_length.ToString());										//	PGﾃﾞﾊﾞｲｽ長
					_xml.WriteValue("NO", ld.device_no.ToString());							//	対象PGﾃﾞﾊﾞｲｽ番号
					_xml.WriteValue("BIT", ld.bit.ToString());								//	BIT位置
					if((ld.type & (AccessType.I32 | AccessType.U32 | AccessType.Float)) != 0){
						_xml.WriteValue("SWAP", SwapToString(ld.swap));						//	ﾊﾞｲﾄ逆転
					}
					_xml.TagClose("DEVICE");
					// NONE is written as a literal with no DEVNO. Any other mode writes its enum
					// name together with interlockdevno.
					if (ld.interlockmode == InterlockMode.NONE) {
						_xml.TagOpen("INTERLOCK");											//	関連ﾃﾞﾊﾞｲｽ
						_xml.WriteValue("MODE", "NONE");									//	連動異動
						_xml.TagClose("INTERLOCK");
					} else {
						_xml.TagOpen("INTERLOCK");											//	関連ﾃﾞﾊﾞｲｽ
						_xml.WriteValue("MODE", ld.interlockmode.ToString());				//	連動異動
						_xml.WriteValue("DEVNO", ld.interlockdevno.ToString());				//	ﾃﾞﾊﾞｲｽ番号
						_xml.TagClose("INTERLOCK");
					}
					// An empty param leaves out the PARAM element.
					if(ld.param.Length != 0){
						_xml.WriteValue("PARAM", ld.param);								//	付加情報
					}
					_xml.TagClose("DEV");
				}
				_xml.TagClose("PAGE");
			}
		}

		/// <summary>
		/// ﾒﾓﾘﾀｲﾌﾟの文字列化
		/// </summary>
		/// <param name="_m"></param>
		/// <returns></returns>
		private string MemoryTypeToString(MemoryType _m)
		{
			string ret;
			// A value outside the listed members yields an empty TYPE string.
			switch (_m) {
				case MemoryType.DM:		ret = "DM";		break;
				case MemoryType.GB:		ret = "GB";		break;
				case MemoryType.GW:		ret = "GW";		break;
				case MemoryType.GL:		ret = "GL";		break;
				case MemoryType.GF:		ret = "GF";		break;
				case MemoryType.SW:		ret = "SW";		break;
				default:			ret = "";				break;
			}
			return(ret);
		}

		/// <summary>
		/// ﾃﾞｰﾀ型式の文字列化
		/// </summary>
		/// <param name="_m"></param>
		/// <returns></returns>
		private string AccessTypeToString(AccessType _m)
		{
			string ret;
			// Matches exact values only, so a combination of flags or any unlisted value maps to
			// an empty ACCESS string.
			switch (_m) {
				case AccessType.Bit:		ret = "Bit";		break;
				case AccessType.I8: 		ret = "I8";;		break;
				case AccessType.U8:			ret = "U8";;		break;
				case AccessType.I16:		ret = "I16";		break;
				case AccessType.U16:		ret = "U16";		break;
				case AccessType.I32:		ret = "I32";		break;
				case AccessType.U32:		ret = "U32";		break;
				case AccessType.Float:		ret = "Float";		break;
				default:				ret = "";				break;
			}
			return(ret);
		}
		
		/// <summary>
		/// ﾊﾞｲﾄ逆順の文字列化
		/// </summary>
		/// <param name="swap"></param>
		/// <returns></returns>
		private string SwapToString(bool swap)
		{
			// Writes lowercase text, unlike bool.ToString, which gives "True" and "False".
			if (swap) {
				return "true";
			} else {
				return "false";
			}
		}

		//	ｱｸｾｽﾛｯｸ
		private Object LockObj = new Object();
		//	DM管理ﾊﾟﾗﾒｰﾀ
		private Int32 GPNo;
		/// <summary>
		/// Written as NO in both PAGE elements; only the two-argument constructor sets it.
		/// </summary>
		private Int32 PageNo;
		/// <summary>
		/// Written as DMCOUNT; this class never changes it after construction.
		/// </summary>
		public int dmno { get; set;}

		//	入力ﾃﾞﾊﾞｲｽ管理ﾘｽﾄ
		private List<ListInput> list_input;

		//	出力ﾃﾞﾊﾞｲｽ管理ﾘｽﾄ
		private List<ListOutput> list_output;
	}
}
