using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.RGPData;
using belnofen.rgp30.SlaveDriver;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.RGPArchive;
using belnofen.rgp30.RGPObject.Properties;
using belnofen.rgp30.SlaveDriver.ScanList;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;

using System.Globalization;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// RGPWorkspace
    /// </summary>
    public class RGPWorkspace : IDisposable
    {
        /// <summary>
        /// current level
        /// </summary>
        public const int CMPL_LEVEL = 1005; 
        /// <summary>
        /// Project
        /// </summary>
        public const string UID_RGP_PROJECT = "080DD087-6708-4542-8585-3EC81442FC04";
        /// <summary>
        /// Device
        /// </summary>
        public const string UID_RGP_DEVICES = "047FF70E-49C0-4265-BCFD-08B60F617D18";
        /// <summary>
        /// Folder
        /// </summary>
        public const string UID_RGP_APPLICATION = "19859FAF-57B1-4314-ADCA-7854FB0EFFE6";
        /// <summary>
        /// Default port number
        /// </summary>
        public const int DEFAULT_SERVER_PORT = 80;
        /// <summary>
        /// login name on server application
        /// </summary>
        public const string SERVER_LOGIN = "config";
        /// <summary>
        /// password on server application
        /// </summary>
        public const string SERVER_PASSWORD = "config";

        /// <summary>
        /// 
        /// </summary>
        public delegate void PropertyChangedDelegate(Object sender, PropertyChangedEventArgs e);
        /// <summary>
        /// 
        /// </summary>
        public delegate void RefactorDelegate(int SlaveNo, int oldDriverCode, int newDriverCode);
        /// <summary>
        /// 
        /// </summary>
        public static PropertyChangedDelegate PropertyChangedReceiver = new PropertyChangedDelegate(PropertyChanged);
        /// <summary>
        /// 
        /// </summary>
        public static bool inInit = true;
        /// <summary>
        /// 型名から型への変換リスト
        /// </summary>
        public static SortedList<string, Type> _listType = new SortedList<string, Type>();
        /// <summary>
        /// 型名から型への変換リスト(優先)
        /// </summary>
        public static SortedList<string, Type> _listTypeQ = new SortedList<string, Type>();
        
        /// <summary>
        /// The one workspace instance. GetContext creates it on the first call and every later call
        /// returns it, so the Config passed first is the one kept. The static helpers below use it
        /// directly and throw a NullReferenceException if GetContext has not been called yet.
        /// </summary>
        private static RGPWorkspace _ws = null;
        /// <summary>
        /// Delegates keyed by UID. AppendRefactor keeps the first delegate registered for a UID and
        /// ignores later ones until RemoveRefactor drops that key.
        /// </summary>
        private static SortedList<string, RefactorDelegate> _refactorList = new SortedList<string, RefactorDelegate>();

        /// <summary>
        /// Backing field for InhibitCheck. OpenProject and CreateRGPTmps set it while objects are
        /// rebuilt from the database.
        /// </summary>
        private static bool _inhibitCheck = false;
        private static bool _suspendPropChange = false;
        //
        /// <summary>
        /// プロジェクトファイル名　Format4
        /// </summary>
        public const string DB_NAME_MST = "rgp30.mdb";
        /// <summary>
        /// プロジェクトファイル名　Format1_0
        /// </summary>
        public const string DB_NAME_1_0 = "rgp30.mdb";
        /// <summary>
        /// プロジェクトファイル名　Format1_2
        /// </summary>
        public const string DB_NAME_1_2 = "rgpd12.mdb";
        /// <summary>
        /// プロジェクトファイル名　Format1_5
        /// </summary>
        public const string DB_NAME_1_5 = "rgpd15.mdb";
        /// <summary>
        /// プロジェクトファイル名
        /// </summary>
        public const string DB_NAME = DB_NAME_1_5;

        /// <summary>
        /// デバイスUIDリスト
        /// 名称は和名－英名、和名には(*)を付記される。
        /// </summary>
        public static readonly string[] UID_RGP_DEVICE = {
   "E94DC344-95B6-4659-AC22-7A776577D101"   //RGP30-N(Modbus RTU),RGP30-N(Modbus RTU)
 , "5225916F-5E38-4A59-894F-950BD3AE43D9"   //RGP30-G(Modbus RTU),RGP30-G(Modbus RTU)
 , "96881141-292E-492B-9445-BF4AE196CF42"   //RGP6-N(Modbus RTU),RGP6-N(Modbus RTU)
 , "0608770D-B02F-42E7-A192-7A8F69156E4A"   //RGP6-G(Modbus RTU),RGP6-G(Modbus RTU)
 , "314E18C2-489B-4AD4-8DA0-203AE1BCA9B9"   //RGP30-N2(Modbus RTU),RGP30-N2(Modbus RTU)
 , "3817F788-7B28-497F-B61C-6CE7CED6418C"   //RGP30-N2(Modbus TCP/IP),RGP30-N2(Modbus TCP/IP)
 , "A307B64D-D405-409A-ACB0-BE23EEA4317B"   //RGP6-N2(Modbus RTU),RGP6-N2(Modbus RTU)
 , "5E72306B-C64A-4C89-8567-E1D27CEF1336"   //RGP6-N2(Modbus TCP/IP),,RGP6-N2(Modbus TCP/IP),
 , "5D686D1F-7EFB-40E2-8D1B-0B90520655E1"   //PLC 名称定義(NX 通信),PLC defined by Name(NX Protocol)
 , "E5DCA27E-3977-4F4A-B72F-DCBBD6B49C3C"   //PLC アドレス定義(NX 通信),PLC defined by Device/Address(NX Protocol)
 , "B03935DF-9C74-4283-BF34-C052E1D3A20D"   //KOSTER コントローラ(スキャンモード),KOSTER controller(SCN)
 , "AF5E1292-E34A-4BE4-BE3D-75CE62C0A3D7"   //KOSTER コントローラ(パラメータモード),KOSTER controller(PAR)
 , "E47AFB8C-98EC-4D20-A71F-EDE8EA16F435"   //シーメンス S7シリーズ(MPIプロトコル) 名称定義,"SIEMENS S7 series(MPI,Protocol) Defined by Name"
 , "80D4EAE3-6998-4C00-BFFB-AE2361B457A1"   //シーメンス S7シリーズ(MPIプロトコル) アドレス定義,"SIEMENS S7 series(MPI,Protocol) Defined by Device/Address"
 , "85EE4AA5-9559-499C-A569-9BBFDA8D9DC6"   //シーメンス S7シリーズ(Free プロトコル) 名称定義,"SIEMENS S7 series(Free,Protocol) Defined by Name"
 , "0E84F83E-E57A-4994-BDF5-0B2A77D9CEFB"   //シーメンス S7シリーズ(Free プロトコル) アドレス定義,"SIEMENS S7 series(Free,Protocol) Defined by Device/Address"
 , "5665B09B-C6DD-42EB-B6A0-C5F6ADD1EB44"   //シーメンス S7シリーズ(ISO on TCP) 名称定義,"SIEMENS S7 series(ISO on TCP) Defined by Name"
 , "2B935548-5709-46A5-8B2B-002849D4794A"   //シーメンス S7シリーズ(ISO on TCP) アドレス定義,"SIEMENS S7 series(ISO on TCP) Defined by Device/Address"
 , "1393523D-25B8-4DA8-B6F6-065826671B49"   //シーメンス S7 200/1200/1500(Ethernet) 名称定義,"SIEMENS S7 200/1200/1500(Ethernet) Defined by Name"
 , "4707E754-7D41-4DD8-9D72-812F037581AD"   //シーメンス S7 200/1200/1500(Ethernet) アドレス定義,"SIEMENS S7 200/1200/1500(Ethernet) Defined by Device/Address"
 , "A395E96D-B750-43D6-A2EF-967E1714D557"   //OMRON フィンズコントローラ(FINS/UDP) 名称定義,"OMRON FINS controller(FINS/UDP) Defined by Name"
 , "5EA182FD-3F57-47DB-BD90-3BA0587EAE12"   //OMRON フィンズコントローラ(FINS/UDP) アドレス定義,"OMRON FINS controller(FINS/UDP) Defined by Device/Address"
 , "EDF26990-CBC8-47B0-81CF-31293D8837AF"   //OMRON フィンズコントローラ(ET-LAN) 名称定義,"OMRON FINS controller(ET-LAN) Defined by Name"
 , "A374911F-5425-4427-BC33-865DB769ADE8"   //OMRON フィンズコントローラ(ET-LAN) アドレス定義,"OMRON FINS controller(ET-LAN) Defined by Device/Address"
 , "AFD31C63-CFFF-4390-80B4-B57B52B57953"   //MODBUSデバイス(RTU/アスキー) 名称定義,"MODBUS(RTU/ASCII) Defined by Name"
 , "2EBE545D-A48F-4777-B797-30DE7146EFBA"   //MODBUSデバイス(RTU/アスキー) アドレス定義,"MODBUS(RTU/ASCII) Defined by Device/Address"
 , "5D4D028A-E0A4-45AD-8B48-E3A1EFDE1525"   //MODBUSデバイス(TCP/IP) 名称定義,"MODBUS(TCP/IP) Defined by Name"
 , "E0F79326-D497-4DE7-A240-868F612CABDF"   //MODBUSデバイス(TCP/IP) アドレス定義,"MODBUS(TCP/IP) Defined by Device/Address"
 , "EDDBB502-9385-4CB1-8BFC-C92CB8B750BE"   //MODBUSデバイス(UDP) 名称定義,"MODBUS(UDP) Defined by Name"
 , "CB22C0BD-F95B-4377-A887-C6C7615C3AF0"   //MODBUSデバイス(UDP) アドレス定義,"MODBUS(UDP) Defined by Device/Address"
 , "A444680F-D7ED-4DAB-AAE7-53F129D2AB47"   //MODBUS_TCP/IPデバイス(複数台) 名称定義,"MODBUS_TCP/IP(Multi) Defined by Name"
 , "4B470210-C5EF-4745-9019-831F5A7D9C8C"   //MODBUS_TCP/IPデバイス(複数台) アドレス定義,"MODBUS_TCP/IP(Multi) Defined by Device/Address"
 , "5FF17602-FC8D-4873-8F26-A4F58D1A7AEF"   //RGP30-N2,(ConnectFree TCP/IP),"RGP30-N2(ConnectFree, TCP/IP)"
            };

        /// <summary>
        /// フォルダUIDリスト(マスタファイルデバイスフォルダ用)
        /// </summary>
        public static readonly string[] UID_RGP_FOLDERS = {
      "970DCAF6-9AF8-4D30-B80E-3A795D7814FB"   //フォルダ1
    , "645CB64B-2E35-4C6A-8EDC-5DEEC85C1A80"   //フォルダ2
    , "00BD9C73-812A-46E3-A032-413127057C7B"   //フォルダ3
    , "3AF381DE-381A-45C0-9D7C-2AE426C37C38"   //フォルダ4
    , "65656C0B-216A-4BC0-875B-7EC6D2E46EBC"   //フォルダ5
    , "1F3642BC-33F1-47B3-AC4C-995C71C8E071"   //フォルダ6
    , "480AF90F-E212-4BED-96B1-ECBA85BAB42B"   //フォルダ7
    , "DB975C78-09C5-4264-98EA-856BC164FDF9"   //フォルダ8
            };

        /// <summary>
        /// スクリーン格納フォルダUIDリスト
        /// </summary>
        public static readonly string[] UID_RGP_SCREENS = {
      "4F52C123-2313-4A55-898A-BAFBEF7B3B10"   //"スクリーン1"
    , "CF1A4255-7FEC-4D1C-9C85-BEA5CC942578"   //"スクリーン2"
    , "782C1C65-876C-4955-8FED-91B438C0E218"   //"スクリーン3"
    , "E6EC6637-B590-493E-8378-57670ABF5F37"   //"スクリーン4"
    , "AABE65E4-AF5E-4DF8-87C0-822C5595D927"   //"スクリーン5"
    , "6C73EDCF-62FD-4853-B609-7E35E8B71D4A"   //"スクリーン6"
    , "FC63CEB8-01DC-46B1-9EC1-EE8C4FD79979"   //"スクリーン7"
    , "180D1C8D-D795-47C5-B69B-61C73DF9B23A"   //"スクリーン8"
            };

        /// <summary>
        /// メーカーウィンドウフォルダUIDリスト
        /// </summary>
        public static readonly string[] UID_RGP_WINDOWS = {
      "689E2EF4-DFF8-445D-AAE2-478AA10457D7"   //"メーカーウィンドウ1"
    , "FAAC79E1-90D3-4EE0-8106-A308C1631C85"   //"メーカーウィンドウ2"
    , "73B303F7-5314-425A-B880-1289BC2205B6"   //"メーカーウィンドウ3"
    , "1EFE40B5-6DB0-4B9C-ACF6-134E07B0DC00"   //"メーカーウィンドウ4"
    , "00064945-96B1-4DEE-80AB-DF88F91ED8BE"   //"メーカーウィンドウ5"
    , "12CF55C2-2A66-4841-B89D-27B7B714804B"   //"メーカーウィンドウ6"
    , "669E391E-AAB6-402F-9063-B10413F92617"   //"メーカーウィンドウ7"
    , "F8CE6536-A878-4107-A1C5-B552C3EF3174"   //"メーカーウィンドウ8"
            };

        /// <summary>
        /// システムシンボルの初期化データ
        /// </summary>
        private static readonly string[] SymbolSysData = 
        {  // SymbolName,SlaveID,SlaveNo,AccessType,DeviceCode,AddressPos,Bit pos,Comment,Symboltype,Expression,IOMode
              @"\SB\ALWAYSOFF,,0,1,4098,10,0,,1,,1"
            , @"\SW\REBOOT,,0,24,4098,3,0,,1,,3"
            , @"\SW\SHUTDOUN,,0,24,4098,2,0,,1,,3"
            , @"\SB\ALWAYSON,,0,1,4098,10,1,,1,,1"
            , @"\SW\COUNTER,,0,24,4098,11,0,,1,,3"
            , @"\SB\COUNTER00,,0,1,4098,11,0,,1,,1"
            , @"\SB\COUNTER01,,0,1,4098,11,1,,1,,1"
            , @"\SB\COUNTER02,,0,1,4098,11,2,,1,,1"
            , @"\SB\COUNTER03,,0,1,4098,11,3,,1,,1"
            , @"\SB\COUNTER04,,0,1,4098,11,4,,1,,1"
            , @"\SB\COUNTER05,,0,1,4098,11,5,,1,,1"
            , @"\SB\COUNTER06,,0,1,4098,11,6,,1,,1"
            , @"\SB\COUNTER07,,0,1,4098,11,7,,1,,1"
            , @"\SB\COUNTER08,,0,1,4098,11,8,,1,,1"
            , @"\SB\COUNTER09,,0,1,4098,11,9,,1,,1"
            , @"\SB\COUNTER10,,0,1,4098,11,10,,1,,1"
            , @"\SB\COUNTER11,,0,1,4098,11,11,,1,,1"
            , @"\SB\COUNTER12,,0,1,4098,11,12,,1,,1"
            , @"\SB\COUNTER13,,0,1,4098,11,13,,1,,1"
            , @"\SB\COUNTER14,,0,1,4098,11,14,,1,,1"
            , @"\SB\COUNTER15,,0,1,4098,11,15,,1,,1"
        };

        /// <summary>
        /// 汎用型の型を返す
        /// </summary>
        /// <param name="s">型名</param>
        /// <returns>型(見つからないときはnull)</returns>
        public static Type GetType(string s)
        {
            // Resolves a type name in three steps: the priority list _listTypeQ, then _listType,
            // then Type.GetType. A name registered in both lists resolves to the _listTypeQ entry.
            // A name found in neither list that Type.GetType cannot load gives null. CreateRGPTmps
            // uses this to turn the TypeName column written by SaveRGPObject back into a Type.
            Type type = null;
            if (_listTypeQ.ContainsKey(s))
                type = _listTypeQ[s];
            else if(_listType.ContainsKey(s))
                type = _listType[s];
            else
                type =  Type.GetType(s);

            return type;
        }

        /// <summary>
        /// 旧ファイル参照使用箇所の参照先の付け替えデリゲートの追加
        /// </summary>
        /// <param name="UID">UID</param>
        /// <param name="RefactorFunc">デリゲート</param>
        public static void AppendRefactor(string UID, RefactorDelegate RefactorFunc)
        {
            // Registration is first-wins: a second call with the same UID leaves the existing
            // delegate in place rather than replacing it or throwing.
            if (!_refactorList.ContainsKey(UID))
            {
                _refactorList.Add(UID, RefactorFunc);
            }
        }

        /// <summary>
        /// 旧ファイル参照使用箇所の参照先の付け替えデリゲートの削除
        /// </summary>
        /// <param name="UID">UID</param>
        public static void RemoveRefactor(string UID)
        {
            // Removing a UID that was never registered does nothing.
            if (_refactorList.ContainsKey(UID))
            {
                _refactorList.Remove(UID);
            }
        }


        #region Delegate Functions
        /// <summary>
        /// モデルの名称を取得
        /// </summary>
        /// <param name="model">モデル</param>
        /// <returns>名称</returns>
        public static string GetModelName(int model)
        {
            string s = "Unknown";
            // Maps the model number to its display name, so GetModelName(4) returns RGP30-N2. The
            // values 5, any negative number and anything above 6 fall through to "Unknown".
            switch (model)
            {
                case 0: s = "RGP30-N"; break;
                case 1: s = "RGP30-G"; break;
                case 2: s = "RGP6-N"; break;
                case 3: s = "RGP6-G"; break;
                case 4: s = "RGP30-N2"; break;
                case 6: s = "RGP6-N2"; break;
            }
            return s;
        }

        /// <summary>
        /// プロパティ変更受信
        /// </summary>
        /// <param name="sender">変更先オブジェクト</param>
        /// <param name="e">パラメータ</param>
        public static void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwards the change to the project's escalation handler. Before a workspace or a
            // project exists, the notification is dropped. PropertyChangedReceiver holds this
            // method as a delegate for code that subscribes to change events.
            if (_ws != null && _ws.Project != null)
            {
                _ws.Project.ChildPropertyChangeEscalation(sender, e);
            }
        }
        #endregion

        #region Static Property

        /// <summary>
        /// イベント処理抑制中(プロパティ変更)
        /// </summary>
        public static bool SuspendEvent { get; set; }

        /// <summary>
        /// プロパティ変更処理を抑止するか否か
        /// </summary>
        public static bool SuspendPropChange
        {
            get { return RGPWorkspace._suspendPropChange; }
            set { RGPWorkspace._suspendPropChange = value; }
        }

        /// <summary>
        /// データ変更検出処理を抑止するか否か。
        /// ロード中にプロパティ変更処理等でデータ変更検出した場合に更新データと判断してしまうのを防ぐ。
        /// </summary>
        public static bool InhibitCheck
        {
            get { return RGPWorkspace._inhibitCheck; }
            set { _inhibitCheck = value; }
        }

        /// <summary>
        /// 読込中フラグ
        /// </summary>
        public static bool IsLoading { get; set; }

        #endregion

        #region Static Function
        /// <summary>
        /// ワークスペースのコンテキストを取得
        /// </summary>
        /// <param name="config">構成情報</param>
        /// <param name="AppID">起動ＩＤ</param>
        /// <returns>ワークスペース</returns>
        public static RGPWorkspace GetContext(Config config, string AppID)
        {
            // Creates the singleton lazily. When it already exists, both config and AppID are
            // ignored and the existing instance is returned.
            if (_ws == null)
            {
                _ws = new RGPWorkspace(config, AppID);
            }
            return _ws;
        }

        /// <summary>
        /// ワークスペースのコンテキストを取得
        /// </summary>
        /// <param name="config">構成情報</param>
        /// <returns>ワークスペース</returns>
        public static RGPWorkspace GetContext(Config config)
        {
            if (_ws == null)
            {
                // Same lazy creation with an empty AppID. An existing workspace is returned
                // unchanged, whatever config is passed.
                _ws = new RGPWorkspace(config, "");
            }
            return _ws;
        }
        /// <summary>
        /// ワークスペースのコンテキストを取得
        /// </summary>
        /// <returns>ワークスペース</returns>
        public static RGPWorkspace GetContext()
        {
            if (_ws == null)
            {
                // With no workspace yet, a fresh default Config is used. Calling this overload
                // first therefore fixes the configuration for the rest of the process.
                _ws = new RGPWorkspace(new Config(), "");
            }
            return _ws;
        }
        
        /// <summary>
        /// ＲＧＰオブジェクトをUID指定で取得する。
        /// </summary>
        /// <param name="uid">UID</param>
        /// <returns>ＲＧＰオブジェクト</returns>
        public static RGPBase GetRGPObject(string uid)
        {
            // Passes the lookup to the singleton, which searches the loaded project. It needs both
            // a workspace and a loaded project.
            return _ws.GetRGPObjectFromUID(uid); 
        }

        /// <summary>
        /// 子孫要素からフォルダ（グループ）を取得する。
        /// </summary>
        /// <param name="uid">オブジェクトＵＩＤ</param>
        /// <returns>フォルダ</returns>
        public static RGPFolder GetFolderFromChildID(string uid)
        {
            // Walks from the object up through its Parent chain, resolving each parent again by
            // UID, and returns the first RGPFolder it meets, which may be the starting object
            // itself. Reaching an object with no Parent, or a UID that no longer resolves, ends
            // the walk with null.
            RGPBase childFolder = GetRGPObject(uid);
            while (childFolder != null)
            {
                if (childFolder is RGPFolder)
                {
                    return (RGPFolder)childFolder;
                }
                else
                {
                    if (childFolder.Parent != null)
                    {
                        childFolder = GetRGPObject(childFolder.Parent.UID);
                    }
                    else
                    {
                        childFolder = null;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// スクリーンＩＤからスクリーンを取得する。
        /// </summary>
        /// <param name="screenID">スクリーンＩＤ</param>
        /// <returns>スクリーン</returns>
        public static RGPScreen GetScreenFromID(string screenID)
        {
            RGPScreen scrn = null;
            // The lookup result is cast directly, so an ID that names an object of another type
            // throws InvalidCastException rather than returning null.
            RGPBase obj = _ws.Project.GetChildFromName(screenID, true);
            if (obj != null)
            {
                scrn = (RGPScreen)obj;
            }
            return scrn;
        }
        /// <summary>
        /// スクリーン番号を取得する。
        /// </summary>
        /// <param name="screenID">スクリーンＩＤ</param>
        /// <returns>スクリーン番号</returns>
        public static int GetScreenNoFromID(string screenID)
        {
            RGPScreen screen = null;
            int no = 0;
            int selScrnIdx = 0;

            // Returns the 1-based position of the screen among its parent's children, for example
            // 3 when it is the third entry, and 0 when the ID does not resolve. Every child of
            // that parent must be an RGPScreen, because the foreach casts each one.
            screen = GetScreenFromID(screenID);
            if (screen != null)
            {
                foreach (RGPScreen item in screen.Parent.Children.Values)
                {
                    no++;
                    if (item.UID == screenID)
                    {
                        selScrnIdx = no;
                        break;
                    }
                }
            }
            return selScrnIdx;
        }
        /// <summary>
        /// オブジェクトＩＤからスクリーンを取得する。
        /// </summary>
        /// <param name="UID">オブジェクトＩＤ</param>
        /// <returns>スクリーン</returns>
        public static RGPScreen GetScreenFromObjectID(string UID)
        {
            
            RGPScreen screen = null;

            // Resolves the ID. If the object is not a screen itself, the method recurses on its
            // PID until a screen is found. An object with an empty PID, or an ID that does not
            // resolve, yields null.
            RGPBase obj = _ws.Project.GetChildFromName(UID, true);

            if (obj != null)
            {
                if (obj is RGPScreen)
                {
                    screen = (RGPScreen)obj;
                }
                else
                {
                    // 親をたどっていく。
                    if (obj.PID != "")
                    {
                        screen = GetScreenFromObjectID(obj.PID);
                    }
                }
            }
            return screen;
        }
        /// <summary>
        /// オブジェクトＩＤからグループ（フォルダ）を取得する。
        /// </summary>
        /// <param name="UID">オブジェクトＩＤ</param>
        /// <returns>グループ(フォルダ)</returns>
        public static RGPFolder GetFolderFromObjectID(string UID)
        {

            RGPFolder folder = null;

            // Same upward recursion as GetScreenFromObjectID, but it stops at the first RGPFolder
            // instead of a screen.
            RGPBase obj = _ws.Project.GetChildFromName(UID, true);

            if (obj != null)
            {
                if (obj is RGPFolder)
                {
                    folder = (RGPFolder)obj;
                }
                else
                {
                    // 親をたどっていく。
                    if (obj.PID != "")
                    {
                        folder = GetFolderFromObjectID(obj.PID);
                    }
                }
            }
            return folder;
        }


        /// <summary>
        /// スクリーンＩＤが現在のリソース内に存在することを確認する
        /// </summary>
        /// <param name="scrnID">スクリーンＩＤ</param>
        /// <param name="rgpScreens">スクリーン一覧</param>
        /// <returns>存在しない場合は""が返る</returns>
        public static string ConfirmScreen(string scrnID, RGPScreens rgpScreens)
        {

            // Controlのメソッドを呼び出す
            if (rgpScreens.Children.Values.Find(o => o.UID == scrnID) as RGPScreen == null)
            {
                // A child with this UID that is not an RGPScreen also counts as missing, because
                // the as cast turns it into null. A present ID comes back unchanged, so callers
                // can store the result directly, and an empty string marks a reference that no
                // longer resolves.
                return "";
            }

            return scrnID;
        }
        /// <summary>
        /// オブジェクトＩＤが現在のリソース内に存在することを確認する
        /// </summary>
        /// <param name="frmeID">オブジェクトＩＤ</param>
        /// <param name="rgpScreen">スクリーン</param>
        /// <returns>存在しない場合は""が返る</returns>
        public static string ConfirmFrame(string frmeID, RGPScreen rgpScreen)
        {
            // Controlのメソッドを呼び出す
            if (rgpScreen.GetPartsList(true).Find(o => (o is RGPFrame && o.UID == frmeID)) as RGPFrame == null)
            {
                // Only frames count: a part with the given UID that is not an RGPFrame is reported
                // as missing, and the ID comes back as an empty string.
                return "";
            }

            return frmeID;
        }
        /// <summary>
        /// テーブル番号とシーケンス番号から文字列を取得
        /// </summary>
        /// <param name="tblNo">テーブル番号</param>
        /// <param name="no">シーケンス番号</param>
        /// <returns>文字列（取得できなかった場合は""）</returns>
        public static string GetStringFromTable(int tblNo, int no)
        {
            // Returns the text stored under sequence number no in the list built by GetTextList.
            // An empty string comes back when that number is absent.
            string str = "";
            SortedList<int, string> text = _ws.GetTextList(tblNo);
            if (text != null && text.ContainsKey(no))
            {
                str = text[no];
            }
            return str;
        }

        /// <summary>
        /// ドライバコードから　ドライバ情報を取得
        /// </summary>
        /// <param name="driverCode">ドライバコード</param>
        /// <returns>情報</returns>
        public static DriverInformation GetDriverInfo(int driverCode)
        {
            // Linear search over the loaded driver metadata. The first entry with a matching code
            // wins, and null comes back when nothing matches or no metadata is loaded.
            DriverInformation dInfo = null;
            DriverInformation[] infom = DriverInfo.GetDriverInformation();
            if (infom != null)
            {
                foreach (DriverInformation inf in infom)
                {
                    if (inf.DriverCode == driverCode)
                    {
                        dInfo = inf;
                        break;
                    }
                }
            }
            return dInfo;
        }
        /// <summary>
        /// ダーティをセット
        /// </summary>
        public static void SetDirty()
        {
            // Marks unsaved changes. Without a loaded project the call does nothing.
            if (_ws.Project != null)
            {
                _ws.Project.Dirty = true;
            }
        }

        /// <summary>
        /// 採用ドライバ一覧から　スレーブ番号よりドライバコードを取得
        /// </summary>
        /// <param name="slaveNo">スレーブ番号(自局は-1)</param>
        /// <returns>ドライバコード　見つからないときは-1</returns>
        public static int GetDriverCode(int slaveNo)
        {
            // Returns -1 for the own station (-1) and for slave numbers at or beyond the device
            // count. Otherwise it reads the driver code of the device at that index. For example,
            // slaveNo 2 with 33 devices returns the code of the third slot, which is -1 when
            // CreateDevice left that slot unassigned.
            int drvCode = -1;
            RGPDevice driver = null;

            if (_ws.Project.Devices.Children.Count > slaveNo && slaveNo != -1)
            {
                driver = _ws.Project.Devices.Children.Values[slaveNo] as RGPDevice;
            }
            if (driver != null)
            {
                drvCode = driver.Driver.DriverCode;
            }

            return drvCode;
        }
        /// <summary>
        /// ドライバーコード、デバイスコードからデバイス情報を取得
        /// </summary>
        /// <param name="DriverCode">ドライバーコード</param>
        /// <param name="DeviceCode">デバイスコード</param>
        /// <returns>デバイス情報</returns>
        public static DeviceInformation GetDeviceInfo(int DriverCode, int DeviceCode)
        {
            // Scans the driver's device list for the first entry with the given device code. Null
            // comes back when none matches.
            DeviceInformation devinf = null;
            DeviceInformation[] devInfArr = DriverInfo.GetDeviceInformation(DriverCode);

            foreach (DeviceInformation inf in devInfArr)
            {
                if (inf.DeviceCode == DeviceCode)
                {
                    devinf = inf;
                    break;
                }
            }
            return devinf;
        }
        /// <summary>
        /// デバイス情報から　デバイス文字列を取得
        /// </summary>
        /// <param name="daddr">デバイス情報</param>
        /// <returns>デバイス文字列</returns>
        public static string DeviceAddressString(DevAddress daddr)
        {
            // Builds the display string through the driver of the connected device. A negative
            // device number, a device without a positive driver code, or an empty string from the
            // driver all give "n/a".
            string str = "";
            if (daddr.ConnectDeviceNo >= 0)
            {
                RGPDevice rgpDev = (RGPDevice)_ws.Project.Devices.Children.Values[daddr.ConnectDeviceNo];
                if (rgpDev != null && rgpDev.Driver.DriverCode > 0)
                {
                    str = DriverInfo.GetDeviceString(
                        rgpDev.Driver.DriverCode, daddr.ConnectDeviceNo, daddr.AccessType, daddr.DeviceCode, daddr.Address,
                        daddr.BitPosition
                        );
                }
            }
            if (str.Length == 0)
            {
                str = "n/a";
            }
            return str;
        }

        /// <summary>
        /// シンボル名からアドレスの取得
        /// </summary>
        /// <param name="symbol">シンボル名</param>
        /// <param name="typeCur">アクセス区分</param>
        /// <param name="dev">デバイス</param>
        /// <param name="slaveNo">スレーブ番号</param>
        /// <returns>判定</returns>
        public static int GetAddressFromSymbol(string symbol, AccessType typeCur, out Device dev, out int slaveNo)
        {
            // Result codes: 0 when exactly one vSymbol row matches and its access type shares a
            // bit with typeCur; 1 when the row exists but shares no bit; 2 when the symbol is
            // missing or matches several rows. For example, a stored AccessType of 6 checked
            // against typeCur 2 gives 6 & 2 = 2, so the result is 0. dev starts with DeviceCode -1
            // and slaveNo with 0, so callers can detect the not-found case.
            int ret = 0;
            dev = new Device();
            dev.DeviceCode = -1;
            using (CursorEx cEx = _ws.Database.GetCursorEx("select * from vSymbol where SymbolName=?", new object[] { symbol }))
            {
                slaveNo = 0;
                if (cEx.Table.Rows.Count == 1)
                {
                    dev.Accesstype = (AccessType)Database.DBInt(cEx.Table.Rows[0]["AccessType"], 0);
                    dev.DeviceCode = Database.DBInt(cEx.Table.Rows[0]["DeviceCode"], -1);
                    dev.DeviceAddress = Database.DBInt(cEx.Table.Rows[0]["AddressPos"], -1);
                    dev.Bit = Database.DBInt(cEx.Table.Rows[0]["BitPos"], -1);
                    slaveNo = Database.DBInt(cEx.Table.Rows[0]["SlaveNo"], 0);
                    if ((dev.Accesstype & typeCur) != 0)
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = 1;
                    }
                }
                else
                {
                    ret = 2;
                }
            }
            return ret;
        }

        /// <summary>
        /// シンボル名からアクセス区分の取得
        /// </summary>
        /// <param name="symbol">シンボル名</param>
        /// <returns>アクセス区分</returns>
        public static AccessType GetAccessType(string symbol)
        {
            // Returns the default AccessType value when the symbol is missing or ambiguous.
            // Otherwise it returns the stored flags, which after the 1.3 upgrade in OpenProject
            // may be a combined pair such as 6.
            AccessType typeCur = default(AccessType);
            using (CursorEx cEx = _ws.Database.GetCursorEx("select * from vSymbol where SymbolName=?", new object[] { symbol }))
            {
                if (cEx.Table.Rows.Count == 1)
                {
                    typeCur = (AccessType)Database.DBInt(cEx.Table.Rows[0]["AccessType"], 0);
                }
            }
            return typeCur;
        }

        /// <summary>
        /// ドライバーコードの差し替え
        /// </summary>
        /// <param name="SlaveNo">スレーブＮｏ</param>
        /// <param name="newDrv">新ドライバーコード</param>
        public static void RefactorAddress(int SlaveNo, RGPConnectDriver newDrv)
        {
            // Nothing happens when the driver code did not change. Otherwise every device address
            // in the project is gathered: the project's reads, each folder's reads and writes,
            // each screen's reads and writes, and each part's reads, writes and interlock address.
            // Each address is then asked to rewrite itself for this slave, from the previous
            // driver code to the new one.
            if (newDrv.PrevDriverCode != newDrv.DriverCode)
            {
                // Uses GetContext, which creates a workspace with a default Config if none exists
                // yet. With no project loaded, the method returns without changing anything.
                RGPProject prj = RGPWorkspace.GetContext().Project;
                if (prj != null)
                {
                    List<DevAddress> addrs = new List<DevAddress>();

                    DevAddress[] addrs1 = prj.GetReadAddresses();
                    addrs.AddRange(addrs1);

                    foreach (RGPFolder folder in prj.Applications.Folders)
                    {
                        DevAddress[] addrs2 = folder.GetReadAddresses();
                        addrs.AddRange(addrs2);

                        DevAddress[] addrs7 = folder.GetWriteAddresses();
                        addrs.AddRange(addrs7);
                        foreach (RGPScreen screen in folder.Screens.Children.Values)
                        {
                            DevAddress[] addrs3 = screen.GetReadAddresses();
                            addrs.AddRange(addrs3);
                            DevAddress[] addrs4 = screen.GetWriteAddresses();
                            addrs.AddRange(addrs4);

                            foreach (RGPParts parts in screen.GetPartsList(true))
                            {
                                DevAddress[] addrs5 = parts.GetReadAddresses();
                                addrs.AddRange(addrs5);
                                DevAddress[] addrs6 = parts.GetWriteAddresses();
                                addrs.AddRange(addrs6);

                                DevAddress addlock = parts.GetInterlockAddresse();
                                if (addlock != null)
                                {
                                    addrs.Add(addlock);
                                }
                            }
                        }
                    }
                    foreach (DevAddress addr in addrs)
                    {
                        addr.Refactoring(SlaveNo, newDrv.PrevDriverCode, newDrv.DriverCode);
                    }
                }
            }
        }

        /// <summary>
        /// シンボル名からExpressionの取得
        /// </summary>
        /// <param name="symbol">シンボル名</param>
        /// <returns>Expression の文字列　取れないときは""</returns>
        public static string GetExpFromSymbol(string symbol)
        {
            // Returns the Expression text of the single matching vSymbol row, or an empty string
            // when the symbol is missing or ambiguous.
            string ret = "";
            using (CursorEx cEx = _ws.Database.GetCursorEx("select * from vSymbol where SymbolName=?", new object[] { symbol }))
            {
                if (cEx.Table.Rows.Count == 1)
                {
                    ret = Database.DBString(cEx.Table.Rows[0]["Expression"], "");
                }
            }
            return ret;
        }

        /// <summary>
        /// シンボル名からDevAddressの取得
        /// intelockを対象にするときはPartsを渡す。
        /// </summary>
        /// <param name="symbol">シンボル名</param>
        /// <param name="parsts">親部品</param>
        /// <returns>DevAddress</returns>
        public static DevAddress GetAddressFromSymbol(string symbol, RGPParts parsts = null)
        {
            DevAddress ret = null;

            // Builds a DevAddress from the single vSymbol row for the symbol. Null comes back when
            // the row is missing or appears more than once. The address is flagged as a symbol and
            // keeps the symbol name next to its device fields.
            using (CursorEx cEx = _ws.Database.GetCursorEx("select * from vSymbol where SymbolName=?", new object[] { symbol }))
            {
                if (cEx.Table.Rows.Count == 1)
                {
                    int slaveNo = Database.DBInt(cEx.Table.Rows[0]["SlaveNo"], 0);
                    int DeviceCode = Database.DBInt(cEx.Table.Rows[0]["DeviceCode"], -1);
                    DeviceInformation devInfo = GetDeviceInfo(GetDriverCode(slaveNo), DeviceCode);
                    AccessType at = (AccessType)Database.DBInt(cEx.Table.Rows[0]["AccessType"], 0);
                    // The 1.3 upgrade in OpenProject stores paired flags (6, 24 and 96) for
                    // symbols, and each pair is reduced to one flag here. Traced through the
                    // tests: 6 becomes 2, 24 becomes 8 and 96 becomes 32. Any other stored value
                    // is used as it is.
                    if (at == (AccessType)6)
                    {
                        // データベース上は両方が立ってしまっているため振り分け直す
                        if ((at & (AccessType)2) != 0)
                        {
                            at = (AccessType)2;
                        }
                        else if ((at & (AccessType)4) != 0)
                        {
                            at = (AccessType)4;
                        }
                    }

                    if (at == (AccessType)24)
                    {
                        // データベース上は両方が立ってしまっているため振り分け直す
                        if ((at & (AccessType)8) != 0)
                        {
                            at = (AccessType)8;
                        }
                        else if ((at & (AccessType)16) != 0)
                        {
                            at = (AccessType)16;
                        }
                    }

                    if (at == (AccessType)96)
                    {
                        // データベース上は両方が立ってしまっているため振り分け直す
                        if ((at & (AccessType)32) != 0)
                        {
                            at = (AccessType)32;
                        }
                        else if ((at & (AccessType)64) != 0)
                        {
                            at = (AccessType)64;
                        }
                    }
                    
                    
                    // parsts becomes the owning part, which is how an interlock address is tied to
                    // its part. The device fields come from the row, and the slave number comes
                    // from SlaveNo.
                    ret = new DevAddress(parsts);
                    ret.IsSymbol = true;
                    ret.SymbolName = symbol;
                    ((Device)ret.Device).Accesstype = at;
                    ((Device)ret.Device).DeviceCode = DeviceCode;
                    ((Device)ret.Device).DeviceAddress = Database.DBInt(cEx.Table.Rows[0]["AddressPos"], -1);
                    ((Device)ret.Device).Bit = Database.DBInt(cEx.Table.Rows[0]["BitPos"], -1);
                    ret.SlaveNo = slaveNo;
                }
            }

            // The caller receives the result of Copy() on the built address rather than the
            // instance built here.
            return ret==null ? null : ret.Copy();
        }

        /// <summary>
        /// サポートＸＭＬとRGPUsrACCOUNT_DATAテーブルのみの保存
        /// <param name="dir">プロジェクトパス</param>
        /// <param name="defaultServerPort">ポート番号</param>
        /// </summary>
        public static void OutputSupportXML(string dir, int defaultServerPort)
        {
            // Slave.xml
            DriverInformation[] infom = DriverInfo.GetDriverInformation();
            // Writes Slave.xml with one SLAVE element for each device whose driver code appears in
            // the loaded driver metadata and whose DriverNo is above 0. Each element carries the
            // number, protocol, IP address and port. TIMEOUT, UNIT_ID, NETWORK_ID, STATION_ID and
            // CPU_ID are added only when the driver lists that property name. A device that fails
            // these tests still gets an element, but it is never attached.
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("SLAVE_INFO");


            foreach (RGPDevice driver in _ws.Project.Devices.Children.Values)
            {
                XmlElement slave = doc.CreateElement("SLAVE");
                foreach (DriverInformation inf in infom)
                {
                    if (inf.DriverCode == driver.Driver.DriverCode && driver.DriverNo>0)
                    {
                        XmlElement child = doc.CreateElement("NO");
                        child.InnerText = driver.DriverNo.ToString();

                        slave.AppendChild(child);
                        child = doc.CreateElement("PROTOCOL");
                        // PROTOCOL is not a plain setting. PropValue extracts it from the text
                        // that follows the name inside the driver's property list.
                        child.InnerText = PropValue(inf, "PROTOCOL");

                        slave.AppendChild(child);
                        child = doc.CreateElement("IPADDR");
                        child.InnerText = driver.Driver.IPAddress;

                        slave.AppendChild(child);
                        child = doc.CreateElement("PORT");
                        child.InnerText = driver.Driver.Port.ToString();

                        slave.AppendChild(child);
                        if (inf.PropertyNames.Contains("TIMEOUT"))
                        {
                            child = doc.CreateElement("TIMEOUT");
                            child.InnerText = driver.Driver.Timeout.ToString();

                            slave.AppendChild(child);
                        }
                        if (inf.PropertyNames.Contains("UNIT_ID"))
                        {
                            child = doc.CreateElement("UNIT_ID");
                            child.InnerText = driver.Driver.UnitID.ToString();

                            slave.AppendChild(child);
                        }
                        if (inf.PropertyNames.Contains("NETWORK_ID"))
                        {
                            child = doc.CreateElement("NETWORK_ID");
                            child.InnerText = driver.Driver.NetworkNo.ToString();

                            slave.AppendChild(child);
                        }
                        if (inf.PropertyNames.Contains("STATION_ID"))
                        {
                            child = doc.CreateElement("STATION_ID");
                            child.InnerText = driver.Driver.NodeNo.ToString();

                            slave.AppendChild(child);
                        }
                        if (inf.PropertyNames.Contains("CPU_ID"))
                        {
                            child = doc.CreateElement("CPU_ID");
                            child.InnerText = driver.Driver.ProcesserNo.ToString();

                            slave.AppendChild(child);
                        }
                        root.AppendChild(slave);
                        // Stops at the first matching driver entry, so each device is written only
                        // once.
                        break;
                    }
                }
                // Appending root again on later iterations keeps it as the single document
                // element, because XmlNode.AppendChild first removes a node that is already in the
                // tree.
                doc.AppendChild(root);
            }
            DirectoryInfo dInf = new DirectoryInfo(dir);
            // Both files go into dir after DirectoryInfo resolves it to a full path.
            // XmlDocument.Save overwrites files that already exist.
            doc.Save(dInf.FullName + "\\Slave.xml");
            //-----RGP30Sys.xml
            doc = new XmlDocument();
            root = doc.CreateElement("RGP30_SYS");
            XmlElement ChildUser = doc.CreateElement("RGPUSER");

            // Writes RGP30SYS.xml with one USER element per Account row, numbered from 0 in query
            // order. Each element holds the login name, password and level exactly as stored.
            using (CursorEx cEx = _ws.Database.GetCursorEx("select * from Account"))
            {
                int no = 0;
                foreach (DataRow row in cEx.Table.Rows)
                {
                    XmlElement uElem = doc.CreateElement("USER");
                    XmlElement c = doc.CreateElement("NO");
                    c.InnerText=no.ToString();
                    uElem.AppendChild(c);
                    c = doc.CreateElement("LOGIN");
                    c.InnerText = Database.DBString(row["UserName"], "");
                    uElem.AppendChild(c); 
                    c = doc.CreateElement("PASSWORD");
                    c.InnerText = Database.DBString(row["Password"], "");
                    uElem.AppendChild(c);        
                    c = doc.CreateElement("LEVEL");
                    c.InnerText = Database.DBInt(row["Level"], 0).ToString();
                    uElem.AppendChild(c);

                    ChildUser.AppendChild(uElem);
                    ++no;
                }
            }
            root.AppendChild(ChildUser);
            doc.AppendChild(root);
            doc.Save(dInf.FullName + "\\RGP30SYS.xml");
        }

        private static string PropValue(DriverInformation inf, string propName)
        {
            // Takes the last property entry that starts with propName and is longer than it, and
            // returns what follows the name and one separator character. An entry made of the
            // name, one separator and a value therefore yields the value. When no entry matches,
            // the result is an empty string.
            string ret="";
            foreach (string item in inf.PropertyNames)
            {
                if (item.Length > propName.Length && item.IndexOf(propName) == 0)
                {
                    ret = item.Substring(propName.Length + 1);
                }
            }
            return ret;
        }

        /// <summary>
        /// 外部プログラムの初期化
        /// </summary>
        public static void Initialize()
        {
            // Driver modules are loaded from the Driver folder under the application base
            // directory before their metadata is queried.
            DriverInfo.LoadDriver(AppDomain.CurrentDomain.BaseDirectory + "Driver");
            // Builds the lookup list registered under key 0 in ListValueConvertor. It maps -1 to
            // "n/a" and then lists every driver except code 1, which CreateDevice gives to device
            // 0. Two drivers with the same code would make SortedList.Add throw.
            SortedList<int, string> listNone = new SortedList<int, string>();
            listNone.Add(-1, "n/a");

            DriverInformation[] infom = DriverInfo.GetDriverInformation();
            if (infom != null)
            {
                foreach (DriverInformation inf in infom)
                {
                    if (inf.DriverCode != 1)
                    {
                        // Index 1 of the driver name array is used when the UI language is
                        // Japanese, and index 0 otherwise.
                        if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ja")
                            listNone.Add(inf.DriverCode, inf.DriverName[1]);
                        else
                            listNone.Add(inf.DriverCode, inf.DriverName[0]);
                    }
                }
                
                ListValueConvertor.kvList.Add(0, listNone);
            }
            else
            {
                // With no driver metadata, initialization stops with an exception and the lookup
                // list is never registered.
                throw new Exception("Not found drivers.");
            }

            
        }

        /// <summary>
        /// ＲＧＰタグの値を編集
        /// </summary>
        /// <param name="da">DevAddress</param>
        /// <returns>テーブルにデータがついか</returns>
        public static bool EditDevAddress(DevAddress da)
        {
            bool ret = false;

            // Inserts a new AddressList row when the UID is unknown, and otherwise updates the
            // existing row. Both paths write DriverCode 0 and empty InterlockUID and PropertyType
            // values, and take OwnerID from the owning part, so da.RGPParts must be set.
            if (_ws.Database.ExecuteScl<int>("select count(*) from AddressList where UID=?", new object[] { da.UID }) == 0)
            {
                // 新規作成
                _ws.Database.Execute(
                    "insert into AddressList (UID, DriverCode, DeviceCode, AccessType, BitPos, InterlockUID, OwnerID, PropertyType) values (?,?,?,?,?,?,?,?)",
                    new object[] { da.UID, 0, ((Device)da.Device).DeviceCode, da.AccessType, da.BitPosition, "", da.RGPParts.UID, "" });
            }
            else
            {
                // 更新
                _ws.Database.Execute(
                    "Update AddressList set DriverCode=?, DeviceCode=?, AccessType=?, BitPos=?, InterlockUID=?, OwnerID=?, PropertyType=? where UID=?",
                    new object[] { 0, ((Device)da.Device).DeviceCode, da.AccessType, da.BitPosition, "", da.RGPParts.UID, "", da.UID });
            }

            return ret;
        }
        /// <summary>
        /// アドレスのデフォルト値を取得
        /// </summary>
        /// <param name="IsBit">ビットか</param>
        /// <param name="mode">モード</param>
        /// <param name="rgpParts">親</param>
        /// <returns>目標アドレス</returns>
        public static DevAddress GetDefaultAddress(bool IsBit, int mode, RGPParts rgpParts)
        {
            // Bit access maps to AccessType.Bit and every other request to I16 (word read).
            return GetDefaultAddress(IsBit ? AccessType.Bit : AccessType.I16, mode, rgpParts);
        }
        /// <summary>
        /// アドレスのデフォルト値を取得
        /// </summary>
        /// <param name="type">アクセス種別</param>
        /// <param name="mode">モード</param>
        /// <param name="rgpParts">親</param>
        /// <returns>目標アドレス</returns>
        public static DevAddress GetDefaultAddress(AccessType type, int mode, RGPParts rgpParts)
        {
            // Starts with a bare DevAddress, so the caller always receives an object, even when no
            // device information matches the driver's default device code.
            DevAddress target = new DevAddress(rgpParts);
            RGPDevice drv = null;

            // 自局を含まない最大番号から下位に向かってサーチ
            for (int i = 1; i < 33; i++)
            {
                // Scans device slots 1 to 32 upward and takes the first slot whose driver code is
                // not -1, the value CreateDevice gives unassigned slots. The project must hold at
                // least 33 devices, which CommitDevice also expects.
                RGPDevice device = (RGPDevice)_ws.Project.Devices.Children.Values[i];
                if (device.Driver.DriverCode != -1)
                {
                    drv = device;
                    break;
                }
            }

            // When no external slave is configured, device 0 is used. CreateDevice sets that
            // device up with driver code 1.
            if (drv == null)
            {
                // 下位からのサーチで見つからなかったときは、自局をデフォルトにするため採用されていることにする。
                drv = (RGPDevice)_ws.Project.Devices.Children.Values[0];
            }
            if (drv != null)
            {
                int deviceCode = 0;
                int deviceAddress = 0;
                //
                DriverInfo.GetDeviceDefault(drv.Driver.DriverCode, (Mode)mode, type, out deviceCode, out deviceAddress);
                // The driver supplies its default device code and address for this mode and access
                // type, and the matching DeviceInformation supplies the device name. For example,
                // if slot 3 is the first slot with a driver, ConnectDeviceNo becomes that device's
                // DriverNo, and the bit, interlock device (-1) and interlock mode (NONE) are
                // reset.
                DeviceInformation inf = null;
                DeviceInformation[] ifs = DriverInfo.GetDeviceInformation(drv.Driver.DriverCode);
                if (ifs != null)
                {
                    foreach (DeviceInformation item in ifs)
                    {
                        if (item.DeviceCode == deviceCode)
                        {
                            inf = item;
                            break;
                        }
                    }

                    
                }
                if (inf != null)
                {
                    target = new DevAddress(rgpParts);
                    target.Device = new DialogDevice();
                    target.ConnectDeviceNo = drv.DriverNo;
                    ((Device)target.Device).Accesstype = type;
                    ((Device)target.Device).DeviceCode = deviceCode;
                    ((Device)target.Device).DeviceAddress = deviceAddress;
                    ((Device)target.Device).Bit = 0;
                    target.Device.DeviceName = inf.DeviceName;
                    ((Device)target.Device).Interlockdevno = -1;
                    ((Device)target.Device).Interlockmode = InterlockMode.NONE;
                    target.Device.Mode = (Mode)mode;
                }
            }
            return target;
        }

        /// <summary>
        /// イメージファイルをバックアップ
        /// </summary>
        /// <param name="pathSrc">ファイルパス</param>
        /// <param name="img">イメージ</param>
        /// <param name="IsRaster">ビットマップ</param>
        /// <param name="size">サイズ</param>
        /// <returns>バックアップ先を示すパス</returns>
        public static string BackupImage(string pathSrc, Image img, bool IsRaster, Size size)
        {
            // Copies an image into WorkPath\Images under a name built from its hash plus the
            // source extension. The same content maps to the same file, so a repeated backup
            // overwrites that file rather than adding another. The returned "File:" reference is
            // what RestoreImage turns back into a path. Any failure returns an empty string
            // instead.
            string ret = "";
            try
            {
                // バックアップ先確認
                DirectoryInfo dirInfo = new DirectoryInfo(_ws.Loader.WorkPath + "\\Images");
                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }

                FileInfo fileInfoSrc = new FileInfo(pathSrc);

                string pathTmp = "";
                string saveFile = "";

                // Raster images that are not animated GIFs are redrawn at the requested size with
                // bicubic interpolation and hashed after resizing, so the same picture at two
                // sizes gives two files. Animated GIFs and non-raster sources are copied
                // unchanged, and their name comes from the hash of img.
                if (RGPImage.IsAniGif(fileInfoSrc.FullName, IsRaster) == false && IsRaster)
                {
                    int width = size.Width;
                    int height = size.Height;
                    //リサイズ
                    using (Bitmap bmpResize = new Bitmap(width, height))
                    {
                        using (Graphics g = Graphics.FromImage(bmpResize))
                        {
                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            g.DrawImage(img, 0, 0, width, height);
                        }
                        saveFile = "img" + RGPImage.GetImageHash(bmpResize) + fileInfoSrc.Extension;
                        // Bitmap.Save hands the name to GDI+ unmapped, so it takes the system separator.
                        pathTmp = Path.Combine(dirInfo.FullName, saveFile);
                        bmpResize.Save(pathTmp);
                    }
                }
                else
                {
                    saveFile = "img" + RGPImage.GetImageHash(img) + fileInfoSrc.Extension;
                    pathTmp = dirInfo.FullName + "\\" + saveFile;
                    fileInfoSrc.CopyTo(pathTmp, true);
                }


                // Innerパスをセット
                ret = "File:" + saveFile;
            }
            catch
            {
            }
            return ret;
        }
        /// <summary>
        /// イメージファイル名を復帰
        /// </summary>
        /// <param name="path">格納パス</param>
        /// <returns>ファイルパス</returns>
        public static string RestoreImage(string path)
        {
            string target = "";

            // Reverses BackupImage: "File:name" gives WorkPath\Images\name. A two-part value
            // starting with "Internal" gives an empty string, and so does an empty path. A
            // non-empty value without a colon throws IndexOutOfRangeException at sary[1].
            if (path.Length != 0)
            {
                string[] sary = path.Split(new char[] { ':' });
                if (sary.Length == 2 && sary[0] == "Internal")
                {
                    // バックアップ
                }
                else
                {
                    target = _ws.Loader.WorkPath + "\\Images\\" + sary[1];
                }
            }
            return target;
        }
        /// <summary>
        /// 文字列/画像のテーブルパス名
        /// </summary>
        /// <returns></returns>
        public static string TablePath()
        {
            // Returns the Table folder under the work path. Unlike GetTmpPath, this helper does
            // not create the folder.
            return _ws.Loader.WorkPath + "\\Table";
        }
        /// <summary>
        /// プロジェクトを生成
        /// </summary>
        /// <returns>プロジェクト</returns>
        public static RGPProject CreateProject()
        {
            RGPProject target = null;
            // The row with TypeNo 0 and SubNo 0 in RGPObjects holds the project, and no row means
            // a new project. Deserialization errors are swallowed, so p may be null and is still
            // passed to the constructor. If the constructor also throws, null is returned, and
            // NewProject or OpenProject then report failure when they set Dirty on it.
            using (CursorEx cEx = _ws.Database.GetCursorEx("select * from RGPObjects where TypeNo=0 and SubNo=0"))
            {
                if (cEx.Table.Rows.Count == 0)
                {
                    // プロジェクトの新規作成の場合
                    target = new RGPProject(_ws);
                }
                else
                {
                    // プロジェクトのロード
                    string prop = Database.DBString(cEx.Table.Rows[0]["Property"], "");

                    RGPProject p = null;
                    try
                    {
                        p = Deserialize<RGPProject>(prop);
                    }
                    catch(Exception )
                    {
                    }

                    try
                    {
                        target = new RGPProject(_ws, p);
                    }
                    catch(Exception)
                    {
                    }
                }
                if (target != null)
                {
                    // A newly built or loaded project starts with no unsaved changes.
                    target.Dirty = false;
                }
            }

            return target;
        }
        /// <summary>
        /// フォルダを生成
        /// </summary>
        /// <param name="parent">親オブジェクト</param>
        /// <param name="idx">インデックス</param>
        /// <returns>フォルダ</returns>
        public static RGPFolder CreateFolder(RGPBase parent, int idx)
        {
            RGPFolder target = null;
            // Folders are TypeNo 8448 rows identified by SubNo. Unlike in CreateProject, a
            // deserialization error propagates to the caller.
            using (CursorEx cEx = _ws.Database.GetCursorEx("select * from RGPObjects where TypeNo=8448 and SubNo=" + idx))
            {
                if (cEx.Table.Rows.Count == 0)
                {
                    // プロジェクトの新規作成の場合
                    target = new RGPFolder(parent, idx);
                }
                else
                {
                    // プロジェクトのロード
                    string prop = Database.DBString(cEx.Table.Rows[0]["Property"], "");
                    RGPFolder f = Deserialize<RGPFolder>(prop);
                    target = new RGPFolder(parent, idx, f);
                }
            }
            return target;
        }
        /// <summary>
        /// デバイス情報の生成
        /// </summary>
        /// <param name="parent">親</param>
        /// <param name="idx">インデックス</param>
        /// <returns>生成オブジェクト</returns>
        public static RGPDevice CreateDevice(RGPBase parent, int idx)
        {
            RGPDevice target = null;
            // Device 0 is always prepared first, with driver code 1 and the loopback address. A
            // stored row replaces it, and without one this default is kept. Other slots without a
            // stored row get driver code -1, which GetDefaultAddress treats as unassigned.
            if (idx == 0)
            {
                target = new RGPDevice(parent, idx);
                target.Driver.DriverCode = 1;
                target.Driver.IPAddress = "127.0.0.1";
            }

            // Device rows use TypeNo 4352, and their SubNo equals the slot index written by
            // CommitDevice.
            using (CursorEx cEx = _ws.Database.GetCursorEx("select * from RGPObjects where TypeNo=4352 and SubNo=" + idx))
            {
                if (cEx.Table.Rows.Count == 0)
                {
                    if (idx == 0)
                    {
                        // デバイス０がないのはエラー
                    }
                    else
                    {
                        // プロジェクトの新規作成の場合
                        target = new RGPDevice(parent, idx);
                        target.Driver.DriverCode = -1;
                    }
                }
                else
                {
                    // プロジェクトのロード
                    string prop = Database.DBString(cEx.Table.Rows[0]["Property"], "");
                    RGPDevice f = Deserialize<RGPDevice>(prop);
                    target = new RGPDevice(parent, idx, f);
                }
            }
            return target;
        }
        /// <summary>
        /// RGPオブジェクトテーブルを参照し、　LoadRGPObject　を使用して　RGPオブジェクトを生成しリストアップ
        /// </summary>
        /// <param name="parent">親クラスへの参照</param>
        /// <param name="otype">type値</param>
        public static RGPBase[] CreateRGPTmps(RGPBase parent, int otype)
        {
            // Rows are sorted by SubNo only from database version 1.6 on. Older files come back in
            // whatever order the database returns.
            string orderBy = "";
            if (_ws.Database.Version >= (decimal)1.6)
            {
                orderBy = " order by SubNo";
            }

            List<RGPBase> lst = new List<RGPBase>();
            using (CursorEx cEx = _ws.Database.GetCursorEx("select * from RGPObjects where TypeNo=" + otype + " and PID=?" + orderBy, new object[] { parent.UID }))
            {
                foreach (DataRow row in cEx.Table.Rows)
                {
                    string prop = Database.DBString(row["Property"], "");
                    // TypeName holds the full type name written by SaveRGPObject, and GetType
                    // turns it back into a Type. A null column falls back to the name
                    // System.Object.
                    string s_type = Database.DBString(row["TypeName"], "System.Object");
                    Type type = RGPWorkspace.GetType(s_type);

                    if (type==null && _listType.ContainsKey(s_type))
                        type = _listType[s_type];

                    RGPBase obj = null;

                    // Set before each deserialization so that property setters run by
                    // XmlSerializer are not taken for edits. It stays set after this method
                    // returns; OpenProject clears it in its finally block.
                    InhibitCheck = true;
                    obj = (RGPBase)RGPWorkspace.Deserialize(prop, type);
                    lst.Add(obj);
                }
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Rgpオブジェクトをデータベースに登録
        /// </summary>
        /// <param name="obj">rgpオブジェクト</param>
        /// <param name="SubNo">子要素の場合は、親に対し　0 から順番に付けた番号</param>
        public static void SaveRGPObject(RGPBase obj, int SubNo)
        {

            // リフレクションを利用し、この関数に渡されるパラメータの型にかかわらず一律にプロパティを取得
            Type t = obj.GetType();
            // Reads UID, PID and ObjectType through reflection on the runtime type, so any RGPBase
            // subclass that exposes those properties is saved the same way.
            PropertyInfo pUID = t.GetProperty("UID");
            PropertyInfo pPID = t.GetProperty("PID");
            PropertyInfo pObjectType = t.GetProperty("ObjectType");

            // 格納するRGPオブジェクトレコードのインデックスフィールドの値をつくる
            string ID = Database.DBString(pUID.GetValue(obj), "");     // オブジェクトのユニークキーを使用する
            string PID = Database.DBString(pPID.GetValue(obj), "");
            int TypeNo = Database.DBInt(pObjectType.GetValue(obj), 0);
            string Prop = Serialize(obj);

            // IDキーの交代を行っているため　IDをサーチして既存レコードがあるときはレコードを削除する
            if (_ws.Database.ExecuteScl<int>("select count(*) from RGPObjects where ID=?", new object[] { ID }) > 0)
            {
                // Deleting any row with the same ID first makes saving an upsert: an object saved
                // again replaces its row instead of leaving two rows with one ID.
                _ws.Database.Execute("delete * from RGPObjects where ID=?", new object[] { ID });
            }
            // TypeName stores the runtime full name, which CreateRGPTmps resolves through GetType
            // when loading. SubNo stores the position that its order by SubNo restores.
            _ws.Database.Execute("insert into RGPObjects (ID,PID,TypeNo,SubNo,Property,TypeName) values (?,?,?,?,?,?)",
                               new object[] { ID, PID, TypeNo, SubNo, Prop, obj.GetType().FullName });
        }

        /// <summary>
        /// rgp30オブジェクトの全データ削除
        /// </summary>
        public static void ClearRGPObject()
        {
            // Empties RGPObjects entirely. CommitProject calls this first so that objects removed
            // from the tree do not survive a save.
            _ws.Database.Execute("delete * from RGPObjects");

        }

        /// <summary>
        /// オブジェクト→ XML化
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <returns>XML</returns>
        public static string Serialize(RGPBase obj)
        {
            string ret = "";
            using (MemoryStream ms = new MemoryStream())
            {
                // The XmlSerializer is built for the runtime type, so a derived class keeps its
                // own public properties. The UTF-8 bytes are decoded back into a string for the
                // Property column.
                XmlSerializer xs = new XmlSerializer(obj.GetType());
                xs.Serialize(ms, obj);
                ret = Encoding.UTF8.GetString(ms.ToArray());
            }
            return ret;
        }

        /// <summary>
        /// オブジェクト→ XML化
        /// </summary>
        /// <typeparam name="T">オブジェクト</typeparam>
        /// <param name="obj">オブジェクト</param>
        /// <returns>XML</returns>
        public static string Serialize<T>(T obj)
        {
            string ret = "";
            using (MemoryStream ms = new MemoryStream())
            {
                // Uses obj.GetType() rather than T, so a null obj throws NullReferenceException.
                XmlSerializer xs = new XmlSerializer(obj.GetType());
                xs.Serialize(ms, obj);
                ret = Encoding.UTF8.GetString(ms.ToArray());
            }
            return ret;
        }
        /// <summary>
        /// XML→　オブジェクト化
        /// </summary>
        /// <typeparam name="T">オブジェクト</typeparam>
        /// <param name="s">XML</param>
        /// <returns>オブジェクト</returns>
        public static T Deserialize<T>(string s)
        {
            T ret;
            ret = default(T);
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(s)))
            {
                // Deserializes with typeof(T), so the XML root must match T. CreateProject and
                // ReadConfig rely on this with RGPProject and RGPCfg.
                XmlSerializer xs = new XmlSerializer(typeof(T));
                ret = (T)xs.Deserialize(ms);
            }
            return ret;
        }

        /// <summary>
        /// XML→　オブジェクト化
        /// </summary>
        /// <param name="s">XML</param>
        /// <param name="t">型</param>
        /// <returns>オブジェクト</returns>
        public static Object Deserialize(string s, Type t)
        {
            // t needs a public parameterless constructor, both for Activator.CreateInstance and
            // for XmlSerializer. The instance created here is replaced by the deserialized one.
            Object ret = Activator.CreateInstance(t);
            
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(s)))
            {
                XmlSerializer xs = new XmlSerializer(t);
                ret = xs.Deserialize(ms);
            }
            return ret;
        }

        /// <summary>
        /// ユーザー固有の情報を復帰
        /// </summary>
        /// <returns>コンフィグ値</returns>
        public static RGPCfg ReadConfig()
        {
            // Per-user settings live in RGPObject.cfg, in a fixed folder under the roaming
            // application-data directory that is created on demand. A missing or unreadable file
            // leaves the default RGPCfg.
            string infoPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\BelnoFen\\RGP-Designer";
            DirectoryInfo dInfo = new DirectoryInfo(infoPath);
            if (!dInfo.Exists)
            {
                dInfo.Create();
            }
            string fpath = dInfo.FullName + "\\RGPObject.cfg";
            RGPCfg cfg = new RGPCfg();

            if (new FileInfo(fpath).Exists)
            {
                try
                {
                    using (StreamReader sr = new StreamReader(fpath, Encoding.UTF8))
                    {
                        cfg = Deserialize<RGPCfg>(sr.ReadToEnd());
                    }
                }
                catch
                {
                    // フォーマットエラー
                }
            }

            return cfg;
        }
        /// <summary>
        /// ユーザー固有の情報を格納
        /// </summary>
        /// <param name="cfg">コンフィグ値</param>
        /// <returns>成功失敗</returns>
        public static bool WriteConfig(RGPCfg cfg)
        {
            // Overwrites the same file that ReadConfig reads, as UTF-8 XML. It returns true only
            // when the write completes, and any exception gives false.
            bool ret = false;
            string infoPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\BelnoFen\\RGP-Designer";
            DirectoryInfo dInfo = new DirectoryInfo(infoPath);
            if (!dInfo.Exists)
            {
                dInfo.Create();
            }
            string fpath = dInfo.FullName + "\\RGPObject.cfg";
            try
            {
                using (StreamWriter sw = new StreamWriter(fpath, false, Encoding.UTF8))
                {
                    string s = Serialize<RGPCfg>(cfg);
                    sw.Write(s);
                }
                ret = true;
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// ライセンス文を取得
        /// </summary>
        /// <returns>結合文字列</returns>
        public static string GetLisenceText()
        {
            // CAMELLLIA
            StringBuilder sb = new StringBuilder();
            // Concatenates three license texts from resources. Each of the first two is followed
            // by four line breaks, which leaves three blank lines between texts.
            sb.Append(Properties.lisence.CAMELLIA);
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine();

            // SVG#
            sb.Append(Properties.lisence.SVG);
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine();

            // MSL
            sb.Append(Properties.lisence.MSL);
            return sb.ToString();
        }

        /// <summary>
        /// レジュリースから画像を取得
        /// </summary>
        /// <param name="key">レジュリースキー</param>
        /// <returns>画像</returns>
        public static Image GetResImg(string key)
        {
            // ResourceManager.GetObject returns null for an unknown key, and the cast passes that
            // null through.
            return (Image)Properties.ResImg.ResourceManager.GetObject(key);
        }

        /// <summary>
        /// ＣＬＩＰＢＯＡＲＤ用のフォルダをクリア
        /// </summary>
        public static bool ClearClipboardFiles()
        {
            // Removes the CLIPBOARD folder under the temporary path. Returns true when the folder
            // is gone or never existed, and false when deletion throws.
            DirectoryInfo dinfo = new DirectoryInfo(_ws.GetTmpPath() + "\\CLIPBOARD");
            if (dinfo.Exists)
            {
                // フォルダが存在したら削除
                try
                {
                    RGPTools.DeleteDirRecursive(dinfo.FullName);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// コピー準備
        /// </summary>
        /// <returns>成否</returns>
        public static bool BeginCopyScreen()
        {
            // Deletes an existing clipboard folder with its contents and creates it again empty,
            // so files from an earlier copy do not mix in. CopyScreen writes into this folder, so
            // this call must come first.
            DirectoryInfo dinfo = new DirectoryInfo(_ws.GetTmpPath() + "\\CLIPBOARD");
            if (dinfo.Exists)
            {
                // フォルダが存在したら削除
                try
                {
                    RGPTools.DeleteDirRecursive(dinfo.FullName);
                }
                catch
                {
                    return false;
                }
            }
            // Tmpフォルダに作成
            try
            {
                dinfo.Create();
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// スクリーンをコピー
        /// </summary>
        /// <param name="idx">スクリーンインデックス</param>
        /// <param name="rgpData">オブジェクト</param>
        /// <returns>成否</returns>
        public static bool CopyScreen(int idx, RGPData rgpData)
        {
            bool ret = false;

            // Each screen is written as XML to a file named S plus a four-digit index, for example
            // S0007 for index 7. GetClipboardList sorts by full path, and the zero padding keeps
            // that order numeric for indices 0 to 9999.
            string str = RGPBase.GetXml<RGPData>(rgpData);

            using (StreamWriter sw = new StreamWriter(_ws.GetTmpPath() + "\\CLIPBOARD\\S" + idx.ToString("0000"), false, Encoding.UTF8))
            {
                sw.WriteLine(str);
            }

            return ret;
        }

        /// <summary>
        /// クリップボード内スクリーン一覧を取得
        /// </summary>
        /// <returns>フルパスで表した辞書型</returns>
        public static SortedDictionary<string, string> GetClipboardList()
        {
            // Keys are the full paths of the clipboard files, sorted by the default string
            // comparer, and the values are empty. DirectoryInfo.GetFiles throws when the clipboard
            // folder does not exist.
            SortedDictionary<string, string> scrns = new SortedDictionary<string, string>();
            DirectoryInfo dinfo = new DirectoryInfo(_ws.GetTmpPath() + "\\CLIPBOARD");
            foreach (FileInfo fInfo in dinfo.GetFiles())
            {
                scrns.Add(fInfo.FullName, "");
            }
            return scrns;
        }

        /// <summary>
        /// スクリーン情報を取得
        /// </summary>
        /// <param name="file">ファイル名</param>
        /// <returns>スクリーン情報</returns>
        public static RGPData PasteScreen(string file)
        {
            string str = "";
            // Reads a file written by CopyScreen and parses it back into RGPData.
            using (StreamReader sr = new StreamReader(file))
            {
                str = sr.ReadToEnd();
            }

            return RGPBase.GetObjectFromXml<RGPData>(str);
        }

        /// <summary>
        /// 画像テーブルの取得 
        /// </summary>
        /// <returns>Dictionary</returns>
        public static Dictionary<int, string> PictureList()
        {
            // Returns only picture numbers 0 to 1023 that have a non-empty path, each mapped to
            // ../Table/images/ plus the stored name. For example, number 5 with path a.png gives
            // ../Table/images/a.png.
            Dictionary<int, string> pic = new Dictionary<int, string>();
            using (CursorEx cEx = RGPWorkspace.GetContext().Database.GetCursorEx("select Number, Path from PictureTable"))
            {
                foreach (DataRow row in cEx.Table.Rows)
                {
                    int no = Database.DBInt(row[0], -1);
                    string path = Database.DBString(row[1], "");
                    string spath = "";
                    if (no >= 0 && no < 1024 && path.Length > 0)
                    {
                        spath = @"../Table/images/" + path;
                        pic.Add(no, spath);
                    }
                }
            }
            return pic;
        }

        /// <summary>
        /// シリアライズ＆デシリアライズ時の置換データの渡し
        /// </summary>
        /// <param name="path">ファイルのフルパス</param>
        /// <returns>成功失敗</returns>
        public static bool CreateLocalInformation(string path)
        {
            bool ret = true;

            // Module and driver folders are compared through FormatedDirString, which makes
            // separators, the trailing backslash and case uniform before comparing.
            string basedir = FormatedDirString(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).FullName);
            string moduledir = basedir + "\\DRIVER";

            ProjectInformation pi = new ProjectInformation();

            pi.ProjectName = _ws.Project.Name;
            pi.ProjectComment = _ws.Project.Comment;
            // Both timestamps use the custom yyyy-MM-dd HH:mm:ss pattern.
            pi.ProjectCreate = _ws.Project.CreateTime.ToString("yyyy-MM-dd HH:mm:ss");
            pi.ProjectLastUpdate = _ws.Project.LastUpdate.ToString("yyyy-MM-dd HH:mm:ss");
            // The application version is the product version of the entry assembly's file.
            System.Diagnostics.FileVersionInfo ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
            pi.ApplicationVersion = ver.ProductVersion;

            // Assemblies whose module file sits in the base directory are listed as modules,
            // except names starting with the three-character prefix tested below. Those in the
            // DRIVER subfolder are listed as drivers, and all others are ignored.
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Module module = asm.ManifestModule;
                // A file name shorter than three characters also throws in Substring, and the same
                // catch skips it.
                try
                {
                    FileInfo fInfo = new FileInfo(module.FullyQualifiedName);
                    if (FormatedDirString(fInfo.Directory.FullName).Equals(basedir))
                    {
                        if (fInfo.Name.Substring(0, 3) != "C1.")
                        {
                            pi.ModuleList.Add(new FileInformation(fInfo.Name, asm.GetName().Version.ToString()));
                        }
                    }
                    else if (FormatedDirString(fInfo.Directory.FullName).Equals(moduledir))
                    {
                        pi.DriverList.Add(new FileInformation(fInfo.Name, asm.GetName().Version.ToString()));
                    }
                }
                catch (Exception)
                {
                    // Module name is "<In-Memory Module>"のモジュールのFullyQualifiedNameプロパティの頭がとれなくなる遅いが
                    // その場合は何もせず続行しても問題はないはずなので、エラーは無視して続行する。
                }
            }

            // ファイルに保存
            try
            {
                // Only a failure to write the XML file is reported; ret turns false when ToXml
                // throws.
                pi.ToXml(path);
            }
            catch
            {
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// オブジェクトの持つ属性名・表示名称・説明文を取得し、
        /// XmlDocumentに保存する。
        /// ※静的変更戦を除く
        /// </summary>
        /// <param name="doc">対象のXmlDocument</param>
        /// <param name="rgp">対象オブジェクト参照</param>
        /// <param name="name">ノード名(enumスクリーン要素名)</param>
        public static void ListProps(ref XmlDocument doc, Object rgp, string name)
        {
            // rgpがRGPPartsで、か、RGPProperity のときはプロパティを取る
            Type type;
            // For an RGP object that carries a separate RGPProperty object, the type of that
            // object is documented instead of the wrapper's type.
            if (rgp is RGPBase)
            {
                if (((RGPBase)rgp).RGPProperty != null)
                {
                    type = ((RGPBase)rgp).RGPProperty.GetType(); 
                }
                else
                {
                    type = rgp.GetType();
                }
            }
            else
            {
                type = rgp.GetType();
            }

            XmlElement eTab = doc.CreateElement(name);

            // Adds one element per public property, named after it. Properties without
            // FromResourceAttribute get an empty element.
            foreach (PropertyInfo info in type.GetProperties())
            {
                XmlElement el = doc.CreateElement(info.Name);

                // 表示名および説明文は、対象属性に設定されたRGPCaptionの参照キーから
                // RESOURCE名と変数名を求め、データを得る
                FromResourceAttribute fa = Attribute.GetCustomAttribute(info, typeof(FromResourceAttribute)) as FromResourceAttribute;
                if (fa != null)
                {
                    // 表示名
                    XmlElement eCat = doc.CreateElement("KeyDisplayName");
                    // The UI culture is switched so that the same ResourceManager key yields first
                    // the Japanese and then the English text. After any property with the
                    // attribute, the thread is left on English.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("ja");
                    XmlElement eCatJa = doc.CreateElement("ja");
                    eCatJa.InnerText = Properties.Resources.ResourceManager.GetString(fa.KeyDisplayName);        // jaを出力する
                    eCat.AppendChild(eCatJa);
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
                    XmlElement eCatEn = doc.CreateElement("en");
                    eCatEn.InnerText = Properties.Resources.ResourceManager.GetString(fa.KeyDisplayName);        // enを出力する
                    eCat.AppendChild(eCatEn);
                    // 説明文
                    XmlElement eDesc = doc.CreateElement("KeyDescription");
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("ja");
                    XmlElement eDescJa = doc.CreateElement("ja");
                    eDescJa.InnerText = Properties.Resources.ResourceManager.GetString(fa.KeyDescription);      // jaを出力する
                    eDesc.AppendChild(eDescJa);
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
                    XmlElement eDescEn = doc.CreateElement("en");
                    eDescEn.InnerText = Properties.Resources.ResourceManager.GetString(fa.KeyDescription);      // enを出力する
                    eDesc.AppendChild(eDescEn);

                    el.AppendChild(eCat);
                    el.AppendChild(eDesc);
                }
                eTab.AppendChild(el);
            }
            // doc must already have a root element, because the table element is appended under
            // it.
            doc.DocumentElement.AppendChild(eTab);
        }

        /// <summary>
        /// パスを整形
        /// </summary>
        /// <param name="path">整形パス</param>
        /// <returns>整形結果</returns>
        private static string FormatedDirString(string path)
        {
            string ret = "";
            // Turns '/' (Mono's separator) into a backslash, removes at most one trailing
            // backslash and upper-cases, e.g. "C:\App\" becomes "C:\APP". An empty path throws.
            path = path.Replace('/', '\\');
            if (path.Substring(path.Length - 1, 1) == "\\")
            {
                ret = path.Substring(0, path.Length - 1).ToUpper();
            }
            else
            {
                ret = path.ToUpper();
            }
            return ret;
        }


        #endregion



        /// <summary>
        /// DB
        /// </summary>
        private Database _db = new Database();


        #region constructor/destructor
        /// <summary>
        /// contructor
        /// </summary>
        /// <param name="config">構成情報</param>
        /// <param name="AppID">起動ID</param>
        private RGPWorkspace(Config config, string AppID)
        {
            // The constructor is private, so GetContext is the only way to obtain a workspace. The
            // loader comes from ProjectLoader.GetInstance with the same Config.
            _config = config;
            _loader = ProjectLoader.GetInstance(_config);
        }


        /// <summary>
        /// destructor
        /// </summary>
        ~RGPWorkspace()
        {
            // The finalizer runs the same cleanup as Dispose: it closes the database and deletes
            // the loader's temporary files.
            Dispose();
        }

        #endregion

        #region private member variable
        /// <summary>
        /// プロジェクト
        /// </summary>
        private RGPProject _project;
        /// <summary>
        /// コンフィグ値
        /// </summary>
        private Config _config;
        /// <summary>
        /// プロジェクトローダー
        /// </summary>
        private ProjectLoader _loader;
        #endregion members


        #region property
        /// <summary>
        /// プロジェクト
        /// </summary>
        public RGPProject Project
        {
            get { return _project; }
        }

        /// <summary>
        /// コンフィグ値
        /// </summary>
        public Config Config
        {
            get { return _config; }
        }

        /// <summary>
        /// プロジェクトローダー
        /// </summary>
        public ProjectLoader Loader
        {
            get { return _loader; }
        }
        /// <summary>
        /// プロジェクトＤＢ
        /// </summary>
        public Database Database
        {
            get { return _db; }
        }
        /// <summary>
        /// プロジェクトDB へのアクセスを許可するか否か
        /// 　プロジェクト読込後のイベントに対し処理をし、プロジェクトへのアクセスを許可する。
        /// 　ただし、　Form_loadなどで発生するプロジェクトアクセスを許可しないので
        ///  　制御フラグで許可にしたうえで　Form_Loadに発生するイベントはそのまま当該処理をコールするとともに
        ///  　読み込み後のイベントのタイミングで再度同じ処理をコールしてもらう。
        ///  　このハンド送りのようなことをしないと　プロジェクトの初期のロードが行えないため
        ///  　読み込みの状態管理もプロジェクトDBアクセスの許可允可確認もどちらとも行わなければならない。
        /// </summary>
        public bool IsAfterLoadProject
        {
            get;
            set;
        }

        /// <summary>
        /// プロジェクトのターゲット名
        /// </summary>
        public string ProjectTarget
        {
            get
            {
                string ret = "";
                if (Project != null)
                {
                    // Returns the project's Model value in upper case, or an empty string when no
                    // project is loaded.
                    ret = Project.Model.ToString().ToUpper();
                }
                return ret;
            }
        }

        #endregion property


        #region member

        /// <summary>
        /// コンテンツパスの獲得
        /// </summary>
        /// <returns>コンテンツパス</returns>
        public string GetContentsPath()
        {
            // Creates the contents folder under the work path on first use and returns its full
            // path.
            DirectoryInfo dinfo = new DirectoryInfo(_loader.WorkPath + "\\contents");
            if (!dinfo.Exists)
            {
                dinfo.Create();
            }
            return dinfo.FullName;
        }
        /// <summary>
        /// テンポラリパスの獲得
        /// </summary>
        /// <returns>テンポラリパス</returns>
        public string GetTmpPath()
        {
            // Returns the temporary folder, creating it on demand. The clipboard helpers build
            // their CLIPBOARD subfolder here.
            DirectoryInfo dinfo = new DirectoryInfo(_loader.WorkPath + "\\tmp");
            if (!dinfo.Exists)
            {
                dinfo.Create();
            }
            return dinfo.FullName;
        }

        /// <summary>
        /// 新規作成
        /// </summary>
        /// <returns>成功失敗</returns>
        public bool NewProject()
        {
            bool ret = false;
            // SuspendEvent stays raised for the whole rebuild and is lowered again even when
            // creation fails, because the catch swallows every exception.
            SuspendEvent = true;
            try
            {
                // 旧プロジェクトのクローズ 失敗しても新規プロジェクトの作成は行う。
                _db.Close();

                // The loader is asked for a new project before the DB_NAME database in its
                // WorkPath is opened. CreateProject then reads or builds the project from that
                // database.
                _loader.NewProject();

                _db.Open(_loader.WorkPath + "\\" + RGPWorkspace.DB_NAME);
                
                //RGPProjectを作成
                _project = RGPWorkspace.CreateProject();
                // A null project from CreateProject throws here, and the method returns false.
                _project.Dirty = false;
                ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }
            SuspendEvent = false;
            return ret;
        }

        /// <summary>
        /// ファイル開く
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>成功失敗</returns>
        public int OpenProject(string path)
        {
            // Return codes: 1 when the project loaded; 2 when the open was aborted, either because
            // the work folder does not hold exactly one .mdb file or because the user declined an
            // older format; 0 for every other failure, including a failed upgrade. SuspendEvent,
            // InhibitCheck and IsLoading stay set for the whole load.
            int ret = 0;
            SuspendEvent = true;
            InhibitCheck = true;
            IsLoading = true;
            try
            {
                _db.Close();
                string opened = _loader.OpenProject(path);
                // An empty string from the loader means the file could not be opened.
                if (opened == "")
                {
                    throw new RGPException(string.Format("Can not open \"{0}\"", path));
                }
                DirectoryInfo dinfo = new DirectoryInfo(_loader.WorkPath);
                FileInfo[] flist = dinfo.GetFiles("*.mdb");
                // Exactly one database file is expected in the work folder. A name other than
                // DB_NAME, compared case-insensitively, is treated as an older format and opened
                // only after the user confirms.
                if (flist.Length == 1)
                {
                    if (flist[0].Name.ToUpper() == DB_NAME.ToUpper())
                    {
                        _db.Open(_loader.WorkPath + "\\" + DB_NAME);
                    }
                    else
                    {
                        if (MessageBox.Show(
                            Properties.Resources.MSG_OLD_PROJECT, "RGP-Designer",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.DefaultDesktopOnly) == DialogResult.OK)
                        {
                            _db.Open(_loader.WorkPath + "\\" + flist[0].Name);
                        }
                        else
                        {
                            // Declining tells the loader to abort and throws MSG_ABORTED, which
                            // the outer catch maps to 2.
                            _loader.AbortOpen();
                            throw new RGPException(Properties.Resources.MSG_ABORTED);

                        }

                    }
                }
                else
                {
                    _loader.AbortOpen();
                    throw new RGPException(Properties.Resources.MSG_ABORTED);
                }

                //RGPProjectを作成
                _project = RGPWorkspace.CreateProject();
                // The path and a clean Dirty flag are set before the schema upgrade, which works
                // on the database directly.
                _project.path = path;
                _project.Dirty = false;

                // Projectの変換を行う
                decimal ver = Database.Version;

                // 1.x→　1.3 バージョンアップ 
                if (ver >= 1 && ver < (decimal)1.3)
                {
                    // AccessType列挙型に、 Word と　DWord を増設したため　変換を行う
                    _db.BeginTran();
                    try
                    {
                        // Databases from 1.0 up to below 1.3 store single read or write flags, and
                        // each is widened to its combined pair: 2 and 4 become 6, 8 and 16 become
                        // 24, 32 and 64 become 96. GetAddressFromSymbol reduces these pairs to one
                        // flag again when it builds an address.
                        string cmd = "update Symbol set AccessType=? where AccessType=?";
                        _db.Execute(cmd, new Object[] { 6, 2 });
                        _db.Execute(cmd, new Object[] { 6, 4 });
                        _db.Execute(cmd, new Object[] { 24, 8 });
                        _db.Execute(cmd, new Object[] { 24, 16 });
                        _db.Execute(cmd, new Object[] { 96, 32 });
                        _db.Execute(cmd, new Object[] { 96, 64 });
                        _db.CommitTran();
                    }
                    catch (Exception)
                    {
                        // A failed step rolls the transaction back, shows the error and throws an
                        // RGPException. Its message differs from MSG_ABORTED, so the outer catch
                        // returns 0.
                        _db.RollbackTran();
                        inInit = false;
                        DProperty.ShowErrorBox(null, Properties.Resources.MSG_ERR_CANT_SAVE);

                        throw new RGPException(Properties.Resources.MSG_ERR_CANT_SAVE);
                    }
                }

                // 1.3→　1.5 バージョンアップ
                if (ver < (decimal)1.5)
                {
                    // SymbolSysテーブルの新規作成
                    // Symbolテーブルにカラム追加: SymbolType[]integer, Expression[]varchar(255)
                    _db.BeginTran();
                    // Every file below 1.5, including one just widened above, gets the 1.5 schema
                    // inside one transaction: three new Symbol columns with defaults, the
                    // SymbolSys table, the vSymbol union that every symbol lookup in this class
                    // queries, the seeded system symbols and the PictureTable.
                    try
                    {
                        string strSQL = "";

                        // システムシンボル用DBの作成

                        // [Symbol]テーブルのカラム拡張
                        // SymbolType
                        strSQL = "ALTER TABLE Symbol ADD COLUMN SymbolType INTEGER DEFAULT 0";
                        _db.Execute(strSQL);
                        // Expression
                        strSQL = "ALTER TABLE Symbol ADD COLUMN Expression  TEXT(255)";
                        _db.Execute(strSQL);
                        // IOMode
                        strSQL = "ALTER TABLE Symbol ADD COLUMN IOMode  INTEGER DEFAULT 3";
                        _db.Execute(strSQL);
                        // Existing rows get SymbolType 0 and IOMode 3 explicitly, the same values
                        // that the column defaults give new rows.
                        strSQL = "update  Symbol set SymbolType=0, IOMode=3";
                        _db.Execute(strSQL);

                        // [SymbolSys]テーブルの新規作成
                        StringBuilder bld = new StringBuilder();
                        bld.Append("CREATE TABLE  SymbolSys (");
                        bld.Append("SymbolName TEXT(20) CONSTRAINT PRIMARYKEY PRIMARY KEY, ");  //1
                        bld.Append("SlaveID TEXT(50), ");
                        bld.Append("SlaveNo INTEGER, ");
                        bld.Append("AccessType INTEGER, ");
                        bld.Append("DeviceCode INTEGER, ");
                        bld.Append("AddressPos INTEGER, ");
                        bld.Append("BitPos INTEGER, ");
                        bld.Append("Comment TEXT(255), ");
                        bld.Append("ID AUTOINCREMENT, ");                                       //10
                        bld.Append("SymbolType INTEGER, ");
                        bld.Append("Expression TEXT(255), ");
                        bld.Append("IOMode INTEGER ");
                        bld.Append(")");
                        strSQL = bld.ToString();
                        _db.Execute(strSQL);


                        // Column defaults are set with separate ALTER statements once the table
                        // exists.
                        strSQL = "ALTER TABLE SymbolSys ALTER COLUMN SlaveNo INTEGER DEFAULT 0";
                        _db.Execute(strSQL);
                        strSQL = "ALTER TABLE SymbolSys ALTER COLUMN AccessType INTEGER DEFAULT 0";
                        _db.Execute(strSQL);
                        strSQL = "ALTER TABLE SymbolSys ALTER COLUMN DeviceCode INTEGER DEFAULT 0";
                        _db.Execute(strSQL);
                        strSQL = "ALTER TABLE SymbolSys ALTER COLUMN AddressPos INTEGER DEFAULT 0";
                        _db.Execute(strSQL);
                        strSQL = "ALTER TABLE SymbolSys ALTER COLUMN BitPos INTEGER DEFAULT 0";
                        _db.Execute(strSQL);
                        strSQL = "ALTER TABLE SymbolSys ALTER COLUMN SymbolType INTEGER DEFAULT 0";
                        _db.Execute(strSQL);
                        strSQL = "ALTER TABLE SymbolSys ALTER COLUMN IOMode INTEGER DEFAULT 3";
                        _db.Execute(strSQL);

                        // システムテーブルとユーザーテーブルを見るためのビュー定義
                        strSQL = "CREATE PROCEDURE vSymbol as  select * from Symbol UNION select * from SymbolSys";
                        // vSymbol merges user symbols from Symbol with system symbols from
                        // SymbolSys, so lookups see both under one name.
                        _db.Execute(strSQL);

                        // システムテーブル初期化
                        using (CursorEx cEx = _db.GetCursorEx("select SymbolName,SlaveID,SlaveNo,AccessType,DeviceCode,AddressPos,BitPos,Comment,SymbolType,Expression,IOMode from SymbolSys"))
                        {
                            // Each SymbolSysData entry splits on commas into eleven fields, in the
                            // order of the select list above. Empty fields such as SlaveID become
                            // empty strings, and all rows are written in one Update.
                            foreach (string pro in SymbolSysData)
                            {
                                string[] ss = pro.Split(new char[] { ',' });
                                cEx.Table.Rows.Add(ss);
                            }
                            cEx.Update();
                        }


                        // [PictureTable]テーブルの新規作成
                        StringBuilder bld1 = new StringBuilder();
                        bld1.Append("CREATE TABLE  PictureTable (");
                        bld1.Append("Grp INTEGER, ");  //1
                        // Number is the primary key, so PictureList and GetTableInfo never see two
                        // rows with the same number.
                        bld1.Append("[Number] INTEGER  CONSTRAINT PRIMARYKEY PRIMARY KEY, ");
                        bld1.Append("Path TEXT(255), ");
                        bld1.Append("Comment TEXT(255) ");
                        bld1.Append(")");
                        strSQL = bld1.ToString();
                        _db.Execute(strSQL);

                        strSQL = "ALTER TABLE PictureTable ALTER COLUMN Grp INTEGER DEFAULT 0";
                        _db.Execute(strSQL);
                        strSQL = "ALTER TABLE PictureTable ALTER COLUMN [Number] INTEGER DEFAULT 0";
                        _db.Execute(strSQL);

                        _db.CommitTran();
                    }
                    catch (Exception)
                    {
                        _db.RollbackTran();
                        inInit = false;
                        DProperty.ShowErrorBox(null, Properties.Resources.MSG_ERR_CANT_SAVE);
                        throw new RGPException(Properties.Resources.MSG_ERR_CANT_SAVE);
                    }

                }
                // Reached only when the open and both optional upgrades have finished.
                ret = 1;
            }
            catch (RGPException ex)
            {
                inInit = false;
                // The message text tells a cancel (2) apart from a real failure (0).
                if (ex.Message == Properties.Resources.MSG_ABORTED)
                {
                    ret = 2;
                }
                else
                {
                    ret = 0;
                }
            }
            catch
            {
                inInit = false;
                ret = 0;
            }
            finally
            {
                // Clearing the load flags in finally keeps a failed open from leaving change
                // detection suppressed.
                InhibitCheck = false;
                IsLoading = false;
            }
            SuspendEvent = false;
            return ret;
        }
        /// <summary>
        /// プロジェクトに別名を付けて上書き保存
        /// </summary>
        /// <param name="path">パス</param>
        /// <param name="msg">エラーメッセージ</param>
        /// <returns>成功失敗</returns>
        public bool SaveAsProject(string path, out string msg)
        {
            bool ret = false;
            SuspendEvent = true;
            msg = "";

            // 最初にして最後のDBの様子をバックアップ
            string dbPath = Database.Path;
            // A copy of the working database, save.bak in the same folder, is taken before
            // committing so it can be restored if the commit fails partway. CopyTo does not
            // overwrite, so an existing save.bak makes this call throw.
            FileInfo fi = new FileInfo(dbPath);
            string file = fi.DirectoryName + "\\save.bak";
            fi.CopyTo(file);
            FileInfo save = new FileInfo(file);

            try
            {
                // CommitProject rewrites RGPObjects in place. Only after it succeeds is the backup
                // deleted and the database stamped with its last key and compatibility level.
                if (CommitProject())
                {
                    // 保存に成功したらtmpを削除する。
                    save.Delete();

                    // ターゲットプロジェクトの最新化
                    Database.UpdateLastKey(_ws.Database);

                    // 互換レベルの書き換え
                    Database.SetCompatibilityLevel(_ws.Database, RGPWorkspace.CMPL_LEVEL);

                    // The loader saves the committed database to path. CMPL_LEVEL is written
                    // before this, so the saved file carries it.
                    _loader.SaveProject(path, Database);

                    _project.path = path;

                    _project.Dirty = false;

                    ret = true;
                }
                else
                {
                    // 保存したが何らかの拍子に失敗した。一旦を戻す。
                    if (fi.Exists)
                    {
                        // After a failed commit, the database is closed, replaced by the backup
                        // and reopened, which restores its state from before the save.
                        Database.Close();
                        fi.Delete();
                        save.MoveTo(dbPath);
                        Database.Open(dbPath);
                    }

                    ret = false;
                }
            }
            catch (Exception ex)
            {
                DebugUtil.ExceptionHolder(ex);
                ret = false;
            }
            SuspendEvent = false;
            return ret;
        }
        /// <summary>
        /// オブジェクト取得
        /// </summary>
        /// <param name="uid">UID</param>
        /// <returns>オブジェクト</returns>
        public RGPBase GetRGPObjectFromUID(string uid)
        {
            // Looks the UID up in the loaded project through GetChildFromName. A null Project
            // throws here.
            return Project.GetChildFromName(uid, true);
        }

        /// <summary>
        /// テキスト文字列テーブル(StringTable)のリスト取得
        /// </summary>
        /// <param name="tableNo">g1</param>
        /// <returns>リスト</returns>
        public SortedList<int, string> GetTextList(int tableNo)
        {
            // Reads Grp 0 of StringTable ordered by Number, using column 1 as the key and column 2
            // as the text. An error while reading returns whatever was collected so far, which may
            // be an empty list.
            SortedList<int, string> lst = new SortedList<int, string>();
            try
            {
                using (CursorEx cEx = _db.GetCursorEx("select * from StringTable where Grp=0 order by Number"))
                {

                    foreach (DataRow row in cEx.Table.Rows)
                    {
                        lst.Add(Database.DBInt(row[1], 0), Database.DBString(row[2], ""));
                    }
                }
            }
            catch (Exception)
            {
            }
            return lst;
        }


        #region IDisposable メンバ

        public void Dispose()
        {
            // Close and Dispose are wrapped separately so that a failure in one does not skip the
            // other. The loader's temporary files are deleted last.
            if (this._db!=null)
            {
                try
                {
                    _db.Close();
                }
                catch
                {
                }
                try
                {
                    _db.Dispose();
                }
                catch
                {
                }
            }
            _loader.DeleteTemp();
        }

        #endregion

        /// <summary>
        /// プロジェクトのコミット
        /// </summary>
        /// <returns>成否</returns>
        internal bool CommitProject()
        {
            bool ret = false;
            // No transaction surrounds the rewrite. RGPObjects is emptied and refilled object by
            // object, and an exception only turns the result into false, leaving a partial table
            // that SaveAsProject replaces with its backup.
            try
            {
                // RGPオブジェクトレコードを全削除
                ClearRGPObject();

                // プロジェクト/デバイスUIDは比較的固定なので、ハードコードでコミットする。
                    if (_project.Dirty)
                    {
                        // LastUpdate is refreshed only when there are unsaved changes, so saving
                        // an unchanged project keeps its timestamp.
                        _project.LastUpdate = System.DateTime.Now;
                    }
                    // The project is saved with SubNo 0, matching the TypeNo 0, SubNo 0 row that
                    // CreateProject reads. Devices and folders follow.
                    SaveRGPObject(_project, 0);
                    CommitDevice(_project.Devices);
                CommitFolder(_project.Applications);

                ret = true;

            }
            catch (Exception e)
            {
                DebugUtil.ExceptionHolder(e);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// デバイスのコミットを実行
        /// </summary>
        /// <param name="devs">アプリケーションフォルダ帰属オブジェクト</param>
        internal void CommitDevice(RGPDevices devs)
        {
            try
            {
                // Exactly 33 device slots are written, with SubNo 0 to 32, the indices
                // CreateDevice reads back. Fewer children throw, and the exception is logged and
                // rethrown so that CommitProject reports failure.
                for (int subNo = 0; subNo < 33; subNo++)
                {
                    SaveRGPObject((RGPDevice)devs.Children.Values[subNo], subNo);
                }
            }
            catch (Exception e)
            {
                DebugUtil.ExceptionHolder(e);
                throw;
            }
        }

        /// <summary>
        /// フォルダのコミットを実行
        /// </summary>
        /// <param name="app">アプリケーションフォルダ帰属オブジェクト</param>
        internal void CommitFolder(RGPApplications app)
        {
            try
            {
                // The eight folders are written first, with SubNo 0 to 7, and then each folder's
                // screens.
                for (int subNo = 0; subNo < 8; subNo++)
                {

                    SaveRGPObject((RGPFolder)app.Children.Values[subNo], subNo);
                }
            }
            catch (Exception e)
            {
                DebugUtil.ExceptionHolder(e);
                throw;
            }

            for (int Fi = 0; Fi < 8; Fi++)
            {
                // The first child of every folder must be its RGPScreens collection.
                // AlignmentScreens runs before the screens are written.
                RGPScreens scrns = (RGPScreens)((RGPFolder)app.Children.Values[Fi]).Children.Values[0];
                scrns.AlignmentScreens();
                CommitScreen(scrns);
            }

        }
        /// <summary>
        /// スクリーンのコミットを実行
        /// </summary>
        /// <param name="scrns">スクリーンフォルダ帰属オブジェクト</param>
        internal void CommitScreen(RGPScreens scrns)
        {
            try
            {
                // スクリーン自体を保存
                int scrIndex = 0;
                // Screens get SubNo in their current order, starting at 0 for each collection.
                // Parts are written only after every screen in the collection has been saved.
                foreach (RGPScreen scrn in scrns.Children.Values)
                {
                    SaveRGPObject(scrn, scrIndex++);
                }
            }
            catch (Exception e)
            {
                DebugUtil.ExceptionHolder(e);
                throw;
            }

            // スクリーンが所属する部品を保存
            foreach (RGPScreen scrn in scrns.Children.Values)
            {
                CommitParts(scrn);
            }

        }

        /// <summary>
        /// 部品情報のコミットを実行
        /// </summary>
        /// <param name="scrn">スクリーン帰属オブジェクト</param>
        internal void CommitParts(RGPScreen scrn)
        {
            try
            {
                int rgpPartsIndex = 0;
                // Parts are numbered from 0 for each screen, in the order GetPartsList(false)
                // returns them.
                foreach (RGPParts parts in scrn.GetPartsList(false))
                {
                    SaveRGPObject(parts, rgpPartsIndex++);
                }
            }
            catch (Exception e)
            {
                DebugUtil.ExceptionHolder(e);
                throw;
            }
        }

        /// <summary>
        /// リソースの統計テーブルから情報を得る
        /// </summary>
        /// <returns>統計情報</returns>
        public ResTable GetTableInfo()
        {
            ResTable res = new ResTable();
            // Counts and lists every StringTable row and every PictureTable row. Any error leaves
            // the remaining fields at their defaults, and the partly filled result is returned.
            try
            {
                using (CursorEx cEx = _db.GetCursorEx("select Grp, Number, Text from StringTable"))
                {
                    res.StringCount = cEx.Table.Rows.Count;
                    List<StringTable> list = new List<StringTable>();
                    foreach (DataRow row in cEx.Table.Rows)
                    {
                        StringTable str = new StringTable();
                        str.Grp = Database.DBInt(row["Grp"], -1);
                        str.Number = Database.DBInt(row["Number"], -1);
                        str.Text = Database.DBString(row["Text"], "");
                        list.Add(str);
                    }
                    res.Strings = list.ToArray();
                }
                using (CursorEx cEx = _db.GetCursorEx("select Grp, Number, Path from PictureTable"))
                {
                    res.ImageCount = cEx.Table.Rows.Count;
                    List<ImageTable> list = new List<ImageTable>();
                    long total = 0;
                    foreach (DataRow row in cEx.Table.Rows)
                    {
                        ImageTable img = new ImageTable();
                        img.Grp = Database.DBInt(row["Grp"], -1);
                        img.Number = Database.DBInt(row["Number"], -1);
                        img.Name = Database.DBString(row["Path"], "");
                        // ImageSize sums the files found under WorkPath\contents\Table\images. A
                        // missing file adds nothing but still counts in ImageCount.
                        FileInfo finfo = new FileInfo(Path.Combine(Path.Combine(_loader.WorkPath, "contents\\Table\\images"), img.Name));
                        if (finfo.Exists)
                        {
                            total += finfo.Length;
                        }
                        list.Add(img);
                    }
                    res.Images = list.ToArray();
                    res.ImageSize = total;
                }
            }
            catch
            {
            }
            return res;
        }

        #endregion member
    }
}
