/*
 * Reads and writes camera-group sequences: each row of T_MSEQUENCE_GRP owns ordered steps in
 * T_MSEQUENCE_INFO, and each step points at a camera group. GetSequenceList loads every sequence
 * and then queries its steps one sequence at a time. AddSequenceInfo and UpdateSequenceInfo share
 * Save, which writes the group row and then replaces all of its steps. The Confirm methods share
 * Used to look for references in other setting tables, and GetSequenceSettingGroupList filters the
 * groups from GroupSetting by screen count. GetSequenceList and Save log failures and return -1,
 * while DeleteSequenceInfo and Used let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// シーケンス設定（T_MSEQUENCE_GRP と順番ごとのカメラグループ T_MSEQUENCE_INFO）
    /// </summary>
    public class SequenceSetting
    {
        /// <summary>
        /// シーケンス一覧を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetSequenceList(out Collection<SequenceSettingModel> sequenceList)
        {
            // The out collection is assigned before the query runs, so a failure still leaves the
            // caller a non-null, possibly partly filled, collection.
            Collection<SequenceSettingModel> list = new Collection<SequenceSettingModel>();
            sequenceList = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand sequences = new SQLiteCommand("SELECT SEQUENCE_SEQ, SEQUENCE_NAME, SEQUENCE_DETAIL FROM T_MSEQUENCE_GRP ORDER BY SEQUENCE_SEQ");
                    foreach (DataRow row in connection.ExecLoadTable("T_MSEQUENCE_GRP", sequences).Tables[0].Rows)
                    {
                        SequenceSettingModel model = new SequenceSettingModel();
                        model.SequenceSeq = Convert.ToInt32(row["SEQUENCE_SEQ"]);
                        model.SequenceName = Convert.ToString(row["SEQUENCE_NAME"]);
                        model.SequenceDetail = Convert.ToString(row["SEQUENCE_DETAIL"]);
                        // One step query runs per sequence, inside the same delegate. The LEFT
                        // JOIN keeps steps whose camera group no longer exists, reporting an empty
                        // group name and a screen count of 0.
                        SQLiteCommand steps = new SQLiteCommand(
                            "SELECT I.ORDER_SEQ, I.CAMERA_GROUP_SEQ, IFNULL(G.GROUP_NAME, '') AS GROUP_NAME, IFNULL(G.SCREEN_COUNT, 0) AS SCREEN_COUNT " +
                            "FROM T_MSEQUENCE_INFO I LEFT JOIN T_MCAMERA_GROUP G ON G.CAMERA_GROUP_SEQ = I.CAMERA_GROUP_SEQ " +
                            "WHERE I.SEQUENCE_SEQ = @seq ORDER BY I.ORDER_SEQ");
                        steps.Parameters.AddWithValue("@seq", model.SequenceSeq);
                        // A NULL ORDER_SEQ or CAMERA_GROUP_SEQ makes Convert.ToInt32 throw, ending
                        // the read with -1.
                        foreach (DataRow step in connection.ExecLoadTable("T_MSEQUENCE_INFO", steps).Tables[0].Rows)
                        {
                            model.ColSequenceSetting.Add(new SequenceSettingInfoModel
                            {
                                OrderSeq = Convert.ToInt32(step["ORDER_SEQ"]),
                                CameraGroupSeq = Convert.ToInt32(step["CAMERA_GROUP_SEQ"]),
                                GroupName = Convert.ToString(step["GROUP_NAME"]),
                                ScreenCount = Convert.ToInt32(step["SCREEN_COUNT"]),
                            });
                        }
                        // The model is added only after all of its steps are loaded, so a sequence
                        // whose step read fails is left out of the list.
                        list.Add(model);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("SequenceSetting.GetSequenceList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// シーケンスを追加する（SequenceSeq は採番される）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int AddSequenceInfo(SequenceSettingModel sequenceData)
        {
            // Any SequenceSeq already set on the model is ignored and overwritten with the new
            // number.
            return this.Save(sequenceData, true);
        }

        /// <summary>
        /// シーケンスを更新する（順番ごとのカメラグループは置き換える）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateSequenceInfo(SequenceSettingModel sequenceData)
        {
            // The model's SequenceSeq picks the row to update; every step of that sequence is then
            // replaced by ColSequenceSetting.
            return this.Save(sequenceData, false);
        }

        /// <summary>
        /// シーケンスを削除する
        /// </summary>
        public void DeleteSequenceInfo(Collection<SequenceSettingModel> sequenceData)
        {
            // No try/catch is used here, so a database error reaches the caller instead of
            // becoming -1.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (SequenceSettingModel model in sequenceData)
                {
                    // The steps are deleted before their group row. An unknown SequenceSeq deletes
                    // nothing and raises no error.
                    SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MSEQUENCE_INFO WHERE SEQUENCE_SEQ = @seq; DELETE FROM T_MSEQUENCE_GRP WHERE SEQUENCE_SEQ = @seq");
                    command.Parameters.AddWithValue("@seq", model.SequenceSeq);
                    connection.ExecCommand(command);
                }
            });
        }

        /// <summary>
        /// 画面分割数が screenCount のカメラグループ一覧を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetSequenceSettingGroupList(SettingScreenCount screenCount, out Collection<GroupSettingModel> groupList)
        {
            Collection<GroupSettingModel> all;
            Collection<GroupSettingModel> list = new Collection<GroupSettingModel>();
            groupList = list;
            // The result code from GetGroupSetting is passed through unchanged; the filtering
            // itself cannot fail.
            int result = new GroupSetting().GetGroupSetting(out all);
            foreach (GroupSettingModel group in all)
            {
                // Only exact matches are kept: with screenCount cast to 4, a group with
                // ScreenCount 9 is skipped.
                if (group.ScreenCount == (int)screenCount)
                {
                    list.Add(group);
                }
            }
            return result;
        }

        /// <summary>
        /// シーケンスがシステム設定の起動時シーケンス（START_SEQUENCE_SEQ, START_SEQUENCE_SEQ1～3）で使われているか
        /// </summary>
        /// <returns>0:未使用 1:使用中</returns>
        public int ConfirmSystemSettingSequenceInfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            // The check matches any system-setting row in which any of the four start-sequence
            // columns equals the sequence number.
            return this.Used("SELECT COUNT(*) AS CNT FROM T_MSYSTEM_SETTING WHERE @seq IN (START_SEQUENCE_SEQ, START_SEQUENCE_SEQ1, START_SEQUENCE_SEQ2, START_SEQUENCE_SEQ3)", sequenceData);
        }

        /// <summary>
        /// シーケンスがコントローラ番号設定（T_MCONTROLLER_SEQUENCE）で使われているか
        /// </summary>
        /// <returns>0:未使用 1:使用中</returns>
        public int ConfirmSystemSettingSequenceASE201InfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            return this.Used("SELECT COUNT(*) AS CNT FROM T_MCONTROLLER_SEQUENCE WHERE SEQUENCE_SEQ = @seq", sequenceData);
        }

        /// <summary>
        /// シーケンスが外部連携番号設定（T_MEXTERNAL_SEQUENCE）で使われているか
        /// </summary>
        /// <returns>0:未使用 1:使用中</returns>
        public int ConfirmSystemSettingSequenceASE202InfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            return this.Used("SELECT COUNT(*) AS CNT FROM T_MEXTERNAL_SEQUENCE WHERE SEQUENCE_SEQ = @seq", sequenceData);
        }

        /// <summary>
        /// Returns 1 if at least one sequence in the collection is referenced by the query, and 0
        /// for an empty collection. The loop does not stop at the first hit, so every sequence is
        /// queried. Exceptions are not caught.
        /// </summary>
        private int Used(string sql, Collection<SequenceSettingModel> sequenceData)
        {
            int used = 0;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (SequenceSettingModel model in sequenceData)
                {
                    SQLiteCommand command = new SQLiteCommand(sql);
                    command.Parameters.AddWithValue("@seq", model.SequenceSeq);
                    // COUNT(*) always yields exactly one row, so reading row 0 is valid even when
                    // nothing matches.
                    if (Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]) > 0)
                    {
                        used = 1;
                    }
                }
            });
            return used;
        }

        private int Save(SequenceSettingModel sequenceData, bool add)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command;
                    if (add)
                    {
                        // The insert gives no SEQUENCE_SEQ, so the database assigns the number
                        // that is read back below.
                        command = new SQLiteCommand("INSERT INTO T_MSEQUENCE_GRP (SEQUENCE_NAME, SEQUENCE_DETAIL) VALUES (@name, @detail)");
                    }
                    else
                    {
                        // An update for a SequenceSeq with no row changes no group row, but the
                        // step rows below are still written under that number.
                        command = new SQLiteCommand("UPDATE T_MSEQUENCE_GRP SET SEQUENCE_NAME = @name, SEQUENCE_DETAIL = @detail WHERE SEQUENCE_SEQ = @seq");
                        command.Parameters.AddWithValue("@seq", sequenceData.SequenceSeq);
                    }
                    command.Parameters.AddWithValue("@name", sequenceData.SequenceName ?? string.Empty);
                    command.Parameters.AddWithValue("@detail", sequenceData.SequenceDetail ?? string.Empty);
                    connection.ExecCommand(command);
                    if (add)
                    {
                        // last_insert_rowid is read on the same connection right after the insert,
                        // and the rowid is taken as the new sequence number. Writing it back into
                        // sequenceData lets the caller see the number, and the step inserts below
                        // use it.
                        sequenceData.SequenceSeq = Convert.ToInt32(connection.ExecLoadTable("SEQ", new SQLiteCommand("SELECT last_insert_rowid() AS SEQ")).Tables[0].Rows[0]["SEQ"]);
                    }

                    // For an add this deletes nothing; for an update it removes the old steps, so
                    // steps missing from the model disappear.
                    SQLiteCommand clear = new SQLiteCommand("DELETE FROM T_MSEQUENCE_INFO WHERE SEQUENCE_SEQ = @seq");
                    clear.Parameters.AddWithValue("@seq", sequenceData.SequenceSeq);
                    connection.ExecCommand(clear);
                    foreach (SequenceSettingInfoModel step in sequenceData.ColSequenceSetting)
                    {
                        // OrderSeq is stored as given and not renumbered, so the order shown by
                        // GetSequenceList is whatever order the caller assigned.
                        SQLiteCommand insert = new SQLiteCommand("INSERT INTO T_MSEQUENCE_INFO (SEQUENCE_SEQ, ORDER_SEQ, CAMERA_GROUP_SEQ) VALUES (@seq, @order, @group)");
                        insert.Parameters.AddWithValue("@seq", sequenceData.SequenceSeq);
                        insert.Parameters.AddWithValue("@order", step.OrderSeq);
                        insert.Parameters.AddWithValue("@group", step.CameraGroupSeq);
                        connection.ExecCommand(insert);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("SequenceSetting.Save", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
