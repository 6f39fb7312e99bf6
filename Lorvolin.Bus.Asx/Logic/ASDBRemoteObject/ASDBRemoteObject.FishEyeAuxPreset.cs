/*
 * Hands each request for POS linkage, external device, audio extraction, fisheye crop, AUX,
 * preset, FM server camera, category, hierarchy and log data to the handler the ASDB service has
 * attached to the matching event, and returns that handler's result unchanged. Every public method
 * is one statement that invokes its event with its own arguments, so all real work lives in the
 * subscriber and this part of the class keeps no state beyond the event fields. An event must have
 * a subscriber before its method is called, because invoking an event that has none throws
 * NullReferenceException. If several handlers are attached, they run in order and the caller gets
 * the last one's return value, e.g. handlers returning 0 then 1 give 1.
 */
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using SettingDataModel = Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper.FishEyeAuxPreset の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region GetPOSInfo
        /// <summary>
        /// GetPOSInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetPOSInfo2RemoteHandler(int equipmentID, ref List<SettingDataModel.POSLinkageCameraModel> posLinkCamInfo);

        /// <summary>
        /// GetPOSInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetPOSInfo2RemoteHandler GetPOSInfo2Remote;

        /// <summary>
        /// GetPOSInfo
        /// </summary>
        public int GetPOSInfo(int equipmentID, ref List<SettingDataModel.POSLinkageCameraModel> posLinkCamInfo)
        {
            // Dispatches to GetPOSInfo2Remote, so the service has to subscribe under that exact
            // name for this call to reach it. The camera list is passed by ref: if the handler
            // assigns a new list, the caller's variable holds that new list afterwards.
            return this.GetPOSInfo2Remote(equipmentID, ref posLinkCamInfo);
        }
        #endregion

        #region GetExDeviceSettingInfo
        /// <summary>
        /// 外部機器連携情報取得処理（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExDeviceSettingInfoRemoteHandler(ref Setting.ExDeviceSettingModel.ExDeviceSetting exdeviceInfo);

        /// <summary>
        /// 外部機器連携情報取得処理（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExDeviceSettingInfoRemoteHandler GetExDeviceSettingInfoRemote;

        /// <summary>
        /// 外部機器連携情報取得処理
        /// </summary>
        public int GetExDeviceSettingInfo(ref Setting.ExDeviceSettingModel.ExDeviceSetting exdeviceInfo)
        {
            // The ExDeviceSetting travels by ref, so the handler may fill the object it receives
            // or replace it outright, and the caller sees whichever the handler leaves. The int is
            // the handler's own code; this method neither checks nor maps it.
            return this.GetExDeviceSettingInfoRemote(ref exdeviceInfo);
        }
        #endregion

        #region GetExDeviceLinkageInfo
        /// <summary>
        /// 外部機器連携カメラ情報取得処理（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExDeviceLinkageInfoRemoteHandler(ref List<ExDeviceLinkageModel> exdeviceLinkageInfo);

        /// <summary>
        /// 外部機器連携カメラ情報取得処理（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExDeviceLinkageInfoRemoteHandler GetExDeviceLinkageInfoRemote;

        /// <summary>
        /// 外部機器連携カメラ情報取得処理
        /// </summary>
        public int GetExDeviceLinkageInfo(ref List<ExDeviceLinkageModel> exdeviceLinkageInfo)
        {
            // Passed by ref, so a list sent in empty or null can come back filled or replaced by
            // the handler. An exception thrown by the handler reaches the caller as is, since
            // nothing here catches it.
            return this.GetExDeviceLinkageInfoRemote(ref exdeviceLinkageInfo);
        }
        #endregion

        #region GetExtractionAudioInfoAsDb
        /// <summary>
        /// 音声抽出状態格納Map取得処理（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExtractionAudioInfoAsDbRemoteHandler(ref Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo);

        /// <summary>
        /// 音声抽出状態格納Map取得処理（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExtractionAudioInfoAsDbRemoteHandler GetExtractionAudioInfoAsDbRemote;

        /// <summary>
        /// 音声抽出状態格納Map取得処理
        /// </summary>
        public int GetExtractionAudioInfoAsDb(ref Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo)
        {
            // The map is keyed twice by int, outer and then inner, down to one
            // ExtractionAudioModel. It is passed whole by ref, and the caller gets back whatever
            // structure the handler leaves in it, with neither key level inspected here.
            return this.GetExtractionAudioInfoAsDbRemote(ref exAudioInfo);
        }
        #endregion

        #region SetExtractionAudioInfoAsDb
        /// <summary>
        /// 音声抽出状態格納Map設定処理（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetExtractionAudioInfoAsDbRemoteHandler(Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo);

        /// <summary>
        /// 音声抽出状態格納Map設定処理（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetExtractionAudioInfoAsDbRemoteHandler SetExtractionAudioInfoAsDbRemote;

        /// <summary>
        /// 音声抽出状態格納Map設定処理
        /// </summary>
        public int SetExtractionAudioInfoAsDb(Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo)
        {
            // Unlike the getter above, the map is passed by value here. The handler can use the
            // dictionary it is given but cannot make the caller's variable point to another one. A
            // null map is forwarded unchanged.
            return this.SetExtractionAudioInfoAsDbRemote(exAudioInfo);
        }
        #endregion

        #region GetFishEyeCropInfoList
        /// <summary>
        /// Fisheye crop 情報取得処理呼び出し（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetFishEyeCropInfoListRemoteHandler(int cameraID, ref List<FishEyeCropInfoModel> fisheyeCropInfo);

        /// <summary>
        /// Fisheye crop 情報取得処理呼び出し（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetFishEyeCropInfoListRemoteHandler GetFishEyeCropInfoListRemote;

        /// <summary>
        /// Fisheye crop 情報取得処理呼び出し
        /// </summary>
        public int GetFishEyeCropInfoList(int cameraID, ref List<FishEyeCropInfoModel> fisheyeCropInfo)
        {
            // cameraID is forwarded without validation, so any range rule, such as rejecting zero
            // or negative IDs, is up to the handler. The crop list comes back through the ref
            // parameter.
            return this.GetFishEyeCropInfoListRemote(cameraID, ref fisheyeCropInfo);
        }
        #endregion

        #region SetFishEyeCropInfoList
        /// <summary>
        /// Fisheye crop 情報設定処理呼び出し（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetFishEyeCropInfoListRemoteHandler(List<FishEyeCropInfoModel> fisheyeCropInfo);

        /// <summary>
        /// Fisheye crop 情報設定処理呼び出し（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetFishEyeCropInfoListRemoteHandler SetFishEyeCropInfoListRemote;

        /// <summary>
        /// Fisheye crop 情報設定処理呼び出し
        /// </summary>
        public int SetFishEyeCropInfoList(List<FishEyeCropInfoModel> fisheyeCropInfo)
        {
            // Unlike the getter, no cameraID is sent: the handler receives nothing but the list.
            // The int result is returned exactly as the handler produced it.
            return this.SetFishEyeCropInfoListRemote(fisheyeCropInfo);
        }
        #endregion

        #region CheckFishEyeCropInfo
        /// <summary>
        /// FISHEYE CROP情報有情報（ASDBサービス側の処理）
        /// </summary>
        public delegate bool CheckFishEyeCropInfoRemoteHandler(int cameraID);

        /// <summary>
        /// FISHEYE CROP情報有情報（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckFishEyeCropInfoRemoteHandler CheckFishEyeCropInfoRemote;

        /// <summary>
        /// FISHEYE CROP情報有情報
        /// </summary>
        public bool CheckFishEyeCropInfo(int cameraID)
        {
            // Returns the handler's bool directly. With two subscribers, the first answer is
            // discarded and only the second is returned, so a meaningful yes/no needs exactly one
            // handler attached.
            return this.CheckFishEyeCropInfoRemote(cameraID);
        }
        #endregion

        #region DeleteFishEyeCropInfo
        /// <summary>
        /// FISHEYE CROP情報削除（ASDBサービス側の処理）
        /// </summary>
        public delegate int DeleteFishEyeCropInfoRemoteHandler(int cameraID);

        /// <summary>
        /// FISHEYE CROP情報削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteFishEyeCropInfoRemoteHandler DeleteFishEyeCropInfoRemote;

        /// <summary>
        /// FISHEYE CROP情報削除
        /// </summary>
        public int DeleteFishEyeCropInfo(int cameraID)
        {
            // Only the camera ID is sent. No return value is turned into an exception, so a caller
            // that needs to know whether the delete succeeded must test the returned int itself.
            return this.DeleteFishEyeCropInfoRemote(cameraID);
        }
        #endregion

        #region GetAuxInfoList
        /// <summary>
        /// ＡＵＸ情報取得処理呼び出し（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAuxInfoListRemoteHandler(int cameraID, ref List<AuxInfoModel> auxInfo);

        /// <summary>
        /// ＡＵＸ情報取得処理呼び出し（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAuxInfoListRemoteHandler GetAuxInfoListRemote;

        /// <summary>
        /// ＡＵＸ情報取得処理呼び出し
        /// </summary>
        public int GetAuxInfoList(int cameraID, ref List<AuxInfoModel> auxInfo)
        {
            // The AUX list for the given camera comes back through the ref parameter. Any list the
            // caller passed in may be replaced by one the handler builds.
            return this.GetAuxInfoListRemote(cameraID, ref auxInfo);
        }
        #endregion

        #region SetAuxInfoList
        /// <summary>
        /// ＡＵＸ情報保存処理呼び出し（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetAuxInfoListRemoteHandler(List<AuxInfoModel> auxInfo);

        /// <summary>
        /// ＡＵＸ情報保存処理呼び出し（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetAuxInfoListRemoteHandler SetAuxInfoListRemote;

        /// <summary>
        /// ＡＵＸ情報保存処理呼び出し
        /// </summary>
        public int SetAuxInfoList(List<AuxInfoModel> auxInfo)
        {
            // The whole AUX list goes to the handler in one call, without a camera ID and without
            // any filtering or copying in this method.
            return this.SetAuxInfoListRemote(auxInfo);
        }
        #endregion

        #region CheckAuxOrPreset
        /// <summary>
        /// AUX/プリセット情報チェック（ASDBサービス側の処理）
        /// </summary>
        public delegate bool CheckAuxOrPresetRemoteHandler(int cameraID);

        /// <summary>
        /// AUX/プリセット情報チェック（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckAuxOrPresetRemoteHandler CheckAuxOrPresetRemote;

        /// <summary>
        /// AUX/プリセット情報チェック
        /// </summary>
        public bool CheckAuxOrPreset(int cameraID)
        {
            // A single yes/no for one camera that covers both AUX and preset data, as opposed to
            // the separate per-item checks CheckAuxInfo and CheckPresetInfo.
            return this.CheckAuxOrPresetRemote(cameraID);
        }
        #endregion

        #region CheckAuxInfo
        /// <summary>
        /// ＡＵＸ情報チェック（ASDBサービス側の処理）
        /// </summary>
        public delegate bool CheckAuxInfoRemoteHandler(int cameraID, int auxID);

        /// <summary>
        /// ＡＵＸ情報チェック（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckAuxInfoRemoteHandler CheckAuxInfoRemote;

        /// <summary>
        /// ＡＵＸ情報チェック
        /// </summary>
        public bool CheckAuxInfo(int cameraID, int auxID)
        {
            // Unlike CheckAuxOrPreset, this check is addressed by the pair (cameraID, auxID). Both
            // numbers reach the handler unchanged.
            return this.CheckAuxInfoRemote(cameraID, auxID);
        }
        #endregion

        #region DeleteAuxInfo
        /// <summary>
        /// ＡＵＸ情報削除処理呼び出し（ASDBサービス側の処理）
        /// </summary>
        public delegate int DeleteAuxInfoRemoteHandler(int cameraID);

        /// <summary>
        /// ＡＵＸ情報削除処理呼び出し（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteAuxInfoRemoteHandler DeleteAuxInfoRemote;

        /// <summary>
        /// ＡＵＸ情報削除処理呼び出し
        /// </summary>
        public int DeleteAuxInfo(int cameraID)
        {
            // Deletion takes only cameraID, with no auxID, even though CheckAuxInfo above is
            // addressed by the pair.
            return this.DeleteAuxInfoRemote(cameraID);
        }
        #endregion

        #region GetPresetInfoList
        /// <summary>
        /// プリセット情報取得処理呼び出し（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetPresetInfoListRemoteHandler(int cameraID, ref List<PresetInfoModel> presetInfo);

        /// <summary>
        /// プリセット情報取得処理呼び出し（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetPresetInfoListRemoteHandler GetPresetInfoListRemote;

        /// <summary>
        /// プリセット情報取得処理呼び出し
        /// </summary>
        public int GetPresetInfoList(int cameraID, ref List<PresetInfoModel> presetInfo)
        {
            // Mirrors GetAuxInfoList for presets: the camera ID goes in, and the list comes back
            // by ref, possibly as a new instance.
            return this.GetPresetInfoListRemote(cameraID, ref presetInfo);
        }
        #endregion

        #region SetPresetInfoList
        /// <summary>
        /// プリセット情報保存処理呼び出し（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetPresetInfoListRemoteHandler(List<PresetInfoModel> presetInfo);

        /// <summary>
        /// プリセット情報保存処理呼び出し（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetPresetInfoListRemoteHandler SetPresetInfoListRemote;

        /// <summary>
        /// プリセット情報保存処理呼び出し
        /// </summary>
        public int SetPresetInfoList(List<PresetInfoModel> presetInfo)
        {
            // The preset counterpart of SetAuxInfoList: the list goes through in one call without
            // a camera ID, and the handler's int is returned.
            return this.SetPresetInfoListRemote(presetInfo);
        }
        #endregion

        #region CheckPresetInfo
        /// <summary>
        /// プリセット情報チェック（ASDBサービス側の処理）
        /// </summary>
        public delegate bool CheckPresetInfoRemoteHandler(int cameraID, int presetID);

        /// <summary>
        /// プリセット情報チェック（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckPresetInfoRemoteHandler CheckPresetInfoRemote;

        /// <summary>
        /// プリセット情報チェック
        /// </summary>
        public bool CheckPresetInfo(int cameraID, int presetID)
        {
            // Addressed by (cameraID, presetID), in the same way CheckAuxInfo is addressed by
            // cameraID and auxID.
            return this.CheckPresetInfoRemote(cameraID, presetID);
        }
        #endregion

        #region DeletePresetInfo
        /// <summary>
        /// プリセット情報削除処理呼び出し（ASDBサービス側の処理）
        /// </summary>
        public delegate int DeletePresetInfoRemoteHandler(int cameraID);

        /// <summary>
        /// プリセット情報削除処理呼び出し（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeletePresetInfoRemoteHandler DeletePresetInfoRemote;

        /// <summary>
        /// プリセット情報削除処理呼び出し
        /// </summary>
        public int DeletePresetInfo(int cameraID)
        {
            // Takes only the camera ID, matching DeleteAuxInfo. The result is the handler's int,
            // unchecked here.
            return this.DeletePresetInfoRemote(cameraID);
        }
        #endregion

        #region GetFMServerCameraList
        /// <summary>
        /// FMサーバカメラ管理情報取得処理（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetFMServerCameraListRemoteHandler(int equipmentId, ref Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> fmsCamInfoData);

        /// <summary>
        /// FMサーバカメラ管理情報取得処理（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetFMServerCameraListRemoteHandler GetFMServerCameraListRemote;

        /// <summary>
        /// FMサーバカメラ管理情報取得処理
        /// </summary>
        public int GetFMServerCameraList(int equipmentId, ref Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> fmsCamInfoData)
        {
            // This overload takes an equipment ID and goes to GetFMServerCameraListRemote. The
            // overload below has no ID and goes to a different event, so the two can be served by
            // different handlers.
            return this.GetFMServerCameraListRemote(equipmentId, ref fmsCamInfoData);
        }
        #endregion

        #region GetFMServerCameraList
        /// <summary>
        /// FMサーバカメラ管理情報取得処理（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetFMServerCameraList2RemoteHandler(ref Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> fmsCamInfoData);

        /// <summary>
        /// FMサーバカメラ管理情報取得処理（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetFMServerCameraList2RemoteHandler GetFMServerCameraList2Remote;

        /// <summary>
        /// FMサーバカメラ管理情報取得処理
        /// </summary>
        public int GetFMServerCameraList(ref Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> fmsCamInfoData)
        {
            // Same method name as above but without equipmentId, and it is routed to
            // GetFMServerCameraList2Remote. The compiler picks between the two by argument list,
            // so omitting the ID changes which subscriber runs.
            return this.GetFMServerCameraList2Remote(ref fmsCamInfoData);
        }
        #endregion

        #region GetCategoryInfoList
        /// <summary>
        /// カテゴリー情報（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCategoryInfoListRemoteHandler(ref SortedList<int, string> categoryList, ref SortedList<int, int[]> colorList);

        /// <summary>
        /// カテゴリー情報（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCategoryInfoListRemoteHandler GetCategoryInfoListRemote;

        /// <summary>
        /// カテゴリー情報
        /// </summary>
        public int GetCategoryInfoList(ref SortedList<int, string> categoryList, ref SortedList<int, int[]> colorList)
        {
            // Two independent ref outputs, one SortedList of strings and one of int arrays, both
            // keyed by int. The handler may fill or replace each one separately, and only one int
            // comes back for both.
            return this.GetCategoryInfoListRemote(ref categoryList, ref colorList);
        }
        #endregion

        #region GetGroupHierarchyInfo
        /// <summary>
        /// グループ情報取得処理（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetGroupHierarchyInfoRemoteHandler(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchyGroupModel> hierarchyGroup);

        /// <summary>
        /// グループ情報取得処理（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetGroupHierarchyInfoRemoteHandler GetGroupHierarchyInfoRemote;

        /// <summary>
        /// グループ情報取得処理
        /// </summary>
        public int GetGroupHierarchyInfo(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchyGroupModel> hierarchyGroup)
        {
            // targetID selects the data. Two ref lists, settings and groups, come back from a
            // single handler call, so the caller gets both or neither from that one result code.
            return this.GetGroupHierarchyInfoRemote(targetID, ref hierarchySetting, ref hierarchyGroup);
        }
        #endregion

        #region GetAllGroupHierarchyInfo
        /// <summary>
        /// 全てのグループ情報（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAllGroupHierarchyInfoRemoteHandler(ref List<HierarchyGroupModel> hierarchyGroup);

        /// <summary>
        /// 全てのグループ情報（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAllGroupHierarchyInfoRemoteHandler GetAllGroupHierarchyInfoRemote;

        /// <summary>
        /// 全てのグループ情報
        /// </summary>
        public int GetAllGroupHierarchyInfo(ref List<HierarchyGroupModel> hierarchyGroup)
        {
            // Has no targetID and only the group list, with no settings list. This is the
            // unfiltered variant next to GetGroupHierarchyInfo.
            return this.GetAllGroupHierarchyInfoRemote(ref hierarchyGroup);
        }
        #endregion

        #region GetHierarchyInfo
        /// <summary>
        /// 階層情報取得処理呼び出し（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetHierarchyInfoRemoteHandler(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchyCameraModel> hierarchyCamera);

        /// <summary>
        /// 階層情報取得処理呼び出し（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetHierarchyInfoRemoteHandler GetHierarchyInfoRemote;

        /// <summary>
        /// 階層情報取得処理呼び出し
        /// </summary>
        public int GetHierarchyInfo(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchyCameraModel> hierarchyCamera)
        {
            // Same shape as GetGroupHierarchyInfo, but the second ref list holds
            // HierarchyCameraModel entries instead of HierarchyGroupModel, and it is served by its
            // own event.
            return this.GetHierarchyInfoRemote(targetID, ref hierarchySetting, ref hierarchyCamera);
        }
        #endregion

        #region GetAlarmLog
        /// <summary>
        /// アラームログ（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAlarmLog2RemoteHandler(bool logAll, ref Collection<LogInfoModel> logData);

        /// <summary>
        /// アラームログ（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAlarmLog2RemoteHandler GetAlarmLog2Remote;

        /// <summary>
        /// アラームログ
        /// </summary>
        public int GetAlarmLog(bool logAll, ref Collection<LogInfoModel> logData)
        {
            // The bool-only overload is routed to GetAlarmLog2Remote, not GetAlarmLogRemote. For
            // example, GetAlarmLog(true, ref logs) reaches the handler subscribed as
            // GetAlarmLog2Remote.
            return this.GetAlarmLog2Remote(logAll, ref logData);
        }
        #endregion

        #region GetAlarmLog
        /// <summary>
        /// アラームログ（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAlarmLogRemoteHandler(bool logAll, DateTime startDate, DateTime endDate, ref Collection<LogInfoModel> logData);

        /// <summary>
        /// アラームログ（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAlarmLogRemoteHandler GetAlarmLogRemote;

        /// <summary>
        /// アラームログ
        /// </summary>
        public int GetAlarmLog(bool logAll, DateTime startDate, DateTime endDate, ref Collection<LogInfoModel> logData)
        {
            // The date-range overload goes to GetAlarmLogRemote. startDate and endDate pass
            // through untouched, so nothing here checks that start is not after end.
            return this.GetAlarmLogRemote(logAll, startDate, endDate, ref logData);
        }
        #endregion

        #region GetAlarmLog
        /// <summary>
        /// アラームログ（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAlarmLog3RemoteHandler(int[] logSequences, ref Collection<LogInfoModel> logData);

        /// <summary>
        /// アラームログ（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAlarmLog3RemoteHandler GetAlarmLog3Remote;

        /// <summary>
        /// アラームログ
        /// </summary>
        public int GetAlarmLog(int[] logSequences, ref Collection<LogInfoModel> logData)
        {
            // The sequence-number overload goes to GetAlarmLog3Remote. The array is forwarded as
            // is, including when it is null or empty.
            return this.GetAlarmLog3Remote(logSequences, ref logData);
        }
        #endregion

        #region GetHardwareErrorLog
        /// <summary>
        /// HDDエラーログ（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetHardwareErrorLogRemoteHandler(bool logAll, ref Collection<LogInfoModel> logData);

        /// <summary>
        /// HDDエラーログ（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetHardwareErrorLogRemoteHandler GetHardwareErrorLogRemote;

        /// <summary>
        /// HDDエラーログ
        /// </summary>
        public int GetHardwareErrorLog(bool logAll, ref Collection<LogInfoModel> logData)
        {
            // The bool overload uses GetHardwareErrorLogRemote, while the int[] overload below
            // uses GetHardwareErrorLog2Remote. Which event runs depends only on the argument
            // types.
            return this.GetHardwareErrorLogRemote(logAll, ref logData);
        }
        #endregion

        #region GetHardwareErrorLog
        /// <summary>
        /// HDDエラーログ（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetHardwareErrorLog2RemoteHandler(int[] logSequences, ref Collection<LogInfoModel> logData);

        /// <summary>
        /// HDDエラーログ（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetHardwareErrorLog2RemoteHandler GetHardwareErrorLog2Remote;

        /// <summary>
        /// HDDエラーログ
        /// </summary>
        public int GetHardwareErrorLog(int[] logSequences, ref Collection<LogInfoModel> logData)
        {
            // The sequence array reaches GetHardwareErrorLog2Remote unchanged, and entries come
            // back through the ref collection.
            return this.GetHardwareErrorLog2Remote(logSequences, ref logData);
        }
        #endregion

        #region GetNetworkErrorLog
        /// <summary>
        /// ネットワークエラーログ（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetNetworkErrorLogRemoteHandler(bool logAll, ref Collection<LogInfoModel> logData);

        /// <summary>
        /// ネットワークエラーログ（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetNetworkErrorLogRemoteHandler GetNetworkErrorLogRemote;

        /// <summary>
        /// ネットワークエラーログ
        /// </summary>
        public int GetNetworkErrorLog(bool logAll, ref Collection<LogInfoModel> logData)
        {
            // Only a bool-filtered form exists here for network error logs, served by
            // GetNetworkErrorLogRemote, with the collection returned by ref.
            return this.GetNetworkErrorLogRemote(logAll, ref logData);
        }
        #endregion
    }
}
