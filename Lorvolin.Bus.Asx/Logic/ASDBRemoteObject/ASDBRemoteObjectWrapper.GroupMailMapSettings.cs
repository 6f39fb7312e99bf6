/*
 * Passes settings reads and writes to the ASDB object held by ASDBRemoteObjectManager.Instance,
 * leaving the arguments untouched; the settings cover alarm-linkage and ASE202 usage checks,
 * camera group and hierarchy data, layout, level, mail server, mail address, map and
 * maximized-monitor settings. Every method follows one pattern of up to ten attempts, and each
 * attempt holds the class's shared _lock, so calls from different threads reach ASDB one at a
 * time. A failed attempt is logged under ASM300 at error level. The lock is released as the
 * exception leaves the lock block, and the thread then sleeps 100 ms before trying again. The
 * tenth failure rethrows the exception, so a caller gets either the remote call's own result or an
 * exception, never an error code made by the wrapper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBRemoteObjectラッパークラス
    /// </summary>
    public static partial class ASDBRemoteObjectWrapper
    {
        #region AlarmLinkageScenarioSetting

        /// <summary>
        /// アラーム連動設定で使用中のカメラグループシーケンス番号を問い合わせる
        /// </summary>
        /// <param name="cameraGroupSeq">カメラグループシーケンス番号</param>
        /// <returns>-1:エラー 0:ネットワーク異常 1:正常</returns>
        public static int ConfirmAlarmLinkageUsage(Collection<int> cameraGroupSeq)
        {
            // count runs 0 through 9, giving at most ten attempts; the first attempt that does not
            // throw returns the remote result at once, so a working connection costs one call and
            // no delay.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    // _lock is one lock shared by every wrapper method, so only one thread at a
                    // time talks to ASDB; returning or throwing out of this block releases it,
                    // which is why the 100 ms sleep in the catch runs without holding the lock.
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmAlarmLinkageUsage(cameraGroupSeq);
                    }
                }
                catch (Exception ex)
                {
                    // Each failed attempt is logged on its own, so a call that fails ten times
                    // leaves ten error entries; concatenating ex uses its ToString text, which
                    // carries type, message and stack trace.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        // count 9 is the tenth attempt, so the worst case is ten failed calls plus
                        // nine 100 ms sleeps (900 ms of waiting at least) before the exception
                        // reaches the caller.
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            // The loop leaves only through the return inside the lock or the rethrow above, so a
            // failed attempt never produces this -1; C# still needs a return after the for loop.
            return -1;
        }


        /// <summary>
        /// ASE202_ユーザ・グループ単位設定で使用中のカメラグループシーケンス番号を問い合わせる
        /// </summary>
        /// <param name="cameraGroupSeq">カメラグループシーケンス番号</param>
        /// <returns>-1:エラー 0:ネットワーク異常 1:正常</returns>
        public static int ConfirmSystemSettingASE202Usage(Collection<int> cameraGroupSeq)
        {
            // Same ten-attempt loop as ConfirmAlarmLinkageUsage, aimed at the ASE202 usage query;
            // the same cameraGroupSeq collection is sent on every attempt.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Whatever code the remote query gives back, its own error and network
                        // codes included, is returned with no interpretation here.
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmSystemSettingASE202Usage(cameraGroupSeq);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            // As in the method above, failures end in the rethrow, so this line supplies no result
            // for a failed attempt.
            return -1;
        }
        #endregion

        #region GroupSetting

        #region IndividualGroupSetting

        /// <summary>
        /// ユーザ・グループ単位設定(グループ単位設定)情報の削除
        /// </summary>
        /// <param name="cameraGroupSeq">カメラGroupSeq</param>
        public static void DeleteGroupSetting(Collection<int> cameraGroupSeq)
        {
            // Void form of the retry loop: the delete counts as done only when the loop is left by
            // break, and a failure is reported only by the exception after the tenth attempt.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The same cameraGroupSeq collection is sent on each attempt; the wrapper
                        // does not check whether an earlier attempt that threw had already removed
                        // anything.
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteGroupSetting(cameraGroupSeq);
                        // break leaves both the lock and the loop; without it the delete would be
                        // sent again on every one of the ten passes.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        // With no return value, this rethrow is the only way a caller learns that
                        // all ten delete attempts failed.
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// グループ単位設定情報の新規追加
        /// </summary>
        /// <param name="groupData">インスタンスデータ</param>
        /// <returns>成功:0 失敗:-1</returns>
        public static int AddIndividualGroupSetting(IndividualGroupSettingModel groupData)
        {
            // A retry resends groupData in full; nothing here checks whether an earlier attempt
            // that threw had already added the group, so a repeat add is handled only by ASDB.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote add's result is returned as is; the 0 or -1 in the summary
                        // comes from ASDB, not from this wrapper.
                        return ASDBRemoteObjectManager.Instance.ASDB.AddIndividualGroupSetting(groupData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            // Reached by no attempt; failures leave through the rethrow.
            return -1;
        }
      
        /// <summary>
        /// グループ単位設定情報の更新
        /// </summary>
        /// <param name="groupData">インスタンスデータ</param>
        /// <returns>成功:0 失敗:-1</returns>
        public static int UpdateIndividualGroupSetting(IndividualGroupSettingModel groupData)
        {
            // Same retry loop as AddIndividualGroupSetting, with the update request resent
            // unchanged on each attempt.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote update's result goes straight back; the wrapper sets no code
                        // of its own.
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateIndividualGroupSetting(groupData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// カメラグループ情報のオーダを含む一部情報を更新
        /// </summary>
        /// <param name="groupsData">グループ情報</param>
        public static int UpdateIndividualGroupSettingOfListOfOrder(List<IndividualGroupSettingModel> groupsData)
        {
            // The whole groupsData list travels in one remote call per attempt, so a retry resends
            // every entry, not just the ones a failed attempt may have missed.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Returns the remote int unchanged even though the summary lists no return
                        // values; callers must read its meaning from ASDB.
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateIndividualGroupSettingOfListOfOrder(groupsData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            // Failures end in the rethrow, so this -1 is not what a caller sees after ten failed
            // attempts.
            return -1;
        }

        /// <summary>
        /// グループ単位情報の削除
        /// </summary>
        /// <param name="individualGroupSeqCol">グループ単位Seq情報</param>
        public static void DeleteIndividualGroupSetting(Collection<int> individualGroupSeqCol)
        {
            // Void retry loop for deleting by individual group Seq; success is leaving through
            // break, failure is the rethrown exception.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteIndividualGroupSetting(individualGroupSeqCol);
                        // Without break the same delete would be repeated on each remaining pass
                        // of the loop.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        // Tenth failure: the exception goes to the caller after ten log entries
                        // and nine 100 ms pauses.
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// 単独ユーザのグループ単位リストの取得
        /// </summary>
        /// <param name="userSeq">ユーザSeq</param>
        /// <param name="individualGroup">グループ単位情報</param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int GetIndividualGroupListForUserSeq(int userSeq, ref Collection<IndividualGroupModel> individualGroup)
        {
            // individualGroup is passed by ref, so the caller's own variable reaches ASDB; each
            // attempt passes that variable as it stands at that moment.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The list comes back through the ref argument and the status through the
                        // return value, both from the same successful call.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetIndividualGroupListForUserSeq(userSeq, ref individualGroup);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region HierarchySetting

        /// <summary>
        /// 階層情報をDBに登録する処理（カメラグループ）
        /// </summary>
        /// <param name="hierarchySetting">階層情報</param>
        /// <param name="hierarchyGroup">カメラグループ情報</param>
        /// <returns>0:正常終了、-1：異常終了</returns>
        public static int SetGroupHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchyGroupModel> hierarchyGroup)
        {
            // The hierarchy rows and camera group rows go together in one remote call per attempt,
            // so a retry resends both lists whole.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote result, 0 or -1 in the summary, is returned untouched.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetGroupHierarchyInfo(hierarchySetting, hierarchyGroup);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 階層情報をDBに登録する処理（カメラ）
        /// </summary>
        /// <param name="hierarchySetting">階層情報</param>
        /// <param name="hierarchyCamera">カメラ情報</param>
        /// <returns>0:正常終了、-1：異常終了</returns>
        public static int SetHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchyCameraModel> hierarchyCamera)
        {
            // Same shape as SetGroupHierarchyInfo, but the second list holds camera rows instead
            // of camera group rows.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Both lists are handed over together in one remote call; this wrapper
                        // does not split or reorder them.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetHierarchyInfo(hierarchySetting, hierarchyCamera);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        #endregion

        #region LayoutSetting

        /// <summary>
        /// レイアウト設定情報の取得
        /// </summary>
        /// <param name="layoutSettingModel">レイアウト設定情報</param>
        public static void GetLayoutSetting(ref List<LayoutSettingModel> layoutSettingModel)
        {
            // Void read: the layout list arrives only through the ref argument, so the caller can
            // tell success from failure only by whether an exception is thrown.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The caller's variable is passed by ref to ASDB, which fills it in place
                        // of a return value.
                        ASDBRemoteObjectManager.Instance.ASDB.GetLayoutSetting(ref layoutSettingModel);
                        // break stops the loop after the first read that does not throw, so the
                        // layout is fetched once.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// レイアウト設定情報の更新
        /// </summary>
        /// <param name="layoutSettingModel">レイアウト設定情報</param>
        public static void UpdateLayoutSetting(List<LayoutSettingModel> layoutSettingModel)
        {
            // Void write of the layout list; there is no status to check, and failure after ten
            // attempts shows up only as the rethrown exception.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateLayoutSetting(layoutSettingModel);
                        // Leaving the loop here keeps the update from being sent again on later
                        // passes.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
        #endregion

        #region LevelSetting

        /// <summary>
        /// レベル設定情報の取得
        /// </summary>
        /// <param name="levelDateDictionary">レベル設定情報</param>
        public static int GetLevelSetting(ref Dictionary<int, LevelSettingModel> levelDateDictionary)
        {
            // Unlike GetLayoutSetting this read also returns a status, while the dictionary itself
            // comes back through ref.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Both the status and the filled dictionary come from this one remote
                        // call.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetLevelSetting(ref levelDateDictionary);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            // Failures end in the rethrow, so this -1 does not report a failed read.
            return -1;
        }

        /// <summary>
        /// レベル設定情報の更新
        /// </summary>
        /// <param name="levelDateDictionary">レベル設定情報</param>
        public static void UpdateLevelSetting(Dictionary<int, LevelSettingModel> levelDateDictionary)
        {
            // Void write of the whole level dictionary; a retry resends every entry.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateLevelSetting(levelDateDictionary);
                        // break ends the loop after the first update that does not throw.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
        #endregion

        #region MailServerSetting

        /// <summary>
        /// メール送信サーバ設定情報の取得
        /// </summary>
        /// <param name="info">
        /// メール送信サーバ設定情報
        /// </param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int GetMailServerSetting(ref MailServerSettingModel info)
        {
            // The mail server settings object is passed by ref, so ASDB may hand back a different
            // instance in the caller's variable.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Status and settings both come from this single remote call.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetMailServerSetting(ref info);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// メール送信サーバ設定情報の更新
        /// </summary>
        /// <param name="info">
        /// メール送信サーバ設定情報</param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int UpdateMailServerSetting(MailServerSettingModel info)
        {
            // Same retry loop as the read above, for writing the mail server settings.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote status, -1 or 1 in the summary, is returned unchanged.
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateMailServerSetting(info);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region MailSetting

        /// <summary>
        /// メール設定情報の取得
        /// </summary>
        /// <param name="mailList">メール設定情報</param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int GetMailSetting(ref Collection<MailSettingData> mailList)
        {
            // The mail list comes back through the ref collection; the returned int is the remote
            // status.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // A failed attempt does not change the outcome of a later one; each
                        // attempt passes the collection variable as it stands then.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetMailSetting(ref mailList);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        ///  メール設定情報への新規追加
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="mailAddr">メールアドレス</param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int AddMailSetting(String name, String mailAddr)
        {
            // Name and address are sent as two strings; a retry repeats the same add, and only
            // ASDB decides how a second copy is treated.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote add's status is returned as is.
                        return ASDBRemoteObjectManager.Instance.ASDB.AddMailSetting(name, mailAddr);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        ///  メール設定情報への更新
        /// </summary>
        /// <param name="id">登録NO</param>
        /// <param name="name">名称</param>
        /// <param name="mailAddr">メールアドレス</param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int UpdateMailSetting(int id, String name, String mailAddr)
        {
            // id picks the entry to change; all three arguments are sent unchanged on each
            // attempt.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote update's status goes straight back.
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateMailSetting(id, name, mailAddr);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// メール設定情報の削除
        /// </summary>
        /// <param name="idList">
        /// 登録NO</param>
        public static void DeleteMailSetting(Collection<int> idList)
        {
            // Void delete by a collection of entry numbers; success is the break, failure is the
            // rethrown exception.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteMailSetting(idList);
                        // break stops the same delete from being sent on the remaining passes.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
        #endregion

        #region MapSetting

        /// <summary>
        /// マップ情報の取得
        /// </summary>
        /// <param name="mapData">マップ情報</param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int GetMapSetting(ref Collection<MapSettingModel> mapData)
        {
            // Map data comes back through the ref collection, with the remote status as the return
            // value.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Both values come from this one call.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetMapSetting(ref mapData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        ///  マップ情報への新規追加
        /// </summary>
        /// <param name="mapData">マップ情報</param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int AddMapSetting(MapSettingModel mapData)
        {
            // A retry resends mapData whole; the wrapper does not check whether an earlier attempt
            // that threw had already stored the map.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote status is returned as is.
                        return ASDBRemoteObjectManager.Instance.ASDB.AddMapSetting(mapData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        ///  マップ情報の取得
        /// </summary>
        /// <param name="mapSeq">mapSeq</param>
        /// <param name="image">image</param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int GetMapImageSetting(int mapSeq, ref byte[] image)
        {
            // The map image is handed back as a byte array through ref, keyed by mapSeq.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Status and image come from the same remote call.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetMapImageSetting(mapSeq, ref image);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        ///  アイコン情報の取得
        /// </summary>
        /// <param name="mapSeq">mapSeq</param>
        /// <param name="arrangeSeq">arrangeSeq</param>
        /// <param name="image">image</param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int GetIconImageSetting(int mapSeq, int arrangeSeq, ref byte[] image)
        {
            // Like GetMapImageSetting, but the image is picked by both mapSeq and arrangeSeq.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The icon bytes come back through ref and the status through the return
                        // value.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetIconImageSetting(mapSeq, arrangeSeq, ref image);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        ///  マップ情報への更新
        /// </summary>
        /// <param name="mapData">マップ情報</param>
        /// <returns>-1:失敗、1:成功</returns>
        public static int UpdateMapSetting(List<MapSettingModel> mapData)
        {
            // The whole mapData list is sent in one remote call per attempt.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote status is returned unchanged.
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateMapSetting(mapData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// マップ情報で使用中のマップシーケンス番号を問い合わせる
        /// </summary>
        /// <param name="mapSeq">マップSeq情報</param>
        /// <returns>-1:エラー 0:ネットワーク異常 1:正常</returns>
        public static int ConfirmMapArangeUsage(Collection<int> mapSeq)
        {
            // Same usage-query loop as ConfirmAlarmLinkageUsage, applied to map Seqs.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote code is returned uninterpreted, including its own network and
                        // error values.
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmMapArangeUsage(mapSeq);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// マップ情報の削除
        /// </summary>
        /// <param name="mapSeq">マップSeq情報</param>
        public static void DeleteMapSetting(Collection<int> mapSeq)
        {
            // Void delete of maps by Seq; success is leaving through break, failure is the
            // exception after ten attempts.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteMapSetting(mapSeq);
                        // Without this break the delete would run again on every remaining pass.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// マップの並び順の更新処理
        /// </summary>
        /// <param name="mapData">マップ情報</param>
        public static void UpdateMapOrder(List<MapSettingModel> mapData)
        {
            // Void write of the map order; the full list is resent on each retry.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateMapOrder(mapData);
                        // break ends the loop after the first order update that does not throw.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
        #endregion

        #region MaxMonitorSetting

        /// <summary>
        /// 最大化モニタ設定情報の取得
        /// </summary>
        /// <param name="maxMonitorSettingModel">最大化モニタ設定情報</param>
        public static void GetMaxMonitorSetting(ref MaxMonitorSettingModel maxMonitorSettingModel)
        {
            // Void read: the maximized-monitor settings come back only through the ref argument,
            // with no status value.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.GetMaxMonitorSetting(ref maxMonitorSettingModel);
                        // break stops the loop after the first read that does not throw.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// 最大化モニタ設定情報の更新
        /// </summary>
        /// <param name="maxMonitorSettingModel">最大化モニタ設定情報</param>
        public static void UpdateMaxMonitorSetting(MaxMonitorSettingModel maxMonitorSettingModel)
        {
            // Void write of the maximized-monitor settings; failure shows up only as the rethrown
            // exception.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateMaxMonitorSetting(maxMonitorSettingModel);
                        // Leaving the loop here prevents a second identical update.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// 最大化モニタ設定情報の更新
        /// </summary>
        public static void UpdateMonitorUseFlg()
        {
            // Takes no arguments, so every retry sends exactly the same request.
            for (int count = 0; count < 10; count++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateMonitorUseFlg();
                        // break ends the loop once the call does not throw.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    //リトライオーバー
                    if (count >= 9)
                    {
                        // After ten failures the exception is rethrown; as in every method here,
                        // there is no return value to report the error instead.
                        throw ex;
                    }
                    //指定したミリ秒数でカレントスレッドを中断
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
        #endregion

    }
}
