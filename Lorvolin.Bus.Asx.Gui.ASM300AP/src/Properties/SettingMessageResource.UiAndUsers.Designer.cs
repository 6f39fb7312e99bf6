namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingMessageResource {
        
        /// <summary>
        ///   -1以下と21以上は設定できません。-1～20の範囲で設定してください。
        /// </summary>
        public static string SYSTEM_SETTING_REFINTR_0008 {
            get {
                return ResourceManager.GetString("SYSTEM_SETTING_REFINTR_0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   変更した設定を反映するには再起動してください。
        /// </summary>
        public static string SYSTEM_SETUP_RESTART {
            get {
                return ResourceManager.GetString("SYSTEM_SETUP_RESTART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   マスク設定する範囲を選択してください。
        /// </summary>
        public static string TOOL_TIP_PCMOR_MASK_SELECT {
            get {
                return ResourceManager.GetString("TOOL_TIP_PCMOR_MASK_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示範囲を自由な形状で選択し、それ以外の範囲をマスク設定します。
        /// </summary>
        public static string TOOL_TIP_PCMOR_POLYGON_MASK {
            get {
                return ResourceManager.GetString("TOOL_TIP_PCMOR_POLYGON_MASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   マスク設定を解除する範囲を自由な形状で選択し、それ以外の範囲をマスク設定します。
        /// </summary>
        public static string TOOL_TIP_PCMOR_POLYGON_UNMASK {
            get {
                return ResourceManager.GetString("TOOL_TIP_PCMOR_POLYGON_UNMASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示範囲を長方形で選択し、それ以外の範囲をマスク設定します。
        /// </summary>
        public static string TOOL_TIP_PCMOR_SQUARE_MASK {
            get {
                return ResourceManager.GetString("TOOL_TIP_PCMOR_SQUARE_MASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   マスク設定を解除する範囲を長方形で選択し、それ以外の範囲をマスク設定します。
        /// </summary>
        public static string TOOL_TIP_PCMOR_SQUARE_UNMASK {
            get {
                return ResourceManager.GetString("TOOL_TIP_PCMOR_SQUARE_UNMASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   マスク設定を解除する範囲を選択してください。
        /// </summary>
        public static string TOOL_TIP_PCMOR_UNMASK_SELECT {
            get {
                return ResourceManager.GetString("TOOL_TIP_PCMOR_UNMASK_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブザーを鳴動
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_ALARM_TYPE_BUZZER {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_ALARM_TYPE_BUZZER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   破棄通知
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_ALARM_TYPE_DISCARD {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_ALARM_TYPE_DISCARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   外部デバイス
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_ALARM_TYPE_EX_DEVICE {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_ALARM_TYPE_EX_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カメラ状態変更通知
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_ALARM_TYPE_GROUP {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_ALARM_TYPE_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mail送信
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_ALARM_TYPE_MAIL {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_ALARM_TYPE_MAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PTZプリセット
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_ALARM_TYPE_PTZ_PRESET {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_ALARM_TYPE_PTZ_PRESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1分
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_B_TIME_01MIN {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_B_TIME_01MIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   5分
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_B_TIME_05MIN {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_B_TIME_05MIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   5秒
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_B_TIME_05SEC {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_B_TIME_05SEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   10秒
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_B_TIME_10SEC {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_B_TIME_10SEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   30秒
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_B_TIME_30SEC {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_B_TIME_30SEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   常時
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_B_TIME_ALWAYS {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_B_TIME_ALWAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブザー 1（短）
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_BUZZER_01 {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_BUZZER_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブザー 2（中）
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_BUZZER_02 {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_BUZZER_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブザー 3（長）
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_BUZZER_03 {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_BUZZER_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブザー 4（長*2）
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_BUZZER_04 {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_BUZZER_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブザーを鳴らさない
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_BUZZER_OFF {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_BUZZER_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   すべての色
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_LIGHT_ALL {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_LIGHT_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   青色
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_LIGHT_BLUE {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_LIGHT_BLUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   緑色
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_LIGHT_GREEN {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_LIGHT_GREEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   警告灯を点灯しない
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_LIGHT_OFF {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_LIGHT_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   赤色
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_LIGHT_RED {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_LIGHT_RED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   白色
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_LIGHT_WHITE {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_LIGHT_WHITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   黄色
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_LIGHT_YELLOW {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_LIGHT_YELLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閾値モード
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_THRESHOLD_MODE {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_THRESHOLD_MODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   外部デバイス岐携設定
        /// </summary>
        public static string UI_EX_DEVICE_LINKAGE_TITLE {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_LINKAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メールサーバ設定
        /// </summary>
        public static string UI_EX_DEVICE_MAILSERVER_TITLE {
            get {
                return ResourceManager.GetString("UI_EX_DEVICE_MAILSERVER_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示テキスト00
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_00 {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示テキスト01
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_01 {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示テキスト10
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_10 {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OFF
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_OFF {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ON
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_ON {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト中央
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_TC {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_TC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト表示設定
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_TITLE {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト左下
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_TL {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_TL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト右下
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_TR {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_TR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト上中央
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_UC {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_UC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト左上
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_UL {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_UL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキスト右上
        /// </summary>
        public static string UI_TEXT_SYSTEM_DISP_TEXT_UR {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_DISP_TEXT_UR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プライバシーゾーンマスク設定
        /// </summary>
        public static string UI_TEXT_SYSTEM_PCMOR_DISP_TEXT_TITLE {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_PCMOR_DISP_TEXT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プライバシーゾーンマスク設定（一部エリア）
        /// </summary>
        public static string UI_TEXT_SYSTEM_PCMOR_VISIBILITY_ENHANCEMENT_TITLE {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_PCMOR_VISIBILITY_ENHANCEMENT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全体設定
        /// </summary>
        public static string UI_TEXT_SYSTEM_VISIBILITY_ENHANCEMENT_TITLE {
            get {
                return ResourceManager.GetString("UI_TEXT_SYSTEM_VISIBILITY_ENHANCEMENT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サービス更新
        /// </summary>
        public static string UPDATE_SERVICE {
            get {
                return ResourceManager.GetString("UPDATE_SERVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  現在はシングルサインオンモードのため、認証をOFF に設定できません。
        /// </summary>
        public static string USER_AUTH_OFF_CONFIRM {
            get {
                return ResourceManager.GetString("USER_AUTH_OFF_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザ毎のアクセス制限（アーカイブ画像、録画機能）は設定できない機能です。他のオペレーターを設定しているときは、自動的に[OFF]設定となり[ログイン]ができなくなります。
        ///よろしいでしょうか。
        /// </summary>
        public static string USER_AUTH_OFF_CONFIRM_LOGIN {
            get {
                return ResourceManager.GetString("USER_AUTH_OFF_CONFIRM_LOGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OFF
        /// </summary>
        public static string USER_CLASSIFICATION_OFF {
            get {
                return ResourceManager.GetString("USER_CLASSIFICATION_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ON
        /// </summary>
        public static string USER_CLASSIFICATION_ON {
            get {
                return ResourceManager.GetString("USER_CLASSIFICATION_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   シングルサインオン
        /// </summary>
        public static string USER_CLASSIFICATION_SINGLE_SIGN_ON {
            get {
                return ResourceManager.GetString("USER_CLASSIFICATION_SINGLE_SIGN_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   これ以上ユーザは登録できません。
        /// </summary>
        public static string USER_INNER_REG_USER_0001 {
            get {
                return ResourceManager.GetString("USER_INNER_REG_USER_0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カメラリストの初期表示を設定する
        /// </summary>
        public static string USR_CTL_ADMIN_DEFAULT_CAMERA {
            get {
                return ResourceManager.GetString("USR_CTL_ADMIN_DEFAULT_CAMERA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パスワード有効期限
        /// </summary>
        public static string USR_CTL_LIMITDAYS {
            get {
                return ResourceManager.GetString("USR_CTL_LIMITDAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   登録した日（パスワードが無期限になります）
        /// </summary>
        public static string USR_CTL_LIMITDAYS_0 {
            get {
                return ResourceManager.GetString("USR_CTL_LIMITDAYS_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}日
        /// </summary>
        public static string USR_CTL_LIMITDAYS_1 {
            get {
                return ResourceManager.GetString("USR_CTL_LIMITDAYS_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}ヵ月
        /// </summary>
        public static string USR_CTL_LIMITDAYS_2 {
            get {
                return ResourceManager.GetString("USR_CTL_LIMITDAYS_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   管理者設定
        /// </summary>
        public static string USR_CTL_MIDDLE_TITLE_ADMIN {
            get {
                return ResourceManager.GetString("USR_CTL_MIDDLE_TITLE_ADMIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基本設定
        /// </summary>
        public static string USR_CTL_MIDDLE_TITLE_BASIC {
            get {
                return ResourceManager.GetString("USR_CTL_MIDDLE_TITLE_BASIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザレベル
        /// </summary>
        public static string USR_CTL_MIDDLE_TITLE_LEVEL {
            get {
                return ResourceManager.GetString("USR_CTL_MIDDLE_TITLE_LEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザ
        /// </summary>
        public static string USR_CTL_MIDDLE_TITLE_USER {
            get {
                return ResourceManager.GetString("USR_CTL_MIDDLE_TITLE_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ドメインユーザグループ
        /// </summary>
        public static string USR_TYPE_LDAP_GROUP {
            get {
                return ResourceManager.GetString("USR_TYPE_LDAP_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ドメインユーザ
        /// </summary>
        public static string USR_TYPE_LDAP_USER {
            get {
                return ResourceManager.GetString("USR_TYPE_LDAP_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカルユーザ
        /// </summary>
        public static string USR_TYPE_LOCAL_USER {
            get {
                return ResourceManager.GetString("USR_TYPE_LOCAL_USER", resourceCulture);
            }
        }
        
        public static string visibilityEnhancement {
            get {
                return ResourceManager.GetString("visibilityEnhancement", resourceCulture);
            }
        }
    }
}
