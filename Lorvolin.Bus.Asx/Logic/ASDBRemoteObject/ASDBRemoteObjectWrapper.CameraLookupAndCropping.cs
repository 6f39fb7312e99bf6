/*
 * Funnels calls to the shared remote database object through one retry-and-lock pattern so that
 * callers never reach ASDBRemoteObjectManager.Instance.ASDB directly. Each method runs up to ten
 * attempts. Each attempt holds the class-wide static _lock for the length of one remote call, so
 * calls from different threads take turns. A failed attempt is logged, and the thread sleeps 100
 * ms without the lock before trying again. The tenth failure rethrows to the caller. A successful
 * attempt passes the remote result, or the values filled into the ref arguments, straight back
 * without checking them.
 */
using System;
using System.Threading;
using System.Collections.ObjectModel;
using System.Data;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel;
using OperationDataModel = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using SettingDataModel = Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// レコーディングスケジュールの読み込み
    /// IVMDユーザ定義
    /// ADコネクタ
    /// </summary>
    public static partial class ASDBRemoteObjectWrapper
    {
        /// <summary>
        /// レコーディングスケジュールを取得する
        /// </summary>
        /// <param name="equipmentID">装置ID</param>
        /// <param name="sch">スケジュール情報</param>
        public static void GetScheduleSetting(int equipmentID, ref DataModel.DeviceEditorDataModel.ScheduleDataModel sch)
        {
            // The remote read gets up to ten attempts: loopCnt runs from 0 through 9. The loop
            // ends either at the break after a successful call or at the rethrow when the tenth
            // attempt fails.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    // The static _lock makes this call wait for every other wrapper method in this
                    // class, so only one of them talks to the remote object at a time. Monitor
                    // locks are reentrant, so a thread that already holds _lock does not block
                    // itself here.
                    lock (_lock)
                    {
                        // ASDBRemoteObjectManager.Instance.ASDB is read again on each attempt, so
                        // a retry uses whatever object the manager holds at that moment. sch is
                        // passed straight through by ref, so the remote method writes into the
                        // caller's own variable.
                        ASDBRemoteObjectManager.Instance.ASDB.GetScheduleSetting(equipmentID, ref sch);
                        // break leaves the whole for loop, not just the lock block. Leaving the
                        // lock block releases _lock.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Each failed attempt writes one error entry, so a call that fails ten times
                    // leaves ten entries. Concatenating ex calls its ToString, which includes the
                    // message and the stack trace of the failure.
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    // loopCnt 9 is the tenth and last attempt. For example, failures at 0 through
                    // 8 each sleep and retry, and a failure at 9 rethrows to the caller.
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        // The catch runs after the lock statement has already released _lock, so
                        // other threads can use the wrapper during this pause. A call that fails
                        // every time spends 9 × 100 = 900 ms asleep before it throws, plus the
                        // time of the ten calls.
                        Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// タイム連携設定を取得する
        /// </summary>
        /// <param name="equipmentID">装置ID</param>
        /// <param name="timeSync">タイム連携設定</param>
        public static void GetTimeSyncSetting(int equipmentID, ref Setting.TimeSyncSettingDataModel timeSync)
        {
            // This uses the same ten-attempt pattern as the schedule read. timeSync goes to the
            // remote call by ref on every attempt, so a retry receives whatever value the variable
            // holds after the failed attempt.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.GetTimeSyncSetting(equipmentID, ref timeSync);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    // throw ex rethrows the caught exception object, which resets its stack trace
                    // so that it starts in this method. The trace from the failing remote call
                    // survives only in the log entry written just above.
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        // Thread.Sleep blocks the calling thread itself. A caller on a UI thread
                        // therefore stops handling input while the retries wait.
                        Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// IVMDユーザ定義を追加する
        /// </summary>
        /// <param name="model">IVMDユーザ定義情報</param>
        public static void AddIvmdUserDefined(SettingDataModel.IvmdUserDefinedModel model)
        {
            // A write goes through the same loop as the reads. The same model is sent again on
            // each of up to ten attempts until one completes without throwing.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    // The lock is taken inside the try, so an exception from the remote call
                    // passes through the lock's release before the catch below runs.
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddIvmdUserDefined(model);
                        // The remote method returns nothing, so success is signalled only by
                        // reaching this break without an exception.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // catch (Exception) takes every exception type. Failures that would recur on
                    // every attempt are therefore also retried ten times before they reach the
                    // caller.
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// IVMDユーザ定義を上書きする
        /// </summary>
        /// <param name="model">IVMDユーザ定義情報</param>
        public static void UpdateIvmdUserDefined(SettingDataModel.IvmdUserDefinedModel[] model)
        {
            // The whole array goes to the remote object in one call per attempt. It is not split,
            // so a single failure retries the full array.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The caller's array reference is handed on as is. The wrapper neither
                        // copies the array nor checks it for null or for being empty.
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateIvmdUserDefined(model);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    // The 100 ms pause follows only the first nine failures. The tenth failure
                    // goes straight to the rethrow without sleeping.
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// IVMDユーザ定義を削除する
        /// </summary>
        /// <param name="deleteNo">削除対象No</param>
        public static void DeleteIvmdUserDefined(int deleteNo)
        {
            // deleteNo is an int copied into every attempt, so each retry asks the remote object
            // to delete the same number.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteIvmdUserDefined(deleteNo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Every method here logs with the same fixed tag ASM300. Only the exception
                    // text tells entries from different methods apart.
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        // The total delay depends only on the attempt count and this constant: ten
                        // attempts give nine pauses of 100 ms.
                        Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// IVMDユーザ定義を取得する
        /// </summary>
        /// <param name="ivmdUserDefinedList">IVMDユーザ定義リスト情報</param>
        /// <param name="count">IVMDユーザ定義数</param>
        public static void GetIvmdUserDefined(ref System.Collections.Generic.List<SettingDataModel.IvmdUserDefinedModel> ivmdUserDefinedList, int count)
        {
            // The list is passed by ref, so the remote method may fill the caller's list or
            // replace it with another one. count goes by value and is passed on unchanged on every
            // attempt.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // ivmdUserDefinedList is the same ref variable on every attempt. Whatever
                        // a failed attempt left in it is what the next attempt starts from.
                        ASDBRemoteObjectManager.Instance.ASDB.GetIvmdUserDefined(ref ivmdUserDefinedList, count);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        // The sleep happens outside the lock, so another thread's wrapper call can
                        // run between two attempts of this one.
                        Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// ADコネクタ設定情報を取得する
        /// </summary>
        /// <param name="adConnectSetting">ADコネクタ設定情報</param>
        /// <returns>取得結果</returns>
        public static int GetADConnectInfo(ref SettingDataModel.ADConnectModel adConnectSetting)
        {
            // Methods that return a value use the same loop but leave it with return instead of
            // break. The remote result goes to the caller unchanged.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Returning from inside the lock block releases _lock before the value
                        // reaches the caller. The returned int is not checked here, so its meaning
                        // comes entirely from the remote method.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetADConnectInfo(ref adConnectSetting);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // The loop ends only by the return inside the lock or by the rethrow on the tenth
            // failure, so control does not arrive here. The line satisfies C#'s rule that every
            // path of an int method returns a value. A caller sees -1 only if the remote method
            // itself returned it.
            return -1;
        }

        /// <summary>
        /// アラーム連動リンク一覧を取得する
        /// </summary>
        /// <param name="alInfoData">アラーム連動情報</param>
        /// <returns>取得結果</returns>
        public static int GetAlarmLinkageList(ref Collection<SettingDataModel.AlarmLinkageModel> alInfoData)
        {
            // The Collection is passed by ref, so the remote method can replace the caller's
            // collection object as well as change its contents.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // _lock is held for the whole remote call, so a slow reply here delays
                        // every other wrapper call waiting on the same lock.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAlarmLinkageList(ref alInfoData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // A call that fails ten times throws instead of reaching this value. Callers must
            // handle the exception and cannot treat -1 as this wrapper's failure signal.
            return -1;
        }

        /// <summary>
        /// 指定した装置に属するカメラ情報一覧を取得する
        /// </summary>
        /// <param name="equipmentId">装置ID</param>
        /// <param name="cameraData">カメラ情報一覧</param>
        /// <returns>取得結果</returns>
        public static int GetCameraList(int equipmentId, ref Collection<OperationDataModel.CameraModel> cameraData)
        {
            // This overload takes equipmentId to narrow the list; the other takes only the
            // collection. C# picks between them by their argument lists.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote object's own overload is chosen the same way: equipmentId
                        // plus the ref collection.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetCameraList(equipmentId, ref cameraData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// カメラ情報一覧を取得する
        /// </summary>
        /// <param name="cameraData">カメラ情報一覧</param>
        /// <returns>取得結果</returns>
        public static int GetCameraList(ref Collection<OperationDataModel.CameraModel> cameraData)
        {
            // This overload passes no equipment ID, only the ref collection, so the remote call
            // receives no equipment filter.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetCameraList(ref cameraData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        // If every attempt fails, the last exception thrown is the one the caller
                        // receives. The earlier nine exist only in the log.
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 指定したカメラに属するカメラ情報を取得する
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="cameraModel">カメラ情報</param>
        /// <returns>取得結果</returns>
        public static int GetCameraInfo(int cameraId, ref OperationDataModel.CameraModel cameraModel)
        {
            // Each attempt asks for the same cameraId, and the remote method fills the ref model.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The int result and the filled cameraModel come back together. Both are
                        // passed on without any check of whether the camera was found.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetCameraInfo(cameraId, ref cameraModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// グループ情報一覧を取得する
        /// </summary>
        /// <param name="cameraGroup">グループ情報一覧</param>
        /// <returns>取得結果</returns>
        public static int GetGroupList(ref Collection<OperationDataModel.CameraGroupModel> cameraGroup)
        {
            // The group list is read into the caller's ref collection under the same retry rules
            // as the camera list.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetGroupList(ref cameraGroup);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // Like the other trailing returns in this file, this one is not reached: success
            // returns inside the lock, and the tenth failure throws.
            return -1;
        }

        /// <summary>
        /// 指定したカメラが参照している配信用カメラIDを取得する
        /// </summary>
        /// <param name="cameraID">カメラID</param>
        /// <returns>配信先カメラID</returns>
        public static int GetAllocID(int cameraID)
        {
            // The remote result here is an ID rather than a status code, and it is returned as is.
            // No ref argument is involved.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAllocID(cameraID);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // Because this line is not reached, any -1 a caller gets from GetAllocID was produced
            // by the remote method, not by the wrapper.
            return -1;
        }

        /// <summary>
        /// カタログ名一覧を取得する
        /// </summary>
        /// <param name="catalogName">カタログ名一覧</param>
        /// <returns>取得結果</returns>
        public static int GetCatalogNameList(ref Collection<OperationDataModel.CatalogNameModel> catalogName)
        {
            // The catalog names are read into the caller's ref collection. A retry hands the same
            // collection reference on again.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetCatalogNameList(ref catalogName);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // An exception, not this value, reports that all ten attempts failed.
            return -1;
        }

        /// <summary>
        /// 制御部シーケンス情報を取得する。
        /// </summary>
        /// <param name="controllerSequenceId">制御部シーケンスID</param>
        /// <param name="sequenceListData">シーケンス情報</param>
        /// <returns>取得結果</returns>
        public static int GetControllerSequenceInfo(int controllerSequenceId, ref OperationDataModel.SequenceListModel sequenceListData)
        {
            // Fetches one controller sequence by controllerSequenceId into the ref
            // sequenceListData, retrying the same ID on each attempt.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetControllerSequenceInfo(controllerSequenceId, ref sequenceListData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        // The pause is a fixed 100 ms, with no growth between attempts: the wait
                        // before the second attempt equals the wait before the tenth.
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 制御部グループ情報を取得する
        /// </summary>
        /// <param name="controllerGroupId">制御部グループID</param>
        /// <param name="cameraGroupModel">グループ情報</param>
        /// <returns>取得結果</returns>
        public static int GetControllerGroupInfo(int controllerGroupId, ref OperationDataModel.CameraGroupModel cameraGroupModel)
        {
            // Fetches one controller group by controllerGroupId into the ref cameraGroupModel. It
            // uses the same lock as every other method here, so it waits behind any call already
            // in progress.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetControllerGroupInfo(controllerGroupId, ref cameraGroupModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // The loop leaves only by returning or throwing, so this line serves only the
            // compiler's return check.
            return -1;
        }

        /// <summary>
        /// 制御部カメラ情報を取得する
        /// </summary>
        /// <param name="controllerCameraId">制御部カメラID</param>
        /// <param name="cameraModel">カメラ情報</param>
        /// <returns>取得結果</returns>
        public static int GetControllerCameraInfo(int controllerCameraId, ref OperationDataModel.CameraModel cameraModel)
        {
            // Fetches one controller camera by controllerCameraId. The result model is the same
            // CameraModel type that GetCameraInfo fills.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetControllerCameraInfo(controllerCameraId, ref cameraModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        // The delay between attempts is fixed; it is not scaled by loopCnt.
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }


        /// <summary>
        /// 外部シーケンス情報を取得する。
        /// </summary>
        /// <param name="externalSequenceId">外部シーケンスID</param>
        /// <param name="sequenceListData">シーケンス情報</param>
        /// <returns>取得結果</returns>
        public static int GetExternalSequenceInfo(int externalSequenceId, ref OperationDataModel.SequenceListModel sequenceListData)
        {
            // Fetches one external sequence by externalSequenceId into the same SequenceListModel
            // type that the controller sequence read uses, but through its own remote method.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExternalSequenceInfo(externalSequenceId, ref sequenceListData);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged before the decision to retry or rethrow, so even the
                    // attempt that ends in a throw leaves an entry.
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 外部グループ情報を取得する
        /// </summary>
        /// <param name="externalGroupId">外部グループID</param>
        /// <param name="cameraGroupModel">グループ情報</param>
        /// <returns>取得結果</returns>
        public static int GetExternalGroupInfo(int externalGroupId, ref OperationDataModel.CameraGroupModel cameraGroupModel)
        {
            // Fetches one external group by externalGroupId into the ref cameraGroupModel.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExternalGroupInfo(externalGroupId, ref cameraGroupModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // If the remote method returns normally, its value is returned inside the lock, so
            // this default is never what a successful call produces.
            return -1;
        }

        /// <summary>
        /// 外部カメラ情報を取得する
        /// </summary>
        /// <param name="externalCameraId">外部カメラID</param>
        /// <param name="cameraModel">カメラ情報</param>
        /// <returns>取得結果</returns>
        public static int GetExternalCameraInfo(int externalCameraId, ref OperationDataModel.CameraModel cameraModel)
        {
            // Fetches one external camera by externalCameraId into the ref cameraModel, with the
            // same ID on every retry.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The ref model is shared across attempts, so a retry starts with whatever
                        // the previous attempt left in it.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExternalCameraInfo(externalCameraId, ref cameraModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// トリミング設定情報一覧を取得する
        /// </summary>
        /// <param name="croppingSettingInfo">トリミング設定情報一覧</param>
        /// <param name="croppingType">取得種別</param>
        /// <returns>取得結果</returns>
        public static int GetCroppingSettingInfoList(ref System.Collections.Generic.List<OperationDataModel.CroppingInfoModel> croppingSettingInfo, short croppingType)
        {
            // croppingType is a short passed on unchanged to choose which cropping settings the
            // remote method returns. The list itself goes by ref.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote method may fill or replace croppingSettingInfo. Its int
                        // result is returned without being checked.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetCroppingSettingInfoList(ref croppingSettingInfo, croppingType);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// トリミング情報一覧を登録する
        /// </summary>
        /// <param name="croppingSettingInfo">トリミング設定情報</param>
        /// <returns>登録、更新結果</returns>
        public static int SetCroppingSettingInfoList(System.Collections.Generic.List<OperationDataModel.CroppingInfoModel> croppingSettingInfo)
        {
            // The cropping list is passed by value as a reference, so the remote method receives
            // the caller's list object on every attempt.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The int result of the store is passed back unchanged; this wrapper does
                        // not decide what counts as success.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetCroppingSettingInfoList(croppingSettingInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // A store that fails on all ten attempts ends in an exception, never in this -1.
            return -1;
        }

        /// <summary>
        /// 指定したトリミング解像度設定が現在のトリミング解像度設定に存在するかを判定する
        /// </summary>
        /// <param name="camId">カメラID</param>
        /// <param name="resolutionWidth">変更する幅</param>
        /// <param name="resolutionHeight">変更する高さ</param>
        /// <returns>存在チェック結果</returns>
        public static bool JudgeCroppingResolutionExist(int camId, int resolutionWidth, int resolutionHeight)
        {
            // The camera ID, width and height are plain ints, copied into each attempt unchanged,
            // so every retry asks the same question.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // A bool result cannot carry an error code. A failure therefore reaches
                        // the caller only as the exception from the tenth attempt.
                        return ASDBRemoteObjectManager.Instance.ASDB.JudgeCroppingResolutionExist(camId, resolutionWidth, resolutionHeight);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // This line is not reached, so a false result always comes from the remote method and
            // never from the wrapper itself.
            return false;
        }

        /// <summary>
        /// 指定したカメラIDについてトリミング解像度と通常解像度どちらであるかを判定し、現在のトリミング種別を引数に返却する
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="croppingType">現在のトリミング種別</param>
        /// <returns>判定結果</returns>
        public static bool JudgeAndGetCroppingType(int cameraId, ref int croppingType)
        {
            // Returns a bool and also writes the current cropping type into the caller's ref int.
            // Both come from the same remote call.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // croppingType is passed by ref on every attempt, so after a failed
                        // attempt the next one sees whatever value that attempt left.
                        return ASDBRemoteObjectManager.Instance.ASDB.JudgeAndGetCroppingType(cameraId, ref croppingType);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // The loop never finishes on its own, so this false exists only for the compiler's
            // return check.
            return false;
        }

        /// <summary>
        /// トリミングと通常解像度を切り替える場合のトリミング解像度設定情報を更新する。
        /// </summary>
        /// <param name="croppingResolutionInfo">トリミング解像度情報</param>
        /// <returns>登録、更新結果</returns>
        public static int SetCroppingResolution(OperationDataModel.CroppingResolutionModel croppingResolutionInfo)
        {
            // Updates the cropping resolution settings from croppingResolutionInfo. This wrapper
            // and SetCroppingType take the same model type but call separate remote methods.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Each setter takes _lock only for its own call, so another thread's
                        // wrapper call can run between a call to this method and a following
                        // SetCroppingType call.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetCroppingResolution(croppingResolutionInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // An update that fails ten times throws instead of returning this value.
            return -1;
        }

        /// <summary>
        /// トリミングと通常解像度を切り替える場合の現在のトリミング解像度設定を更新する
        /// </summary>
        /// <param name="croppingResolutionInfo">トリミング解像度情報</param>
        /// <returns>登録、更新結果</returns>
        public static int SetCroppingType(OperationDataModel.CroppingResolutionModel croppingResolutionInfo)
        {
            // Updates the current cropping type from the same model type. Any required order
            // between this method and SetCroppingResolution is left to the caller.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.SetCroppingType(croppingResolutionInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        // The thread waits without holding _lock, so the other cropping setters
                        // can run during the pause.
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 指定した装置に属する装置情報を取得する
        /// </summary>
        /// <param name="equipmentId">装置ID</param>
        /// <param name="equipmentData">装置データ</param>
        /// <returns>取得結果</returns>
        public static int GetEquipmentInfo(int equipmentId, ref OperationDataModel.EquipmentModel equipmentData)
        {
            // This overload fills an EquipmentModel. The overload below fills a DataTable; C#
            // tells them apart by the type of the ref argument.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // equipmentData goes through by ref, and the int result is returned
                        // unchanged.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetEquipmentInfo(equipmentId, ref equipmentData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 指定した装置に属する装置情報を取得する
        /// </summary>
        /// <param name="equipmentId">装置ID</param>
        /// <param name="equipmentInfoTable">装置データ</param>
        /// <returns>取得結果</returns>
        public static int GetEquipmentInfo(int equipmentId, ref DataTable equipmentInfoTable)
        {
            // This overload returns the same equipment data as a DataTable through the ref
            // argument. The remote method may fill the caller's table or replace it.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetEquipmentInfo(equipmentId, ref equipmentInfoTable);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // As in the model overload, this default is not reached; failure ends in an exception.
            return -1;
        }

        /// <summary>
        /// 装置リストを取得する
        /// </summary>
        /// <param name="equipmentData">装置リスト情報</param>
        /// <returns>取得結果</returns>
        public static int GetEquipmentList(ref Collection<OperationDataModel.EquipmentModel> equipmentData)
        {
            // The equipment list is read into the caller's ref collection. It takes no ID, so the
            // remote call receives no filter.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetEquipmentList(ref equipmentData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        // Ten attempts give nine pauses, so a fully failed list read sleeps 900 ms
                        // before it throws.
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// FMサーバ情報取得
        /// </summary>
        /// <param name="eqID">EquipmentID</param>
        /// <param name="svrInfo">FMサーバ情報</param>
        /// <returns>取得結果</returns>
        public static int GetFMServerNodeList(int eqID, ref OperationDataModel.FMServerInfoModel svrInfo)
        {
            // Fills the ref svrInfo for the given eqID. A retry sends the same eqID and the same
            // ref variable.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetFMServerNodeList(eqID, ref svrInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // A failure on all attempts surfaces as an exception, so callers that only test for -1
            // will not see it.
            return -1;
        }

        /// <summary>
        /// 指定したFMサーバIPAddress取得
        /// </summary>
        /// <param name="eqID">EquipmentID</param>
        /// <param name="svrID">ServerID</param>
        /// <param name="ipAddress">IPAddress</param>
        /// <returns>取得結果</returns>
        public static int GetFMServerIP(int eqID, int svrID, ref string ipAddress)
        {
            // eqID and svrID select the server, and ipAddress is a ref string that the remote
            // method sets.
            for (int loopCnt = 0; loopCnt < 10; loopCnt++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The string in ipAddress and the int result come from one remote call.
                        // Neither is checked here, including when the string is null or empty.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetFMServerIP(eqID, svrID, ref ipAddress);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (loopCnt >= 9)
                    {
                        // エラー
                        throw ex;
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            // The loop ends only by returning or throwing, so this -1 does not reach a caller. A
            // -1 that a caller sees came from the remote method.
            return -1;
        }
    }
}
