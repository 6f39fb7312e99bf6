/*
 * Reads and writes the EX device record in T_MEX_DEVICE and the linkage rows in
 * T_MEX_DEVICE_LINKAGE, running each operation's SQL inside one delegate passed to
 * SQLiteDBConnection.ExecTransCommand. Device settings are stored as plain columns. Each linkage
 * model is stored whole as a BinaryFormatter blob in SETTING, next to EQUIPMENT_ID, CATEGORY_ID
 * and a LINKAGE_KEY built from camera and alarm type for duplicate checks. The Get and Set methods
 * catch exceptions, log them through APLog and return -1, while the delete methods let exceptions
 * reach the caller. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// EX装置設定（T_MEX_DEVICE）と EX連携（T_MEX_DEVICE_LINKAGE：機器・カメラ・カテゴリ・アラーム種別が鍵、連携内容は直列化して保持）
    /// </summary>
    public class ExDeviceSetting
    {
        /// <summary>データ確認結果：重複あり（duplicationID が重複先）</summary>
        private const int DATA_DUPLICATION = 2;

        /// <summary>
        /// EX装置設定を取得する（未登録なら既定値）
        /// </summary>
        /// <returns>0:正常 1:未登録 -1:異常</returns>
        public int GetExDeviceSetting(out ExDeviceSettingModel.ExDeviceSetting ExDeviceInfo)
        {
            // The out parameter is assigned before the try, so callers always receive an object,
            // left with default values when no row is found.
            ExDeviceSettingModel.ExDeviceSetting info = new ExDeviceSettingModel.ExDeviceSetting();
            ExDeviceInfo = info;
            // Stays 1 unless the query returns a row, so an empty table yields 1 with a
            // default-valued setting.
            int result = 1;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // Only the row with the lowest EX_DEVICE_ID is read; LIMIT 1 ignores any
                    // others.
                    SQLiteCommand command = new SQLiteCommand("SELECT EX_DEVICE_ID, EX_DEVICE_USED, EX_DEVICE_TYPE, IP_ADDRESS, PORT_NO FROM T_MEX_DEVICE ORDER BY EX_DEVICE_ID LIMIT 1");
                    DataRowCollection rows = connection.ExecLoadTable("T_MEX_DEVICE", command).Tables[0].Rows;
                    if (rows.Count > 0)
                    {
                        info.ExDeviceID = Convert.ToInt32(rows[0]["EX_DEVICE_ID"]);
                        // Any non-zero stored value counts as used, matching the 1 or 0 written by
                        // SetExDeviceSetting.
                        info.ExDeviceUsed = Convert.ToInt32(rows[0]["EX_DEVICE_USED"]) != 0;
                        info.ExDeviceType = Convert.ToInt32(rows[0]["EX_DEVICE_TYPE"]);
                        info.IPAddress = Convert.ToString(rows[0]["IP_ADDRESS"]);
                        info.PortNo = Convert.ToInt32(rows[0]["PORT_NO"]);
                        result = 0;
                    }
                });
                return result;
            }
            catch (Exception ex)
            {
                APLog.Print("ExDeviceSetting.GetExDeviceSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// EX装置設定を登録・更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetExDeviceSetting(ExDeviceSettingModel.ExDeviceSetting ExDeviceInfo)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // INSERT OR REPLACE makes this both insert and update: a row that conflicts on
                    // a primary or unique key is deleted and replaced instead of failing.
                    SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO T_MEX_DEVICE (EX_DEVICE_ID, EX_DEVICE_USED, EX_DEVICE_TYPE, IP_ADDRESS, PORT_NO) VALUES (@id, @used, @type, @ip, @port)");
                    command.Parameters.AddWithValue("@id", ExDeviceInfo.ExDeviceID);
                    command.Parameters.AddWithValue("@used", ExDeviceInfo.ExDeviceUsed ? 1 : 0);
                    command.Parameters.AddWithValue("@type", ExDeviceInfo.ExDeviceType);
                    // A null address is stored as an empty string, so a later read returns ""
                    // rather than null.
                    command.Parameters.AddWithValue("@ip", ExDeviceInfo.IPAddress ?? string.Empty);
                    command.Parameters.AddWithValue("@port", ExDeviceInfo.PortNo);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ExDeviceSetting.SetExDeviceSetting", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// EX連携の一覧を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetExDeviceLinkage(out List<ExDeviceLinkageModel> exDeviceLinkageInfo)
        {
            List<ExDeviceLinkageModel> list = new List<ExDeviceLinkageModel>();
            // The out list is the same object that is filled inside the transaction, so after a
            // failure the caller gets -1 together with any rows added before the exception.
            exDeviceLinkageInfo = list;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT LINKAGE_ID, SETTING FROM T_MEX_DEVICE_LINKAGE ORDER BY LINKAGE_ID");
                    foreach (DataRow row in connection.ExecLoadTable("T_MEX_DEVICE_LINKAGE", command).Tables[0].Rows)
                    {
                        // SETTING must hold a byte array; a null or other value fails the cast,
                        // and the whole call returns -1.
                        using (MemoryStream stream = new MemoryStream((byte[])row["SETTING"]))
                        {
                            ExDeviceLinkageModel model = (ExDeviceLinkageModel)new BinaryFormatter().Deserialize(stream);
                            // The LINKAGE_ID column overwrites the ID stored inside the blob. For
                            // inserted rows, the blob holds the ID the model had when
                            // SetExDeviceLinkage serialized it, so the column value is what
                            // callers get back.
                            model.ExDeviceLinkageID = Convert.ToInt32(row["LINKAGE_ID"]);
                            list.Add(model);
                        }
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("ExDeviceSetting.GetExDeviceLinkage", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// EX連携を登録（updateFlg が true なら ExDeviceLinkageID の連携を更新）する。
        /// 同じ機器・カメラ・カテゴリ・アラーム種別の連携が他にあれば登録せず、その ID を duplicationID に返す。
        /// </summary>
        /// <returns>0:正常 2:重複あり -1:異常</returns>
        public int SetExDeviceLinkage(ExDeviceLinkageModel exDeviceLinkageInfo, bool updateFlg, ref int duplicationID)
        {
            int result = 0;
            // A local copy is needed because a ref parameter cannot be captured by the anonymous
            // delegate. It is written back only after the transaction returns without throwing.
            int duplication = duplicationID;
            try
            {
                byte[] setting;
                using (MemoryStream stream = new MemoryStream())
                {
                    // The whole model, including its current ExDeviceLinkageID, is serialized
                    // before the transaction opens. A serialization failure therefore returns -1
                    // without touching the database.
                    new BinaryFormatter().Serialize(stream, exDeviceLinkageInfo);
                    setting = stream.ToArray();
                }
                // For example, CameraID 3 and AlarmType 5 give "3:5". Together with EQUIPMENT_ID
                // and CATEGORY_ID, this forms the uniqueness key checked below.
                string key = exDeviceLinkageInfo.CameraID + ":" + exDeviceLinkageInfo.AlarmType;
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand find = new SQLiteCommand("SELECT LINKAGE_ID FROM T_MEX_DEVICE_LINKAGE WHERE EQUIPMENT_ID = @equipment AND CATEGORY_ID = @category AND LINKAGE_KEY = @key AND LINKAGE_ID <> @id");
                    find.Parameters.AddWithValue("@equipment", exDeviceLinkageInfo.EquipmentID);
                    find.Parameters.AddWithValue("@category", exDeviceLinkageInfo.Category);
                    find.Parameters.AddWithValue("@key", key);
                    // When updating, the row being edited is excluded so that it does not count as
                    // its own duplicate. When inserting, -1 is passed, so any matching row with
                    // another ID counts.
                    find.Parameters.AddWithValue("@id", updateFlg ? exDeviceLinkageInfo.ExDeviceLinkageID : -1);
                    DataRowCollection rows = connection.ExecLoadTable("T_MEX_DEVICE_LINKAGE", find).Tables[0].Rows;
                    if (rows.Count > 0)
                    {
                        result = DATA_DUPLICATION;
                        duplication = Convert.ToInt32(rows[0]["LINKAGE_ID"]);
                        // Leaves only the delegate, skipping the insert or update. The method then
                        // returns 2, with duplicationID set to the first matching row.
                        return;
                    }
                    // UPDATE keeps LINKAGE_ID and rewrites every other column. INSERT leaves
                    // LINKAGE_ID out of its column list.
                    SQLiteCommand command = updateFlg
                        ? new SQLiteCommand("UPDATE T_MEX_DEVICE_LINKAGE SET EQUIPMENT_ID = @equipment, CATEGORY_ID = @category, LINKAGE_KEY = @key, SETTING = @setting WHERE LINKAGE_ID = @id")
                        : new SQLiteCommand("INSERT INTO T_MEX_DEVICE_LINKAGE (EQUIPMENT_ID, CATEGORY_ID, LINKAGE_KEY, SETTING) VALUES (@equipment, @category, @key, @setting)");
                    command.Parameters.AddWithValue("@id", exDeviceLinkageInfo.ExDeviceLinkageID);
                    command.Parameters.AddWithValue("@equipment", exDeviceLinkageInfo.EquipmentID);
                    command.Parameters.AddWithValue("@category", exDeviceLinkageInfo.Category);
                    command.Parameters.AddWithValue("@key", key);
                    command.Parameters.AddWithValue("@setting", setting);
                    connection.ExecCommand(command);
                });
                // When no duplicate is found, this writes back the caller's original value. On -1,
                // duplicationID is left untouched.
                duplicationID = duplication;
                return result;
            }
            catch (Exception ex)
            {
                APLog.Print("ExDeviceSetting.SetExDeviceLinkage", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// EX連携を削除する
        /// </summary>
        public void DeleteExDeviceLinkage(Collection<int> idList)
        {
            // The IDs are linkage IDs; any that match no row are ignored by the DELETE.
            this.Delete("DELETE FROM T_MEX_DEVICE_LINKAGE WHERE LINKAGE_ID = @id", idList);
        }

        /// <summary>
        /// 登録されていない機器の EX連携を削除する
        /// </summary>
        public void DeleteExDeviceLinkageFromEquipment()
        {
            // Removes, in one statement, every linkage whose EQUIPMENT_ID does not appear in
            // T_MEQUIPMENT. There is no catch here, so a failure propagates to the caller.
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                connection.ExecCommand(new SQLiteCommand("DELETE FROM T_MEX_DEVICE_LINKAGE WHERE EQUIPMENT_ID NOT IN (SELECT EQUIPMENT_ID FROM T_MEQUIPMENT)"));
            });
        }

        /// <summary>
        /// 指定カテゴリの EX連携を削除する
        /// </summary>
        public void DeleteExDeviceLinkageFromCategoryID(Collection<int> idList)
        {
            // Here idList holds category IDs, so every linkage in each listed category is removed.
            this.Delete("DELETE FROM T_MEX_DEVICE_LINKAGE WHERE CATEGORY_ID = @id", idList);
        }

        private void Delete(string sql, Collection<int> idList)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                foreach (int id in idList)
                {
                    SQLiteCommand command = new SQLiteCommand(sql);
                    command.Parameters.AddWithValue("@id", id);
                    connection.ExecCommand(command);
                }
            });
        }
    }
}
