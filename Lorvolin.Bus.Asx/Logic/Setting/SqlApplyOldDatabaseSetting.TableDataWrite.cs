/*
 * Turns the rows of one table, read through a source SQLite connection, into INSERT statement
 * strings and hands them to DumpFileExport, adjusting columns and values on the way.
 * WriteTableData first asks GetInsertColumnData for four things: the target column list, the extra
 * columns to append with fixed values, the source column positions to drop, and whether
 * identity-insert statements are needed. It then branches on the table name and on oldVersion
 * parsed as an integer, and table-specific rules rewrite, drop or reroute each generated
 * statement. The schema dictionaries and _listUpdateMapId are instance state read or filled here.
 * ErrorDataList links the T_MUSER and T_MUSER2 passes, so T_MUSER must be written first for that
 * filter to apply.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 旧バージョン引継SQL文インスタンス生成クラス
    /// </summary>
    public partial class SqlApplyOldDatabaseSetting : Component
    {
        #region [定数]

        /// <summary>コマンドタイムアウトを任意に指定する</summary>
        private const int TIME_OUT_NUM = 200;
        /// <summary>ASM200→ASM300(バージョンアップ)移行時にＸ座標を右側にシフトさせる値の保持</summary>
        private const int X_COORDINATE = 275;
        /// <summary>ASM200→ASM300(バージョンアップ)移行時にＹ座標を下側にシフトさせる値の保持</summary>
        private const int Y_COORDINATE = 362;

        #endregion

        #region [クラスメンバ]

        #region [バージョンアップ時に必要な項目]
        /// <summary>バージョンアップ時に追加が必要なカラム情報データとテーブル名が関連付けられたDictionary</summary>
        private Dictionary<string, Collection<AddColumnData>> _dicTableScchemeColumnInfoData;
        /// <summary>バージョンアップ時に名称が変更されるテーブル名情報の保持にて使用</summary>
        private Dictionary<string, string> _dicTableScchemeChangeTableNames;
        /// <summary>バージョンアップ時に名称が変更されるカラム名情報の保持にて使用</summary>
        private Dictionary<string, string> _dicTableScchemeChangeColumnNames;
        /// <summary>バージョンアップ時に追加される"_"付き更新対象のマップID</summary>
        private List<int> _listUpdateMapId;
        #endregion

        #endregion

        #region [private メソッド]

        /// <summary>
        /// テーブル列情報出力(Insert)
        /// </summary>
        /// <remarks>
        /// <br>Note    : テーブル列情報を出力(Insert)する。</br>
        /// </remarks>
        private void WriteTableData(SQLiteDBConnection tempDBConnection, string tableName, bool isASM200convert, string oldVersion, string strMacAddress)
        {
            // WriteTableData reads the named table through tempDBConnection and collects one
            // INSERT string per kept row, then passes the whole list to DumpFileExport in one
            // call. Nothing is exported when GetInsertColumnData returns null or when oldVersion
            // is not an integer. In the general branch, nothing is exported either when the query
            // yields no rows.
            MethodBase thisMethodBase = MethodInfo.GetCurrentMethod();
            APLog.Print(thisMethodBase.ReflectedType.Name + "." + thisMethodBase.Name, APLog.LogLevel.DEBUG, string.Format("Start tableName:{0}, isASM300convert:{1}, oldVersion:{2}, strMacAddress:{3}", tableName, isASM200convert, oldVersion, strMacAddress));

            // 引数の必須チェック
            if (tempDBConnection == null)
                throw new ArgumentNullException("connection");
            if (tableName == null)
                throw new ArgumentNullException("tableName");

            //テーブルスキーマからオートナンバーの有無を確認する
            bool isIdentityFlag = false;
            //SQL文のカラム部
            Collection<AddColumnData> colAddColumnData;
            Collection<int> colDeleteCalumnIndex;
            // The out values work together. colDeleteCalumnIndex holds source positions left out
            // of both the column list and each row's values. colAddColumnData holds columns placed
            // at the end of the list, whose values are appended after each row. isIdentityFlag
            // decides whether identity-insert statements bracket the output.
            string Sql_Column_SELECT = this.GetInsertColumnData(tempDBConnection, tableName, out colAddColumnData, out colDeleteCalumnIndex, out isIdentityFlag);

            // A null column list means the table reported no columns or every column was marked
            // for deletion; the method then ends without logging or exporting anything.
            if (Sql_Column_SELECT != null)
            {
                int iOldVersion = 0;
                // oldVersion must parse as an integer, for example "165" gives 165. A value such
                // as "1.6" or null fails the parse, and only the log line at the end of the method
                // is written.
                if (int.TryParse(oldVersion, out iOldVersion))
                {
                    // For sources below version 170, T_MUSER2 is not copied from its own rows but
                    // rebuilt from T_MUSER. The column list and the SELECT built for tableName are
                    // not used in this branch.
                    if (tableName.Equals("T_MUSER2") && iOldVersion < 170)
                    {
                        // 170未満の場合、USER2はUSER使用中の値で作成する

                        SQLiteDataReader sqlReader = null;
                        try
                        {
                            Collection<string> WriteList = new Collection<string>();

                            //コマンドオブジェクトの取得
                            SQLiteCommand sqlCommand = new SQLiteCommand();
                            // Only these seven columns are read; PC_INFO in each generated insert
                            // is filled from strMacAddress instead of from the source.
                            sqlCommand.CommandText = "SELECT USER_SEQ, USER_ID, PASSWORD, OPERATE_LEVEL, ADMIN_FLG, INS_DATETIME, UPD_DATETIME FROM T_MUSER";
                            sqlCommand.CommandTimeout = TIME_OUT_NUM;

                            //SQL文作成
                            sqlReader = tempDBConnection.ExecQuery(sqlCommand, 0, 1000);

                            if (sqlReader.HasRows == true)
                            {
                                while (sqlReader.Read())
                                {
                                    // Passing null as the format provider makes Convert use the
                                    // current culture.
                                    int iUserSeq = Convert.ToInt32(sqlReader["USER_SEQ"], null);
                                    string strUserId = Convert.ToString(sqlReader["USER_ID"], null);
                                    string strPassword = Convert.ToString(sqlReader["PASSWORD"], null);
                                    int iOperateLevel = Convert.ToInt32(sqlReader["OPERATE_LEVEL"], null);
                                    int iAdminFlg = Convert.ToInt32(sqlReader["ADMIN_FLG"], null);
                                    DateTime insDatetime = Convert.ToDateTime(sqlReader["INS_DATETIME"], null);
                                    DateTime updDatetime = Convert.ToDateTime(sqlReader["UPD_DATETIME"], null);

                                    // A user ID lands in ErrorDataList when the T_MUSER branch
                                    // below drops a non-admin user; such users are skipped here.
                                    // This only has an effect if T_MUSER was processed earlier
                                    // through the same instance.
                                    if (!ErrorDataList.Contains(strUserId))
                                    {
                                        // Single quotes in text values are doubled so they stay
                                        // inside the literal, for example ab'c becomes 'ab''c'.
                                        // Both dates use the "u" universal sortable pattern.
                                        string sql = "INSERT INTO T_MUSER2 (USER_SEQ,USER_ID,PASSWORD,OPERATE_LEVEL,ADMIN_FLG,INS_DATETIME,UPD_DATETIME,PC_INFO)" +
                                        "VALUES ('" + iUserSeq.ToString() + "','" + (strUserId ?? string.Empty).Replace("'", "''") + "','" + (strPassword ?? string.Empty).Replace("'", "''") + "'," + iOperateLevel.ToString() + "," + iAdminFlg.ToString() +
                                        ",'" + insDatetime.ToString("u") + "','" + updDatetime.ToString("u") + "','" + (strMacAddress ?? string.Empty).Replace("'", "''") + "')";
                                        WriteList.Add(sql);
                                        APLog.Print(thisMethodBase.ReflectedType.Name + "." + thisMethodBase.Name, APLog.LogLevel.DEBUG, "SQL:INSERT INTO T_MUSER2 USER_SEQ=" + iUserSeq.ToString() + ", USER_ID=" + strUserId);
                                    }
                                }
                            }
                            // This is called even when T_MUSER had no rows, so an empty list can
                            // be exported here, unlike in the general branch.
                            DumpFileExport(WriteList);
                        }
                        finally
                        {
                            // The finally closes the reader whether the loop completes or a
                            // conversion throws. This branch has no catch, so exceptions reach the
                            // caller without the logging done in the general branch.
                            if (sqlReader != null && sqlReader.IsClosed == false)
                            {
                                sqlReader.Close();
                                sqlReader.Dispose();
                            }
                        }
                    }
                    else
                    {
                        string addColumnValue = null;
                        // addColumnValue is built once per table and appended unchanged to every
                        // row. Each entry starts with a comma, so it directly follows the trimmed
                        // value list. With no added columns it stays null, and concatenating null
                        // adds nothing.
                        if (colAddColumnData != null && !colAddColumnData.Count.Equals(0))
                        {
                            foreach (AddColumnData ColumnData in colAddColumnData)
                            {
                                if (ColumnData.columnName == "PC_INFO")
                                {
                                    // PC_INFO is given strMacAddress in quotes instead of the
                                    // value carried in the column data.
                                    addColumnValue = addColumnValue + ",'" + strMacAddress + "'";
                                }
                                else
                                {
                                    string value = ColumnData.columnValue;
                                    // CAMERA_SCALE is replaced by the MapIconScale constant only
                                    // when isASM200convert is set; otherwise the value from the
                                    // column data is kept.
                                    if (ColumnData.columnName.Equals("CAMERA_SCALE"))
                                    {
                                        if (isASM200convert)
                                            value = ConstantManager.Instance.GetAsString("MapIconScale");
                                    }

                                    // Only the type "int" is written unquoted and every other type
                                    // is quoted, so an int 0 followed by a text x gives ",0,'x'".
                                    if (ColumnData.columnType == "int")
                                        addColumnValue = addColumnValue + "," + value;
                                    else
                                        addColumnValue = addColumnValue + ",'" + value + "'";
                                }
                            }
                            APLog.Print(thisMethodBase.ReflectedType.Name + "." + thisMethodBase.Name, APLog.LogLevel.DEBUG, "addColumnValue:" + addColumnValue);
                        }

                        SQLiteDataReader sqlReader = null;
                        int index = 0;

                        try
                        {
                            //コマンドオブジェクトの取得
                            SQLiteCommand sqlCommand = new SQLiteCommand();
                            // By default every row of the table is read; the T_MMAP and
                            // T_TLOG_INFO blocks below may replace this text before it runs.
                            sqlCommand.CommandText = "SELECT * FROM " + tableName;
                            sqlCommand.CommandTimeout = TIME_OUT_NUM;

                            // This list is filled only for T_MUSER and T_MSYSTEM_SETTING with
                            // versions above 170. It later decides which users are kept and which
                            // auto-login user is valid.
                            List<int> listUserSeqASM200 = new List<int>();
                            // A version of exactly 170 passes neither this test nor the "< 170"
                            // tests, so such a source gets none of the user adjustments.
                            if ((tableName.Equals("T_MUSER") || tableName.Equals("T_MSYSTEM_SETTING")) && iOldVersion > 170)
                            {
                                APLog.Print(thisMethodBase.ReflectedType.Name + "." + thisMethodBase.Name, APLog.LogLevel.DEBUG, tableName + "調整 USER2確認");
                                SQLiteCommand user2Command = new SQLiteCommand();
                                user2Command.CommandText = "SELECT USER_SEQ FROM T_MUSER2";
                                user2Command.CommandTimeout = TIME_OUT_NUM;
                                // T_MUSER2 is read from the same source connection, and this
                                // reader is closed before the main query opens.
                                SQLiteDataReader user2Sql = tempDBConnection.ExecQuery(user2Command, 0, 1000);

                                if (user2Sql.HasRows == true)
                                {
                                    while (user2Sql.Read())
                                    {
                                        listUserSeqASM200.Add(int.Parse(user2Sql[0].ToString()));
                                        APLog.Print(thisMethodBase.ReflectedType.Name + "." + thisMethodBase.Name, APLog.LogLevel.DEBUG, tableName + "調整 USER2 id=" + user2Sql[0].ToString());
                                    }
                                }

                                if (user2Sql.IsClosed == false)
                                {
                                    user2Sql.Close();
                                    user2Sql.Dispose();
                                }
                            }

                            // Despite its name, this list holds the T_MUSER sequence numbers; the
                            // actual intersection with T_MUSER2 is taken later, when the
                            // auto-login value is checked.
                            var intersect = new List<int>();

                            if (tableName.Equals("T_MSYSTEM_SETTING") && iOldVersion > 170)
                            {
                                APLog.Print(thisMethodBase.ReflectedType.Name + "." + thisMethodBase.Name, APLog.LogLevel.DEBUG, tableName + "調整 USER確認");
                                SQLiteCommand userCommand = new SQLiteCommand();
                                userCommand.CommandText = "SELECT USER_SEQ FROM T_MUSER";
                                userCommand.CommandTimeout = TIME_OUT_NUM;
                                SQLiteDataReader userSql = tempDBConnection.ExecQuery(userCommand, 0, 1000);

                                if (userSql.HasRows == true)
                                {
                                    while (userSql.Read())
                                    {
                                        intersect.Add(int.Parse(userSql[0].ToString()));
                                        APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.ERROR, tableName + "調整 USER id=" + userSql[0].ToString());
                                    }
                                }

                                if (userSql.IsClosed == false)
                                {
                                    userSql.Close();
                                    userSql.Dispose();
                                }
                            }

                            // T_MMAP rows are read one MAP_SEQ at a time. All sequence numbers are
                            // gathered first, the main query is narrowed to the first one, and the
                            // row loop swaps in a new query for each following number.
                            if (tableName.Equals("T_MMAP"))
                            {
                                // This list is an instance field: it is cleared at the start of
                                // each T_MMAP pass and keeps this table's MAP_SEQ values
                                // afterwards.
                                _listUpdateMapId.Clear();
                                SQLiteCommand sqlGetMapIdCommand = new SQLiteCommand();
                                sqlGetMapIdCommand.CommandText = "SELECT MAP_SEQ FROM " + tableName;
                                sqlGetMapIdCommand.CommandTimeout = TIME_OUT_NUM;
                                SQLiteDataReader sqlGetMapIdReader = tempDBConnection.ExecQuery(sqlGetMapIdCommand, 0, 1000);

                                if (sqlGetMapIdReader.HasRows == true)
                                {
                                    while (sqlGetMapIdReader.Read())
                                    {
                                        _listUpdateMapId.Add(int.Parse(sqlGetMapIdReader[0].ToString()));
                                    }
                                    // index is still 0 here, so the first query targets the first
                                    // MAP_SEQ returned; a list [3, 7] gives WHERE MAP_SEQ=3. If
                                    // the table is empty, the command stays a plain SELECT *.
                                    sqlCommand.CommandText = "SELECT * FROM " + tableName + " WHERE MAP_SEQ=" + _listUpdateMapId[index].ToString();
                                }
                                if (sqlGetMapIdReader.IsClosed == false)
                                {
                                    sqlGetMapIdReader.Close();
                                    sqlGetMapIdReader.Dispose();
                                }
                            }

                            // For versions 310 and later, log rows come from the main table and
                            // the db3 and db4 schemas in one result; older sources read only the
                            // main table.
                            if (tableName.Equals("T_TLOG_INFO") && iOldVersion >= 310)
                            {
                                //==========================================================
                                //補助情報PC構成検討
                                sqlCommand.CommandText = "SELECT * FROM T_TLOG_INFO UNION ALL SELECT * FROM db3.T_TLOG_INFO UNION ALL SELECT * FROM db4.T_TLOG_INFO";
                                //==========================================================
                            }
                            //SQL文作成
                            sqlReader = tempDBConnection.ExecQuery(sqlCommand, 0, 1000);

                            // An empty result skips the export entirely, including the
                            // identity-insert statements.
                            if (sqlReader.HasRows == true)
                            {
                                // From here on tableName holds the mapped target name, so every
                                // table-name test below compares against the new name. A test
                                // written with an old, mapped name will not match.
                                if (_dicTableScchemeChangeTableNames.ContainsKey(tableName))
                                    tableName = _dicTableScchemeChangeTableNames[tableName];

                                Collection<string> WriteList = new Collection<string>();
                                // When isIdentityFlag is set, the inserts are bracketed by SET
                                // IDENTITY_INSERT ON and OFF for the target name so that explicit
                                // identity values are accepted.
                                if (isIdentityFlag)
                                    WriteList.Add("SET IDENTITY_INSERT " + tableName + " ON");

                                // ASMユーザー通し番号は2から始まるように
                                int ASMUserNo = 2;

                                // Each rule inside this loop works on WriteList[WriteList.Count -
                                // 1], the statement just added for the current row; rewrites
                                // replace that entry in place and removals drop it. The counter
                                // used to renumber part sequences starts at 2.
                                while (sqlReader.Read())
                                {
                                    //値部
                                    string Sql_Value_VALUES = null;

                                    //データ部
                                    for (int i = 0; i < sqlReader.FieldCount; i++)
                                    {
                                        // Deleted positions are skipped here, matching their
                                        // absence from the column list built by
                                        // GetInsertColumnData, so values stay aligned with
                                        // columns.
                                        if (!colDeleteCalumnIndex.Contains(i))
                                        {
                                            // The literal form is chosen from the runtime type of
                                            // the value read, not from a declared column type.
                                            String type_name = sqlReader[i].GetType().Name;

                                            switch (type_name)
                                            {
                                                case "Int32":
                                                    Sql_Value_VALUES = Sql_Value_VALUES + sqlReader[i].ToString() + ",";
                                                    break;
                                                // Binary values are not copied; each one becomes
                                                // NULL.
                                                case "Byte[]":
                                                    Sql_Value_VALUES += "NULL,";
                                                    break;
                                                case "DateTime":
                                                    DateTime dt = Convert.ToDateTime(sqlReader[i]);
                                                    // A DateTime.MinValue is moved forward one day
                                                    // before formatting.
                                                    if (dt == DateTime.MinValue)
                                                        dt = dt.AddDays(1);
                                                    Sql_Value_VALUES = Sql_Value_VALUES + "'" + dt.ToString("u") + "',";
                                                    break;
                                                case "Int16":
                                                case "Byte":
                                                    Sql_Value_VALUES = Sql_Value_VALUES + sqlReader[i].ToString() + ",";
                                                    break;
                                                case "DBNull":
                                                    Sql_Value_VALUES += "NULL,";
                                                    break;
                                                case "Single":
                                                    // Single values are formatted with the invariant
                                                    // culture, so the decimal separator is always a
                                                    // period; 1.5 never becomes 1,5. This keeps stray
                                                    // commas out of the value list, which the
                                                    // T_MCAMERA_ARRANGE adjustment splits on commas.
                                                    Sql_Value_VALUES += Convert.ToSingle(sqlReader[i]).ToString(CultureInfo.InvariantCulture) + ",";
                                                    break;
                                                default:
                                                    // Any other type is written as a quoted string made
                                                    // by ToString.
                                                    string st = sqlReader[i].ToString();
                                                    st = st.Replace("'", "''");
                                                    // Line breaks become SQL string concatenation with
                                                    // char(). CRLF must be replaced before LF, or the LF
                                                    // inside each CRLF would gain a second char(10). For
                                                    // example, x CRLF y becomes 'x' || char(13) ||
                                                    // char(10) || 'y'.
                                                    st = st.Replace("\r\n", "' || char(13) || char(10) || '");
                                                    st = st.Replace("\n", "' || char(10) || '");
                                                    Sql_Value_VALUES = Sql_Value_VALUES + "'" + st + "',";
                                                    break;
                                            }
                                        }
                                    }

                                    if (tableName.Equals("T_MCAMERA_ARRANGE"))
                                    {
                                        if (isASM200convert)
                                        {
                                            // DUMPファイル単位で取得したカラム位置取得
                                            string[] columnArray = Sql_Column_SELECT.Split(',');
                                            // Both lists are split on commas, so a column name's
                                            // position matches its value's position. Added columns
                                            // sit at the end of the column list but are not in
                                            // Sql_Value_VALUES, so they do not shift earlier
                                            // positions.
                                            string[] valueArray = Sql_Value_VALUES.Split(',');

                                            // X座標にてasm300 version補正
                                            int xIndex = Array.IndexOf(columnArray, "CAMERA_X_COORDINATES");
                                            int yIndex = Array.IndexOf(columnArray, "CAMERA_Y_COORDINATES");

                                            // インデックスは変化しないので初期値のインデックス位置で座標値を取得
                                            int x = -1;
                                            // IndexOf returns -1 when the column is absent, and
                                            // the coordinate is then left as it is.
                                            if (xIndex != -1)
                                            {
                                                x = int.Parse(valueArray[xIndex]);
                                                // Only positive coordinates are shifted, while zero
                                                // and negatives stay. For example, x=100 becomes 375
                                                // and y=40 becomes 402, but 0 remains 0.
                                                if (x > 0)
                                                {
                                                    x += X_COORDINATE;
                                                    valueArray[xIndex] = x.ToString();
                                                }
                                            }

                                            // Y座標にてasm300 version補正
                                            int y = -1;
                                            if (yIndex != -1)
                                            {
                                                y = int.Parse(valueArray[yIndex]);
                                                if (y > 0)
                                                {
                                                    y += Y_COORDINATE;
                                                    valueArray[yIndex] = y.ToString();
                                                }
                                            }

                                            Sql_Value_VALUES = "";

                                            // Splitting a list that ends in a comma yields a
                                            // trailing empty element, so the loop stops one short
                                            // and restores each comma. "1,375,0," splits into four
                                            // parts and rebuilds as "1,375,0,".
                                            for (int i = 0; i < valueArray.Length - 1; i++)
                                            {
                                                Sql_Value_VALUES += valueArray[i] + ",";
                                            }
                                        }
                                    }

                                    //旧仕様判定
                                    if (tableName.Equals("T_TLOG_INFO"))
                                    {
                                        //======================================================================
                                        //補助情報PC構成検討
                                        string dbName = Convert.ToInt32(sqlReader["LOG_STATUS"], null) > 0 ? "db3" : "db4";
                                        // Log rows go to db3 when LOG_STATUS is above zero and to
                                        // db4 otherwise. This applies to every T_TLOG_INFO source
                                        // version, not only to those read with the union query.
                                        WriteList.Add("INSERT INTO " + dbName + "." + tableName + " (" + Sql_Column_SELECT + ") VALUES (" + Sql_Value_VALUES.TrimEnd(',') + addColumnValue + ")");
                                        //======================================================================
                                    }
                                    else
                                    {
                                        // TrimEnd removes the comma left by the value loop before
                                        // addColumnValue, which brings its own leading commas, is
                                        // appended.
                                        WriteList.Add("INSERT INTO " + tableName + " (" + Sql_Column_SELECT + ") VALUES (" + Sql_Value_VALUES.TrimEnd(',') + addColumnValue + ")");
                                    }

                                    // After each T_MMAP row, the next MAP_SEQ query replaces the
                                    // reader the while loop is using, so the next Read moves on to
                                    // that map's rows.
                                    if (tableName.Equals("T_MMAP"))
                                    {
                                        index = index + 1;
                                        // Once the last MAP_SEQ has been queried, no new query is
                                        // issued and the loop continues on the current reader
                                        // until it runs out.
                                        if (index < _listUpdateMapId.Count)
                                        {
                                            if (sqlReader.IsClosed == false)
                                            {
                                                sqlReader.Close();
                                                sqlReader.Dispose();
                                            }
                                            sqlCommand.CommandText = "SELECT * FROM " + tableName + " WHERE MAP_SEQ=" + _listUpdateMapId[index].ToString();
                                            sqlReader = tempDBConnection.ExecQuery(sqlCommand, 0, 1000);
                                            // A MAP_SEQ that returns no rows ends the loop, so any
                                            // later map numbers are not read.
                                            if (sqlReader.HasRows.Equals(false))
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    //----------------------------------------------
                                    //移行前のバージョン確認
                                    //----------------------------------------------
                                    if (tableName.Equals("T_MSYSTEM_SETTING"))
                                    {
                                        // The AUTHENTICATION_FLG rewrite runs first, and a null
                                        // result means no replacement. The auto-login check below
                                        // reads whichever statement is current.
                                        string replace = ConvertBoolToInt("T_MSYSTEM_SETTING", "AUTHENTICATION_FLG", Sql_Value_VALUES, Sql_Column_SELECT, addColumnValue);
                                        if (replace != null)
                                        {
                                            WriteList[WriteList.Count - 1] = replace;
                                        }

                                        if (iOldVersion > 170)
                                        {
                                            int value = 0;
                                            // selectData comes from the latest statement, so it
                                            // already reflects the AUTHENTICATION_FLG rewrite.
                                            string selectData = GetTableValue(WriteList[WriteList.Count - 1]);
                                            if (int.TryParse(GetColumnValue("AUTO_LOGIN_USER_SEQ", selectData, Sql_Column_SELECT), out value))
                                            {
                                                // A valid auto-login user must be present in both
                                                // T_MUSER and T_MUSER2. If the stored seq is not in
                                                // that intersection, the first common seq is used
                                                // instead. When the intersection is empty, the
                                                // stored value is kept.
                                                IEnumerable<int> retValue = intersect.Intersect(listUserSeqASM200);
                                                // Example: T_MUSER {1, 2, 5} and T_MUSER2 {2, 5}
                                                // intersect to {2, 5}. A stored 9 becomes 2, the
                                                // first common value in T_MUSER read order, while a
                                                // stored 5 is kept.
                                                if (!retValue.Contains(value) && retValue.Any())
                                                {
                                                    APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.ERROR, "WriteTableData()" + tableName + "調整 AUTO_LOGIN_USER_SEQ値変換(" + value + "→" + retValue.First() + ")");
                                                    replace = ConvertInsertValue("T_MSYSTEM_SETTING", "AUTO_LOGIN_USER_SEQ", selectData, Sql_Column_SELECT, retValue.First().ToString());
                                                    if (replace != null)
                                                    {
                                                        WriteList[WriteList.Count - 1] = replace;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // For sources below 170, rows with ADMIN_FLG 1 are left as
                                    // they are. For non-admin rows, part sequence columns holding
                                    // "1" are renumbered when isASM200convert is set; otherwise
                                    // the row is dropped and its user ID is recorded.
                                    if (tableName.Equals("T_MUSER") && iOldVersion < 170)
                                    {
                                        // 170未満の場合、USER2用に localIdの修正が必要
                                        string getLine = GetTableValue(WriteList[WriteList.Count - 1]);

                                        // Admin以外の場合、、Part情報を修正する、なければ削除フラグを立てる(DataItem)
                                        if (Convert.ToInt32(sqlReader["ADMIN_FLG"], null) != 1)
                                        {
                                            if (isASM200convert)
                                            {
                                                // Each of the three columns is checked against the
                                                // statement as left by the previous rewrite, which
                                                // is why getLine is reread before each check.
                                                if (CheckValue("T_MUSER", "GROUP_PART_SEQ", getLine, Sql_Column_SELECT, "1"))
                                                {
                                                    string replace = ConvertInsertValue("T_MUSER", "GROUP_PART_SEQ", getLine,
                                                        Sql_Column_SELECT, ASMUserNo.ToString());
                                                    if (replace != null)
                                                    {
                                                        WriteList[WriteList.Count - 1] = replace;
                                                    }
                                                }
                                                getLine = GetTableValue(WriteList[WriteList.Count - 1]);
                                                if (CheckValue("T_MUSER", "SEQUENCE_PART_SEQ", getLine, Sql_Column_SELECT, "1"))
                                                {
                                                    string replace = ConvertInsertValue("T_MUSER", "SEQUENCE_PART_SEQ", getLine,
                                                        Sql_Column_SELECT, ASMUserNo.ToString());
                                                    if (replace != null)
                                                    {
                                                        WriteList[WriteList.Count - 1] = replace;
                                                    }
                                                }
                                                getLine = GetTableValue(WriteList[WriteList.Count - 1]);
                                                if (CheckValue("T_MUSER", "MAP_PART_SEQ", getLine, Sql_Column_SELECT, "1"))
                                                {
                                                    string replace = ConvertInsertValue("T_MUSER", "MAP_PART_SEQ", getLine,
                                                        Sql_Column_SELECT, ASMUserNo.ToString());
                                                    if (replace != null)
                                                    {
                                                        WriteList[WriteList.Count - 1] = replace;
                                                    }
                                                }
                                                // The counter grows once per non-admin row, even
                                                // when none of the three columns held "1". With
                                                // users A (parts 1), B (no 1) and C (parts 1), A
                                                // gets 2, B uses up 3 and C gets 4.
                                                ASMUserNo++;
                                            }
                                            else if (CheckValue("T_MUSER", "GROUP_PART_SEQ", getLine, Sql_Column_SELECT, "1")
                                                || CheckValue("T_MUSER", "SEQUENCE_PART_SEQ", getLine, Sql_Column_SELECT, "1")
                                                || CheckValue("T_MUSER", "MAP_PART_SEQ", getLine, Sql_Column_SELECT, "1"))
                                            {
                                                // One matching column is enough to drop the row. The
                                                // recorded ID makes the later T_MUSER2 pass skip
                                                // this user.
                                                ErrorDataList.Add(sqlReader["USER_ID"].ToString());
                                                WriteList.RemoveAt(WriteList.Count - 1);
                                            }
                                        }
                                    }
                                    else if (tableName.Equals("T_MUSER") && iOldVersion > 170)
                                    {
                                        // T_MUSER2の対象外のUser設定情報を削除する
                                        bool exists = false;
                                        // The row is kept only if its USER_SEQ matches one of the
                                        // T_MUSER2 sequence numbers, compared in quoted form; the
                                        // loop checks every entry even after a match.
                                        foreach (var value in listUserSeqASM200)
                                        {
                                            string getLine = GetTableValue(WriteList[WriteList.Count - 1]);
                                            if (CheckValue("T_MUSER", "USER_SEQ", getLine, Sql_Column_SELECT, "'" + value.ToString() + "'"))
                                            {
                                                exists = true;
                                            }
                                        }

                                        // If listUserSeqASM200 is empty, exists stays false and
                                        // every T_MUSER row is dropped.
                                        if (!exists)
                                        {
                                            // T_MUSER2の対象外のデータの為、寄付となる行データを削除する
                                            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.ERROR, "WriteTableData() USER削除 " + WriteList[WriteList.Count - 1]);
                                            WriteList.RemoveAt(WriteList.Count - 1);
                                        }
                                    }

                                    //----------------------------------------------
                                    // 変換
                                    //--------------------------------------------------------------------------
                                    // 手動連動対象　非存在チェック　⇒　呼ばれるアラームインスタンスの存在有無を確認する。
                                    //--------------------------------------------------------------------------
                                    if (tableName.Equals("T_MALARM_LINKAGE"))
                                    {
                                        int value = 0;
                                        // A row is removed when ALARM_TYPE parses as an integer
                                        // and no entry in AlrarmLinkageInfoList has that AlarmID.
                                        // A non-numeric ALARM_TYPE keeps the row. The value is
                                        // looked up in the raw value list, before the added
                                        // columns.
                                        if (int.TryParse(GetColumnValue("ALARM_TYPE", Sql_Value_VALUES, Sql_Column_SELECT), out value) && AlarmLinkageManager.Instance.AlrarmLinkageInfoList.Where(data => data.Value.AlarmID == value).Count() == 0)
                                            WriteList.RemoveAt(WriteList.Count - 1);
                                    }
                                    //--------------------------------------------------------------------------
                                    // 性能チェック利用/非利用　変換
                                    //--------------------------------------------------------------------------
                                    if (tableName.Equals("T_TREGISTRY_SETTING") && iOldVersion < 440)
                                    {
                                        //--------------------------------------------------
                                        // ※カラム追加後の作業に移行
                                        //--------------------------------------------------
                                        string getLine = GetTableValue(WriteList[WriteList.Count - 1]);

                                        // PERFORMANCE_CHECK and PERFORMANCE_LIMIT_MSG take integer
                                        // registry values instead of values from the source row.
                                        // The second rewrite reads the statement produced by the
                                        // first, so both changes land in the final entry.
                                        int iPerformanceCheck = RegistryFolder.Instance.GetKey("ASM300_Setting").GetIntValue("PerformanceCheck");
                                        string replace = ConvertInsertValue("T_TREGISTRY_SETTING", "PERFORMANCE_CHECK", getLine,
                                            Sql_Column_SELECT, iPerformanceCheck.ToString());
                                        if (replace != null)
                                        {
                                            WriteList[WriteList.Count - 1] = replace;
                                        }

                                        getLine = GetTableValue(WriteList[WriteList.Count - 1]);

                                        int iPerformanceLimitMessage = RegistryFolder.Instance.GetKey("ASM300_Setting").GetIntValue("PerformanceLimitMessage");
                                        replace = ConvertInsertValue("T_TREGISTRY_SETTING", "PERFORMANCE_LIMIT_MSG", getLine,
                                            Sql_Column_SELECT, iPerformanceLimitMessage.ToString());
                                        if (replace != null)
                                        {
                                            WriteList[WriteList.Count - 1] = replace;
                                        }
                                    }

                                    //--------------------------------------------------------------------------
                                    // ASM320 DEV989 カメラ名、マルチチャネル名のエラー行除外
                                    //--------------------------------------------------------------------------
                                    if (tableName.Equals("T_MCAMERA"))
                                    {
                                        //--------------------------------------------------------------------------
                                        // カメラ名のnull文字を変換
                                        //--------------------------------------------------------------------------
                                        string getLine = GetTableValue(WriteList[WriteList.Count - 1]);

                                        string cameraName = GetColumnValue("CAMERA_NAME", getLine, Sql_Column_SELECT);
                                        // NUL characters in camera names are replaced with "_".
                                        // The first rewrite is built from the latest insert, so
                                        // it keeps the added column values and any earlier
                                        // replacement for this row.
                                        if (cameraName?.Contains("\0") == true)
                                        {
                                            string convertedName = cameraName.Replace("\0", "_");
                                            APLog.Print(thisMethodBase.ReflectedType.Name + "." + thisMethodBase.Name, APLog.LogLevel.INFO, "CAMERA_NAME: convertedName=" + convertedName);

                                            string replace = ConvertInsertValue("T_MCAMERA", "CAMERA_NAME", getLine, Sql_Column_SELECT, convertedName);
                                            if (replace != null)
                                            {
                                                WriteList[WriteList.Count - 1] = replace;
                                            }
                                        }

                                        //--------------------------------------------------------------------------
                                        // マルチチャネル名のnull文字を変換
                                        //--------------------------------------------------------------------------
                                        getLine = GetTableValue(WriteList[WriteList.Count - 1]);

                                        // The statement is reread so that the channel-name rewrite
                                        // keeps any camera-name change made just above.
                                        cameraName = GetColumnValue("FOUR_STREAM_CHANNEL_NAME", getLine, Sql_Column_SELECT);
                                        if (cameraName.Contains("\0"))
                                        {
                                            string convertedName = cameraName.Replace("\0", "_");
                                            APLog.Print(thisMethodBase.ReflectedType.Name + "." + thisMethodBase.Name, APLog.LogLevel.INFO, "convertedName=" + convertedName);

                                            string replace = ConvertInsertValue("T_MCAMERA", "FOUR_STREAM_CHANNEL_NAME", getLine, Sql_Column_SELECT, convertedName);
                                            if (replace != null)
                                            {
                                                WriteList[WriteList.Count - 1] = replace;
                                            }
                                        }
                                    }
                                }
                                // The OFF statement uses the same, possibly mapped, tableName as
                                // the ON statement.
                                if (isIdentityFlag)
                                    WriteList.Add("SET IDENTITY_INSERT " + tableName + " OFF");
                                // All statements for the table are exported in one call after the
                                // row loop.
                                DumpFileExport(WriteList);
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            // A SQLiteException is logged, passed to WriteAPLogSqlException and
                            // rethrown with throw;, which keeps its stack trace. This catch must
                            // stay before the general one, which only logs and rethrows.
                            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.INFO, "WriteTableData() ★SqlException ex=" + ex.ToString());
                            WriteAPLogSqlException(ex);
                            throw;
                        }
                        catch (Exception ex)
                        {
                            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.INFO, "WriteTableData() ★Exception ex=" + ex.ToString());
                            throw;
                        }
                        finally
                        {
                            // Only the reader held in sqlReader at this point is closed here; for
                            // T_MMAP, earlier readers were already closed inside the loop.
                            if (sqlReader != null && sqlReader.IsClosed == false)
                            {
                                sqlReader.Close();
                                sqlReader.Dispose();
                            }
                        }
                    }
                }
                else
                {
                    // Reached when oldVersion is not an integer; nothing is exported for the
                    // table.
                    APLog.Print(thisMethodBase.ReflectedType.Name + "." + thisMethodBase.Name, APLog.LogLevel.INFO, "ロード元のDBバージョン異常");
                }
            }
        }

        /// <summary>
        /// テーブル列情報取得
        /// </summary>
        /// <remarks>
        /// <br>Note    : テーブル列情報を取得する。</br>
        /// </remarks>
        private string GetInsertColumnData(SQLiteDBConnection connection, string tableName, out Collection<AddColumnData> colAddColumnData, out Collection<int> colDeleteCalumnIndex, out bool isIdentityFlag)
        {
            // GetInsertColumnData starts from the table's columns as reported by GetColumnData and
            // applies the per-table entries of _dicTableScchemeColumnInfoData and the renames in
            // _dicTableScchemeChangeColumnNames. Example: columns A,B,C with entries DEL B and D
            // give names A,B,C,D and deleted positions {1}, so the result is "A,C,D" and D's data
            // goes to colAddColumnData.
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.DEBUG, "GetInsertColumnData()");

            // 引数の必須チェック
            if (connection == null)
                throw new ArgumentNullException("connection");
            if (tableName == null)
                throw new ArgumentNullException("tableName");

            //SQL文のカラム部
            string Sql_Column_SELECT = null;
            // The out values are reset first, so callers get empty collections and false even when
            // null is returned.
            colAddColumnData = new Collection<AddColumnData>();
            colDeleteCalumnIndex = new Collection<int>();
            isIdentityFlag = false;

            // テーブル列情報の取得
            Collection<AddColumnData> tmpColAddColumnData;
            string identityKey = null;
            // isIdentityFlag and identityKey come from GetColumnData; the flag may be cleared
            // below.
            Collection<string> colCulumnName = GetColumnData(connection, tableName, out isIdentityFlag, out identityKey);

            // With no columns, the method skips to returning null.
            if (!colCulumnName.Count.Equals(0))
            {
                //バージョンアップ時に追加が必要なカラムの場合の処理
                if (this._dicTableScchemeColumnInfoData.TryGetValue(tableName, out tmpColAddColumnData))
                {
                    foreach (AddColumnData AddColumnData in tmpColAddColumnData)
                    {
                        // Entries of type "DEL" mark the position of an existing column for
                        // removal; a DEL entry naming an absent column is ignored.
                        if (AddColumnData.columnType.Equals("DEL"))
                        {
                            if (colCulumnName.Contains(AddColumnData.columnName))
                            {
                                colDeleteCalumnIndex.Add(colCulumnName.IndexOf(AddColumnData.columnName));

                                // Dropping the identity column also turns off identity handling,
                                // since that column's values are no longer inserted.
                                if (isIdentityFlag && identityKey == AddColumnData.columnName)
                                    isIdentityFlag = false;

                            }
                        }
                        else if (!colCulumnName.Contains(AddColumnData.columnName))
                        {
                            // Other entries are added only when the column is absent. The name
                            // goes to the end of the list, and the entry returned by
                            // ChangeColumnData goes to colAddColumnData in the same order, which
                            // keeps appended names and values aligned. Deleted positions refer
                            // only to original columns, so appended names are never skipped.
                            colCulumnName.Add(AddColumnData.columnName);
                            AddColumnData ChangeColumnInfoData = ChangeColumnData(tableName, AddColumnData.columnName, AddColumnData.columnValue, AddColumnData.columnType);
                            colAddColumnData.Add(ChangeColumnInfoData);
                        }
                    }
                }

                for (int i = 0; i < colCulumnName.Count; i++)
                {
                    if (!colDeleteCalumnIndex.Contains(i))
                    {
                        // Renames are looked up by column name alone, so a mapping applies to that
                        // name in every table.
                        if (this._dicTableScchemeChangeColumnNames.ContainsKey(colCulumnName[i]))
                        {
                            Sql_Column_SELECT = Sql_Column_SELECT + this._dicTableScchemeChangeColumnNames[colCulumnName[i]] + ",";
                        }
                        else
                        {
                            Sql_Column_SELECT = Sql_Column_SELECT + colCulumnName[i] + ",";
                        }
                    }
                }
                // If every column was deleted, the list stays null and null is returned.
                if (Sql_Column_SELECT != null)
                    return Sql_Column_SELECT.TrimEnd(',');
            }
            return null;
        }
        #endregion
    }
}
