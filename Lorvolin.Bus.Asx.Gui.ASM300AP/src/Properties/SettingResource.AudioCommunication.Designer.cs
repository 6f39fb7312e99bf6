namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingResource {
        
        public static string ADVANCED_SETTING_INNER_SETUP_RECORDING_0064 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SETUP_RECORDING_0064", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SETUP_RECORDING_0065 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SETUP_RECORDING_0065", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_0001 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_0001", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_0004 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_0004", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_0005 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_0005", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_0006 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_0006", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_0007 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_0007", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_0008 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_0008", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0001 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0001", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0002 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0002", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0003 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0003", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0004 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0004", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0005 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0005", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0006 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0006", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0007 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0007", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0008 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0008", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0009 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0009", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0010 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0010", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0011 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0011", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0012 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0012", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0013 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0013", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0014 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0014", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0015 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0015", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_DEFAULT_NAME_0016 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_DEFAULT_NAME_0016", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_INNER_TITLE {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_INNER_TITLE", resourceCulture);
            }
        }
        
        public static string AICAMRA_SETTING_PART001 {
            get {
                return ResourceManager.GetString("AICAMRA_SETTING_PART001", resourceCulture);
            }
        }
        
        public static string ALL_ASCENDING_MENU_CONTEXT {
            get {
                return ResourceManager.GetString("ALL_ASCENDING_MENU_CONTEXT", resourceCulture);
            }
        }
        
        public static string ALL_DESCENDING_MENU_CONTEXT {
            get {
                return ResourceManager.GetString("ALL_DESCENDING_MENU_CONTEXT", resourceCulture);
            }
        }
        
        public static string ASCENDING_ORDER_TOOLTIP {
            get {
                return ResourceManager.GetString("ASCENDING_ORDER_TOOLTIP", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0001 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0001", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0002 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0002", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0003 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0003", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0004 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0004", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0005 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0005", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0006 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0006", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0007 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0007", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0008 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0008", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0009 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0009", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0010 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0010", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0011 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0011", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0012 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0012", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0013 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0013", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0014 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0014", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0015 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0015", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0016 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0016", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0017 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0017", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0018 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0018", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0019 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0019", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0020 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0020", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0021 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0021", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0022 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0022", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0023 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0023", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0024 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0024", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0025 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0025", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0026 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0026", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0027 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0027", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0028 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0028", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0029 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0029", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0030 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0030", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0031 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0031", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0032 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0032", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0034 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0034", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0035 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0035", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0036 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0036", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0037 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0037", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0038 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0038", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0039 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0039", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0040 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0040", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0041 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0041", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0042 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0042", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0043 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0043", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0044 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0044", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0045 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0045", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0046 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0046", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0047 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0047", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0048 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0048", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0049 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0049", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0050 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0050", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0051 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0051", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0052 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0052", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0053 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0053", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0054 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0054", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0055 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0055", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0056 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0056", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0057 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0057", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0058 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0058", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0059 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0059", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0060 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0060", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0061 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0061", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0062 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0062", resourceCulture);
            }
        }
        
        public static string AUDIOMANAGE_SETTING_PART_0063 {
            get {
                return ResourceManager.GetString("AUDIOMANAGE_SETTING_PART_0063", resourceCulture);
            }
        }
        
        public static string BUZZER_RUMBLING_PART_0001 {
            get {
                return ResourceManager.GetString("BUZZER_RUMBLING_PART_0001", resourceCulture);
            }
        }
        
        public static string BUZZER_RUMBLING_PART_0002 {
            get {
                return ResourceManager.GetString("BUZZER_RUMBLING_PART_0002", resourceCulture);
            }
        }
        
        public static string BUZZER_RUMBLING_PART_0003 {
            get {
                return ResourceManager.GetString("BUZZER_RUMBLING_PART_0003", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0001 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0001", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0002 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0002", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0003 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0003", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0004 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0004", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0005 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0005", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0006 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0006", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0007 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0007", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0008 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0008", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0009 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0009", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0010 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0010", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_0011 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_0011", resourceCulture);
            }
        }
        
        public static string COMM_INNER_BASIC_DESCRIPTION_0001 {
            get {
                return ResourceManager.GetString("COMM_INNER_BASIC_DESCRIPTION_0001", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0001 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0001", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0002 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0002", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0003 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0003", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0004 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0004", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0005 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0005", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0006 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0006", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0007 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0007", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0008 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0008", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0009 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0009", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0010 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0010", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0011 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0011", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0012 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0012", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0013 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0013", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0014 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0014", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0015 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0015", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0016 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0016", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0017 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0017", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0018 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0018", resourceCulture);
            }
        }
        
        public static string COMM_INNER_MAIL_0019 {
            get {
                return ResourceManager.GetString("COMM_INNER_MAIL_0019", resourceCulture);
            }
        }
        
        public static string COMM_INNER_LORVOLIN_0001 {
            get {
                return ResourceManager.GetString("COMM_INNER_LORVOLIN_0001", resourceCulture);
            }
        }
        
        public static string COMM_INNER_LORVOLIN_0002 {
            get {
                return ResourceManager.GetString("COMM_INNER_LORVOLIN_0002", resourceCulture);
            }
        }
        
        public static string COMM_INNER_LORVOLIN_0003 {
            get {
                return ResourceManager.GetString("COMM_INNER_LORVOLIN_0003", resourceCulture);
            }
        }
        
        public static string COMM_INNER_SECURE_0001 {
            get {
                return ResourceManager.GetString("COMM_INNER_SECURE_0001", resourceCulture);
            }
        }
        
        public static string COMMUNICATION_SETTING_PART_0001 {
            get {
                return ResourceManager.GetString("COMMUNICATION_SETTING_PART_0001", resourceCulture);
            }
        }
        
        public static string COMMUNICATION_SETTING_PART_0002 {
            get {
                return ResourceManager.GetString("COMMUNICATION_SETTING_PART_0002", resourceCulture);
            }
        }
        
        public static string COMMUNICATION_SETTING_PART_0003 {
            get {
                return ResourceManager.GetString("COMMUNICATION_SETTING_PART_0003", resourceCulture);
            }
        }
        
        public static string COMMUNICATION_SETTING_PART_0004 {
            get {
                return ResourceManager.GetString("COMMUNICATION_SETTING_PART_0004", resourceCulture);
            }
        }
        
        public static string COMN_INNER_SECURE_0001 {
            get {
                return ResourceManager.GetString("COMN_INNER_SECURE_0001", resourceCulture);
            }
        }
        
        public static string COMN_INNER_SECURE_0002 {
            get {
                return ResourceManager.GetString("COMN_INNER_SECURE_0002", resourceCulture);
            }
        }
        
        public static string COMN_INNER_SECURE_0003 {
            get {
                return ResourceManager.GetString("COMN_INNER_SECURE_0003", resourceCulture);
            }
        }
        
        public static string COMN_INNER_SECURE_0004 {
            get {
                return ResourceManager.GetString("COMN_INNER_SECURE_0004", resourceCulture);
            }
        }
        
        public static string COMN_INNER_SECURE_0005 {
            get {
                return ResourceManager.GetString("COMN_INNER_SECURE_0005", resourceCulture);
            }
        }
        
        public static string COMN_INNER_SECURE_0006 {
            get {
                return ResourceManager.GetString("COMN_INNER_SECURE_0006", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CAMERA_NUMBER_0001 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CAMERA_NUMBER_0001", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CAMERA_NUMBER_0002 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CAMERA_NUMBER_0002", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CAMERA_NUMBER_0003 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CAMERA_NUMBER_0003", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CAMERA_NUMBER_0004 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CAMERA_NUMBER_0004", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CAMERA_NUMBER_0005 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CAMERA_NUMBER_0005", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CAMERA_NUMBER_0006 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CAMERA_NUMBER_0006", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CAMERA_NUMBER_0007 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CAMERA_NUMBER_0007", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CAMERA_NUMBER_0008 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CAMERA_NUMBER_0008", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CAMERA_NUMBER_0009 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CAMERA_NUMBER_0009", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_0001 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_0001", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_0002 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_0002", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_0003 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_0003", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_0004 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_0004", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_CMB_0000 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_CMB_0000", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_CMB_0001 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_CMB_0001", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_CMB_0002 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_CMB_0002", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_CMB_0003 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_CMB_0003", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_CMB_0004 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_CMB_0004", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_CMB_0005 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_CMB_0005", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_CMB_0006 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_CMB_0006", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_CMB_0007 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_CMB_0007", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_CMB_0008 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_CMB_0008", resourceCulture);
            }
        }
        
        public static string CONTROLLER_INNER_CUSTOMIZE_CMB_0009 {
            get {
                return ResourceManager.GetString("CONTROLLER_INNER_CUSTOMIZE_CMB_0009", resourceCulture);
            }
        }
    }
}
