/*
 * These methods serve remote and internal requests for the ASDB service by passing each one to a
 * logic-layer class created for that call, such as LogInfo, User, EquipmentSetting or
 * CategorySetting. Results go back to the caller through ref parameters, together with the
 * callee's integer result code. A few reads use the static DBDataTable cache when
 * DBDataTable.Initialized is true and otherwise fall back to a freshly created class, and a few
 * writes reinitialize cache tables after they run. The two alarm log getters then rewrite the text
 * of each entry with a nonzero message ID into a language-specific event name, or failing that a
 * user-defined alarm name. Only those two getters and the system setting getter catch exceptions;
 * they log the exception and hand back an empty result.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.ServiceProcess;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    /// <summary>
    /// ASDB Service of ASDB Service Application
    /// </summary>
    public partial class ASDB : ServiceBase
    {
        #region Message Driven Methods
        /// <summary>
        /// Get Alarm Log
        /// </summary>
        /// <param name="logAll"></param>
        /// <param name="logData">Data of the reception log information</param>
        /// <returns>Processing result</returns>
        private int msg_GetAlarmLog2Remote(bool logAll, ref Collection<LogInfoModel> logData)
        {
            // On an exception the caller gets whatever errCd held at that moment (0 if
            // GetAlarmLog2 itself threw) together with the empty collection built in the catch
            // block.
            int errCd = 0;
            try
            {
                LogInfo logInfo = new LogInfo();
                // logData is an out argument here, so whatever collection the caller passed in by
                // ref is replaced by the one GetAlarmLog2 produces.
                errCd = logInfo.GetAlarmLog2(logAll, out logData);

                // The user-defined alarm settings are only queried when at least one entry came
                // back; an empty result is returned as it is.
                if (logData.Count > 0)
                {
                    IvmdUserDefinedSetting ud = new IvmdUserDefinedSetting();
                    // This empty list only gives setData a value; SelectIvmdUserDefinedSetting
                    // replaces it through its out parameter.
                    List<IvmdUserDefinedModel> setData = new List<IvmdUserDefinedModel>();

                    // The integer stored under the "iVmdUserDefined" constant is passed as the
                    // device manager type, choosing which user-defined rows are selected.
                    int deviceManagerType = ConstantManager.Instance.GetAsInt("iVmdUserDefined");

                    ud.SelectIvmdUserDefinedSetting(out setData, deviceManagerType);
                    // LogInfoModel entries are changed in place through the loop variable, so the
                    // renamed texts reach the caller inside the same logData collection.
                    foreach (LogInfoModel log in logData)
                    {
                        // Entries whose MessageId is 0 keep the LogContents read from the log.
                        if (log.MessageId != 0)
                        {
                            string logContents = log.LogContents;
                            // The language setting is read from the registry again for every entry
                            // that is renamed.
                            string lang = RegistryMove.GetLanguageSetting();
                            // Two-stage naming: ChangeEventName is tried first with the category,
                            // message ID and language; only when it returns false is the
                            // user-defined alarm name table used. In both cases logContents holds
                            // the final text, starting from the stored text.
                            if (ActionIdConverter.ChangeEventName(log.CategoryDiv, log.MessageId, lang, ref logContents) == false)
                            {
                                // The cast to byte keeps only the low eight bits in the default
                                // unchecked context, so a MessageId of 300 would be looked up as
                                // 44.
                                logInfo.AlarmNameChange((byte) log.MessageId, ref logContents, setData);
                            }
                            log.LogContents = logContents;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text is written to the application log under the
                // "AsdbService" name at error level.
                APLog.PrintEx("AsdbService", APLog.LogLevel.Error, "ex=" + ex);

                // Replacing logData with an empty collection means the caller never gets a partly
                // renamed list after a failure.
                logData = new Collection<LogInfoModel>();
            }

            return errCd;
        }

        /// <summary>
        /// Get Alarm Log
        /// </summary>
        /// <param name="logSeq">Number of lines of acquisition log information</param>
        /// <param name="logData">Data of the reception log information</param>
        /// <returns>Processing result</returns>
        private int msg_GetAlarmLog4Remote(int logSeq, ref Collection<LogInfoModel> logData)
        {
            int errCd = 0;
            try
            {
                LogInfo logInfo = new LogInfo();
                // Same flow as msg_GetAlarmLog2Remote, except that entries are selected by
                // GetAlarmLog with logSeq instead of GetAlarmLog2 with the logAll flag; the
                // renaming that follows is identical.
                errCd = logInfo.GetAlarmLog(logSeq, out logData);

                if (logData.Count > 0)
                {
                    IvmdUserDefinedSetting ud = new IvmdUserDefinedSetting();
                    List<IvmdUserDefinedModel> setData = new List<IvmdUserDefinedModel>();

                    int deviceManagerType = ConstantManager.Instance.GetAsInt("iVmdUserDefined");

                    ud.SelectIvmdUserDefinedSetting(out setData, deviceManagerType);
                    foreach (LogInfoModel log in logData)
                    {
                        if (log.MessageId != 0)
                        {
                            string logContents = log.LogContents;
                            string lang = RegistryMove.GetLanguageSetting();
                            if (ActionIdConverter.ChangeEventName(log.CategoryDiv, log.MessageId, lang, ref logContents) == false)
                            {
                                logInfo.AlarmNameChange((byte)log.MessageId, ref logContents, setData);
                            }
                            log.LogContents = logContents;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Same recovery as the other alarm log getter: the exception is logged and the
                // caller receives an empty collection.
                APLog.PrintEx("AsdbService", APLog.LogLevel.Error, "ex=" + ex);

                logData = new Collection<LogInfoModel>();
            }
            return errCd;
        }

        /// <summary>
        /// Get Alarm Report Log
        /// </summary>
        /// <param name="condTargets">Target device condition</param>
        /// <param name="condAlarmTypes">Target alarm condition</param>
        /// <param name="startDate">Start date and time</param>
        /// <param name="endDate">End date and time</param>
        /// <param name="logData">Data of the reception log information</param>
        /// <param name="logCount">Get Number of Case</param>
        /// <returns>Processing result</returns>
        private int msg_GetAlarmReportLogRemote(Collection<int> condTargets, Collection<string> condAlarmTypes,
                                                DateTime startDate, DateTime endDate,
                                                ref Collection<LogInfoModel> logData, ref int logCount)
        {
            // Unlike the two alarm log getters, this method neither renames entries nor catches
            // exceptions, so a failure in GetAlarmReportLog reaches the caller.
            LogInfo logInfo = new LogInfo();
            // Both logData and logCount are out arguments of GetAlarmReportLog, so the caller's
            // incoming values are not used; the filter collections and date range are passed
            // through unchanged.
            int rtn = logInfo.GetAlarmReportLog(condTargets, condAlarmTypes, startDate, endDate, out logData,
                                                out logCount);
            return rtn;
        }

        /// <summary>
        /// Get Monitor Map List
        /// </summary>
        /// <param name="mapData">Data for Monitoring Map</param>
        /// <returns>Processing result</returns>
        private int msg_GetMapListRemote(ref Collection<MapMonitorInfoModel> mapData)
        {
            // 監視マップデータ情報取得用クラス
            MapMonitorInfo mapMonitorInfo = new MapMonitorInfo();
            int errCode;

            // mapData is replaced by the list from GetMapList; the incoming collection is
            // discarded.
            errCode = mapMonitorInfo.GetMapList(out mapData);

            return errCode;
        }
        /// <summary>
        /// Get Monitor Map Image
        /// </summary>
        /// <param name="mapImage">Stream Object for Monitoring Map</param>
        ///  <returns>Processing result</returns>
        private int msg_GetMapImageRemote(int sequenceSeq, ref byte[] mapImage)
        {
            // Acquired class for monitoring map data information
            MapMonitorInfo mapMonitorInfo = new MapMonitorInfo();
            MemoryStream ms;
            int errCode;

            // The image is returned as a MemoryStream selected by sequenceSeq.
            errCode = mapMonitorInfo.GetMapImage(sequenceSeq, out ms);

            // When no stream comes back, mapImage keeps whatever array the caller passed in, so
            // only errCode tells the caller whether an image was read.
            if (ms != null)
            {
                // ToArray copies the whole stream content no matter where the stream's position
                // is.
                mapImage = ms.ToArray();
            }

            return errCode;
        }

        private int msg_GetIconImageRemote(int arrangeSeq, ref byte[] iconImage)
        {
            MapMonitorInfo mapMonitorInfo = new MapMonitorInfo();
            MemoryStream ms;
            int errCode;

            // Same pattern as the map image, but keyed by arrangeSeq; a null stream leaves
            // iconImage as the caller passed it.
            errCode = mapMonitorInfo.GetIconImage(arrangeSeq, out ms);

            if (ms != null)
            {
                iconImage = ms.ToArray();
            }

            return errCode;
        }

        private int msg_GetMicLinkageInfoRemote(int camID, ref NetworkMicModel micLinkageCamInfo,
                                                bool isMic)
        {
            int errCode = 0;
            // When the static cache has been initialized the linkage is read from DBDataTable;
            // otherwise a NetworkMicInfo instance queries it. Both paths take the same camID and
            // isMic arguments.
            if (DBDataTable.Initialized)
            {
                errCode = DBDataTable.GetMicLinkageInfo(camID, out micLinkageCamInfo, isMic);
            }
            else
            {
                NetworkMicInfo networkMicInfo = new NetworkMicInfo();
                errCode = networkMicInfo.GetMicLinkageInfo(camID, out micLinkageCamInfo, isMic);
            }
            return errCode;
        }

        private int msg_GetNetworkMicInfoRemote(int networkMicID, ref EquipmentModel micInfo)
        {
            NetworkMicInfo networkMicInfo = new NetworkMicInfo();
            int errCode;

            // The single microphone entry is looked up by networkMicID and returned as an
            // EquipmentModel.
            errCode = networkMicInfo.GetNetworkMicInfo(networkMicID, out micInfo);

            return errCode;
        }

        private int msg_GetMicLinkageInfo2Remote(ref Dictionary<int, NetworkMicModel> micLinkageCamInfo)
        {
            NetworkMicInfo networkMicInfo = new NetworkMicInfo();
            int errCode;

            // This overload takes no ID and returns every linkage in a dictionary keyed by an
            // integer.
            errCode = networkMicInfo.GetMicLinkageInfo(out micLinkageCamInfo);
            return errCode;
        }

        private int msg_GetPCMORInfoListRemote(
            ref SortedList<int, List<PCMORSettingModel>> pcMorList)
        {
            PCMORInfo pcMorInfo = new PCMORInfo();
            int errCode;

            // The PC MOR entries come back grouped in a SortedList whose keys are integers and
            // whose values are lists of settings.
            errCode = pcMorInfo.GetPCMORInfoList(out pcMorList);

            return errCode;
        }

        private int msg_GetASDBRecoveryInfoRemote()
        {
            RecoveryInfo recoveryInfo = new RecoveryInfo();
            int errCode;
            // No data is returned here; the caller only sees the result code from
            // GetASDBRecoveryInfo.
            errCode = recoveryInfo.GetASDBRecoveryInfo();
            return errCode;

        }

        private int msg_GetSequenceListODMSetting(ref Collection<SequenceListModel> sequenceListData)
        {
            SequenceList seqList = new SequenceList();

            // The ODM variant passes true as the second argument of GetSequenceList, while
            // msg_GetSequenceListRemote uses the overload without it.
            int errCode = seqList.GetSequenceList(out sequenceListData, true);

            return errCode;
        }

        private int msg_GetSequenceListRemote(ref Collection<SequenceListModel> sequenceListData)
        {
            SequenceList seqList = new SequenceList();

            int errCode = seqList.GetSequenceList(out sequenceListData);

            return errCode;
        }

        private int msg_GetSystemSettingRemote(ref SystemSettingModel systemSettingModel)
        {
            int errCd = 0;
            try
            {
                // The cache branch first reinitializes the system setting table and then reads
                // from it, so each request through here rebuilds that table, unlike the cached
                // user and mic reads, which read the cache as it stands.
                if (DBDataTable.Initialized)
                {
                    DBDataTable.initialize_T_MSystemSetting();
                    errCd = DBDataTable.GetSystemSetting(out systemSettingModel);
                }
                else
                {
                    SystemSetting systemSetting = new SystemSetting();
                    // Without an initialized cache a SystemSetting instance reads the setting
                    // directly.
                    errCd = systemSetting.GetSystemSetting(out systemSettingModel);
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("AsdbService", APLog.LogLevel.Error, "ex=" + ex);

                // After a logged exception the caller receives a newly constructed model, and
                // errCd keeps whatever value it had reached.
                systemSettingModel = new SystemSettingModel();
            }

            return errCd;
        }

        private int msg_DeleteAllTimeLineInfoRemote()
        {
            TimeLineInfo timeLineInfo = new TimeLineInfo();
            int errCode;

            // Each of these three delete methods creates its own TimeLineInfo and returns only
            // that call's result code.
            errCode = timeLineInfo.DeleteAllTimeLineInfo();

            return errCode;
        }

        private int msg_DeleteAllTimeLineColErrorRemote()
        {
            TimeLineInfo timeLineInfo = new TimeLineInfo();
            int errCode;

            errCode = timeLineInfo.DeleteAllTimeLineColError();

            return errCode;
        }

        private int msg_DeleteAllTimeLineColRangeInfoRemote()
        {
            TimeLineInfo timeLineInfo = new TimeLineInfo();
            int errCode;

            errCode = timeLineInfo.DeleteAllTimeLineColRangeInfo();

            return errCode;
        }

        private int msg_UserAuthenticationRemote(string userId, string password,
                                                 ref int adminFlag, ref int startMonitorStatus,
                                                 ref int startGroupSeq, ref int startSequenceSeq)
        {
            User dbUser = new User();
            int errCode;

            // The credentials are passed as given; admin flag and the three start values are out
            // arguments, so the caller's incoming values are ignored and replaced.
            errCode = dbUser.UserAuthentication(userId, password, out adminFlag, out startMonitorStatus,
                                                out startGroupSeq, out startSequenceSeq);

            return errCode;
        }

        private int msg_UpdatePasswordRemote(string userId, string oldPassword, string newPassword)
        {
            User dbUser = new User();
            int errCode;

            errCode = dbUser.UpdatePassword(userId, oldPassword, newPassword);

            return errCode;
        }

        private int msg_GetAutoLogOnUserInfoRemote(ref string userId, ref int adminFlag,
                                                   ref int startMonitorStatus, ref int startGroupSeq,
                                                   ref int startSequenceSeq)
        {
            User dbUser = new User();
            int errCode;

            // All five values, including userId, come from GetAutoLogOnUserInfo; nothing the
            // caller passed in is read.
            errCode = dbUser.GetAutoLogOnUserInfo(out userId, out adminFlag, out startMonitorStatus,
                                                  out startGroupSeq, out startSequenceSeq);

            return errCode;
        }

        private bool msg_CheckLimitDateTimeRemote(string userId, bool lineup)
        {
            User dbUser = new User();
            // Returns CheckLimitDateTime's boolean directly, with the lineup flag passed through.
            bool isLimited = dbUser.CheckLimitDateTime(userId, lineup);

            return isLimited;
        }

        private int msg_GetAllUserInfoRemote(ref List<UserDataModel> userList)
        {
            User dbUser = new User();
            int errCode;

            // userList is replaced with the list built by GetAllUserInfo.
            errCode = dbUser.GetAllUserInfo(out userList);

            return errCode;
        }

        private int msg_GetUserInfoRemote(int userSeq, ref UserDataModel user)
        {
            int errCode = 0;
            // Reads the user from the DBDataTable cache when it is initialized, otherwise through
            // a new User instance.
            if (DBDataTable.Initialized)
            {
                errCode = DBDataTable.GetUserInfo(userSeq, out user);
            }
            else
            {
                User dbUser = new User();
                errCode = dbUser.GetUserInfo(userSeq, out user);
            }
            return errCode;
        }

        private int msg_GetUserCheckInfoRemote(string userId)
        {
            User dbUser = new User();
            int errCode;
            // Only the result code for the given userId is returned; no user data goes back.
            errCode = dbUser.GetUserCheckInfo(userId);
            return errCode;
        }

        private bool msg_CheckHttpDlEquipRemote(int eqId)
        {
            HttpDlEquip httpdl = new HttpDlEquip();
            // The check is made for the single equipment ID and its boolean is returned as is.
            bool rtn = httpdl.CheckHttpDlEquip(eqId);
            return rtn;
        }

        private int msg_SetEquipIdRemote(int equipId)
        {
            HttpDlEquip httpDl = new HttpDlEquip();
            // The equipment ID goes to SetEquipList on a fresh HttpDlEquip instance, so no state
            // is kept between calls here.
            int rtn = httpDl.SetEquipList(equipId);
            return rtn;
        }

        private int msg_GetDewarpControlInfoForCameraID(out DewarpControlInfoModel dewarpControlInfoModel,
            int cameraId)
        {
            DewarpControlInfo dewarpControlInfo = new DewarpControlInfo();
            // Unlike most methods here, the model is an out parameter of this method itself and
            // comes before cameraId.
            return dewarpControlInfo.GetDewarpControlInfoForCameraID(out dewarpControlInfoModel, cameraId);
        }

        private int msg_SetDewarpControlInfoRemote(DewarpControlInfoModel dewarpControlInfoModel)
        {
            DewarpControlInfo dewarpControlInfo = new DewarpControlInfo();
            // Returns SetDewarpControlInfo's result code directly.
            return dewarpControlInfo.SetDewarpControlInfo(dewarpControlInfoModel);
        }

        private int msg_AllDeleteDewarpControlInfoRemote()
        {
            DewarpControlInfo dewarpControlInfo = new DewarpControlInfo();
            // Removes dewarp control data through a new DewarpControlInfo and returns its result
            // code.
            return dewarpControlInfo.AllDeleteDewarpControlInfo();
        }

        private void msg_GetAdminUserInfoRemote(ref AdminUserSettingModel adminUserInfo)
        {
            AdminUserSetting adminUserSetting = new AdminUserSetting();

            // The method returns nothing, so the caller receives only adminUserInfo as
            // GetAdminUserInfo fills it.
            adminUserSetting.GetAdminUserInfo(out adminUserInfo);
        }

        private int msg_UpdateAdminUserInfoRemote(AdminUserSettingModel adminUserInfo)
        {
            AdminUserSetting adminUserSetting = new AdminUserSetting();
            int errorCode = adminUserSetting.UpdateAdminUserInfo(adminUserInfo);
            // The user table in DBDataTable is reinitialized after every update, whatever
            // errorCode holds; msg_GetUserInfoRemote reads that cache when it is initialized.
            DBDataTable.initialize_t_mUser();
            return errorCode;
        }

        private int msg_GetADSettingRemote(ref ADConnectModel adConnect)
        {
            ADSetting adSetting = new ADSetting();

            // Each AD call here creates a fresh ADSetting and returns its result directly.
            return adSetting.GetADSetting(out adConnect);
        }

        private int msg_SetADSettingRemote(ADConnectModel adConnect)
        {
            ADSetting adSetting = new ADSetting();

            return adSetting.SetADSetting(adConnect);
        }

        private bool msg_CheckActiveDirectoryEnableRemote()
        {
            ADSetting adSetting = new ADSetting();

            return adSetting.CheckActiveDirectoryEnable();
        }

        private int msg_GetAlarmLinkageSettingRemote(
            ref Collection<AlarmLinkageModel> groupData)
        {
            AlarmLinkageSetting alarmlinkage = new AlarmLinkageSetting();
            // groupData is an out argument of GetAlarmLinkageSetting, so the caller's incoming
            // collection is replaced.
            int rtn = alarmlinkage.GetAlarmLinkageSetting(out groupData);
            return rtn;
        }

        private int msg_AddAlarmLinkageSettingRemote(
            AlarmLinkageModel groupData, ref int duplicationID)
        {
            AlarmLinkageSetting alarmlinkage = new AlarmLinkageSetting();
            // duplicationID is passed by ref, so the callee sees the caller's value and any change
            // it makes returns to the caller.
            int rtn = alarmlinkage.AddAlarmLinkageSetting(groupData, ref duplicationID);
            return rtn;
        }

        private int msg_UpdateAlarmLinkageSettingRemote(
            AlarmLinkageModel groupData, ref int duplicationID)
        {
            AlarmLinkageSetting alarmlinkage = new AlarmLinkageSetting();

            // Same ref handling of duplicationID as for adding a linkage.
            int rtn = alarmlinkage.UpdateAlarmLinkageSetting(groupData, ref duplicationID);
            return rtn;
        }

        private void msg_DeleteAlarmLinkageSettingRemote(Collection<int> cameraGroupSeq)
        {
            AlarmLinkageSetting alarmlinkage = new AlarmLinkageSetting();

            // Deletion reports no result to the caller.
            alarmlinkage.DeleteAlarmLinkageSetting(cameraGroupSeq);
        }

        private int msg_UpdateLiveMonitorMaxRemote(int liveMonitorMax)
        {
            ApplyOldDatabaseSetting db = new ApplyOldDatabaseSetting();
            // These four methods each create an ApplyOldDatabaseSetting and return the error code
            // of one update or delete on it.
            int errorCode = db.UpdateLiveMonitorMax(liveMonitorMax);
            return errorCode;
        }

        private int msg_UpdateOpeMonitorMaxRemote(int opeMonitorMax)
        {
            ApplyOldDatabaseSetting db = new ApplyOldDatabaseSetting();
            int errorCode = db.UpdateOpeMonitorMax(opeMonitorMax);
            return errorCode;
        }

        private int msg_UpdateCapabilityToFishEyeRemote()
        {
            ApplyOldDatabaseSetting db = new ApplyOldDatabaseSetting();
            int errorCode = db.UpdateCapabilityToFishEye();
            return errorCode;
        }

        private int msg_DeleteCroppingInfoAndResolutionInfoRemote()
        {
            ApplyOldDatabaseSetting db = new ApplyOldDatabaseSetting();
            int errorCode = db.DeleteCroppingInfoAndResolutionInfo();
            return errorCode;
        }

        private int msg_GetCategorySettingRemote(
            ref SortedList<int, string> CategoryList)
        {
            var categorySetting = new CategorySetting();

            // This overload returns only category names keyed by integer ID.
            int rtn = categorySetting.GetCategorySetting(out CategoryList);

            return rtn;
        }

        private int msg_GetCategorySetting2Remote(
    ref SortedList<int, string> CategoryList, ref SortedList<int, int[]> ColorList)
        {
            var categorySetting = new CategorySetting();

            // The second overload also returns an int array per key alongside the names.
            int rtn = categorySetting.GetCategorySetting(out CategoryList, out ColorList);

            return rtn;
        }

        private int msg_AddCategoryLinkageRemote(string categoryName, int r, int g, int b)
        {
            var categorySetting = new CategorySetting();

            // The color components are passed as separate integers and are not range-checked here.
            int rtn = categorySetting.AddCategoryLinkage(categoryName, r, g, b);

            return rtn;
        }
        private int msg_UpdateCategoryLinkageRemote(int categoryID, string categoryName, int r, int g, int b)
        {
            var categorySetting = new CategorySetting();

            // Same as adding a category, but the categoryID picks the entry to change.
            int rtn = categorySetting.UpdateCategoryLinkage(categoryID, categoryName, r, g, b);

            return rtn;
        }

        private void msg_DeleteCategorySettingRemote(
            Collection<int> idList)
        {
            var categorySetting = new CategorySetting();

            // Deletion of the listed IDs reports no result.
            categorySetting.DeleteCategorySetting(idList);

            return;
        }

        private int msg_GetCalSettingRemote(ref List<CalServerSettingModel> calList)
        {
            var calSetting = new CalSetting();

            // calList is replaced through the out argument of GetCalSetting.
            int rtn = calSetting.GetCalSetting(out calList);

            return rtn;
        }

        private int msg_SetCalSettingRemote(List<CalServerSettingModel> calList)
        {
            var calSetting = new CalSetting();

            // The caller's list is passed to SetCalSetting as is, and its result code is returned.
            int rtn = calSetting.SetCalSetting(calList);

            return rtn;
        }

        private void msg_DeleteCalSettingRemote(
            List<CalServerSettingModel> calList)
        {
            var calSetting = new CalSetting();

            // Deletion reports no result.
            calSetting.DeleteCalSetting(calList);

            return;
        }

        private int msg_GetControllerGroupRemote(ref Collection<ControllerGroupNumberSettingModel> colControllerGroupSettingModel)
        {
            var controllerNumberSetting = new ControllerNumberSetting();

            // Here and in the controller, external, display text and equipment calls that follow,
            // the callee's result is converted with an explicit int cast before it is returned.
            return (int)controllerNumberSetting.GetControllerGroup(out colControllerGroupSettingModel);
        }

        private int msg_GetControllerSequenceRemote(ref Collection<ControllerSequenceNumberSettingModel> colControllerSequenceSettingModel)
        {
            var controllerNumberSetting = new ControllerNumberSetting();

            return (int)controllerNumberSetting.GetControllerSequence(out colControllerSequenceSettingModel);
        }

        private int msg_GetControllerCameraRemote(ref Collection<ControllerCameraNumberSettingModel> colControllerCameraSettingModel)
        {
            var controllerNumberSetting = new ControllerNumberSetting();

            return (int)controllerNumberSetting.GetControllerCamera(out colControllerCameraSettingModel);
        }

        private int msg_UpdateControllerGroupRemote(Collection<ControllerGroupNumberSettingModel> colControllerGroupSettingModel)
        {
            var controllerNumberSetting = new ControllerNumberSetting();

            // Writes use the same collection types that the matching getters return.
            return (int)controllerNumberSetting.UpdateControllerGroup(colControllerGroupSettingModel);
        }

        private int msg_UpdateControllerSequence(Collection<ControllerSequenceNumberSettingModel> colControllerSequenceSettingModel)
        {
            var controllerNumberSetting = new ControllerNumberSetting();

            return (int)controllerNumberSetting.UpdateControllerSequence(colControllerSequenceSettingModel);
        }

        private int msg_UpdateControllerCamera(Collection<ControllerCameraNumberSettingModel> colControllerCameraSettingModel)
        {
            var controllerNumberSetting = new ControllerNumberSetting();

            return (int)controllerNumberSetting.UpdateControllerCamera(colControllerCameraSettingModel);
        }

        private int msg_GetExternalGroupRemote(ref Collection<ExternalGroupNumberSettingModel> colExternalGroupSettingModel)
        {
            var externalNumberSetting = new ExternalNumberSetting();

            // External number settings mirror the controller ones: three getters and three writers
            // for groups, sequences and cameras.
            return (int)externalNumberSetting.GetExternalGroup(out colExternalGroupSettingModel);
        }

        private int msg_GetExternalSequenceRemote(ref Collection<ExternalSequenceNumberSettingModel> colExternalSequenceSettingModel)
        {
            var externalNumberSetting = new ExternalNumberSetting();

            return (int)externalNumberSetting.GetExternalSequence(out colExternalSequenceSettingModel);
        }

        private int msg_GetExternalCameraRemote(ref Collection<ExternalCameraNumberSettingModel> colExternalCameraSettingModel)
        {
            var externalNumberSetting = new ExternalNumberSetting();

            return (int)externalNumberSetting.GetExternalCamera(out colExternalCameraSettingModel);
        }

        private int msg_SetExternalGroupRemote(Collection<ExternalGroupNumberSettingModel> colExternalGroupSettingModel)
        {
            var externalNumberSetting = new ExternalNumberSetting();

            // The Set methods for external numbers call the Update methods of
            // ExternalNumberSetting.
            return (int)externalNumberSetting.UpdateExternalGroup(colExternalGroupSettingModel);
        }

        private int msg_SetExternalSequence(Collection<ExternalSequenceNumberSettingModel> colExternalSequenceSettingModel)
        {
            var externalNumberSetting = new ExternalNumberSetting();

            return (int)externalNumberSetting.UpdateExternalSequence(colExternalSequenceSettingModel);
        }

        private int msg_SetExternalCamera(Collection<ExternalCameraNumberSettingModel> colExternalCameraSettingModel)
        {
            var externalNumberSetting = new ExternalNumberSetting();

            return (int)externalNumberSetting.UpdateExternalCamera(colExternalCameraSettingModel);
        }

        private int msg_GetDispTextSetting(ref DispTextSettingModel dispTextSettingModel)
        {
            var dispTextSetting = new DispTextSetting();

            return (int)dispTextSetting.GetDispTextSetting(out dispTextSettingModel);
        }

        private int msg_GetPcMorDispTextSetting(ref DispTextSettingModel dispTextSettingModel)
        {
            var dispTextSetting = new DispTextSetting();

            // The PC MOR variant reads into the same DispTextSettingModel type as the plain
            // display text getter.
            return (int)dispTextSetting.GetPcMorDispTextSetting(out dispTextSettingModel);
        }

        private int msg_UpdateDispTextSetting(DispTextSettingModel dispTextSettingModel)
        {
            var dispTextSetting = new DispTextSetting();

            return (int)dispTextSetting.UpdateDispTextSetting(dispTextSettingModel);
        }

        private int msg_UpdatePcMorDispTextSetting(DispTextSettingModel dispTextSettingModel)
        {
            var dispTextSetting = new DispTextSetting();

            // Writes the PC MOR display text through its own Update method, separate from
            // UpdateDispTextSetting.
            return (int)dispTextSetting.UpdatePcMorDispTextSetting(dispTextSettingModel);
        }

        private void msg_GetEquipmentAccessLevelInfoList(
ref SortedList<int, AccessLevelInfo> accessLevels)
        {
            var equipmentAccessUserSetting = new EquipmentAccessUserSetting();

            // Access levels come back in a SortedList keyed by integer; the method reports no
            // result code.
            equipmentAccessUserSetting.GetEquipmentAccessLevelInfoList(out accessLevels);

            return;
        }

        private void msg_GetDownLoadSetting(ref DownLoadSettingModel downLoadSettingModel)
        {
            var downLoadSetting = new DownLoadSetting();

            // Neither download setting method returns a result code.
            downLoadSetting.GetDownLoadSetting(out downLoadSettingModel);

            return;
        }

        private void msg_UpdateDownLoadSetting(DownLoadSettingModel downLoadSettingModel)
        {
            var downLoadSetting = new DownLoadSetting();

            downLoadSetting.UpdateDownLoadSetting(downLoadSettingModel);

            return;
        }

        private int msg_GetEquipmentInfoList(short equipmentType,
    ref Collection<EquipmentModel> equipments)
        {
            var equipmentSetting = new EquipmentSetting();

            // equipmentType selects which kind of equipment is listed; msg_GetEquipmentInfoList2
            // uses the overload without a type.
            return (int)equipmentSetting.GetEquipmentInfoList(equipmentType, out equipments);
        }

        private int msg_GetEquipmentInfoList2(ref Collection<EquipmentModel> equipments)
        {
            var equipmentSetting = new EquipmentSetting();

            return (int)equipmentSetting.GetEquipmentInfoList(out equipments);
        }

        private int msg_GetEquipmentInfoAllList(ref Collection<EquipmentModel> equipments)
        {
            var equipmentSetting = new EquipmentSetting();

            return (int)equipmentSetting.GetEquipmentInfoAllList(out equipments);
        }

        private int msg_GetOffLineEquipmentInfoAllList(ref Collection<EquipmentModel> equipments)
        {
            var equipmentSetting = new EquipmentSetting();

            // Lists offline equipment through its own query, separate from
            // GetEquipmentInfoAllList.
            return (int)equipmentSetting.GetOffLineEquipmentInfoAllList(out equipments);
        }

        private int msg_GetFMServerCameraInfo(ref EquipmentModel eqModel,
                                              ref ServerNodeInfoData svrInfo)
        {
            var equipmentSetting = new EquipmentSetting();

            // eqModel is passed by ref, so GetFMServerCameraInfo can read the caller's model and
            // change it, while svrInfo is filled through out.
            return (int)equipmentSetting.GetFMServerCameraInfo(ref eqModel, out svrInfo);
        }

        private int msg_GetPOSInfo(int eqID,
                                    ref Dictionary<int, POSLinkageCameraModel> posLinkCamList)
        {
            var equipmentSetting = new EquipmentSetting();

            // The POS linkage cameras for eqID are returned keyed by integer.
            return (int)equipmentSetting.GetPOSInfo(eqID, out posLinkCamList);
        }

        private int msg_AddEquipmentInfo(ref EquipmentModel newEquipment)
        {
            var equipmentSetting = new EquipmentSetting();
            // AddEquipmentInfo takes the model by ref, so values it sets on newEquipment reach the
            // caller.
            int rtn = (int)equipmentSetting.AddEquipmentInfo(ref newEquipment);
            // After the add, the camera and equipment tables of the cache are reinitialized and
            // the alarm linkage cleanup runs, in that order, even if rtn reports a failure; only
            // the add's result is returned.
            DBDataTable.initialize_T_MCamera();
            DBDataTable.initialize_T_MEquipment();
            // The using block disposes the AlarmLinkageSetting right after
            // CleanupAlarmLinkageSetting, including when the cleanup throws.
            using (AlarmLinkageSetting alarmLinkageSetting = new AlarmLinkageSetting())
            {
                alarmLinkageSetting.CleanupAlarmLinkageSetting();
            }
            return rtn;
        }
        #endregion
    }
}
