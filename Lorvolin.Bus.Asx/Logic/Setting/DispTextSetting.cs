/*
 * Keeps two text display setting rows in T_MDISP_TEXT_SETTING, told apart by DISP_TYPE: 0 for the
 * normal display and 1 for PC-MOR. The four public methods only choose that type and forward to
 * the private Get and Update. Each of those runs one SQL statement inside ExecTransCommand and
 * returns 0, or -1 after logging any exception that reaches it.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 文字表示設定（T_MDISP_TEXT_SETTING：DISP_TYPE 0 は通常、1 は PC-MOR）
    /// </summary>
    public class DispTextSetting
    {
        private const int DISP_TYPE_NORMAL = 0;
        private const int DISP_TYPE_PCMOR = 1;

        /// <summary>
        /// 文字表示設定を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetDispTextSetting(out DispTextSettingModel dispTextSettingModel)
        {
            return this.Get(DISP_TYPE_NORMAL, out dispTextSettingModel);
        }

        /// <summary>
        /// PC-MOR の文字表示設定を取得する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int GetPcMorDispTextSetting(out DispTextSettingModel dispTextSettingModel)
        {
            return this.Get(DISP_TYPE_PCMOR, out dispTextSettingModel);
        }

        /// <summary>
        /// 文字表示設定を更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdateDispTextSetting(DispTextSettingModel dispTextSettingModel)
        {
            return this.Update(DISP_TYPE_NORMAL, dispTextSettingModel);
        }

        /// <summary>
        /// PC-MOR の文字表示設定を更新する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public int UpdatePcMorDispTextSetting(DispTextSettingModel dispTextSettingModel)
        {
            return this.Update(DISP_TYPE_PCMOR, dispTextSettingModel);
        }

        private int Get(int dispType, out DispTextSettingModel dispTextSettingModel)
        {
            DispTextSettingModel model = new DispTextSettingModel();
            // The out model is set before the query, so the caller always gets an object. With no
            // row for the type, the model keeps its constructed defaults and the result is still
            // 0.
            dispTextSettingModel = model;
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand("SELECT DISP_TEXT_FLG, DISP_TEXT_POSITION, DISP_TEXT_FONT_SIZE FROM T_MDISP_TEXT_SETTING WHERE DISP_TYPE = @type");
                    command.Parameters.AddWithValue("@type", dispType);
                    DataTable table = connection.ExecLoadTable("T_MDISP_TEXT_SETTING", command).Tables[0];
                    if (table.Rows.Count > 0)
                    {
                        // The flag is stored as an integer and read back as true for any nonzero
                        // value, so 1 and, for example, 2 both give true.
                        model.DispTextFlag = Convert.ToInt32(table.Rows[0]["DISP_TEXT_FLG"]) != 0;
                        // Only the first matching row is used. Convert.ToInt32 throws on a NULL
                        // column, which ends in -1.
                        model.DispTextPosition = Convert.ToInt32(table.Rows[0]["DISP_TEXT_POSITION"]);
                        model.DispTextFontSize = Convert.ToInt32(table.Rows[0]["DISP_TEXT_FONT_SIZE"]);
                    }
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("DispTextSetting.Get", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }

        private int Update(int dispType, DispTextSettingModel model)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    // INSERT OR REPLACE with DISP_TYPE among the values lets the same call create
                    // the row on the first save. Where DISP_TYPE conflicts on a unique key, later
                    // saves overwrite that row.
                    SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO T_MDISP_TEXT_SETTING (DISP_TYPE, DISP_TEXT_FLG, DISP_TEXT_POSITION, DISP_TEXT_FONT_SIZE) VALUES (@type, @flg, @position, @size)");
                    command.Parameters.AddWithValue("@type", dispType);
                    // The boolean is written as 1 or 0, the form Get converts back.
                    command.Parameters.AddWithValue("@flg", model.DispTextFlag ? 1 : 0);
                    command.Parameters.AddWithValue("@position", model.DispTextPosition);
                    command.Parameters.AddWithValue("@size", model.DispTextFontSize);
                    connection.ExecCommand(command);
                });
                return 0;
            }
            catch (Exception ex)
            {
                APLog.Print("DispTextSetting.Update", APLog.LogLevel.ERROR, ex.ToString());
                return -1;
            }
        }
    }
}
