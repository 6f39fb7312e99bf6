/*
 * Handles the settings messages of the ASDB service by forwarding each one to a settings helper
 * and passing that helper's status code or filled-in model back to the caller. The helpers cover
 * maps, monitor limits, network mic linkage, PC/MOR, sequences, login, hierarchy, system, user,
 * fisheye camera, playback, schedule, time sync and HDD settings. Every handler except the two
 * registry ones builds a new helper instance for each call, so no state is kept here between
 * messages. The state they share is the DBDataTable cache: after a write to the system setting,
 * mic linkage or user data, the handler reloads the matching cached table, and it must do so after
 * the write so that the cache reads back the new values. Most getters take ref parameters and pass
 * them to the helper as out, so the helper's value replaces whatever the caller passed in.
 */
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceProcess;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    public partial class ASDB : ServiceBase
    {
        #region Map関連

        #region Map情報削除(MSG_DELETEMAPSETTING)
        /// <summary>
        /// Map情報を削除
        /// </summary>
        /// <param name="mapSeq">管理SEQ</param>
        private void msg_DeleteMapSetting(Collection<int> mapSeq)
        {
            // The whole collection of management sequence numbers goes to MapSetting in one call.
            // This handler does no empty check and reloads no DBDataTable table after the delete.
            new MapSetting().DeleteMapSetting(mapSeq);
        }
        #endregion

        #region マップソートテーブル更新(MSG_UPDATEMAPORDER)
        /// <summary>
        /// マップソートテーブル更新
        /// </summary>
        /// <param name="mapData">Map情報</param>
        private void msg_UpdateMapOrder(List<MapSettingModel> mapData)
        {
            // The list is forwarded unchanged to MapSetting, which does the update. Unlike the
            // system setting handlers further down, no cache reload follows.
            new MapSetting().UpdateMapOrder(mapData);
        }
        #endregion

        #endregion

        #region モニタ設定

        #region モニタ設定取得(MSG_GETMAXMONITORSETTING)
        /// <summary>
        /// モニタ設定取得
        /// </summary>
        /// <param name="maxMonitorSettingModel">最大数モニタ設定</param>
        private void msg_GetMaxMonitorSetting(ref MaxMonitorSettingModel maxMonitorSettingModel)
        {
            // When the DBDataTable cache is loaded, the limits come from its cached system setting
            // row. Otherwise MaxMonitorSetting reads them directly.
            if (DBDataTable.Initialized)
            {
                // DB化
                SystemSettingModel systemSettingModel;
                // Only a return of 0 counts as success. On any other code nothing is copied, so
                // the caller's model keeps exactly the values it came in with, and this void
                // method reports no error.
                if (DBDataTable.GetSystemSetting(out systemSettingModel) == 0)
                {
                    // On this path the values are copied into the object the caller supplied
                    // instead of replacing it. So maxMonitorSettingModel must already refer to an
                    // instance, and any member not assigned here keeps whatever the caller set.
                    maxMonitorSettingModel.OpeMonitorMax = systemSettingModel.OpeMonitorMax;
                    maxMonitorSettingModel.LiveMonitorMax = systemSettingModel.LiveMonitorMax;
                    // The two models name these fields differently: Live1MonitorMax on the target
                    // is filled from LiveMonitor1Max on the cached row. The 2 and 3 limits on the
                    // next lines follow the same pattern.
                    maxMonitorSettingModel.Live1MonitorMax = systemSettingModel.LiveMonitor1Max;
                    maxMonitorSettingModel.Live2MonitorMax = systemSettingModel.LiveMonitor2Max;
                    maxMonitorSettingModel.Live3MonitorMax = systemSettingModel.LiveMonitor3Max;
                }
            }
            else
            {
                // Here the ref parameter is handed over as out, so the helper assigns a whole new
                // value to the caller's variable. The cached path, by contrast, only overwrites
                // five members.
                new MaxMonitorSetting().GetMaxMonitorSetting(out maxMonitorSettingModel);
            }
        }
        #endregion

        #region モニタ設定更新(MSG_UPDATEMAXMONITORSETTINGSETTING)
        /// <summary>
        /// モニタ設定更新
        /// </summary>
        /// <param name="maxMonitorSettingModel">最大数モニタ設定</param>
        private void msg_UpdateMaxMonitorSetting(MaxMonitorSettingModel maxMonitorSettingModel)
        {
            new MaxMonitorSetting().UpdateMaxMonitorSetting(maxMonitorSettingModel);
            // The limits are also read from the cached system setting row, so it is reloaded
            // after the write.
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region モニタ表示切替情報_モニタ使用フラグを更新(MSG_UPDATEMONITORUSEFLG)
        /// <summary>
        /// モニタ表示切替情報_モニタ使用フラグを更新
        /// </summary>
        private void msg_UpdateMonitorUseFlg()
        {
            // No DBDataTable table is reloaded after this flag update, unlike the limit update and
            // adjustment handlers around it.
            new MaxMonitorSetting().UpdateMonitorUseFlg();
        }
        #endregion

        #region モニタ表示切替情報_ライブ再生画面に最大数を超えて設定されてた場合の調整(MSG_LIVEMONITORMAXCOMPENSATION)
        /// <summary>
        /// モニタ表示切替情報_ライブモニタに最大数を超えて設定されてた場合の調整
        /// </summary>
        private void msg_LiveMonitorMaxCompensation()
        {
            // The adjustment runs first and the system setting cache is reloaded after it, the
            // same order as in msg_UpdateMaxMonitorSetting. The cached row is therefore read back
            // only after the helper finishes.
            new MaxMonitorSetting().LiveMonitorMaxCompensation();
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #endregion

        #region  ネットワーク:Mic
        #region 撮影カメラ情報検索(MSG_GETCAMERAINFOMIC)
        /// <summary>
        ///  撮影カメラ情報検索
        /// </summary>
        private int msg_GetCameraInfoMic(int cameraId, ref CameraModel cameraInfo)
        {
            // The helper's result is cast to int, so the message layer gets a plain integer
            // status. cameraInfo is passed as out and replaced by the helper.
            return (int)new NetworkMicSetting().GetCameraInfo(cameraId, out cameraInfo);
        }
        #endregion

        #region ネットワーク設定の全Mic情報検索(MSG_NETWORKMICLIST)
        /// <summary>
        ///  ネットワーク設定の全Mic情報検索
        /// </summary>
        private int msg_GetNetworkMicInfoList(ref Collection<NetworkMicModel> networkMicsData)
        {
            // This is a read-only query. The full mic list comes back through out, and no cache is
            // touched.
            return (int)new NetworkMicSetting().GetNetworkMicInfoList(out networkMicsData);
        }
        #endregion

        #region 指定したMicIDのネットワーク情報(MSG_SELECTNETWORKMIC)
        /// <summary>
        ///  指定したMicIDのネットワーク情報
        /// </summary>
        private int msg_GetSelectNetworkMicSetting(int networkMicId, ref NetworkMicModel NetworkMicInfo)
        {
            // networkMicId selects a single entry, which the helper assigns through out. The cast
            // gives the same int status shape as the list query.
            return (int)new NetworkMicSetting().GetSelectNetworkMicSetting(networkMicId, out NetworkMicInfo);
        }
        #endregion

        #region 連動MicIDが既に登録されているかチェック
        /// <summary>
        ///  連動MicIDが既に登録されているかチェック
        /// </summary>
        private int msg_CheckMicId(int micId)
        {
            // The helper's int is returned as is, so its meaning is set by NetworkMicSetting. The
            // check itself writes nothing.
            return new NetworkMicSetting().CheckMicId(micId);
        }
        #endregion

        #region 連動カメラIDが既に登録されているかチェック
        /// <summary>
        ///  連動カメラIDが既に登録されているかチェック
        /// </summary>
        private int msg_CheckCamId(int camId)
        {
            // This has the same shape as msg_CheckMicId but is keyed by camera ID. It is
            // read-only, with no cache reload.
            return new NetworkMicSetting().CheckCamId(camId);
        }
        #endregion

        #region ネットワーク設定1件追加(MSG_SETNETWORKMIC)
        /// <summary>
        ///  ネットワーク設定1件追加
        /// </summary>
        private void msg_SetNetworkMicSetting(NetworkMicModel networkMic)
        {
            // The insert and the reload of the mic linkage cache run back to back, so later reads
            // through DBDataTable include the new entry. Dropping the reload would leave the cache
            // stale until another handler in this group ran.
            new NetworkMicSetting().SetNetworkMicSetting(networkMic);
            DBDataTable.initialize_T_MMIC_LINKAGE();
        }
        #endregion

        #region ネットワーク設定1件更新(MSG_UPDATENETWORKMIC)
        /// <summary>
        ///  ネットワーク設定1件更新
        /// </summary>
        private void msg_UpdateNetworkMicSetting(NetworkMicModel networkMic)
        {
            // The update is followed by the same mic linkage reload as the insert above. Every
            // write handler in this mic region ends this way.
            new NetworkMicSetting().UpdateNetworkMicSetting(networkMic);
            DBDataTable.initialize_T_MMIC_LINKAGE();
        }
        #endregion

        #region 指定したカメラIDを初期化(MSG_INITIALIZECAMERAIDSPECIFIEDCAMERA)
        /// <summary>
        ///  指定したカメラIDを初期化
        /// </summary>
        private void msg_InitializeCameraIdSpecifiedCamera(int cameraId)
        {
            // This clears the given camera ID in the linkage data and then rebuilds the cached
            // linkage table. The mic-keyed reset below mirrors it.
            new NetworkMicSetting().InitializeCameraIdSpecifiedCamera(cameraId);
            DBDataTable.initialize_T_MMIC_LINKAGE();
        }
        #endregion

        #region 指定したマイクIDを初期化(MSG_INITIALIZECAMERAIDSPECIFIEDMIC)
        /// <summary>
        ///  指定したマイクIDを初期化
        /// </summary>
        private void msg_InitializeCameraIdSpecifiedMic(int micId)
        {
            // This is the mic-keyed counterpart of the handler above. It ends with the same
            // reload, so both reset paths leave the cache matching the stored data.
            new NetworkMicSetting().InitializeCameraIdSpecifiedMic(micId);
            DBDataTable.initialize_T_MMIC_LINKAGE();
        }
        #endregion
        #endregion

        #region ネットワーク:PC/MOR
        #region PC/MOR情報検索(MSG_GETPCMORSETTINGDATA)
        /// <summary>
        /// PC/MOR情報検索
        /// </summary>
        private int msg_GetPCMORSettingData(ref List<PCMORSettingModel> pcMORsetting, int cameraID)
        {
            // cameraID selects which PC/MOR rows are read. The list comes back through out, and
            // the helper's int result is passed straight through.
            return new PCMORSetting().GetPCMORSettingData(out pcMORsetting, cameraID);
        }
        #endregion


        #region PC/MOR情報更新(MSG_SETPCMORSETTINGDATA)
        /// <summary>
        /// PC/MOR情報更新
        /// </summary>
        private int msg_SetPCMORSettingData(List<PCMORSettingModel> pcMORsetting)
        {
            // The whole list is written in one call and the helper's int result is returned. No
            // DBDataTable table is reloaded after this write.
            return new PCMORSetting().SetPCMORSettingData(pcMORsetting);
        }
        #endregion

        #region PC/MOR情報削除(MSG_DELETEPCMORSETTINGDATA)
        /// <summary>
        /// PC/MORを削除
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <returns>結果</returns>
        private int msg_DeletePCMORSettingData(int cameraId)
        {
            // This removes the PC/MOR settings for one camera ID and returns the helper's code
            // unchanged.
            return new PCMORSetting().DeletePCMORSettingData(cameraId);
        }
        #endregion

        #endregion

        #region 内臓FS設定:システム設定

        #region シーケンス一覧情報取得(MSG_GETSEQUENCELIST)
        /// <summary>
        ///  シーケンス一覧情報取得
        /// </summary>
        private int msg_GetSequenceListSetting(ref Collection<SequenceSettingModel> sequenceList)
        {
            // The sequence list is replaced through out, and the helper's int result becomes the
            // handler's return value.
            return new SequenceSetting().GetSequenceList(out sequenceList);
        }
        #endregion

        #region シーケンス1件追加(MSG_ADDSEQUENCEINFO)
        /// <summary>
        ///  シーケンス1件追加
        /// </summary>
        private int msg_AddSequenceInfo(SequenceSettingModel sequenceData)
        {
            // This adds one sequence and returns the helper's code. Sequence writes in this region
            // reload no cache.
            return new SequenceSetting().AddSequenceInfo(sequenceData);
        }
        #endregion

        #region シーケンス1件更新(MSG_UPDATESEQUENCEINFO)
        /// <summary>
        ///  シーケンス1件更新
        /// </summary>
        private int msg_UpdateSequenceInfo(SequenceSettingModel sequenceData)
        {
            // This updates one sequence through a new SequenceSetting, with the same pass-through
            // of the result as the add.
            return new SequenceSetting().UpdateSequenceInfo(sequenceData);
        }
        #endregion

        #region シーケンス1件削除(MSG_DELETESEQUENCEINFO)
        /// <summary>
        ///  シーケンス1件削除
        /// </summary>
        private void msg_DeleteSequenceInfo(Collection<SequenceSettingModel> sequenceData)
        {
            // The parameter is a collection, so a single message can remove several sequences. The
            // handler is void, so no status code comes back.
            new SequenceSetting().DeleteSequenceInfo(sequenceData);
        }
        #endregion

        #region シーケンスグループ情報取得(MSG_GETSEQUENCESETTINGGROUPLIST)
        /// <summary>
        ///  シーケンスグループ情報取得
        /// </summary>
        private int msg_GetSequenceSettingGroupList(int screenCount, ref Collection<GroupSettingModel> groupList)
        {
            // The integer from the message is cast to SettingScreenCount here, and this handler
            // makes no check on its value. The groups for that screen count come back through out.
            return new SequenceSetting().GetSequenceSettingGroupList((SettingScreenCount)screenCount, out groupList);
        }
        #endregion

        #region シーケンス情報使用状態チェック(MSG_CONFIRMSYSTEMSETTINGSEQUENCEINFOUSAGE)
        /// <summary>
        ///  シーケンス情報使用状態チェック
        /// </summary>
        private int msg_ConfirmSystemSettingSequenceInfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            // This is a read-only usage check on the given sequences. The helper's int is returned
            // so the caller can decide what to do next, and nothing is written.
            return new SequenceSetting().ConfirmSystemSettingSequenceInfoUsage(sequenceData);
        }
        #endregion

        #region ASE201 シーケンス情報使用状態チェック(MSG_CONFIRMATIONINFORMATIONAVAILABILITYFORASE201)
        /// <summary>
        ///  ASE201 シーケンス情報使用状態チェック
        /// </summary>
        private int msg_ConfirmSystemSettingSequenceASE201InfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            // This works like the general usage check above, but calls the helper's ASE201
            // variant. Sequences in and result out pass through unchanged.
            return new SequenceSetting().ConfirmSystemSettingSequenceASE201InfoUsage(sequenceData);
        }
        #endregion

        #region  ASE202 シーケンス情報使用状態チェック(MSG_CONFIRMATIONINFORMATIONAVAILABILITYFORASE202)
        /// <summary>
        ///  ASE202 シーケンス情報使用状態チェック
        /// </summary>
        private int msg_ConfirmSystemSettingSequenceASE202InfoUsage(Collection<SequenceSettingModel> sequenceData)
        {
            // This is the ASE202 counterpart of the check above, with the same pass-through shape.
            return new SequenceSetting().ConfirmSystemSettingSequenceASE202InfoUsage(sequenceData);
        }
        #endregion

        #endregion

        #region 認証:メインSW・ログイン
        #region ユーザー認証(MSG_USERAUTHENTICATIONSETTING)
        /// <summary>
        ///  ユーザー認証
        /// </summary>
        private int msg_UserAuthenticationSetting(string userId, string password, ref int adminFlag, ref int userSeq)
        {
            // The user ID and password go to SettingAuthentication as given. adminFlag and userSeq
            // are assigned by the helper through out, and its int result is the handler's result.
            return new SettingAuthentication().UserAuthentication(userId, password, out adminFlag, out userSeq);
        }
        #endregion
        #endregion

        #region Decorderプラグイン:階層情報
        #region 統合情報テーブルをDBの情報で更新(MSG_SETSEQUENCEHIERARCHYINFOREMOTE)
        /// <summary>
        /// 統合情報テーブルをDBの情報で更新 Remote.
        /// </summary>
        private int msg_SetSequenceHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchySequenceModel> hierarchySequence)
        {
            // Both the setting list and the sequence list are written in one helper call, and its
            // int result is returned. No DBDataTable reload follows.
            return new SequenceHierarchySetting().SetSequenceHierarchyInfo(hierarchySetting, hierarchySequence);
        }
        #endregion

        #region Decorderプラグイン:階層情報検索(MSG_GETSEQUENCEHIERARCHYINFOREMOTE)
        /// <summary>
        /// Decorderプラグイン:階層情報検索 Remote.
        /// </summary>
        private int msg_GetSequenceHierarchyInfoRemote(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchySequenceModel> hierarchySequence)
        {
            // targetID selects the hierarchy to read. Both lists are replaced through out.
            return new SequenceHierarchySetting().GetSequenceHierarchyInfo(targetID, out hierarchySetting, out hierarchySequence);
        }
        #endregion

        #region Decorderプラグイン:全階層情報検索(MSG_GETALLSEQUENCEHIERARCHYINFOREMOTE)
        /// <summary>
        /// Decorderプラグイン:全階層情報検索 Remote.
        /// </summary>
        private int msg_GetAllSequenceHierarchyInfoRemote(ref List<HierarchySequenceModel> hierarchySequence)
        {
            // Unlike the targeted query above, this fills only the sequence list and takes no
            // target ID.
            return new SequenceHierarchySetting().GetAllSequenceHierarchyInfo(out hierarchySequence);
        }
        #endregion
        #endregion

        #region システム設定

        #region システム情報取得(MSG_GETSYSTEMINFOSETTING)
        /// <summary>
        ///  システム情報取得
        /// </summary>
        private void msg_GetSystemInfoSetting(ref BasicSettingModel systemInfo)
        {
            // Each getter in this region builds its own SettingSystemSetting and returns nothing
            // itself. The only output is the model assigned through out. None of these getters
            // reads the DBDataTable cache the way msg_GetMaxMonitorSetting does.
            new SettingSystemSetting().GetSystemInfo(out systemInfo);
        }
        #endregion

        #region アラーム情報取得(MSG_GETALARMINFOSETTING)
        /// <summary>
        ///  アラーム情報取得
        /// </summary>
        private void msg_GetAlarmInfoSetting(ref AlarmSettingModel alarmInfo)
        {
            // The alarm model is assigned by the helper, so the object the caller passed is
            // replaced, not filled in.
            new SettingSystemSetting().GetAlarmInfo(out alarmInfo);
        }
        #endregion

        #region エラー画面通知情報取得(MSG_GETERRORINFOSETTING)
        /// <summary>
        ///  エラー画面通知情報取得
        /// </summary>
        private void msg_GetErrorInfoSetting(ref ErrorSettingModel errorInfo)
        {
            new SettingSystemSetting().GetErrorInfo(out errorInfo);
        }
        #endregion

        #region ネットワーク情報取得(MSG_GETNETWORKINFOSETTING)
        /// <summary>
        ///  ネットワーク情報取得
        /// </summary>
        private void msg_GetNetworkInfoSetting(ref NetworkSettingModel networkInfo)
        {
            new SettingSystemSetting().GetNetworkInfo(out networkInfo);
        }
        #endregion

        #region アラーム通知条件設定取得(MSG_GETORIGINALALARMNOTIFICATIONINFO)
        /// <summary>
        ///  アラーム通知条件設定取得
        /// </summary>
        private void msg_GetOriginalAlarmNotificationInfo(ref OriginalAlarmSettingModel originalAlarmInfo)
        {
            // This fetches the alarm notification conditions through the same helper as the plain
            // alarm getter, but through a separate method and model.
            new SettingSystemSetting().GetOriginalAlarmNotificationInfo(out originalAlarmInfo);
        }
        #endregion

        #region 完全性情報取得(MSG_GETSECUREINFO)
        /// <summary>
        ///  完全性情報取得
        /// </summary>
        private void msg_GetSecureInfo(ref SecureSettingModel secureInfo)
        {
            new SettingSystemSetting().GetSecureInfo(out secureInfo);
        }
        #endregion

        #region ライブモニタ情報取得(MSG_GETTLIVEMONITORSETTING)
        /// <summary>
        /// ライブモニタ情報取得
        /// </summary>
        /// <param name="liveMonitorInfo">ライブモニタモデル</param>
        private void msg_GetLiveMonitorInfo(ref LiveMonitorSettingModel liveMonitorInfo)
        {
            // The live monitor model comes from SettingSystemSetting, not from the cached system
            // setting row.
            new SettingSystemSetting().GetLiveMonitorInfo(out liveMonitorInfo);
        }
        #endregion

        #region 性能情報取得(MSG_GETPERFORMANCEINFOSETTING)
        /// <summary>
        ///  性能情報取得
        /// </summary>
        private void msg_GetPerformanceInfo(ref PerformanceSettingModel perInfo)
        {
            new SettingSystemSetting().GetPerformanceInfo(out perInfo);
        }
        #endregion

        #region コントローラ情報取得(MSG_GETCONTROLLERINFOSETTING)
        /// <summary>
        ///  コントローラ情報取得
        /// </summary>
        private void msg_GetControllerInfo(ref ControllerSettingModel contInfo)
        {
            new SettingSystemSetting().GetControllerInfo(out contInfo);
        }
        #endregion

        #region 自動削除情報取得(MSG_GETAUTODELETEINFOSETTING)
        /// <summary>
        /// 自動削除情報取得
        /// </summary>
        /// <param name="autoDeleInfo">自動削除情報モデル</param>
        private void msg_GetAutoDeleteInfo(ref AutoDeleteSettingModel autoDeleInfo)
        {
            new SettingSystemSetting().GetAutoDeleteInfo(out autoDeleInfo);
        }
        #endregion

        #region 自動立ち上げ情報取得(MSG_GETAUTOFSMONITOR)
        /// <summary>
        /// 自動立ち上げ情報取得
        /// </summary>
        /// <param name="starterFlg">移動物体検出モニタ表示達成機能 設定O/X</param>
        private void msg_GetAutoFSMonitor(ref int starterFlg, ref int ageGenderEnable, ref int cautionFaceListEnable, ref int alarmDeleteDialogEnable)
        {
            // Four ints come back through out from one helper call. Because all four have the same
            // type, the argument order must match the helper's exactly; a swap would compile
            // without error.
            new SettingSystemSetting().GetAutoFSMonitor(out starterFlg, out ageGenderEnable, out cautionFaceListEnable, out alarmDeleteDialogEnable);
        }
        #endregion

        #region システム情報一件更新(MSG_UPDATESYSTEMINFO)
        /// <summary>
        ///  システム情報一件更新
        /// </summary>
        private void msg_UpdateSystemInfo(BasicSettingModel systemInfo)
        {
            // Every update in this region follows the same two steps. First it writes through the
            // helper, then it calls initialize_T_MSystemSetting so that the cached system setting
            // row used by msg_GetMaxMonitorSetting is rebuilt from the stored data.
            new SettingSystemSetting().UpdateSystemInfo(systemInfo);
            // The reload must follow the write. Running it first would cache the old values.
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region アラーム一件更新(MSG_UPDATEALARMINFO)
        /// <summary>
        ///  アラーム一件更新
        /// </summary>
        private void msg_UpdateAlarmInfo(AlarmSettingModel alarmInfo)
        {
            // This is the alarm write, followed by the same system setting reload.
            new SettingSystemSetting().UpdateAlarmInfo(alarmInfo);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region エラー画面通知条件一件更新(MSG_UPDATEERRORINFO)
        /// <summary>
        ///  エラー画面通知条件一件更新
        /// </summary>
        private void msg_UpdateErrorInfo(ErrorSettingModel errorInfo)
        {
            // The error notification conditions are written first, then the cache is rebuilt.
            new SettingSystemSetting().UpdateErrorInfo(errorInfo);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region ネットワーク情報一件更新(MSG_UPDATENETWORKINFO)
        /// <summary>
        ///  ネットワーク情報一件更新
        /// </summary>
        private void msg_UpdateNetworkInfo(NetworkSettingModel networkInfo)
        {
            // Network settings follow the same write-then-reload order.
            new SettingSystemSetting().UpdateNetworkInfo(networkInfo);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region アラーム通知条件設定情報更新(MSG_UPDATEORIGINALALARMNOTIFICATIONINFO)
        /// <summary>
        ///  アラーム通知条件設定情報更新
        /// </summary>
        private void msg_UpdateOriginalAlarmNotificationInfo(OriginalAlarmSettingModel originalAlarmInfo)
        {
            // This is the alarm notification condition write, followed by the system setting
            // reload.
            new SettingSystemSetting().UpdateOriginalAlarmNotificationInfo(originalAlarmInfo);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region 完全性情報一件更新(MSG_UPDATESECUREINFO)
        /// <summary>
        ///  完全性情報一件更新
        /// </summary>
        private void msg_UpdateSecureInfo(SecureSettingModel secureInfo)
        {
            // Secure settings are written and then the cached system setting row is reloaded.
            new SettingSystemSetting().UpdateSecureInfo(secureInfo);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region ライブモニタ情報更新(MSG_UPDATELIVEMONITORSETTING)
        /// <summary>
        /// ライブモニタ情報更新
        /// </summary>
        /// <param name="liveMonitorInfo">ライブモニタモデル</param>
        private void msg_UpdateLiveMonitorInfo(LiveMonitorSettingModel liveMonitorInfo)
        {
            // This live monitor write ends with the same reload as the other system setting
            // updates.
            new SettingSystemSetting().UpdateLiveMonitorInfo(liveMonitorInfo);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region 性能情報情報更新(MSG_UPDATEPERFORMANCEINFO)
        /// <summary>
        ///  性能情報情報更新
        /// </summary>
        private void msg_UpdatePerformanceInfo(PerformanceSettingModel perInfo)
        {
            // Performance settings follow the same write-then-reload order.
            new SettingSystemSetting().UpdatePerformanceInfo(perInfo);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region コントローラ情報更新(MSG_UPDATECONTROLLERINFO)
        /// <summary>
        ///  コントローラ情報更新
        /// </summary>
        private void msg_UpdateControllerInfo(ControllerSettingModel contInfo)
        {
            // The controller write is followed by the cache reload, like its neighbours.
            new SettingSystemSetting().UpdateControllerInfo(contInfo);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region 自動削除情報更新(MSG_UPDATEAUTODELETEINFO)
        /// <summary>
        /// 自動削除情報更新
        /// </summary>
        /// <param name="autoDeleInfo">自動削除情報モデル</param>
        private void msg_UpdateAutoDeleteInfo(AutoDeleteSettingModel autoDeleInfo)
        {
            // The auto delete write is followed by the system setting reload.
            new SettingSystemSetting().UpdateAutoDeleteInfo(autoDeleInfo);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion

        #region 自動立ち上げ情報更新(MSG_UPDATEAUTOFSMONITOR)
        /// <summary>
        /// 自動立ち上げ情報更新
        /// </summary>
        /// <param name="managementSeq">管理者SEQ</param>
        /// <param name="starterNum">移動物体検出モニタ表示達成機能 設定O/X</param>
        private void msg_UpdateAutoFSMonitor(int managementSeq, int starterNum, int ageGenderEnable, int cautionFaceEnable, int alarmDeleteDialogEnable)
        {
            // The four ints after managementSeq are passed by position, so the ordering concern
            // noted for msg_GetAutoFSMonitor applies here as well.
            new SettingSystemSetting().UpdateAutoFSMonitor(managementSeq, starterNum, ageGenderEnable, cautionFaceEnable, alarmDeleteDialogEnable);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion 

        #region 確認ウインドウ表示有無更新(MSG_UPDATEALARMDELETEDIALOG)
        /// <summary>
        /// 確認ウインドウ表示有無更新
        /// </summary>
        /// <param name="managementSeq">管理者SEQ</param>
        private void msg_UpdateAlarmDeleteDialog(int managementSeq, int alarmDeleteDialogEnable)
        {
            // This updates only the dialog flag for the given managementSeq, then reloads the
            // cache like the other updates.
            new SettingSystemSetting().UpdateAlarmDeleteDialog(managementSeq, alarmDeleteDialogEnable);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion 

        #region DB同期日時取得(MSG_GETDBSYNCDT)
        /// <summary>
        /// DB同期日時取得
        /// </summary>
        /// <param name="syncDBDt">DB同期日時情報</param>
        private void msg_GetDBSyncDt(ref DateTime syncDBDt)
        {
            // Reading the sync date does not touch the cache. Since DateTime is a value type, the
            // ref argument just receives the value the helper assigns.
            new SettingSystemSetting().GetDBSyncDt(out syncDBDt);
        }
        #endregion 

        #region DB同期日時更新(MSG_UPDATEDBSYNCDT)
        /// <summary>
        /// DB同期日時更新
        /// </summary>
        /// <param name="syncDBDt">DB同期日時情報</param>
        private void msg_UpdateDBSyncDt(DateTime syncDBDt)
        {
            // Even this timestamp write is followed by a system setting reload, the same as the
            // configuration updates above.
            new SettingSystemSetting().UpdateDBSyncDt(syncDBDt);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion 

        #region Timelineサーバー取得
        /// <summary>
        /// Timelineサーバー取得
        /// </summary>
        /// <param name="TimelineServerSettingModel">Timelineサーバー情報</param>
        private void msg_GetTimelineServerSetting(ref TimelineServerSettingModel TimelineServerSettingModel)
        {
            // Timeline server data has its own helper, TimelineServerSetting. The model is
            // assigned through out, as with the other getters.
            new TimelineServerSetting().GetTimelineServerSetting(out TimelineServerSettingModel);
        }
        #endregion

        #region Timelineサーバー更新
        /// <summary>
        /// Timelineサーバー更新
        /// </summary>
        /// <param name="TimelineServerSettingModel">Timelineサーバー情報</param>
        private void msg_UpdateTimelineServerSetting(TimelineServerSettingModel TimelineServerSettingModel)
        {
            // The update goes through TimelineServerSetting, but the cache reloaded afterwards is
            // still the system setting table.
            new TimelineServerSetting().UpdateTimelineServerSetting(TimelineServerSettingModel);
            DBDataTable.initialize_T_MSystemSetting();
        }
        #endregion
        #endregion

        #region ユーザー設定

        #region ユーザ情報検索(DLL版)(MSG_GETUSERLIST)
        /// <summary>
        /// ユーザ情報検索(DLL版)
        /// </summary>
        /// <param name="colUserDataModel">ユーザ情報格納コレクション</param>
        private int msg_GetUserList(ref Collection<UserSettingDataModel> colUserDataModel, int maxUser)
        {
            // maxUser is passed to the helper unchanged. The out argument's type,
            // Collection<UserSettingDataModel>, decides which GetUserList overload the compiler
            // picks.
            return new UserSetting().GetUserList(out colUserDataModel, maxUser);
        }
        #endregion

        #region ユーザ情報検索Remote(MSG_GETUSERLIST2)
        /// <summary>
        /// ユーザ情報検索Remote
        /// </summary>
        /// <param name="colAllUserDataModel">全ユーザ情報格納コレクション</param>
        private int msg_GetUserList2(ref Collection<UserDataModel> colAllUserDataModel, int maxUser)
        {
            // This calls GetUserList by the same name as above, but the Collection<UserDataModel>
            // out argument selects the other overload. The two handlers therefore differ in the
            // model type they return.
            return new UserSetting().GetUserList(out colAllUserDataModel, maxUser);
        }
        #endregion

        #region ユーザ情報登録(MSG_ADDUSERINFO)
        /// <summary>
        /// ユーザ情報登録
        /// </summary>
        private int msg_AddUserInfo(UserSettingDataModel userData)
        {
            // The result is stored first so that the user cache reload can run before the helper's
            // code is returned to the caller.
            int ret =  new UserSetting().AddUserInfo(userData);
            // The reload runs whatever ret holds, so the cached user table is rebuilt after every
            // add attempt that returns.
            DBDataTable.initialize_t_mUser();

            return ret;
        }
        #endregion

        #region ユーザ情報更新(MSG_UPDATEUSERINFO)
        /// <summary>
        /// ユーザ情報更新
        /// </summary>
        private int msg_UpdateUserInfo(UserSettingDataModel userData)
        {
            // The update keeps the same order as the add: save the result, reload t_mUser, then
            // return the saved code.
            int ret = new UserSetting().UpdateUserInfo(userData);
            DBDataTable.initialize_t_mUser();

            return ret;
        }
        #endregion

        #region ユーザ情報削除(MSG_DELETEUSERINFO)
        /// <summary>
        /// ユーザ情報削除
        /// </summary>
        private void msg_DeleteUserInfo(Collection<UserSettingDataModel> userData)
        {
            // Several users can be removed in one message. The user cache is reloaded afterwards,
            // and no status code comes back.
            new UserSetting().DeleteUserInfo(userData);
            DBDataTable.initialize_t_mUser();
        }
        #endregion

        #region ユーザ情報使用状態チェック(MSG_CONFIRMUSERINFOUSAGE)
        /// <summary>
        ///  ユーザ情報使用状態チェック
        /// </summary>
        private int msg_ConfirmUserInfoUsage(Collection<UserSettingDataModel> deleteUsers)
        {
            // This check on the users named for deletion writes nothing and reloads no cache. The
            // helper's int is returned as is.
            return new UserSetting().ConfirmUserInfoUsage(deleteUsers);
        }
        #endregion


        #region  魚眼カメラ設定使用状態チェック(MSG_CONFIRMEQUIPMENTINFOUSAGEFROMENABLECAMERA)
        /// <summary>
        /// 魚眼カメラ設定使用状態チェック
        /// </summary>
        private int msg_ConfirmEquipmentInfoUsageFromEnableCamera(EquipmentModel equipment)
        {
            // The helper's result is cast to int, so the message layer receives a plain integer,
            // as in the camera info handler.
            return (int)new UserSetting().ConfirmEquipmentInfoUsageFromEnableCamera(equipment);
        }
        #endregion

        #region 指定魚眼カメラ設定削除(MSG_DELETEENABLEFISHEYECAMERAFROMTABLE)
        /// <summary>
        /// 指定魚眼カメラ設定削除
        /// </summary>
        private void msg_DeleteEnableFishEyeCameraFromTable(EquipmentModel equipment)
        {
            // Although the fisheye handlers go through UserSetting, none of them reloads t_mUser
            // afterwards.
            new UserSetting().DeleteEnableFishEyeCameraFromTable(equipment);
        }
        #endregion

        #region 魚眼カメラ設定を1チャンネル分追加
        /// <summary>
        /// 指定した魚眼カメラ設定着脱動作が[4分割]、[6分割１扉]及び[6分割２扉]以外のチェック内容を1チャンネル分登録                
        /// </summary>
        private void msg_AddFishEyeCameraChannelOne(EquipmentModel equipment)
        {
            // The whole equipment model goes to the helper for a single-channel insert. The
            // handler is void.
            new UserSetting().AddFishEyeCameraChannelOne(equipment);
        }
        #endregion

        #region 在席・6分割１扉のチェックしたカメラの情報であるAll情報を1件追加(MSG_ADDFISHEYECAMERACHANNELATALL)
        /// <summary>
        /// 指定した魚眼カメラ設定着脱動作が[4分割]、[6分割１扉]及び[6分割２扉]のチェック内容を一括登録        
        /// </summary>
        private void msg_AddFishEyeCameraChannelAll(EquipmentModel equipment)
        {
            // This is the batch counterpart of the single-channel insert above, with the same void
            // pass-through.
            new UserSetting().AddFishEyeCameraChannelAll(equipment);
        }
        #endregion

        #region 魚眼カメラ設定OFF(MSG_CHECKALLENABLE)
        /// <summary>
        /// 魚眼カメラ設定OFF
        /// </summary>
        private void msg_CheckAllEnable(EquipmentModel equipment)
        {
            // The whole equipment model is handed over. The handler neither returns a status nor
            // reloads a cache.
            new UserSetting().CheckAllEnable(equipment);
        }
        #endregion

        #endregion

        #region 10秒再生設定モデル

        #region 10秒再生設定情報取得(MSG_GETADVANCEDSETTING)
        /// <summary>
        /// 10秒再生設定を取得
        /// </summary>
        private void msg_GetAdvancedSetting(int cameraID, ref AdvancedSettingDataModel rec)
        {
            // cameraID keys the record, and rec is replaced through out by AdvancedSetting.
            new AdvancedSetting().GetAdvancedSetting(cameraID, out rec);
        }
        #endregion 

        #region 10秒再生設定の追加(MSG_ADDADVANCEDSETTING)
        /// <summary>
        /// 10秒再生設定の追加
        /// </summary>
        private void msg_AddAdvancedSetting(int cameraID, AdvancedSettingDataModel rec)
        {
            // Add and update are separate messages, so the caller chooses which one to send. This
            // handler does not check whether a record for cameraID already exists.
            new AdvancedSetting().AddAdvancedSetting(cameraID, rec);
        }
        #endregion 

        #region 10秒再生設定の更新(MSG_UPDATEADVANCEDSETTING)
        /// <summary>
        /// 10秒再生設定の更新
        /// </summary>
        private void msg_UpdateAdvancedSetting(int cameraID, AdvancedSettingDataModel rec)
        {
            // This writes the record for cameraID through a fresh AdvancedSetting. No cache reload
            // follows.
            new AdvancedSetting().UpdateAdvancedSetting(cameraID, rec);
        }
        #endregion 

        #endregion

        #region スケジュール撮影設定モデル

        #region スケジュール撮影設定情報取得(MSG_GETSCHEDULESETTING)
        /// <summary>
        /// スケジュール撮影設定情報を取得
        /// </summary>
        private void msg_GetScheduleSetting(int equipmentID, ref ScheduleDataModel sch)
        {
            // Schedule data also goes through AdvancedSetting, but is keyed by equipmentID rather
            // than camera ID.
            new AdvancedSetting().GetScheduleSetting(equipmentID, out sch);
        }
        #endregion 

        #region スケジュール撮影設定情報の追加(MSG_ADDSCHEDULESETTING)
        /// <summary>
        /// スケジュール撮影設定情報の追加
        /// </summary>
        private void msg_AddScheduleSetting(int equipmentID, ScheduleDataModel sch)
        {
            // This inserts the schedule for equipmentID. Like the playback add, it does no
            // existence check here.
            new AdvancedSetting().AddScheduleSetting(equipmentID, sch);
        }
        #endregion 

        #region スケジュール撮影設定情報の更新(MSG_UPDATESCHEDULESETTING)
        /// <summary>
        /// スケジュール撮影設定情報の更新
        /// </summary>
        private void msg_UpdateScheduleSetting(int equipmentID, ScheduleDataModel sch)
        {
            // This updates the schedule for equipmentID, is void, and reloads no cache.
            new AdvancedSetting().UpdateScheduleSetting(equipmentID, sch);
        }
        #endregion 

        #endregion

        #region 時刻同期設定モデル

        #region  時刻同期設定情報取得(MSG_GETTIMESYNCSETTING)
        /// <summary>
        /// 時刻同期設定情報を取得
        /// </summary>
        private void msg_GetTimeSyncSetting(int equipmentID, ref TimeSyncSettingDataModel timeSync)
        {
            // Time sync settings are read through AdvancedSetting as well, keyed by equipmentID,
            // with out replacing the caller's model.
            new AdvancedSetting().GetTimeSyncSetting(equipmentID, out timeSync);
        }
        #endregion 

        #region  時刻同期設定情報の追加(MSG_ADDTIMESYNCSETTING)
        /// <summary>
        /// 時刻同期設定情報の追加
        /// </summary>
        private void msg_AddTimeSyncSetting(int equipmentID, TimeSyncSettingDataModel timeSync)
        {
            // This is the time sync insert, with the same shape as the schedule add.
            new AdvancedSetting().AddTimeSyncSetting(equipmentID, timeSync);
        }
        #endregion 

        #region  時刻同期設定情報の更新(MSG_UPDATETIMESYNCSETTING)
        /// <summary>
        /// 時刻同期設定情報の更新
        /// </summary>
        private void msg_UpdateTimeSyncSetting(int equipmentID, TimeSyncSettingDataModel timeSync)
        {
            // This is the time sync update, with no status and no reload.
            new AdvancedSetting().UpdateTimeSyncSetting(equipmentID, timeSync);
        }
        #endregion 

        #endregion

        #region HDD情報設定

        #region HDD情報設定情報取得(MSG_GETHDDGETINFOSETTING)
        /// <summary>
        ///  HDD情報設定情報を取得
        /// </summary>
        private void msg_GetHDDGetInfoSetting(out HDDGetInfoSettingModel hddGetInfoSettingModel)
        {
            // This handler declares out rather than ref, so callers need not initialise the model
            // first, unlike most getters above.
            new HDDGetInfoSetting().GetHDDGetInfoSetting(out hddGetInfoSettingModel);
        }
        #endregion

        #region HDD情報設定情報更新(MSG_UPDATEHDDGETINFOSETTING)
        /// <summary>
        ///  HDD情報設定情報更新
        /// </summary>
        private void msg_UpdateHDDGetInfoSetting(HDDGetInfoSettingModel hddGetInfoSettingModel)
        {
            // The HDD info model is written in one call, and no DBDataTable table is reloaded.
            new HDDGetInfoSetting().UpdateHDDGetInfoSetting(hddGetInfoSettingModel);
        }
        #endregion

        #region 閾値超過におけるメッセージ設定情報(MSG_SETHDDTHRESHOLDMESSAGESETTING)
        /// <summary>
        ///  閾値超過におけるメッセージ設定情報
        /// </summary>
        private void msg_SetHDDThresholdMessageSetting(List<HDDThresholdMessageSettingModel> hddThresholdMsgSettingModelList)
        {
            // The whole list of threshold message settings is written in one call.
            new HDDThresholdMessageSetting().SetHDDThresholdMessageSetting(hddThresholdMsgSettingModelList);
        }
        #endregion

        #region 閾値超過におけるメッセージ設定情報取得(MSG_GETHDDTHRESHOLDMESSAGESETTING)
        /// <summary>
        ///  閾値超過におけるメッセージ設定情報
        /// </summary>
        private void msg_GetHDDThresholdMessageSetting(out List<HDDThresholdMessageSettingModel> hddThresholdMsgSettingModelList)
        {
            // The list is assigned by the helper through out. The handler's own out parameter is
            // assigned through that call.
            new HDDThresholdMessageSetting().GetHDDThresholdMessageSetting(out hddThresholdMsgSettingModelList);
        }
        #endregion

        #region 閾値超過における動作の設定と取得(保存)カテゴリでの動作の設定情報(MSG_SETHDDADVANCEDSETTING)
        /// <summary>
        ///  閾値超過における動作の設定と取得(保存)カテゴリでの動作の設定情報
        /// </summary>
        private void msg_SetHDDAdvancedSetting(List<HDDAdvancedSettingModel> hddAdvancedSettingModelList)
        {
            // The whole list of HDD advanced settings is written in one call, with no return
            // value.
            new HDDAdvancedSetting().SetHDDAdvancedSetting(hddAdvancedSettingModelList);
        }
        #endregion

        #region 閾値超過における動作の設定と取得(保存)カテゴリでの動作の設定情報(MSG_GETHDDADVANCEDSETTING)
        /// <summary>
        ///  閾値超過における動作の設定と取得(保存)カテゴリでの動作の設定情報
        /// </summary>
        private void msg_GetHDDAdvancedSetting(out Dictionary<string, List<HDDAdvancedSettingModel>> hddAdvancedSettingModelList)
        {
            // The results come back grouped in a dictionary, with each string key mapping to a
            // list of models.
            new HDDAdvancedSetting().GetHDDAdvancedSetting(out hddAdvancedSettingModelList);
        }
        #endregion

        #region  閾値超過における動作の設定と取得(保存)保存先に登録されていない情報取得(MSG_DELETENOTINXMLHDDAVDANCEDSETTINGREMOTE)
        /// <summary>
        ///  閾値超過における動作の設定と取得(保存)保存先に登録されていない情報取得
        /// </summary>
        private void msg_DeleteNotInXmlHDDAvdancedSettingRemote(Dictionary<string, List<int>> xmlHDDModelHasIDListDic)
        {
            // The dictionary maps each string key to a list of int IDs and is passed to
            // DeleteNotInXmlHDDAvdancedSetting unchanged. Nothing is returned.
            new HDDAdvancedSetting().DeleteNotInXmlHDDAvdancedSetting(xmlHDDModelHasIDListDic);
        }
        #endregion

        #region HDD Smart情報取得(MSG_GETHDDSMARTINFOMATCHESTHESEARCHCONDITIONSREMOTE)
        /// <summary>
        ///  HDD Smart情報取得
        /// </summary>
        private void msg_GetHDDSmartInfoMatchesTheSearchConditionsRemote(List<int> equipmentIDList, int targetHDD, DateTime? startDate, DateTime? endDate, out List<HDDSmartInfoDataModel> hddSmartInfoDataList)
        {
            // The equipment IDs, target HDD and optional dates are passed unchanged. This handler
            // applies no default when either date is null.
            new HDDSmartInfo().GetHDDSmartInfoMatchesTheSearchConditions(equipmentIDList, targetHDD, startDate, endDate, out hddSmartInfoDataList);
        }
        #endregion

        #region HDD 記録情報取得(MSG_GETHDDRECORDINGINFOMATCHESTHESEARCHCONDITIONSREMOTE)
        /// <summary>
        ///  HDD 記録情報取得
        /// </summary>
        private void msg_GetHDDRecordingInfoMatchesTheSearchConditionsRemote(List<int> equipmentIDList, int targetHDD, DateTime? startDate, DateTime? endDate, out List<HDDRecordingInfoDataModel>  hddRecordingInfoDataList)
        {
            // This takes the same search arguments as the SMART query but is served by
            // HDDRecordingInfo, with its own result model.
            new HDDRecordingInfo().GetHDDRecordingInfoMatchesTheSearchConditions(equipmentIDList, targetHDD, startDate, endDate, out hddRecordingInfoDataList);
        }
        #endregion

        #endregion

        #region 任意のレジストリからString型の値を取得(MSG_GETSTRINGREGISTRY)
        /// <summary>
        /// This looks up keyName through the RegistryFolder singleton and reads valueName from that
        /// key as a string.
        /// </summary>
        private string msg_GetStringRegistry(string keyName, string valueName)
        {
            // This initial value is always overwritten when the read succeeds. It is never
            // returned on failure, because the exception leaves the method before the return.
            string result = string.Empty;
            try
            {
                result = RegistryFolder.Instance.GetKey(keyName).GetStringValue(valueName);
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see exactly what GetKey or GetStringValue threw.
                throw;
            }
            // On success this is the string that GetStringValue returned.
            return result;
        }
        #endregion

        #region 任意のレジストリにString型の値を設定(MSG_SETSTRINGREGISTRY)
        /// <summary>
        /// This uses the same singleton and key lookup as the getter, then writes value under
        /// valueName. It returns nothing.
        /// </summary>
        private void msg_SetStringRegistry(string keyName, string valueName, string value)
        {
            try
            {
                RegistryFolder.Instance.GetKey(keyName).SetStringValue(valueName, value);
            }
            catch (Exception)
            {
                // As in the getter, the exception is rethrown as is, so a failed lookup or write
                // surfaces to the caller unchanged.
                throw;
            }
        }
        #endregion
    }
}
