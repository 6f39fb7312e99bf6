/*
 * Stores fish-eye crop settings in T_MFISHEYE_CROP_INFO as one BinaryFormatter blob (SETTING) per
 * row, keyed by CAMERA_ID. Only CAMERA_ID is a real column; every other field lives inside the
 * serialized FishEyeCropInfoModel. Stored blobs therefore deserialize only while that type stays
 * compatible with the form they were written in. Each method passes its work to
 * SQLiteDBConnection.ExecTransCommand as a delegate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// 魚眼カメラの切り出し位置情報（カメラごと T_MFISHEYE_CROP_INFO、モデルを直列化して保持）
    /// </summary>
    public class FishEyeCropInfo
    {
        /// <summary>
        /// カメラの切り出し位置情報を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetFishEyeCropInfoList(int cameraID, out List<FishEyeCropInfoModel> fisheyeCropInfo)
        {
            // The out list is assigned first, so on failure the caller gets an empty or partly
            // filled list together with -1.
            List<FishEyeCropInfoModel> found = new List<FishEyeCropInfoModel>();
            fisheyeCropInfo = found;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT SETTING FROM T_MFISHEYE_CROP_INFO WHERE CAMERA_ID = @camera");
                    command.Parameters.AddWithValue("@camera", cameraID);
                    // The query can match several rows, which is why a list is returned; it is
                    // empty when the camera has no rows.
                    foreach (DataRow row in connection.ExecLoadTable("T_MFISHEYE_CROP_INFO", command).Tables[0].Rows)
                    {
                        // A SETTING that is not a byte array, such as NULL, fails this cast and
                        // the method returns -1.
                        using (MemoryStream stream = new MemoryStream((byte[])row["SETTING"]))
                        {
                            // The cast fails, and the method returns -1, if the blob deserializes
                            // to a type other than FishEyeCropInfoModel.
                            found.Add((FishEyeCropInfoModel)new BinaryFormatter().Deserialize(stream));
                        }
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("FishEyeCropInfo.GetFishEyeCropInfoList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 切り出し位置情報を保存する（カメラごとに置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetFishEyeCropInfoList(List<FishEyeCropInfoModel> fisheyeCropInfo)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    foreach (FishEyeCropInfoModel info in fisheyeCropInfo)
                    {
                        byte[] setting;
                        // The entire model object is serialized, including its CameraID, so it can
                        // be restored with GetFishEyeCropInfoList.
                        using (MemoryStream stream = new MemoryStream())
                        {
                            new BinaryFormatter().Serialize(stream, info);
                            setting = stream.ToArray();
                        }
                        // INSERT OR REPLACE replaces an existing row only when the insert
                        // conflicts with a uniqueness constraint on the table; otherwise it adds a
                        // new row.
                        SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO T_MFISHEYE_CROP_INFO (CAMERA_ID, SETTING) VALUES (@camera, @setting)");
                        command.Parameters.AddWithValue("@camera", info.CameraID);
                        command.Parameters.AddWithValue("@setting", setting);
                        connection.ExecCommand(command);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("FishEyeCropInfo.SetFishEyeCropInfoList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// カメラの切り出し位置情報が登録されているか
        /// </summary>
        public bool CheckFishEyeCropInfo(int cameraID)
        {
            bool found = false;
            // This method has no try/catch, so any database exception reaches the caller instead
            // of being logged and turned into a return code.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS CNT FROM T_MFISHEYE_CROP_INFO WHERE CAMERA_ID = @camera");
                command.Parameters.AddWithValue("@camera", cameraID);
                // COUNT(*) always yields exactly one row, so Rows[0] exists even when the camera
                // has no entries.
                found = Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]) > 0;
            });
            return found;
        }

        /// <summary>
        /// カメラの切り出し位置情報を削除する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int DeleteFishEyeCropInfo(int cameraID)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MFISHEYE_CROP_INFO WHERE CAMERA_ID = @camera");
                    command.Parameters.AddWithValue("@camera", cameraID);
                    // Deleting a camera that has no rows still returns 0.
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("FishEyeCropInfo.DeleteFishEyeCropInfo", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
