/*
 * Loads and stores the single download settings row of T_MDOWNLOAD_SETTING, keyed by
 * MANAGEMENT_SEQ 1. It moves the row's five columns to and from DownLoadSettingModel using a
 * connection the caller supplies.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// ダウンロード設定のSQL（T_MDOWNLOAD_SETTING、1行）
    /// </summary>
    public class SqlDownLoadSetting : IDisposable
    {
        /// <summary>
        /// 読み込んだ／書き込むダウンロード設定
        /// </summary>
        public DownLoadSettingModel DownLoadSettingModel { get; set; } = new DownLoadSettingModel();

        /// <summary>
        /// ダウンロード設定を読み込む（トランザクション内で呼ばれる）
        /// </summary>
        public void GetDownLoad(SQLiteDBConnection connection)
        {
            // When no row with MANAGEMENT_SEQ 1 exists, the new model keeps whatever values its
            // constructor set, and it still replaces the previous DownLoadSettingModel.
            DownLoadSettingModel model = new DownLoadSettingModel();
            DataTable table = connection.ExecLoadTable("T_MDOWNLOAD_SETTING", new SQLiteCommand("SELECT * FROM T_MDOWNLOAD_SETTING WHERE MANAGEMENT_SEQ = 1")).Tables[0];
            if (table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];
                // Convert.ToString turns a NULL path into an empty string, but the Convert.ToInt32
                // calls below throw on a NULL column.
                model.QuickDlPath = Convert.ToString(row["QUICK_DL_PATH"]);
                model.QuickDlFileFormat = Convert.ToInt32(row["QUICK_DL_FILE_FORMAT"]);
                model.QuickDlDlTime = Convert.ToInt32(row["QUICK_DL_DL_TIME"]);
                model.QuickDlPreDlTime = Convert.ToInt32(row["QUICK_DL_PRE_DL_TIME"]);
                model.N3rDlMethodNx = Convert.ToInt32(row["N3R_DL_METHOD_NX"]);
            }
            this.DownLoadSettingModel = model;
        }

        /// <summary>
        /// ダウンロード設定を書き込む（トランザクション内で呼ばれる）
        /// </summary>
        public void UpdateDownLoad(SQLiteDBConnection connection)
        {
            // Every column is written under the fixed key 1, which is the key GetDownLoad reads.
            // INSERT OR REPLACE replaces an existing row only where a unique constraint would
            // otherwise conflict.
            SQLiteCommand command = new SQLiteCommand(
                "INSERT OR REPLACE INTO T_MDOWNLOAD_SETTING (MANAGEMENT_SEQ, QUICK_DL_PATH, QUICK_DL_FILE_FORMAT, QUICK_DL_DL_TIME, QUICK_DL_PRE_DL_TIME, N3R_DL_METHOD_NX) " +
                "VALUES (1, @path, @format, @time, @preTime, @method)");
            // A null path is stored as an empty string, which is also what GetDownLoad yields when
            // it reads a NULL path.
            command.Parameters.AddWithValue("@path", this.DownLoadSettingModel.QuickDlPath ?? string.Empty);
            command.Parameters.AddWithValue("@format", this.DownLoadSettingModel.QuickDlFileFormat);
            command.Parameters.AddWithValue("@time", this.DownLoadSettingModel.QuickDlDlTime);
            command.Parameters.AddWithValue("@preTime", this.DownLoadSettingModel.QuickDlPreDlTime);
            command.Parameters.AddWithValue("@method", this.DownLoadSettingModel.N3rDlMethodNx);
            connection.ExecCommand(command);
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
        }
    }
}
