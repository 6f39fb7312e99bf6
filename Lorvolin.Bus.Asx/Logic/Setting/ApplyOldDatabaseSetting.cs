/*
 * Restores the four saved database files into the running system. ApplyOldDatabase first checks
 * each file with SQLiteDBConnection.ValidateDB. It then reads the saved version through
 * GetDatabaseVersion and compares it with DatabaseMaintenance.DB_VERSION to reject the files,
 * report a same-version import, or migrate. Migration calls CopyCommonData once per file, pairing
 * the i-th argument with the i-th name in DB_FILE_NAMES. That method replaces each shared table's
 * rows with the saved data for the columns both schemas have, and the names of files that fail are
 * collected in _errorDataList. The other public methods run single statements through
 * ExecuteNonQuery and return an ErrorInformation code.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 保存データ（旧データベース）を現在のデータベースへ適用するクラス
    /// 保存データの検証・バージョン判定を行い、同じバージョンはそのまま取り込み（RETVALUE_PARAMETERSET4）、
    /// 古いバージョンは共通のテーブル・カラムのデータを現在のデータベースへ移します。
    /// </summary>
    public class ApplyOldDatabaseSetting
    {
        /// <summary>保存データと対になる現在のデータベースファイル</summary>
        private static readonly string[] DB_FILE_NAMES = { "asdb.db", "asuserdb.db", "asloginfo.db", "asalarmlog.db" };

        /// <summary>保存データのバージョン取得</summary>
        private const string SQL_GET_MAX_DB_VERSION = "SELECT A.MAX_EXE_DISTINCTION AS MAX_EXE_DISTINCTION, \r\n       MAX(DB_VERSION) AS MAX_DB_VERS" +
    "ION  \r\n  FROM T_MVERSION, \r\n       (SELECT MAX(EXE_DISTINCTION) AS MAX_EXE_DISTINCTION \r\n" +
    "          FROM T_MVERSION) AS A \r\n WHERE T_MVERSION.EXE_DISTINCTION = A.MAX_EXE_DISTINCTI" +
    "ON";
        /// <summary>
        /// No WHERE clause, so every row of T_MSYSTEM_SETTING gets the new value; the same holds
        /// for SQL_UPDATE_OPE_MONITOR_MAX.
        /// </summary>
        private const string SQL_UPDATE_LIVE_MONITOR_MAX = "UPDATE         T_MSYSTEM_SETTING\r\nSET                LIVE_MONITOR_MAX = @updataLiv" +
    "eMonitorMax";
        private const string SQL_UPDATE_OPE_MONITOR_MAX = "UPDATE         T_MSYSTEM_SETTING\r\nSET                OPE_MONITOR_MAX = @updat" +
    "aOpeMonitorMax";
        /// <summary>
        /// Both delete statements empty their whole tables; DeleteCroppingInfoAndResolutionInfo
        /// runs this one first.
        /// </summary>
        private const string SQL_DELETE_CROPPING_INFO = "DELETE FROM T_MCROPPING_INFO";
        private const string SQL_DELETE_CROPPING_RESOLUTION = "DELETE FROM T_MCROPPING_RESOLUTION";

        private string _equipmentLoginId = string.Empty;
        private bool _equipmentLoginIdDisableFlag = false;
        /// <summary>
        /// Only appended to in this class, never cleared, so on a reused instance earlier entries
        /// remain and the validation check in ApplyOldDatabase counts them.
        /// </summary>
        private List<string> _errorDataList = new List<string>();
        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _getTargetList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();
        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _otherEquipmentList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();
        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _otherEquipmentGroupList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();
        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _otherEquipmentMapList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();

        #region プロパティ
        /// <summary>接続端末通知設定</summary>
        public string EquipmentLoginId { get { return _equipmentLoginId; } }
        /// <summary>フィッシュアイブラウザ利用端末ID非表示判定フラグ</summary>
        public bool EquipmentLoginIdDisableFlag { get { return _equipmentLoginIdDisableFlag; } }
        /// <summary>適用できなかったデータ（ファイル・テーブル）</summary>
        public List<string> ErrorDataList { get { return _errorDataList; } }
        /// <summary>初期化に使用する保存データリスト</summary>
        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> GetTargetList { get { return _getTargetList; } }
        /// <summary>その他名称情報（カメラ名称）</summary>
        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> OtherEquipmentList { get { return _otherEquipmentList; } }
        /// <summary>その他名称情報（グループ名称）</summary>
        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> OtherEquipmentGroupList { get { return _otherEquipmentGroupList; } }
        /// <summary>その他名称情報（地図名称）</summary>
        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> OtherEquipmentMapList { get { return _otherEquipmentMapList; } }
        #endregion

        /// <summary>
        /// データベースファイルのバージョン（T_MVERSION の最大値）を取得する
        /// </summary>
        /// <returns>バージョン（取得できない場合は空文字）</returns>
        public string GetDatabaseVersion(string dbFilePath)
        {
            try
            {
                // Read Only keeps this check from writing to the saved file. FailIfMissing makes a
                // missing path throw instead of creating an empty database, and that exception is
                // logged and becomes the empty-string result.
                using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + dbFilePath + ";Version=3;Read Only=True;FailIfMissing=True"))
                using (SQLiteCommand command = new SQLiteCommand(SQL_GET_MAX_DB_VERSION, connection))
                {
                    connection.Open();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // The query takes the highest EXE_DISTINCTION and, among the rows that
                        // have it, the highest DB_VERSION, returned as column 1. Example: rows (1,
                        // 10), (2, 7), (2, 8) give 2 and 8, so "8" is returned. An empty
                        // T_MVERSION still yields one row holding NULL, which falls through to the
                        // empty string.
                        if (reader.Read() && !reader.IsDBNull(1))
                        {
                            return Convert.ToString(reader[1]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ApplyOldDatabaseSetting.GetDatabaseVersion", APLog.LogLevel.ERROR, dbFilePath + " ex=" + ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 保存データを現在のデータベースへ適用する
        /// </summary>
        /// <param name="filePath">保存データ（asdb）</param>
        /// <param name="filePath2">保存データ（asuserdb）</param>
        /// <param name="filePath3">保存データ（asloginfo）</param>
        /// <param name="filePath4">保存データ（asalarmlog）</param>
        /// <param name="workFolder">作業フォルダ</param>
        /// <param name="exeDistinction">EXE判別区分</param>
        /// <param name="backupDBVersion">呼び出し元が把握しているバックアップのバージョン（保存データから読めない場合に使用）</param>
        /// <returns>ErrorInformation の値</returns>
        public int ApplyOldDatabase(string filePath, string filePath2, string filePath3, string filePath4,
            string workFolder, string exeDistinction, string backupDBVersion)
        {
            APLog.Print("ApplyOldDatabaseSetting.ApplyOldDatabase", APLog.LogLevel.INFO, "Start " + filePath + " exe=" + exeDistinction);
            string[] files = { filePath, filePath2, filePath3, filePath4 };

            // 保存データの検証（壊れたファイルは取り込まない）
            foreach (string file in files)
            {
                // All four files are checked before returning, so every damaged file is listed,
                // not only the first one found.
                if (!SQLiteDBConnection.ValidateDB(file))
                {
                    APLog.Print("ApplyOldDatabaseSetting.ApplyOldDatabase", APLog.LogLevel.ERROR, "ValidateDB NG " + file);
                    _errorDataList.Add(Path.GetFileName(file));
                }
            }
            if (_errorDataList.Count > 0)
            {
                return (int)ErrorInformation.RETVALUE_PARAMETERSET1;
            }

            // バージョン判定
            string version = GetDatabaseVersion(filePath);
            // Only the first file is versioned. If its version can't be read, the caller's
            // backupDBVersion is used, and if that is not an integer either the result is
            // RETVALUE_PARAMETERSET6.
            if (string.IsNullOrEmpty(version))
            {
                version = backupDBVersion;
            }
            int oldVersion;
            int currentVersion = int.Parse(DatabaseMaintenance.DB_VERSION);
            if (!int.TryParse(version, out oldVersion))
            {
                return (int)ErrorInformation.RETVALUE_PARAMETERSET6;
            }
            // A saved file newer than this program is rejected before anything is written.
            // Example: with current version 14, a saved 15 gives RETVALUE_PARAMETERSET5, while a
            // saved 12 goes on to the copy below.
            if (oldVersion > currentVersion)
            {
                return (int)ErrorInformation.RETVALUE_PARAMETERSET5;
            }
            // Nothing in this method copies data on this path; only the return code reports the
            // case.
            if (oldVersion == currentVersion)
            {
                // 同じバージョン：保存データをそのまま取り込む
                return (int)ErrorInformation.RETVALUE_PARAMETERSET4;
            }

            // 古いバージョン：共通のテーブル・カラムを現在のデータベースへ移す
            string dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\", "\\garsaVik\\ASM300\\db\\");
            // files[i] is written into the current file named DB_FILE_NAMES[i], so the parameter
            // order of ApplyOldDatabase must match that array. The file names are appended to
            // dataFolder with no separator added.
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    CopyCommonData(files[i], dataFolder + DB_FILE_NAMES[i]);
                }
                catch (Exception ex)
                {
                    // The loop stops at the first failing file. Files before it were already
                    // committed by CopyCommonData and keep their copied data.
                    APLog.PrintEx("ApplyOldDatabaseSetting.ApplyOldDatabase", APLog.LogLevel.ERROR, files[i] + " ex=" + ex);
                    _errorDataList.Add(Path.GetFileName(files[i]));
                    return (int)ErrorInformation.RETVALUE_PARAMETERSET1;
                }
            }
            return (int)ErrorInformation.RETVALUE_SUCCEED;
        }

        /// <summary>
        /// 旧データベースの各テーブルから、現在のデータベースにもあるカラムのデータを移す
        /// </summary>
        private static void CopyCommonData(string oldFile, string currentFile)
        {
            // Clears every connection pool, so connections that are still active are discarded on
            // close instead of going back to a pool.
            SQLiteConnection.ClearAllPools();
            // This connection is not read-only because the current database is written.
            // FailIfMissing makes a missing current file throw, and ApplyOldDatabase records it as
            // a failed file.
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + currentFile + ";Version=3;FailIfMissing=True"))
            {
                connection.Open();
                using (SQLiteCommand attach = new SQLiteCommand("ATTACH DATABASE @oldFile AS olddb", connection))
                {
                    // SQL の ATTACH にはパスの区切りがそのまま渡るため、この環境の区切り文字にそろえる
                    attach.Parameters.AddWithValue("@oldFile", oldFile.Replace('\\', Path.DirectorySeparatorChar));
                    attach.ExecuteNonQuery();
                }
                // T_MVERSION is left out so the current database keeps its own version rows, and
                // internal sqlite_ tables are skipped. A table missing from the saved file keeps
                // its current rows.
                List<string> tables = ReadList(connection, "SELECT name FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' AND name <> 'T_MVERSION'");
                List<string> oldTables = ReadList(connection, "SELECT name FROM olddb.sqlite_master WHERE type = 'table'");
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    foreach (string table in tables)
                    {
                        if (!oldTables.Contains(table))
                        {
                            continue;
                        }
                        List<string> oldColumns = ReadList(connection, "SELECT name FROM pragma_table_info('" + table + "', 'olddb')");
                        List<string> columns = new List<string>();
                        // Columns follow the current table's order and keep only names the saved
                        // table also has, quoted as identifiers. Example: current (ID, NAME,
                        // COLOR) and saved (ID, NAME, OLD_FLAG) give "ID", "NAME". COLOR then gets
                        // its column default or NULL, and OLD_FLAG is dropped.
                        foreach (string column in ReadList(connection, "SELECT name FROM pragma_table_info('" + table + "', 'main')"))
                        {
                            if (oldColumns.Contains(column))
                            {
                                columns.Add("\"" + column + "\"");
                            }
                        }
                        // With no shared column the table is skipped and keeps its current rows.
                        if (columns.Count == 0)
                        {
                            continue;
                        }
                        string columnList = string.Join(", ", columns);
                        // Emptying the table first makes the saved rows replace the current ones
                        // rather than merge with them, so keys already present cannot clash.
                        using (SQLiteCommand delete = new SQLiteCommand("DELETE FROM main.\"" + table + "\"", connection, transaction))
                        {
                            delete.ExecuteNonQuery();
                        }
                        using (SQLiteCommand insert = new SQLiteCommand("INSERT INTO main.\"" + table + "\" (" + columnList + ") SELECT " + columnList + " FROM olddb.\"" + table + "\"", connection, transaction))
                        {
                            insert.ExecuteNonQuery();
                        }
                    }
                    // All tables of one file commit together. An exception before this line leaves
                    // the transaction uncommitted and disposing it rolls back, so the current file
                    // is unchanged and the exception reaches ApplyOldDatabase.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Returns the first column of each row as a string, in query order; a NULL becomes an
        /// empty string through Convert.ToString.
        /// </summary>
        private static List<string> ReadList(SQLiteConnection connection, string sql)
        {
            List<string> list = new List<string>();
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(Convert.ToString(reader[0]));
                }
            }
            return list;
        }

        /// <summary>
        /// ライブモニタの画面数を設定する
        /// </summary>
        /// <returns>0:正常 1:エラー</returns>
        public int UpdateLiveMonitorMax(int liveMonitorMax)
        {
            return ExecuteNonQuery(SQL_UPDATE_LIVE_MONITOR_MAX, "@updataLiveMonitorMax", liveMonitorMax);
        }

        /// <summary>
        /// 操作画面の画面数を設定する
        /// </summary>
        /// <returns>0:正常 1:エラー</returns>
        public int UpdateOpeMonitorMax(int opeMonitorMax)
        {
            return ExecuteNonQuery(SQL_UPDATE_OPE_MONITOR_MAX, "@updataOpeMonitorMax", opeMonitorMax);
        }

        /// <summary>
        /// 魚眼情報の更新。このデータベースには魚眼の処理能力情報を持つテーブルが無いため、更新するものはありません。
        /// </summary>
        /// <returns>0:正常</returns>
        public int UpdateCapabilityToFishEye()
        {
            return (int)ErrorInformation.RETVALUE_SUCCEED;
        }

        /// <summary>
        /// 切り出し情報と切り出し解像度情報を削除する
        /// </summary>
        /// <returns>0:正常 1:エラー</returns>
        public int DeleteCroppingInfoAndResolutionInfo()
        {
            int ret = ExecuteNonQuery(SQL_DELETE_CROPPING_INFO, null, 0);
            // The resolution delete runs only when the first delete succeeded. The two run in
            // separate ExecTransCommand calls, so if the second fails, T_MCROPPING_INFO stays
            // emptied.
            return ret != 0 ? ret : ExecuteNonQuery(SQL_DELETE_CROPPING_RESOLUTION, null, 0);
        }

        /// <summary>
        /// With a null parameterName no parameter is bound and value is ignored. Any exception is
        /// logged and turned into RETVALUE_FILEERROR, so callers get a code instead of an
        /// exception.
        /// </summary>
        private int ExecuteNonQuery(string sql, string parameterName, int value)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(delegate (SQLiteDBConnection connection)
                {
                    SQLiteCommand command = new SQLiteCommand(sql);
                    if (parameterName != null)
                    {
                        command.Parameters.AddWithValue(parameterName, value);
                    }
                    connection.ExecCommand(command);
                });
                return (int)ErrorInformation.RETVALUE_SUCCEED;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ApplyOldDatabaseSetting.ExecuteNonQuery", APLog.LogLevel.ERROR, "ex=" + ex);
                return (int)ErrorInformation.RETVALUE_FILEERROR;
            }
        }
    }
}
