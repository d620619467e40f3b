namespace belnofen.rgp30.RGPAddinParts.SimpleGauge.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されてキャッシュされている ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("belnofen.rgp30.RGPAddinParts.SimpleGauge.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてについて、現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        ///   この厳密に型指定されたリソース クラスを使用して、Resources.Designer.cs ファイルを再度作成した場合、
        ///   ResGen ユーティリティを呼び出します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   ゲージのベース色 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_BASECOLOR {
            get {
                return ResourceManager.GetString("DESC_BASECOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージのベース画像 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_BASEIMAGE {
            get {
                return ResourceManager.GetString("DESC_BASEIMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データの種類 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_DATATYPE {
            get {
                return ResourceManager.GetString("DESC_DATATYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージ終了角度（meterのみ） に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_DLTANGLE {
            get {
                return ResourceManager.GetString("DESC_DLTANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージ領域 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_GAUGEAREA {
            get {
                return ResourceManager.GetString("DESC_GAUGEAREA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージの種類 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_GAUGETYPE {
            get {
                return ResourceManager.GetString("DESC_GAUGETYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージバー色 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_INDCOLOR {
            get {
                return ResourceManager.GetString("DESC_INDCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージの種類 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_INDTYPE {
            get {
                return ResourceManager.GetString("DESC_INDTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージバーの大きさ に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_INDWIDTH {
            get {
                return ResourceManager.GetString("DESC_INDWIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   High Limit 時のバーの色 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_LHCOLOR {
            get {
                return ResourceManager.GetString("DESC_LHCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージの上下限
        /// </summary>
        internal static string DESC_LIMIT {
            get {
                return ResourceManager.GetString("DESC_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Above High High/Below Low Low 時のバーの色 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_LLHHCOLOR {
            get {
                return ResourceManager.GetString("DESC_LLHHCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージの余白 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_MARGIN {
            get {
                return ResourceManager.GetString("DESC_MARGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モニタアドレス に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_MONADDR {
            get {
                return ResourceManager.GetString("DESC_MONADDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレートの色 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_PLTECOLOR {
            get {
                return ResourceManager.GetString("DESC_PLTECOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレートの画像 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_PLTEIMAGE {
            get {
                return ResourceManager.GetString("DESC_PLTEIMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スケールの線の色 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_SCLCOLOR {
            get {
                return ResourceManager.GetString("DESC_SCLCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スケールの表示間隔 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_SCLINTERVAL {
            get {
                return ResourceManager.GetString("DESC_SCLINTERVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スケールの線の幅 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_SCLWIDTH {
            get {
                return ResourceManager.GetString("DESC_SCLWIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スケールの表示有無 に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_SHOWSCL {
            get {
                return ResourceManager.GetString("DESC_SHOWSCL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   角度（meterのみ） に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_STPANGLE {
            get {
                return ResourceManager.GetString("DESC_STPANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   角度（meterのみ） に類似した文字列を検索します。
        /// </summary>
        internal static string DESC_STTANGLE {
            get {
                return ResourceManager.GetString("DESC_STTANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   High Limit に Low Limit が等しいまたは大きい値が指定されています。 に類似した文字列を検索します。
        /// </summary>
        internal static string ERR_EQUAL_MIN_MAX {
            get {
                return ResourceManager.GetString("ERR_EQUAL_MIN_MAX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   予期せぬエラーが発生しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ERR_EXIST_ERR {
            get {
                return ResourceManager.GetString("ERR_EXIST_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不正な値が設定されています。(&quot;-&quot;や&quot;+&quot;など数値以外の文字は使用できません) に類似した文字列を検索します。
        /// </summary>
        internal static string ERR_INVALID_STNG0 {
            get {
                return ResourceManager.GetString("ERR_INVALID_STNG0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   値が正しくありません。 に類似した文字列を検索します。
        /// </summary>
        internal static string ERR_INVALID_VAL_OR {
            get {
                return ResourceManager.GetString("ERR_INVALID_VAL_OR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択されている種類で許容される範囲を超えます。 に類似した文字列を検索します。
        /// </summary>
        internal static string ERR_NOTSUPPORT_STR {
            get {
                return ResourceManager.GetString("ERR_NOTSUPPORT_STR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージのサイズを超えてゲージバーの幅を指定することは出来ません。 に類似した文字列を検索します。
        /// </summary>
        internal static string ERR_TOOLARGE_GIWIDTH {
            get {
                return ResourceManager.GetString("ERR_TOOLARGE_GIWIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージのサイズを超えてゲージバーの幅を指定することは出来ません。 プロパティ値が適切でない可能性があるので確認してください。 に類似した文字列を検索します。
        /// </summary>
        internal static string ERR_TOOLARGE_GIWIDTH_DTL {
            get {
                return ResourceManager.GetString("ERR_TOOLARGE_GIWIDTH_DTL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージのサイズを超えてマージンを指定することは出来ません。 に類似した文字列を検索します。
        /// </summary>
        internal static string ERR_TOOLARGE_MARGIN {
            get {
                return ResourceManager.GetString("ERR_TOOLARGE_MARGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   icon に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap icon {
            get {
                object obj = ResourceManager.GetObject("icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   IND_H_A に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IND_H_A {
            get {
                object obj = ResourceManager.GetObject("IND_H_A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   IND_H_B に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IND_H_B {
            get {
                object obj = ResourceManager.GetObject("IND_H_B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   IND_H_C に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IND_H_C {
            get {
                object obj = ResourceManager.GetObject("IND_H_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   IND_M_A に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IND_M_A {
            get {
                object obj = ResourceManager.GetObject("IND_M_A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   IND_M_B に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IND_M_B {
            get {
                object obj = ResourceManager.GetObject("IND_M_B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   IND_M_C に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IND_M_C {
            get {
                object obj = ResourceManager.GetObject("IND_M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   IND_V_A に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IND_V_A {
            get {
                object obj = ResourceManager.GetObject("IND_V_A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   IND_V_B に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IND_V_B {
            get {
                object obj = ResourceManager.GetObject("IND_V_B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   IND_V_C に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IND_V_C {
            get {
                object obj = ResourceManager.GetObject("IND_V_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ゲージのベース色 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_BASECOLOR {
            get {
                return ResourceManager.GetString("PROP_BASECOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージのベース画像 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_BASEIMAGE {
            get {
                return ResourceManager.GetString("PROP_BASEIMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データの種類 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_DATATYPE {
            get {
                return ResourceManager.GetString("PROP_DATATYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージ終了角度（meterのみ） に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_DLTANGLE {
            get {
                return ResourceManager.GetString("PROP_DLTANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   H限界値 （ゲージ最大値） に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_ENABLE_H {
            get {
                return ResourceManager.GetString("PROP_ENABLE_H", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HH限界値 （ゲージ最大値） に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_ENABLE_HH {
            get {
                return ResourceManager.GetString("PROP_ENABLE_HH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   L限界値 （ゲージ最小値） に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_ENABLE_L {
            get {
                return ResourceManager.GetString("PROP_ENABLE_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LL限界値 （ゲージ最小値） に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_ENABLE_LL {
            get {
                return ResourceManager.GetString("PROP_ENABLE_LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージ領域 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_GAUGEAREA {
            get {
                return ResourceManager.GetString("PROP_GAUGEAREA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージの種類 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_GAUGETYPE {
            get {
                return ResourceManager.GetString("PROP_GAUGETYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   H限界値 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_H {
            get {
                return ResourceManager.GetString("PROP_H", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HH限界値 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_HH {
            get {
                return ResourceManager.GetString("PROP_HH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージバー色 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_INDCOLOR {
            get {
                return ResourceManager.GetString("PROP_INDCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージの種類 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_INDTYPE {
            get {
                return ResourceManager.GetString("PROP_INDTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージバーの大きさ に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_INDWIDTH {
            get {
                return ResourceManager.GetString("PROP_INDWIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   L限界値 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_L {
            get {
                return ResourceManager.GetString("PROP_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   High Limit 時のバーの色 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_LHCOLOR {
            get {
                return ResourceManager.GetString("PROP_LHCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージの上下限 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_LIMIT {
            get {
                return ResourceManager.GetString("PROP_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LL限界値 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_LL {
            get {
                return ResourceManager.GetString("PROP_LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Above High High/Below Low Low 時のバーの色 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_LLHHCOLOR {
            get {
                return ResourceManager.GetString("PROP_LLHHCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージの余白 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_MARGIN {
            get {
                return ResourceManager.GetString("PROP_MARGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最大値 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_MAX {
            get {
                return ResourceManager.GetString("PROP_MAX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最小値 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_MIN {
            get {
                return ResourceManager.GetString("PROP_MIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モニタアドレス に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_MONADDR {
            get {
                return ResourceManager.GetString("PROP_MONADDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレートの色 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_PLTECOLOR {
            get {
                return ResourceManager.GetString("PROP_PLTECOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プレートの画像 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_PLTEIMAGE {
            get {
                return ResourceManager.GetString("PROP_PLTEIMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スケールの線の色 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_SCLCOLOR {
            get {
                return ResourceManager.GetString("PROP_SCLCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スケールの表示間隔 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_SCLINTERVAL {
            get {
                return ResourceManager.GetString("PROP_SCLINTERVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スケールの線の幅 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_SCLWIDTH {
            get {
                return ResourceManager.GetString("PROP_SCLWIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スケールの表示有無 に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_SHOWSCL {
            get {
                return ResourceManager.GetString("PROP_SHOWSCL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   角度（meterのみ） に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_STPANGLE {
            get {
                return ResourceManager.GetString("PROP_STPANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   角度（meterのみ） に類似した文字列を検索します。
        /// </summary>
        internal static string PROP_STTANGLE {
            get {
                return ResourceManager.GetString("PROP_STTANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   RGPSGaugeV のスクリプト定義に類似した文字列を検索します。
        /// </summary>
        internal static string RGPSGaugeV_js {
            get {
                return ResourceManager.GetString("RGPSGaugeV_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユニバーサル に類似した文字列を検索します。
        /// </summary>
        internal static string TXT_COMN_NAME {
            get {
                return ResourceManager.GetString("TXT_COMN_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   単純ゲージ に類似した文字列を検索します。
        /// </summary>
        internal static string TXT_NAME {
            get {
                return ResourceManager.GetString("TXT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージのサイズ（プロパティ）を変更しました。
        ///ゲージ上下限(限界値)の表示を初期化させるには、
        ///下記手順を実行してください。
        ///
        ///[実行手順]
        ///RGPデザイナ-メインメニュー-編集-生成情報の再作成  に類似した文字列を検索します。
        /// </summary>
        internal static string TXT_RST_LAYOUT {
            get {
                return ResourceManager.GetString("TXT_RST_LAYOUT", resourceCulture);
            }
        }
    }
}
