/*
 * Reacts to a settings-change notification by bringing the app's loaded data, database tables and
 * open tabs back in line with the kind of settings that changed. OnNotifySettingsChanged switches
 * on the SettingsType and does the matching work. For Device changes it collects camera IDs from
 * 4M multi-mode equipment and removes them from tables and groups, rewrites capability info with
 * retries, reloads equipment and the service remote object, prunes empty individual groups and
 * notifies plugins. After the switch, each tab item that lists the type is told about the change.
 * A static semaphore is also exposed for serializing database access.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Logic.AsServices;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// Static and stateless apart from the semaphore below, so every call works on the
    /// application-wide singletons and windows directly.
    /// </summary>
    public static class NotifySettingsAssistant
    {
        /// <summary>
        /// Passed as the application name on every APLog call in this class.
        /// </summary>
        private const string appName = "ASM300";

        /// <summary>
        /// Initial and maximum count of 1, so at most one caller holds it at a time. Nothing in
        /// this class waits on it; callers take and release it through the property below.
        /// </summary>
        private static SemaphoreSlim _databaseAccess = new SemaphoreSlim(1, 1);

        #region [Methods Section]
        
		/// <summary>
		/// Databaseアクセスセマフォ
		/// </summary>
		public static SemaphoreSlim SemaphoreDataBaseAccess
		{
			// Every read of the property writes one info log line, so a caller that reads it once
			// for Wait and again for Release logs twice.
			get
			{
				// Frame 1 is the method that read the property, since frame 0 is this getter, so
				// the log names the requesting class and method.
				StackFrame callerInfoo = new StackFrame(1);
				var callerClasso = callerInfoo.GetMethod().ReflectedType.FullName; //呼出し元クラスを取得
				var callerMethodo = callerInfoo.GetMethod().Name;                      //呼出し元メソッドを取得
				APLog.PrintEx(appName, APLog.LogLevel.Info, "[Caller info] Class:" + callerClasso + ", Method:" + callerMethodo);

				return _databaseAccess;
			}
		}
		/// <summary>
		/// Runs synchronously and may block on Thread.Sleep retries and modal message boxes.
		/// Because it touches Application.Current windows and MessageBox, it has to run on the WPF
		/// UI thread. Types with no case below skip straight to the tab notification at the end.
		/// </summary>
		public static void OnNotifySettingsChanged(SettingsType type)
        {
            APLog.PrintEx(appName, APLog.LogLevel.Info, type.ToString());

            switch (type)
            {
                case SettingsType.System:
                    {
                        // The maintenance data is written before the two reads, so the reads run
                        // after the write has finished.
                        RegistryAssistant.Instance.WriteAllMaintenance();
                        RegistryAssistant.Instance.ReadSettingData();
                        RegistryAssistant.Instance.ReadAllMaintenance();

                        (Application.Current.MainWindow as MasterWindow)?.SetAutoLogoff();
                        break;
                    }
                case SettingsType.Device:
                    {
                        // Both lists are filled by the scan below. camList234 gets non-channel-1
                        // camera IDs and camList1 gets channel-1 IDs from 4M equipment in multiple
                        // mode.
                        Collection<int> camList234 = new Collection<int>();
                        Collection<int> camList1 = new Collection<int>();

                        // 変更前がチャンネル2,3,4、変更後が1チャンネルマルチモードに変更されているカメラ、または4M側のID一覧を取得
                        Get4StreamModeOffCameraId(ref camList234, ref camList1);

                        // The table cleanup runs before the group edits below, and each step is
                        // skipped when its list is empty.
                        if (camList234.Count > 0)
                        {
                            // チャンネル2~4のカメラを管理しているテーブルからカメラ一覧を削除する
                            ASDBRemoteObjectWrapper.DeleteCameraIdListUsageFromTable(camList234);
                        }
                        // Drops the channel-1 IDs from every four-division group screen that
                        // contains them.
                        if (camList1.Count > 0)
                        {
                            // 1チャンネルマルチモードの4MからMAX4チャンネルに変更されたデバイスのチャンネル1を登録した4M画面を編集する
                            UpdateGroup4M(camList1);
                        }
                        // Runs after UpdateGroup4M and clears channel 2 to 4 slots in each user's
                        // individual groups.
                        if (camList234.Count > 0)
                        {
                            // 個別グループのチャンネル2~4を登録している場合は削除し、チャンネル1を個別グループに登録する
                            UpdateindividualGroup(camList234);
                        }

                        //CapabilityInfo.xmlを取得する
                        bool writeResult = false;
                        // If this constant is 0 or negative, neither retry loop runs, writeResult
                        // stays false, and the error log and message box below always fire.
                        int errorRetryCount = ConstantManager.Instance.GetAsInt("CapabilityWriteErrorRetry");
                        for (int i = 0; i < errorRetryCount; i++)
                        {
                            try
                            {
                                string filePath = null;
                                Dictionary<string, CapabilityInfoItem> dic = null;
                                // When Update returns false there is no write and no wait, and the
                                // next attempt starts at once, using up one retry. For example,
                                // with a count of 3 and Update false three times, writeResult
                                // stays false.
                                if (CapabilityInfoManager.Instance.Update(out filePath, out dic))
                                {
                                    //CapabilityInfo.xmlをSQLに格納する
                                    writeResult = ASDBRemoteObjectWrapper.WriteCapabilityInfo(filePath, dic);
                                    APLog.PrintEx(appName, APLog.LogLevel.Info, "CapabilityInfo.xmlの書き込み結果:" + writeResult);
                                    if (writeResult == false)
                                    {
                                        // The constant is in seconds, so it is multiplied by 1000
                                        // for Sleep. The wait also happens after the last failed
                                        // attempt, before the loop ends.
                                        Thread.Sleep(ConstantManager.Instance.GetAsInt("CapabilityWriteErrorWaitSec") * 1000);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception is logged and the loop moves on to the next attempt
                                // without the wait.
                                APLog.PrintEx(appName, APLog.LogLevel.Info, @"Error : " + ex);
                            }
                        }
                        bool capabilityWriteResult = writeResult;
                        // writeResult is shared with the loop above. Any write in this loop
                        // overwrites it, so the outcome of the loop above is kept in
                        // capabilityWriteResult for the check below. If Update never succeeds
                        // here, the value from the first loop is kept.
                        for (int i = 0; i < errorRetryCount; i++)
                        {
                            try
                            {
                                string filePath = null;
                                Dictionary<string, RecCapabilityInfoItem> dic = null;
                                // Same retry pattern as above, for the recording capability data,
                                // with its own wait constant.
                                if (RecCapabilityInfoManager.Instance.Update(out filePath, out dic))
                                {
                                    //RecCapabilityInfoをSQLに格納する
                                    writeResult = ASDBRemoteObjectWrapper.WriteRecCapabilityInfo(filePath, dic);
                                    APLog.PrintEx(appName, APLog.LogLevel.Info, "RecCapabilityInfo.xmlの書き込み結果:" + writeResult);

                                    // A failed write sleeps for RecCapabilityWriteErrorWaitSec,
                                    // and a successful one ends the loop.
                                    if (writeResult == false)
                                    {
                                        Thread.Sleep(ConstantManager.Instance.GetAsInt("RecCapabilityWriteErrorWaitSec") * 1000);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx(appName, APLog.LogLevel.Info, @"Error : " + ex);
                            }
                        }
                        // One failure is enough. For example, capabilityWriteResult true and
                        // writeResult false still logs the error and shows the message once.
                        if (writeResult == false || capabilityWriteResult == false)
                        {
                            //機種情報の書き込みに失敗しましたをログテーブルに書き込む
                            ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_CAPABILITY_WRITE_ERROR", 0, 0, 0);
                            // Modal, so the rest of the device update waits until the user presses
                            // OK.
                            MessageBox.Show(SettingMessageResource.SETTING_CAPABILITY_ERR, SettingMessageResource.MNT_MSG_CAPTION_RESULT_NG, MessageBoxButton.OK);
                        }

                        //FM Server data取得
                        try
                        {
                            // Initialize runs before the two loads. An exception from any of the
                            // three is logged, and the remaining loads in the block are skipped.
                            // The null-conditional calls skip a load when its manager instance is
                            // null.
                            EquipmentInitializer.Initialize(PermissionController.Instance.LogOnUserInfo.UserId);
                            EquipmentManager.Instance?.Load();
                            FMServerDataManager.Instance?.Load();
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx(appName, APLog.LogLevel.Info, @"Error : " + ex);
                        }

                        //以下のリモートオブジェクトを内部で保持しているため、更新された情報を設定する
                        try
                        {
                            //Service
                            ServiceRemoteObjectWrapper.InitializeSyteTix((ServiceRemoteObject)RemoteObjectManager.Instance?.GetRemoteObjectClient("ServiceRemoteObject"));
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx(appName, APLog.LogLevel.Info, @"Error : " + ex);

                            // The user is only told when restart() returns true. A false result
                            // leaves just the log line.
                            if (RestartService.restart())
                            {
                                //外部との連携に問題が発生した可能性があります\n外部との連携再起動は実行中です。
                                MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SERVICE_ERR, SettingMessageResource.COM_MSG_CAPTION_SERVICE_ERR, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                            }
                        }

                        //カメラグループはケース発生時は定義を残したままデバイスを削除しているので、
                        //個別グループのデータが差分のままの場合は削除する
                        Collection<IndividualGroupModel> listAllIndividual = null;
                        // Only the logged-on user's individual groups are pruned here, while
                        // UpdateindividualGroup above walks every user.
                        ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(PermissionController.Instance.LogOnUserInfo.UserSeq, ref listAllIndividual);
                        if (listAllIndividual != null && listAllIndividual.Count > 0)
                        {
                            Collection<int> listGroupSeq = new Collection<int>();
                            foreach (IndividualGroupModel individual in listAllIndividual)
                            {
                                // A group is deleted when its slot list exists but has no entry
                                // with CameraId greater than 0, for example two slots both with
                                // CameraId 0. If CameraGroupData is null, the ?. yields null, null
                                // == 0 is false, and the group is kept.
                                if (individual.CameraGroupData?.Where(x => x.CameraId > 0).Count() == 0)
                                {
                                    listGroupSeq.Add(individual.GroupSeq);
                                }
                            }
                            if (listGroupSeq.Count > 0)
                            {
                                // All empty groups are removed in one call.
                                ASDBRemoteObjectWrapper.DeleteIndividualGroupSetting(listGroupSeq);
                            }
                        }

                        //プラグインのデータベース合わせ
                        try
                        {
                            // Plugins are notified in the order of AddOnManager's name list. An
                            // exception stops the loop, so later plugins are not notified. With no
                            // MasterWindow, the loop runs but does nothing.
                            for (int i = 0; i < AddOnManager.Instance.Name.Count; i++)
                            {
                                App.MasterWindow?.AsmPluginNotifyOfSettingChange(AddOnManager.Instance.Name[i]);
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx(appName, APLog.LogLevel.Info, @"Error : " + ex);
                        }

                        break;
                    }
                case SettingsType.Controller:
                    {
                        // Only the ASM30 lineup rereads the setting data. For other lineups only
                        // the tab notification runs.
                        if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM30)
                        {
                            RegistryAssistant.Instance?.ReadSettingData();
                        }
                        break;
                    }
                case SettingsType.Pos:
                    {
                        //FM Server data取得
                        EquipmentInitializer.Initialize(PermissionController.Instance.LogOnUserInfo.UserId);
                        // Unlike the Device case, these calls are outside any try block. An
                        // exception leaves the method and skips the tab notification and
                        // SetErrorDevices.
                        EquipmentManager.Instance?.Load();

                        //以下のリモートオブジェクトを内部で保持しているため、更新された情報を設定する
                        try
                        {
                            //Service
                            ServiceRemoteObjectWrapper.InitializeSyteTix((ServiceRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("ServiceRemoteObject"));
                        }
                        catch (Exception ex)
                        {
                            // Same handling as in the Device case. Here
                            // RemoteObjectManager.Instance is used without ?., so a null instance
                            // throws inside the try and takes this path.
                            APLog.PrintEx(appName, APLog.LogLevel.Info, @"Error : " + ex);

                            if (RestartService.restart())
                            {
                                //外部との連携に問題が発生した可能性があります\n外部との連携再起動は実行中です。
                                MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SERVICE_ERR, SettingMessageResource.COM_MSG_CAPTION_SERVICE_ERR, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                            }
                        }

                        break;
                    }
                case SettingsType.Event:
                    {
                        // The new model is filled by the ref call, then passed to the main
                        // window's alarm control. That control is skipped when there is no
                        // MasterWindow.
                        AlarmSettingModel setting = new AlarmSettingModel();
                        ASDBRemoteObjectWrapper.GetAlarmInfoSetting(ref setting);

                        App.MasterWindow?.AlarmEventControl.SetAlarmInformation(setting);

                        break;
                    }
                case SettingsType.RebootChild:
                    {
                        // On the Platinum edition this case does nothing, and only the tab
                        // notification runs.
                        if (ConstantManager.Edition != ConstantManager.EditionType.Platinum)
                        {
                            try
                            {
                                // The current time is stored as the reboot time before it is
                                // written. If the write fails it is only logged, and the restart
                                // progress below still starts.
                                RegistryAssistant.Instance.SetData.DateTimeSettingReboot = DateTime.Now;
                                RegistryAssistant.Instance.WriteSettingMaintenance();
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx(appName, APLog.LogLevel.Info, @"Error : " + ex);
                            }
                            ((MasterWindow)Application.Current.MainWindow).OpeItem.OperationTabItemContent._commonData._selectFrameMove = false;
                            ((MasterWindow)Application.Current.MainWindow)?.RestartProgressStart("",
                                SettingMessageResource.MNT_CTL_MNG_SETTING_SAVE);
                        }
                        break;
                    }
                case SettingsType.Decoder:
                    {
                        // No try and no ?. on the instance here, so an exception or a null
                        // EquipmentManager ends the method before the tab notification.
                        EquipmentInitializer.Initialize(PermissionController.Instance.LogOnUserInfo.UserId);
                        EquipmentManager.Instance.Load();
                        break;
                    }
            }

            // Runs for every type, including those without a case above, after the type-specific
            // work has finished.
            var tabItems = GetTabItems();
            foreach (var item in tabItems)
            {
                // Only tabs that registered this type in SettingsTypeList get the callback.
                if (item.SettingsTypeList.Contains(type))
                {
                    item.ExecSettingsChaged(type);
                }
            }

            ((MasterWindow)Application.Current.MainWindow)?.SetErrorDevices();
        }

        /// <summary>
        /// Collects AsmTabItem objects from the Tab_Dragablez of every MasterWindow and
        /// ChildWindow, in window order and then tab order. Other windows and other item types are
        /// ignored, and the result is empty when none match.
        /// </summary>
        private static List<AsmTabItem> GetTabItems()
        {
            List<AsmTabItem> result = new List<AsmTabItem>();

            foreach (var window in Application.Current.Windows)
            {
                if (window is MasterWindow master)
                {
                    foreach (var item in master.Tab_Dragablez.Items)
                    {
                        if (item is AsmTabItem tabItem)
                        {
                            result.Add(tabItem);
                        }
                    }
                }
                else if (window is ChildWindow child)
                {
                    foreach (var item in child.Tab_Dragablez.Items)
                    {
                        if (item is AsmTabItem tabItem)
                        {
                            result.Add(tabItem);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 変更前がチャンネル2,3,4、変更後が1チャンネルマルチモードに変更されているカメラ、または4M側のID一覧を取得
        /// </summary>
        private static void Get4StreamModeOffCameraId(ref Collection<int> camList234, ref Collection<int> camList1)
        {
            // The whole scan is in one try block, so an exception part way through leaves the
            // lists partly filled and returns normally.
            try
            {
                // With a null list passed by ref, nothing is collected and both lists keep their
                // contents.
                if (camList234 != null && camList1 != null)
                {
                    Collection<EquipmentModel> allEquipment = null;
                    ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref allEquipment);
                    if (allEquipment != null)
                    {
                        foreach (EquipmentModel equ in allEquipment)
                        {
                            // Only the equipment's current type and mode are checked. Other device
                            // categories, and 4M devices not in MultipleMode, are skipped.
                            if (equ.EquipmentType == (int)DeviceCategoryType.FourM && equ.FourStreamMode == (int)FourStreamModeValue.MultipleMode)
                            {
                                foreach (CameraModel cam in equ.CameraList?.Values)
                                {
                                    // Cameras with ID 0 go into neither list. For example,
                                    // channels 1 to 4 with IDs 10, 11, 12 and 0 give camList1 {10}
                                    // and camList234 {11, 12}.
                                    if (cam.ChannelId != 1 && cam.CameraId != 0)
                                    {
                                        camList234.Add(cam.CameraId);
                                    }
                                    else if (cam.ChannelId == 1 && cam.CameraId != 0)
                                    {
                                        camList1.Add(cam.CameraId);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx(appName, APLog.LogLevel.Info, @"ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// 1チャンネルマルチモードの4MからMAX4チャンネルに変更されたデバイスのチャンネル1を登録したグループを編集する
        /// </summary>
        private static void UpdateGroup4M(Collection<int> camList1)
        {
            try
            {
                // The new collection is replaced through ref, which is why it is checked for null
                // below.
                Collection<GroupSettingModel> settings = new Collection<GroupSettingModel>();
                ASDBRemoteObjectWrapper.GetGroupSetting(ref settings);

                // 4M編集
                if (settings != null)
                {
                    foreach (var setting in settings)
                    {
                        // Only group settings whose screen count is four divisions are edited.
                        if (setting.ScreenCount == (int)GroupForm.FourDivisions)
                        {
                            if (setting.SettingInfoCollection?.Count > 0)
                            {
                                bool changeFlag = false;
                                
                                // Walks backward so that RemoveAt shifts only entries already
                                // visited. For example, removing index 2 of 4 leaves indices 1 and
                                // 0 where they were.
                                for (int i = setting.SettingInfoCollection.Count - 1; i >= 0; i--)
                                {
                                    if (camList1.Contains(setting.SettingInfoCollection[i].CameraId))
                                    {
                                        setting.SettingInfoCollection.RemoveAt(i);
                                        changeFlag = true;
                                    }
                                }

                                // Only settings that lost at least one entry are written back.
                                if (changeFlag == true)
                                {
                                    ASDBRemoteObjectWrapper.UpdateGroupSetting(setting);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One exception ends the pass, so later four-division settings are left unedited.
                APLog.PrintEx(appName, APLog.LogLevel.Info, @"ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// 個別グループのチャンネル2~4を登録している場合は削除し、チャンネル1を個別グループに登録する
        /// </summary>
        private static void UpdateindividualGroup(Collection<int> camList234)
        {
            try
            {
                Collection<UserDataModel> listUserData = null;
                Collection<int> userSeqAll = new Collection<int>();

                // The MaxUser constant is passed as the limit on how many users are read.
                ASDBRemoteObjectWrapper.GetUserList(ref listUserData, ConstantManager.Instance.GetAsInt("MaxUser"));
                if (listUserData != null)
                {
                    // All user sequence numbers are gathered first, then each user's individual
                    // groups are read in turn.
                    foreach (var user in listUserData)
                    {
                        userSeqAll.Add(user.UserSeq);
                    }
                    
                    foreach (var userSeq in userSeqAll)
                    {
                        Collection<IndividualGroupModel> individualCameraList = null;
                        ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(userSeq, ref individualCameraList);
                        if (individualCameraList != null)
                        {
                            foreach (var item in individualCameraList)
                            {
                                if (item.CameraGroupData?.Count > 0)
                                {
                                    bool changeFlag = false;
                                    // Matching slots are replaced with a new empty model instead
                                    // of removed, so slot count and positions stay the same. For
                                    // example, slots [10, 11, 0] with camList234 {11} become [10,
                                    // empty, 0].
                                    for (int i = item.CameraGroupData.Count - 1; i >= 0; i--)
                                    {
                                        if (camList234.Contains(item.CameraGroupData[i].CameraId))
                                        {
                                            item.CameraGroupData[i] = new CameraGroupDataModel();
                                            changeFlag = true;
                                        }
                                    }
                                    if (changeFlag == true)
                                    {
                                        // The stored group is replaced by deleting it and adding
                                        // the rebuilt setting, using the CameraGroupSeq of the
                                        // model built from the edited item.
                                        IndividualGroupSettingModel groupSetting = GroupContextMenuControl.CreateIndividualGroupSettingModel(item);
                                        ASDBRemoteObjectWrapper.DeleteIndividualGroupSetting(new Collection<int>() { groupSetting.CameraGroupSeq });
                                        ASDBRemoteObjectWrapper.AddIndividualGroupSetting(groupSetting);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the whole pass, so users after the failing one keep their
                // channel 2 to 4 slots.
                APLog.PrintEx(appName, APLog.LogLevel.Info, @"ex=" + ex.ToString());
            }
        }
        #endregion
    }
}
