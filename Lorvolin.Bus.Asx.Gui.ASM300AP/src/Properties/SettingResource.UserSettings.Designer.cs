namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingResource {
        
        public static string SYSTEM_INNER_PC_MONITORING_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_0009", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_0010 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_0010", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_TOOLTIP_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_TOOLTIP_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_TOOLTIP_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_TOOLTIP_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_TOOLTIP_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_TOOLTIP_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_TOOLTIP_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_TOOLTIP_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_TOOLTIP_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_TOOLTIP_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_TOOLTIP_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_TOOLTIP_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_TOOLTIP_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_TOOLTIP_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PC_MONITORING_TOOLTIP_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PC_MONITORING_TOOLTIP_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PERFORMANCE_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PERFORMANCE_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PERFORMANCE_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PERFORMANCE_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PERFORMANCE_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PERFORMANCE_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PERFORMANCE_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PERFORMANCE_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PERFORMANCE_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PERFORMANCE_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_PERFORMANCE_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_PERFORMANCE_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TEXT_SETTING_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TEXT_SETTING_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TEXT_SETTING_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TEXT_SETTING_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TEXT_SETTING_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TEXT_SETTING_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TEXT_SETTING_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TEXT_SETTING_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TEXT_SETTING_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TEXT_SETTING_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TEXT_SETTING_MOR_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TEXT_SETTING_MOR_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TEXT_SETTING_MOR_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TEXT_SETTING_MOR_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TEXT_SETTING_MOR_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TEXT_SETTING_MOR_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TEXT_SETTING_MOR_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TEXT_SETTING_MOR_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0009", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0010 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0010", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0011 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0011", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0012 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0012", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_TIME_LINE_0013 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_TIME_LINE_0013", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0009", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0010 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0010", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0011 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0011", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_PART_0012 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_PART_0012", resourceCulture);
            }
        }
        
        public static string TIP_QUICKDOWNLOAD {
            get {
                return ResourceManager.GetString("TIP_QUICKDOWNLOAD", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0001 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0001", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0002 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0002", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0003 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0003", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0004 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0004", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0005 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0005", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0006 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0006", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0007 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0007", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0008 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0008", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0009 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0009", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0010 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0010", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0011 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0011", resourceCulture);
            }
        }
        
        public static string USER_INNER_ADMIN_0012 {
            get {
                return ResourceManager.GetString("USER_INNER_ADMIN_0012", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0001 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0001", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0002 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0002", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0003 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0003", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0004 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0004", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0005 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0005", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0006 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0006", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0007 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0007", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0008 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0008", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0009 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0009", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0010 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0010", resourceCulture);
            }
        }
        
        public static string USER_INNER_BASIC_0011 {
            get {
                return ResourceManager.GetString("USER_INNER_BASIC_0011", resourceCulture);
            }
        }
        
        public static string USER_INNER_LEVEL_0001 {
            get {
                return ResourceManager.GetString("USER_INNER_LEVEL_0001", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0001 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0001", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0002 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0002", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0003 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0003", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0004 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0004", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0005 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0005", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0006 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0006", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0007 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0007", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0008 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0008", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0009 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0009", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0010 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0010", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0010_0001 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0010_0001", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0011 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0011", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0011_0001 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0011_0001", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0012 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0012", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0012_0001 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0012_0001", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0013 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0013", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0013_0001 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0013_0001", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0014 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0014", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0015 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0015", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0016 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0016", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0017 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0017", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0018 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0018", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0019 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0019", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0020 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0020", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0021 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0021", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0022 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0022", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0023 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0023", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0024 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0024", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0025 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0025", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0026 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0026", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0027 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0027", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0028 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0028", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0029 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0029", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0030 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0030", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0031 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0031", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0031_0001 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0031_0001", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0032 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0032", resourceCulture);
            }
        }
        
        public static string USER_INNER_REG_USER_0033 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0033", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0001 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0001", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0002 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0002", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0003 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0003", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0004 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0004", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0005 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0005", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0006 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0006", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0007 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0007", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0008 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0008", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0009 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0009", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0010 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0010", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0011 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0011", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0012 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0012", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0013 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0013", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0014 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0014", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0015 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0015", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0016 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0016", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0017 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0017", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0018 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0018", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0019 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0019", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0020 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0020", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0021 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0021", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0022 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0022", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0023 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0023", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0024 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0024", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0025 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0025", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0026 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0026", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0027 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0027", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0028 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0028", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0029 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0029", resourceCulture);
            }
        }
        
        public static string USER_LEVEL_CONTROL_0030 {
            get {
                return ResourceManager.GetString("USER_LEVEL_CONTROL_0030", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0001 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0001", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0002 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0002", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0003 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0003", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0004 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0004", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0005 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0005", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0006 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0006", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0007 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0007", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0008 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0008", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0009 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0009", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0010 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0010", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0011 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0011", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0012 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0012", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0013 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0013", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0014 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0014", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0015 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0015", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0016 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0016", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0017 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0017", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0018 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0018", resourceCulture);
            }
        }
        
        public static string USER_SETTING_PART_0019 {
            get {
                return ResourceManager.GetString("USER_SETTING_PART_0019", resourceCulture);
            }
        }
    }
}
