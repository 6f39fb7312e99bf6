/*
 * Exposes recording schedule, time-sync, IVMD user-defined entries, AD connector settings, alarm
 * linkage, camera, group, catalog, controller and external sequence data, cropping settings,
 * equipment and FM server lookups as public methods. The work for each is delegated to the handler
 * attached to its paired event. Some methods return void and report results only through ref
 * arguments, while the rest return the handler's int or bool unchanged. GetCameraList and
 * GetEquipmentInfo each have two overloads that raise separate events, so a handler on one does
 * not serve the other. Every method requires its event to have a subscriber, because an
 * unsubscribed event is null and the call throws NullReferenceException.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using Lorvolin.Bus.Asx.Logic.DataModel;
using OperationDataModel = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using SettingDataModel = Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper.CameraLookupAndCropping の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region GetScheduleSetting
        /// <summary>
        /// レコーディングスケジュールを取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetScheduleSettingRemoteHandler(int equipmentID, ref DataModel.DeviceEditorDataModel.ScheduleDataModel sch);

        /// <summary>
        /// レコーディングスケジュールを取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetScheduleSettingRemoteHandler GetScheduleSettingRemote;

        /// <summary>
        /// レコーディングスケジュールを取得する
        /// </summary>
        public void GetScheduleSetting(int equipmentID, ref DataModel.DeviceEditorDataModel.ScheduleDataModel sch)
        {
            // No status code is returned, so a failed lookup can surface only as an exception from
            // the handler or as whatever sch holds afterwards.
            this.GetScheduleSettingRemote(equipmentID, ref sch);
        }
        #endregion

        #region GetTimeSyncSetting
        /// <summary>
        /// タイム連携設定を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetTimeSyncSettingRemoteHandler(int equipmentID, ref Setting.TimeSyncSettingDataModel timeSync);

        /// <summary>
        /// タイム連携設定を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetTimeSyncSettingRemoteHandler GetTimeSyncSettingRemote;

        /// <summary>
        /// タイム連携設定を取得する
        /// </summary>
        public void GetTimeSyncSetting(int equipmentID, ref Setting.TimeSyncSettingDataModel timeSync)
        {
            // Same void, ref-only pattern as GetScheduleSetting, keyed by equipmentID, with
            // timeSync carrying the result.
            this.GetTimeSyncSettingRemote(equipmentID, ref timeSync);
        }
        #endregion

        #region AddIvmdUserDefined
        /// <summary>
        /// IVMDユーザ定義を追加する（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddIvmdUserDefinedRemoteHandler(SettingDataModel.IvmdUserDefinedModel model);

        /// <summary>
        /// IVMDユーザ定義を追加する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddIvmdUserDefinedRemoteHandler AddIvmdUserDefinedRemote;

        /// <summary>
        /// IVMDユーザ定義を追加する
        /// </summary>
        public void AddIvmdUserDefined(SettingDataModel.IvmdUserDefinedModel model)
        {
            // Adds one model and returns nothing, so a duplicate or rejected entry is not reported
            // by this method unless the handler throws.
            this.AddIvmdUserDefinedRemote(model);
        }
        #endregion

        #region UpdateIvmdUserDefined
        /// <summary>
        /// IVMDユーザ定義を上書きする（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateIvmdUserDefinedRemoteHandler(SettingDataModel.IvmdUserDefinedModel[] model);

        /// <summary>
        /// IVMDユーザ定義を上書きする（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateIvmdUserDefinedRemoteHandler UpdateIvmdUserDefinedRemote;

        /// <summary>
        /// IVMDユーザ定義を上書きする
        /// </summary>
        public void UpdateIvmdUserDefined(SettingDataModel.IvmdUserDefinedModel[] model)
        {
            // Takes an array, unlike AddIvmdUserDefined's single model, so a batch goes to the
            // handler in one call. An empty or null array is forwarded unchecked.
            this.UpdateIvmdUserDefinedRemote(model);
        }
        #endregion

        #region DeleteIvmdUserDefined
        /// <summary>
        /// IVMDユーザ定義を削除する（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteIvmdUserDefinedRemoteHandler(int deleteNo);

        /// <summary>
        /// IVMDユーザ定義を削除する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteIvmdUserDefinedRemoteHandler DeleteIvmdUserDefinedRemote;

        /// <summary>
        /// IVMDユーザ定義を削除する
        /// </summary>
        public void DeleteIvmdUserDefined(int deleteNo)
        {
            // deleteNo is a plain int passed through. The handler decides what it identifies and
            // what happens when nothing matches it.
            this.DeleteIvmdUserDefinedRemote(deleteNo);
        }
        #endregion

        #region GetIvmdUserDefined
        /// <summary>
        /// IVMDユーザ定義を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetIvmdUserDefinedRemoteHandler(ref System.Collections.Generic.List<SettingDataModel.IvmdUserDefinedModel> ivmdUserDefinedList, int count);

        /// <summary>
        /// IVMDユーザ定義を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetIvmdUserDefinedRemoteHandler GetIvmdUserDefinedRemote;

        /// <summary>
        /// IVMDユーザ定義を取得する
        /// </summary>
        public void GetIvmdUserDefined(ref System.Collections.Generic.List<SettingDataModel.IvmdUserDefinedModel> ivmdUserDefinedList, int count)
        {
            // count is passed after the list, which comes back through ref. Whether count limits
            // the number of entries is up to the handler.
            this.GetIvmdUserDefinedRemote(ref ivmdUserDefinedList, count);
        }
        #endregion

        #region GetADConnectInfo
        /// <summary>
        /// ADコネクタ設定情報を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetADConnectInfoRemoteHandler(ref SettingDataModel.ADConnectModel adConnectSetting);

        /// <summary>
        /// ADコネクタ設定情報を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetADConnectInfoRemoteHandler GetADConnectInfoRemote;

        /// <summary>
        /// ADコネクタ設定情報を取得する
        /// </summary>
        public int GetADConnectInfo(ref SettingDataModel.ADConnectModel adConnectSetting)
        {
            // The AD connector model arrives through ref alongside an int status, unlike the void
            // methods above.
            return this.GetADConnectInfoRemote(ref adConnectSetting);
        }
        #endregion

        #region GetAlarmLinkageList
        /// <summary>
        /// アラーム連動リンク一覧を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAlarmLinkageListRemoteHandler(ref Collection<SettingDataModel.AlarmLinkageModel> alInfoData);

        /// <summary>
        /// アラーム連動リンク一覧を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAlarmLinkageListRemoteHandler GetAlarmLinkageListRemote;

        /// <summary>
        /// アラーム連動リンク一覧を取得する
        /// </summary>
        public int GetAlarmLinkageList(ref Collection<SettingDataModel.AlarmLinkageModel> alInfoData)
        {
            // Uses Collection<T> from System.Collections.ObjectModel rather than List<T>, and the
            // ref lets the handler hand back a new collection in place of the caller's.
            return this.GetAlarmLinkageListRemote(ref alInfoData);
        }
        #endregion

        #region GetCameraList
        /// <summary>
        /// 指定した装置に属するカメラ情報一覧を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCameraListRemoteHandler(int equipmentId, ref Collection<OperationDataModel.CameraModel> cameraData);

        /// <summary>
        /// 指定した装置に属するカメラ情報一覧を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCameraListRemoteHandler GetCameraListRemote;

        /// <summary>
        /// 指定した装置に属するカメラ情報一覧を取得する
        /// </summary>
        public int GetCameraList(int equipmentId, ref Collection<OperationDataModel.CameraModel> cameraData)
        {
            // equipmentId narrows the result. The overload below takes no ID and raises
            // GetCameraList2Remote instead.
            return this.GetCameraListRemote(equipmentId, ref cameraData);
        }
        #endregion

        #region GetCameraList
        /// <summary>
        /// 指定した装置に属するカメラ情報一覧を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCameraList2RemoteHandler(ref Collection<OperationDataModel.CameraModel> cameraData);

        /// <summary>
        /// 指定した装置に属するカメラ情報一覧を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCameraList2RemoteHandler GetCameraList2Remote;

        /// <summary>
        /// 指定した装置に属するカメラ情報一覧を取得する
        /// </summary>
        public int GetCameraList(ref Collection<OperationDataModel.CameraModel> cameraData)
        {
            // Chosen by overload resolution when no equipmentId is given. It raises a different
            // event from the ID overload, so both events need handlers if callers use both forms.
            return this.GetCameraList2Remote(ref cameraData);
        }
        #endregion

        #region GetCameraInfo
        /// <summary>
        /// 指定したカメラに属するカメラ情報を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCameraInfoRemoteHandler(int cameraId, ref OperationDataModel.CameraModel cameraModel);

        /// <summary>
        /// 指定したカメラに属するカメラ情報を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCameraInfoRemoteHandler GetCameraInfoRemote;

        /// <summary>
        /// 指定したカメラに属するカメラ情報を取得する
        /// </summary>
        public int GetCameraInfo(int cameraId, ref OperationDataModel.CameraModel cameraModel)
        {
            // Single-camera read: cameraId picks the record, cameraModel receives it through ref,
            // and the int is the handler's status.
            return this.GetCameraInfoRemote(cameraId, ref cameraModel);
        }
        #endregion

        #region GetGroupList
        /// <summary>
        /// グループ情報一覧を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetGroupListRemoteHandler(ref Collection<OperationDataModel.CameraGroupModel> cameraGroup);

        /// <summary>
        /// グループ情報一覧を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetGroupListRemoteHandler GetGroupListRemote;

        /// <summary>
        /// グループ情報一覧を取得する
        /// </summary>
        public int GetGroupList(ref Collection<OperationDataModel.CameraGroupModel> cameraGroup)
        {
            // There is no filter argument, so the collection holds whatever groups the handler
            // supplies.
            return this.GetGroupListRemote(ref cameraGroup);
        }
        #endregion

        #region GetAllocID
        /// <summary>
        /// 指定したカメラが参照している配信用カメラIDを取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAllocIDRemoteHandler(int cameraID);

        /// <summary>
        /// 指定したカメラが参照している配信用カメラIDを取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAllocIDRemoteHandler GetAllocIDRemote;

        /// <summary>
        /// 指定したカメラが参照している配信用カメラIDを取得する
        /// </summary>
        public int GetAllocID(int cameraID)
        {
            // The answer is the returned int itself, with no ref output, so the caller must know
            // from the handler which values mean an ID and which mean an error.
            return this.GetAllocIDRemote(cameraID);
        }
        #endregion

        #region GetCatalogNameList
        /// <summary>
        /// カタログ名一覧を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCatalogNameListRemoteHandler(ref Collection<OperationDataModel.CatalogNameModel> catalogName);

        /// <summary>
        /// カタログ名一覧を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCatalogNameListRemoteHandler GetCatalogNameListRemote;

        /// <summary>
        /// カタログ名一覧を取得する
        /// </summary>
        public int GetCatalogNameList(ref Collection<OperationDataModel.CatalogNameModel> catalogName)
        {
            // Catalog names come back in a Collection through ref. An empty collection and a
            // failure can be told apart only by the returned int.
            return this.GetCatalogNameListRemote(ref catalogName);
        }
        #endregion

        #region GetControllerSequenceInfo
        /// <summary>
        /// 制御部シーケンス情報を取得する。（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetControllerSequenceInfoRemoteHandler(int controllerSequenceId, ref OperationDataModel.SequenceListModel sequenceListData);

        /// <summary>
        /// 制御部シーケンス情報を取得する。（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetControllerSequenceInfoRemoteHandler GetControllerSequenceInfoRemote;

        /// <summary>
        /// 制御部シーケンス情報を取得する。
        /// </summary>
        public int GetControllerSequenceInfo(int controllerSequenceId, ref OperationDataModel.SequenceListModel sequenceListData)
        {
            // controllerSequenceId selects one sequence. The result fills a SequenceListModel, the
            // same type GetExternalSequenceInfo uses, so code that reads it can serve both
            // sources.
            return this.GetControllerSequenceInfoRemote(controllerSequenceId, ref sequenceListData);
        }
        #endregion

        #region GetControllerGroupInfo
        /// <summary>
        /// 制御部グループ情報を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetControllerGroupInfoRemoteHandler(int controllerGroupId, ref OperationDataModel.CameraGroupModel cameraGroupModel);

        /// <summary>
        /// 制御部グループ情報を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetControllerGroupInfoRemoteHandler GetControllerGroupInfoRemote;

        /// <summary>
        /// 制御部グループ情報を取得する
        /// </summary>
        public int GetControllerGroupInfo(int controllerGroupId, ref OperationDataModel.CameraGroupModel cameraGroupModel)
        {
            // Fills the same CameraGroupModel type as GetExternalGroupInfo, and only the event
            // raised and the ID passed differ.
            return this.GetControllerGroupInfoRemote(controllerGroupId, ref cameraGroupModel);
        }
        #endregion

        #region GetControllerCameraInfo
        /// <summary>
        /// 制御部カメラ情報を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetControllerCameraInfoRemoteHandler(int controllerCameraId, ref OperationDataModel.CameraModel cameraModel);

        /// <summary>
        /// 制御部カメラ情報を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetControllerCameraInfoRemoteHandler GetControllerCameraInfoRemote;

        /// <summary>
        /// 制御部カメラ情報を取得する
        /// </summary>
        public int GetControllerCameraInfo(int controllerCameraId, ref OperationDataModel.CameraModel cameraModel)
        {
            // CameraModel here is the same type filled by GetCameraInfo and GetExternalCameraInfo,
            // but each raises its own event, so what each ID refers to is defined by its own
            // handler.
            return this.GetControllerCameraInfoRemote(controllerCameraId, ref cameraModel);
        }
        #endregion

        #region GetExternalSequenceInfo
        /// <summary>
        /// 外部シーケンス情報を取得する。（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExternalSequenceInfoRemoteHandler(int externalSequenceId, ref OperationDataModel.SequenceListModel sequenceListData);

        /// <summary>
        /// 外部シーケンス情報を取得する。（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExternalSequenceInfoRemoteHandler GetExternalSequenceInfoRemote;

        /// <summary>
        /// 外部シーケンス情報を取得する。
        /// </summary>
        public int GetExternalSequenceInfo(int externalSequenceId, ref OperationDataModel.SequenceListModel sequenceListData)
        {
            // Has exactly the same signature as GetControllerSequenceInfo, so calling one in place
            // of the other compiles but reaches a different handler.
            return this.GetExternalSequenceInfoRemote(externalSequenceId, ref sequenceListData);
        }
        #endregion

        #region GetExternalGroupInfo
        /// <summary>
        /// 外部グループ情報を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExternalGroupInfoRemoteHandler(int externalGroupId, ref OperationDataModel.CameraGroupModel cameraGroupModel);

        /// <summary>
        /// 外部グループ情報を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExternalGroupInfoRemoteHandler GetExternalGroupInfoRemote;

        /// <summary>
        /// 外部グループ情報を取得する
        /// </summary>
        public int GetExternalGroupInfo(int externalGroupId, ref OperationDataModel.CameraGroupModel cameraGroupModel)
        {
            // Has the same signature as GetControllerGroupInfo, so the compiler cannot catch a
            // call meant for the other method.
            return this.GetExternalGroupInfoRemote(externalGroupId, ref cameraGroupModel);
        }
        #endregion

        #region GetExternalCameraInfo
        /// <summary>
        /// 外部カメラ情報を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExternalCameraInfoRemoteHandler(int externalCameraId, ref OperationDataModel.CameraModel cameraModel);

        /// <summary>
        /// 外部カメラ情報を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExternalCameraInfoRemoteHandler GetExternalCameraInfoRemote;

        /// <summary>
        /// 外部カメラ情報を取得する
        /// </summary>
        public int GetExternalCameraInfo(int externalCameraId, ref OperationDataModel.CameraModel cameraModel)
        {
            // The CameraModel passes by ref and may be replaced by an instance the handler
            // creates.
            return this.GetExternalCameraInfoRemote(externalCameraId, ref cameraModel);
        }
        #endregion

        #region GetCroppingSettingInfoList
        /// <summary>
        /// トリミング設定情報一覧を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCroppingSettingInfoListRemoteHandler(ref System.Collections.Generic.List<OperationDataModel.CroppingInfoModel> croppingSettingInfo, short croppingType);

        /// <summary>
        /// トリミング設定情報一覧を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCroppingSettingInfoListRemoteHandler GetCroppingSettingInfoListRemote;

        /// <summary>
        /// トリミング設定情報一覧を取得する
        /// </summary>
        public int GetCroppingSettingInfoList(ref System.Collections.Generic.List<OperationDataModel.CroppingInfoModel> croppingSettingInfo, short croppingType)
        {
            // croppingType is a short here, while JudgeAndGetCroppingType reports the type as an
            // int, so a value obtained there needs an explicit cast before it can be passed in.
            return this.GetCroppingSettingInfoListRemote(ref croppingSettingInfo, croppingType);
        }
        #endregion

        #region SetCroppingSettingInfoList
        /// <summary>
        /// トリミング情報一覧を登録する（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetCroppingSettingInfoListRemoteHandler(System.Collections.Generic.List<OperationDataModel.CroppingInfoModel> croppingSettingInfo);

        /// <summary>
        /// トリミング情報一覧を登録する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetCroppingSettingInfoListRemoteHandler SetCroppingSettingInfoListRemote;

        /// <summary>
        /// トリミング情報一覧を登録する
        /// </summary>
        public int SetCroppingSettingInfoList(System.Collections.Generic.List<OperationDataModel.CroppingInfoModel> croppingSettingInfo)
        {
            // The list is passed by value, so the handler cannot replace the caller's list
            // variable, and the int reports the outcome.
            return this.SetCroppingSettingInfoListRemote(croppingSettingInfo);
        }
        #endregion

        #region JudgeCroppingResolutionExist
        /// <summary>
        /// 指定したトリミング解像度設定が現在のトリミング解像度設定に存在するかを判定する（ASDBサービス側の処理）
        /// </summary>
        public delegate bool JudgeCroppingResolutionExistRemoteHandler(int camId, int resolutionWidth, int resolutionHeight);

        /// <summary>
        /// 指定したトリミング解像度設定が現在のトリミング解像度設定に存在するかを判定する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event JudgeCroppingResolutionExistRemoteHandler JudgeCroppingResolutionExistRemote;

        /// <summary>
        /// 指定したトリミング解像度設定が現在のトリミング解像度設定に存在するかを判定する
        /// </summary>
        public bool JudgeCroppingResolutionExist(int camId, int resolutionWidth, int resolutionHeight)
        {
            // Camera ID, width and height are passed in that order. Width and height are both int,
            // so swapping them compiles and asks about a different resolution, for example
            // 1920x1080 instead of 1080x1920.
            return this.JudgeCroppingResolutionExistRemote(camId, resolutionWidth, resolutionHeight);
        }
        #endregion

        #region JudgeAndGetCroppingType
        /// <summary>
        /// 指定したカメラIDについてトリミング解像度と通常解像度どちらであるかを判定し、現在のトリミング種別を引数に返却する（ASDBサービス側の処理）
        /// </summary>
        public delegate bool JudgeAndGetCroppingTypeRemoteHandler(int cameraId, ref int croppingType);

        /// <summary>
        /// 指定したカメラIDについてトリミング解像度と通常解像度どちらであるかを判定し、現在のトリミング種別を引数に返却する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event JudgeAndGetCroppingTypeRemoteHandler JudgeAndGetCroppingTypeRemote;

        /// <summary>
        /// 指定したカメラIDについてトリミング解像度と通常解像度どちらであるかを判定し、現在のトリミング種別を引数に返却する
        /// </summary>
        public bool JudgeAndGetCroppingType(int cameraId, ref int croppingType)
        {
            // There are two outputs: the bool answer and croppingType through ref. If the handler
            // leaves croppingType alone, the caller keeps the value it passed in.
            return this.JudgeAndGetCroppingTypeRemote(cameraId, ref croppingType);
        }
        #endregion

        #region SetCroppingResolution
        /// <summary>
        /// トリミングと通常解像度を切り替える場合のトリミング解像度設定情報を更新する。（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetCroppingResolutionRemoteHandler(OperationDataModel.CroppingResolutionModel croppingResolutionInfo);

        /// <summary>
        /// トリミングと通常解像度を切り替える場合のトリミング解像度設定情報を更新する。（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetCroppingResolutionRemoteHandler SetCroppingResolutionRemote;

        /// <summary>
        /// トリミングと通常解像度を切り替える場合のトリミング解像度設定情報を更新する。
        /// </summary>
        public int SetCroppingResolution(OperationDataModel.CroppingResolutionModel croppingResolutionInfo)
        {
            // Takes the same CroppingResolutionModel as SetCroppingType but raises a different
            // event, so the two are not interchangeable even though they accept identical
            // arguments.
            return this.SetCroppingResolutionRemote(croppingResolutionInfo);
        }
        #endregion

        #region SetCroppingType
        /// <summary>
        /// トリミングと通常解像度を切り替える場合の現在のトリミング解像度設定を更新する（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetCroppingTypeRemoteHandler(OperationDataModel.CroppingResolutionModel croppingResolutionInfo);

        /// <summary>
        /// トリミングと通常解像度を切り替える場合の現在のトリミング解像度設定を更新する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetCroppingTypeRemoteHandler SetCroppingTypeRemote;

        /// <summary>
        /// トリミングと通常解像度を切り替える場合の現在のトリミング解像度設定を更新する
        /// </summary>
        public int SetCroppingType(OperationDataModel.CroppingResolutionModel croppingResolutionInfo)
        {
            // Same argument type as SetCroppingResolution but a separate event and handler. Which
            // fields each handler reads is not decided here.
            return this.SetCroppingTypeRemote(croppingResolutionInfo);
        }
        #endregion

        #region GetEquipmentInfo
        /// <summary>
        /// 指定した装置に属する装置情報を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetEquipmentInfoRemoteHandler(int equipmentId, ref OperationDataModel.EquipmentModel equipmentData);

        /// <summary>
        /// 指定した装置に属する装置情報を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetEquipmentInfoRemoteHandler GetEquipmentInfoRemote;

        /// <summary>
        /// 指定した装置に属する装置情報を取得する
        /// </summary>
        public int GetEquipmentInfo(int equipmentId, ref OperationDataModel.EquipmentModel equipmentData)
        {
            // This overload is chosen when the second argument is an EquipmentModel, and it raises
            // GetEquipmentInfoRemote.
            return this.GetEquipmentInfoRemote(equipmentId, ref equipmentData);
        }
        #endregion

        #region GetEquipmentInfo
        /// <summary>
        /// 指定した装置に属する装置情報を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetEquipmentInfo2RemoteHandler(int equipmentId, ref DataTable equipmentInfoTable);

        /// <summary>
        /// 指定した装置に属する装置情報を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetEquipmentInfo2RemoteHandler GetEquipmentInfo2Remote;

        /// <summary>
        /// 指定した装置に属する装置情報を取得する
        /// </summary>
        public int GetEquipmentInfo(int equipmentId, ref DataTable equipmentInfoTable)
        {
            // This overload takes the same equipmentId, but the data arrives as a System.Data
            // DataTable through ref and GetEquipmentInfo2Remote is raised, so it needs its own
            // handler.
            return this.GetEquipmentInfo2Remote(equipmentId, ref equipmentInfoTable);
        }
        #endregion

        #region GetEquipmentList
        /// <summary>
        /// 装置リストを取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetEquipmentListRemoteHandler(ref Collection<OperationDataModel.EquipmentModel> equipmentData);

        /// <summary>
        /// 装置リストを取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetEquipmentListRemoteHandler GetEquipmentListRemote;

        /// <summary>
        /// 装置リストを取得する
        /// </summary>
        public int GetEquipmentList(ref Collection<OperationDataModel.EquipmentModel> equipmentData)
        {
            // Returns the equipment list with no filter in a Collection through ref, and the int
            // is the handler's status.
            return this.GetEquipmentListRemote(ref equipmentData);
        }
        #endregion

        #region GetFMServerNodeList
        /// <summary>
        /// FMサーバ情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetFMServerNodeListRemoteHandler(int eqID, ref OperationDataModel.FMServerInfoModel svrInfo);

        /// <summary>
        /// FMサーバ情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetFMServerNodeListRemoteHandler GetFMServerNodeListRemote;

        /// <summary>
        /// FMサーバ情報取得
        /// </summary>
        public int GetFMServerNodeList(int eqID, ref OperationDataModel.FMServerInfoModel svrInfo)
        {
            // eqID selects the equipment, and the server information is a single FMServerInfoModel
            // filled through ref.
            return this.GetFMServerNodeListRemote(eqID, ref svrInfo);
        }
        #endregion

        #region GetFMServerIP
        /// <summary>
        /// 指定したFMサーバIPAddress取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetFMServerIPRemoteHandler(int eqID, int svrID, ref string ipAddress);

        /// <summary>
        /// 指定したFMサーバIPAddress取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetFMServerIPRemoteHandler GetFMServerIPRemote;

        /// <summary>
        /// 指定したFMサーバIPAddress取得
        /// </summary>
        public int GetFMServerIP(int eqID, int svrID, ref string ipAddress)
        {
            // Needs both eqID and svrID. The address comes back as a string through ref, and the
            // caller's string stays unchanged if the handler does not assign it.
            return this.GetFMServerIPRemote(eqID, svrID, ref ipAddress);
        }
        #endregion
    }
}
