/*
 * Holds two enums with explicit numbers: one numbering optional features from 0 to 17, and one
 * listing status codes from analysing an external command, where 0 means success and 1 to 35 each
 * name a specific failure.
 */
namespace ASM300PluginSDK
{
    /// <summary>
    /// Declares no members of its own, so it serves only as a qualifier, as in
    /// Constants.OptionFunction or Constants.ExternalAnalyzedResult.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// オプション機能
        /// </summary>
        public enum OptionFunction
        {
            /// <summary>なし</summary>
            None = 0,
            /// <summary>現在地地図マルチモニタ機能</summary>
            MapMultiMonitor = 1,
            /// <summary>マルチ画面機能</summary>
            MultiPicture = 2,
            /// <summary>チャンネルアップ機能</summary>
            ChannelUp = 3,
            /// <summary>GXD400制御機能</summary>
            GXD400Control = 4,
            /// <summary>帳票機能</summary>
            Reporting = 5,
            /// <summary>ミカミオムニカメラ機能</summary>
            Zentelix = 6,
            /// <summary>魚眼レンズカメラ機能(リマップ表示対応カメラ)</summary>
            FishEye = 7,
            /// <summary>顔検索機能</summary>
            FaceSearch = 8,
            /// <summary>映像明瞭化機能</summary>
            VisibilityEnhancement = 9,
            /// <summary>ヒートマップ機能</summary>
            Heatmap = 10,
            /// <summary>POS情報表示機能</summary>
            Pos = 11,
            /// <summary>PcMor機能</summary>
            PcMor = 12,
            /// <summary>ViServer連携機能</summary>
            ViServer = 13,
            /// <summary>帳票2機能</summary>
            Reporting2 = 14,
            /// <summary>GXD300制御機能</summary>
            GXD300Control = 15,
            /// <summary>外部接続機能</summary>
            ExternalConnection = 16,
            /// <summary>プラグイン連携機能</summary>
            Plugin = 17,
        }


        /// <summary>
        /// External analyzed result
        /// </summary>
        public enum ExternalAnalyzedResult
        {
            // - コマンド解析結果ステータス
            OK = 0,
            /// <summary>
            /// From here on every value names a failure, and the numbers run without gaps from 1 to
            /// 35, so a test for success only needs to compare against OK.
            /// </summary>
            CGI_NAME_ERROR = 1,
            MON_PARAM_ERROR = 2,
            PARAM_NUMBER_ERROR = 3,
            PARAM_VALUE_ERROR = 4,
            UNEXPECTED_ERROR = 5,
            RECEIVE_CGI_NULL_ERROR = 6,
            NO_MONITOR_DISPLAY_ERROR = 7,
            SEQUENCE_EXECUTION_ERROR = 8,
            DISPLAYED_SETTING_SCREEN_ERROR = 9,
            SEARCHING_ERROR = 10,
            DISPLAYED_POS_SCREEN_ERROR = 11,
            NO_CLOSE_PERMISSION_ERROR = 12,
            DISPLAYED_PCMOR_SCREEN_ERROR = 13,
            FLYOUT_MENU_SHOWING_ERROR = 14,
            UNENABLED_WINDOW_ERROR = 15,
            UNENABLED_CAMERA_ERROR = 16,
            POSITION_EXCEED_SCREEN_DISPLAY_ERROR = 17,
            SCREEN_COUNT_EXCEED_MAX_MONITER_COUNT_ERROR = 18,
            CHANGE_SCREEN_DURING_PLAY_BACK_ERROR = 19,
            UNENABLED_GROUP_ERROR = 20,
            UNENABLED_SEQUENCE_ERROR = 21,
            SEQUENCE_STATE_ERROR = 22,
            EXCLUSION_CONTROL_ERROR = 23,
            UNENABLE_CHANGE_FISHEYE_MODE_ERROR = 24,
            UNENABLE_PLAY_ERROR = 25,
            PLAY_STATE_ERROR = 26,
            ALARM_NOTIFICATION_OFF_ERROR = 27,
            ALARMLINKAGE_EXECUTION_ERROR = 28,
            ALARM_BUZZER_OFF_ERROR = 29,
            HDD_PANEL_DISPLAY_ERROR = 30,
            DISPLAYED_HDD_SLEEP_DIALOG_ERROR = 31,
            UNENABLE_SET_ERROR = 32,
            UNENABLE_SEARCH_ERROR = 33,
            SETTING_ERROR = 34,
            /// <summary>
            /// Highest code, 35, with no trailing comma; a new code placed after it needs a comma
            /// added on this line.
            /// </summary>
            EXCEED_MAX_COUNT_ERROR = 35
        }

    }
}
