namespace belnofen.rgp30.RGPTransfer.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("belnofen.rgp30.RGPTransfer.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string CAP_COMP {
            get {
                return ResourceManager.GetString("CAP_COMP", resourceCulture);
            }
        }
        
        internal static string CAP_COMPPRJ {
            get {
                return ResourceManager.GetString("CAP_COMPPRJ", resourceCulture);
            }
        }
        
        internal static string CAP_INFO {
            get {
                return ResourceManager.GetString("CAP_INFO", resourceCulture);
            }
        }
        
        internal static string CAP_INFOPRJ {
            get {
                return ResourceManager.GetString("CAP_INFOPRJ", resourceCulture);
            }
        }
        
        internal static string CAP_TRANPRJ {
            get {
                return ResourceManager.GetString("CAP_TRANPRJ", resourceCulture);
            }
        }
        
        internal static string ERR_CEATINFO {
            get {
                return ResourceManager.GetString("ERR_CEATINFO", resourceCulture);
            }
        }
        
        internal static string ERR_ENCPRJ {
            get {
                return ResourceManager.GetString("ERR_ENCPRJ", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_ACCCHAR {
            get {
                return ResourceManager.GetString("ERR_INVALID_ACCCHAR", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_IPADDR {
            get {
                return ResourceManager.GetString("ERR_INVALID_IPADDR", resourceCulture);
            }
        }
        
        internal static string ERR_MODELMISMUTCH {
            get {
                return ResourceManager.GetString("ERR_MODELMISMUTCH", resourceCulture);
            }
        }
        
        internal static string ERR_TMPFILE {
            get {
                return ResourceManager.GetString("ERR_TMPFILE", resourceCulture);
            }
        }
        
        internal static string ERR_UNKNOWN {
            get {
                return ResourceManager.GetString("ERR_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string MSG_COMPPRJ {
            get {
                return ResourceManager.GetString("MSG_COMPPRJ", resourceCulture);
            }
        }
        
        internal static string MSG_INFOPRJ {
            get {
                return ResourceManager.GetString("MSG_INFOPRJ", resourceCulture);
            }
        }
        
        internal static string MSG_NSAMETGT {
            get {
                return ResourceManager.GetString("MSG_NSAMETGT", resourceCulture);
            }
        }
        
        internal static string MSG_RSLT_NSAMETGT {
            get {
                return ResourceManager.GetString("MSG_RSLT_NSAMETGT", resourceCulture);
            }
        }
        
        internal static string MSG_RSLT_SAMETGT {
            get {
                return ResourceManager.GetString("MSG_RSLT_SAMETGT", resourceCulture);
            }
        }
        
        internal static string MSG_SAMEPRJ {
            get {
                return ResourceManager.GetString("MSG_SAMEPRJ", resourceCulture);
            }
        }
        
        internal static string MSG_SAMETGT {
            get {
                return ResourceManager.GetString("MSG_SAMETGT", resourceCulture);
            }
        }
        
        internal static string MSG_TRANPRJ {
            get {
                return ResourceManager.GetString("MSG_TRANPRJ", resourceCulture);
            }
        }
    }
}
