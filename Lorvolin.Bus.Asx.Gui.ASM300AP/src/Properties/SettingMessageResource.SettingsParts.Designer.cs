namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingMessageResource {
        
        public static string ADD_DEVICE_0003 {
            get {
                return ResourceManager.GetString("ADD_DEVICE_0003", resourceCulture);
            }
        }
        
        public static string ADD_DEVICE_0004 {
            get {
                return ResourceManager.GetString("ADD_DEVICE_0004", resourceCulture);
            }
        }
        
        public static string ADD_DEVICE_0011 {
            get {
                return ResourceManager.GetString("ADD_DEVICE_0011", resourceCulture);
            }
        }
        
        public static string ANNOUNCEMENT_FILE_SETTING_0003 {
            get {
                return ResourceManager.GetString("ANNOUNCEMENT_FILE_SETTING_0003", resourceCulture);
            }
        }
        
        public static string COMMUNICATION_BASIC_SETTING {
            get {
                return ResourceManager.GetString("COMMUNICATION_BASIC_SETTING", resourceCulture);
            }
        }
        
        public static string COMMUNICATION_LORVOLIN_ALARM_SETTING {
            get {
                return ResourceManager.GetString("COMMUNICATION_LORVOLIN_ALARM_SETTING", resourceCulture);
            }
        }
        
        public static string COMMUNICATION_SECURE_SETTING {
            get {
                return ResourceManager.GetString("COMMUNICATION_SECURE_SETTING", resourceCulture);
            }
        }
        
        public static string CONTROLLER_BASIC_SETUP {
            get {
                return ResourceManager.GetString("CONTROLLER_BASIC_SETUP", resourceCulture);
            }
        }
        
        public static string CONTROLLER_KEY_CONFIG {
            get {
                return ResourceManager.GetString("CONTROLLER_KEY_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        /// 警告の共通メッセージ（本文だけの警告ダイアログ）を表示する
        /// </summary>
        public static void CommonWarningMessage(string message) {
            System.Windows.MessageBox.Show(message, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxResult.OK);
        }
        
        public static string MAIL_SETTING_0001 {
            get {
                return ResourceManager.GetString("MAIL_SETTING_0001", resourceCulture);
            }
        }
        
        public static string PLUGIN_REGIST_PART_TITLE {
            get {
                return ResourceManager.GetString("PLUGIN_REGIST_PART_TITLE", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0046 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0046", resourceCulture);
            }
        }
        
        public static string MAP_SETTING_0011 {
            get {
                return ResourceManager.GetString("MAP_SETTING_0011", resourceCulture);
            }
        }
        
        public static string MAP_SETTING_0012 {
            get {
                return ResourceManager.GetString("MAP_SETTING_0012", resourceCulture);
            }
        }
        
        public static string MAP_SETTING_0013 {
            get {
                return ResourceManager.GetString("MAP_SETTING_0013", resourceCulture);
            }
        }
    }
}
