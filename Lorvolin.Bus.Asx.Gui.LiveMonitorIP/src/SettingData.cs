/*
 * Holds the live monitor's display and playback settings in one shared instance. ReadSettingData
 * fills it from the registry values under ASM300_Setting, read through the registry wrapper, and
 * from the system's maximum monitor setting. Until ReadSettingData runs, every property keeps its
 * default: Culture is "ja-JP" and the rest are zero or false. Only the language value is read
 * through a catch; exceptions from the other reads reach the caller, leaving the properties
 * already assigned in that call set.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブモニタの設定情報（ASDBのレジストリ "ASM300_Setting" から読み込む）
    /// </summary>
    internal class SettingData
    {
        #region 定数
        /// <summary>
        /// Every registry value in ReadSettingData is read under this one key name.
        /// </summary>
        private const string SETTING_KEY_NAME = "ASM300_Setting";
        #endregion 定数

        #region 列挙
        /// <summary>画像表示方法</summary>
        public enum ImageDisplayMethodType
        {
            /// <summary>ドットバイドット</summary>
            DotByDot = 2,
        }

        /// <summary>再生ストリームモード</summary>
        public enum eStreamMode
        {
            /// <summary>デュアルストリーム</summary>
            Dual = 1,
        }

        /// <summary>ユーザーグループ種別（T_MUSER.ADMIN_FLG）</summary>
        public enum GroupType
        {
            /// <summary>管理者グループ</summary>
            GroupAdmin = 1,
        }

        /// <summary>個別グループ設定</summary>
        public enum IndGroupType
        {
            /// <summary>有効</summary>
            Enable = 1,
        }

        /// <summary>AIプライバシーガードOFF時の表示</summary>
        public enum AiPrivacyGuardOffDisplayValue
        {
            /// <summary>表示しない</summary>
            NotDisplayOn = 0,
        }
        #endregion 列挙

        /// <summary>
        /// Backing field for Instance. It stays null until the first access creates the object.
        /// </summary>
        private static SettingData instance = null;

        /// <summary>
        /// インスタンス
        /// </summary>
        public static SettingData Instance
        {
            get
            {
                // The object is created on first use and reused afterwards, so every caller reads
                // and writes the same property values.
                if (instance == null)
                {
                    instance = new SettingData();
                }
                return instance;
            }
        }

        #region プロパティ
        /// <summary>表示言語（カルチャ名）</summary>
        public string Culture { get; set; } = "ja-JP";
        /// <summary>日付表示形式</summary>
        public AsDateFormat DateFormat { get; set; }
        /// <summary>時刻表示（true:24時間表記）</summary>
        public bool TimeNotation { get; set; }
        /// <summary>画像表示方法</summary>
        public ImageDisplayMethodType ImageDisplayMethod { get; set; }
        /// <summary>再生ストリームモード</summary>
        public int PlayStreamMode { get; set; }
        /// <summary>スムースコマ送り/戻し</summary>
        public int SmoothFastPlayModeReg { get; set; }
        /// <summary>スムース高速再生スキップ</summary>
        public int SmoothFastPlaySkipModeReg { get; set; }
        /// <summary>魚眼デコードモード</summary>
        public int FishEyeDecodeModeReg { get; set; }
        /// <summary>ドットバイドット</summary>
        public int DotbyDot { get; set; }
        /// <summary>スムースビュー</summary>
        public int SmoothView { get; set; }
        /// <summary>ハーフトーン</summary>
        public int HalfTone { get; set; }
        /// <summary>フルレンジ</summary>
        public int Fullrange { get; set; }
        /// <summary>描画モード</summary>
        public int Drawmode { get; set; }
        /// <summary>マイク音量</summary>
        public int MicVolume { get; set; }
        /// <summary>電子ズームの権限チェックなし</summary>
        public int ElZoomNoPermissionCheck { get; set; }
        /// <summary>高負荷時の間引き</summary>
        public int ThinningDuringHighLoad { get; set; }
        /// <summary>AIプライバシーガードOFF時の表示</summary>
        public int AiPrivacyGuardOffDisplay { get; set; }
        /// <summary>オペレーションモニタ最大画面数</summary>
        public int OperationMaxScreenNumber { get; set; }
        /// <summary>ライブモニタ最大画面数</summary>
        public int LiveMaxScreenNumber { get; set; }
        /// <summary>ライブモニタ1最大画面数</summary>
        public int Live1MaxScreenNumber { get; set; }
        /// <summary>ライブモニタ2最大画面数</summary>
        public int Live2MaxScreenNumber { get; set; }
        /// <summary>ライブモニタ3最大画面数</summary>
        public int Live3MaxScreenNumber { get; set; }
        #endregion プロパティ

        /// <summary>
        /// レジストリ文字列値を取得する。ASDB サービスが文字列値を扱えない場合は null（既定値を使う）
        /// </summary>
        internal static string ReadStringRegistry(string keyName, string valueName)
        {
            try
            {
                // Any exception from the wrapper is caught below, so callers receive either a
                // value or null, never an exception.
                return RegistryRemoteObjectWrapper.GetStringRegistry(keyName, valueName);
            }
            catch (System.Exception ex)
            {
                APLog.Print(nameof(SettingData), APLog.LogLevel.WARN,
                    "ReadStringRegistry() " + keyName + "\\" + valueName + " unavailable, default used: " + ex.GetType().Name);
                // Null tells the caller to keep its own default, as ReadSettingData does for
                // Culture.
                return null;
            }
        }

        /// <summary>
        /// 設定情報読込
        /// </summary>
        public void ReadSettingData()
        {
            // Each call reads everything again and overwrites every property, except Culture when
            // the stored language is empty.
            APLog.Print(nameof(SettingData), APLog.LogLevel.INFO, "ReadSettingData()");

            // A null or empty language value leaves Culture at its current value, which is "ja-JP"
            // on a first read.
            string culture = ReadStringRegistry(SETTING_KEY_NAME, "LanguageSetting");
            if (!string.IsNullOrEmpty(culture))
            {
                Culture = culture;
            }
            // The integer is cast to the enum without checking that it is a defined member, so any
            // stored number is kept as it is.
            DateFormat = (AsDateFormat)RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "DateFormatSetting");
            // Only a stored 1 selects 24-hour notation. A 0, a 2 or any other value gives false.
            TimeNotation = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "TimeFormatSetting") == 1;
            // Only the value 2 matches the one member, DotByDot. Other values are stored even
            // though they have no named member.
            ImageDisplayMethod = (ImageDisplayMethodType)RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "ImageDisplayMethodSetting");
            PlayStreamMode = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "PlayStreamMode");
            SmoothFastPlayModeReg = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "SmoothFastPlay");
            SmoothFastPlaySkipModeReg = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "SmoothFastPlaySkip");
            FishEyeDecodeModeReg = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "FishEyeDecodeMode");
            // This value is derived, not read, so it must come after ImageDisplayMethod is set. A
            // stored 2 gives 1, and any other value gives 0.
            DotbyDot = ImageDisplayMethod == ImageDisplayMethodType.DotByDot ? 1 : 0;
            // From here on, each value is stored exactly as read; the code puts no range on it.
            SmoothView = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "SmoothView");
            HalfTone = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "Halftone");
            Fullrange = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "Fullrange");
            Drawmode = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "Drawmode");
            MicVolume = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "MicVolume");
            ElZoomNoPermissionCheck = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "ElZoomNoPermissionCheck");
            ThinningDuringHighLoad = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "ThinningDuringHighLoad");
            AiPrivacyGuardOffDisplay = RegistryRemoteObjectWrapper.GetIntRegistry(SETTING_KEY_NAME, "AiPrivacyGuardOffDisplay");

            // 最大分割数(システムの最大モニター数設定、運用クライアントと同じ値)
            MaxMonitorSettingModel maxMonitor = new MaxMonitorSettingModel();
            // The wrapper fills the model passed by reference. The five maximum screen counts
            // below are copied from it after the call returns.
            ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitor);
            OperationMaxScreenNumber = maxMonitor.OpeMonitorMax;
            LiveMaxScreenNumber = maxMonitor.LiveMonitorMax;
            Live1MaxScreenNumber = maxMonitor.Live1MonitorMax;
            Live2MaxScreenNumber = maxMonitor.Live2MonitorMax;
            Live3MaxScreenNumber = maxMonitor.Live3MonitorMax;
        }
    }
}
