/*
 * Forwards each request (cameras and mics, PC MOR records, sequences and groups, user checks,
 * system-wide settings) to the ASDB object held by ASDBRemoteObjectManager.Instance, with one call
 * per method. Every method follows the same pattern. It enters the class-wide _lock, makes the
 * remote call, and leaves its loop with break once that call returns. If the call throws, the
 * exception is logged at ERROR under "ASM300", the thread sleeps 100 ms after the lock has been
 * released, and the identical call is tried again. After ten failed attempts in a row, the
 * exception goes to the caller. Because every method here locks the same _lock object, their
 * remote calls never overlap one another.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// リモートオブジェクトのラッパクラス
    /// </summary>
    public static partial class ASDBRemoteObjectWrapper
    {
        #region メソッド
        #region  共通
        /// <summary>
        /// サーバマイク間最大補正時間取得
        /// </summary>
        public static void LiveMonitorMaxCompensation()
        {
            // Counts failed attempts and starts at 0 on entry. Failures seen at counts 0 through 8
            // each sleep and increment, and a failure seen at count 9 is rethrown, so a call gets
            // ten attempts in all.
            int retryCount = 0;

            // The loop ends only through the break after a successful call or the throw in the
            // catch, so this method never returns normally after its last attempt has failed.
            while (true)
            {
                try
                {
                    // Holding _lock serializes this remote call with every other wrapper method in
                    // the class. When the call throws, the lock is released as the exception
                    // leaves the lock block, before the catch body runs.
                    lock (_lock)
                    {
                        // The remote call returns nothing, so the caller learns of success only
                        // from the absence of an exception.
                        ASDBRemoteObjectManager.Instance.ASDB.LiveMonitorMaxCompensation();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    // Ten attempts with nine 100 ms pauses between them put at least 900 ms of
                    // sleep, plus the time of each failed call, ahead of the exception the caller
                    // finally sees.
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    // The sleep runs outside the lock, so other threads' wrapper calls can get
                    // through during the pause.
                    Thread.Sleep(100);
                    retryCount++;
                    // Restarts the loop at the lock and repeats the same call with the same
                    // arguments; retryCount is the only state that changes between attempts.
                    continue;
                }
            }
        }
        #endregion

        #region CMOT001

        /// <summary>
        /// カメラマイク情報取得
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="cameraInfo">カメラマイク情報格納リスト参照</param>
        /// <returns>取得件数</returns>
        public static int GetCameraInfoMic(int cameraId, ref CameraModel cameraInfo)
        {
            // This -1 is overwritten before the loop can exit through break, so the value returned
            // always comes from the remote call. When retries run out, the failure reaches the
            // caller as an exception, not as -1.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // cameraInfo is passed by ref, so whatever the remote call assigns to it
                        // is what the caller holds after a successful attempt. Every retry passes
                        // the same variable again.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetCameraInfoMic(cameraId, ref cameraInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    // A failure while fetching camera mic data is retried exactly like every other
                    // call here; a camera ID that the remote side rejects with an exception is
                    // therefore tried ten times before failing.
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // Reached only through the break, so result holds the count returned by the last,
            // successful remote call.
            return result;
        }

        /// <summary>
        /// ネットワークマイク情報取得
        /// </summary>
        /// <param name="networkMicsData">ネットワークマイク情報格納リスト参照</param>
        /// <returns>取得データ数</returns>
        public static int GetNetworkMicInfoList(ref Collection<NetworkMicModel> networkMicsData)
        {
            // Holds -1 until the remote call succeeds; a normal return always carries the remote
            // call's value instead.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // The collection variable travels by ref, so the caller's variable ends up
                        // with whatever the remote call assigns to it; the return value is the
                        // figure that call reports.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetNetworkMicInfoList(ref networkMicsData);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    // On the tenth consecutive failure, the exception leaves this method, and the
                    // caller's collection variable holds whatever it held before the final
                    // attempt.
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // The count returned here is the remote call's own value; this wrapper does not count
            // the collection's items.
            return result;
        }

        /// <summary>
        /// 指定されたネットワークマイクの設定を取得する
        /// </summary>
        /// <param name="networkMicId">取得するネットワークマイクのマイクID</param>
        /// <param name="NetworkMicInfo">ネットワークマイク情報（戻り値）</param>
        /// <returns>取得件数</returns>
        public static int GetSelectNetworkMicSetting(int networkMicId, ref NetworkMicModel NetworkMicInfo)
        {
            // As in the other getters, the -1 default cannot reach the caller, because the loop
            // exits normally only after assigning result.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // networkMicId selects the mic on the remote side, and NetworkMicInfo
                        // receives that call's output by ref; both are passed unchanged on every
                        // attempt.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetSelectNetworkMicSetting(networkMicId, ref NetworkMicInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    // Retry ceiling shared with every wrapper: the tenth failure rethrows.
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // Returns the figure from the successful remote call, which the summary describes as
            // the number of records obtained.
            return result;
        }
        
        /// <summary>
        /// ネットワークマイク設定を登録する
        /// </summary>
        /// <param name="networkMic">設定するネットワークマイクの情報</param>
        public static void SetNetworkMicSetting(NetworkMicModel networkMic)
        {
            // The registration call returns no value, so this method reports failure only by
            // throwing once all ten attempts have failed.
            int retryCount = 0;

            while(true)
            {
                try
                {
                    lock (_lock)
                    {
                        // A failed attempt is repeated with the same networkMic object. If the
                        // remote side applied the registration before an exception reached this
                        // wrapper, the retry sends that registration again.
                        ASDBRemoteObjectManager.Instance.ASDB.SetNetworkMicSetting(networkMic);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        // After ten failed attempts, the caller receives the exception and no
                        // other indication of whether any earlier attempt took effect.
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// ネットワークマイク設定を更新する
        /// </summary>
        /// <param name="networkMic">設定するネットワークマイクの情報</param>
        public static void UpdateNetworkMicSetting(NetworkMicModel networkMic)
        {
            // Same ten-attempt budget as the registration method above; the two differ only in
            // which remote method is called.
            int retryCount = 0;

            while(true)
            {
                try
                {
                    lock (_lock)
                    {
                        // The update is resent unchanged on each retry, so the remote operation is
                        // repeated whenever an exception follows it.
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateNetworkMicSetting(networkMic);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// カメラIDで指定されたカメラを初期化
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        public static void InitializeCameraIdSpecifiedCamera(int cameraId)
        {
            // A retried initialization repeats the remote call for the same cameraId, up to ten
            // times in all.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // Nothing is returned; a caller that needs the camera's state afterwards
                        // must fetch it through one of the getters.
                        ASDBRemoteObjectManager.Instance.ASDB.InitializeCameraIdSpecifiedCamera(cameraId);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// マイクIDで指定されたマイクを初期化
        /// </summary>
        /// <param name="micId">マイクID</param>
        public static void InitializeCameraIdSpecifiedMic(int micId)
        {
            // Counts attempts at initializing the mic identified by micId; the budget is ten
            // attempts, as for the camera version.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // Passes micId to the remote method that takes a mic ID, so the argument
                        // is forwarded unchanged.
                        ASDBRemoteObjectManager.Instance.ASDB.InitializeCameraIdSpecifiedMic(micId);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

         /// <summary>
        /// MIC IDチェック
        /// </summary>
        /// <param name="micId">mic Id</param>
        public static int CheckMicId(int micId)
        {
            // The remote call's value replaces this default before a normal return. Callers see
            // only values produced by the remote side.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // The wrapper passes the remote check's return value through without
                        // interpreting it, so callers must read it against the remote method's own
                        // rules.
                        result = ASDBRemoteObjectManager.Instance.ASDB.CheckMicId(micId);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // Returns exactly what the remote check returned on the attempt that succeeded.
            return result;
        }

        /// <summary>
        /// カメラID チェック
        /// </summary>
        /// <param name="camId">cam Id</param>
        public static int CheckCamId(int camId)
        {
            // Mirrors CheckMicId but for camera IDs; the retry loop and lock are identical.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // The wrapper passes this check's value through uninterpreted, just as it
                        // does for the mic check.
                        result = ASDBRemoteObjectManager.Instance.ASDB.CheckCamId(camId);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // The returned value comes only from the successful remote call, never from the -1
            // default.
            return result;
        }
        #endregion

        #region CMOT002

        /// <summary>
        /// PC MOR設定情報取得
        /// </summary>
        /// <param name="pcMORsetting">PC MOR設定情報</param>
        /// <returns>取得したデータ数 取得失敗時：-1</returns>
        public static int GetPCMORSettingData(ref List<PCMORSettingModel> pcMORsetting, int cameraID)
        {
            // The summary gives -1 as the failure value. Because this -1 is always overwritten
            // before break, a -1 seen by the caller can only have come from the remote call
            // itself.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // Argument order is kept as received: the ref list first and cameraID
                        // second. pcMORsetting receives whatever the remote call assigns to it.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetPCMORSettingData(ref pcMORsetting, cameraID);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // The count reported by the remote call is returned; the list's length is not checked
            // here.
            return result;
        }

        /// <summary>
        /// ＰＣ常駐録画設定を更新
        /// </summary>
        /// <param name="pcMORsetting">ＰＣ常駐録画設定情報</param>
        /// <returns>更新件数</returns>
        public static int SetPCMORSettingData(List<PCMORSettingModel> pcMORsetting)
        {
            // Default replaced by the remote update's return value before any normal return.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // The whole list goes to the remote side in one call. A retry sends the
                        // whole list again, not only the entries that may have failed.
                        result = ASDBRemoteObjectManager.Instance.ASDB.SetPCMORSettingData(pcMORsetting);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // Returns the count of updated records as reported by the remote update.
            return result;
        }

        /// <summary>
        /// ＰＣ常駐録画設定を削除
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <returns>削除件数</returns>
        public static int DeletePCMORSettingData(int cameraId)
        {
            // Holds the remote deletion's result once an attempt succeeds.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // Deletion is keyed only by cameraId. If an attempt throws after the
                        // remote side has deleted, the retry asks for the same deletion again.
                        result = ASDBRemoteObjectManager.Instance.ASDB.DeletePCMORSettingData(cameraId);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // The remote side supplies the count of deleted records, which this method returns as
            // is.
            return result;
        }

        #endregion

        #region CMOT003

        /// <summary>
        /// シーケンス設定一覧取得
        /// </summary>
        /// <param name="sequenceList">シーケンス情報（戻り値）</param>
        /// <returns>表示件数 取得失敗時：-1</returns>
        public static int GetSequenceListSetting(ref Collection<SequenceSettingModel> sequenceList)
        {
            // The summary's -1 on failure can only come from the remote call, since this default
            // is replaced before the loop exits normally.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // sequenceList is filled or replaced by the remote call through ref; the
                        // return value is the count that call reports.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetSequenceListSetting(ref sequenceList);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // Returns the count reported by the remote call for the sequences it returned.
            return result;
        }

        /// <summary>
        /// シーケンス設定登録
        /// </summary>
        /// <param name="sequenceData">シーケンス登録情報</param>
        /// <returns>登録件数 登録失敗時：-1</returns>
        public static int AddSequenceInfo(SequenceSettingModel sequenceData)
        {
            // Counts failed attempts at adding one sequence record.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // A retry repeats the add with the same sequenceData. If an earlier
                        // attempt was stored before its exception arrived, the record is submitted
                        // again.
                        result = ASDBRemoteObjectManager.Instance.ASDB.AddSequenceInfo(sequenceData);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // Returns the remote add's count, or whatever failure value the remote call itself
            // produced.
            return result;
        }

        /// <summary>
        /// シーケンス設定更新
        /// </summary>
        /// <param name="sequenceData">シーケンス情報</param>
        /// <returns>更新件数 更新失敗時：-1</returns>
        public static int UpdateSequenceInfo(SequenceSettingModel sequenceData)
        {
            // Default replaced by the remote update's result before any normal return.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // The same sequenceData object is resent on every attempt.
                        result = ASDBRemoteObjectManager.Instance.ASDB.UpdateSequenceInfo(sequenceData);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // The returned count is the remote update's own value.
            return result;
        }

        /// <summary>
        /// シーケンス設定削除
        /// </summary>
        /// <param name="sequenceData">シーケンス情報</param>
        public static void DeleteSequenceInfo(Collection<SequenceSettingModel> sequenceData)
        {
            // This deletion reports no count, so only an exception marks failure.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // The whole collection is passed in one remote call, so a retry resubmits
                        // every entry at once.
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteSequenceInfo(sequenceData);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// グループ取得
        /// </summary>
        /// <param name="screenCount">画面数</param>
        /// <param name="groupList">グループ情報（戻り値）</param>
        /// <returns>表示件数 取得失敗時：-1</returns>
        public static int GetSequenceSettingGroupList(int screenCount, ref Collection<GroupSettingModel> groupList)
        {
            // Counts failed attempts at fetching the groups.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // screenCount is forwarded to the remote call, which fills groupList
                        // through ref and returns a count.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetSequenceSettingGroupList(screenCount, ref groupList);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // Returns the count from the remote call; groupList holds whatever the successful
            // attempt assigned.
            return result;
        }

        /// <summary>
        /// システム設定シーケンス情報使用中確認IP版
        /// </summary>
        /// <param name="sequenceData">シーケンス設定情報</param>
        /// <returns>使用中件数 -1:エラー</returns>
        public static int ConfirmSystemSettingSequenceInfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            // The summary's -1 error value can reach the caller only from the remote check;
            // exceptions are rethrown instead.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // The three usage checks in this region take the same collection and share
                        // this loop; only the remote method called differs, here the IP variant.
                        result = ASDBRemoteObjectManager.Instance.ASDB.ConfirmSystemSettingSequenceInfoUsage(sequenceData);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // Returns the in-use count reported by the remote check.
            return result;
        }

        /// <summary>
        /// システム設定シーケンス情報使用中確認ASE201版
        /// </summary>
        /// <param name="sequenceData">シーケンス設定情報</param>
        /// <returns>使用中件数 -1:エラー</returns>
        public static int ConfirmSystemSettingSequenceASE201InfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            // Retry counter for the ASE201 variant of the usage check.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // Same input as the IP variant, routed to the ASE201 remote method.
                        result = ASDBRemoteObjectManager.Instance.ASDB.ConfirmSystemSettingSequenceASE201InfoUsage(sequenceData);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // The in-use count comes directly from the ASE201 remote check.
            return result;
        }

        /// <summary>
        /// システム設定シーケンス情報使用中確認ASE202版
        /// </summary>
        /// <param name="sequenceData">シーケンス設定情報</param>
        /// <returns>使用中件数 -1:エラー</returns>
        public static int ConfirmSystemSettingSequenceASE202InfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            // Retry counter for the ASE202 variant of the usage check.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // Same input again, routed to the ASE202 remote method.
                        result = ASDBRemoteObjectManager.Instance.ASDB.ConfirmSystemSettingSequenceASE202InfoUsage(sequenceData);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // Returns the ASE202 remote check's count unchanged.
            return result;
        }

        /// <summary>
        /// シーケンス設定 階層およびシーケンス情報更新
        /// </summary>
        /// <param name="hierarchySetting">階層設定情報</param>
        /// <param name="hierarchySequence">全ての階層を通したシーケンス情報</param>
        /// <returns>更新・登録・削除の処理件数</returns>
        public static int SetSequenceHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchySequenceModel> hierarchySequence)
        {
            // Counts failed attempts at the combined hierarchy and sequence write.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // Both lists go to the remote side in a single call, so a retry resends
                        // the hierarchy settings and the sequences across every hierarchy
                        // together.
                        result = ASDBRemoteObjectManager.Instance.ASDB.SetSequenceHierarchyInfo(hierarchySetting, hierarchySequence);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // Returns the remote call's total of updated, inserted and deleted records.
            return result;
        }
        #endregion

        #region CMOT004

        /// <summary>
        /// ユーザーアカウント取得
        /// </summary>
        /// <param name="userId">ユーザーＩＤ</param>
        /// <param name="password">パスワード</param>
        /// <param name="adminFlag">管理者権限（戻り値）</param>
        /// <returns>件数 失敗：-1</returns>
        public static int UserAuthenticationSetting(string userId, string password, ref int adminFlag, ref int userSeq)
        {
            // Holds the remote result; per the summary, -1 means failure and any other value is a
            // record count.
            int result = -1;
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // userId and password are forwarded unchanged. adminFlag and userSeq are
                        // outputs by ref that the remote call fills in, and every retry passes the
                        // same credentials again.
                        result = ASDBRemoteObjectManager.Instance.ASDB.UserAuthenticationSetting(userId, password, ref adminFlag, ref userSeq);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    // Each failed attempt logs only the exception text; after the tenth, the
                    // caller receives the exception, and adminFlag and userSeq carry no new
                    // result.
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }

            // A normal return carries the remote call's count; the caller should read adminFlag
            // and userSeq only after that return.
            return result;
        }
        #endregion

        #region CMOT005

        /// <summary>
        /// システム情報取得
        /// </summary>
        /// <param name="systemInfo">システム情報</param>
        public static void GetSystemInfoSetting(ref BasicSettingModel systemInfo)
        {
            // The CMOT005 getters in this region return nothing. Each fills a model through ref
            // and reports failure only by throwing after ten attempts.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // systemInfo is passed by ref and holds what the remote call assigned once
                        // an attempt succeeds.
                        ASDBRemoteObjectManager.Instance.ASDB.GetSystemInfoSetting(ref systemInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// アラーム条件取得
        /// </summary>
        /// <param name="alarmInfo">アラーム条件情報</param>
        public static void GetAlarmInfoSetting(ref AlarmSettingModel alarmInfo)
        {
            // Counts failed attempts at fetching alarm conditions.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // alarmInfo is passed by ref and receives the remote result.
                        ASDBRemoteObjectManager.Instance.ASDB.GetAlarmInfoSetting(ref alarmInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// エラー情報取得
        /// </summary>
        /// <param name="errorInfo">エラー情報</param>
        public static void GetErrorInfoSetting(ref ErrorSettingModel errorInfo)
        {
            // Counts failed attempts at fetching error settings.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // errorInfo is passed by ref and receives the remote result.
                        ASDBRemoteObjectManager.Instance.ASDB.GetErrorInfoSetting(ref errorInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// ネットワーク情報取得
        /// </summary>
        /// <param name="networkInfo">ネットワーク情報</param>
        public static void GetNetworkInfoSetting(ref NetworkSettingModel networkInfo)
        {
            // Counts failed attempts at fetching network settings.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // networkInfo is passed by ref and receives the remote result.
                        ASDBRemoteObjectManager.Instance.ASDB.GetNetworkInfoSetting(ref networkInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// オリジナルアラーム通知情報取得
        /// </summary>
        /// <param name="originalAlarmInfo">オリジナルアラーム通知情報</param>
        public static void GetOriginalAlarmNotificationInfo(ref OriginalAlarmSettingModel originalAlarmInfo)
        {
            // Counts failed attempts at fetching the alarm notification settings.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // originalAlarmInfo is passed by ref and receives the remote result.
                        ASDBRemoteObjectManager.Instance.ASDB.GetOriginalAlarmNotificationInfo(ref originalAlarmInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// セキュリティ情報取得
        /// </summary>
        /// <param name="secureInfo">セキュリティ情報</param>
        public static void GetSecureInfo(ref SecureSettingModel secureInfo)
        {
            // Counts failed attempts at fetching secureInfo.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // secureInfo is passed by ref and receives the remote result; the log
                        // records only the exception, not this model.
                        ASDBRemoteObjectManager.Instance.ASDB.GetSecureInfo(ref secureInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// ライブモニタ情報取得
        /// </summary>
        /// <param name="liveMonitorInfo">ライブモニタ情報</param>
        public static void GetLiveMonitorInfo(ref LiveMonitorSettingModel liveMonitorInfo)
        {
            // Counts failed attempts at fetching live monitor settings.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // liveMonitorInfo is passed by ref and receives the remote result.
                        ASDBRemoteObjectManager.Instance.ASDB.GetLiveMonitorInfo(ref liveMonitorInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// 性能情報取得
        /// </summary>
        /// <param name="perInfo">性能情報</param>
        public static void GetPerformanceInfo(ref PerformanceSettingModel perInfo)
        {
            // Counts failed attempts at fetching perInfo.
            int retryCount = 0;

            while (true)
            {
                try
                {
                    lock (_lock)
                    {
                        // perInfo is passed by ref and receives the remote result, in the same way
                        // as the other getters in this region.
                        ASDBRemoteObjectManager.Instance.ASDB.GetPerformanceInfo(ref perInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // 一度トレースログを採取して再トライ
                    APLog.PrintEx("ASM300" , APLog.LogLevel.ERROR , "ex=" + ex);
                    if (retryCount >= 9)
                    {
                        // After the tenth consecutive failure, perInfo holds whatever it held
                        // before the final attempt, and the caller receives the exception.
                        throw ex;
                    }

                    Thread.Sleep(100);
                    retryCount++;
                    continue;
                }
            }
        }
        #endregion

        #endregion
    }
}
