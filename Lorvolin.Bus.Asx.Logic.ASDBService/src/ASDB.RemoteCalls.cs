/*
 * Handles the service's remote calls: each msg_* method either forwards to a settings, log or map
 * helper created for that call, or combines such reads into the shape the caller expects. Many
 * lookups start from the full equipment list of EquipmentSetting.GetEquipmentInfoAllList and scan
 * it in memory, and several methods build on msg_GetEquipmentInfoRemote, msg_GetCameraListRemote
 * or msg_GetCameraList2Remote. Results are integer codes passed through from the helpers, with a
 * "not found" case reported as 1 or -1 depending on the method. Controller and external numbers
 * are resolved in two steps, first to a group, sequence or camera ID, then to the full record. The
 * IvmdUserDefined writes reinitialize the DBDataTable copy after each change. The plugin methods
 * convert equipment, camera and map data into the plugin SDK models.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using ASM300PluginSDK;
using System.ServiceProcess;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Utility;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using ExDeviceSettingModel = Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    /// <summary>
    /// ASDB プログレスサービス（ASDBService(.EquipmentAndGroups,.SystemSettings).cs に処理のないリモート呼び出しの msg_*）
    /// </summary>
    public partial class ASDB : ServiceBase
    {
        #region サービス

        /// <summary>
        /// サービスの停止要求（呼び出しを返してから停止する）
        /// </summary>
        private void msg_OnStopRequestRemote()
        {
            // The thread is started and never joined, so the method returns at once and the caller
            // never sees a result or an exception from Stop.
            new Thread(() => this.Stop()).Start();
        }

        /// <summary>
        /// ASM サービスマネージャを再起動する
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        private int msg_ASMServiceManagerRebootRemote()
        {
            try
            {
                // The controller is disposed by the using block on every path, including when
                // Stop, WaitForStatus or Start throws.
                using (ServiceController controller = new ServiceController(ASMServiceType.ASMServiceManager.ServiceName()))
                {
                    // Stopping is skipped when the service is already stopped, because
                    // ServiceController.Stop throws InvalidOperationException on a stopped
                    // service; stopping first is also needed because Start throws on a service
                    // that is already running.
                    if (controller.Status != ServiceControllerStatus.Stopped)
                    {
                        controller.Stop();
                        // If the service has not reached Stopped within 60 seconds, WaitForStatus
                        // throws System.ServiceProcess.TimeoutException, the catch returns -1, and
                        // Start is never called.
                        controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                    }
                    // Start only sends the start request and does not wait for the Running state,
                    // so a return of 0 does not mean the manager is already up.
                    controller.Start();
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Any failure here is logged with the whole exception and becomes -1, for example
                // a service name that is not installed, missing rights, or the stop timeout.
                APLog.PrintEx("AsdbService", APLog.LogLevel.Error, "ex=" + ex);
                return -1;
            }
        }

        /// <summary>
        /// レポート種別を読み込む（出力先は ReportTypeManager が都度求める）
        /// </summary>
        private void msg_ReportTypeLoadRemote()
        {
            // Nothing is loaded or cached here; the method only reads PriorityPath from the
            // ReportTypeManager singleton and writes it to the debug log.
            APLog.Print("AsdbService", APLog.LogLevel.DEBUG, "ReportTypeLoad: " + ReportTypeManager.Instance.PriorityPath);
        }

        #endregion

        #region 機器・カメラ・グループ

        /// <summary>
        /// The status code of the list read goes back unchanged.
        /// </summary>
        private int msg_GetEquipmentListRemote(ref Collection<EquipmentModel> equipmentData)
        {
            return new EquipmentSetting().GetEquipmentInfoAllList(out equipmentData);
        }

        /// <summary>
        /// Looks up one equipment by reading the whole list and scanning it; the first entry with a
        /// matching ID is returned together with the code of the list read, and equipmentData keeps
        /// the caller's value when no entry matches.
        /// </summary>
        private int msg_GetEquipmentInfoRemote(int equipmentId, ref EquipmentModel equipmentData)
        {
            Collection<EquipmentModel> equipments;
            int result = new EquipmentSetting().GetEquipmentInfoAllList(out equipments);
            foreach (EquipmentModel equipment in equipments)
            {
                if (equipment.EquipmentId == equipmentId)
                {
                    equipmentData = equipment;
                    return result;
                }
            }
            // A successful read without a match is turned into 1, while a failed read keeps its
            // own code; for example, reading a list without ID 7 with code 0 gives 1, and a failed
            // read with code -1 gives -1.
            return result == 0 ? 1 : result;
        }

        private int msg_GetCameraListRemote(int equipmentId, ref Collection<CameraModel> cameraData)
        {
            EquipmentModel equipment = null;
            // Callers pass equipment as null, so still being null afterwards means no equipment
            // was found or the read failed.
            int result = msg_GetEquipmentInfoRemote(equipmentId, ref equipment);
            // cameraData is always a new collection, so it is empty rather than null when the
            // equipment is missing, and the code from the lookup (1 for not found) tells the two
            // cases apart.
            cameraData = new Collection<CameraModel>();
            if (equipment != null)
            {
                // CameraList is a dictionary indexed by channel ID, as AllocIdOf uses it, so only
                // its values are copied and the channel keys are dropped.
                foreach (CameraModel camera in equipment.CameraList.Values)
                {
                    cameraData.Add(camera);
                }
            }
            return result;
        }

        /// <summary>
        /// Flattens the cameras of every equipment into one collection without removing duplicates;
        /// the code of the list read is returned whatever the loop found.
        /// </summary>
        private int msg_GetCameraList2Remote(ref Collection<CameraModel> cameraData)
        {
            Collection<EquipmentModel> equipments;
            int result = new EquipmentSetting().GetEquipmentInfoAllList(out equipments);
            cameraData = new Collection<CameraModel>();
            foreach (EquipmentModel equipment in equipments)
            {
                foreach (CameraModel camera in equipment.CameraList.Values)
                {
                    cameraData.Add(camera);
                }
            }
            return result;
        }

        private int msg_GetEquipmentInfo2Remote(int equipmentId, ref DataTable equipmentInfoTable)
        {
            return new EquipmentSetting().GetEquipmentInfoTable(equipmentId, out equipmentInfoTable);
        }

        /// <summary>
        /// Only the dictionary values are copied into the new list, so the keys of posLinkCamList
        /// are lost and callers must read IDs from the models.
        /// </summary>
        private int msg_GetPOSInfo2Remote(int equipmentID, ref List<POSLinkageCameraModel> posLinkCamInfo)
        {
            Dictionary<int, POSLinkageCameraModel> posLinkCamList;
            int result = new EquipmentSetting().GetPOSInfo(equipmentID, out posLinkCamList);
            posLinkCamInfo = new List<POSLinkageCameraModel>(posLinkCamList.Values);
            return result;
        }

        private int msg_GetCameraInfoRemote(int cameraId, ref CameraModel cameraModel)
        {
            // Single cameras are read through NetworkMicSetting rather than from the equipment
            // list used by the other camera lookups.
            return new NetworkMicSetting().GetCameraInfo(cameraId, out cameraModel);
        }

        /// <summary>
        /// Returns each catalog name once, keeping the order in which it first appears in the
        /// equipment list.
        /// </summary>
        private int msg_GetCatalogNameListRemote(ref Collection<CatalogNameModel> catalogName)
        {
            Collection<EquipmentModel> equipments;
            int result = new EquipmentSetting().GetEquipmentInfoAllList(out equipments);
            catalogName = new Collection<CatalogNameModel>();
            List<string> names = new List<string>();
            foreach (EquipmentModel equipment in equipments)
            {
                // List.Contains compares strings exactly and case-sensitively; for equipment named
                // "A", "B", "A" the result holds two entries, "A" and "B".
                if (!names.Contains(equipment.CatalogName))
                {
                    names.Add(equipment.CatalogName);
                    catalogName.Add(new CatalogNameModel { CatalogName = equipment.CatalogName });
                }
            }
            return result;
        }

        /// <summary>
        /// Resolves a camera ID to its AllocID in two steps: GetCameraInfo must return 0, then
        /// AllocIdOf finds the same camera in the equipment list; -1 means either step found
        /// nothing.
        /// </summary>
        private int msg_GetAllocIDRemote(int cameraID)
        {
            CameraModel camera;
            return new NetworkMicSetting().GetCameraInfo(cameraID, out camera) == 0 ? AllocIdOf(camera) : -1;
        }

        /// <summary>
        /// Reverse of msg_GetAllocIDRemote: the code of the list read is ignored, the first camera
        /// in list order with the given AllocID wins, and -1 is returned when none matches.
        /// </summary>
        private int msg_GetCameraIDRemote(int allocID)
        {
            Collection<EquipmentModel> equipments;
            new EquipmentSetting().GetEquipmentInfoAllList(out equipments);
            foreach (EquipmentModel equipment in equipments)
            {
                foreach (CameraModel camera in equipment.CameraList.Values)
                {
                    if (camera.AllocID == allocID)
                    {
                        return camera.CameraId;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Finds the AllocID stored in the equipment list for a camera that came from
        /// NetworkMicSetting, reading the full list again on every call.
        /// </summary>
        private static int AllocIdOf(CameraModel camera)
        {
            Collection<EquipmentModel> equipments;
            new EquipmentSetting().GetEquipmentInfoAllList(out equipments);
            foreach (EquipmentModel equipment in equipments)
            {
                // The channel key alone can exist in the lists of several equipments, so the
                // camera ID of the entry under that key must match as well before its AllocID is
                // taken.
                if (equipment.CameraList.ContainsKey(camera.ChannelId) && equipment.CameraList[camera.ChannelId].CameraId == camera.CameraId)
                {
                    return equipment.CameraList[camera.ChannelId].AllocID;
                }
            }
            return -1;
        }

        private int msg_GetGroupListRemote(ref Collection<CameraGroupModel> cameraGroup)
        {
            return new GroupList().GetGroupList(out cameraGroup);
        }

        private int msg_GetHierarchyInfoRemote(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchyCameraModel> hierarchyCamera)
        {
            return new HierarchySetting().GetHierarchyInfo(targetID, out hierarchySetting, out hierarchyCamera);
        }

        #endregion

        #region FMサーバ

        /// <summary>
        /// Builds FM server camera entries for one equipment from msg_GetCameraListRemote; only
        /// camera and channel IDs are copied and GUID is always set to an empty string.
        /// </summary>
        private int msg_GetFMServerCameraListRemote(int equipmentId, ref Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> fmsCamInfoData)
        {
            Collection<CameraModel> cameras = null;
            int result = msg_GetCameraListRemote(equipmentId, ref cameras);
            fmsCamInfoData = new Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO>();
            // cameras is never null here, because msg_GetCameraListRemote always assigns a new
            // collection, even when the equipment is not found.
            foreach (CameraModel camera in cameras)
            {
                FMServerCameraInfoModel.FMSERVER_CAMERA_INFO info = new FMServerCameraInfoModel.FMSERVER_CAMERA_INFO();
                info.CameraID = camera.CameraId;
                info.ChannelID = camera.ChannelId;
                info.GUID = string.Empty;
                fmsCamInfoData.Add(info);
            }
            return result;
        }

        /// <summary>
        /// Same conversion as msg_GetFMServerCameraListRemote, but over the cameras of every
        /// equipment from msg_GetCameraList2Remote.
        /// </summary>
        private int msg_GetFMServerCameraList2Remote(ref Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> fmsCamInfoData)
        {
            Collection<CameraModel> cameras = null;
            int result = msg_GetCameraList2Remote(ref cameras);
            fmsCamInfoData = new Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO>();
            foreach (CameraModel camera in cameras)
            {
                FMServerCameraInfoModel.FMSERVER_CAMERA_INFO info = new FMServerCameraInfoModel.FMSERVER_CAMERA_INFO();
                info.CameraID = camera.CameraId;
                info.ChannelID = camera.ChannelId;
                info.GUID = string.Empty;
                fmsCamInfoData.Add(info);
            }
            return result;
        }

        /// <summary>
        /// Returns the IP address of the equipment with ID eqID; when it is not found, ipAddress
        /// keeps the caller's value and the code is 1 or the failure code of the list read.
        /// </summary>
        private int msg_GetFMServerIPRemote(int eqID, int svrID, ref string ipAddress)
        {
            EquipmentModel equipment = null;
            int result = msg_GetEquipmentInfoRemote(eqID, ref equipment);
            if (equipment != null)
            {
                ipAddress = equipment.IPAddress;
            }
            return result;
        }

        /// <summary>
        /// svrInfo is always a new model with an empty node list; a found equipment adds exactly
        /// one node, its own IP address, and supplies the server version.
        /// </summary>
        private int msg_GetFMServerNodeListRemote(int eqID, ref FMServerInfoModel svrInfo)
        {
            EquipmentModel equipment = null;
            int result = msg_GetEquipmentInfoRemote(eqID, ref equipment);
            svrInfo = new FMServerInfoModel();
            svrInfo.NodeList = new List<string>();
            if (equipment != null)
            {
                svrInfo.NodeList.Add(equipment.IPAddress);
                svrInfo.ServerVersion = equipment.VersionNo;
            }
            return result;
        }

        #endregion

        #region コントローラ・外部連携の番号

        /// <summary>
        /// Resolves a controller group number first to a group ID through ControllerNumberSetting,
        /// then to the group itself; the code of the number read is ignored.
        /// </summary>
        private int msg_GetControllerGroupInfoRemote(int controllerGroupId, ref CameraGroupModel cameraGroupModel)
        {
            Collection<ControllerGroupNumberSettingModel> numbers;
            new ControllerNumberSetting().GetControllerGroup(out numbers);
            foreach (ControllerGroupNumberSettingModel number in numbers)
            {
                if (number.ControllerGroupId == controllerGroupId)
                {
                    // The first mapping with the requested number decides the result, and the code
                    // of GetGroupInfo is what the caller receives.
                    return new GroupList().GetGroupInfo(number.GroupId, out cameraGroupModel);
                }
            }
            // 1 means no mapping exists for the number; cameraGroupModel then keeps the caller's
            // value.
            return 1;
        }

        /// <summary>
        /// Same two-step lookup as for controller groups, but the mapping gives a sequence number
        /// that SequenceList resolves; 1 when no mapping matches.
        /// </summary>
        private int msg_GetControllerSequenceInfoRemote(int controllerSequenceId, ref SequenceListModel sequenceListData)
        {
            Collection<ControllerSequenceNumberSettingModel> numbers;
            new ControllerNumberSetting().GetControllerSequence(out numbers);
            foreach (ControllerSequenceNumberSettingModel number in numbers)
            {
                if (number.ControllerSequenceId == controllerSequenceId)
                {
                    return new SequenceList().GetSequenceInfo(number.SequenceSeq, out sequenceListData);
                }
            }
            return 1;
        }

        /// <summary>
        /// The mapping gives a camera ID that is read through NetworkMicSetting; 1 when no
        /// controller camera number matches.
        /// </summary>
        private int msg_GetControllerCameraInfoRemote(int controllerCameraId, ref CameraModel cameraModel)
        {
            Collection<ControllerCameraNumberSettingModel> numbers;
            new ControllerNumberSetting().GetControllerCamera(out numbers);
            foreach (ControllerCameraNumberSettingModel number in numbers)
            {
                if (number.ControllerCameraId == controllerCameraId)
                {
                    return new NetworkMicSetting().GetCameraInfo(number.CameraId, out cameraModel);
                }
            }
            return 1;
        }

        /// <summary>
        /// External numbers follow the same pattern as controller numbers, using
        /// ExternalNumberSetting for the mapping and GroupList for the group record.
        /// </summary>
        private int msg_GetExternalGroupInfoRemote(int externalGroupId, ref CameraGroupModel cameraGroupModel)
        {
            Collection<ExternalGroupNumberSettingModel> numbers;
            new ExternalNumberSetting().GetExternalGroup(out numbers);
            foreach (ExternalGroupNumberSettingModel number in numbers)
            {
                if (number.ExternalGroupId == externalGroupId)
                {
                    return new GroupList().GetGroupInfo(number.GroupId, out cameraGroupModel);
                }
            }
            return 1;
        }

        /// <summary>
        /// The external sequence mapping is resolved through SequenceList; 1 when the external
        /// number has no entry.
        /// </summary>
        private int msg_GetExternalSequenceInfoRemote(int externalSequenceId, ref SequenceListModel sequenceListData)
        {
            Collection<ExternalSequenceNumberSettingModel> numbers;
            new ExternalNumberSetting().GetExternalSequence(out numbers);
            foreach (ExternalSequenceNumberSettingModel number in numbers)
            {
                if (number.ExternalSequenceId == externalSequenceId)
                {
                    return new SequenceList().GetSequenceInfo(number.SequenceSeq, out sequenceListData);
                }
            }
            return 1;
        }

        /// <summary>
        /// The external camera mapping is resolved through NetworkMicSetting; 1 when the external
        /// number has no entry.
        /// </summary>
        private int msg_GetExternalCameraInfoRemote(int externalCameraId, ref CameraModel cameraModel)
        {
            Collection<ExternalCameraNumberSettingModel> numbers;
            new ExternalNumberSetting().GetExternalCamera(out numbers);
            foreach (ExternalCameraNumberSettingModel number in numbers)
            {
                if (number.ExternalCameraId == externalCameraId)
                {
                    return new NetworkMicSetting().GetCameraInfo(number.CameraId, out cameraModel);
                }
            }
            return 1;
        }

        private int msg_GetControllerBasicSettingRemote(ref ControllerBasicSettingModel controllerBasicModel)
        {
            return new ControllerBasicSetting().GetControllerBasicSetting(out controllerBasicModel);
        }

        private int msg_SetControllerBasicSettingRemote(ControllerBasicSettingModel controllerBasicModel)
        {
            return new ControllerBasicSetting().SetControllerBasicSetting(controllerBasicModel);
        }

        private int msg_GetControllerCustomizeKeySettingRemote(ref List<ControllerCustomizeKeySettingModel> controllerCustomizeKeySettingModel)
        {
            return new ControllerCustomizeKeySetting().GetControllerCustomizeKeySetting(out controllerCustomizeKeySettingModel);
        }

        private int msg_SetControllerCustomizeKeySettingRemote(List<ControllerCustomizeKeySettingModel> controllerCustomizeKeySettingModel)
        {
            return new ControllerCustomizeKeySetting().SetControllerCustomizeKeySetting(controllerCustomizeKeySettingModel);
        }

        #endregion

        #region 設定の取得（設定画面以外の呼び出し名）

        private int msg_GetADConnectInfoRemote(ref ADConnectModel adConnectSetting)
        {
            return new ADSetting().GetADSetting(out adConnectSetting);
        }

        private int msg_GetAlarmLinkageListRemote(ref Collection<AlarmLinkageModel> alInfoData)
        {
            // AlarmLinkageSetting is the one helper here created in a using block, so it is
            // disposed right after the read, also when the read throws.
            using (AlarmLinkageSetting alarmLinkage = new AlarmLinkageSetting())
            {
                return alarmLinkage.GetAlarmLinkageSetting(out alInfoData);
            }
        }

        private int msg_GetCategoryInfoListRemote(ref SortedList<int, string> categoryList, ref SortedList<int, int[]> colorList)
        {
            return new CategorySetting().GetCategorySetting(out categoryList, out colorList);
        }

        private int msg_GetExDeviceSettingInfoRemote(ref ExDeviceSettingModel.ExDeviceSetting exdeviceInfo)
        {
            return new ExDeviceSetting().GetExDeviceSetting(out exdeviceInfo);
        }

        private int msg_GetExDeviceLinkageInfoRemote(ref List<ExDeviceLinkageModel> exdeviceLinkageInfo)
        {
            return new ExDeviceSetting().GetExDeviceLinkage(out exdeviceLinkageInfo);
        }

        private int msg_GetExtractionAudioInfoAsDbRemote(ref Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo)
        {
            return new ExtractionAudioInfo().GetExtractionAudioInfo(out exAudioInfo);
        }

        private int msg_SetExtractionAudioInfoAsDbRemote(Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo)
        {
            return new ExtractionAudioInfo().SetExtractionAudioInfo(exAudioInfo);
        }

        /// <summary>
        /// count is passed to the select unchanged and any status of the select is dropped, since
        /// the method returns nothing.
        /// </summary>
        private void msg_GetIvmdUserDefinedRemote(ref List<IvmdUserDefinedModel> ivmdUserDefinedList, int count)
        {
            new IvmdUserDefinedSetting().SelectIvmdUserDefinedSetting(out ivmdUserDefinedList, count);
        }

        private void msg_AddIvmdUserDefinedRemote(IvmdUserDefinedModel model)
        {
            // Adding a single model goes through the same update call as a batch update, with the
            // model wrapped in a one-element array.
            new IvmdUserDefinedSetting().UpdateIvmdUserDefinedSetting(new IvmdUserDefinedModel[] { model });
            // The reinitialization runs after the write, so the refreshed table reflects the new
            // row; running it first would load the state before the change.
            DBDataTable.initialize_t_mIvmdUserDefined();
        }

        private void msg_UpdateIvmdUserDefinedRemote(IvmdUserDefinedModel[] model)
        {
            new IvmdUserDefinedSetting().UpdateIvmdUserDefinedSetting(model);
            // Refreshes the table after the batch update, for the same reason as after an add.
            DBDataTable.initialize_t_mIvmdUserDefined();
        }

        private void msg_DeleteIvmdUserDefinedRemote(int deleteNo)
        {
            new IvmdUserDefinedSetting().DeleteIvmdUserDefinedSetting(deleteNo);
            // Refreshes the table after the delete, so the removed entry no longer appears.
            DBDataTable.initialize_t_mIvmdUserDefined();
        }

        #endregion

        #region プリセット・AUX・魚眼切り出し・切り出し

        private int msg_GetPresetInfoListRemote(int cameraID, ref List<PresetInfoModel> presetInfo)
        {
            return new PresetInfo().GetPresetInfoList(cameraID, out presetInfo);
        }

        private int msg_SetPresetInfoListRemote(List<PresetInfoModel> presetInfo)
        {
            return new PresetInfo().SetPresetInfoList(presetInfo);
        }

        private bool msg_CheckPresetInfoRemote(int cameraID, int presetID)
        {
            return new PresetInfo().CheckPresetInfo(cameraID, presetID);
        }

        private int msg_DeletePresetInfoRemote(int cameraID)
        {
            return new PresetInfo().DeletePresetInfo(cameraID);
        }

        private int msg_GetAuxInfoListRemote(int cameraID, ref List<AuxInfoModel> auxInfo)
        {
            return new AuxInfo().GetAuxInfoList(cameraID, out auxInfo);
        }

        private int msg_SetAuxInfoListRemote(List<AuxInfoModel> auxInfo)
        {
            return new AuxInfo().SetAuxInfoList(auxInfo);
        }

        private bool msg_CheckAuxInfoRemote(int cameraID, int auxID)
        {
            return new AuxInfo().CheckAuxInfo(cameraID, auxID);
        }

        private int msg_DeleteAuxInfoRemote(int cameraID)
        {
            return new AuxInfo().DeleteAuxInfo(cameraID);
        }

        /// <summary>
        /// カメラにプリセットか AUX が1件でもあるか
        /// </summary>
        private bool msg_CheckAuxOrPresetRemote(int cameraID)
        {
            // The || short-circuits, so AuxInfo is only queried when no preset is found.
            return new PresetInfo().CheckPresetInfo(cameraID, -1) || new AuxInfo().CheckAuxInfo(cameraID, -1);
        }

        private int msg_GetFishEyeCropInfoListRemote(int cameraID, ref List<FishEyeCropInfoModel> fisheyeCropInfo)
        {
            return new FishEyeCropInfo().GetFishEyeCropInfoList(cameraID, out fisheyeCropInfo);
        }

        private int msg_SetFishEyeCropInfoListRemote(List<FishEyeCropInfoModel> fisheyeCropInfo)
        {
            return new FishEyeCropInfo().SetFishEyeCropInfoList(fisheyeCropInfo);
        }

        private bool msg_CheckFishEyeCropInfoRemote(int cameraID)
        {
            return new FishEyeCropInfo().CheckFishEyeCropInfo(cameraID);
        }

        private int msg_DeleteFishEyeCropInfoRemote(int cameraID)
        {
            return new FishEyeCropInfo().DeleteFishEyeCropInfo(cameraID);
        }

        private int msg_GetCroppingSettingInfoListRemote(ref List<CroppingInfoModel> croppingSettingInfo, short croppingType)
        {
            return new CroppingInfo().GetCroppingSettingInfoList(out croppingSettingInfo, croppingType);
        }

        private int msg_SetCroppingSettingInfoListRemote(List<CroppingInfoModel> croppingSettingInfo)
        {
            return new CroppingInfo().SetCroppingSettingInfoList(croppingSettingInfo);
        }

        private int msg_SetCroppingTypeRemote(CroppingResolutionModel croppingResolutionInfo)
        {
            return new CroppingInfo().SetCroppingType(croppingResolutionInfo);
        }

        private int msg_SetCroppingResolutionRemote(CroppingResolutionModel croppingResolutionInfo)
        {
            return new CroppingInfo().SetCroppingType(croppingResolutionInfo);
        }

        private bool msg_JudgeAndGetCroppingTypeRemote(int cameraId, ref int croppingType)
        {
            // croppingType is filled through the out argument, while the bool result is what the
            // caller gets.
            return new CroppingInfo().JudgeAndGetCroppingType(cameraId, out croppingType);
        }

        /// <summary>
        /// カメラに切り出し種別が登録されているか（解像度は保持していない）
        /// </summary>
        private bool msg_JudgeCroppingResolutionExistRemote(int camId, int resolutionWidth, int resolutionHeight)
        {
            int croppingType;
            // The found cropping type is discarded and only the bool result is returned.
            return new CroppingInfo().JudgeAndGetCroppingType(camId, out croppingType);
        }

        #endregion

        #region ログ

        private void msg_AddAlarmLogRemote(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone,
            int messageId, int categoryDiv, bool repFlag, DateTime cameraOutbreakTime, string forceEquipmentName)
        {
            // Every argument is forwarded unchanged, including the separate camera outbreak time
            // and the forced equipment name.
            new LogInfo().AddAlarmLog(outbreakTime, logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone, messageId, categoryDiv, repFlag, cameraOutbreakTime, forceEquipmentName);
        }

        private void msg_AddHardwareErrorLogRemote(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone,
            int messageId, int categoryDiv)
        {
            new LogInfo().AddHardwareErrorLog(outbreakTime, logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone, messageId, categoryDiv);
        }

        private void msg_AddNetworkErrorLogRemote(string logContents, int logEquipmentId, int logCameraId)
        {
            new LogInfo().AddNetworkErrorLog(logContents, logEquipmentId, logCameraId);
        }

        private void msg_AddNetworkErrorLogExpRemote(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, string apparatusName)
        {
            // Uses the same AddNetworkErrorLog overload as msg_AddNetworkErrorLog2Remote, with
            // apparatusName filled in.
            new LogInfo().AddNetworkErrorLog(outbreakTime, logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone, apparatusName);
        }

        private void msg_AddNetworkErrorLog2Remote(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone)
        {
            // Passes null as the apparatus name to the overload that
            // msg_AddNetworkErrorLogExpRemote uses with a real name.
            new LogInfo().AddNetworkErrorLog(outbreakTime, logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone, null);
        }

        private int msg_GetAlarmLog3Remote(int[] logSequences, ref Collection<LogInfoModel> logData)
        {
            // Reads alarm logs by their sequence numbers rather than by a period.
            return new LogInfo().GetLog(logSequences, LogInfo.LogStatus.Alarm, out logData);
        }

        private int msg_GetHardwareErrorLog2Remote(int[] logSequences, ref Collection<LogInfoModel> logData)
        {
            return new LogInfo().GetLog(logSequences, LogInfo.LogStatus.HardwareError, out logData);
        }

        private int msg_GetNetworkErrorLog2Remote(bool logAll, DateTime startDate, DateTime endDate, ref Collection<LogInfoModel> logData)
        {
            int logCount;
            // The enum is passed as int to GetDatPeriodLog, and the count it returns is dropped
            // because this call has no count parameter.
            return new LogInfo().GetDatPeriodLog(logAll, (int)LogInfo.LogStatus.NetworkError, startDate, endDate, out logData, out logCount);
        }

        private void msg_AddSystemErrorLogExtRemote(string logContents, int logEquipmentId, int logCameraId, string logUserName)
        {
            new LogInfo().AddSystemErrorLog(logContents, logEquipmentId, logCameraId, logUserName);
        }

        private int msg_GetAlarmLogRemote(bool logAll, DateTime startDate, DateTime endDate, ref Collection<LogInfoModel> logData)
        {
            // Alarm logs use GetAlarmLog with a period, while the hardware and network error reads
            // below use GetLog without dates.
            return new LogInfo().GetAlarmLog(logAll, startDate, endDate, out logData);
        }

        private int msg_GetHardwareErrorLogRemote(bool logAll, ref Collection<LogInfoModel> logData)
        {
            return new LogInfo().GetLog(logAll, LogInfo.LogStatus.HardwareError, out logData);
        }

        private int msg_GetNetworkErrorLogRemote(bool logAll, ref Collection<LogInfoModel> logData)
        {
            return new LogInfo().GetLog(logAll, LogInfo.LogStatus.NetworkError, out logData);
        }

        /// <summary>
        /// 種別 logStatus のログを取得する（restoreFlag に当たる別のログ DB はない）
        /// </summary>
        private int msg_GetDatePeriodLogRemote(bool logAll, int logStatus, ref Collection<LogInfoModel> logData, ref int logCount, bool restoreFlag)
        {
            // logStatus is cast straight to LogInfo.LogStatus, so an int with no named member
            // still reaches GetLog as that value.
            int result = new LogInfo().GetLog(logAll, (LogInfo.LogStatus)logStatus, out logData);
            // The count is the size of the returned collection, not a separate count from the
            // database; three returned logs give logCount 3.
            logCount = logData.Count;
            return result;
        }

        private int msg_GetAlarmLogForReportingRemote(bool logAll, DateTime startDate, DateTime endDate, int condDayOfWeek, Collection<string> condCameras,
            Collection<int> condColContentId, Collection<int> condColCountryId, Collection<int> condColAgeId, Collection<int> condColGroupId,
            Collection<int> condColResultId, Dictionary<int, Collection<int>> condIdList, ref Collection<LogInfoModel> logData)
        {
            // The day-of-week and column filters are passed to GetAlarmLogForReporting in their
            // given order.
            return new LogInfo().GetAlarmLogForReporting(logAll, startDate, endDate, condDayOfWeek, condCameras, condColContentId, condColCountryId,
                condColAgeId, condColGroupId, condColResultId, out logData);
        }

        private void msg_UpdateAlarmLogRemote(int logSeq, int reportId, int sexId, int ageId, int groupId, string note, int countryId, int weekId, int resultId)
        {
            new LogInfo().UpdateAlarmLog(logSeq, reportId, sexId, ageId, groupId, note, countryId, weekId, resultId);
        }

        private bool msg_DeleteAllLogInfoRemote()
        {
            return new LogInfo().DeleteAllLogInfo();
        }

        private void msg_DeleteSpecificLogInfoRemote(string deleteLogSeqList)
        {
            new LogInfo().DeleteSpecificLogInfo(deleteLogSeqList);
        }

        /// <summary>
        /// 機器・カメラのアラームログを期間で取得する（messageFace）
        /// </summary>
        private int msg_GetFaceAlarmLog2Remote(bool logAll, DateTime startDate, DateTime endDate, int equipmentID, int cameraID, ref Collection<LogInfoModel> logData)
        {
            Collection<LogInfoModel> all;
            // Reads all alarm logs of the period, then filters them in memory, so the code of the
            // read is returned even when no log matches.
            int result = new LogInfo().GetAlarmLog(logAll, startDate, endDate, out all);
            logData = new Collection<LogInfoModel>();
            foreach (LogInfoModel log in all)
            {
                // Both IDs must match; for logs with equipment and camera (1,2), (1,3) and (2,2),
                // a request for equipment 1 and camera 2 returns only the first.
                if (log.EquipmentId == equipmentID && log.CameraId == cameraID)
                {
                    logData.Add(log);
                }
            }
            return result;
        }

        #endregion

        #region プラグイン（messagePlugin）

        /// <summary>
        /// 機器一覧をプラグイン SDK のモデルで返す
        /// </summary>
        private int msg_GetEquipmentListPluginRemote(out Collection<PluginSDKEquipmentModel> equipmentData)
        {
            // The out collection is created before the read, so callers get an empty collection
            // rather than null when the list holds nothing.
            equipmentData = new Collection<PluginSDKEquipmentModel>();
            Collection<EquipmentModel> equipments;
            int result = new EquipmentSetting().GetEquipmentInfoAllList(out equipments);
            foreach (EquipmentModel equipment in equipments)
            {
                PluginSDKEquipmentModel sdkEquipment = new PluginSDKEquipmentModel();
                sdkEquipment.EquipmentId = equipment.EquipmentId;
                // The camera keys of the equipment list are kept as the keys of the SDK camera
                // list.
                foreach (KeyValuePair<int, CameraModel> camera in equipment.CameraList)
                {
                    sdkEquipment.CameraList.Add(camera.Key, ToSdkCamera(equipment, camera.Value));
                }
                // Only EquipmentId and the cameras are set on each SDK equipment model.
                equipmentData.Add(sdkEquipment);
            }
            return result;
        }

        /// <summary>
        /// 機器のカメラ一覧をプラグイン SDK のモデルで返す
        /// </summary>
        private int msg_GetCameraListPluginRemote(int equipmentId, out Collection<PluginSDKCameraModel> cameraData)
        {
            cameraData = new Collection<PluginSDKCameraModel>();
            EquipmentModel equipment = null;
            // Uses the same lookup as msg_GetCameraListRemote, so a missing equipment yields an
            // empty list and code 1.
            int result = msg_GetEquipmentInfoRemote(equipmentId, ref equipment);
            if (equipment != null)
            {
                foreach (CameraModel camera in equipment.CameraList.Values)
                {
                    cameraData.Add(ToSdkCamera(equipment, camera));
                }
            }
            return result;
        }

        /// <summary>
        /// マップ一覧（画像・カメラ位置付き）をプラグイン SDK のモデルで返す
        /// </summary>
        private int msg_GetMapListPluginRemote(out Collection<MapDataModel> mapList)
        {
            mapList = new Collection<MapDataModel>();
            // One MapSetting instance serves both the map list and the image reads for each map.
            MapSetting mapSetting = new MapSetting();
            Collection<MapSettingModel> maps;
            int result = mapSetting.GetMapSetting(out maps);
            foreach (MapSettingModel map in maps)
            {
                MapDataModel sdkMap = new MapDataModel();
                sdkMap.MapSeq = map.MapSeq;
                sdkMap.MapName = map.MapName;
                byte[] image;
                // The image is read by its own call for each map, and the code of that call is
                // ignored, so a failed read leaves image at whatever GetMapImage assigned.
                mapSetting.GetMapImage(map.MapSeq, out image);
                sdkMap.MapImage = image;
                sdkMap.CameraData = new Collection<MapCameraDataModel>();
                foreach (MapCameraArrangeModel arrange in map.CameraArrangeList)
                {
                    // If the stored position has a fraction, the int cast truncates it toward
                    // zero, so 12.7 becomes 12.
                    sdkMap.CameraData.Add(new MapCameraDataModel { CameraId = arrange.CameraId, XPosition = (int)arrange.XPosition, YPosition = (int)arrange.YPosition });
                }
                mapList.Add(sdkMap);
            }
            return result;
        }

        /// <summary>
        /// Builds one SDK camera from a camera and the equipment that holds it.
        /// </summary>
        private PluginSDKCameraModel ToSdkCamera(EquipmentModel equipment, CameraModel camera)
        {
            PluginSDKCameraModel sdkCamera = new PluginSDKCameraModel();
            CopyProperty(sdkCamera, camera);
            // These fields are set after CopyProperty, so EquipmentId, IPAddress and HttpPortNo
            // always come from the equipment, whatever the copy wrote to them.
            sdkCamera.EquipmentId = equipment.EquipmentId;
            sdkCamera.IPAddress = equipment.IPAddress;
            sdkCamera.HttpPortNo = equipment.HttpPortNo;
            return sdkCamera;
        }

        #endregion
    }
}
