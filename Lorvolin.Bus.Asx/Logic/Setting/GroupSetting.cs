/*
 * Manages camera groups and the camera assigned to each screen area of a group, in T_MCAMERA_GROUP
 * and T_MCAMERA_GROUP_INFO. GetGroupSetting loads every group with its area list. AddGroupSetting
 * and UpdateGroupSetting both go through Save, which writes the group row, takes the new key when
 * adding, and then replaces that group's area rows. The Confirm methods pass a reference query to
 * Used, which returns 1 if any given group is referenced. DeleteGroupSetting and Used have no
 * catch, so their exceptions reach the caller instead of becoming -1.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// カメラグループ設定（T_MCAMERA_GROUP と画面位置ごとのカメラ T_MCAMERA_GROUP_INFO）
    /// </summary>
    public class GroupSetting
    {
        /// <summary>
        /// グループ一覧を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetGroupSetting(out Collection<GroupSettingModel> groupData)
        {
            // The out collection is assigned before the query, so it is non-null even when -1 is
            // returned.
            Collection<GroupSettingModel> list = new Collection<GroupSettingModel>();
            groupData = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand groups = new SQLiteCommand("SELECT CAMERA_GROUP_SEQ, GROUP_NAME, SCREEN_COUNT FROM T_MCAMERA_GROUP ORDER BY CAMERA_GROUP_SEQ");
                    foreach (DataRow row in connection.ExecLoadTable("T_MCAMERA_GROUP", groups).Tables[0].Rows)
                    {
                        GroupSettingModel model = new GroupSettingModel();
                        model.CameraGroupSeq = Convert.ToInt32(row["CAMERA_GROUP_SEQ"]);
                        model.GroupName = Convert.ToString(row["GROUP_NAME"]);
                        model.ScreenCount = Convert.ToInt32(row["SCREEN_COUNT"]);
                        // A second query runs for each group to fetch its areas. Because of the
                        // LEFT JOIN, an area whose camera is missing from T_MCAMERA gets an empty
                        // CameraName.
                        SQLiteCommand infos = new SQLiteCommand(
                            "SELECT I.AREA_NO, I.EQUIPMENT_ID, I.CAMERA_ID, IFNULL(C.CAMERA_NAME, '') AS CAMERA_NAME " +
                            "FROM T_MCAMERA_GROUP_INFO I LEFT JOIN T_MCAMERA C ON C.CAMERA_ID = I.CAMERA_ID " +
                            "WHERE I.CAMERA_GROUP_SEQ = @seq ORDER BY I.AREA_NO");
                        infos.Parameters.AddWithValue("@seq", model.CameraGroupSeq);
                        foreach (DataRow info in connection.ExecLoadTable("T_MCAMERA_GROUP_INFO", infos).Tables[0].Rows)
                        {
                            model.SettingInfoCollection.Add(new GroupSettingInfoModel
                            {
                                AreaNo = Convert.ToInt32(info["AREA_NO"]),
                                EquipmentId = Convert.ToInt32(info["EQUIPMENT_ID"]),
                                CameraId = Convert.ToInt32(info["CAMERA_ID"]),
                                CameraName = Convert.ToString(info["CAMERA_NAME"]),
                            });
                        }
                        // A group is added only after its areas are loaded. If a failure occurs
                        // partway through, the list holds the earlier complete groups but not the
                        // one being read.
                        list.Add(model);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("GroupSetting.GetGroupSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// グループを追加する（CameraGroupSeq は採番される）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddGroupSetting(GroupSettingModel groupData)
        {
            // On success, groupData.CameraGroupSeq is overwritten with the key the database
            // assigned.
            return this.Save(groupData, true);
        }

        /// <summary>
        /// グループを更新する（画面位置ごとのカメラは置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateGroupSetting(GroupSettingModel groupData)
        {
            // CameraGroupSeq picks the row. If no group has that value, the UPDATE changes nothing
            // but the area rows are still rewritten under that value.
            return this.Save(groupData, false);
        }

        /// <summary>
        /// グループを削除する
        /// </summary>
        public void DeleteGroupSetting(Collection<int> cameraGroupSeq)
        {
            // Each group's area rows are deleted before its group row. An empty collection deletes
            // nothing.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (int seq in cameraGroupSeq)
                {
                    // Both statements share one @seq parameter and run as one command.
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MCAMERA_GROUP_INFO WHERE CAMERA_GROUP_SEQ = @seq; DELETE FROM T_MCAMERA_GROUP WHERE CAMERA_GROUP_SEQ = @seq");
                    command.Parameters.AddWithValue("@seq", seq);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// グループがシーケンスで使われているか
        /// </summary>
        /// <returns>0:未使用 1:使用中</returns>
        public int ConfirmSequenceUsage(Collection<int> cameraGroupSeq)
        {
            // Returns 1 if at least one of the given groups is referenced by any sequence entry,
            // and 0 for an empty collection.
            return this.Used("SELECT COUNT(*) AS CNT FROM T_MSEQUENCE_INFO WHERE CAMERA_GROUP_SEQ = @seq", cameraGroupSeq);
        }

        /// <summary>
        /// グループがユーザーのグループ範囲（T_MUSER.GROUP_PART_SEQ の T_MGROUP_PART）で使われているか
        /// </summary>
        /// <returns>0:未使用 1:使用中</returns>
        public int ConfirmUserUsage(Collection<int> cameraGroupSeq)
        {
            // A group counts as used when some user's GROUP_PART_SEQ points to a group part that
            // contains it.
            return this.Used("SELECT COUNT(*) AS CNT FROM T_MUSER U INNER JOIN T_MGROUP_PART P ON P.GROUP_PART_SEQ = U.GROUP_PART_SEQ WHERE P.CAMERA_GROUP_SEQ = @seq", cameraGroupSeq);
        }

        /// <summary>
        /// グループがアラーム連動（T_MALARM_LINKAGE_GROUP）で使われているか
        /// </summary>
        /// <returns>0:未使用 1:使用中</returns>
        public int ConfirmAlarmLinkageUsage(Collection<int> cameraGroupSeq)
        {
            return this.Used("SELECT COUNT(*) AS CNT FROM T_MALARM_LINKAGE_GROUP WHERE CAMERA_GROUP_SEQ = @seq", cameraGroupSeq);
        }

        /// <summary>
        /// グループがシステム設定の起動時グループ（START_GROUP_SEQ, START_GROUP_SEQ1～3）またはコントローラ番号設定（T_MCONTROLLER_GROUP）で使われているか
        /// </summary>
        /// <returns>0:未使用 1:使用中</returns>
        public int ConfirmSystemSettingUsage(Collection<int> cameraGroupSeq)
        {
            // A group is flagged if it appears in any of the four start-group columns of any row.
            int used = this.Used("SELECT COUNT(*) AS CNT FROM T_MSYSTEM_SETTING WHERE @seq IN (START_GROUP_SEQ, START_GROUP_SEQ1, START_GROUP_SEQ2, START_GROUP_SEQ3)", cameraGroupSeq);
            // The controller table is checked only when the first check found nothing. For
            // example, if the first query gives 0, the method returns the controller check's
            // result, and if it gives 1, it returns 1 immediately.
            return used == 1 ? used : this.Used("SELECT COUNT(*) AS CNT FROM T_MCONTROLLER_GROUP WHERE CAMERA_GROUP_SEQ = @seq", cameraGroupSeq);
        }

        /// <summary>
        /// グループが外部連携番号設定（T_MEXTERNAL_GROUP）で使われているか
        /// </summary>
        /// <returns>0:未使用 1:使用中</returns>
        public int ConfirmSystemSettingASE202Usage(Collection<int> cameraGroupSeq)
        {
            return this.Used("SELECT COUNT(*) AS CNT FROM T_MEXTERNAL_GROUP WHERE CAMERA_GROUP_SEQ = @seq", cameraGroupSeq);
        }

        /// <summary>
        /// Used starts at 0 and can only change to 1. The loop still checks every seq after a hit.
        /// COUNT(*) always yields one row, so reading Rows[0] is valid.
        /// </summary>
        private int Used(string sql, Collection<int> cameraGroupSeq)
        {
            int used = 0;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (int seq in cameraGroupSeq)
                {
                    SQLiteCommand command = new SQLiteCommand(sql);
                    command.Parameters.AddWithValue("@seq", seq);
                    if (Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]) > 0)
                    {
                        used = 1;
                    }
                }
            });
            return used;
        }

        /// <summary>
        /// Shared by Add and Update. The add flag picks INSERT or UPDATE, and everything after that
        /// runs the same way in one ExecTransCommand callback.
        /// </summary>
        private int Save(GroupSettingModel groupData, bool add)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command;
                    if (add)
                    {
                        // CAMERA_GROUP_SEQ is left out of the INSERT so the database assigns it.
                        command = new SQLiteCommand("INSERT INTO T_MCAMERA_GROUP (GROUP_NAME, SCREEN_COUNT) VALUES (@name, @count)");
                    }
                    else
                    {
                        command = new SQLiteCommand("UPDATE T_MCAMERA_GROUP SET GROUP_NAME = @name, SCREEN_COUNT = @count WHERE CAMERA_GROUP_SEQ = @seq");
                        command.Parameters.AddWithValue("@seq", groupData.CameraGroupSeq);
                    }
                    command.Parameters.AddWithValue("@name", groupData.GroupName ?? string.Empty);
                    command.Parameters.AddWithValue("@count", groupData.ScreenCount);
                    connection.ExecCommand(command);
                    if (add)
                    {
                        // last_insert_rowid() is read on the same connection right after the
                        // INSERT. The result is stored in groupData so that the area inserts
                        // below, and the caller, use the new key.
                        groupData.CameraGroupSeq = Convert.ToInt32(connection.ExecLoadTable("SEQ", new SQLiteCommand("SELECT last_insert_rowid() AS SEQ")).Tables[0].Rows[0]["SEQ"]);
                    }

                    // For an update, this removes the old areas so that the new collection fully
                    // replaces them. An empty SettingInfoCollection leaves the group with no
                    // areas.
                    SQLiteCommand clear = new SQLiteCommand("DELETE FROM T_MCAMERA_GROUP_INFO WHERE CAMERA_GROUP_SEQ = @seq");
                    clear.Parameters.AddWithValue("@seq", groupData.CameraGroupSeq);
                    connection.ExecCommand(clear);
                    foreach (GroupSettingInfoModel info in groupData.SettingInfoCollection)
                    {
                        SQLiteCommand insert = new SQLiteCommand("INSERT INTO T_MCAMERA_GROUP_INFO (CAMERA_GROUP_SEQ, AREA_NO, EQUIPMENT_ID, CAMERA_ID) VALUES (@seq, @area, @equipment, @camera)");
                        insert.Parameters.AddWithValue("@seq", groupData.CameraGroupSeq);
                        insert.Parameters.AddWithValue("@area", info.AreaNo);
                        insert.Parameters.AddWithValue("@equipment", info.EquipmentId);
                        insert.Parameters.AddWithValue("@camera", info.CameraId);
                        connection.ExecCommand(insert);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                // If the failure happened after a new key was read back, groupData.CameraGroupSeq
                // already holds that key even though -1 is returned.
                APLog.Print("GroupSetting.Save", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
