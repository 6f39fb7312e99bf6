/*
 * Reads camera groups from T_MCAMERA_GROUP, each with its screen-position cameras from
 * T_MCAMERA_GROUP_INFO. Both public methods go through the private Read method, where a negative
 * sequence means all groups. Read builds each CameraGroupModel and fills its CameraGroupData
 * ordered by AREA_NO. Camera names, channels and catalog names are joined in from T_MCAMERA.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// 運用画面のカメラグループ一覧（T_MCAMERA_GROUP と画面位置ごとのカメラ T_MCAMERA_GROUP_INFO）
    /// </summary>
    public class GroupList
    {
        /// <summary>
        /// カメラグループ一覧をカメラ付きで取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetGroupList(out Collection<CameraGroupModel> cameraGroup)
        {
            // Passing -1 makes the "@seq < 0" branch of the query true for every row, so all
            // groups are returned in CAMERA_GROUP_SEQ order.
            return this.Read(-1, out cameraGroup);
        }

        /// <summary>
        /// カメラグループを1件カメラ付きで取得する
        /// </summary>
        /// <returns>0:正常 1:該当なし -1:異常</returns>
        public int GetGroupInfo(int groupSeq, out CameraGroupModel cameraGroupModel)
        {
            Collection<CameraGroupModel> groups;
            // Read always assigns groups, even on failure, so it is safe to read groups.Count
            // here.
            int result = this.Read(groupSeq, out groups);
            cameraGroupModel = groups.Count > 0 ? groups[0] : null;
            // For example, a failed Read gives -1 with a null model; a successful read with no
            // match gives 1 with null; a successful read with a match gives 0 and the first group.
            return result != 0 ? result : (groups.Count > 0 ? 0 : 1);
        }

        private int Read(int groupSeq, out Collection<CameraGroupModel> cameraGroup)
        {
            Collection<CameraGroupModel> list = new Collection<CameraGroupModel>();
            cameraGroup = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // The single parameter covers both modes. A negative value selects every
                    // group, and any other value selects only the group with that exact sequence.
                    SQLiteCommand groups = new SQLiteCommand("SELECT CAMERA_GROUP_SEQ, GROUP_NAME, SCREEN_COUNT FROM T_MCAMERA_GROUP WHERE @seq < 0 OR CAMERA_GROUP_SEQ = @seq ORDER BY CAMERA_GROUP_SEQ");
                    groups.Parameters.AddWithValue("@seq", groupSeq);
                    foreach (DataRow row in connection.ExecLoadTable("T_MCAMERA_GROUP", groups).Tables[0].Rows)
                    {
                        CameraGroupModel group = new CameraGroupModel();
                        group.GroupSeq = Convert.ToInt32(row["CAMERA_GROUP_SEQ"]);
                        group.GroupName = Convert.ToString(row["GROUP_NAME"]);
                        group.ScreenCount = Convert.ToInt32(row["SCREEN_COUNT"]);
                        // With the LEFT JOIN, a slot whose camera has no T_MCAMERA row is still
                        // listed, with an empty name and catalog name and a channel of 0.
                        SQLiteCommand infos = new SQLiteCommand(
                            "SELECT I.AREA_NO, I.EQUIPMENT_ID, I.CAMERA_ID, IFNULL(C.CAMERA_NAME, '') AS CAMERA_NAME, IFNULL(C.CHANNEL_ID, 0) AS CHANNEL_ID, IFNULL(C.CATALOG_NAME, '') AS CATALOG_NAME " +
                            "FROM T_MCAMERA_GROUP_INFO I LEFT JOIN T_MCAMERA C ON C.CAMERA_ID = I.CAMERA_ID WHERE I.CAMERA_GROUP_SEQ = @group ORDER BY I.AREA_NO");
                        infos.Parameters.AddWithValue("@group", group.GroupSeq);
                        // One query is run per group on the same connection, inside the same
                        // delegate.
                        foreach (DataRow info in connection.ExecLoadTable("T_MCAMERA_GROUP_INFO", infos).Tables[0].Rows)
                        {
                            group.CameraGroupData.Add(new CameraGroupDataModel
                            {
                                GroupSeq = group.GroupSeq,
                                AreaNo = Convert.ToInt32(info["AREA_NO"]),
                                EquipmentId = Convert.ToInt32(info["EQUIPMENT_ID"]),
                                CameraId = Convert.ToInt32(info["CAMERA_ID"]),
                                CameraName = Convert.ToString(info["CAMERA_NAME"]),
                                ChannelId = Convert.ToInt32(info["CHANNEL_ID"]),
                                CatalogName = Convert.ToString(info["CATALOG_NAME"]),
                            });
                        }
                        list.Add(group);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("GroupList.Read", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
