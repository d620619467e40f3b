namespace belnofen.rgp30.RGPAddinParts.QRCode.Properties {
    /// <summary>
    ///   翻訳されたローカライズのサンプルなどを検索するための、厳密に型指定されたリソース クラス。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder
    // クラスによって ResGen または Visual Studio のようなツールを使用して自動生成されました。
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
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("belnofen.rgp30.RGPAddinParts.QRCode.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをすべて
        ///   の ResourceManager ルックアップで使用したいただし書きます。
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
        
        internal static string DESC_BACKCOLOR {
            get {
                return ResourceManager.GetString("DESC_BACKCOLOR", resourceCulture);
            }
        }

        internal static string DESC_FORECOLOR {
            get {
                return ResourceManager.GetString("DESC_FORECOLOR", resourceCulture);
            }
        }
        
        internal static string DESC_INPMODE {
            get {
                return ResourceManager.GetString("DESC_INPMODE", resourceCulture);
            }
        }
        
        internal static string DESC_MONADDR {
            get {
                return ResourceManager.GetString("DESC_MONADDR", resourceCulture);
            }
        }
        
        internal static string DESC_NUMBER {
            get {
                return ResourceManager.GetString("DESC_NUMBER", resourceCulture);
            }
        }
        
        internal static string DESC_TEXT {
            get {
                return ResourceManager.GetString("DESC_TEXT", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon {
            get {
                object obj = ResourceManager.GetObject("icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PROP_BACKCOLOR {
            get {
                return ResourceManager.GetString("PROP_BACKCOLOR", resourceCulture);
            }
        }
        
        internal static string PROP_FORECOLOR {
            get {
                return ResourceManager.GetString("PROP_FORECOLOR", resourceCulture);
            }
        }
        
        internal static string PROP_INPMODE {
            get {
                return ResourceManager.GetString("PROP_INPMODE", resourceCulture);
            }
        }
        
        internal static string PROP_MONADDR {
            get {
                return ResourceManager.GetString("PROP_MONADDR", resourceCulture);
            }
        }
        
        internal static string PROP_NUMBER {
            get {
                return ResourceManager.GetString("PROP_NUMBER", resourceCulture);
            }
        }
        
        internal static string PROP_TEXT {
            get {
                return ResourceManager.GetString("PROP_TEXT", resourceCulture);
            }
        }

        internal static string RGPQRCode_js {
            get {
                return ResourceManager.GetString("RGPQRCode_js", resourceCulture);
            }
        }
        
        internal static string TXT_INPMODE_ADDRESS {
            get {
                return ResourceManager.GetString("TXT_INPMODE_ADDRESS", resourceCulture);
            }
        }
        
        internal static string TXT_INPMODE_NUMBER {
            get {
                return ResourceManager.GetString("TXT_INPMODE_NUMBER", resourceCulture);
            }
        }
        
        internal static string TXT_INPMODE_TEXT {
            get {
                return ResourceManager.GetString("TXT_INPMODE_TEXT", resourceCulture);
            }
        }
        
        internal static string TXT_NAME {
            get {
                return ResourceManager.GetString("TXT_NAME", resourceCulture);
            }
        }
    }
}
