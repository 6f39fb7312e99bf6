/*
 * Reads and writes POS data in the local SQLite tables: registered users, saved search conditions,
 * per-user transaction notes, lookup lists, receipts and a paged transaction search. Each data
 * method ends in Execute or Load. These build a parameterized SQLiteCommand from name/value pairs
 * and hand it to Run, which logs any exception and stores either Complete or the caller's error
 * code in Result. On failure, query methods return null, an empty value or an empty list, so
 * callers check Result to tell a failure from no data. WriteItems stores saved search items as
 * tab-separated text, ReadItems parses them back, and GetPOSSearchResult turns the same items into
 * WHERE clauses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Security;
using System.Text;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.POS
{
    /// <summary>
    /// POSトランザクションサーバのデータ(取引、レシート、備考、検索条件、利用者)の読み書き
    /// </summary>
    /// <remarks>
    /// サーバのデータベースとその接続方式はリポジトリに無いため、製品のSQLite層(asdb.db)の
    /// T_POS_TRANSACTION, T_POS_NOTE, T_POS_USER, T_POS_SEARCH_CONDITION を使う。
    /// 検索は1ページ1000件、検索条件の項目は1行に「メイン項目 TAB 比較種別 TAB 値の型 TAB 値」で保存する。
    /// </remarks>
    public class SqlPOSInfo : IDisposable
    {
        /// <summary>
        /// SQLの実行結果
        /// </summary>
        public enum SqlResult
        {
            /// <summary>
            /// Complete is 0, and Success, Ok, ResSuccess and SQL_RESULT_OK are aliases of it, so
            /// testing against any of them is the same test; the later members count up from 1,
            /// starting with LIST_OPEN_COMPLETE.
            /// </summary>
            Complete = 0,
            Success = Complete,
            Ok = Complete,
            ResSuccess = Complete,
            SQL_RESULT_OK = Complete,
            LIST_OPEN_COMPLETE,
            Fail,
            TIMEOUT,
            GET_USER_SETTING_ERROR,
            SET_USER_SETTING_ERROR,
            SEARCH_ERROR,
            GET_SEARCH_CONDITION_ERROR,
            SET_SEARCH_CONDITION_ERROR,
            NOTE_LOAD_ERROR,
            NOTE_ERROR,
            NOTE_3MONTH_OVER_ERROR,
            NOTE_3MONTH_OVER_READ_ERROR,
            DEPARTMENT_ERROR,
            TENDER_ERROR,
            TRANSACTION_TYPE_ERROR,
            RECEIPT_LOAD_ERROR,
            RECEIPT_3MONTH_OVER_READ_ERROR,
        }

        /// <summary>1ページの件数</summary>
        public const int PAGE_SIZE = 1000;

        /// <summary>
        /// Tag passed to APLog.Print with every error this class logs.
        /// </summary>
        private const string LOG_NAME = "SqlPOSInfo";

        /// <summary>検索条件のメイン項目 → 取引の列</summary>
        private static readonly Dictionary<string, string> COLUMNS = new Dictionary<string, string>
        {
            { "POS_SEARCH_CONDITION_START_TIME", "START_TIME" },
            { "POS_SEARCH_CONDITION_END_TIME", "START_TIME" },
            { "POS_SEARCH_CONDITION_ALL_AMOUNT", "TRANSACTION_AMOUNT" },
            { "POS_SEARCH_CONDITION_VOID_AMOUNT", "VOID_AMOUNT" },
            { "POS_SEARCH_CONDITION_REFUND_AMOUNT", "REFUND_AMOUNT" },
            { "POS_SEARCH_CONDITION_OPERATOR_ID", "OPERATOR_ID" },
            { "POS_SEARCH_CONDITION_TERMINAL", "TERMINAL_ID" },
            { "POS_SEARCH_CONDITION_TRANSACTION_ID", "TRANSACTION_ID" },
            { "POS_SEARCH_CONDITION_TENDER_TYPE", "TENDER_TYPE" },
            { "POS_SEARCH_CONDITION_TRANSACTION_TYPE", "TRANSACTION_TYPE" },
            { "POS_SEARCH_CONDITION_DEPARTMENT_ID", "DEPT_ID" },
            { "POS_SEARCH_CONDITION_DEPARTMENT_NAME", "DEPT_NAME" },
            { "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT", "RECEIPT" },
        };

        /// <summary>
        /// GetPOSSearchResult clears this on entry and reads it once per result row; volatile so
        /// that a Cancel from another thread is seen by that loop.
        /// </summary>
        private volatile bool _cancel;

        /// <summary>POSサーバ</summary>
        public string HostName { get; private set; }

        /// <summary>POSサーバの機器ID</summary>
        public int EquipmentID { get; set; }

        /// <summary>最後の実行結果</summary>
        public SqlResult Result { get; private set; }

        /// <summary>最後の検索に次のページがあるか</summary>
        public bool HasNext { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SqlPOSInfo(string hostName, string loginId, SecureString password, int connectTimeout, int commandTimeout)
        {
            HostName = hostName;
        }

        /// <summary>実行中の検索を止める</summary>
        public void Cancel()
        {
            // Takes effect only while GetPOSSearchResult is converting rows into results; the SQL
            // query that has already started is not interrupted.
            _cancel = true;
        }

        public void Dispose()
        {
        }

        /// <summary>利用者が登録済みか</summary>
        public bool CheckPOSRegUserInfo(string userId)
        {
            // Scalar gives null when the query fails, so a failed lookup reads as not registered;
            // only Result tells the two apart.
            object count = Scalar(SqlResult.GET_USER_SETTING_ERROR, "SELECT COUNT(*) FROM T_POS_USER WHERE USER_ID = @user", "@user", userId);
            return count != null && Convert.ToInt32(count) > 0;
        }

        /// <summary>利用者を登録する</summary>
        public void SetPOSRegUserInfo(string userId)
        {
            // With INSERT OR REPLACE, a row that would break a uniqueness constraint replaces the
            // existing row instead of making the call fail.
            Execute(SqlResult.SET_USER_SETTING_ERROR, "INSERT OR REPLACE INTO T_POS_USER (USER_ID) VALUES (@user)", "@user", userId);
        }

        /// <summary>
        /// 検索条件を保存する(internalId 0 は追加)
        /// </summary>
        public void SetPOSSearchConditionInfo(int internalId, string userId, byte displayOrder, string title, List<POSSearchConditionItemModel> items)
        {
            // Zero picks the insert branch; any other value is taken as the ID of an existing row.
            if (internalId == 0)
            {
                Execute(SqlResult.SET_SEARCH_CONDITION_ERROR,
                    "INSERT INTO T_POS_SEARCH_CONDITION (USER_ID, DISPLAY_ORDER, TITLE, ITEMS) VALUES (@user, @order, @title, @items)",
                    "@user", userId, "@order", displayOrder, "@title", title, "@items", WriteItems(items));
            }
            else
            {
                // The update changes only the title and items; userId and displayOrder are not
                // applied in this branch, and order changes go through
                // SetPOSSearchConditionOrderInfo.
                Execute(SqlResult.SET_SEARCH_CONDITION_ERROR,
                    "UPDATE T_POS_SEARCH_CONDITION SET TITLE = @title, ITEMS = @items WHERE INTERNAL_SEARCH_CONDITION_ID = @id",
                    "@id", internalId, "@title", title, "@items", WriteItems(items));
            }
        }

        /// <summary>検索条件の表示順を保存する(表示順 → 検索条件ID)</summary>
        public void SetPOSSearchConditionOrderInfo(SortedList<byte, int> order)
        {
            // Preset to Complete so that an empty list reports success.
            Result = SqlResult.Complete;
            foreach (KeyValuePair<byte, int> item in order)
            {
                // SortedList enumerates its keys in ascending display order, and each pair runs as
                // its own Execute call.
                Execute(SqlResult.SET_SEARCH_CONDITION_ERROR,
                    "UPDATE T_POS_SEARCH_CONDITION SET DISPLAY_ORDER = @order WHERE INTERNAL_SEARCH_CONDITION_ID = @id",
                    "@order", item.Key, "@id", item.Value);
                // Stops at the first failed update and leaves its error in Result; updates from
                // earlier iterations are not undone here.
                if (Result != SqlResult.Complete)
                {
                    return;
                }
            }
        }

        /// <summary>検索条件を削除する</summary>
        public void DeletePOSSearchConditionInfo(int internalId)
        {
            Execute(SqlResult.SET_SEARCH_CONDITION_ERROR, "DELETE FROM T_POS_SEARCH_CONDITION WHERE INTERNAL_SEARCH_CONDITION_ID = @id", "@id", internalId);
        }

        /// <summary>利用者の検索条件(表示順)</summary>
        public List<POSSearchConditionModel> GetPOSSearchConditionInfo(string userId)
        {
            var list = new List<POSSearchConditionModel>();
            // Rows with the same DISPLAY_ORDER come back in ID order, so the list order is stable.
            DataTable table = Load(SqlResult.GET_SEARCH_CONDITION_ERROR,
                "SELECT * FROM T_POS_SEARCH_CONDITION WHERE USER_ID = @user ORDER BY DISPLAY_ORDER, INTERNAL_SEARCH_CONDITION_ID", "@user", userId);
            // On failure Load gives null and the method returns an empty list, the same as for a
            // user with no conditions; Result tells them apart.
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    list.Add(new POSSearchConditionModel
                    {
                        InternalSearchConditionID = Convert.ToInt32(row["INTERNAL_SEARCH_CONDITION_ID"]),
                        Title = Convert.ToString(row["TITLE"]),
                        Items = ReadItems(Convert.ToString(row["ITEMS"])),
                    });
                }
            }
            return list;
        }

        /// <summary>利用者の別の検索条件に同じ題名があるか</summary>
        public bool CheckSearchConditionTitle(string userId, int internalId, string title)
        {
            // Excluding internalId lets a condition that is being renamed keep its own title
            // without matching itself.
            object count = Scalar(SqlResult.GET_SEARCH_CONDITION_ERROR,
                "SELECT COUNT(*) FROM T_POS_SEARCH_CONDITION WHERE USER_ID = @user AND TITLE = @title AND INTERNAL_SEARCH_CONDITION_ID <> @id",
                "@user", userId, "@title", title, "@id", internalId);
            return count != null && Convert.ToInt32(count) > 0;
        }

        /// <summary>利用者の検索条件の数</summary>
        public int CheckSearchConditionCount(string userId)
        {
            object count = Scalar(SqlResult.GET_SEARCH_CONDITION_ERROR, "SELECT COUNT(*) FROM T_POS_SEARCH_CONDITION WHERE USER_ID = @user", "@user", userId);
            // A failed query counts as 0.
            return count == null ? 0 : Convert.ToInt32(count);
        }

        /// <summary>支払種別の一覧</summary>
        public List<string> GetPOSTenderTypeInfo()
        {
            // DISTINCT with ORDER BY gives each non-empty tender type once, sorted; NULL values
            // are dropped as well, because NULL <> '' is not true in SQL.
            return Strings(SqlResult.TENDER_ERROR, "SELECT DISTINCT TENDER_TYPE FROM T_POS_TRANSACTION WHERE TENDER_TYPE <> '' ORDER BY TENDER_TYPE", 0);
        }

        /// <summary>取引種別の一覧</summary>
        public List<string> GetPOSTransactionTypeInfo()
        {
            // Same rules as the tender list: one sorted entry per non-empty, non-NULL type.
            return Strings(SqlResult.TRANSACTION_TYPE_ERROR, "SELECT DISTINCT TRANSACTION_TYPE FROM T_POS_TRANSACTION WHERE TRANSACTION_TYPE <> '' ORDER BY TRANSACTION_TYPE", 0);
        }

        /// <summary>部門の名称とIDの一覧(同じ順)</summary>
        public void GetPOSDeptIDInfo(out List<string> deptNames, out List<string> deptIds)
        {
            // DISTINCT applies to the name and ID pair, so an ID that appears with two names gives
            // two entries.
            const string sql = "SELECT DISTINCT DEPT_NAME, DEPT_ID FROM T_POS_TRANSACTION WHERE DEPT_ID <> '' ORDER BY DEPT_ID";
            // The same query runs twice, and each run reads one column by index: names from column
            // 0 and IDs from column 1. A failed run leaves its list empty.
            deptNames = Strings(SqlResult.DEPARTMENT_ERROR, sql, 0);
            deptIds = Strings(SqlResult.DEPARTMENT_ERROR, sql, 1);
        }

        /// <summary>取引のレシート</summary>
        public string GetPOSReceiptInfo(long internalTransactionId)
        {
            object receipt = Scalar(SqlResult.RECEIPT_LOAD_ERROR, "SELECT RECEIPT FROM T_POS_TRANSACTION WHERE INTERNAL_TRANSACTION_ID = @id", "@id", internalTransactionId);
            // A missing transaction, a NULL receipt and a failed query all give an empty string.
            return receipt == null || receipt is DBNull ? string.Empty : (string)receipt;
        }

        /// <summary>利用者の取引の備考</summary>
        public string GetPOSMemoInfo(string userId, long internalTransactionId)
        {
            // Each note is kept per user and transaction, so two users can hold different notes on
            // the same transaction.
            object memo = Scalar(SqlResult.NOTE_LOAD_ERROR, "SELECT NOTE FROM T_POS_NOTE WHERE USER_ID = @user AND INTERNAL_TRANSACTION_ID = @id",
                "@user", userId, "@id", internalTransactionId);
            return memo == null || memo is DBNull ? string.Empty : (string)memo;
        }

        /// <summary>利用者の取引の備考を保存する</summary>
        public bool SetPOSMemoInfo(string userId, long internalTransactionId, string memo)
        {
            // A null memo is stored as an empty string; in GetPOSSearchResult that row still
            // counts as a note, because HAS_NOTE tests only whether the row exists.
            Execute(SqlResult.NOTE_ERROR, "INSERT OR REPLACE INTO T_POS_NOTE (USER_ID, INTERNAL_TRANSACTION_ID, NOTE) VALUES (@user, @id, @note)",
                "@user", userId, "@id", internalTransactionId, "@note", memo ?? string.Empty);
            return Result == SqlResult.Complete;
        }

        /// <summary>利用者の取引の備考を削除する</summary>
        public bool DeletePOSMemoInfo(string userId, long internalTransactionId)
        {
            // Removing the row is what clears the note flag for this user in search results.
            Execute(SqlResult.NOTE_ERROR, "DELETE FROM T_POS_NOTE WHERE USER_ID = @user AND INTERNAL_TRANSACTION_ID = @id",
                "@user", userId, "@id", internalTransactionId);
            return Result == SqlResult.Complete;
        }

        /// <summary>
        /// 取引を検索する(開始日時順、1ページ PAGE_SIZE 件)。条件の無い項目は絞り込まない
        /// </summary>
        /// <param name="userId">備考の有無を見る利用者</param>
        /// <param name="items">検索条件</param>
        /// <param name="page">ページ(0から)</param>
        /// <returns>行番号 → 取引(失敗時 null)</returns>
        public Dictionary<int, POSSearchResultModel> GetPOSSearchResult(string userId, List<POSSearchConditionItemModel> items, int page)
        {
            // Both values are reset first, so a Cancel or HasNext left from an earlier search does
            // not carry over.
            _cancel = false;
            HasNext = false;
            var where = new StringBuilder();
            // args holds alternating parameter names and values that Command pairs up; @user comes
            // first, so the first condition parameter is @p2.
            var args = new List<object> { "@user", userId ?? string.Empty };
            // A null list adds no filters, so the search pages through every transaction.
            foreach (POSSearchConditionItemModel item in items ?? new List<POSSearchConditionItemModel>())
            {
                string column;
                // This item adds no filter.
                if (item.MainItem == "POS_SEARCH_CONDITION_ALL_TRANSACTIONS")
                {
                    continue;
                }
                // The note item compares the existence of this user's note with 1 or 0: a true
                // bool Value keeps only transactions that have a note, and any other Value keeps
                // only those without one.
                if (item.MainItem == "POS_SEARCH_CONDITION_NOTE")
                {
                    where.Append(" AND (N.NOTE IS NOT NULL) = @p" + args.Count);
                    // args.Count is read before the name is added, so the SQL placeholder and the
                    // parameter name match; each item adds two entries, which gives @p2, @p4, @p6
                    // and so on.
                    args.Add("@p" + args.Count);
                    args.Add(item.Value is bool && (bool)item.Value ? 1 : 0);
                    continue;
                }
                // A null or unmapped MainItem stops the whole search with SEARCH_ERROR and null;
                // the item is not skipped.
                if (item.MainItem == null || !COLUMNS.TryGetValue(item.MainItem, out column))
                {
                    APLog.Print(LOG_NAME, APLog.LogLevel.ERROR, "GetPOSSearchResult() unknown item " + item.MainItem);
                    Result = SqlResult.SEARCH_ERROR;
                    return null;
                }
                // Start time and end time both filter the START_TIME column, as >= and <= bounds,
                // so the end time limits when a transaction began; every other item takes its
                // operator from SubItem.
                string op = item.MainItem == "POS_SEARCH_CONDITION_START_TIME" ? ">="
                    : item.MainItem == "POS_SEARCH_CONDITION_END_TIME" ? "<=" : Operator(item.SubItem);
                // A DateTimeOffset is shifted to UTC and formatted as yyyy-MM-dd HH:mm:ss text; a
                // value at +09:00 moves nine hours earlier. Other values are bound unchanged.
                object value = item.Value is DateTimeOffset ? ((DateTimeOffset)item.Value).UtcDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : item.Value;
                where.Append(" AND T." + column + " " + op + " @p" + args.Count);
                args.Add("@p" + args.Count);
                args.Add(value);
            }
            // The query fetches one row more than a page, so the loop can detect a next page
            // without a separate count. For example, page 2 uses OFFSET 2000 with LIMIT 1001.
            args.Add("@limit");
            args.Add(PAGE_SIZE + 1);
            args.Add("@offset");
            args.Add(page * PAGE_SIZE);
            // The LEFT JOIN keeps transactions that have no note and matches only this user's
            // notes; ties on START_TIME are ordered by ID, which fixes the order that OFFSET
            // counts through.
            DataTable table = Load(SqlResult.SEARCH_ERROR,
                "SELECT T.*, N.NOTE IS NOT NULL AS HAS_NOTE FROM T_POS_TRANSACTION T LEFT JOIN T_POS_NOTE N ON N.INTERNAL_TRANSACTION_ID = T.INTERNAL_TRANSACTION_ID AND N.USER_ID = @user " +
                "WHERE 1 = 1" + where + " ORDER BY T.START_TIME, T.INTERNAL_TRANSACTION_ID LIMIT @limit OFFSET @offset", args.ToArray());
            // Load has already set Result to SEARCH_ERROR.
            if (table == null)
            {
                return null;
            }
            var result = new Dictionary<int, POSSearchResultModel>();
            foreach (DataRow row in table.Rows)
            {
                // A cancel throws away the partial page and reports Fail.
                if (_cancel)
                {
                    Result = SqlResult.Fail;
                    return null;
                }
                // Reaching PAGE_SIZE entries while a row is still left means the extra row fetched
                // by LIMIT exists, so another page follows; that row is not returned.
                if (result.Count == PAGE_SIZE)
                {
                    HasNext = true;
                    break;
                }
                // Keys are 0-based positions within this page. Amounts stay null for NULL columns,
                // and start and end times are marked UTC before they are wrapped.
                result.Add(result.Count, new POSSearchResultModel
                {
                    InternalTransactionID = Convert.ToInt64(row["INTERNAL_TRANSACTION_ID"]),
                    StoreID = Convert.ToString(row["STORE_ID"]),
                    TerminalID = Convert.ToString(row["TERMINAL_ID"]),
                    TransactionID = Convert.ToString(row["TRANSACTION_ID"]),
                    OperatorID = Convert.ToString(row["OPERATOR_ID"]),
                    TenderType = Convert.ToString(row["TENDER_TYPE"]),
                    TransactionType = Convert.ToString(row["TRANSACTION_TYPE"]),
                    StartTime = new AsDateTime(DateTime.SpecifyKind(Convert.ToDateTime(row["START_TIME"]), DateTimeKind.Utc), 0, false),
                    EndTime = new AsDateTime(DateTime.SpecifyKind(Convert.ToDateTime(row["END_TIME"]), DateTimeKind.Utc), 0, false),
                    TransactionAmount = row["TRANSACTION_AMOUNT"] is DBNull ? (decimal?)null : Convert.ToDecimal(row["TRANSACTION_AMOUNT"]),
                    RefundAmount = row["REFUND_AMOUNT"] is DBNull ? (decimal?)null : Convert.ToDecimal(row["REFUND_AMOUNT"]),
                    VoidAmount = row["VOID_AMOUNT"] is DBNull ? (decimal?)null : Convert.ToDecimal(row["VOID_AMOUNT"]),
                    NoteFlg = Convert.ToInt32(row["HAS_NOTE"]) != 0,
                });
            }
            return result;
        }

        /// <summary>
        /// Maps the several SearchType aliases to SQL operators; any value not listed, equality
        /// included, becomes =.
        /// </summary>
        private static string Operator(SearchType type)
        {
            switch (type)
            {
                case SearchType.GT:
                case SearchType.GTH:
                case SearchType.GreaterThan:
                    return ">";
                case SearchType.GE:
                case SearchType.GreaterThanOrEqual:
                    return ">=";
                case SearchType.LT:
                case SearchType.LTH:
                case SearchType.LessThan:
                    return "<";
                case SearchType.LE:
                case SearchType.LessThanOrEqual:
                    return "<=";
                case SearchType.NE:
                case SearchType.NO:
                case SearchType.NON:
                case SearchType.notEquals:
                    return "<>";
                default:
                    return "=";
            }
        }

        /// <summary>
        /// Writes one line per item: MainItem, SubItem's enum name, the full type name of Value,
        /// and Value as invariant text, separated by tabs. A DateTimeOffset uses the round-trip "o"
        /// format so its offset survives. A null Value leaves the type and value fields empty, and
        /// a null list gives an empty string.
        /// </summary>
        private static string WriteItems(List<POSSearchConditionItemModel> items)
        {
            var text = new StringBuilder();
            foreach (POSSearchConditionItemModel item in items ?? new List<POSSearchConditionItemModel>())
            {
                object value = item.Value is DateTimeOffset ? ((DateTimeOffset)item.Value).ToString("o", CultureInfo.InvariantCulture) : item.Value;
                text.Append(item.MainItem).Append('\t').Append(item.SubItem).Append('\t')
                    .Append(item.Value == null ? "" : item.Value.GetType().FullName).Append('\t')
                    .Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append('\n');
            }
            return text.ToString();
        }

        /// <summary>
        /// Reverses WriteItems and drops blank lines. The type field selects the parse:
        /// DateTimeOffset is parsed with its offset, an empty field restores a null Value, and
        /// other types are resolved with Type.GetType and converted with Convert.ChangeType.
        /// Enum.Parse reads back the SubItem name.
        /// </summary>
        private static List<POSSearchConditionItemModel> ReadItems(string text)
        {
            var items = new List<POSSearchConditionItemModel>();
            foreach (string line in text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] field = line.Split('\t');
                object value = null;
                if (field[2] == typeof(DateTimeOffset).FullName)
                {
                    value = DateTimeOffset.Parse(field[3], CultureInfo.InvariantCulture);
                }
                else if (field[2].Length > 0)
                {
                    value = Convert.ChangeType(field[3], Type.GetType(field[2]), CultureInfo.InvariantCulture);
                }
                items.Add(new POSSearchConditionItemModel
                {
                    MainItem = field[0],
                    SubItem = (SearchType)Enum.Parse(typeof(SearchType), field[1]),
                    Value = value,
                });
            }
            return items;
        }

        /// <summary>
        /// Binds args in order as name/value pairs; the i + 1 &lt; Length test skips a trailing
        /// name that has no value.
        /// </summary>
        private static SQLiteCommand Command(string sql, object[] args)
        {
            var command = new SQLiteCommand(sql);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                command.Parameters.AddWithValue((string)args[i], args[i + 1]);
            }
            return command;
        }

        /// <summary>
        /// For statements that return no rows; the outcome is reported only in Result.
        /// </summary>
        private void Execute(SqlResult error, string sql, params object[] args)
        {
            Run(error, connection => connection.ExecCommand(Command(sql, args)));
        }

        /// <summary>
        /// Returns the first column of the first row, or null when Load failed or found no rows;
        /// callers turn null into false, 0 or an empty string.
        /// </summary>
        private object Scalar(SqlResult error, string sql, params object[] args)
        {
            DataTable table = Load(error, sql, args);
            return table == null || table.Rows.Count == 0 ? null : table.Rows[0][0];
        }

        /// <summary>
        /// Binds no parameters, so it serves only fixed SQL; it reads one column by index from
        /// every row and returns an empty list on failure.
        /// </summary>
        private List<string> Strings(SqlResult error, string sql, int column)
        {
            var list = new List<string>();
            DataTable table = Load(error, sql);
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    list.Add(Convert.ToString(row[column]));
                }
            }
            return list;
        }

        private DataTable Load(SqlResult error, string sql, params object[] args)
        {
            DataTable table = null;
            // The callback stores the first table of the returned DataSet in the captured
            // variable.
            Run(error, connection => table = connection.ExecLoadTable("T_POS", Command(sql, args)).Tables[0]);
            // The Result check means a table is returned only when this call's Run succeeded.
            return Result == SqlResult.Complete ? table : null;
        }

        /// <summary>
        /// Success sets Complete, and any exception is logged with the caller's error code, which
        /// is then stored in Result, so Result always reflects the latest call here.
        /// </summary>
        private void Run(SqlResult error, SQLiteDBConnection.ExecTransCommandCallback callback)
        {
            try
            {
                SQLiteDBConnection.ExecTransCommand(callback);
                Result = SqlResult.Complete;
            }
            catch (Exception ex)
            {
                APLog.Print(LOG_NAME, APLog.LogLevel.ERROR, error + " " + ex.Message);
                Result = error;
            }
        }
    }
}
