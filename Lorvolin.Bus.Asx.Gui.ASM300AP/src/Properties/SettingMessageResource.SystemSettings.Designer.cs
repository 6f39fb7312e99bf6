namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingMessageResource {
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0025 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0025", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0026 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0026", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0027 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0027", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0028 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0028", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0029 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0029", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0030 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0030", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0031 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0031", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0032 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0032", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0033 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0033", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0034 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0034", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0035 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0035", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0036 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0036", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0037 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0037", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0038 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0038", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0039 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0039", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0040 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0040", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0041 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0041", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_ADD_DEVICE_0042 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0042", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_GETINFO_0001 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_GETINFO_0001", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_GETINFO_0002 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_GETINFO_0002", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_GETINFO_0003 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_GETINFO_0003", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_GETINFO_0004 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_GETINFO_0004", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_GETINFO_0005 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_GETINFO_0005", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_GETINFO_0006 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_GETINFO_0006", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_GETINFO_0007 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_GETINFO_0007", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_GETINFO_0008 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_GETINFO_0008", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_GETINFO_0009 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_GETINFO_0009", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_INNER_GETINFO_0010 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_GETINFO_0010", resourceCulture);
            }
        }
        
        public static string SETUP_SETTING_MANUAL_ADD_DEVICE_0001 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_MANUAL_ADD_DEVICE_0001", resourceCulture);
            }
        }
        
        public static string SETUP_WARNING_CANNOT_DISPLAY_AIPRIVACY_GUARD {
            get {
                return ResourceManager.GetString("SETUP_WARNING_CANNOT_DISPLAY_AIPRIVACY_GUARD", resourceCulture);
            }
        }
        
        public static string START_SERVICE {
            get {
                return ResourceManager.GetString("START_SERVICE", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        public static string SW_MSG_TEXT_CHG_HALFTONE {
            get {
                return ResourceManager.GetString("SW_MSG_TEXT_CHG_HALFTONE", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_COLOR_FORMAT_0 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_COLOR_FORMAT_0", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_COLOR_FORMAT_1 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_COLOR_FORMAT_1", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_COLOR_FORMAT_2 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_COLOR_FORMAT_2", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_DATE_FORMAT_0 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_DATE_FORMAT_0", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_DATE_FORMAT_1 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_DATE_FORMAT_1", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_DATE_FORMAT_2 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_DATE_FORMAT_2", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_DATE_FORMAT_3 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_DATE_FORMAT_3", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_DATE_FORMAT_4 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_DATE_FORMAT_4", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_FISH_EYE_0 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_FISH_EYE_0", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_FISH_EYE_1 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_FISH_EYE_1", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_FISH_EYE_2 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_FISH_EYE_2", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_IMAGEDISPLAY_0 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_IMAGEDISPLAY_0", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_IMAGEDISPLAY_1 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_IMAGEDISPLAY_1", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_IMAGEDISPLAY_2 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_IMAGEDISPLAY_2", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_IMAGEDISPLAY_3 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_IMAGEDISPLAY_3", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_LANGUAGE_0 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_LANGUAGE_0", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_LANGUAGE_1 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_LANGUAGE_1", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_LANGUAGE_2 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_LANGUAGE_2", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_LANGUAGE_3 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_LANGUAGE_3", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_LANGUAGE_4 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_LANGUAGE_4", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_LANGUAGE_5 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_LANGUAGE_5", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_LANGUAGE_6 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_LANGUAGE_6", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_LANGUAGE_7 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_LANGUAGE_7", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_LANGUAGE_8 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_LANGUAGE_8", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_TEXT_SET_POSITION_0 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_TEXT_SET_POSITION_0", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_TEXT_SET_POSITION_1 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_TEXT_SET_POSITION_1", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_TEXT_SET_POSITION_2 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_TEXT_SET_POSITION_2", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_TEXT_SET_POSITION_3 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_TEXT_SET_POSITION_3", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_TEXT_SET_POSITION_4 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_TEXT_SET_POSITION_4", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_TEXT_SET_POSITION_5 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_TEXT_SET_POSITION_5", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_TIME_FORMAT_0 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_TIME_FORMAT_0", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC_TIME_FORMAT_1 {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC_TIME_FORMAT_1", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC2_MIC_VOLUME_SETTING_OFF {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC2_MIC_VOLUME_SETTING_OFF", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC2_MIC_VOLUME_SETTING_STRENGTH {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC2_MIC_VOLUME_SETTING_STRENGTH", resourceCulture);
            }
        }
        
        public static string SYS_CTL_BASIC2_MIC_VOLUME_SETTING_WEAKNESS {
            get {
                return ResourceManager.GetString("SYS_CTL_BASIC2_MIC_VOLUME_SETTING_WEAKNESS", resourceCulture);
            }
        }
        
        public static string SYS_CTL_MIDDLE_LIVE_MONITOR {
            get {
                return ResourceManager.GetString("SYS_CTL_MIDDLE_LIVE_MONITOR", resourceCulture);
            }
        }
        
        public static string SYS_CTL_MIDDLE_TITLE_ADSETTING {
            get {
                return ResourceManager.GetString("SYS_CTL_MIDDLE_TITLE_ADSETTING", resourceCulture);
            }
        }
        
        public static string SYS_CTL_MIDDLE_TITLE_DISPTEXT {
            get {
                return ResourceManager.GetString("SYS_CTL_MIDDLE_TITLE_DISPTEXT", resourceCulture);
            }
        }
        
        public static string SYS_CTL_MIDDLE_TITLE_PCMOR_DISPTEXT {
            get {
                return ResourceManager.GetString("SYS_CTL_MIDDLE_TITLE_PCMOR_DISPTEXT", resourceCulture);
            }
        }
        
        public static string SYS_CTL_MIDDLE_TITLE_PERFORMANCE {
            get {
                return ResourceManager.GetString("SYS_CTL_MIDDLE_TITLE_PERFORMANCE", resourceCulture);
            }
        }
        
        public static string SYS_CTL_MIDDLE_TITLE_SYSTEMMAIN {
            get {
                return ResourceManager.GetString("SYS_CTL_MIDDLE_TITLE_SYSTEMMAIN", resourceCulture);
            }
        }
        
        public static string SYS_CTL_MIDDLE_TITLE_SYSTEMMAIN2 {
            get {
                return ResourceManager.GetString("SYS_CTL_MIDDLE_TITLE_SYSTEMMAIN2", resourceCulture);
            }
        }
        
        public static string SYS_CTL_MIDDLE_TITLE_SYSTEMTIMELINE {
            get {
                return ResourceManager.GetString("SYS_CTL_MIDDLE_TITLE_SYSTEMTIMELINE", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_H265DECODE_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_H265DECODE_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_H265DECODE_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_H265DECODE_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_H265DECODE_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_H265DECODE_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNER_DRAWING_H265DECODE_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_INNER_DRAWING_H265DECODE_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_INNNER_FISHEYE_IMAGE_DISPLAY_MSG_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_INNNER_FISHEYE_IMAGE_DISPLAY_MSG_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0009", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0010 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0010", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0011 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0011", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0012 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0012", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0013 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0013", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0014 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0014", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0015 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0015", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0016 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0016", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0017 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0017", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0018 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0018", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0019 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0019", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0020 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0020", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0021 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0021", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0022 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0022", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0023 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0023", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0024 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0024", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0025 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0025", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0026 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0026", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0027 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0027", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0028 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0028", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0029 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0029", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0030 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0030", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0031 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0031", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0032 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0032", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0033 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0033", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0001_0034 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0001_0034", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0008", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0009 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0009", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0010 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0010", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0011 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0011", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0012 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0012", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0013 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0013", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0014 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0014", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0015 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0015", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0016 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0016", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0017 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0017", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0020 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0020", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0021 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0021", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0022 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0022", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0002_0023 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0002_0023", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0006_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0006_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0006_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0006_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0006_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0006_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0008_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0008_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0008_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0008_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0008_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0008_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0008_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0008_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0008_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0008_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0008_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0008_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_0008_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_0008_0007", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_MICSENS_0000 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_MICSENS_0000", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_MICSENS_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_MICSENS_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_MICSENS_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_MICSENS_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_MICSENS_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_MICSENS_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_MICSENS_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_MICSENS_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_MICSENS_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_MICSENS_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_REFINTR_0000 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_REFINTR_0000", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_REFINTR_0001 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_REFINTR_0001", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_REFINTR_0002 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_REFINTR_0002", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_REFINTR_0003 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_REFINTR_0003", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_REFINTR_0004 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_REFINTR_0004", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_REFINTR_0005 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_REFINTR_0005", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_REFINTR_0006 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_REFINTR_0006", resourceCulture);
            }
        }
        
        public static string SYSTEM_SETTING_REFINTR_0007 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_REFINTR_0007", resourceCulture);
            }
        }
    }
}
