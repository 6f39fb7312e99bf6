namespace Lorvolin.Bus.Asx.Logic.Setting
{
    partial class SqlApplyOldDatabaseSetting
    {
        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlApplyOldDatabaseSetting));
            this.sqlConnection1 = new System.Data.SQLite.SQLiteConnection();
            this.sqlGetTableData = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetTableColmuns = new System.Data.SQLite.SQLiteCommand();
            this.sqlCreatTempDatabase = new System.Data.SQLite.SQLiteCommand();
            this.sqlCheckTable = new System.Data.SQLite.SQLiteCommand();
            this.sqlCheckRegistryTable = new System.Data.SQLite.SQLiteCommand();
            this.sqlDeleteRegistryTable = new System.Data.SQLite.SQLiteCommand();
            this.sqlCreateRegistryTable = new System.Data.SQLite.SQLiteCommand();
            this.sqlDropTempDatabase = new System.Data.SQLite.SQLiteCommand();
            this.SqlUpdateMapImage = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetMaxDBVersion = new System.Data.SQLite.SQLiteCommand();
            this.sqlUpdataLiveMonitorMax = new System.Data.SQLite.SQLiteCommand();
            this.sqlUpdataOpeMonitorMax = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetAlarmTroubleSound = new System.Data.SQLite.SQLiteCommand();
            this.sqlUpdateAlarmTroubleSound = new System.Data.SQLite.SQLiteCommand();
            this.sqlChangeCameraCoordinates = new System.Data.SQLite.SQLiteCommand();
            this.sqlChangeMapCoordinates = new System.Data.SQLite.SQLiteCommand();
            this.sqlChangeLanguage = new System.Data.SQLite.SQLiteCommand();
            this.sqlChangeCameraIconStatus = new System.Data.SQLite.SQLiteCommand();
            this.sqlChangeJpegResolution = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetCameraText = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetEquipmentLoginInfo = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetOtherCameraUnderRecorder = new System.Data.SQLite.SQLiteCommand();
            this.sqlChangeGetTarget = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetOtherEquipment = new System.Data.SQLite.SQLiteCommand();
            this.sqlDeleteEquipment = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetOtherEquipmentGroup = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetOtherEquipmentMap = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetRegistedCameraCount = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetRegistedRecorderCount = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetRegistedEncoderCount = new System.Data.SQLite.SQLiteCommand();
            this.sqlDeleteSequence = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetSequence = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetAlarmLogCount = new System.Data.SQLite.SQLiteCommand();
            this.sqlDeleteAlarmLog = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetCapabilityInfo = new System.Data.SQLite.SQLiteCommand();
            this.sqlUpdateRecCamInfo = new System.Data.SQLite.SQLiteCommand();
            this.sqlEquipNextIdCommand = new System.Data.SQLite.SQLiteCommand();
            this.sqlInsertCamera = new System.Data.SQLite.SQLiteCommand();
            this.sqlUpdateIndCamInfo = new System.Data.SQLite.SQLiteCommand();
            this.sqlUpdaetEquipInfo = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetAlarmTroubleBuzzerCount = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetRegistedNetworkMicCount = new System.Data.SQLite.SQLiteCommand();
            this.sqlDeleteCroppingInfo = new System.Data.SQLite.SQLiteCommand();
            this.sqlDeleteCroppingResolutionInfo = new System.Data.SQLite.SQLiteCommand();
            this.sqlGetASM300LiteVersionInfo = new System.Data.SQLite.SQLiteCommand();
            this.sqlDelASM300LiteVersionInfo = new System.Data.SQLite.SQLiteCommand();
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.ConnectionString = "Data Source=(local)\\ASM200;Initial Catalog=ASDB;Persist Security Info=True";
            // 
            // sqlGetTableData
            // 
            this.sqlGetTableData.CommandText = "SELECT          *\r\nFROM            @tableName";
            this.sqlGetTableData.Connection = this.sqlConnection1;
            this.sqlGetTableData.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@tableName", System.Data.DbType.String)});
            // 
            // sqlGetTableColmuns
            // 
            this.sqlGetTableColmuns.CommandText = "SELECT          name\r\nFROM            sys.columns\r\nWHERE           (object_id =" +
    " OBJECT_ID(\'N\'@tableName))";
            this.sqlGetTableColmuns.Connection = this.sqlConnection1;
            // 
            // sqlCreatTempDatabase
            // 
            this.sqlCreatTempDatabase.CommandText = "SELECT * FROM            T_MVERSION";
            // 
            // sqlCheckTable
            // 
            this.sqlCheckTable.CommandText = "select count(*) as count from sqlite_master where type=\'table\' and name=";
            // 
            // sqlCheckRegistryTable
            // 
            this.sqlCheckRegistryTable.CommandText = "select count(*) as count from sqlite_master where type=\'table\' and name=\'T_TREGISTR" +
    "Y_SETTING\'";
            // 
            // sqlDeleteRegistryTable
            // 
            this.sqlDeleteRegistryTable.CommandText = "drop table T_TREGISTRY_SETTING";
            // 
            // sqlCreateRegistryTable
            // 
            this.sqlCreateRegistryTable.CommandText = "create table T_TREGISTRY_SETTING( LANGUAGE nvarchar(100), DATE_FORMAT int, HOUR_FOR" +
    "MAT int, COLOR_TYPE int, AUDIO_LIVE_PLAY int, OPE_MONITOR_MAX int, LIVE_MONITOR_M" +
    "AX int, HD300_REFRESH_RATE int, OPE_START_MONITOR int,IMAGE_DISPLAY_METHOD int, " +
    "OUTER_INTERFACE int, OUTER_INTERFACE_PORT int, SMOOTH_FAST_PLAY int, SMOOTH_FAST" +
    "_PLAY_SKIP int, FISHEYE_DECODE_MODE int, FISHEYE_DECODE_ENABLED int, FACE_SEARCH" +
    "_MONITOR_STARTER int, SMOOTH_VIEW int, LOGO int, HALFTONE int, FULLRANGE_MODE in" +
    "t, DRAW_MODE int, MICVOLUME int, USE_DISPLAY_SIZE int, PANEL_BAR int, HIERARCHY_" +
    "MODE int, PLAY_CONTINUE int, AUTO_LOGOUT int, CAMERA_SELECT_DISPLAY int, IMAGE_S" +
    "AVE int, PLAY_STREAM int, TOOLTIP_DISPLAY int, IMAGE_INFO_DISPLAY int,IMAGE_INFO" +
    "_DISPLAY_COLOR int,ALARM_LOG int, EQUIPMENT_ERROR_LOG int, NETWORK_ERROR_LOG int" +
    ", CAMERA_NAME_DISPLAY int, MAP_PREVIEW int, CAMERA_BORDER int, TAB_FIXED_SETTING" +
    " int,MAP_NAME_DISPLAY int,FISHEYE_DISPLAY_METHOD int,ZOOM_VIDEO_DISPLAY int,CENT" +
    "RAL_BEYOND_LIMIT int,JOYSTICK_MOVING_SPEED int,THINNING_DURING_HIGH_LOAD int,AI_" +
    "PRIVACY_GUARD_OFF_DISPLAY int,FISHEYE_1PTZ_DECODE_ENABLED int,WEB_BROWSER int,PE" +
    "RFORMANCE_CHECK int,PERFORMANCE_MSG_AUTO_CLOSE int,PERFORMANCE_INTERVAL int,PERFO" +
    "RMANCE_ERR_CNT_LIMIT int,PERFORMANCE_CPU_THRESHOLD int,PERFORMANCE_MEMORY_THRESH" +
    "OLD int,PERFORMANCE_LIMIT_MSG int,PERFORMANCE_LIMIT_MSG_AUTO_CLOSE int,ELZOOM_NO" +
    "_PERMISSION_CHECK int,MONITOR_CONFIRMATION_MESSAGE int)";
            // 
            // sqlDropTempDatabase
            // 
            this.sqlDropTempDatabase.CommandText = "SELECT * FROM            T_MVERSION";
            // 
            // SqlUpdateMapImage
            // 
            this.SqlUpdateMapImage.CommandText = "UPDATE         T_MMAP\r\nSET                MAP_IMAGE = @mapImage\r\nWHERE           (MAP_SEQ =" +
    " @mapSeq)";
            this.SqlUpdateMapImage.Connection = this.sqlConnection1;
            this.SqlUpdateMapImage.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@mapImage", System.Data.DbType.Binary, "MAP_IMAGE"),
            new System.Data.SQLite.SQLiteParameter("@mapSeq", System.Data.DbType.Int32, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "MAP_SEQ", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlGetMaxDBVersion
            // 
            this.sqlGetMaxDBVersion.CommandText = "SELECT A.MAX_EXE_DISTINCTION AS MAX_EXE_DISTINCTION, \r\n       MAX(DB_VERSION) AS MAX_DB_VERS" +
    "ION  \r\n  FROM T_MVERSION, \r\n       (SELECT MAX(EXE_DISTINCTION) AS MAX_EXE_DISTINCTION \r\n" +
    "          FROM T_MVERSION) AS A \r\n WHERE T_MVERSION.EXE_DISTINCTION = A.MAX_EXE_DISTINCTI" +
    "ON";
            this.sqlGetMaxDBVersion.Connection = this.sqlConnection1;
            // 
            // sqlUpdataLiveMonitorMax
            // 
            this.sqlUpdataLiveMonitorMax.CommandText = "UPDATE         T_MSYSTEM_SETTING\r\nSET                LIVE_MONITOR_MAX = @updataLiv" +
    "eMonitorMax";
            this.sqlUpdataLiveMonitorMax.Connection = this.sqlConnection1;
            this.sqlUpdataLiveMonitorMax.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@updataLiveMonitorMax", System.Data.DbType.Int32, 4, "LIVE_MONITOR_MAX")});
            // 
            // sqlUpdataOpeMonitorMax
            // 
            this.sqlUpdataOpeMonitorMax.CommandText = "UPDATE         T_MSYSTEM_SETTING\r\nSET                OPE_MONITOR_MAX = @updat" +
    "aOpeMonitorMax";
            this.sqlUpdataOpeMonitorMax.Connection = this.sqlConnection1;
            this.sqlUpdataOpeMonitorMax.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@updataOpeMonitorMax", System.Data.DbType.Int32, 4, "OPE_MONITOR_MAX")});
            // 
            // sqlGetAlarmTroubleSound
            // 
            this.sqlGetAlarmTroubleSound.CommandText = "SELECT          ALARM_SOUND_OUT_FLG, TROUBLE_SOUND_OUT_FLG\r\nFROM            T_" +
    "MSYSTEM_SETTING";
            this.sqlGetAlarmTroubleSound.Connection = this.sqlConnection1;
            // 
            // sqlUpdateAlarmTroubleSound
            // 
            this.sqlUpdateAlarmTroubleSound.CommandText = "UPDATE         T_MSYSTEM_SETTING\r\nSET                ALARM_BUZZER_COUNT = @al" +
    "armCount, \r\n                      TROUBLE_BUZZER_COUNT = @troubleCount";
            this.sqlUpdateAlarmTroubleSound.Connection = this.sqlConnection1;
            this.sqlUpdateAlarmTroubleSound.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@alarmCount", System.Data.DbType.Byte, 1, "ALARM_BUZZER_COUNT"),
            new System.Data.SQLite.SQLiteParameter("@troubleCount", System.Data.DbType.Byte, 1, "TROUBLE_BUZZER_COUNT")});
            // 
            // sqlChangeCameraCoordinates
            // 
            this.sqlChangeCameraCoordinates.CommandText = "UPDATE         T_MCAMERA_ARRANGE\r\nSET                CAMERA_X_COORDINATES = CAM" +
    "ERA_X_COORDINATES * 100, \r\n                      CAMERA_Y_COORDINATES = CAM" +
    "ERA_Y_COORDINATES * 100";
            this.sqlChangeCameraCoordinates.Connection = this.sqlConnection1;
            // 
            // sqlChangeMapCoordinates
            // 
            this.sqlChangeMapCoordinates.CommandText = "UPDATE         T_MMAP_ARRANGE\r\nSET                MAP_X_COORDINATES = MAP_X_C" +
    "OORDINATES * 100, \r\n                      MAP_Y_COORDINATES = MAP_Y_COORD" +
    "INATES * 100";
            this.sqlChangeMapCoordinates.Connection = this.sqlConnection1;
            // 
            // sqlChangeLanguage
            // 
            this.sqlChangeLanguage.CommandText = "UPDATE         T_TREGISTRY_SETTING\r\nSET                LANGUAGE = \'ja\'";
            this.sqlChangeLanguage.Connection = this.sqlConnection1;
            // 
            // sqlChangeCameraIconStatus
            // 
            this.sqlChangeCameraIconStatus.CommandText = "UPDATE         T_MCAMERA_ARRANGE\r\nSET                CAMERA_ICON_STATUS = 1\r\nW" +
    "HERE           (CAMERA_ICON_STATUS = 8)";
            this.sqlChangeCameraIconStatus.Connection = this.sqlConnection1;
            // 
            // sqlChangeJpegResolution
            // 
            this.sqlChangeJpegResolution.CommandText = resources.GetString("sqlChangeJpegResolution.CommandText");
            this.sqlChangeJpegResolution.Connection = this.sqlConnection1;
            // 
            // sqlGetCameraText
            // 
            this.sqlGetCameraText.CommandText = "SELECT          CAM_TEXT_DISP, CAM_TEXT_SIZE, CAM_TEXT_POSITION\r\nFROM           " +
    " T_TREGISTRY_SETTING";
            this.sqlGetCameraText.Connection = this.sqlConnection1;
            // 
            // sqlGetEquipmentLoginInfo
            // 
            this.sqlGetEquipmentLoginInfo.CommandText = "SELECT          EQUIPMENT_LOG_ID, EQUIPMENT_LOG_PASS\r\nFROM            T_MEQUIP_ACC" +
    "_LEVEL\r\nWHERE           (DELETE_ENABLE_FLG = 0)";
            this.sqlGetEquipmentLoginInfo.Connection = this.sqlConnection1;
            // 
            // sqlGetOtherCameraUnderRecorder
            // 
            this.sqlGetOtherCameraUnderRecorder.CommandText = resources.GetString("sqlGetOtherCameraUnderRecorder.CommandText");
            this.sqlGetOtherCameraUnderRecorder.Connection = this.sqlConnection1;
            // 
            // sqlChangeGetTarget
            // 
            this.sqlChangeGetTarget.CommandText = resources.GetString("sqlChangeGetTarget.CommandText");
            this.sqlChangeGetTarget.Connection = this.sqlConnection1;
            // 
            // sqlGetOtherEquipment
            // 
            this.sqlGetOtherEquipment.CommandText = resources.GetString("sqlGetOtherEquipment.CommandText");
            this.sqlGetOtherEquipment.Connection = this.sqlConnection1;
            // 
            // sqlDeleteEquipment
            // 
            this.sqlDeleteEquipment.CommandText = "DELETE FROM T_MEQUIPMENT\r\nWHERE           (EQUIPMENT_ID = @EQUIPMENT_ID)";
            this.sqlDeleteEquipment.Connection = this.sqlConnection1;
            this.sqlDeleteEquipment.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@EQUIPMENT_ID", System.Data.DbType.Int32, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "EQUIPMENT_ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlGetOtherEquipmentGroup
            // 
            this.sqlGetOtherEquipmentGroup.CommandText = resources.GetString("sqlGetOtherEquipmentGroup.CommandText");
            this.sqlGetOtherEquipmentGroup.Connection = this.sqlConnection1;
            // 
            // sqlGetOtherEquipmentMap
            // 
            this.sqlGetOtherEquipmentMap.CommandText = resources.GetString("sqlGetOtherEquipmentMap.CommandText");
            this.sqlGetOtherEquipmentMap.Connection = this.sqlConnection1;
            // 
            // sqlGetRegistedCameraCount
            // 
            this.sqlGetRegistedCameraCount.CommandText = "SELECT          COUNT(*) AS CameraNumber\r\nFROM            T_MEQUIPMENT\r\nWHERE " +
    "          (EQUIPMENT_TYPE = 1)";
            this.sqlGetRegistedCameraCount.Connection = this.sqlConnection1;
            // 
            // sqlGetRegistedRecorderCount
            // 
            this.sqlGetRegistedRecorderCount.CommandText = "SELECT          COUNT(*) AS RecorderNumber\r\nFROM            T_MEQUIPMENT\r\nW" +
    "HERE           (EQUIPMENT_TYPE = 0)";
            this.sqlGetRegistedRecorderCount.Connection = this.sqlConnection1;
            // 
            // sqlGetRegistedEncoderCount
            // 
            this.sqlGetRegistedEncoderCount.CommandText = "SELECT          COUNT(*) AS EncoderNumber\r\nFROM            T_MEQUIPMENT\r\nWHE" +
    "RE           (EQUIPMENT_TYPE = 2)";
            this.sqlGetRegistedEncoderCount.Connection = this.sqlConnection1;
            // 
            // sqlDeleteSequence
            // 
            this.sqlDeleteSequence.CommandText = "DELETE FROM T_MSEQUENCE_GRP\r\nWHERE             (SEQUENCE_SEQ >= @SEQUENCE_ID" +
    ")";
            this.sqlDeleteSequence.Connection = this.sqlConnection1;
            this.sqlDeleteSequence.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@SEQUENCE_ID", System.Data.DbType.Int32, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "SEQUENCE_SEQ", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlGetSequence
            // 
            this.sqlGetSequence.CommandText = "SELECT            SEQUENCE_SEQ AS SequenceSeq, SEQUENCE_NAME AS SequenceName" +
    "\r\nFROM              T_MSEQUENCE_GRP";
            this.sqlGetSequence.Connection = this.sqlConnection1;
            // 
            // sqlGetAlarmLogCount
            // 
            this.sqlGetAlarmLogCount.CommandText = "SELECT            COUNT(*) AS COUNT\r\nFROM              T_TLOG_INFO\r\nWHERE         " +
    "    (LOG_STATUS = 0)";
            this.sqlGetAlarmLogCount.Connection = this.sqlConnection1;
            // 
            // sqlDeleteAlarmLog
            // 
            this.sqlDeleteAlarmLog.CommandText = resources.GetString("sqlDeleteAlarmLog.CommandText");
            this.sqlDeleteAlarmLog.Connection = this.sqlConnection1;
            this.sqlDeleteAlarmLog.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@REMAIN_COUNT", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlGetCapabilityInfo
            // 
            this.sqlGetCapabilityInfo.CommandText = resources.GetString("sqlGetCapabilityInfo.CommandText");
            this.sqlGetCapabilityInfo.Connection = this.sqlConnection1;
            // 
            // sqlUpdateRecCamInfo
            // 
            this.sqlUpdateRecCamInfo.CommandText = resources.GetString("sqlUpdateRecCamInfo.CommandText");
            this.sqlUpdateRecCamInfo.Connection = this.sqlConnection1;
            this.sqlUpdateRecCamInfo.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@ENC_CHANNEL_ID", System.Data.DbType.Int16, 2, "ENC_CHANNEL_ID"),
            new System.Data.SQLite.SQLiteParameter("@PAN_TILT_TYPE", System.Data.DbType.Byte, 1, "PAN_TILT_TYPE"),
            new System.Data.SQLite.SQLiteParameter("@CATALOG_NAME", System.Data.DbType.String, 50, "CATALOG_NAME"),
            new System.Data.SQLite.SQLiteParameter("@FOUR_STREAM_MODE", System.Data.DbType.Int32, 4, "FOUR_STREAM_MODE"),
            new System.Data.SQLite.SQLiteParameter("@FTP_PORT_NO", System.Data.DbType.Int32, 4, "FTP_PORT_NO"),
            new System.Data.SQLite.SQLiteParameter("@RESOLUTION_TYPE", System.Data.DbType.Byte, 1, "RESOLUTION_TYPE"),
            new System.Data.SQLite.SQLiteParameter("@FRAME_RATE", System.Data.DbType.Single, 4, "FRAME_RATE"),
            new System.Data.SQLite.SQLiteParameter("@STREAM_TYPE", System.Data.DbType.Byte, 1, "STREAM_TYPE"),
            new System.Data.SQLite.SQLiteParameter("@INTERNET_MODE", System.Data.DbType.Byte, 1, "INTERNET_MODE_TYPE"),
            new System.Data.SQLite.SQLiteParameter("@CAMERA_ID", System.Data.DbType.Int32, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "CAMERA_ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlEquipNextIdCommand
            // 
            this.sqlEquipNextIdCommand.CommandText = "SELECT * FROM            T_MVERSION";
            this.sqlEquipNextIdCommand.Connection = this.sqlConnection1;
            // 
            // sqlInsertCamera
            // 
            this.sqlInsertCamera.CommandText = resources.GetString("sqlInsertCamera.CommandText");
            this.sqlInsertCamera.Connection = this.sqlConnection1;
            this.sqlInsertCamera.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@CAMERA_ID", System.Data.DbType.Int32, 4, "CAMERA_ID"),
            new System.Data.SQLite.SQLiteParameter("@CAMERA_NAME", System.Data.DbType.String, 60, "CAMERA_NAME"),
            new System.Data.SQLite.SQLiteParameter("@CHANNEL_ID", System.Data.DbType.Int16, 2, "CHANNEL_ID"),
            new System.Data.SQLite.SQLiteParameter("@EQUIPMENT_ID", System.Data.DbType.Int32, 4, "EQUIPMENT_ID"),
            new System.Data.SQLite.SQLiteParameter("@CATALOG_NAME", System.Data.DbType.String, 50, "CATALOG_NAME"),
            new System.Data.SQLite.SQLiteParameter("@DISP_CATALOG_NAME", System.Data.DbType.String, 50, "DISP_CATALOG_NAME"),
            new System.Data.SQLite.SQLiteParameter("@ENC_CHANNEL_ID", System.Data.DbType.Int16, 2, "ENC_CHANNEL_ID"),
            new System.Data.SQLite.SQLiteParameter("@VERSION_NO", System.Data.DbType.String, 50, "VERSION_NO"),
            new System.Data.SQLite.SQLiteParameter("@CAMERA_LOG_ID", System.Data.DbType.String, 50, "CAMERA_LOG_ID"),
            new System.Data.SQLite.SQLiteParameter("@CAMERA_LOG_PASS", System.Data.DbType.String, 150, "CAMERA_LOG_PASS"),
            new System.Data.SQLite.SQLiteParameter("@IP_ADDRESS", System.Data.DbType.String, 255, "IP_ADDRESS"),
            new System.Data.SQLite.SQLiteParameter("@HTTP_PORT_NO", System.Data.DbType.Int32, 4, "HTTP_PORT_NO"),
            new System.Data.SQLite.SQLiteParameter("@FTP_PORT_NO", System.Data.DbType.Int32, 4, "FTP_PORT_NO"),
            new System.Data.SQLite.SQLiteParameter("@GET_TARGET", System.Data.DbType.Byte, 1, "GET_TARGET"),
            new System.Data.SQLite.SQLiteParameter("@PAN_TILT_TYPE", System.Data.DbType.Byte, 1, "PAN_TILT_TYPE"),
            new System.Data.SQLite.SQLiteParameter("@TIME_ZONE", System.Data.DbType.Int32, 4, "TIME_ZONE"),
            new System.Data.SQLite.SQLiteParameter("@RESOLUTION_TYPE", System.Data.DbType.Byte, 1, "RESOLUTION_TYPE"),
            new System.Data.SQLite.SQLiteParameter("@FRAME_RATE", System.Data.DbType.Single, 4, "FRAME_RATE"),
            new System.Data.SQLite.SQLiteParameter("@COMPRESS_TYPE", System.Data.DbType.Byte, 1, "COMPRESS_TYPE"),
            new System.Data.SQLite.SQLiteParameter("@AUDIO_BIT_RATE", System.Data.DbType.Int32, 4, "AUDIO_BIT_RATE"),
            new System.Data.SQLite.SQLiteParameter("@AUDIO_INTERVAL", System.Data.DbType.Int32, 4, "AUDIO_INTERVAL"),
            new System.Data.SQLite.SQLiteParameter("@STREAM_TYPE", System.Data.DbType.Byte, 1, "STREAM_TYPE"),
            new System.Data.SQLite.SQLiteParameter("@INTERNET_MODE_TYPE", System.Data.DbType.Byte, 1, "INTERNET_MODE_TYPE"),
            new System.Data.SQLite.SQLiteParameter("@AUTO_TRACKING", System.Data.DbType.Byte, 1, "AUTO_TRACKING"),
            new System.Data.SQLite.SQLiteParameter("@FOUR_STREAM_MODE", System.Data.DbType.Int32, 4, "FOUR_STREAM_MODE"),
            new System.Data.SQLite.SQLiteParameter("@FOUR_STREAM_CHANNEL_NAME", System.Data.DbType.String, 60, "FOUR_STREAM_CHANNEL_NAME"),
            new System.Data.SQLite.SQLiteParameter("@ZENTELIX", System.Data.DbType.Int32, 4, "ZENTELIX"),
            new System.Data.SQLite.SQLiteParameter("@ALLOC_ID", System.Data.DbType.Int32, 4, "ALLOC_ID"),
            new System.Data.SQLite.SQLiteParameter("@Authentication", System.Data.DbType.Byte, 1, "Authentication"),
            new System.Data.SQLite.SQLiteParameter("@BASE_CATALOG_NAME", System.Data.DbType.String, 50, "BASE_CATALOG_NAME"),
            new System.Data.SQLite.SQLiteParameter("@AI_PRIVACY_GUARD", System.Data.DbType.Int32, 4, "AI_PRIVACY_GUARD"),
            new System.Data.SQLite.SQLiteParameter("@AI_PRIVACY_GUARD_CH", System.Data.DbType.Int32, 4, "AI_PRIVACY_GUARD_CH")});
            // 
            // sqlUpdateIndCamInfo
            // 
            this.sqlUpdateIndCamInfo.CommandText = resources.GetString("sqlUpdateIndCamInfo.CommandText");
            this.sqlUpdateIndCamInfo.Connection = this.sqlConnection1;
            this.sqlUpdateIndCamInfo.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@ENC_CHANNEL_ID", System.Data.DbType.Int16, 2, "ENC_CHANNEL_ID"),
            new System.Data.SQLite.SQLiteParameter("@PAN_TILT_TYPE", System.Data.DbType.Byte, 1, "PAN_TILT_TYPE"),
            new System.Data.SQLite.SQLiteParameter("@CATALOG_NAME", System.Data.DbType.String, 50, "CATALOG_NAME"),
            new System.Data.SQLite.SQLiteParameter("@FOUR_STREAM_MODE", System.Data.DbType.Int32, 4, "FOUR_STREAM_MODE"),
            new System.Data.SQLite.SQLiteParameter("@FOUR_STREAM_CHANNEL_NAME", System.Data.DbType.String, 60, "FOUR_STREAM_CHANNEL_NAME"),
            new System.Data.SQLite.SQLiteParameter("@CAMERA_ID", System.Data.DbType.Int32, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "CAMERA_ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlUpdaetEquipInfo
            // 
            this.sqlUpdaetEquipInfo.CommandText = "UPDATE         T_MEQUIPMENT\r\nSET                CATALOG_NAME = @CATALOG_NAME, " +
    "\r\n                      FOUR_STREAM_MODE = @FOUR_STREAM_MODE\r\nWHERE           (E" +
    "QUIPMENT_ID = @EQUIPMENT_ID)";
            this.sqlUpdaetEquipInfo.Connection = this.sqlConnection1;
            this.sqlUpdaetEquipInfo.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@CATALOG_NAME", System.Data.DbType.String, 50, "CATALOG_NAME"),
            new System.Data.SQLite.SQLiteParameter("@FOUR_STREAM_MODE", System.Data.DbType.Int32, 4, "FOUR_STREAM_MODE"),
            new System.Data.SQLite.SQLiteParameter("@EQUIPMENT_ID", System.Data.DbType.Int32, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "EQUIPMENT_ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlGetAlarmTroubleBuzzerCount
            // 
            this.sqlGetAlarmTroubleBuzzerCount.CommandText = "SELECT            ALARM_BUZZER_COUNT, TROUBLE_BUZZER_COUNT\r\nFROM             " +
    " T_MSYSTEM_SETTING";
            this.sqlGetAlarmTroubleBuzzerCount.Connection = this.sqlConnection1;
            // 
            // sqlGetRegistedNetworkMicCount
            // 
            this.sqlGetRegistedNetworkMicCount.CommandText = "SELECT          COUNT(*) AS NetworkMicNumber\r\nFROM            T_MEQUIPMENT\r" +
    "\nWHERE           (EQUIPMENT_TYPE = 5)";
            this.sqlGetRegistedNetworkMicCount.Connection = this.sqlConnection1;
            // 
            // sqlDeleteCroppingInfo
            // 
            this.sqlDeleteCroppingInfo.CommandText = "DELETE FROM T_MCROPPING_INFO";
            this.sqlDeleteCroppingInfo.Connection = this.sqlConnection1;
            // 
            // sqlDeleteCroppingResolutionInfo
            // 
            this.sqlDeleteCroppingResolutionInfo.CommandText = "DELETE FROM T_MCROPPING_RESOLUTION";
            this.sqlDeleteCroppingResolutionInfo.Connection = this.sqlConnection1;
            // 
            // sqlGetASM300LiteVersionInfo
            // 
            this.sqlGetASM300LiteVersionInfo.CommandText = "SELECT DB_VERSION FROM T_MVERSION\r\n WHERE EXE_DISTINCTION = \'280\' ORDER BY DB_VERSI" +
    "ON DESC";
            this.sqlGetASM300LiteVersionInfo.Connection = this.sqlConnection1;
            // 
            // sqlDelASM300LiteVersionInfo
            // 
            this.sqlDelASM300LiteVersionInfo.CommandText = "DELETE FROM T_MVERSION\r\n WHERE EXE_DISTINCTION = \'280\'\r\n ";
            this.sqlDelASM300LiteVersionInfo.Connection = this.sqlConnection1;

        }

        #endregion

        private System.Data.SQLite.SQLiteConnection sqlConnection1;
        private System.Data.SQLite.SQLiteCommand sqlGetTableData;
        private System.Data.SQLite.SQLiteCommand sqlGetTableColmuns;
        private System.Data.SQLite.SQLiteCommand sqlCreatTempDatabase;
        private System.Data.SQLite.SQLiteCommand sqlCheckTable;
        private System.Data.SQLite.SQLiteCommand sqlCheckRegistryTable;
        private System.Data.SQLite.SQLiteCommand sqlDeleteRegistryTable;
        private System.Data.SQLite.SQLiteCommand sqlCreateRegistryTable;
        private System.Data.SQLite.SQLiteCommand sqlDropTempDatabase;
        private System.Data.SQLite.SQLiteCommand SqlUpdateMapImage;
        private System.Data.SQLite.SQLiteCommand sqlGetMaxDBVersion;
        private System.Data.SQLite.SQLiteCommand sqlUpdataLiveMonitorMax;
        private System.Data.SQLite.SQLiteCommand sqlUpdataOpeMonitorMax;
        private System.Data.SQLite.SQLiteCommand sqlGetAlarmTroubleSound;
        private System.Data.SQLite.SQLiteCommand sqlUpdateAlarmTroubleSound;
        private System.Data.SQLite.SQLiteCommand sqlChangeCameraCoordinates;
        private System.Data.SQLite.SQLiteCommand sqlChangeMapCoordinates;
        private System.Data.SQLite.SQLiteCommand sqlChangeLanguage;
        private System.Data.SQLite.SQLiteCommand sqlChangeCameraIconStatus;
        private System.Data.SQLite.SQLiteCommand sqlChangeJpegResolution;
        private System.Data.SQLite.SQLiteCommand sqlGetCameraText;
        private System.Data.SQLite.SQLiteCommand sqlGetEquipmentLoginInfo;
        private System.Data.SQLite.SQLiteCommand sqlGetOtherCameraUnderRecorder;
        private System.Data.SQLite.SQLiteCommand sqlChangeGetTarget;
        private System.Data.SQLite.SQLiteCommand sqlGetOtherEquipment;
        private System.Data.SQLite.SQLiteCommand sqlDeleteEquipment;
        private System.Data.SQLite.SQLiteCommand sqlGetOtherEquipmentGroup;
        private System.Data.SQLite.SQLiteCommand sqlGetOtherEquipmentMap;
        private System.Data.SQLite.SQLiteCommand sqlGetRegistedCameraCount;
        private System.Data.SQLite.SQLiteCommand sqlGetRegistedRecorderCount;
        private System.Data.SQLite.SQLiteCommand sqlGetRegistedEncoderCount;
        private System.Data.SQLite.SQLiteCommand sqlDeleteSequence;
        private System.Data.SQLite.SQLiteCommand sqlGetSequence;
        private System.Data.SQLite.SQLiteCommand sqlGetAlarmLogCount;
        private System.Data.SQLite.SQLiteCommand sqlDeleteAlarmLog;
        private System.Data.SQLite.SQLiteCommand sqlGetCapabilityInfo;
        private System.Data.SQLite.SQLiteCommand sqlUpdateRecCamInfo;
        private System.Data.SQLite.SQLiteCommand sqlEquipNextIdCommand;
        private System.Data.SQLite.SQLiteCommand sqlInsertCamera;
        private System.Data.SQLite.SQLiteCommand sqlUpdateIndCamInfo;
        private System.Data.SQLite.SQLiteCommand sqlUpdaetEquipInfo;
        private System.Data.SQLite.SQLiteCommand sqlGetAlarmTroubleBuzzerCount;
        private System.Data.SQLite.SQLiteCommand sqlGetRegistedNetworkMicCount;
        private System.Data.SQLite.SQLiteCommand sqlDeleteCroppingInfo;
        private System.Data.SQLite.SQLiteCommand sqlDeleteCroppingResolutionInfo;
        private System.Data.SQLite.SQLiteCommand sqlGetASM300LiteVersionInfo;
        private System.Data.SQLite.SQLiteCommand sqlDelASM300LiteVersionInfo;
    }
}
