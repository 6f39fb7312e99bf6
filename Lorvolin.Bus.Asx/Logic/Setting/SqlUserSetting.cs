/*
 * Runs the user-setting SQL on a caller-supplied SQLite connection, with inputs and results passed
 * through the instance's properties rather than arguments: set MaxUser, UserDataModels,
 * CollectionUserDataModel, EquipmentId or CameraId, call a method, then read the collection,
 * RepetitionCount or EquipmentUsage it filled. The list methods share ReadUsers, which maps rows
 * from either user table, and the writes share AddUserParameters. Adding a user takes two calls in
 * order, AddUserDataExecTrans then AddUserDataExecTrans2, because the second reuses the USER_SEQ
 * the first reads back. The other methods count references before deletes and maintain the
 * enabled-camera table.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// ユーザー設定のSQL。ユーザー情報は T_MUSER（asdb.db）と認証用の db2.T_MUSER2（asuserdb.db）に持つ。
    /// 入力値と結果はプロパティで受け渡す。
    /// </summary>
    public class SqlUserSetting : IDisposable
    {
        #region Property

        /// <summary>ユーザー設定一覧（一覧取得の結果・削除対象）</summary>
        public Collection<UserSettingDataModel> CollectionUserDataModel { get; set; } = new Collection<UserSettingDataModel>();

        /// <summary>全ユーザー一覧</summary>
        public Collection<UserDataModel> CollectionAllUserDataModel { get; set; } = new Collection<UserDataModel>();

        /// <summary>追加・更新・重複チェック対象のユーザー</summary>
        public UserSettingDataModel UserDataModels { get; set; }

        /// <summary>一覧取得の最大件数</summary>
        public int MaxUser { get; set; }

        /// <summary>重複（使用中）件数</summary>
        public int RepetitionCount { get; private set; }

        /// <summary>機器ID</summary>
        public int EquipmentId { get; set; }

        /// <summary>カメラID</summary>
        public int CameraId { get; set; }

        /// <summary>機器の使用状況</summary>
        public EquipmentUsageStatus EquipmentUsage { get; private set; }

        #endregion

        #region 一覧

        /// <summary>
        /// ユーザー一覧（T_MUSER、最大 MaxUser 件）
        /// </summary>
        public void UserListExecTrans(SQLiteDBConnection connection)
        {
            // LIMIT is bound as a parameter; in SQLite a MaxUser of 0 returns no rows and a
            // negative value removes the limit.
            SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_MUSER ORDER BY USER_SEQ LIMIT @maxUser");
            command.Parameters.AddWithValue("@maxUser", MaxUser);
            // Assigns a new collection rather than appending, so a reference kept from an earlier
            // call still holds the old rows.
            CollectionUserDataModel = ReadUsers(connection, command);
        }

        /// <summary>
        /// ユーザー一覧（T_MUSER、全件）
        /// </summary>
        public void User2ListExecTrans(SQLiteDBConnection connection)
        {
            // Same mapping as the limited list but with no LIMIT, so MaxUser has no effect here.
            CollectionUserDataModel = ReadUsers(connection, new SQLiteCommand("SELECT * FROM T_MUSER ORDER BY USER_SEQ"));
        }

        /// <summary>
        /// ユーザー一覧（db2.T_MUSER2、認証用）
        /// </summary>
        public void User2ListForAsUserDBExecTrans(SQLiteDBConnection connection)
        {
            // The db2 prefix names an attached database, so the connection must have it attached;
            // when a row lacks START_MONITOR_STATUS, ReadUsers zeroes the monitor fields and fills
            // PcInfo instead.
            CollectionUserDataModel = ReadUsers(connection, new SQLiteCommand("SELECT * FROM db2.T_MUSER2 ORDER BY USER_SEQ"));
        }

        /// <summary>
        /// 全ユーザー一覧（最大 MaxUser 件）
        /// </summary>
        public void AllUserListExecTrans(SQLiteDBConnection connection)
        {
            SQLiteCommand command = new SQLiteCommand("SELECT * FROM T_MUSER ORDER BY USER_SEQ LIMIT @maxUser");
            command.Parameters.AddWithValue("@maxUser", MaxUser);
            // Builds a separate collection and assigns it only at the end, so
            // CollectionUserDataModel is untouched and a failed read leaves the previous
            // CollectionAllUserDataModel in place.
            Collection<UserDataModel> users = new Collection<UserDataModel>();
            foreach (UserSettingDataModel user in ReadUsers(connection, command))
            {
                // Only the listed fields are copied: AdminFlag feeds both AdminFlag and
                // AdminFlagDirect, and OperateLevel, UserClassification and the timestamps are not
                // carried over.
                users.Add(new UserDataModel
                {
                    UserSeq = user.UserSeq,
                    UserId = user.UserId,
                    Password = user.Password,
                    AdminFlag = user.AdminFlag,
                    AdminFlagDirect = user.AdminFlag,
                    StartMonitorStatus = user.StartMonitorStatus,
                    StartMonitorGroup = user.StartMonitorGroup,
                    StartMonitorSequence = user.StartMonitorSequence,
                });
            }
            CollectionAllUserDataModel = users;
        }

        #endregion

        #region 追加・更新・削除

        /// <summary>
        /// ユーザーを T_MUSER に追加する（USER_SEQ は採番し UserDataModels に返す）
        /// </summary>
        public void AddUserDataExecTrans(SQLiteDBConnection connection)
        {
            // Works on UserDataModels itself, so it must be set before the call and receives the
            // new UserSeq in place.
            UserSettingDataModel user = UserDataModels;
            // @now appears three times but is bound once, so the password-update, insert and
            // update times are identical.
            SQLiteCommand command = new SQLiteCommand("INSERT INTO T_MUSER (USER_ID, PASSWORD, OPERATE_LEVEL, ADMIN_FLG, START_MONITOR_STATUS, START_MONITOR_GROUP, START_MONITOR_SEQUENCE, USER_CLASSIFICATION, UPDATE_PASS_DATETIME, INS_DATETIME, UPD_DATETIME)"
                + " VALUES (@userId, @password, @operateLevel, @adminFlag, @startMonitorStatus, @startMonitorGroup, @startMonitorSequence, @userClassification, @now, @now, @now)");
            // The password comes from NewPassword when it is set, otherwise from Password.
            AddUserParameters(command, user);
            command.Parameters.AddWithValue("@now", DateTime.Now);
            connection.ExecCommand(command);
            // last_insert_rowid() is tracked per connection, so it has to run on this connection
            // straight after the insert to return this row's id, which is then taken as USER_SEQ.
            using (SQLiteDataReader reader = connection.ExecQuery(new SQLiteCommand("SELECT last_insert_rowid()")))
            {
                reader.Read();
                // The key is written back into the shared model so AddUserDataExecTrans2 can
                // insert the matching row under the same USER_SEQ.
                user.UserSeq = Convert.ToInt32(reader[0]);
            }
        }

        /// <summary>
        /// 追加したユーザーを認証用の db2.T_MUSER2 に追加する
        /// </summary>
        public void AddUserDataExecTrans2(SQLiteDBConnection connection)
        {
            // Expects UserDataModels to already carry the UserSeq set by AddUserDataExecTrans,
            // which is what ties the two tables' rows together.
            UserSettingDataModel user = UserDataModels;
            SQLiteCommand command = new SQLiteCommand("INSERT INTO db2.T_MUSER2 (USER_SEQ, USER_ID, PASSWORD, OPERATE_LEVEL, ADMIN_FLG, INS_DATETIME, UPD_DATETIME, PC_INFO)"
                + " VALUES (@userSeq, @userId, @password, @operateLevel, @adminFlag, @now, @now, @pcInfo)");
            AddUserParameters(command, user);
            command.Parameters.AddWithValue("@userSeq", user.UserSeq);
            // When PcInfo is null the local computer name is stored; models read from rows
            // carrying START_MONITOR_STATUS have PcInfo null and so take this path.
            command.Parameters.AddWithValue("@pcInfo", user.PcInfo ?? Environment.MachineName);
            command.Parameters.AddWithValue("@now", DateTime.Now);
            connection.ExecCommand(command);
        }

        /// <summary>
        /// ユーザーを T_MUSER と db2.T_MUSER2 で更新する
        /// </summary>
        public void UpdateUserDataExecTrans(SQLiteDBConnection connection)
        {
            // Matches on UserSeq, so a model whose UserSeq has no row updates nothing and raises
            // no error.
            UserSettingDataModel user = UserDataModels;
            // The command holds two statements that share the bound values; the db2 table receives
            // only the ID, password, level, admin flag and update time.
            SQLiteCommand command = new SQLiteCommand("UPDATE T_MUSER SET USER_ID = @userId, PASSWORD = @password, OPERATE_LEVEL = @operateLevel, ADMIN_FLG = @adminFlag,"
                + " START_MONITOR_STATUS = @startMonitorStatus, START_MONITOR_GROUP = @startMonitorGroup, START_MONITOR_SEQUENCE = @startMonitorSequence,"
                + " USER_CLASSIFICATION = @userClassification, UPDATE_PASS_DATETIME = @updatePassDateTime, UPD_DATETIME = @now WHERE USER_SEQ = @userSeq;"
                + " UPDATE db2.T_MUSER2 SET USER_ID = @userId, PASSWORD = @password, OPERATE_LEVEL = @operateLevel, ADMIN_FLG = @adminFlag, UPD_DATETIME = @now WHERE USER_SEQ = @userSeq");
            AddUserParameters(command, user);
            command.Parameters.AddWithValue("@userSeq", user.UserSeq);
            // The password-change time is written back from the model, not set to now, so a caller
            // changing the password has to set UpdatePassDateTime itself.
            command.Parameters.AddWithValue("@updatePassDateTime", user.UpdatePassDateTime);
            command.Parameters.AddWithValue("@now", DateTime.Now);
            connection.ExecCommand(command);
        }

        /// <summary>
        /// CollectionUserDataModel のユーザーを削除する（T_MUSER2 はトリガーで削除される）
        /// </summary>
        public void DeleteUserDataExecTrans(SQLiteDBConnection connection)
        {
            // Issues one DELETE per entry; an empty collection deletes nothing, and a UserSeq with
            // no row is passed over without error.
            foreach (UserSettingDataModel user in CollectionUserDataModel)
            {
                SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MUSER WHERE USER_SEQ = @userSeq");
                command.Parameters.AddWithValue("@userSeq", user.UserSeq);
                connection.ExecCommand(command);
            }
        }

        #endregion

        #region チェック

        /// <summary>
        /// UserDataModels のユーザーIDを他のユーザーが使っている件数を RepetitionCount に返す
        /// </summary>
        public void RepetitionUserIdCheckExecTrans(SQLiteDBConnection connection)
        {
            // The caller's own row is excluded so that re-saving an unchanged ID counts 0; for
            // example, user 5 saving ID "abc" while user 7 holds "abc" gives 1.
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM T_MUSER WHERE USER_ID = @userId AND USER_SEQ <> @userSeq");
            command.Parameters.AddWithValue("@userId", UserDataModels.UserId);
            command.Parameters.AddWithValue("@userSeq", UserDataModels.UserSeq);
            RepetitionCount = Count(connection, command);
        }

        /// <summary>
        /// 削除対象に自動ログオンユーザーが含まれる件数を RepetitionCount に返す
        /// </summary>
        public void ConfirmAutoLogOnCheckExecTrans(SQLiteDBConnection connection)
        {
            // Adds one count per user to be deleted, so two users each named as the auto-logon
            // user in one setting row give 2; an empty collection gives 0.
            int count = 0;
            foreach (UserSettingDataModel user in CollectionUserDataModel)
            {
                // AUTO_LOGON_FLG <> 0 counts only rows with auto logon switched on, so a leftover
                // AUTO_LOGON_USER_SEQ with the flag off is not counted.
                SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM T_MSYSTEM_SETTING WHERE AUTO_LOGON_FLG <> 0 AND AUTO_LOGON_USER_SEQ = @userSeq");
                command.Parameters.AddWithValue("@userSeq", user.UserSeq);
                count += Count(connection, command);
            }
            RepetitionCount = count;
        }

        #endregion

        #region 魚眼カメラ（有効カメラ）

        /// <summary>
        /// 機器 EquipmentId のカメラが有効カメラに登録されているかを EquipmentUsage に返す
        /// </summary>
        public void GetCameraUsageFromEnableCamera(SQLiteDBConnection connection)
        {
            SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM T_MENABLE_CAMERA WHERE EQUIPMENT_ID = @equipmentId");
            command.Parameters.AddWithValue("@equipmentId", EquipmentId);
            // Any matching row, whichever camera it names, marks the equipment as used; zero rows
            // give NotUse.
            EquipmentUsage = Count(connection, command) > 0 ? EquipmentUsageStatus.UsedByEnableCamera : EquipmentUsageStatus.NotUse;
        }

        /// <summary>
        /// カメラ CameraId を有効カメラから削除する
        /// </summary>
        public void DeleteEnableFishEyeCamera(SQLiteDBConnection connection)
        {
            // Matches on CAMERA_ID alone, so the camera's rows are removed whatever EquipmentId
            // holds.
            SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MENABLE_CAMERA WHERE CAMERA_ID = @cameraId");
            command.Parameters.AddWithValue("@cameraId", CameraId);
            connection.ExecCommand(command);
        }

        /// <summary>
        /// 機器 EquipmentId のカメラ CameraId を有効カメラに追加する
        /// </summary>
        public void AddEnableFishEyeCamera(SQLiteDBConnection connection)
        {
            // INSERT OR IGNORE skips a row that would break a table constraint instead of failing,
            // so a pair already present under a unique key is left unchanged.
            SQLiteCommand command = new SQLiteCommand("INSERT OR IGNORE INTO T_MENABLE_CAMERA (EQUIPMENT_ID, CAMERA_ID) VALUES (@equipmentId, @cameraId)");
            command.Parameters.AddWithValue("@equipmentId", EquipmentId);
            command.Parameters.AddWithValue("@cameraId", CameraId);
            connection.ExecCommand(command);
        }

        /// <summary>
        /// 機器 EquipmentId の有効カメラのうち、登録カメラ(T_MCAMERA)にないものを削除する
        /// </summary>
        public void CompareEnableCameraAndRegiCamera(SQLiteDBConnection connection)
        {
            // Prunes enabled cameras no longer registered for the same equipment: with 1, 2 and 3
            // enabled and 1 and 3 registered for equipment 10, only camera 2's row goes; with none
            // registered, every enabled row for that equipment goes.
            SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MENABLE_CAMERA WHERE EQUIPMENT_ID = @equipmentId"
                + " AND CAMERA_ID NOT IN (SELECT CAMERA_ID FROM T_MCAMERA WHERE EQUIPMENT_ID = @equipmentId)");
            command.Parameters.AddWithValue("@equipmentId", EquipmentId);
            connection.ExecCommand(command);
        }

        #endregion

        #region Private

        /// <summary>
        /// ユーザー行を読み込む
        /// </summary>
        private static Collection<UserSettingDataModel> ReadUsers(SQLiteDBConnection connection, SQLiteCommand command)
        {
            Collection<UserSettingDataModel> users = new Collection<UserSettingDataModel>();
            // The reader is disposed after the loop, so every row is copied before returning; a
            // query with no rows gives an empty collection.
            using (SQLiteDataReader reader = connection.ExecQuery(command))
            {
                while (reader.Read())
                {
                    // Column presence decides the mapping: with START_MONITOR_STATUS the monitor,
                    // classification and password-update fields are read and PcInfo is null;
                    // without it they become 0 or DateTime.MinValue and PC_INFO is read.
                    bool main = HasColumn(reader, "START_MONITOR_STATUS");
                    // The stored password seeds Password, NewPassword and OldPassword, so
                    // AddUserParameters writes back the same value unless the caller replaces
                    // NewPassword.
                    string password = Convert.ToString(reader["PASSWORD"]);
                    // A null INS_DATETIME or UPDATE_PASS_DATETIME becomes DateTime.MinValue and
                    // never reaches Convert.ToDateTime.
                    users.Add(new UserSettingDataModel
                    {
                        UserSeq = Convert.ToInt32(reader["USER_SEQ"]),
                        UserId = Convert.ToString(reader["USER_ID"]),
                        Password = password,
                        NewPassword = password,
                        OldPassword = password,
                        OperateLevel = Convert.ToInt32(reader["OPERATE_LEVEL"]),
                        AdminFlag = Convert.ToInt32(reader["ADMIN_FLG"]),
                        StartMonitorStatus = main ? Convert.ToInt32(reader["START_MONITOR_STATUS"]) : 0,
                        StartMonitorGroup = main ? Convert.ToInt32(reader["START_MONITOR_GROUP"]) : 0,
                        StartMonitorSequence = main ? Convert.ToInt32(reader["START_MONITOR_SEQUENCE"]) : 0,
                        UserClassification = main ? Convert.ToInt32(reader["USER_CLASSIFICATION"]) : 0,
                        UpdatePassDateTime = main && !(reader["UPDATE_PASS_DATETIME"] is DBNull) ? Convert.ToDateTime(reader["UPDATE_PASS_DATETIME"]) : DateTime.MinValue,
                        InsDateTime = reader["INS_DATETIME"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(reader["INS_DATETIME"]),
                        PcInfo = main ? null : Convert.ToString(reader["PC_INFO"]),
                    });
                }
            }
            return users;
        }

        /// <summary>
        /// ユーザーの列の値をパラメータに設定する（パスワードは新パスワードを優先）
        /// </summary>
        private static void AddUserParameters(SQLiteCommand command, UserSettingDataModel user)
        {
            // Binds the same names for insert and update so both SQL texts can use this one
            // helper.
            command.Parameters.AddWithValue("@userId", user.UserId);
            // A non-null NewPassword takes precedence over Password; an empty string is not null
            // and is written as is.
            command.Parameters.AddWithValue("@password", user.NewPassword ?? user.Password);
            command.Parameters.AddWithValue("@operateLevel", user.OperateLevel);
            command.Parameters.AddWithValue("@adminFlag", user.AdminFlag);
            command.Parameters.AddWithValue("@startMonitorStatus", user.StartMonitorStatus);
            command.Parameters.AddWithValue("@startMonitorGroup", user.StartMonitorGroup);
            command.Parameters.AddWithValue("@startMonitorSequence", user.StartMonitorSequence);
            command.Parameters.AddWithValue("@userClassification", user.UserClassification);
        }

        /// <summary>
        /// COUNT(*) の結果を返す
        /// </summary>
        private static int Count(SQLiteDBConnection connection, SQLiteCommand command)
        {
            using (SQLiteDataReader reader = connection.ExecQuery(command))
            {
                // A missing row gives 0; COUNT(*) itself returns one row.
                return reader.Read() ? Convert.ToInt32(reader[0]) : 0;
            }
        }

        /// <summary>
        /// 列があるか
        /// </summary>
        private static bool HasColumn(SQLiteDataReader reader, string name)
        {
            // Names are compared with ==, so matching is case-sensitive: a column reported as
            // start_monitor_status would not be found.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i) == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
