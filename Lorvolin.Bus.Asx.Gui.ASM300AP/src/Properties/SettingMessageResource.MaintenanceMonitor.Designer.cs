namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingMessageResource {

        public static string LOGIN_LIMIT_COUNT_7 {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_7", resourceCulture);
            }
        }

        public static string LOGIN_LIMIT_COUNT_8 {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_8", resourceCulture);
            }
        }

        public static string LOGIN_LIMIT_COUNT_9 {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_9", resourceCulture);
            }
        }

        public static string LOGIN_LIMIT_COUNT_ELSE {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_ELSE", resourceCulture);
            }
        }

        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0001 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0001", resourceCulture);
            }
        }

        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0002 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0002", resourceCulture);
            }
        }

        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0003 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0003", resourceCulture);
            }
        }

        public static string MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0004 {
            get {
                return ResourceManager.GetString("MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0004", resourceCulture);
            }
        }

        public static string MANUAL_ADD_DEVICE_WINDOW_0001 {
            get {
                return ResourceManager.GetString("MANUAL_ADD_DEVICE_WINDOW_0001", resourceCulture);
            }
        }

        public static string manualRecording {
            get {
                return ResourceManager.GetString("manualRecording", resourceCulture);
            }
        }

        public static string MAP_SETTING_0001 {
            get {
                return ResourceManager.GetString("MAP_SETTING_0001", resourceCulture);
            }
        }

        public static string MAP_SETTING_0002 {
            get {
                return ResourceManager.GetString("MAP_SETTING_0002", resourceCulture);
            }
        }

        public static string MAP_SETTING_0003 {
            get {
                return ResourceManager.GetString("MAP_SETTING_0003", resourceCulture);
            }
        }

        public static string MAP_SETTING_0004 {
            get {
                return ResourceManager.GetString("MAP_SETTING_0004", resourceCulture);
            }
        }

        public static string MAP_SETTING_0005 {
            get {
                return ResourceManager.GetString("MAP_SETTING_0005", resourceCulture);
            }
        }

        public static string MNT_CTL_ACCESS_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_ACCESS_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_ALARM_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_ALARM_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_COLUMN_CAMERA {
            get {
                return ResourceManager.GetString("MNT_CTL_COLUMN_CAMERA", resourceCulture);
            }
        }

        public static string MNT_CTL_COLUMN_CONTENTS {
            get {
                return ResourceManager.GetString("MNT_CTL_COLUMN_CONTENTS", resourceCulture);
            }
        }

        public static string MNT_CTL_COLUMN_DATETIME {
            get {
                return ResourceManager.GetString("MNT_CTL_COLUMN_DATETIME", resourceCulture);
            }
        }

        public static string MNT_CTL_COLUMN_RECORDER {
            get {
                return ResourceManager.GetString("MNT_CTL_COLUMN_RECORDER", resourceCulture);
            }
        }

        public static string MNT_CTL_COLUMN_RECORDER_ENCODER {
            get {
                return ResourceManager.GetString("MNT_CTL_COLUMN_RECORDER_ENCODER", resourceCulture);
            }
        }

        public static string MNT_CTL_COLUMN_SCREEN_NAME {
            get {
                return ResourceManager.GetString("MNT_CTL_COLUMN_SCREEN_NAME", resourceCulture);
            }
        }

        public static string MNT_CTL_COLUMN_USER {
            get {
                return ResourceManager.GetString("MNT_CTL_COLUMN_USER", resourceCulture);
            }
        }

        public static string MNT_CTL_DELETE_LIST_CHG_LOGINID {
            get {
                return ResourceManager.GetString("MNT_CTL_DELETE_LIST_CHG_LOGINID", resourceCulture);
            }
        }

        public static string MNT_CTL_DELETE_LIST_CHG_TARGET {
            get {
                return ResourceManager.GetString("MNT_CTL_DELETE_LIST_CHG_TARGET", resourceCulture);
            }
        }

        public static string MNT_CTL_DELETE_LIST_DEL_CAMERA {
            get {
                return ResourceManager.GetString("MNT_CTL_DELETE_LIST_DEL_CAMERA", resourceCulture);
            }
        }

        public static string MNT_CTL_DELETE_LIST_DEL_GROUP {
            get {
                return ResourceManager.GetString("MNT_CTL_DELETE_LIST_DEL_GROUP", resourceCulture);
            }
        }

        public static string MNT_CTL_DELETE_LIST_DEL_GROUP_REC {
            get {
                return ResourceManager.GetString("MNT_CTL_DELETE_LIST_DEL_GROUP_REC", resourceCulture);
            }
        }

        public static string MNT_CTL_DELETE_LIST_DEL_MAP {
            get {
                return ResourceManager.GetString("MNT_CTL_DELETE_LIST_DEL_MAP", resourceCulture);
            }
        }

        public static string MNT_CTL_DELETE_LIST_DEL_MAP_REC {
            get {
                return ResourceManager.GetString("MNT_CTL_DELETE_LIST_DEL_MAP_REC", resourceCulture);
            }
        }

        public static string MNT_CTL_DELETE_LIST_DEL_RECORDER {
            get {
                return ResourceManager.GetString("MNT_CTL_DELETE_LIST_DEL_RECORDER", resourceCulture);
            }
        }

        public static string MNT_CTL_ERROR_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_ERROR_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_EVENT_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_EVENT_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_HARDWARE_ERROR_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_HARDWARE_ERROR_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_LOG_SAVE_DAYS_184 {
            get {
                return ResourceManager.GetString("MNT_CTL_LOG_SAVE_DAYS_184", resourceCulture);
            }
        }

        public static string MNT_CTL_LOG_SAVE_DAYS_31 {
            get {
                return ResourceManager.GetString("MNT_CTL_LOG_SAVE_DAYS_31", resourceCulture);
            }
        }

        public static string MNT_CTL_LOG_SAVE_DAYS_366 {
            get {
                return ResourceManager.GetString("MNT_CTL_LOG_SAVE_DAYS_366", resourceCulture);
            }
        }

        public static string MNT_CTL_LOG_SAVE_DAYS_92 {
            get {
                return ResourceManager.GetString("MNT_CTL_LOG_SAVE_DAYS_92", resourceCulture);
            }
        }

        public static string MNT_CTL_MIDDLE_TITLE_AUTO_DELETE {
            get {
                return ResourceManager.GetString("MNT_CTL_MIDDLE_TITLE_AUTO_DELETE", resourceCulture);
            }
        }

        public static string MNT_CTL_MIDDLE_TITLE_LICENCE {
            get {
                return ResourceManager.GetString("MNT_CTL_MIDDLE_TITLE_LICENCE", resourceCulture);
            }
        }

        public static string MNT_CTL_MIDDLE_TITLE_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_MIDDLE_TITLE_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_MIDDLE_TITLE_MANAGEMENT {
            get {
                return ResourceManager.GetString("MNT_CTL_MIDDLE_TITLE_MANAGEMENT", resourceCulture);
            }
        }

        public static string MNT_CTL_MIDDLE_TITLE_RECORDER_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_MIDDLE_TITLE_RECORDER_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_MIDDLE_TITLE_VERSION {
            get {
                return ResourceManager.GetString("MNT_CTL_MIDDLE_TITLE_VERSION", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_HDDINFO_INITIALIZE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_HDDINFO_INITIALIZE", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_HDDINFO_LOAD {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_HDDINFO_LOAD", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_HDDINFO_SAVE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_HDDINFO_SAVE", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_INIT_TITLE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_INIT_TITLE", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_INITIALIZE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_INITIALIZE", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_LOAD {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_LOAD", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_LOAD_TITLE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_LOAD_TITLE", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_MASTER_LOAD {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_MASTER_LOAD", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_MASTER_SAVE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_MASTER_SAVE", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_SAVE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_SAVE", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_SAVE_PLUGIN {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_SAVE_PLUGIN", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_SAVE_TITLE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_SAVE_TITLE", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_SAVE_TITLE_PLUGIN {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_SAVE_TITLE_PLUGIN", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_TL_LOAD {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_TL_LOAD", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_PROG_TL_SAVE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_PROG_TL_SAVE", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_SETTING_SAVE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_SETTING_SAVE", resourceCulture);
            }
        }

        public static string MNT_CTL_MNG_SETTING_SAVE_TITLE {
            get {
                return ResourceManager.GetString("MNT_CTL_MNG_SETTING_SAVE_TITLE", resourceCulture);
            }
        }

        public static string MNT_CTL_NETWORK_ERROR_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_NETWORK_ERROR_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_NETWORK_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_NETWORK_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_OPERATION_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_OPERATION_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_RESULT_DEVICE_NUMBER_NG {
            get {
                return ResourceManager.GetString("MNT_CTL_RESULT_DEVICE_NUMBER_NG", resourceCulture);
            }
        }

        public static string MNT_CTL_RESULT_LINEUP_ASM20_NG {
            get {
                return ResourceManager.GetString("MNT_CTL_RESULT_LINEUP_ASM20_NG", resourceCulture);
            }
        }

        public static string MNT_CTL_RESULT_LINEUP_NG {
            get {
                return ResourceManager.GetString("MNT_CTL_RESULT_LINEUP_NG", resourceCulture);
            }
        }

        public static string MNT_CTL_RESULT_LOG_IMPORT_NG {
            get {
                return ResourceManager.GetString("MNT_CTL_RESULT_LOG_IMPORT_NG", resourceCulture);
            }
        }

        public static string MNT_CTL_RESULT_REGISTRY_NG {
            get {
                return ResourceManager.GetString("MNT_CTL_RESULT_REGISTRY_NG", resourceCulture);
            }
        }

        public static string MNT_CTL_RESULT_SERVICE_START_NG {
            get {
                return ResourceManager.GetString("MNT_CTL_RESULT_SERVICE_START_NG", resourceCulture);
            }
        }

        public static string MNT_CTL_RESULT_SERVICE_STOP_NG {
            get {
                return ResourceManager.GetString("MNT_CTL_RESULT_SERVICE_STOP_NG", resourceCulture);
            }
        }

        public static string MNT_CTL_RESULT_SQLSERVER_VERSION_NG {
            get {
                return ResourceManager.GetString("MNT_CTL_RESULT_SQLSERVER_VERSION_NG", resourceCulture);
            }
        }

        public static string MNT_CTL_RESULT_VERSION_NG {
            get {
                return ResourceManager.GetString("MNT_CTL_RESULT_VERSION_NG", resourceCulture);
            }
        }

        public static string MNT_CTL_SYSTEM_ERROR_LOG {
            get {
                return ResourceManager.GetString("MNT_CTL_SYSTEM_ERROR_LOG", resourceCulture);
            }
        }

        public static string MNT_CTL_VERSION_V {
            get {
                return ResourceManager.GetString("MNT_CTL_VERSION_V", resourceCulture);
            }
        }

        public static string MNT_MSG_CAPTION_RESULT_ABORT {
            get {
                return ResourceManager.GetString("MNT_MSG_CAPTION_RESULT_ABORT", resourceCulture);
            }
        }

        public static string MNT_MSG_CAPTION_RESULT_NG {
            get {
                return ResourceManager.GetString("MNT_MSG_CAPTION_RESULT_NG", resourceCulture);
            }
        }

        public static string MNT_MSG_CAPTION_RESULT_OK {
            get {
                return ResourceManager.GetString("MNT_MSG_CAPTION_RESULT_OK", resourceCulture);
            }
        }

        public static string MNT_MSG_CAPTION_SETTING_DATA {
            get {
                return ResourceManager.GetString("MNT_MSG_CAPTION_SETTING_DATA", resourceCulture);
            }
        }

        public static string MNT_MSG_FISHEYE_DISPLAY_METHOD_CHANGE {
            get {
                return ResourceManager.GetString("MNT_MSG_FISHEYE_DISPLAY_METHOD_CHANGE", resourceCulture);
            }
        }

        public static string MNT_MSG_TEXT_RESULT_ABORT {
            get {
                return ResourceManager.GetString("MNT_MSG_TEXT_RESULT_ABORT", resourceCulture);
            }
        }

        public static string MNT_MSG_TEXT_RESULT_NG {
            get {
                return ResourceManager.GetString("MNT_MSG_TEXT_RESULT_NG", resourceCulture);
            }
        }

        public static string MNT_MSG_TEXT_RESULT_OK {
            get {
                return ResourceManager.GetString("MNT_MSG_TEXT_RESULT_OK", resourceCulture);
            }
        }

        public static string MNT_MSG_TEXT_RESULT_OK_DEL_EXCEPT_ASR500 {
            get {
                return ResourceManager.GetString("MNT_MSG_TEXT_RESULT_OK_DEL_EXCEPT_ASR500", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_DIALOG_TITLE", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_CAMERA_DELETE {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_CAMERA_DELETE", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_CAMERA_DIRECTION {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_CAMERA_DIRECTION", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_DOWN {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_DOWN", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_FILE_EXT {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_FILE_EXT", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_IMAGE_SELECT {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_IMAGE_SELECT", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_LEFT {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_LEFT", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_LEFT_DOWN {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_LEFT_DOWN", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_LEFT_UP {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_LEFT_UP", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_MAP_DELETE {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_MAP_DELETE", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_RIGHT {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_RIGHT", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_RIGHT_DOWN {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_RIGHT_DOWN", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_RIGHT_UP {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_RIGHT_UP", resourceCulture);
            }
        }

        public static string MON_CTL_MAP_ICON_UP {
            get {
                return ResourceManager.GetString("MON_CTL_MAP_ICON_UP", resourceCulture);
            }
        }

        public static string MON_CTL_MIDDLE_TITLE_LIVE {
            get {
                return ResourceManager.GetString("MON_CTL_MIDDLE_TITLE_LIVE", resourceCulture);
            }
        }

        public static string MON_CTL_MIDDLE_TITLE_MAP {
            get {
                return ResourceManager.GetString("MON_CTL_MIDDLE_TITLE_MAP", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_10000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_10000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_15000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_15000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_20000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_20000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_25000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_25000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_3000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_3000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_30000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_30000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_35000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_35000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_40000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_40000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_45000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_45000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_5000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_5000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_50000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_50000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_55000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_55000", resourceCulture);
            }
        }

        public static string MON_CTL_SEQUENCE_INTERVAL_60000 {
            get {
                return ResourceManager.GetString("MON_CTL_SEQUENCE_INTERVAL_60000", resourceCulture);
            }
        }

        public static string MONITOR_AGE_GENDER {
            get {
                return ResourceManager.GetString("MONITOR_AGE_GENDER", resourceCulture);
            }
        }

        public static string MONITOR_ALARM_SEARCH {
            get {
                return ResourceManager.GetString("MONITOR_ALARM_SEARCH", resourceCulture);
            }
        }

        public static string MONITOR_ALARM_VIEW {
            get {
                return ResourceManager.GetString("MONITOR_ALARM_VIEW", resourceCulture);
            }
        }

        public static string MONITOR_FACE_SEARCH {
            get {
                return ResourceManager.GetString("MONITOR_FACE_SEARCH", resourceCulture);
            }
        }

        public static string MONITOR_PARTICULAR_PERSON_SEARCH {
            get {
                return ResourceManager.GetString("MONITOR_PARTICULAR_PERSON_SEARCH", resourceCulture);
            }
        }

        public static string MULTI_AI_SERVER_WARNING_CAPTION {
            get {
                return ResourceManager.GetString("MULTI_AI_SERVER_WARNING_CAPTION", resourceCulture);
            }
        }

        public static string MULTI_AI_SERVER_WARNING_MESSAGE {
            get {
                return ResourceManager.GetString("MULTI_AI_SERVER_WARNING_MESSAGE", resourceCulture);
            }
        }

        public static string networkErrorLog {
            get {
                return ResourceManager.GetString("networkErrorLog", resourceCulture);
            }
        }

        public static string OPERATION_CONTENT_BUZZER {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_BUZZER", resourceCulture);
            }
        }

        public static string OUT_CTL_MIDDLE_TITLE_OUTER {
            get {
                return ResourceManager.GetString("OUT_CTL_MIDDLE_TITLE_OUTER", resourceCulture);
            }
        }

        public static string particularPersonOutputHTML {
            get {
                return ResourceManager.GetString("particularPersonOutputHTML", resourceCulture);
            }
        }

        public static string particularPersonSearch {
            get {
                return ResourceManager.GetString("particularPersonSearch", resourceCulture);
            }
        }

        public static string PASSWORD_POliCY_1 {
            get {
                return ResourceManager.GetString("PASSWORD_POliCY_1", resourceCulture);
            }
        }

        public static string PASSWORD_POliCY_2 {
            get {
                return ResourceManager.GetString("PASSWORD_POliCY_2", resourceCulture);
            }
        }

        public static string pcMor {
            get {
                return ResourceManager.GetString("pcMor", resourceCulture);
            }
        }

        public static string play {
            get {
                return ResourceManager.GetString("play", resourceCulture);
            }
        }

        public static string POS_CAMERA_SETTING_WINDOW_0001 {
            get {
                return ResourceManager.GetString("POS_CAMERA_SETTING_WINDOW_0001", resourceCulture);
            }
        }

        public static string POS_REGIST_WINDOW_0001 {
            get {
                return ResourceManager.GetString("POS_REGIST_WINDOW_0001", resourceCulture);
            }
        }

        public static string posSearch {
            get {
                return ResourceManager.GetString("posSearch", resourceCulture);
            }
        }

        public static string preset {
            get {
                return ResourceManager.GetString("preset", resourceCulture);
            }
        }

        public static string print {
            get {
                return ResourceManager.GetString("print", resourceCulture);
            }
        }

        public static string referSetting {
            get {
                return ResourceManager.GetString("referSetting", resourceCulture);
            }
        }

        public static string REG_KEY_CATEGORY_DEMO {
            get {
                return ResourceManager.GetString("REG_KEY_CATEGORY_DEMO", resourceCulture);
            }
        }

        public static string REG_KEY_CATEGORY_ONLY_FOR_ASR500 {
            get {
                return ResourceManager.GetString("REG_KEY_CATEGORY_ONLY_FOR_ASR500", resourceCulture);
            }
        }

        public static string REG_KEY_CATEGORY_RETAIL {
            get {
                return ResourceManager.GetString("REG_KEY_CATEGORY_RETAIL", resourceCulture);
            }
        }

        public static string REG_KEY_PRODUCTNO_ASM201 {
            get {
                return ResourceManager.GetString("REG_KEY_PRODUCTNO_ASM201", resourceCulture);
            }
        }

        public static string REG_KEY_PRODUCTNO_FISHEYE {
            get {
                return ResourceManager.GetString("REG_KEY_PRODUCTNO_FISHEYE", resourceCulture);
            }
        }

        public static string REG_KEY_PRODUCTNO_GXD300 {
            get {
                return ResourceManager.GetString("REG_KEY_PRODUCTNO_GXD300", resourceCulture);
            }
        }

        public static string REG_KEY_PRODUCTNO_HEATMAP {
            get {
                return ResourceManager.GetString("REG_KEY_PRODUCTNO_HEATMAP", resourceCulture);
            }
        }

        public static string REG_KEY_PRODUCTNO_REFERENCE {
            get {
                return ResourceManager.GetString("REG_KEY_PRODUCTNO_REFERENCE", resourceCulture);
            }
        }

        public static string REG_KEY_STATE_DAYS {
            get {
                return ResourceManager.GetString("REG_KEY_STATE_DAYS", resourceCulture);
            }
        }

        public static string REG_KEY_STATE_EXPIRATION {
            get {
                return ResourceManager.GetString("REG_KEY_STATE_EXPIRATION", resourceCulture);
            }
        }

        public static string REG_KEY_STATE_REGISTERED {
            get {
                return ResourceManager.GetString("REG_KEY_STATE_REGISTERED", resourceCulture);
            }
        }

        public static string sdMemoryCardOperation {
            get {
                return ResourceManager.GetString("sdMemoryCardOperation", resourceCulture);
            }
        }

        public static string SEQUENCE_SETTING_0001 {
            get {
                return ResourceManager.GetString("SEQUENCE_SETTING_0001", resourceCulture);
            }
        }

        public static string SETTING_CAPABILITY_ERR {
            get {
                return ResourceManager.GetString("SETTING_CAPABILITY_ERR", resourceCulture);
            }
        }

        public static string SETTING_COMMON_0001 {
            get {
                return ResourceManager.GetString("SETTING_COMMON_0001", resourceCulture);
            }
        }

        public static string SETTING_CONTENT_0001 {
            get {
                return ResourceManager.GetString("SETTING_CONTENT_0001", resourceCulture);
            }
        }

        public static string SETUP_SETTING_INNER_ADD_DEVICE_0001 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0001", resourceCulture);
            }
        }

        public static string SETUP_SETTING_INNER_ADD_DEVICE_0002 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0002", resourceCulture);
            }
        }

        public static string SETUP_SETTING_INNER_ADD_DEVICE_0002_GARSAVIK {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0002_GARSAVIK", resourceCulture);
            }
        }

        public static string SETUP_SETTING_INNER_ADD_DEVICE_0003 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0003", resourceCulture);
            }
        }

        public static string SETUP_SETTING_INNER_ADD_DEVICE_0004 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0004", resourceCulture);
            }
        }

        public static string SETUP_SETTING_INNER_ADD_DEVICE_0019 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0019", resourceCulture);
            }
        }

        public static string SETUP_SETTING_INNER_ADD_DEVICE_0020 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0020", resourceCulture);
            }
        }

        public static string SETUP_SETTING_INNER_ADD_DEVICE_0022 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0022", resourceCulture);
            }
        }

        public static string SETUP_SETTING_INNER_ADD_DEVICE_0023 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0023", resourceCulture);
            }
        }

        public static string SETUP_SETTING_INNER_ADD_DEVICE_0024 {
            get {
                return ResourceManager.GetString("SETUP_SETTING_INNER_ADD_DEVICE_0024", resourceCulture);
            }
        }
    }
}
