/*
 * Reads and writes per-camera AUX names in the SQLite table T_MAUX_INFO. Each operation runs
 * inside a delegate passed to SQLiteDBConnection.ExecTransCommand, and values come back through
 * locals the delegate captures. Get, Set and Delete log any exception and return 0 on success or
 * -1 on failure. CheckAuxInfo has no handler, so its exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// カメラのAUX情報（T_MAUX_INFO）
    /// </summary>
    public class AuxInfo
    {
        /// <summary>
        /// カメラのAUX一覧を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetAuxInfoList(int cameraID, out List<AuxInfoModel> list)
        {
            List<AuxInfoModel> found = new List<AuxInfoModel>();
            // The out list is assigned before the query runs, so the caller never gets null. After
            // a failure it may still hold the rows read before the exception.
            list = found;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // The query is parameterized, and rows come back in ascending AUX_ID order.
                    SQLiteCommand command = new SQLiteCommand("SELECT AUX_ID, AUX_NAME FROM T_MAUX_INFO WHERE CAMERA_ID = @camera ORDER BY AUX_ID");
                    command.Parameters.AddWithValue("@camera", cameraID);
                    foreach (DataRow row in connection.ExecLoadTable("T_MAUX_INFO", command).Tables[0].Rows)
                    {
                        // CameraID comes from the argument, not from the row.
                        found.Add(new AuxInfoModel { CameraID = cameraID, AuxID = Convert.ToInt32(row["AUX_ID"]), AuxName = Convert.ToString(row["AUX_NAME"]) });
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("AuxInfo.GetAuxInfoList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// AUX一覧を保存する（一覧に含まれるカメラのAUXを置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetAuxInfoList(List<AuxInfoModel> list)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Every listed camera is cleared before anything is inserted. For example,
                    // with items (camera 5, AUX 1) and (camera 5, AUX 2), a single
                    // delete-then-insert pass would wipe AUX 1 when it handles AUX 2. Cameras that
                    // are not in the list are left untouched, and an empty list changes nothing.
                    foreach (AuxInfoModel item in list)
                    {
                        SQLiteCommand clear = new SQLiteCommand("DELETE FROM T_MAUX_INFO WHERE CAMERA_ID = @camera");
                        clear.Parameters.AddWithValue("@camera", item.CameraID);
                        connection.ExecCommand(clear);
                    }
                    foreach (AuxInfoModel item in list)
                    {
                        SQLiteCommand insert = new SQLiteCommand("INSERT OR REPLACE INTO T_MAUX_INFO (CAMERA_ID, AUX_ID, AUX_NAME) VALUES (@camera, @id, @name)");
                        insert.Parameters.AddWithValue("@camera", item.CameraID);
                        insert.Parameters.AddWithValue("@id", item.AuxID);
                        // A null name is stored as an empty string.
                        insert.Parameters.AddWithValue("@name", item.AuxName ?? string.Empty);
                        connection.ExecCommand(insert);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("AuxInfo.SetAuxInfoList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// カメラのAUXが登録されているか（id が 0 未満ならカメラに1件でもあるか）
        /// </summary>
        public bool CheckAuxInfo(int cameraID, int id)
        {
            bool found = false;
            // There is no try block here, so a database error propagates instead of returning
            // false.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // When @id is negative, the OR makes the AUX_ID test always true. For example, id
                // -1 counts every AUX of the camera, while id 3 counts only AUX 3.
                SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS CNT FROM T_MAUX_INFO WHERE CAMERA_ID = @camera AND (@id < 0 OR AUX_ID = @id)");
                command.Parameters.AddWithValue("@camera", cameraID);
                command.Parameters.AddWithValue("@id", id);
                // COUNT(*) always returns one row, so reading Rows[0] is safe even when the camera
                // has no entries.
                found = Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]) > 0;
            });
            return found;
        }

        /// <summary>
        /// カメラのAUXを削除する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int DeleteAuxInfo(int cameraID)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Every AUX row of the camera is removed. A camera with no rows still returns
                    // 0.
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MAUX_INFO WHERE CAMERA_ID = @camera");
                    command.Parameters.AddWithValue("@camera", cameraID);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("AuxInfo.DeleteAuxInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
