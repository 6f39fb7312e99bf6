/*
 * Supports backup and restore of settings and databases for DatabaseMaintenance. Setting values
 * are written into a registry folder key, either as current values or as constants. The Registry
 * table is read, dropped and version-checked by running callbacks of _sqlMaintenance inside SQLite
 * transactions, and the outcome comes back through _sqlMaintenance.Result. Two database files are
 * restored by copying them from the backup folder, and backup and temporary file paths are built
 * from the backup folder or TEMP. Restored level permissions are trimmed so that no category is
 * kept without the category it depends on.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using System.IO;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.ServiceProcess;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class DatabaseMaintenance : IDisposable
    {
        #region マスタバックアップ＆復元

        /// <summary>
        /// レジストリにキー名ごとの値を登録
        /// </summary>
        /// <param name="xmlKeyName">登録先Xmlのファイル名</param>
        private void SetRegValue(string xmlKeyName, string languageValue, int datetimeValue, int hourValue, int colorType,
            int audioLivePlay, int HD300RefreshRate, int opeStartMonitor, int imageDisplayMethod, int outerInterface,
            int outerInterfacePort, int smoothFastPlay, int smoothFastPlaySkip, int fishEyeDecodeMode, int fishEyeDecodeEnabled,
            int faceSearchMonitorStarter, int smoothView, int logo, int halftone, int fullrange, int drawmode, int micVolume,
            int useDisplaySize, int panelBar, int hierarchyMode, int playContinue, int autoLogout, int cameraSelectDisplay, int imageSave, int playStream,
            int toolTip, int imageInfoDisplay, int imageInfoDisplayColor, int alarmLog, int equipmentErrorLog, int networkErrorLog,
            int cameraNameDisplay, int mapPreview, int cameraBorder, int tabFixedSetting, int mapNameDisplay, int fishEyeDisplayMethod, int zoomVideoDisplay, int centralBeyondLimit, int joystickMovingSpeed,
            int thinningDuringHighLoad, int aiPrivacyGuardOffDisplay, int fishEye1PtzDecodeEnabled, int webBrowser,
            int performanceCheck,
            int performanceMessageAutoClose,
            int performanceInterval,
            int performanceErrorCountLimit,
            int performanceCpuThreshold,
            int performanceMemoryThreshold,
            int performanceLimitMessage,
            int performanceLimitMessageAutoClose,
            int   elzoomNoPermissionCheck,
            int monitorConfirmationMessage
            )
        {

            // Writes one full set of settings under the value names chosen by xmlKeyName, then
            // saves the key once. The _key field is replaced on every call and stays pointing at
            // this key after the method returns.
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Debug, "DataBaseMaintenance.SetRegValue()");
            _key = RegistryFolder.Instance.GetKey(xmlKeyName);

            //キー名により値を登録
            switch (xmlKeyName)
            {
                // Current-value names: the language is stored as a string and every other
                // parameter as an int, one value name per parameter, in parameter order.
                case XML_SYSTEM_KEY_NAME:
                    _key.SetStringValue(LANGUAGE_KEY_NAME, languageValue);
                    _key.SetIntValue(DATETIME_FORMAT_KEY_NAME, datetimeValue);
                    _key.SetIntValue(HOUR_FORMAT_KEY_NAME, hourValue);
                    _key.SetIntValue(COLOR_TYPE_KEY_NAME, colorType);
                    _key.SetIntValue(AUDIO_LIVE_PLAY_KEY_NAME, audioLivePlay);
                    _key.SetIntValue(HD300_REFRESH_RATE_KEY_NAME, HD300RefreshRate);
                    _key.SetIntValue(OPE_START_MONITOR_KEY_NAME, opeStartMonitor);
                    _key.SetIntValue(IMAGE_DISPLAY_METHOD_KEY_NAME, imageDisplayMethod);
                    _key.SetIntValue(OUTER_INTERFACE_KEY_NAME, outerInterface);
                    _key.SetIntValue(OUTER_INTERFACE_PORT_KEY_NAME, outerInterfacePort);
                    _key.SetIntValue(SMOOTH_FAST_PLAY_KEY_NAME, smoothFastPlay);
                    _key.SetIntValue(SMOOTH_FAST_PLAY_SKIP_KEY_NAME, smoothFastPlaySkip);
                    _key.SetIntValue(FISHEYE_DECODE_MODE_KEY_NAME, fishEyeDecodeMode);
                    _key.SetIntValue(FISHEYE_DECODE_MODE_ENABLED_KEY_NAME, fishEyeDecodeEnabled);
                    _key.SetIntValue(FACE_SEARCH_MONITOR_STARTER_KEY_NAME, faceSearchMonitorStarter);
                    _key.SetIntValue(SMOOTH_VIEW_MODE_KEY_NAME, smoothView);
                    _key.SetIntValue(LOGO_MODE_KEY_NAME, logo);
                    _key.SetIntValue(HALFTONE_MODE_KEY_NAME, halftone);
                    _key.SetIntValue(FULLRANGE_MODE_KEY_NAME, fullrange);
                    _key.SetIntValue(DRAW_MODE_KEY_NAME, drawmode);
                    _key.SetIntValue(MICVOLUME_MODE_KEY_NAME, micVolume);
                    _key.SetIntValue(USE_DISPLAY_SIZE_KEY_NAME, useDisplaySize);
                    _key.SetIntValue(PANEL_BAR_KEY_NAME, panelBar);
                    _key.SetIntValue(HIERARCHY_MODE_KEY_NAME, hierarchyMode);
                    _key.SetIntValue(PLAY_CONTINUE_KEY_NAME, playContinue);
                    _key.SetIntValue(AUTO_LOGOUT_KEY_NAME, autoLogout);
                    _key.SetIntValue(CAMERA_SELECT_DISPLAY_KEY_NAME, cameraSelectDisplay);
                    _key.SetIntValue(IMAGE_SAVE_KEY_NAME, imageSave);
                    _key.SetIntValue(PLAY_STREAM_KEY_NAME, playStream);
                    _key.SetIntValue(TOOLTIP_MODE_KEY_NAME, toolTip);
                    _key.SetIntValue(IMAGE_INFO_DISPLAY_KEY_NAME, imageInfoDisplay);
                    _key.SetIntValue(IMAGE_INFO_DISPLAY_COLOR_KEY_NAME, imageInfoDisplayColor);
                    _key.SetIntValue(ALARM_LOG_KEY_NAME, alarmLog);
                    _key.SetIntValue(EQUIPMENT_ERROR_LOG_KEY_NAME, equipmentErrorLog);
                    _key.SetIntValue(NETWORK_ERROR_LOG_KEY_NAME, networkErrorLog);
                    _key.SetIntValue(CAMERA_NAME_DISPLAY_KEY_NAME,cameraNameDisplay);
                    _key.SetIntValue(MAP_PREVIEW_KEY_NAME, mapPreview);
                    _key.SetIntValue(CAMERA_BORDER_KEY_NAME,cameraBorder);
                    _key.SetIntValue(TAB_FIXED_SETTING_KEY_NAME, tabFixedSetting);
                    _key.SetIntValue(MAP_NAME_DISPLAY_KEY_NAME, mapNameDisplay);
                    _key.SetIntValue(FISHEYE_DISPLAY_METHOD_KEY_NAME, fishEyeDisplayMethod);
                    _key.SetIntValue(ZOOM_VIDEO_DISPLAY_KEY_NAME, zoomVideoDisplay);
                    _key.SetIntValue(CENTRAL_BEYOND_LIMIT_KEY_NAME, centralBeyondLimit);
                    _key.SetIntValue(JOYSTICK_MOVING_SPEED_KEY_NAME, joystickMovingSpeed);
                    _key.SetIntValue(THINNING_DURING_HIGH_LOAD_KEY_NAME, thinningDuringHighLoad);
                    _key.SetIntValue(AI_PRIVACY_GUARD_OFF_DISPLAY_KEY_NAME, aiPrivacyGuardOffDisplay);
                    _key.SetIntValue(FISHEYE_1PTZ_DECODE_MODE_ENABLED_KEY_NAME, fishEye1PtzDecodeEnabled);
                    _key.SetIntValue(WEB_BROWSER_KEY_NAME, webBrowser);
                    _key.SetIntValue(PERFORMANCE_CHECK_KEY_NAME             , performanceCheck);
                    _key.SetIntValue(PERFORMANCE_MSG_AUTO_CLOSE_KEY_NAME    , performanceMessageAutoClose);
                    _key.SetIntValue(PERFORMANCE_INTERVAL_KEY_NAME          , performanceInterval);
                    _key.SetIntValue(PERFORMANCE_ERR_CNT_LIMIT_KEY_NAME     , performanceErrorCountLimit);
                    _key.SetIntValue(PERFORMANCE_CPU_THRESHOLD_KEY_NAME     , performanceCpuThreshold);
                    _key.SetIntValue(PERFORMANCE_MEMORY_THRESHOLD_KEY_NAME  , performanceMemoryThreshold);
                    _key.SetIntValue(PERFORMANCE_LIMIT_MSG_KEY_NAME         , performanceLimitMessage);
                    _key.SetIntValue(PERFORMANCE_LIMIT_MSG_AUTO_CLOSE_KEY_NAME,performanceLimitMessageAutoClose);
                    _key.SetIntValue(ELZOOM_NO_PERMISSION_CHECK_KEY_NAME, elzoomNoPermissionCheck);
                    _key.SetIntValue(MONITOR_CONFIRMATION_MESSAGE_KEY_NAME, monitorConfirmationMessage);
                    break;

                // The same parameters go under the CONST value names here. One call fills either
                // the current set or the constant set, depending on xmlKeyName, and never both.
                case XML_SYSTEM_CONST_KEY_NAME:
                    _key.SetStringValue(LANGUAGE_CONST_KEY_NAME, languageValue);
                    _key.SetIntValue(DATETIME_FORMAT_CONST_KEY_NAME, datetimeValue);
                    _key.SetIntValue(HOUR_FORMAT_CONST_KEY_NAME, hourValue);
                    _key.SetIntValue(COLOR_TYPE_CONST_KEY_NAME, colorType);
                    _key.SetIntValue(AUDIO_LIVE_PLAY_CONST_KEY_NAME, audioLivePlay);
                    _key.SetIntValue(HD300_REFRESH_RATE_CONST_KEY_NAME, HD300RefreshRate);
                    _key.SetIntValue(OPE_START_MONITOR_CONST_KEY_NAME, opeStartMonitor);
                    _key.SetIntValue(IMAGE_DISPLAY_METHOD_CONST_KEY_NAME, imageDisplayMethod);
                    _key.SetIntValue(OUTER_INTERFACE_CONST_KEY_NAME, outerInterface);
                    _key.SetIntValue(OUTER_INTERFACE_PORT_CONST_KEY_NAME, outerInterfacePort);
                    _key.SetIntValue(SMOOTH_FAST_PLAY_CONST_KEY_NAME, smoothFastPlay);
                    _key.SetIntValue(SMOOTH_FAST_PLAY_SKIP_CONST_KEY_NAME, smoothFastPlaySkip);
                    _key.SetIntValue(FISHEYE_DECODE_MODE_CONST_KEY_NAME, fishEyeDecodeMode);
                    _key.SetIntValue(FISHEYE_DECODE_MODE_ENABLED_CONST_KEY_NAME, fishEyeDecodeEnabled);
                    _key.SetIntValue(FACE_SEARCH_MONITOR_STARTER_CONST_KEY_NAME, faceSearchMonitorStarter);
                    _key.SetIntValue(SMOOTH_VIEW_MODE_CONST_KEY_NAME, smoothView);
                    _key.SetIntValue(LOGO_MODE_CONST_KEY_NAME, logo);
                    _key.SetIntValue(HALFTONE_MODE_CONST_KEY_NAME, halftone);
                    _key.SetIntValue(FULLRANGE_MODE_CONST_KEY_NAME, fullrange);
                    _key.SetIntValue(DRAW_MODE_CONST_KEY_NAME, drawmode);
                    _key.SetIntValue(MICVOLUME_MODE_CONST_KEY_NAME, micVolume);
                    _key.SetIntValue(USE_DISPLAY_SIZE_CONST_KEY_NAME, useDisplaySize);
                    _key.SetIntValue(PANEL_BAR_CONST_KEY_NAME, panelBar);
                    _key.SetIntValue(HIERARCHY_MODE_CONST_KEY_NAME, hierarchyMode);
                    _key.SetIntValue(PLAY_CONTINUE_CONST_KEY_NAME, playContinue);
                    _key.SetIntValue(AUTO_LOGOUT_CONST_KEY_NAME, autoLogout);
                    _key.SetIntValue(CAMERA_SELECT_DISPLAY_CONST_KEY_NAME, cameraSelectDisplay);
                    _key.SetIntValue(IMAGE_SAVE_CONST_KEY_NAME, imageSave);
                    _key.SetIntValue(PLAY_STREAM_CONST_KEY_NAME, playStream);
                    _key.SetIntValue(TOOLTIP_MODE_CONST_KEY_NAME, toolTip);
                    _key.SetIntValue(IMAGE_INFO_DISPLAY_CONST_KEY_NAME, imageInfoDisplay);
                    _key.SetIntValue(IMAGE_INFO_DISPLAY_COLOR_CONST_KEY_NAME, imageInfoDisplayColor);
                    _key.SetIntValue(ALARM_LOG_CONST_KEY_NAME, alarmLog);
                    _key.SetIntValue(EQUIPMENT_ERROR_LOG_CONST_KEY_NAME, equipmentErrorLog);
                    _key.SetIntValue(NETWORK_ERROR_LOG_CONST_KEY_NAME, networkErrorLog);
                    _key.SetIntValue(CAMERA_NAME_DISPLAY_CONST_KEY_NAME,cameraNameDisplay);
                    _key.SetIntValue(MAP_PREVIEW_CONST_KEY_NAME, mapPreview);
                    _key.SetIntValue(CAMERA_BORDER_CONST_KEY_NAME, cameraBorder);
                    _key.SetIntValue(TAB_FIXED_SETTING_CONST_KEY_NAME, tabFixedSetting);
                    _key.SetIntValue(MAP_NAME_DISPLAY_CONST_KEY_NAME, mapNameDisplay);
                    _key.SetIntValue(FISHEYE_DISPLAY_METHOD_CONST_KEY_NAME, fishEyeDisplayMethod);
                    _key.SetIntValue(ZOOM_VIDEO_DISPLAY_KEY_CONST_NAME, zoomVideoDisplay);
                    _key.SetIntValue(CENTRAL_BEYOND_LIMIT_KEY_CONST_NAME, centralBeyondLimit);
                    _key.SetIntValue(JOYSTICK_MOVING_SPEED_KEY_CONST_NAME, joystickMovingSpeed);
                    _key.SetIntValue(THINNING_DURING_HIGH_LOAD_KEY_CONST_NAME, thinningDuringHighLoad);
                    _key.SetIntValue(AI_PRIVACY_GUARD_OFF_DISPLAY_KEY_CONST_NAME, aiPrivacyGuardOffDisplay);
                    _key.SetIntValue(FISHEYE_1PTZ_DECODE_MODE_ENABLED_CONST_KEY_NAME, fishEye1PtzDecodeEnabled);
                    _key.SetIntValue(WEB_BROWSER_CONST_KEY_NAME, webBrowser);
                    // This value name is a string literal, not one of the *_CONST_KEY_NAME
                    // constants, so renaming those constants does not change it.
                    _key.SetIntValue("PerformanceCheckDefault"                       , performanceCheck);
                    _key.SetIntValue(PERFORMANCE_MSG_AUTO_CLOSE_CONST_KEY_NAME       , performanceMessageAutoClose);
                    _key.SetIntValue(PERFORMANCE_INTERVAL_CONST_KEY_NAME             , performanceInterval);
                    _key.SetIntValue(PERFORMANCE_ERR_CNT_LIMIT_CONST_KEY_NAME        , performanceErrorCountLimit);
                    _key.SetIntValue(PERFORMANCE_CPU_THRESHOLD_CONST_KEY_NAME        , performanceCpuThreshold);
                    _key.SetIntValue(PERFORMANCE_MEMORY_THRESHOLD_CONST_KEY_NAME     , performanceMemoryThreshold);
                    _key.SetIntValue(PERFORMANCE_LIMIT_MSG_CONST_KEY_NAME            , performanceLimitMessage);
                    _key.SetIntValue(PERFORMANCE_LIMIT_MSG_AUTO_CLOSE_CONST_KEY_NAME , performanceLimitMessageAutoClose);
                    _key.SetIntValue(ELZOOM_NO_PERMISSION_CHECK_CONST_KEY_NAME       , elzoomNoPermissionCheck);
                    _key.SetIntValue(MONITOR_CONFIRMATION_MESSAGE_CONST_KEY_NAME, monitorConfirmationMessage);
                    break;
                // Any other key name writes no values, but the key is still fetched above and
                // saved below.
                default:
                    break;
            }

            // Save runs once, after all the writes. If any Set call throws, this line is never
            // reached and the save is skipped.
            _key.Save();
        }

        /// <summary>
        /// 定数からRegistryにデータの設定
        /// </summary>
        private int IntializeRegistryValue()
        {
            // Resets the current settings to their constants. GetConstantRegValue loads the
            // constant values into the instance fields, and SetRegValue then writes those fields
            // under XML_SYSTEM_KEY_NAME. Returns 0 on success and 5 if either step throws. The
            // exception text is logged and not rethrown.
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Debug, "DataBaseMaintenance.IntializeRegistryValue()");
            
            try
            {
                // Must run before SetRegValue, because the fields passed below hold whatever this
                // call leaves in them. Without it, whatever values the fields already held would
                // be written instead.
                GetConstantRegValue();

                // The argument order must match SetRegValue's parameter list exactly. Apart from
                // the language, every argument is an int, so a swapped pair still compiles and
                // stores values under the wrong names.
                SetRegValue(XML_SYSTEM_KEY_NAME, _languageValue, _datetimeFormatValue, _hourFormatValue, _colorType,
                            _audioLivePlay, _HD300RefreshRate, _opeStartMonitor, _imageDisplayMethod, _outerInterface,
                            _outerInterfacePort, _smoothFastPlay, _smoothFastPlaySkip, _fishEyeDecodeMode, _fishEyeDecodeEnabled,
                            _faceSearchMonitorStarter, _smoothView, _logo, _halftone, _fullrange, _drawmode, _micVolume,
                            _useDisplaySize, _panelBar, _hierarchyMode, _playContinue, _autoLogout, _cameraSelectDisplay, 
                            _imageSave, _playStream, _toolTipDisplay, _imageInfoDisplay, _imageInfoDisplayColor, _alarmLog, _equipmentErrorLog, _networkErrorLog,
                            _cameraNameDisplay, _mapPreview, _cameraBorder, _tabFixedSetting, _mapNameDisplay, _fishEyeDisplayMethod, 
                            _zoomVideoDisplay, _centralBeyondLimit, _joystickMovingSpeed, _thinningDuringHighLoad, _aiPrivacyGuardOffDisplay,
                            _fishEye1PtzDecodeEnabled, _webBrowser,
                            _performanceCheck,
                            _performanceMessageAutoClose,
                            _performanceInterval,
                            _performanceErrorCountLimit,
                            _performanceCpuThreshold,
                            _performanceMemoryThreshold,
                            _performanceLimitMessage,
                            _performanceLimitMessageAutoClose,
                            _elZoomNoPermissionCheck,
                            _monitorConfirmationMessage
                            );

            }
            catch (Exception ex)
            {
                APLog.Print(APLog.LogType.TRACE,APLog.LogLevel.Error,ex.ToString());
                // Any exception, from loading the constants or from writing the key, maps to the
                // single code 5.
                return 5;
            }
            return 0;
        }

        #region Registry

        /// <summary>
        /// DBよりレジストリの値取得
        /// </summary>
        /// <returns>処理結果</returns>
        private int GetRegistryData()
        {
            // Reads the Registry table by running _sqlMaintenance.GetRegistrySettingExecTrans
            // inside a SQLite transaction. The result code is taken from _sqlMaintenance.Result,
            // not from ExecTransCommand.
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Debug, "DataBaseMaintenance.GetRegistryData()");

            try
            {
                FW.DBConnectionLib.SQLiteDBConnection.ExecTransCommand(
                    new FW.DBConnectionLib.SQLiteDBConnection.ExecTransCommandCallback(
                        _sqlMaintenance.GetRegistrySettingExecTrans
                        ), 0, 1000, false);
            }
            catch
            {
                // An exception is swallowed here, and the same property is returned as on success.
                // The caller gets whatever code _sqlMaintenance.Result holds at that point.
                return _sqlMaintenance.Result;
            }
            return _sqlMaintenance.Result;
        }
        #endregion

        #region Drop

        /// <summary>
        /// Registryテーブルを削除
        /// </summary>
        /// <returns>処理結果</returns>
        private int DropRegistryData()
        {
            // Drops the Registry table by running DropRegistryTableExecTrans in a transaction.
            // Unlike GetRegistryData, this method has no try/catch, so an exception from
            // ExecTransCommand reaches the caller and the End line is not logged.
            APLog.Print("DropRegistryData", APLog.LogLevel.Lv1, "Start");
            FW.DBConnectionLib.SQLiteDBConnection.ExecTransCommand(
                new FW.DBConnectionLib.SQLiteDBConnection.ExecTransCommandCallback(
                    _sqlMaintenance.DropRegistryTableExecTrans
                    ), 0, 1000, false);

            APLog.Print("DropRegistryData", APLog.LogLevel.Lv1, "End");

            // The code returned is the one the drop callback leaves in _sqlMaintenance.Result.
            return _sqlMaintenance.Result;
        }
        #endregion

        #region 初期化

        /// <summary>
        /// astldb.dbファイルの復元
        /// </summary>
        private void InitTLData()
        {
            // Restores astldb.db by copying the backup copy over the installed file under
            // CommonApplicationData + ASDBPATH + DB_FILE_ASM300TL. The outcome goes to this
            // class's Result property (0 if copied, 1 if failed) rather than to a return value.
            string strBackupDbPath = FW.Common.ConstantManager.GetBackupPath() + "\\astldb.db";
            string strName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_FILE_ASM300TL;

            // コピー元ファイル＝>Backupファイルパス
            // コピー先ファイル＝>インストール先ファイルパス
            try
            {

                // Overwrite is true, so an existing installed file is replaced. A missing backup
                // file, a missing target folder or a target file held open elsewhere throws, and
                // the catch handles it.
                System.IO.File.Copy(strBackupDbPath, strName, true);

                Result = 0;
            }
            catch (Exception ex)
            {
                // The failure is logged with the full exception text and not rethrown. Callers
                // must read Result to see it.
                APLog.Print(APLog.LogType.STRACE, APLog.LogLevel.Error, "SqlMaintenance.ImportDbDataExecTrans():" + ex.ToString());
                Result = 1;
            }


        }

        /// <summary>
        /// ashddInfo.dbファイルの復元
        /// </summary>
        public int InitHDDInfoData()
        {
            // Performs the same copy as InitTLData, for ashddInfo.db, but returns the code instead
            // of setting Result. It returns 0 after a successful overwrite and 1 after any
            // exception.
            int iInitHDDInfoData = 0;
            string strName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_FILE_ASM300HDD_INFO;
            string strBackupDbPath = FW.Common.ConstantManager.GetBackupPath() + "\\ashddInfo.db";

            // コピー元ファイル＝>Backupファイルパス
            // コピー先ファイル＝>インストール先ファイルパス
            try
            {

                // Overwrite is true, so an existing ashddInfo.db at the installed location is
                // replaced by the backup copy.
                System.IO.File.Copy(strBackupDbPath, strName, true);
                iInitHDDInfoData = 0;
            }

            catch (Exception ex)
            {
                APLog.Print(APLog.LogType.STRACE, APLog.LogLevel.Error, "SqlMaintenance.InitHDDInfoData():" + ex.ToString());
                iInitHDDInfoData = 1;
            }
            return iInitHDDInfoData;
        }


        #endregion

        #region パス取得

        /// <summary>
        /// DBバックアップパス取得
        /// </summary>
        private static string GetInitializeDbPath()
        {
            // Each of these four helpers joins ConstantManager.GetBackupPath() and a fixed file
            // name with a backslash. If the backup path is B, this helper returns B\asdb.db.
            string strBackupDbPath = FW.Common.ConstantManager.GetBackupPath() + "\\asdb.db";
            return strBackupDbPath;
        }

        /// <summary>
        /// User DBバックアップパス取得
        /// </summary>
        private static string GetInitializeDb2Path()
        {
            // The same rule applies to the user database file, asuserdb.db.
            string strBackupDbPath = FW.Common.ConstantManager.GetBackupPath() + "\\asuserdb.db";
            return strBackupDbPath;
        }

        /// <summary>
        /// Login DBバックアップパス取得
        /// </summary>
        public static string GetInitializeDb3Path()
        {
            // This helper is public, as is GetInitializeDb4Path, so code outside this class can
            // locate the backup file. The two helpers above are private.
            string strBackupDbPath = FW.Common.ConstantManager.GetBackupPath() + "\\asloginfo.db";
            return strBackupDbPath;
        }

        /// <summary>
        /// AlarmLog DBバックアップパス取得
        /// </summary>
        public static string GetInitializeDb4Path()
        {
            // The alarm log backup file name, asalarmlog.db, is joined to the backup folder the
            // same way.
            string strBackupDbPath = FW.Common.ConstantManager.GetBackupPath() + "\\asalarmlog.db";
            return strBackupDbPath;
        }
        #endregion

        #region BackupDataBase

        /// <summary>
        /// DBバックアップパス取得(DB屈折用バックアップファイル)(CPT用[Temp.bak])
        /// </summary>
        private static string GetTempDbPath()
        {

            // Every temp-path helper below uses the TEMP environment variable when it names an
            // existing folder, and otherwise falls back to the backup folder. An empty TEMP also
            // falls back, because Directory.Exists returns false for an empty string. For example,
            // TEMP naming an existing folder T gives T\temp.bak, and an unset TEMP gives
            // GetBackupPath() + "\temp.bak".
            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            // Only the file name differs between these helpers. Each name must stay unique,
            // because two helpers returning the same path would let one temporary copy overwrite
            // another.
            return strTempDbPath + "\\temp.bak";

        }

        /// <summary>
        /// User DBバックアップパス取得(DB屈折用バックアップファイル)(CPT用[Temp2.bak])
        /// </summary>
        private static string GetTemp2DbPath()
        {

            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            // temp2.bak is the user database counterpart of temp.bak, in the same folder chosen by
            // the TEMP fallback rule.
            return strTempDbPath + "\\temp2.bak";

        }

        /// <summary>
        /// Login DBバックアップパス取得(DB屈折用バックアップファイル)(CPT用[Temp3.bak])
        /// </summary>
        private static string GetTemp3DbPath()
        {
            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            // temp3.bak, for the login database, follows the same folder choice.
            return strTempDbPath + "\\temp3.bak";

        }

        /// <summary>
        /// AlarmLog DBバックアップパス取得(DB屈折用バックアップファイル)(CPT用[Temp4.bak])
        /// </summary>
        private static string GetTemp4DbPath()
        {

            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            // temp4.bak, for the alarm log database, follows the same folder choice.
            return strTempDbPath + "\\temp4.bak";

        }
        /// <summary>
        /// config DBバックアップパス取得(DB屈折用バックアップファイル)(CPT用[tempmaster.bak])
        /// </summary>
        private static string GetTempMasterDbPath()
        {

            // The tempmaster*.bak names form a second set beside temp*.bak. Both sets can sit in
            // the same folder at the same time without colliding.
            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            return strTempDbPath + "\\tempmaster.bak";

        }

        /// <summary>
        /// User DBバックアップパス取得(DB屈折用バックアップファイル)(CPT用[tempmaster2.bak])
        /// </summary>
        private static string GetTemp2MasterDbPath()
        {

            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            // tempmaster2.bak pairs with temp2.bak.
            return strTempDbPath + "\\tempmaster2.bak";

        }

        /// <summary>
        /// Login DBバックアップパス取得(DB屈折用バックアップファイル)(CPT用[tempmaster3.bak])
        /// </summary>
        private static string GetTemp3MasterDbPath()
        {
            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            // tempmaster3.bak pairs with temp3.bak.
            return strTempDbPath + "\\tempmaster3.bak";

        }

        /// <summary>
        /// AlarmLog DBバックアップパス取得(DB屈折用バックアップファイル)(CPT用[tempmaster4.bak])
        /// </summary>
        private static string GetTemp4MasterDbPath()
        {

            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            // tempmaster4.bak pairs with temp4.bak.
            return strTempDbPath + "\\tempmaster4.bak";

        }

        #endregion

        /// <summary>
        /// Uses the same TEMP or backup-folder rule. The file is temp.db rather than temp.bak, so
        /// it does not collide with the file from GetTempDbPath in the same folder.
        /// </summary>
        private static string GetTempASDbPath()
        {
            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            return strTempDbPath + "\\temp.db";
        }

        /// <summary>
        /// TL DBバックアップパス取得(DB屈折用バックアップファイル)(tlTemp.tba)
        /// </summary>
        private static string GetTempTlDbPath()
        {
            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            // The .tba extension keeps this file apart from the .bak and .db names above.
            return strTempDbPath + "\\tlTemp.tba";
        }

        /// <summary>
        /// TL DBバックアップパス取得(DB屈折用バックアップファイル)(hddInfoTemp.hba)
        /// </summary>
        private static string GetTempHDDInfoDbPath()
        {
            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }
            // The .hba extension keeps this file apart from every other temp name.
            return strTempDbPath + "\\hddInfoTemp.hba";
        }

        /// <summary>
        /// DataBaseFilePathバックアップパス取得(DB屈折用バックアップファイル)(databasefile.xml)
        /// </summary>
        private static string GetDatabaseFilePath()
        {
            // Applies the same fallback rule but returns only the folder, with no file name and no
            // trailing separator. The caller must append a backslash and the file name itself.
            string strTempDbPath = System.Environment.GetEnvironmentVariable("TEMP");
            if (strTempDbPath == null || !System.IO.Directory.Exists(strTempDbPath))
            {
                strTempDbPath = FW.Common.ConstantManager.GetBackupPath();
            }

            return strTempDbPath;
        }

        /// <summary>
        /// DBバージョンチェック
        /// </summary>
        /// <returns></returns>
        private int CheckVersionAgreement()
        {
            // Runs CheckVersionAgreementExecTrans in a transaction and returns the code it leaves
            // in _sqlMaintenance.Result. There is no try/catch, so an exception from
            // ExecTransCommand reaches the caller.
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Info, "DataBaseMaintenance.CheckVersionAgreement()");

            FW.DBConnectionLib.SQLiteDBConnection.ExecTransCommand(
                    new FW.DBConnectionLib.SQLiteDBConnection.ExecTransCommandCallback(
                        _sqlMaintenance.CheckVersionAgreementExecTrans
                        ), 0, 1000, false);
            return _sqlMaintenance.Result;
        }
        /// <summary>
        /// TL DBバージョンチェック
        /// </summary>
        /// <returns></returns>
        private int CheckTLVersionAgreement()
        {
            // Follows the same pattern as CheckVersionAgreement, but with
            // CheckTLVersionAgreementExecTrans as the transaction body. The code again comes from
            // _sqlMaintenance.Result.
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Info, "DataBaseMaintenance.CheckVersionAgreement()");

            FW.DBConnectionLib.SQLiteDBConnection.ExecTransCommand(
                    new FW.DBConnectionLib.SQLiteDBConnection.ExecTransCommandCallback(
                        _sqlMaintenance.CheckTLVersionAgreementExecTrans
                        ), 0, 1000, false);
            return _sqlMaintenance.Result;
        }
        #region バージョンチェック

        /// <summary>
        /// EXEファイルより情報取得
        /// </summary>
        private void GetExeVersionInfo()
        {
            try
            {
                // Stores the lineup and DB_VERSION on _sqlMaintenance, the object whose callbacks
                // run inside the transactions above. The lineup enum is converted to its
                // underlying int and then to text, so a member whose value is 3 becomes "3".
                ConstantManager.LineupValue _lineValue;
                _lineValue = ConstantManager.Lineup;
                _sqlMaintenance.ExeDistinction = Convert.ToInt32(_lineValue).ToString();
                _sqlMaintenance.DBVersion = DB_VERSION;
            }
            catch
            {
                // Any failure, of any type, becomes an ArgumentException with a fixed message. The
                // original exception is not attached as the inner exception.
                throw new ArgumentException("exeのバージョンが取得できません");
            }
        }
        #endregion


        /// <summary>
        /// Exe判別区分の取得用関数
        /// エレズームではAGとMPで変わる
        /// </summary>
        public void SetExeDistinction(string ExeDistinction)
        {
            // Overwrites the same ExeDistinction that GetExeVersionInfo sets. Whichever of the two
            // runs last decides the value the callbacks see afterward.
            _sqlMaintenance.ExeDistinction = ExeDistinction;
        }

        #region SQLServerバージョンチェック

        /// <summary>
        /// SQLServerバージョンチェック
        /// </summary>
        /// <returns></returns>
        private int CheckSqlServerVersionAgreement()
        {
            // Returns 11 only when the installed SQL Server version compares lower than the
            // version recorded with the backup, and 0 otherwise. It also returns 0 when either
            // version array is null.
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Info, "DataBaseMaintenance.CheckSqlServerVersionAgreement()");
            //SQLServerのパッチがあたっているため、バージョンチェック(パッチで限定的に)
            string[] strInstalledSqlVersions = CapabilityInfoManager.SQLServerVersion;
            string[] strBackupSqlVersions = CapabilityInfoManager.SQLServerVersionBackup;
            string strInstalledSqlVersion = null;
            string strBackupSqlVersion = null;
            int ret = 0;
            // cmp stays 0 until the first part that differs. After that, later parts are not
            // compared.
            int cmp = 0;
            
            if ((strInstalledSqlVersions != null) && (strBackupSqlVersions != null))
            {
                // Joins at most the first two parts of each version array, such as {"13","0"} into
                // "130". A position is used only when both arrays have it, so both strings always
                // hold the same number of parts. If either array is empty, nothing is compared
                // and the check passes.
                for (int i = 0; i < 2; i++)
                {
                    if ((strInstalledSqlVersions.Length > i) && (strBackupSqlVersions.Length > i))
                    {
                        // The joined strings are used only in the log message below. The decision
                        // rests on cmp alone.
                        strInstalledSqlVersion += strInstalledSqlVersions[i];
                        strBackupSqlVersion += strBackupSqlVersions[i];
                        // The first differing part decides the result. For installed {"13","5"}
                        // against backup {"13","7"}, the first parts are equal and cmp stays 0.
                        // The second gives 5 against 7, so cmp is -1 and the result is error 11.
                        // For {"14","0"} against {"13","9"}, cmp becomes 1 at the first part and
                        // the second part is skipped.
                        if (cmp == 0)
                        {
                            int iInstalled, iBackup;
                            if (int.TryParse(strInstalledSqlVersions[i], out iInstalled) && int.TryParse(strBackupSqlVersions[i], out iBackup))
                                cmp = iInstalled.CompareTo(iBackup);
                            else
                                cmp = string.Compare(strInstalledSqlVersions[i], strBackupSqlVersions[i]);
                        }
                    }
                }
                // Compared part by part as numbers (as text when a part is not numeric). For
                // example, installed {"13","0"} against backup {"9","0"} gives a positive result
                // and passes. Error 11 is raised only when the installed version is lower than
                // the backup version.
                if (cmp < 0)
                {
                    APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Info, "DataBaseMaintenance.CheckSqlServerVersionAgreement() SQLServerバージョンエラーVer" + strInstalledSqlVersion + "バックアップファイル" + strBackupSqlVersion);
                    // 11 is this check's error code. The joined strings in the log show which
                    // versions were compared.
                    ret = 11;
                }
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// バックアップ復元の際にバックアップファイルに保存されている
        /// Level情報とシステムが保持しているCategoryの組み合わせが合っていない場合の辻褄合わせ
        /// </summary>
        /// <param name="dicLevel"></param>
        /// <returns></returns>
        private bool CheckLevelCombination(ref Dictionary<int, LevelSettingModel> dicLevel)
        {
            // Reconciles each restored level's category set with dependency rules: a dependent
            // category is removed when a category it needs is absent. The sets are changed in
            // place through the dictionary values. The dictionary itself is not modified, so the
            // foreach below stays valid. Returns true when nothing was removed and false when at
            // least one category was removed.
            const string CATEGORY_CONTROL = "control"; //ライブ・コントロール
            const string CATEGORY_PLAY = "play"; //再生
            const string CATEGORY_PRESET = "preset"; //プリセットの備考
            const string CATEGORY_PRINT = "print"; //印刷
            const string CATEGORY_DOWNLOAD = "download"; //ビデオダウンロード
            const string CATEGORY_ALARM_LOG = "alarmLog"; //アラームログ
            const string CATEGORY_ALARMLOG_DELETE = "alarmLogDelete"; //アラームログ削除
            const string CATEGORY_MANUAL_RECORDING = "manualRecording"; //手動録画
            const string CATEGORY_SD_MEMORY_CARD_OPERATION = "sdMemoryCardOperation"; //SDメモリーカード操作
            const string CATEGORY_FACE_OPERATION = "faceOperation"; //顔認証操作
            const string CATEGORY_FACE_REGISTRATION = "faceRegistration"; //顔登録
            const string CATEGORY_FACE_ALARM_FILE_OUTPUT = "faceAlarmFileOutput"; //顔アラームファイル出力
            const string CATEGORY_PARTICULAR_PERSON_SEARCH = "particularPersonSearch"; //特定人物検索
            const string CATEGORY_PARTICULAR_PERSON_OUTPUT_HTML = "particularPersonOutputHTML"; //特定人物HTML出力
            const string CATEGORY_FILE_CONVERSION = "fileconversion"; //ファイル変換
            const string CATEGORY_POS_SEARCH = "posSearch"; //POSデータ検索
            const string CATEGORY_EXTRACTION_AUDIO = "extractionAudio"; //音声抽出

            // ret starts true and can only change to false. It never goes back to true.
            bool ret = true;

            // The rules test only prerequisites (download, play, control, alarmLog, faceOperation,
            // print) and remove only dependents. No removed category is a prerequisite of another
            // rule, so one pass per level reaches a stable set, and the order of the rules does
            // not change the outcome.
            foreach (KeyValuePair<int, LevelSettingModel> item in dicLevel)
            {
                // fileconversion is kept only when download is present.
                if (!item.Value.CategoryCollection.Contains(CATEGORY_DOWNLOAD) && item.Value.CategoryCollection.Contains(CATEGORY_FILE_CONVERSION))
                {
                    item.Value.CategoryCollection.Remove(CATEGORY_FILE_CONVERSION);
                    ret = false;
                }

                // manualRecording is kept only when play is present.
                if (!item.Value.CategoryCollection.Contains(CATEGORY_PLAY) && item.Value.CategoryCollection.Contains(CATEGORY_MANUAL_RECORDING))
                {
                    item.Value.CategoryCollection.Remove(CATEGORY_MANUAL_RECORDING);
                    ret = false;
                }

                // Without control, both preset and sdMemoryCardOperation are removed. Each is
                // checked on its own, so either one or both may go.
                if (!item.Value.CategoryCollection.Contains(CATEGORY_CONTROL))
                {
                    if (item.Value.CategoryCollection.Contains(CATEGORY_PRESET))
                    {
                        item.Value.CategoryCollection.Remove(CATEGORY_PRESET);
                        ret = false;
                    }

                    if (item.Value.CategoryCollection.Contains(CATEGORY_SD_MEMORY_CARD_OPERATION))
                    {
                        item.Value.CategoryCollection.Remove(CATEGORY_SD_MEMORY_CARD_OPERATION);
                        ret = false;
                    }
                }

                // extractionAudio needs control or play, and either one is enough. A set {play,
                // extractionAudio} keeps it, while {extractionAudio} alone loses it.
                if ((!item.Value.CategoryCollection.Contains(CATEGORY_CONTROL) && !item.Value.CategoryCollection.Contains(CATEGORY_PLAY)) && item.Value.CategoryCollection.Contains(CATEGORY_EXTRACTION_AUDIO))
                {
                    item.Value.CategoryCollection.Remove(CATEGORY_EXTRACTION_AUDIO);
                    ret = false;
                }

                // alarmLogDelete is kept only when alarmLog is present.
                if (!item.Value.CategoryCollection.Contains(CATEGORY_ALARM_LOG) && item.Value.CategoryCollection.Contains(CATEGORY_ALARMLOG_DELETE))
                {
                    item.Value.CategoryCollection.Remove(CATEGORY_ALARMLOG_DELETE);
                    ret = false;
                }

                // Without faceOperation, all four face-related categories below are removed if
                // present. Each removal sets ret to false.
                if (!item.Value.CategoryCollection.Contains(CATEGORY_FACE_OPERATION))
                {
                    if (item.Value.CategoryCollection.Contains(CATEGORY_FACE_REGISTRATION))
                    {
                        item.Value.CategoryCollection.Remove(CATEGORY_FACE_REGISTRATION);
                        ret = false;
                    }

                    if (item.Value.CategoryCollection.Contains(CATEGORY_FACE_ALARM_FILE_OUTPUT))
                    {
                        item.Value.CategoryCollection.Remove(CATEGORY_FACE_ALARM_FILE_OUTPUT);
                        ret = false;
                    }

                    if (item.Value.CategoryCollection.Contains(CATEGORY_PARTICULAR_PERSON_SEARCH))
                    {
                        item.Value.CategoryCollection.Remove(CATEGORY_PARTICULAR_PERSON_SEARCH);
                        ret = false;
                    }

                    if (item.Value.CategoryCollection.Contains(CATEGORY_PARTICULAR_PERSON_OUTPUT_HTML))
                    {
                        item.Value.CategoryCollection.Remove(CATEGORY_PARTICULAR_PERSON_OUTPUT_HTML);
                        ret = false;
                    }
                }

                // posSearch needs print, download and play all present. For example, {play,
                // download, posSearch} without print loses posSearch, and ret becomes false.
                if ((!item.Value.CategoryCollection.Contains(CATEGORY_PRINT) || !item.Value.CategoryCollection.Contains(CATEGORY_DOWNLOAD)) || !item.Value.CategoryCollection.Contains(CATEGORY_PLAY))
                {
                    if (item.Value.CategoryCollection.Contains(CATEGORY_POS_SEARCH))
                    {
                        item.Value.CategoryCollection.Remove(CATEGORY_POS_SEARCH);
                        ret = false;
                    }
                }
            }

            // A false result means at least one level was changed. The dictionary entries already
            // hold the corrected sets when the caller reads them.
            return ret;
        }
        #endregion //バックアップ＆復元
    }
}
