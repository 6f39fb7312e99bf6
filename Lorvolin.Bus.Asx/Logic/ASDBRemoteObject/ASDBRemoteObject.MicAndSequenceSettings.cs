/*
 * Relays each mic, camera, PC MOR, sequence, hierarchy, user and system-setting request to an
 * event that the ASDB service side subscribes to, and each public method here is a one-line
 * pass-through with no logic of its own. Each region pairs a delegate type, an event of that type,
 * and a method with the same signature that raises it. Results come back through the handler's int
 * return value, or through ref arguments that the handler may fill or replace. A handler must be
 * attached to the matching event before the method is called, because raising an event with no
 * subscriber throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper.MicAndSequenceSettings の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region LiveMonitorMaxCompensation
        /// <summary>
        /// サーバマイク間最大補正時間取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void LiveMonitorMaxCompensationRemoteHandler();

        /// <summary>
        /// サーバマイク間最大補正時間取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event LiveMonitorMaxCompensationRemoteHandler LiveMonitorMaxCompensationRemote;

        /// <summary>
        /// サーバマイク間最大補正時間取得
        /// </summary>
        public void LiveMonitorMaxCompensation()
        {
            // The event is raised without a null check, so this throws NullReferenceException when
            // nothing is subscribed to LiveMonitorMaxCompensationRemote. The delegate takes no
            // arguments and returns void, so any value the handler obtains reaches callers only
            // through its own side effects, not through this method.
            this.LiveMonitorMaxCompensationRemote();
        }
        #endregion

        #region GetCameraInfoMic
        /// <summary>
        /// カメラマイク情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCameraInfoMicRemoteHandler(int cameraId, ref CameraModel cameraInfo);

        /// <summary>
        /// カメラマイク情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCameraInfoMicRemoteHandler GetCameraInfoMicRemote;

        /// <summary>
        /// カメラマイク情報取得
        /// </summary>
        public int GetCameraInfoMic(int cameraId, ref CameraModel cameraInfo)
        {
            // cameraInfo is passed by ref, so the handler can fill the caller's model or assign a
            // new instance that the caller then sees. With several subscribers, the int returned
            // is the last handler's, and each later handler receives whatever ref value the
            // earlier one left.
            return this.GetCameraInfoMicRemote(cameraId, ref cameraInfo);
        }
        #endregion

        #region GetNetworkMicInfoList
        /// <summary>
        /// ネットワークマイク情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetNetworkMicInfoListRemoteHandler(ref Collection<NetworkMicModel> networkMicsData);

        /// <summary>
        /// ネットワークマイク情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetNetworkMicInfoListRemoteHandler GetNetworkMicInfoListRemote;

        /// <summary>
        /// ネットワークマイク情報取得
        /// </summary>
        public int GetNetworkMicInfoList(ref Collection<NetworkMicModel> networkMicsData)
        {
            // Through ref, the handler may add to the caller's collection or replace it with a new
            // one. A null collection is passed to the handler unchanged, so the handler decides
            // how a null or empty list is treated.
            return this.GetNetworkMicInfoListRemote(ref networkMicsData);
        }
        #endregion

        #region GetSelectNetworkMicSetting
        /// <summary>
        /// 指定されたネットワークマイクの設定を取得する（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetSelectNetworkMicSettingRemoteHandler(int networkMicId, ref NetworkMicModel NetworkMicInfo);

        /// <summary>
        /// 指定されたネットワークマイクの設定を取得する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetSelectNetworkMicSettingRemoteHandler GetSelectNetworkMicSettingRemote;

        /// <summary>
        /// 指定されたネットワークマイクの設定を取得する
        /// </summary>
        public int GetSelectNetworkMicSetting(int networkMicId, ref NetworkMicModel NetworkMicInfo)
        {
            // networkMicId selects the mic, and NetworkMicInfo carries the result back by ref. The
            // int result is whatever the last subscribed handler returns; nothing here maps or
            // checks it.
            return this.GetSelectNetworkMicSettingRemote(networkMicId, ref NetworkMicInfo);
        }
        #endregion

        #region SetNetworkMicSetting
        /// <summary>
        /// ネットワークマイク設定を登録する（ASDBサービス側の処理）
        /// </summary>
        public delegate void SetNetworkMicSettingRemoteHandler(NetworkMicModel networkMic);

        /// <summary>
        /// ネットワークマイク設定を登録する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetNetworkMicSettingRemoteHandler SetNetworkMicSettingRemote;

        /// <summary>
        /// ネットワークマイク設定を登録する
        /// </summary>
        public void SetNetworkMicSetting(NetworkMicModel networkMic)
        {
            // This relay returns void, so it reports nothing back. A failure reaches the caller
            // only as an exception thrown by the handler, which propagates through this method
            // unchanged.
            this.SetNetworkMicSettingRemote(networkMic);
        }
        #endregion

        #region UpdateNetworkMicSetting
        /// <summary>
        /// ネットワークマイク設定を更新する（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateNetworkMicSettingRemoteHandler(NetworkMicModel networkMic);

        /// <summary>
        /// ネットワークマイク設定を更新する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateNetworkMicSettingRemoteHandler UpdateNetworkMicSettingRemote;

        /// <summary>
        /// ネットワークマイク設定を更新する
        /// </summary>
        public void UpdateNetworkMicSetting(NetworkMicModel networkMic)
        {
            // This has the same shape as SetNetworkMicSetting but raises the update event. Nothing
            // here checks the model, so any rule that the mic must already exist is enforced only
            // by the handler.
            this.UpdateNetworkMicSettingRemote(networkMic);
        }
        #endregion

        #region InitializeCameraIdSpecifiedCamera
        /// <summary>
        /// カメラIDで指定されたカメラを初期化（ASDBサービス側の処理）
        /// </summary>
        public delegate void InitializeCameraIdSpecifiedCameraRemoteHandler(int cameraId);

        /// <summary>
        /// カメラIDで指定されたカメラを初期化（ASDBサービス側で購読するイベント）
        /// </summary>
        public event InitializeCameraIdSpecifiedCameraRemoteHandler InitializeCameraIdSpecifiedCameraRemote;

        /// <summary>
        /// カメラIDで指定されたカメラを初期化
        /// </summary>
        public void InitializeCameraIdSpecifiedCamera(int cameraId)
        {
            // cameraId is forwarded as is with no range check, so zero or negative ids reach the
            // handler. Nothing is returned to tell the caller whether a camera matched.
            this.InitializeCameraIdSpecifiedCameraRemote(cameraId);
        }
        #endregion

        #region InitializeCameraIdSpecifiedMic
        /// <summary>
        /// マイクIDで指定されたマイクを初期化（ASDBサービス側の処理）
        /// </summary>
        public delegate void InitializeCameraIdSpecifiedMicRemoteHandler(int micId);

        /// <summary>
        /// マイクIDで指定されたマイクを初期化（ASDBサービス側で購読するイベント）
        /// </summary>
        public event InitializeCameraIdSpecifiedMicRemoteHandler InitializeCameraIdSpecifiedMicRemote;

        /// <summary>
        /// マイクIDで指定されたマイクを初期化
        /// </summary>
        public void InitializeCameraIdSpecifiedMic(int micId)
        {
            // micId is forwarded unchanged to the subscribed handler. The void result means
            // success or failure is visible only through exceptions the handler throws.
            this.InitializeCameraIdSpecifiedMicRemote(micId);
        }
        #endregion

        #region CheckMicId
        /// <summary>
        /// MIC IDチェック（ASDBサービス側の処理）
        /// </summary>
        public delegate int CheckMicIdRemoteHandler(int micId);

        /// <summary>
        /// MIC IDチェック（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckMicIdRemoteHandler CheckMicIdRemote;

        /// <summary>
        /// MIC IDチェック
        /// </summary>
        public int CheckMicId(int micId)
        {
            // The int verdict comes entirely from the handler. This method gives no meaning to
            // particular values, so callers depend on the handler's convention for what counts as
            // valid.
            return this.CheckMicIdRemote(micId);
        }
        #endregion

        #region CheckCamId
        /// <summary>
        /// カメラID チェック（ASDBサービス側の処理）
        /// </summary>
        public delegate int CheckCamIdRemoteHandler(int camId);

        /// <summary>
        /// カメラID チェック（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckCamIdRemoteHandler CheckCamIdRemote;

        /// <summary>
        /// カメラID チェック
        /// </summary>
        public int CheckCamId(int camId)
        {
            // This mirrors CheckMicId but raises a separate event, so the camera check needs its
            // own subscriber. A handler attached only to CheckMicIdRemote does not cover this
            // call.
            return this.CheckCamIdRemote(camId);
        }
        #endregion

        #region GetPCMORSettingData
        /// <summary>
        /// PC MOR設定情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetPCMORSettingDataRemoteHandler(ref List<PCMORSettingModel> pcMORsetting, int cameraID);

        /// <summary>
        /// PC MOR設定情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetPCMORSettingDataRemoteHandler GetPCMORSettingDataRemote;

        /// <summary>
        /// PC MOR設定情報取得
        /// </summary>
        public int GetPCMORSettingData(ref List<PCMORSettingModel> pcMORsetting, int cameraID)
        {
            // Here the ref list comes first and cameraID second, and the handler receives them in
            // that order. The handler may fill the caller's list or replace it, and its int result
            // is returned unchanged.
            return this.GetPCMORSettingDataRemote(ref pcMORsetting, cameraID);
        }
        #endregion

        #region SetPCMORSettingData
        /// <summary>
        /// ＰＣ常駐録画設定を更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetPCMORSettingDataRemoteHandler(List<PCMORSettingModel> pcMORsetting);

        /// <summary>
        /// ＰＣ常駐録画設定を更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetPCMORSettingDataRemoteHandler SetPCMORSettingDataRemote;

        /// <summary>
        /// ＰＣ常駐録画設定を更新
        /// </summary>
        public int SetPCMORSettingData(List<PCMORSettingModel> pcMORsetting)
        {
            // The list is passed without ref, so the handler can change its contents but cannot
            // hand a different list back to the caller. An empty or null list reaches the handler
            // as is.
            return this.SetPCMORSettingDataRemote(pcMORsetting);
        }
        #endregion

        #region DeletePCMORSettingData
        /// <summary>
        /// ＰＣ常駐録画設定を削除（ASDBサービス側の処理）
        /// </summary>
        public delegate int DeletePCMORSettingDataRemoteHandler(int cameraId);

        /// <summary>
        /// ＰＣ常駐録画設定を削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeletePCMORSettingDataRemoteHandler DeletePCMORSettingDataRemote;

        /// <summary>
        /// ＰＣ常駐録画設定を削除
        /// </summary>
        public int DeletePCMORSettingData(int cameraId)
        {
            // Deletion is keyed only by cameraId. The int from the handler is the caller's only
            // signal of the outcome, because this relay neither checks nor translates it.
            return this.DeletePCMORSettingDataRemote(cameraId);
        }
        #endregion

        #region GetSequenceListSetting
        /// <summary>
        /// シーケンス設定一覧取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetSequenceListSettingRemoteHandler(ref Collection<SequenceSettingModel> sequenceList);

        /// <summary>
        /// シーケンス設定一覧取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetSequenceListSettingRemoteHandler GetSequenceListSettingRemote;

        /// <summary>
        /// シーケンス設定一覧取得
        /// </summary>
        public int GetSequenceListSetting(ref Collection<SequenceSettingModel> sequenceList)
        {
            // The handler fills or replaces sequenceList by ref. A caller that passes null must
            // rely on the handler assigning a new collection before reading the result.
            return this.GetSequenceListSettingRemote(ref sequenceList);
        }
        #endregion

        #region AddSequenceInfo
        /// <summary>
        /// シーケンス設定登録（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddSequenceInfoRemoteHandler(SequenceSettingModel sequenceData);

        /// <summary>
        /// シーケンス設定登録（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddSequenceInfoRemoteHandler AddSequenceInfoRemote;

        /// <summary>
        /// シーケンス設定登録
        /// </summary>
        public int AddSequenceInfo(SequenceSettingModel sequenceData)
        {
            // The sequence model goes to the handler as given, and the handler's int result comes
            // straight back. No duplicate or validity check happens on this side.
            return this.AddSequenceInfoRemote(sequenceData);
        }
        #endregion

        #region UpdateSequenceInfo
        /// <summary>
        /// シーケンス設定更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateSequenceInfoRemoteHandler(SequenceSettingModel sequenceData);

        /// <summary>
        /// シーケンス設定更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateSequenceInfoRemoteHandler UpdateSequenceInfoRemote;

        /// <summary>
        /// シーケンス設定更新
        /// </summary>
        public int UpdateSequenceInfo(SequenceSettingModel sequenceData)
        {
            // This has the same signature as AddSequenceInfo but raises the update event. A caller
            // that confuses the two methods gets no error here, because both simply forward the
            // model.
            return this.UpdateSequenceInfoRemote(sequenceData);
        }
        #endregion

        #region DeleteSequenceInfo
        /// <summary>
        /// シーケンス設定削除（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteSequenceInfoRemoteHandler(Collection<SequenceSettingModel> sequenceData);

        /// <summary>
        /// シーケンス設定削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteSequenceInfoRemoteHandler DeleteSequenceInfoRemote;

        /// <summary>
        /// シーケンス設定削除
        /// </summary>
        public void DeleteSequenceInfo(Collection<SequenceSettingModel> sequenceData)
        {
            // The whole collection is handed over in one call, so the handler receives every
            // sequence to delete at once. Being void, the method reports nothing back; exceptions
            // from the handler propagate unchanged.
            this.DeleteSequenceInfoRemote(sequenceData);
        }
        #endregion

        #region GetSequenceSettingGroupList
        /// <summary>
        /// グループ取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetSequenceSettingGroupListRemoteHandler(int screenCount, ref Collection<GroupSettingModel> groupList);

        /// <summary>
        /// グループ取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetSequenceSettingGroupListRemoteHandler GetSequenceSettingGroupListRemote;

        /// <summary>
        /// グループ取得
        /// </summary>
        public int GetSequenceSettingGroupList(int screenCount, ref Collection<GroupSettingModel> groupList)
        {
            // screenCount is sent alongside the ref groupList, so the handler knows the screen
            // count when it fills or replaces groupList. screenCount is not validated here.
            return this.GetSequenceSettingGroupListRemote(screenCount, ref groupList);
        }
        #endregion

        #region ConfirmSystemSettingSequenceInfoUsage
        /// <summary>
        /// システム設定シーケンス情報使用中確認IP版（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmSystemSettingSequenceInfoUsageRemoteHandler(Collection<SequenceSettingModel> sequenceData);

        /// <summary>
        /// システム設定シーケンス情報使用中確認IP版（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmSystemSettingSequenceInfoUsageRemoteHandler ConfirmSystemSettingSequenceInfoUsageRemote;

        /// <summary>
        /// システム設定シーケンス情報使用中確認IP版
        /// </summary>
        public int ConfirmSystemSettingSequenceInfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            // This method and the two ASE201 and ASE202 methods below share one signature but
            // raise separate events. Each event needs its own subscriber, and nothing here chooses
            // among them.
            return this.ConfirmSystemSettingSequenceInfoUsageRemote(sequenceData);
        }
        #endregion

        #region ConfirmSystemSettingSequenceASE201InfoUsage
        /// <summary>
        /// システム設定シーケンス情報使用中確認ASE201版（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmSystemSettingSequenceASE201InfoUsageRemoteHandler(Collection<SequenceSettingModel> sequenceData);

        /// <summary>
        /// システム設定シーケンス情報使用中確認ASE201版（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmSystemSettingSequenceASE201InfoUsageRemoteHandler ConfirmSystemSettingSequenceASE201InfoUsageRemote;

        /// <summary>
        /// システム設定シーケンス情報使用中確認ASE201版
        /// </summary>
        public int ConfirmSystemSettingSequenceASE201InfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            // The sequence collection is passed without ref, so the handler's int result is the
            // only answer returned. Any change the handler makes to the collection's contents is
            // still visible to the caller.
            return this.ConfirmSystemSettingSequenceASE201InfoUsageRemote(sequenceData);
        }
        #endregion

        #region ConfirmSystemSettingSequenceASE202InfoUsage
        /// <summary>
        /// システム設定シーケンス情報使用中確認ASE202版（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmSystemSettingSequenceASE202InfoUsageRemoteHandler(Collection<SequenceSettingModel> sequenceData);

        /// <summary>
        /// システム設定シーケンス情報使用中確認ASE202版（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmSystemSettingSequenceASE202InfoUsageRemoteHandler ConfirmSystemSettingSequenceASE202InfoUsageRemote;

        /// <summary>
        /// システム設定シーケンス情報使用中確認ASE202版
        /// </summary>
        public int ConfirmSystemSettingSequenceASE202InfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            // This forwards to its own event just as the two methods above do. The int result is
            // the handler's, returned unchanged.
            return this.ConfirmSystemSettingSequenceASE202InfoUsageRemote(sequenceData);
        }
        #endregion

        #region SetSequenceHierarchyInfo
        /// <summary>
        /// シーケンス設定 階層およびシーケンス情報更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetSequenceHierarchyInfoRemoteHandler(List<HierarchySettingModel> hierarchySetting, List<HierarchySequenceModel> hierarchySequence);

        /// <summary>
        /// シーケンス設定 階層およびシーケンス情報更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetSequenceHierarchyInfoRemoteHandler SetSequenceHierarchyInfoRemote;

        /// <summary>
        /// シーケンス設定 階層およびシーケンス情報更新
        /// </summary>
        public int SetSequenceHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchySequenceModel> hierarchySequence)
        {
            // Both lists go to the handler together in a single call, so the hierarchy settings
            // and hierarchy sequences arrive as one request. They are passed by value, so neither
            // list can be replaced for the caller.
            return this.SetSequenceHierarchyInfoRemote(hierarchySetting, hierarchySequence);
        }
        #endregion

        #region UserAuthenticationSetting
        /// <summary>
        /// ユーザーアカウント取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int UserAuthenticationSettingRemoteHandler(string userId, string password, ref int adminFlag, ref int userSeq);

        /// <summary>
        /// ユーザーアカウント取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UserAuthenticationSettingRemoteHandler UserAuthenticationSettingRemote;

        /// <summary>
        /// ユーザーアカウント取得
        /// </summary>
        public int UserAuthenticationSetting(string userId, string password, ref int adminFlag, ref int userSeq)
        {
            // userId and password are forwarded as given, and the handler writes adminFlag and
            // userSeq through ref. If the handler leaves them untouched, the caller keeps the
            // values it passed in. The int result is the handler's.
            return this.UserAuthenticationSettingRemote(userId, password, ref adminFlag, ref userSeq);
        }
        #endregion

        #region GetSystemInfoSetting
        /// <summary>
        /// システム情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetSystemInfoSettingRemoteHandler(ref BasicSettingModel systemInfo);

        /// <summary>
        /// システム情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetSystemInfoSettingRemoteHandler GetSystemInfoSettingRemote;

        /// <summary>
        /// システム情報取得
        /// </summary>
        public void GetSystemInfoSetting(ref BasicSettingModel systemInfo)
        {
            // This is void, so the caller learns the result only through systemInfo, which the
            // handler may fill or replace by ref.
            this.GetSystemInfoSettingRemote(ref systemInfo);
        }
        #endregion

        #region GetAlarmInfoSetting
        /// <summary>
        /// アラーム条件取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetAlarmInfoSettingRemoteHandler(ref AlarmSettingModel alarmInfo);

        /// <summary>
        /// アラーム条件取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAlarmInfoSettingRemoteHandler GetAlarmInfoSettingRemote;

        /// <summary>
        /// アラーム条件取得
        /// </summary>
        public void GetAlarmInfoSetting(ref AlarmSettingModel alarmInfo)
        {
            // alarmInfo is the only output channel. A handler that leaves it untouched returns the
            // caller's original model, or null if null was passed.
            this.GetAlarmInfoSettingRemote(ref alarmInfo);
        }
        #endregion

        #region GetErrorInfoSetting
        /// <summary>
        /// エラー情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetErrorInfoSettingRemoteHandler(ref ErrorSettingModel errorInfo);

        /// <summary>
        /// エラー情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetErrorInfoSettingRemoteHandler GetErrorInfoSettingRemote;

        /// <summary>
        /// エラー情報取得
        /// </summary>
        public void GetErrorInfoSetting(ref ErrorSettingModel errorInfo)
        {
            // As with the other void getters, errors show up only as exceptions from the handler,
            // and the data comes back through the ref errorInfo.
            this.GetErrorInfoSettingRemote(ref errorInfo);
        }
        #endregion

        #region GetNetworkInfoSetting
        /// <summary>
        /// ネットワーク情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetNetworkInfoSettingRemoteHandler(ref NetworkSettingModel networkInfo);

        /// <summary>
        /// ネットワーク情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetNetworkInfoSettingRemoteHandler GetNetworkInfoSettingRemote;

        /// <summary>
        /// ネットワーク情報取得
        /// </summary>
        public void GetNetworkInfoSetting(ref NetworkSettingModel networkInfo)
        {
            // networkInfo is read and written by ref, so a new model assigned by the handler
            // replaces the caller's variable after the call returns.
            this.GetNetworkInfoSettingRemote(ref networkInfo);
        }
        #endregion

        #region GetOriginalAlarmNotificationInfo
        /// <summary>
        /// オリジナルアラーム通知情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetOriginalAlarmNotificationInfoRemoteHandler(ref OriginalAlarmSettingModel originalAlarmInfo);

        /// <summary>
        /// オリジナルアラーム通知情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetOriginalAlarmNotificationInfoRemoteHandler GetOriginalAlarmNotificationInfoRemote;

        /// <summary>
        /// オリジナルアラーム通知情報取得
        /// </summary>
        public void GetOriginalAlarmNotificationInfo(ref OriginalAlarmSettingModel originalAlarmInfo)
        {
            // originalAlarmInfo is forwarded by ref to the subscribed handler. With several
            // subscribers, each one sees the model left by the previous one.
            this.GetOriginalAlarmNotificationInfoRemote(ref originalAlarmInfo);
        }
        #endregion

        #region GetSecureInfo
        /// <summary>
        /// セキュリティ情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetSecureInfoRemoteHandler(ref SecureSettingModel secureInfo);

        /// <summary>
        /// セキュリティ情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetSecureInfoRemoteHandler GetSecureInfoRemote;

        /// <summary>
        /// セキュリティ情報取得
        /// </summary>
        public void GetSecureInfo(ref SecureSettingModel secureInfo)
        {
            // secureInfo comes back by ref exactly as the handler leaves it. This relay adds no
            // checking or copying of its own.
            this.GetSecureInfoRemote(ref secureInfo);
        }
        #endregion

        #region GetLiveMonitorInfo
        /// <summary>
        /// ライブモニタ情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetLiveMonitorInfoRemoteHandler(ref LiveMonitorSettingModel liveMonitorInfo);

        /// <summary>
        /// ライブモニタ情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetLiveMonitorInfoRemoteHandler GetLiveMonitorInfoRemote;

        /// <summary>
        /// ライブモニタ情報取得
        /// </summary>
        public void GetLiveMonitorInfo(ref LiveMonitorSettingModel liveMonitorInfo)
        {
            // liveMonitorInfo is filled or replaced by the handler through ref. Calling this with
            // no subscriber throws NullReferenceException, like every other relay here.
            this.GetLiveMonitorInfoRemote(ref liveMonitorInfo);
        }
        #endregion

        #region GetPerformanceInfo
        /// <summary>
        /// 性能情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetPerformanceInfoRemoteHandler(ref PerformanceSettingModel perInfo);

        /// <summary>
        /// 性能情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetPerformanceInfoRemoteHandler GetPerformanceInfoRemote;

        /// <summary>
        /// 性能情報取得
        /// </summary>
        public void GetPerformanceInfo(ref PerformanceSettingModel perInfo)
        {
            // perInfo returns by ref whatever the handler assigns or modifies. This is the last
            // relay and follows the same pass-through pattern as the rest.
            this.GetPerformanceInfoRemote(ref perInfo);
        }
        #endregion
    }
}
