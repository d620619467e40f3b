/*
 * Holds a pair of double bounds for a part: a maximum and a minimum. Each assignment goes through
 * the PropNotifyer base's SetProperty along with the property's name. The type converter and UI
 * editor attributes give it a custom display and editor where those attributes are honoured. Copy
 * makes a shallow memberwise clone.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using belnofen.rgp30.RGPObject.UI;

namespace belnofen.rgp30.RGPObject {
    /// <summary>
    /// 制限値情報クラス
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(LimitConverter))]
    [Editor(typeof(UIEDLimit), typeof(UITypeEditor))]
    public class Limit : PropNotifyer {
        #region フィールド

        /// <summary>
        /// Both bounds start at 0.0 unless they are assigned.
        /// </summary>
        double _maxValue;
        double _minValue;

        #endregion フィールド
        
        #region 初期化

        /// <summary>
        /// 制限値情報クラスを初期化します。
        /// </summary>
        public Limit() { }

        /// <summary>
        /// 所属するオブジェクトを指定してを制限値情報クラスを初期化します。 
        /// </summary>
        /// <param name="p">所属するオブジェクト</param>
        public Limit(RGPParts p) : base(p) { }

        #endregion 初期化

        #region プロパティ

        /// <summary>
        /// 最大値を取得、設定します。
        /// </summary>
        public double MaxValue {
            get { return _maxValue; }
            // The name string passed to SetProperty must match the property name exactly, because
            // it is the only link between the field and the notification.
            set { this.SetProperty(ref _maxValue, value, "MaxValue"); }
        }
        /// <summary>
        /// 最小値を取得、設定します。
        /// </summary>
        public double MinValue {
            get { return _minValue; }
            set { this.SetProperty(ref _minValue, value, "MinValue"); }
        }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 現在のオブジェクトと同じ値を静持ったコピーを作成します。
        /// </summary>
        public Limit Copy() {
            // MemberwiseClone copies the two doubles by value, but any reference-type fields held
            // by the base class are shared with the original.
            Limit newobj = (Limit)MemberwiseClone();
            return newobj;
        }

        #endregion メソッド

    }
}
