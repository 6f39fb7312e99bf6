/*
 * Exposes static wrappers that read and write system settings, controller, auto delete, DB sync
 * and timeline server data, user accounts and fisheye camera channel settings by forwarding each
 * call to the ASDB object held by ASDBRemoteObjectManager.Instance. Every wrapper follows the same
 * pattern: up to ten attempts, each holding the shared _lock for the length of the forwarded call.
 * Each failed attempt is logged under the tag ASM300 and followed by a 100 ms pause. The exception
 * from the tenth failure is rethrown, so a caller sees either a completed call or an exception.
 * Return values and ref results come straight from the forwarded call.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.ObjectModel;
using System.Threading;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>Class that wraps properies of ASDBRemote object</summary>
    public static partial class ASDBRemoteObjectWrapper
    {

        /// <summary>Gets the controller information</summary>
        /// <param name="contInfo">Controller information</param>
        public static void GetControllerInfo(ref ControllerSettingModel contInfo)
        {
            // The attempt counter runs from 0 to 9. A success on attempt 0 leaves at once, while a
            // persistent failure costs ten forwarded calls and nine 100 ms pauses, about 0.9 s of
            // sleep before the exception reaches the caller.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    // Holding _lock around the forwarded call serializes it with every other
                    // wrapper here that takes the same lock, so two threads never use ASDB through
                    // these methods at the same time.
                    lock (_lock)
                    {
                        // contInfo is passed by reference, so whatever the forwarded call assigns
                        // to it becomes visible to the caller. A retry passes the variable as it
                        // stands after the failed attempt.
                        ASDBRemoteObjectManager.Instance.ASDB.GetControllerInfo(ref contInfo);
                        // break inside the lock block exits the retry loop, and the lock statement
                        // still releases _lock on the way out.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Every failed attempt is logged, not only the last, so one call that fails
                    // ten times leaves ten Error entries.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    // tries reaches 9 only on the tenth attempt. Rethrowing there is what ends the
                    // loop after ten failures, so the loop never falls through silently.
                    if (tries >= 9) throw ex;
                    // The pause runs after the exception has left the lock block, so _lock is
                    // already released and other threads may use ASDB while this one waits.
                    Thread.Sleep(100);
                }
            }
        }
               
        /// <summary>Gets the auto delete settings</summary>
        /// <param name="autoDeleInfo">Auto Delete settings</param>
        public static void GetAutoDeleteInfo(ref AutoDeleteSettingModel autoDeleInfo)
        {
            // Reads the auto delete settings into the caller's model with the same ten-attempt
            // loop as GetControllerInfo.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        // ASDBRemoteObjectManager.Instance.ASDB is read again on each attempt
                        // inside the lock, so a retry uses whatever object that property returns
                        // at that moment.
                        ASDBRemoteObjectManager.Instance.ASDB.GetAutoDeleteInfo(ref autoDeleInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    // On attempts 0 to 8 the exception is swallowed here after logging; the caller
                    // hears of it only if all ten attempts fail.
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Gets the proper age/gender setting</summary>
        /// <param name="starterFlg">Starter flag</param>
        /// <param name="ageGenderEnable">ASM internal Age/Gender</param>
        /// <param name="cautionFaceListEnable">Caution face list setting</param>
        /// <param name="alarmDeleteDialogEnable">Delete alarm confirmation</param>
        public static void GetAutoFSMonitor(ref int starterFlg, ref int ageGenderEnable, ref int cautionFaceListEnable, ref int alarmDeleteDialogEnable)
        {
            // Reads four integer settings in one forwarded call. All four are ref, so the caller's
            // own variables receive the values.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Argument order must match the forwarded signature: starter flag,
                        // age/gender, caution face list, then alarm delete dialog. All four are
                        // int, so swapping two would still compile but would exchange the
                        // settings.
                        ASDBRemoteObjectManager.Instance.ASDB.GetAutoFSMonitor(ref starterFlg, ref ageGenderEnable, ref cautionFaceListEnable, ref alarmDeleteDialogEnable);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }
        

        /// <summary>Updates the Base settings in System_Info</summary>
        /// <param name="systemInfo">system Information</param>
        public static void UpdateSystemInfo(BasicSettingModel systemInfo)
        {
            // Write counterpart of the reads above. The model is not passed by ref, so nothing is
            // handed back, and success is shown only by returning without an exception.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateSystemInfo(systemInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    // The catch does not tell exception types apart, so a failure that repeats on
                    // every attempt is still tried ten times.
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }
      
        /// <summary>Updates the Alarm settings in system_info</summary>
        /// <param name="alarmInfo">alarm settings information</param>
        public static void UpdateAlarmInfo(AlarmSettingModel alarmInfo)
        {
            // Each Update*Info wrapper writes one settings group in its own locked call. Saving
            // several groups takes several calls, and nothing here undoes groups already written
            // if a later one fails.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The lock covers only this single call, so another thread may read or
                        // write settings between this write and the caller's next one.
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateAlarmInfo(alarmInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Updates the Error settings in system_info</summary>
        /// <param name="errorInfo">Errors information</param>
        public static void UpdateErrorInfo(ErrorSettingModel errorInfo)
        {
            // Writes the error settings group with the same retry, logging and rethrow behaviour
            // as the other Update*Info wrappers.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateErrorInfo(errorInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Updates the Network settings in system_info</summary>
        /// <param name="networkInfo">Network settings information</param>
        public static void UpdateNetworkInfo(NetworkSettingModel networkInfo)
        {
            // Writes the network settings group; like the other writes, it returns nothing, and
            // failure shows only as an exception after the tenth attempt.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateNetworkInfo(networkInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Updates the Alarm port settings in system_info</summary>
        /// <param name="originalAlarmInfo">Alarm port settings information</param>
        public static void UpdateOriginalAlarmNotificationInfo(OriginalAlarmSettingModel originalAlarmInfo)
        {
            // Writes the alarm port settings carried in OriginalAlarmSettingModel, retried and
            // locked like the other settings writes.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateOriginalAlarmNotificationInfo(originalAlarmInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Updates the security settings in system_info</summary>
        /// <param name="secureInfo">Security settings information</param>
        public static void UpdateSecureInfo(SecureSettingModel secureInfo)
        {
            // Writes the security settings group through the same ten-attempt locked loop.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateSecureInfo(secureInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

       /// <summary>Updates the LiveMonitor settings in system_info</summary>
        /// <param name="liveMonitorInfo">LiveMonitor settings information</param>
        public static void UpdateLiveMonitorInfo(LiveMonitorSettingModel liveMonitorInfo)
        {
            // Writes the live monitor settings group through the same ten-attempt locked loop.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateLiveMonitorInfo(liveMonitorInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }
        /// <summary>Updates the Performance settings in system_info</summary>
        /// <param name="perInfo">performance setting  settings information</param>
        public static void UpdatePerformanceInfo(PerformanceSettingModel perInfo)
        {
            // Writes the performance settings group through the same ten-attempt locked loop.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdatePerformanceInfo(perInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }        

        /// <summary>Updates the controller information</summary>
        /// <param name="contInfo">controller information</param>
        public static void UpdateControllerInfo(ControllerSettingModel contInfo)
        {
            // Pairs with GetControllerInfo. Unlike that method it takes the model without ref, so
            // the caller's variable cannot be replaced by the forwarded call.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateControllerInfo(contInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }
        
        /// <summary>Updates delete setting information</summary>
        /// <param name="autoDeleInfo">Auto Delete settings</param>
        public static void UpdateAutoDeleteInfo(AutoDeleteSettingModel autoDeleInfo)
        {
            // Pairs with GetAutoDeleteInfo, sending the model back without ref.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateAutoDeleteInfo(autoDeleInfo);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Updates the age and gender settings</summary>
        /// <param name="managementSeq">Management sequence</param>
        /// <param name="starterNum">Number of simultaneous work</param>
        /// <param name="ageGenderEnable">ASM internal Age/Gender</param>
        /// <param name="cautionFaceEnable">Caution face list setting</param>
        /// <param name="alarmDeleteDialogEnable">Delete alarm confirmation</param>
        public static void UpdateAutoFSMonitor(int managementSeq, int starterNum, int ageGenderEnable, int cautionFaceEnable, int alarmDeleteDialogEnable)
        {
            // Unlike GetAutoFSMonitor, this takes a managementSeq and a starterNum in place of the
            // starter flag. All five values are plain ints passed by value.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The five arguments are all int, so an out-of-order argument would not be
                        // caught at compile time; the order here follows the forwarded signature.
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateAutoFSMonitor(
                            managementSeq, starterNum, ageGenderEnable, cautionFaceEnable, alarmDeleteDialogEnable);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Update delete confirmation dialog setting</summary>
        /// <param name="managementSeq">Management sequence</param>
        /// <param name="alarmDeleteDialogEnable">ON-OFF alarm delete confirmation dialog</param>
        public static void UpdateAlarmDeleteDialog(int managementSeq, int alarmDeleteDialogEnable)
        {
            // Writes only the alarm delete dialog value for the given managementSeq, a narrower
            // call than UpdateAutoFSMonitor, which also carries that value.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateAlarmDeleteDialog(managementSeq, alarmDeleteDialogEnable);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Gets the DB synch date and time</summary>
        /// <param name="syncDBDt">DB sync date and time</param>
        public static void GetDBSyncDt(ref DateTime syncDBDt)
        {
            // DateTime is a value type, so ref is what lets the forwarded call write the sync time
            // back into the caller's variable.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.GetDBSyncDt(ref syncDBDt);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }
        /// <summary>Update the last DB sync time</summary>
        /// <param name="syncDBDt">Date and time of DB sync</param>
        public static void UpdateDBSyncDt(DateTime syncDBDt)
        {

            // Stores the given sync time through the forwarded call, the write counterpart of
            // GetDBSyncDt.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateDBSyncDt(syncDBDt);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Gets timeline server information</summary>
        /// <param name="TimelineServerSettingModel">timeline server  information</param>
        public static void GetTimelineServerSetting(ref TimelineServerSettingModel TimelineServerSettingModel)
        {
            // The parameter shares its name with its type. Inside this method the name refers to
            // the parameter, which is passed by ref so the caller receives the result.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.GetTimelineServerSetting(ref TimelineServerSettingModel);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }
                
        /// <summary>Updates timeline server information</summary>
        /// <param name="TimelineServerSettingModel">timeline server  information</param>
        public static void UpdateTimelineServerSetting(TimelineServerSettingModel TimelineServerSettingModel)
        {
            // Same name rule as the getter: TimelineServerSettingModel here is the argument, sent
            // without ref.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.UpdateTimelineServerSetting(TimelineServerSettingModel);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }
       
        /// <summary>Gets a list of users (General, account administrator)</summary>
        /// <param name="colUserDataModel">User list up to account list </param>
        /// <param name="maxUser"> Max number of users created </param>
        /// <returns>Number of acquisitions   -1:failed</returns>
        public static int GetUserList(ref Collection<UserSettingDataModel> colUserDataModel, int maxUser)
        {
            // Unlike the void wrappers, a success leaves by returning the forwarded result from
            // inside the lock, so no break is needed.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        // A -1 from the forwarded call is returned as is and not retried; only an
                        // exception causes another attempt.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetUserList(ref colUserDataModel, maxUser);                       
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            // C# requires a value after the loop. Since the tenth failure rethrows, a run of
            // failed attempts reaches the caller as an exception, not as this -1.
            return -1;
        }

        /// <summary>Gets a list of users</summary>
        /// <param name="colAllUserDataModel">User list up to account list </param>
        /// <param name="maxUser"> Max number of users created </param>
        /// <returns>Number of acquisitions   -1:failed</returns>
        public static int GetUserList(ref Collection<UserDataModel> colAllUserDataModel, int maxUser)
        {
            // The overload is picked by the collection's element type. Because the argument is
            // ref, the caller's variable must be exactly Collection<UserDataModel>, with no
            // conversion.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {                        
                        // maxUser is forwarded unchanged, and this wrapper does not check it or
                        // the collection's count.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetUserList(ref colAllUserDataModel, maxUser);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            // Same post-loop value as the other GetUserList overload; failures after ten attempts
            // surface as an exception instead.
            return -1;
        }

        /// <summary>Adds user information</summary>
        /// <param name="userData">User information</param>
        /// <returns>Success/Error   0：Success、-1：Error</returns>
        public static int AddUserInfo(UserSettingDataModel userData)
        {
            // The loop reissues the same add after any exception, with no check of whether the
            // previous attempt took effect.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The forwarded status is returned unchanged; a non-exception error code
                        // ends the loop at once.
                        return ASDBRemoteObjectManager.Instance.ASDB.AddUserInfo(userData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
               
        /// <summary>Updates user information</summary>
        /// <param name="userData">User information</param>
        /// <returns>Normal termination / abnormal termination  0:Normal   -1:Abnormal</returns>
        public static int UpdateUserInfo(UserSettingDataModel userData)
        {
            // Like AddUserInfo, this returns the forwarded status directly and retries only on
            // exceptions.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdateUserInfo(userData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            // Needed for every code path to return a value; the rethrow on the tenth attempt
            // leaves the method before this line.
            return -1;
        }

        /// <summary>Deletes user information</summary>
        /// <param name="userData">User information collection</param>
        public static void DeleteUserInfo(Collection<UserSettingDataModel> userData)
        {
            // Passes the whole collection in one call; an empty or null collection is forwarded as
            // is, since nothing here checks it.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        // All the users in the collection go in a single locked call, so the lock
                        // is held once for the whole batch rather than once per user.
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteUserInfo(userData);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Confirms the usage of user information</summary>
        /// <param name="deleteUsers">User information collection</param>
        /// <returns>Normal termination / abnormal termination  0:Normal   -1:Abnormal</returns>
        public static int ConfirmUserInfoUsage(Collection<UserSettingDataModel> deleteUsers)
        {
            // Takes the same collection type as DeleteUserInfo. Its int result is returned
            // unchanged, so the caller decides what a nonzero value means.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmUserInfoUsage(deleteUsers);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>Set camera channel setting monitoring</summary>
        /// <param name="equipment">Device editor Camera information collection</param>
        /// <returns>Setting channel 1 0:Success   -1:Failed</returns>
        public static int ConfirmEquipmentInfoUsageFromEnableCamera(EquipmentModel equipment)
        {
            // Forwards one EquipmentModel and returns the forwarded int result directly from
            // inside the lock.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.ConfirmEquipmentInfoUsageFromEnableCamera(equipment);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }

            // Follows the same post-loop return as the user methods; ten failures end in the
            // rethrow above instead.
            return -1;
        }

        /// <summary>Table Delete Fisheye Camera Settings</summary>
        /// <param name="equipment">Device editor Camera infomation collection</param>
        public static void DeleteEnableFishEyeCameraFromTable(EquipmentModel equipment)
        {
            // The fisheye camera methods below each forward one EquipmentModel in their own lock
            // acquisition. A sequence of them is therefore not atomic with respect to other
            // threads.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        // No result is returned, so a completed delete is shown only by this
                        // method returning normally.
                        ASDBRemoteObjectManager.Instance.ASDB.DeleteEnableFishEyeCameraFromTable(equipment);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Bookmark column Channel 1 ON fish eye camera settings for</summary>
        /// <param name="equipment">Device editor Camera infomation collection</param>
        public static void AddFishEyeCameraChannelOne(EquipmentModel equipment)
        {
            // Forwards the equipment for the channel 1 setting; like the other writes, it is
            // retried on any exception.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddFishEyeCameraChannelOne(equipment);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Bookmark io column all Channel ON fish eye camera settings for</summary>
        /// <param name="equipment">Device editor Camera infomation collection</param>
        public static void AddFishEyeCameraChannelAll(EquipmentModel equipment)
        {
            // Forwards the equipment for the all-channel setting through the same locked
            // ten-attempt loop.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.AddFishEyeCameraChannelAll(equipment);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>Setting channel for ALL</summary>
        /// <param name="equipment">Device editor Camera infomation collection</param>
        public static void CheckAllEnable(EquipmentModel equipment)
        {
            // Forwards the equipment for the all-channel check; any outcome the forwarded call
            // produces reaches the caller only through the model or an exception, since nothing is
            // returned.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.CheckAllEnable(equipment);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }
        
        /// <summary>Retrieving camera advanced setting information</summary>
        /// <param name="cameraID">Camera ID</param>
        /// <param name="adv">Camera advanced setting information</param>
        public static void GetAdvancedSetting(int cameraID, ref AdvancedSettingDataModel adv)
        {
            // cameraID selects the camera and adv receives the result by ref; cameraID itself is
            // not checked here.
            for (int tries = 0; tries < 10; tries++)
            {
                try
                {
                    lock (_lock)
                    {
                        ASDBRemoteObjectManager.Instance.ASDB.GetAdvancedSetting(cameraID, ref adv);
                    }

                    // Here break sits after the lock block instead of inside it. The effect is the
                    // same, since the lock is released before the loop is left either way.
                    break;
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "ex=" + ex);
                    // The same rethrow rule applies: tries equals 9 only on the tenth attempt,
                    // when the exception reaches the caller.
                    if (tries >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
        }
    }
}
