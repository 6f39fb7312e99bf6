using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper.SystemInfoAndUsers の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region GetControllerInfo
        /// <summary>
        /// Gets the controller information（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetControllerInfoRemoteHandler(ref ControllerSettingModel contInfo);

        /// <summary>
        /// Gets the controller information（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetControllerInfoRemoteHandler GetControllerInfoRemote;

        /// <summary>
        /// Gets the controller information
        /// </summary>
        public void GetControllerInfo(ref ControllerSettingModel contInfo)
        {
            this.GetControllerInfoRemote(ref contInfo);
        }
        #endregion

        #region GetAutoDeleteInfo
        /// <summary>
        /// Gets the auto delete settings（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetAutoDeleteInfoRemoteHandler(ref AutoDeleteSettingModel autoDeleInfo);

        /// <summary>
        /// Gets the auto delete settings（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAutoDeleteInfoRemoteHandler GetAutoDeleteInfoRemote;

        /// <summary>
        /// Gets the auto delete settings
        /// </summary>
        public void GetAutoDeleteInfo(ref AutoDeleteSettingModel autoDeleInfo)
        {
            this.GetAutoDeleteInfoRemote(ref autoDeleInfo);
        }
        #endregion

        #region GetAutoFSMonitor
        /// <summary>
        /// Gets the proper age/gender setting（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetAutoFSMonitorRemoteHandler(ref int starterFlg, ref int ageGenderEnable, ref int cautionFaceListEnable, ref int alarmDeleteDialogEnable);

        /// <summary>
        /// Gets the proper age/gender setting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAutoFSMonitorRemoteHandler GetAutoFSMonitorRemote;

        /// <summary>
        /// Gets the proper age/gender setting
        /// </summary>
        public void GetAutoFSMonitor(ref int starterFlg, ref int ageGenderEnable, ref int cautionFaceListEnable, ref int alarmDeleteDialogEnable)
        {
            this.GetAutoFSMonitorRemote(ref starterFlg, ref ageGenderEnable, ref cautionFaceListEnable, ref alarmDeleteDialogEnable);
        }
        #endregion

        #region UpdateSystemInfo
        /// <summary>
        /// Updates the Base settings in System_Info（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateSystemInfoRemoteHandler(BasicSettingModel systemInfo);

        /// <summary>
        /// Updates the Base settings in System_Info（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateSystemInfoRemoteHandler UpdateSystemInfoRemote;

        /// <summary>
        /// Updates the Base settings in System_Info
        /// </summary>
        public void UpdateSystemInfo(BasicSettingModel systemInfo)
        {
            this.UpdateSystemInfoRemote(systemInfo);
        }
        #endregion

        #region UpdateAlarmInfo
        /// <summary>
        /// Updates the Alarm settings in system_info（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateAlarmInfoRemoteHandler(AlarmSettingModel alarmInfo);

        /// <summary>
        /// Updates the Alarm settings in system_info（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateAlarmInfoRemoteHandler UpdateAlarmInfoRemote;

        /// <summary>
        /// Updates the Alarm settings in system_info
        /// </summary>
        public void UpdateAlarmInfo(AlarmSettingModel alarmInfo)
        {
            this.UpdateAlarmInfoRemote(alarmInfo);
        }
        #endregion

        #region UpdateErrorInfo
        /// <summary>
        /// Updates the Error settings in system_info（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateErrorInfoRemoteHandler(ErrorSettingModel errorInfo);

        /// <summary>
        /// Updates the Error settings in system_info（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateErrorInfoRemoteHandler UpdateErrorInfoRemote;

        /// <summary>
        /// Updates the Error settings in system_info
        /// </summary>
        public void UpdateErrorInfo(ErrorSettingModel errorInfo)
        {
            this.UpdateErrorInfoRemote(errorInfo);
        }
        #endregion

        #region UpdateNetworkInfo
        /// <summary>
        /// Updates the Network settings in system_info（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateNetworkInfoRemoteHandler(NetworkSettingModel networkInfo);

        /// <summary>
        /// Updates the Network settings in system_info（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateNetworkInfoRemoteHandler UpdateNetworkInfoRemote;

        /// <summary>
        /// Updates the Network settings in system_info
        /// </summary>
        public void UpdateNetworkInfo(NetworkSettingModel networkInfo)
        {
            this.UpdateNetworkInfoRemote(networkInfo);
        }
        #endregion

        #region UpdateOriginalAlarmNotificationInfo
        /// <summary>
        /// Updates the Alarm port settings in system_info（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateOriginalAlarmNotificationInfoRemoteHandler(OriginalAlarmSettingModel originalAlarmInfo);

        /// <summary>
        /// Updates the Alarm port settings in system_info（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateOriginalAlarmNotificationInfoRemoteHandler UpdateOriginalAlarmNotificationInfoRemote;

        /// <summary>
        /// Updates the Alarm port settings in system_info
        /// </summary>
        public void UpdateOriginalAlarmNotificationInfo(OriginalAlarmSettingModel originalAlarmInfo)
        {
            this.UpdateOriginalAlarmNotificationInfoRemote(originalAlarmInfo);
        }
        #endregion

        #region UpdateSecureInfo
        /// <summary>
        /// Updates the security settings in system_info（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateSecureInfoRemoteHandler(SecureSettingModel secureInfo);

        /// <summary>
        /// Updates the security settings in system_info（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateSecureInfoRemoteHandler UpdateSecureInfoRemote;

        /// <summary>
        /// Updates the security settings in system_info
        /// </summary>
        public void UpdateSecureInfo(SecureSettingModel secureInfo)
        {
            this.UpdateSecureInfoRemote(secureInfo);
        }
        #endregion

        #region UpdateLiveMonitorInfo
        /// <summary>
        /// Updates the LiveMonitor settings in system_info（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateLiveMonitorInfoRemoteHandler(LiveMonitorSettingModel liveMonitorInfo);

        /// <summary>
        /// Updates the LiveMonitor settings in system_info（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateLiveMonitorInfoRemoteHandler UpdateLiveMonitorInfoRemote;

        /// <summary>
        /// Updates the LiveMonitor settings in system_info
        /// </summary>
        public void UpdateLiveMonitorInfo(LiveMonitorSettingModel liveMonitorInfo)
        {
            this.UpdateLiveMonitorInfoRemote(liveMonitorInfo);
        }
        #endregion

        #region UpdatePerformanceInfo
        /// <summary>
        /// Updates the Performance settings in system_info（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdatePerformanceInfoRemoteHandler(PerformanceSettingModel perInfo);

        /// <summary>
        /// Updates the Performance settings in system_info（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdatePerformanceInfoRemoteHandler UpdatePerformanceInfoRemote;

        /// <summary>
        /// Updates the Performance settings in system_info
        /// </summary>
        public void UpdatePerformanceInfo(PerformanceSettingModel perInfo)
        {
            this.UpdatePerformanceInfoRemote(perInfo);
        }
        #endregion

        #region UpdateControllerInfo
        /// <summary>
        /// Updates the controller information（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateControllerInfoRemoteHandler(ControllerSettingModel contInfo);

        /// <summary>
        /// Updates the controller information（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateControllerInfoRemoteHandler UpdateControllerInfoRemote;

        /// <summary>
        /// Updates the controller information
        /// </summary>
        public void UpdateControllerInfo(ControllerSettingModel contInfo)
        {
            this.UpdateControllerInfoRemote(contInfo);
        }
        #endregion

        #region UpdateAutoDeleteInfo
        /// <summary>
        /// Updates delete setting information（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateAutoDeleteInfoRemoteHandler(AutoDeleteSettingModel autoDeleInfo);

        /// <summary>
        /// Updates delete setting information（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateAutoDeleteInfoRemoteHandler UpdateAutoDeleteInfoRemote;

        /// <summary>
        /// Updates delete setting information
        /// </summary>
        public void UpdateAutoDeleteInfo(AutoDeleteSettingModel autoDeleInfo)
        {
            this.UpdateAutoDeleteInfoRemote(autoDeleInfo);
        }
        #endregion

        #region UpdateAutoFSMonitor
        /// <summary>
        /// Updates the age and gender settings（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateAutoFSMonitorRemoteHandler(int managementSeq, int starterNum, int ageGenderEnable, int cautionFaceEnable, int alarmDeleteDialogEnable);

        /// <summary>
        /// Updates the age and gender settings（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateAutoFSMonitorRemoteHandler UpdateAutoFSMonitorRemote;

        /// <summary>
        /// Updates the age and gender settings
        /// </summary>
        public void UpdateAutoFSMonitor(int managementSeq, int starterNum, int ageGenderEnable, int cautionFaceEnable, int alarmDeleteDialogEnable)
        {
            this.UpdateAutoFSMonitorRemote(managementSeq, starterNum, ageGenderEnable, cautionFaceEnable, alarmDeleteDialogEnable);
        }
        #endregion

        #region UpdateAlarmDeleteDialog
        /// <summary>
        /// Update delete confirmation dialog setting（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateAlarmDeleteDialogRemoteHandler(int managementSeq, int alarmDeleteDialogEnable);

        /// <summary>
        /// Update delete confirmation dialog setting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateAlarmDeleteDialogRemoteHandler UpdateAlarmDeleteDialogRemote;

        /// <summary>
        /// Update delete confirmation dialog setting
        /// </summary>
        public void UpdateAlarmDeleteDialog(int managementSeq, int alarmDeleteDialogEnable)
        {
            this.UpdateAlarmDeleteDialogRemote(managementSeq, alarmDeleteDialogEnable);
        }
        #endregion

        #region GetDBSyncDt
        /// <summary>
        /// Gets the DB synch date and time（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetDBSyncDtRemoteHandler(ref DateTime syncDBDt);

        /// <summary>
        /// Gets the DB synch date and time（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetDBSyncDtRemoteHandler GetDBSyncDtRemote;

        /// <summary>
        /// Gets the DB synch date and time
        /// </summary>
        public void GetDBSyncDt(ref DateTime syncDBDt)
        {
            this.GetDBSyncDtRemote(ref syncDBDt);
        }
        #endregion

        #region UpdateDBSyncDt
        /// <summary>
        /// Update the last DB sync time（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateDBSyncDtRemoteHandler(DateTime syncDBDt);

        /// <summary>
        /// Update the last DB sync time（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateDBSyncDtRemoteHandler UpdateDBSyncDtRemote;

        /// <summary>
        /// Update the last DB sync time
        /// </summary>
        public void UpdateDBSyncDt(DateTime syncDBDt)
        {
            this.UpdateDBSyncDtRemote(syncDBDt);
        }
        #endregion

        #region GetTimelineServerSetting
        /// <summary>
        /// Gets timeline server information（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetTimelineServerSettingRemoteHandler(ref TimelineServerSettingModel TimelineServerSettingModel);

        /// <summary>
        /// Gets timeline server information（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetTimelineServerSettingRemoteHandler GetTimelineServerSettingRemote;

        /// <summary>
        /// Gets timeline server information
        /// </summary>
        public void GetTimelineServerSetting(ref TimelineServerSettingModel TimelineServerSettingModel)
        {
            this.GetTimelineServerSettingRemote(ref TimelineServerSettingModel);
        }
        #endregion

        #region UpdateTimelineServerSetting
        /// <summary>
        /// Updates timeline server information（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateTimelineServerSettingRemoteHandler(TimelineServerSettingModel TimelineServerSettingModel);

        /// <summary>
        /// Updates timeline server information（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateTimelineServerSettingRemoteHandler UpdateTimelineServerSettingRemote;

        /// <summary>
        /// Updates timeline server information
        /// </summary>
        public void UpdateTimelineServerSetting(TimelineServerSettingModel TimelineServerSettingModel)
        {
            this.UpdateTimelineServerSettingRemote(TimelineServerSettingModel);
        }
        #endregion

        #region GetUserList
        /// <summary>
        /// Gets a list of users (General, account administrator)（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetUserListRemoteHandler(ref Collection<UserSettingDataModel> colUserDataModel, int maxUser);

        /// <summary>
        /// Gets a list of users (General, account administrator)（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetUserListRemoteHandler GetUserListRemote;

        /// <summary>
        /// Gets a list of users (General, account administrator)
        /// </summary>
        public int GetUserList(ref Collection<UserSettingDataModel> colUserDataModel, int maxUser)
        {
            return this.GetUserListRemote(ref colUserDataModel, maxUser);
        }
        #endregion

        #region GetUserList
        /// <summary>
        /// Gets a list of users (General, account administrator)（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetUserList2RemoteHandler(ref Collection<UserDataModel> colAllUserDataModel, int maxUser);

        /// <summary>
        /// Gets a list of users (General, account administrator)（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetUserList2RemoteHandler GetUserList2Remote;

        /// <summary>
        /// Gets a list of users (General, account administrator)
        /// </summary>
        public int GetUserList(ref Collection<UserDataModel> colAllUserDataModel, int maxUser)
        {
            return this.GetUserList2Remote(ref colAllUserDataModel, maxUser);
        }
        #endregion

        #region AddUserInfo
        /// <summary>
        /// Adds user information（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddUserInfoRemoteHandler(UserSettingDataModel userData);

        /// <summary>
        /// Adds user information（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddUserInfoRemoteHandler AddUserInfoRemote;

        /// <summary>
        /// Adds user information
        /// </summary>
        public int AddUserInfo(UserSettingDataModel userData)
        {
            return this.AddUserInfoRemote(userData);
        }
        #endregion

        #region UpdateUserInfo
        /// <summary>
        /// Updates user information（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateUserInfoRemoteHandler(UserSettingDataModel userData);

        /// <summary>
        /// Updates user information（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateUserInfoRemoteHandler UpdateUserInfoRemote;

        /// <summary>
        /// Updates user information
        /// </summary>
        public int UpdateUserInfo(UserSettingDataModel userData)
        {
            return this.UpdateUserInfoRemote(userData);
        }
        #endregion

        #region DeleteUserInfo
        /// <summary>
        /// Deletes user information（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteUserInfoRemoteHandler(Collection<UserSettingDataModel> userData);

        /// <summary>
        /// Deletes user information（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteUserInfoRemoteHandler DeleteUserInfoRemote;

        /// <summary>
        /// Deletes user information
        /// </summary>
        public void DeleteUserInfo(Collection<UserSettingDataModel> userData)
        {
            this.DeleteUserInfoRemote(userData);
        }
        #endregion

        #region ConfirmUserInfoUsage
        /// <summary>
        /// Confirms the usage of user information（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmUserInfoUsageRemoteHandler(Collection<UserSettingDataModel> deleteUsers);

        /// <summary>
        /// Confirms the usage of user information（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmUserInfoUsageRemoteHandler ConfirmUserInfoUsageRemote;

        /// <summary>
        /// Confirms the usage of user information
        /// </summary>
        public int ConfirmUserInfoUsage(Collection<UserSettingDataModel> deleteUsers)
        {
            return this.ConfirmUserInfoUsageRemote(deleteUsers);
        }
        #endregion

        #region ConfirmEquipmentInfoUsageFromEnableCamera
        /// <summary>
        /// Set camera channel setting monitoring（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmEquipmentInfoUsageFromEnableCameraRemoteHandler(EquipmentModel equipment);

        /// <summary>
        /// Set camera channel setting monitoring（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmEquipmentInfoUsageFromEnableCameraRemoteHandler ConfirmEquipmentInfoUsageFromEnableCameraRemote;

        /// <summary>
        /// Set camera channel setting monitoring
        /// </summary>
        public int ConfirmEquipmentInfoUsageFromEnableCamera(EquipmentModel equipment)
        {
            return this.ConfirmEquipmentInfoUsageFromEnableCameraRemote(equipment);
        }
        #endregion

        #region DeleteEnableFishEyeCameraFromTable
        /// <summary>
        /// Table Delete Fisheye Camera Settings（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteEnableFishEyeCameraFromTableRemoteHandler(EquipmentModel equipment);

        /// <summary>
        /// Table Delete Fisheye Camera Settings（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteEnableFishEyeCameraFromTableRemoteHandler DeleteEnableFishEyeCameraFromTableRemote;

        /// <summary>
        /// Table Delete Fisheye Camera Settings
        /// </summary>
        public void DeleteEnableFishEyeCameraFromTable(EquipmentModel equipment)
        {
            this.DeleteEnableFishEyeCameraFromTableRemote(equipment);
        }
        #endregion

        #region AddFishEyeCameraChannelOne
        /// <summary>
        /// Bookmark column Channel 1 ON fish eye camera settings for（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddFishEyeCameraChannelOneRemoteHandler(EquipmentModel equipment);

        /// <summary>
        /// Bookmark column Channel 1 ON fish eye camera settings for（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddFishEyeCameraChannelOneRemoteHandler AddFishEyeCameraChannelOneRemote;

        /// <summary>
        /// Bookmark column Channel 1 ON fish eye camera settings for
        /// </summary>
        public void AddFishEyeCameraChannelOne(EquipmentModel equipment)
        {
            this.AddFishEyeCameraChannelOneRemote(equipment);
        }
        #endregion

        #region AddFishEyeCameraChannelAll
        /// <summary>
        /// Bookmark io column all Channel ON fish eye camera settings for（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddFishEyeCameraChannelAllRemoteHandler(EquipmentModel equipment);

        /// <summary>
        /// Bookmark io column all Channel ON fish eye camera settings for（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddFishEyeCameraChannelAllRemoteHandler AddFishEyeCameraChannelAllRemote;

        /// <summary>
        /// Bookmark io column all Channel ON fish eye camera settings for
        /// </summary>
        public void AddFishEyeCameraChannelAll(EquipmentModel equipment)
        {
            this.AddFishEyeCameraChannelAllRemote(equipment);
        }
        #endregion

        #region CheckAllEnable
        /// <summary>
        /// Setting channel for ALL（ASDBサービス側の処理）
        /// </summary>
        public delegate void CheckAllEnableRemoteHandler(EquipmentModel equipment);

        /// <summary>
        /// Setting channel for ALL（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckAllEnableRemoteHandler CheckAllEnableRemote;

        /// <summary>
        /// Setting channel for ALL
        /// </summary>
        public void CheckAllEnable(EquipmentModel equipment)
        {
            this.CheckAllEnableRemote(equipment);
        }
        #endregion

        #region GetAdvancedSetting
        /// <summary>
        /// Retrieving camera advanced setting information（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetAdvancedSettingRemoteHandler(int cameraID, ref AdvancedSettingDataModel adv);

        /// <summary>
        /// Retrieving camera advanced setting information（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAdvancedSettingRemoteHandler GetAdvancedSettingRemote;

        /// <summary>
        /// Retrieving camera advanced setting information
        /// </summary>
        public void GetAdvancedSetting(int cameraID, ref AdvancedSettingDataModel adv)
        {
            this.GetAdvancedSettingRemote(cameraID, ref adv);
        }
        #endregion
    }
}
