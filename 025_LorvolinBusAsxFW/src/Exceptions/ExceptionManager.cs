using System;
using System.Runtime.ExceptionServices;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Exceptions
{
    /// <summary>
    /// 例外管理クラス
    /// </summary>
    public class ExceptionManager
    {
        private static readonly ExceptionManager _instance = new ExceptionManager();

        private ExceptionManager()
        {
        }

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static ExceptionManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 例外をログに出力し、元のスタックトレースのまま呼び出し元へ送出する
        /// </summary>
        /// <param name="ex">例外</param>
        public void ThrowException(Exception ex)
        {
            APLog.Print("ExceptionManager.ThrowException", APLog.LogLevel.Error, ex.ToString());
            ExceptionDispatchInfo.Capture(ex).Throw();
        }

        /// <summary>
        /// 捕捉されなかった例外をログに出力し、処理の継続可否を判定する
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>Critical:メモリ不足など継続できない Normal:それ以外</returns>
        public ExceptionHandleResult HandleException(Exception ex)
        {
            APLog.Print("ExceptionManager.HandleException", APLog.LogLevel.FATAL, ex.ToString());
            return ex is OutOfMemoryException || ex is StackOverflowException || ex is InvalidProgramException
                ? ExceptionHandleResult.Critical
                : ExceptionHandleResult.Normal;
        }
    }
}
