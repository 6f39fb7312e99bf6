namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MainAPResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MainAPResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource", typeof(MainAPResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、現在のスレッドのカレント カルチャをオーバーライドします。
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
        
        public static string AF_ETC_LICENCEREGIST_MESSAGE {
            get {
                return ResourceManager.GetString("AF_ETC_LICENCEREGIST_MESSAGE", resourceCulture);
            }
        }
        
        public static string AF_ETC_PERFORMANCE_CPU_MESSAGE {
            get {
                return ResourceManager.GetString("AF_ETC_PERFORMANCE_CPU_MESSAGE", resourceCulture);
            }
        }
        
        public static string AF_ETC_PERFORMANCE_MEM_MESSAGE {
            get {
                return ResourceManager.GetString("AF_ETC_PERFORMANCE_MEM_MESSAGE", resourceCulture);
            }
        }
        
        public static string AF_ETC_TIMELINE_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("AF_ETC_TIMELINE_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string AF_ETC_TROUBLE_MESSAGE {
            get {
                return ResourceManager.GetString("AF_ETC_TROUBLE_MESSAGE", resourceCulture);
            }
        }
        
        public static string APPMAIN_MUTEXNAME {
            get {
                return ResourceManager.GetString("APPMAIN_MUTEXNAME", resourceCulture);
            }
        }
        
        public static string APPSETUP_MUTEXNAME {
            get {
                return ResourceManager.GetString("APPSETUP_MUTEXNAME", resourceCulture);
            }
        }
        
        public static string ARG_MSG_ERR_TITLE {
            get {
                return ResourceManager.GetString("ARG_MSG_ERR_TITLE", resourceCulture);
            }
        }
        
        public static string ARG_MSG_PWD_DIFF_ERR {
            get {
                return ResourceManager.GetString("ARG_MSG_PWD_DIFF_ERR", resourceCulture);
            }
        }
        
        public static string ARG_MSG_PWD_KIND_ERR_1 {
            get {
                return ResourceManager.GetString("ARG_MSG_PWD_KIND_ERR_1", resourceCulture);
            }
        }
        
        public static string ARG_MSG_PWD_KIND_ERR_2 {
            get {
                return ResourceManager.GetString("ARG_MSG_PWD_KIND_ERR_2", resourceCulture);
            }
        }
        
        public static string ARG_MSG_PWD_KIND_ERR_3 {
            get {
                return ResourceManager.GetString("ARG_MSG_PWD_KIND_ERR_3", resourceCulture);
            }
        }
        
        public static string ARG_MSG_PWD_LENGTH_ERR {
            get {
                return ResourceManager.GetString("ARG_MSG_PWD_LENGTH_ERR", resourceCulture);
            }
        }
        
        public static string ARG_MSG_PWD_OVERLAP_ERR {
            get {
                return ResourceManager.GetString("ARG_MSG_PWD_OVERLAP_ERR", resourceCulture);
            }
        }
        
        public static string ARG_MSG_PWD_SAMEUSER_ERR {
            get {
                return ResourceManager.GetString("ARG_MSG_PWD_SAMEUSER_ERR", resourceCulture);
            }
        }
        
        public static string ARG_MSG_PWD_USEWORD_ERR {
            get {
                return ResourceManager.GetString("ARG_MSG_PWD_USEWORD_ERR", resourceCulture);
            }
        }
        
        public static string ARG_MSG_USER_REGIST_OK {
            get {
                return ResourceManager.GetString("ARG_MSG_USER_REGIST_OK", resourceCulture);
            }
        }
        
        public static string ARG_MSG_USERNAME_ERR {
            get {
                return ResourceManager.GetString("ARG_MSG_USERNAME_ERR", resourceCulture);
            }
        }
        
        public static string BROWSER_MSG_EDGE_REBOOT {
            get {
                return ResourceManager.GetString("BROWSER_MSG_EDGE_REBOOT", resourceCulture);
            }
        }
        
        public static string BROWSER_MSG_IE_START {
            get {
                return ResourceManager.GetString("BROWSER_MSG_IE_START", resourceCulture);
            }
        }
        
        public static string BROWSER_MSG_NG_TEXT {
            get {
                return ResourceManager.GetString("BROWSER_MSG_NG_TEXT", resourceCulture);
            }
        }
        
        public static string BROWSER_MSG_NG_TEXT_INSTALL_EDGE {
            get {
                return ResourceManager.GetString("BROWSER_MSG_NG_TEXT_INSTALL_EDGE", resourceCulture);
            }
        }
        
        public static string BROWSER_MSG_NG_TEXT_NONE_CHROME {
            get {
                return ResourceManager.GetString("BROWSER_MSG_NG_TEXT_NONE_CHROME", resourceCulture);
            }
        }
        
        public static string BROWSER_MSG_NG_TEXT_NONE_EDGE {
            get {
                return ResourceManager.GetString("BROWSER_MSG_NG_TEXT_NONE_EDGE", resourceCulture);
            }
        }
        
        public static string BROWSER_MSG_NG_TEXT_NONE_FIREFOX {
            get {
                return ResourceManager.GetString("BROWSER_MSG_NG_TEXT_NONE_FIREFOX", resourceCulture);
            }
        }
        
        public static string BROWSER_MSG_NG_TEXT_START {
            get {
                return ResourceManager.GetString("BROWSER_MSG_NG_TEXT_START", resourceCulture);
            }
        }
        
        public static string BROWSER_MSG_NG_TEXT_UNINSTALL_EDGE {
            get {
                return ResourceManager.GetString("BROWSER_MSG_NG_TEXT_UNINSTALL_EDGE", resourceCulture);
            }
        }
        
        public static string BROWSER_MSG_NG_TITLE {
            get {
                return ResourceManager.GetString("BROWSER_MSG_NG_TITLE", resourceCulture);
            }
        }
        
        public static string BURN_FAILES {
            get {
                return ResourceManager.GetString("BURN_FAILES", resourceCulture);
            }
        }
        
        public static string BURN_MEDIA_NOTHING {
            get {
                return ResourceManager.GetString("BURN_MEDIA_NOTHING", resourceCulture);
            }
        }
        
        public static string BURN_STATUS_NG {
            get {
                return ResourceManager.GetString("BURN_STATUS_NG", resourceCulture);
            }
        }
        
        public static string CBN_POS_ADJUST_COMP_TEXT {
            get {
                return ResourceManager.GetString("CBN_POS_ADJUST_COMP_TEXT", resourceCulture);
            }
        }
        
        public static string CBN_POS_ADJUST_TEXT {
            get {
                return ResourceManager.GetString("CBN_POS_ADJUST_TEXT", resourceCulture);
            }
        }
        
        public static string CID_MSG_NG_TITLE {
            get {
                return ResourceManager.GetString("CID_MSG_NG_TITLE", resourceCulture);
            }
        }
        
        public static string CID_MSG_NGCHA {
            get {
                return ResourceManager.GetString("CID_MSG_NGCHA", resourceCulture);
            }
        }
        
        public static string CID_MSG_NGCHAS {
            get {
                return ResourceManager.GetString("CID_MSG_NGCHAS", resourceCulture);
            }
        }
        
        public static string CID_MSG_NGLINE {
            get {
                return ResourceManager.GetString("CID_MSG_NGLINE", resourceCulture);
            }
        }
        
        public static string CID_MSG_REG {
            get {
                return ResourceManager.GetString("CID_MSG_REG", resourceCulture);
            }
        }
        
        public static string CID_MSG_REG_TITLE {
            get {
                return ResourceManager.GetString("CID_MSG_REG_TITLE", resourceCulture);
            }
        }
        
        public static string CMN_BROWSER {
            get {
                return ResourceManager.GetString("CMN_BROWSER", resourceCulture);
            }
        }
        
        public static string CMN_BROWSER_CAM {
            get {
                return ResourceManager.GetString("CMN_BROWSER_CAM", resourceCulture);
            }
        }
        
        public static string CMN_BROWSER_MIC {
            get {
                return ResourceManager.GetString("CMN_BROWSER_MIC", resourceCulture);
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
        
        public static string COM_MSG_CAPTION_DEMO_EXPIRED {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_DEMO_EXPIRED", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_INPUTERR {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_INPUTERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_MPRID_GENERATE {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_MPRID_GENERATE", resourceCulture);
            }
        }
        
        public static string COM_MSG_CAPTION_REGISTKEY_ENTRY {
            get {
                return ResourceManager.GetString("COM_MSG_CAPTION_REGISTKEY_ENTRY", resourceCulture);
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
        
        public static string COM_MSG_CLOSE {
            get {
                return ResourceManager.GetString("COM_MSG_CLOSE", resourceCulture);
            }
        }
        
        public static string COM_MSG_CONNECTION_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_CONNECTION_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_ERROR_CROPPING_LAYOUT {
            get {
                return ResourceManager.GetString("COM_MSG_ERROR_CROPPING_LAYOUT", resourceCulture);
            }
        }
        
        public static string COM_MSG_ERROR_PC_MOR_IMAGEFORMAT {
            get {
                return ResourceManager.GetString("COM_MSG_ERROR_PC_MOR_IMAGEFORMAT", resourceCulture);
            }
        }
        
        public static string COM_MSG_ERROR_PC_MOR_MULTI_AREA_RESOLUTION {
            get {
                return ResourceManager.GetString("COM_MSG_ERROR_PC_MOR_MULTI_AREA_RESOLUTION", resourceCulture);
            }
        }
        
        public static string COM_MSG_ERROR_PC_MOR_ONE_AREA_RESOLUTION {
            get {
                return ResourceManager.GetString("COM_MSG_ERROR_PC_MOR_ONE_AREA_RESOLUTION", resourceCulture);
            }
        }
        
        public static string COM_MSG_ERROR_PC_MOR_PLAYBACK_CONTROL {
            get {
                return ResourceManager.GetString("COM_MSG_ERROR_PC_MOR_PLAYBACK_CONTROL", resourceCulture);
            }
        }
        
        public static string COM_MSG_ERROR_PC_MOR_SET {
            get {
                return ResourceManager.GetString("COM_MSG_ERROR_PC_MOR_SET", resourceCulture);
            }
        }
        
        public static string COM_MSG_ERROR_TOUCH_PANEL {
            get {
                return ResourceManager.GetString("COM_MSG_ERROR_TOUCH_PANEL", resourceCulture);
            }
        }
        
        public static string COM_MSG_FACE_ADD_MAX {
            get {
                return ResourceManager.GetString("COM_MSG_FACE_ADD_MAX", resourceCulture);
            }
        }
        
        public static string COM_MSG_FACE_CLOSE {
            get {
                return ResourceManager.GetString("COM_MSG_FACE_CLOSE", resourceCulture);
            }
        }
        
        public static string COM_MSG_FACE_WARNING {
            get {
                return ResourceManager.GetString("COM_MSG_FACE_WARNING", resourceCulture);
            }
        }
        
        public static string COM_MSG_NOT_RECORDER {
            get {
                return ResourceManager.GetString("COM_MSG_NOT_RECORDER", resourceCulture);
            }
        }
        
        public static string COM_MSG_NOT_RECORDER_TITLE {
            get {
                return ResourceManager.GetString("COM_MSG_NOT_RECORDER_TITLE", resourceCulture);
            }
        }
        
        public static string COM_MSG_PCMOR_SETTING_CLOSE {
            get {
                return ResourceManager.GetString("COM_MSG_PCMOR_SETTING_CLOSE", resourceCulture);
            }
        }
        
        public static string COM_MSG_SEND_ERR {
            get {
                return ResourceManager.GetString("COM_MSG_SEND_ERR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_DEMO_EXPIRED_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_DEMO_EXPIRED_ERROR", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_FILE_PASS_ERROR {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_FILE_PASS_ERROR", resourceCulture);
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
        
        public static string COM_MSG_TEXT_OUTOFUSE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_OUTOFUSE", resourceCulture);
            }
        }
        
        public static string COM_MSG_TEXT_OVER_WRITE {
            get {
                return ResourceManager.GetString("COM_MSG_TEXT_OVER_WRITE", resourceCulture);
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
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_DTCC_00 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_DTCC_00", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_DTCC_01 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_DTCC_01", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_DTCC_02 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_DTCC_02", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_DTCC_03 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_DTCC_03", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_01 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_01", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_02 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_02", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_03 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_03", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_04 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_04", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_05 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_05", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_06 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_06", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_01 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_01", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_02 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_02", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_03 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_03", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_04 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_04", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_05 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_05", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_06 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_06", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_FRMSYN_00 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_FRMSYN_00", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_FRMSYN_01 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_FRMSYN_01", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_FRMSYN_02 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_FRMSYN_02", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_FRMSYN_03 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_FRMSYN_03", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_FRMSYN_04 {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_FRMSYN_04", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_SAVE_TEXT {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_SAVE_TEXT", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_SAVE_TITLE {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_SAVE_TITLE", resourceCulture);
            }
        }
        
        public static string COM_MSG_VISIBILITY_ENHANCEMENT_TEXT {
            get {
                return ResourceManager.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_TEXT", resourceCulture);
            }
        }
        
        public static string CTR_REC_START {
            get {
                return ResourceManager.GetString("CTR_REC_START", resourceCulture);
            }
        }
        
        public static string CTR_REC_STOP {
            get {
                return ResourceManager.GetString("CTR_REC_STOP", resourceCulture);
            }
        }
        
        public static string DEMO_MSG_NG {
            get {
                return ResourceManager.GetString("DEMO_MSG_NG", resourceCulture);
            }
        }
        
        public static string DEMO_MSG_OK {
            get {
                return ResourceManager.GetString("DEMO_MSG_OK", resourceCulture);
            }
        }
        
        public static string DEMO_MSG_TITLE {
            get {
                return ResourceManager.GetString("DEMO_MSG_TITLE", resourceCulture);
            }
        }
        
        public static string DL_ETC_TEXT_MAXFILE {
            get {
                return ResourceManager.GetString("DL_ETC_TEXT_MAXFILE", resourceCulture);
            }
        }
        
        public static string DL_MSG_CANCEL {
            get {
                return ResourceManager.GetString("DL_MSG_CANCEL", resourceCulture);
            }
        }
        
        public static string DL_MSG_MESSAGE_0001 {
            get {
                return ResourceManager.GetString("DL_MSG_MESSAGE_0001", resourceCulture);
            }
        }
        
        public static string DL_MSG_MESSAGE_FILERENAME_ERROR {
            get {
                return ResourceManager.GetString("DL_MSG_MESSAGE_FILERENAME_ERROR", resourceCulture);
            }
        }
        
        public static string DL_MSG_TITLE {
            get {
                return ResourceManager.GetString("DL_MSG_TITLE", resourceCulture);
            }
        }
        
        public static string DL_MSG_TITLE_0001 {
            get {
                return ResourceManager.GetString("DL_MSG_TITLE_0001", resourceCulture);
            }
        }
        
        public static string DL_MSG_TITLE_FILERENAME_ERROR {
            get {
                return ResourceManager.GetString("DL_MSG_TITLE_FILERENAME_ERROR", resourceCulture);
            }
        }
        
        public static string DL_MSG_VIEWER_COPY {
            get {
                return ResourceManager.GetString("DL_MSG_VIEWER_COPY", resourceCulture);
            }
        }
        
        public static string ELE_ZOOM {
            get {
                return ResourceManager.GetString("ELE_ZOOM", resourceCulture);
            }
        }
        
        public static string ELE_ZOOM_X1 {
            get {
                return ResourceManager.GetString("ELE_ZOOM_X1", resourceCulture);
            }
        }
        
        public static string ELE_ZOOM_X2 {
            get {
                return ResourceManager.GetString("ELE_ZOOM_X2", resourceCulture);
            }
        }
        
        public static string ELE_ZOOM_X4 {
            get {
                return ResourceManager.GetString("ELE_ZOOM_X4", resourceCulture);
            }
        }
        
        public static string ELE_ZOOM_X8 {
            get {
                return ResourceManager.GetString("ELE_ZOOM_X8", resourceCulture);
            }
        }
        
        public static string ERR_MSG_DBMALFUNCTION {
            get {
                return ResourceManager.GetString("ERR_MSG_DBMALFUNCTION", resourceCulture);
            }
        }
        
        public static string ERR_MSG_DUPLICATIONMAINBOOT {
            get {
                return ResourceManager.GetString("ERR_MSG_DUPLICATIONMAINBOOT", resourceCulture);
            }
        }
        
        public static string ERR_MSG_HASP_BOOT {
            get {
                return ResourceManager.GetString("ERR_MSG_HASP_BOOT", resourceCulture);
            }
        }
        
        public static string ERR_MSG_HASP_BOOT_TITLE {
            get {
                return ResourceManager.GetString("ERR_MSG_HASP_BOOT_TITLE", resourceCulture);
            }
        }
        
        public static string ERR_MSG_REINSTALL {
            get {
                return ResourceManager.GetString("ERR_MSG_REINSTALL", resourceCulture);
            }
        }
        
        public static string ERR_MSG_SETUPBOOT {
            get {
                return ResourceManager.GetString("ERR_MSG_SETUPBOOT", resourceCulture);
            }
        }
        
        public static string ERR_MSG_SYSTEMADMINBOOT {
            get {
                return ResourceManager.GetString("ERR_MSG_SYSTEMADMINBOOT", resourceCulture);
            }
        }
        
        public static string ERR_MSG_TITLE {
            get {
                return ResourceManager.GetString("ERR_MSG_TITLE", resourceCulture);
            }
        }
        
        public static string ERR_MSG_TITLE_BOOT {
            get {
                return ResourceManager.GetString("ERR_MSG_TITLE_BOOT", resourceCulture);
            }
        }
        
        public static string ERROR_INFO_NOT_ENOUPH_SPACE {
            get {
                return ResourceManager.GetString("ERROR_INFO_NOT_ENOUPH_SPACE", resourceCulture);
            }
        }
        
        public static string EVENT_POPUP_SETTING_DISPLAY {
            get {
                return ResourceManager.GetString("EVENT_POPUP_SETTING_DISPLAY", resourceCulture);
            }
        }
        
        public static string FAILOVER_ACT_POPUP_MESSAGE {
            get {
                return ResourceManager.GetString("FAILOVER_ACT_POPUP_MESSAGE", resourceCulture);
            }
        }
        
        public static string FAILOVER_ACT_RECORDER_DEFAULT {
            get {
                return ResourceManager.GetString("FAILOVER_ACT_RECORDER_DEFAULT", resourceCulture);
            }
        }
        
        public static string FAILOVER_OFF_POPUP_MESSAGE {
            get {
                return ResourceManager.GetString("FAILOVER_OFF_POPUP_MESSAGE", resourceCulture);
            }
        }
        
        public static string FF_MSG_PORTCHACK {
            get {
                return ResourceManager.GetString("FF_MSG_PORTCHACK", resourceCulture);
            }
        }
        
        public static string FF_MSG_PORTCHACK_TITLE {
            get {
                return ResourceManager.GetString("FF_MSG_PORTCHACK_TITLE", resourceCulture);
            }
        }
        
        public static string HIERARCHY_MODE_TREE_TITLE {
            get {
                return ResourceManager.GetString("HIERARCHY_MODE_TREE_TITLE", resourceCulture);
            }
        }
        
        public static string INDIVIDUAL_GROUP_MSG_0001 {
            get {
                return ResourceManager.GetString("INDIVIDUAL_GROUP_MSG_0001", resourceCulture);
            }
        }
        
        public static string INDIVIDUAL_GROUP_MSG_0002 {
            get {
                return ResourceManager.GetString("INDIVIDUAL_GROUP_MSG_0002", resourceCulture);
            }
        }
        
        public static string LABEL_EQUIPMENTS_TREE_TEXT {
            get {
                return ResourceManager.GetString("LABEL_EQUIPMENTS_TREE_TEXT", resourceCulture);
            }
        }
        
        public static string LABEL_RESEARCH_TEXT {
            get {
                return ResourceManager.GetString("LABEL_RESEARCH_TEXT", resourceCulture);
            }
        }
        
        public static string LOF_MSG_CONNECT_ERROR {
            get {
                return ResourceManager.GetString("LOF_MSG_CONNECT_ERROR", resourceCulture);
            }
        }
        
        public static string LOF_MSG_LOGIN_LIMIT_MISTAKE {
            get {
                return ResourceManager.GetString("LOF_MSG_LOGIN_LIMIT_MISTAKE", resourceCulture);
            }
        }
        
        public static string LOF_MSG_LOGIN_MISTAKE {
            get {
                return ResourceManager.GetString("LOF_MSG_LOGIN_MISTAKE", resourceCulture);
            }
        }
        
        public static string LOF_MSG_LOGIN_NO_SETTING_AUTHORITY {
            get {
                return ResourceManager.GetString("LOF_MSG_LOGIN_NO_SETTING_AUTHORITY", resourceCulture);
            }
        }
        
        public static string LOF_MSG_LOGIN_TITLE {
            get {
                return ResourceManager.GetString("LOF_MSG_LOGIN_TITLE", resourceCulture);
            }
        }
        
        public static string LOF_MSG_PASSWORDCHANGE {
            get {
                return ResourceManager.GetString("LOF_MSG_PASSWORDCHANGE", resourceCulture);
            }
        }
        
        public static string LOF_MSG_PASSWORDCHANGE_TITLE {
            get {
                return ResourceManager.GetString("LOF_MSG_PASSWORDCHANGE_TITLE", resourceCulture);
            }
        }
        
        public static string LR_POPUP_MEGGASE {
            get {
                return ResourceManager.GetString("LR_POPUP_MEGGASE", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE0 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE0", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE1 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE1", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE10 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE10", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE11 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE11", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE12 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE12", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE13 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE13", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE14 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE14", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE15 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE15", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE16 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE16", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE17 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE17", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE18 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE18", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE19 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE19", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE2 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE2", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE20 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE20", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE21 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE21", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE22 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE22", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE23 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE23", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE24 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE24", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE25 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE25", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE27 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE27", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE28 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE28", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE29 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE29", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE3 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE3", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE30 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE30", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE5 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE5", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_EVENT_TYPE6 {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_EVENT_TYPE6", resourceCulture);
            }
        }
        
        public static string MF_DISP_LOGLIST_NUM {
            get {
                return ResourceManager.GetString("MF_DISP_LOGLIST_NUM", resourceCulture);
            }
        }
        
        public static string MF_ETC_BMPFILETYPE {
            get {
                return ResourceManager.GetString("MF_ETC_BMPFILETYPE", resourceCulture);
            }
        }
        
        public static string MF_ETC_CSVFILETYPE {
            get {
                return ResourceManager.GetString("MF_ETC_CSVFILETYPE", resourceCulture);
            }
        }
        
        public static string MF_ETC_DOWNLOAD_FOLDER {
            get {
                return ResourceManager.GetString("MF_ETC_DOWNLOAD_FOLDER", resourceCulture);
            }
        }
        
        public static string MF_ETC_DOWNLOADSTATUS_NG {
            get {
                return ResourceManager.GetString("MF_ETC_DOWNLOADSTATUS_NG", resourceCulture);
            }
        }
        
        public static string MF_ETC_DOWNLOADSTATUS_NODATA {
            get {
                return ResourceManager.GetString("MF_ETC_DOWNLOADSTATUS_NODATA", resourceCulture);
            }
        }
        
        public static string MF_ETC_DOWNLOADSTATUS_OK {
            get {
                return ResourceManager.GetString("MF_ETC_DOWNLOADSTATUS_OK", resourceCulture);
            }
        }
        
        public static string MF_ETC_FILETYPE {
            get {
                return ResourceManager.GetString("MF_ETC_FILETYPE", resourceCulture);
            }
        }
        
        public static string MF_ETC_FTPDOWNLOAD_FOLDER {
            get {
                return ResourceManager.GetString("MF_ETC_FTPDOWNLOAD_FOLDER", resourceCulture);
            }
        }
        
        public static string MF_MSG_ALARM_IMAGE_OVER {
            get {
                return ResourceManager.GetString("MF_MSG_ALARM_IMAGE_OVER", resourceCulture);
            }
        }
        
        public static string MF_MSG_ALARM_IMAGE_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_ALARM_IMAGE_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_ALARMLOG_DELETE {
            get {
                return ResourceManager.GetString("MF_MSG_ALARMLOG_DELETE", resourceCulture);
            }
        }
        
        public static string MF_MSG_AUDIO_EXCLUSION {
            get {
                return ResourceManager.GetString("MF_MSG_AUDIO_EXCLUSION", resourceCulture);
            }
        }
        
        public static string MF_MSG_AUTOMODE_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_AUTOMODE_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_CANNOT_ENDED {
            get {
                return ResourceManager.GetString("MF_MSG_CANNOT_ENDED", resourceCulture);
            }
        }
        
        public static string MF_MSG_CANNOT_ENDED_APP {
            get {
                return ResourceManager.GetString("MF_MSG_CANNOT_ENDED_APP", resourceCulture);
            }
        }
        
        public static string MF_MSG_CAP_LOGLIST_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_CAP_LOGLIST_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_CAPTION_GETTING_IMAGE_ERROR_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_CAPTION_GETTING_IMAGE_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_CHECK_LIVE_MONITOR_DISP {
            get {
                return ResourceManager.GetString("MF_MSG_CHECK_LIVE_MONITOR_DISP", resourceCulture);
            }
        }
        
        public static string MF_MSG_CHECK_MAP_MONITOR_DISP {
            get {
                return ResourceManager.GetString("MF_MSG_CHECK_MAP_MONITOR_DISP", resourceCulture);
            }
        }
        
        public static string MF_MSG_CONFIRMATION_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_CONFIRMATION_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_CROPPING_LAYOUT_ERROR_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_CROPPING_LAYOUT_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_DBSYNC {
            get {
                return ResourceManager.GetString("MF_MSG_DBSYNC", resourceCulture);
            }
        }
        
        public static string MF_MSG_DECODER_CONTROL_NG {
            get {
                return ResourceManager.GetString("MF_MSG_DECODER_CONTROL_NG", resourceCulture);
            }
        }
        
        public static string MF_MSG_DECODER_CONTROL_NG_H265 {
            get {
                return ResourceManager.GetString("MF_MSG_DECODER_CONTROL_NG_H265", resourceCulture);
            }
        }
        
        public static string MF_MSG_DECODER_CONTROL_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_DECODER_CONTROL_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_ASR500_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_ASR500_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_AUDIO_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_AUDIO_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_AUDIO_SD_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_AUDIO_SD_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_CAMERA_NONE {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_CAMERA_NONE", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_CAMERA_NONE_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_CAMERA_NONE_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_REPETITION_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_REPETITION_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_SD_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_SD_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_START_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_START_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_START_ERR_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_START_ERR_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_VISERVER_ASERT {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_VISERVER_ASERT", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOAD_VISERVER_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOAD_VISERVER_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_DOWNLOADING {
            get {
                return ResourceManager.GetString("MF_MSG_DOWNLOADING", resourceCulture);
            }
        }
        
        public static string MF_MSG_EXIT {
            get {
                return ResourceManager.GetString("MF_MSG_EXIT", resourceCulture);
            }
        }
        
        public static string MF_MSG_FINISHED_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_FINISHED_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_FISHEYE_PAD_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_FISHEYE_PAD_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_FISHEYE_PAD_ERR_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_FISHEYE_PAD_ERR_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_FISHEYEDECODE_AUTOMODE_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_FISHEYEDECODE_AUTOMODE_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_FISHEYEDECODE_PRESET_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_FISHEYEDECODE_PRESET_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_HDDTEXT_STOP {
            get {
                return ResourceManager.GetString("MF_MSG_HDDTEXT_STOP", resourceCulture);
            }
        }
        
        public static string MF_MSG_HDDTEXT_STOP_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_HDDTEXT_STOP_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_IMAGE_GET_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_IMAGE_GET_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_LOGOFF {
            get {
                return ResourceManager.GetString("MF_MSG_LOGOFF", resourceCulture);
            }
        }
        
        public static string MF_MSG_MICSTART {
            get {
                return ResourceManager.GetString("MF_MSG_MICSTART", resourceCulture);
            }
        }
        
        public static string MF_MSG_MICSTART_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_MICSTART_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_PC_MOR_IMAGEFORMAT_ERROR_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_PC_MOR_IMAGEFORMAT_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_PC_MOR_PLAYBACK_CONTROL_ERROR_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_PC_MOR_PLAYBACK_CONTROL_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_PC_MOR_SET_ERROR_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_PC_MOR_SET_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_PLUGIN_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_PLUGIN_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_PLUGIN_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_PLUGIN_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_PRESET_REGISTRATION {
            get {
                return ResourceManager.GetString("MF_MSG_PRESET_REGISTRATION", resourceCulture);
            }
        }
        
        public static string MF_MSG_PRESETENTRY_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_PRESETENTRY_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_PRESETENTRY_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_PRESETENTRY_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_PRINT_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_PRINT_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_PROCESS_COMPLETED {
            get {
                return ResourceManager.GetString("MF_MSG_PROCESS_COMPLETED", resourceCulture);
            }
        }
        
        public static string MF_MSG_REBOOT_TIME {
            get {
                return ResourceManager.GetString("MF_MSG_REBOOT_TIME", resourceCulture);
            }
        }
        
        public static string MF_MSG_REFERENCE_EXIT {
            get {
                return ResourceManager.GetString("MF_MSG_REFERENCE_EXIT", resourceCulture);
            }
        }
        
        public static string MF_MSG_SAVE_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_SAVE_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_SAVE_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_SAVE_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_BACKUP {
            get {
                return ResourceManager.GetString("MF_MSG_SD_BACKUP", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_CGI_DL_ERR_DOWNLOADING {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_CGI_DL_ERR_DOWNLOADING", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_CGI_DL_ERR_PLAING {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_CGI_DL_ERR_PLAING", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_CGI_DL_LIST_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_CGI_DL_LIST_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_CGI_LIST_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_CGI_LIST_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_CONNECT_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_CONNECT_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_DOWNLOAD_ERR_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_DOWNLOAD_ERR_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_GET_UID_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_GET_UID_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_LIST_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_LIST_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_LIST_ERR_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_LIST_ERR_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_LIST_RESULT_0 {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_LIST_RESULT_0", resourceCulture);
            }
        }
        
        public static string MF_MSG_SD_RECORD_LIST_RESULT_TITLE {
            get {
                return ResourceManager.GetString("MF_MSG_SD_RECORD_LIST_RESULT_TITLE", resourceCulture);
            }
        }
        
        public static string MF_MSG_SIMPLE_PLAY_SD_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_SIMPLE-PLAY_SD_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_TEXT_LOGLIST_CONNECT_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_TEXT_LOGLIST_CONNECT_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_TEXT_LOGLIST_FUNCTION_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_TEXT_LOGLIST_FUNCTION_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_TEXT_LOGLIST_OTHER_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_TEXT_LOGLIST_OTHER_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_TEXT_LOGLIST_USER_ERR {
            get {
                return ResourceManager.GetString("MF_MSG_TEXT_LOGLIST_USER_ERR", resourceCulture);
            }
        }
        
        public static string MF_MSG_URGENT_RECORDING {
            get {
                return ResourceManager.GetString("MF_MSG_URGENT_RECORDING", resourceCulture);
            }
        }
        
        public static string MF_SEARCH_TEXT_HAVE {
            get {
                return ResourceManager.GetString("MF_SEARCH_TEXT_HAVE", resourceCulture);
            }
        }
        
        public static string MF_SEARCH_TEXT_NONE {
            get {
                return ResourceManager.GetString("MF_SEARCH_TEXT_NONE", resourceCulture);
            }
        }
        
        public static string MF_SEARCHRESULT_GROUP_NOTHING {
            get {
                return ResourceManager.GetString("MF_SEARCHRESULT_GROUP_NOTHING", resourceCulture);
            }
        }
        
        public static string MF_STROKESWITCH_4A_TEXT {
            get {
                return ResourceManager.GetString("MF_STROKESWITCH_4A_TEXT", resourceCulture);
            }
        }
        
        public static string MF_STROKESWITCH_4A_TOOLTIP_TEXT {
            get {
                return ResourceManager.GetString("MF_STROKESWITCH_4A_TOOLTIP_TEXT", resourceCulture);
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
        
        public static string MNT_CTL_COLUMN_RECORDER_ENCODER {
            get {
                return ResourceManager.GetString("MNT_CTL_COLUMN_RECORDER_ENCODER", resourceCulture);
            }
        }
        
        public static string NO_NETWORK_ADAPTERS {
            get {
                return ResourceManager.GetString("NO_NETWORK_ADAPTERS", resourceCulture);
            }
        }
        
        public static string NW_LOG_ASR500_ARCHIVE_COM_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_ASR500_ARCHIVE_COM_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_ASR500_ARCHIVE_COM_RECOVER {
            get {
                return ResourceManager.GetString("NW_LOG_ASR500_ARCHIVE_COM_RECOVER", resourceCulture);
            }
        }
        
        public static string NW_LOG_AUTHENTICATION_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_AUTHENTICATION_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_ACTIVEX_VIDEO_LOSS_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_ACTIVEX_VIDEO_LOSS_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_AUTHENTICATION_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_AUTHENTICATION_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_BLACKOUT_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_BLACKOUT_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CAMERA_NG {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CAMERA_NG", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CAMERA_RESOLUTION_CHANGE_REDUCE_DRAWING {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CAMERA_RESOLUTION_CHANGE_REDUCE_DRAWING", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CAMERA_RESOLUTION_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CAMERA_RESOLUTION_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CAMERA_RESOLUTION_OVER {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CAMERA_RESOLUTION_OVER", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CAMERA_STREAMTYPE_MISMATCH_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CAMERA_STREAMTYPE_MISMATCH_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CAMERA_STREAMTYPE_OFF_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CAMERA_STREAMTYPE_OFF_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CAMERA_TIMEOUT_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CAMERA_TIMEOUT_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CAMERAUID_OK {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CAMERAUID_OK", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CAMERAUSER_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CAMERAUSER_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CERTIFICATE_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CERTIFICATE_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CERTIFICATE_ERR_EXPIRED_DATE {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CERTIFICATE_ERR_EXPIRED_DATE", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CERTIFICATE_ERR_NAME_MISMATCH {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CERTIFICATE_ERR_NAME_MISMATCH", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CERTIFICATE_UNTIL_EXPIRATION_DATE {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CERTIFICATE_UNTIL_EXPIRATION_DATE", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CH_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CH_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CHANGESETTING_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CHANGESETTING_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_COMMON_COMMUNICATION_NG {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_COMMON_COMMUNICATION_NG", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_COMMON_TIMEOUT {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_COMMON_TIMEOUT", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_COMMON_USER_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_COMMON_USER_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CONFIG_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CONFIG_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CONFIGUSER_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CONFIGUSER_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CU_CONNECTION_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CU_CONNECTION_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_CU_REPEAT_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_CU_REPEAT_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_EX_DEVICE_COM_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_EX_DEVICE_COM_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_EX_DEVICE_COM_NAK {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_EX_DEVICE_COM_NAK", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_EX_DEVICE_COM_RECOVER {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_EX_DEVICE_COM_RECOVER", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_EXCESS_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_EXCESS_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_FOUR_STREAM_MODE_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_FOUR_STREAM_MODE_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_G711_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_G711_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_HEALTH_CAMERA_NG {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_HEALTH_CAMERA_NG", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_HEALTH_CAMERA_OK {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_HEALTH_CAMERA_OK", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_HEALTH_ENCODER_NG {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_HEALTH_ENCODER_NG", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_HEALTH_ENCODER_OK {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_HEALTH_ENCODER_OK", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_HEALTH_FMSERVER_NG {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_HEALTH_FMSERVER_NG", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_HEALTH_FMSERVER_OK {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_HEALTH_FMSERVER_OK", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_HEALTH_NG {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_HEALTH_NG", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_HEALTH_OK {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_HEALTH_OK", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_HOST_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_HOST_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_HTTPS_CONNECTION_REFUSED {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_HTTPS_CONNECTION_REFUSED", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_INTERNET_MODE_SET_AUTHENTICATION_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_INTERNET_MODE_SET_AUTHENTICATION_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_IPEASYSETTING_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_IPEASYSETTING_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_JPEG_D1_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_JPEG_D1_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_MEASUREMENT_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_MEASUREMENT_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_MIC_CERTIFICATE_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_MIC_CERTIFICATE_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_MIC_CERTIFICATE_ERR_EXPIRED_DATE {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_MIC_CERTIFICATE_ERR_EXPIRED_DATE", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_MIC_CERTIFICATE_ERR_NAME_MISMATCH {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_MIC_CERTIFICATE_ERR_NAME_MISMATCH", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_MIC_HTTPS_CONNECTION_REFUSED {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_MIC_HTTPS_CONNECTION_REFUSED", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_MULTICAST_AUTO_START_AUTHENTICATION_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_MULTICAST_AUTO_START_AUTHENTICATION_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_NETWORK_MIC_COM_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_NETWORK_MIC_COM_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_NETWORK_MIC_COM_RECOVER {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_NETWORK_MIC_COM_RECOVER", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_NETWORK_MIC_INVALID_SOUND {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_NETWORK_MIC_INVALID_SOUND", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_NODISK_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_NODISK_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_NORESPONSE {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_NORESPONSE", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_NWIMPOSSIBLE_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_NWIMPOSSIBLE_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_PLAYONLY_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_PLAYONLY_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_PORT_COMPOSITE {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_PORT_COMPOSITE", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_COM_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_COM_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_COM_RECOVER {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_COM_RECOVER", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_DEPARTMENT_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_DEPARTMENT_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_FILTER_AFTER {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_FILTER_AFTER", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_FILTER_BEFORE {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_FILTER_BEFORE", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_GET_SEARCH_CONDITION_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_GET_SEARCH_CONDITION_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_GET_USER_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_GET_USER_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_NOTE_3MONTH_OVER_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_NOTE_3MONTH_OVER_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_NOTE_3MONTH_OVER_READ_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_NOTE_3MONTH_OVER_READ_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_NOTE_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_NOTE_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_NOTE_LOAD_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_NOTE_LOAD_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_RECEIPT_3MONTH_OVER_READ_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_RECEIPT_3MONTH_OVER_READ_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_RECEIPT_LOAD_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_RECEIPT_LOAD_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_SEARCH_CONDITION_MAXIMUN_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_SEARCH_CONDITION_MAXIMUN_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_SEARCH_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_SEARCH_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_SET_SEARCH_CONDITION_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_SET_SEARCH_CONDITION_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_SET_USER_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_SET_USER_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_TENDER_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_TENDER_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_TIMEOUT_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_TIMEOUT_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_TRANSACTION_TYPE_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_TRANSACTION_TYPE_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_POS_UPDATE_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_POS_UPDATE_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_REBOOTING_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_REBOOTING_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_SERVICE_DB_CONNECT_NG {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_SERVICE_DB_CONNECT_NG", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_SERVICE_DB_CONNECT_OK {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_SERVICE_DB_CONNECT_OK", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_SLEEP_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_SLEEP_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_TIMELINE_COM_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_TIMELINE_COM_ERROR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_TIMELINE_COM_RECOVER {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_TIMELINE_COM_RECOVER", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_TIMELINE_HEALTH_NG {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_TIMELINE_HEALTH_NG", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_TIMELINE_HEALTH_OK {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_TIMELINE_HEALTH_OK", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_TIMELINE_OFF {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_TIMELINE_OFF", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_TIMELINE_ON {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_TIMELINE_ON", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_UID_NG {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_UID_NG", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_UID_OK {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_UID_OK", resourceCulture);
            }
        }
        
        public static string NW_LOG_POPUP_USER_ERR {
            get {
                return ResourceManager.GetString("NW_LOG_POPUP_USER_ERR", resourceCulture);
            }
        }
        
        public static string NW_LOG_POS_SQL_ERROR {
            get {
                return ResourceManager.GetString("NW_LOG_POS_SQL_ERROR", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_0020 {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_0020", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_0021 {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_0021", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_0022 {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_0022", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_0023 {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_0023", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_0024 {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_0024", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_0025 {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_0025", resourceCulture);
            }
        }
        
        public static string OPERATION_CONTENT_0026 {
            get {
                return ResourceManager.GetString("OPERATION_CONTENT_0026", resourceCulture);
            }
        }
        
        public static string PCH_MSG_OLDPWD_ERR {
            get {
                return ResourceManager.GetString("PCH_MSG_OLDPWD_ERR", resourceCulture);
            }
        }
        
        public static string PCH_MSG_PWD_CHANGE_OK {
            get {
                return ResourceManager.GetString("PCH_MSG_PWD_CHANGE_OK", resourceCulture);
            }
        }
        
        public static string PCH_MSG_PWD_DIFF_ERR {
            get {
                return ResourceManager.GetString("PCH_MSG_PWD_DIFF_ERR", resourceCulture);
            }
        }
        
        public static string PCH_MSG_PWD_NOT_CHANGED_ERR {
            get {
                return ResourceManager.GetString("PCH_MSG_PWD_NOT_CHANGED_ERR", resourceCulture);
            }
        }
        
        public static string PLUGINMONITOR_TAB {
            get {
                return ResourceManager.GetString("PLUGINMONITOR_TAB", resourceCulture);
            }
        }
        
        public static string POS_CAMERA_LIST_TITLE {
            get {
                return ResourceManager.GetString("POS_CAMERA_LIST_TITLE", resourceCulture);
            }
        }
        
        public static string POS_CHECK_NOTES {
            get {
                return ResourceManager.GetString("POS_CHECK_NOTES", resourceCulture);
            }
        }
        
        public static string POS_CONNECT_CONDITION {
            get {
                return ResourceManager.GetString("POS_CONNECT_CONDITION", resourceCulture);
            }
        }
        
        public static string POS_CONNECT_CONDITION_ADD {
            get {
                return ResourceManager.GetString("POS_CONNECT_CONDITION_ADD", resourceCulture);
            }
        }
        
        public static string POS_CONNECT_CONDITION_DELETE {
            get {
                return ResourceManager.GetString("POS_CONNECT_CONDITION_DELETE", resourceCulture);
            }
        }
        
        public static string POS_CONNECT_CONDITION_UPDATE {
            get {
                return ResourceManager.GetString("POS_CONNECT_CONDITION_UPDATE", resourceCulture);
            }
        }
        
        public static string POS_CONNECT_SEARCH {
            get {
                return ResourceManager.GetString("POS_CONNECT_SEARCH", resourceCulture);
            }
        }
        
        public static string POS_EXPORT {
            get {
                return ResourceManager.GetString("POS_EXPORT", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_AFTER {
            get {
                return ResourceManager.GetString("POS_EXPORT_AFTER", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_BEFORE {
            get {
                return ResourceManager.GetString("POS_EXPORT_BEFORE", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_BUTTON {
            get {
                return ResourceManager.GetString("POS_EXPORT_BUTTON", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_CANCEL_BUTTON {
            get {
                return ResourceManager.GetString("POS_EXPORT_CANCEL_BUTTON", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_EXPAND {
            get {
                return ResourceManager.GetString("POS_EXPORT_EXPAND", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_EXPAND_1M {
            get {
                return ResourceManager.GetString("POS_EXPORT_EXPAND_1M", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_EXPAND_2M {
            get {
                return ResourceManager.GetString("POS_EXPORT_EXPAND_2M", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_EXPAND_3M {
            get {
                return ResourceManager.GetString("POS_EXPORT_EXPAND_3M", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_IMAGE {
            get {
                return ResourceManager.GetString("POS_EXPORT_IMAGE", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_NOTES {
            get {
                return ResourceManager.GetString("POS_EXPORT_NOTES", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_TRANSACTION {
            get {
                return ResourceManager.GetString("POS_EXPORT_TRANSACTION", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_VIDEO {
            get {
                return ResourceManager.GetString("POS_EXPORT_VIDEO", resourceCulture);
            }
        }
        
        public static string POS_EXPORT_VIEWER {
            get {
                return ResourceManager.GetString("POS_EXPORT_VIEWER", resourceCulture);
            }
        }
        
        public static string POS_FILTERING {
            get {
                return ResourceManager.GetString("POS_FILTERING", resourceCulture);
            }
        }
        
        public static string POS_FILTERING_AND {
            get {
                return ResourceManager.GetString("POS_FILTERING_AND", resourceCulture);
            }
        }
        
        public static string POS_HEADER00 {
            get {
                return ResourceManager.GetString("POS_HEADER00", resourceCulture);
            }
        }
        
        public static string POS_HEADER01 {
            get {
                return ResourceManager.GetString("POS_HEADER01", resourceCulture);
            }
        }
        
        public static string POS_HEADER02 {
            get {
                return ResourceManager.GetString("POS_HEADER02", resourceCulture);
            }
        }
        
        public static string POS_HEADER03 {
            get {
                return ResourceManager.GetString("POS_HEADER03", resourceCulture);
            }
        }
        
        public static string POS_HEADER04 {
            get {
                return ResourceManager.GetString("POS_HEADER04", resourceCulture);
            }
        }
        
        public static string POS_HEADER05 {
            get {
                return ResourceManager.GetString("POS_HEADER05", resourceCulture);
            }
        }
        
        public static string POS_HEADER06 {
            get {
                return ResourceManager.GetString("POS_HEADER06", resourceCulture);
            }
        }
        
        public static string POS_HEADER07 {
            get {
                return ResourceManager.GetString("POS_HEADER07", resourceCulture);
            }
        }
        
        public static string POS_HEADER08 {
            get {
                return ResourceManager.GetString("POS_HEADER08", resourceCulture);
            }
        }
        
        public static string POS_HEADER09 {
            get {
                return ResourceManager.GetString("POS_HEADER09", resourceCulture);
            }
        }
        
        public static string POS_HEADER10 {
            get {
                return ResourceManager.GetString("POS_HEADER10", resourceCulture);
            }
        }
        
        public static string POS_HEADER11 {
            get {
                return ResourceManager.GetString("POS_HEADER11", resourceCulture);
            }
        }
        
        public static string POS_HIDE_PANEL {
            get {
                return ResourceManager.GetString("POS_HIDE_PANEL", resourceCulture);
            }
        }
        
        public static string POS_LIKAGE_CAMERA_BUTTON_TITLE {
            get {
                return ResourceManager.GetString("POS_LIKAGE_CAMERA_BUTTON_TITLE", resourceCulture);
            }
        }
        
        public static string POS_LINKAGE_CAMERA_UNREGISTERED_MSG {
            get {
                return ResourceManager.GetString("POS_LINKAGE_CAMERA_UNREGISTERED_MSG", resourceCulture);
            }
        }
        
        public static string POS_MAP_LINKAGE_NOT_SELECTED {
            get {
                return ResourceManager.GetString("POS_MAP_LINKAGE_NOT_SELECTED", resourceCulture);
            }
        }
        
        public static string POS_MAP_LINKAGE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("POS_MAP_LINKAGE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string POS_MEMO_UPDATE_TITLE {
            get {
                return ResourceManager.GetString("POS_MEMO_UPDATE_TITLE", resourceCulture);
            }
        }
        
        public static string POS_MSG_XML_READ_ERROR {
            get {
                return ResourceManager.GetString("POS_MSG_XML_READ_ERROR", resourceCulture);
            }
        }
        
        public static string POS_NOTES_SAVE {
            get {
                return ResourceManager.GetString("POS_NOTES_SAVE", resourceCulture);
            }
        }
        
        public static string POS_NOTES_TITLE {
            get {
                return ResourceManager.GetString("POS_NOTES_TITLE", resourceCulture);
            }
        }
        
        public static string POS_NOTES_UPDATE {
            get {
                return ResourceManager.GetString("POS_NOTES_UPDATE", resourceCulture);
            }
        }
        
        public static string POS_OUTPUT_ERROR_TITLE {
            get {
                return ResourceManager.GetString("POS_OUTPUT_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string POS_OUTPUT_FILE_COMPLETE {
            get {
                return ResourceManager.GetString("POS_OUTPUT_FILE_COMPLETE", resourceCulture);
            }
        }
        
        public static string POS_OUTPUT_FILE_COMPLETE_TITLE {
            get {
                return ResourceManager.GetString("POS_OUTPUT_FILE_COMPLETE_TITLE", resourceCulture);
            }
        }
        
        public static string POS_OUTPUT_FILE_TITLE {
            get {
                return ResourceManager.GetString("POS_OUTPUT_FILE_TITLE", resourceCulture);
            }
        }
        
        public static string POS_OUTPUT_FILE_WRITE {
            get {
                return ResourceManager.GetString("POS_OUTPUT_FILE_WRITE", resourceCulture);
            }
        }
        
        public static string POS_OUTPUT_IMAGE_ERROR {
            get {
                return ResourceManager.GetString("POS_OUTPUT_IMAGE_ERROR", resourceCulture);
            }
        }
        
        public static string POS_OUTPUT_NOT_FOUND_FOLDER {
            get {
                return ResourceManager.GetString("POS_OUTPUT_NOT_FOUND_FOLDER", resourceCulture);
            }
        }
        
        public static string POS_OUTPUT_NOT_WRITE {
            get {
                return ResourceManager.GetString("POS_OUTPUT_NOT_WRITE", resourceCulture);
            }
        }
        
        public static string POS_OUTPUT_TRANSACTIONDATA_ERROR {
            get {
                return ResourceManager.GetString("POS_OUTPUT_TRANSACTIONDATA_ERROR", resourceCulture);
            }
        }
        
        public static string POS_OUTPUT_WRITE_ERROR {
            get {
                return ResourceManager.GetString("POS_OUTPUT_WRITE_ERROR", resourceCulture);
            }
        }
        
        public static string POS_POPUP_COMMON_TITLE {
            get {
                return ResourceManager.GetString("POS_POPUP_COMMON_TITLE", resourceCulture);
            }
        }
        
        public static string POS_POPUP_NO_RECORD {
            get {
                return ResourceManager.GetString("POS_POPUP_NO_RECORD", resourceCulture);
            }
        }
        
        public static string POS_POPUP_NO_RESULT {
            get {
                return ResourceManager.GetString("POS_POPUP_NO_RESULT", resourceCulture);
            }
        }
        
        public static string POS_PRINT {
            get {
                return ResourceManager.GetString("POS_PRINT", resourceCulture);
            }
        }
        
        public static string POS_PRINT_BUTTON {
            get {
                return ResourceManager.GetString("POS_PRINT_BUTTON", resourceCulture);
            }
        }
        
        public static string POS_PRINT_CANCEL_BUTTON {
            get {
                return ResourceManager.GetString("POS_PRINT_CANCEL_BUTTON", resourceCulture);
            }
        }
        
        public static string POS_PRINT_IMAGE {
            get {
                return ResourceManager.GetString("POS_PRINT_IMAGE", resourceCulture);
            }
        }
        
        public static string POS_PRINT_NOTES {
            get {
                return ResourceManager.GetString("POS_PRINT_NOTES", resourceCulture);
            }
        }
        
        public static string POS_PRINT_TRANSACTION {
            get {
                return ResourceManager.GetString("POS_PRINT_TRANSACTION", resourceCulture);
            }
        }
        
        public static string POS_RETURN_BUTTON_TITLE {
            get {
                return ResourceManager.GetString("POS_RETURN_BUTTON_TITLE", resourceCulture);
            }
        }
        
        public static string POS_RETURN_BUTTON_TITLE_PLAY {
            get {
                return ResourceManager.GetString("POS_RETURN_BUTTON_TITLE_PLAY", resourceCulture);
            }
        }
        
        public static string POS_SAVED_SEARCH_CONDITION_TITLE {
            get {
                return ResourceManager.GetString("POS_SAVED_SEARCH_CONDITION_TITLE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_AGE_RESTRICTION {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_AGE_RESTRICTION", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_ALL_AMOUNT {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_ALL_AMOUNT", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_ALL_TRANSACTIONS {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_ALL_TRANSACTIONS", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_AMOUNT {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_AMOUNT", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_CANCELED_ORDER {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_CANCELED_ORDER", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_CASH {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_CASH", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_CASH_OUT {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_CASH_OUT", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_CHEQUE {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_CHEQUE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_CLUB_CARD {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_CLUB_CARD", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_CREDIT_CARD {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_CREDIT_CARD", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_CUSTOMER_ID {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_CUSTOMER_ID", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_DEPARTMENT_ID {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_DEPARTMENT_ID", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_DEPARTMENT_NAME {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_DEPARTMENT_NAME", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_EFTPOS {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_EFTPOS", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_GIFT_CARD {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_GIFT_CARD", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_INCOME_SUPPORT {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_INCOME_SUPPORT", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_NOTE {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_NOTE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_OPERATOR_ID {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_OPERATOR_ID", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_OPERATOR_NAME {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_OPERATOR_NAME", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_PRICE_INQUIRY {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_PRICE_INQUIRY", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_PRODUCT_CODE {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_PRODUCT_CODE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_PURCHASE {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_PURCHASE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_REFUND {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_REFUND", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_REFUND_AMOUNT {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_REFUND_AMOUNT", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_SIGN_OFF {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_SIGN_OFF", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_SIGN_ON {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_SIGN_ON", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_STAFF_PURCHASE {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_STAFF_PURCHASE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_SUSPEND {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_SUSPEND", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_TENDER_TYPE {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_TENDER_TYPE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_TERMINAL {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_TERMINAL", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_TITLE {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_TITLE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_TRAINING {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_TRAINING", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_TRANSACTION_ID {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_TRANSACTION_ID", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_TRANSACTION_TYPE {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_TRANSACTION_TYPE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_VOID {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_VOID", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_CONDITION_VOID_AMOUNT {
            get {
                return ResourceManager.GetString("POS_SEARCH_CONDITION_VOID_AMOUNT", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_DELETE {
            get {
                return ResourceManager.GetString("POS_SEARCH_DELETE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_DELETE_TITLE {
            get {
                return ResourceManager.GetString("POS_SEARCH_DELETE_TITLE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_LIST_TITLE {
            get {
                return ResourceManager.GetString("POS_SEARCH_LIST_TITLE", resourceCulture);
            }
        }
        
        public static string POS_SEARCH_TITLE {
            get {
                return ResourceManager.GetString("POS_SEARCH_TITLE", resourceCulture);
            }
        }
        
        public static string POS_TIME_DATE_TITLE {
            get {
                return ResourceManager.GetString("POS_TIME_DATE_TITLE", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_CAMERA_PANEL {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_CAMERA_PANEL", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_DATETIME {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_DATETIME", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_EXEC_SEARCH {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_EXEC_SEARCH", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_EXPORT {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_EXPORT", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_EXTEND_TIME {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_EXTEND_TIME", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_EXTEND_TIME_AFTER {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_EXTEND_TIME_AFTER", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_EXTEND_TIME_BEFORE {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_EXTEND_TIME_BEFORE", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_LINKAGE_CAMERA {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_LINKAGE_CAMERA", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_PANEL_MAXIMUM {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_PANEL_MAXIMUM", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_PANEL_MINIMUM {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_PANEL_MINIMUM", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_PRINT {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_PRINT", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_REG_SEARCH_LIST {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_REG_SEARCH_LIST", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_SEARCH_ADD {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_SEARCH_ADD", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_SEARCH_DELETE {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_SEARCH_DELETE", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_SEARCH_PANEL {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_SEARCH_PANEL", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_SEARCH_TITLE {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_SEARCH_TITLE", resourceCulture);
            }
        }
        
        public static string POS_TOOL_TIP_SEARCH_UPDATE {
            get {
                return ResourceManager.GetString("POS_TOOL_TIP_SEARCH_UPDATE", resourceCulture);
            }
        }
        
        public static string POS_VOLUME_DOWN {
            get {
                return ResourceManager.GetString("POS_VOLUME_DOWN", resourceCulture);
            }
        }
        
        public static string POS_VOLUME_NORMAL {
            get {
                return ResourceManager.GetString("POS_VOLUME_NORMAL", resourceCulture);
            }
        }
        
        public static string POS_VOLUME_UP {
            get {
                return ResourceManager.GetString("POS_VOLUME_UP", resourceCulture);
            }
        }
        
        public static string PRESET_AUX_EDIT_0001 {
            get {
                return ResourceManager.GetString("PRESET_AUX_EDIT_0001", resourceCulture);
            }
        }
        
        public static string PRESET_AUX_EDIT_0002 {
            get {
                return ResourceManager.GetString("PRESET_AUX_EDIT_0002", resourceCulture);
            }
        }
        
        public static string PRESET_AUX_EDIT_0003 {
            get {
                return ResourceManager.GetString("PRESET_AUX_EDIT_0003", resourceCulture);
            }
        }
        
        public static string PRESET_AUX_EDIT_0004 {
            get {
                return ResourceManager.GetString("PRESET_AUX_EDIT_0004", resourceCulture);
            }
        }
        
        public static string PRESET_AUX_EDIT_0005 {
            get {
                return ResourceManager.GetString("PRESET_AUX_EDIT_0005", resourceCulture);
            }
        }
        
        public static string PRESET_NAME_REGIST_TITLE {
            get {
                return ResourceManager.GetString("PRESET_NAME_REGIST_TITLE", resourceCulture);
            }
        }
        
        public static string PRINT_ETC_CAM_TITLE {
            get {
                return ResourceManager.GetString("PRINT_ETC_CAM_TITLE", resourceCulture);
            }
        }
        
        public static string PRINT_ETC_DATE_TITLE {
            get {
                return ResourceManager.GetString("PRINT_ETC_DATE_TITLE", resourceCulture);
            }
        }
        
        public static string PRINT_ETC_RECORDER_TITLE {
            get {
                return ResourceManager.GetString("PRINT_ETC_RECORDER_TITLE", resourceCulture);
            }
        }
        
        public static string PRINT_MSG_IMAGE_ERR {
            get {
                return ResourceManager.GetString("PRINT_MSG_IMAGE_ERR", resourceCulture);
            }
        }
        
        public static string PRINT_MSG_TITLE {
            get {
                return ResourceManager.GetString("PRINT_MSG_TITLE", resourceCulture);
            }
        }
        
        public static string PROGRESSBAR_APP_MSG_CLOSE {
            get {
                return ResourceManager.GetString("PROGRESSBAR_APP_MSG_CLOSE", resourceCulture);
            }
        }
        
        public static string PROGRESSBAR_APP_MSG_CLOSE_LIVE {
            get {
                return ResourceManager.GetString("PROGRESSBAR_APP_MSG_CLOSE_LIVE", resourceCulture);
            }
        }
        
        public static string PROGRESSBAR_APP_MSG_LOGIN {
            get {
                return ResourceManager.GetString("PROGRESSBAR_APP_MSG_LOGIN", resourceCulture);
            }
        }
        
        public static string PROGRESSBAR_APP_MSG_OPEN {
            get {
                return ResourceManager.GetString("PROGRESSBAR_APP_MSG_OPEN", resourceCulture);
            }
        }
        
        public static string PROGRESSBAR_APP_MSG_OPEN_LIVE {
            get {
                return ResourceManager.GetString("PROGRESSBAR_APP_MSG_OPEN_LIVE", resourceCulture);
            }
        }
        
        public static string PROGRESSBAR_APP_MSG_SERVICE_START {
            get {
                return ResourceManager.GetString("PROGRESSBAR_APP_MSG_SERVICE_START", resourceCulture);
            }
        }
        
        public static string REC_SEARCH_STREAM1 {
            get {
                return ResourceManager.GetString("REC_SEARCH_STREAM1", resourceCulture);
            }
        }
        
        public static string REC_SEARCH_STREAM2 {
            get {
                return ResourceManager.GetString("REC_SEARCH_STREAM2", resourceCulture);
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
        
        public static string REG_KEY_PRODUCTNO_HEATMAP {
            get {
                return ResourceManager.GetString("REG_KEY_PRODUCTNO_HEATMAP", resourceCulture);
            }
        }
        
        public static string REG_KEY_PRODUCTNO_VISERVER {
            get {
                return ResourceManager.GetString("REG_KEY_PRODUCTNO_VISERVER", resourceCulture);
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
        
        public static string REP_ETC_CSV_AGE {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_AGE", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_CONTENTS {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_CONTENTS", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_COUNTRY {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_COUNTRY", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_DATE {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_DATE", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_DATESTRING {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_DATESTRING", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_GROUP {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_GROUP", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_HOUR {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_HOUR", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_MONTH {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_MONTH", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_NOTE {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_NOTE", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_PLACE {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_PLACE", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_REPORTTYPE {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_REPORTTYPE", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_RESULT {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_RESULT", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_SEX {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_SEX", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSV_WEEK_DAY {
            get {
                return ResourceManager.GetString("REP_ETC_CSV_WEEK_DAY", resourceCulture);
            }
        }
        
        public static string REP_ETC_CSVFILETYPE {
            get {
                return ResourceManager.GetString("REP_ETC_CSVFILETYPE", resourceCulture);
            }
        }
        
        public static string REP_ETC_FRIDAY {
            get {
                return ResourceManager.GetString("REP_ETC_FRIDAY", resourceCulture);
            }
        }
        
        public static string REP_ETC_MONDAY {
            get {
                return ResourceManager.GetString("REP_ETC_MONDAY", resourceCulture);
            }
        }
        
        public static string REP_ETC_SATURDAY {
            get {
                return ResourceManager.GetString("REP_ETC_SATURDAY", resourceCulture);
            }
        }
        
        public static string REP_ETC_SUNDAY {
            get {
                return ResourceManager.GetString("REP_ETC_SUNDAY", resourceCulture);
            }
        }
        
        public static string REP_ETC_THURSDAY {
            get {
                return ResourceManager.GetString("REP_ETC_THURSDAY", resourceCulture);
            }
        }
        
        public static string REP_ETC_TUESDAY {
            get {
                return ResourceManager.GetString("REP_ETC_TUESDAY", resourceCulture);
            }
        }
        
        public static string REP_ETC_WEDNESDAY {
            get {
                return ResourceManager.GetString("REP_ETC_WEDNESDAY", resourceCulture);
            }
        }
        
        public static string REP_MSG_CSV_TITLE {
            get {
                return ResourceManager.GetString("REP_MSG_CSV_TITLE", resourceCulture);
            }
        }
        
        public static string SD_LOG_DISPLAY_PORTAL_CGI_WINDOW_0001 {
            get {
                return ResourceManager.GetString("SD_LOG_DISPLAY_PORTAL_CGI_WINDOW_0001", resourceCulture);
            }
        }
        
        public static string SD_LOG_DISPLAY_PORTAL_CGI_WINDOW_0002 {
            get {
                return ResourceManager.GetString("SD_LOG_DISPLAY_PORTAL_CGI_WINDOW_0002", resourceCulture);
            }
        }
        
        public static string SD_LOG_DISPLAY_PORTAL_CGI_WINDOW_0003 {
            get {
                return ResourceManager.GetString("SD_LOG_DISPLAY_PORTAL_CGI_WINDOW_0003", resourceCulture);
            }
        }
        
        public static string SF_MSG_EQUIPMENT_CAMERA_NONE {
            get {
                return ResourceManager.GetString("SF_MSG_EQUIPMENT_CAMERA_NONE", resourceCulture);
            }
        }
        
        public static string SF_MSG_GETIMAGE_FAILURE {
            get {
                return ResourceManager.GetString("SF_MSG_GETIMAGE_FAILURE", resourceCulture);
            }
        }
        
        public static string SF_MSG_MAPCAMERA_NONE {
            get {
                return ResourceManager.GetString("SF_MSG_MAPCAMERA_NONE", resourceCulture);
            }
        }
        
        public static string SF_MSG_TITLE {
            get {
                return ResourceManager.GetString("SF_MSG_TITLE", resourceCulture);
            }
        }
        
        public static string SF_MSG_VMD_PC_MOR_ERROR {
            get {
                return ResourceManager.GetString("SF_MSG_VMD_PC_MOR_ERROR", resourceCulture);
            }
        }
        
        public static string SF_SEARCHRESULT_STATUS_CANCEL {
            get {
                return ResourceManager.GetString("SF_SEARCHRESULT_STATUS_CANCEL", resourceCulture);
            }
        }
        
        public static string SF_SEARCHRESULT_STATUS_COMPLETE {
            get {
                return ResourceManager.GetString("SF_SEARCHRESULT_STATUS_COMPLETE", resourceCulture);
            }
        }
        
        public static string SF_SEARCHRESULT_STATUS_FAILURE {
            get {
                return ResourceManager.GetString("SF_SEARCHRESULT_STATUS_FAILURE", resourceCulture);
            }
        }
        
        public static string SF_SEARCHRESULT_STATUS_TRUNCATION {
            get {
                return ResourceManager.GetString("SF_SEARCHRESULT_STATUS_TRUNCATION", resourceCulture);
            }
        }
        
        public static string STR_COULDNOT_FACEDETECT {
            get {
                return ResourceManager.GetString("STR_COULDNOT_FACEDETECT", resourceCulture);
            }
        }
        
        public static string STR_FACESELECT_TITLE {
            get {
                return ResourceManager.GetString("STR_FACESELECT_TITLE", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0001 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0001", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0002 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0002", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0003 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0003", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0004 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0004", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0005 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0005", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0006 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0006", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0007 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0007", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0008 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0008", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0009 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0009", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0010 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0010", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0011 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0011", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0012 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0012", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0013 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0013", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0014 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0014", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0015 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0015", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0016 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0016", resourceCulture);
            }
        }
        
        public static string THUMBNAIL_SEARCH_PART_0017 {
            get {
                return ResourceManager.GetString("THUMBNAIL_SEARCH_PART_0017", resourceCulture);
            }
        }
        
        public static string TIM_MSG_CAPTION_DEMO_EXPIRED {
            get {
                return ResourceManager.GetString("TIM_MSG_CAPTION_DEMO_EXPIRED", resourceCulture);
            }
        }
        
        public static string TIM_MSG_TEXT_DEMO_EXPIRED_ERROR1 {
            get {
                return ResourceManager.GetString("TIM_MSG_TEXT_DEMO_EXPIRED_ERROR1", resourceCulture);
            }
        }
        
        public static string TIM_MSG_TEXT_DEMO_EXPIRED_ERROR2 {
            get {
                return ResourceManager.GetString("TIM_MSG_TEXT_DEMO_EXPIRED_ERROR2", resourceCulture);
            }
        }
        
        public static string TIM_MSG_TEXT_DEMO_EXPIRED_ERROR3 {
            get {
                return ResourceManager.GetString("TIM_MSG_TEXT_DEMO_EXPIRED_ERROR3", resourceCulture);
            }
        }
        
        public static string TOOL_TIP_PANEL_MAXIMUM {
            get {
                return ResourceManager.GetString("TOOL_TIP_PANEL_MAXIMUM", resourceCulture);
            }
        }
        
        public static string TOOL_TIP_PANEL_MINIMUM {
            get {
                return ResourceManager.GetString("TOOL_TIP_PANEL_MINIMUM", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0001 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0001", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0002 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0002", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0003 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0003", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0004 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0004", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0005 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0005", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0006 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0006", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0007 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0007", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0008 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0008", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0009 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0009", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0010 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0010", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0011 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0011", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0012 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0012", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0013 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0013", resourceCulture);
            }
        }
        
        public static string VMD_SEARCH_PART_0014 {
            get {
                return ResourceManager.GetString("VMD_SEARCH_PART_0014", resourceCulture);
            }
        }
    }
}
