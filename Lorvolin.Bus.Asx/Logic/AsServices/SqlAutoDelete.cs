/*
 * Supplies the delete step that AutoDelete runs through SQLiteDBConnection.ExecTransCommand. The
 * caller sets LogSaveDays first. DeleteLogInfoExecTrans then builds a DELETE on T_TLOG_INFO for
 * rows with LOG_STATUS 4 whose SEARCH_DATETIME is before a local-midnight cutoff, and runs it on
 * the given connection. On failure it records a system error log entry and rethrows.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.AsDB;


namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    #region クラス　SqlAutoDelete
    public class SqlAutoDelete : System.ComponentModel.Component
    {
        #region パラメータ定義

        // ログ保存日数
        private int _logSaveDays = 0;

        /// <summary>
        /// ログ保存日数
        /// </summary>
        public int LogSaveDays
        {
            get { return _logSaveDays; }
            set { _logSaveDays = value; }
        }

        #endregion

        #region  コマンド定義
        //オペレーションログの指定したログ格納日数より古い日時の記録が入っているレコードを削除するコマンド
        private SQLiteCommand sqlDeleteLogInfo = new SQLiteCommand();

        #endregion
        #region メソッド
        /// <summary>
        /// クラス名      : SqlAutoDelete
        /// メソッド概要  : トランザクション内で実行するSQLを実行
        /// </summary>
        /// <param name="connection">DBコネクション</param>
        public void DeleteLogInfoExecTrans(SQLiteDBConnection connection)
        {

          

            APLog.Print("TRACE", APLog.LogLevel.Log3, "SqlAutoDelete.DeleteLogInfoExecTrans()");

            //エラーログ作成のためにシステムログ作成しておく
            var sysErrLog = new LogInfo();

            //SQL文作成
            StringBuilder varSb = new StringBuilder();

            // The cutoff is local midnight LogSaveDays - 1 days back. With 7 the text gets '-6
            // days', so rows from today and the six days before are kept; with 1 it gets '-0
            // days', so only today's rows remain.
            varSb.Append(" DELETE ");
            varSb.Append(" FROM ");
            varSb.Append(" T_TLOG_INFO ");
            varSb.Append(" WHERE ");
            varSb.Append(" LOG_STATUS = ");
            varSb.Append(4);
            varSb.Append(" AND ");
            varSb.Append("SEARCH_DATETIME");
            varSb.Append(" < ");
            varSb.Append("datetime('now', 'localtime', 'start of day', '-");
            varSb.Append(LogSaveDays-1);
            varSb.Append(" days')");
           
            //SQL文コンパイル
            sqlDeleteLogInfo.CommandText = varSb.ToString();

            // The command text is already assigned when this check runs, so a null connection is
            // reported before anything executes.
            if (connection == null) throw new ArgumentNullException("connection");

            try
            {

                connection.ExecCommand(sqlDeleteLogInfo, 5, 1000);


            }
            catch (Exception exSys)
            {
                //ERRログ作成
                APLog.Print("TRACE", APLog.LogLevel.Log3, "SqlAutoDelete.DeleteLogInfoExecTrans() ex=" + exSys.ToString());
                // Writes a fixed system error code for the failed purge, then rethrows so the
                // caller of this callback sees the failure.
                sysErrLog.AddSystemErrorLog("SYS_LOG_OPE_LOG_AUTO_DEL_ERR", 0, 0, 0);

                //呼び出し元の例外処理発生
                throw;

            }
            //終了処理
            sysErrLog.Dispose();
            sysErrLog = null;
        }






        #endregion

    }
    #endregion


}
