/*
 * Forwards each settings and administration request to a handler that the ASDB service side
 * attaches to a matching event, so this part of the class holds no logic of its own. Each public
 * method invokes its Remote event synchronously and hands back what the handler produces: its
 * return value, any values written through ref parameters, or its exception. The event fields are
 * the only state these members share, and no method checks or changes its arguments before passing
 * them on. A handler must be subscribed before the matching method is called, because invoking an
 * event with no subscribers raises NullReferenceException. The two GetCategorySetting overloads
 * are told apart by their parameter lists and go to separate events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region GetStatus
        /// <summary>
        /// ASM状態を取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetStatusRemoteHandler();

        /// <summary>
        /// ASM状態を取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetStatusRemoteHandler GetStatusRemote;

        /// <summary>
        /// ASM状態を取得
        /// </summary>
        public int GetStatus()
        {
            // The status code is whatever the subscribed handler returns. With two handlers
            // attached, say one returning 0 and then one returning 1, the caller receives 1,
            // because a multicast delegate yields only its last handler's result.
            return this.GetStatusRemote();
        }
        #endregion

        #region GetSystemInfo
        /// <summary>
        /// ASM情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate bool GetSystemInfoRemoteHandler(ref Logic.DataModel.SettingDataModel.BasicSettingModel _mBasicInfo);

        /// <summary>
        /// ASM情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetSystemInfoRemoteHandler GetSystemInfoRemote;

        /// <summary>
        /// ASM情報取得
        /// </summary>
        public bool GetSystemInfo(ref Logic.DataModel.SettingDataModel.BasicSettingModel _mBasicInfo)
        {
            // _mBasicInfo is passed by reference, so the handler may fill the caller's model or
            // swap in a new instance. The caller sees the ref value as the handler left it,
            // whatever the bool result.
            return this.GetSystemInfoRemote(ref _mBasicInfo);
        }
        #endregion

        #region LoadData
        /// <summary>
        /// ロード処理（ASDBサービス側の処理）
        /// </summary>
        public delegate bool LoadDataRemoteHandler(string userId, ref Lorvolin.Bus.Asx.FW.Account.AccountDataSet _account);

        /// <summary>
        /// ロード処理（ASDBサービス側で購読するイベント）
        /// </summary>
        public event LoadDataRemoteHandler LoadDataRemote;

        /// <summary>
        /// ロード処理
        /// </summary>
        public bool LoadData(string userId, ref Lorvolin.Bus.Asx.FW.Account.AccountDataSet _account)
        {
            // userId goes to the handler unchanged, with no null or empty check here. The account
            // data set comes back through the ref parameter, so a handler can replace the caller's
            // instance as well as fill it.
            return this.LoadDataRemote(userId, ref _account);
        }
        #endregion

        #region ASMServiceManagerReboot
        /// <summary>
        /// ASM再起動を要求する。（ASDBサービス側の処理）
        /// </summary>
        public delegate int ASMServiceManagerRebootRemoteHandler();

        /// <summary>
        /// ASM再起動を要求する。（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ASMServiceManagerRebootRemoteHandler ASMServiceManagerRebootRemote;

        /// <summary>
        /// ASM再起動を要求する。
        /// </summary>
        public int ASMServiceManagerReboot()
        {
            // Only relays the request and returns the handler's int code. Nothing here waits for
            // or observes a restart, so any effect of the reboot depends entirely on the
            // subscribed handler.
            return this.ASMServiceManagerRebootRemote();
        }
        #endregion

        #region OnStopRequest
        /// <summary>
        /// ASM停止要求（ASDBサービス側の処理）
        /// </summary>
        public delegate void OnStopRequestRemoteHandler();

        /// <summary>
        /// ASM停止要求（ASDBサービス側で購読するイベント）
        /// </summary>
        public event OnStopRequestRemoteHandler OnStopRequestRemote;

        /// <summary>
        /// ASM停止要求
        /// </summary>
        public void OnStopRequest()
        {
            // The handler returns nothing, so the caller learns of a failure only through an
            // exception thrown by the handler, which propagates out of this call uncaught.
            this.OnStopRequestRemote();
        }
        #endregion

        #region ReportTypeLoad
        /// <summary>
        /// レポートデータロード（ASDBサービス側の処理）
        /// </summary>
        public delegate void ReportTypeLoadRemoteHandler();

        /// <summary>
        /// レポートデータロード（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ReportTypeLoadRemoteHandler ReportTypeLoadRemote;

        /// <summary>
        /// レポートデータロード
        /// </summary>
        public void ReportTypeLoad()
        {
            // Triggers the handler with no arguments and no result. If several handlers are
            // subscribed, they run one after another in subscription order on the calling thread,
            // and an exception in one stops the rest.
            this.ReportTypeLoadRemote();
        }
        #endregion

        #region GetAdminUserInfo
        /// <summary>
        /// Admin ユーザ取得（取得失敗はExceptionを投げる）（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetAdminUserInfoRemoteHandler(ref Logic.DataModel.SettingDataModel.AdminUserSettingModel adminUserInfo);

        /// <summary>
        /// Admin ユーザ取得（取得失敗はExceptionを投げる）（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAdminUserInfoRemoteHandler GetAdminUserInfoRemote;

        /// <summary>
        /// Admin ユーザ取得（取得失敗はExceptionを投げる）
        /// </summary>
        public void GetAdminUserInfo(ref Logic.DataModel.SettingDataModel.AdminUserSettingModel adminUserInfo)
        {
            // No try/catch surrounds the invocation, so an exception thrown by the handler reaches
            // the caller unchanged. adminUserInfo then holds whatever the handler had assigned
            // before throwing, if anything.
            this.GetAdminUserInfoRemote(ref adminUserInfo);
        }
        #endregion

        #region UpdateAdminUserInfo
        /// <summary>
        /// Admin ユーザ情報更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateAdminUserInfoRemoteHandler(Logic.DataModel.SettingDataModel.AdminUserSettingModel adminUserInfo);

        /// <summary>
        /// Admin ユーザ情報更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateAdminUserInfoRemoteHandler UpdateAdminUserInfoRemote;

        /// <summary>
        /// Admin ユーザ情報更新
        /// </summary>
        public int UpdateAdminUserInfo(Logic.DataModel.SettingDataModel.AdminUserSettingModel adminUserInfo)
        {
            // The model is not passed by ref, so the handler cannot replace the caller's variable;
            // it can only act on the object it refers to. The int result is the handler's.
            return this.UpdateAdminUserInfoRemote(adminUserInfo);
        }
        #endregion

        #region GetADSetting
        /// <summary>
        /// AD連携設定取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetADSettingRemoteHandler(ref DataModel.SettingDataModel.ADConnectModel adConnect);

        /// <summary>
        /// AD連携設定取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetADSettingRemoteHandler GetADSettingRemote;

        /// <summary>
        /// AD連携設定取得
        /// </summary>
        public int GetADSetting(ref DataModel.SettingDataModel.ADConnectModel adConnect)
        {
            // Unlike SetADSetting, the model here is a ref parameter, so the handler supplies the
            // settings by filling or replacing adConnect. The int result is the handler's status
            // code.
            return this.GetADSettingRemote(ref adConnect);
        }
        #endregion

        #region SetADSetting
        /// <summary>
        /// AD連携設定設定（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetADSettingRemoteHandler(Logic.DataModel.SettingDataModel.ADConnectModel adConnect);

        /// <summary>
        /// AD連携設定設定（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetADSettingRemoteHandler SetADSettingRemote;

        /// <summary>
        /// AD連携設定設定
        /// </summary>
        public int SetADSetting(Logic.DataModel.SettingDataModel.ADConnectModel adConnect)
        {
            // Counterpart of GetADSetting: the settings go in by value and only the handler's int
            // code comes back. A caller that wants to see the stored values must read them again
            // with GetADSetting.
            return this.SetADSettingRemote(adConnect);
        }
        #endregion

        #region CheckActiveDirectoryEnable
        /// <summary>
        /// AD連携有無確認（ASDBサービス側の処理）
        /// </summary>
        public delegate bool CheckActiveDirectoryEnableRemoteHandler();

        /// <summary>
        /// AD連携有無確認（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckActiveDirectoryEnableRemoteHandler CheckActiveDirectoryEnableRemote;

        /// <summary>
        /// AD連携有無確認
        /// </summary>
        public bool CheckActiveDirectoryEnable()
        {
            // Returns the handler's bool as it is. Nothing is cached, so every call invokes the
            // handler again and reflects whatever it reports at that moment.
            return this.CheckActiveDirectoryEnableRemote();
        }
        #endregion

        #region GetAlarmLinkageSetting
        /// <summary>
        /// 情報コードグループ取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAlarmLinkageSettingRemoteHandler(ref Collection<Logic.DataModel.SettingDataModel.AlarmLinkageModel> groupData);

        /// <summary>
        /// 情報コードグループ取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAlarmLinkageSettingRemoteHandler GetAlarmLinkageSettingRemote;

        /// <summary>
        /// 情報コードグループ取得
        /// </summary>
        public int GetAlarmLinkageSetting(ref Collection<Logic.DataModel.SettingDataModel.AlarmLinkageModel> groupData)
        {
            // With more than one handler, each receives the collection reference left by the one
            // before. A later handler therefore sees, and may replace, the groups an earlier one
            // produced.
            return this.GetAlarmLinkageSettingRemote(ref groupData);
        }
        #endregion

        #region AddAlarmLinkageSetting
        /// <summary>
        /// 情報コードグループ設定追加（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddAlarmLinkageSettingRemoteHandler(Logic.DataModel.SettingDataModel.AlarmLinkageModel groupData, ref int duplicationID);

        /// <summary>
        /// 情報コードグループ設定追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddAlarmLinkageSettingRemoteHandler AddAlarmLinkageSettingRemote;

        /// <summary>
        /// 情報コードグループ設定追加
        /// </summary>
        public int AddAlarmLinkageSetting(Logic.DataModel.SettingDataModel.AlarmLinkageModel groupData, ref int duplicationID)
        {
            // duplicationID is a ref int, so the handler can report an id back alongside the int
            // result. The handler starts from whatever value the caller passes in.
            return this.AddAlarmLinkageSettingRemote(groupData, ref duplicationID);
        }
        #endregion

        #region UpdateAlarmLinkageSetting
        /// <summary>
        /// 情報コードグループ設定更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateAlarmLinkageSettingRemoteHandler(Logic.DataModel.SettingDataModel.AlarmLinkageModel groupData, ref int duplicationID);

        /// <summary>
        /// 情報コードグループ設定更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateAlarmLinkageSettingRemoteHandler UpdateAlarmLinkageSettingRemote;

        /// <summary>
        /// 情報コードグループ設定更新
        /// </summary>
        public int UpdateAlarmLinkageSetting(Logic.DataModel.SettingDataModel.AlarmLinkageModel groupData, ref int duplicationID)
        {
            // Has the same signature as AddAlarmLinkageSetting but routes to its own event. Add
            // and update requests therefore reach separate handlers even though they carry the
            // same arguments.
            return this.UpdateAlarmLinkageSettingRemote(groupData, ref duplicationID);
        }
        #endregion

        #region DeleteAlarmLinkageSetting
        /// <summary>
        /// 情報コードグループ設定削除（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteAlarmLinkageSettingRemoteHandler(Collection<int> cameraGroupSeq);

        /// <summary>
        /// 情報コードグループ設定削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteAlarmLinkageSettingRemoteHandler DeleteAlarmLinkageSettingRemote;

        /// <summary>
        /// 情報コードグループ設定削除
        /// </summary>
        public void DeleteAlarmLinkageSetting(Collection<int> cameraGroupSeq)
        {
            // The sequence numbers in cameraGroupSeq are passed on and nothing is returned, so the
            // caller gets no count or status back. An empty or null collection is handed on
            // unchanged.
            this.DeleteAlarmLinkageSettingRemote(cameraGroupSeq);
        }
        #endregion

        #region UpdateLiveMonitorMax
        /// <summary>
        /// ライブモニタ最大数更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateLiveMonitorMaxRemoteHandler(int liveMonitorMax);

        /// <summary>
        /// ライブモニタ最大数更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateLiveMonitorMaxRemoteHandler UpdateLiveMonitorMaxRemote;

        /// <summary>
        /// ライブモニタ最大数更新
        /// </summary>
        public int UpdateLiveMonitorMax(int liveMonitorMax)
        {
            // liveMonitorMax is forwarded without a range check, so zero or negative values reach
            // the handler. Only the handler decides whether to accept them and what int to return.
            return this.UpdateLiveMonitorMaxRemote(liveMonitorMax);
        }
        #endregion

        #region UpdateOpeMonitorMax
        /// <summary>
        /// 操作監視最大数更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateOpeMonitorMaxRemoteHandler(int opeMonitorMax);

        /// <summary>
        /// 操作監視最大数更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateOpeMonitorMaxRemoteHandler UpdateOpeMonitorMaxRemote;

        /// <summary>
        /// 操作監視最大数更新
        /// </summary>
        public int UpdateOpeMonitorMax(int opeMonitorMax)
        {
            // Mirrors UpdateLiveMonitorMax through a separate event. The int argument is passed on
            // as given, and the result is the handler's.
            return this.UpdateOpeMonitorMaxRemote(opeMonitorMax);
        }
        #endregion

        #region UpdateCapabilityToFishEye
        /// <summary>
        /// カメラ能力を魚眼にする（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateCapabilityToFishEyeRemoteHandler();

        /// <summary>
        /// カメラ能力を魚眼にする（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateCapabilityToFishEyeRemoteHandler UpdateCapabilityToFishEyeRemote;

        /// <summary>
        /// カメラ能力を魚眼にする
        /// </summary>
        public int UpdateCapabilityToFishEye()
        {
            // Takes no camera argument, so the handler alone decides which records change. The
            // caller receives only its int result.
            return this.UpdateCapabilityToFishEyeRemote();
        }
        #endregion

        #region DeleteCroppingInfoAndResolutionInfo
        /// <summary>
        /// 切り出し情報/解像度情報を削除する（ASDBサービス側の処理）
        /// </summary>
        public delegate int DeleteCroppingInfoAndResolutionInfoRemoteHandler();

        /// <summary>
        /// 切り出し情報/解像度情報を削除する（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteCroppingInfoAndResolutionInfoRemoteHandler DeleteCroppingInfoAndResolutionInfoRemote;

        /// <summary>
        /// 切り出し情報/解像度情報を削除する
        /// </summary>
        public int DeleteCroppingInfoAndResolutionInfo()
        {
            // Parameterless like UpdateCapabilityToFishEye. Both kinds of information named by the
            // method are handled by a single event invocation, and its int result is returned.
            return this.DeleteCroppingInfoAndResolutionInfoRemote();
        }
        #endregion

        #region GetCategorySetting
        /// <summary>
        /// CATEGORY情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCategorySettingRemoteHandler(ref SortedList<int, string> CategoryList);

        /// <summary>
        /// CATEGORY情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCategorySettingRemoteHandler GetCategorySettingRemote;

        /// <summary>
        /// CATEGORY情報取得
        /// </summary>
        public int GetCategorySetting(ref SortedList<int, string> CategoryList)
        {
            // This overload fills only the id-to-name list. A SortedList keeps its entries ordered
            // by int key, so a caller enumerating CategoryList sees ascending ids whatever order
            // the handler added them in.
            return this.GetCategorySettingRemote(ref CategoryList);
        }
        #endregion

        #region GetCategorySetting
        /// <summary>
        /// CATEGORY情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCategorySetting2RemoteHandler(ref SortedList<int, string> CategoryList, ref SortedList<int, int[]> ColorList);

        /// <summary>
        /// CATEGORY情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCategorySetting2RemoteHandler GetCategorySetting2Remote;

        /// <summary>
        /// CATEGORY情報取得
        /// </summary>
        public int GetCategorySetting(ref SortedList<int, string> CategoryList, ref SortedList<int, int[]> ColorList)
        {
            // Overload resolution picks this version when a colour list is also passed. It routes
            // to GetCategorySetting2Remote rather than GetCategorySettingRemote, so the two
            // overloads need separate subscriptions; ColorList pairs each int key with an int
            // array.
            return this.GetCategorySetting2Remote(ref CategoryList, ref ColorList);
        }
        #endregion

        #region AddCategoryLinkage
        /// <summary>
        /// カテゴリ設定を追加（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddCategoryLinkageRemoteHandler(string categoryName, int r, int g, int b);

        /// <summary>
        /// カテゴリ設定を追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddCategoryLinkageRemoteHandler AddCategoryLinkageRemote;

        /// <summary>
        /// カテゴリ設定を追加
        /// </summary>
        public int AddCategoryLinkage(string categoryName, int r, int g, int b)
        {
            // The colour is passed as three separate ints, r, g and b, with no range check here,
            // so any int values reach the handler as given. The handler's int result is returned.
            return this.AddCategoryLinkageRemote(categoryName, r, g, b);
        }
        #endregion

        #region UpdateCategoryLinkage
        /// <summary>
        /// カテゴリ設定を更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateCategoryLinkageRemoteHandler(int categoryID, string categoryName, int r, int g, int b);

        /// <summary>
        /// カテゴリ設定を更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateCategoryLinkageRemoteHandler UpdateCategoryLinkageRemote;

        /// <summary>
        /// カテゴリ設定を更新
        /// </summary>
        public int UpdateCategoryLinkage(int categoryID, string categoryName, int r, int g, int b)
        {
            // Carries the same name and colour fields as AddCategoryLinkage, with categoryID in
            // front. The id and the colour components are all forwarded unchecked, and the
            // handler's int is returned.
            return this.UpdateCategoryLinkageRemote(categoryID, categoryName, r, g, b);
        }
        #endregion

        #region DeleteCategorySetting
        /// <summary>
        /// CATEGORY設定削除（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteCategorySettingRemoteHandler(Collection<int> cameraGroupSeq);

        /// <summary>
        /// CATEGORY設定削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteCategorySettingRemoteHandler DeleteCategorySettingRemote;

        /// <summary>
        /// CATEGORY設定削除
        /// </summary>
        public void DeleteCategorySetting(Collection<int> cameraGroupSeq)
        {
            // Takes a Collection<int> just as DeleteAlarmLinkageSetting does but raises
            // DeleteCategorySettingRemote. The two deletions are kept apart only by the event they
            // go to.
            this.DeleteCategorySettingRemote(cameraGroupSeq);
        }
        #endregion

        #region GetCalSetting
        /// <summary>
        /// CAL接続設定取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetCalSettingRemoteHandler(ref List<Logic.DataModel.SettingDataModel.CalServerSettingModel> calList);

        /// <summary>
        /// CAL接続設定取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetCalSettingRemoteHandler GetCalSettingRemote;

        /// <summary>
        /// CAL接続設定取得
        /// </summary>
        public int GetCalSetting(ref List<Logic.DataModel.SettingDataModel.CalServerSettingModel> calList)
        {
            // Uses List rather than Collection for the CAL entries. Passing the list by ref lets
            // the handler assign a new list, which the caller's variable then holds after the
            // call.
            return this.GetCalSettingRemote(ref calList);
        }
        #endregion

        #region SetCalSetting
        /// <summary>
        /// CAL接続設定を更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetCalSettingRemoteHandler(List<Logic.DataModel.SettingDataModel.CalServerSettingModel> calList);

        /// <summary>
        /// CAL接続設定を更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetCalSettingRemoteHandler SetCalSettingRemote;

        /// <summary>
        /// CAL接続設定を更新
        /// </summary>
        public int SetCalSetting(List<Logic.DataModel.SettingDataModel.CalServerSettingModel> calList)
        {
            // The list is handed over as a whole, and the handler's int result is returned. This
            // method adds no comparison with the stored settings.
            return this.SetCalSettingRemote(calList);
        }
        #endregion

        #region DeleteCalSetting
        /// <summary>
        /// CAL接続設定を削除（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteCalSettingRemoteHandler(List<Logic.DataModel.SettingDataModel.CalServerSettingModel> calList);

        /// <summary>
        /// CAL接続設定を削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteCalSettingRemoteHandler DeleteCalSettingRemote;

        /// <summary>
        /// CAL接続設定を削除
        /// </summary>
        public void DeleteCalSetting(List<Logic.DataModel.SettingDataModel.CalServerSettingModel> calList)
        {
            // Receives the same List type as SetCalSetting, so a caller can pass the list it
            // already holds. No result comes back, and exceptions from the handler propagate to
            // the caller.
            this.DeleteCalSettingRemote(calList);
        }
        #endregion

        #region GetControllerGroup
        /// <summary>
        /// コントローラーグループデータ取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetControllerGroupRemoteHandler(ref Collection<DataModel.SettingDataModel.ControllerGroupNumberSettingModel> colControllerGroupSettingModel);

        /// <summary>
        /// コントローラーグループデータ取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetControllerGroupRemoteHandler GetControllerGroupRemote;

        /// <summary>
        /// コントローラーグループデータ取得
        /// </summary>
        public int GetControllerGroup(ref Collection<DataModel.SettingDataModel.ControllerGroupNumberSettingModel> colControllerGroupSettingModel)
        {
            // One of three parallel getters, with GetControllerSequence and GetControllerCamera.
            // Each takes its own model collection by ref and routes to its own event, so all three
            // handlers must be attached for the full set to be readable.
            return this.GetControllerGroupRemote(ref colControllerGroupSettingModel);
        }
        #endregion

        #region GetControllerSequence
        /// <summary>
        /// コントローラーシーケンスデータ取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetControllerSequenceRemoteHandler(ref Collection<DataModel.SettingDataModel.ControllerSequenceNumberSettingModel> colControllerSequenceSettingModel);

        /// <summary>
        /// コントローラーシーケンスデータ取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetControllerSequenceRemoteHandler GetControllerSequenceRemote;

        /// <summary>
        /// コントローラーシーケンスデータ取得
        /// </summary>
        public int GetControllerSequence(ref Collection<DataModel.SettingDataModel.ControllerSequenceNumberSettingModel> colControllerSequenceSettingModel)
        {
            // Behaves like GetControllerGroup but for sequence models: the handler fills or
            // replaces the referenced collection, and its int result is returned.
            return this.GetControllerSequenceRemote(ref colControllerSequenceSettingModel);
        }
        #endregion

        #region GetControllerCamera
        /// <summary>
        /// コントローラーカメラデータ取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetControllerCameraRemoteHandler(ref Collection<DataModel.SettingDataModel.ControllerCameraNumberSettingModel> colControllerCameraSettingModel);

        /// <summary>
        /// コントローラーカメラデータ取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetControllerCameraRemoteHandler GetControllerCameraRemote;

        /// <summary>
        /// コントローラーカメラデータ取得
        /// </summary>
        public int GetControllerCamera(ref Collection<DataModel.SettingDataModel.ControllerCameraNumberSettingModel> colControllerCameraSettingModel)
        {
            // Camera models are read the same way as group and sequence models, through the ref
            // collection and the handler's int result.
            return this.GetControllerCameraRemote(ref colControllerCameraSettingModel);
        }
        #endregion

        #region UpdateControllerGroup
        /// <summary>
        /// コントローラーグループデータ変更（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateControllerGroupRemoteHandler(Collection<DataModel.SettingDataModel.ControllerGroupNumberSettingModel> colControllerGroupSettingModel);

        /// <summary>
        /// コントローラーグループデータ変更（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateControllerGroupRemoteHandler UpdateControllerGroupRemote;

        /// <summary>
        /// コントローラーグループデータ変更
        /// </summary>
        public int UpdateControllerGroup(Collection<DataModel.SettingDataModel.ControllerGroupNumberSettingModel> colControllerGroupSettingModel)
        {
            // Takes by value the same collection type that GetControllerGroup fills, so a caller
            // can read, edit and pass the collection back. The handler's int result is returned.
            return this.UpdateControllerGroupRemote(colControllerGroupSettingModel);
        }
        #endregion

        #region UpdateControllerSequence
        /// <summary>
        /// コントローラーシーケンスデータ変更（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateControllerSequenceRemoteHandler(Collection<DataModel.SettingDataModel.ControllerSequenceNumberSettingModel> colControllerSequenceSettingModel);

        /// <summary>
        /// コントローラーシーケンスデータ変更（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateControllerSequenceRemoteHandler UpdateControllerSequenceRemote;

        /// <summary>
        /// コントローラーシーケンスデータ変更
        /// </summary>
        public int UpdateControllerSequence(Collection<DataModel.SettingDataModel.ControllerSequenceNumberSettingModel> colControllerSequenceSettingModel)
        {
            // Pairs with GetControllerSequence as UpdateControllerGroup pairs with
            // GetControllerGroup. The collection is forwarded as given, and a null or empty
            // collection is passed on unchecked.
            return this.UpdateControllerSequenceRemote(colControllerSequenceSettingModel);
        }
        #endregion
    }
}
