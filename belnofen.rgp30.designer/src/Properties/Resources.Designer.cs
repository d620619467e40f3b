namespace belnofen.rgp30.designer.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラス。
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
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("belnofen.rgp30.designer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべてのリソース検索に対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string app_config {
            get {
                return ResourceManager.GetString("app_config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ASPNETWebApplication_16x {
            get {
                object obj = ResourceManager.GetObject("ASPNETWebApplication_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string behavior_css {
            get {
                return ResourceManager.GetString("behavior_css", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string BkWorker_js {
            get {
                return ResourceManager.GetString("BkWorker_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CAP_ERROR {
            get {
                return ResourceManager.GetString("CAP_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   情報 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CAP_INFO {
            get {
                return ResourceManager.GetString("CAP_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   確認 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CAP_QUESTION {
            get {
                return ResourceManager.GetString("CAP_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string CAP_RGP {
            get {
                return ResourceManager.GetString("CAP_RGP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   警告 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CAP_WARN {
            get {
                return ResourceManager.GetString("CAP_WARN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CodeInformation_16x {
            get {
                object obj = ResourceManager.GetObject("CodeInformation_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string common_js {
            get {
                return ResourceManager.GetString("common_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string dialog_css {
            get {
                return ResourceManager.GetString("dialog_css", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string dialog_js {
            get {
                return ResourceManager.GetString("dialog_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビルド前にドライバの構文検査を完了することができませんでした。
        ///アセンブリに{0}が見つかりませんでした。
        ///ビルド前にドライバのインストールが完了しているか確認してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_3PROCESS {
            get {
                return ResourceManager.GetString("ERR_3PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中断しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_ABORTED {
            get {
                return ResourceManager.GetString("ERR_ABORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   マスタから機能をコピーできませんでした。
        /// 対象とならない機能を使用しています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_COPY_SCR {
            get {
                return ResourceManager.GetString("ERR_COPY_SCR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   配置できるダイアログの数が上限に達しています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_DIALOG_NUM_LIMIT {
            get {
                return ResourceManager.GetString("ERR_DIALOG_NUM_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グループ化したパーツとダイアログ外枠はグループ化できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_GROUP_WITH_DIALOG_FRAME {
            get {
                return ResourceManager.GetString("ERR_GROUP_WITH_DIALOG_FRAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画像のサイズが規定を超えています。
        ///1000x1000以下の画像を使用してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_IMG_SIZE_IS_TOO_LARGE {
            get {
                return ResourceManager.GetString("ERR_IMG_SIZE_IS_TOO_LARGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   正しくないパラメータです。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_INVALID_ARGS {
            get {
                return ResourceManager.GetString("ERR_INVALID_ARGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画面にパーツを配置することはできません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_INVALID_SCREEN_TYPE {
            get {
                return ResourceManager.GetString("ERR_INVALID_SCREEN_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   すでに起動しています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_LAUNCHED {
            get {
                return ResourceManager.GetString("ERR_LAUNCHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクトのファイルサイズが上限値を超えています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_MAX_CONTENTS_SIZE {
            get {
                return ResourceManager.GetString("ERR_MAX_CONTENTS_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メモリ不足の為、実施できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_MEM_NOTENOUGH {
            get {
                return ResourceManager.GetString("ERR_MEM_NOTENOUGH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   新規プロジェクトの作成に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_NEW_PROJECT {
            get {
                return ResourceManager.GetString("ERR_NEW_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メモリ不足のため、実行できませんでした。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_OOM_ON_DO {
            get {
                return ResourceManager.GetString("ERR_OOM_ON_DO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メモリ不足のため、アンドゥの実行を中止しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_OOM_ON_UNDO {
            get {
                return ResourceManager.GetString("ERR_OOM_ON_UNDO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクトファイルが存在しないか、
        ///異常な内容です。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_OPEN_PROJECT {
            get {
                return ResourceManager.GetString("ERR_OPEN_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このパーツは配置できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_PARTS_NUM_LIMIT {
            get {
                return ResourceManager.GetString("ERR_PARTS_NUM_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存できませんでした。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_SAVE_FAILURE {
            get {
                return ResourceManager.GetString("ERR_SAVE_FAILURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクトエクスプローラーパーツの配置数制限に引っかかり、実行できませんでした。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_SCREEN_EDITOR_NUM_LIMIT {
            get {
                return ResourceManager.GetString("ERR_SCREEN_EDITOR_NUM_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   配置できる{0}の数が上限に達しています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_SCREEN_NUM_LIMIT {
            get {
                return ResourceManager.GetString("ERR_SCREEN_NUM_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   配置できるサブ画面の数は、8つが上限であるため、配置する事が出来ませんでした。
        ///すでに8つのサブ画面が存在しています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR_SUB_SCREEN_NUM_LIMIT {
            get {
                return ResourceManager.GetString("ERR_SUB_SCREEN_NUM_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Error_js {
            get {
                return ResourceManager.GetString("Error_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string functions_js {
            get {
                return ResourceManager.GetString("functions_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HorizontalGauge_xml {
            get {
                return ResourceManager.GetString("HorizontalGauge_xml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string init_js {
            get {
                return ResourceManager.GetString("init_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string jquery_3_3_1_min_js {
            get {
                return ResourceManager.GetString("jquery_3_3_1_min_js", resourceCulture);
            }
        }
                
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap logo {
            get {
                object obj = ResourceManager.GetObject("logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string main_js {
            get {
                return ResourceManager.GetString("main_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string media_stream_library_min_js {
            get {
                return ResourceManager.GetString("media_stream_library_min_js", resourceCulture);
            }
        }
                
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MeterA_xml {
            get {
                return ResourceManager.GetString("MeterA_xml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MeterB_xml {
            get {
                return ResourceManager.GetString("MeterB_xml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MeterC_xml {
            get {
                return ResourceManager.GetString("MeterC_xml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビルドが完了しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_BUILD_COMPLETED {
            get {
                return ResourceManager.GetString("MSG_OUT_BUILD_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビルドに失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_BUILD_FAILED {
            get {
                return ResourceManager.GetString("MSG_OUT_BUILD_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビルド に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_BUILDING {
            get {
                return ResourceManager.GetString("MSG_OUT_BUILDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   構文解析中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_CHECKING {
            get {
                return ResourceManager.GetString("MSG_OUT_CHECKING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビルドは開始されません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_COMP_CANCELED {
            get {
                return ResourceManager.GetString("MSG_OUT_COMP_CANCELED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データ整合性確認完了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_COMP_COMPLETED {
            get {
                return ResourceManager.GetString("MSG_OUT_COMP_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   構文解析完了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_COMPLETED {
            get {
                return ResourceManager.GetString("MSG_OUT_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラーが１件あります に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_HAS_ERROR {
            get {
                return ResourceManager.GetString("MSG_OUT_HAS_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ドライバ内部定義不正 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_INVALID_DRIVER_PARAM {
            get {
                return ResourceManager.GetString("MSG_OUT_INVALID_DRIVER_PARAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   条件式中に、存在しないドライバの変数を使用しているパーツがあります に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_INVALID_EXP {
            get {
                return ResourceManager.GetString("MSG_OUT_INVALID_EXP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ドライバ関連のその他のエラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_OTHER {
            get {
                return ResourceManager.GetString("MSG_OUT_OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビルドに必要なドライバアセンブリが選択されていません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_PARENT_NOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_OUT_PARENT_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビルドに必要なドライバアセンブリが見つかりません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_SLAVE_NOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_OUT_SLAVE_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   RGP30設定完了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_SETUP_COMPLETED {
            get {
                return ResourceManager.GetString("MSG_OUT_SETUP_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビルド成功 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_SUCCESS {
            get {
                return ResourceManager.GetString("MSG_OUT_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   送信は開始されません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_TRANS_CANCELED {
            get {
                return ResourceManager.GetString("MSG_OUT_TRANS_CANCELED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   送信完了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_OUT_TRANS_COMPLETED {
            get {
                return ResourceManager.GetString("MSG_OUT_TRANS_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存しますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG_SAVE_CONFIRMATION {
            get {
                return ResourceManager.GetString("MSG_SAVE_CONFIRMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string NaN_svg {
            get {
                return ResourceManager.GetString("NaN_svg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string reslang_js {
            get {
                return ResourceManager.GetString("reslang_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string RGPFrame_js {
            get {
                return ResourceManager.GetString("RGPFrame_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string RGPGauge_js {
            get {
                return ResourceManager.GetString("RGPGauge_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string RGPLampSwitch_js {
            get {
                return ResourceManager.GetString("RGPLampSwitch_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string RGPNumericDisplay_js {
            get {
                return ResourceManager.GetString("RGPNumericDisplay_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string RGPScreen_js {
            get {
                return ResourceManager.GetString("RGPScreen_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string RGPShapePicture_js {
            get {
                return ResourceManager.GetString("RGPShapePicture_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string RGPTextList_js {
            get {
                return ResourceManager.GetString("RGPTextList_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string RGPXHR_js {
            get {
                return ResourceManager.GetString("RGPXHR_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SchemaCompare_16x {
            get {
                object obj = ResourceManager.GetObject("SchemaCompare_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string selector_js {
            get {
                return ResourceManager.GetString("selector_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Splash_B {
            get {
                object obj = ResourceManager.GetObject("Splash_B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TankA_xml {
            get {
                return ResourceManager.GetString("TankA_xml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TankB_xml {
            get {
                return ResourceManager.GetString("TankB_xml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string triggers_js {
            get {
                return ResourceManager.GetString("triggers_js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Audio に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Audio {
            get {
                return ResourceManager.GetString("TXT_Audio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   棒グラフ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_BarGauge {
            get {
                return ResourceManager.GetString("TXT_BarGauge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画面切替 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_ChgScreen {
            get {
                return ResourceManager.GetString("TXT_ChgScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   円 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Circle {
            get {
                return ResourceManager.GetString("TXT_Circle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   共通必須 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Common {
            get {
                return ResourceManager.GetString("TXT_Common", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グループ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Container {
            get {
                return ResourceManager.GetString("TXT_Container", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データ表示 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_DataDisplay {
            get {
                return ResourceManager.GetString("TXT_DataDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダイアログ画面 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Dialog {
            get {
                return ResourceManager.GetString("TXT_Dialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Frame に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Frame {
            get {
                return ResourceManager.GetString("TXT_Frame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Frame-close に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_FrameClose {
            get {
                return ResourceManager.GetString("TXT_FrameClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Frame-open に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_FrameOpen {
            get {
                return ResourceManager.GetString("TXT_FrameOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゲージ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Gauge {
            get {
                return ResourceManager.GetString("TXT_Gauge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   文字列 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Label {
            get {
                return ResourceManager.GetString("TXT_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ランプ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Lamp {
            get {
                return ResourceManager.GetString("TXT_Lamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   回転ランプ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Lamp1024 {
            get {
                return ResourceManager.GetString("TXT_Lamp1024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ランプ切替 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_LampSwitch {
            get {
                return ResourceManager.GetString("TXT_LampSwitch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   線 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Line {
            get {
                return ResourceManager.GetString("TXT_Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メータ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Meter {
            get {
                return ResourceManager.GetString("TXT_Meter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   新規 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_NEW_PROJECT {
            get {
                return ResourceManager.GetString("TXT_NEW_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   数値表示 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_NumericDisplay {
            get {
                return ResourceManager.GetString("TXT_NumericDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ピクチャ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Picture {
            get {
                return ResourceManager.GetString("TXT_Picture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ピクチャリスト に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_PictureList {
            get {
                return ResourceManager.GetString("TXT_PictureList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   針 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Pointer {
            get {
                return ResourceManager.GetString("TXT_Pointer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   多角形 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Polygon {
            get {
                return ResourceManager.GetString("TXT_Polygon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   四角形 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Rectangle {
            get {
                return ResourceManager.GetString("TXT_Rectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   図形 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Shape {
            get {
                return ResourceManager.GetString("TXT_Shape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダイアログ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_ShowDialog {
            get {
                return ResourceManager.GetString("TXT_ShowDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スイッチ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Switch {
            get {
                return ResourceManager.GetString("TXT_Switch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タンク に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Tank {
            get {
                return ResourceManager.GetString("TXT_Tank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキストリスト に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_TextList {
            get {
                return ResourceManager.GetString("TXT_TextList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Video に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TXT_Video {
            get {
                return ResourceManager.GetString("TXT_Video", resourceCulture);
            }
        }
        
        /// <summary>
        ///   string 型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string VerticalGauge_xml {
            get {
                return ResourceManager.GetString("VerticalGauge_xml", resourceCulture);
            }
        }
    }
}
