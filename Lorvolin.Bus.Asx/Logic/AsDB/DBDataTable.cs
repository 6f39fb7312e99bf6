/*
 * Caches whole master tables in static DataTable fields so lookups can answer without a database
 * round trip. initialize loads every table in turn and then sets Initialized; each initialize_*
 * method can also be called alone to refresh one table. A load runs outside the lock and only the
 * field swap is locked. The Get/Select readers hold the same lock while walking rows and copying
 * values into new model objects, so a reader never sees a table being replaced mid-scan. Readers
 * treat a null field, from no load or a failed load, as empty or not found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// ASDBサービス内で保持するマスタテーブルのキャッシュ
    /// </summary>
    public static class DBDataTable
    {
        /// <summary>
        /// One lock is shared by every field swap and every reader; readers copy values into new
        /// models, so callers never keep references to cached DataRows.
        /// </summary>
        private static object _syncRoot = new object();

        /// <summary>システム設定テーブル</summary>
        private static DataTable _tMSystemSetting;
        /// <summary>ユーザーテーブル</summary>
        private static DataTable _tMUser;
        /// <summary>画面モード設定テーブル</summary>
        private static DataTable _tMIvmdUserDefined;
        /// <summary>機器テーブル</summary>
        private static DataTable _tMEquipment;
        /// <summary>カメラテーブル</summary>
        private static DataTable _tMCamera;
        /// <summary>オフライン機器テーブル</summary>
        private static DataTable _tMOffLineEquipment;
        /// <summary>オフラインカメラテーブル</summary>
        private static DataTable _tMOffLineCamera;
        /// <summary>機器階層テーブル</summary>
        private static DataTable _tMHierarchy;
        /// <summary>マイク連動テーブル</summary>
        private static DataTable _tMMicLinkage;
        /// <summary>レイアウト設定テーブル</summary>
        private static DataTable _tMLayoutSetting;

        /// <summary>
        /// 初期化済みか
        /// </summary>
        public static bool Initialized { get; private set; }

        /// <summary>
        /// 全テーブルを読み込む
        /// </summary>
        public static void initialize()
        {
            // Tables load one after another; if any call throws, the rest are skipped and
            // Initialized stays false.
            initialize_T_MSystemSetting();
            initialize_t_mUser();
            initialize_t_mIvmdUserDefined();
            initialize_T_MEquipment();
            initialize_T_MCamera();
            initialize_T_MOffLineEquipment();
            initialize_T_MOffLineCamera();
            initialize_T_MHIERARCHY();
            initialize_T_MMIC_LINKAGE();
            initialize_t_mLayoutSetting();
            // Set even when a LoadTable returned null, so Initialized means the sequence finished,
            // not that every table is present.
            Initialized = true;
        }

        /// <summary>
        /// システム設定テーブルを読み込む
        /// </summary>
        public static void initialize_T_MSystemSetting()
        {
            // Only the MANAGEMENT_SEQ = 1 row is cached; GetSystemSetting reads row 0 of this
            // result.
            DataTable table = LoadTable("T_MSYSTEM_SETTING", "SELECT * FROM T_MSYSTEM_SETTING WHERE MANAGEMENT_SEQ = 1");
            lock (_syncRoot)
            {
                // The new table, or null after a failed load, replaces the old one wholesale, so a
                // failed refresh discards the previous cache.
                _tMSystemSetting = table;
            }
        }

        /// <summary>
        /// ユーザーテーブルを読み込む
        /// </summary>
        public static void initialize_t_mUser()
        {
            DataTable table = LoadTable("T_MUSER", "SELECT * FROM T_MUSER ORDER BY USER_SEQ");
            lock (_syncRoot)
            {
                _tMUser = table;
            }
        }

        /// <summary>
        /// 画面モード設定テーブルを読み込む
        /// </summary>
        public static void initialize_t_mIvmdUserDefined()
        {
            DataTable table = LoadTable("T_MIVMD_USER_DEFINED", "SELECT * FROM T_MIVMD_USER_DEFINED ORDER BY IVMD_USER_DEFINED_ID, ID");
            lock (_syncRoot)
            {
                _tMIvmdUserDefined = table;
            }
        }

        /// <summary>
        /// 機器テーブルを読み込む
        /// </summary>
        public static void initialize_T_MEquipment()
        {
            DataTable table = LoadTable("T_MEQUIPMENT", "SELECT * FROM T_MEQUIPMENT ORDER BY EQUIPMENT_ID");
            lock (_syncRoot)
            {
                _tMEquipment = table;
            }
        }

        /// <summary>
        /// カメラテーブルを読み込む
        /// </summary>
        public static void initialize_T_MCamera()
        {
            DataTable table = LoadTable("T_MCAMERA", "SELECT * FROM T_MCAMERA ORDER BY CAMERA_ID");
            lock (_syncRoot)
            {
                _tMCamera = table;
            }
        }

        /// <summary>
        /// オフライン機器テーブルを読み込む
        /// </summary>
        public static void initialize_T_MOffLineEquipment()
        {
            DataTable table = LoadTable("T_MOFFLINE_EQUIPMENT", "SELECT * FROM T_MOFFLINE_EQUIPMENT ORDER BY EQUIPMENT_ID");
            lock (_syncRoot)
            {
                _tMOffLineEquipment = table;
            }
        }

        /// <summary>
        /// オフラインカメラテーブルを読み込む
        /// </summary>
        public static void initialize_T_MOffLineCamera()
        {
            DataTable table = LoadTable("T_MOFFLINE_CAMERA", "SELECT * FROM T_MOFFLINE_CAMERA ORDER BY CAMERA_ID");
            lock (_syncRoot)
            {
                _tMOffLineCamera = table;
            }
        }

        /// <summary>
        /// 機器階層テーブルを読み込む
        /// </summary>
        public static void initialize_T_MHIERARCHY()
        {
            DataTable table = LoadTable("T_MHIERARCHY", "SELECT * FROM T_MHIERARCHY ORDER BY PARENT_ID, LIST_OF_ORDER");
            lock (_syncRoot)
            {
                _tMHierarchy = table;
            }
        }

        /// <summary>
        /// マイク連動テーブルを読み込む
        /// </summary>
        public static void initialize_T_MMIC_LINKAGE()
        {
            DataTable table = LoadTable("T_MMIC_LINKAGE", "SELECT * FROM T_MMIC_LINKAGE ORDER BY NETWORK_MIC_ID");
            lock (_syncRoot)
            {
                _tMMicLinkage = table;
            }
        }

        /// <summary>
        /// レイアウト設定テーブルを読み込む
        /// </summary>
        public static void initialize_t_mLayoutSetting()
        {
            DataTable table = LoadTable("T_MLAYOUT_SETTING", "SELECT * FROM T_MLAYOUT_SETTING ORDER BY LAYOUT_SEQ");
            lock (_syncRoot)
            {
                _tMLayoutSetting = table;
            }
        }

        /// <summary>
        /// マイク連動情報を取得する（NetworkMicInfo.GetMicLinkageInfo のキャッシュ版）
        /// </summary>
        /// <param name="camID">isMic が true ならマイクID、false なら連動カメラID</param>
        /// <param name="micLinkageCamInfo">連動情報</param>
        /// <param name="isMic">camID がマイクIDか</param>
        /// <returns>0:正常 -1:該当なし</returns>
        public static int GetMicLinkageInfo(int camID, out NetworkMicModel micLinkageCamInfo, bool isMic)
        {
            micLinkageCamInfo = null;
            lock (_syncRoot)
            {
                // A null table is answered as not found, the same -1 as a missing ID.
                if (_tMMicLinkage == null)
                {
                    return -1;
                }
                foreach (DataRow row in _tMMicLinkage.Rows)
                {
                    // isMic picks the compared column. For a row with NETWORK_MIC_ID 5 and
                    // LINKAGE_CAMERA_ID 12, camID 5 matches with isMic true and camID 12 with
                    // isMic false. The first match in NETWORK_MIC_ID order is returned.
                    int id = Convert.ToInt32(row[isMic ? "NETWORK_MIC_ID" : "LINKAGE_CAMERA_ID"]);
                    if (id == camID)
                    {
                        micLinkageCamInfo = ToNetworkMicModel(row);
                        return 0;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// レイアウト設定を取得する
        /// </summary>
        /// <param name="layoutSettingModel">レイアウト設定</param>
        public static void GetLayoutSetting(out List<LayoutSettingModel> layoutSettingModel)
        {
            // The list is never null; a missing or empty table gives an empty list, and rows keep
            // LAYOUT_SEQ order.
            layoutSettingModel = new List<LayoutSettingModel>();
            lock (_syncRoot)
            {
                if (_tMLayoutSetting == null)
                {
                    return;
                }
                foreach (DataRow row in _tMLayoutSetting.Rows)
                {
                    layoutSettingModel.Add(new LayoutSettingModel
                    {
                        LayoutSeq = Convert.ToInt32(row["LAYOUT_SEQ"]),
                        ScreenCount = Convert.ToInt32(row["SCREEN_COUNT"]),
                    });
                }
            }
        }

        /// <summary>
        /// マイク連動テーブルの行をモデルに変換する
        /// </summary>
        internal static NetworkMicModel ToNetworkMicModel(DataRow row)
        {
            // AV_TIMING_REVISION is stored as an integer; any non-zero value becomes true.
            return new NetworkMicModel
            {
                NetworkMicId = Convert.ToInt32(row["NETWORK_MIC_ID"]),
                LinkageCameraId = Convert.ToInt32(row["LINKAGE_CAMERA_ID"]),
                AVTimingRevision = Convert.ToInt32(row["AV_TIMING_REVISION"]) != 0,
            };
        }

        /// <summary>
        /// システム設定を取得する
        /// </summary>
        /// <param name="systemSettingModel">システム設定</param>
        /// <returns>0:正常 -1:設定なし</returns>
        public static int GetSystemSetting(out SystemSettingModel systemSettingModel)
        {
            // A default model is assigned first so callers get a non-null object even on -1.
            systemSettingModel = new SystemSettingModel();
            lock (_syncRoot)
            {
                // A missing table and a table with no MANAGEMENT_SEQ = 1 row both give -1.
                if (_tMSystemSetting == null || _tMSystemSetting.Rows.Count == 0)
                {
                    return -1;
                }
                systemSettingModel = ToSystemSettingModel(_tMSystemSetting.Rows[0]);
            }
            return 0;
        }

        /// <summary>
        /// ユーザー情報を取得する
        /// </summary>
        /// <param name="userSeq">ユーザーSEQ</param>
        /// <param name="user">ユーザー情報</param>
        /// <returns>0:正常 -1:該当なし</returns>
        public static int GetUserInfo(int userSeq, out UserDataModel user)
        {
            // user stays null on every -1 path.
            user = null;
            lock (_syncRoot)
            {
                if (_tMUser == null)
                {
                    return -1;
                }
                foreach (DataRow row in _tMUser.Rows)
                {
                    if (Convert.ToInt32(row["USER_SEQ"]) == userSeq)
                    {
                        // AdminFlag and AdminFlagDirect both come from the same ADMIN_FLG column,
                        // and the password is copied as stored.
                        user = new UserDataModel
                        {
                            UserSeq = userSeq,
                            UserId = Convert.ToString(row["USER_ID"]),
                            Password = Convert.ToString(row["PASSWORD"]),
                            AdminFlag = Convert.ToInt32(row["ADMIN_FLG"]),
                            AdminFlagDirect = Convert.ToInt32(row["ADMIN_FLG"]),
                        };
                        return 0;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 画面モード設定情報を取得する
        /// </summary>
        /// <param name="ivmdUserDefinedList">画面モード設定</param>
        /// <param name="count">画面モード数</param>
        public static void SelectIvmdUserDefinedSetting(out List<IvmdUserDefinedModel> ivmdUserDefinedList, int count)
        {
            ivmdUserDefinedList = new List<IvmdUserDefinedModel>();
            lock (_syncRoot)
            {
                if (_tMIvmdUserDefined == null)
                {
                    return;
                }
                foreach (DataRow row in _tMIvmdUserDefined.Rows)
                {
                    int id = Convert.ToInt32(row["IVMD_USER_DEFINED_ID"]);
                    // Only ids below count are kept: count 3 keeps ids 0, 1 and 2 and drops 3 and
                    // above, still in IVMD_USER_DEFINED_ID, ID order.
                    if (id < count)
                    {
                        ivmdUserDefinedList.Add(new IvmdUserDefinedModel
                        {
                            IvmdUserDefinedId = id,
                            Id = Convert.ToString(row["ID"]),
                            ItemName = Convert.ToString(row["ITEM_NAME"]),
                        });
                    }
                }
            }
        }

        /// <summary>
        /// システム設定の行をモデルに変換する
        /// </summary>
        internal static SystemSettingModel ToSystemSettingModel(DataRow row)
        {
            // Integer flag columns become bools through != 0. A DBNull in an integer column makes
            // Convert.ToInt32 throw, and that exception leaves GetSystemSetting after the lock is
            // released.
            return new SystemSettingModel
            {
                AutoLivePlaySwitchType = Convert.ToInt32(row["AUTO_LIVE_PLAY_SWITCH_TYPE"]),
                AutoLiveScreenCount = Convert.ToInt32(row["AUTO_LIVE_SCREEN_COUNT"]),
                AutoLiveSwitchType = Convert.ToInt32(row["AUTO_LIVE_SWITCH_TYPE"]),
                AutoRetTime = Convert.ToInt32(row["AUTO_RET_TIME"]),
                HDDGetInfo = Convert.ToInt32(row["HDD_GET_INFO"]),
                HDDRetentionPeriod = Convert.ToInt32(row["HDD_RETENTION_PERIOD"]),
                HttpProxyAddress = Convert.ToString(row["HTTP_PROXY_ADDRESS"]),
                HttpProxyPortNo = Convert.ToInt32(row["HTTP_PROXY_PORT_NO"]),
                LiveMonitor1Max = Convert.ToInt32(row["LIVE_MONITOR1_MAX"]),
                LiveMonitor2Max = Convert.ToInt32(row["LIVE_MONITOR2_MAX"]),
                LiveMonitor3Max = Convert.ToInt32(row["LIVE_MONITOR3_MAX"]),
                LiveMonitorMax = Convert.ToInt32(row["LIVE_MONITOR_MAX"]),
                LocalTLServerEnable = Convert.ToInt32(row["LOCAL_TL_SERVER_ENABLE"]) != 0,
                LogAutoDelFlag = Convert.ToInt32(row["LOG_AUTO_DEL_FLG"]) != 0,
                LogSaveDays = Convert.ToInt32(row["LOG_SAVE_DAYS"]),
                MonitorUseFlag = Convert.ToInt32(row["MONITOR_USE_FLG"]) != 0,
                OpeMonitorMax = Convert.ToInt32(row["OPE_MONITOR_MAX"]),
                OriginalAlarmReceptionFlag = Convert.ToInt32(row["ORIGINAL_ALARM_RECEPTION_FLG"]) != 0,
                OriginalPortNo = Convert.ToInt32(row["ORIGINAL_PORT_NO"]),
                TLServerPort = Convert.ToInt32(row["TL_SERVER_PORT"]),
                TimelinePannelDisp = Convert.ToInt32(row["TIMELINE_PANNEL_DISP"]) != 0,
                SecureCertificateConfirmation = Convert.ToInt32(row["SECURE_CERTIFICATE_CONFIRMATION"]) != 0,
                SecureExpirationDateConfirmation = Convert.ToInt32(row["SECURE_EXPIRATION_DATE_CONFIRMATION"]) != 0,
                SecureFqdnConfirmation = Convert.ToInt32(row["SECURE_FQDN_CONFIRMATION"]) != 0,
                SecureIpExclusionConfirmation = Convert.ToInt32(row["SECURE_IP_EXCLUSION_CONFIRMATION"]) != 0,
            };
        }

        /// <summary>
        /// テーブルを読み込む
        /// </summary>
        internal static DataTable LoadTable(string tableName, string commandText)
        {
            // table is set inside the delegate and read after ExecTransCommand returns; it stays
            // null if the delegate never assigns it.
            DataTable table = null;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // DataTableCollection's string indexer returns null when no table has this name,
                // so a name mismatch shows up as a null table rather than an exception.
                table = connection.ExecLoadTable(tableName, commandText).Tables[tableName];
            });
            // A null table is logged but still returned; the caller stores it, and readers then
            // report not found.
            if (table == null)
            {
                APLog.Print("DBDataTable", APLog.LogLevel.ERROR, "LoadTable failed: " + tableName);
            }
            return table;
        }
    }
}
