/*
 * Relays camera group usage checks, group and individual group settings, hierarchy registration,
 * layout, level, mail server, mail address, map, map image and monitor settings calls to the ASDB
 * service's handlers, one event per operation. Each public method invokes its event once with its
 * own arguments and returns the handler's result, or returns nothing for the void ones. For those
 * void operations, the caller learns of failure only through an exception the handler throws.
 * Every event needs a subscriber before its method runs, because invoking an event with no
 * subscriber throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper.GroupMailMapSettings の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region ConfirmAlarmLinkageUsage
        /// <summary>
        /// アラーム連動設定で使用中のカメラグループシーケンス番号を問い合わせる（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmAlarmLinkageUsageRemoteHandler(Collection<int> cameraGroupSeq);

        /// <summary>
        /// アラーム連動設定で使用中のカメラグループシーケンス番号を問い合わせる（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmAlarmLinkageUsageRemoteHandler ConfirmAlarmLinkageUsageRemote;

        /// <summary>
        /// アラーム連動設定で使用中のカメラグループシーケンス番号を問い合わせる
        /// </summary>
        public int ConfirmAlarmLinkageUsage(Collection<int> cameraGroupSeq)
        {
            // The collection is passed by value, so the handler cannot swap it for another
            // instance. The returned int is the only result this method produces.
            return this.ConfirmAlarmLinkageUsageRemote(cameraGroupSeq);
        }
        #endregion

        #region ConfirmSystemSettingASE202Usage
        /// <summary>
        /// ASE202_ユーザ・グループ単位設定で使用中のカメラグループシーケンス番号を問い合わせる（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmSystemSettingASE202UsageRemoteHandler(Collection<int> cameraGroupSeq);

        /// <summary>
        /// ASE202_ユーザ・グループ単位設定で使用中のカメラグループシーケンス番号を問い合わせる（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmSystemSettingASE202UsageRemoteHandler ConfirmSystemSettingASE202UsageRemote;

        /// <summary>
        /// ASE202_ユーザ・グループ単位設定で使用中のカメラグループシーケンス番号を問い合わせる
        /// </summary>
        public int ConfirmSystemSettingASE202Usage(Collection<int> cameraGroupSeq)
        {
            // Same shape as ConfirmAlarmLinkageUsage but served by its own event, so each usage
            // check can be answered by a separate handler.
            return this.ConfirmSystemSettingASE202UsageRemote(cameraGroupSeq);
        }
        #endregion

        #region DeleteGroupSetting
        /// <summary>
        /// ユーザ・グループ単位設定(グループ単位設定)情報の削除（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteGroupSettingRemoteHandler(Collection<int> cameraGroupSeq);

        /// <summary>
        /// ユーザ・グループ単位設定(グループ単位設定)情報の削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteGroupSettingRemoteHandler DeleteGroupSettingRemote;

        /// <summary>
        /// ユーザ・グループ単位設定(グループ単位設定)情報の削除
        /// </summary>
        public void DeleteGroupSetting(Collection<int> cameraGroupSeq)
        {
            // Returns nothing. Nothing here requires ConfirmAlarmLinkageUsage or
            // ConfirmSystemSettingASE202Usage to be called first, so any check before deleting has
            // to be made by the caller.
            this.DeleteGroupSettingRemote(cameraGroupSeq);
        }
        #endregion

        #region AddIndividualGroupSetting
        /// <summary>
        /// グループ単位設定情報の新規追加（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddIndividualGroupSettingRemoteHandler(IndividualGroupSettingModel groupData);

        /// <summary>
        /// グループ単位設定情報の新規追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddIndividualGroupSettingRemoteHandler AddIndividualGroupSettingRemote;

        /// <summary>
        /// グループ単位設定情報の新規追加
        /// </summary>
        public int AddIndividualGroupSetting(IndividualGroupSettingModel groupData)
        {
            // The model is handed over unchanged, and the handler's int is returned without
            // interpretation.
            return this.AddIndividualGroupSettingRemote(groupData);
        }
        #endregion

        #region UpdateIndividualGroupSetting
        /// <summary>
        /// グループ単位設定情報の更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateIndividualGroupSettingRemoteHandler(IndividualGroupSettingModel groupData);

        /// <summary>
        /// グループ単位設定情報の更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateIndividualGroupSettingRemoteHandler UpdateIndividualGroupSettingRemote;

        /// <summary>
        /// グループ単位設定情報の更新
        /// </summary>
        public int UpdateIndividualGroupSetting(IndividualGroupSettingModel groupData)
        {
            // Same model type and signature as the add above but wired to a separate event, so
            // adding and updating can be served by different handlers.
            return this.UpdateIndividualGroupSettingRemote(groupData);
        }
        #endregion

        #region UpdateIndividualGroupSettingOfListOfOrder
        /// <summary>
        /// カメラグループ情報のオーダを含む一部情報を更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateIndividualGroupSettingOfListOfOrderRemoteHandler(List<IndividualGroupSettingModel> groupsData);

        /// <summary>
        /// カメラグループ情報のオーダを含む一部情報を更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateIndividualGroupSettingOfListOfOrderRemoteHandler UpdateIndividualGroupSettingOfListOfOrderRemote;

        /// <summary>
        /// カメラグループ情報のオーダを含む一部情報を更新
        /// </summary>
        public int UpdateIndividualGroupSettingOfListOfOrder(List<IndividualGroupSettingModel> groupsData)
        {
            // Sends a list of models in one call rather than one per group. The list is not ref,
            // so changes the handler makes to it cannot replace the caller's reference.
            return this.UpdateIndividualGroupSettingOfListOfOrderRemote(groupsData);
        }
        #endregion

        #region DeleteIndividualGroupSetting
        /// <summary>
        /// グループ単位情報の削除（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteIndividualGroupSettingRemoteHandler(Collection<int> individualGroupSeqCol);

        /// <summary>
        /// グループ単位情報の削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteIndividualGroupSettingRemoteHandler DeleteIndividualGroupSettingRemote;

        /// <summary>
        /// グループ単位情報の削除
        /// </summary>
        public void DeleteIndividualGroupSetting(Collection<int> individualGroupSeqCol)
        {
            // Keyed by individual group sequence numbers, unlike DeleteGroupSetting, which takes
            // camera group sequences. It is also void, so no status comes back.
            this.DeleteIndividualGroupSettingRemote(individualGroupSeqCol);
        }
        #endregion

        #region GetIndividualGroupListForUserSeq
        /// <summary>
        /// 単独ユーザのグループ単位リストの取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetIndividualGroupListForUserSeqRemoteHandler(int userSeq, ref Collection<IndividualGroupModel> individualGroup);

        /// <summary>
        /// 単独ユーザのグループ単位リストの取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetIndividualGroupListForUserSeqRemoteHandler GetIndividualGroupListForUserSeqRemote;

        /// <summary>
        /// 単独ユーザのグループ単位リストの取得
        /// </summary>
        public int GetIndividualGroupListForUserSeq(int userSeq, ref Collection<IndividualGroupModel> individualGroup)
        {
            // userSeq selects the user, and the group list comes back by ref, possibly as a new
            // Collection the handler created.
            return this.GetIndividualGroupListForUserSeqRemote(userSeq, ref individualGroup);
        }
        #endregion

        #region SetGroupHierarchyInfo
        /// <summary>
        /// 階層情報をDBに登録する処理（カメラグループ）（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetGroupHierarchyInfoRemoteHandler(List<HierarchySettingModel> hierarchySetting, List<HierarchyGroupModel> hierarchyGroup);

        /// <summary>
        /// 階層情報をDBに登録する処理（カメラグループ）（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetGroupHierarchyInfoRemoteHandler SetGroupHierarchyInfoRemote;

        /// <summary>
        /// 階層情報をDBに登録する処理（カメラグループ）
        /// </summary>
        public int SetGroupHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchyGroupModel> hierarchyGroup)
        {
            // Writing counterpart of GetGroupHierarchyInfo, without a targetID. Both lists go to
            // the handler together in one call, and one int reports on both.
            return this.SetGroupHierarchyInfoRemote(hierarchySetting, hierarchyGroup);
        }
        #endregion

        #region SetHierarchyInfo
        /// <summary>
        /// 階層情報をDBに登録する処理（カメラ）（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetHierarchyInfoRemoteHandler(List<HierarchySettingModel> hierarchySetting, List<HierarchyCameraModel> hierarchyCamera);

        /// <summary>
        /// 階層情報をDBに登録する処理（カメラ）（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetHierarchyInfoRemoteHandler SetHierarchyInfoRemote;

        /// <summary>
        /// 階層情報をDBに登録する処理（カメラ）
        /// </summary>
        public int SetHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchyCameraModel> hierarchyCamera)
        {
            // Writing counterpart of GetHierarchyInfo. Camera entries travel alongside the
            // settings list, and neither list is ref.
            return this.SetHierarchyInfoRemote(hierarchySetting, hierarchyCamera);
        }
        #endregion

        #region GetLayoutSetting
        /// <summary>
        /// レイアウト設定情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetLayoutSettingRemoteHandler(ref List<LayoutSettingModel> layoutSettingModel);

        /// <summary>
        /// レイアウト設定情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetLayoutSettingRemoteHandler GetLayoutSettingRemote;

        /// <summary>
        /// レイアウト設定情報の取得
        /// </summary>
        public void GetLayoutSetting(ref List<LayoutSettingModel> layoutSettingModel)
        {
            // Void, so the ref list is the only output. A caller cannot tell an empty result from
            // a failure except by an exception.
            this.GetLayoutSettingRemote(ref layoutSettingModel);
        }
        #endregion

        #region UpdateLayoutSetting
        /// <summary>
        /// レイアウト設定情報の更新（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateLayoutSettingRemoteHandler(List<LayoutSettingModel> layoutSettingModel);

        /// <summary>
        /// レイアウト設定情報の更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateLayoutSettingRemoteHandler UpdateLayoutSettingRemote;

        /// <summary>
        /// レイアウト設定情報の更新
        /// </summary>
        public void UpdateLayoutSetting(List<LayoutSettingModel> layoutSettingModel)
        {
            // Returns nothing even though it writes data; success or failure is visible only
            // through an exception from the handler.
            this.UpdateLayoutSettingRemote(layoutSettingModel);
        }
        #endregion

        #region GetLevelSetting
        /// <summary>
        /// レベル設定情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetLevelSettingRemoteHandler(ref Dictionary<int, LevelSettingModel> levelDateDictionary);

        /// <summary>
        /// レベル設定情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetLevelSettingRemoteHandler GetLevelSettingRemote;

        /// <summary>
        /// レベル設定情報の取得
        /// </summary>
        public int GetLevelSetting(ref Dictionary<int, LevelSettingModel> levelDateDictionary)
        {
            // Unlike the layout getter, this returns an int code in addition to the ref
            // dictionary, which is keyed by int.
            return this.GetLevelSettingRemote(ref levelDateDictionary);
        }
        #endregion

        #region UpdateLevelSetting
        /// <summary>
        /// レベル設定情報の更新（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateLevelSettingRemoteHandler(Dictionary<int, LevelSettingModel> levelDateDictionary);

        /// <summary>
        /// レベル設定情報の更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateLevelSettingRemoteHandler UpdateLevelSettingRemote;

        /// <summary>
        /// レベル設定情報の更新
        /// </summary>
        public void UpdateLevelSetting(Dictionary<int, LevelSettingModel> levelDateDictionary)
        {
            // The getter above returns an int, but this update is void. Failures therefore surface
            // only as exceptions.
            this.UpdateLevelSettingRemote(levelDateDictionary);
        }
        #endregion

        #region GetMailServerSetting
        /// <summary>
        /// メール送信サーバ設定情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetMailServerSettingRemoteHandler(ref MailServerSettingModel info);

        /// <summary>
        /// メール送信サーバ設定情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetMailServerSettingRemoteHandler GetMailServerSettingRemote;

        /// <summary>
        /// メール送信サーバ設定情報の取得
        /// </summary>
        public int GetMailServerSetting(ref MailServerSettingModel info)
        {
            // The settings model is ref, so the handler may replace the caller's instance rather
            // than fill it in.
            return this.GetMailServerSettingRemote(ref info);
        }
        #endregion

        #region UpdateMailServerSetting
        /// <summary>
        /// メール送信サーバ設定情報の更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateMailServerSettingRemoteHandler(MailServerSettingModel info);

        /// <summary>
        /// メール送信サーバ設定情報の更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateMailServerSettingRemoteHandler UpdateMailServerSettingRemote;

        /// <summary>
        /// メール送信サーバ設定情報の更新
        /// </summary>
        public int UpdateMailServerSetting(MailServerSettingModel info)
        {
            // Passed by value, so the handler cannot rebind the caller's model variable. Its int
            // result is returned directly.
            return this.UpdateMailServerSettingRemote(info);
        }
        #endregion

        #region GetMailSetting
        /// <summary>
        /// メール設定情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetMailSettingRemoteHandler(ref Collection<MailSettingData> mailList);

        /// <summary>
        /// メール設定情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetMailSettingRemoteHandler GetMailSettingRemote;

        /// <summary>
        /// メール設定情報の取得
        /// </summary>
        public int GetMailSetting(ref Collection<MailSettingData> mailList)
        {
            // The whole mail list comes back through the ref Collection in one call. The int
            // return is the handler's code.
            return this.GetMailSettingRemote(ref mailList);
        }
        #endregion

        #region AddMailSetting
        /// <summary>
        /// メール設定情報への新規追加（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddMailSettingRemoteHandler(String name, String mailAddr);

        /// <summary>
        /// メール設定情報への新規追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddMailSettingRemoteHandler AddMailSettingRemote;

        /// <summary>
        /// メール設定情報への新規追加
        /// </summary>
        public int AddMailSetting(String name, String mailAddr)
        {
            // Both strings are forwarded without trimming, format checks or null checks. Empty or
            // null values reach the handler as given.
            return this.AddMailSettingRemote(name, mailAddr);
        }
        #endregion

        #region UpdateMailSetting
        /// <summary>
        /// メール設定情報への更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateMailSettingRemoteHandler(int id, String name, String mailAddr);

        /// <summary>
        /// メール設定情報への更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateMailSettingRemoteHandler UpdateMailSettingRemote;

        /// <summary>
        /// メール設定情報への更新
        /// </summary>
        public int UpdateMailSetting(int id, String name, String mailAddr)
        {
            // Same pair of strings as AddMailSetting plus the id of the entry to change. All three
            // arguments pass through unchecked.
            return this.UpdateMailSettingRemote(id, name, mailAddr);
        }
        #endregion

        #region DeleteMailSetting
        /// <summary>
        /// メール設定情報の削除（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteMailSettingRemoteHandler(Collection<int> idList);

        /// <summary>
        /// メール設定情報の削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteMailSettingRemoteHandler DeleteMailSettingRemote;

        /// <summary>
        /// メール設定情報の削除
        /// </summary>
        public void DeleteMailSetting(Collection<int> idList)
        {
            // Takes a collection of ids, so several entries can be removed in one call. It is
            // void, so there is no result to inspect.
            this.DeleteMailSettingRemote(idList);
        }
        #endregion

        #region GetMapSetting
        /// <summary>
        /// マップ情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetMapSettingRemoteHandler(ref Collection<MapSettingModel> mapData);

        /// <summary>
        /// マップ情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetMapSettingRemoteHandler GetMapSettingRemote;

        /// <summary>
        /// マップ情報の取得
        /// </summary>
        public int GetMapSetting(ref Collection<MapSettingModel> mapData)
        {
            // Returns every map entry through the ref collection in one call, without any filter
            // argument.
            return this.GetMapSettingRemote(ref mapData);
        }
        #endregion

        #region AddMapSetting
        /// <summary>
        /// マップ情報への新規追加（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddMapSettingRemoteHandler(MapSettingModel mapData);

        /// <summary>
        /// マップ情報への新規追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddMapSettingRemoteHandler AddMapSettingRemote;

        /// <summary>
        /// マップ情報への新規追加
        /// </summary>
        public int AddMapSetting(MapSettingModel mapData)
        {
            // Adds a single model per call, while UpdateMapSetting below takes a list.
            return this.AddMapSettingRemote(mapData);
        }
        #endregion

        #region GetMapImageSetting
        /// <summary>
        /// マップ情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetMapImageSettingRemoteHandler(int mapSeq, ref byte[] image);

        /// <summary>
        /// マップ情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetMapImageSettingRemoteHandler GetMapImageSettingRemote;

        /// <summary>
        /// マップ情報の取得
        /// </summary>
        public int GetMapImageSetting(int mapSeq, ref byte[] image)
        {
            // The image bytes come back through the ref array keyed by mapSeq. This method neither
            // reads nor checks their contents or length.
            return this.GetMapImageSettingRemote(mapSeq, ref image);
        }
        #endregion

        #region GetIconImageSetting
        /// <summary>
        /// アイコン情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetIconImageSettingRemoteHandler(int mapSeq, int arrangeSeq, ref byte[] image);

        /// <summary>
        /// アイコン情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetIconImageSettingRemoteHandler GetIconImageSettingRemote;

        /// <summary>
        /// アイコン情報の取得
        /// </summary>
        public int GetIconImageSetting(int mapSeq, int arrangeSeq, ref byte[] image)
        {
            // Addressed by the pair (mapSeq, arrangeSeq), so an icon is located within a map. The
            // bytes return by ref without inspection.
            return this.GetIconImageSettingRemote(mapSeq, arrangeSeq, ref image);
        }
        #endregion

        #region UpdateMapSetting
        /// <summary>
        /// マップ情報への更新（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateMapSettingRemoteHandler(List<MapSettingModel> mapData);

        /// <summary>
        /// マップ情報への更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateMapSettingRemoteHandler UpdateMapSettingRemote;

        /// <summary>
        /// マップ情報への更新
        /// </summary>
        public int UpdateMapSetting(List<MapSettingModel> mapData)
        {
            // Takes a list and returns the handler's int, while UpdateMapOrder, which takes the
            // same list type, is void.
            return this.UpdateMapSettingRemote(mapData);
        }
        #endregion

        #region ConfirmMapArangeUsage
        /// <summary>
        /// マップ情報で使用中のマップシーケンス番号を問い合わせる（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmMapArangeUsageRemoteHandler(Collection<int> mapSeq);

        /// <summary>
        /// マップ情報で使用中のマップシーケンス番号を問い合わせる（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmMapArangeUsageRemoteHandler ConfirmMapArangeUsageRemote;

        /// <summary>
        /// マップ情報で使用中のマップシーケンス番号を問い合わせる
        /// </summary>
        public int ConfirmMapArangeUsage(Collection<int> mapSeq)
        {
            // Checks a set of map sequence numbers in one call. The name is kept as spelled, since
            // the event name must match it exactly.
            return this.ConfirmMapArangeUsageRemote(mapSeq);
        }
        #endregion

        #region DeleteMapSetting
        /// <summary>
        /// マップ情報の削除（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteMapSettingRemoteHandler(Collection<int> mapSeq);

        /// <summary>
        /// マップ情報の削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteMapSettingRemoteHandler DeleteMapSettingRemote;

        /// <summary>
        /// マップ情報の削除
        /// </summary>
        public void DeleteMapSetting(Collection<int> mapSeq)
        {
            // Void, so nothing returned here shows whether any of the given sequences were
            // removed.
            this.DeleteMapSettingRemote(mapSeq);
        }
        #endregion

        #region UpdateMapOrder
        /// <summary>
        /// マップの並び順の更新処理（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateMapOrderRemoteHandler(List<MapSettingModel> mapData);

        /// <summary>
        /// マップの並び順の更新処理（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateMapOrderRemoteHandler UpdateMapOrderRemote;

        /// <summary>
        /// マップの並び順の更新処理
        /// </summary>
        public void UpdateMapOrder(List<MapSettingModel> mapData)
        {
            // Same List<MapSettingModel> as UpdateMapSetting but a different event and no return
            // value, so which method is called decides which handler runs.
            this.UpdateMapOrderRemote(mapData);
        }
        #endregion

        #region GetMaxMonitorSetting
        /// <summary>
        /// 最大化モニタ設定情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetMaxMonitorSettingRemoteHandler(ref MaxMonitorSettingModel maxMonitorSettingModel);

        /// <summary>
        /// 最大化モニタ設定情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetMaxMonitorSettingRemoteHandler GetMaxMonitorSettingRemote;

        /// <summary>
        /// 最大化モニタ設定情報の取得
        /// </summary>
        public void GetMaxMonitorSetting(ref MaxMonitorSettingModel maxMonitorSettingModel)
        {
            // The model is ref with no return code, so the handler's assignment to it is the whole
            // result.
            this.GetMaxMonitorSettingRemote(ref maxMonitorSettingModel);
        }
        #endregion

        #region UpdateMaxMonitorSetting
        /// <summary>
        /// 最大化モニタ設定情報の更新（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateMaxMonitorSettingRemoteHandler(MaxMonitorSettingModel maxMonitorSettingModel);

        /// <summary>
        /// 最大化モニタ設定情報の更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateMaxMonitorSettingRemoteHandler UpdateMaxMonitorSettingRemote;

        /// <summary>
        /// 最大化モニタ設定情報の更新
        /// </summary>
        public void UpdateMaxMonitorSetting(MaxMonitorSettingModel maxMonitorSettingModel)
        {
            // Passed by value and void, so the caller gets neither a replaced model nor a status
            // code.
            this.UpdateMaxMonitorSettingRemote(maxMonitorSettingModel);
        }
        #endregion

        #region UpdateMonitorUseFlg
        /// <summary>
        /// 最大化モニタ設定情報の更新（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateMonitorUseFlgRemoteHandler();

        /// <summary>
        /// 最大化モニタ設定情報の更新（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateMonitorUseFlgRemoteHandler UpdateMonitorUseFlgRemote;

        /// <summary>
        /// 最大化モニタ設定情報の更新
        /// </summary>
        public void UpdateMonitorUseFlg()
        {
            // Takes no arguments at all, so whatever the update acts on is decided entirely by the
            // handler.
            this.UpdateMonitorUseFlgRemote();
        }
        #endregion
    }
}
