/*
 * Copies the application's four SQLite database files to and from separate copy files, and keeps a
 * one-row snapshot of 58 setting values in T_TREGISTRY_SETTING. It also checks T_MVERSION against
 * ExeDistinction and DBVersion, and compacts a database file. The file methods open their own
 * SQLite connections, while the ExecTrans methods run on a SQLiteDBConnection supplied by the
 * caller. REGISTRY_COLUMNS, GetRegistryValues and SetRegistryValues share one column order, so the
 * table is written from the properties and read back into them position by position. Most methods
 * leave their outcome in Result, with 0 meaning success; VacuumDB returns its outcome instead.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// データベース保守のSQL処理クラス
    /// データベースファイルの書き出し・読み込み、レジストリ設定値テーブル（T_TREGISTRY_SETTING）の保存・取得、
    /// バージョン確認、VACUUMを行います。処理結果は Result（0:正常 1以上:エラー）に格納します。
    /// </summary>
    public class SqlMaintenance : Component
    {
        /// <summary>レジストリ設定値テーブルの列（プロパティと同じ順）</summary>
        private static readonly string[] REGISTRY_COLUMNS = new string[]
        {
            "LANGUAGE",
            "DATE_FORMAT",
            "HOUR_FORMAT",
            "COLOR_TYPE",
            "AUDIO_LIVE_PLAY",
            "HD300_REFRESH_RATE",
            "OPE_START_MONITOR",
            "IMAGE_DISPLAY_METHOD",
            "OUTER_INTERFACE",
            "OUTER_INTERFACE_PORT",
            "SMOOTH_FAST_PLAY",
            "SMOOTH_FAST_PLAY_SKIP",
            "FISHEYE_DECODE_MODE",
            "FISHEYE_DECODE_ENABLED",
            "FACE_SEARCH_MONITOR_STARTER",
            "SMOOTH_VIEW",
            "LOGO",
            "HALFTONE",
            "FULLRANGE_MODE",
            "DRAW_MODE",
            "MICVOLUME",
            "USE_DISPLAY_SIZE",
            "PANEL_BAR",
            "HIERARCHY_MODE",
            "PLAY_CONTINUE",
            "AUTO_LOGOUT",
            "CAMERA_SELECT_DISPLAY",
            "IMAGE_SAVE",
            "PLAY_STREAM",
            "TOOLTIP_DISPLAY",
            "IMAGE_INFO_DISPLAY",
            "IMAGE_INFO_DISPLAY_COLOR",
            "ALARM_LOG",
            "EQUIPMENT_ERROR_LOG",
            "NETWORK_ERROR_LOG",
            "CAMERA_NAME_DISPLAY",
            "MAP_PREVIEW",
            "CAMERA_BORDER",
            "TAB_FIXED_SETTING",
            "MAP_NAME_DISPLAY",
            "FISHEYE_DISPLAY_METHOD",
            "ZOOM_VIDEO_DISPLAY",
            "CENTRAL_BEYOND_LIMIT",
            "JOYSTICK_MOVING_SPEED",
            "THINNING_DURING_HIGH_LOAD",
            "AI_PRIVACY_GUARD_OFF_DISPLAY",
            "FISHEYE_1PTZ_DECODE_ENABLED",
            "WEB_BROWSER",
            "PERFORMANCE_CHECK",
            "PERFORMANCE_MSG_AUTO_CLOSE",
            "PERFORMANCE_INTERVAL",
            "PERFORMANCE_ERR_CNT_LIMIT",
            "PERFORMANCE_CPU_THRESHOLD",
            "PERFORMANCE_MEMORY_THRESHOLD",
            "PERFORMANCE_LIMIT_MSG",
            "PERFORMANCE_LIMIT_MSG_AUTO_CLOSE",
            "ELZOOM_NO_PERMISSION_CHECK",
            "MONITOR_CONFIRMATION_MESSAGE"
        };

        #region プロパティ

        /// <summary>処理結果（0:正常 1以上:エラー）</summary>
        public int Result { get; set; }

        /// <summary>EXE判別区分</summary>
        public string ExeDistinction { get; set; }

        /// <summary>このEXEが使うデータベースバージョン</summary>
        public string DBVersion { get; set; }

        /// <summary>読み込むバックアップのデータベースバージョン</summary>
        public string BackupDBVersion { get; set; }

        /// <summary>データベースファイル（asdb.db）</summary>
        public string DataFilePath { get; set; }

        /// <summary>データベースファイル（asuserdb.db）</summary>
        public string DataFile2Path { get; set; }

        /// <summary>データベースファイル（asloginfo.db）</summary>
        public string DataFile3Path { get; set; }

        /// <summary>データベースファイル（asalarmlog.db）</summary>
        public string DataFile4Path { get; set; }

        /// <summary>書き出し・読み込み用の一時ファイル（asdb.db）</summary>
        public string FilePath { get; set; }

        /// <summary>書き出し・読み込み用の一時ファイル（asuserdb.db）</summary>
        public string FilePath2 { get; set; }

        /// <summary>書き出し・読み込み用の一時ファイル（asloginfo.db）</summary>
        public string FilePath3 { get; set; }

        /// <summary>書き出し・読み込み用の一時ファイル（asalarmlog.db）</summary>
        public string FilePath4 { get; set; }

        /// <summary>TLサーバDBの一時ファイル</summary>
        public string TlFilePath { get; set; }

        /// <summary>HDD情報DBの一時ファイル</summary>
        public string HDDInfoFilePath { get; set; }

        /// <summary>レジストリ設定値（LANGUAGE）</summary>
        public string LanguageValue { get; set; }
        /// <summary>レジストリ設定値（DATE_FORMAT）</summary>
        public int DateFormatValue { get; set; }
        /// <summary>レジストリ設定値（HOUR_FORMAT）</summary>
        public int HourFormatValue { get; set; }
        /// <summary>レジストリ設定値（COLOR_TYPE）</summary>
        public int ColorType { get; set; }
        /// <summary>レジストリ設定値（AUDIO_LIVE_PLAY）</summary>
        public int AudioLivePlay { get; set; }
        /// <summary>レジストリ設定値（HD300_REFRESH_RATE）</summary>
        public int HD300RefreshRate { get; set; }
        /// <summary>レジストリ設定値（OPE_START_MONITOR）</summary>
        public int OpeStartMonitor { get; set; }
        /// <summary>レジストリ設定値（IMAGE_DISPLAY_METHOD）</summary>
        public int ImageDisplayMethod { get; set; }
        /// <summary>レジストリ設定値（OUTER_INTERFACE）</summary>
        public int OuterInterface { get; set; }
        /// <summary>レジストリ設定値（OUTER_INTERFACE_PORT）</summary>
        public int OuterInterfacePort { get; set; }
        /// <summary>レジストリ設定値（SMOOTH_FAST_PLAY）</summary>
        public int SmoothFastPlay { get; set; }
        /// <summary>レジストリ設定値（SMOOTH_FAST_PLAY_SKIP）</summary>
        public int SmoothFastPlaySkip { get; set; }
        /// <summary>レジストリ設定値（FISHEYE_DECODE_MODE）</summary>
        public int FishEyeDecodeMode { get; set; }
        /// <summary>レジストリ設定値（FISHEYE_DECODE_ENABLED）</summary>
        public int FishEyeDecodeEnabled { get; set; }
        /// <summary>レジストリ設定値（FACE_SEARCH_MONITOR_STARTER）</summary>
        public int FaceSearchMonitorStarter { get; set; }
        /// <summary>レジストリ設定値（SMOOTH_VIEW）</summary>
        public int SmoothView { get; set; }
        /// <summary>レジストリ設定値（LOGO）</summary>
        public int Logo { get; set; }
        /// <summary>レジストリ設定値（HALFTONE）</summary>
        public int Halftone { get; set; }
        /// <summary>レジストリ設定値（FULLRANGE_MODE）</summary>
        public int Fullrange { get; set; }
        /// <summary>レジストリ設定値（DRAW_MODE）</summary>
        public int Drawmode { get; set; }
        /// <summary>レジストリ設定値（MICVOLUME）</summary>
        public int MicVolume { get; set; }
        /// <summary>レジストリ設定値（USE_DISPLAY_SIZE）</summary>
        public int UseDisplaySize { get; set; }
        /// <summary>レジストリ設定値（PANEL_BAR）</summary>
        public int PanelBar { get; set; }
        /// <summary>レジストリ設定値（HIERARCHY_MODE）</summary>
        public int HierarchyMode { get; set; }
        /// <summary>レジストリ設定値（PLAY_CONTINUE）</summary>
        public int PlayContinue { get; set; }
        /// <summary>レジストリ設定値（AUTO_LOGOUT）</summary>
        public int AutoLogout { get; set; }
        /// <summary>レジストリ設定値（CAMERA_SELECT_DISPLAY）</summary>
        public int CameraSelectDisplay { get; set; }
        /// <summary>レジストリ設定値（IMAGE_SAVE）</summary>
        public int ImageSave { get; set; }
        /// <summary>レジストリ設定値（PLAY_STREAM）</summary>
        public int PlayStream { get; set; }
        /// <summary>レジストリ設定値（TOOLTIP_DISPLAY）</summary>
        public int ToolTipDisplay { get; set; }
        /// <summary>レジストリ設定値（IMAGE_INFO_DISPLAY）</summary>
        public int ImageInfoDisplay { get; set; }
        /// <summary>レジストリ設定値（IMAGE_INFO_DISPLAY_COLOR）</summary>
        public int ImageInfoDisplayColor { get; set; }
        /// <summary>レジストリ設定値（ALARM_LOG）</summary>
        public int AlarmLog { get; set; }
        /// <summary>レジストリ設定値（EQUIPMENT_ERROR_LOG）</summary>
        public int EquipmentErrorLog { get; set; }
        /// <summary>レジストリ設定値（NETWORK_ERROR_LOG）</summary>
        public int NetworkErrorLog { get; set; }
        /// <summary>レジストリ設定値（CAMERA_NAME_DISPLAY）</summary>
        public int CameraNameDisplay { get; set; }
        /// <summary>レジストリ設定値（MAP_PREVIEW）</summary>
        public int MapPreview { get; set; }
        /// <summary>レジストリ設定値（CAMERA_BORDER）</summary>
        public int CameraBorder { get; set; }
        /// <summary>レジストリ設定値（TAB_FIXED_SETTING）</summary>
        public int TabFixedSetting { get; set; }
        /// <summary>レジストリ設定値（MAP_NAME_DISPLAY）</summary>
        public int MapNameDisplay { get; set; }
        /// <summary>レジストリ設定値（FISHEYE_DISPLAY_METHOD）</summary>
        public int FishEyeDisplayMethod { get; set; }
        /// <summary>レジストリ設定値（ZOOM_VIDEO_DISPLAY）</summary>
        public int ZoomVideoDisplay { get; set; }
        /// <summary>レジストリ設定値（CENTRAL_BEYOND_LIMIT）</summary>
        public int CentralBeyondLimit { get; set; }
        /// <summary>レジストリ設定値（JOYSTICK_MOVING_SPEED）</summary>
        public int JoystickMovingSpeed { get; set; }
        /// <summary>レジストリ設定値（THINNING_DURING_HIGH_LOAD）</summary>
        public int ThinningDuringHighLoad { get; set; }
        /// <summary>レジストリ設定値（AI_PRIVACY_GUARD_OFF_DISPLAY）</summary>
        public int AiPrivacyGuardOffDisplay { get; set; }
        /// <summary>レジストリ設定値（FISHEYE_1PTZ_DECODE_ENABLED）</summary>
        public int FishEye1PtzDecodeEnabled { get; set; }
        /// <summary>レジストリ設定値（WEB_BROWSER）</summary>
        public int WebBrowser { get; set; }
        /// <summary>レジストリ設定値（PERFORMANCE_CHECK）</summary>
        public int PerformanceCheck { get; set; }
        /// <summary>レジストリ設定値（PERFORMANCE_MSG_AUTO_CLOSE）</summary>
        public int PerformanceMessageAutoClose { get; set; }
        /// <summary>レジストリ設定値（PERFORMANCE_INTERVAL）</summary>
        public int PerformanceInterval { get; set; }
        /// <summary>レジストリ設定値（PERFORMANCE_ERR_CNT_LIMIT）</summary>
        public int PerformanceErrorCountLimit { get; set; }
        /// <summary>レジストリ設定値（PERFORMANCE_CPU_THRESHOLD）</summary>
        public int PerformanceCpuThreshold { get; set; }
        /// <summary>レジストリ設定値（PERFORMANCE_MEMORY_THRESHOLD）</summary>
        public int PerformanceMemoryThreshold { get; set; }
        /// <summary>レジストリ設定値（PERFORMANCE_LIMIT_MSG）</summary>
        public int PerformanceLimitMessage { get; set; }
        /// <summary>レジストリ設定値（PERFORMANCE_LIMIT_MSG_AUTO_CLOSE）</summary>
        public int PerformanceLimitMessageAutoClose { get; set; }
        /// <summary>レジストリ設定値（ELZOOM_NO_PERMISSION_CHECK）</summary>
        public int ElZoomNoPermissionCheck { get; set; }
        /// <summary>レジストリ設定値（MONITOR_CONFIRMATION_MESSAGE）</summary>
        public int MonitorConfirmationMessage { get; set; }

        #endregion

        #region データベースファイル

        /// <summary>
        /// データベースファイルを一時ファイル（FilePath～FilePath4）へ書き出します。
        /// DataFilePath～DataFile4Path が未設定の場合は既定のデータフォルダのファイルを書き出します。
        /// </summary>
        public void ExportDBData()
        {
            // The entry trace is written before any work, so the log shows the call even when the
            // copy fails.
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "SqlMaintenance.ExportDBData()");
            try
            {
                // The default folder is the common application data folder followed by the
                // relative path RegistryMove.FileMoveInstallPass picks from the two candidates
                // given. File names are appended to it directly.
                string dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\", "\\garsaVik\\ASM300\\db\\");
                // The ?? operator binds more loosely than +, so only a null DataFilePath falls
                // back to the default file; an empty string is used as given. FilePath to
                // FilePath4 have no fallback and must be set by the caller.
                BackupFile(DataFilePath ?? dataFolder + "asdb.db", FilePath);
                BackupFile(DataFile2Path ?? dataFolder + "asuserdb.db", FilePath2);
                BackupFile(DataFile3Path ?? dataFolder + "asloginfo.db", FilePath3);
                BackupFile(DataFile4Path ?? dataFolder + "asalarmlog.db", FilePath4);
                // Result becomes 0 only after all four copies succeed. If one copy fails, the
                // copies made before it stay on disk and Result is 1.
                Result = 0;
            }
            catch (Exception ex)
            {
                // Any exception, from a missing source file to an unwritable destination, is
                // logged with its details and reduced to Result 1.
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "SqlMaintenance.ExportDBData() ex=" + ex);
                Result = 1;
            }
        }

        /// <summary>
        /// 一時ファイル（FilePath～FilePath4）をデータベースファイル（DataFilePath～DataFile4Path）へ読み込みます。
        /// </summary>
        public void ImportDBData()
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "SqlMaintenance.ImportDBData()");
            try
            {
                // Pooled connections can keep database files open. Clearing every pool first
                // releases them before the files are overwritten.
                SQLiteConnection.ClearAllPools();
                // Each copy overwrites the existing database file. Unlike ExportDBData there is no
                // default path, so DataFilePath to DataFile4Path must be set. The copies run in
                // order and stop at the first failure, leaving the earlier files already replaced.
                File.Copy(FilePath, DataFilePath, true);
                File.Copy(FilePath2, DataFile2Path, true);
                File.Copy(FilePath3, DataFile3Path, true);
                File.Copy(FilePath4, DataFile4Path, true);
                Result = 0;
            }
            catch (Exception ex)
            {
                // A failure is logged and reported only as Result 1, without saying which of the
                // four files failed.
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "SqlMaintenance.ImportDBData() ex=" + ex);
                Result = 1;
            }
        }

        /// <summary>
        /// データベースファイルを最適化（VACUUM）します。
        /// </summary>
        /// <param name="path">データベースファイル</param>
        /// <returns>0:正常 1:エラー</returns>
        public int VacuumDB(string path)
        {
            try
            {
                // The connection opens the file at the given path. An existing file is compacted
                // in place, because VACUUM rebuilds the whole database.
                using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + path + ";Version=3"))
                using (SQLiteCommand command = new SQLiteCommand("VACUUM", connection))
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                // Success is returned as 0 and errors as 1 after logging, and Result is not
                // touched in either case.
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "SqlMaintenance.VacuumDB() ex=" + ex);
                return 1;
            }
        }

        /// <summary>
        /// 開いているデータベースも一貫した状態で写すため、SQLiteのバックアップで書き出します。
        /// </summary>
        private static void BackupFile(string source, string destination)
        {
            // Deleting the old copy first makes the backup start from an empty destination file.
            if (File.Exists(destination))
            {
                File.Delete(destination);
            }
            // FailIfMissing=True makes Open throw when the source does not exist, instead of
            // creating an empty database that would then be copied.
            using (SQLiteConnection src = new SQLiteConnection("Data Source=" + source + ";Version=3;FailIfMissing=True"))
            using (SQLiteConnection dst = new SQLiteConnection("Data Source=" + destination + ";Version=3"))
            {
                src.Open();
                dst.Open();
                // A page count of -1 copies all pages in one step, with no progress callback and a
                // retry delay of 0.
                src.BackupDatabase(dst, "main", "main", -1, null, 0);
            }
        }

        #endregion

        #region レジストリ設定値テーブル

        /// <summary>
        /// レジストリ設定値テーブルを削除します（トランザクション内で実行）。
        /// </summary>
        public void DropRegistryTableExecTrans(SQLiteDBConnection connection)
        {
            // IF EXISTS means no error occurs when the table is absent. This method has to run
            // before InsertRegistryTableExecTrans, because the CREATE there has no IF NOT EXISTS
            // and fails on an existing table.
            connection.ExecCommand(new SQLiteCommand("DROP TABLE IF EXISTS T_TREGISTRY_SETTING"));
            Result = 0;
        }

        /// <summary>
        /// レジストリ設定値テーブルを作成し、プロパティの値を1行登録します（トランザクション内で実行）。
        /// </summary>
        public void InsertRegistryTableExecTrans(SQLiteDBConnection connection)
        {
            // The column definitions come from REGISTRY_COLUMNS: LANGUAGE becomes nvarchar(100)
            // and every other column becomes int, for example "LANGUAGE nvarchar(100), DATE_FORMAT
            // int, HOUR_FORMAT int, ...".
            connection.ExecCommand(new SQLiteCommand("CREATE TABLE T_TREGISTRY_SETTING("
                + string.Join(", ", REGISTRY_COLUMNS.Select(c => c + (c == "LANGUAGE" ? " nvarchar(100)" : " int"))) + ")"));

            // values[i] belongs to REGISTRY_COLUMNS[i]. Both arrays have 58 entries in the same
            // order, so a new column must be added at the same position here, in GetRegistryValues
            // and in SetRegistryValues.
            object[] values = GetRegistryValues();
            // Each parameter name is its column name with @ in front, for example @LANGUAGE, and
            // the loop below binds them by the same index.
            SQLiteCommand insert = new SQLiteCommand("INSERT INTO T_TREGISTRY_SETTING(" + string.Join(", ", REGISTRY_COLUMNS)
                + ") VALUES(" + string.Join(", ", REGISTRY_COLUMNS.Select(c => "@" + c)) + ")");
            for (int i = 0; i < REGISTRY_COLUMNS.Length; i++)
            {
                insert.Parameters.AddWithValue("@" + REGISTRY_COLUMNS[i], values[i]);
            }
            // Each call inserts exactly one row into the newly created table.
            connection.ExecCommand(insert);
            Result = 0;
        }

        /// <summary>
        /// レジストリ設定値テーブルの値をプロパティへ取得します（トランザクション内で実行）。
        /// テーブルがない、または行がない場合は Result を1にします。
        /// </summary>
        public void GetRegistrySettingExecTrans(SQLiteDBConnection connection)
        {
            // Columns are selected in REGISTRY_COLUMNS order, so reader positions match the
            // indices SetRegistryValues expects.
            using (SQLiteDataReader reader = connection.ExecQuery(new SQLiteCommand("SELECT " + string.Join(", ", REGISTRY_COLUMNS) + " FROM T_TREGISTRY_SETTING")))
            {
                // An empty table leaves every property unchanged and sets Result to 1. If the
                // table has several rows, only the first is read.
                if (!reader.Read())
                {
                    Result = 1;
                    return;
                }
                // The array is sized to REGISTRY_COLUMNS, which is the number of columns selected,
                // so GetValues fills every slot.
                object[] values = new object[REGISTRY_COLUMNS.Length];
                // NULL columns arrive in the array as DBNull.
                reader.GetValues(values);
                // If a conversion inside SetRegistryValues throws, the exception leaves this
                // method before Result is set.
                SetRegistryValues(values);
            }
            Result = 0;
        }

        /// <summary>
        /// The properties are returned boxed in REGISTRY_COLUMNS order. LanguageValue is the only
        /// string; the other 57 values are int.
        /// </summary>
        private object[] GetRegistryValues()
        {
            // The position of each property here decides which column it is written to, so this
            // order must match REGISTRY_COLUMNS.
            return new object[]
            {
                LanguageValue,
                DateFormatValue,
                HourFormatValue,
                ColorType,
                AudioLivePlay,
                HD300RefreshRate,
                OpeStartMonitor,
                ImageDisplayMethod,
                OuterInterface,
                OuterInterfacePort,
                SmoothFastPlay,
                SmoothFastPlaySkip,
                FishEyeDecodeMode,
                FishEyeDecodeEnabled,
                FaceSearchMonitorStarter,
                SmoothView,
                Logo,
                Halftone,
                Fullrange,
                Drawmode,
                MicVolume,
                UseDisplaySize,
                PanelBar,
                HierarchyMode,
                PlayContinue,
                AutoLogout,
                CameraSelectDisplay,
                ImageSave,
                PlayStream,
                ToolTipDisplay,
                ImageInfoDisplay,
                ImageInfoDisplayColor,
                AlarmLog,
                EquipmentErrorLog,
                NetworkErrorLog,
                CameraNameDisplay,
                MapPreview,
                CameraBorder,
                TabFixedSetting,
                MapNameDisplay,
                FishEyeDisplayMethod,
                ZoomVideoDisplay,
                CentralBeyondLimit,
                JoystickMovingSpeed,
                ThinningDuringHighLoad,
                AiPrivacyGuardOffDisplay,
                FishEye1PtzDecodeEnabled,
                WebBrowser,
                PerformanceCheck,
                PerformanceMessageAutoClose,
                PerformanceInterval,
                PerformanceErrorCountLimit,
                PerformanceCpuThreshold,
                PerformanceMemoryThreshold,
                PerformanceLimitMessage,
                PerformanceLimitMessageAutoClose,
                ElZoomNoPermissionCheck,
                MonitorConfirmationMessage
            };
        }

        /// <summary>
        /// This is the reverse of GetRegistryValues. Index 0 is LANGUAGE and indices 1 to 57 are
        /// the int columns in REGISTRY_COLUMNS order.
        /// </summary>
        private void SetRegistryValues(object[] values)
        {
            // Convert.ToString turns a NULL LANGUAGE into an empty string, while each
            // Convert.ToInt32 below throws on a NULL column.
            LanguageValue = Convert.ToString(values[0]);
            DateFormatValue = Convert.ToInt32(values[1]);
            HourFormatValue = Convert.ToInt32(values[2]);
            ColorType = Convert.ToInt32(values[3]);
            AudioLivePlay = Convert.ToInt32(values[4]);
            HD300RefreshRate = Convert.ToInt32(values[5]);
            OpeStartMonitor = Convert.ToInt32(values[6]);
            ImageDisplayMethod = Convert.ToInt32(values[7]);
            OuterInterface = Convert.ToInt32(values[8]);
            OuterInterfacePort = Convert.ToInt32(values[9]);
            SmoothFastPlay = Convert.ToInt32(values[10]);
            SmoothFastPlaySkip = Convert.ToInt32(values[11]);
            FishEyeDecodeMode = Convert.ToInt32(values[12]);
            FishEyeDecodeEnabled = Convert.ToInt32(values[13]);
            FaceSearchMonitorStarter = Convert.ToInt32(values[14]);
            SmoothView = Convert.ToInt32(values[15]);
            Logo = Convert.ToInt32(values[16]);
            Halftone = Convert.ToInt32(values[17]);
            Fullrange = Convert.ToInt32(values[18]);
            Drawmode = Convert.ToInt32(values[19]);
            MicVolume = Convert.ToInt32(values[20]);
            UseDisplaySize = Convert.ToInt32(values[21]);
            PanelBar = Convert.ToInt32(values[22]);
            HierarchyMode = Convert.ToInt32(values[23]);
            PlayContinue = Convert.ToInt32(values[24]);
            AutoLogout = Convert.ToInt32(values[25]);
            CameraSelectDisplay = Convert.ToInt32(values[26]);
            ImageSave = Convert.ToInt32(values[27]);
            PlayStream = Convert.ToInt32(values[28]);
            ToolTipDisplay = Convert.ToInt32(values[29]);
            ImageInfoDisplay = Convert.ToInt32(values[30]);
            ImageInfoDisplayColor = Convert.ToInt32(values[31]);
            AlarmLog = Convert.ToInt32(values[32]);
            EquipmentErrorLog = Convert.ToInt32(values[33]);
            NetworkErrorLog = Convert.ToInt32(values[34]);
            CameraNameDisplay = Convert.ToInt32(values[35]);
            MapPreview = Convert.ToInt32(values[36]);
            CameraBorder = Convert.ToInt32(values[37]);
            TabFixedSetting = Convert.ToInt32(values[38]);
            MapNameDisplay = Convert.ToInt32(values[39]);
            FishEyeDisplayMethod = Convert.ToInt32(values[40]);
            ZoomVideoDisplay = Convert.ToInt32(values[41]);
            CentralBeyondLimit = Convert.ToInt32(values[42]);
            JoystickMovingSpeed = Convert.ToInt32(values[43]);
            ThinningDuringHighLoad = Convert.ToInt32(values[44]);
            AiPrivacyGuardOffDisplay = Convert.ToInt32(values[45]);
            FishEye1PtzDecodeEnabled = Convert.ToInt32(values[46]);
            WebBrowser = Convert.ToInt32(values[47]);
            PerformanceCheck = Convert.ToInt32(values[48]);
            PerformanceMessageAutoClose = Convert.ToInt32(values[49]);
            PerformanceInterval = Convert.ToInt32(values[50]);
            PerformanceErrorCountLimit = Convert.ToInt32(values[51]);
            PerformanceCpuThreshold = Convert.ToInt32(values[52]);
            PerformanceMemoryThreshold = Convert.ToInt32(values[53]);
            PerformanceLimitMessage = Convert.ToInt32(values[54]);
            PerformanceLimitMessageAutoClose = Convert.ToInt32(values[55]);
            ElZoomNoPermissionCheck = Convert.ToInt32(values[56]);
            // Index 57 is the last of the 58 columns, so an array shorter than REGISTRY_COLUMNS
            // would throw before this line.
            MonitorConfirmationMessage = Convert.ToInt32(values[57]);
        }

        #endregion

        #region バージョン確認

        /// <summary>
        /// データベースのバージョン（T_MVERSION）がEXE判別区分・DBVersionと一致するかを確認します（トランザクション内で実行）。
        /// 一致しない場合は Result を1にします。
        /// </summary>
        public void CheckVersionAgreementExecTrans(SQLiteDBConnection connection)
        {
            // Result becomes 0 when at least one T_MVERSION row matches both values, and 1
            // otherwise.
            Result = CheckVersion(connection);
        }

        /// <summary>
        /// TLサーバDBのバージョン確認（トランザクション内で実行）。TLサーバDBの版は T_MVERSION で管理します。
        /// </summary>
        public void CheckTLVersionAgreementExecTrans(SQLiteDBConnection connection)
        {
            // The query and parameters are the same as in CheckVersionAgreementExecTrans, so the
            // database checked depends only on the connection passed in.
            Result = CheckVersion(connection);
        }

        /// <summary>
        /// This method is shared by both public version checks and reads only ExeDistinction and
        /// DBVersion.
        /// </summary>
        private int CheckVersion(SQLiteDBConnection connection)
        {
            // COUNT(*) returns one row even when nothing matches, so the result is carried in the
            // count.
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM T_MVERSION WHERE EXE_DISTINCTION = @exeDistinction AND DB_VERSION = @dbVersion");
            command.Parameters.AddWithValue("@exeDistinction", ExeDistinction);
            command.Parameters.AddWithValue("@dbVersion", DBVersion);
            using (SQLiteDataReader reader = connection.ExecQuery(command))
            {
                // A count of 1 or more gives 0, and a count of 0 gives 1. The Read check maps a
                // reader with no row to 1 as well.
                return reader.Read() && Convert.ToInt32(reader[0]) > 0 ? 0 : 1;
            }
        }

        #endregion
    }
}
