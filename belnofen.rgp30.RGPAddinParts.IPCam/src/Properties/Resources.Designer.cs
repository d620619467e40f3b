namespace belnofen.rgp30.RGPAddinParts.IPCam.Properties {
    /// <summary>
    ///   Strongly typed resource class of IPCam (Properties/Resources.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("belnofen.rgp30.RGPAddinParts.IPCam.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap bg {
            get {
                object obj = ResourceManager.GetObject("bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DESC_CAMPROTO {
            get {
                return ResourceManager.GetString("DESC_CAMPROTO", resourceCulture);
            }
        }
        
        internal static string DESC_FPS {
            get {
                return ResourceManager.GetString("DESC_FPS", resourceCulture);
            }
        }
        
        internal static string DESC_INTERVAL {
            get {
                return ResourceManager.GetString("DESC_INTERVAL", resourceCulture);
            }
        }
        
        internal static string DESC_IPADDR {
            get {
                return ResourceManager.GetString("DESC_IPADDR", resourceCulture);
            }
        }
        
        internal static string DESC_LIVETYPE {
            get {
                return ResourceManager.GetString("DESC_LIVETYPE", resourceCulture);
            }
        }
        
        internal static string DESC_LIVEURI {
            get {
                return ResourceManager.GetString("DESC_LIVEURI", resourceCulture);
            }
        }
        
        internal static string DESC_PORT {
            get {
                return ResourceManager.GetString("DESC_PORT", resourceCulture);
            }
        }
        
        internal static string DESC_PROTOCOL {
            get {
                return ResourceManager.GetString("DESC_PROTOCOL", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_CAMPROTO {
            get {
                return ResourceManager.GetString("ERR_INVALID_CAMPROTO", resourceCulture);
            }
        }
        
        internal static string ERR_MAX_DEP {
            get {
                return ResourceManager.GetString("ERR_MAX_DEP", resourceCulture);
            }
        }
        
        internal static string ERR_NOTSUPPORT_STR {
            get {
                return ResourceManager.GetString("ERR_NOTSUPPORT_STR", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap icon {
            get {
                object obj = ResourceManager.GetObject("icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string IPCamN_js {
            get {
                return ResourceManager.GetString("IPCamN_js", resourceCulture);
            }
        }
        
        internal static string IPCamS_js {
            get {
                return ResourceManager.GetString("IPCamS_js", resourceCulture);
            }
        }
        
        internal static string PROP_CAMPROTO {
            get {
                return ResourceManager.GetString("PROP_CAMPROTO", resourceCulture);
            }
        }
        
        internal static string PROP_FPS {
            get {
                return ResourceManager.GetString("PROP_FPS", resourceCulture);
            }
        }
        
        internal static string PROP_INTERVAL {
            get {
                return ResourceManager.GetString("PROP_INTERVAL", resourceCulture);
            }
        }
        
        internal static string PROP_IPADDR {
            get {
                return ResourceManager.GetString("PROP_IPADDR", resourceCulture);
            }
        }
        
        internal static string PROP_LIVETYPE {
            get {
                return ResourceManager.GetString("PROP_LIVETYPE", resourceCulture);
            }
        }
        
        internal static string PROP_LIVEURI {
            get {
                return ResourceManager.GetString("PROP_LIVEURI", resourceCulture);
            }
        }
        
        internal static string PROP_PORT {
            get {
                return ResourceManager.GetString("PROP_PORT", resourceCulture);
            }
        }
        
        internal static string PROP_PROTOCOL {
            get {
                return ResourceManager.GetString("PROP_PROTOCOL", resourceCulture);
            }
        }
        
        internal static string RGPIPCam_js {
            get {
                return ResourceManager.GetString("RGPIPCam_js", resourceCulture);
            }
        }
        
        internal static string TXT_NAME {
            get {
                return ResourceManager.GetString("TXT_NAME", resourceCulture);
            }
        }
    }
}
