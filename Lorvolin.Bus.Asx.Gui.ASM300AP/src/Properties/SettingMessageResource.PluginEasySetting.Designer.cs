namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingMessageResource {

        public static string COM_MSG_TEXT_NOT_SET_GETTARGET {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_NOT_SET_GETTARGET", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_NOT_USER_SEARCH {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_NOT_USER_SEARCH", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_NOT_WORK_32BIT_OS {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_NOT_WORK_32BIT_OS", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_NOT_WORK_64BIT_OS {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_NOT_WORK_64BIT_OS", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_OSTYPE_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_OSTYPE_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_OSVERSION_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_OSVERSION_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_OUTOFUSE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_OUTOFUSE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_OUTOFUSE_0001 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_OUTOFUSE_0001", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_OVER_WRITE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_OVER_WRITE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_OVER_WRITE_SEPARATE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_OVER_WRITE_SEPARATE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PHYSICAL_MEMORY_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PHYSICAL_MEMORY_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PHYSICAL_QSV_AVAILABLE_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PHYSICAL_QSV_AVAILABLE_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_001 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_001", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_002 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_002", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_003 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_003", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_004 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_004", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_005 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_005", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_006 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_006", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_007 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_007", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_008 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_008", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_009 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_009", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_001 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_001", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_002 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_002", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_003 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_003", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_004 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_004", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_005 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_005", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_005_GARSAVIK {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_005_GARSAVIK", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_006 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_006", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_007 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_007", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_008 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_008", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_009 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_009", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_010 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_010", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_011 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_011", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_012 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_012", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGIST_OVER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGIST_OVER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DEL_LISENCE_MSG1 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DEL_LISENCE_MSG1", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DEL_LISENCE_MSG2 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DEL_LISENCE_MSG2", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DEL_LISENCE_TITLE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DEL_LISENCE_TITLE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DELETE_CONFIRMATION {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DELETE_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DELETE_REBOOT_CONFIRMATION {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DELETE_REBOOT_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DEST_CHINA {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DEST_CHINA", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DEST_CHINA_ASM30 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DEST_CHINA_ASM30", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DEST_ERR1 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DEST_ERR1", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DEST_ERR2 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DEST_ERR2", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DEST_EU {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DEST_EU", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DEST_JAPAN {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DEST_JAPAN", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_DEST_USA {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_DEST_USA", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_ENTRY_CONFIRMATION1 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_ENTRY_CONFIRMATION1", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_ENTRY_CONFIRMATION2 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_ENTRY_CONFIRMATION2", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_ENTRY_CONFIRMATION3 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_ENTRY_CONFIRMATION3", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_ENTRY_CONFIRMATION4 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_ENTRY_CONFIRMATION4", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_ENTRY_CONFIRMATION5 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_ENTRY_CONFIRMATION5", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_ENTRY1 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_ENTRY1", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_ENTRY2 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_ENTRY2", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_ETC_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_ETC_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_INPUT_ADDERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_INPUT_ADDERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_INPUT_ERROR1 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_INPUT_ERROR1", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_INPUT_ERROR2 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_INPUT_ERROR2", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_NOT_ASR500_EQUIPMENT {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_NOT_ASR500_EQUIPMENT", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_ONLY_FOR_ASR500_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_ONLY_FOR_ASR500_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_REGISTKEY_PRODUCT_VERSION_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_REGISTKEY_PRODUCT_VERSION_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_RELEASE_MIC_LINKAGE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_RELEASE_MIC_LINKAGE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_SAVE_CANCELED {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_SAVE_CANCELED", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_SAVE_FAILED {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_SAVE_FAILED", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_SAVED_AND_RESTART {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_SAVED_AND_RESTART", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_SEARCH_RESULT_OVER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_SEARCH_RESULT_OVER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_SERVICE_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_SERVICE_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_SERVICE_START {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_SERVICE_START", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_SERVICE_STOP {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_SERVICE_STOP", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_SET_INTERNETMODE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_SET_INTERNETMODE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_SETTING_FAILED_ADSETTING {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_SETTING_FAILED_ADSETTING", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_SYSTEM_MAX_SCREEN {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_SYSTEM_MAX_SCREEN", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_UNESTABLISHED {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_UNESTABLISHED", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_USER_AUTHENTICATION_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_USER_AUTHENTICATION_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_USER_MAX_SCREEN {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_USER_MAX_SCREEN", resourceCulture);
            }
        }
        
        public static string COM_MSG_TITLE_DIAGNOSIS_RESULT {
            get {
                return ResourceManager.GetString("COM_MSG_TITLE_DIAGNOSIS_RESULT", resourceCulture);
            }
        }
        
        public static string COM_MSG_TITLE_SAVED_AND_RESTART {
            get {
                return ResourceManager.GetString("COM_MSG_TITLE_SAVED_AND_RESTART", resourceCulture);
            }
        }
        
        public static string COM_MSG_TITLE_SERVICE_START {
            get {
                return ResourceManager.GetString("COM_MSG_TITLE_SERVICE_START", resourceCulture);
            }
        }
        
        public static string COM_MSG_TITLE_SERVICE_STOP {
            get {
                return ResourceManager.GetString("COM_MSG_TITLE_SERVICE_STOP", resourceCulture);
            }
        }
        
        public static string COM_MSG_WARNING_PCMOR_FUNCTION {
            get {
                return ResourceManager.GetString("COM_MSG_WARNING_PCMOR_FUNCTION", resourceCulture);
            }
        }
        
        public static string COM_MSG_WARNING_TITLE {
            get {
                return ResourceManager.GetString("COM_MSG_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string CON_CAM_MSG_GIVING {
            get {
                return ResourceManager.GetString("CON_CAM_MSG_GIVING", resourceCulture);
            }
        }
        
        public static string CON_CAM_MSG_GIVING_TITLE {
            get {
                return ResourceManager.GetString("CON_CAM_MSG_GIVING_TITLE", resourceCulture);
            }
        }
        
        public static string CON_CAM_MSG_NUMBER_ERROR {
            get {
                return ResourceManager.GetString("CON_CAM_MSG_NUMBER_ERROR", resourceCulture);
            }
        }
        
        public static string CON_CAMERA_PROGRESS_SAVING_DATA {
            get {
                return ResourceManager.GetString("CON_CAMERA_PROGRESS_SAVING_DATA", resourceCulture);
            }
        }
        
        public static string CON_CTL_MIDDLE_TITLE_CAMERA_NUM {
            get {
                return ResourceManager.GetString("CON_CTL_MIDDLE_TITLE_CAMERA_NUM", resourceCulture);
            }
        }
        
        public static string CON_CTL_MIDDLE_TITLE_GROUP_NUM {
            get {
                return ResourceManager.GetString("CON_CTL_MIDDLE_TITLE_GROUP_NUM", resourceCulture);
            }
        }
        
        public static string CON_CTL_MIDDLE_TITLE_SEQUENCE_NUM {
            get {
                return ResourceManager.GetString("CON_CTL_MIDDLE_TITLE_SEQUENCE_NUM", resourceCulture);
            }
        }
        
        public static string CON_CTL_TITLE {
            get {
                return ResourceManager.GetString("CON_CTL_TITLE", resourceCulture);
            }
        }
        
        public static string CON_GRO_MSG_GIVING {
            get {
                return ResourceManager.GetString("CON_GRO_MSG_GIVING", resourceCulture);
            }
        }
        
        public static string CON_GRO_MSG_GIVING_TITLE {
            get {
                return ResourceManager.GetString("CON_GRO_MSG_GIVING_TITLE", resourceCulture);
            }
        }
        
        public static string CON_GRO_MSG_NUMBER_ERROR {
            get {
                return ResourceManager.GetString("CON_GRO_MSG_NUMBER_ERROR", resourceCulture);
            }
        }
        
        public static string CON_GROUP_PROGRESS_SAVING_DATA {
            get {
                return ResourceManager.GetString("CON_GROUP_PROGRESS_SAVING_DATA", resourceCulture);
            }
        }
        
        public static string CON_INPUT_MSG_NUMBER_ERROR_TITLE {
            get {
                return ResourceManager.GetString("CON_INPUT_MSG_NUMBER_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string CON_SEQ_MSG_GIVING {
            get {
                return ResourceManager.GetString("CON_SEQ_MSG_GIVING", resourceCulture);
            }
        }
        
        public static string CON_SEQ_MSG_GIVING_TITLE {
            get {
                return ResourceManager.GetString("CON_SEQ_MSG_GIVING_TITLE", resourceCulture);
            }
        }
        
        public static string CON_SEQ_MSG_NUMBER_ERROR {
            get {
                return ResourceManager.GetString("CON_SEQ_MSG_NUMBER_ERROR", resourceCulture);
            }
        }
        
        public static string CON_SEQUENCE_PROGRESS_SAVING_DATA {
            get {
                return ResourceManager.GetString("CON_SEQUENCE_PROGRESS_SAVING_DATA", resourceCulture);
            }
        }
        
        public static string control {
            get {
                return ResourceManager.GetString("control", resourceCulture);
            }
        }
        
        public static string DEVICE_EDIT_WINDOW_0001 {
            get {
                return ResourceManager.GetString("DEVICE_EDIT_WINDOW_0001", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0001 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0001", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0002 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0002", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0003 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0003", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0004 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0004", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0005 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0005", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0006 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0006", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0007 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0007", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0008 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0008", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0009 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0009", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0010 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0010", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0011 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0011", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0012 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0012", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0013 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0013", resourceCulture);
            }
        }
        
        public static string DEVICE_MNG_EASY_SETTING_0014 {
            get {
                return ResourceManager.GetString("DEVICE_MNG_EASY_SETTING_0014", resourceCulture);
            }
        }
        
        public static string download {
            get {
                return ResourceManager.GetString("download", resourceCulture);
            }
        }
        
        public static string EASY_SETTING_INNER_CAMERA_REGISTER_0001 {
            get {
                return ResourceManager.GetString("EASY_SETTING_INNER_CAMERA_REGISTER_0001", resourceCulture);
            }
        }
        
        public static string EASY_SETTING_INNER_CAMERA_REGISTER_0002 {
            get {
                return ResourceManager.GetString("EASY_SETTING_INNER_CAMERA_REGISTER_0002", resourceCulture);
            }
        }
        
        public static string EASY_SETTING_INNER_CAMERA_REGISTER_0003 {
            get {
                return ResourceManager.GetString("EASY_SETTING_INNER_CAMERA_REGISTER_0003", resourceCulture);
            }
        }
        
        public static string EASY_SETTING_INNER_DEVICE_DETECTION_0001 {
            get {
                return ResourceManager.GetString("EASY_SETTING_INNER_DEVICE_DETECTION_0001", resourceCulture);
            }
        }
        
        public static string EASY_SETTING_INNER_DEVICE_DETECTION_0001_GARSAVIK {
            get {
                return ResourceManager.GetString("EASY_SETTING_INNER_DEVICE_DETECTION_0001_GARSAVIK", resourceCulture);
            }
        }
        
        public static string EASY_SETTING_INNER_DEVICE_DETECTION_0002 {
            get {
                return ResourceManager.GetString("EASY_SETTING_INNER_DEVICE_DETECTION_0002", resourceCulture);
            }
        }
        
        public static string EASY_SETTING_INNER_DEVICE_DETECTION_0004 {
            get {
                return ResourceManager.GetString("EASY_SETTING_INNER_DEVICE_DETECTION_0004", resourceCulture);
            }
        }
        
        public static string EASY_SETTING_INNER_SEND_REGIST_0001 {
            get {
                return ResourceManager.GetString("EASY_SETTING_INNER_SEND_REGIST_0001", resourceCulture);
            }
        }
        
        public static string EASY_SETTING_INNER_SEND_REGIST_0002 {
            get {
                return ResourceManager.GetString("EASY_SETTING_INNER_SEND_REGIST_0002", resourceCulture);
            }
        }
        
        public static string EQP_CTL_AUTO_TRACKING_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_AUTO_TRACKING_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_AUTO_TRACKING_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_AUTO_TRACKING_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_AUTO_TRACKING_2 {
            get {
                return ResourceManager.GetString("EQP_CTL_AUTO_TRACKING_2", resourceCulture);
            }
        }
        
        public static string EQP_CTL_AV_TIMING {
            get {
                return ResourceManager.GetString("EQP_CTL_AV_TIMING", resourceCulture);
            }
        }
        
        public static string EQP_CTL_AV_TIMING_REVISION_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_AV_TIMING_REVISION_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_AV_TIMING_REVISION_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_AV_TIMING_REVISION_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_AV_TIMING_REVISION_2 {
            get {
                return ResourceManager.GetString("EQP_CTL_AV_TIMING_REVISION_2", resourceCulture);
            }
        }
        
        public static string EQP_CTL_COMPRESSTYPE_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_COMPRESSTYPE_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_COMPRESSTYPE_2 {
            get {
                return ResourceManager.GetString("EQP_CTL_COMPRESSTYPE_2", resourceCulture);
            }
        }
        
        public static string EQP_CTL_COMPRESSTYPE_3 {
            get {
                return ResourceManager.GetString("EQP_CTL_COMPRESSTYPE_3", resourceCulture);
            }
        }
        
        public static string EQP_CTL_COMPRESSTYPE_4 {
            get {
                return ResourceManager.GetString("EQP_CTL_COMPRESSTYPE_4", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_10 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_10", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_100 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_100", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_150 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_150", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_2 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_2", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_20 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_20", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_3 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_3", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_30 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_30", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_300 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_300", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_5 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_5", resourceCulture);
            }
        }
        
        public static string EQP_CTL_FRAMERATE_50 {
            get {
                return ResourceManager.GetString("EQP_CTL_FRAMERATE_50", resourceCulture);
            }
        }
        
        public static string EQP_CTL_GETTARGET_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_GETTARGET_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_GETTARGET_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_GETTARGET_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_GETTARGET_20 {
            get {
                return ResourceManager.GetString("EQP_CTL_GETTARGET_20", resourceCulture);
            }
        }
    }
}
