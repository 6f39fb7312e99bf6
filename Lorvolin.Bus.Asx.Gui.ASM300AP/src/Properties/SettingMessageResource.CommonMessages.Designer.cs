namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingMessageResource {
        
        public static string CMM_CTL_MIDDLE_TITLE_LORVOLIN_ALARM {
            get {
                return ResourceManager.GetString("CMM_CTL_MIDDLE_TITLE_LORVOLIN_ALARM", resourceCulture);
            }
        }
        
        public static string COM_CTL_COLON {
            get {
                return ResourceManager.GetString("COM_CTL_COLON", resourceCulture);
            }
        }
        
        public static string COM_CTL_GETTING_DATA {
            get {
                return ResourceManager.GetString("COM_CTL_GETTING_DATA", resourceCulture);
            }
        }
        
        public static string COM_CTL_LV {
            get {
                return ResourceManager.GetString("COM_CTL_LV", resourceCulture);
            }
        }
        
        public static string COM_CTL_PROGRESS_GETTING_DATA {
            get {
                return ResourceManager.GetString("COM_CTL_PROGRESS_GETTING_DATA", resourceCulture);
            }
        }
        
        public static string COM_CTL_PROGRESS_SAVING_DATA {
            get {
                return ResourceManager.GetString("COM_CTL_PROGRESS_SAVING_DATA", resourceCulture);
            }
        }
        
        public static string COM_CTL_SAVING_DATA {
            get {
                return ResourceManager.GetString("COM_CTL_SAVING_DATA", resourceCulture);
            }
        }
        
        public static string COM_CTL_SLASH {
            get {
                return ResourceManager.GetString("COM_CTL_SLASH", resourceCulture);
            }
        }
        
        public static string COM_MSG_ADACCESS_MISTAKE {
            get {
                return ResourceManager.GetString("COM_MSG_ADACCESS_MISTAKE", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_BOOT {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_BOOT", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_CONFIRM {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_CONFIRM", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_CONNECT_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_CONNECT_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_DEMO {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_DEMO", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_DEMO_EXPIRED {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_DEMO_EXPIRED", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_DUPLICATION {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_DUPLICATION", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_GETTING_COMPLETE {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_GETTING_COMPLETE", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_GETTING_DELETE {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_GETTING_DELETE", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_GETTING_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_GETTING_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_GETTING_IMAGE_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_GETTING_IMAGE_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_GETTING_STOP {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_GETTING_STOP", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_HASP_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_HASP_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_INPUTERR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_INPUTERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_LOAD_FILE_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_LOAD_FILE_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_MPRID_GENERATE {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_MPRID_GENERATE", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_MUSIC_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_MUSIC_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_NO_AUTHENTICATION {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_NO_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_PLUGIN_REGISTER_INSTALL {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_PLUGIN_REGISTER_INSTALL", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_PLUGIN_REGISTER_UNINSTALL {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_PLUGIN_REGISTER_UNINSTALL", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_PLUGIN_REGISTER_VERSIONUP {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_PLUGIN_REGISTER_VERSIONUP", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_REGIST_OVER {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_REGIST_OVER", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_REGISTKEY_DELETE_CONFIRMATION {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_REGISTKEY_DELETE_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_REGISTKEY_DELETE_REBOOT_CONFIRMATION {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_REGISTKEY_DELETE_REBOOT_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_REGISTKEY_ENTRY {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_REGISTKEY_ENTRY", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_REGISTKEY_ENTRY_CONFIRMATION1 {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_REGISTKEY_ENTRY_CONFIRMATION1", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_REGISTKEY_INPUT_ADDERROR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_REGISTKEY_INPUT_ADDERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_SAVE {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_SAVE", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_SAVE_CANCELED {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_SAVE_CANCELED", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_SAVE_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_SAVE_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_SAVE_FILE_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_SAVE_FILE_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_SEARCH_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_SEARCH_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_SELECT_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_SELECT_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_SERVICE_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_SERVICE_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_SET {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_SET", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_SETTING_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_SETTING_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_USER_AUTHENTICATION {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_USER_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string COM_MSG_GROUP_LINKAGE_REG_DATA_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_GROUP_LINKAGE_REG_DATA_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_GROUP_LINKAGE_UPD_DIALOG {
            get {
                return ResourceManager.GetString("COM_MSG_GROUP_LINKAGE_UPD_DIALOG", resourceCulture);
            }
        }
        
        public static string COM_MSG_PCMOR_SETTING_CLOSE {
            get {
                return ResourceManager.GetString("COM_MSG_PCMOR_SETTING_CLOSE", resourceCulture);
            }
        }
        
        public static string COM_MSG_PCMOR_SETTING_FIGURE_DELETE {
            get {
                return ResourceManager.GetString("COM_MSG_PCMOR_SETTING_FIGURE_DELETE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_4K_AVAILABLE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_4K_AVAILABLE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_4K_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_4K_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_BEGINE_GETTING_INFO {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_BEGINE_GETTING_INFO", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_CAUTION_MAX_SCREEN {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_CAUTION_MAX_SCREEN", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_CHANGED_AUDIO {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_CHANGED_AUDIO", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_CHANGED_CATALOG {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_CHANGED_CATALOG", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_CHANGED_REC_INTERNETMODE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_CHANGED_REC_INTERNETMODE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_CHG_DISPLAY_INFO {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_CHG_DISPLAY_INFO", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DATA_SAVE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DATA_SAVE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DATA_SAVE_ASM30 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DATA_SAVE_ASM30", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DELETE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DELETE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DEMO {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DEMO", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DEMO_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DEMO_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DEMO_EXPIRED_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DEMO_EXPIRED_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DUPLICATION {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DUPLICATION", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DUPLICATION_ADMIN_BOOT {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DUPLICATION_ADMIN_BOOT", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DUPLICATION_MAIN_BOOT {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DUPLICATION_MAIN_BOOT", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DUPLICATION_OTHER_BOOT {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DUPLICATION_OTHER_BOOT", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DUPLICATION_SETUP_BOOT {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DUPLICATION_SETUP_BOOT", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_FACESERVER_COLLISION {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_FACESERVER_COLLISION", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_FACESERVER_COLLISION_AMODE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_FACESERVER_COLLISION_AMODE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_FACESERVER_COLLISION_BMODE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_FACESERVER_COLLISION_BMODE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_FILE_PASS_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_FILE_PASS_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_FMSERVER_AUTHENTICATION_FAILED {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_FMSERVER_AUTHENTICATION_FAILED", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_CANCELLED {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_CANCELLED", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_COMPLETE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_COMPLETE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_APPARATUS {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_APPARATUS", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_CAMERA {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_CAMERA", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_DECODER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_DECODER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_ENCODER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_ENCODER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_FMSERVER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_FMSERVER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_RECORDER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_ADDRESS_OF_RECORDER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_AUTHENTICATION {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_AUTHENTICATION_TYPE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_AUTHENTICATION_TYPE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_CONNECTION_REFUSED {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_CONNECTION_REFUSED", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_CONNECTION_REFUSED_LIVE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_CONNECTION_REFUSED_LIVE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_EXPIRED_DATE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_EXPIRED_DATE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_EXPIRED_DATE_LIVE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_EXPIRED_DATE_LIVE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_LIVE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_LIVE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_NAME_MISMATCH {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_NAME_MISMATCH", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_NAME_MISMATCH_LIVE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_NAME_MISMATCH_LIVE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_MAC_ADDRESS {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_MAC_ADDRESS", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_POS_TERMINAL_INVALID {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_POS_TERMINAL_INVALID", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_POS_TERMINAL_MATCH {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_POS_TERMINAL_MATCH", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_POS_TERMINAL_UNREGISTERED {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_POS_TERMINAL_UNREGISTERED", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_CHECK_EXPIRED_DATE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_CHECK_EXPIRED_DATE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_CHECK_EXPIRED_DATE_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_CHECK_EXPIRED_DATE_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_CONNECTION_REFUSED {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_CONNECTION_REFUSED", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_EXPIRED_DATE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_EXPIRED_DATE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_NAME_MISMATCH {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_NAME_MISMATCH", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_TERMINAL_INFO1 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_TERMINAL_INFO1", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_TERMINAL_INFO2 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_TERMINAL_INFO2", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_APPARATUS {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_APPARATUS", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_CAMERA {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_CAMERA", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_DECODER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_DECODER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_ENCODER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_ENCODER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_FMSERVER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_FMSERVER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_RECORDER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_FOR_VERSION_OF_RECORDER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_FAILED_SERVERSETTING {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_FAILED_SERVERSETTING", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_IMAGE_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_IMAGE_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_NOT_MATCH_LINKED_CAMERA {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_NOT_MATCH_LINKED_CAMERA", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_GETTING_UNREGISTERED_LINKED_CAMERA {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_GETTING_UNREGISTERED_LINKED_CAMERA", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_HASP_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_HASP_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_HDDINFO_LOAD {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_HDDINFO_LOAD", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_INFLUENCE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_INFLUENCE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_INIT_APLOG {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_INIT_APLOG", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_INIT_TIMELINE_INFO {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_INIT_TIMELINE_INFO", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_INITIALIZE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_INITIALIZE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_INVALID_FORMAT {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_INVALID_FORMAT", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_LINKED_CAMERA_UNREGISTERED {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_LINKED_CAMERA_UNREGISTERED", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_LOAD {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_LOAD", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_MASTER_LOAD {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_MASTER_LOAD", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_MASTER_SAVE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_MASTER_SAVE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_MAX_SCREEN {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_MAX_SCREEN", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_MAX_SCREEN_MINI {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_MAX_SCREEN_MINI", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_MAX_SCREEN_TITLE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_MAX_SCREEN_TITLE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_MPRID_GENERATE_ERROR1 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_MPRID_GENERATE_ERROR1", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_MPRID_GENERATE_ERROR2 {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_MPRID_GENERATE_ERROR2", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_MULTI_SCREEN {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_MULTI_SCREEN", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_NO_AUTHENTICATION {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_NO_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_NO_ORDER {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_NO_ORDER", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_NOT_READ {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_NOT_READ", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_NOT_SELECT {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_NOT_SELECT", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_NOT_SET {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_NOT_SET", resourceCulture);
            }
        }
    }
}
