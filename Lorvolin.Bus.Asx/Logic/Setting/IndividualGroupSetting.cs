/*
 * Maintains per-user camera groups: a header row in T_MINDIVIDUAL_GROUP and, for each screen area,
 * a camera row in T_MINDIVIDUAL_GROUP_INFO keyed by CAMERA_GROUP_SEQ. Add and Update both go
 * through Save, which writes the header, takes the new sequence on add, then rewrites every info
 * row of the group. Reading joins the info rows with T_MCAMERA to fill in camera details, and
 * deleting removes the info rows together with their header. Methods returning int log errors
 * through APLog and return -1; DeleteIndividualGroupSetting lets exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 個別グループ設定（ユーザーごとのカメラグループ T_MINDIVIDUAL_GROUP と画面位置ごとのカメラ T_MINDIVIDUAL_GROUP_INFO）
    /// </summary>
    public class IndividualGroupSetting
    {
        /// <summary>
        /// 個別グループを追加する（CameraGroupSeq は採番される）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddIndividualGroupSetting(IndividualGroupSettingModel groupData)
        {
            // On success the generated sequence is written back into groupData.CameraGroupSeq, so
            // the caller can use it after this returns.
            return this.Save(groupData, true);
        }

        /// <summary>
        /// 個別グループを更新する（画面位置ごとのカメラは置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateIndividualGroupSetting(IndividualGroupSettingModel groupData)
        {
            // CameraGroupSeq selects the header to update; Save still deletes and inserts info
            // rows for that sequence even when the UPDATE matches no header row.
            return this.Save(groupData, false);
        }

        /// <summary>
        /// 個別グループの並び順を更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateIndividualGroupSettingOfListOfOrder(List<IndividualGroupSettingModel> groupsData)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Only LIST_OF_ORDER is touched: each group's Order value is written to the
                    // row with its CameraGroupSeq, and a sequence with no row is passed over by
                    // the UPDATE without error.
                    foreach (IndividualGroupSettingModel group in groupsData)
                    {
                        SQLiteCommand command = new SQLiteCommand("UPDATE T_MINDIVIDUAL_GROUP SET LIST_OF_ORDER = @order WHERE CAMERA_GROUP_SEQ = @seq");
                        command.Parameters.AddWithValue("@order", group.Order);
                        command.Parameters.AddWithValue("@seq", group.CameraGroupSeq);
                        connection.ExecCommand(command);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("IndividualGroupSetting.UpdateIndividualGroupSettingOfListOfOrder", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 個別グループを削除する
        /// </summary>
        public void DeleteIndividualGroupSetting(Collection<int> IndividualGroupSeqCol)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (int seq in IndividualGroupSeqCol)
                {
                    // One command carries both statements, and both use the same @seq, so the info
                    // rows and the header of each group go together. An empty collection runs
                    // nothing.
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MINDIVIDUAL_GROUP_INFO WHERE CAMERA_GROUP_SEQ = @seq; DELETE FROM T_MINDIVIDUAL_GROUP WHERE CAMERA_GROUP_SEQ = @seq");
                    command.Parameters.AddWithValue("@seq", seq);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// ユーザーの個別グループを並び順に取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetIndividualGroupListForUserSeq(int userSeq, out Collection<IndividualGroupModel> IndividualGroup)
        {
            Collection<IndividualGroupModel> list = new Collection<IndividualGroupModel>();
            // The out collection is assigned before the try, so a -1 result still returns a
            // non-null collection that may hold groups read before the failure.
            IndividualGroup = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // CAMERA_GROUP_SEQ breaks ties between groups with the same LIST_OF_ORDER, so
                    // their order is the same on every read.
                    SQLiteCommand groups = new SQLiteCommand("SELECT CAMERA_GROUP_SEQ, USER_SEQ, GROUP_NAME, GROUP_DETAIL, SCREEN_COUNT, LIST_OF_ORDER FROM T_MINDIVIDUAL_GROUP WHERE USER_SEQ = @user ORDER BY LIST_OF_ORDER, CAMERA_GROUP_SEQ");
                    groups.Parameters.AddWithValue("@user", userSeq);
                    foreach (DataRow row in connection.ExecLoadTable("T_MINDIVIDUAL_GROUP", groups).Tables[0].Rows)
                    {
                        IndividualGroupModel group = new IndividualGroupModel();
                        group.GroupSeq = Convert.ToInt32(row["CAMERA_GROUP_SEQ"]);
                        group.UserSeq = Convert.ToInt32(row["USER_SEQ"]);
                        group.GroupName = Convert.ToString(row["GROUP_NAME"]);
                        group.GroupDetail = Convert.ToString(row["GROUP_DETAIL"]);
                        group.ScreenCount = Convert.ToInt32(row["SCREEN_COUNT"]);
                        group.Order = Convert.ToInt32(row["LIST_OF_ORDER"]);
                        // LEFT JOIN keeps info rows whose camera is missing from T_MCAMERA, and
                        // IFNULL then gives them an empty name and catalog and channel 0. One such
                        // query runs per group, each sorted by area number.
                        SQLiteCommand infos = new SQLiteCommand(
                            "SELECT I.AREA_NO, I.EQUIPMENT_ID, I.CAMERA_ID, IFNULL(C.CAMERA_NAME, '') AS CAMERA_NAME, IFNULL(C.CHANNEL_ID, 0) AS CHANNEL_ID, IFNULL(C.CATALOG_NAME, '') AS CATALOG_NAME " +
                            "FROM T_MINDIVIDUAL_GROUP_INFO I LEFT JOIN T_MCAMERA C ON C.CAMERA_ID = I.CAMERA_ID WHERE I.CAMERA_GROUP_SEQ = @seq ORDER BY I.AREA_NO");
                        infos.Parameters.AddWithValue("@seq", group.GroupSeq);
                        foreach (DataRow info in connection.ExecLoadTable("T_MINDIVIDUAL_GROUP_INFO", infos).Tables[0].Rows)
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
                APLog.Print("IndividualGroupSetting.GetIndividualGroupListForUserSeq", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        private int Save(IndividualGroupSettingModel groupData, bool add)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command;
                    if (add)
                    {
                        // CameraGroupSeq is not in the column list on add; the value is taken
                        // afterwards from last_insert_rowid().
                        command = new SQLiteCommand("INSERT INTO T_MINDIVIDUAL_GROUP (USER_SEQ, GROUP_NAME, GROUP_DETAIL, SCREEN_COUNT, LIST_OF_ORDER) VALUES (@user, @name, @detail, @count, @order)");
                    }
                    else
                    {
                        command = new SQLiteCommand("UPDATE T_MINDIVIDUAL_GROUP SET USER_SEQ = @user, GROUP_NAME = @name, GROUP_DETAIL = @detail, SCREEN_COUNT = @count, LIST_OF_ORDER = @order WHERE CAMERA_GROUP_SEQ = @seq");
                        command.Parameters.AddWithValue("@seq", groupData.CameraGroupSeq);
                    }
                    command.Parameters.AddWithValue("@user", groupData.UserSeq);
                    command.Parameters.AddWithValue("@name", groupData.GroupName ?? string.Empty);
                    command.Parameters.AddWithValue("@detail", groupData.GroupDetail ?? string.Empty);
                    command.Parameters.AddWithValue("@count", groupData.ScreenCount);
                    command.Parameters.AddWithValue("@order", groupData.Order);
                    connection.ExecCommand(command);
                    if (add)
                    {
                        // last_insert_rowid() is read on the same connection right after the
                        // INSERT, so it returns the rowid of the header just added; the info rows
                        // below are written with this value.
                        groupData.CameraGroupSeq = Convert.ToInt32(connection.ExecLoadTable("SEQ", new SQLiteCommand("SELECT last_insert_rowid() AS SEQ")).Tables[0].Rows[0]["SEQ"]);
                    }

                    // Clearing first makes the info rows match SettingInfoCollection exactly; on
                    // add it finds nothing to delete. An empty collection leaves the group with no
                    // info rows.
                    SQLiteCommand clear = new SQLiteCommand("DELETE FROM T_MINDIVIDUAL_GROUP_INFO WHERE CAMERA_GROUP_SEQ = @seq");
                    clear.Parameters.AddWithValue("@seq", groupData.CameraGroupSeq);
                    connection.ExecCommand(clear);
                    foreach (GroupSettingInfoModel info in groupData.SettingInfoCollection)
                    {
                        SQLiteCommand insert = new SQLiteCommand("INSERT INTO T_MINDIVIDUAL_GROUP_INFO (CAMERA_GROUP_SEQ, AREA_NO, EQUIPMENT_ID, CAMERA_ID) VALUES (@seq, @area, @equipment, @camera)");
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
                APLog.Print("IndividualGroupSetting.Save", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
