/*
 * Copies settings from an older SQLite database into a newer one, one step at a time. The column
 * list of a table is read by parsing its CREATE statement from sqlite_master. The db2 schema is
 * preferred when the table exists there. Statement lines are appended to a dump file, target
 * tables and their AUTOINCREMENT counters are cleared, and the dump is replayed line by line into
 * the new database. Map and camera icon images are then copied as binary parameters from the old
 * connection. Instance fields carry shared state between these steps, such as the dump file path,
 * the list of target table names, the map ids to update and the replacement column values, so they
 * must be set before the methods that read them run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.ExceptionServices;
using System.IO;
using System.Reflection;
using System.Text;
using ASDB;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.SettingLib;
using AlarmSetting = Lorvolin.Bus.Asx.FW.DataModel.DataAlarmSetting;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// SqlApplyOldDatabaseSetting のコード ビハインドの実装
    /// </summary>
    public partial class SqlApplyOldDatabaseSetting : Component
    {
        #region メンバー命名規約

        // "_" + 大文字小文字混在、変数の先頭文字大
        // 例 : _DataFolderPath

        #endregion

        #region メソッド

        #region プライベートメソッド
        /// <summary>
        /// カラムデータチェンジ
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// 2015/07/10 #12980 カメラ表示テキスト情報のマイグレート漏れ対応
        /// Add 2015/07/10 不具合連絡書#13225
        /// </history>
        private AddColumnData ChangeColumnData(string tableName, string columnName, string columnValue, string columnType)
        {
            // The result starts as a copy of the caller's name, value and type. Only the value can
            // change below, and only for the table and column pairs listed, so any other table
            // falls to default and comes back unchanged.
            AddColumnData retData = new AddColumnData();
            retData.columnName = columnName;
            retData.columnValue = columnValue;
            retData.columnType = columnType;

            // Table and column names are matched exactly and case-sensitively. A name in different
            // case, such as "t_msystem_setting", is not replaced.
            switch (tableName)
            {
                // *********************************************
                // 2015/07/10 ADD START #12980
                // *********************************************

                case "T_MSYSTEM_SETTING": //システム設定情報
                    //カメラ表示テキスト
                    if (columnName == "DISP_TEXT_FLG")
                    {
                        // A null or empty field keeps the value passed in from the old row. For
                        // example, if _camTextDisp is "", the DISP_TEXT_FLG value from the source
                        // is returned unchanged.
                        if (!string.IsNullOrEmpty(this._camTextDisp))
                        {
                            retData.columnValue = this._camTextDisp;
                        }
                    }
                    //カメラテキスト表示サイズ
                    else if (columnName == @"DISP_TEXT_FONT_SIZ")
                    {
                        if (!string.IsNullOrEmpty(this._camTextSize))
                        {
                            retData.columnValue = this._camTextSize;
                        }
                    }
                    //カメラテキスト表示位置
                    else if (columnName == @"DISP_TEXT_POSITION")
                    {
                        if (!string.IsNullOrEmpty(this._camTextPosition))
                        {
                            retData.columnValue = this._camTextPosition;
                        }
                    }
                    break;
                case "T_MEQUIPMENT": //全装置情報
                    // The login id and password columns are linked through
                    // _equipmentLoginIdDisableFlag. The id must be handled before the password on
                    // this instance for the flag to affect the password.
                    if (columnName == "EQUIPMENT_LOGIN_ID")
                    {
                        if (!string.IsNullOrEmpty(this._equipmentLoginId))
                        {
                            // For the listed names the old column value is kept and the flag is
                            // set instead. The match is case-sensitive, so "Administrator" goes to
                            // default and is copied like any other id.
                            switch (this._equipmentLoginId)
                            {
                                case "administrator":
                                case "guest":
                                case "users":
                                case "operator":
                                case "shutdown":
                                case "nogroup":
                                case "hdusers":
                                case "shadow":
                                    //ビット端末側ADCエラー対応例外ID
                                    _equipmentLoginIdDisableFlag = true;
                                    break;
                                default:
                                    retData.columnValue = this._equipmentLoginId;
                                    break;
                            }
                        }
                    }
                    else if (columnName == "EQUIPMENT_LOGIN_PASS")
                    {
                        // The password is replaced only when a value is set and the flag is false.
                        // This method sets the flag but never clears it, so once a listed id has
                        // been seen, every later password column keeps its passed-in value unless
                        // the flag is reset elsewhere.
                        if (!string.IsNullOrEmpty(this._equipmentLoginPass) && !_equipmentLoginIdDisableFlag)
                        {
                            retData.columnValue = this._equipmentLoginPass;
                        }
                    }
                    break;

                // *********************************************
                // 2015/07/10 ADD END #12980
                // *********************************************

                default:
                    break;
            }

            return retData;

        }

        /// <summary>
        /// 指定したテーブルの指定したインデックスに該当するカラム名を取得する。
        /// </summary>
        /// <param name="connection">SQLiteコネクションタスクのインスタンス</param>
        /// <param name="tableName">テーブル名</param>
        /// <returns>カラム名リスト</returns>
        private static Collection<string> GetColumnData(SQLiteDBConnection connection, string tableName, out bool isIdentityFlag, out string identityName)
        {
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "GetColumnData()");
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            if (null == tableName)
            {
                throw new ArgumentNullException("tableName");
            }
            // The collection stays empty when sqlite_master has no entry for the table. The two
            // out values are given their start values here, before any query runs.
            Collection<string> ret = new Collection<string>();
            isIdentityFlag = false;
            identityName = null;
            SQLiteDataReader reader = null;
            try
            {
                SQLiteCommand command = new SQLiteCommand();
                // When the table exists in the db2 schema, the CREATE text is read from there and
                // not from the main schema. CheckAsUserDBTable throws if no database is attached
                // as db2, so this method fails in that case too.
                if (CheckAsUserDBTable(connection, tableName))
                {
                    // ユーザDBにテーブルが存在した場合はプラグインデータのみユーザDBとしてみる
                    command.CommandText = @"select sql from db2.sqlite_master where type='table' and name=@tableName";
                }
                else
                {
                    command.CommandText = @"select sql from sqlite_master where type='table' and name=@tableName";
                }
                command.Parameters.AddWithValue("@tableName", tableName);
                command.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;
                reader = connection.ExecQuery(command, 0, 1000);
                // Only the first row is read, since sqlite_master has one entry per table name in
                // a schema.
                if (reader.HasRows)
                {
                    reader.Read();
                    string columnAlldata = reader["sql"].ToString();

                    // The text between the first '(' and the last ')' is kept. Example: "CREATE
                    // TABLE T (ID INTEGER, NAME TEXT, PRIMARY KEY(ID))" gives "ID INTEGER, NAME
                    // TEXT, PRIMARY KEY(ID)".
                    string datastr = columnAlldata.Substring(columnAlldata.IndexOf('(') + 1);
                    datastr = datastr.Substring(0, datastr.LastIndexOf(')'));
                    // Everything from the first table-level PRIMARY KEY clause onward is dropped,
                    // so key definitions are not read as columns. A column declared inline as "ID
                    // INTEGER PRIMARY KEY" has no '(' after the keyword, so it is kept along with
                    // the columns after it.
                    int nPos = datastr.IndexOf("PRIMARY KEY");
                    while (nPos >= 0 && !datastr.Substring(nPos + "PRIMARY KEY".Length).TrimStart().StartsWith("("))
                    {
                        nPos = datastr.IndexOf("PRIMARY KEY", nPos + 1);
                    }
                    // For the example above, the search stops at "PRIMARY KEY(ID)" because a '('
                    // follows it, so the text becomes "ID INTEGER, NAME TEXT, ". The keyword match
                    // is case-sensitive, so a lower-case "primary key" is not found and stays in
                    // the text.
                    if (nPos >= 0)
                    {
                        datastr = datastr.Substring(0, nPos);
                    }

                    // Everything from the first "FOREIGN KEY" on is removed. Table constraints
                    // come after the column definitions in a CREATE TABLE statement, so no column
                    // is lost this way.
                    nPos = datastr.IndexOf("FOREIGN KEY");
                    if (nPos >= 0)
                    {
                        datastr = datastr.Substring(0, nPos);
                    }

                    // Each trim runs once, in the order tab, space, comma. "ID INTEGER, NAME TEXT,
                    // " loses its trailing space and then its comma, giving "ID INTEGER, NAME
                    // TEXT". Line breaks are not trimmed here or in the loop below.
                    datastr = datastr.Trim('\t');
                    datastr = datastr.Trim(' ');
                    datastr = datastr.Trim(',');

                    // The split happens at every comma, including commas inside a type such as
                    // DECIMAL(10,2). The bracket count below sorts out those fragments.
                    string[] ColumnDatas = datastr.Split(',');
                    for (int index = 0; index < ColumnDatas.Length; index++)
                    {
                        string column = string.Empty;
                        column = ColumnDatas[index].Trim('\t');
                        column = column.Trim(' ');

                        // Each search starts one character past the last match, and the first
                        // search starts at index 1, so a bracket in the first character is not
                        // counted. Column pieces begin with a name, so this does not matter for
                        // them.
                        int lCount = 0;
                        int nextGeneration = 0;
                        while ((nextGeneration = column.IndexOf("(", nextGeneration + 1)) >= 0)
                        {
                            lCount++;
                        }

                        int rCount = 0;
                        nextGeneration = 0;
                        while ((nextGeneration = column.IndexOf(")", nextGeneration + 1)) >= 0)
                        {
                            rCount++;
                        }

                        // A piece with at least as many '(' as ')' counts as a column, and its
                        // name is the text before the first space. For "PRICE DECIMAL(10,2)", the
                        // piece "PRICE DECIMAL(10" (1 to 0) gives "PRICE", and the piece "2)" (0
                        // to 1) is dropped. Every kept piece must contain a space.
                        if (lCount >= rCount)
                        {
                            column = column.Substring(0, column.IndexOf(' '));
                            ret.Add(column);
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                // The error is logged and rethrown. SQLite errors are also passed to
                // WriteAPLogSqlException before the rethrow.
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "GetColumnData() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "GetColumnData() ★Exception ex=" + ex.ToString());
                throw;
            }
            finally
            {
                // The reader is closed and disposed whether the parsing succeeded or threw.
                if (null != reader)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        /// ユーザDBからテーブルの存在チェックを行う
        /// </summary>
        private static bool CheckAsUserDBTable(SQLiteDBConnection connection, string tableName)
        {
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "CheckAsUserDBTable()");
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            if (null == tableName)
            {
                throw new ArgumentNullException("tableName");
            }

            SQLiteDataReader userDBResult = null;
            try
            {
                SQLiteCommand command = new SQLiteCommand();
                // Only the db2 schema is searched. The query fails with a SQLiteException if no
                // database is attached under that name, and that exception is logged and rethrown
                // below.
                command.CommandText = @"select name from db2.sqlite_master where type='table' AND name=@tableName;";
                command.Parameters.AddWithValue("@tableName", tableName);
                command.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;

                // USERDBから対象テーブルを探す
                userDBResult = connection.ExecQuery(command, 0, 1000);
                // The true result is returned from inside the try block. The finally block still
                // closes the reader before the caller gets the value.
                if (userDBResult.HasRows)
                {
                    // 存在した場合
                    return true;
                }
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "CheckAsUserDBTable() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "CheckAsUserDBTable() ★Exception ex=" + ex.ToString());
                throw;
            }
            finally
            {
                if (null != userDBResult)
                {
                    userDBResult.Close();
                    userDBResult.Dispose();
                }
            }
            // The result is false when db2 has no table of that name, even if the main schema has
            // one.
            return false;
        }

        /// <summary>
        /// ダンプファイル出力
        /// </summary>
        private void DumpFileExport(Collection<string> insertSpell)
        {
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "DumpFileExport()");
            if (null == insertSpell)
            {
                throw new ArgumentNullException("insertSpell");
            }
            // The file is opened in append mode, so new lines go after whatever it already holds.
            // TableDataImport later replays the whole file one line at a time, so each string must
            // be one complete statement on a single line. The writer is created before the try
            // block, so an error while opening it is not logged by the catches here.
            StreamWriter writer = new StreamWriter(this._dumpFilePath, true, Encoding.UTF8);
            try
            {
                // An empty collection writes nothing, though the StreamWriter still creates the
                // file if it is missing.
                foreach (string spell in insertSpell)
                {
                    writer.WriteLine(spell);
                }
                writer.Flush();
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "DumpFileExport() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "DumpFileExport() ★Exception ex=" + ex.ToString());
                throw;
            }
            finally
            {
                // Closing in finally releases the file handle even after a failed write, so
                // TableDataImport can open the file afterwards.
                writer.Close();
                writer.Dispose();
            }
        }

        /// <summary>
        /// レジストリテーブル参照カウント取得
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        private int CheckRegistryTable(SQLiteDBConnection connection)
        {
            // The result stays 0 when the reader is null or has no rows. DropRegistryTable reads
            // that 0 as "no registry table".
            int count = 0;
            SQLiteDataReader reader = null;
            APLog.Print("TRACE", APLog.LogLevel.Error, "CheckRegistryTableExecTrans()");
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            try
            {
                // This is the shared command field, and the timeout is set on that instance
                // itself. Its SQL must return a column named "count".
                SQLiteCommand command = sqlCheckRegistryTable;
                command.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;
                reader = connection.ExecQuery(command, 0, 1000);
                if (null != reader)
                {
                    if (reader.HasRows)
                    {
                        // Only the first row is read, because the loop breaks after one value.
                        while (reader.Read())
                        {
                            count = Convert.ToInt32(reader["count"]);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Warn, ex.ToString());
                throw;
            }
            finally
            {
                if ((null != reader) && (!reader.IsClosed))
                {
                    reader.Close();
                }
            }
            return count;
        }

        /// <summary>
        /// テーブル参照カウント取得
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        private int CheckTable(SQLiteDBConnection connection, string table)
        {
            int count = 0;
            SQLiteDataReader reader = null;
            APLog.Print("TRACE", APLog.LogLevel.Trace, "SqlApplyOldDatabaseSetting.CheckTableExecTrans()");
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            try
            {

                // The template is cloned before the placeholder is appended to its text. Without
                // the clone, each call would add another "@checkTableName" to the shared
                // sqlCheckTable and the next query would break. The template text must end where a
                // value can follow.
                SQLiteCommand command = (SQLiteCommand)this.sqlCheckTable.Clone();
                command.CommandText = command.CommandText + @"@checkTableName";
                command.Parameters.AddWithValue("@checkTableName", table);

                command.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;
                reader = connection.ExecQuery(command, 0, 1000);
                if (null != reader)
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // The query must return its number in a column named "count". Only the
                            // first row is used.
                            count = Convert.ToInt32(reader["count"]);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Warn, ex.ToString());
                throw;
            }
            finally
            {
                if ((null != reader) && (!reader.IsClosed))
                {
                    reader.Close();
                }
            }
            return count;
        }

        /// <summary>
        /// レジストリテーブルを削除
        /// </summary>
        /// <param name="connection"></param>
        public void DropRegistryTable(SQLiteDBConnection connection)
        {
            APLog.Print("TRACE", APLog.LogLevel.Trace, "SqlApplyOldDatabaseSetting.DropRegistryTableExecTrans()");
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            try
            {
                // The delete runs only when CheckRegistryTable returns more than 0, so calling
                // this method when the table is absent does nothing. Errors from either step are
                // logged as warnings and rethrown.
                if (this.CheckRegistryTable(connection) > 0)
                {
                    SQLiteCommand command = this.sqlDeleteRegistryTable;
                    command.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;
                    connection.ExecCommand(command, 0, 1000);
                }
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Warn, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// レジストリテーブルを作成
        /// </summary>
        /// <param name="connection">SQLiteコネクションタスクのインスタンス</param>
        private void CreatRegistryTable(SQLiteDBConnection connection)
        {
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "CreatRegistryTable()");
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            SQLiteDataReader reader = null;
            try
            {
                // Unlike DropRegistryTable, no count check is made before the command runs. The
                // reader returned by ExecQuery is closed and disposed in finally.
                SQLiteCommand command = this.sqlCreateRegistryTable;
                command.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;
                reader = connection.ExecQuery(command, 0, 1000);
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "CreatRegistryTable() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "CreatRegistryTable() ★Exception ex=" + ex.ToString());
                throw;
            }
            finally
            {
                if (null != reader)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// テーブルデータ削除
        /// </summary>
        /// <param name="connection">SQLiteコネクションタスクのインスタンス</param>
        private void DeleteTableData(SQLiteDBConnection connection)
        {
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "DeleteTableData()");
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            // One command object is reused for every statement in the loop. Only its text, timeout
            // and parameters change between runs.
            SQLiteCommand command = new SQLiteCommand();
            SQLiteDataReader reader = null;
            try
            {
                // テーブルのデータを削除
                for (int index = 0; index < this._arrayNewTableName.Length; index++)
                {
                    // テーブルのデータを削除
                    command.CommandText = "DELETE FROM " + this._arrayNewTableName[index];
                    // The table name is joined into the SQL text and not bound as a parameter, so
                    // each entry in _arrayNewTableName must be a valid table name. These bulk
                    // deletes use the longer TIME_OUT_NUM_MAX timeout.
                    command.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM_MAX;
                    reader = connection.ExecQuery(command, 0, 1000);
                    reader.Close();
                    reader.Dispose();

                    // sqlite_sequence テーブルから削除対象テーブルの登録内容を削除 (AUTOINCREMENTの対象用)
                    command.CommandText = "DELETE FROM sqlite_sequence WHERE name=@sequenceName";
                    // Removing the table's sqlite_sequence row restarts its AUTOINCREMENT
                    // numbering. SQLite creates sqlite_sequence only once some table uses
                    // AUTOINCREMENT, so the main schema must already have it or this statement
                    // fails.
                    command.Parameters.AddWithValue("@sequenceName", this._arrayNewTableName[index]);
                    command.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM_MAX;
                    reader = connection.ExecQuery(command, 0, 1000);
                    // The parameters are cleared after each use. Otherwise the next AddWithValue
                    // would add a second @sequenceName, and the next DELETE FROM would carry a
                    // stale parameter.
                    command.Parameters.Clear();
                    reader.Close();
                    reader.Dispose();

                    // T_TLOG_INFOのみ次のテーブルからもデータ削除
                    if (this._arrayNewTableName[index].Equals("T_TLOG_INFO"))
                    {
                        // For T_TLOG_INFO, the same table in the db3 and db4 schemas is emptied as
                        // well, along with their whole sqlite_sequence tables rather than one row.
                        // Both schemas must be attached. The four statements run as one command
                        // text, still using TIME_OUT_NUM_MAX from above.
                        command.CommandText = "DELETE FROM db3.T_TLOG_INFO;" + @"
                                                   DELETE FROM db3.sqlite_sequence;" + @"
                                                   DELETE FROM db4.T_TLOG_INFO;" + @"
                                                   DELETE FROM db4.sqlite_sequence;";
                        reader = connection.ExecQuery(command, 0, 1000);
                        reader.Dispose();
                    }
                }
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "DeleteTableData() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "DeleteTableData() ★Exception ex=" + ex.ToString());
                throw;
            }
            finally
            {
                // This finally block covers a reader left open when an exception came partway
                // through a pass.
                if ((null != reader) && (!reader.IsClosed))
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// テーブルデータ入力
        /// </summary>
        /// <param name="connection">１.４のデータベース接続するコネクションタスクのインスタンス</param>
        /// <param name="connection">２.４のデータベース接続するコネクションタスクのインスタンス</param>
        /// <param name="defaultLayoutPattern">表示パターン＆デフォルト配置情報</param>
        private void TableDataImport(SQLiteDBConnection tempConnection, SQLiteDBConnection connection, Dictionary<int, int> defaultLayoutPattern)
        {
            System.Reflection.MethodBase methodbase = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(methodbase.ReflectedType.Name + "." + methodbase.Name, APLog.LogLevel.Debug, "Start");
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Debug, "TableDataImport()");
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            if (null == tempConnection)
            {
                throw new ArgumentNullException("tempConnection");
            }
            try
            {
                // The dump file is opened before the inner try block. A missing file is therefore
                // caught only by the outer catch, where it is logged and rethrown.
                StreamReader reader = new StreamReader(this._dumpFilePath, Encoding.UTF8);
                string line = null;
                try
                {
                    SQLiteCommand command = new SQLiteCommand();
                    command.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;
                    // Lines run in file order on the target connection, so the order
                    // DumpFileExport wrote them in is the order they are applied. Any failing line
                    // stops the replay.
                    while (null != (line = reader.ReadLine()))
                    {
                        command.CommandText = line;
                        DbDataReader resultReader = connection.ExecQuery(command, 0, 1000);
                        resultReader.Close();
                        resultReader.Dispose();
                    }
                }
                catch (SQLiteException ex)
                {
                    // A failure here is logged by this catch and then logged again by the outer
                    // catch, because both layers rethrow.
                    APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "TableDataImport() ★SqlException ex=" + ex.ToString());
                    WriteAPLogSqlException(ex);
                    throw;
                }
                catch (Exception ex)
                {
                    APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "TableDataImport() ★Exception ex=" + ex.ToString());
                    throw;
                }
                finally
                {
                    // The file is closed even after a failed line, before the exception reaches
                    // the outer catch.
                    reader.Close();
                }
                // マップイメージ更新
                this.UpdateMapImage(tempConnection, connection);
                // カメライメージ更新
                this.UpdateCameraIconImage(tempConnection, connection);
                // 新たに追加したカラムを入れる処理
                this.AddDefaultNewRows(tempConnection, connection, defaultLayoutPattern);
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "TableDataImport() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "TableDataImport() ★Exception ex=" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// マップイメージ更新
        /// </summary>
        /// <param name="connection">１.４のデータベース接続するコネクションタスクのインスタンス</param>
        /// <param name="connection">２.４のデータベース接続するコネクションタスクのインスタンス</param>
        /// <history>
        /// 2015/03/12 #7607&#7114 CX-2->CF-LMX1切り替えにてマップ画像が表示されない不具合対応
        //                         空のマップ画像をDBに登録しない対応
        // </history>
        private void UpdateMapImage(SQLiteDBConnection tempConnection, SQLiteDBConnection connection)
        {
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "UpdateMapImage()");
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            if (null == tempConnection)
            {
                throw new ArgumentNullException("tempConnection");
            }
            // Nothing happens when no map ids are listed. The list itself must not be null.
            if (0 < this._listUpdateMapId.Count)
            {
                SQLiteDataReader mapImageUpdateResult = null;
                SQLiteDataReader tempMapImageSelectResult = null;
                try
                {

                    // This shared command must already hold parameters named @mapSeq and
                    // @mapImage, because they are looked up by name below.
                    SQLiteCommand mapImageUpdateCommand = SqlUpdateMapImage;
                    mapImageUpdateCommand.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;
                    SQLiteCommand tempMapImageSelectCommand = new SQLiteCommand();
                    tempMapImageSelectCommand.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;
                    foreach (int updateMapSeq in this._listUpdateMapId)
                    {
                        // The id is an int, so the query text contains only digits. Map id 3 gives
                        // "SELECT MAP_IMAGE FROM T_MMAP WHERE MAP_SEQ=3".
                        tempMapImageSelectCommand.CommandText = @"SELECT MAP_IMAGE FROM T_MMAP WHERE MAP_SEQ=" + updateMapSeq.ToString();
                        tempMapImageSelectResult = tempConnection.ExecQuery(tempMapImageSelectCommand, 0, 1000);
                        if (null != tempMapImageSelectResult)
                        {
                            //取得マップイメージ画像がnullではない場合はデータを更新
                            if (tempMapImageSelectResult.HasRows)
                            {
                                if (tempMapImageSelectResult.Read())
                                {
                                    mapImageUpdateCommand.Parameters["@mapSeq"].Value = updateMapSeq;
                                    // A NULL image in the source is still written, as DBNull, so
                                    // the target image becomes NULL too. Only an id with no source
                                    // row is skipped. A non-NULL value must be a BLOB for the
                                    // byte[] cast to work.
                                    if (tempMapImageSelectResult.IsDBNull(0))
                                    {
                                        mapImageUpdateCommand.Parameters["@mapImage"].Value = DBNull.Value;
                                    }
                                    else
                                    {
                                        mapImageUpdateCommand.Parameters["@mapImage"].Value = (Byte[])tempMapImageSelectResult[0];
                                    }
                                    mapImageUpdateResult = connection.ExecQuery(mapImageUpdateCommand, 0, 1000);
                                }
                            }
                            // Both readers are closed at the end of each pass. The IsClosed check
                            // on the update reader also covers a reader left from an earlier pass
                            // that is already closed.
                            if (!tempMapImageSelectResult.IsClosed)
                            {
                                tempMapImageSelectResult.Close();
                                tempMapImageSelectResult.Dispose();
                            }
                            if ((null != mapImageUpdateResult) && (!mapImageUpdateResult.IsClosed))
                            {
                                mapImageUpdateResult.Close();
                                mapImageUpdateResult.Dispose();
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "UpdateMapImage() ★SqlException ex=" + ex.ToString());
                    WriteAPLogSqlException(ex);
                    throw;
                }
                catch (Exception ex)
                {
                    APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "UpdateMapImage() ★Exception ex=" + ex.ToString());
                    throw;
                }
                finally
                {
                    // This finally block closes any reader still open when an exception came
                    // partway through a pass.
                    if ((null != mapImageUpdateResult) && (!mapImageUpdateResult.IsClosed))
                    {
                        mapImageUpdateResult.Close();
                        mapImageUpdateResult.Dispose();
                    }
                    if ((null != tempMapImageSelectResult) && (!tempMapImageSelectResult.IsClosed))
                    {
                        tempMapImageSelectResult.Close();
                        tempMapImageSelectResult.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// カメライメージ更新
        /// </summary>
        /// <param name="connection">１.４のデータベース接続するコネクションタスクのインスタンス</param>
        /// <param name="connection">２.４のデータベース接続するコネクションタスクのインスタンス</param>
        private void UpdateCameraIconImage(SQLiteDBConnection tempConnection, SQLiteDBConnection connection)
        {
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "UpdateCameraIconImage()");
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            if (null == tempConnection)
            {
                throw new ArgumentNullException("tempConnection");
            }
            SQLiteDataReader iconImageUpdateResult = null;
            SQLiteDataReader tempIconImageSelectResult = null;
            // A new SqlMapSetting is made here only to use its camera icon update command. That
            // command must hold parameters named @cameraArrangeSeq and @cameraIconImage.
            SqlMapSetting mapSetting = new SqlMapSetting();
            try
            {

                SQLiteCommand iconImageUpdateCommand = mapSetting.mapCameraIconImageUpdateSql;
                iconImageUpdateCommand.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;
                SQLiteCommand tempCameraArrangeSelectCommand = new SQLiteCommand();
                tempCameraArrangeSelectCommand.CommandTimeout = SqlApplyOldDatabaseSetting.TIME_OUT_NUM;
                // Every row of the source T_MCAMERA_ARRANGE is copied, with no filter list as the
                // map images have.
                tempCameraArrangeSelectCommand.CommandText = "SELECT CAMERA_ARRANGE_SEQ, CAMERA_ICON_IMAGE FROM T_MCAMERA_ARRANGE";
                tempIconImageSelectResult = tempConnection.ExecQuery(tempCameraArrangeSelectCommand, 0, 1000);


                if ((null != tempIconImageSelectResult) && (tempIconImageSelectResult.HasRows))
                {
                    while (tempIconImageSelectResult.Read())
                    {
                        // The sequence value is passed on as read, with no conversion.
                        iconImageUpdateCommand.Parameters["@cameraArrangeSeq"].Value = tempIconImageSelectResult[0];
                        // A NULL icon is written as DBNull. A non-NULL value must be a BLOB for
                        // the byte[] cast.
                        if (tempIconImageSelectResult.IsDBNull(1))
                        {
                            iconImageUpdateCommand.Parameters["@cameraIconImage"].Value = DBNull.Value;
                        }
                        else
                        {
                            iconImageUpdateCommand.Parameters["@cameraIconImage"].Value = (Byte[])tempIconImageSelectResult[1];
                        }
                        // 2014/11/05　変更① 新旧DBとも同じ接続への発行に修正
                        iconImageUpdateResult = connection.ExecQuery(iconImageUpdateCommand, 0, 1000);
                        // Each update reader is closed before the next row is read. The finally
                        // block below covers one left open by an exception.
                        if ((null != iconImageUpdateResult) && (false == iconImageUpdateResult.IsClosed))
                        {
                            iconImageUpdateResult.Close();
                            iconImageUpdateResult.Dispose();
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "UpdateCameraIconImage() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "UpdateCameraIconImage() ★Exception ex=" + ex.ToString());
                throw;
            }
            finally
            {
                if ((null != tempIconImageSelectResult) && (false == tempIconImageSelectResult.IsClosed))
                {
                    tempIconImageSelectResult.Close();
                    tempIconImageSelectResult.Dispose();
                }
                if ((null != iconImageUpdateResult) && (false == iconImageUpdateResult.IsClosed))
                {
                    iconImageUpdateResult.Close();
                    iconImageUpdateResult.Dispose();
                }
            }
        }
        #endregion
        #endregion
    }
}
