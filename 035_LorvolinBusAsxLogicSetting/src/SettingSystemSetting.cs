using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// システム設定（基本設定）
    /// </summary>
    public class SettingSystemSetting
    {
        /// <summary>
        /// ASM300基本設定情報を取得する
        /// </summary>
        /// <param name="basicInfo">基本設定情報</param>
        public void GetSystemInfo(out BasicSettingModel basicInfo)
        {
            basicInfo = new BasicSettingModel();
            DataTable table = DBDataTable.LoadTable("T_MSYSTEM_SETTING", "SELECT * FROM T_MSYSTEM_SETTING WHERE MANAGEMENT_SEQ = 1");
            if (table == null || table.Rows.Count == 0)
            {
                return;
            }
            DataRow row = table.Rows[0];
            basicInfo.ManagementSeq = Convert.ToInt32(row["MANAGEMENT_SEQ"]);
            basicInfo.AuthenticationFlag = Convert.ToInt32(row["AUTHENTICATION_FLG"]);
            basicInfo.AutoLogOnFlag = Convert.ToInt32(row["AUTO_LOGON_FLG"]) != 0;
            basicInfo.AutoLogOnUserSeq = Convert.ToInt32(row["AUTO_LOGON_USER_SEQ"]);
            basicInfo.LimitDays = Convert.ToInt32(row["LIMIT_DAYS"]);
            basicInfo.LimitDaysFlag = Convert.ToInt32(row["LIMIT_DAYS_FLG"]) != 0;
            basicInfo.LogOnAuthenticationCount = Convert.ToInt32(row["LOGON_AUTHENTICATION_COUNT"]);
            basicInfo.LogOnAuthenticationFlag = Convert.ToInt32(row["LOGON_AUTHENTICATION_FLG"]) != 0;
            basicInfo.PasswordPolicy = Convert.ToInt32(row["PASSWORD_POLICY"]);
        }

        /// <summary>
        /// ASM300基本設定情報を更新する
        /// </summary>
        /// <param name="basicInfo">基本設定情報</param>
        public void UpdateSystemInfo(BasicSettingModel basicInfo)
        {
            SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
            {
                SQLiteCommand command = new SQLiteCommand("UPDATE T_MSYSTEM_SETTING SET AUTHENTICATION_FLG = @authenticationFlag, AUTO_LOGON_FLG = @autoLogOnFlag,"
                    + " AUTO_LOGON_USER_SEQ = @autoLogOnUserSeq, LIMIT_DAYS = @limitDays, LIMIT_DAYS_FLG = @limitDaysFlag,"
                    + " LOGON_AUTHENTICATION_COUNT = @logOnAuthenticationCount, LOGON_AUTHENTICATION_FLG = @logOnAuthenticationFlag,"
                    + " PASSWORD_POLICY = @passwordPolicy WHERE MANAGEMENT_SEQ = 1");
                command.Parameters.AddWithValue("@authenticationFlag", basicInfo.AuthenticationFlag);
                command.Parameters.AddWithValue("@autoLogOnFlag", basicInfo.AutoLogOnFlag ? 1 : 0);
                command.Parameters.AddWithValue("@autoLogOnUserSeq", basicInfo.AutoLogOnUserSeq);
                command.Parameters.AddWithValue("@limitDays", basicInfo.LimitDays);
                command.Parameters.AddWithValue("@limitDaysFlag", basicInfo.LimitDaysFlag ? 1 : 0);
                command.Parameters.AddWithValue("@logOnAuthenticationCount", basicInfo.LogOnAuthenticationCount);
                command.Parameters.AddWithValue("@logOnAuthenticationFlag", basicInfo.LogOnAuthenticationFlag ? 1 : 0);
                command.Parameters.AddWithValue("@passwordPolicy", basicInfo.PasswordPolicy);
                connection.ExecCommand(command);
            });
        }
    }
}
