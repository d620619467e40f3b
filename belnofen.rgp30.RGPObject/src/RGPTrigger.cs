/*
 * Defines the screen-switching triggers. RGPTrigger holds the owner object's ID, a GUID-based UID
 * and an array of RGPTriggerAction. OnCycle, OnTime, OnBit, OnPageOpen and OnPageClose add their
 * own condition data. XmlInclude on the base lets the XML serializer write and read those
 * subclasses through RGPTrigger-typed references. The ID constructor looks the owner up in
 * RGPWorkspace to seed one default action, and the copy constructors give the copy its own action
 * objects.
 */
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using RGPUtil;

    using belnofen.rgp30.SlaveDriver.Common;
    using System.Drawing.Design;
    using Drawing_D = System.Drawing.Design;


    /// <summary>
    /// 画面切替条件のためのクラスです。
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyDisplayConverter))]
    [XmlInclude(typeof(OnCycle))]
    [XmlInclude(typeof(OnTime))]
    [XmlInclude(typeof(OnBit))]
    [XmlInclude(typeof(OnPageOpen))]
    [XmlInclude(typeof(OnPageClose))]
    public class RGPTrigger
    {
        /// <summary>
        /// The offered list is the same whatever id is passed: OnCycle, OnTime and OnBit, keyed by
        /// the same strings their ToString returns. OnPageOpen and OnPageClose are not offered
        /// here.
        /// </summary>
        public static List<KeyValuePair<string, Type>> TypeList(string id)
        {
            RGPBase obj = RGPWorkspace.GetRGPObject(id);

            return new List<KeyValuePair<string, Type>>
            {
                new KeyValuePair<string, Type>("OnCycle", typeof(OnCycle)),
                new KeyValuePair<string, Type>("OnTime", typeof(OnTime)),
                new KeyValuePair<string, Type>("OnBit", typeof(OnBit)),
            };
        }


        #region 入出力フィールド

        /// <summary>
        /// トリガーのオブジェクトID を取得/設定します。
        /// </summary>
        [Browsable(false)]
        public string ID { get; set; } = "";

        #endregion


        #region 構造体フィールド

        /// <summary>
        /// 処理内容を取得/設定します。
        /// </summary>
        [Editor(typeof(belnofen.rgp30.RGPObject.UI.UIECollectionEditor<RGPTriggerAction>), typeof(UITypeEditor))]
        [FromResource("PROP_TRIGGER_ACTION", "DESC_TRIGGER_ACTION")]
        public RGPTriggerAction[] TriggerActions { get; set; } = new RGPTriggerAction[] { };

        #endregion


        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public RGPTrigger()
        {
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="ID">ID</param>
        public RGPTrigger(string ID)
        {
            // If the workspace object is neither a screen nor a folder, TriggerActions keeps its
            // default empty array. This includes the case where no object is found.
            this.ID = ID;
            RGPBase obj = RGPWorkspace.GetRGPObject(ID);

            // A screen gets a sub-screen change and a folder gets a whole-screen change. This
            // matches the single type that RGPTriggerAction.TypeList offers for each owner kind.
            if (obj is RGPScreen)
            {
                this.TriggerActions = new RGPTriggerAction[] { new TriggerActionChangeSubScreen(ID) };
            }
            else if (obj is RGPFolder)
            {
                this.TriggerActions = new RGPTriggerAction[] { new TriggerActionChangeScreen(ID) };
            }
        }

        /// <summary>
        /// インスタンスを初期化します。(コピーコンストラクタ)
        /// </summary>
        /// <param name="src">コピー元のオブジェクト</param>
        public RGPTrigger(RGPTrigger src)
        {
            // The copy keeps the source UID, so it identifies the same trigger. A fresh GUID is
            // made only when the source UID is empty or whitespace.
            if (src._uid.Trim().Length == 0)
            {
                this._uid = Guid.NewGuid().ToString();
            }
            else
            {
                this._uid = src._uid;
            }

            {
                // Each action type must have a public constructor that takes its own type.
                // Activator.CreateInstance finds that constructor through the runtime type of each
                // element, and throws MissingMethodException if it is missing.
                this.ID = src.ID;

                // 処理内容をコピー
                // Each action is copied by its own type's copy constructor, so editing an action
                // through the copy leaves the source as it was.
                List<RGPTriggerAction> ta = new List<RGPTriggerAction>(Array.ConvertAll(src.TriggerActions, a => (RGPTriggerAction)Activator.CreateInstance(a.GetType(), a)));
                this.TriggerActions = ta.ToArray();
            }
        }
        #endregion

        
        // 一意なIDの保持用
        private string _uid = Guid.NewGuid().ToString();
        /// <summary>
        /// Each instance starts with its own GUID. The setter lets serialization restore a stored
        /// value in its place.
        /// </summary>
        [Browsable(false)]
        public string UID
        {
            get
            {
                // A blank value (empty or whitespace) is replaced on read. Readers therefore never
                // get a blank UID, and the value is fixed by the first read after a blank
                // assignment.
                if (this._uid.Trim().Length == 0)
                {   // 万が一UIDが保持されていない場合は、ここで協会しておく
                    this._uid = Guid.NewGuid().ToString();
                }

                return (this._uid);
            }
            // The setter accepts any value unchecked, including blank ones. The getter replaces a
            // blank value lazily.
            set { this._uid = value; }
        }
    }

    /// <summary>
    /// 周期トリガー
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropAttrTriggerActionConverter))]
    public class OnCycle : RGPTrigger
    {
        /// <summary>
        /// Default interval applies to new triggers and to deserialized ones that carry no stored
        /// value.
        /// </summary>
        private int _interval = 10;

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public OnCycle()
        {
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="ID">ID</param>
        public OnCycle(string ID) : base(ID)
        {
        }

        /// <summary>
        /// インスタンスを初期化します。(コピーコンストラクタ)
        /// </summary>
        /// <param name="src">コピー元のオブジェクト</param>
        public OnCycle(OnCycle src) : base(src)
        {
            // The source value already passed the setter's range check, so it is always accepted
            // here.
            this.Interval = src._interval;
        }

        [FromResource("PROP_CHGSCRNTERM", "DESC_CHGSCRNTERM")]
        public int Interval
        {
            get { return _interval; }
            set
            {
                // Accepts 0 to 600 inclusive. Out-of-range values are ignored without error:
                // setting 700 leaves the previous value, which is 10 on a new instance.
                if (value >= 0 && value <= 600)
                {
                    _interval = value;
                }
            }
        }

        public override string ToString()
        {
            // Matches the key used for this type in TypeList.
            return "OnCycle";
        }
    }

    /// <summary>
    /// 時刻トリガー
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class OnTime : RGPTrigger
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public OnTime()
        {
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="ID">ID</param>
        public OnTime(string ID) : base(ID)
        {
        }

        /// <summary>
        /// インスタンスを初期化します。(コピーコンストラクタ)
        /// </summary>
        /// <param name="src">コピー元のオブジェクト</param>
        public OnTime(OnTime src) : base(src)
        {
            // DateTime is a value type, so the copy does not share its time with the source.
            this.Time = src.Time;
        }

        /// <summary>
        /// Defaults to the moment the instance is created. The attributes make the grid show and
        /// edit it through TimeConverter and UITimeEditor.
        /// </summary>
        [TypeConverter(typeof(TimeConverter))]
        [Editor(typeof(UITimeEditor), typeof(Drawing_D.UITypeEditor))]
        [FromResource("PROP_TRGTIME", "DESC_TRGTIME")]
        public DateTime Time { get; set; } = DateTime.Now;

        public override string ToString()
        {
            return "OnTime";
        }
    }

    /// <summary>
    /// ビットトリガー
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class OnBit : RGPTrigger
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public OnBit()
        {
            // A new OnBit always starts with a bit-access address that has no owning parts.
            this.TriggerAddress = new DevAddress((RGPParts)null);
            this.TriggerAddress.AccessType = AccessType.Bit;
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="ID">ID</param>
        public OnBit(string ID) : base(ID)
        {
            // The ID constructor sets the same bit-access address after base(ID) has seeded the
            // actions.
            this.TriggerAddress = new DevAddress((RGPParts)null);
            this.TriggerAddress.AccessType = AccessType.Bit;
        }

        /// <summary>
        /// インスタンスを初期化します。(コピーコンストラクタ)
        /// </summary>
        /// <param name="src">コピー元のオブジェクト</param>
        public OnBit(OnBit src) : base(src)
        {
            this.TurnOffAfterChange = src.TurnOffAfterChange;

            // A null source address is not carried over. The copy gets a fresh bit-access address,
            // so TriggerAddress is non-null after every constructor.
            if (src.TriggerAddress == null)
            {
                this.TriggerAddress = new DevAddress((RGPParts)null);
                this.TriggerAddress.AccessType = AccessType.Bit;
            }
            else
            {
                this.TriggerAddress = src.TriggerAddress.CopyAll();
            }
        }

        [FromResource("PROP_TRGADDR", "DESC_TRGADDR")]
        [IgnoreExpression]
        public DevAddress TriggerAddress { get; set; }

        [FromResource("PROP_TRGTOFF", "DESC_TRGTOFF")]
        public bool TurnOffAfterChange { get; set; }

        public override string ToString()
        {
            return "OnBit";
        }
    }

    /// <summary>
    /// ページ表示時
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class OnPageOpen : RGPTrigger
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public OnPageOpen()
        {
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="ID">ID</param>
        public OnPageOpen(string ID) : base(ID)
        {
        }

        /// <summary>
        /// インスタンスを初期化します。(コピーコンストラクタ)
        /// </summary>
        /// <param name="src">コピー元のオブジェクト</param>
        public OnPageOpen(OnPageOpen src) : base(src)
        {
        }

        /// <summary>
        /// Serializable through XmlInclude on RGPTrigger but not listed by TypeList.
        /// </summary>
        public override string ToString()
        {
            return "OnPageOpen";
        }
    }

    /// <summary>
    /// ページ非表示時
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class OnPageClose : RGPTrigger
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public OnPageClose()
        {
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="ID">ID</param>
        public OnPageClose(string ID) : base(ID)
        {
        }

        /// <summary>
        /// インスタンスを初期化します。(コピーコンストラクタ)
        /// </summary>
        /// <param name="src">コピー元のオブジェクト</param>
        public OnPageClose(OnPageClose src) : base(src)
        {
        }

        public override string ToString()
        {
            // Also absent from TypeList, like OnPageOpen.
            return "OnPageClose";
        }
    }
}
