using System.Data;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// システム設定（T_MSYSTEM_SETTING をデータベースから直接読む）
    /// </summary>
    public class SystemSetting
    {
        /// <summary>
        /// システム設定を取得する
        /// </summary>
        /// <param name="systemSettingModel">システム設定</param>
        /// <returns>0:正常 -1:設定なし</returns>
        public int GetSystemSetting(out SystemSettingModel systemSettingModel)
        {
            DataTable table = DBDataTable.LoadTable("T_MSYSTEM_SETTING", "SELECT * FROM T_MSYSTEM_SETTING WHERE MANAGEMENT_SEQ = 1");
            if (table == null || table.Rows.Count == 0)
            {
                systemSettingModel = new SystemSettingModel();
                return -1;
            }
            systemSettingModel = DBDataTable.ToSystemSettingModel(table.Rows[0]);
            return 0;
        }
    }
}
