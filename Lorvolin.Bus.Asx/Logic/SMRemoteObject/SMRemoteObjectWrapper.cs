/*
 * Forwards database maintenance requests and service start, stop and check requests to
 * SMRemoteObjectManager.Instance.DBMaintenance, adding serialization and retry around each call.
 * Every public method follows the same path. It makes up to ten attempts, holding the shared _lock
 * only while the forwarded call runs, and passes arguments and ref parameters straight through.
 * The callee's result comes back unchanged. Any exception is logged under "ASM300" at Error level;
 * the first nine failures are each followed by a 100 ms pause outside the lock, and the tenth
 * failure is rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.SMRemoteObject
{
    /// <summary>
    /// SMリモートオブジェクトラッパークラス
    /// </summary>
    public static class SMRemoteObjectWrapper
    {
        /// <summary>
        /// Single monitor shared by every method in this class, so at most one DBMaintenance call
        /// made through it is in progress at a time. A long call such as a load or save makes every
        /// other wrapper method wait until it returns.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// DBデータの保存
        /// </summary>
        /// <param name="saveFilePath">保存先</param>
        /// <returns>0：正常、-1：異常</returns>
        public static int SaveDBData(string saveFilePath)
        {
            // Ten attempts at most, i = 0 to 9. If every attempt throws, the caller sits through
            // nine 100 ms pauses before the last exception propagates: about 900 ms plus the time
            // taken by the ten calls.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    // The lock is taken inside the try, so when the forwarded call throws, the
                    // monitor is released before the catch block runs. The retry pause below
                    // therefore does not hold up other callers.
                    lock (_lock)
                    {
                        // Any returned value ends the loop at once. A -1 or other error code from
                        // the callee is passed back without a retry, because only an exception
                        // counts as a failed attempt. Exceptions raised while resolving Instance
                        // or DBMaintenance are caught and retried the same way.
                        return SMRemoteObjectManager.Instance.DBMaintenance.SaveDBData(saveFilePath);
                    }
                }
                catch (Exception ex)
                {
                    // Every failed attempt is logged, not just the last. A call that succeeds on a
                    // later attempt still leaves one Error entry for each earlier failure.
                    // Concatenating ex uses its ToString(), which includes the type, message and
                    // stack trace.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        // i reaches 9 only on the tenth attempt, so the caller receives the
                        // exception from that attempt. Exceptions from earlier attempts are known
                        // only from the log.
                        throw ex;
                    }

                    // Fixed delay with no backoff; it blocks the calling thread for the whole
                    // pause.
                    System.Threading.Thread.Sleep(100);
                }
            }
            // Every iteration either returns or, on the tenth attempt, throws, so this line only
            // meets C#'s rule that all paths return a value. -1 matches the documented error code.
            return -1;
        }

        /// <summary>
        /// DBデータ保存取消し
        /// </summary>
        /// <returns>0：正常、-1：異常</returns>
        public static int SaveDBDataCancel()
        {
            // The cancel uses the same _lock as SaveDBData. If a SaveDBData call made through this
            // class is still inside its remote call, the cancel waits for that call to return
            // before it is forwarded.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return SMRemoteObjectManager.Instance.DBMaintenance.SaveDBDataCancel();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// DBデータの復元
        /// </summary>
        /// <param name="loadFilePath">ロード元</param>
        /// <param name="ExeDistinction">実行区分　0：通常、1：サーバット追加なので各テーブルの内容を消さない</param>
        /// <returns>0：正常、-1：異常</returns>
        public static int LoadDBData(string loadFilePath, string ExeDistinction)
        {
            // Each retry forwards the same loadFilePath and ExeDistinction again. An exception
            // thrown after the callee has begun changing data therefore causes the whole load to
            // be requested again from the start, not resumed.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // ExeDistinction stays a string and its value is not checked here, so
                        // accepting or rejecting a value is left entirely to the callee.
                        return SMRemoteObjectManager.Instance.DBMaintenance.LoadDBData(loadFilePath, ExeDistinction);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// DBデータの同期
        /// </summary>
        /// <param name="loadFilePath">ロード元</param>
        /// <param name="ExeDistinction">実行区分　0：通常、1：サーバット追加なので各テーブルの内容を消さない</param>
        /// <returns>0：正常、-1：異常</returns>
        public static int SyncDBData(string loadFilePath, string ExeDistinction)
        {
            // Same retry budget and lock as LoadDBData. A sync and a load requested from different
            // threads run one after the other, in whichever order the threads obtain _lock, and
            // never interleave.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return SMRemoteObjectManager.Instance.DBMaintenance.SyncDBData(loadFilePath, ExeDistinction);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// DBデータの同期取消し
        /// </summary>
        /// <returns>0：正常、-1：異常</returns>
        public static int SyncDBDataCancel()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // As with SaveDBDataCancel, this request queues behind any SyncDBData call
                        // currently holding _lock.
                        return SMRemoteObjectManager.Instance.DBMaintenance.SyncDBDataCancel();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// DBデータの同期情報取得
        /// </summary>
        /// <param name="loadFilePath">ロード元</param>
        /// <param name="syncDBDt">以前取得した正常終了時刻</param>
        /// <returns>0：正常、-1：異常</returns>
        public static int GetSyncDBDt(string loadFilePath, ref string syncDBDt)
        {
            // syncDBDt is passed by reference on every attempt, so each retry starts from whatever
            // value the caller's variable holds at that moment.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // On success, the caller's syncDBDt holds what the callee left in it, and
                        // the returned code is passed back unchanged.
                        return SMRemoteObjectManager.Instance.DBMaintenance.GetSyncDBDt(loadFilePath, ref syncDBDt);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            // If the tenth attempt throws, the exception propagates and no default value is
            // written to syncDBDt here.
            return -1;
        }

        /// <summary>
        /// DBデータの同期情報設定
        /// </summary>
        /// <param name="syncDBDt">正常終了した時刻</param>
        /// <returns>0：正常、-1：異常</returns>
        public static int SetSyncDBDt(string syncDBDt)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The time string is forwarded exactly as given; no format or null check
                        // is made in this method.
                        return SMRemoteObjectManager.Instance.DBMaintenance.SetSyncDBDt(syncDBDt);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// DBデータの初期化
        /// </summary>
        /// <param name="loadFilePath">ロード元</param>
        /// <param name="ExeDistinction">実行区分　0：通常、1：サーバット追加なので各テーブルの内容を消さない</param>
        /// <returns>0：正常、-1：異常</returns>
        public static int InitializeDBData(string loadFilePath, string ExeDistinction)
        {
            // Takes the same two arguments as LoadDBData. After each of the first nine failures,
            // the identical initialisation request is sent again after 100 ms.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return SMRemoteObjectManager.Instance.DBMaintenance.InitializeDBData(loadFilePath, ExeDistinction);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// LITEモード用DBデータの初期化
        /// </summary>
        /// <returns>0：正常、-1：異常</returns>
        public static int InitDBDataForLite()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Takes no arguments, so every attempt forwards an identical request, and
                        // the callee's code is the only result.
                        return SMRemoteObjectManager.Instance.DBMaintenance.InitDBDataForLite();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// HDDInfo用DBデータの初期化
        /// </summary>
        /// <returns>0：正常、-1：異常</returns>
        public static int InitDBDataForHDDInfo()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Shares _lock with InitializeDBData and InitDBDataForLite, so two
                        // initialisations started from different threads never overlap.
                        return SMRemoteObjectManager.Instance.DBMaintenance.InitDBDataForHDDInfo();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// TimeLineDBの保存
        /// </summary>
        /// <param name="saveFilePath">保存先</param>
        /// <returns>0：正常、-1：異常</returns>
        public static int SaveTLDBData(string saveFilePath)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // saveFilePath is forwarded unchanged. Because of the shared lock, this
                        // save is serialized with SaveDBData and with the loads.
                        return SMRemoteObjectManager.Instance.DBMaintenance.SaveTLDBData(saveFilePath);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// TimeLineDBの復元
        /// </summary>
        /// <param name="loadFilePath">ロード元</param>
        /// <returns>0：正常、-1：異常</returns>
        public static int LoadTLDBData(string loadFilePath)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // A retry after a failure repeats the whole restore from loadFilePath.
                        // Nothing here records how far a failed attempt got.
                        return SMRemoteObjectManager.Instance.DBMaintenance.LoadTLDBData(loadFilePath);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// LoadHDDInfoDBDataを呼び出す
        /// </summary>
        /// <param name="loadFilePath">ロードパス</param>
        public static int LoadHDDInfoDBData(string loadFilePath)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Whatever int the callee returns is passed back unchanged. An exception
                        // is handled with the same ten-attempt rule as the other methods.
                        return SMRemoteObjectManager.Instance.DBMaintenance.LoadHDDInfoDBData(loadFilePath);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// DBデータ書込み用排他制御状態取得
        /// </summary>
        /// <param name="startTime">開始時刻</param>
        /// <param name="percent">進捗パーセント</param>
        /// <param name="result">0:処理中、1：正常終了、2：エラー終了、-1：システムエラー</param>
        /// <param name="errDataList">エラーフォルダ名一覧</param>
        /// <param name="isFishEyeDisplayMethodMessage">通知メッセージの表示方法をフィッシュアイにする場合trueを返却する</param>
        /// <returns>開始時刻</returns>
        public static DateTime InquiryStatusChangeRequest(DateTime startTime, ref int percent, ref int result, ref List<string> errDataList, ref bool isFishEyeDisplayMethodMessage)
        {
            // A status poll passes through the same lock as the long-running operations. While
            // another thread is inside a forwarded load or save, this inquiry waits for that call
            // to return.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // percent, result, errDataList and isFishEyeDisplayMethodMessage are
                        // handed to each attempt as references to the caller's variables, so after
                        // success they hold what the callee produced. startTime goes in by value,
                        // and the callee's DateTime is returned.
                        return SMRemoteObjectManager.Instance.DBMaintenance.InquiryStatusChangeRequest(startTime, ref percent, ref result, ref errDataList, ref isFishEyeDisplayMethodMessage);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            // The fallback is DateTime.MinValue because the return type is DateTime. As in the
            // other methods, the loop exits only by return or throw.
            return DateTime.MinValue;
        }

        /// <summary>
        /// LCM/TSがTLDBサーバットを起動する
        /// </summary>
        /// <returns>TimelineDBサーバットの起動 正常時0 異常時-1を返却</returns>
        public static int StartTimeLineServerService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The callee's start code is returned unchanged. Because only exceptions
                        // trigger a retry, a start that reports -1 is not attempted again.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StartTimeLineServerService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// LCM/TSがTLDBサーバットを停止する
        /// </summary>
        /// <returns>TimelineDBサーバットの停止 正常時0 異常時-1を返却</returns>
        public static int StopTimeLineServerService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The stop request is serialized with the start and restart requests
                        // through _lock. A start and a stop issued from two threads therefore
                        // reach the callee one at a time.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StopTimeLineServerService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// LCM/TSがTLDBサーバットを停止できるか確認する
        /// </summary>
        /// <returns>TimelineDBサーバットの停止 正常時true 異常時falseを返却</returns>
        public static bool StopCheckTimeLineServerService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The callee's bool is passed back as is; a false answer is not retried.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StopCheckTimeLineServerService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            // false is the fallback for the bool-returning methods, and, like the -1 in the int
            // methods, it is reached only if the loop ends without returning or throwing.
            return false;
        }

        /// <summary>
        /// LCM/TSがTLDBサーバットを再起動する
        /// </summary>
        /// <returns>TimelineDBサーバットの再起動 正常時0 異常時-1を返却</returns>
        public static int ReStartTimeLineServerService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // One forwarded call per attempt. If that call throws, the whole restart
                        // request is sent again after the pause.
                        return SMRemoteObjectManager.Instance.DBMaintenance.ReStartTimeLineServerService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// DBMAINTENANCEがアクセスログDBサーバットを起動する
        /// </summary>
        /// <returns>ASDBサーバットの起動 正常時0 異常時-1を返却</returns>
        public static int StartASDBRemoteService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Forwards the start request for the ASDB service and returns its code
                        // unchanged.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StartASDBRemoteService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// DBMAINTENANCEがアクセスログDBサーバットを停止する
        /// </summary>
        /// <returns>ASDBサーバットの停止 正常時0 異常時-1を返却</returns>
        public static int StopASDBRemoteService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Forwards the stop request for the ASDB service with the same retry and
                        // locking rules as the start.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StopASDBRemoteService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// SMリモートオブジェクトの後処理を行う
        /// </summary>
        /// <param name="Result">処理結果が有効か無効か
        /// 0:有効
        /// 1:無効
        /// </param>
        public static void FinishProcess(int Result)
        {
            // FinishProcess returns nothing, so success is marked by the break inside the lock
            // instead of a return.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Result is forwarded unchanged, and no range check is made here for the
                        // documented values 0 and 1.
                        SMRemoteObjectManager.Instance.DBMaintenance.FinishProcess(Result);
                        // Leaves the retry loop after the first call that does not throw, and
                        // leaving the lock block releases the monitor. Without this break,
                        // FinishProcess would be called again on each of the ten iterations.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        // With no return value, the caller learns of failure only through this
                        // exception after the tenth attempt.
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// サービスが起動しているか確認し、起動していない場合は起動
        /// </summary>
        public static void CheckAndStartService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Same void pattern as FinishProcess: the first call that does not throw
                        // is followed by break, so the check-and-start runs only once on success.
                        SMRemoteObjectManager.Instance.DBMaintenance.CheckAndStartService();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        // If all ten check-and-start attempts throw, the last exception is raised
                        // to the caller after nine logged retries.
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// ASDBサーバットの確認
        /// </summary>
        /// <returns>ASDBサーバットの起動 正常時true 異常時falseを返却</returns>
        public static bool CheckASDBService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The callee's answer about the ASDB service is returned unchanged; false
                        // is not retried.
                        return SMRemoteObjectManager.Instance.DBMaintenance.CheckASDBService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// ステータスの取得
        /// </summary>
        /// <returns>処理状態</returns>
        public static int GetStatus()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The callee's status code is returned unchanged. The -1 fallback below is
                        // the same number used as the error code by the other int methods.
                        return SMRemoteObjectManager.Instance.DBMaintenance.GetStatus();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// HTTPサーバー(コネクション管理含む)の起動
        /// </summary>
        /// <returns>HTPPサーバット起動 正常時0 異常時-1を返却</returns>
        public static int StartHttpServerService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Starts the HTTP server through the same locked, retried path; the
                        // callee's code is returned as is.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StartHttpServerService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// HTTPサーバー(コネクション管理含む)の終了
        /// </summary>
        /// <returns>HTPPサーバット終了 正常時0 異常時-1を返却</returns>
        public static int StopHttpServerService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Serialized with StartHttpServerService and ReStartHttpServerService
                        // through the shared _lock.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StopHttpServerService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// HTTPサーバー(コネクション管理含む)の停止ができるか確認
        /// </summary>
        /// <returns>HTTPサーバット停止 正常時true 異常時falseを返却</returns>
        public static bool StopCheckHttpServerService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The callee's bool answer is returned unchanged.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StopCheckHttpServerService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// HTTPサーバー(コネクション管理含む)を再起動
        /// </summary>
        /// <returns>HTPPサーバット再起動 正常時0 異常時-1を返却</returns>
        public static int ReStartHttpServerService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Only an exception triggers another attempt; a returned -1 ends the loop.
                        return SMRemoteObjectManager.Instance.DBMaintenance.ReStartHttpServerService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// HDDInfoDBサーバットの停止ができるか確認する
        /// </summary>
        /// <returns>HDDInfoDBサーバットの停止 正常時true 異常時falseを返却</returns>
        public static bool StopCheckHDDSmartInfoService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The callee's bool is returned unchanged; an exception is retried under
                        // the ten-attempt rule.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StopCheckHDDSmartInfoService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// HDDInfoDBサーバットを再起動する
        /// </summary>
        /// <returns>HDDInfoDBサーバットの再起動 正常時0 異常時-1を返却</returns>
        public static int ReStartHDDSmartInfoService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Each failed attempt sends the whole restart request again after the 100
                        // ms pause.
                        return SMRemoteObjectManager.Instance.DBMaintenance.ReStartHDDSmartInfoService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// HDDInfoDBサーバットの起動
        /// </summary>
        /// <returns>HDDInfoDBサーバットの起動 正常時0 異常時-1を返却</returns>
        public static int StartHDDSmartInfoService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Shares the lock with StopHDDSmartInfoService and
                        // ReStartHDDSmartInfoService, so these three requests reach the callee one
                        // at a time.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StartHDDSmartInfoService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// HDDInfoDBサーバットの停止
        /// </summary>
        /// <returns>HDDInfoDBサーバットの停止 正常時0 異常時-1を返却</returns>
        public static int StopHDDSmartInfoService()
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Like the other service controls, returns the callee's code unchanged and
                        // rethrows only after ten failed attempts.
                        return SMRemoteObjectManager.Instance.DBMaintenance.StopHDDSmartInfoService();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);

                    // 最後の試行時は例外をスロー
                    if (i >= 9)
                    {
                        throw ex;
                    }

                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

    }
}
