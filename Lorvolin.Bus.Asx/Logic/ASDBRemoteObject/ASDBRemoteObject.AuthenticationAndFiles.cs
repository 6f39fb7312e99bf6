/*
 * Exposes authentication, user lookup, system and sequence settings, timeline deletion, capability
 * and CSV file writing, image deletion, external-connection and controller settings, and dewarp
 * operations as public methods. The work for each is done by whatever handler is attached to its
 * paired event. Each method raises its event with its own arguments and returns the handler's
 * result untouched, so ref and out parameters carry the handler's output back to the caller. A
 * handler must be attached before its method is called: with no subscriber the event field is null
 * and the call throws NullReferenceException. With several subscribers, all run in order and only
 * the last one's return value is kept.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper.AuthenticationAndFiles の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region GetSystemSetting
        /// <summary>
        /// システム設定情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetSystemSettingRemoteHandler(ref SystemSettingModel systemSettingModel);

        /// <summary>
        /// システム設定情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetSystemSettingRemoteHandler GetSystemSettingRemote;

        /// <summary>
        /// システム設定情報取得
        /// </summary>
        public int GetSystemSetting(ref SystemSettingModel systemSettingModel)
        {
            // The handler fills or replaces systemSettingModel through ref. The int it returns is
            // passed back with no translation, so the meaning of each status code is defined by
            // the handler.
            return this.GetSystemSettingRemote(ref systemSettingModel);
        }
        #endregion

        #region GetSequenceHierarchyInfo
        /// <summary>
        /// シーケンス情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetSequenceHierarchyInfoRemoteHandler(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchySequenceModel> hierarchySequence);

        /// <summary>
        /// シーケンス情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetSequenceHierarchyInfoRemoteHandler GetSequenceHierarchyInfoRemote;

        /// <summary>
        /// シーケンス情報取得
        /// </summary>
        public int GetSequenceHierarchyInfo(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchySequenceModel> hierarchySequence)
        {
            // targetID selects what is read. Both lists come back through ref, so the handler may
            // add to the caller's lists or assign new ones, and the caller sees either result.
            return this.GetSequenceHierarchyInfoRemote(targetID, ref hierarchySetting, ref hierarchySequence);
        }
        #endregion

        #region GetAllSequenceHierarchyInfo
        /// <summary>
        /// 全シーケンス情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAllSequenceHierarchyInfoRemoteHandler(ref List<HierarchySequenceModel> hierarchySequence);

        /// <summary>
        /// 全シーケンス情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAllSequenceHierarchyInfoRemoteHandler GetAllSequenceHierarchyInfoRemote;

        /// <summary>
        /// 全シーケンス情報取得
        /// </summary>
        public int GetAllSequenceHierarchyInfo(ref List<HierarchySequenceModel> hierarchySequence)
        {
            // Unlike GetSequenceHierarchyInfo, there is no target ID and no setting list, and only
            // the sequence list is returned through ref.
            return this.GetAllSequenceHierarchyInfoRemote(ref hierarchySequence);
        }
        #endregion

        #region DeleteAllTimeLineInfo
        /// <summary>
        /// タイムライン情報一括削除（ASDBサービス側の処理）
        /// </summary>
        public delegate int DeleteAllTimeLineInfoRemoteHandler();

        /// <summary>
        /// タイムライン情報一括削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteAllTimeLineInfoRemoteHandler DeleteAllTimeLineInfoRemote;

        /// <summary>
        /// タイムライン情報一括削除
        /// </summary>
        public int DeleteAllTimeLineInfo()
        {
            // Takes no arguments, so what gets removed is decided wholly by the handler, and the
            // method only relays its status.
            return this.DeleteAllTimeLineInfoRemote();
        }
        #endregion

        #region DeleteAllTimeLineColError
        /// <summary>
        /// タイムラインヘッダのレンジ以外の情報を全て削除します（ASDBサービス側の処理）
        /// </summary>
        public delegate int DeleteAllTimeLineColErrorRemoteHandler();

        /// <summary>
        /// タイムラインヘッダのレンジ以外の情報を全て削除します（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteAllTimeLineColErrorRemoteHandler DeleteAllTimeLineColErrorRemote;

        /// <summary>
        /// タイムラインヘッダのレンジ以外の情報を全て削除します
        /// </summary>
        public int DeleteAllTimeLineColError()
        {
            // Each delete in this class raises its own event, so a handler attached for one does
            // not make the others callable. This one throws if only DeleteAllTimeLineInfoRemote
            // has a subscriber.
            return this.DeleteAllTimeLineColErrorRemote();
        }
        #endregion

        #region DeleteAllTimeLineColRangeInfo
        /// <summary>
        /// タイムラインヘッダのレンジ情報を全て削除します（ASDBサービス側の処理）
        /// </summary>
        public delegate int DeleteAllTimeLineColRangeInfoRemoteHandler();

        /// <summary>
        /// タイムラインヘッダのレンジ情報を全て削除します（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteAllTimeLineColRangeInfoRemoteHandler DeleteAllTimeLineColRangeInfoRemote;

        /// <summary>
        /// タイムラインヘッダのレンジ情報を全て削除します
        /// </summary>
        public int DeleteAllTimeLineColRangeInfo()
        {
            // Returns the handler's int as is. With several handlers attached, each runs and only
            // the last status survives, so an earlier handler's failure code would not reach the
            // caller.
            return this.DeleteAllTimeLineColRangeInfoRemote();
        }
        #endregion

        #region UserAuthentication
        /// <summary>
        /// ユーザ認証（ASDBサービス側の処理）
        /// </summary>
        public delegate int UserAuthenticationRemoteHandler(string userId, string password, ref int adminFlag, ref int startMonitorStatus, ref int startGroupSeq, ref int startSequenceSeq);

        /// <summary>
        /// ユーザ認証（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UserAuthenticationRemoteHandler UserAuthenticationRemote;

        /// <summary>
        /// ユーザ認証
        /// </summary>
        public int UserAuthentication(string userId, string password, ref int adminFlag, ref int startMonitorStatus, ref int startGroupSeq, ref int startSequenceSeq)
        {
            // userId and password go to the handler by value, and the four ref ints carry back its
            // results. Any the handler leaves unset keep the values the caller passed in.
            return this.UserAuthenticationRemote(userId, password, ref adminFlag, ref startMonitorStatus, ref startGroupSeq, ref startSequenceSeq);
        }
        #endregion

        #region UpdatePassword
        /// <summary>
        /// パスワード更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdatePasswordRemoteHandler(string userId, string oldPassword, string newPassword);

        /// <summary>
        /// パスワード更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdatePasswordRemoteHandler UpdatePasswordRemote;

        /// <summary>
        /// パスワード更新
        /// </summary>
        public int UpdatePassword(string userId, string oldPassword, string newPassword)
        {
            // Old and new passwords are passed straight through. Any check that the old one
            // matches, or any rule on the new one, has to be done by the handler.
            return this.UpdatePasswordRemote(userId, oldPassword, newPassword);
        }
        #endregion

        #region GetAutoLogOnUserInfo
        /// <summary>
        /// ユーザ情報（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAutoLogOnUserInfoRemoteHandler(ref string userId, ref int adminFlag, ref int startMonitorStatus, ref int startGroupSeq, ref int startSequenceSeq);

        /// <summary>
        /// ユーザ情報（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAutoLogOnUserInfoRemoteHandler GetAutoLogOnUserInfoRemote;

        /// <summary>
        /// ユーザ情報
        /// </summary>
        public int GetAutoLogOnUserInfo(ref string userId, ref int adminFlag, ref int startMonitorStatus, ref int startGroupSeq, ref int startSequenceSeq)
        {
            // Same four ref outputs as UserAuthentication, plus userId as ref, so here the handler
            // rather than the caller can supply the user ID. No password is involved.
            return this.GetAutoLogOnUserInfoRemote(ref userId, ref adminFlag, ref startMonitorStatus, ref startGroupSeq, ref startSequenceSeq);
        }
        #endregion

        #region CheckLimitDateTime
        /// <summary>
        /// ユーザログイン可能時間と強制終了時間のチェック（ASDBサービス側の処理）
        /// </summary>
        public delegate bool CheckLimitDateTimeRemoteHandler(string userId, bool lineup);

        /// <summary>
        /// ユーザログイン可能時間と強制終了時間のチェック（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckLimitDateTimeRemoteHandler CheckLimitDateTimeRemote;

        /// <summary>
        /// ユーザログイン可能時間と強制終了時間のチェック
        /// </summary>
        public bool CheckLimitDateTime(string userId, bool lineup)
        {
            // Returns a bool instead of an int status. The lineup flag is forwarded unchanged for
            // the handler to interpret.
            return this.CheckLimitDateTimeRemote(userId, lineup);
        }
        #endregion

        #region GetAllUserInfo
        /// <summary>
        /// 全ユーザ情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAllUserInfoRemoteHandler(ref List<UserDataModel> userList);

        /// <summary>
        /// 全ユーザ情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAllUserInfoRemoteHandler GetAllUserInfoRemote;

        /// <summary>
        /// 全ユーザ情報取得
        /// </summary>
        public int GetAllUserInfo(ref List<UserDataModel> userList)
        {
            // Because the list is ref, a caller may pass null as long as the handler assigns a
            // list. If the handler does not assign one, the caller still holds null afterwards.
            return this.GetAllUserInfoRemote(ref userList);
        }
        #endregion

        #region GetUserInfo
        /// <summary>
        /// ユーザ情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetUserInfoRemoteHandler(int userSeq, ref UserDataModel user);

        /// <summary>
        /// ユーザ情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetUserInfoRemoteHandler GetUserInfoRemote;

        /// <summary>
        /// ユーザ情報取得
        /// </summary>
        public int GetUserInfo(int userSeq, ref UserDataModel user)
        {
            // userSeq is an int key, unlike the string userId the other user methods take, and the
            // matching record comes back through ref user.
            return this.GetUserInfoRemote(userSeq, ref user);
        }
        #endregion

        #region GetUserCheckInfo
        /// <summary>
        /// ユーザ情報取得（該当ユーザが削除されているかチェック）（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetUserCheckInfoRemoteHandler(string userId);

        /// <summary>
        /// ユーザ情報取得（該当ユーザが削除されているかチェック）（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetUserCheckInfoRemoteHandler GetUserCheckInfoRemote;

        /// <summary>
        /// ユーザ情報取得（該当ユーザが削除されているかチェック）
        /// </summary>
        public int GetUserCheckInfo(string userId)
        {
            // No model is filled, so everything the call reports is encoded in the returned int,
            // which the caller must inspect.
            return this.GetUserCheckInfoRemote(userId);
        }
        #endregion

        #region GetCameraID
        /// <summary>
        /// 負荷分散用カメラID取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCameraIDRemoteHandler(int allocID);

        /// <summary>
        /// 負荷分散用カメラID取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCameraIDRemoteHandler GetCameraIDRemote;

        /// <summary>
        /// 負荷分散用カメラID取得
        /// </summary>
        public int GetCameraID(int allocID)
        {
            // The returned int is the handler's answer itself. Nothing here separates an ID from
            // an error code, so the caller must know which values the handler reserves.
            return this.GetCameraIDRemote(allocID);
        }
        #endregion

        #region CheckHttpDlEquip
        /// <summary>
        /// HTTP静止画像取得機器かのチェック（ASDBサービス側の処理）
        /// </summary>
        public delegate bool CheckHttpDlEquipRemoteHandler(int eqId);

        /// <summary>
        /// HTTP静止画像取得機器かのチェック（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckHttpDlEquipRemoteHandler CheckHttpDlEquipRemote;

        /// <summary>
        /// HTTP静止画像取得機器かのチェック
        /// </summary>
        public bool CheckHttpDlEquip(int eqId)
        {
            // Each call reaches the handler afresh and nothing is cached here, so repeated checks
            // for the same eqId each cost a handler call.
            return this.CheckHttpDlEquipRemote(eqId);
        }
        #endregion

        #region SetEquipId
        /// <summary>
        /// 他端末負荷対策用機器ID設定（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetEquipIdRemoteHandler(int equip);

        /// <summary>
        /// 他端末負荷対策用機器ID設定（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetEquipIdRemoteHandler SetEquipIdRemote;

        /// <summary>
        /// 他端末負荷対策用機器ID設定
        /// </summary>
        public int SetEquipId(int equip)
        {
            // Only forwards the equipment ID. Any state it sets is held by the handler, and this
            // method stores nothing.
            return this.SetEquipIdRemote(equip);
        }
        #endregion

        #region WriteCapabilityInfo
        /// <summary>
        /// 能力情報をファイルに書く（ASDBサービス側の処理）
        /// </summary>
        public delegate bool WriteCapabilityInfoRemoteHandler(string fileName, Dictionary<String, CapabilityInfoItem> xmlInfoDictionary);

        /// <summary>
        /// 能力情報をファイルに書く（ASDBサービス側で購読するイベント）
        /// </summary>
        public event WriteCapabilityInfoRemoteHandler WriteCapabilityInfoRemote;

        /// <summary>
        /// 能力情報をファイルに書く
        /// </summary>
        public bool WriteCapabilityInfo(string fileName, Dictionary<String, CapabilityInfoItem> xmlInfoDictionary)
        {
            // fileName and the dictionary are forwarded unchanged, and the bool result is the
            // handler's report of the write.
            return this.WriteCapabilityInfoRemote(fileName, xmlInfoDictionary);
        }
        #endregion

        #region WriteRecCapabilityInfo
        /// <summary>
        /// 録画能力情報をファイルに書く（ASDBサービス側の処理）
        /// </summary>
        public delegate bool WriteRecCapabilityInfoRemoteHandler(string fileName, Dictionary<String, RecCapabilityInfoItem> xmlInfoDictionary);

        /// <summary>
        /// 録画能力情報をファイルに書く（ASDBサービス側で購読するイベント）
        /// </summary>
        public event WriteRecCapabilityInfoRemoteHandler WriteRecCapabilityInfoRemote;

        /// <summary>
        /// 録画能力情報をファイルに書く
        /// </summary>
        public bool WriteRecCapabilityInfo(string fileName, Dictionary<String, RecCapabilityInfoItem> xmlInfoDictionary)
        {
            // Same shape as WriteCapabilityInfo but with RecCapabilityInfoItem values and its own
            // event, so each needs a separate handler attached.
            return this.WriteRecCapabilityInfoRemote(fileName, xmlInfoDictionary);
        }
        #endregion

        #region WriteCsvFiles
        /// <summary>
        /// 全CSVファイルの書き出し（ASDBサービス側の処理）
        /// </summary>
        public delegate Boolean WriteCsvFilesRemoteHandler(Dictionary<String, String> outputData);

        /// <summary>
        /// 全CSVファイルの書き出し（ASDBサービス側で購読するイベント）
        /// </summary>
        public event WriteCsvFilesRemoteHandler WriteCsvFilesRemote;

        /// <summary>
        /// 全CSVファイルの書き出し
        /// </summary>
        public Boolean WriteCsvFiles(Dictionary<String, String> outputData)
        {
            // The whole dictionary goes in one call, so a single bool covers every entry and
            // cannot say which entry failed.
            return this.WriteCsvFilesRemote(outputData);
        }
        #endregion

        #region DeleteImageFiles
        /// <summary>
        /// DeleteImageFiles（ASDBサービス側の処理）
        /// </summary>
        public delegate bool DeleteImageFilesRemoteHandler(string fileName, bool bTopDir);

        /// <summary>
        /// DeleteImageFiles（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteImageFilesRemoteHandler DeleteImageFilesRemote;

        /// <summary>
        /// 単一ファイル削除（ASDBサービス側の処理）
        /// </summary>
        public delegate bool DeleteSingleImageFileRemoteHandler(string fileName);

        /// <summary>
        /// 単一ファイル削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteSingleImageFileRemoteHandler DeleteSingleImageFileRemote;

        /// <summary>
        /// DeleteImageFiles
        /// </summary>
        public bool DeleteImageFiles(string fileName, bool bTopDir, bool deleteSingleFile)
        {
            // 単一ファイル指定時は単一ファイル削除、それ以外はフォルダ削除を要求する
            if (deleteSingleFile)
            {
                // With deleteSingleFile true, bTopDir is ignored and only
                // DeleteSingleImageFileRemote is raised, so that event needs a handler even when
                // DeleteImageFilesRemote has one. For example, the arguments ("a", true, true)
                // reach the single-file handler as just "a".
                return this.DeleteSingleImageFileRemote(fileName);
            }
            // Reached only when deleteSingleFile is false. bTopDir is forwarded here, and the
            // single-file event is not raised.
            return this.DeleteImageFilesRemote(fileName, bTopDir);
        }
        #endregion

        #region GetMacAddrFromRegister
        /// <summary>
        /// Excel出力時のMacAddr取得（ASDBサービス側の処理）
        /// </summary>
        public delegate string GetMacAddrFromRegisterRemoteHandler();

        /// <summary>
        /// Excel出力時のMacAddr取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetMacAddrFromRegisterRemoteHandler GetMacAddrFromRegisterRemote;

        /// <summary>
        /// Excel出力時のMacAddr取得
        /// </summary>
        public string GetMacAddrFromRegister()
        {
            // The string comes straight from the handler, and a null or empty result is passed on
            // unchecked.
            return this.GetMacAddrFromRegisterRemote();
        }
        #endregion

        #region SetMacAddrToRegister
        /// <summary>
        /// Excel出力時のMacAddr登録（ASDBサービス側の処理）
        /// </summary>
        public delegate bool SetMacAddrToRegisterRemoteHandler(string macAddr);

        /// <summary>
        /// Excel出力時のMacAddr登録（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetMacAddrToRegisterRemoteHandler SetMacAddrToRegisterRemote;

        /// <summary>
        /// Excel出力時のMacAddr登録
        /// </summary>
        public bool SetMacAddrToRegister(string macAddr)
        {
            // macAddr is not validated here, and the bool is whatever the handler returns.
            return this.SetMacAddrToRegisterRemote(macAddr);
        }
        #endregion

        #region GetExternalConnectionInfo
        /// <summary>
        /// 外部接続情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExternalConnectionInfoRemoteHandler(ref ExternalConnInfoSettingModel externalModel);

        /// <summary>
        /// 外部接続情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExternalConnectionInfoRemoteHandler GetExternalConnectionInfoRemote;

        /// <summary>
        /// 外部接続情報の取得
        /// </summary>
        public int GetExternalConnectionInfo(ref ExternalConnInfoSettingModel externalModel)
        {
            // Read counterpart of SetExternalConnectionInfo. The model travels by ref here but by
            // value there, where only the status comes back.
            return this.GetExternalConnectionInfoRemote(ref externalModel);
        }
        #endregion

        #region SetExternalConnectionInfo
        /// <summary>
        /// 外部接続情報の設定（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetExternalConnectionInfoRemoteHandler(ExternalConnInfoSettingModel externalModel);

        /// <summary>
        /// 外部接続情報の設定（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetExternalConnectionInfoRemoteHandler SetExternalConnectionInfoRemote;

        /// <summary>
        /// 外部接続情報の設定
        /// </summary>
        public int SetExternalConnectionInfo(ExternalConnInfoSettingModel externalModel)
        {
            // The model is passed by value, so the handler cannot make the caller's variable point
            // to a different object, and only the returned int reports the outcome.
            return this.SetExternalConnectionInfoRemote(externalModel);
        }
        #endregion

        #region GetExternalAccessLog
        /// <summary>
        /// 外部接続操作ログ情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExternalAccessLogRemoteHandler(ref ExternalAccessLogModel externalModel);

        /// <summary>
        /// 外部接続操作ログ情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExternalAccessLogRemoteHandler GetExternalAccessLogRemote;

        /// <summary>
        /// 外部接続操作ログ情報の取得
        /// </summary>
        public int GetExternalAccessLog(ref ExternalAccessLogModel externalModel)
        {
            // Same ref pattern as GetExternalConnectionInfo, with ExternalAccessLogModel, so the
            // caller's variable may end up pointing at a model the handler created.
            return this.GetExternalAccessLogRemote(ref externalModel);
        }
        #endregion

        #region SetExternalAccessLog
        /// <summary>
        /// 外部接続操作ログ情報の設定（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetExternalAccessLogRemoteHandler(ExternalAccessLogModel externalModel);

        /// <summary>
        /// 外部接続操作ログ情報の設定（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetExternalAccessLogRemoteHandler SetExternalAccessLogRemote;

        /// <summary>
        /// 外部接続操作ログ情報の設定
        /// </summary>
        public int SetExternalAccessLog(ExternalAccessLogModel externalModel)
        {
            // How the given log model is stored is decided by the handler. This method passes the
            // model and returns the status.
            return this.SetExternalAccessLogRemote(externalModel);
        }
        #endregion

        #region GetControllerBasicSetting
        /// <summary>
        /// 制御基本設定情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetControllerBasicSettingRemoteHandler(ref ControllerBasicSettingModel controllerBasicModel);

        /// <summary>
        /// 制御基本設定情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetControllerBasicSettingRemoteHandler GetControllerBasicSettingRemote;

        /// <summary>
        /// 制御基本設定情報取得
        /// </summary>
        public int GetControllerBasicSetting(ref ControllerBasicSettingModel controllerBasicModel)
        {
            // The controller model comes back through ref, and nothing checks it for null after
            // the call.
            return this.GetControllerBasicSettingRemote(ref controllerBasicModel);
        }
        #endregion

        #region SetControllerBasicSetting
        /// <summary>
        /// 制御基本設定情報設定（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetControllerBasicSettingRemoteHandler(ControllerBasicSettingModel controllerBasicModel);

        /// <summary>
        /// 制御基本設定情報設定（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetControllerBasicSettingRemoteHandler SetControllerBasicSettingRemote;

        /// <summary>
        /// 制御基本設定情報設定
        /// </summary>
        public int SetControllerBasicSetting(ControllerBasicSettingModel controllerBasicModel)
        {
            // Write side of GetControllerBasicSetting. A value set here is seen by a later get
            // only if the handlers on both events use the same store.
            return this.SetControllerBasicSettingRemote(controllerBasicModel);
        }
        #endregion

        #region GetDewarpControlInfoForCameraID
        /// <summary>
        /// 指定カメラ歪み補正制御情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetDewarpControlInfoForCameraIDRemoteHandler(out DewarpControlInfoModel dewarpControlInfoModel, int cameraId);

        /// <summary>
        /// 指定カメラ歪み補正制御情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetDewarpControlInfoForCameraIDRemoteHandler GetDewarpControlInfoForCameraIDRemote;

        /// <summary>
        /// 指定カメラ歪み補正制御情報取得
        /// </summary>
        public int GetDewarpControlInfoForCameraID(out DewarpControlInfoModel dewarpControlInfoModel, int cameraId)
        {
            // out obliges every handler to assign dewarpControlInfoModel, so on a normal return
            // the caller's variable is definitely assigned. Note that cameraId comes after the out
            // parameter in the argument list.
            return this.GetDewarpControlInfoForCameraIDRemote(out dewarpControlInfoModel, cameraId);
        }
        #endregion

        #region SetDewarpControlInfo
        /// <summary>
        /// 歪み補正制御情報登録（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetDewarpControlInfoRemoteHandler(DewarpControlInfoModel dewarpControlInfoModel);

        /// <summary>
        /// 歪み補正制御情報登録（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetDewarpControlInfoRemoteHandler SetDewarpControlInfoRemote;

        /// <summary>
        /// 歪み補正制御情報登録
        /// </summary>
        public int SetDewarpControlInfo(DewarpControlInfoModel dewarpControlInfoModel)
        {
            // Unlike the get, there is no cameraId parameter, so the handler can learn which
            // camera the entry concerns only from the model.
            return this.SetDewarpControlInfoRemote(dewarpControlInfoModel);
        }
        #endregion

        #region AllDeleteDewarpControlInfo
        /// <summary>
        /// 歪み補正制御情報削除（ASDBサービス側の処理）
        /// </summary>
        public delegate int AllDeleteDewarpControlInfoRemoteHandler();

        /// <summary>
        /// 歪み補正制御情報削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AllDeleteDewarpControlInfoRemoteHandler AllDeleteDewarpControlInfoRemote;

        /// <summary>
        /// 歪み補正制御情報削除
        /// </summary>
        public int AllDeleteDewarpControlInfo()
        {
            // There is no camera ID here as there is in GetDewarpControlInfoForCameraID, so this
            // call gives the handler nothing to limit the deletion to one camera.
            return this.AllDeleteDewarpControlInfoRemote();
        }
        #endregion
    }
}
