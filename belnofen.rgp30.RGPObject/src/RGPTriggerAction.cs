/*
 * Defines what a trigger does once it fires. The base RGPTriggerAction carries only the owner
 * object's ID. TriggerActionChangeScreen names a screen to switch to. TriggerActionChangeSubScreen
 * adds a target frame and a display scale held between 50 and 100. TypeList picks the offered type
 * from the owner kind in RGPWorkspace, and RGPTrigger's copy constructor reaches each subclass's
 * copy constructor by reflection, so each subclass must keep one.
 */
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// トリガー効果を格納するクラス
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyDisplayConverter))]
    [XmlInclude(typeof(TriggerActionChangeScreen))]
    [XmlInclude(typeof(TriggerActionChangeSubScreen))]
    public class RGPTriggerAction
    {
        /// <summary>
        /// A folder owner gets only ChangeScreen and a screen owner only ChangeSubScreen. Any other
        /// object, or an id with no object, yields an empty list. Keys match each type's ToString.
        /// </summary>
        public static List<KeyValuePair<string, Type>> TypeList(string id)
        {
            RGPBase obj = RGPWorkspace.GetRGPObject(id);
            List<KeyValuePair<string, Type>> li = new List<KeyValuePair<string, Type>>();

            // フォルダの場合のみ具体リストに追加
            if (obj is RGPFolder)
            {
                li.Add(new KeyValuePair<string, Type>("ChangeScreen", typeof(TriggerActionChangeScreen)));
            }
            // 画面の場合のみ具体リストに追加
            else if (obj is RGPScreen)
            {
                li.Add(new KeyValuePair<string, Type>("ChangeSubScreen", typeof(TriggerActionChangeSubScreen)));
            }

            return li;
        }

        #region 入出力フィールド

        /// <summary>
        /// トリガー効果実行するオブジェクトID を取得/設定します。
        /// </summary>
        [Browsable(false)]
        public string ID { get; set; } = "";
        #endregion


        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public RGPTriggerAction()
        {
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="ID">ID</param>
        public RGPTriggerAction(string ID)
        {
            // The ID is stored as given, with no lookup or check.
            this.ID = ID;
        }

        /// <summary>
        /// インスタンスを初期化します。(コピーコンストラクタ)
        /// </summary>
        /// <param name="src">コピー元のオブジェクト</param>
        public RGPTriggerAction(RGPTriggerAction src)
        {
            // The base copies only ID. Each subclass copies its own properties.
            this.ID = src.ID;
        }
        #endregion
    }

    /// <summary>
    /// 「画面切替」を格納するクラス
    /// </summary>
    [Serializable]
    public class TriggerActionChangeScreen : RGPTriggerAction
    {
        /// <summary>
        /// 切り替える画面のID を取得/設定します。
        /// </summary>
        [TypeConverter(typeof(ListScreenConverter))]
        [FromResource("PROP_TGTSCREEN", "DESC_TGTSCREEN")]
        public string Screen { get; set; } = "";

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public TriggerActionChangeScreen()
        {
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="ID">ID</param>
        public TriggerActionChangeScreen(string ID) : base(ID)
        {
        }

        /// <summary>
        /// インスタンスを初期化します。(コピーコンストラクタ)
        /// </summary>
        /// <param name="src">コピー元のオブジェクト</param>
        public TriggerActionChangeScreen(TriggerActionChangeScreen src) : base(src)
        {
            // Screen is a plain string ID, so the copy and source hold the same string value.
            this.Screen = src.Screen;
            this.ID = src.ID;
        }

        public override string ToString()
        {
            // Matches the key in TypeList.
            return "ChangeScreen";
        }
    }

    /// <summary>
    /// 「サブ画面切替」の格納するクラス
    /// </summary>
    [Serializable]
    public class TriggerActionChangeSubScreen : RGPTriggerAction
    {
        /// <summary>
        /// Default scale of 100 is the upper limit of the accepted range.
        /// </summary>
        private int _scale = 100;

        /// <summary>
        /// 切り替えるサブ画面の親フレーム(ターゲット) を取得/設定します。
        /// </summary>
        [Hidden("Frame")]
        [TypeConverter(typeof(ListFrameConverter))]
        [FromResource("PROP_TGTFRAME", "DESC_TGTFRAME")]
        public string Target { get; set; } = "";

        /// <summary>
        /// 切り替える画面のID を取得/設定します。
        /// </summary>
        [TypeConverter(typeof(ListScreenConverter))]
        [FromResource("PROP_TGTSCREEN", "DESC_TGTSCREEN")]
        public string Screen { get; set; } = "";

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public TriggerActionChangeSubScreen()
        {
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="ID">ID</param>
        public TriggerActionChangeSubScreen(string ID) : base(ID)
        {
        }

        /// <summary>
        /// インスタンスを初期化します。(コピーコンストラクタ)
        /// </summary>
        /// <param name="src">コピー元のオブジェクト</param>
        public TriggerActionChangeSubScreen(TriggerActionChangeSubScreen src) : base(src)
        {
            this.Target = src.Target;
            this.Screen = src.Screen;
            // Assigned through the setter. The source value is already in range, so it is kept.
            this.Scale = src.Scale;
        }

        /// <summary>
        /// 縮小表示の倍率を取得/設定します。
        /// </summary>
        [FromResource("PROP_FRAMESCALE", "DESC_FRAMESCALE")]
        [Hidden("Scale")]
        [TypeConverter(typeof(RatioConverter))]
        public int Scale
        {
            get { return _scale; }
            set
            {
                // Valid range is 50 to 100 inclusive. An out-of-range value is swapped for the
                // current one, so setting 120 or 40 on a new instance leaves 100, while 75 is
                // stored.
                if (value > 100 || value < 50)
                {
                    value = _scale;
                }
                _scale = value;
            }
        }

        public override string ToString()
        {
            // Matches the key in TypeList.
            return "ChangeSubScreen";
        }
    }
}
