/*
 * Reads, replaces, checks and deletes camera presets in T_MPRESET_INFO. Each method does its work
 * in one ExecTransCommand call; all but CheckPresetInfo catch exceptions, log them and return -1,
 * while CheckPresetInfo lets them reach its caller. SetPresetInfoList treats the list as the
 * complete new preset set for every camera it mentions.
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
    /// カメラのプリセット情報（T_MPRESET_INFO）
    /// </summary>
    public class PresetInfo
    {
        /// <summary>
        /// カメラのプリセット一覧を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetPresetInfoList(int cameraID, out List<PresetInfoModel> list)
        {
            List<PresetInfoModel> found = new List<PresetInfoModel>();
            // The out list is set before the query, so on -1 it holds whatever rows were added
            // before the failure.
            list = found;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT PRESET_ID, PRESET_NAME FROM T_MPRESET_INFO WHERE CAMERA_ID = @camera ORDER BY PRESET_ID");
                    command.Parameters.AddWithValue("@camera", cameraID);
                    foreach (DataRow row in connection.ExecLoadTable("T_MPRESET_INFO", command).Tables[0].Rows)
                    {
                        // CameraID is copied from the argument, since the query selects only
                        // PRESET_ID and PRESET_NAME.
                        found.Add(new PresetInfoModel { CameraID = cameraID, PresetID = Convert.ToInt32(row["PRESET_ID"]), PresetName = Convert.ToString(row["PRESET_NAME"]) });
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("PresetInfo.GetPresetInfoList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// プリセット一覧を保存する（一覧に含まれるカメラのプリセットを置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetPresetInfoList(List<PresetInfoModel> list)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // All deletes run before any insert. Interleaving them would lose data: for
                    // [(camera 1, preset 1), (camera 1, preset 2)] the second delete would remove
                    // the preset 1 just inserted. Cameras absent from the list keep their presets,
                    // and a camera listed twice is simply deleted twice.
                    foreach (PresetInfoModel item in list)
                    {
                        SQLiteCommand clear = new SQLiteCommand("DELETE FROM T_MPRESET_INFO WHERE CAMERA_ID = @camera");
                        clear.Parameters.AddWithValue("@camera", item.CameraID);
                        connection.ExecCommand(clear);
                    }
                    foreach (PresetInfoModel item in list)
                    {
                        // OR REPLACE makes a row that conflicts with an existing one on a table
                        // constraint overwrite it instead of failing the call.
                        SQLiteCommand insert = new SQLiteCommand("INSERT OR REPLACE INTO T_MPRESET_INFO (CAMERA_ID, PRESET_ID, PRESET_NAME) VALUES (@camera, @id, @name)");
                        insert.Parameters.AddWithValue("@camera", item.CameraID);
                        insert.Parameters.AddWithValue("@id", item.PresetID);
                        // A null name is stored as an empty string.
                        insert.Parameters.AddWithValue("@name", item.PresetName ?? string.Empty);
                        connection.ExecCommand(insert);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("PresetInfo.SetPresetInfoList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// カメラのプリセットが登録されているか（id が 0 未満ならカメラに1件でもあるか）
        /// </summary>
        public bool CheckPresetInfo(int cameraID, int id)
        {
            bool found = false;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                // A negative id disables the PRESET_ID test: id -1 counts every preset of the
                // camera, id 3 counts only preset 3. COUNT(*) yields exactly one row, so Rows[0]
                // exists even when nothing matches.
                SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS CNT FROM T_MPRESET_INFO WHERE CAMERA_ID = @camera AND (@id < 0 OR PRESET_ID = @id)");
                command.Parameters.AddWithValue("@camera", cameraID);
                command.Parameters.AddWithValue("@id", id);
                found = Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]) > 0;
            });
            return found;
        }

        /// <summary>
        /// カメラのプリセットを削除する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int DeletePresetInfo(int cameraID)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MPRESET_INFO WHERE CAMERA_ID = @camera");
                    command.Parameters.AddWithValue("@camera", cameraID);
                    // Deleting zero rows still returns 0.
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("PresetInfo.DeletePresetInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
