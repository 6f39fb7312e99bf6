/*
 * Groups the camera IDs stored in T_MPCMOR_SETTING into a SortedList keyed by camera, adding one
 * PCMORSettingModel per row with only CameraID set. The list comes back through the out parameter
 * with 0, or with -1 after the exception is logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// PC/MOR 情報（T_MPCMOR_SETTING）
    /// </summary>
    public class PCMORInfo
    {
        /// <summary>
        /// PC/MOR 設定をカメラごとに取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetPCMORInfoList(out SortedList<int, List<PCMORSettingModel>> pcMorList)
        {
            SortedList<int, List<PCMORSettingModel>> list = new SortedList<int, List<PCMORSettingModel>>();
            pcMorList = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Sorting by CAMERA_ID then ORDER_NO keeps each camera's list in ORDER_NO
                    // order; rows for cameras 3, 3, 5 give {3: two items, 5: one item}, and
                    // SortedList keeps keys ascending.
                    SQLiteCommand command = new SQLiteCommand("SELECT CAMERA_ID FROM T_MPCMOR_SETTING ORDER BY CAMERA_ID, ORDER_NO");
                    foreach (DataRow row in connection.ExecLoadTable("T_MPCMOR_SETTING", command).Tables[0].Rows)
                    {
                        int cameraId = Convert.ToInt32(row["CAMERA_ID"]);
                        // The first row for a camera creates its list; later rows append to it.
                        if (!list.ContainsKey(cameraId))
                        {
                            list.Add(cameraId, new List<PCMORSettingModel>());
                        }
                        list[cameraId].Add(new PCMORSettingModel { CameraID = cameraId });
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("PCMORInfo.GetPCMORInfoList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
