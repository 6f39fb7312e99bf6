namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、現在のスレッドのカレント カルチャをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AUTO_LOGOFF_WINDOW_0001 {
            get {
                return ResourceManager.GetString("AUTO_LOGOFF_WINDOW_0001", resourceCulture);
            }
        }
        
        public static string CAL_0001 {
            get {
                return ResourceManager.GetString("CAL_0001", resourceCulture);
            }
        }
        
        public static string CAL_0002 {
            get {
                return ResourceManager.GetString("CAL_0002", resourceCulture);
            }
        }
        
        public static string CAL_0003 {
            get {
                return ResourceManager.GetString("CAL_0003", resourceCulture);
            }
        }
        
        public static string CAL_0004 {
            get {
                return ResourceManager.GetString("CAL_0004", resourceCulture);
            }
        }
        
        public static string CAL_0005 {
            get {
                return ResourceManager.GetString("CAL_0005", resourceCulture);
            }
        }
        
        public static string CAL_0006 {
            get {
                return ResourceManager.GetString("CAL_0006", resourceCulture);
            }
        }
        
        public static string CAL_0009 {
            get {
                return ResourceManager.GetString("CAL_0009", resourceCulture);
            }
        }
        
        public static string COMMON_0005 {
            get {
                return ResourceManager.GetString("COMMON_0005", resourceCulture);
            }
        }
        
        public static string COMMON_0006 {
            get {
                return ResourceManager.GetString("COMMON_0006", resourceCulture);
            }
        }
        
        public static string COMMON_0008 {
            get {
                return ResourceManager.GetString("COMMON_0008", resourceCulture);
            }
        }
        
        public static string COMMON_0009 {
            get {
                return ResourceManager.GetString("COMMON_0009", resourceCulture);
            }
        }
        
        public static string COMMON_0010 {
            get {
                return ResourceManager.GetString("COMMON_0010", resourceCulture);
            }
        }
        
        public static string COMMON_0011 {
            get {
                return ResourceManager.GetString("COMMON_0011", resourceCulture);
            }
        }
        
        public static string COMMON_0013 {
            get {
                return ResourceManager.GetString("COMMON_0013", resourceCulture);
            }
        }
        
        public static string COMMON_0014 {
            get {
                return ResourceManager.GetString("COMMON_0014", resourceCulture);
            }
        }
        
        public static string COMMON_0015 {
            get {
                return ResourceManager.GetString("COMMON_0015", resourceCulture);
            }
        }
        
        public static string COMMON_0016 {
            get {
                return ResourceManager.GetString("COMMON_0016", resourceCulture);
            }
        }
        
        public static string HDD_SLEEP_0001 {
            get {
                return ResourceManager.GetString("HDD_SLEEP_0001", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_WINDOW_0003 {
            get {
                return ResourceManager.GetString("NOTIFICATION_WINDOW_0003", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_WINDOW_ALARM {
            get {
                return ResourceManager.GetString("NOTIFICATION_WINDOW_ALARM", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_WINDOW_AUTO_CLOSE {
            get {
                return ResourceManager.GetString("NOTIFICATION_WINDOW_AUTO_CLOSE", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_WINDOW_EVENT {
            get {
                return ResourceManager.GetString("NOTIFICATION_WINDOW_EVENT", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_WINDOW_PERFORMANCE {
            get {
                return ResourceManager.GetString("NOTIFICATION_WINDOW_PERFORMANCE", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_MAXIMIZE {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_MAXIMIZE", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_MINIMIZE {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_MINIMIZE", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_RECSTART {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_RECSTART", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_RECSTOP {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_RECSTOP", resourceCulture);
            }
        }
        
        public static string SEARCH_LIST_VIEW_001 {
            get {
                return ResourceManager.GetString("SEARCH_LIST_VIEW_001", resourceCulture);
            }
        }
        
        public static string SEARCH_LIST_VIEW_002 {
            get {
                return ResourceManager.GetString("SEARCH_LIST_VIEW_002", resourceCulture);
            }
        }
        
        public static string SEARCH_LIST_VIEW_003 {
            get {
                return ResourceManager.GetString("SEARCH_LIST_VIEW_003", resourceCulture);
            }
        }
        
        public static string SSL_OFF_MESSAGE {
            get {
                return ResourceManager.GetString("SSL_OFF_MESSAGE", resourceCulture);
            }
        }
        
        public static string STATUS_ABORT {
            get {
                return ResourceManager.GetString("STATUS_ABORT", resourceCulture);
            }
        }
        
        public static string STATUS_CANCELED {
            get {
                return ResourceManager.GetString("STATUS_CANCELED", resourceCulture);
            }
        }
        
        public static string STATUS_COMPLETE {
            get {
                return ResourceManager.GetString("STATUS_COMPLETE", resourceCulture);
            }
        }
        
        public static string STATUS_TRUNCATION {
            get {
                return ResourceManager.GetString("STATUS_TRUNCATION", resourceCulture);
            }
        }
        
        public static string STR_FMWINDOW_TITLE {
            get {
                return ResourceManager.GetString("STR_FMWINDOW_TITLE", resourceCulture);
            }
        }
        
        public static string TAB_LIVE_0001 {
            get {
                return ResourceManager.GetString("TAB_LIVE_0001", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0001 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0001", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0001_0001 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0001_0001", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0002 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0002", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0003 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0003", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0004 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0004", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0005 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0005", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0006 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0006", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0007 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0007", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0008 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0008", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0009 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0009", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0010 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0010", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0011 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0011", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0012 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0012", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0013 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0013", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0003_0014 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0003_0014", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0006_0003_0001 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0006_0003_0001", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0002_0006_0003_0002 {
            get {
                return ResourceManager.GetString("TAB_OPE_0002_0006_0003_0002", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0003_0008 {
            get {
                return ResourceManager.GetString("TAB_OPE_0003_0008", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0001 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0001", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0002 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0002", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0003 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0003", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0004 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0004", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0005 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0005", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0006 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0006", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0007 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0007", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0008 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0008", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0009 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0009", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0010 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0010", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0011 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0011", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0012 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0012", resourceCulture);
            }
        }
        
        public static string TAB_OPE_0004_0016 {
            get {
                return ResourceManager.GetString("TAB_OPE_0004_0016", resourceCulture);
            }
        }
        
        public static string TAB_SEARCH_0003_0019 {
            get {
                return ResourceManager.GetString("TAB_SEARCH_0003_0019", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0001_001 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0001_001", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0001_002 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0001_002", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0001_003 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0001_003", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0001_004 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0001_004", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0001_005 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0001_005", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0001_006 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0001_006", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0002_001 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0002_001", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0002_004 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0002_004", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0002_005 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0002_005", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0002_006 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0002_006", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0002_007 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0002_007", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0002_008 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0002_008", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0002_009 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0002_009", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0002_010 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0002_010", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0004_001 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0004_001", resourceCulture);
            }
        }
        
        public static string TAB_SET_0002_0005_001 {
            get {
                return ResourceManager.GetString("TAB_SET_0002_0005_001", resourceCulture);
            }
        }
        
        public static string TAB_SET_0003_0003_0011 {
            get {
                return ResourceManager.GetString("TAB_SET_0003_0003_0011", resourceCulture);
            }
        }
        
        public static string TAB_SET_0003_0003_0017 {
            get {
                return ResourceManager.GetString("TAB_SET_0003_0003_0017", resourceCulture);
            }
        }
        
        public static string TAB_SET_0003_0003_0018 {
            get {
                return ResourceManager.GetString("TAB_SET_0003_0003_0018", resourceCulture);
            }
        }
        
        public static string TAB_SET_0005_0001 {
            get {
                return ResourceManager.GetString("TAB_SET_0005_0001", resourceCulture);
            }
        }
        
        public static string TAB_SET_0005_0002 {
            get {
                return ResourceManager.GetString("TAB_SET_0005_0002", resourceCulture);
            }
        }
        
        public static string TAB_SET_0005_0003 {
            get {
                return ResourceManager.GetString("TAB_SET_0005_0003", resourceCulture);
            }
        }
        
        public static string TAB_SET_0006_0001 {
            get {
                return ResourceManager.GetString("TAB_SET_0006_0001", resourceCulture);
            }
        }
        
        public static string TAB_SET_COMMON_0003 {
            get {
                return ResourceManager.GetString("TAB_SET_COMMON_0003", resourceCulture);
            }
        }
    }
}
