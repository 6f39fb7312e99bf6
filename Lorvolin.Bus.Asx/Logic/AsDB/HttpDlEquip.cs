/*
 * Keeps the set of equipment IDs held in T_MHTTPDL_EQUIP: one method counts the rows for an ID to
 * answer whether it is registered, and the other inserts an ID. Both run their SQL inside a
 * delegate passed to SQLiteDBConnection.ExecTransCommand with no connection name, and hand the
 * result out through a local set inside that delegate.
 */
using System;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// HTTP ダウンロード対象機器（T_MHTTPDL_EQUIP）
    /// </summary>
    public class HttpDlEquip
    {
        /// <summary>
        /// 機器が HTTP ダウンロード対象として登録されているか
        /// </summary>
        public bool CheckHttpDlEquip(int eqId)
        {
            bool found = false;
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) AS CNT FROM T_MHTTPDL_EQUIP WHERE EQUIPMENT_ID = @id");
                command.Parameters.AddWithValue("@id", eqId);
                // COUNT(*) yields exactly one row, so Rows[0] always exists; any count above zero
                // means registered.
                found = Convert.ToInt32(connection.ExecLoadTable("CNT", command).Tables[0].Rows[0]["CNT"]) > 0;
            });
            return found;
        }

        /// <summary>
        /// 機器を HTTP ダウンロード対象に登録する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int SetEquipList(int equipId)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // OR IGNORE skips a row that would break a table constraint instead of
                    // throwing, so the method still returns 0 for that ID.
                    SQLiteCommand command = new SQLiteCommand("INSERT OR IGNORE INTO T_MHTTPDL_EQUIP (EQUIPMENT_ID) VALUES (@id)");
                    command.Parameters.AddWithValue("@id", equipId);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into -1; CheckHttpDlEquip has no such catch, so its
                // exceptions reach the caller.
                APLog.Print("HttpDlEquip.SetEquipList", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
