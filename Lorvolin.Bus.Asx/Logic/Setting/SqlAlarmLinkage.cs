/*
 * Reads and writes alarm linkage rows in T_MALARM_LINKAGE, together with the camera group attached
 * to each row in T_MALARM_LINKAGE_GROUP, through a SQLiteDBConnection that the caller supplies.
 * Loading fills AlarmLinkageCollection. Adding and updating both go through Save, which writes
 * each model in that collection only after a query finds no other row with the same equipment,
 * camera, alarm type and user defined ID. Save reports its outcome in DataConfirmation and
 * DuplicationID. Deleting works from the separate AlarmLinkageSeqCollection of IDs, so callers
 * fill that collection, not the models, before calling DeleteAlarmSettingInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// アラーム連動設定のSQL（T_MALARM_LINKAGE と連動するカメラグループ T_MALARM_LINKAGE_GROUP）
    /// 同じ機器・カメラ・アラーム種別・ユーザー定義IDの連動は二つ登録できない。
    /// </summary>
    public class SqlAlarmLinkage : IDisposable
    {
        /// <summary>
        /// データ確認結果：正常
        /// </summary>
        private const int DATA_OK = 0;

        /// <summary>
        /// データ確認結果：重複あり（DuplicationID が重複先）
        /// </summary>
        private const int DATA_DUPLICATION = 2;

        /// <summary>
        /// 読み込んだ／書き込むアラーム連動
        /// </summary>
        public Collection<AlarmLinkageModel> AlarmLinkageCollection { get; set; } = new Collection<AlarmLinkageModel>();

        /// <summary>
        /// 削除するアラーム連動ID
        /// </summary>
        public Collection<int> AlarmLinkageSeqCollection { get; set; } = new Collection<int>();

        /// <summary>
        /// 追加・更新時のデータ確認結果（0:正常 2:重複あり）
        /// </summary>
        public int DataConfirmation { get; private set; }

        /// <summary>
        /// 重複していたアラーム連動ID
        /// </summary>
        public int DuplicationID { get; private set; }

        /// <summary>
        /// 全アラーム連動を読み込む
        /// </summary>
        public void GetAlarmLinkageSettingExecTrans(SQLiteDBConnection connection)
        {
            // The result is built in a new list and assigned at the end, so any previous
            // AlarmLinkageCollection is replaced, not appended to.
            Collection<AlarmLinkageModel> list = new Collection<AlarmLinkageModel>();
            SQLiteCommand command = new SQLiteCommand("SELECT ALARM_LINKAGE_ID, EQUIPMENT_ID, CAMERA_ID, ALARM_TYPE, IVMD_USER_DEFINED_ID FROM T_MALARM_LINKAGE ORDER BY ALARM_LINKAGE_ID");
            foreach (DataRow row in connection.ExecLoadTable("T_MALARM_LINKAGE", command).Tables[0].Rows)
            {
                AlarmLinkageModel model = new AlarmLinkageModel();
                model.AlarmLinkageID = Convert.ToInt32(row["ALARM_LINKAGE_ID"]);
                model.EquipmentID = Convert.ToInt32(row["EQUIPMENT_ID"]);
                model.CameraID = Convert.ToInt32(row["CAMERA_ID"]);
                model.AlarmType = Convert.ToInt32(row["ALARM_TYPE"]);
                model.IvmdUserDefinedId = Convert.ToInt32(row["IVMD_USER_DEFINED_ID"]);
                // One extra query runs for each linkage row to fetch its group rows in ascending
                // ORDER_NO.
                SQLiteCommand groups = new SQLiteCommand("SELECT CAMERA_GROUP_SEQ FROM T_MALARM_LINKAGE_GROUP WHERE ALARM_LINKAGE_ID = @id ORDER BY ORDER_NO");
                groups.Parameters.AddWithValue("@id", model.AlarmLinkageID);
                foreach (DataRow group in connection.ExecLoadTable("T_MALARM_LINKAGE_GROUP", groups).Tables[0].Rows)
                {
                    // Each group row overwrites GroupSeq, so when several rows exist the model
                    // keeps the one with the highest ORDER_NO. With no group rows, GroupSeq keeps
                    // the value the model was created with.
                    model.GroupSeq = Convert.ToInt32(group["CAMERA_GROUP_SEQ"]);
                }
                list.Add(model);
            }
            this.AlarmLinkageCollection = list;
        }

        /// <summary>
        /// AlarmLinkageCollection のアラーム連動を追加する
        /// </summary>
        public void AddAlarmLinkageSettingInfo(SQLiteDBConnection connection)
        {
            this.Save(connection, true);
        }

        /// <summary>
        /// AlarmLinkageCollection のアラーム連動を更新する
        /// </summary>
        public void UpdateAlarmLinkageSettingInfo(SQLiteDBConnection connection)
        {
            this.Save(connection, false);
        }

        /// <summary>
        /// AlarmLinkageSeqCollection のアラーム連動を削除する
        /// </summary>
        public void DeleteAlarmSettingInfo(SQLiteDBConnection connection)
        {
            foreach (int id in this.AlarmLinkageSeqCollection)
            {
                // Both statements run in one command with the same @id, group rows first and the
                // linkage row second. An ID that has no rows deletes nothing.
                SQLiteCommand command = new SQLiteCommand("DELETE FROM T_MALARM_LINKAGE_GROUP WHERE ALARM_LINKAGE_ID = @id; DELETE FROM T_MALARM_LINKAGE WHERE ALARM_LINKAGE_ID = @id");
                command.Parameters.AddWithValue("@id", id);
                connection.ExecCommand(command);
            }
        }

        private void Save(SQLiteDBConnection connection, bool add)
        {
            // Only DataConfirmation is reset here. DuplicationID keeps the ID from an earlier
            // duplicate until a new duplicate is found.
            this.DataConfirmation = DATA_OK;
            foreach (AlarmLinkageModel model in this.AlarmLinkageCollection)
            {
                // For an add, @id is bound as 0, so any existing row with the same four values
                // matches. For an update, the row's own ID is excluded, so saving a row unchanged
                // is not a duplicate. If the collection holds two new models with equal values,
                // the first is inserted and the second's check then finds it.
                SQLiteCommand duplicate = new SQLiteCommand(
                    "SELECT ALARM_LINKAGE_ID FROM T_MALARM_LINKAGE WHERE EQUIPMENT_ID = @equipment AND CAMERA_ID = @camera AND ALARM_TYPE = @type " +
                    "AND IVMD_USER_DEFINED_ID = @userDefined AND ALARM_LINKAGE_ID <> @id");
                SetParameters(duplicate, model, add);
                DataTable found = connection.ExecLoadTable("T_MALARM_LINKAGE", duplicate).Tables[0];
                if (found.Rows.Count > 0)
                {
                    this.DataConfirmation = DATA_DUPLICATION;
                    this.DuplicationID = Convert.ToInt32(found.Rows[0]["ALARM_LINKAGE_ID"]);
                    // Processing stops at the first duplicate. Models earlier in the collection
                    // have already been written, and the remaining models are not processed.
                    return;
                }

                SQLiteCommand command = add
                    ? new SQLiteCommand("INSERT INTO T_MALARM_LINKAGE (EQUIPMENT_ID, CAMERA_ID, ALARM_TYPE, IVMD_USER_DEFINED_ID) VALUES (@equipment, @camera, @type, @userDefined)")
                    : new SQLiteCommand("UPDATE T_MALARM_LINKAGE SET EQUIPMENT_ID = @equipment, CAMERA_ID = @camera, ALARM_TYPE = @type, IVMD_USER_DEFINED_ID = @userDefined WHERE ALARM_LINKAGE_ID = @id");
                SetParameters(command, model, add);
                connection.ExecCommand(command);
                if (add)
                {
                    // last_insert_rowid returns the rowid of the most recent insert on the
                    // connection. It is stored on the model so the group rows below, and the
                    // caller, use the newly assigned ID.
                    model.AlarmLinkageID = Convert.ToInt32(connection.ExecLoadTable("ID", new SQLiteCommand("SELECT last_insert_rowid() AS ID")).Tables[0].Rows[0]["ID"]);
                }

                // Existing group rows are removed on every save, so afterwards each linkage has at
                // most the one group row inserted below.
                SQLiteCommand clear = new SQLiteCommand("DELETE FROM T_MALARM_LINKAGE_GROUP WHERE ALARM_LINKAGE_ID = @id");
                clear.Parameters.AddWithValue("@id", model.AlarmLinkageID);
                connection.ExecCommand(clear);
                // A GroupSeq of 0 means no camera group, and the linkage is left with no group
                // rows.
                if (model.GroupSeq == 0)
                {
                    continue;
                }
                // The single group row always gets ORDER_NO 0.
                SQLiteCommand insert = new SQLiteCommand("INSERT INTO T_MALARM_LINKAGE_GROUP (ALARM_LINKAGE_ID, ORDER_NO, CAMERA_GROUP_SEQ) VALUES (@id, 0, @group)");
                insert.Parameters.AddWithValue("@id", model.AlarmLinkageID);
                insert.Parameters.AddWithValue("@group", model.GroupSeq);
                connection.ExecCommand(insert);
            }
        }

        private static void SetParameters(SQLiteCommand command, AlarmLinkageModel model, bool add)
        {
            // The same five parameters are bound for both the duplicate check and the write. The
            // INSERT text has no @id, so the 0 bound for an add only affects the duplicate check.
            command.Parameters.AddWithValue("@id", add ? 0 : model.AlarmLinkageID);
            command.Parameters.AddWithValue("@equipment", model.EquipmentID);
            command.Parameters.AddWithValue("@camera", model.CameraID);
            command.Parameters.AddWithValue("@type", model.AlarmType);
            command.Parameters.AddWithValue("@userDefined", model.IvmdUserDefinedId);
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
