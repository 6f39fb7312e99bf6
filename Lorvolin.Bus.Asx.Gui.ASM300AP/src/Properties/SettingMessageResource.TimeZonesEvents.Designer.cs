namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingMessageResource {

        /// <summary>
        ///   GreenWichのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_GREENWICH {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_GREENWICH", resourceCulture);
            }
        }

        /// <summary>
        ///   GTBのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_GTB {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_GTB", resourceCulture);
            }
        }

        /// <summary>
        ///   HAWAIIANのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_HAWAIIAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_HAWAIIAN", resourceCulture);
            }
        }

        /// <summary>
        ///   INDIAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_INDIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_INDIA", resourceCulture);
            }
        }

        /// <summary>
        ///   IRANのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_IRAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_IRAN", resourceCulture);
            }
        }

        /// <summary>
        ///   ISRAELのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_ISRAEL {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_ISRAEL", resourceCulture);
            }
        }

        /// <summary>
        ///   JORDANのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_JORDAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_JORDAN", resourceCulture);
            }
        }

        /// <summary>
        ///   KALININGRADのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_KALININGRAD {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_KALININGRAD", resourceCulture);
            }
        }

        /// <summary>
        ///   KAMCHATKAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_KAMCHATKA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_KAMCHATKA", resourceCulture);
            }
        }

        /// <summary>
        ///   KOREAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_KOREA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_KOREA", resourceCulture);
            }
        }

        /// <summary>
        ///   MAGADANのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_MAGADAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_MAGADAN", resourceCulture);
            }
        }

        /// <summary>
        ///   MAURITIUSのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_MAURITIUS {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_MAURITIUS", resourceCulture);
            }
        }

        /// <summary>
        ///   MID-ATRANTICのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_MID_ATRANTIC {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_MID_ATRANTIC", resourceCulture);
            }
        }

        /// <summary>
        ///   MIDDLE_EASTのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_MIDDLE_EAST {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_MIDDLE_EAST", resourceCulture);
            }
        }

        /// <summary>
        ///   MONTEVIDEOのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_MONTEVIDEO {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_MONTEVIDEO", resourceCulture);
            }
        }

        /// <summary>
        ///   MOROCCOのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_MOROCCO {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_MOROCCO", resourceCulture);
            }
        }

        /// <summary>
        ///   MOUNTAINのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_MOUNTAIN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_MOUNTAIN", resourceCulture);
            }
        }

        /// <summary>
        ///   MOUNTAIN_MEXICOのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_MOUNTAIN_MEXICO {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_MOUNTAIN_MEXICO", resourceCulture);
            }
        }

        /// <summary>
        ///   MYANMARのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_MYANMAR {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_MYANMAR", resourceCulture);
            }
        }

        /// <summary>
        ///   N_CENTRAL_ASIAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_N_CENTRAL_ASIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_N_CENTRAL_ASIA", resourceCulture);
            }
        }

        /// <summary>
        ///   NAMIBIAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_NAMIBIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_NAMIBIA", resourceCulture);
            }
        }

        /// <summary>
        ///   NEPALのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_NEPAL {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_NEPAL", resourceCulture);
            }
        }

        /// <summary>
        ///   NEW_ZEALANDのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_NEW_ZEALAND {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_NEW_ZEALAND", resourceCulture);
            }
        }

        /// <summary>
        ///   NEWFOUNDLANDのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_NEWFOUNDLAND {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_NEWFOUNDLAND", resourceCulture);
            }
        }

        /// <summary>
        ///   NORTH_ASIAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_NORTH_ASIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_NORTH_ASIA", resourceCulture);
            }
        }

        /// <summary>
        ///   NORTH_ASIA_EASTのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_NORTH_ASIA_EAST {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_NORTH_ASIA_EAST", resourceCulture);
            }
        }

        /// <summary>
        ///   PACIFICのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_PACIFIC {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_PACIFIC", resourceCulture);
            }
        }

        /// <summary>
        ///   PACIFIC_MEXICOのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_PACIFIC_MEXICO {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_PACIFIC_MEXICO", resourceCulture);
            }
        }

        /// <summary>
        ///   PACIFIC_SAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_PACIFIC_SA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_PACIFIC_SA", resourceCulture);
            }
        }

        /// <summary>
        ///   PAKISTANのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_PAKISTAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_PAKISTAN", resourceCulture);
            }
        }

        /// <summary>
        ///   PARAGUAYのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_PARAGUAY {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_PARAGUAY", resourceCulture);
            }
        }

        /// <summary>
        ///   ROMANCEのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_ROMANCE {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_ROMANCE", resourceCulture);
            }
        }

        /// <summary>
        ///   RUSSIANのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_RUSSIAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_RUSSIAN", resourceCulture);
            }
        }

        /// <summary>
        ///   SA_EASTERNのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_SA_EASTERN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_SA_EASTERN", resourceCulture);
            }
        }

        /// <summary>
        ///   SA_PACIFICのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_SA_PACIFIC {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_SA_PACIFIC", resourceCulture);
            }
        }

        /// <summary>
        ///   SA_WESTERNのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_SA_WESTERN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_SA_WESTERN", resourceCulture);
            }
        }

        /// <summary>
        ///   SAMOAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_SAMOA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_SAMOA", resourceCulture);
            }
        }

        /// <summary>
        ///   SE_ASIAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_SE_ASIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_SE_ASIA", resourceCulture);
            }
        }

        /// <summary>
        ///   SINGAPOREのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_SINGAPORE {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_SINGAPORE", resourceCulture);
            }
        }

        /// <summary>
        ///   SOUTH_AFRICAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_SOUTH_AFRICA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_SOUTH_AFRICA", resourceCulture);
            }
        }

        /// <summary>
        ///   SRILANKAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_SRILANKA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_SRILANKA", resourceCulture);
            }
        }

        /// <summary>
        ///   SYRIAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_SYRIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_SYRIA", resourceCulture);
            }
        }

        /// <summary>
        ///   TAIPEIのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_TAIPEI {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_TAIPEI", resourceCulture);
            }
        }

        /// <summary>
        ///   TASMANIAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_TASMANIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_TASMANIA", resourceCulture);
            }
        }

        /// <summary>
        ///   TOKYOのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_TOKYO {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_TOKYO", resourceCulture);
            }
        }

        /// <summary>
        ///   TONGAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_TONGA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_TONGA", resourceCulture);
            }
        }

        /// <summary>
        ///   TURKEYのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_TURKEY {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_TURKEY", resourceCulture);
            }
        }

        /// <summary>
        ///   ULAANBAATARのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_ULAANBAATAR {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_ULAANBAATAR", resourceCulture);
            }
        }

        /// <summary>
        ///   US_EASTERNのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_US_EASTERN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_US_EASTERN", resourceCulture);
            }
        }

        /// <summary>
        ///   US_MOUNTAINのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_US_MOUNTAIN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_US_MOUNTAIN", resourceCulture);
            }
        }

        /// <summary>
        ///   UTCのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_UTC {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_UTC", resourceCulture);
            }
        }

        /// <summary>
        ///   UTC_02のTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_UTC_02 {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_UTC_02", resourceCulture);
            }
        }

        /// <summary>
        ///   UTC_11のTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_UTC_11 {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_UTC_11", resourceCulture);
            }
        }

        /// <summary>
        ///   UTC_12のTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_UTC_12 {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_UTC_12", resourceCulture);
            }
        }

        /// <summary>
        ///   VENEZUELAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_VENEZUELA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_VENEZUELA", resourceCulture);
            }
        }

        /// <summary>
        ///   VLADIVOSTOKのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_VLADIVOSTOK {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_VLADIVOSTOK", resourceCulture);
            }
        }

        /// <summary>
        ///   W_AUSTRALIAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_W_AUSTRALIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_W_AUSTRALIA", resourceCulture);
            }
        }

        /// <summary>
        ///   W_CENTRAL_AFRICAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_W_CENTRAL_AFRICA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_W_CENTRAL_AFRICA", resourceCulture);
            }
        }

        /// <summary>
        ///   W_EUROPEのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_W_EUROPE {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_W_EUROPE", resourceCulture);
            }
        }

        /// <summary>
        ///   WEST_ASIAのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_WEST_ASIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_WEST_ASIA", resourceCulture);
            }
        }

        /// <summary>
        ///   WEST_PACIFICのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_WEST_PACIFIC {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_WEST_PACIFIC", resourceCulture);
            }
        }

        /// <summary>
        ///   YAKUTSKのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_TZ_YAKUTSK {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_YAKUTSK", resourceCulture);
            }
        }

        /// <summary>
        ///   UNKNOWNのTimeZone名を取得する。
        /// </summary>
        public static string EQP_CTL_UNKNOWN {
            get {
                return ResourceManager.GetString("EQP_CTL_UNKNOWN", resourceCulture);
            }
        }

        public static string ERR_MSG_DBMALFUNCTION {
            get {
                return ResourceManager.GetString("ERR_MSG_DBMALFUNCTION", resourceCulture);
            }
        }

        public static string ERR_MSG_OUT_OF_MEMORY {
            get {
                return ResourceManager.GetString("ERR_MSG_OUT_OF_MEMORY", resourceCulture);
            }
        }

        public static string ERR_MSG_OUT_OF_MEMORY_ASM30 {
            get {
                return ResourceManager.GetString("ERR_MSG_OUT_OF_MEMORY_ASM30", resourceCulture);
            }
        }

        public static string ERR_MSG_REINSTALL {
            get {
                return ResourceManager.GetString("ERR_MSG_REINSTALL", resourceCulture);
            }
        }

        /// <summary>
        ///   「エラー情報を保存するのを中止しました」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_INFORMATION_SAVE_CANCEL_MSG {
            get {
                return ResourceManager.GetString("ERROR_INFORMATION_SAVE_CANCEL_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   「エラー情報の保存が終了しました。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_INFORMATION_SAVE_END_MSG {
            get {
                return ResourceManager.GetString("ERROR_INFORMATION_SAVE_END_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   「エラー情報の保存に失敗しました。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_INFORMATION_SAVE_ERROR_MSG {
            get {
                return ResourceManager.GetString("ERROR_INFORMATION_SAVE_ERROR_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   「エラー情報を保存するには以下を行ってください」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_INFORMATION_SAVE_MSG {
            get {
                return ResourceManager.GetString("ERROR_INFORMATION_SAVE_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントマスキング：アラームリンク設定の表示文言　10s
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_ALARM_LINK_MASKING_PERIOD_10 {
            get {
                return ResourceManager.GetString("EVT_CTL_ALARM_LINK_MASKING_PERIOD_10", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントマスキング：アラームリンク設定の表示文言　15s
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_ALARM_LINK_MASKING_PERIOD_15 {
            get {
                return ResourceManager.GetString("EVT_CTL_ALARM_LINK_MASKING_PERIOD_15", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントマスキング：アラームリンク設定の表示文言　2s
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_ALARM_LINK_MASKING_PERIOD_2 {
            get {
                return ResourceManager.GetString("EVT_CTL_ALARM_LINK_MASKING_PERIOD_2", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントマスキング：アラームリンク設定の表示文言　20s
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_ALARM_LINK_MASKING_PERIOD_20 {
            get {
                return ResourceManager.GetString("EVT_CTL_ALARM_LINK_MASKING_PERIOD_20", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントマスキング：アラームリンク設定の表示文言　3s
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_ALARM_LINK_MASKING_PERIOD_3 {
            get {
                return ResourceManager.GetString("EVT_CTL_ALARM_LINK_MASKING_PERIOD_3", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントマスキング：アラームリンク設定の表示文言　30s
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_ALARM_LINK_MASKING_PERIOD_30 {
            get {
                return ResourceManager.GetString("EVT_CTL_ALARM_LINK_MASKING_PERIOD_30", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントマスキング：アラームリンク設定の表示文言　5s
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_ALARM_LINK_MASKING_PERIOD_5 {
            get {
                return ResourceManager.GetString("EVT_CTL_ALARM_LINK_MASKING_PERIOD_5", resourceCulture);
            }
        }

        public static string EVT_CTL_ALARM_LINK_MASKING_PERIOD_OFF {
            get {
                return ResourceManager.GetString("EVT_CTL_ALARM_LINK_MASKING_PERIOD_OFF", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン：音声表示文言　なし
        ///に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUDIO_TYPE_0 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUDIO_TYPE_0", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン：音声表示文言　ビープ音
        ///に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUDIO_TYPE_1 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUDIO_TYPE_1", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン：音声表示文言　事前登録された音声ファイル
        ///に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUDIO_TYPE_2 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUDIO_TYPE_2", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン：画面表示文言　アラームのみ
        ///に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_LIVE_CHANGE_0 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_CHANGE_0", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン：画面表示文言　アラーム+設定ポップアップ
        ///に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_LIVE_CHANGE_1 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_CHANGE_1", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン：画面表示文言　アラーム+メインレイアウト（全表示）
        ///に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_LIVE_CHANGE_11 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_CHANGE_11", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン：画面表示文言　アラーム+メインレイアウト（４分割）
        ///に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_LIVE_CHANGE_12 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_CHANGE_12", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン：画面表示文言　アラーム+メインレイアウト（９分割）
        ///に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_LIVE_CHANGE_13 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_CHANGE_13", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン：画面表示文言　アラーム+メインレイアウト（１６分割）
        ///に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_LIVE_CHANGE_14 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_CHANGE_14", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン ライブリンク画面表示文言　全表示
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_1 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_1", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_10 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_10", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_13 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_13", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_16 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_16", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_25 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_25", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_2A {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_2A", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_2B {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_2B", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_36 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_36", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_3A {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_3A", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_3B {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_3B", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_3C {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_3C", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_4 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_4", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_49 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_49", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_4E {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_4E", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_4M {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_4M", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_5 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_5", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_6 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_6", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_64 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_64", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_6A {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_6A", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_7 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_7", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_7A {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_7A", resourceCulture);
            }
        }

        public static string EVT_CTL_AUTO_LIVE_SCREEN_COUNT_9 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_LIVE_SCREEN_COUNT_9", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン ライブリンク自動戻り時間　なし
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_RETURN_TIME_0 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_RETURN_TIME_0", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン ライブリンク自動戻り時間　10秒
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_RETURN_TIME_10000 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_RETURN_TIME_10000", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン ライブリンク自動戻り時間　20秒
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_RETURN_TIME_20000 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_RETURN_TIME_20000", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン ライブリンク自動戻り時間　30秒
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_RETURN_TIME_30000 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_RETURN_TIME_30000", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン ライブリンク自動戻り時間　５分
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_RETURN_TIME_300000 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_RETURN_TIME_300000", resourceCulture);
            }
        }

        /// <summary>
        ///   イベントアサイン ライブリンク自動戻り時間　１分
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_AUTO_RETURN_TIME_60000 {
            get {
                return ResourceManager.GetString("EVT_CTL_AUTO_RETURN_TIME_60000", resourceCulture);
            }
        }

        /// <summary>
        ///   イベント通知中タイトル　アラーム通知中
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_MIDDLE_TITLE_ALARM {
            get {
                return ResourceManager.GetString("EVT_CTL_MIDDLE_TITLE_ALARM", resourceCulture);
            }
        }

        /// <summary>
        ///   イベント通知中タイトル　エラー通知中
        /// に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EVT_CTL_MIDDLE_TITLE_ERROR {
            get {
                return ResourceManager.GetString("EVT_CTL_MIDDLE_TITLE_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   「バイトコードの解析に失敗しました。</br>アプリケーションを終了します。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EXTERNAL_SETTING_MESSAGE_0001 {
            get {
                return ResourceManager.GetString("EXTERNAL_SETTING_MESSAGE_0001", resourceCulture);
            }
        }

        /// <summary>
        ///   「Miss Indexing.</br>lBufferSize＞nMoveBufferIndex」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EXTERNAL_SETTING_MESSAGE_0002 {
            get {
                return ResourceManager.GetString("EXTERNAL_SETTING_MESSAGE_0002", resourceCulture);
            }
        }

        /// <summary>
        ///   「バイトコードの解析に失敗しました。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EXTERNAL_SETTING_MESSAGE_0003 {
            get {
                return ResourceManager.GetString("EXTERNAL_SETTING_MESSAGE_0003", resourceCulture);
            }
        }

        /// <summary>
        ///   「入力ファイル名が指定されていません。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EXTERNAL_SETTING_MESSAGE_0004 {
            get {
                return ResourceManager.GetString("EXTERNAL_SETTING_MESSAGE_0004", resourceCulture);
            }
        }

        /// <summary>
        ///   「入力ファイルが開けません。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EXTERNAL_SETTING_MESSAGE_0005 {
            get {
                return ResourceManager.GetString("EXTERNAL_SETTING_MESSAGE_0005", resourceCulture);
            }
        }

        /// <summary>
        ///   「入力ファイルフォーマットエラー（ファイルヘッダが違う、データサイズがおかしい等）」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EXTERNAL_SETTING_MESSAGE_0006 {
            get {
                return ResourceManager.GetString("EXTERNAL_SETTING_MESSAGE_0006", resourceCulture);
            }
        }

        /// <summary>
        ///   「MD5値の照合に失敗したため」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string EXTERNAL_SETTING_MESSAGE_0007 {
            get {
                return ResourceManager.GetString("EXTERNAL_SETTING_MESSAGE_0007", resourceCulture);
            }
        }

        /// <summary>
        ///   「音声抽出」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string extractionAudio {
            get {
                return ResourceManager.GetString("extractionAudio", resourceCulture);
            }
        }

        /// <summary>
        ///   「顔認証アラーム通知削除」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string faceAlarmDelete {
            get {
                return ResourceManager.GetString("faceAlarmDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   「顔認証アラーム通知ファイル出力」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string faceAlarmFileOutput {
            get {
                return ResourceManager.GetString("faceAlarmFileOutput", resourceCulture);
            }
        }

        /// <summary>
        ///   「顔認証アラーム通知メール送信」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string faceAlarmSendMail {
            get {
                return ResourceManager.GetString("faceAlarmSendMail", resourceCulture);
            }
        }

        /// <summary>
        ///   「顔認証自動削除」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string faceOperation {
            get {
                return ResourceManager.GetString("faceOperation", resourceCulture);
            }
        }

        /// <summary>
        ///   「顔認証アラーム通知登録」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string faceRegistration {
            get {
                return ResourceManager.GetString("faceRegistration", resourceCulture);
            }
        }

        /// <summary>
        ///   「管理者へ連絡してください。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string FILE_MOVE_ERROR_ADMINISTRATOR_CONTACT {
            get {
                return ResourceManager.GetString("FILE_MOVE_ERROR_ADMINISTRATOR_CONTACT", resourceCulture);
            }
        }

        /// <summary>
        ///   「再度ASM300をインストールしてください。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string FILE_MOVE_ERROR_ASM300_INSTALL {
            get {
                return ResourceManager.GetString("FILE_MOVE_ERROR_ASM300_INSTALL", resourceCulture);
            }
        }

        /// <summary>
        ///   「ASM300を再起動してください。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string FILE_MOVE_ERROR_ASM300_RESTART {
            get {
                return ResourceManager.GetString("FILE_MOVE_ERROR_ASM300_RESTART", resourceCulture);
            }
        }

        /// <summary>
        ///   「お使いのPCを再起動してください。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string FILE_MOVE_ERROR_PC_RESTART {
            get {
                return ResourceManager.GetString("FILE_MOVE_ERROR_PC_RESTART", resourceCulture);
            }
        }

        /// <summary>
        ///   「処理中…」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string FILE_MOVE_STATE_MOVING {
            get {
                return ResourceManager.GetString("FILE_MOVE_STATE_MOVING", resourceCulture);
            }
        }

        /// <summary>
        ///   「処理中… {0}%」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string FILE_MOVE_STATE_MOVING_PERCENT {
            get {
                return ResourceManager.GetString("FILE_MOVE_STATE_MOVING_PERCENT", resourceCulture);
            }
        }

        /// <summary>
        ///   「処理中… {0}秒」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string FILE_MOVE_STATE_MOVING_RESTART {
            get {
                return ResourceManager.GetString("FILE_MOVE_STATE_MOVING_RESTART", resourceCulture);
            }
        }

        /// <summary>
        ///   「移動処理中…」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string FILE_MOVE_STATE_PROCESSING {
            get {
                return ResourceManager.GetString("FILE_MOVE_STATE_PROCESSING", resourceCulture);
            }
        }

        /// <summary>
        ///   「ファイル変換」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string fileconversion {
            get {
                return ResourceManager.GetString("fileconversion", resourceCulture);
            }
        }

        /// <summary>
        ///   「機器の設定情報を取得しています。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string GET_EQUIPMENT_INFO_MESSAGE {
            get {
                return ResourceManager.GetString("GET_EQUIPMENT_INFO_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   「登録したいグループを右クリックして、フォルダ新規作成を選択してください。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string GROUP_SETTING_0001 {
            get {
                return ResourceManager.GetString("GROUP_SETTING_0001", resourceCulture);
            }
        }

        /// <summary>
        ///   「ハードウェアエラーログ」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string hardwareErrorLog {
            get {
                return ResourceManager.GetString("hardwareErrorLog", resourceCulture);
            }
        }

        /// <summary>
        ///   「新規フォルダ」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string HIERARCHY_DEFAULT_FOLDER_NAME {
            get {
                return ResourceManager.GetString("HIERARCHY_DEFAULT_FOLDER_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   「を削除してもよろしいですか？」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string HIERARCHY_DELETE {
            get {
                return ResourceManager.GetString("HIERARCHY_DELETE", resourceCulture);
            }
        }

        /// <summary>
        ///   「設置場所設定画面以外でドロップしてください」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string HIERARCHY_DROP_EXEMPT {
            get {
                return ResourceManager.GetString("HIERARCHY_DROP_EXEMPT", resourceCulture);
            }
        }

        /// <summary>
        ///   「同じ階層にフォルダが存在します」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string HIERARCHY_DUPLICATION_FOLDER_NAME {
            get {
                return ResourceManager.GetString("HIERARCHY_DUPLICATION_FOLDER_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   「機器名のみ表示」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ICON_BUTTON_0001 {
            get {
                return ResourceManager.GetString("ICON_BUTTON_0001", resourceCulture);
            }
        }

        /// <summary>
        ///   「機器エリア情報をアイコンに追加表示」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string ICON_BUTTON_0002 {
            get {
                return ResourceManager.GetString("ICON_BUTTON_0002", resourceCulture);
            }
        }

        /// <summary>
        ///   「初期設定ボタンを押下する前に選択した機器をリンクしたアプリケーションで登録していた設定は全てなくなります</br><br/>
        ///リンクしたアプリケーションのIP機器再設定を行った際はASM300上のRTP/RTSP/HTTP通信機能の有効化を行ってください」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string IP_EASY_SETTING_DIALOG_0001 {
            get {
                return ResourceManager.GetString("IP_EASY_SETTING_DIALOG_0001", resourceCulture);
            }
        }

        /// <summary>
        ///   「ユーザー定義」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string IVMD_USER_DEFINED_SETTING_TEXT001 {
            get {
                return ResourceManager.GetString("IVMD_USER_DEFINED_SETTING_TEXT001", resourceCulture);
            }
        }

        /// <summary>
        ///   「adminユーザーのパスワードは、初期値（「0000」）が設定されています。</br>パスワードを変更しますか？」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string LOF_MSG_ADMINPASSWORD {
            get {
                return ResourceManager.GetString("LOF_MSG_ADMINPASSWORD", resourceCulture);
            }
        }

        /// <summary>
        ///   「パスワードが変更されました。改めて、ログインボタンを押して下さい。」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string LOF_MSG_PASSWORDCHANGE {
            get {
                return ResourceManager.GetString("LOF_MSG_PASSWORDCHANGE", resourceCulture);
            }
        }

        /// <summary>
        ///   「パスワード変更」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string LOF_MSG_PASSWORDCHANGE_TITLE {
            get {
                return ResourceManager.GetString("LOF_MSG_PASSWORDCHANGE_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   「無制限」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string LOGIN_LIMIT_COUNT_1 {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_1", resourceCulture);
            }
        }

        /// <summary>
        ///   「10台まで」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string LOGIN_LIMIT_COUNT_10 {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_10", resourceCulture);
            }
        }

        /// <summary>
        ///   「2台まで」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string LOGIN_LIMIT_COUNT_2 {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_2", resourceCulture);
            }
        }

        /// <summary>
        ///   「3台まで」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string LOGIN_LIMIT_COUNT_3 {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_3", resourceCulture);
            }
        }

        /// <summary>
        ///   「4台まで」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string LOGIN_LIMIT_COUNT_4 {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_4", resourceCulture);
            }
        }

        /// <summary>
        ///   「5台まで」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string LOGIN_LIMIT_COUNT_5 {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_5", resourceCulture);
            }
        }

        /// <summary>
        ///   「6台まで」に類似した、ローカライズされた文字列を検索します。
        /// </summary>
        public static string LOGIN_LIMIT_COUNT_6 {
            get {
                return ResourceManager.GetString("LOGIN_LIMIT_COUNT_6", resourceCulture);
            }
        }
    }
}
