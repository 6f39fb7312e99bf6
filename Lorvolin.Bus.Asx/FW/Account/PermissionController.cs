/*
 * Keeps the logged-on user's permissions in one process-wide instance. LoadUserInfo reads the user
 * row from the provider, queries SQLite for the operate level's command categories and the usable
 * equipment and cameras, builds a fresh UserInfo and swaps it in under the lock. UnloadUserInfo
 * clears it. QueryCommandCategory and QueryCommand read that snapshot, so both deny everything
 * until a load has succeeded.
 */
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.AsDB;

namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// ログオンユーザーの権限管理
    /// ユーザーの操作レベルに許可されたコマンド種類（T_MLEVEL_SETTING）と
    /// 許可された機器・カメラ（T_MLEVEL_CAMERA）を保持する。
    /// </summary>
    public class PermissionController
    {
        /// <summary>
        /// 管理者フラグ（T_MUSER.ADMIN_FLG）
        /// </summary>
        public enum LEVEL
        {
            /// <summary>一般ユーザー</summary>
            NORMAL = 0,
            /// <summary>管理者</summary>
            ADMIN = 1,
        }

        /// <summary>
        /// The instance is created eagerly when the class initializes, and the private constructor
        /// prevents any other instance.
        /// </summary>
        private static readonly PermissionController _instance = new PermissionController();

        /// <summary>
        /// The lock guards only the reference swap. A published UserInfo is not changed again by
        /// this class.
        /// </summary>
        private readonly object _lock = new object();

        private UserInfo _logOnUserInfo;

        private PermissionController()
        {
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        public static PermissionController Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// ログオンユーザー情報（未ロード時は null）
        /// </summary>
        public UserInfo LogOnUserInfo
        {
            get
            {
                lock (this._lock)
                {
                    return this._logOnUserInfo;
                }
            }
        }

        /// <summary>
        /// ユーザー情報をロードする
        /// </summary>
        /// <param name="provider">ユーザーIDを設定したユーザー情報プロバイダ</param>
        public void LoadUserInfo(LogOnUserInfoProvider provider)
        {
            // LoadData must run before AccountData is read, and only the first T_MUSER row is
            // used.
            provider.LoadData();
            DataTable users = provider.AccountData.Tables["T_MUSER"];
            if (users == null || users.Rows.Count == 0)
            {
                // A missing or empty user table clears any previously loaded user rather than
                // keeping it.
                this.UnloadUserInfo();
                return;
            }
            DataRow row = users.Rows[0];
            UserInfo info = new UserInfo();
            // Convert.ToInt32 throws on a DBNull column, while Convert.ToString turns DBNull into
            // an empty string.
            info.UserSeq = Convert.ToInt32(row["USER_SEQ"]);
            info.UserId = Convert.ToString(row["USER_ID"]);
            info.Password = Convert.ToString(row["PASSWORD"]);
            info.AdminFlag = Convert.ToInt32(row["ADMIN_FLG"]);
            info.OperateLevelInfo.OperateLevel = Convert.ToInt32(row["OPERATE_LEVEL"]);

            // The new UserInfo is filled locally and published only after both queries. If an
            // exception leaves the method before the assignment below, the previous user stays in
            // place.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand category = new SQLiteCommand("SELECT CATEGORY FROM T_MLEVEL_SETTING WHERE OPERATE_LEVEL = @level");
                category.Parameters.AddWithValue("@level", info.OperateLevelInfo.OperateLevel);
                foreach (DataRow r in connection.ExecLoadTable("T_MLEVEL_SETTING", category).Tables[0].Rows)
                {
                    info.OperateLevelInfo.Categories.Add(Convert.ToString(r["CATEGORY"]));
                }

                // 管理者は全カメラ、それ以外は操作レベルに登録されたカメラのみ
                info.CameraPartition.IsAllCameraUsage = info.AdminFlag == (int)LEVEL.ADMIN;
                SQLiteCommand cameras;
                // An administrator gets every row of T_MCAMERA. Anyone else gets only the rows of
                // T_MLEVEL_CAMERA for their operate level.
                if (info.CameraPartition.IsAllCameraUsage)
                {
                    cameras = new SQLiteCommand("SELECT EQUIPMENT_ID, CAMERA_ID FROM T_MCAMERA");
                }
                else
                {
                    cameras = new SQLiteCommand("SELECT EQUIPMENT_ID, CAMERA_ID FROM T_MLEVEL_CAMERA WHERE OPERATE_LEVEL = @level");
                    cameras.Parameters.AddWithValue("@level", info.OperateLevelInfo.OperateLevel);
                }
                foreach (DataRow r in connection.ExecLoadTable("CAMERAS", cameras).Tables[0].Rows)
                {
                    int equipmentId = Convert.ToInt32(r["EQUIPMENT_ID"]);
                    int cameraId = Convert.ToInt32(r["CAMERA_ID"]);
                    // Each equipment entry is added once, and a camera entry is added for every
                    // row. For example, rows (10,1), (10,2) and (11,3) give E10, C1, C2, E11, C3.
                    // Camera entries carry only CAMERA_ID.
                    if (!info.CameraPartition.EnableCameras.Contains(0, equipmentId))
                    {
                        info.CameraPartition.EnableCameras.Add(new EnableCameraInfo(0, equipmentId));
                    }
                    info.CameraPartition.EnableCameras.Add(new EnableCameraInfo(1, cameraId));
                }
            });

            lock (this._lock)
            {
                // The reference is published under the lock so readers see either the old or the
                // new complete object.
                this._logOnUserInfo = info;
            }
        }

        /// <summary>
        /// ユーザー情報をアンロードする
        /// </summary>
        public void UnloadUserInfo()
        {
            lock (this._lock)
            {
                this._logOnUserInfo = null;
            }
        }

        /// <summary>
        /// コマンド種類がログオンユーザーに許可されているか
        /// </summary>
        /// <param name="category">コマンド種類（"control", "play" など）</param>
        /// <returns>true:許可</returns>
        public bool QueryCommandCategory(string category)
        {
            // The property is read once so both checks below use the same snapshot even if another
            // thread unloads the user in between.
            UserInfo info = this.LogOnUserInfo;
            if (info == null)
            {
                return false;
            }
            // An administrator is allowed every category without looking at the list.
            if (info.AdminFlag == (int)LEVEL.ADMIN)
            {
                return true;
            }
            // List.Contains compares with case-sensitive ordinal equality, so "Play" does not
            // match "play".
            return info.OperateLevelInfo.Categories.Contains(category);
        }
    
        /// <summary>
        /// ログオンユーザーがコマンド(機器に依らない情報取得: "CameraInfo", "EquipmentInfo" など)を使えるか問い合わせる
        /// </summary>
        /// <param name="command">コマンド名</param>
        /// <param name="queryParameter">問い合わせ用のパラメータ</param>
        /// <param name="commandInfo">コマンド情報(ログオン中は処理正常、未ログオンは不許可)</param>
        /// <returns>コマンドの状態名</returns>
        public string QueryCommand(string command, IQueryParameter queryParameter, out CommandInfo commandInfo)
        {
            // The outcome depends only on whether a user is loaded. The command name and query
            // parameter do not change it.
            CommandStatus status = this.LogOnUserInfo == null ? CommandStatus.NotPermitted : CommandStatus.Ok;
            commandInfo = new CommandInfo(null, status);
            return status.ToString();
        }
    }
}
