/*
 * Restores configured default rows into the updated SQLite database after settings are carried
 * over from a backup database, and afterwards removes the temporary database and the dump file.
 * ReadTableSchemeXML reads an XML element into the table-name arrays and per-table column lists.
 * AddDefaultNewRows and PreAddDefaultNewRows then walk _arrayNewTableName and, for each row held
 * in _dicTableScchemeAddDataRows, run a parameterized SELECT that matches every column value,
 * inserting the row only when nothing matches. AddDefaultNewRows skips the three part tables,
 * which only PreAddDefaultNewRows handles; PreAddDefaultNewRows also pads those tables according
 * to the backup's user count. UpdateAlarmTroublBuzzerCount derives buzzer counts from sound flags,
 * and DropTempDatabase and DumpFileDelete clean up; the default-row methods read shared fields, so
 * these fields must be filled before they run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.Common;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 旧データベースの設定反映処理 SQLite用
    /// </summary>
    public partial class SqlApplyOldDatabaseSetting : Component
    {

        #region メンバ変数

        /// <summary>設定反映用 ダンプファイルパス</summary>
        private string _dumpFilePath;

        /// <summary>バックアップ対象事業者</summary>
        private string _backupDBLineup;
        /// <summary>ラインファイル上の新テーブル名</summary>
        private string[] _arrayNewTableName;
        /// <summary>ラインファイル上の旧テーブル名</summary>
        private string[] _arrayOldTableName;
        /// <summary>バックアップデータベースのバージョン</summary>
        private string _backupDBVersion;
        /// <summary>SQL一時停止時間：文字列サンプルTIME_OUT_NUM</summary>
        private const int TIME_OUT_NUM = 200;

        /// <summary>
        /// SQL一時停止時間：最大値
        /// </summary>
        private const int TIME_OUT_NUM_MAX = int.MaxValue;

        /// <summary>
        /// SQLコマンド
        /// </summary>
        private SQLiteCommand sqlDropTempDatabase;
        /// <summary>
        /// UpdateAlarmTroublBuzzerCount uses these command objects directly rather than copies, so
        /// the timeout it sets and the parameter values it writes stay on the fields after the
        /// call.
        /// </summary>
        private SQLiteCommand sqlGetAlarmTroubleSound;
        private SQLiteCommand sqlUpdateAlarmTroubleSound;
        /// <summary>
        /// Run against the backup connection; any returned row makes UpdateAlarmTroublBuzzerCount
        /// return without changing the updated database.
        /// </summary>
        private SQLiteCommand sqlGetAlarmTroubleBuzzerCount;
        /// <summary>Tableの列情報を格納するリスト（新）</summary>
        private Dictionary<string, Collection<AddColumnData>> _dicTableScchemeColumnInfoData;

        /// <summary>default行の格納リスト</summary>
        private Dictionary<string, Collection<Collection<AddColumnData>>> _dicTableScchemeAddDataRows;

        #endregion //メンバ変数

        #region 旧：バックアップ本体(SQLite内保持)

        /// <summary>
        /// デフォルト行追加（新規テーブル）
        /// </summary>
        /// <param name="tempConnection">バックアップ本体</param>
        /// <param name="connection">更新本体</param>
        /// <param name="defaultLayoutPattern">レイアウトテーブル毎の分割規定数</param>
        private void AddDefaultNewRows(SQLiteDBConnection tempConnection, SQLiteDBConnection connection, Dictionary<int, int> defaultLayoutPattern)
        {
            // Walks every table in _arrayNewTableName except the three part tables and inserts
            // each configured default row into connection unless a row with exactly the same
            // column values already exists. Rows already present are therefore never duplicated by
            // a second run. defaultLayoutPattern must not be null whenever T_MLAYOUT_SETTING has
            // configured rows, because its Count is read there.
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "AddDefaultNewRows()");
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            if (tempConnection == null)
            {
                throw new ArgumentNullException("tempConnection");
            }

            // Declared outside the try so the finally block can close whichever reader is still
            // open when a step throws.
            SQLiteDataReader thisReader = null;
            SQLiteDataReader thisWriter = null;
            try
            {
                // Tables are processed in the order of the tableOrderNew list read by
                // GetTableOrderNew.
                for (int i = 0; i < _arrayNewTableName.Length; i++)
                {
                    //MGroupPartテーブルの初期化SQLが一つ前のテーブルのSQLとかぶる為Excludeとする
                    if (_arrayNewTableName[i] != "T_MGROUP_PART"
                        && _arrayNewTableName[i] != "T_MSEQUENCE_PART"
                        && _arrayNewTableName[i] != "T_MMAP_PART")
                    {
                        Collection<Collection<AddColumnData>> thisCollection = null;
                        // A table with no entry in the default-row dictionary gets no rows at all.
                        if (_dicTableScchemeAddDataRows.TryGetValue(_arrayNewTableName[i], out thisCollection))
                        {
                            // When a layout pattern is supplied, the configured layout rows are
                            // dropped and replaced by one row per pattern entry. Example: {1: 4,
                            // 2: 9} yields LAYOUT_SEQ=1, SCREEN_COUNT=4 and LAYOUT_SEQ=2,
                            // SCREEN_COUNT=9. Clear acts on the collection object stored in the
                            // dictionary, so the replacement also remains for any later reader of
                            // that entry.
                            if (_arrayNewTableName[i] == "T_MLAYOUT_SETTING" && 0 != defaultLayoutPattern.Count)
                            {
                                //自動生成した情報はlinexx.xmlにチャンネル作成情報が記載されていない為、
                                //通常行追加を行わない自動生成レイアウトテーブルに対しては
                                //デフォルト行追加を行わないとイカンゾ

                                thisCollection.Clear();
                                // Both generated columns are typed "int", so the parameter step
                                // below binds them as long values.
                                foreach (KeyValuePair<int, int> KPlayoutPattern in defaultLayoutPattern)
                                {
                                    AddColumnData ColumnSeq = new AddColumnData();
                                    ColumnSeq.columnName = "LAYOUT_SEQ";
                                    ColumnSeq.columnType = "int";
                                    ColumnSeq.columnValue = KPlayoutPattern.Key.ToString();
                                    AddColumnData ColumnCount = new AddColumnData();
                                    ColumnCount.columnName = "SCREEN_COUNT";
                                    ColumnCount.columnType = "int";
                                    ColumnCount.columnValue = KPlayoutPattern.Value.ToString();
                                    Collection<AddColumnData> dataList = new Collection<AddColumnData>();
                                    dataList.Add(ColumnSeq);
                                    dataList.Add(ColumnCount);
                                    thisCollection.Add(dataList);

                                }
                            }

                            // A single command is reused for the count check and for the existence
                            // SELECT of every row of this table, so its parameters are cleared
                            // before each use to keep a previous row's values out.
                            SQLiteCommand thisCommand = new SQLiteCommand();
                            thisCommand.CommandTimeout = TIME_OUT_NUM;
                            // バックアップファイルのSchemeと一致しているかを判定
                            List<string> excludeRows = new List<string>();
                            foreach (Collection<AddColumnData> dataList in thisCollection)
                            {
                                // These accumulators start as null for each row; concatenating
                                // null with a string yields just the string, so the first column
                                // needs no special case.
                                string columnName = null;
                                string columnValue = null;
                                string executWhereColumnValue = null;   //Where句で使用する値
                                string tempValue = null;

                                //LAYOUT_SETTINGの通常行を追加で使用で判定に使用※rowのperationパラメータの値で判定するとシスメから全量更新でのYAMLパラメータに反応しない
                                string ExcludCategoryName = null;

                                // SQLパラメータ
                                Dictionary<string, object> parameterValues = new Dictionary<string, object>();

                                // Each column adds its name to the INSERT column list and a
                                // positional parameter to both the VALUES list and the WHERE
                                // clause. Example: A(int, "5") and B(text, "x") give "A,B,",
                                // "@p0,@p1," and "A=@p0 AND B=@p1 AND ", with @p0 bound to 5L and
                                // @p1 bound to "x".
                                foreach (AddColumnData AddColumn in dataList)
                                {
                                    // columnName作成
                                    columnName = columnName + AddColumn.columnName + ",";

                                    // columnValue作成
                                    string parameterName = "@p" + parameterValues.Count.ToString();
                                    long intValue;
                                    // Only "int" columns whose text parses as a long are bound as
                                    // numbers. Any other type, or unparsable text such as "abc",
                                    // is bound as the raw string, so a failed parse never throws
                                    // here.
                                    if (AddColumn.columnType == "int" && long.TryParse(AddColumn.columnValue, out intValue))
                                    {
                                        parameterValues.Add(parameterName, intValue);
                                    }
                                    else
                                    {
                                        parameterValues.Add(parameterName, AddColumn.columnValue);
                                    }
                                    columnValue = columnValue + parameterName + ",";
                                    // tempValue only mirrors the parameter name, so the WHERE
                                    // clause compares each column to the same parameter that the
                                    // INSERT uses.
                                    tempValue = parameterName;

                                    // WHERE用のData作成
                                    executWhereColumnValue = executWhereColumnValue + AddColumn.columnName + "=" + tempValue + " AND ";

                                    //LAYOUT_SETTINGの通常行を追加で使用で判定に使用※rowのperationパラメータの値で判定するとシスメから全量更新でのYAMLパラメータに反応しない
                                    if (AddColumn.columnName == "COMMAND_CATEGORY_NAME")
                                    {
                                        // The category value is what the skip check below tests
                                        // against excludeRows; a row without this column keeps
                                        // null and is never skipped by category.
                                        ExcludCategoryName = AddColumn.columnValue;
                                    }

                                }

                                // バックアップファイルのDataSetVersionを分割
                                string backDBVersion = string.Empty;
                                // The extracted digits are used only in the trace log below.
                                // Example: "V2.1.0" becomes "210". A null _backupDBVersion would
                                // make Match throw.
                                Regex reg = new Regex("[0-9]");
                                Match m;
                                for (m = reg.Match(_backupDBVersion); m.Success; m = m.NextMatch())
                                {
                                    backDBVersion += m.ToString();
                                }
                                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "AddDefaultNewRows() バックアップファイルのバージョン:" + backDBVersion.ToString());

                                //通信テーブルの場合はバックアップ先のバージョンが新しいレイアウトの場合は、旧側の設定値を保存しないように対策) 
                                if (_arrayNewTableName[i] == "T_MAD_CONNECT" || _arrayNewTableName[i] == "T_MLAYOUT_SETTING")
                                {
                                    // A COUNT(*) query without GROUP BY returns one row even for
                                    // an empty table, so HasRows is true whenever the query runs
                                    // at all, that is, whenever the backup contains the table. If
                                    // the query throws, the empty catch swallows the error and the
                                    // row is processed normally.
                                    try
                                    {
                                        // Cleared because the same command may still hold the
                                        // previous row's @p parameters.
                                        thisCommand.Parameters.Clear();
                                        thisCommand.CommandText = "SELECT COUNT(*) AS COUNT FROM " + _arrayNewTableName[i];
                                        // This check reads the backup connection, not the database
                                        // being updated.
                                        thisReader = tempConnection.ExecQuery(thisCommand, 0, 1000);
                                        if (thisReader.HasRows)
                                        {
                                            // Using the table name both as the marker and as the
                                            // exclusion entry makes the check below fail, so when
                                            // the backup has this table none of its default rows
                                            // are inserted.
                                            ExcludCategoryName = _arrayNewTableName[i];
                                            excludeRows.Add(ExcludCategoryName);
                                        }
                                    }
                                    catch (Exception Ex)
                                    {
                                    }
                                    finally
                                    {
                                        // The reader is closed here so that thisReader can be
                                        // reused for the existence query that follows.
                                        if (thisReader != null && !thisReader.IsClosed)
                                        {
                                            thisReader.Close();
                                            thisReader.Dispose();
                                        }
                                    }
                                }

                                // 全ての新テーブル単位で通常行が追加されたかをcheck ※過去追加済みの場合は新規追加しない
                                if (ExcludCategoryName == null || !excludeRows.Contains(ExcludCategoryName))
                                {
                                    // Remove(Length - 4) strips the trailing "AND " and leaves
                                    // "A=@p0 AND B=@p1 ". A row with no columns leaves the WHERE
                                    // text null, and this line then throws.
                                    thisCommand.CommandText = "SELECT * FROM "
                                        + _arrayNewTableName[i] + " WHERE " + executWhereColumnValue.Remove(executWhereColumnValue.Length - 4);
                                    thisCommand.Parameters.Clear();
                                    foreach (KeyValuePair<string, object> parameter in parameterValues)
                                    {
                                        thisCommand.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                    }
                                    // The existence check runs on the updated database, so rows
                                    // written there earlier, including by this same loop, stop
                                    // duplicates.
                                    thisReader = connection.ExecQuery(thisCommand, 0, 1000);
                                    string execSql = null;
                                    // Either an INSERT is prepared, or, when a matching row exists
                                    // and the row carries a category value, that category is added
                                    // to excludeRows so later rows of this table with the same
                                    // category are skipped without being queried.
                                    if (!thisReader.HasRows)
                                    {
                                        // WHERE文の条件でレコードが見付からない ⇒ 項目、値ともに不一致を確認
                                        execSql = "INSERT INTO " + _arrayNewTableName[i] + " (" + columnName.TrimEnd(',') + ") VALUES (" + columnValue.TrimEnd(',') + ")";
                                    }
                                    else if (ExcludCategoryName != null)
                                    {
                                        // WHERE文の条件でレコードが見付かる ⇒ 項目、値ともに一致を確認⇒デフォルト行追加キャンセル ※過去に追加していた場合の保険として
                                        excludeRows.Add(ExcludCategoryName);
                                    }
                                    // The reader is closed before the INSERT runs on the same
                                    // connection.
                                    thisReader.Close();
                                    thisReader.Dispose();
                                    if (execSql != null)
                                    {
                                        try
                                        {
                                            // 所定のテーブルに新規行を追加
                                            SQLiteCommand thisInsertCommand = new SQLiteCommand();
                                            // A separate command gets its own copy of the
                                            // parameter bindings, built from the same dictionary,
                                            // so the parameter names in the INSERT text line up
                                            // with those in the SELECT.
                                            thisInsertCommand.CommandText = execSql;
                                            thisInsertCommand.CommandTimeout = TIME_OUT_NUM;
                                            foreach (KeyValuePair<string, object> parameter in parameterValues)
                                            {
                                                thisInsertCommand.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                            }
                                            // The INSERT goes through ExecQuery as well, and the
                                            // returned reader is closed at once because no result
                                            // is expected.
                                            thisWriter = connection.ExecQuery(thisInsertCommand, 0, 1000);
                                            thisWriter.Close();
                                            thisWriter.Dispose();
                                        }
                                        catch (SQLiteException ex) when (ex.ResultCode == SQLiteErrorCode.Constraint)
                                        {
                                            //ブックマークの初期行では異常回避のエラーハンドリングとする。
                                            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "AddDefaultNewRows() Warning SqlException ex=" + ex.ToString() + "  sql = " + execSql);
                                            // Only constraint violations, such as a clash on a
                                            // unique key, are logged here, and the loop moves on
                                            // to the next row. Any other SQLite error reaches the
                                            // outer catch, is logged and is rethrown.
                                            WriteAPLogSqlException(ex);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {

                // The bare throw keeps the original stack trace, so callers see where the failure
                // happened.
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "AddDefaultNewRows() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                // Non-SQLite exceptions are logged once at Error level without the extra Info
                // entry from WriteAPLogSqlException.
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "AddDefaultNewRows() ★Exception ex=" + ex.ToString());
                throw;
            }
            finally
            {
                // Closes any reader left open when an exception escaped in the middle of a step;
                // readers already closed are skipped through IsClosed.
                if (thisReader != null && !thisReader.IsClosed)
                {
                    thisReader.Close();
                    thisReader.Dispose();
                }
                if (thisWriter != null && !thisWriter.IsClosed)
                {
                    thisWriter.Close();
                    thisWriter.Dispose();
                }
            }
        }
        /// <summary>
        /// Handles only T_MGROUP_PART, T_MSEQUENCE_PART and T_MMAP_PART, and acts on a table only
        /// when CheckTable on the backup connection returns zero or less for it. Configured default
        /// rows are inserted when no identical row exists. If at least one INSERT was attempted,
        /// each of the three tables then gets one extra (1, 1) row for every user in the backup's
        /// T_MUSER beyond the first.
        /// </summary>
        private void PreAddDefaultNewRows(SQLiteDBConnection tempConnection, SQLiteDBConnection connection)
        {
            // This trace entry uses the name AddDefaultNewRows, so log lines from both methods
            // share that label.
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "AddDefaultNewRows()");
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            if (tempConnection == null)
            {
                throw new ArgumentNullException("tempConnection");
            }

            // Stays true until any INSERT is attempted; it is set before execution, so an insert
            // that fails with a constraint error still counts.
            bool insertNothingFlg = true;
            SQLiteDataReader thisReader = null;
            SQLiteDataReader thisWriter = null;
            try
            {
                // The same table order as AddDefaultNewRows is used, but only the part tables pass
                // the filter below.
                for (int i = 0; i < _arrayNewTableName.Length; i++)
                {
                    //グループ・シーケンス・マップの各Partテーブルのみ対象とする
                    if (_arrayNewTableName[i] == "T_MGROUP_PART"
                        || _arrayNewTableName[i] == "T_MSEQUENCE_PART"
                        || _arrayNewTableName[i] == "T_MMAP_PART")
                    {
                        //もしバックアップDBに当該テーブルが存在しないならば
                        if (CheckTable(tempConnection, _arrayNewTableName[i]) <= 0)
                        {
                            // Part tables with no configured default rows are skipped even when
                            // the backup lacks them.
                            Collection<Collection<AddColumnData>> thisCollection = null;
                            if (_dicTableScchemeAddDataRows.TryGetValue(_arrayNewTableName[i], out thisCollection))
                            {
                                // One command is reused for the existence SELECT of each row of
                                // this table, with its parameters cleared before each use.
                                SQLiteCommand thisCommand = new SQLiteCommand();
                                thisCommand.CommandTimeout = TIME_OUT_NUM;
                                // バックアップファイルのSchemeと一致しているかを判定
                                List<string> excludeRows = new List<string>();
                                foreach (Collection<AddColumnData> dataList in thisCollection)
                                {
                                    string columnName = null;
                                    string columnValue = null;
                                    string executWhereColumnValue = null;   // WHERE句で使用する値
                                    string tempValue = null;

                                    String CategoryName = null;

                                    // SQLパラメータ
                                    Dictionary<string, object> parameterValues = new Dictionary<string, object>();

                                    // Builds the column list, the @p0, @p1… parameters and the
                                    // WHERE clause in the same way as AddDefaultNewRows.
                                    foreach (AddColumnData AddColumn in dataList)
                                    {
                                        // columnName作成
                                        columnName = columnName + AddColumn.columnName + ",";

                                        // columnValue作成
                                        string parameterName = "@p" + parameterValues.Count.ToString();
                                        long intValue;
                                        // "int" values that parse as a long are bound as numbers;
                                        // anything else is bound as the original string.
                                        if (AddColumn.columnType == "int" && long.TryParse(AddColumn.columnValue, out intValue))
                                        {
                                            parameterValues.Add(parameterName, intValue);
                                        }
                                        else
                                        {
                                            parameterValues.Add(parameterName, AddColumn.columnValue);
                                        }
                                        columnValue = columnValue + parameterName + ",";
                                        tempValue = parameterName;

                                        // WHERE用のData作成
                                        executWhereColumnValue = executWhereColumnValue + AddColumn.columnName + "=" + tempValue + " AND ";
                                    }

                                    // バックアップファイルのDataSetVersionを分割
                                    string backDBVersion = string.Empty;
                                    // The extracted digits are used only for the trace log that
                                    // follows.
                                    Regex reg = new Regex("[0-9]");
                                    Match m;
                                    for (m = reg.Match(_backupDBVersion); m.Success; m = m.NextMatch())
                                    {
                                        backDBVersion += m.ToString();
                                    }
                                    APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "AddDefaultNewRows() バックアップファイルのバージョン:" + backDBVersion.ToString());

                                    // WHERE文の条件でレコードが見付からない ⇒ 項目、値ともに不一致を確認
                                    thisCommand.CommandText = "SELECT * FROM "
                                        + _arrayNewTableName[i] + " WHERE " + executWhereColumnValue.Remove(executWhereColumnValue.Length - 4);
                                    // Cleared so that parameters from the previous row do not
                                    // remain on the reused command.
                                    thisCommand.Parameters.Clear();
                                    foreach (KeyValuePair<string, object> parameter in parameterValues)
                                    {
                                        thisCommand.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                    }
                                    // The existence check runs on the updated database; an
                                    // identical row already present means this row is not
                                    // inserted.
                                    thisReader = connection.ExecQuery(thisCommand, 0, 1000);
                                    string execSql = null;
                                    // No matching row means the INSERT reuses the same column list
                                    // and parameter names as the SELECT.
                                    if (!thisReader.HasRows)
                                    {
                                        // WHERE文の条件でレコードが見付からない ⇒ 項目、値ともに不一致を確認
                                        execSql = "INSERT INTO " + _arrayNewTableName[i] + " (" + columnName.TrimEnd(',') + ") VALUES (" + columnValue.TrimEnd(',') + ")";
                                    }
                                    else if (CategoryName != null)
                                    {
                                        // WHERE文の条件でレコードが見付かる ⇒ 項目、値ともに一致を確認⇒デフォルト行追加キャンセル ※過去に追加していた場合の保険として
                                        excludeRows.Add(CategoryName);
                                    }
                                    // The reader is closed before the INSERT runs on the same
                                    // connection.
                                    thisReader.Close();
                                    thisReader.Dispose();
                                    if (execSql != null)
                                    {
                                        // Set here, before the insert, which enables the per-user
                                        // padding further down.
                                        insertNothingFlg = false;
                                        try
                                        {
                                            // 所定のテーブルに新規行を追加
                                            SQLiteCommand thisInsertCommand = new SQLiteCommand();
                                            thisInsertCommand.CommandText = execSql;
                                            thisInsertCommand.CommandTimeout = TIME_OUT_NUM;
                                            foreach (KeyValuePair<string, object> parameter in parameterValues)
                                            {
                                                thisInsertCommand.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                            }
                                            // The returned reader is closed at once because an
                                            // INSERT produces no rows to read.
                                            thisWriter = connection.ExecQuery(thisInsertCommand, 0, 1000);
                                            thisWriter.Close();
                                            thisWriter.Dispose();
                                        }
                                        catch (SQLiteException ex) when (ex.ResultCode == SQLiteErrorCode.Constraint)
                                        {
                                            //ブックマークの初期値などは回避
                                            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "AddDefaultNewRows() Warning SqlException ex=" + ex.ToString() + "  sql = " + execSql);
                                            // A constraint violation is logged and skipped, but
                                            // the flag above is already cleared, so the padding
                                            // step still runs.
                                            WriteAPLogSqlException(ex);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //バックアップDBの旧バージョンにMGROUPPART、MSEQUENCEPARTテーブルが存在しないならば
                if (!insertNothingFlg)
                {
                    //バックアップDB上のユーザー数算出
                    int thisUserCount = 0;
                    // Counts the backup's users by reading every row of T_MUSER.
                    using (SQLiteCommand thisCommand = new SQLiteCommand())
                    {
                        thisCommand.CommandTimeout = TIME_OUT_NUM;
                        thisCommand.CommandText = "SELECT * FROM T_MUSER";

                        // The using blocks dispose the reader and the command even if reading
                        // throws.
                        using (SQLiteDataReader thisTempReader = tempConnection.ExecQuery(thisCommand, 0, 1000))
                        {
                            if (thisTempReader.HasRows)
                            {
                                // Each Read advances one row, so the counter ends equal to the row
                                // count.
                                while (thisTempReader.Read())
                                {
                                    thisUserCount++;
                                }
                            }
                        }
                    }

                    //ユーザー数分行追加
                    string tableName1 = "T_MGROUP_PART";
                    // The padding rows for all three tables set only these two flag columns, both
                    // to 1.
                    string tableName2 = "T_MSEQUENCE_PART";
                    string tableName3 = "T_MMAP_PART";

                    // Any other columns of the padded rows are left to the table's own defaults.
                    string all_enabled_flgColumnName = "ALL_ENABLED_FLG";
                    string dalete_enable_flgColumnName = "DELETE_ENABLE_FLG";

                    // The loop starts at 1, so it runs one time fewer than the user count.
                    // Example: 3 users gives i = 1 and 2, which adds two rows to each of the three
                    // tables; 0 or 1 user adds none.
                    for (int i = 1; i < thisUserCount; i++)
                    {
                        SQLiteCommand thisCommand = new SQLiteCommand();
                        thisCommand.CommandTimeout = TIME_OUT_NUM;
                        string excuteSql = string.Empty;
                        // INSERT文作成
                        excuteSql = "INSERT INTO " + tableName1 + " ("
                            + all_enabled_flgColumnName + ", "
                            + dalete_enable_flgColumnName + ") VALUES (1, 1)";

                        // 所定のテーブルに新規行を追加
                        using (SQLiteCommand thisInsertCommand = new SQLiteCommand())
                        {
                            // The using block disposes only the command. The reader returned by
                            // ExecQuery is kept in thisWriter and replaced by the next insert.
                            thisInsertCommand.CommandText = excuteSql;
                            thisInsertCommand.CommandTimeout = TIME_OUT_NUM;
                            // These inserts have no constraint filter, so any SQLite error here
                            // goes to the outer catch, is logged and is rethrown.
                            thisWriter = connection.ExecQuery(thisInsertCommand, 0, 1000);
                        }

                        //INSERT文作成
                        excuteSql = "INSERT INTO " + tableName2 + " ("
                            + all_enabled_flgColumnName + ", "
                            + dalete_enable_flgColumnName + ") VALUES (1, 1)";

                        // 所定のテーブルに新規行を追加
                        using (SQLiteCommand thisInsertCommand = new SQLiteCommand())
                        {
                            // Same two-flag insert as above, for the sequence part table.
                            thisInsertCommand.CommandText = excuteSql;
                            thisInsertCommand.CommandTimeout = TIME_OUT_NUM;
                            // Overwrites thisWriter with this insert's reader.
                            thisWriter = connection.ExecQuery(thisInsertCommand, 0, 1000);
                        }

                        //INSERT文作成
                        excuteSql = "INSERT INTO " + tableName3 + " ("
                            + all_enabled_flgColumnName + ", "
                            + dalete_enable_flgColumnName + ") VALUES (1, 1)";

                        // 所定のテーブルに新規行を追加
                        using (SQLiteCommand thisInsertCommand = new SQLiteCommand())
                        {
                            // Same two-flag insert, for the map part table.
                            thisInsertCommand.CommandText = excuteSql;
                            thisInsertCommand.CommandTimeout = TIME_OUT_NUM;
                            // The reader left in thisWriter after the last insert is closed by the
                            // finally block.
                            thisWriter = connection.ExecQuery(thisInsertCommand, 0, 1000);
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                // The label names AddDefaultNewRows even though this method raised the error.
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "AddDefaultNewRows() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so the caller decides whether the restore
                // continues.
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "AddDefaultNewRows() ★Exception ex=" + ex.ToString());
                throw;
            }
            finally
            {
                // Closes whichever reader the variables still hold, whether the method ended
                // normally or by exception.
                if (thisReader != null && !thisReader.IsClosed)
                {
                    thisReader.Close();
                    thisReader.Dispose();
                }
                if (thisWriter != null && !thisWriter.IsClosed)
                {
                    thisWriter.Close();
                    thisWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// OPM-60024 本改修で追加したテーブルAlarmTroubleBuzzerCountについて、
        /// ダウングレード時にデフォルト行を追加する処理
        /// OPM-65954 バックアップDBにテーブルがない（Ver1.20の時点で存在するのは新筐体のみ）時でも参照できるようにする為、第三引数を追加
        /// </summary>
        /// <param name="connection">更新本体</param>
        /// <param name="tempConnection">一時DB</param>
        private void UpdateAlarmTroublBuzzerCount(SQLiteDBConnection connection, SQLiteDBConnection tempConnection)
        {
            // Only connection is checked for null. A null tempConnection makes the check below
            // throw inside its inner try, and the bare catch swallows that, so processing carries
            // on. When the backup check returns rows, nothing is written.
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "UpdateAlarmTroublBuzzerCount()");
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // All three readers are declared outside the try so the finally block can close any
            // that are still open.
            SQLiteDataReader thisReader = null;
            SQLiteDataReader thisWriter = null;
            SQLiteDataReader thisCheckReader = null;
            try
            {

                // バックアップDBにAlarmTroubleBuzzerCountテーブルが存在する場合は反映しない
                try
                {
                    // The new command is replaced at once by the shared field, so the timeout set
                    // next stays on that field.
                    SQLiteCommand thisCheckCommand = new SQLiteCommand();
                    thisCheckCommand = sqlGetAlarmTroubleBuzzerCount;
                    thisCheckCommand.CommandTimeout = TIME_OUT_NUM;
                    // The check runs on the backup connection.
                    thisCheckReader = tempConnection.ExecQuery(thisCheckCommand, 0, 1000);
                    // Returning here still passes through the finally block, which skips this
                    // reader because it is already closed.
                    if (thisCheckReader.HasRows)
                    {
                        thisCheckReader.Close();
                        thisCheckReader.Dispose();
                        return;
                    }
                }
                catch //テーブルが存在しない場合を想定
                {
                }


                // Each count is 0 or 1, taken from the matching sound flag.
                int alarmCount = 0;
                int troubleCount = 0;

                SQLiteCommand thisCommand = new SQLiteCommand();
                // The sound flags are read from the updated database, not from the backup.
                thisCommand = sqlGetAlarmTroubleSound;
                thisCommand.CommandTimeout = TIME_OUT_NUM;
                thisReader = connection.ExecQuery(thisCommand, 0, 1000);
                // レコードが存在しなければ何もしない
                if (thisReader.HasRows)
                {
                    // Only the first row is read, even if the query returns several.
                    thisReader.Read();
                    // The value is unboxed to bool, so any other value type, such as DBNull,
                    // throws and is then logged and rethrown by the outer catch. Example: alarm
                    // true and trouble false give alarmCount 1 and troubleCount 0.
                    if ((bool)thisReader["ALARM_SOUND_OUT_FLG"])
                    {
                        alarmCount = 1;
                    }
                    if ((bool)thisReader["TROUBLE_SOUND_OUT_FLG"])
                    {
                        troubleCount = 1;
                    }
                    // The reader is closed before the UPDATE runs on the same connection.
                    thisReader.Close();
                    thisReader.Dispose();

                    SQLiteCommand thisUpdateCommand = new SQLiteCommand();
                    // The shared update command must already contain the parameters @alarmCount
                    // and @troubleCount, because they are set by name.
                    thisUpdateCommand = sqlUpdateAlarmTroubleSound;
                    // Insert文用パラメータ設定
                    thisUpdateCommand.Parameters["@alarmCount"].Value = alarmCount;
                    thisUpdateCommand.Parameters["@troubleCount"].Value = troubleCount;
                    thisUpdateCommand.CommandTimeout = TIME_OUT_NUM;
                    // When the flag query returns no rows, this update is never reached and
                    // nothing changes.
                    thisWriter = connection.ExecQuery(thisUpdateCommand, 0, 1000);
                    thisWriter.Close();
                    thisWriter.Dispose();
                }
            }
            catch (SQLiteException ex)
            {
                // SQLite errors from the flag read or the update are logged twice and then
                // rethrown.
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "UpdateAlarmTroublBuzzerCount() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "UpdateAlarmTroublBuzzerCount() ★Exception ex=" + ex.ToString());
                throw;
            }
            finally
            {
                // Closes any reader left open by an exception; readers closed on the normal path
                // are skipped.
                if (thisReader != null && !thisReader.IsClosed)
                {
                    thisReader.Close();
                    thisReader.Dispose();
                }
                if (thisWriter != null && !thisWriter.IsClosed)
                {
                    thisWriter.Close();
                    thisWriter.Dispose();
                }
                // The check reader is open here only if an exception occurred after it was
                // created.
                if (thisCheckReader != null && !thisCheckReader.IsClosed)
                {
                    thisCheckReader.Close();
                    thisCheckReader.Dispose();
                }
            }
        }

        /// <summary>
        /// 設定反映処理により
        /// 一時保存したSqliteファイルを削除する。
        /// </summary>
        private void DropTempDatabase()
        {
            // First clears the pool for the Temp connection string, then runs sqlDropTempDatabase
            // on a new connection opened from the Master connection string.
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "DropTempDatabase()");

            // ConnectionPool の単体cashがクリアされず
            // DBロックが外れないため、
            // 事前に ConnectionPool のクリアを行う。
            SQLiteConnection preConn = new SQLiteConnection(
                SecureStringConverter.Decode(
                    DBConnection.GetConnectionString("Temp")));
            // preConn is never opened; it only names the pool, which is chosen by its connection
            // string.
            SQLiteConnection.ClearPool(preConn);

            SQLiteCommand thisCommand = sqlDropTempDatabase;
            // The drop runs on a separate connection built from the Master connection string, not
            // on the Temp one.
            SQLiteConnection thisConnection = new SQLiteConnection(
                SecureStringConverter.Decode(
                    DBConnection.GetConnectionString("Master")));

            SQLiteDataReader thisReader = null;


            try
            {
                if (thisConnection == null)
                {
                    throw new ArgumentNullException("conn");
                }
                // Failures while opening the connection are handled by the catch blocks below,
                // which log and rethrow them.
                thisConnection.Open();
                thisCommand.Connection = thisConnection;

                // The timeout is int.MaxValue, so the drop is in effect never cut off by a
                // timeout.
                thisCommand.CommandTimeout = TIME_OUT_NUM_MAX;

                // ExecuteReader runs the statement; its reader is closed in the finally block.
                thisReader = thisCommand.ExecuteReader();
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "DropTempDatabase() ★SqlException ex=" + ex.ToString());
                WriteAPLogSqlException(ex);
                throw;
            }
            catch (Exception ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Error, "DropTempDatabase() ★Exception ex=" + ex.ToString());
                throw;
            }
            finally
            {
                // The finally block closes the connection and the reader on both success and
                // failure.
                if (thisConnection != null)
                {
                    thisConnection.Close();
                }
                if (thisReader != null)
                {
                    thisReader.Close();
                    thisReader.Dispose();
                }
            }
        }

        /// <summary>
        /// 設定反映用ダンプファイル削除
        /// </summary>
        private void DumpFileDelete()
        {
            // _dumpFilePath must be set, because the FileInfo constructor rejects null. A file
            // that does not exist is ignored without error.
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "DumpFileDelete()");
            FileInfo fi = new FileInfo(_dumpFilePath);
            if (fi.Exists)
            {
                fi.Delete();
            }
        }

        #endregion //バックアップ本体(SQLite内保持)

        #region 新規反映

        /// <summary>
        /// SQLException情報編集・出力
        /// </summary>
        /// <param name="e">SQLException</param>
        private static void WriteAPLogSqlException(SQLiteException e)
        {
            // The exception text is logged at Info level after a Trace entry.
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "WriteAPLogSqlException()");
            StringBuilder sb = new StringBuilder();

            // SQLException情報取得
            sb.Append(e.ToString());

            // 出力
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Info, "WriteAPLogSqlException() " + sb.ToString());
        }

        /// <summary>
        /// コンフィグから取得した「設定反映」用テーブル定義読込
        /// </summary>
        /// <param name="reader"></param>
        private void ReadTableSchemeXML(XmlElement reader)
        {
            // GetTableOrderNew must run first, because GetTableSchemeColumnInfo loops over the
            // _arrayNewTableName array that it fills.
            APLog.Print("Trace", APLog.LogLevel.Error, "ReadTableSchemeXML()");
            // 「設定反映」で読み込まれるテーブルを一覧し格納
            GetTableOrderNew(reader);

            // 「設定反映」で読み込まれるテーブルの列情報を一覧し格納
            GetTableSchemeColumnInfo(reader);

            // 「設定反映」にて「DefaultRows」を格納する為の設定情報を、「設定反映」で読み込まれるテーブル別に格納
            GetTableSchemeAddRows(reader);

            // 「設定反映」で除外されるテーブルを一覧し格納
            GetTableOrderOld(reader);

            // 「バージョンアップ」時にテーブル名を変更する必要があるテーブルを一覧し格納
            GetTableChangeTableName(reader);

            // 「バージョンアップ」時にテーブル名及び列情報を変更する必要があるテーブルを一覧し格納
            GetTableChangeColumnName(reader);
        }

        /// <summary>
        /// 「設定反映」にて読み込む必要のあるテーブル名情報を格納
        /// </summary>
        /// <param name="reader">埋め込みXMLオブジェクト</param>
        private void GetTableOrderNew(XmlElement reader)
        {
            // Only the first tableOrderNew element is used. If there is none, indexing returns
            // null and the next call throws.
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "GetTableOrderNew()");
            // GetElementsByTagName searches all descendants, so nested tableName elements are
            // included too.
            XmlNodeList nodeList = ((XmlElement)reader.GetElementsByTagName("tableOrderNew")[0]).GetElementsByTagName("tableName");
            // The array is rebuilt on each call, in document order, and its order sets the
            // processing order of the default-row methods.
            _arrayNewTableName = new string[nodeList.Count];
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlElement element = (XmlElement)nodeList.Item(i);
                _arrayNewTableName[i] = element.GetAttribute("name");
            }
        }

        /// <summary>
        /// 			「設定反映」にて除外となるテーブル名情報を格納
        /// </summary>
        /// <param name="reader">埋め込みXMLオブジェクト</param>
        private void GetTableOrderOld(XmlElement reader)
        {
            // Fills _arrayOldTableName in the same way as GetTableOrderNew, from the first
            // tableOrderOld element.
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "GetTableOrderOld()");
            XmlNodeList nodeList = ((XmlElement)reader.GetElementsByTagName("tableOrderOld")[0]).GetElementsByTagName("tableName");
            // The array is replaced on each call, sized to the number of tableName elements found.
            _arrayOldTableName = new string[nodeList.Count];
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlElement element = (XmlElement)nodeList.Item(i);
                _arrayOldTableName[i] = element.GetAttribute("name");
            }
        }

        /// <summary>
        /// 「設定反映」にて書き込まれるテーブルの列情報を格納
        /// </summary>
        /// <param name="reader"></param>
        private void GetTableSchemeColumnInfo(XmlElement reader)
        {
            // For each name in _arrayNewTableName, finds the table elements with that name, then
            // their lineup elements whose name equals _backupDBLineup, and collects the column
            // name, value and type. Both _arrayNewTableName and _backupDBLineup must be set first.
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Trace, "GetTableSchemeColumnInfo()");
            Collection<AddColumnData> colDatas = null;

            // Every table element under reader is a candidate, wherever it is nested.
            XmlNodeList nodelist = reader.GetElementsByTagName("table");
            //設定反映の対象テーブル全てが処理対象
            for (int i = 0; i < _arrayNewTableName.Length; i++)
            {
                if (nodelist != null && nodelist.Count > 0)
                {
                    //読み込まれた値からテーブル名を特定
                    for (int j = 0; j < nodelist.Count; j++)
                    {
                        XmlElement element = (XmlElement)nodelist.Item(j);
                        //テーブル名が、読込対象テーブル名であるなら
                        if (element.GetAttribute("name").Equals(_arrayNewTableName[i]))
                        {
                            XmlNodeList lineupList = element.GetElementsByTagName("lineup");
                            if (lineupList != null && lineupList.Count > 0)
                            {
                                //指定テーブルの事業者別XML情報を参照
                                for (int k = 0; k < lineupList.Count; k++)
                                {
                                    XmlElement lineupElt = (XmlElement)lineupList.Item(k);
                                    //事業者名が、バックアップ対象の事業者名であるなら
                                    if (lineupElt.GetAttribute("name").Equals(_backupDBLineup))
                                    {
                                        AddColumnData addData = new AddColumnData();

                                        //事業者の列情報を取得
                                        XmlNodeList columnList = lineupElt.GetElementsByTagName("column");
                                        if (columnList != null && columnList.Count > 0)
                                        {
                                            // A new list is started for each matching lineup, so
                                            // when several match, the last one that has columns
                                            // wins.
                                            colDatas = new Collection<AddColumnData>();
                                            for (int m = 0; m < columnList.Count; m++)
                                            {
                                                XmlElement columnElt = (XmlElement)columnList.Item(m);
                                                addData.columnName = columnElt.GetAttribute("name");
                                                addData.columnValue = columnElt.GetAttribute("value");
                                                addData.columnType = columnElt.GetAttribute("type");
                                                colDatas.Add(addData);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Only tables with at least one column are stored. A name that appears twice in
                // _arrayNewTableName makes Dictionary.Add throw.
                if (colDatas != null && colDatas.Count > 0)
                {
                    //テーブルと、その列情報
                    _dicTableScchemeColumnInfoData.Add(_arrayNewTableName[i], colDatas);
                }
                // Reset so that one table's columns never carry over to the next name.
                colDatas = null;
            }
        }

        #endregion
    }
}
