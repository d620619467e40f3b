namespace belnofen.rgp30.RGPObject.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("belnofen.rgp30.RGPObject.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string ACT_ChangeScreen {
            get {
                return ResourceManager.GetString("ACT_ChangeScreen", resourceCulture);
            }
        }
        
        internal static string ACT_Device {
            get {
                return ResourceManager.GetString("ACT_Device", resourceCulture);
            }
        }
        
        internal static string ACT_NavigateByURL {
            get {
                return ResourceManager.GetString("ACT_NavigateByURL", resourceCulture);
            }
        }
        
        internal static string ACT_Switch {
            get {
                return ResourceManager.GetString("ACT_Switch", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_DD {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_DD", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_DM {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_DM", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_DW {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_DW", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_DY {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_DY", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_E {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_E", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_PAGE {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_PAGE", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_PI {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_PI", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_TH {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_TH", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_TL {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_TL", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_TM {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_TM", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_CONSTANT_TS {
            get {
                return ResourceManager.GetString("CTXT_MNU_CONSTANT_TS", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_ABS {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_ABS", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_CEIL {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_CEIL", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_COS {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_COS", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_COUNTER {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_COUNTER", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_DEG {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_DEG", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_FLOOR {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_FLOOR", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_LOG {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_LOG", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_LOGB {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_LOGB", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_LOGD {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_LOGD", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_NOT {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_NOT", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_RAD {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_RAD", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_RANDOM {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_RANDOM", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_RCTWAVE {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_RCTWAVE", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_RELOAD {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_RELOAD", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_ROUND {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_ROUND", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_SAWWAVE {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_SAWWAVE", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_SIN {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_SIN", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_SINWAVE {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_SINWAVE", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_FUNCTION_TAN {
            get {
                return ResourceManager.GetString("CTXT_MNU_FUNCTION_TAN", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_213d {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_213d", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_25 {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_25", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_26 {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_26", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_2626 {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_2626", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_2a {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_2a", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_2b {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_2b", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_2d {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_2d", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_2f {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_2f", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_3c {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_3c", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_3c3d {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_3c3d", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_3d3d {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_3d3d", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_3e {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_3e", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_3e3d {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_3e3d", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_4c5348494654 {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_4c5348494654", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_525348494654 {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_525348494654", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_584f52 {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_584f52", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_5e {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_5e", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_7c {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_7c", resourceCulture);
            }
        }
        
        internal static string CTXT_MNU_OPECODE_7c7c {
            get {
                return ResourceManager.GetString("CTXT_MNU_OPECODE_7c7c", resourceCulture);
            }
        }
        
        internal static string DESC_ADDRSTRING {
            get {
                return ResourceManager.GetString("DESC_ADDRSTRING", resourceCulture);
            }
        }
        
        internal static string DESC_AH {
            get {
                return ResourceManager.GetString("DESC_AH", resourceCulture);
            }
        }
        
        internal static string DESC_AHH {
            get {
                return ResourceManager.GetString("DESC_AHH", resourceCulture);
            }
        }
        
        internal static string DESC_AL {
            get {
                return ResourceManager.GetString("DESC_AL", resourceCulture);
            }
        }
        
        internal static string DESC_ALL {
            get {
                return ResourceManager.GetString("DESC_ALL", resourceCulture);
            }
        }
        
        internal static string DESC_ANIME {
            get {
                return ResourceManager.GetString("DESC_ANIME", resourceCulture);
            }
        }
        
        internal static string DESC_AUTOREBOOT {
            get {
                return ResourceManager.GetString("DESC_AUTOREBOOT", resourceCulture);
            }
        }
        
        internal static string DESC_AUTOREBOOTADDR {
            get {
                return ResourceManager.GetString("DESC_AUTOREBOOTADDR", resourceCulture);
            }
        }
        
        internal static string DESC_AUTOSHUTDOWN {
            get {
                return ResourceManager.GetString("DESC_AUTOSHUTDOWN", resourceCulture);
            }
        }
        
        internal static string DESC_AUTOSHUTDOWNADDR {
            get {
                return ResourceManager.GetString("DESC_AUTOSHUTDOWNADDR", resourceCulture);
            }
        }
        
        internal static string DESC_BACKCOLOR {
            get {
                return ResourceManager.GetString("DESC_BACKCOLOR", resourceCulture);
            }
        }
        
        internal static string DESC_BEEP {
            get {
                return ResourceManager.GetString("DESC_BEEP", resourceCulture);
            }
        }
        
        internal static string DESC_BGCOLOR {
            get {
                return ResourceManager.GetString("DESC_BGCOLOR", resourceCulture);
            }
        }
        
        internal static string DESC_BGIMAGE {
            get {
                return ResourceManager.GetString("DESC_BGIMAGE", resourceCulture);
            }
        }
        
        internal static string DESC_BITACTTYPE {
            get {
                return ResourceManager.GetString("DESC_BITACTTYPE", resourceCulture);
            }
        }
        
        internal static string DESC_BITNUMBER {
            get {
                return ResourceManager.GetString("DESC_BITNUMBER", resourceCulture);
            }
        }
        
        internal static string DESC_BITTRG {
            get {
                return ResourceManager.GetString("DESC_BITTRG", resourceCulture);
            }
        }
        
        internal static string DESC_BORDERCOLOR {
            get {
                return ResourceManager.GetString("DESC_BORDERCOLOR", resourceCulture);
            }
        }
        
        internal static string DESC_BORDERSIZE {
            get {
                return ResourceManager.GetString("DESC_BORDERSIZE", resourceCulture);
            }
        }
        
        internal static string DESC_CHGDLG {
            get {
                return ResourceManager.GetString("DESC_CHGDLG", resourceCulture);
            }
        }
        
        internal static string DESC_CHGSCRN {
            get {
                return ResourceManager.GetString("DESC_CHGSCRN", resourceCulture);
            }
        }
        
        internal static string DESC_CHGSCRNTERM {
            get {
                return ResourceManager.GetString("DESC_CHGSCRNTERM", resourceCulture);
            }
        }
        
        internal static string DESC_CHGSUBSCRN {
            get {
                return ResourceManager.GetString("DESC_CHGSUBSCRN", resourceCulture);
            }
        }
        
        internal static string DESC_CICLMASK {
            get {
                return ResourceManager.GetString("DESC_CICLMASK", resourceCulture);
            }
        }
        
        internal static string DESC_CLOSEFRAME {
            get {
                return ResourceManager.GetString("DESC_CLOSEFRAME", resourceCulture);
            }
        }
        
        internal static string DESC_CNTRPOINT {
            get {
                return ResourceManager.GetString("DESC_CNTRPOINT", resourceCulture);
            }
        }
        
        internal static string DESC_COL_IND {
            get {
                return ResourceManager.GetString("DESC_COL_IND", resourceCulture);
            }
        }
        
        internal static string DESC_COL_LH {
            get {
                return ResourceManager.GetString("DESC_COL_LH", resourceCulture);
            }
        }
        
        internal static string DESC_COL_LHLH {
            get {
                return ResourceManager.GetString("DESC_COL_LHLH", resourceCulture);
            }
        }
        
        internal static string DESC_COMMENT {
            get {
                return ResourceManager.GetString("DESC_COMMENT", resourceCulture);
            }
        }
        
        internal static string DESC_CREATETIME {
            get {
                return ResourceManager.GetString("DESC_CREATETIME", resourceCulture);
            }
        }
        
        internal static string DESC_DATAALIGN {
            get {
                return ResourceManager.GetString("DESC_DATAALIGN", resourceCulture);
            }
        }
        
        internal static string DESC_DATATYPE {
            get {
                return ResourceManager.GetString("DESC_DATATYPE", resourceCulture);
            }
        }
        
        internal static string DESC_DECPLACE {
            get {
                return ResourceManager.GetString("DESC_DECPLACE", resourceCulture);
            }
        }
        
        internal static string DESC_DEV_DESCRIPTION {
            get {
                return ResourceManager.GetString("DESC_DEV_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string DESC_DISP_AH {
            get {
                return ResourceManager.GetString("DESC_DISP_AH", resourceCulture);
            }
        }
        
        internal static string DESC_DISP_AHH {
            get {
                return ResourceManager.GetString("DESC_DISP_AHH", resourceCulture);
            }
        }
        
        internal static string DESC_DISP_AL {
            get {
                return ResourceManager.GetString("DESC_DISP_AL", resourceCulture);
            }
        }
        
        internal static string DESC_DISP_ALL {
            get {
                return ResourceManager.GetString("DESC_DISP_ALL", resourceCulture);
            }
        }
        
        internal static string DESC_DISPNORM {
            get {
                return ResourceManager.GetString("DESC_DISPNORM", resourceCulture);
            }
        }
        
        internal static string DESC_DISPTOUTCH {
            get {
                return ResourceManager.GetString("DESC_DISPTOUTCH", resourceCulture);
            }
        }
        
        internal static string DESC_DRIVER {
            get {
                return ResourceManager.GetString("DESC_DRIVER", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLE_AH {
            get {
                return ResourceManager.GetString("DESC_ENABLE_AH", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLE_AHH {
            get {
                return ResourceManager.GetString("DESC_ENABLE_AHH", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLE_AL {
            get {
                return ResourceManager.GetString("DESC_ENABLE_AL", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLE_ALL {
            get {
                return ResourceManager.GetString("DESC_ENABLE_ALL", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLE_H {
            get {
                return ResourceManager.GetString("DESC_ENABLE_H", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLE_HH {
            get {
                return ResourceManager.GetString("DESC_ENABLE_HH", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLE_L {
            get {
                return ResourceManager.GetString("DESC_ENABLE_L", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLE_LL {
            get {
                return ResourceManager.GetString("DESC_ENABLE_LL", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLECHGSCRNBIT {
            get {
                return ResourceManager.GetString("DESC_ENABLECHGSCRNBIT", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLECHGSCRNEX {
            get {
                return ResourceManager.GetString("DESC_ENABLECHGSCRNEX", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLECHGSCRNTERM {
            get {
                return ResourceManager.GetString("DESC_ENABLECHGSCRNTERM", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLECHGSCRNTIME {
            get {
                return ResourceManager.GetString("DESC_ENABLECHGSCRNTIME", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLEILOCK {
            get {
                return ResourceManager.GetString("DESC_ENABLEILOCK", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLEINPUT {
            get {
                return ResourceManager.GetString("DESC_ENABLEINPUT", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLELAMP {
            get {
                return ResourceManager.GetString("DESC_ENABLELAMP", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLEPOPUP {
            get {
                return ResourceManager.GetString("DESC_ENABLEPOPUP", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLERANGE {
            get {
                return ResourceManager.GetString("DESC_ENABLERANGE", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLESCALE {
            get {
                return ResourceManager.GetString("DESC_ENABLESCALE", resourceCulture);
            }
        }
        
        internal static string DESC_ENABLESWITCH {
            get {
                return ResourceManager.GetString("DESC_ENABLESWITCH", resourceCulture);
            }
        }
        
        internal static string DESC_FILLCOLOR {
            get {
                return ResourceManager.GetString("DESC_FILLCOLOR", resourceCulture);
            }
        }
        
        internal static string DESC_FIXEDPOINT {
            get {
                return ResourceManager.GetString("DESC_FIXEDPOINT", resourceCulture);
            }
        }
        
        internal static string DESC_FOLLOWGRID {
            get {
                return ResourceManager.GetString("DESC_FOLLOWGRID", resourceCulture);
            }
        }
        
        internal static string DESC_FONT {
            get {
                return ResourceManager.GetString("DESC_FONT", resourceCulture);
            }
        }
        
        internal static string DESC_FORECOLOR {
            get {
                return ResourceManager.GetString("DESC_FORECOLOR", resourceCulture);
            }
        }
        
        internal static string DESC_FRAMEACT {
            get {
                return ResourceManager.GetString("DESC_FRAMEACT", resourceCulture);
            }
        }
        
        internal static string DESC_FRAMECHGACT {
            get {
                return ResourceManager.GetString("DESC_FRAMECHGACT", resourceCulture);
            }
        }
        
        internal static string DESC_FRAMECHGACTINIT {
            get {
                return ResourceManager.GetString("DESC_FRAMECHGACTINIT", resourceCulture);
            }
        }
        
        internal static string DESC_FRAMESCALE {
            get {
                return ResourceManager.GetString("DESC_FRAMESCALE", resourceCulture);
            }
        }
        
        internal static string DESC_FRAMETYPE {
            get {
                return ResourceManager.GetString("DESC_FRAMETYPE", resourceCulture);
            }
        }
        
        internal static string DESC_GRIDCOLOR {
            get {
                return ResourceManager.GetString("DESC_GRIDCOLOR", resourceCulture);
            }
        }
        
        internal static string DESC_GRIDSIZE {
            get {
                return ResourceManager.GetString("DESC_GRIDSIZE", resourceCulture);
            }
        }
        
        internal static string DESC_H {
            get {
                return ResourceManager.GetString("DESC_H", resourceCulture);
            }
        }
        
        internal static string DESC_HH {
            get {
                return ResourceManager.GetString("DESC_HH", resourceCulture);
            }
        }
        
        internal static string DESC_HTTPPROTO {
            get {
                return ResourceManager.GetString("DESC_HTTPPROTO", resourceCulture);
            }
        }
        
        internal static string DESC_ID {
            get {
                return ResourceManager.GetString("DESC_ID", resourceCulture);
            }
        }
        
        internal static string DESC_IGNOREOF {
            get {
                return ResourceManager.GetString("DESC_IGNOREOF", resourceCulture);
            }
        }
        
        internal static string DESC_ILOCKADDR {
            get {
                return ResourceManager.GetString("DESC_ILOCKADDR", resourceCulture);
            }
        }
        
        internal static string DESC_ILOCKCOND {
            get {
                return ResourceManager.GetString("DESC_ILOCKCOND", resourceCulture);
            }
        }
        
        internal static string DESC_IMAGE {
            get {
                return ResourceManager.GetString("DESC_IMAGE", resourceCulture);
            }
        }
        
        internal static string DESC_INTERVAL {
            get {
                return ResourceManager.GetString("DESC_INTERVAL", resourceCulture);
            }
        }
        
        internal static string DESC_INTERVALDEVICE {
            get {
                return ResourceManager.GetString("DESC_INTERVALDEVICE", resourceCulture);
            }
        }
        
        internal static string DESC_INTERVALPLC {
            get {
                return ResourceManager.GetString("DESC_INTERVALPLC", resourceCulture);
            }
        }
        
        internal static string DESC_L {
            get {
                return ResourceManager.GetString("DESC_L", resourceCulture);
            }
        }
        
        internal static string DESC_LASTUPDATE {
            get {
                return ResourceManager.GetString("DESC_LASTUPDATE", resourceCulture);
            }
        }
        
        internal static string DESC_LEVEL {
            get {
                return ResourceManager.GetString("DESC_LEVEL", resourceCulture);
            }
        }
        
        internal static string DESC_LIMMIT {
            get {
                return ResourceManager.GetString("DESC_LIMMIT", resourceCulture);
            }
        }
        
        internal static string DESC_LINECOLOR {
            get {
                return ResourceManager.GetString("DESC_LINECOLOR", resourceCulture);
            }
        }
        
        internal static string DESC_LINESIZE {
            get {
                return ResourceManager.GetString("DESC_LINESIZE", resourceCulture);
            }
        }
        
        internal static string DESC_LL {
            get {
                return ResourceManager.GetString("DESC_LL", resourceCulture);
            }
        }
        
        internal static string DESC_LOCATION {
            get {
                return ResourceManager.GetString("DESC_LOCATION", resourceCulture);
            }
        }
        
        internal static string DESC_MAX {
            get {
                return ResourceManager.GetString("DESC_MAX", resourceCulture);
            }
        }
        
        internal static string DESC_MIN {
            get {
                return ResourceManager.GetString("DESC_MIN", resourceCulture);
            }
        }
        
        internal static string DESC_MODEL {
            get {
                return ResourceManager.GetString("DESC_MODEL", resourceCulture);
            }
        }
        
        internal static string DESC_MONADDR {
            get {
                return ResourceManager.GetString("DESC_MONADDR", resourceCulture);
            }
        }
        
        internal static string DESC_MONITORTYPE {
            get {
                return ResourceManager.GetString("DESC_MONITORTYPE", resourceCulture);
            }
        }
        
        internal static string DESC_MOUNT {
            get {
                return ResourceManager.GetString("DESC_MOUNT", resourceCulture);
            }
        }
        
        internal static string DESC_NAME {
            get {
                return ResourceManager.GetString("DESC_NAME", resourceCulture);
            }
        }
        
        internal static string DESC_NEXTSCRN {
            get {
                return ResourceManager.GetString("DESC_NEXTSCRN", resourceCulture);
            }
        }
        
        internal static string DESC_OFFDELAY {
            get {
                return ResourceManager.GetString("DESC_OFFDELAY", resourceCulture);
            }
        }
        
        internal static string DESC_OFFSET {
            get {
                return ResourceManager.GetString("DESC_OFFSET", resourceCulture);
            }
        }
        
        internal static string DESC_ONDELAY {
            get {
                return ResourceManager.GetString("DESC_ONDELAY", resourceCulture);
            }
        }
        
        internal static string DESC_PARTSFIGURE {
            get {
                return ResourceManager.GetString("DESC_PARTSFIGURE", resourceCulture);
            }
        }
        
        internal static string DESC_PICTBL {
            get {
                return ResourceManager.GetString("DESC_PICTBL", resourceCulture);
            }
        }
        
        internal static string DESC_PICTEXT {
            get {
                return ResourceManager.GetString("DESC_PICTEXT", resourceCulture);
            }
        }
        
        internal static string DESC_POPUPLOC {
            get {
                return ResourceManager.GetString("DESC_POPUPLOC", resourceCulture);
            }
        }
        
        internal static string DESC_POPUPSCRN {
            get {
                return ResourceManager.GetString("DESC_POPUPSCRN", resourceCulture);
            }
        }
        
        internal static string DESC_PRJID {
            get {
                return ResourceManager.GetString("DESC_PRJID", resourceCulture);
            }
        }
        
        internal static string DESC_PRJLANG {
            get {
                return ResourceManager.GetString("DESC_PRJLANG", resourceCulture);
            }
        }
        
        internal static string DESC_R {
            get {
                return ResourceManager.GetString("DESC_R", resourceCulture);
            }
        }
        
        internal static string DESC_R1 {
            get {
                return ResourceManager.GetString("DESC_R1", resourceCulture);
            }
        }
        
        internal static string DESC_RATIO {
            get {
                return ResourceManager.GetString("DESC_RATIO", resourceCulture);
            }
        }
        
        internal static string DESC_RB {
            get {
                return ResourceManager.GetString("DESC_RB", resourceCulture);
            }
        }
        
        internal static string DESC_SB {
            get {
                return ResourceManager.GetString("DESC_SB", resourceCulture);
            }
        }
        
        internal static string DESC_SCACTIONTYPE {
            get {
                return ResourceManager.GetString("DESC_SCACTIONTYPE", resourceCulture);
            }
        }
        
        internal static string DESC_SCALECOFF {
            get {
                return ResourceManager.GetString("DESC_SCALECOFF", resourceCulture);
            }
        }
        
        internal static string DESC_SCALETYPE {
            get {
                return ResourceManager.GetString("DESC_SCALETYPE", resourceCulture);
            }
        }
        
        internal static string DESC_SCRNSYNC {
            get {
                return ResourceManager.GetString("DESC_SCRNSYNC", resourceCulture);
            }
        }
        
        internal static string DESC_SCRNTERM {
            get {
                return ResourceManager.GetString("DESC_SCRNTERM", resourceCulture);
            }
        }
        
        internal static string DESC_SCRNTYPE {
            get {
                return ResourceManager.GetString("DESC_SCRNTYPE", resourceCulture);
            }
        }
        
        internal static string DESC_SCRSIZE {
            get {
                return ResourceManager.GetString("DESC_SCRSIZE", resourceCulture);
            }
        }
        
        internal static string DESC_SHOWGRID {
            get {
                return ResourceManager.GetString("DESC_SHOWGRID", resourceCulture);
            }
        }
        
        internal static string DESC_SIZE {
            get {
                return ResourceManager.GetString("DESC_SIZE", resourceCulture);
            }
        }
        
        internal static string DESC_SLAVENO {
            get {
                return ResourceManager.GetString("DESC_SLAVENO", resourceCulture);
            }
        }
        
        internal static string DESC_SRC {
            get {
                return ResourceManager.GetString("DESC_SRC", resourceCulture);
            }
        }
        
        internal static string DESC_SRCADDR {
            get {
                return ResourceManager.GetString("DESC_SRCADDR", resourceCulture);
            }
        }
        
        internal static string DESC_STATECONDITION {
            get {
                return ResourceManager.GetString("DESC_STATECONDITION", resourceCulture);
            }
        }
        
        internal static string DESC_SWACTTYPE {
            get {
                return ResourceManager.GetString("DESC_SWACTTYPE", resourceCulture);
            }
        }
        
        internal static string DESC_SWITCHACTION {
            get {
                return ResourceManager.GetString("DESC_SWITCHACTION", resourceCulture);
            }
        }
        
        internal static string DESC_TARGET {
            get {
                return ResourceManager.GetString("DESC_TARGET", resourceCulture);
            }
        }
        
        internal static string DESC_TEXT {
            get {
                return ResourceManager.GetString("DESC_TEXT", resourceCulture);
            }
        }
        
        internal static string DESC_TEXTALIGN {
            get {
                return ResourceManager.GetString("DESC_TEXTALIGN", resourceCulture);
            }
        }
        
        internal static string DESC_TEXTTABLE {
            get {
                return ResourceManager.GetString("DESC_TEXTTABLE", resourceCulture);
            }
        }
        
        internal static string DESC_TGTFRAME {
            get {
                return ResourceManager.GetString("DESC_TGTFRAME", resourceCulture);
            }
        }
        
        internal static string DESC_TGTSCREEN {
            get {
                return ResourceManager.GetString("DESC_TGTSCREEN", resourceCulture);
            }
        }
        
        internal static string DESC_TGTURL {
            get {
                return ResourceManager.GetString("DESC_TGTURL", resourceCulture);
            }
        }
        
        internal static string DESC_TIMETRG {
            get {
                return ResourceManager.GetString("DESC_TIMETRG", resourceCulture);
            }
        }
        
        internal static string DESC_TRGADDR {
            get {
                return ResourceManager.GetString("DESC_TRGADDR", resourceCulture);
            }
        }
        
        internal static string DESC_TRGTADDR {
            get {
                return ResourceManager.GetString("DESC_TRGTADDR", resourceCulture);
            }
        }
        
        internal static string DESC_TRGTIME {
            get {
                return ResourceManager.GetString("DESC_TRGTIME", resourceCulture);
            }
        }
        
        internal static string DESC_TRGTOFF {
            get {
                return ResourceManager.GetString("DESC_TRGTOFF", resourceCulture);
            }
        }
        
        internal static string DESC_TRIGGER_ACTION {
            get {
                return ResourceManager.GetString("DESC_TRIGGER_ACTION", resourceCulture);
            }
        }
        
        internal static string DESC_TRIGGERS {
            get {
                return ResourceManager.GetString("DESC_TRIGGERS", resourceCulture);
            }
        }
        
        internal static string DESC_URI {
            get {
                return ResourceManager.GetString("DESC_URI", resourceCulture);
            }
        }
        
        internal static string DESC_VIEWPORT {
            get {
                return ResourceManager.GetString("DESC_VIEWPORT", resourceCulture);
            }
        }
        
        internal static string DESC_WDACTTYPE {
            get {
                return ResourceManager.GetString("DESC_WDACTTYPE", resourceCulture);
            }
        }
        
        internal static string DESC_WRITEVAL {
            get {
                return ResourceManager.GetString("DESC_WRITEVAL", resourceCulture);
            }
        }
        
        internal static string DESC_ZB {
            get {
                return ResourceManager.GetString("DESC_ZB", resourceCulture);
            }
        }
        
        internal static string DESC_ZR {
            get {
                return ResourceManager.GetString("DESC_ZR", resourceCulture);
            }
        }
        
        internal static string E_ExpressionEmpty {
            get {
                return ResourceManager.GetString("E_ExpressionEmpty", resourceCulture);
            }
        }
        
        internal static string E_InvalidBrackets {
            get {
                return ResourceManager.GetString("E_InvalidBrackets", resourceCulture);
            }
        }
        
        internal static string E_InvalidLiteral {
            get {
                return ResourceManager.GetString("E_InvalidLiteral", resourceCulture);
            }
        }
        
        internal static string E_NotFoundOperand {
            get {
                return ResourceManager.GetString("E_NotFoundOperand", resourceCulture);
            }
        }
        
        internal static string E_Syntax {
            get {
                return ResourceManager.GetString("E_Syntax", resourceCulture);
            }
        }
        
        internal static string E_UnknownWord {
            get {
                return ResourceManager.GetString("E_UnknownWord", resourceCulture);
            }
        }
        
        internal static string ERR__SUB_LIMIT {
            get {
                return ResourceManager.GetString("ERR__SUB_LIMIT", resourceCulture);
            }
        }
        
        internal static string ERR_ACC_NOTSUPPORT_STR0 {
            get {
                return ResourceManager.GetString("ERR_ACC_NOTSUPPORT_STR0", resourceCulture);
            }
        }
        
        internal static string ERR_ACC_TOOLONG_STR0 {
            get {
                return ResourceManager.GetString("ERR_ACC_TOOLONG_STR0", resourceCulture);
            }
        }
        
        internal static string ERR_ACTION_LIMIT {
            get {
                return ResourceManager.GetString("ERR_ACTION_LIMIT", resourceCulture);
            }
        }
        
        internal static string ERR_BASE_LIMIT {
            get {
                return ResourceManager.GetString("ERR_BASE_LIMIT", resourceCulture);
            }
        }
        
        internal static string ERR_DECPLACE {
            get {
                return ResourceManager.GetString("ERR_DECPLACE", resourceCulture);
            }
        }
        
        internal static string ERR_DIALOG_LIMIT {
            get {
                return ResourceManager.GetString("ERR_DIALOG_LIMIT", resourceCulture);
            }
        }
        
        internal static string ERR_DUP_STR0 {
            get {
                return ResourceManager.GetString("ERR_DUP_STR0", resourceCulture);
            }
        }
        
        internal static string ERR_ENDDIALOG_LIMIT {
            get {
                return ResourceManager.GetString("ERR_ENDDIALOG_LIMIT", resourceCulture);
            }
        }
        
        internal static string ERR_ENTER_SNBLORADDR {
            get {
                return ResourceManager.GetString("ERR_ENTER_SNBLORADDR", resourceCulture);
            }
        }
        
        internal static string ERR_EQUAL_MIN_MAX {
            get {
                return ResourceManager.GetString("ERR_EQUAL_MIN_MAX", resourceCulture);
            }
        }
        
        internal static string ERR_FILE_TOOLARG {
            get {
                return ResourceManager.GetString("ERR_FILE_TOOLARG", resourceCulture);
            }
        }
        
        internal static string ERR_FIXEDPOINT {
            get {
                return ResourceManager.GetString("ERR_FIXEDPOINT", resourceCulture);
            }
        }
        
        internal static string ERR_FROM_FILE {
            get {
                return ResourceManager.GetString("ERR_FROM_FILE", resourceCulture);
            }
        }
        
        internal static string ERR_IMP {
            get {
                return ResourceManager.GetString("ERR_IMP", resourceCulture);
            }
        }
        
        internal static string ERR_IMP_FILE_NOTFOUND {
            get {
                return ResourceManager.GetString("ERR_IMP_FILE_NOTFOUND", resourceCulture);
            }
        }
        
        internal static string ERR_IMP_HASERROR {
            get {
                return ResourceManager.GetString("ERR_IMP_HASERROR", resourceCulture);
            }
        }
        
        internal static string ERR_IMP_INVALID_CMNT {
            get {
                return ResourceManager.GetString("ERR_IMP_INVALID_CMNT", resourceCulture);
            }
        }
        
        internal static string ERR_IMP_INVALID_FORMAT {
            get {
                return ResourceManager.GetString("ERR_IMP_INVALID_FORMAT", resourceCulture);
            }
        }
        
        internal static string ERR_IMP_INVALID_NUM {
            get {
                return ResourceManager.GetString("ERR_IMP_INVALID_NUM", resourceCulture);
            }
        }
        
        internal static string ERR_IMP_OUTOF_NUM {
            get {
                return ResourceManager.GetString("ERR_IMP_OUTOF_NUM", resourceCulture);
            }
        }
        
        internal static string ERR_IMP_TOOLONG_CMNT {
            get {
                return ResourceManager.GetString("ERR_IMP_TOOLONG_CMNT", resourceCulture);
            }
        }
        
        internal static string ERR_IMP_UNKNOWN {
            get {
                return ResourceManager.GetString("ERR_IMP_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_ACCTYPE {
            get {
                return ResourceManager.GetString("ERR_INVALID_ACCTYPE", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_ACTION {
            get {
                return ResourceManager.GetString("ERR_INVALID_ACTION", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_IPADDR {
            get {
                return ResourceManager.GetString("ERR_INVALID_IPADDR", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_LAMP_SW_ENABLE {
            get {
                return ResourceManager.GetString("ERR_INVALID_LAMP_SW_ENABLE", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_NUMDATA {
            get {
                return ResourceManager.GetString("ERR_INVALID_NUMDATA", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_STNG0 {
            get {
                return ResourceManager.GetString("ERR_INVALID_STNG0", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_SW_ACTION {
            get {
                return ResourceManager.GetString("ERR_INVALID_SW_ACTION", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_SYMBOL {
            get {
                return ResourceManager.GetString("ERR_INVALID_SYMBOL", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_URI {
            get {
                return ResourceManager.GetString("ERR_INVALID_URI", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_VAL {
            get {
                return ResourceManager.GetString("ERR_INVALID_VAL", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_VAL_OR {
            get {
                return ResourceManager.GetString("ERR_INVALID_VAL_OR", resourceCulture);
            }
        }
        
        internal static string ERR_INVARID_FONT {
            get {
                return ResourceManager.GetString("ERR_INVARID_FONT", resourceCulture);
            }
        }
        
        internal static string ERR_LAMP0 {
            get {
                return ResourceManager.GetString("ERR_LAMP0", resourceCulture);
            }
        }
        
        internal static string ERR_LOGIN_ONE_OR_MORE1 {
            get {
                return ResourceManager.GetString("ERR_LOGIN_ONE_OR_MORE1", resourceCulture);
            }
        }
        
        internal static string ERR_LOGIN_ONE1 {
            get {
                return ResourceManager.GetString("ERR_LOGIN_ONE1", resourceCulture);
            }
        }
        
        internal static string ERR_MAX_SCRNS0 {
            get {
                return ResourceManager.GetString("ERR_MAX_SCRNS0", resourceCulture);
            }
        }
        
        internal static string ERR_NOTFOUND_FRAME {
            get {
                return ResourceManager.GetString("ERR_NOTFOUND_FRAME", resourceCulture);
            }
        }
        
        internal static string ERR_NOTFOUND_SCRN {
            get {
                return ResourceManager.GetString("ERR_NOTFOUND_SCRN", resourceCulture);
            }
        }
        
        internal static string ERR_NOTSUPPORT_FMT {
            get {
                return ResourceManager.GetString("ERR_NOTSUPPORT_FMT", resourceCulture);
            }
        }
        
        internal static string ERR_NOTSUPPORT_STR {
            get {
                return ResourceManager.GetString("ERR_NOTSUPPORT_STR", resourceCulture);
            }
        }
        
        internal static string ERR_OUTOFRANGE {
            get {
                return ResourceManager.GetString("ERR_OUTOFRANGE", resourceCulture);
            }
        }
        
        internal static string ERR_OUTOFRANGE_STR0 {
            get {
                return ResourceManager.GetString("ERR_OUTOFRANGE_STR0", resourceCulture);
            }
        }
        
        internal static string ERR_OUTOFSCRN {
            get {
                return ResourceManager.GetString("ERR_OUTOFSCRN", resourceCulture);
            }
        }
        
        internal static string ERR_SAVE0 {
            get {
                return ResourceManager.GetString("ERR_SAVE0", resourceCulture);
            }
        }
        
        internal static string ERR_SWITCH0 {
            get {
                return ResourceManager.GetString("ERR_SWITCH0", resourceCulture);
            }
        }
        
        internal static string ERR_SYMBOL_NOTFOUND {
            get {
                return ResourceManager.GetString("ERR_SYMBOL_NOTFOUND", resourceCulture);
            }
        }
        
        internal static string ERR_TOOLARGE_STR0 {
            get {
                return ResourceManager.GetString("ERR_TOOLARGE_STR0", resourceCulture);
            }
        }
        
        internal static string ERR_TOOLONG_STR0 {
            get {
                return ResourceManager.GetString("ERR_TOOLONG_STR0", resourceCulture);
            }
        }
        
        internal static string ERR_TOOSHORT_ZEROSPAN {
            get {
                return ResourceManager.GetString("ERR_TOOSHORT_ZEROSPAN", resourceCulture);
            }
        }
        
        internal static string ERR_ZERO {
            get {
                return ResourceManager.GetString("ERR_ZERO", resourceCulture);
            }
        }
        
        internal static string ExpressionJ {
            get {
                return ResourceManager.GetString("ExpressionJ", resourceCulture);
            }
        }
        
        internal static string FTYPE_Dialog {
            get {
                return ResourceManager.GetString("FTYPE_Dialog", resourceCulture);
            }
        }
        
        internal static string FTYPE_Inline {
            get {
                return ResourceManager.GetString("FTYPE_Inline", resourceCulture);
            }
        }
        
        internal static string FTYPE_Window {
            get {
                return ResourceManager.GetString("FTYPE_Window", resourceCulture);
            }
        }
        
        internal static string LVCOL_CMNT {
            get {
                return ResourceManager.GetString("LVCOL_CMNT", resourceCulture);
            }
        }
        
        internal static string LVCOL_CREATED {
            get {
                return ResourceManager.GetString("LVCOL_CREATED", resourceCulture);
            }
        }
        
        internal static string LVCOL_LAST_UPDATE {
            get {
                return ResourceManager.GetString("LVCOL_LAST_UPDATE", resourceCulture);
            }
        }
        
        internal static string LVCOL_PDCT_VER {
            get {
                return ResourceManager.GetString("LVCOL_PDCT_VER", resourceCulture);
            }
        }
        
        internal static string LVCOL_PRJ_NAME {
            get {
                return ResourceManager.GetString("LVCOL_PRJ_NAME", resourceCulture);
            }
        }
        
        internal static string MNU_CONSTANT {
            get {
                return ResourceManager.GetString("MNU_CONSTANT", resourceCulture);
            }
        }
        
        internal static string MNU_FUNCTION {
            get {
                return ResourceManager.GetString("MNU_FUNCTION", resourceCulture);
            }
        }
        
        internal static string MNU_OPECODE {
            get {
                return ResourceManager.GetString("MNU_OPECODE", resourceCulture);
            }
        }
        
        internal static string MSG_ABORTED {
            get {
                return ResourceManager.GetString("MSG_ABORTED", resourceCulture);
            }
        }
        
        internal static string MSG_CHG_MODEL {
            get {
                return ResourceManager.GetString("MSG_CHG_MODEL", resourceCulture);
            }
        }
        
        internal static string MSG_ENTER_SCRNNAME {
            get {
                return ResourceManager.GetString("MSG_ENTER_SCRNNAME", resourceCulture);
            }
        }
        
        internal static string MSG_ERR_CANT_SAVE {
            get {
                return ResourceManager.GetString("MSG_ERR_CANT_SAVE", resourceCulture);
            }
        }
        
        internal static string MSG_FAIL_EXPORT {
            get {
                return ResourceManager.GetString("MSG_FAIL_EXPORT", resourceCulture);
            }
        }
        
        internal static string MSG_FAIL_REMOVE_FILE {
            get {
                return ResourceManager.GetString("MSG_FAIL_REMOVE_FILE", resourceCulture);
            }
        }
        
        internal static string MSG_INDEX_NOTFOUND {
            get {
                return ResourceManager.GetString("MSG_INDEX_NOTFOUND", resourceCulture);
            }
        }
        
        internal static string MSG_MODEL_UPGRADE {
            get {
                return ResourceManager.GetString("MSG_MODEL_UPGRADE", resourceCulture);
            }
        }
        
        internal static string MSG_OLD_PROJECT {
            get {
                return ResourceManager.GetString("MSG_OLD_PROJECT", resourceCulture);
            }
        }
        
        internal static string MSG_PRE_EXPORT {
            get {
                return ResourceManager.GetString("MSG_PRE_EXPORT", resourceCulture);
            }
        }
        
        internal static string MSG_SUCCESS_EXPORT {
            get {
                return ResourceManager.GetString("MSG_SUCCESS_EXPORT", resourceCulture);
            }
        }
        
        internal static string PROP_ADDRSTRING {
            get {
                return ResourceManager.GetString("PROP_ADDRSTRING", resourceCulture);
            }
        }
        
        internal static string PROP_AH {
            get {
                return ResourceManager.GetString("PROP_AH", resourceCulture);
            }
        }
        
        internal static string PROP_AHH {
            get {
                return ResourceManager.GetString("PROP_AHH", resourceCulture);
            }
        }
        
        internal static string PROP_AL {
            get {
                return ResourceManager.GetString("PROP_AL", resourceCulture);
            }
        }
        
        internal static string PROP_ALL {
            get {
                return ResourceManager.GetString("PROP_ALL", resourceCulture);
            }
        }
        
        internal static string PROP_ANIME {
            get {
                return ResourceManager.GetString("PROP_ANIME", resourceCulture);
            }
        }
        
        internal static string PROP_AUTOREBOOT {
            get {
                return ResourceManager.GetString("PROP_AUTOREBOOT", resourceCulture);
            }
        }
        
        internal static string PROP_AUTOREBOOTADDR {
            get {
                return ResourceManager.GetString("PROP_AUTOREBOOTADDR", resourceCulture);
            }
        }
        
        internal static string PROP_AUTOSHUTDOWN {
            get {
                return ResourceManager.GetString("PROP_AUTOSHUTDOWN", resourceCulture);
            }
        }
        
        internal static string PROP_AUTOSHUTDOWNADDR {
            get {
                return ResourceManager.GetString("PROP_AUTOSHUTDOWNADDR", resourceCulture);
            }
        }
        
        internal static string PROP_BACKCOLOR {
            get {
                return ResourceManager.GetString("PROP_BACKCOLOR", resourceCulture);
            }
        }
        
        internal static string PROP_BEEP {
            get {
                return ResourceManager.GetString("PROP_BEEP", resourceCulture);
            }
        }
        
        internal static string PROP_BGCOLOR {
            get {
                return ResourceManager.GetString("PROP_BGCOLOR", resourceCulture);
            }
        }
        
        internal static string PROP_BGIMAGE {
            get {
                return ResourceManager.GetString("PROP_BGIMAGE", resourceCulture);
            }
        }
        
        internal static string PROP_BITACTTYPE {
            get {
                return ResourceManager.GetString("PROP_BITACTTYPE", resourceCulture);
            }
        }
        
        internal static string PROP_BITNUMBER {
            get {
                return ResourceManager.GetString("PROP_BITNUMBER", resourceCulture);
            }
        }
        
        internal static string PROP_BITTRG {
            get {
                return ResourceManager.GetString("PROP_BITTRG", resourceCulture);
            }
        }
        
        internal static string PROP_BORDERCOLOR {
            get {
                return ResourceManager.GetString("PROP_BORDERCOLOR", resourceCulture);
            }
        }
        
        internal static string PROP_BORDERSIZE {
            get {
                return ResourceManager.GetString("PROP_BORDERSIZE", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_AlarmDisp {
            get {
                return ResourceManager.GetString("PROP_CAT_AlarmDisp", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_Camera {
            get {
                return ResourceManager.GetString("PROP_CAT_Camera", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_ChangeScreenEx {
            get {
                return ResourceManager.GetString("PROP_CAT_ChangeScreenEx", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_ChangeSubScreenEx {
            get {
                return ResourceManager.GetString("PROP_CAT_ChangeSubScreenEx", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_Common {
            get {
                return ResourceManager.GetString("PROP_CAT_Common", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_Communication {
            get {
                return ResourceManager.GetString("PROP_CAT_Communication", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_Display {
            get {
                return ResourceManager.GetString("PROP_CAT_Display", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_GaugeIndicator {
            get {
                return ResourceManager.GetString("PROP_CAT_GaugeIndicator", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_GaugeScale {
            get {
                return ResourceManager.GetString("PROP_CAT_GaugeScale", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_Lamp {
            get {
                return ResourceManager.GetString("PROP_CAT_Lamp", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_Popup {
            get {
                return ResourceManager.GetString("PROP_CAT_Popup", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_Scale {
            get {
                return ResourceManager.GetString("PROP_CAT_Scale", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_Switch {
            get {
                return ResourceManager.GetString("PROP_CAT_Switch", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_SwitchAction {
            get {
                return ResourceManager.GetString("PROP_CAT_SwitchAction", resourceCulture);
            }
        }
        
        internal static string PROP_CAT_Triggers {
            get {
                return ResourceManager.GetString("PROP_CAT_Triggers", resourceCulture);
            }
        }
        
        internal static string PROP_CHGDLG {
            get {
                return ResourceManager.GetString("PROP_CHGDLG", resourceCulture);
            }
        }
        
        internal static string PROP_CHGSCRN {
            get {
                return ResourceManager.GetString("PROP_CHGSCRN", resourceCulture);
            }
        }
        
        internal static string PROP_CHGSCRNTERM {
            get {
                return ResourceManager.GetString("PROP_CHGSCRNTERM", resourceCulture);
            }
        }
        
        internal static string PROP_CHGSUBSCRN {
            get {
                return ResourceManager.GetString("PROP_CHGSUBSCRN", resourceCulture);
            }
        }
        
        internal static string PROP_CHGSUBSCRN1 {
            get {
                return ResourceManager.GetString("PROP_CHGSUBSCRN1", resourceCulture);
            }
        }
        
        internal static string PROP_CHGSUBSCRN2 {
            get {
                return ResourceManager.GetString("PROP_CHGSUBSCRN2", resourceCulture);
            }
        }
        
        internal static string PROP_CHGSUBSCRN3 {
            get {
                return ResourceManager.GetString("PROP_CHGSUBSCRN3", resourceCulture);
            }
        }
        
        internal static string PROP_CICLMASK {
            get {
                return ResourceManager.GetString("PROP_CICLMASK", resourceCulture);
            }
        }
        
        internal static string PROP_CLOSEFRAME {
            get {
                return ResourceManager.GetString("PROP_CLOSEFRAME", resourceCulture);
            }
        }
        
        internal static string PROP_CNTRPOINT {
            get {
                return ResourceManager.GetString("PROP_CNTRPOINT", resourceCulture);
            }
        }
        
        internal static string PROP_COL_IND {
            get {
                return ResourceManager.GetString("PROP_COL_IND", resourceCulture);
            }
        }
        
        internal static string PROP_COL_LH {
            get {
                return ResourceManager.GetString("PROP_COL_LH", resourceCulture);
            }
        }
        
        internal static string PROP_COL_LLHH {
            get {
                return ResourceManager.GetString("PROP_COL_LLHH", resourceCulture);
            }
        }
        
        internal static string PROP_COMMENT {
            get {
                return ResourceManager.GetString("PROP_COMMENT", resourceCulture);
            }
        }
        
        internal static string PROP_CREATETIME {
            get {
                return ResourceManager.GetString("PROP_CREATETIME", resourceCulture);
            }
        }
        
        internal static string PROP_DATAALIGN {
            get {
                return ResourceManager.GetString("PROP_DATAALIGN", resourceCulture);
            }
        }
        
        internal static string PROP_DATATYPE {
            get {
                return ResourceManager.GetString("PROP_DATATYPE", resourceCulture);
            }
        }
        
        internal static string PROP_DECPLACE {
            get {
                return ResourceManager.GetString("PROP_DECPLACE", resourceCulture);
            }
        }
        
        internal static string PROP_DEV_DESCRIPTION {
            get {
                return ResourceManager.GetString("PROP_DEV_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string PROP_DISP_AH {
            get {
                return ResourceManager.GetString("PROP_DISP_AH", resourceCulture);
            }
        }
        
        internal static string PROP_DISP_AHH {
            get {
                return ResourceManager.GetString("PROP_DISP_AHH", resourceCulture);
            }
        }
        
        internal static string PROP_DISP_AL {
            get {
                return ResourceManager.GetString("PROP_DISP_AL", resourceCulture);
            }
        }
        
        internal static string PROP_DISP_ALL {
            get {
                return ResourceManager.GetString("PROP_DISP_ALL", resourceCulture);
            }
        }
        
        internal static string PROP_DISPNORM {
            get {
                return ResourceManager.GetString("PROP_DISPNORM", resourceCulture);
            }
        }
        
        internal static string PROP_DISPTOUTCH {
            get {
                return ResourceManager.GetString("PROP_DISPTOUTCH", resourceCulture);
            }
        }
        
        internal static string PROP_DRIVER {
            get {
                return ResourceManager.GetString("PROP_DRIVER", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLE_AH {
            get {
                return ResourceManager.GetString("PROP_ENABLE_AH", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLE_AHH {
            get {
                return ResourceManager.GetString("PROP_ENABLE_AHH", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLE_AL {
            get {
                return ResourceManager.GetString("PROP_ENABLE_AL", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLE_ALL {
            get {
                return ResourceManager.GetString("PROP_ENABLE_ALL", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLE_H {
            get {
                return ResourceManager.GetString("PROP_ENABLE_H", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLE_HH {
            get {
                return ResourceManager.GetString("PROP_ENABLE_HH", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLE_L {
            get {
                return ResourceManager.GetString("PROP_ENABLE_L", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLE_LL {
            get {
                return ResourceManager.GetString("PROP_ENABLE_LL", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLECHGSCRNBIT {
            get {
                return ResourceManager.GetString("PROP_ENABLECHGSCRNBIT", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLECHGSCRNEX {
            get {
                return ResourceManager.GetString("PROP_ENABLECHGSCRNEX", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLECHGSCRNTERM {
            get {
                return ResourceManager.GetString("PROP_ENABLECHGSCRNTERM", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLECHGSCRNTIME {
            get {
                return ResourceManager.GetString("PROP_ENABLECHGSCRNTIME", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLEILOCK {
            get {
                return ResourceManager.GetString("PROP_ENABLEILOCK", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLEINPUT {
            get {
                return ResourceManager.GetString("PROP_ENABLEINPUT", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLELAMP {
            get {
                return ResourceManager.GetString("PROP_ENABLELAMP", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLEPOPUP {
            get {
                return ResourceManager.GetString("PROP_ENABLEPOPUP", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLERANGE {
            get {
                return ResourceManager.GetString("PROP_ENABLERANGE", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLESCALE {
            get {
                return ResourceManager.GetString("PROP_ENABLESCALE", resourceCulture);
            }
        }
        
        internal static string PROP_ENABLESWITCH {
            get {
                return ResourceManager.GetString("PROP_ENABLESWITCH", resourceCulture);
            }
        }
        
        internal static string PROP_FIGURE_TABLE {
            get {
                return ResourceManager.GetString("PROP_FIGURE_TABLE", resourceCulture);
            }
        }
        
        internal static string PROP_FIGURE_VALUE {
            get {
                return ResourceManager.GetString("PROP_FIGURE_VALUE", resourceCulture);
            }
        }
        
        internal static string PROP_FILLCOLOR {
            get {
                return ResourceManager.GetString("PROP_FILLCOLOR", resourceCulture);
            }
        }
        
        internal static string PROP_FIXEDPOINT {
            get {
                return ResourceManager.GetString("PROP_FIXEDPOINT", resourceCulture);
            }
        }
        
        internal static string PROP_FOLLOWGRID {
            get {
                return ResourceManager.GetString("PROP_FOLLOWGRID", resourceCulture);
            }
        }
        
        internal static string PROP_FONT {
            get {
                return ResourceManager.GetString("PROP_FONT", resourceCulture);
            }
        }
        
        internal static string PROP_FORECOLOR {
            get {
                return ResourceManager.GetString("PROP_FORECOLOR", resourceCulture);
            }
        }
        
        internal static string PROP_FRAMEACT {
            get {
                return ResourceManager.GetString("PROP_FRAMEACT", resourceCulture);
            }
        }
        
        internal static string PROP_FRAMECHGACT {
            get {
                return ResourceManager.GetString("PROP_FRAMECHGACT", resourceCulture);
            }
        }
        
        internal static string PROP_FRAMECHGACTINIT {
            get {
                return ResourceManager.GetString("PROP_FRAMECHGACTINIT", resourceCulture);
            }
        }
        
        internal static string PROP_FRAMESCALE {
            get {
                return ResourceManager.GetString("PROP_FRAMESCALE", resourceCulture);
            }
        }
        
        internal static string PROP_FRAMETYPE {
            get {
                return ResourceManager.GetString("PROP_FRAMETYPE", resourceCulture);
            }
        }
        
        internal static string PROP_GRIDCOLOR {
            get {
                return ResourceManager.GetString("PROP_GRIDCOLOR", resourceCulture);
            }
        }
        
        internal static string PROP_GRIDSIZE {
            get {
                return ResourceManager.GetString("PROP_GRIDSIZE", resourceCulture);
            }
        }
        
        internal static string PROP_H {
            get {
                return ResourceManager.GetString("PROP_H", resourceCulture);
            }
        }
        
        internal static string PROP_HH {
            get {
                return ResourceManager.GetString("PROP_HH", resourceCulture);
            }
        }
        
        internal static string PROP_HTTPPROTO {
            get {
                return ResourceManager.GetString("PROP_HTTPPROTO", resourceCulture);
            }
        }
        
        internal static string PROP_ID {
            get {
                return ResourceManager.GetString("PROP_ID", resourceCulture);
            }
        }
        
        internal static string PROP_IGNOREOF {
            get {
                return ResourceManager.GetString("PROP_IGNOREOF", resourceCulture);
            }
        }
        
        internal static string PROP_ILOCKADDR {
            get {
                return ResourceManager.GetString("PROP_ILOCKADDR", resourceCulture);
            }
        }
        
        internal static string PROP_ILOCKCOND {
            get {
                return ResourceManager.GetString("PROP_ILOCKCOND", resourceCulture);
            }
        }
        
        internal static string PROP_IMAGE {
            get {
                return ResourceManager.GetString("PROP_IMAGE", resourceCulture);
            }
        }
        
        internal static string PROP_INTERVAL {
            get {
                return ResourceManager.GetString("PROP_INTERVAL", resourceCulture);
            }
        }
        
        internal static string PROP_INTERVALDEVICE {
            get {
                return ResourceManager.GetString("PROP_INTERVALDEVICE", resourceCulture);
            }
        }
        
        internal static string PROP_INTERVALPLC {
            get {
                return ResourceManager.GetString("PROP_INTERVALPLC", resourceCulture);
            }
        }
        
        internal static string PROP_L {
            get {
                return ResourceManager.GetString("PROP_L", resourceCulture);
            }
        }
        
        internal static string PROP_LASTUPDATE {
            get {
                return ResourceManager.GetString("PROP_LASTUPDATE", resourceCulture);
            }
        }
        
        internal static string PROP_LEVEL {
            get {
                return ResourceManager.GetString("PROP_LEVEL", resourceCulture);
            }
        }
        
        internal static string PROP_LIMMIT {
            get {
                return ResourceManager.GetString("PROP_LIMMIT", resourceCulture);
            }
        }
        
        internal static string PROP_LINECOLOR {
            get {
                return ResourceManager.GetString("PROP_LINECOLOR", resourceCulture);
            }
        }
        
        internal static string PROP_LINESIZE {
            get {
                return ResourceManager.GetString("PROP_LINESIZE", resourceCulture);
            }
        }
        
        internal static string PROP_LL {
            get {
                return ResourceManager.GetString("PROP_LL", resourceCulture);
            }
        }
        
        internal static string PROP_LOCATION {
            get {
                return ResourceManager.GetString("PROP_LOCATION", resourceCulture);
            }
        }
        
        internal static string PROP_MAX {
            get {
                return ResourceManager.GetString("PROP_MAX", resourceCulture);
            }
        }
        
        internal static string PROP_MIN {
            get {
                return ResourceManager.GetString("PROP_MIN", resourceCulture);
            }
        }
        
        internal static string PROP_MODEL {
            get {
                return ResourceManager.GetString("PROP_MODEL", resourceCulture);
            }
        }
        
        internal static string PROP_MONADDR {
            get {
                return ResourceManager.GetString("PROP_MONADDR", resourceCulture);
            }
        }
        
        internal static string PROP_MONITORTYPE {
            get {
                return ResourceManager.GetString("PROP_MONITORTYPE", resourceCulture);
            }
        }
        
        internal static string PROP_MOUNT {
            get {
                return ResourceManager.GetString("PROP_MOUNT", resourceCulture);
            }
        }
        
        internal static string PROP_NAME {
            get {
                return ResourceManager.GetString("PROP_NAME", resourceCulture);
            }
        }
        
        internal static string PROP_NEXTSCRN {
            get {
                return ResourceManager.GetString("PROP_NEXTSCRN", resourceCulture);
            }
        }
        
        internal static string PROP_OFFDELAY {
            get {
                return ResourceManager.GetString("PROP_OFFDELAY", resourceCulture);
            }
        }
        
        internal static string PROP_OFFSET {
            get {
                return ResourceManager.GetString("PROP_OFFSET", resourceCulture);
            }
        }
        
        internal static string PROP_ONDELAY {
            get {
                return ResourceManager.GetString("PROP_ONDELAY", resourceCulture);
            }
        }
        
        internal static string PROP_PARTSFIGURE {
            get {
                return ResourceManager.GetString("PROP_PARTSFIGURE", resourceCulture);
            }
        }
        
        internal static string PROP_PICTBL {
            get {
                return ResourceManager.GetString("PROP_PICTBL", resourceCulture);
            }
        }
        
        internal static string PROP_PICTEXT {
            get {
                return ResourceManager.GetString("PROP_PICTEXT", resourceCulture);
            }
        }
        
        internal static string PROP_POPUPLOC {
            get {
                return ResourceManager.GetString("PROP_POPUPLOC", resourceCulture);
            }
        }
        
        internal static string PROP_POPUPSCRN {
            get {
                return ResourceManager.GetString("PROP_POPUPSCRN", resourceCulture);
            }
        }
        
        internal static string PROP_PRJID {
            get {
                return ResourceManager.GetString("PROP_PRJID", resourceCulture);
            }
        }
        
        internal static string PROP_PRJLANG {
            get {
                return ResourceManager.GetString("PROP_PRJLANG", resourceCulture);
            }
        }
        
        internal static string PROP_R {
            get {
                return ResourceManager.GetString("PROP_R", resourceCulture);
            }
        }
        
        internal static string PROP_R1 {
            get {
                return ResourceManager.GetString("PROP_R1", resourceCulture);
            }
        }
        
        internal static string PROP_RATIO {
            get {
                return ResourceManager.GetString("PROP_RATIO", resourceCulture);
            }
        }
        
        internal static string PROP_RB {
            get {
                return ResourceManager.GetString("PROP_RB", resourceCulture);
            }
        }
        
        internal static string PROP_SB {
            get {
                return ResourceManager.GetString("PROP_SB", resourceCulture);
            }
        }
        
        internal static string PROP_SCACTIONTYPE {
            get {
                return ResourceManager.GetString("PROP_SCACTIONTYPE", resourceCulture);
            }
        }
        
        internal static string PROP_SCALECOFF {
            get {
                return ResourceManager.GetString("PROP_SCALECOFF", resourceCulture);
            }
        }
        
        internal static string PROP_SCALETYPE {
            get {
                return ResourceManager.GetString("PROP_SCALETYPE", resourceCulture);
            }
        }
        
        internal static string PROP_SCRNSYNC {
            get {
                return ResourceManager.GetString("PROP_SCRNSYNC", resourceCulture);
            }
        }
        
        internal static string PROP_SCRNTERM {
            get {
                return ResourceManager.GetString("PROP_SCRNTERM", resourceCulture);
            }
        }
        
        internal static string PROP_SCRNTYPE {
            get {
                return ResourceManager.GetString("PROP_SCRNTYPE", resourceCulture);
            }
        }
        
        internal static string PROP_SCRSIZE {
            get {
                return ResourceManager.GetString("PROP_SCRSIZE", resourceCulture);
            }
        }
        
        internal static string PROP_SHOWGRID {
            get {
                return ResourceManager.GetString("PROP_SHOWGRID", resourceCulture);
            }
        }
        
        internal static string PROP_SIZE {
            get {
                return ResourceManager.GetString("PROP_SIZE", resourceCulture);
            }
        }
        
        internal static string PROP_SLAVENO {
            get {
                return ResourceManager.GetString("PROP_SLAVENO", resourceCulture);
            }
        }
        
        internal static string PROP_SRC {
            get {
                return ResourceManager.GetString("PROP_SRC", resourceCulture);
            }
        }
        
        internal static string PROP_SRCADDR {
            get {
                return ResourceManager.GetString("PROP_SRCADDR", resourceCulture);
            }
        }
        
        internal static string PROP_STATECONDITION {
            get {
                return ResourceManager.GetString("PROP_STATECONDITION", resourceCulture);
            }
        }
        
        internal static string PROP_SWACTTYPE {
            get {
                return ResourceManager.GetString("PROP_SWACTTYPE", resourceCulture);
            }
        }
        
        internal static string PROP_SWITCHACTION {
            get {
                return ResourceManager.GetString("PROP_SWITCHACTION", resourceCulture);
            }
        }
        
        internal static string PROP_TARGET {
            get {
                return ResourceManager.GetString("PROP_TARGET", resourceCulture);
            }
        }
        
        internal static string PROP_TEXT {
            get {
                return ResourceManager.GetString("PROP_TEXT", resourceCulture);
            }
        }
        
        internal static string PROP_TEXTALIGN {
            get {
                return ResourceManager.GetString("PROP_TEXTALIGN", resourceCulture);
            }
        }
        
        internal static string PROP_TEXTTABLE {
            get {
                return ResourceManager.GetString("PROP_TEXTTABLE", resourceCulture);
            }
        }
        
        internal static string PROP_TGTFRAME {
            get {
                return ResourceManager.GetString("PROP_TGTFRAME", resourceCulture);
            }
        }
        
        internal static string PROP_TGTSCREEN {
            get {
                return ResourceManager.GetString("PROP_TGTSCREEN", resourceCulture);
            }
        }
        
        internal static string PROP_TGTURL {
            get {
                return ResourceManager.GetString("PROP_TGTURL", resourceCulture);
            }
        }
        
        internal static string PROP_TIMETRG {
            get {
                return ResourceManager.GetString("PROP_TIMETRG", resourceCulture);
            }
        }
        
        internal static string PROP_TRGADDR {
            get {
                return ResourceManager.GetString("PROP_TRGADDR", resourceCulture);
            }
        }
        
        internal static string PROP_TRGTADDR {
            get {
                return ResourceManager.GetString("PROP_TRGTADDR", resourceCulture);
            }
        }
        
        internal static string PROP_TRGTIME {
            get {
                return ResourceManager.GetString("PROP_TRGTIME", resourceCulture);
            }
        }
        
        internal static string PROP_TRGTOFF {
            get {
                return ResourceManager.GetString("PROP_TRGTOFF", resourceCulture);
            }
        }
        
        internal static string PROP_TRIGGER_ACTION {
            get {
                return ResourceManager.GetString("PROP_TRIGGER_ACTION", resourceCulture);
            }
        }
        
        internal static string PROP_TRIGGERS {
            get {
                return ResourceManager.GetString("PROP_TRIGGERS", resourceCulture);
            }
        }
        
        internal static string PROP_URI {
            get {
                return ResourceManager.GetString("PROP_URI", resourceCulture);
            }
        }
        
        internal static string PROP_VIEWPORT {
            get {
                return ResourceManager.GetString("PROP_VIEWPORT", resourceCulture);
            }
        }
        
        internal static string PROP_WDACTTYPE {
            get {
                return ResourceManager.GetString("PROP_WDACTTYPE", resourceCulture);
            }
        }
        
        internal static string PROP_WRITEVAL {
            get {
                return ResourceManager.GetString("PROP_WRITEVAL", resourceCulture);
            }
        }
        
        internal static string PROP_ZB {
            get {
                return ResourceManager.GetString("PROP_ZB", resourceCulture);
            }
        }
        
        internal static string PROP_ZR {
            get {
                return ResourceManager.GetString("PROP_ZR", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPFrame {
            get {
                return ResourceManager.GetString("PTYPE_RGPFrame", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPGauge {
            get {
                return ResourceManager.GetString("PTYPE_RGPGauge", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPLampSwitch {
            get {
                return ResourceManager.GetString("PTYPE_RGPLampSwitch", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPNumericDisplay {
            get {
                return ResourceManager.GetString("PTYPE_RGPNumericDisplay", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPPartsGroup {
            get {
                return ResourceManager.GetString("PTYPE_RGPPartsGroup", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPShapeCircle {
            get {
                return ResourceManager.GetString("PTYPE_RGPShapeCircle", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPShapeLine {
            get {
                return ResourceManager.GetString("PTYPE_RGPShapeLine", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPShapePath {
            get {
                return ResourceManager.GetString("PTYPE_RGPShapePath", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPShapePicture {
            get {
                return ResourceManager.GetString("PTYPE_RGPShapePicture", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPShapeRect {
            get {
                return ResourceManager.GetString("PTYPE_RGPShapeRect", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPShapeText {
            get {
                return ResourceManager.GetString("PTYPE_RGPShapeText", resourceCulture);
            }
        }
        
        internal static string PTYPE_RGPTextList {
            get {
                return ResourceManager.GetString("PTYPE_RGPTextList", resourceCulture);
            }
        }
        
        internal static string SCALE_TYPE_FIXED_POINT {
            get {
                return ResourceManager.GetString("SCALE_TYPE_FIXED_POINT", resourceCulture);
            }
        }
        
        internal static string SCALE_TYPE_OFFSET_GAIN {
            get {
                return ResourceManager.GetString("SCALE_TYPE_OFFSET_GAIN", resourceCulture);
            }
        }
        
        internal static string SCALE_TYPE_ZERO_SPAN {
            get {
                return ResourceManager.GetString("SCALE_TYPE_ZERO_SPAN", resourceCulture);
            }
        }
        
        internal static string SYMC_ALWAYSOFF {
            get {
                return ResourceManager.GetString("SYMC_ALWAYSOFF", resourceCulture);
            }
        }
        
        internal static string SYMC_ALWAYSON {
            get {
                return ResourceManager.GetString("SYMC_ALWAYSON", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER {
            get {
                return ResourceManager.GetString("SYMC_COUNTER", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER00 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER00", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER01 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER01", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER02 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER02", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER03 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER03", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER04 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER04", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER05 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER05", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER06 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER06", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER07 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER07", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER08 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER08", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER09 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER09", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER10 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER10", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER11 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER11", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER12 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER12", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER13 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER13", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER14 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER14", resourceCulture);
            }
        }
        
        internal static string SYMC_COUNTER15 {
            get {
                return ResourceManager.GetString("SYMC_COUNTER15", resourceCulture);
            }
        }
        
        internal static string SYMC_REBOOT {
            get {
                return ResourceManager.GetString("SYMC_REBOOT", resourceCulture);
            }
        }
        
        internal static string SYMC_SHUTDOUN {
            get {
                return ResourceManager.GetString("SYMC_SHUTDOUN", resourceCulture);
            }
        }
        
        internal static string TXT_ACCTYPE {
            get {
                return ResourceManager.GetString("TXT_ACCTYPE", resourceCulture);
            }
        }
        
        internal static string TXT_ALLBIT_OFF {
            get {
                return ResourceManager.GetString("TXT_ALLBIT_OFF", resourceCulture);
            }
        }
        
        internal static string TXT_Application {
            get {
                return ResourceManager.GetString("TXT_Application", resourceCulture);
            }
        }
        
        internal static string TXT_BIT_OPE {
            get {
                return ResourceManager.GetString("TXT_BIT_OPE", resourceCulture);
            }
        }
        
        internal static string TXT_BIT_PTRN {
            get {
                return ResourceManager.GetString("TXT_BIT_PTRN", resourceCulture);
            }
        }
        
        internal static string TXT_CALL_CGI {
            get {
                return ResourceManager.GetString("TXT_CALL_CGI", resourceCulture);
            }
        }
        
        internal static string TXT_CHG_DLG {
            get {
                return ResourceManager.GetString("TXT_CHG_DLG", resourceCulture);
            }
        }
        
        internal static string TXT_CHG_SCRN {
            get {
                return ResourceManager.GetString("TXT_CHG_SCRN", resourceCulture);
            }
        }
        
        internal static string TXT_CHG_SUB {
            get {
                return ResourceManager.GetString("TXT_CHG_SUB", resourceCulture);
            }
        }
        
        internal static string TXT_CHGSCRN_DEFAULT {
            get {
                return ResourceManager.GetString("TXT_CHGSCRN_DEFAULT", resourceCulture);
            }
        }
        
        internal static string TXT_CLOSE_DLG {
            get {
                return ResourceManager.GetString("TXT_CLOSE_DLG", resourceCulture);
            }
        }
        
        internal static string TXT_COMMENT {
            get {
                return ResourceManager.GetString("TXT_COMMENT", resourceCulture);
            }
        }
        
        internal static string TXT_COMMON_NAME {
            get {
                return ResourceManager.GetString("TXT_COMMON_NAME", resourceCulture);
            }
        }
        
        internal static string TXT_COMN_NAME {
            get {
                return ResourceManager.GetString("TXT_COMN_NAME", resourceCulture);
            }
        }
        
        internal static string TXT_DEV_ADDR_COLLECTION_EDITOR {
            get {
                return ResourceManager.GetString("TXT_DEV_ADDR_COLLECTION_EDITOR", resourceCulture);
            }
        }
        
        internal static string TXT_DEVADDR {
            get {
                return ResourceManager.GetString("TXT_DEVADDR", resourceCulture);
            }
        }
        
        internal static string TXT_Deviceis {
            get {
                return ResourceManager.GetString("TXT_Deviceis", resourceCulture);
            }
        }
        
        internal static string TXT_DISP_COLLECTION_EDITOR {
            get {
                return ResourceManager.GetString("TXT_DISP_COLLECTION_EDITOR", resourceCulture);
            }
        }
        
        internal static string TXT_EXP {
            get {
                return ResourceManager.GetString("TXT_EXP", resourceCulture);
            }
        }
        
        internal static string TXT_FCLOSE_DEFAULT {
            get {
                return ResourceManager.GetString("TXT_FCLOSE_DEFAULT", resourceCulture);
            }
        }
        
        internal static string TXT_FOPEN_DEFAULT {
            get {
                return ResourceManager.GetString("TXT_FOPEN_DEFAULT", resourceCulture);
            }
        }
        
        internal static string TXT_IMG {
            get {
                return ResourceManager.GetString("TXT_IMG", resourceCulture);
            }
        }
        
        internal static string TXT_LONGNAME {
            get {
                return ResourceManager.GetString("TXT_LONGNAME", resourceCulture);
            }
        }
        
        internal static string TXT_NEW_PROJECT {
            get {
                return ResourceManager.GetString("TXT_NEW_PROJECT", resourceCulture);
            }
        }
        
        internal static string TXT_PASSWORD {
            get {
                return ResourceManager.GetString("TXT_PASSWORD", resourceCulture);
            }
        }
        
        internal static string TXT_SCR_BASE {
            get {
                return ResourceManager.GetString("TXT_SCR_BASE", resourceCulture);
            }
        }
        
        internal static string TXT_SCR_POP {
            get {
                return ResourceManager.GetString("TXT_SCR_POP", resourceCulture);
            }
        }
        
        internal static string TXT_SCR_SUB {
            get {
                return ResourceManager.GetString("TXT_SCR_SUB", resourceCulture);
            }
        }
        
        internal static string TXT_SCR_SUB_DLG {
            get {
                return ResourceManager.GetString("TXT_SCR_SUB_DLG", resourceCulture);
            }
        }
        
        internal static string TXT_SCR_SUB_SUB {
            get {
                return ResourceManager.GetString("TXT_SCR_SUB_SUB", resourceCulture);
            }
        }
        
        internal static string TXT_Screens {
            get {
                return ResourceManager.GetString("TXT_Screens", resourceCulture);
            }
        }
        
        internal static string TXT_SECLEVEL {
            get {
                return ResourceManager.GetString("TXT_SECLEVEL", resourceCulture);
            }
        }
        
        internal static string TXT_SHOWDLG_DEFAULT {
            get {
                return ResourceManager.GetString("TXT_SHOWDLG_DEFAULT", resourceCulture);
            }
        }
        
        internal static string TXT_SLAVE {
            get {
                return ResourceManager.GetString("TXT_SLAVE", resourceCulture);
            }
        }
        
        internal static string TXT_SMBLNAME {
            get {
                return ResourceManager.GetString("TXT_SMBLNAME", resourceCulture);
            }
        }
        
        internal static string TXT_STR_TABLE_NO {
            get {
                return ResourceManager.GetString("TXT_STR_TABLE_NO", resourceCulture);
            }
        }
        
        internal static string TXT_STR_TABLE_TEXT {
            get {
                return ResourceManager.GetString("TXT_STR_TABLE_TEXT", resourceCulture);
            }
        }
        
        internal static string TXT_SW_NORM {
            get {
                return ResourceManager.GetString("TXT_SW_NORM", resourceCulture);
            }
        }
        
        internal static string TXT_SW_PSED {
            get {
                return ResourceManager.GetString("TXT_SW_PSED", resourceCulture);
            }
        }
        
        internal static string TXT_USERNAME {
            get {
                return ResourceManager.GetString("TXT_USERNAME", resourceCulture);
            }
        }
        
        internal static string TXT_WORD_OPE {
            get {
                return ResourceManager.GetString("TXT_WORD_OPE", resourceCulture);
            }
        }
        
        internal static string TXT_WORD_VAL0 {
            get {
                return ResourceManager.GetString("TXT_WORD_VAL0", resourceCulture);
            }
        }
        
        internal static string TXT_xBIT_ON0 {
            get {
                return ResourceManager.GetString("TXT_xBIT_ON0", resourceCulture);
            }
        }
        
        internal static string W_NotFoundDevice {
            get {
                return ResourceManager.GetString("W_NotFoundDevice", resourceCulture);
            }
        }
        
        internal static string W_NotFoundSymbol {
            get {
                return ResourceManager.GetString("W_NotFoundSymbol", resourceCulture);
            }
        }
        
        internal static string WRN_DUP_PICT {
            get {
                return ResourceManager.GetString("WRN_DUP_PICT", resourceCulture);
            }
        }
        
        internal static string WRN_HL_INVALID_SEQ {
            get {
                return ResourceManager.GetString("WRN_HL_INVALID_SEQ", resourceCulture);
            }
        }
    }
}
