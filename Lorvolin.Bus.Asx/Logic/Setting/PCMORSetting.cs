/*
 * Reads, replaces and deletes the T_MPCMOR_SETTING rows that are keyed by camera ID. Each
 * operation runs its SQL inside one SQLiteDBConnection.ExecTransCommand delegate. Every public
 * method returns 0 on success; if an exception escapes the delegate, the method logs it through
 * APLog and returns -1 instead of throwing. SetPCMORSettingData touches only the cameras in its
 * list, and each camera's list position becomes the ORDER_NO that GetPCMORSettingData later sorts
 * by.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// ネットワーク設定：PC/MOR（カメラごと T_MPCMOR_SETTING）
    /// </summary>
    public class PCMORSetting
    {
        /// <summary>
        /// カメラの PC/MOR 設定を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetPCMORSettingData(out List<PCMORSettingModel> pcMORsetting, int cameraID)
        {
            // The out list is assigned before the query runs, so on failure the caller still gets
            // a non-null list holding any rows added before the exception.
            List<PCMORSettingModel> list = new List<PCMORSettingModel>();
            pcMORsetting = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Only CAMERA_ID is read, so each returned model carries just the camera ID,
                    // and ORDER_NO decides only the order of the list.
                    SQLiteCommand command = new SQLiteCommand("SELECT CAMERA_ID FROM T_MPCMOR_SETTING WHERE CAMERA_ID = @id ORDER BY ORDER_NO");
                    command.Parameters.AddWithValue("@id", cameraID);
                    foreach (DataRow row in connection.ExecLoadTable("T_MPCMOR_SETTING", command).Tables[0].Rows)
                    {
                        // A NULL CAMERA_ID makes Convert.ToInt32 throw, which ends the read and
                        // makes the method return -1.
                        list.Add(new PCMORSettingModel { CameraID = Convert.ToInt32(row["CAMERA_ID"]) });
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("PCMORSetting.GetPCMORSettingData", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// PC/MOR 設定を保存する（一覧に含まれるカメラの設定を置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetPCMORSettingData(List<PCMORSettingModel> pcMORsetting)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // All deletes run before any insert, so a camera listed twice keeps both of
                    // its new rows; deleting between inserts would wipe the first one. Cameras
                    // absent from the list keep their existing rows.
                    foreach (PCMORSettingModel item in pcMORsetting)
                    {
                        SQLiteCommand clear = new SQLiteCommand("DELETE FROM T_MPCMOR_SETTING WHERE CAMERA_ID = @id");
                        clear.Parameters.AddWithValue("@id", item.CameraID);
                        connection.ExecCommand(clear);
                    }
                    for (int i = 0; i < pcMORsetting.Count; i++)
                    {
                        SQLiteCommand insert = new SQLiteCommand("INSERT INTO T_MPCMOR_SETTING (CAMERA_ID, ORDER_NO) VALUES (@id, @order)");
                        insert.Parameters.AddWithValue("@id", pcMORsetting[i].CameraID);
                        // ORDER_NO is the index in the whole list, not per camera: for the list
                        // [camera 5, camera 9], the rows written are (5, 0) and (9, 1).
                        insert.Parameters.AddWithValue("@order", i);
                        connection.ExecCommand(insert);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("PCMORSetting.SetPCMORSettingData", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// カメラの PC/MOR 設定を削除する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int DeletePCMORSettingData(int cameraId)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MPCMOR_SETTING WHERE CAMERA_ID = @id");
                    command.Parameters.AddWithValue("@id", cameraId);
                    // Deleting a camera that has no rows is not an error, and the method still
                    // returns 0.
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("PCMORSetting.DeletePCMORSettingData", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
