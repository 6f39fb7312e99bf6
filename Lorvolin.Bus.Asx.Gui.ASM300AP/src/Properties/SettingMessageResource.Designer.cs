namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class SettingMessageResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SettingMessageResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource", typeof(SettingMessageResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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

        public static string ADMIN_REGIST_WINDOW_0001 {
            get {
                return ResourceManager.GetString("ADMIN_REGIST_WINDOW_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0004 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0004", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0005 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0005", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0006 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0006", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0004 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0004", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0005 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0005", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0006 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0006", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0007 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0007", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0008 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0008", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0009 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0009", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0010 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0010", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0011 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0011", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0012 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0012", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0013 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0013", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0014 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0014", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0015 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0015", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0004 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0004", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_INSTALLATION_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_INSTALLATION_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_INSTALLATION_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_INSTALLATION_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_INSTALLATION_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_INSTALLATION_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_LAMP_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_LAMP_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_LAMP_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_LAMP_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_LAMP_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_LAMP_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_LIGHT_QUANTITY_CONTROL_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_LIGHT_QUANTITY_CONTROL_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_LIGHT_QUANTITY_CONTROL_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_LIGHT_QUANTITY_CONTROL_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_LIGHT_QUANTITY_CONTROL_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_LIGHT_QUANTITY_CONTROL_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_MODE_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_MODE_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_MODE_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_MODE_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_MODE_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_MODE_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_MODE_0004 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_MODE_0004", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_MODE_0005 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_MODE_0005", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_SUPER_DYNAMIC_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_SUPER_DYNAMIC_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_SUPER_DYNAMIC_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_SUPER_DYNAMIC_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_CAMERA_DETAIL_SUPER_DYNAMIC_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_CAMERA_DETAIL_SUPER_DYNAMIC_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0002_GARSAVIK {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0002_GARSAVIK", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0004 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0004", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0019 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0019", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0020 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0020", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0022 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0022", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0023 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0023", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0024 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0024", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0025 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0025", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0026 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0026", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0027 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0027", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0028 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0028", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0029 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0029", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0030 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0030", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0031 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0031", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0032 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0032", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0033 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0033", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0034 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0034", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0035 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0035", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0036 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0036", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0037 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0037", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0038 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0038", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0039 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0039", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0040 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0040", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0044 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0044", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0045 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0045", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_ADD_DEVICE_0046 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_ADD_DEVICE_0046", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_CAMERA_REGISTER_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_CAMERA_REGISTER_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_CAMERA_REGISTER_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_CAMERA_REGISTER_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_0SEC {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_0SEC", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_10MIN {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_10MIN", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_10SEC {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_10SEC", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_15MIN {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_15MIN", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_15SEC {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_15SEC", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_1MIN {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_1MIN", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_20SEC {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_20SEC", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_2MIN {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_2MIN", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_2SEC {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_2SEC", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_30MIN {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_30MIN", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_30SEC {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_30SEC", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_3MIN {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_3MIN", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_45MIN {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_45MIN", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_5MIN {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_5MIN", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_5SEC {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_5SEC", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_60MIN {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_60MIN", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_EXT {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_EXT", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_REC_TIME_MANUAL {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_REC_TIME_MANUAL", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SEND_CONFIG_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SEND_CONFIG_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SEND_CONFIG_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SEND_CONFIG_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SEND_CONFIG_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SEND_CONFIG_0003", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SEND_CONFIG_0004 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SEND_CONFIG_0004", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SEND_CONFIG_0005 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SEND_CONFIG_0005", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SEND_CONFIG_0006 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SEND_CONFIG_0006", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SEND_CONFIG_0007 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SEND_CONFIG_0007", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SEND_CONFIG_0008 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SEND_CONFIG_0008", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SEND_CONFIG_0009 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SEND_CONFIG_0009", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SEND_CONFIG_0010 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SEND_CONFIG_0010", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SETUP_RECORDING_0001 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SETUP_RECORDING_0001", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SETUP_RECORDING_0002 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SETUP_RECORDING_0002", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SETUP_RECORDING_0003 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SETUP_RECORDING_0003", resourceCulture);
            }
        }

        public static string ADVANCED_SETTING_INNER_SETUP_RECORDING_0006 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SETUP_RECORDING_0006", resourceCulture);
            }
        }
        
        public static string ADVANCED_SETTING_INNER_SETUP_RECORDING_0007 {
            get {
                return ResourceManager.GetString("ADVANCED_SETTING_INNER_SETUP_RECORDING_0007", resourceCulture);
            }
        }
        
        public static string alarmLog {
            get {
                return ResourceManager.GetString("alarmLog", resourceCulture);
            }
        }
        
        public static string alarmLogDelete {
            get {
                return ResourceManager.GetString("alarmLogDelete", resourceCulture);
            }
        }
        
        public static string alarmReset {
            get {
                return ResourceManager.GetString("alarmReset", resourceCulture);
            }
        }
        
        public static string audio {
            get {
                return ResourceManager.GetString("audio", resourceCulture);
            }
        }
        
        public static string BACKUP_LOAD_ERROR_0001 {
            get {
                return ResourceManager.GetString("BACKUP_LOAD_ERROR_0001", resourceCulture);
            }
        }
        
        public static string CAM_CTL_ALARM_LINKAGE_SCREEN_OVER {
            get {
                return ResourceManager.GetString("CAM_CTL_ALARM_LINKAGE_SCREEN_OVER", resourceCulture);
            }
        }
        
        public static string CAM_CTL_MIDDLE_TITLE_CAMERA {
            get {
                return ResourceManager.GetString("CAM_CTL_MIDDLE_TITLE_CAMERA", resourceCulture);
            }
        }
        
        public static string CAM_CTL_MIDDLE_TITLE_LINKAGE {
            get {
                return ResourceManager.GetString("CAM_CTL_MIDDLE_TITLE_LINKAGE", resourceCulture);
            }
        }
        
        public static string CAM_CTL_MIDDLE_TITLE_SEQUENCE {
            get {
                return ResourceManager.GetString("CAM_CTL_MIDDLE_TITLE_SEQUENCE", resourceCulture);
            }
        }
        
        public static string CAMERA_ADVANCED_SETTING_WINDOW_CHANGE_FOURSTREAMMODE {
            get {
                return ResourceManager.GetString("CAMERA_ADVANCED_SETTING_WINDOW_CHANGE_FOURSTREAMMODE", resourceCulture);
            }
        }
        
        public static string CAMERA_ADVANCED_SETTING_WINDOW_QUORIDOR_RESTRICTION {
            get {
                return ResourceManager.GetString("CAMERA_ADVANCED_SETTING_WINDOW_QUORIDOR_RESTRICTION", resourceCulture);
            }
        }
        
        public static string CMM_CTL_MIDDLE_TITLE_BASIC {
            get {
                return ResourceManager.GetString("CMM_CTL_MIDDLE_TITLE_BASIC", resourceCulture);
            }
        }
        
        public static string CMM_CTL_MIDDLE_TITLE_CONTROL {
            get {
                return ResourceManager.GetString("CMM_CTL_MIDDLE_TITLE_CONTROL", resourceCulture);
            }
        }
        
        public static string CMM_CTL_MIDDLE_TITLE_FACEMATCHING {
            get {
                return ResourceManager.GetString("CMM_CTL_MIDDLE_TITLE_FACEMATCHING", resourceCulture);
            }
        }
        
        public static string CMM_CTL_MIDDLE_TITLE_FACEMATCHING_CATEGORY {
            get {
                return ResourceManager.GetString("CMM_CTL_MIDDLE_TITLE_FACEMATCHING_CATEGORY", resourceCulture);
            }
        }
        
        public static string CMM_CTL_MIDDLE_TITLE_FACEMATCHING_SETTING {
            get {
                return ResourceManager.GetString("CMM_CTL_MIDDLE_TITLE_FACEMATCHING_SETTING", resourceCulture);
            }
        }
        
        public static string CMM_CTL_MIDDLE_TITLE_OTHERSYSTEM {
            get {
                return ResourceManager.GetString("CMM_CTL_MIDDLE_TITLE_OTHERSYSTEM", resourceCulture);
            }
        }
    }
}
