/*
 * Wraps a SqlConnection that carries exactly one transaction per successful open. One of the
 * SqlConnection overloads reads the connection string through DBConnectString, opens the
 * connection and begins the transaction. If opening fails with a SqlException, the error is logged
 * and kept in ErrorCode instead of being thrown. The Exec methods attach each command to that
 * shared connection and transaction, so they only work after a successful connect and before
 * Disconnect or Dispose. The static ExecTransCommand overloads run the whole sequence for a
 * callback: connect, run the callback, commit, roll back on any exception, and always disconnect.
 */
using System;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.DBConnectionLib
{
	/// <summary>
	/// An instance holds at most one live connection and one transaction. Calling a SqlConnection
	/// overload again replaces both fields without closing the earlier ones.
	/// </summary>
	public class DBConnection : IDisposable
	{
		/// <summary>
		///  SqlDBコネクション
		/// </summary>
		private SqlConnection _conn = null;
		/// <summary>
		///  SqlDBトランザクション
		/// </summary>
		private SqlTransaction _trans = null;
		/// <summary>
		///  エラーコード
		/// </summary>
		private Int32 _errorCode = 0;

		#region パブリックプロパティ

		/// <summary>
		/// SqlConnectionエラーコード
		/// </summary>
		public Int32 ErrorCode
		{
			// The value is 0 after a successful connect or before any attempt. Otherwise it holds
			// the ErrorCode of the SqlException raised while connecting.
			get
			{
				return _errorCode;
			}
		}
		#endregion

		#region パブリック関数

		/// <summary>
		///  接続文字列の取得
		/// </summary>
		/// <param name="connectionName">デフォルトは"Default"</param>
		/// <returns></returns>
		public static System.Security.SecureString GetConnectionString(string connectionName)
		{
			// A new DBConnectString rereads connection.xml on each call. An unknown name throws
			// ArgumentException from here.
			DBConnectString connectString = new DBConnectString(connectionName);
			return connectString.ConnectionString;
		}

		/// <summary>
		///  接続を閉じる
		/// </summary>
		public void Disconnect()
		{
			// Only SqlException is caught and logged. Disconnect closes the connection but leaves
			// the field set, so Dispose still disposes it later.
			try
			{
				if (_conn != null)
				{
					// 明示的にCloseする。
					_conn.Close();
				}
			}
			catch (SqlException e)
			{
				APLog.Print(@"DBConnection.cs", APLog.LogLevel.Error, "Disconnect()でエラーが発生しました。");
				APLog.Print(@"DBConnection.cs", APLog.LogLevel.Error, e.Message);
			}
		}

		/// <summary>
		/// データベースの接続処理。
		/// 通常の使用では、本メソッドを呼び出す必要はない。
		/// </summary>
		public void SqlConnection()
		{
			// 指定された引数がないパターンはDefaultで呼び出す。
			SqlConnection("Default");

		}

		/// <summary>
		/// データベースの接続処理。
		/// 通常の使用では、本メソッドを呼び出す必要はない。
		/// </summary>
		/// <param name="connectionName">接続文字列を取得するキー情報</param>
		public void SqlConnection(string connectionName)
		{
			// The reflected type and method name form the log tag for the start message.
			MethodBase methodInformation = System.Reflection.MethodInfo.GetCurrentMethod();

			APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Normal, "Start " + connectionName);

			// The code is reset first, so a failure from an earlier connect on this instance does
			// not linger after a retry succeeds.
			_errorCode = 0;

			// Only SqlException is turned into ErrorCode. Other failures, such as
			// ArgumentException for an unknown connection name, propagate to the caller.
			try
			{
				// XMLファイルからコネクションストリングを取得
				string sConnectString = SecureStringConverter.Decode(GetConnectionString(connectionName));

				// The plain connection string exists only as a local variable here and is passed
				// straight to SqlConnection.
				_conn = new SqlConnection(sConnectString);
				_conn.Open();

				// Every Exec method attaches this transaction, so nothing they change is kept
				// until Commit is called.
				_trans = _conn.BeginTransaction();
			}
			catch (SqlException e)
			{
				// メッセージを出力(Int32型に変換してから出力)
				APLog.Print(@"DBConnection.cs", APLog.LogLevel.Error, "Open()でエラーが発生しました。" + e.ErrorCode.ToString());
				APLog.Print(@"DBConnection.cs", APLog.LogLevel.Error, "StackTrace：" + e.StackTrace);

				// サブプロシージャでエラーのリターンコードを取得する項目がある場合、ErrorCode プロパティ
				// 経由でこの情報にアクセスすることが推奨される
				_errorCode = e.ErrorCode;
			}
		}

		/// <summary>
		/// データベースの接続処理。指定したサーバーで接続する。
		/// </summary>
		/// <param name="connectionName">接続文字列を取得するキー情報</param>
		/// <param name="server">接続先 IP アドレス</param>
		public void SqlConnection(string connectionName, string server)
		{
			// Same as the single-argument overload, except that every "(server)" in the assembled
			// string is replaced with the given server before opening.
			MethodBase methodInformation = System.Reflection.MethodInfo.GetCurrentMethod();

			APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Normal, "Start " + connectionName + "," + server);

			_errorCode = 0;

			try
			{
				// The replacement only has an effect when the configured Server value contains the
				// literal "(server)".
				string sConnectString = SecureStringConverter.Decode(GetConnectionString(connectionName));

				//文字列も展開
				sConnectString = sConnectString.Replace("(server)", server);

				_conn = new SqlConnection(sConnectString);
				_conn.Open();
				_trans = _conn.BeginTransaction();
			}
			catch (SqlException e)
			{
				// メッセージを出力(Int32型に変換してから出力)
				APLog.Print(@"DBConnection.cs", APLog.LogLevel.Error, "Open()でエラーが発生しました。" + e.ErrorCode.ToString());
				APLog.Print(@"DBConnection.cs", APLog.LogLevel.Error, "StackTrace：" + e.StackTrace);

				// サブプロシージャでエラーのリターンコードを取得する項目がある場合、ErrorCode プロパティ
				// 経由でこの情報にアクセスすることが推奨される
				_errorCode = e.ErrorCode;
			}
		}

		/// <summary>
		/// データベースへ問い合わせます。
		/// </summary>
		/// <param name="command">SqlCommand へのクエリ文</param>
		public SqlDataReader ExecQuery(SqlCommand command)
		{
			// The caller owns the returned reader and should close it before running another
			// command on this connection.
			MethodBase methodInformation = System.Reflection.MethodInfo.GetCurrentMethod();

			APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Normal, "Start");

			if (command == null)
			{
				throw new ArgumentNullException("command");
			}

			// The command is rebound to this instance's connection and transaction, overwriting
			// any it already had. If no connect has succeeded, _conn is null and ExecuteReader
			// fails.
			command.Connection = _conn;
			command.Transaction = _trans;

			APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Normal, GetApLogString(command));

			return command.ExecuteReader();
		}

		/// <summary>
		///  ロールバック
		/// </summary>
		public void Rollback()
		{
			MethodBase methodInformation = System.Reflection.MethodInfo.GetCurrentMethod();

			APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Normal, "Start");

			try
			{
				// An InvalidOperationException, such as the one thrown when the transaction has
				// already completed or the connection is closed, is swallowed. That lets the catch
				// blocks in ExecTransCommand call Rollback unconditionally.
				if (_trans != null)
				{
					// トランザクション制御を行っていない状態でRollbackするとエラーになるの暫定対応
					_trans.Rollback();
				}
			}
			catch (System.InvalidOperationException)
			{
			}
		}

		/// <summary>
		///  コミット
		/// </summary>
		public void Commit()
		{
			MethodBase methodInformation = System.Reflection.MethodInfo.GetCurrentMethod();

			APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Normal, "Start");

			// Commit does nothing without a transaction. The field is not cleared after
			// committing, so a second Commit on the same transaction throws from SqlTransaction.
			if (_trans != null)
			{
				_trans.Commit();
			}
		}

		/// <summary>
		/// SQLコネクションを直接操作する場合のデリゲート
		/// </summary>
		/// <param name="connection"></param>
		public delegate void ExecTransCommandCallback(DBConnection connection);

		/// <summary>
		/// デフォルトの接続を使用したトランザクション処理を実行します。
		/// </summary>
		/// <param name="callback">処理を記載したメソッド。DBConnectionのインスタンスを使用することで、独自の処理を記載できます。</param>
		public static void ExecTransCommand(ExecTransCommandCallback callback)
		{
			MethodBase methodInformation = System.Reflection.MethodInfo.GetCurrentMethod();

			APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "Start");

			if (callback == null)
			{
				throw new ArgumentNullException("callback");
			}

			// Each call uses a fresh instance, so callbacks never share a connection or
			// transaction.
			DBConnection conn = new DBConnection();
			try
			{
				// Connects with the "Default" entry of connection.xml.
				conn.SqlConnection();
				// When connecting fails, the callback is skipped and an InvalidOperationException
				// is thrown after the connection is closed.
				if (conn.ErrorCode == 0)
				{
					APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "call callback(conn)");
					// The callback runs inside the open transaction and should issue its commands
					// through the conn argument. If it throws, the transaction is rolled back.
					callback(conn);

					APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "call conn.Commit()");
					conn.Commit();
				}
			}
			catch (SqlException sqle)
			{
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, "ex.ToString=" + sqle.ToString());
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, "call Roolback");
				// The SqlException branch rolls back first. It then logs the message together with
				// each SqlError, separated by "|".
				conn.Rollback();

				System.Text.StringBuilder buf = new System.Text.StringBuilder();
				buf.Append(sqle.Message);
				for (int i = 0; i < sqle.Errors.Count; i++)
				{
					buf.Append("|").Append(sqle.Errors[i].ToString());
				}
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, buf.ToString());
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, "Sleep(5000)");
				// The calling thread is blocked for 5000 ms before the exception is rethrown
				// unchanged.
				Thread.Sleep(5000);
				throw;
			}
			catch (Exception ex)
			{
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, "call conn.Rollback()");
				conn.Rollback();
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, ex.ToString());
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, "Sleep(5000)");
				Thread.Sleep(5000);

				throw;
			}
			finally
			{
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "call conn.Disconnect()");
				// Runs on success, on failure and when the connect failed, so the connection is
				// always closed.
				conn.Disconnect();
			}

			// ErrorCode can only be nonzero here when connecting failed and the callback was
			// skipped, so this reports a connect failure and nothing else.
			if (conn.ErrorCode != 0)
			{
				throw new InvalidOperationException("Open()でエラーが発生しました。ErrorCode=" + conn.ErrorCode.ToString());
			}
		}

		/// <summary>
		/// 引数で指定した接続先の接続を使用し、トランザクション処理を実行します。
		/// </summary>
		/// <param name="connectionName">接続文字列</param>
		/// <param name="callback">処理を記載したメソッド。</param>
		public static void ExecTransCommand(string connectionName, ExecTransCommandCallback callback)
		{
			// Same flow as the default overload, using the named connection. In the general
			// Exception branch this overload rethrows immediately without the 5000 ms pause.
			MethodBase methodInformation = System.Reflection.MethodInfo.GetCurrentMethod();

			APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "Start");

			if (callback == null)
			{
				throw new ArgumentNullException("callback");
			}

			DBConnection conn = new DBConnection();
			try
			{
				// If the name is not in connection.xml, the ArgumentException from DBConnectString
				// reaches the general catch. Rollback is then a no-op because no transaction
				// exists.
				conn.SqlConnection(connectionName);
				if (conn.ErrorCode == 0)
				{
					APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "call callback(conn)");
					callback(conn);

					APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "call conn.Commit()");
					conn.Commit();
				}
			}
			catch (SqlException sqle)
			{
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, "call conn.Rollback()");
				conn.Rollback();
				System.Text.StringBuilder buf = new System.Text.StringBuilder();
				buf.Append(sqle.Message);
				for (int i = 0; i < sqle.Errors.Count; i++)
				{
					buf.Append("|").Append(sqle.Errors[i].ToString());
				}
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, buf.ToString());
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, "Sleep(5000)");
				Thread.Sleep(5000);
				throw;
			}
			catch (Exception ex)
			{
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, "call conn.Rollback()");
				conn.Rollback();
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, ex.ToString());

				throw;
			}
			finally
			{
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "call conn.Disconnect()");
				conn.Disconnect();
			}

			if (conn.ErrorCode != 0)
			{
				throw new InvalidOperationException("Open()でエラーが発生しました。ErrorCode=" + conn.ErrorCode.ToString());
			}
		}

		/// <summary>
		/// 引数で指定した接続先の接続を使用し、トランザクション処理を実行します。
		/// </summary>
		/// <param name="server">接続先 IP アドレス</param>
		/// <param name="connectionName">接続文字列</param>
		/// <param name="callback">処理を記載したメソッド。</param>
		/// <returns></returns>
		public static int ExecTransCommand(string connectionName, string server, ExecTransCommandCallback callback)
		{
			// Unlike the other overloads, a connect failure is returned instead of thrown. The
			// caller must check the result: 0 means the callback ran and was committed.
			MethodBase methodInformation = System.Reflection.MethodInfo.GetCurrentMethod();

			APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "Start");

			if (callback == null)
			{
				throw new ArgumentNullException("callback");
			}

			DBConnection conn = new DBConnection();

			try
			{
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "call conn.SqlConnection(" + connectionName + "," + server + ")");
				// The server argument fills the "(server)" placeholder in the configured
				// connection string.
				conn.SqlConnection(connectionName, server);
				if (conn.ErrorCode == 0)
				{
					APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "call callback(conn)");
					callback(conn);

					APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "call Commit");
					conn.Commit();

				}
			}
			catch (SqlException sqle)
			{
				// This overload rolls back without logging a rollback message, then logs the
				// SqlException and its SqlErrors the same way as the others.
				conn.Rollback();
				System.Text.StringBuilder buf = new System.Text.StringBuilder();
				buf.Append(sqle.Message);
				for (int i = 0; i < sqle.Errors.Count; i++)
				{
					buf.Append("|").Append(sqle.Errors[i].ToString());
				}

				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, buf.ToString());
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, "Sleep(5000)");
				Thread.Sleep(5000);
				throw;
			}
			catch (Exception ex)
			{
				conn.Rollback();
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, ex.ToString());
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Error, "Sleep(5000)");
				Thread.Sleep(5000);
				throw;
			}
			finally
			{
				APLog.Print(methodInformation.ReflectedType.Name + "." + methodInformation.Name, APLog.LogLevel.Dump, "call conn.Disconnect()");
				conn.Disconnect();
			}

			// This line is reached only when nothing was thrown, so a nonzero value always means
			// the connection could not be opened.
			return conn.ErrorCode;
		}

		/// <summary>
		///  非クエリのコマンドを実行し、影響を受けた行数を返します。
		/// </summary>
		/// <param name="command">SqlCommand へのクエリ文</param>
		/// <returns></returns>
		public int ExecCommand(SqlCommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException("command");
			}

			// The command joins this instance's transaction, so the rows it changes stay
			// uncommitted until Commit.
			command.Connection = _conn;
			command.Transaction = _trans;

			// Every command is logged at Debug level under the "SQLTRACE" tag, with its text,
			// timeout and all parameter values.
			APLog.Print("SQLTRACE", APLog.LogLevel.Debug, GetApLogString(command));

			return command.ExecuteNonQuery();
		}

		/// <summary>
		///  非クエリのコマンドを実行し、影響を受けた行数を返します。
		///  ログ出力量が大量になる場合に使用してください。
		/// </summary>
		/// <param name="command">SqlCommand へのクエリ文</param>
		/// <returns></returns>
		public int ExecCommandNoLogOutput(SqlCommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException("command");
			}

			command.Connection = _conn;
			command.Transaction = _trans;
			string sLog = GetApLogString(command);
			// A log string over 102400 characters is skipped entirely, not truncated. The command
			// still runs.
			if (sLog.Length <= 102400)
			{
				APLog.Print("SQLTRACE", APLog.LogLevel.Debug, sLog);
			}
			return command.ExecuteNonQuery();
		}

		/// <summary>
		///  非クエリのコマンドを実行し、影響を受けた行数を返します。
		/// </summary>
		/// <param name="commandText">コマンド文</param>
		/// <returns></returns>
		public int ExecCommand(string commandText)
		{
			if (commandText == null)
			{
				throw new ArgumentNullException("commandText");
			}


			// The connection and transaction set here are set again by ExecCommand(SqlCommand),
			// which also logs the command.
			SqlCommand command = new SqlCommand();
			command.Connection = _conn;
			command.Transaction = _trans;
			command.CommandText = commandText;

			return ExecCommand(command);
		}

		/// <summary>
		/// データセットに指定したコマンド文からテーブルを作成して格納します。
		/// </summary>
		/// <param name="tableName">格納するデータテーブルの名前</param>
		/// <param name="commandText">コマンド文</param>
		/// <returns></returns>
		public DataSet ExecLoadTable(string tableName, string commandText)
		{
			if (tableName == null)
			{
				throw new ArgumentNullException("tableName");
			}
			if (commandText == null)
			{
				throw new ArgumentNullException("commandText");
			}

			APLog.Print("SQLTRACE", APLog.LogLevel.Debug, "TableName:" + tableName + "\r\nCommand:" + commandText);

			// The adapter's select command is built from the text and joined to the current
			// transaction, so it can read rows written earlier in the same transaction.
			SqlDataAdapter da = new SqlDataAdapter(commandText, _conn);
			da.SelectCommand.Transaction = _trans;
			da.SelectCommand.CommandType = CommandType.Text;

			DataSet ds = new DataSet();
			// The invariant culture keeps DataSet sorting and comparison independent of the
			// machine's regional settings.
			ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
			// FillSchema creates a table named tableName with the source columns and keys. Fill
			// then loads rows into that same table. For example, tableName "T" is read back as
			// ds.Tables["T"].
			da.FillSchema(ds, SchemaType.Source, tableName);
			da.Fill(ds.Tables[tableName]);
			da.Dispose();

			return ds;
		}

		/// <summary>
		/// データセットに指定したコマンド文からテーブルを作成して格納します。
		/// </summary>
		/// <param name="tableName">格納するデータテーブルの名前</param>
		/// <param name="command">コマンド文</param>
		/// <returns></returns>
		public DataSet ExecLoadTable(string tableName, SqlCommand command)
		{
			if (tableName == null)
			{
				throw new ArgumentNullException("tableName");
			}
			if (command == null)
			{
				throw new ArgumentNullException("command");
			}

			command.Connection = _conn;
			command.Transaction = _trans;

			APLog.Print("SQLTRACE", APLog.LogLevel.Debug, "TableName:" + tableName + "\r\n" + GetApLogString(command));

			SqlDataAdapter da = new SqlDataAdapter(command);
			da.SelectCommand.Transaction = _trans;
			// The adapter wraps the passed command itself, so this resets the caller's command to
			// Text. A command set up as StoredProcedure is changed as well.
			da.SelectCommand.CommandType = CommandType.Text;

			DataSet ds = new DataSet();
			ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
			da.FillSchema(ds, SchemaType.Source, tableName);
			da.Fill(ds.Tables[tableName]);
			da.Dispose();

			return ds;
		}

		/// <summary>
		/// ApLog 向けのログ文字列を取得する
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		public static string GetApLogString(SqlCommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException("command");
			}

			// For example, CommandText "SELECT 1", timeout 30 and a parameter @id = 5 give
			// "Command:SELECT 1\r\nCommandTimeout:30\r\n@id=5".
			System.Text.StringBuilder buf = new System.Text.StringBuilder("Command:" + command.CommandText);
			buf.Append("\r\nCommandTimeout:" + command.CommandTimeout.ToString());
			if (command.Parameters != null)
			{
				for (int i = 0; i < command.Parameters.Count; i++)
				{
					buf.Append("\r\n" + command.Parameters[i].ParameterName);
					buf.Append("=");
					// A null parameter value appends nothing, so it shows as "name=" with an empty
					// value.
					buf.Append(command.Parameters[i].Value);
				}
			}
			return buf.ToString();
		}
		#endregion

		#region IDisposable メンバ

		/// <summary>
		///  リソースの解放
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Dispose already released everything, so the finalizer no longer needs to run.
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		///  ファイナライザーの作成
		/// </summary>
		~DBConnection()
		{
			// Passing false means the finalizer touches neither _trans nor _conn, since those
			// managed objects may already have been finalized.
			Dispose(false);
		}

		#endregion

		#region IDisposable が実装するプロテクトメンバ

		/// <summary>
		/// データベース接続の切断
		/// </summary>
		/// <param name="disposing">True：全て切断、False:切断しない</param>
		protected virtual void Dispose(bool disposing)
		{
			// The transaction is disposed before the connection it belongs to. Both fields are
			// nulled so that a repeated Dispose does nothing.
			if (disposing)
			{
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
	}
}
