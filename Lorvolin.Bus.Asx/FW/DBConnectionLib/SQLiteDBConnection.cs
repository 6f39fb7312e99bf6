/*
 * Opens SQLite database files with a transaction already begun, runs commands and queries inside
 * that transaction, and wraps whole units of work in commit-or-rollback retry loops. A connect
 * method (SqlConnection or SqlConnectionForTemp) must run first. It sets _conn and _trans and
 * records an open failure in ErrorCode instead of throwing. ExecQuery, ExecCommand and
 * ExecLoadTable then bind each command to that shared connection and transaction, and the first
 * two retry SQLite error code 6. The static ExecTransCommand overloads open or take a connection,
 * pass it to caller callbacks, commit on success and roll back on failure, repeating the attempt
 * after a sleep while code 6 recurs.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.AsEK;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Lorvolin.Bus.Asx.FW.DBConnectionLib
{
    /// <summary>
    /// SQLiteDBConnection
    /// </summary>
    public class SQLiteDBConnection : IDisposable
    {
        /// <summary>
        /// The one open connection that every command method uses. Each connect call replaces it,
        /// and Disconnect or Dispose closes it.
        /// </summary>
        private SQLiteConnection _conn;
        /// <summary>
        /// The transaction that every command is attached to. Each connect method begins it after
        /// any ATTACH statements. ExecQuery, ExecLoadTable and the callback wrappers begin a new
        /// one when this one reports a null Connection, which is how a committed or rolled-back
        /// System.Data.SQLite transaction appears.
        /// </summary>
        private SQLiteTransaction _trans;

        /// <summary>
        /// Zero after a successful open; otherwise the SQLiteException code caught by the last
        /// connect call. The ExecTransCommand overloads read it to decide whether to run their
        /// callbacks and whether to throw or return the code.
        /// </summary>
        private int _errorCode;

        /// <summary>
        /// エラー番号
        /// </summary>
        public int ErrorCode
        {
            // Only the connect methods write this, and each one resets it to zero first, so it
            // reflects the most recent open attempt only.
            get { return this._errorCode; }
        }



        #region [CLASS].GetConnectionString
        /// <summary>
        /// 接続文字列を取得する
        /// </summary>
        /// <param name="connectionName">接続文字列に付与する名称</param>
        /// <returns>接続文字列</returns>
        public static System.Security.SecureString GetConnectionString(string connectionName)
        {
            // Each call builds a new SQLiteDBConnectString and returns only its ConnectionString.
            // Nothing is cached on this class.
            return (new SQLiteDBConnectString(connectionName)).ConnectionString;
        }
        #endregion
        
        #region [M] Disconnect
        /// <summary>
        /// Disconnect
        /// </summary>
        public void Disconnect()
        {
            // The ExecTransCommand loops call this in their finally blocks after every attempt and
            // then reconnect the same instance, which works because each connect call assigns a
            // new _conn. Only SQLiteException is caught and logged here; any other exception
            // reaches the caller.
            try
            {
                if (this._conn != null)
                {
                    // Close comes before Dispose, and neither field is set to null. A later
                    // Dispose(true) therefore disposes the same objects again.
                    this._conn.Close();
                    this._conn.Dispose();
                }
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SQLiteDBConnection.cs", (APLog.LogLevel)0, "Disconnect()でエラーが発生しました。");
                APLog.Print("SQLiteDBConnection.cs", (APLog.LogLevel)0, ex.Message);
            }
        }
        #endregion

        #region [M] Connect
        /// <summary>
        /// SQL接続を開始する
        /// </summary>
        /// <param name="useNewTable">true:新テーブルを提供する false:レガシーテーブルのみを提供する</param>
        public void SqlConnection(bool useNewTable)
        {
            // The name "Default" matches none of the named branches in the overload below, so this
            // form always opens asdb.db.
            SqlConnection("Default", useNewTable);
        }

        /// <summary>
        /// SQL接続を開始する
        /// </summary>
        public void SqlConnection(string connectionName, bool useNewTable = false)
        {
            // This is reset first so that a stale code from an earlier failed open does not
            // survive a successful one. The ExecTransCommand loops depend on that when a retry
            // succeeds after a failed attempt.
            this._errorCode = 0;
            try
            {
                // Each branch appends the path that RegistryMove.FileMoveInstallPass returns for a
                // pair of candidate relative paths to the common application data folder. Names
                // are compared case-sensitively with Equals. Any other name, including "Default"
                // and "AttachLog", falls through to asdb.db.
                string myDB = "";
                //トレース情報DB
                if (connectionName.Equals("TimeLineLocal"))
                {
                    myDB = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                           + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\astldb.db", "\\garsaVik\\ASM300\\db\\astldb.db");
                }
                //マスタDB(HDD情報)
                else if (connectionName.Equals("HDDSMARTInfoService"))
                {
                    myDB = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                           + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\ashddInfo.db", "\\garsaVik\\ASM300\\db\\ashddInfo.db");
                }
                //DB4ログ情報DB
                else if (connectionName.Equals("LogInfo"))
                {
                    myDB = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                           + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asloginfo.db", "\\garsaVik\\ASM300\\db\\asloginfo.db");
                }
                //DB5ログ情報DB
                else if (connectionName.Equals("AlarmLog"))
                {
                    myDB = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                           + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asalarmlog.db", "\\garsaVik\\ASM300\\db\\asalarmlog.db");
                }
                else
                {
                    myDB = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                           + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asdb.db", "\\garsaVik\\ASM300\\db\\asdb.db");
                }
                // Every connect method builds the same options: SQLite format 3, foreign key
                // enforcement on, and DateTime values read as UTC. The path is concatenated in as
                // is, so a semicolon in it would split the connection string.
                string mySql = "Data Source=" + myDB + ";Version=3;foreign keys=true;DateTimeKind=Utc";
                // 接続
                this._conn = new SQLiteConnection(mySql);
                // 接続開始
                this._conn.Open();

                // The ATTACH statements run before BeginTransaction because SQLite refuses to
                // attach a database while a transaction is open. Moving the transaction start
                // above them would make these opens fail.
                if (useNewTable)
                {
                    using (var command = _conn.CreateCommand())
                    {
                        // Supplies the text placed after KEY in the ATTACH statement. The user
                        // database is attached with that key, and the main database is opened
                        // without one.
                        var asEKManager = new AsEK.AsEKManager();

                        // All statements are joined into one CommandText and sent with a single
                        // ExecuteNonQuery, which runs them in order: first the attach as db2, then
                        // the temporary trigger. If the attach fails, the statements after it do
                        // not run and the SQLiteException goes to the catch below.
                        command.CommandText  = "ATTACH [" + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                                    RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asuserdb.db", "\\garsaVik\\ASM300\\db\\asuserdb.db")
                                                    + "] AS db2 KEY '" + asEKManager.getAsEK() + "';";

                        // ユーザーテーブルの T_MUSER から行が削除された場合、
                        // そのユーザー ID に紐づく T_MUSER2 のパスワードの履歴も削除されるトリガー
                        command.CommandText += "create temporary trigger TRG_DELETE_USER AFTER DELETE on T_MUSER "
                                             + "begin "
                                             + "  delete from T_MUSER2 "
                                             + "where "
                                             + "    USER_SEQ = old.USER_SEQ;"
                                             + "end;";

                        // The trigger is temporary, so it lives only on this connection and
                        // disappears at Disconnect. It must be created again on every open that
                        // uses the new tables.
                        // ATTACH のパスはネイティブの SQLite がそのまま開くため、この環境の区切り文字にする
                        command.CommandText = command.CommandText.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                        // A failure here is caught below. The connection is left open, no
                        // transaction is begun, and ErrorCode is set.
                        command.ExecuteNonQuery();
                    }
                }

                // "AttachLog" opened asdb.db above. The log and alarm database files are now
                // attached to that connection as db3 and db4, so one command can address tables in
                // all three files through those schema names.
                if (connectionName.Equals("AttachLog"))
                {
                    using (var command = _conn.CreateCommand())
                    {
                        command.CommandText  = "ATTACH [" + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                                    RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asloginfo.db", "\\garsaVik\\ASM300\\db\\asloginfo.db")
                                                    + "] AS db3;"
                                            + "\r\n                                           ATTACH [" + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                                    RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asalarmlog.db", "\\garsaVik\\ASM300\\db\\asalarmlog.db")
                                                    + "] AS db4;";
                        // ATTACH のパスはネイティブの SQLite がそのまま開くため、この環境の区切り文字にする
                        command.CommandText = command.CommandText.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                        // When useNewTable is also true, db2 is already attached, and these
                        // statements add db3 and db4 beside it on the same connection.
                        command.ExecuteNonQuery();
                    }
                }

                //トランザクション開始
                this._trans = this._conn.BeginTransaction();
            }
            catch(SQLiteException ex)
            {
                // Only SQLiteException is caught, and its code is stored instead of rethrown, so
                // callers must check ErrorCode before using the connection. Other exceptions, such
                // as those from the path lookup, reach the caller with _conn possibly already
                // replaced.
                APLog.Print("SQLiteDBConnection.cs", (APLog.LogLevel)0, "Open()でエラーが発生しました。" + ex.ErrorCode.ToString());
                APLog.Print("SQLiteDBConnection.cs", (APLog.LogLevel)0, "StackTrace：" + ex.StackTrace);
                this._errorCode = ex.ErrorCode;
            }
        }

        /// <summary>
        /// SQL接続を開始する(一時領域用)
        /// </summary>
        public void SqlConnectionForTemp(string asdbPath)
        {
            // Opens the database at the caller's path exactly as given, with no folder lookup, no
            // attached databases and no trigger, then begins the transaction.
            this._errorCode = 0;
            try
            {
                string mySql = "Data Source=" + asdbPath + ";Version=3;foreign keys=true;DateTimeKind=Utc";
                // 接続
                this._conn = new SQLiteConnection(mySql);
                // 接続開始
                this._conn.Open();
                //トランザクション開始
                this._trans = this._conn.BeginTransaction();
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SQLiteDBConnection.cs", (APLog.LogLevel)0, "Open()でエラーが発生しました。" + ex.ErrorCode.ToString());
                APLog.Print("SQLiteDBConnection.cs", (APLog.LogLevel)0, "StackTrace：" + ex.StackTrace);
                this._errorCode = ex.ErrorCode;
            }
        }

        /// <summary>
        /// SQL接続を開始する(一時領域用)
        /// </summary>
        public void SqlConnectionForTemp(string asdbPath, string asdbPath2, string asdbPath3, string asdbPath4)
        {
            // Opens asdbPath as the main database and attaches the other three paths under the
            // same schema names that SqlConnection uses: db2 with the key, then db3 and db4.
            this._errorCode = 0;
            try
            {
                string mySql = "Data Source=" + asdbPath + ";Version=3;foreign keys=true;DateTimeKind=Utc";
                // 接続
                this._conn = new SQLiteConnection(mySql);
                // 接続開始
                this._conn.Open();

                using (var command = this._conn.CreateCommand())
                {
                    var asEKManager = new AsEK.AsEKManager();

                    // The paths go between brackets unchanged. Unlike SqlConnection, no separator
                    // replacement is done here, so callers pass paths already in the form the
                    // platform expects.
                    command.CommandText = "ATTACH [" + asdbPath2 + "] AS db2 KEY '" + asEKManager.getAsEK() + "';"
                                        + "\r\n                                        ATTACH [" + asdbPath3 + "] AS db3;"
                                        + "\r\n                                        ATTACH [" + asdbPath4 + "] AS db4";
                    // As in SqlConnection, the attaches run on the open connection before the
                    // transaction is begun.
                    command.ExecuteNonQuery();
                }

                //トランザクション開始
                this._trans = this._conn.BeginTransaction();
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SQLiteDBConnection.cs", (APLog.LogLevel)0, "Open()でエラーが発生しました。" + ex.ErrorCode.ToString());
                APLog.Print("SQLiteDBConnection.cs", (APLog.LogLevel)0, "StackTrace：" + ex.StackTrace);
                this._errorCode = ex.ErrorCode;
            }
        }

        /// <summary>
        /// SQL接続を開始する（キー付き接続）
        /// </summary>
        public void SqlConnection(string connectionName, string server)
        {
            this._errorCode = 0;
            try
            {
                // Only "TimeLineLocal" selects astldb.db. Every other name, including names that
                // the two-argument overload maps to other files, opens asdb.db, and nothing is
                // attached.
                string myDB = "";
                //トレース情報DB
                if (connectionName.Equals("TimeLineLocal"))
                {
                    myDB = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                           + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\astldb.db", "\\garsaVik\\ASM300\\db\\astldb.db");
                }
                else
                {
                    myDB = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                           + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asdb.db", "\\garsaVik\\ASM300\\db\\asdb.db");
                }
                string mySql = "Data Source=" + myDB + ";Version=3;foreign keys=true;DateTimeKind=Utc";
                // 接続
                this._conn = new SQLiteConnection(mySql);
                // 接続開始
                this._conn.Open();
                //トランザクション開始
                this._trans = this._conn.BeginTransaction();
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SQLiteDBConnection.cs", (APLog.LogLevel)0, "Open()でエラーが発生しました。" + ex.ErrorCode.ToString());
                APLog.Print("SQLiteDBConnection.cs", (APLog.LogLevel)0, "StackTrace：" + ex.StackTrace);
                this._errorCode = ex.ErrorCode;
            }
        }
        #endregion

        #region [M] ExecQuery
        /// <summary>
        /// Queryを実行する
        /// </summary>
        /// <param name="command">実行するコマンド</param>
        /// <returns></returns>
        public SQLiteDataReader ExecQuery(SQLiteCommand command, int retryTimes = 0, int retryInterval = 1000 /* [ms] default=1sec */)
        {
            SQLiteDataReader dr = null;
            // コマンドがNULLかどうか
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // SQLiteCommandに接続を設定
            command.Connection = this._conn;
            // Precondition: a connect method has succeeded, so _trans is set. If an earlier Commit
            // or Rollback finished the transaction, a new one is begun here, so the query never
            // runs outside a transaction.
            if (_trans.Connection == null)
            {
                this._trans = this._conn.BeginTransaction();
            }
            command.Transaction = this._trans;

            // The SQL text and every parameter value are logged once, before the first attempt.
            // Retries are logged only by number.
            APLog.Print("SQLTRACE", (APLog.LogLevel)2, GetApLogString(command));
            // retryTimes counts extra attempts. With retryTimes = 2 and retryInterval = 1000,
            // ExecuteReader is tried up to three times, with about one second of sleep before each
            // retry and at most two seconds in total.
            for (int i = 0; i <= retryTimes; i++)
            {
                bool needRetry = true;
                try
                {
                    // コマンドを実行
                    dr = command.ExecuteReader();
                    needRetry = false;
                }
                catch (SQLiteException ex)
                {
                    // Only error code 6, the SQLite locked result, is retried. Any other SQLite
                    // error, or code 6 on the last allowed attempt, is logged and rethrown with
                    // its original stack.
                    if (ex.ErrorCode != 6 || i == retryTimes)
                    {
                        StringBuilder myLog = new StringBuilder();
                        myLog.Append(ex.Message);
                        APLog.Print("SQLTRACE", (APLog.LogLevel)0, myLog.ToString());
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    // Non-SQLite exceptions are never retried; they are logged in full and
                    // rethrown.
                    APLog.Print("SQLTRACE", (APLog.LogLevel)0, ex.ToString());
                    throw;
                }

                // A successful attempt leaves the loop at once and skips the sleep. The reader it
                // returns stays tied to _conn, so it must be read before Disconnect closes the
                // connection.
                if (!needRetry)
                    break;

                // The sleep blocks the calling thread for the whole interval.
                Thread.Sleep(retryInterval);

                APLog.Print("SQLTRACE", (APLog.LogLevel)2, "ExecQuery Retry " + (i + 1));
                continue;
            }
            // DataReaderを返す
            return dr;
        }
        #endregion

        #region [M] Rollback
        /// <summary>
        /// Rollback
        /// </summary>
        public void Rollback()
        {
            try
            {
                // _trans is null only before any connect call. Only InvalidOperationException is
                // swallowed; any other exception from Rollback reaches the caller, including from
                // inside the catch blocks of the wrappers below.
                if (this._trans != null)
                {
                    this._trans.Rollback();
                }
            }
            catch (InvalidOperationException)
            {
                // 無視
            }
        }
        #endregion

        #region [M] Commit
        /// <summary>
        /// Commit
        /// </summary>
        public void Commit()
        {
            if (this._trans != null)
            {
                // Nothing is caught here, unlike in Rollback. In the wrappers, an exception from
                // Commit lands in their catch blocks, which then roll back.
                this._trans.Commit();
            }
        }
        #endregion

        /// <summary>
        /// クエリー実行用コールバック
        /// </summary>
        public delegate void ExecTransCommandCallback(SQLiteDBConnection connection);

        /// <summary>
        /// トランザクション実施(失敗時トランザクションをロールバックし、成功時コミットなので、callback内ではトランザクション管理不要)
        /// </summary>
        /// <param name="callback">実施するトランザクション内容</param>
        /// <param name="retryTimes">リトライ回数(0以上。-1以下の値が指定された場合はretryTimes=0で実施される)</param>
        /// <param name="retryInterval">リトライ間隔[ms]</param>
        /// <param name="useNewTable">true:新テーブルを提供する false:レガシーテーブルのみを提供する</param>
        public static void ExecTransCommand(ExecTransCommandCallback callback, int retryTimes = 0, int retryInterval = 1000 /* [ms] default=1sec */, bool useNewTable = false)
        {
            // This is used only to prefix log lines with the class and method name.
            var me = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "Start");

            // The null check comes before any connection is created, so nothing needs closing on
            // this path.
            if (callback == null)
            {
                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "throw new ArgumentNullException(\"callback\");");
                throw new ArgumentNullException("callback");
            }

            // One instance serves every attempt. Each attempt reconnects it, and the finally block
            // disconnects it, so a retry never reuses the connection that saw the lock error.
            SQLiteDBConnection conn = new SQLiteDBConnection();
            // With retryTimes = 1, attempt 1 hits code 6, is rolled back and disconnected, and
            // sleeps for retryInterval. Attempt 2 then either commits and breaks out, or rethrows
            // on any error.
            for (int i = 0; i <= retryTimes; i++)
            {
                bool needRetry = true;
                try
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "call conn.SqlConnection");
                    // A failed open sets ErrorCode instead of throwing. In that case the callback
                    // is skipped, needRetry stays true, and the loop sleeps and tries again. After
                    // the last attempt, the open failure is thrown as an SQLiteException.
                    conn.SqlConnection(useNewTable);
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, string.Format("conn.ErrorCode={0}", conn.ErrorCode));
                    if (conn.ErrorCode == 0)
                    {
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "call callback(conn)");
                        callback(conn);
                        // A callback that committed or rolled back by itself leaves the
                        // transaction finished. A new one is begun so that the Commit below has a
                        // live transaction, which it commits empty.
                        if (conn._trans.Connection == null)
                        {
                            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "call callback(conn)");
                            conn._trans = conn._conn.BeginTransaction();
                        }
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "call conn.Commit()");
                        conn.Commit();
                        needRetry = false;
                    }
                }
                catch (SQLiteException ex)
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, string.Format("e.ErrorCode={0}, ex={1}", ex.ErrorCode, ex.ToString()));
                    // The work of this attempt is rolled back first, before deciding whether to
                    // retry.
                    conn.Rollback();
                    // Only code 6 before the last attempt continues the loop. Every other error is
                    // rethrown after the rollback, and the finally block still disconnects.
                    if (ex.ErrorCode != 6 || i == retryTimes)
                    {
                        StringBuilder ar = new StringBuilder();
                        ar.Append(ex.Message);
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "e:" + ar);
                        throw;
                    }
                    // Rollbackによりトランザクション（SaveWork内Serailizeterミス）のためにCommit追加
                    if (conn._trans != null && conn._trans.Connection != null)
                    {
                        // This runs only when the transaction still reports a connection after the
                        // rollback attempt, so nothing is left pending when the finally block
                        // disconnects.
                        conn.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Non-SQLite exceptions, including those thrown by the callback, are rolled
                    // back and rethrown without a retry.
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "call conn.Rollback()");
                    conn.Rollback();
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, ex.ToString());
                    throw;
                }
                finally
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "call conn.Disconnect");
                    // This runs on every exit from the attempt, rethrows included, so the database
                    // file is closed before the sleep or before the exception reaches the caller.
                    conn.Disconnect();
                }
                // 例外が発生しなかったら、ループを抜ける
                if (!needRetry)
                    break;

                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, string.Format("call Sleep({0})", retryInterval));
                Thread.Sleep(retryInterval);

                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "ExecTransCommand(a) Retry " + (i + 1));
                continue;
            }
            // Reached only when no attempt threw. A later successful open resets the code to 0, so
            // a nonzero value means every open failed. The loop sleeps after each failed open,
            // including the last, so with retryTimes = 2 and a 1000 ms interval this throws after
            // about three seconds.
            if (conn.ErrorCode != 0)
            {
                throw new SQLiteException((SQLiteErrorCode)conn.ErrorCode, "Open()でエラーが発生しました。");
            }
            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "End");
        }

        /// <summary>
        /// トランザクション実施(失敗時トランザクションをロールバックし、成功時コミットなので、callback内ではトランザクション管理不要)
        /// </summary>
        /// <param name="conn">SQLite接続情報</param>
        /// <param name="callback">実施するトランザクション内容</param>
        /// <param name="retryTimes">リトライ回数(0以上。-1以下の値が指定された場合はretryTimes=0で実施される)</param>
        /// <param name="retryInterval">リトライ間隔[ms]</param>
        public static void ExecTransCommand(SQLiteDBConnection conn, ExecTransCommandCallback callback, int retryTimes = 0, int retryInterval = 1000 /* [ms] default=1sec */)
        {
            var me = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "Start");

            if (callback == null)
            {
                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "throw new ArgumentNullException(\"callback\");");
                throw new ArgumentNullException("callback");
            }

            // The caller's connection is reused on every attempt. With retryTimes = 2, a callback
            // that hits code 6 twice runs three times in all, each time after a rollback.
            for (int i = 0; i <= retryTimes; i++)
            {
                bool needRetry = true;
                try
                {
                    // The caller owns this connection. It is never opened or disconnected here, so
                    // every retry reuses the same connection and its current transaction state. A
                    // connection whose ErrorCode is not zero never runs the callback, the loop
                    // only sleeps until the retries are used up, and the open failure is thrown.
                    if (conn.ErrorCode == 0)
                    {
                        // Unlike the parameterless overload, this checks for a finished
                        // transaction before the callback, because the caller may have committed
                        // or rolled back on this connection earlier. A null _trans is left null,
                        // and Commit then does nothing.
                        if (conn._trans != null && conn._trans.Connection == null)
                        {
                            conn._trans = conn._conn.BeginTransaction();
                        }
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "call callback(conn)");
                        // The callback must leave the transaction open, because Commit runs on it
                        // directly afterwards.
                        callback(conn);
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "call conn.Commit()");
                        conn.Commit();
                        needRetry = false;
                    }
                }
                catch (SQLiteException ex)
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, string.Format("e.ErrorCode={0}, ex={1}", ex.ErrorCode, ex.Message));
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "call conn.Rollback()");
                    // After this rollback the connection's transaction is finished. A retried
                    // attempt starts a new transaction before running the callback again.
                    conn.Rollback();
                    // As in the other overloads, only code 6 before the last attempt is retried.
                    // Because this connection is never disconnected here, a retry runs on the same
                    // open file.
                    if (ex.ErrorCode != 6 || i == retryTimes)
                    {
                        StringBuilder ar = new StringBuilder();
                        ar.Append(ex.Message);
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "throw:" + ar);
                        throw;

                    }

                }
                catch (Exception ex)
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "throw: ex=" + ex.Message);
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "call conn.Rollback()");
                    conn.Rollback();
                    throw;
                }

                // 例外が発生しなかったら、ループを抜ける
                if (!needRetry)
                    break;

                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, string.Format("call Sleep({0})", retryInterval));
                Thread.Sleep(retryInterval);

                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "ExecTransCommand(b) Retry " + (i + 1));
                continue;
            }
            // A connection whose open had failed reaches this point only after every iteration has
            // slept. With retryTimes = 2 and retryInterval = 1000, that is three sleeps, about
            // three seconds, before the exception.
            if (conn.ErrorCode != 0)
            {
                throw new SQLiteException((SQLiteErrorCode)conn.ErrorCode, "Open()でエラーが発生しました。");
            }


            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "End");
        }

        /// <summary>
        /// トランザクション実施(失敗時トランザクションをロールバックし、成功時コミットなので、callback内ではトランザクション管理不要)
        /// </summary>
        /// <param name="connectionName">接続文字列を取得するAwpSettingsのconnectionStringsに定義する接続文字列名称を指定</param>
        /// <param name="callback">実施するトランザクション内容</param>
        /// <param name="retryTimes">リトライ回数(0以上。-1以下の値が指定された場合はretryTimes=0で実施される)</param>
        /// <param name="retryInterval">リトライ間隔[ms]</param>
        public static void ExecTransCommand(string connectionName, ExecTransCommandCallback callback, int retryTimes = 0, int retryInterval = 1000 /* [ms] default=1sec */, bool useNewTable = false)
        {
            var me = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "Start");

            if (callback == null)
            {
                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "throw new ArgumentNullException(\"callback\");");
                throw new ArgumentNullException("callback");
            }

            SQLiteDBConnection conn = new SQLiteDBConnection();
            for (int i = 0; i <= retryTimes; i++)
            {
                bool needRetry = true;
                try
                {
                    // connectionName goes through the same file table as SqlConnection, so
                    // "AttachLog" here gives asdb.db with the log and alarm databases attached.
                    conn.SqlConnection(connectionName, useNewTable);
                    if (conn.ErrorCode == 0)
                    {
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "call callback(conn)");
                        // The callback must leave the transaction open. Unlike the parameterless
                        // overload, nothing checks it afterwards, and Commit runs on it directly.
                        callback(conn);
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "call conn.Commit()");
                        conn.Commit();
                        needRetry = false;
                    }
                }
                catch (SQLiteException ex)
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, string.Format("e.ErrorCode={0}, ex={1}", ex.ErrorCode, ex.Message));
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "call conn.Rollback()");
                    // The rollback runs whether or not the error is retried, so a retried attempt
                    // never sees the previous attempt's writes.
                    conn.Rollback();
                    if (ex.ErrorCode != 6 || i == retryTimes)
                    {
                        StringBuilder ar = new StringBuilder();
                        ar.Append(ex.Message);
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, ar.ToString());
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "e=" + ex.ToString());
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "call conn.Rollback()");
                    conn.Rollback();
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "e=" + ex.ToString());
                    throw;
                }
                finally
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "call conn.Disconnect()");
                    // Each attempt disconnects here, and the next iteration opens a new connection
                    // through SqlConnection.
                    conn.Disconnect();
                }
                // 例外が発生しなかったら、ループを抜ける
                if (!needRetry)
                    break;

                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, string.Format("call Sleep({0})", retryInterval));
                Thread.Sleep(retryInterval);

                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "ExecTransCommand(c) Retry " + (i + 1));
                continue;
            }
            // As in the other overloads, a code left from a failed open is turned back into an
            // SQLiteException only after all attempts and their sleeps.
            if (conn.ErrorCode != 0)
            {
                throw new SQLiteException((SQLiteErrorCode)conn.ErrorCode, "Open()でエラーが発生しました。");
            }
            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "End");
        }

        /// <summary>
        /// トランザクション実施(失敗時トランザクションをロールバックし、成功時コミットなので、callback内ではトランザクション管理不要)
        /// </summary>
        /// <param name="connectionName">接続文字列を取得するAwpSettingsのconnectionStringsに定義する接続文字列名称を指定</param>
        /// <param name="callbackList">実施するトランザクション内容</param>
        /// <param name="retryTimes">リトライ回数(0以上。-1以下の値が指定された場合はretryTimes=0で実施される)</param>
        /// <param name="retryInterval">リトライ間隔[ms]</param>
        public static void ExecTransCommand(string connectionName, List<ExecTransCommandCallback> callbackList, int retryTimes = 0, int retryInterval = 1000 /* [ms] default=1sec */, bool useNewTable = false)
        {
            var me = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "Start");

            if (callbackList == null)
            {
                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "throw new ArgumentNullException(\"callbackList\");");
                throw new ArgumentNullException("callbackList");
            }

            SQLiteDBConnection conn = new SQLiteDBConnection();
            for (int i = 0; i <= retryTimes; i++)
            {
                bool needRetry = true;
                try
                {
                    conn.SqlConnection(connectionName, useNewTable);
                    if (conn.ErrorCode == 0)
                    {
                        // The callbacks run in list order on one connection and one transaction,
                        // so they commit or roll back together. An exception in any of them skips
                        // the rest. An empty list commits an empty transaction. On a retry, the
                        // whole list runs again from the first callback.
                        callbackList.ForEach(c => c(conn));
                        conn.Commit();
                        needRetry = false;
                    }
                }
                catch (SQLiteException ex)
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, string.Format("e.ErrorCode={0}, ex={1}", ex.ErrorCode, ex.Message));
                    // The rollback undoes the changes of every callback that ran before the
                    // failure, not only the failing one.
                    conn.Rollback();
                    if (ex.ErrorCode != 6 || i == retryTimes)
                    {
                        StringBuilder ar = new StringBuilder();
                        ar.Append(ex.Message);
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, ar.ToString());
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "e=" + ex.Message);
                    conn.Rollback();
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "e=" + ex.Message);
                    throw;
                }
                finally
                {
                    // As in the single-callback overloads, the connection is closed after each
                    // attempt and reopened on the next.
                    conn.Disconnect();
                }
                // 例外が発生しなかったら、ループを抜ける
                if (!needRetry)
                    break;

                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, string.Format("call Sleep({0})", retryInterval));
                Thread.Sleep(retryInterval);

                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "ExecTransCommand(c) Retry " + (i + 1));
                continue;
            }
            if (conn.ErrorCode != 0)
            {
                throw new SQLiteException((SQLiteErrorCode)conn.ErrorCode, "Open()でエラーが発生しました。");
            }
            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "End");
        }

        /// <summary>
        /// トランザクション実施(失敗時トランザクションをロールバックし、成功時コミットなので、callback内ではトランザクション管理不要)（キー付き接続）
        /// </summary>
        /// <param name="connectionName">接続文字列を取得するAwpSettingsのconnectionStringsに定義する接続文字列名称を指定</param>
        /// <param name="callback">実施するトランザクション内容</param>
        /// <param name="retryTimes">リトライ回数(0以上。-1以下の値が指定された場合はretryTimes=0で実施される)</param>
        /// <param name="retryInterval">リトライ間隔[ms]</param>
        /// <return>成功：0のエラーコード</return>
        public static int ExecTransCommand(string connectionName, string server, ExecTransCommandCallback callback, int retryTimes = 0, int retryInterval = 1000 /* [ms] default=1sec */)
        {
            var me = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "Start");

            if (callback == null)
            {
                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "throw new ArgumentNullException(\"callback\");");
                throw new ArgumentNullException("callback");
            }

            SQLiteDBConnection conn = new SQLiteDBConnection();
            for (int i = 0; i <= retryTimes; i++)
            {
                bool needRetry = true;
                try
                {
                    // Uses the keyed SqlConnection overload, which knows only "TimeLineLocal" and
                    // asdb.db and attaches nothing.
                    conn.SqlConnection(connectionName, server);
                    if (conn.ErrorCode == 0)
                    {
                        // The callback must leave the transaction open, because Commit runs on it
                        // directly.
                        callback(conn);
                        conn.Commit();
                        needRetry = false;
                    }
                }
                catch (SQLiteException ex)
                {
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "throw; e=" + ex.Message);
                    conn.Rollback();
                    if (ex.ErrorCode != 6 || i == retryTimes)
                    {
                        StringBuilder ar = new StringBuilder();
                        ar.Append(ex.Message);
                        APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, ar.ToString());
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    // A non-SQLite exception is rolled back and rethrown before any retry. The
                    // finally block below still disconnects.
                    conn.Rollback();
                    APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, ex.Message);
                    throw;
                }
                finally
                {
                    conn.Disconnect();
                }
                // 例外が発生しなかったら、ループを抜ける
                if (!needRetry)
                    break;

                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, string.Format("call Sleep({0})", retryInterval));
                Thread.Sleep(retryInterval);

                APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)0, "ExecTransCommand(d) Retry " + (i + 1));
                continue;
            }
            APLog.Print(me.ReflectedType.Name + "." + me.Name, (APLog.LogLevel)3, "End");

            // Unlike the other overloads, an open failure is returned instead of thrown. 0 means
            // the callback ran and committed. Any other value is the SQLite code from the last
            // open attempt, and in that case the callback never ran. SQL errors inside the
            // callback are still thrown.
            return conn.ErrorCode;
        }
        #region [M] ExecCommand

        /// <summary>
        /// ExecCommandを実行する
        /// </summary>
        /// <param name="command">SQLiteCommand</param>
        /// <returns>実行結果影響件数</returns>
        public int ExecCommand(SQLiteCommand command, int retryTimes = 0, int retryInterval = 1000 /* [ms] default=1sec */)
        {
            // 実行結果影響件数を初期化
            int rst = -1;

            // コマンドがNULLかどうか
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // SQLiteCommandに接続、トランザクションを設定
            command.Connection = this._conn;
            // Precondition: _trans is a live transaction. Unlike ExecQuery, this method does not
            // begin a new one.
            command.Transaction = this._trans;
            APLog.Print("SQLTRACE", (APLog.LogLevel)2, GetApLogString(command));

            // Foreign key enforcement is switched on by a separate command on every call, outside
            // the retry loop. A failure here is therefore not retried and not logged by this
            // method.
            SQLiteCommand pragmaCommand = _conn.CreateCommand();
            pragmaCommand.CommandText = "PRAGMA foreign_keys=ON";
            pragmaCommand.ExecuteNonQuery();

            // Same retry rule as ExecQuery: retryTimes extra attempts, and only on code 6. For
            // example, retryTimes = 3 allows four executions with three sleeps between them.
            for (int i = 0; i <= retryTimes; i++)
            {
                bool needRetry = true;
                try
                {
                    // コマンドを実行(DBにデータを挿入したため、integer型が返ってくる)
                    rst = command.ExecuteNonQuery();
                    needRetry = false;
                }
                catch (SQLiteException ex)
                {
                    // Any SQLite error other than code 6, or code 6 on the final attempt, is
                    // logged and rethrown with its original stack.
                    if (ex.ErrorCode != 6 || i == retryTimes)
                    {
                        StringBuilder myLog = new StringBuilder();
                        myLog.Append(ex.Message);
                        APLog.Print("SQLTRACE", (APLog.LogLevel)0, myLog.ToString());
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    APLog.Print("SQLTRACE", (APLog.LogLevel)0, ex.ToString());
                    throw;
                }

                if (!needRetry)
                    break;

                Thread.Sleep(retryInterval);

                APLog.Print("SQLTRACE", (APLog.LogLevel)2, "ExecCommand Retry " + (i + 1));
                continue;
            }

            // The value is the affected count from ExecuteNonQuery on the attempt that succeeded.
            // The -1 set at the start remains only if no attempt ran.
            return rst;
        }

        /// <summary>
        /// ログ出力を行わずにExecCommandを実行する
        /// </summary>
        /// <param name="command">SQLiteCommand</param>
        /// <returns>実行結果影響件数</returns>
        public int ExecCommandNoLogOutput(SQLiteCommand command, int retryTimes = 0, int retryInterval = 1000 /* [ms] default=1sec */)
        {
            // 実行結果影響件数を初期化
            int rst = -1;

            // コマンドがNULLかどうか
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // SQLiteCommandに接続、トランザクションを設定
            command.Connection = this._conn;
            command.Transaction = this._trans;
            // The full log text is built even when it turns out too long to print.
            string logString = GetApLogString(command);

            //ログサイズが大きい場合は、ログ出力をしない
            if (logString.Length <= 102400)
            {
                // This runs only when the text is at most 102400 characters. For example, a
                // command carrying a 150000-character parameter value executes without a trace
                // line.
                APLog.Print("SQLTRACE", (APLog.LogLevel)2, logString);
            }

            for (int i = 0; i <= retryTimes; i++)
            {
                bool needRetry = true;
                try
                {
                    rst = command.ExecuteNonQuery();
                    needRetry = false;
                }
                catch (SQLiteException ex)
                {
                    if (ex.ErrorCode != 6 || i == retryTimes)
                    {
                        StringBuilder myLog = new StringBuilder();
                        myLog.Append(ex.Message);
                        APLog.Print("SQLTRACE", (APLog.LogLevel)0, myLog.ToString());
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    APLog.Print("SQLTRACE", (APLog.LogLevel)0, ex.ToString());
                    throw;
                }

                if (!needRetry)
                    break;

                Thread.Sleep(retryInterval);

                APLog.Print("SQLTRACE", (APLog.LogLevel)2, "ExecCommandNoLogOutput Retry " + (i + 1));
                continue;
            }

            return rst;
        }

        /// <summary>
        /// ExecCommandを実行する
        /// </summary>
        /// <param name="commandText">SQLのテキスト</param>
        /// <returns>実行結果影響件数</returns>
        public int ExecCommand(string commandText)
        {
            // コマンドがNULLかどうか
            if (commandText == null)
            {
                throw new ArgumentNullException("commandText");
            }

            // SQLiteCommandを生成
            SQLiteCommand com = new SQLiteCommand();

            // SQLiteCommandにconnを設定
            com.Connection = this._conn;
            // The connection and transaction set here are set again by ExecCommand(SQLiteCommand),
            // which this method calls.
            com.Transaction = this._trans;

            // SQLiteCommandにSQLのテキストを設定
            com.CommandText = commandText;

            // Default arguments apply, so a command given as text is tried once, with no retry on
            // code 6.
            return ExecCommand(com);
        }
        #endregion

        #region [M] ExecLoadTable
        #region SQL文を受け取る場合に使用
        /// <summary>
        /// DataSetへLoadを実行する
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="commandText">SQLのテキスト</param>
        /// <returns>DataSet</returns>
        public DataSet ExecLoadTable(string tableName, string commandText)
        {
            // コマンドがNULLかどうか
            if (tableName == null)
            {
                throw new ArgumentNullException("tableName");
            }

            if (commandText == null)
            {
                throw new ArgumentNullException("commandText");
            }


            // The table name and raw text are logged. This form has no parameters to list.
            APLog.Print("SQLTRACE", (APLog.LogLevel)2, "TableName:" + tableName + "\r\n" + "Command:" + commandText);

            // The adapter is bound to _conn. Unlike the SQLiteCommand overload, this form does not
            // replace a finished transaction before use.
            SQLiteDataAdapter dp = new SQLiteDataAdapter(commandText, this._conn);
            // トランザクションを設定
            dp.SelectCommand.Transaction = this._trans;
            dp.SelectCommand.CommandType = CommandType.Text;
            // The DataSet uses the invariant culture. FillSchema first creates a table named
            // tableName with the source columns and key constraints. Fill then loads rows into
            // that same table by name, so without FillSchema, ds.Tables[tableName] would be null.
            DataSet ds = new DataSet();

            // ロケールを設定
            ds.Locale = CultureInfo.InvariantCulture;

            // スキーマを取得
            dp.FillSchema(ds, SchemaType.Source, tableName);

            // データを取得
            dp.Fill(ds.Tables[tableName]);

            // The returned DataSet holds one table, named tableName, and keeps its rows in memory,
            // so it stays usable after Disconnect.
            dp.Dispose();

            return ds;

        }
        #endregion 

        /// <summary>
        /// DataSetへLoadを実行する
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="command">コマンド</param>
        /// <returns>DataSet</returns>
        public DataSet ExecLoadTable(string tableName, SQLiteCommand command)
        {
            // コマンドがNULLかどうか
            if (tableName == null)
            {
                throw new ArgumentNullException("tableName");
            }

            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // SQLiteCommandに接続、トランザクションを設定
            command.Connection = this._conn;
            // As in ExecQuery, a finished transaction is replaced with a new one before the
            // command is bound to it.
            if (_trans.Connection == null)
            {
                this._trans = this._conn.BeginTransaction();
            }
            command.Transaction = this._trans;

            APLog.Print("SQLTRACE", (APLog.LogLevel)2, "TableName:" + tableName + "\r\n" + GetApLogString(command));

            // The adapter uses the caller's command as its SelectCommand, so that command's text
            // and parameters run unchanged.
            SQLiteDataAdapter dp = new SQLiteDataAdapter(command);

            // トランザクションを設定
            dp.SelectCommand.Transaction = this._trans;
            // CommandType is forced to Text, which overwrites any value the caller set.
            dp.SelectCommand.CommandType = CommandType.Text;
            DataSet ds = new DataSet();

            // ロケールを設定
            ds.Locale = CultureInfo.InvariantCulture;

            // スキーマを取得
            dp.FillSchema(ds, SchemaType.Source, tableName);

            // データを取得
            dp.Fill(ds.Tables[tableName]);

            dp.Dispose();

            return ds;
        }
        #endregion

        #region [M] DBLogger

        #region GetApLogString
        /// <summary>
        /// LogToolのLogに出力する文字列を生成する
        /// </summary>
        /// <param name="command">SQLiteCommand</param>
        /// <returns>LogToolのLogに出力する文字列</returns>
        public static string GetApLogString(SQLiteCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            // Output format: "Command:" and the text, then "CommandTimeout:" and the seconds, then
            // one "name=value" line per parameter, with CR LF between lines. For a timeout of 30
            // and one parameter @id = 5, the result ends with "CommandTimeout:30\r\n@id=5".
            System.Text.StringBuilder myLog = new StringBuilder("Command:" + command.CommandText);
            myLog.Append("\r\nCommandTimeout:" + command.CommandTimeout.ToString());
            if (command.Parameters != null)
            {
                for (int i = 0; i < command.Parameters.Count; i++)
                {
                    myLog.Append("\r\n" + command.Parameters[i].ParameterName);
                    myLog.Append("=");
                    // StringBuilder.Append(object) writes nothing for a null value, so that line
                    // ends at "=". Values are written in full, so long strings make long log text.
                    myLog.Append(command.Parameters[i].Value);
                }
            }
            return myLog.ToString();
        }
        #endregion
        /// <summary>
        /// Returns true only when the file opens read-only and its sqlite_master lists at least one
        /// table. A file with no tables returns false. Any exception while opening or querying,
        /// such as an unreadable file or one that is not a database, is logged and also returns
        /// false.
        /// </summary>
        public static bool ValidateDB(String dbFilePath)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)(-1), "Start");

            // ReadOnly keeps the check from creating or changing the file. The other options match
            // the ones the connect methods use.
            SQLiteConnectionStringBuilder myDBBuilder = new SQLiteConnectionStringBuilder()
            {
                DataSource = dbFilePath,
                Version = 3,
                ForeignKeys = true,
                DateTimeKind = DateTimeKind.Utc,
                ReadOnly = true,
            };

            try
            {
                // The using blocks close the command and the connection on every exit, including
                // the early return.
                using (var conn = new SQLiteConnection(myDBBuilder.ToString()))
                {
                    conn.Open();

                    using (var command = new SQLiteCommand("select count(*) from sqlite_master where type = 'table'", conn))
                    {
                        // count(*) comes back as a 64-bit integer, hence the Int64 cast. A result
                        // of 0 means the file holds no tables.
                        if ((Int64)command.ExecuteScalar() == 0)
                        {
                            APLog.PrintEx(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)0, "Table is not found.");

                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)0, ex.Message);

                return false;
            }

            return true;
        }

        #endregion

        #region [M] Dispose
        #region Dispose
        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            // The transaction is released before the connection. Finalization is then suppressed,
            // since the finalizer path releases nothing.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region ~(Destructor)
        /// <summary>
        /// ディストラクタ
        /// </summary>
        ~SQLiteDBConnection()
        {
            // ファイナライザからのDisposeは引数をfalseにして、
            // マネージドオブジェクトは解放させない
            Dispose(false);
        }
        #endregion

        #region Dispose(bool disposing)
        /// <summary>
        /// Disposeメソッド本体
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // マネージドオブジェクトを解放する場合
            if (disposing)
            {
                // Only the disposing path releases anything. Both fields are set to null after
                // disposal, so a second Dispose does nothing.
                if (_trans != null)
                {
                    _trans.Dispose();
                    _trans = null;
                }
                if (_conn != null)
                {
                    _conn.Dispose();
                    _conn = null;
                }
            }
        }
        #endregion
        #endregion
    }
}
