/*
 * Reads and writes two SQLite tables: T_MCROPPING_INFO lists the cameras of each cropping type,
 * and T_MCROPPING_RESOLUTION holds a cropping type per camera. Each method runs its statements in
 * a delegate passed to SQLiteDBConnection.ExecTransCommand, which hands it the connection, and
 * binds values as named SQLite parameters. The getter and both setters catch exceptions, log them
 * through APLog and return -1. JudgeAndGetCroppingType has no catch, so its exceptions reach the
 * caller.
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
    /// 切り出し（クロッピング）情報：切り出し種別ごとのカメラ（T_MCROPPING_INFO）とカメラの現在の切り出し種別（T_MCROPPING_RESOLUTION）
    /// </summary>
    public class CroppingInfo
    {
        /// <summary>
        /// 切り出し種別 croppingType のカメラを取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetCroppingSettingInfoList(out List<CroppingInfoModel> croppingSettingInfo, short croppingType)
        {
            // The out parameter is assigned before the query and the delegate fills the same list
            // through the local, because out parameters cannot be captured by an anonymous method;
            // on -1 the caller gets whatever rows were added before the exception, possibly none.
            List<CroppingInfoModel> found = new List<CroppingInfoModel>();
            croppingSettingInfo = found;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT CAMERA_ID FROM T_MCROPPING_INFO WHERE CROPPING_TYPE = @type ORDER BY CAMERA_ID");
                    command.Parameters.AddWithValue("@type", croppingType);
                    foreach (DataRow row in connection.ExecLoadTable("T_MCROPPING_INFO", command).Tables[0].Rows)
                    {
                        // Rows arrive in CAMERA_ID order; CroppingType echoes the requested value
                        // because only CAMERA_ID is selected.
                        found.Add(new CroppingInfoModel { CameraID = Convert.ToInt32(row["CAMERA_ID"]), CroppingType = croppingType });
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("CroppingInfo.GetCroppingSettingInfoList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 切り出し情報を保存する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetCroppingSettingInfoList(List<CroppingInfoModel> croppingSettingInfo)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Every entry is written inside the one ExecTransCommand call; an empty list
                    // writes nothing and still returns 0.
                    foreach (CroppingInfoModel info in croppingSettingInfo)
                    {
                        // INSERT OR REPLACE makes a row that would break a unique constraint
                        // replace the existing one instead of failing.
                        SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO T_MCROPPING_INFO (CAMERA_ID, CROPPING_TYPE) VALUES (@camera, @type)");
                        command.Parameters.AddWithValue("@camera", info.CameraID);
                        command.Parameters.AddWithValue("@type", info.CroppingType);
                        connection.ExecCommand(command);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("CroppingInfo.SetCroppingSettingInfoList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// カメラの切り出し種別を保存する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetCroppingType(CroppingResolutionModel croppingResolutionInfo)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Same upsert as the list setter, but for a single camera's current cropping
                    // type.
                    SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO T_MCROPPING_RESOLUTION (CAMERA_ID, CROPPING_TYPE) VALUES (@camera, @type)");
                    command.Parameters.AddWithValue("@camera", croppingResolutionInfo.CameraID);
                    command.Parameters.AddWithValue("@type", croppingResolutionInfo.CroppingType);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("CroppingInfo.SetCroppingType", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// カメラの切り出し種別を取得する
        /// </summary>
        /// <returns>true:登録あり</returns>
        public bool JudgeAndGetCroppingType(int cameraId, out int croppingType)
        {
            // Locals carry the result out of the delegate because out parameters cannot be used in
            // an anonymous method.
            int type = 0;
            bool found = false;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT CROPPING_TYPE FROM T_MCROPPING_RESOLUTION WHERE CAMERA_ID = @camera");
                command.Parameters.AddWithValue("@camera", cameraId);
                DataRowCollection rows = connection.ExecLoadTable("T_MCROPPING_RESOLUTION", command).Tables[0].Rows;
                // Only the first row is read. With no row, croppingType is 0 and the method
                // returns false, so check the return value before trusting a 0.
                if (rows.Count > 0)
                {
                    type = Convert.ToInt32(rows[0]["CROPPING_TYPE"]);
                    found = true;
                }
            });
            croppingType = type;
            return found;
        }
    }
}
