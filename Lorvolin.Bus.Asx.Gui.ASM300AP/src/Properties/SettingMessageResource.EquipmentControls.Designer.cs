namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Properties {
    public partial class SettingMessageResource {
        
        public static string EQP_CTL_GETTARGET_21 {
            get {
                return ResourceManager.GetString("EQP_CTL_GETTARGET_21", resourceCulture);
            }
        }
        
        public static string EQP_CTL_INTERNET_MODE_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_INTERNET_MODE_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_INTERNET_MODE_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_INTERNET_MODE_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_INTERNET_MODE_2 {
            get {
                return ResourceManager.GetString("EQP_CTL_INTERNET_MODE_2", resourceCulture);
            }
        }
        
        public static string EQP_CTL_LINK_CAMERA {
            get {
                return ResourceManager.GetString("EQP_CTL_LINK_CAMERA", resourceCulture);
            }
        }
        
        public static string EQP_CTL_LIVE_RESOLUTION_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_LIVE_RESOLUTION_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_LIVE_RESOLUTION_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_LIVE_RESOLUTION_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_MAIN_CAMERA_NON_CATALOG_NAME {
            get {
                return ResourceManager.GetString("EQP_CTL_MAIN_CAMERA_NON_CATALOG_NAME", resourceCulture);
            }
        }
        
        public static string EQP_CTL_MAIN_NO_CATALOG_NAME {
            get {
                return ResourceManager.GetString("EQP_CTL_MAIN_NO_CATALOG_NAME", resourceCulture);
            }
        }
        
        public static string EQP_CTL_MIDDLE_TITLE_MAIN {
            get {
                return ResourceManager.GetString("EQP_CTL_MIDDLE_TITLE_MAIN", resourceCulture);
            }
        }
        
        public static string EQP_CTL_ZENTELIX {
            get {
                return ResourceManager.GetString("EQP_CTL_ZENTELIX", resourceCulture);
            }
        }
        
        public static string EQP_CTL_ZENTELIX_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_ZENTELIX_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_ZENTELIX_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_ZENTELIX_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_ZENTELIX_2 {
            get {
                return ResourceManager.GetString("EQP_CTL_ZENTELIX_2", resourceCulture);
            }
        }
        
        public static string EQP_CTL_NETWORKMICTYPE_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_NETWORKMICTYPE_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_NETWORKMICTYPE_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_NETWORKMICTYPE_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_NETWORKMICTYPE_2 {
            get {
                return ResourceManager.GetString("EQP_CTL_NETWORKMICTYPE_2", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_10 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_10", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_11 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_11", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_12 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_12", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_16 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_16", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_17 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_17", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_18 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_18", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_19 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_19", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_199 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_199", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_200 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_200", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_22 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_22", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_23 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_23", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_24 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_24", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_25 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_25", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_3 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_3", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_30 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_30", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_31 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_31", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_32 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_32", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_33 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_33", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_34 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_34", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_35 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_35", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_36 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_36", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_37 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_37", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_4 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_4", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_40 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_40", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_41 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_41", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_43 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_43", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_45 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_45", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_5 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_5", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_7 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_7", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_8 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_8", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PANTILTTYPE_9 {
            get {
                return ResourceManager.GetString("EQP_CTL_PANTILTTYPE_9", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PC_MOR_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_PC_MOR_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PC_MOR_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_PC_MOR_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PC_MOR_2 {
            get {
                return ResourceManager.GetString("EQP_CTL_PC_MOR_2", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PC_MOR_INITIAL_LERAN_TITLE {
            get {
                return ResourceManager.GetString("EQP_CTL_PC_MOR_INITIAL_LERAN_TITLE", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PC_MOR_LERAN_UNIT_TITLE {
            get {
                return ResourceManager.GetString("EQP_CTL_PC_MOR_LERAN_UNIT_TITLE", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PC_MOR_NORMAL_LERAN_TITLE {
            get {
                return ResourceManager.GetString("EQP_CTL_PC_MOR_NORMAL_LERAN_TITLE", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PC_MOR_SETTING_TITLE {
            get {
                return ResourceManager.GetString("EQP_CTL_PC_MOR_SETTING_TITLE", resourceCulture);
            }
        }
        
        public static string EQP_CTL_PC_MOR_TITLE {
            get {
                return ResourceManager.GetString("EQP_CTL_PC_MOR_TITLE", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_10 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_10", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_11 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_11", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_12 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_12", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_13 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_13", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_14 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_14", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_15 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_15", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_16 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_16", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_17 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_17", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_18 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_18", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_19 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_19", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_2 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_2", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_20 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_20", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_21 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_21", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_22 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_22", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_23 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_23", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_24 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_24", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_25 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_25", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_26 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_26", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_27 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_27", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_28 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_28", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_29 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_29", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_3 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_3", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_30 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_30", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_31 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_31", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_32 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_32", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_33 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_33", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_34 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_34", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_35 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_35", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_36 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_36", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_37 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_37", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_38 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_38", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_39 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_39", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_4 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_4", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_40 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_40", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_41 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_41", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_42 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_42", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_43 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_43", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_44 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_44", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_45 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_45", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_46 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_46", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_47 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_47", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_48 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_48", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_49 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_49", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_5 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_5", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_50 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_50", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_51 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_51", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_52 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_52", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_53 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_53", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_54 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_54", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_55 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_55", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_56 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_56", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_57 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_57", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_6 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_6", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_7 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_7", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_8 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_8", resourceCulture);
            }
        }
        
        public static string EQP_CTL_RESOLUTIONTYPE_9 {
            get {
                return ResourceManager.GetString("EQP_CTL_RESOLUTIONTYPE_9", resourceCulture);
            }
        }
        
        public static string EQP_CTL_STREAM_MODE_0 {
            get {
                return ResourceManager.GetString("EQP_CTL_STREAM_MODE_0", resourceCulture);
            }
        }
        
        public static string EQP_CTL_STREAM_MODE_1 {
            get {
                return ResourceManager.GetString("EQP_CTL_STREAM_MODE_1", resourceCulture);
            }
        }
        
        public static string EQP_CTL_STREAM_MODE_2 {
            get {
                return ResourceManager.GetString("EQP_CTL_STREAM_MODE_2", resourceCulture);
            }
        }
        
        public static string EQP_CTL_STREAM_MODE_3 {
            get {
                return ResourceManager.GetString("EQP_CTL_STREAM_MODE_3", resourceCulture);
            }
        }
        
        public static string EQP_CTL_STREAM_MODE_4 {
            get {
                return ResourceManager.GetString("EQP_CTL_STREAM_MODE_4", resourceCulture);
            }
        }
        
        public static string EQP_CTL_STREAM_MODE_5 {
            get {
                return ResourceManager.GetString("EQP_CTL_STREAM_MODE_5", resourceCulture);
            }
        }
        
        public static string EQP_CTL_STREAM_MODE_6 {
            get {
                return ResourceManager.GetString("EQP_CTL_STREAM_MODE_6", resourceCulture);
            }
        }
        
        public static string EQP_CTL_STREAM_MODE_7 {
            get {
                return ResourceManager.GetString("EQP_CTL_STREAM_MODE_7", resourceCulture);
            }
        }
        
        public static string EQP_CTL_STREAM_MODE_8 {
            get {
                return ResourceManager.GetString("EQP_CTL_STREAM_MODE_8", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_AFGHANISTAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_AFGHANISTAN", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_ALASKAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_ALASKAN", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_ARAB {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_ARAB", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_ARABIAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_ARABIAN", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_ARABIC {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_ARABIC", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_ARGENTINA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_ARGENTINA", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_ATLANTIC {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_ATLANTIC", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_AUS_CENTRAL {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_AUS_CENTRAL", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_AUS_EASTERN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_AUS_EASTERN", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_AZERBAIJAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_AZERBAIJAN", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_AZORES {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_AZORES", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_BAHIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_BAHIA", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_BANGLADESH {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_BANGLADESH", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CANADA_CENTRAL {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CANADA_CENTRAL", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CAPE_VERDE {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CAPE_VERDE", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CAUCASUS {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CAUCASUS", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CEN_AUSTRALIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CEN_AUSTRALIA", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CENTRAL {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CENTRAL", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CENTRAL_AMERICA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CENTRAL_AMERICA", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CENTRAL_ASIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CENTRAL_ASIA", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CENTRAL_BRAZILIAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CENTRAL_BRAZILIAN", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CENTRAL_EUROPE {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CENTRAL_EUROPE", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CENTRAL_EUROPEAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CENTRAL_EUROPEAN", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CENTRAL_MEXICO {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CENTRAL_MEXICO", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CENTRAL_PACIFIC {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CENTRAL_PACIFIC", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_CHINA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_CHINA", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_DATELINE {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_DATELINE", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_E_AFRICA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_E_AFRICA", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_E_AUSTRALIA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_E_AUSTRALIA", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_E_EUROPE {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_E_EUROPE", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_E_SOUTH_AMERICA {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_E_SOUTH_AMERICA", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_EASTERN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_EASTERN", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_EGYPT {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_EGYPT", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_EKATERINBURG {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_EKATERINBURG", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_FIJI {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_FIJI", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_FLE {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_FLE", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_GEORGIAN {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_GEORGIAN", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_GMT {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_GMT", resourceCulture);
            }
        }
        
        public static string EQP_CTL_TZ_GREENLAND {
            get {
                return ResourceManager.GetString("EQP_CTL_TZ_GREENLAND", resourceCulture);
            }
        }
    }
}
