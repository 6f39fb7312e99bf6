/*
 * Saves the application's database and its registry-backed settings to a file chosen by the
 * caller. A save begins with SaveDBRegistryData or SetSaveFilePath. Each points the shared
 * SqlMaintenance helper at four temporary backup paths and records the destination. The work then
 * runs in one of four ways: on a caller-supplied WorkProgressDialog, on a static BackgroundWorker,
 * on a new thread via SaveDBDataLocal, or synchronously through
 * SaveDBDataSyncNoProgressBarControl. The synchronous path exports through SqlMaintenance, joins
 * the four temporary parts, copies the first temporary file to the destination and reports the
 * outcome in Result. Settings are written to a registry table by
 * SaveDBRegistryDataNoProgressBarControl, and FinishProcess reports the final state to
 * RemoteStatus.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;


namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// データベースをメンテナンスするクラス
    /// </summary>
    public partial class DatabaseMaintenance : IDisposable
    {
        #region 定数(AE開局対応のため呼び出し元を変更)

        /// <summary> データベースバージョン </summary>
        public const string DB_VERSION = "770";
        #endregion

        #region メンバ変数
        /// <summary>ServiceController格納用 </summary>
        private ServiceController _serviceController = null;

        /// <summary>レジストリキー </summary>
        private RegistryFolderKey _key;

        /// <summary>
        /// Windows service name for the SQL Server instance; the class holds a ServiceController
        /// field for it, which Dispose releases.
        /// </summary>
        private const string SQL_SERVICE_NAME = "MSSQL$ASM200";
        /// <summary>
        /// Registry value names come in pairs: the plain name holds the current setting and the
        /// matching name ending in Default holds its default value, as with LanguageSetting and
        /// LanguageDefault.
        /// </summary>
        private const string LANGUAGE_KEY_NAME = "LanguageSetting";
        private const string DATETIME_FORMAT_KEY_NAME = "DateFormatSetting";
        private const string HOUR_FORMAT_KEY_NAME = "TimeFormatSetting";
        private const string LANGUAGE_CONST_KEY_NAME = "LanguageDefault";
        private const string DATETIME_FORMAT_CONST_KEY_NAME = "DateFormatDefault";
        private const string HOUR_FORMAT_CONST_KEY_NAME = "TimeFormatDefault";
        /// <summary>
        /// Name of the registry value that holds the SQL data file location.
        /// </summary>
        private const string DATA_FILE_KEY_NAME = "SQLPath";
        /// <summary>
        /// File name of the XML that describes the log table.
        /// </summary>
        private const string LOG_TABLE_FORMAT = "tlogInfo.xml";
        /// <summary>
        /// XML section names: one for current system settings, one for constant settings and one
        /// for the SQL Server data entry.
        /// </summary>
        private const string XML_SYSTEM_KEY_NAME = "ASM300_Setting";
        private const string XML_SYSTEM_CONST_KEY_NAME = "ASM300_Constant";
        private const string XML_DATA_KEY_NAME = "SQLServer";
        /// <summary>
        /// Six database file names marked as export targets, one per data area: main, user, log
        /// info, alarm log, TL and HDD information.
        /// </summary>
        private const string DB_FILE_ASM300 = "asdb.db";				                        //エクスポート対象データベースファイル
        private const string DB_USER_FILE_ASM300 = "asuserdb.db";				            //エクスポート対象データベースファイル
        private const string DB_LOGINFO_FILE_ASM300 = "asloginfo.db";			            //エクスポート対象データベースファイル
        private const string DB_ALARMLOG_FILE_ASM300 = "asalarmlog.db";			            //エクスポート対象データベースファイル
        private const string DB_FILE_ASM300TL = "astldb.db";				                    //エクスポート対象データベースファイル
        private const string DB_FILE_ASM300HDD_INFO = "ashddInfo.db";                         //エクスポート対象データベースファイル
        /// <summary>
        /// Backup file used to reset the database to its initial contents.
        /// </summary>
        private const string INITIALIZE_DB_FILE_ASM20 = "default20.bak";		            // 初期化用データベースファイル
        /// <summary>
        /// Four temporary backups used while saving. GetTempDbPath through GetTemp4DbPath give
        /// their paths to SqlMaintenance FilePath through FilePath4. The synchronous save passes
        /// all four to CapabilityInfoManager.JoinFile and then copies the first one to the
        /// destination.
        /// </summary>
        private const string TEMP_DB_FILE = "temp.bak";						                // 保存時のテンプファイル
        private const string TEMP2_DB_FILE = "temp2.bak";					                // 保存時のテンプファイル
        private const string TEMP3_DB_FILE = "temp3.bak";					                // 保存時のテンプファイル
        private const string TEMP4_DB_FILE = "temp4.bak";					                // 保存時のテンプファイル
        /// <summary>
        /// Matching set of four temporary backups for the master database.
        /// </summary>
        private const string TEMP_MASTERDB_FILE = "tempmaster.bak";				            // 保存時のマテンプファイル
        private const string TEMP2_MASTERDB_FILE = "tempmaster2.bak";				        // 保存時のマテンプファイル
        private const string TEMP3_MASTERDB_FILE = "tempmaster3.bak";				        // 保存時のマテンプファイル
        private const string TEMP4_MASTERDB_FILE = "tempmaster4.bak";				        // 保存時のマテンプファイル
        /// <summary>
        /// Temporary copies used while saving the other databases: one for the main database, one
        /// for TL and one for HDD information.
        /// </summary>
        private const string TEMP_ASDB_FILE = "temp.db";					                // 保存時のASM200DBコピー用のテンプファイル
        private const string TEMP_TL_DB_FILE = "tlTemp.tba";                                // 保存時のASM200TLDBコピー用のテンプファイル
        private const string TEMP_HDD_INFO_DB_FILE = "hddInfoTemp.hba";                     // 保存時のASM200HDD情報DBコピー用のテンプファイル
        /// <summary>
        /// Flag values passed to the file path update step to switch command-shell handling on (1)
        /// or off (0).
        /// </summary>
        private const int CMDSHELL_ON = 1;					                                //ファイルパス更新処理時CMDSHELL処理オンの引数
        private const int CMDSHELL_OFF = 0;					                                //ファイルパス更新処理時CMDSHELL処理オフの引数

        /// <summary>
        /// Single helper that runs the export and holds the four temporary paths and its own
        /// Result. It is created with the instance and released and nulled in Dispose, so every
        /// save method must be called before Dispose.
        /// </summary>
        private SqlMaintenance _sqlMaintenance = new SqlMaintenance();
        /// <summary>
        /// Database folder path resolved once per instance, at field initialisation, by
        /// RegistryMove.FileMoveInstallPass from two install-relative folder candidates.
        /// </summary>
        string ASDBPATH = RegistryMove.FileMoveInstallPass(@"\Lorvolin\ASM300\db\", @"\garsaVik\ASM300\db\");

        /// <summary> 接続端末通知設定 </summary>
        private string _equipmentLoginId = string.Empty;

        /// <summary> 言語ID </summary>
        private string _languageValue;

        /// <summary> 日時書式フラグ </summary>
        private int _datetimeFormatValue;

        /// <summary> 時刻書式フラグ </summary>
        private int _hourFormatValue;

        /// <summary>外部描画用プロセスクラス </summary>
        private WorkProgressDialog _workProgressDialog;
        /// <summary>
        /// Setting pairs for colour type, live audio and refresh rate; the int fields further down
        /// hold the values for these names.
        /// </summary>
        private const string COLOR_TYPE_KEY_NAME = "ColorTypeSetting";
        private const string COLOR_TYPE_CONST_KEY_NAME = "ColorTypeDefault";
        private const string AUDIO_LIVE_PLAY_KEY_NAME = "AudioLivePlay";
        private const string AUDIO_LIVE_PLAY_CONST_KEY_NAME = "AudioLivePlayDefault";
        private const string HD300_REFRESH_RATE_KEY_NAME = "HD300RefreshRate";
        private const string HD300_REFRESH_RATE_CONST_KEY_NAME = "HD300RefreshRateDefault";

        /// <summary>
        /// Setting pairs for monitoring at start-up, image display method, the outer interface and
        /// its port, smooth fast play and its skip value, fisheye decoding, the face search monitor
        /// and smooth view.
        /// </summary>
        private const string OPE_START_MONITOR_KEY_NAME = "OpeStartMonitor";
        private const string OPE_START_MONITOR_CONST_KEY_NAME = "OpeStartMonitorDefault";
        private const string IMAGE_DISPLAY_METHOD_KEY_NAME = "ImageDisplayMethodSetting";
        private const string IMAGE_DISPLAY_METHOD_CONST_KEY_NAME = "ImageDisplayMethodDefault";
        private const string OUTER_INTERFACE_KEY_NAME = "OuterInterface";
        private const string OUTER_INTERFACE_CONST_KEY_NAME = "OuterInterfaceDefault";
        private const string OUTER_INTERFACE_PORT_KEY_NAME = "OuterInterfacePort";
        private const string OUTER_INTERFACE_PORT_CONST_KEY_NAME = "OuterInterfacePortDefault";
        private const string SMOOTH_FAST_PLAY_KEY_NAME = "SmoothFastPlay";
        private const string SMOOTH_FAST_PLAY_CONST_KEY_NAME = "SmoothFastPlayDefault";
        private const string SMOOTH_FAST_PLAY_SKIP_KEY_NAME = "SmoothFastPlaySkip";
        private const string SMOOTH_FAST_PLAY_SKIP_CONST_KEY_NAME = "SmoothFastPlaySkipDefault";
        private const string FISHEYE_DECODE_MODE_KEY_NAME = "FishEyeDecodeMode";
        private const string FISHEYE_DECODE_MODE_CONST_KEY_NAME = "FishEyeDecodeModeDefault";
        private const string FISHEYE_DECODE_MODE_ENABLED_KEY_NAME = "FishEyeDecodeEnabled";
        private const string FISHEYE_DECODE_MODE_ENABLED_CONST_KEY_NAME = "FishEyeDecodeEnabledDefault";
        private const string FACE_SEARCH_MONITOR_STARTER_KEY_NAME = "FaceSearchMonitorStarter";                    // 顔検索モニタの動作設定
        private const string FACE_SEARCH_MONITOR_STARTER_CONST_KEY_NAME = "FaceSearchMonitorStarterDefault";        // 顔検索モニタの動作設定
        private const string SMOOTH_VIEW_MODE_KEY_NAME = "SmoothView";
        private const string SMOOTH_VIEW_MODE_CONST_KEY_NAME = "SmoothViewDefault";

        /// <summary>
        /// Setting pairs for rendering, microphone volume, layout, playback, logout, image saving,
        /// tooltips, image information and the three log types. Each pair again has a current name
        /// and a Default name.
        /// </summary>
        private const string LOGO_MODE_KEY_NAME = "Logo";
        private const string LOGO_MODE_CONST_KEY_NAME = "LogoDefault";
        private const string HALFTONE_MODE_KEY_NAME = "Halftone";
        private const string HALFTONE_MODE_CONST_KEY_NAME = "HalftoneDefault";
        private const string FULLRANGE_MODE_KEY_NAME = "Fullrange";
        private const string FULLRANGE_MODE_CONST_KEY_NAME = "FullrangeDefault";
        private const string DRAW_MODE_KEY_NAME = "Drawmode";
        private const string DRAW_MODE_CONST_KEY_NAME = "DrawmodeDefault";
        private const string MICVOLUME_MODE_KEY_NAME = "MicVolume";
        private const string MICVOLUME_MODE_CONST_KEY_NAME = "MicVolumeDefault";
        private const string USE_DISPLAY_SIZE_KEY_NAME = "UseDisplaySize";
        private const string USE_DISPLAY_SIZE_CONST_KEY_NAME = "UseDisplaySizeDefault";
        private const string PANEL_BAR_KEY_NAME = "PanelBar";
        private const string PANEL_BAR_CONST_KEY_NAME = "PanelBarDefault";
        private const string HIERARCHY_MODE_KEY_NAME = "HierarchyMode";
        private const string HIERARCHY_MODE_CONST_KEY_NAME = "HierarchyModeDefault";
        private const string PLAY_CONTINUE_KEY_NAME = "PlayContinue";
        private const string PLAY_CONTINUE_CONST_KEY_NAME = "PlayContinueDefault";
        private const string AUTO_LOGOUT_KEY_NAME = "AutoLogout";
        private const string AUTO_LOGOUT_CONST_KEY_NAME = "AutoLogoutDefault";
        private const string CAMERA_SELECT_DISPLAY_KEY_NAME = "CameraSelectDisplay";
        private const string CAMERA_SELECT_DISPLAY_CONST_KEY_NAME = "CameraSelectDisplayDefault";
        private const string IMAGE_SAVE_KEY_NAME = "ImageSave";
        private const string IMAGE_SAVE_CONST_KEY_NAME = "ImageSaveDefault";
        private const string PLAY_STREAM_KEY_NAME = "PlayStreamMode";
        private const string PLAY_STREAM_CONST_KEY_NAME = "PlayStreamDefault";
        private const string TOOLTIP_MODE_KEY_NAME = "ToolTipDisplay";
        private const string TOOLTIP_MODE_CONST_KEY_NAME = "ToolTipDisplayDefault";
        private const string IMAGE_INFO_DISPLAY_KEY_NAME = "ImageInfoDisplay";
        private const string IMAGE_INFO_DISPLAY_CONST_KEY_NAME = "ImageInfoDisplayDefault";
        private const string IMAGE_INFO_DISPLAY_COLOR_KEY_NAME = "ImageInfoDisplayColor";
        private const string IMAGE_INFO_DISPLAY_COLOR_CONST_KEY_NAME = "ImageInfoDisplayColorDefault";
        private const string ALARM_LOG_KEY_NAME = "AlarmLog";
        private const string ALARM_LOG_CONST_KEY_NAME = "AlarmLogDefault";
        private const string EQUIPMENT_ERROR_LOG_KEY_NAME = "EquipmentErrorLog";
        private const string EQUIPMENT_ERROR_LOG_CONST_KEY_NAME = "EquipmentErrorLogDefault";
        private const string NETWORK_ERROR_LOG_KEY_NAME = "NetworkErrorLog";
        private const string NETWORK_ERROR_LOG_CONST_KEY_NAME = "NetworkErrorLogDefault";
        //カメラ名称表示設定
        private const string CAMERA_NAME_DISPLAY_KEY_NAME = "CameraNameDisplay";
        //カメラ名称表示設定default
        private const string CAMERA_NAME_DISPLAY_CONST_KEY_NAME = "CameraNameDisplayDefault";
        //地図プレビュー設定
        private const string MAP_PREVIEW_KEY_NAME = "MapPreview";
        //地図プレビュー設定default
        private const string MAP_PREVIEW_CONST_KEY_NAME = "MapPreviewDefault";
        //カメラ選択枠表示設定
        private const string CAMERA_BORDER_KEY_NAME = "CameraBorder";
        //カメラ選択枠表示設定default
        private const string CAMERA_BORDER_CONST_KEY_NAME = "CameraBorderDefault";
        //タブ固定切替設定
        private const string TAB_FIXED_SETTING_KEY_NAME = "TabFixedSetting";
        //タブ固定切替設定default
        private const string TAB_FIXED_SETTING_CONST_KEY_NAME = "TabFixedSettingDefault";
        //地図名称表示設定
        private const string MAP_NAME_DISPLAY_KEY_NAME = "MapNameDisplay";
        //地図名称表示設定default
        private const string MAP_NAME_DISPLAY_CONST_KEY_NAME = "MapNameDisplayDefault";

        /// <summary> 魚眼カメラ画像表示方式 </summary>
        private const string FISHEYE_DISPLAY_METHOD_KEY_NAME = "FishEyeDisplayMethodSetting";
        /// <summary> 魚眼カメラ画像表示方式 既定値 </summary>
        private const string FISHEYE_DISPLAY_METHOD_CONST_KEY_NAME = "FishEyeDisplayMethodDefault";
        /// <summary> ズームビデオ表示モード </summary>
        private const string ZOOM_VIDEO_DISPLAY_KEY_NAME = "ZoomVideoDisplay";
        /// <summary> ズームビデオ表示モード 既定値  </summary> 
        private const string ZOOM_VIDEO_DISPLAY_KEY_CONST_NAME = "ZoomVideoDisplayDefault";
        /// <summary> 中央部超過時の動作設定  </summary> 
        private const string CENTRAL_BEYOND_LIMIT_KEY_NAME = "CentralBeyondLimit";
        /// <summary> 中央部超過時の動作設定 既定値  </summary> 
        private const string CENTRAL_BEYOND_LIMIT_KEY_CONST_NAME = "CentralBeyondLimitDefault";
        /// <summary> ジョイスティック移動の設定値</summary>
        private const string JOYSTICK_MOVING_SPEED_KEY_NAME = "JoystickMovingSpeed";
        /// <summary> ジョイスティック移動の設定値 既定値  </summary> 
        private const string JOYSTICK_MOVING_SPEED_KEY_CONST_NAME = "JoystickMovingSpeedDefault";

        /// <summary> ハイロード時の間引き設定 #4669</summary>
        private const string THINNING_DURING_HIGH_LOAD_KEY_NAME = "ThinningDuringHighLoad";
        /// <summary> ハイロード時の間引き設定 既定値 #4669</summary>
        private const string THINNING_DURING_HIGH_LOAD_KEY_CONST_NAME = "ThinningDuringHighLoadDefault";

        /// <summary> AIプライバシーガードオフ画像表示設定</summary>
        private const string AI_PRIVACY_GUARD_OFF_DISPLAY_KEY_NAME = "AiPrivacyGuardOffDisplay";
        /// <summary> AIプライバシーガードオフ画像表示設定 既定値  </summary> 
        private const string AI_PRIVACY_GUARD_OFF_DISPLAY_KEY_CONST_NAME = "AiPrivacyGuardOffDisplayDefault";
        /// <summary>このPCのデコードモード設定</summary>
        private const string FISHEYE_1PTZ_DECODE_MODE_ENABLED_KEY_NAME = "FishEye1PtzDecodeEnabled";
        /// <summary>このPCのデコードモード設定 既定値</summary>
        private const string FISHEYE_1PTZ_DECODE_MODE_ENABLED_CONST_KEY_NAME = "FishEye1PtzDecodeEnabledDefault";
        #region #3066 Web表示設定
        /// <summary> Web表示設定</summary>
        private const string WEB_BROWSER_KEY_NAME = "WebBrowser";
        /// <summary> Web表示設定 既定値  </summary> 
        private const string WEB_BROWSER_CONST_KEY_NAME = "WebBrowserDefault";
        #endregion // #3066 Web表示設定

        #region PC状態監視対応
        /// <summary>
        /// PC status monitoring setting pairs: the enable flag, message auto-close, check interval,
        /// error count limit, CPU and memory thresholds, and the limit message with its own
        /// auto-close.
        /// </summary>
        private const string PERFORMANCE_CHECK_KEY_NAME = "PerformanceCheck";
        private const string PERFORMANCE_CHECK_CONST_KEY_NAME = "PerformanceCheckDefault";

        private const string PERFORMANCE_MSG_AUTO_CLOSE_KEY_NAME = "PerformanceMessageAutoClose";
        private const string PERFORMANCE_MSG_AUTO_CLOSE_CONST_KEY_NAME = "PerformanceMessageAutoCloseDefault";

        /// <summary>
        /// Interval, count limit and thresholds are stored as separate pairs, so each can have its
        /// own default independent of the enable flag.
        /// </summary>
        private const string PERFORMANCE_INTERVAL_KEY_NAME = "PerformanceInterval";
        private const string PERFORMANCE_INTERVAL_CONST_KEY_NAME = "PerformanceIntervalDefault";

        private const string PERFORMANCE_ERR_CNT_LIMIT_KEY_NAME = "PerformanceErrorCountLimit";
        private const string PERFORMANCE_ERR_CNT_LIMIT_CONST_KEY_NAME = "PerformanceErrorCountLimitDefault";
        private const string PERFORMANCE_CPU_THRESHOLD_KEY_NAME = "PerformanceCpuThreshold";
        private const string PERFORMANCE_CPU_THRESHOLD_CONST_KEY_NAME = "PerformanceCpuThresholdDefault";
        private const string PERFORMANCE_MEMORY_THRESHOLD_KEY_NAME = "PerformanceMemoryThreshold";
        private const string PERFORMANCE_MEMORY_THRESHOLD_CONST_KEY_NAME = "PerformanceMemoryThresholdDefault";

        private const string PERFORMANCE_LIMIT_MSG_KEY_NAME = "PerformanceLimitMessage";
        private const string PERFORMANCE_LIMIT_MSG_CONST_KEY_NAME = "PerformanceLimitMessageDefault";

        private const string PERFORMANCE_LIMIT_MSG_AUTO_CLOSE_KEY_NAME = "PerformanceLimitMessageAutoClose";
        private const string PERFORMANCE_LIMIT_MSG_AUTO_CLOSE_CONST_KEY_NAME = "PerformanceLimitMessageAutoCloseDefault";
        #endregion


        /// <summary> #4781 モニタ起動時の確認メッセージの設定レジストリキー</summary>
        private const string MONITOR_CONFIRMATION_MESSAGE_KEY_NAME = "MonitorConfirmationMessage";
        /// <summary> #4781 モニタ起動時の確認メッセージの設定レジストリキーのデフォルト値</summary>
        private const string MONITOR_CONFIRMATION_MESSAGE_CONST_KEY_NAME = "MonitorConfirmationMessageDefault";
        /// <summary>画面の最大数,画面管理テーブルの値×2をコンボボックスに表示</summary>
        private const int MAX_SCREEN_MINI = 20;
        /// <summary>画面の最大数,画面管理テーブルの値×2をコンボボックスに表示</summary>
        private const int MAX_SCREEN = 68;
        /// <summary>画面の最大数(操作用の画面数)</summary>
        private const int MAX_OPE_SCREEN = 16;
        #region  プロパティ
        /// <summary> 戻り値 </summary>
        public int Result
        {
            // Outcome of the last save step. 0 means success and any other value means failure,
            // which is how SaveDBDataSyncNoProgressBarControl tests it. The synchronous save
            // writes 1 when it catches an exception.
            get { return this._result; }
            // Public setter, so callers can reset the value to 0 before starting another save.
            set { this._result = value; }
        }
        /// <summary> フィッシュアイブラウザ利用中の端末ID照会未了判定フラグ </summary>
        public string EquipmentLoginId
        {
            // Read-only to callers; starts as an empty string.
            get { return this._equipmentLoginId; }
        }


        /// <summary> フィッシュアイブラウザ利用端末ID非表示判定フラグ</summary>
        public bool EquipmentLoginIdDisableFlag
        {
            // Read-only to callers; starts as false.
            get { return this._equipmentLoginIdDisableFlag; }
        }

        #region 保存デバイス移行機能
        /// <summary> 初期化に使用する保存データリスト </summary>
        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> GetTargetList
        {
            // Returns the list object itself, not a copy, so a caller that adds to or clears it
            // changes this instance's data.
            get { return this._getTargetList; }
        }
        /// <summary> その他名称情報（カメラ名称） </summary>
        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> OtherEquipmentList
        {
            // Same as GetTargetList: the live list, created empty with the instance.
            get { return this._otherEquipmentList; }
        }
        /// <summary> その他名称情報（グループ名称） </summary>
        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> OtherEquipmentGroupList
        {
            // Same exposure as the camera name list; starts empty, not null.
            get { return this._otherEquipmentGroupList; }
        }
        /// <summary> その他名称情報（地図名称） </summary>
        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> OtherEquipmentMapList
        {
            // Same exposure as the other name lists; starts empty, not null.
            get { return this._otherEquipmentMapList; }
        }
        #endregion 保存デバイス移行機能
        #endregion

        #region メンバ変数
        /// <summary> 戻り値 </summary>
        private int _result;
        /// <summary> DBファイルパス </summary>
        private string _saveFilePath;
        /// <summary> 色型モード登録値 </summary>
        private int _colorType;
        /// <summary> 音声配信 </summary>
        private int _audioLivePlay;
        /// <summary> HD300機能対応 リフレッシュレート </summary>
        private int _HD300RefreshRate;
        /// <summary> 操作起動時の監視設定 </summary>
        private int _opeStartMonitor;
        /// <summary> 画像表示方式設定 </summary>
        private int _imageDisplayMethod;
        /// <summary> 外部接続IF設定 </summary>
        private int _outerInterface;
        /// <summary> 外部接続IFのポート設定 </summary>
        private int _outerInterfacePort;
        /// <summary> スムーズ高速再生 </summary>
        private int _smoothFastPlay;
        /// <summary> スムーズ高速再生 間引き </summary>
        private int _smoothFastPlaySkip;
        /// <summary> 魚眼デコードモード設定 </summary>
        private int _fishEyeDecodeMode;
        /// <summary> 魚眼デコードモード かつ モニタ起動でのPTZ画像表示モードの認定</summary>
        private int _fishEyeDecodeEnabled;
        /// <summary> 顔検索モニタの動作設定</summary>
        private int _faceSearchMonitorStarter;
        /// <summary> スムーズ表示方式設定 </summary>
        private int _smoothView;

        /// <summary> ロゴ(登録値) </summary>
        private int _logo;
        /// <summary> ハーフトーン(登録値) </summary>
        private int _halftone;
        /// <summary> フルレンジ(登録値) </summary>
        private int _fullrange;
        /// <summary> ドロー(登録値) </summary>
        private int _drawmode;
        /// <summary> マイク音量(登録値) </summary>
        private int _micVolume;
        /// <summary> 表示サイズ使用値設定(登録値) </summary>
        private int _useDisplaySize;
        /// <summary> パネルバー(登録値)</summary>
        private int _panelBar;
        /// <summary> 階層移動(登録値)</summary>
        private int _hierarchyMode;
        /// <summary> 連続再生(登録値)</summary>
        private int _playContinue;
        /// <summary> 自動ログアウト(登録値)</summary>
        private int _autoLogout;
        /// <summary> カメラ選択時の映像表示(登録値)</summary>
        private int _cameraSelectDisplay;
        /// <summary> 画像保存方法(登録値)</summary>
        private int _imageSave;
        /// <summary> 再生配信方式(登録値)</summary>
        private int _playStream;
        /// <summary> ツールチップ表示(登録値)</summary>
        private int _toolTipDisplay;
        /// <summary> WebBrowser(登録値)</summary>
        private int _webBrowser;
        /// <summary> 画像付加情報(登録値)</summary>
        private int _imageInfoDisplay;
        /// <summary> 画像付加情報色(登録値)</summary>
        private int _imageInfoDisplayColor;
        /// <summary> 警報ログ(登録値)</summary>
        private int _alarmLog;
        /// <summary> 機器障害ログ(登録値)</summary>
        private int _equipmentErrorLog;
        /// <summary> ネットワーク障害ログ(登録値)</summary>
        private int _networkErrorLog;
        /// <summary> カメラ名称表示(登録値)</summary>
        private int _cameraNameDisplay;
        /// <summary> 地図プレビュー(登録値)</summary>
        public int _mapPreview;
        /// <summary> カメラ選択枠表示(登録値)</summary>
        public int _cameraBorder;
        /// <summary> タブ固定切替(登録値)</summary>
        public int _tabFixedSetting;
        /// <summary> 地図名称(登録値)</summary>
        public int _mapNameDisplay;
        /// <summary> 魚眼カメラ画像表示方式(登録値) </summary>
        public int _fishEyeDisplayMethod;
        #region  #2796 PTZ画像表示モード ADD start
        /// <summary>
        /// PTZ image display mode, followed by its two related fields. These fields and the public
        /// ones around them can be written directly by other code, bypassing any property.
        /// </summary>
        public int _zoomVideoDisplay;
        /// <summary> 中央部超過時の動作設定</summary>
        public int _centralBeyondLimit;
        /// <summary> ジョイスティック移動の設定値</summary>
        public int _joystickMovingSpeed;
        #endregion  #2796 PTZ画像表示モード ADD end

        /// <summary>ハイロード時の間引き設定 #4669</summary>
        public int _thinningDuringHighLoad;

        /// <summary> PC状態監視(登録値)</summary>
        private int _performanceCheck;
        /// <summary> PC状態監視メッセージ自動クローズ(登録値)</summary>
        private int _performanceMessageAutoClose;
        /// <summary> PC状態監視間隔(登録値)</summary>
        private int _performanceInterval;
        /// <summary> PC状態監視エラー回数上限(登録値)</summary>
        private int _performanceErrorCountLimit;
        /// <summary> PC状態監視CPUしきい値(登録値)</summary>
        private int _performanceCpuThreshold;
        /// <summary> PC状態監視メモリしきい値(登録値)</summary>
        private int _performanceMemoryThreshold;
        /// <summary> PC状態監視上限メッセージ(登録値)</summary>
        private int _performanceLimitMessage;
        /// <summary> PC状態監視上限メッセージ自動クローズ(登録値)</summary>
        private int _performanceLimitMessageAutoClose;
        /// <summary> モニタ起動時の確認メッセージ(登録値)</summary>
        private int _monitorConfirmationMessage;

        #region Mod Start #3181
        /// <summary>AIプライバシーガードオフ画像表示(登録値)</summary>
        private int _aiPrivacyGuardOffDisplay;
        /// <summary>このPCのデコードモード設定</summary>
        private int _fishEye1PtzDecodeEnabled;

        /// <summary>フィッシュアイブラウザ利用端末ID非表示判定フラグ</summary>
        private bool _equipmentLoginIdDisableFlag = false;
        #endregion Mod End #3181

        /// <summary> 保存処理または初期化処理の判別フラグ </summary>
        private int dbLoadType;
        #endregion

        #region // 保存デバイス移行機能
        /// <summary> 初期化に使用する保存データリスト </summary>
        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _getTargetList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();
        /// <summary> その他名称情報（カメラ名称） </summary>
        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _otherEquipmentList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();
        /// <summary> その他名称情報（グループ名称） </summary>
        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _otherEquipmentGroupList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();
        /// <summary> その他名称情報（地図名称） </summary>
        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _otherEquipmentMapList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();
        #endregion // 保存デバイス移行機能

        #region バージョン情報
        /// <summary> バージョン情報保持用EquipmentModelの値 </summary>
        private Collection<EquipmentModel> _equipments = new Collection<EquipmentModel>();
        #endregion

        /// <summary> 保存時のプログレスバー数値 </summary>
        public int Progress { get; set; }
        #endregion
        #region コンストラクタ

        /// <summary>
        /// DatabaseMaintenance クラスのデフォルト コンストラクタ。
        /// </summary>
        public DatabaseMaintenance()
        {
            // Runs GetExeVersionInfo at construction, so whatever it collects is in place before
            // any save method runs.
            this.GetExeVersionInfo();
        }
        #endregion

        #region デストラクタ

        /// <summary>
        /// デストラクタ
        /// </summary>
        public void Dispose()
        {
            // Releases the managed resources, then tells the garbage collector that no finalizer
            // run is needed for this object.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        /// <param name="disposing">制御されていないリソースを破棄する場合は true。</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only managed members are released: the SqlMaintenance helper and the
            // ServiceController. Each is set to null after disposal, so a second Dispose call
            // skips it.
            if (disposing)
            {
                if (this._sqlMaintenance != null)
                {
                    this._sqlMaintenance.Dispose();
                    this._sqlMaintenance = null;
                }
                if (_serviceController != null)
                {
                    this._serviceController.Dispose();
                    this._serviceController = null;
                }
            }
        }
        #endregion

        #region パブリックメソッド
        /// <summary>保存時に使用するDBのSQLファイルパスのセッター</summary>
        /// <param name="workProgressDialog"></param>
        public void SaveDBRegistryData(string saveFilePath, WorkProgressDialog workProgressDialog = null)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "DataBaseMaintenance.SaveDbData()");
            // Rejects null or empty destinations before any field is changed.
            if (string.IsNullOrEmpty(saveFilePath))
            { throw new ArgumentException("パラメータsaveFilePathに設定された値が無効です。"); }

            // Points the helper at the four temporary backups. The destination is only stored at
            // this point; the copy to it happens when the save finishes.
            _sqlMaintenance.FilePath = GetTempDbPath();
            _sqlMaintenance.FilePath2 = GetTemp2DbPath();
            _sqlMaintenance.FilePath3 = GetTemp3DbPath();
            _sqlMaintenance.FilePath4 = GetTemp4DbPath();
            this._saveFilePath = saveFilePath;

            // With a dialog, the handler is only attached to its DoWork event and the dialog is
            // stored for cancellation. The status notice, ReloadRegValue and the worker start
            // below are all skipped, so running the work is left to the dialog.
            if (workProgressDialog != null)
            {
                workProgressDialog.DoWork += new DoWorkEventHandler(workProgressDialog_SaveRegistryDoWork);
                _workProgressDialog = workProgressDialog;
                return;
            }
            // Reports progress 0 with result 0 to RemoteStatus before the work starts;
            // FinishProcess later reports 100 with the real result.
            RemoteStatus.Instance.NoticeStatusChange(0, 0, null, false);

            // ReloadRegValue runs on the calling thread and completes before the worker is
            // started, so it always precedes the handler.
            ReloadRegValue();

            // Each call without a dialog creates a new worker and assigns it to the static
            // bgWorker, replacing the previous one. Cancellation support is enabled so that
            // SaveDBRegistryDataCancel can request a stop.
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.DoWork += new DoWorkEventHandler(workProgressDialog_SaveRegistryDoWork);
            bgWorker.RunWorkerAsync();
        }

        
        /// <summary>処理のキャンセル</summary>
        public void SaveDBRegistryDataCancel()
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "DataBaseMaintenance.SaveDbData()");

            // Once SaveDBRegistryData has stored a dialog, this method never clears it, so every
            // later cancel goes to that dialog rather than to the worker.
            if (_workProgressDialog != null)
            {
                _workProgressDialog.cancel();
                return;
            }

            // CancelAsync only raises the worker's cancellation flag; the save stops only if the
            // DoWork handler checks that flag. bgWorker is assigned only by SaveDBRegistryData
            // when it is called without a dialog.
            bgWorker.CancelAsync();
        }

        /// <summary> 保存処理先の設定 </summary>
        /// <param name="saveFilePath"></param>
        public void SetSaveFilePath(string saveFilePath)
        {
            // Sets Progress to 50 and sets up the same four temporary paths and destination as
            // SaveDBRegistryData, without starting any work. Call it before
            // SaveDBDataSyncNoProgressBarControl.
            Progress = 50;
            _sqlMaintenance.FilePath = GetTempDbPath();
            _sqlMaintenance.FilePath2 = GetTemp2DbPath();
            _sqlMaintenance.FilePath3 = GetTemp3DbPath();
            _sqlMaintenance.FilePath4 = GetTemp4DbPath();
            this._saveFilePath = saveFilePath;
        }

        public void SaveDBDataLocal()
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "DataBaseMaintenance.SaveDbData()");

            // バックグラウンドで保存処理を開始
            Thread t = new Thread(() => workProgressDialog_SaveLocalDoWork(this, null));
            // Runs the local save handler on a new thread, passing this instance as sender and
            // null event arguments. The method returns without waiting. The thread is not marked
            // as background, so the process stays alive until the handler ends.
            t.Start();
        }

        /// <summary>
        /// DBデータの保存を行う(同期)
        /// </summary>
        public bool SaveDBDataSyncNoProgressBarControl()
        {
            try
            {
                APLog.Print("SaveDBDataSyncNoProgressBarControl", APLog.LogLevel.TRACE, "Start");
                // Reads the helper's current Result first. A nonzero value left by an earlier step
                // stops the save before export; for example, a leftover 2 makes the method return
                // false with Result still 2.
                this.Result = this._sqlMaintenance.Result;

                if (this.Result != 0)
                {
                    return false;
                }

                // Export uses the paths set by SetSaveFilePath or SaveDBRegistryData. Its Result
                // is copied back and checked the same way, so an export failure returns false
                // without touching the destination.
                this._sqlMaintenance.ExportDBData();
                this.Result = this._sqlMaintenance.Result;
                if (this.Result != 0)
                {
                    return false;
                }

                // This inner try separates failures of the join or copy from earlier failures.
                // Both catches log at FATAL and set Result to 1, so callers see the same code
                // either way.
                try
                {
                    //  処理能力情報分割ファイル結合（guiデータベース用）
                    CapabilityInfoManager.Instance.JoinFile(
                         _sqlMaintenance.FilePath,
                         _sqlMaintenance.FilePath2,
                         _sqlMaintenance.FilePath3,
                         _sqlMaintenance.FilePath4,
                         RecCapabilityInfoManager.FileName);

                    // Overwrites any existing file at the destination with the first temporary
                    // file once the four parts have been joined.
                    File.Copy(_sqlMaintenance.FilePath, this._saveFilePath, true);

                    // True only when both Result checks saw 0 and the join and the copy both
                    // completed without an exception.
                    return true;
                }
                catch (Exception ex)
                {   // ファイルの結合失敗
                    APLog.PrintEx("SaveDBDataSyncNoProgressBarControl", APLog.LogLevel.FATAL, " ex=" + ex.ToString());
                    this.Result = 1;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions from reading Result or from ExportDBData, which are outside
                // the inner try.
                APLog.PrintEx("TRACE", APLog.LogLevel.FATAL, " ex=" + ex.ToString());
                this.Result = 1;
                return false;
            }
            finally
            {
                // Runs on every exit, including the early false returns, so each Start entry in
                // the log has a matching End.
                APLog.Print("SaveDBDataSyncNoProgressBarControl", APLog.LogLevel.TRACE, "End");
            }
        }

        /// <summary>
        /// レジストリデータの保存を行う
        /// </summary>
        public void SaveDBRegistryDataNoProgressBarControl()
        {
            // Reads the setting registry values and then runs SaveRegistrySettingRegValue. Both
            // finish before the registry table is touched.
            this.GetSettingRegValue();
            this.SaveRegistrySettingRegValue();

            // Drops the registry table and then inserts into it, as two separate ExecTransCommand
            // calls with identical arguments. The insert must come after the drop.
            SQLiteDBConnection.ExecTransCommand(this._sqlMaintenance.DropRegistryTableExecTrans, 0, 1000, false);
            SQLiteDBConnection.ExecTransCommand(this._sqlMaintenance.InsertRegistryTableExecTrans, 0, 1000, false);
        }

        /// <summary>
        /// アラームレシーバに処理終了時の状態を通知する
        /// </summary>
        /// <param name="Result"></param>
        public void FinishProcess(int Result)
        {
            // Reports progress 100 with the code passed in; the parameter shares its name with the
            // Result property and hides it here. For example, FinishProcess(this.Result) after a
            // failed synchronous save sends 100 and 1.
            RemoteStatus.Instance.NoticeStatusChange(100, Result, null, false);
        }
        #endregion
        /// <summary>
        /// Static, so a single worker reference is shared by all instances and replaced by each
        /// SaveDBRegistryData call made without a dialog.
        /// </summary>
        private static BackgroundWorker bgWorker;
        /// <summary>
        /// Holds the value for the setting named by the key pair that follows, alongside the other
        /// registered setting values.
        /// </summary>
        private int _elZoomNoPermissionCheck;
        private const string ELZOOM_NO_PERMISSION_CHECK_KEY_NAME = "ElZoomNoPermissionCheck";
        private const string ELZOOM_NO_PERMISSION_CHECK_CONST_KEY_NAME = "ElZoomNoPermissionCheckDefault";
    }
}
