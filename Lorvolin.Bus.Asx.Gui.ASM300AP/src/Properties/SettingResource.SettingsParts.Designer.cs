namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingResource {
        
        public static string EQUIPMENT_DIV_CAMERA {
            get {
                return ResourceManager.GetString("EQUIPMENT_DIV_CAMERA", resourceCulture);
            }
        }
        
        public static string EQUIPMENT_DIV_DECODER {
            get {
                return ResourceManager.GetString("EQUIPMENT_DIV_DECODER", resourceCulture);
            }
        }
        
        public static string EQUIPMENT_DIV_ENCODER {
            get {
                return ResourceManager.GetString("EQUIPMENT_DIV_ENCODER", resourceCulture);
            }
        }
        
        public static string EQUIPMENT_DIV_MIC {
            get {
                return ResourceManager.GetString("EQUIPMENT_DIV_MIC", resourceCulture);
            }
        }
        
        public static string EQUIPMENT_DIV_RECORDER {
            get {
                return ResourceManager.GetString("EQUIPMENT_DIV_RECORDER", resourceCulture);
            }
        }
        
        public static string EQUIPMENT_PROGRESS_VIEW_0003 {
            get {
                return ResourceManager.GetString("EQUIPMENT_PROGRESS_VIEW_0003", resourceCulture);
            }
        }
        
        public static string EXTERNAL_SETTING_PART_0002 {
            get {
                return ResourceManager.GetString("EXTERNAL_SETTING_PART_0002", resourceCulture);
            }
        }
        
        public static string GROUP_SETTING_PART_0019 {
            get {
                return ResourceManager.GetString("GROUP_SETTING_PART_0019", resourceCulture);
            }
        }
        
        public static string INDIVIDUAL_GROUP_SETTING_0002 {
            get {
                return ResourceManager.GetString("INDIVIDUAL_GROUP_SETTING_0002", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0005 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0005", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0007 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0007", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0008 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0008", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0009 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0009", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0010 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0010", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0011 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0011", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0012 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0012", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0013 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0013", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0014 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0014", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0015 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0015", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0016 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0016", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0017 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0017", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0018 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0018", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_0019 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_0019", resourceCulture);
            }
        }
        
        public static string MAP_SEARCH {
            get {
                return ResourceManager.GetString("MAP_SEARCH", resourceCulture);
            }
        }
        
        public static string OPERATION_RIGHT_PANEL {
            get {
                return ResourceManager.GetString("OPERATION_RIGHT_PANEL", resourceCulture);
            }
        }
    }
}
