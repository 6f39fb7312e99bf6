/*
 * Loads the system-setting row whose MANAGEMENT_SEQ is 1 through DBDataTable and converts it into
 * a SystemSettingModel, returning 0 when found and -1 otherwise. The overload that accepts a
 * connection ignores it and delegates to the parameterless read.
 */
using System;
using System.Data;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// システム設定（T_MSYSTEM_SETTING をデータベースから直接読む）
    /// </summary>
    public class SystemSetting : IDisposable
    {
        /// <summary>
        /// システム設定を取得する
        /// </summary>
        /// <param name="systemSettingModel">システム設定</param>
        /// <returns>0:正常 -1:設定なし</returns>
        public int GetSystemSetting(out SystemSettingModel systemSettingModel)
        {
            DataTable table = DBDataTable.LoadTable("T_MSYSTEM_SETTING", "SELECT * FROM T_MSYSTEM_SETTING WHERE MANAGEMENT_SEQ = 1");
            // A null table and an empty one both give -1 with a default model, so the out value is
            // never null.
            if (table == null || table.Rows.Count == 0)
            {
                systemSettingModel = new SystemSettingModel();
                return -1;
            }
            // If more than one row matches, only the first is used.
            systemSettingModel = DBDataTable.ToSystemSettingModel(table.Rows[0]);
            return 0;
        }

        /// <summary>
        /// システム設定を取得する（サービスの呼び出し形。接続は使わず、データベースから直接読む）
        /// </summary>
        /// <param name="systemSettingModel">システム設定</param>
        /// <param name="connection">接続（未使用）</param>
        /// <returns>0:正常 -1:設定なし</returns>
        public int GetSystemSetting(out SystemSettingModel systemSettingModel, SQLiteDBConnection connection)
        {
            return GetSystemSetting(out systemSettingModel);
        }

        /// <summary>
        /// 破棄する（保持する資源はない）
        /// </summary>
        public void Dispose()
        {
        }
    }
}
