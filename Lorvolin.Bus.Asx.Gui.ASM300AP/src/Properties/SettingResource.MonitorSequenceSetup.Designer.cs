namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用してリソース ファイルから自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    public partial class SettingResource {
        
        /// <summary>
        ///   MAINTENANCE_SETTING_PART_0006 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAINTENANCE_SETTING_PART_0006 {
            get {
                return ResourceManager.GetString("MAINTENANCE_SETTING_PART_0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0001 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0002 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0003 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0003 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0004 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0004 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0005 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0005 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0006 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0006 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0007 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0007 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0008 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0008 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0009 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0009 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0010 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0010 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0011 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0011 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0012 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0012 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0013 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0013 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0014 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0014 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0015 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0015 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0016 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0016 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0017 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0017 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0018 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0018 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0019 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0019 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0020 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0020 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MAP_SETTING_PART_0021 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MAP_SETTING_PART_0021 {
            get {
                return ResourceManager.GetString("MAP_SETTING_PART_0021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0001 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0002 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0003 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0003 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0004 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0004 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0005 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0005 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0006 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0006 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0007 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0007 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0008 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0008 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0009 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0009 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0010 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0010 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0011 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0011 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0012 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0012 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_LIVE_MONITOR_0013 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_LIVE_MONITOR_0013 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_LIVE_MONITOR_0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_OPERATION_MONITOR_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_OPERATION_MONITOR_0001 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_OPERATION_MONITOR_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_OPERATION_MONITOR_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_OPERATION_MONITOR_0002 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_OPERATION_MONITOR_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_OPERATION_MONITOR_0003 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_OPERATION_MONITOR_0003 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_OPERATION_MONITOR_0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_OPERATION_MONITOR_0004 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_OPERATION_MONITOR_0004 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_OPERATION_MONITOR_0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_OPERATION_MONITOR_0005 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_OPERATION_MONITOR_0005 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_OPERATION_MONITOR_0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_OPERATION_MONITOR_0006 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_OPERATION_MONITOR_0006 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_OPERATION_MONITOR_0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_OPERATION_MONITOR_0007 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_OPERATION_MONITOR_0007 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_OPERATION_MONITOR_0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_OPERATION_MONITOR_0008 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_OPERATION_MONITOR_0008 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_OPERATION_MONITOR_0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_INNER_OPERATION_MONITOR_0009 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_INNER_OPERATION_MONITOR_0009 {
            get {
                return ResourceManager.GetString("MONITOR_INNER_OPERATION_MONITOR_0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_SETTING_PART_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_SETTING_PART_0001 {
            get {
                return ResourceManager.GetString("MONITOR_SETTING_PART_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MONITOR_SETTING_PART_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MONITOR_SETTING_PART_0002 {
            get {
                return ResourceManager.GetString("MONITOR_SETTING_PART_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_001 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_002 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_003 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_003 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_004 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_004 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_005 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_005 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_006 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_006 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_007 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_007 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_008 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_008 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_009 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_009 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_010 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_010 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_011 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_011 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_012 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_012 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_013 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_013 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_014 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_014 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_015 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_015 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_016 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_016 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_017 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_017 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_018 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_018 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_019 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_019 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_020 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_020 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_021 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_021 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_022 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_022 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLUGIN_REGISTER_PART_023 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PLUGIN_REGISTER_PART_023 {
            get {
                return ResourceManager.GetString("PLUGIN_REGISTER_PART_023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PTZ_PRESET_PART_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PTZ_PRESET_PART_0001 {
            get {
                return ResourceManager.GetString("PTZ_PRESET_PART_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PTZ_PRESET_PART_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PTZ_PRESET_PART_0002 {
            get {
                return ResourceManager.GetString("PTZ_PRESET_PART_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   QUICKDOWNLOAD_SELECT_FOLDER に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string QUICKDOWNLOAD_SELECT_FOLDER {
            get {
                return ResourceManager.GetString("QUICKDOWNLOAD_SELECT_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SELECT_FOLDER に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SELECT_FOLDER {
            get {
                return ResourceManager.GetString("SELECT_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0001 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0002 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0003 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0003 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0004 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0004 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0005 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0005 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0006 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0006 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0007 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0007 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0008 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0008 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0009 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0009 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0010 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0010 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0011 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0011 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0012 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0012 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0013 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0013 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0014 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0014 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0015 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0015 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0016 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0016 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0017 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0017 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0018 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0018 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0019 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0019 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0019_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0019_0001 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0019_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0020 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0020 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0021 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0021 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0022 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0022 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0023 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0023 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0024 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0024 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0025 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0025 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0025", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SEQUENCE_SETTING_PART_0026 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SEQUENCE_SETTING_PART_0026 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_PART_0026", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0001 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0002 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0003 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0003 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0004 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0004 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0005 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0005 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0006 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0006 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0007 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0007 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0008 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0008 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0009 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0009 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0010 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0010 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0011 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0011 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0012 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0012 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0013 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0013 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0014 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0014 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0015 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0015 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0016 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0016 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0017 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0017 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_0018 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_0018 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0001 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0002 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0003 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0003 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0004 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0004 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0005 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0005 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0006 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0006 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0007 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0007 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0008 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0008 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0009 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0009 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0010 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0010 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0011 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0011 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0012 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0012 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0013 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0013 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0014 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0014 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0015 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0015 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0016 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0016 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0017 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0017 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0018 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0018 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0019 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0019 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0020 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0020 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0021 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0021 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0022 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0022 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0023 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0023 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0024 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0024 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0025 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0025 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0025", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0026 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0026 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0026", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SETUP_SETTING_INNER_ADD_DEVICE_0027 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0027 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0027", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0003 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0004 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0005 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0006 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0007 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0008 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0009 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0010 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0010 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0011 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0011 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0011_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0011_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0011_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0011_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0011_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0011_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0011_0003 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0011_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0011_0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0011_0004 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0011_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0011_0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0011_0005 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0011_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0011_0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0012 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0012 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0012_0001 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0012_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0012_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0012_0002 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0012_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0012_0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0013 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0013 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0014 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0014 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0015 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0015 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0016 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0016 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0017 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0017 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0018 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0018 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SYSTEM_INNER_BASIC_0019 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SYSTEM_INNER_BASIC_0019 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_BASIC_0019", resourceCulture);
            }
        }
    }
}
