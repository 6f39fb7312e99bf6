/*
 * Serves the ASDB Windows service's setting requests for equipment, cameras, EX devices, audio
 * extraction, groups, hierarchies, layouts, levels, mail and maps by handing each request to a
 * setting helper. Each handler creates a new helper for the call, makes one or a few calls on it
 * and returns the helper's result as an int. Equipment writes keep a fixed order: the database
 * write first, then a reset of the affected static DBDataTable cache tables, then any advanced
 * settings keyed by ids read back from the model, and for non-offline equipment a cleanup of alarm
 * linkage settings. The DBDataTable cache is the only state shared between handlers; the layout
 * read also consults its Initialized flag to decide where to read from.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceProcess;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.ASDBService;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.Equipments;
using ExDeviceSettingModel = Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    public partial class ASDB : ServiceBase
    {
        // 機器情報設定登録処理（相手先機器情報設定登録）
        private  int msg_AddOffLineEquipmentInfo(ref EquipmentModel newEquipment,
                                                       ScheduleDataModel sch,
                                                       TimeSyncSettingDataModel timeSync,
                                                       Dictionary<int,AdvancedSettingDataModel> advancedDic)
        {
            //EquipmentSettingオブジェクト生成
            EquipmentSetting EqSett = new EquipmentSetting();

            // The helper's result is cast to int and kept for the final return; nothing checks it,
            // so the cache reset and the advanced-setting writes below run whatever it reports.
            int result = (int)(EqSett.AddOffLineEquipmentInfo(ref newEquipment));

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MOffLineCamera();
            // Offline devices have their own cache pair, T_MOffLineCamera and T_MOffLineEquipment,
            // distinct from the T_MCamera and T_MEquipment pair that the independent-equipment
            // handlers reset.
            DBDataTable.initialize_T_MOffLineEquipment();

            //高度な設定登録処理
            AdvancedSetting advanceSetting = new AdvancedSetting();

            // Schedule and time-sync settings are optional: a null argument skips that write. Both
            // are keyed by the EquipmentId read from newEquipment after the write above, so they
            // use whatever id the write left in the model.
            if (sch != null)
            {
                advanceSetting.AddScheduleSetting(newEquipment.EquipmentId, sch);
            }

            if (timeSync != null)
            {
                advanceSetting.AddTimeSyncSetting(newEquipment.EquipmentId, timeSync);
            }
            //カメラ設定(IP制御)
            foreach (CameraModel camera in newEquipment.CameraList.Values)
            {
                // advancedDic must be non-null and hold a key for each camera's ChannelId, or the
                // indexer throws KeyNotFoundException. The setting is stored against CameraId, not
                // the channel. Example: cameras with CameraId 10 and 11 on channels 1 and 2 take
                // advancedDic[1] and advancedDic[2] and store them under 10 and 11.
                advanceSetting.AddAdvancedSetting(camera.CameraId, advancedDic[camera.ChannelId]);
            }

            // Only the EquipmentSetting result is returned; the advanced-setting calls report
            // nothing back to the caller.
            return result;
        }
        // 機器情報設定登録処理（単体機器）
        private int msg_AddIndependentEquipmentInfo(EquipmentModel newEquipment)
        {
            //EquipmentSettingオブジェクト生成
            EquipmentSetting EqSett = new EquipmentSetting();

            // This overload takes no out parameter. The msg_AddIndependentEquipmentInfo2 variant
            // calls the overload that also yields the camera id.
            int result = (int)(EqSett.AddIndependentEquipmentInfo(newEquipment));
            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MCamera();
            DBDataTable.initialize_T_MEquipment();

            // Alarm linkage cleanup runs after the camera and equipment caches are reset. The
            // using block disposes the AlarmLinkageSetting instance once the cleanup returns.
            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();

            return result;
        }

        // 機器情報設定登録処理（相手先単体機器・カメラ設定(IP制御)）
        private int msg_AddOffLineIndependentEquipmentInfo(EquipmentModel newEquipment,
                                                                 Dictionary<int,AdvancedSettingDataModel> advancedDic,
                                                                 ref int equipmentID,
                                                                 ref int cameraID)
        {
            //EquipmentSettingオブジェクト生成
            EquipmentSetting EqSett = new EquipmentSetting();

            // The model is passed by value here, unlike msg_AddOffLineEquipmentInfo. The ids read
            // below come from the same object after the write.
            int result = (int)(EqSett.AddOffLineIndependentEquipmentInfo(newEquipment));
            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MOffLineCamera();
            DBDataTable.initialize_T_MOffLineEquipment();

            //高度な設定登録前処理（IP制御）
            AdvancedSetting advanceSetting = new AdvancedSetting();

            // The equipment id goes back to the caller through the ref parameter. It is read after
            // the write and the cache reset, so it reflects the model's state at that point.
            equipmentID = newEquipment.EquipmentId;
            foreach (CameraModel camera in newEquipment.CameraList.Values)
            {
                // Each camera's ChannelId must be a key of advancedDic, and advancedDic must not
                // be null. This variant writes no schedule or time-sync settings.
                advanceSetting.AddAdvancedSetting(camera.CameraId, advancedDic[camera.ChannelId]);
            }

            // Only the first camera that CameraList.Values yields is reported, because the loop
            // breaks at once. With an empty CameraList, cameraID keeps whatever value the caller
            // passed in.
            foreach (CameraModel camera in newEquipment.CameraList.Values)
            {
                cameraID = camera.CameraId;
                break;
            }

            return result;
        }

        /// <summary>
        /// Adds a single equipment like msg_AddIndependentEquipmentInfo and also returns ids. The
        /// camera id comes from the helper's out parameter, so the caller's incoming value is
        /// always overwritten. The equipment id is read from the model after the write.
        /// </summary>
        private int msg_AddIndependentEquipmentInfo2(EquipmentModel newEquipment, ref int equipmentId, ref int cameraId)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            int result = (int)(EqSett.AddIndependentEquipmentInfo(newEquipment, out cameraId));
            equipmentId = newEquipment.EquipmentId;

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MCamera();
            // The same two cache tables are reset as in msg_AddIndependentEquipmentInfo, followed
            // by the same alarm linkage cleanup.
            DBDataTable.initialize_T_MEquipment();

            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();

            return result;
        }

        // 機器情報設定登録処理（ＦＭサーバ）
        private int msg_AddFMServerInfo(EquipmentModel newEquipment, ServerNodeInfoData svrInfo)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            // svrInfo is passed to the helper together with the model. Only the equipment cache is
            // reset afterwards; no camera cache is touched for an FM server.
            int result = (int)(EqSett.AddFMServerInfo(newEquipment, svrInfo));

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MEquipment();

            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();

            return result;
        }
        //機器情報設定登録処理（POS）
        private int msg_AddPOSInfo(EquipmentModel newEquipment, Dictionary<int, POSLinkageCameraModel> posLinkCamList)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            // The linked-camera dictionary goes straight to the helper. Only the equipment cache
            // is reset here, even though POS linkage involves cameras.
            int result = (int)(EqSett.AddPOSInfo(newEquipment, posLinkCamList));

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MEquipment();

            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();

            return result;
        }

        // 機器情報設定更新処理（機器連携型）カメラの追加・カメラ構成機器の削除
        private int msg_UpdateEquipmentInfo(ref EquipmentModel equipment)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            // The model is passed by ref, so any change or replacement the helper makes to it
            // reaches the caller.
            int result = (int)(EqSett.UpdateEquipmentInfo(ref equipment));

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MCamera();
            DBDataTable.initialize_T_MEquipment();
            // Besides the camera and equipment caches, this update also resets the hierarchy cache
            // and the MIC linkage cache. The single-equipment updates reset hierarchy but not MIC
            // linkage.
            DBDataTable.initialize_T_MHIERARCHY();
            DBDataTable.initialize_T_MMIC_LINKAGE();

            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();

            return result;
        }

        // 機器情報設定更新処理（相手先機器）
        private int msg_UpdateOffLineEquipmentInfo(ref EquipmentModel equipment,
                                                         ScheduleDataModel sch,
                                                         TimeSyncSettingDataModel timeSync,
                                                         Dictionary<int,AdvancedSettingDataModel> advancedDic)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            // The model is passed by ref, so the caller sees what the helper does to it. The ids
            // used below are read from that model after the call.
            int result = (int)(EqSett.UpdateOffLineEquipmentInfo(ref equipment));

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MOffLineCamera();
            DBDataTable.initialize_T_MOffLineEquipment();

            AdvancedSetting advanceSetting = new AdvancedSetting();

            //スケジュール設定更新
            if (sch != null)
            {
                // This calls the update form of the schedule write, not the add form used at
                // registration. A null sch leaves the stored schedule untouched.
                advanceSetting.UpdateScheduleSetting(equipment.EquipmentId, sch);
            }
            //時刻同期設定更新
            if (timeSync != null)
            {
                advanceSetting.UpdateTimeSyncSetting(equipment.EquipmentId, timeSync);
            }
            //カメラ設定(IP制御)
            if (advancedDic != null)
            {
                foreach (CameraModel camera in equipment.CameraList.Values)
                {
                    advanceSetting.UpdateAdvancedSetting(camera.CameraId, advancedDic[camera.ChannelId]);
                }
            }
            return result;
        }
        // 機器情報設定更新処理（単体機器）
        private int msg_UpdateIndependentEquipmentInfo(EquipmentModel equipment)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            // This overload yields no camera id; msg_UpdateIndependentEquipmentInfo2 uses the one
            // that does.
            int result = (int)(EqSett.UpdateIndependentEquipmentInfo(equipment));

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MCamera();
            DBDataTable.initialize_T_MEquipment();
            // The hierarchy cache is reset along with the camera and equipment caches, but the MIC
            // linkage cache is not.
            DBDataTable.initialize_T_MHIERARCHY();

            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();

            return result;
        }

        // 機器情報設定更新処理（相手先単体機器・カメラ設定(IP制御)）
        private int msg_UpdateOffLineIndependentEquipmentInfo(EquipmentModel equipment,
                                                                    Dictionary<int, AdvancedSettingDataModel> advancedDic)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            // Only the offline caches are reset below, and no alarm linkage cleanup follows.
            int result = (int)(EqSett.UpdateOffLineIndependentEquipmentInfo(equipment));

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MOffLineCamera();
            DBDataTable.initialize_T_MOffLineEquipment();

            //カメラ設定(IP制御)
            AdvancedSetting advanceSetting = new AdvancedSetting();
            // Unlike msg_UpdateOffLineEquipmentInfo, advancedDic is not checked for null here.
            // Every camera's ChannelId must be present as a key.
            foreach (CameraModel camera in equipment.CameraList.Values)
            {
                advanceSetting.UpdateAdvancedSetting(camera.CameraId, advancedDic[camera.ChannelId]);
            }

            return result;
        }
        // 機器情報設定更新処理（単体機器）
        private int msg_UpdateIndependentEquipmentInfo2(EquipmentModel equipment, ref int cameraId)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            // cameraId is filled by the helper's out parameter, so the caller's incoming value is
            // always replaced.
            int result = (int)(EqSett.UpdateIndependentEquipmentInfo(equipment, out cameraId));

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MCamera();
            DBDataTable.initialize_T_MEquipment();
            DBDataTable.initialize_T_MHIERARCHY();

            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();

            return result;
        }
        // 機器情報設定更新処理（ＦＭサーバ）
        private int msg_UpdateFMServerInfo(EquipmentModel equipment, ServerNodeInfoData svrInfo)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            // Only the equipment cache is reset after an FM server update, as with registration.
            int result = (int)(EqSett.UpdateFMServerInfo(equipment, svrInfo));

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MEquipment();

            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();

            return result;
        }
        //機器情報設定更新処理（POS)
        private int msg_UpdatePOSInfo(EquipmentModel equipment, Dictionary<int, POSLinkageCameraModel> posLinkageCameraInfo)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            // The POS linkage dictionary is handed to the helper unchanged. Only the equipment
            // cache is reset.
            int result = (int)(EqSett.UpdatePOSInfo(equipment, posLinkageCameraInfo));

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MEquipment();

            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();

            return result;
        }

        //機器情報設定削除処理（機器連携型）
        private void msg_DeleteEquipmentsInfo(List<EquipmentModel> equipments)
        {
            // Each equipment is deleted through its own new EquipmentSetting instance. The caches
            // are reset once, after the whole loop, rather than per element. An empty list still
            // resets the caches and runs the alarm linkage cleanup.
            foreach (EquipmentModel equipment in equipments)
            {
                //EquipmentSettingオブジェクト生成
                EquipmentSetting EqSett = new EquipmentSetting();
                EqSett.DeleteEquipmentInfo(equipment);
            }

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MCamera();
            DBDataTable.initialize_T_MEquipment();
            DBDataTable.initialize_T_MHIERARCHY();
            DBDataTable.initialize_T_MMIC_LINKAGE();

            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();
        }
        /// <summary>
        /// This single-equipment form resets the same four caches as the list form, then runs the
        /// alarm linkage cleanup.
        /// </summary>
        private void msg_DeleteEquipmentInfo(EquipmentModel equipment)
        {
            //EquipmentSettingオブジェクト生成
            EquipmentSetting EqSett = new EquipmentSetting();

            EqSett.DeleteEquipmentInfo(equipment);

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MCamera();
            DBDataTable.initialize_T_MEquipment();
            DBDataTable.initialize_T_MHIERARCHY();
            DBDataTable.initialize_T_MMIC_LINKAGE();

            using (AlarmLinkageSetting alSetting = new AlarmLinkageSetting())
                alSetting.CleanupAlarmLinkageSetting();
        }

        // 機器情報設定削除処理（相手先機器）
        private void msg_DeleteOffLineEquipmentInfo(EquipmentModel equipment)
        {
            EquipmentSetting EqSett = new EquipmentSetting();
            // Offline deletion resets only the offline caches and runs no alarm linkage cleanup.
            EqSett.DeleteOffLineEquipmentInfo(equipment);

            //機器テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MOffLineCamera();
            DBDataTable.initialize_T_MOffLineEquipment();
        }

        // 機器情報設定削除（使用状況確認）
        private int msg_ConfirmEquipmentInfoUsage(EquipmentModel equipment)
        {
            EquipmentSetting EqSett = new EquipmentSetting();

            // This usage check only queries and returns the helper's code as an int. It resets no
            // cache and deletes nothing.
            return (int)EqSett.ConfirmEquipmentInfoUsage(equipment);
        }
        //機器情報設定削除（使用状況確認）
        private int msg_ConfirmCameraInfoUsage(CameraModel camera)
        {
            EquipmentSetting EqSett = new EquipmentSetting();

            // The same check applied to a single camera model.
            return (int)EqSett.ConfirmCameraInfoUsage(camera);
        }
        // 機器情報設定削除（カメラID使用状況確認）
        private int msg_ConfirmCameraIdListUsage(Collection<int> colCameraId)
        {
            EquipmentSetting EqSett = new EquipmentSetting();

            // This checks a whole collection of camera ids in one helper call.
            return (int)EqSett.ConfirmCameraIdListUsage(colCameraId);
        }

        // 機器情報設定削除（使用状況確認（部位連携））
        private int msg_ConfirmEquipmentInfoUsageFromPart(EquipmentModel equipment)
        {
            EquipmentSetting EqSett = new EquipmentSetting();

            // This variant checks usage through part linkage instead of the general usage check.
            return (int)EqSett.ConfirmEquipmentInfoUsageFromPart(equipment);
        }

        // 機器情報設定削除（カメラID使用箇所削除）
        private void msg_DeleteCameraIdListUsageFromTable(Collection<int> colCameraId)
        {
            EquipmentSetting EqSett = new EquipmentSetting();

            // After the camera id usages are removed, only the hierarchy cache is reset; the
            // camera and equipment caches are left as they are.
            EqSett.DeleteCameraIdListUsageFromTable(colCameraId);

            DBDataTable.initialize_T_MHIERARCHY();
        }

        // 機器情報取得処理（EX装置）
        private int msg_GetExDeviceSetting(ref ExDeviceSettingModel.ExDeviceSetting ExDeviceInfo)
        {
            ExDeviceSetting exSetting = new ExDeviceSetting();
            // The helper fills an out parameter, so whatever the caller passed through ref is
            // replaced. The helper's int result is returned without a cast.
            return exSetting.GetExDeviceSetting(out ExDeviceInfo);
        }

        //機器情報登録／更新処理（EX装置）
        private int msg_SetExDeviceSetting(ExDeviceSettingModel.ExDeviceSetting ExDeviceInfo)
        {
            ExDeviceSetting exSetting = new ExDeviceSetting();
            // The EX device setting write resets no DBDataTable cache.
            return (int)exSetting.SetExDeviceSetting(ExDeviceInfo);
        }

        // EX連携情報リスト取得処理
        private int msg_GetExDeviceLinkage(ref List<ExDeviceLinkageModel> exDeviceLinkageInfo)
        {
            ExDeviceSetting exSetting = new ExDeviceSetting();
            // exDeviceLinkageInfo is always reassigned through the helper's out parameter.
            return exSetting.GetExDeviceLinkage(out exDeviceLinkageInfo);
        }

        // EX連携情報登録・更新処理（更新フラグ判定）
        private int msg_SetExDeviceLinkage(ExDeviceLinkageModel exDeviceLinkageInfo, bool updateFlg, ref int duplicationID)
        {
            ExDeviceSetting exSetting = new ExDeviceSetting();
            // updateFlg and duplicationID pass straight through. Whatever the helper writes to
            // duplicationID reaches the caller through ref.
            int result = exSetting.SetExDeviceLinkage(exDeviceLinkageInfo, updateFlg, ref duplicationID);
            return result;
        }

        // EX連携情報削除処理
        private void msg_DeleteExDeviceLinkage(Collection<int> idList)
        {
            ExDeviceSetting exSetting = new ExDeviceSetting();
            // Deletes the EX linkage entries named by idList. No cache reset follows.
            exSetting.DeleteExDeviceLinkage(idList);
        }

        // EX連携情報削除処理（装置削除時）
        private void msg_DeleteExDeviceLinkageFromEquipment()
        {
            ExDeviceSetting exSetting = new ExDeviceSetting();
            // This takes no arguments, so which linkage rows it removes is decided entirely inside
            // ExDeviceSetting.
            exSetting.DeleteExDeviceLinkageFromEquipment();
        }

        // EX連携情報削除処理（連携先カテゴリID削除時）
        private void msg_DeleteExDeviceLinkageFromCategoryID(Collection<int> idList)
        {
            ExDeviceSetting exSetting = new ExDeviceSetting();
            // Removes linkage entries by linked category id rather than by linkage id.
            exSetting.DeleteExDeviceLinkageFromCategoryID(idList);
        }

        #region 音声抽出［付・消］
        /// <summary>
        /// 音声抽出情報取得
        /// </summary>
        /// <param name="exAudioInfo"></param>
        /// <returns></returns>
        private int msg_GetExtractionAudioInfo(ref Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo)
        {
            ExtractionAudioInfo eaInfo = new ExtractionAudioInfo();
            // The nested dictionary is keyed by two int levels. It is always reassigned from the
            // helper's out parameter.
            int result = eaInfo.GetExtractionAudioInfo(out exAudioInfo);
            return result;
        }
        /// <summary>
        /// 音声抽出情報削除
        /// </summary>
        /// <param name="groupSettingModel"></param>
        /// <returns></returns>
        private int msg_DeleteExtractionAudioInfo(Collection<GroupSettingModel> groupSettingModel)
        {
            ExtractionAudioInfo eaInfo = new ExtractionAudioInfo();
            // The helper receives the group setting models themselves, not just their ids.
            int result = eaInfo.DeleteExtractionAudioInfo(groupSettingModel);
            return result;
        }

        /// <summary>
        /// 音声抽出情報存在チェック
        /// </summary>
        /// <param name="grpSeqId"></param>
        /// <param name="groupSettingModel"></param>
        /// <returns></returns>
        private int msg_CheckExtractionAudioInfo(int grpSeqId, Collection<GroupSettingModel> groupSettingModel)
        {
            ExtractionAudioInfo eaInfo = new ExtractionAudioInfo();
            // The check is scoped by grpSeqId together with the group settings collection. It only
            // reports a code and writes nothing.
            int result = eaInfo.CheckExtractionAudioInfo(grpSeqId, groupSettingModel);
            return result;
        }
        #endregion

        #region グループ設定
        private int msg_GetGroupSetting(ref Collection<GroupSettingModel> groupData)
        {
            GroupSetting groupSetting = new GroupSetting();
            // groupData is replaced through the helper's out parameter whatever the caller passed
            // in.
            int result = groupSetting.GetGroupSetting(out groupData);
            return result;
        }
        private int msg_AddGroupSetting(GroupSettingModel groupData)
        {
            GroupSetting groupSetting = new GroupSetting();
            // Group setting handlers reset no DBDataTable cache, unlike the equipment handlers.
            int result = groupSetting.AddGroupSetting(groupData);

            return result;
        }
        private int msg_ConfirmSequenceUsage(Collection<int> cameraGroupSeq)
        {
            GroupSetting groupSetting = new GroupSetting();
            // Each Confirm handler in this region checks one kind of usage of the given group
            // sequences and writes nothing. msg_DeleteGroupSetting runs none of these checks
            // itself.
            int result = groupSetting.ConfirmSequenceUsage(cameraGroupSeq);
            return result;

        }
        private int msg_UpdateGroupSetting(GroupSettingModel groupData)
        {
            GroupSetting groupSetting = new GroupSetting();
            int result = groupSetting.UpdateGroupSetting(groupData);
            return result;
        }

        private int msg_ConfirmUserUsage(Collection<int> cameraGroupSeq)
        {
            GroupSetting groupSetting = new GroupSetting();
            // This checks whether users still reference the given group sequences.
            int result = groupSetting.ConfirmUserUsage(cameraGroupSeq);

            return result;
        }
        private int msg_ConfirmSystemSettingUsage(Collection<int> cameraGroupSeq)
        {
            GroupSetting groupSetting = new GroupSetting();
            // This checks references from the system settings.
            int result = groupSetting.ConfirmSystemSettingUsage(cameraGroupSeq);

            return result;
        }

        private int msg_ConfirmAlarmLinkageUsage(Collection<int> cameraGroupSeq)
        {
            GroupSetting groupSetting = new GroupSetting();
            // This checks references from the alarm linkage settings.
            int result = groupSetting.ConfirmAlarmLinkageUsage(cameraGroupSeq);

            return result;
        }
        private int msg_ConfirmSystemSettingASE202Usage(Collection<int> cameraGroupSeq)
        {
            GroupSetting groupSetting = new GroupSetting();
            // A separate system-setting check under its own helper method.
            int result = groupSetting.ConfirmSystemSettingASE202Usage(cameraGroupSeq);

            return result;
        }

        private void msg_DeleteGroupSetting(Collection<int> cameraGroupSeq)
        {
            GroupSetting groupSetting = new GroupSetting();
            // The delete reports no result. The explicit return below has no effect beyond ending
            // the method.
            groupSetting.DeleteGroupSetting(cameraGroupSeq);

            return;
        }
        #endregion

        #region 個別グループ設定
        private int msg_AddIndividualGroupSetting(IndividualGroupSettingModel groupData)
        {
            IndividualGroupSetting groupSetting = new IndividualGroupSetting();
            // Individual group handlers also reset no cache.
            int result = groupSetting.AddIndividualGroupSetting(groupData);

            return result;
        }

        private int msg_UpdateIndividualGroupSetting(IndividualGroupSettingModel groupData)
        {
            IndividualGroupSetting groupSetting = new IndividualGroupSetting();
            int result = groupSetting.UpdateIndividualGroupSetting(groupData);
            return result;
        }

        private int msg_UpdateIndividualGroupSettingOfListOfOrder(List<IndividualGroupSettingModel> groupsData)
        {
            IndividualGroupSetting groupSetting = new IndividualGroupSetting();
            // The whole list goes to the helper in one call, which updates the groups' order.
            int result = groupSetting.UpdateIndividualGroupSettingOfListOfOrder(groupsData);
            return result;
        }

        private void msg_DeleteIndividualGroupSetting(Collection<int> IndividualGroupSeqCol)
        {
            IndividualGroupSetting groupSetting = new IndividualGroupSetting();
            // Nothing is returned, so a caller has no status for this delete.
            groupSetting.DeleteIndividualGroupSetting(IndividualGroupSeqCol);
            return;
        }

        private int msg_GetIndividualGroupListForUserSeq(int userSeq, ref Collection<IndividualGroupModel> IndividualGroup)
        {
            IndividualGroupSetting igs = new IndividualGroupSetting();
            // The groups for userSeq are returned through ref. The collection is always reassigned
            // by the helper's out parameter.
            return igs.GetIndividualGroupListForUserSeq(userSeq, out IndividualGroup);
        }
        #endregion
        //ASM-1070
        #region 機器階層設定
        private int msg_SetGroupHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchyGroupModel> hierarchyGroup)
        {
            GroupHierarchySetting ghSetting = new GroupHierarchySetting();
            // Group hierarchy writes reset no cache, unlike msg_SetHierarchyInfo, which resets
            // T_MHIERARCHY.
            return ghSetting.SetGroupHierarchyInfo(hierarchySetting, hierarchyGroup);
        }
        private int msg_GetGroupHierarchyInfoRemote(int targetID,
            ref List<HierarchySettingModel> hierarchySetting,
            ref List<HierarchyGroupModel> hierarchyGroup)
        {
            GroupHierarchySetting ghSetting = new GroupHierarchySetting();
            // Both lists are reassigned through out parameters for targetID, replacing whatever
            // the caller passed.
            return ghSetting.GetGroupHierarchyInfo(targetID, out hierarchySetting, out hierarchyGroup);
        }

        private int msg_GetAllGroupHierarchyInfoRemote(
            ref List<HierarchyGroupModel> hierarchyGroup)
        {
            GroupHierarchySetting ghSetting = new GroupHierarchySetting();
            // This returns every group hierarchy, with no target filter.
            return ghSetting.GetAllGroupHierarchyInfo(out hierarchyGroup);
        }

        #endregion
        
        //機器系統情報設定（階層設定）
        private int msg_SetHierarchyInfo(List<HierarchySettingModel> hierarchySetting, List<HierarchyCameraModel> hierarchyCamera)
        {
            HierarchySetting hSetting = new HierarchySetting();
            // The hierarchy settings and the camera list are written together in one helper call
            // before the cache reset.
            int result = hSetting.SetHierarchyInfo(hierarchySetting, hierarchyCamera);

            //機器系統テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_T_MHIERARCHY();
            return result;
        }
        #region レイアウト設定
        private void msg_GetLayoutSetting(ref List<LayoutSettingModel> layoutSettingModel)
        {
            // ASSHEE-804レグレッション対策
            if (DBDataTable.Initialized)
            {
                // Once DBDataTable reports Initialized, the layout is served from its cache.
                // Before that, it is read through a new LayoutSetting. Both branches assign the
                // out parameter, so the caller always gets a fresh list reference.
                DBDataTable.GetLayoutSetting(out layoutSettingModel);
            }
            else
            {
                LayoutSetting layoutSetting = new LayoutSetting();
                layoutSetting.GetLayoutSetting(out layoutSettingModel);
            }
            // ここまで
        }

        private void msg_UpdateLayoutSetting(List<LayoutSettingModel> layoutSettingModel)
        {
            LayoutSetting layoutSetting = new LayoutSetting();
            // The layout cache is reset right after the write, so msg_GetLayoutSetting does not
            // serve rows from before the update out of the cache.
            layoutSetting.UpdateLayoutSetting(layoutSettingModel);

            //レイアウト設定テーブルキャッシュクリア（テーブル作成処理による上書き）
            DBDataTable.initialize_t_mLayoutSetting();
        }
        #endregion

        #region レベル設定
        private int msg_GetLevelSetting(ref Dictionary<int, LevelSettingModel> levelDateDictionary)
        {
            LevelSetting levelSetting = new LevelSetting();
            // levelDateDictionary is always reassigned from the helper's out parameter.
            int result = levelSetting.GetLevelSetting(out levelDateDictionary);
            return result;
        }
        private void msg_UpdateLevelSetting(Dictionary<int, LevelSettingModel> levelDateDictionary)
        {
            LevelSetting levelSetting = new LevelSetting();
            // The level update returns nothing and resets no cache.
            levelSetting.UpdateLevelSetting(levelDateDictionary);
        }

        #endregion

        #region メールサーバ設定
        private int msg_GetMailServerSetting(ref MailServerSettingModel info)
        {
            MailServerSetting mailSetting = new MailServerSetting();
            // The helper's result is cast to int. info is always reassigned through out.
            return (int)mailSetting.GetMailServerSetting(out info);
        }

        private int msg_UpdateMailServerSetting(MailServerSettingModel info)
        {
            MailServerSetting mailSetting = new MailServerSetting();
            // The update's result is cast to int the same way.
            return (int)mailSetting.UpdateMailServerSetting(info);
        }
        #endregion

        #region メール設定
        private int msg_GetMailSetting(ref Collection<MailSettingData> mailList)
        {
            MailSetting mailSetting = new MailSetting();
            // mailList is always replaced by the helper's out parameter.
            int result = mailSetting.GetMailSetting(out mailList);

            return result;
        }
        private int msg_AddMailSetting(string name, string mailAddr)
        {
            MailSetting mailSetting = new MailSetting();
            // name and mailAddr pass through as given; the handler does no checking of its own.
            int result = mailSetting.AddMailSetting(name, mailAddr);

            return result;
        }
        private int msg_UpdateMailSetting(int id, string name, string mailAddr)
        {
            MailSetting mailSetting = new MailSetting();
            // The entry to change is chosen by id.
            int result = mailSetting.UpdateMailSetting(id, name, mailAddr);

            return result;
        }
        private void msg_DeleteMailSetting(Collection<int> idList)
        {
            MailSetting mailSetting = new MailSetting();
            // Deletes the entries named by idList, with no result returned.
            mailSetting.DeleteMailSetting(idList);
        }
        #endregion////////////////////////////////////////////////////

        #region マップ設定
        private int msg_GetMapSetting(ref Collection<MapSettingModel> mapData)
        {
            MapSetting mapSetting = new MapSetting();
            int result;
            // mapData is assigned through out, so the caller's collection is replaced.
            result = mapSetting.GetMapSetting(out mapData);
            return result;
        }

        private int msg_AddMapSetting(MapSettingModel mapData)
        {
            MapSetting mapSetting = new MapSetting();
            // Map handlers reset no DBDataTable cache.
            int result = mapSetting.AddMapSetting(mapData);
            return result;
        }

        private int msg_GetMapImageSetting(int mapSeq, ref byte[] image)
        {
            MapSetting mapSetting = new MapSetting();
            int result;
            // The image bytes for mapSeq come back through ref. The array is always reassigned by
            // the helper's out parameter.
            result = mapSetting.GetMapImage(mapSeq, out image);
            return result;
        }
        private int msg_GetIconImageSetting(int mapSeq, int arrangeSeq, ref byte[] image)
        {
            MapSetting mapSetting = new MapSetting();
            int result;
            // An icon is picked by the pair mapSeq and arrangeSeq, and its bytes are always
            // reassigned through out.
            result = mapSetting.GetIconImage(mapSeq, arrangeSeq, out image);
            return result;
        }

        private int msg_UpdateMapSetting(List<MapSettingModel> mapData)
        {
            MapSetting mapSetting = new MapSetting();
            // This update takes a List, while the map query and usage handlers use Collection.
            int result = mapSetting.UpdateMapSetting(mapData);
            return result;
        }

        private int msg_ConfirmMapArangeUsage(Collection<int> mapSeq)
        {
            MapSetting mapSetting = new MapSetting();
            int result;
            // This only reports usage for the given map sequences and writes nothing.
            result = mapSetting.ConfirmMapArangeUsage(mapSeq);
            return result;
        }
        #endregion/////////////////////////////////
    }
}
