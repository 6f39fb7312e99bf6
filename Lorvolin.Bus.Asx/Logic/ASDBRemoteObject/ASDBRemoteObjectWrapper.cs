/*
 * Forwards each status, settings and control request to the remote ASDB object reached through
 * ASDBRemoteObjectManager.Instance, wrapping every call in the same retry pattern. Each attempt
 * takes the shared _lock, so calls from different threads reach the remote object one at a time,
 * and Instance and ASDB are read again on every attempt. A failed attempt is logged under code
 * ASM300 and, after a 100 ms pause, retried, up to 10 attempts in all; the tenth failure rethrows
 * the exception to the caller. Value-returning methods pass the remote result back unchanged, and
 * ref arguments go straight to the remote call. The first six methods log failures at fatal level
 * and all later ones at error level.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    public static partial class ASDBRemoteObjectWrapper
    {
        /// <summary>
        /// ASM状態を取得
        /// </summary>
        public static int GetStatus()
        {
            int result = 0;
            // Ten attempts, with i running from 0 to 9; i also decides when to stop, because only
            // the catch for i = 9 rethrows. Example: if the first three attempts throw and the
            // fourth succeeds, the caller waits about 300 ms plus call time and gets the fourth
            // call's value.
            for(int i =0; i < 10; i++)
            {                
                // The try encloses the lock, so an exception from the remote call leaves the lock
                // block first and releases _lock before logging and sleeping; other threads can
                // use the remote object during the pause.
                try
                {
                    // Every method in this class locks the same _lock object, so a slow call here
                    // holds up every other wrapper call, not only other GetStatus calls.
                    lock (_lock)
                    {
                        // Instance and its ASDB property are read inside the try, so an exception
                        // raised while obtaining them is caught and retried just like a failure of
                        // the remote call itself.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetStatus();
                        // Returning from inside the lock releases it and ends the loop at once
                        // with the remote status value.
                        return result;
                    }
                }
                catch(Exception e)
                {
                    // Logged on every failed attempt, not only the last, so ten failures in a row
                    // write ten fatal entries, each with the full exception text.
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_FATAL, "ex=" + e?.ToString());
                    // On the tenth attempt (i = 9) the exception is rethrown with a bare throw,
                    // which keeps its original stack trace, and no pause follows.
                    if(i >= 9)
                        throw;
                    // The calling thread is blocked during the pause. With at most nine pauses, a
                    // call that fails every time waits at least 900 ms in total before the
                    // exception reaches the caller.
                    System.Threading.Thread.Sleep(100);
                }
            }
            // The loop leaves only by returning the remote value or by rethrowing at i = 9, so a
            // caller sees one of those two outcomes.
            return -1;
        }


        /// <summary>
        /// ASM情報取得
        /// </summary>
        public static bool GetSystemInfo(ref Logic.DataModel.SettingDataModel.BasicSettingModel _mBasicInfo)
        {
            bool result = false;
            // Same ten-attempt loop as GetStatus, with false in place of -1 after the loop.
            for(int i = 0; i< 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // _mBasicInfo is passed by ref, so whatever the remote call writes to it
                        // reaches the caller's variable; the remote boolean is returned unchanged.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetSystemInfo(ref _mBasicInfo);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_FATAL, "ex=" + e?.ToString());
                    // The same ref variable is handed over on every attempt, so a retry uses
                    // whatever value that variable holds at that moment.
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }


        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="userId">ユーザID</param>
        public static bool LoadData(string userId, ref Lorvolin.Bus.Asx.FW.Account.AccountDataSet _account)
        {
            bool result = false;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // userId and the _account dataset are forwarded as given; no check is made
                        // here for a null or empty userId, so such input goes to the remote side
                        // and any exception it raises is retried like any other.
                        result = ASDBRemoteObjectManager.Instance.ASDB.LoadData(userId, ref _account);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged at fatal level, as in the methods above.
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_FATAL, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }

      
        /// <summary>
        /// ASM再起動を要求する。
        /// </summary>
        public static int ASMServiceManagerReboot()
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // A call that throws is simply repeated, so the reboot request may reach
                        // the remote side more than once during one call of this method.
                        result = ASDBRemoteObjectManager.Instance.ASDB.ASMServiceManagerReboot();
                        return result;
                    }
                }
                catch (Exception e)
                {
                    // Each failed reboot request is logged at fatal level before the next attempt.
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_FATAL, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }


        /// <summary>
        /// ASM停止要求
        /// </summary>
        public static void OnStopRequest()
        {
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.OnStopRequest();
                        // break leaves both the lock and the loop; void methods use it where
                        // value-returning methods return, and the method ends once a call
                        // completes without throwing.
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_FATAL, "ex=" + e?.ToString());
                    // The call returns nothing, so after ten failures this rethrown exception is
                    // the only sign of failure a caller receives.
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// レポートデータロード
        /// </summary>
        public static void ReportTypeLoad()
        {
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Success is judged only by the absence of an exception, since the remote
                        // call returns nothing to check.
                        ASDBRemoteObjectManager.Instance.ASDB.ReportTypeLoad();
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_FATAL, "ex=" + e?.ToString());
                    // Rethrows on the tenth failed attempt, as in OnStopRequest.
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Admin ユーザ取得（取得失敗はExceptionを投げる）
        /// </summary>
        public static void GetAdminUserInfo(ref Logic.DataModel.SettingDataModel.AdminUserSettingModel adminUserInfo)
        {
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The admin user data comes back only through the ref argument; the method
                        // has no return value of its own.
                        ASDBRemoteObjectManager.Instance.ASDB.GetAdminUserInfo(ref adminUserInfo);
                        break;
                    }
                }
                catch (Exception e)
                {
                    // From here on, failed attempts are logged at error level rather than fatal;
                    // the retry count and pause are unchanged.
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Admin ユーザ情報更新
        /// </summary>
        public static int UpdateAdminUserInfo(Logic.DataModel.SettingDataModel.AdminUserSettingModel adminUserInfo)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote int is returned unchanged; this wrapper gives it no meaning
                        // of its own.
                        result = ASDBRemoteObjectManager.Instance.ASDB.UpdateAdminUserInfo(adminUserInfo);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        #region AD連携設定

        /// <summary>
        /// AD連携設定取得
        /// </summary>		
        public static int GetADSetting(ref DataModel.SettingDataModel.ADConnectModel adConnect)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // adConnect is filled through ref, and the remote int result is passed
                        // back as the method's value.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetADSetting(ref adConnect);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// AD連携設定設定
        /// </summary>		
        public static int SetADSetting(Logic.DataModel.SettingDataModel.ADConnectModel adConnect)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The model is passed by value, and each retry sends the same object
                        // again.
                        result = ASDBRemoteObjectManager.Instance.ASDB.SetADSetting(adConnect);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// AD連携有無確認
        /// </summary>
        public static bool CheckActiveDirectoryEnable()
        {
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Returns the remote bool directly, without a local result variable;
                        // leaving through return also releases the lock.
                        return ASDBRemoteObjectManager.Instance.ASDB.CheckActiveDirectoryEnable();
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            // As in GetSystemInfo, the loop ends only by returning or by rethrowing at i = 9.
            return false;
        }
        #endregion

        #region アラーム連動設定
        /// <summary>
        /// 情報コードグループ取得
        /// </summary>
        public static int GetAlarmLinkageSetting(ref Collection<Logic.DataModel.SettingDataModel.AlarmLinkageModel> groupData)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Because groupData is passed by ref, the remote call can assign a
                        // different collection to the caller's variable as well as fill the one
                        // passed in.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetAlarmLinkageSetting(ref groupData);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 情報コードグループ設定追加
        /// </summary>
        public static int AddAlarmLinkageSetting(Logic.DataModel.SettingDataModel.AlarmLinkageModel groupData, ref int duplicationID)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // duplicationID travels by ref alongside the int result, so a value the
                        // remote call writes to it reaches the caller's variable; a retry passes
                        // that same variable in again.
                        result = ASDBRemoteObjectManager.Instance.ASDB.AddAlarmLinkageSetting(groupData, ref duplicationID);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 情報コードグループ設定更新
        /// </summary>
        public static int UpdateAlarmLinkageSetting(Logic.DataModel.SettingDataModel.AlarmLinkageModel groupData, ref int duplicationID)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Same ref handling of duplicationID as in AddAlarmLinkageSetting,
                        // forwarded under the shared lock.
                        result = ASDBRemoteObjectManager.Instance.ASDB.UpdateAlarmLinkageSetting(groupData, ref duplicationID);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 情報コードグループ設定削除
        /// </summary>		
        public static void DeleteAlarmLinkageSetting(Collection<int> cameraGroupSeq)
        {
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The whole collection of sequence numbers goes to the remote side in one
                        // call, and a retry resends the entire collection.
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteAlarmLinkageSetting(cameraGroupSeq);
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
        #endregion

        #region システム条件設定

        /// <summary>
        /// ライブモニタ最大数更新
        /// </summary>
        public static int UpdateLiveMonitorMax(int liveMonitorMax)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // liveMonitorMax is forwarded as given; no range check is made here, so
                        // zero or negative values reach the remote side unchanged.
                        result = ASDBRemoteObjectManager.Instance.ASDB.UpdateLiveMonitorMax(liveMonitorMax);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 操作監視最大数更新
        /// </summary>
        public static int UpdateOpeMonitorMax(int opeMonitorMax)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {                
                try
                {
                    lock (_lock)
                    {
                        // opeMonitorMax is forwarded unchecked, like liveMonitorMax in
                        // UpdateLiveMonitorMax.
                        result = ASDBRemoteObjectManager.Instance.ASDB.UpdateOpeMonitorMax(opeMonitorMax);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// カメラ能力を魚眼にする
        /// </summary>
        public static int UpdateCapabilityToFishEye()
        {
            int result = 0;
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Takes no arguments; a failed call is repeated up to ten times like every
                        // other wrapper.
                        result = ASDBRemoteObjectManager.Instance.ASDB.UpdateCapabilityToFishEye();
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if (i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 切り出し情報/解像度情報を削除する
        /// </summary>
        public static int DeleteCroppingInfoAndResolutionInfo()
        {
            int result = 0;
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Takes no arguments and returns the remote int unchanged; each retry
                        // sends the delete request again.
                        result = ASDBRemoteObjectManager.Instance.ASDB.DeleteCroppingInfoAndResolutionInfo();
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if (i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

    
        #endregion

        #region CATEGORY設定

        /// <summary>
        /// CATEGORY情報取得
        /// </summary>
        public static int GetCategorySetting(ref SortedList<int, string> CategoryList)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {                    
                        // CategoryList is passed by ref, so the remote call can fill it or assign
                        // a new list to the caller's variable.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetCategorySetting(ref CategoryList);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// Overload that also returns ColorList, an int array per key, alongside the names in
        /// CategoryList; both lists go by ref through one remote call under one hold of the lock,
        /// so they come from the same call.
        /// </summary>
        public static int GetCategorySetting(ref SortedList<int, string> CategoryList, ref SortedList<int, int[]> ColorList)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {                    
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetCategorySetting(ref CategoryList, ref ColorList);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// カテゴリ設定を追加
        /// </summary>
        public static int AddCategoryLinkage(string categoryName, int r, int g, int b)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {                    
                        // The name and the r, g and b values are forwarded without any range or
                        // null check; the remote int result is returned unchanged.
                        result = ASDBRemoteObjectManager.Instance.ASDB.AddCategoryLinkage(categoryName, r, g, b);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// カテゴリ設定を更新
        /// </summary>
        public static int UpdateCategoryLinkage(int categoryID, string categoryName, int r, int g, int b)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // categoryID picks the entry to change; like AddCategoryLinkage, nothing
                        // is validated here before forwarding.
                        result = ASDBRemoteObjectManager.Instance.ASDB.UpdateCategoryLinkage(categoryID, categoryName, r, g, b);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// CATEGORY設定削除
        /// </summary>		
        public static void DeleteCategorySetting(Collection<int> cameraGroupSeq)
        {
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The whole collection goes in one call, and a retry resends all of it.
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteCategorySetting(cameraGroupSeq);
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        #endregion

        #region CAL接続設定

        /// <summary>
        /// CAL接続設定取得
        /// </summary>
        public static int GetCalSetting(ref List<Logic.DataModel.SettingDataModel.CalServerSettingModel> calList)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // calList is passed by ref, so the remote call can fill it or assign a new
                        // list to the caller's variable.
                        result =  ASDBRemoteObjectManager.Instance.ASDB.GetCalSetting(ref calList);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// CAL接続設定を更新
        /// </summary>
        public static int SetCalSetting(List<Logic.DataModel.SettingDataModel.CalServerSettingModel> calList)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The list is forwarded as one call; each retry sends the same list object
                        // again.
                        result = ASDBRemoteObjectManager.Instance.ASDB.SetCalSetting(calList);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// CAL接続設定を削除
        /// </summary>
        public static void DeleteCalSetting(List<Logic.DataModel.SettingDataModel.CalServerSettingModel> calList)
        {
            for(int i =0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The list of entries to delete goes to the remote side as given, and on
                        // failure it is sent again up to ten times in all.
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteCalSetting(calList);
                        break;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        #endregion

        #region キーボード設定画面

        /// <summary>
        /// 	コントローラーグループデータ取得
        /// </summary>
        public static int GetControllerGroup(ref Collection<DataModel.SettingDataModel.ControllerGroupNumberSettingModel> colControllerGroupSettingModel)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {

                        // colControllerGroupSettingModel is passed by ref, so the remote call can
                        // fill it or replace the caller's collection.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetControllerGroup(ref colControllerGroupSettingModel);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 	コントローラーシーケンスデータ取得
        /// </summary>
        public static int GetControllerSequence(ref Collection<DataModel.SettingDataModel.ControllerSequenceNumberSettingModel> colControllerSequenceSettingModel)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {

                        // The sequence collection is returned through ref, in the same way as the
                        // group collection in GetControllerGroup.
                        result =  ASDBRemoteObjectManager.Instance.ASDB.GetControllerSequence(ref colControllerSequenceSettingModel);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 	コントローラーカメラデータ取得
        /// </summary>
        public static int GetControllerCamera(ref Collection<DataModel.SettingDataModel.ControllerCameraNumberSettingModel> colControllerCameraSettingModel)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {

                        // The camera collection is returned through ref; the int result comes
                        // straight from the remote side.
                        result = ASDBRemoteObjectManager.Instance.ASDB.GetControllerCamera(ref colControllerCameraSettingModel);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 	コントローラーグループデータ変更
        /// </summary>
        public static int UpdateControllerGroup(Collection<DataModel.SettingDataModel.ControllerGroupNumberSettingModel> colControllerGroupSettingModel)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {

                        // The group collection is sent as given, with no check here for null or
                        // empty input.
                        result =ASDBRemoteObjectManager.Instance.ASDB.UpdateControllerGroup(colControllerGroupSettingModel);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 	コントローラーシーケンスデータ変更
        /// </summary>
        public static int UpdateControllerSequence(Collection<DataModel.SettingDataModel.ControllerSequenceNumberSettingModel> colControllerSequenceSettingModel)
        {
            int result = 0;
            for(int i = 0; i < 10; i ++)
            {
                try
                {
                    lock (_lock)
                    {

                        // The sequence collection is forwarded unchanged, and a failing call is
                        // retried with the same collection.
                        result = ASDBRemoteObjectManager.Instance.ASDB.UpdateControllerSequence(colControllerSequenceSettingModel);
                        return result;
                    }
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.APLOG_ERROR, "ex=" + e?.ToString());
                    if(i >= 9)
                        throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            // As elsewhere, a caller receives either the remote int or the exception rethrown at i
            // = 9.
            return -1;
        }
        #endregion
    }
}
