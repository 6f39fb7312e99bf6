/*
 * Keeps the set of camera IDs listed in T_MDEWARP_CONTROL through a lookup by camera ID, an upsert
 * and a delete of all rows. The two writers share the private Execute helper, which runs one
 * parameterised statement in ExecTransCommand and turns any exception into a logged -1.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// 歪み補正制御情報（補正表示するカメラ T_MDEWARP_CONTROL）
    /// </summary>
    public class DewarpControlInfo
    {
        /// <summary>
        /// カメラの歪み補正制御情報を取得する
        /// </summary>
        /// <returns>0:正常 1:該当なし -1:異常</returns>
        public int GetDewarpControlInfoForCameraID(out DewarpControlInfoModel dewarpControlInfoModel, int cameraId)
        {
            // The row leaves the delegate through this local because out parameters cannot be
            // captured in an anonymous method.
            DewarpControlInfoModel found = null;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT CAMERA_ID FROM T_MDEWARP_CONTROL WHERE CAMERA_ID = @id");
                    command.Parameters.AddWithValue("@id", cameraId);
                    DataRowCollection rows = connection.ExecLoadTable("T_MDEWARP_CONTROL", command).Tables[0].Rows;
                    if (rows.Count > 0)
                    {
                        found = new DewarpControlInfoModel { CameraID = Convert.ToInt32(rows[0]["CAMERA_ID"]) };
                    }
                });
                dewarpControlInfoModel = found;
                // Three-way result: 0 with a model, 1 with null when no row matched, and -1 with
                // null when an exception was caught.
                return found == null ? 1 : 0;
            }
            catch (Exception ex)
            {
                APLog.Print("DewarpControlInfo.GetDewarpControlInfoForCameraID", APLog.LogLevel.ERROR, ex.ToString());
                dewarpControlInfoModel = null;
                return -1;
            }
        }

        /// <summary>
        /// 歪み補正制御情報を登録する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetDewarpControlInfo(DewarpControlInfoModel dewarpControlInfoModel)
        {
            // Only CAMERA_ID is written. A null model throws here, before Execute's try block, so
            // that error is neither caught nor logged.
            return Execute("INSERT OR REPLACE INTO T_MDEWARP_CONTROL (CAMERA_ID) VALUES (@id)", dewarpControlInfoModel.CameraID);
        }

        /// <summary>
        /// 歪み補正制御情報を全て削除する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AllDeleteDewarpControlInfo()
        {
            // The DELETE has no @id placeholder; the 0 only fills Execute's signature.
            return Execute("DELETE FROM T_MDEWARP_CONTROL", 0);
        }

        private static int Execute(string sql, int id)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand(sql);
                    // @id is always bound; the statement text decides whether it is used.
                    command.Parameters.AddWithValue("@id", id);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("DewarpControlInfo.Execute", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
