/*
 * Saves one recorder's equipment settings to the database, then writes the related network
 * microphone and PCMOR records for its cameras. SaveRecoderInfo first stores the caller's mic and
 * PCMOR lookup tables in the instance fields, because SetDbNetworkMic and SetDbPCMORInfo read them
 * from there instead of taking them as parameters. It adds or updates the equipment record and
 * stops with -2 if that call fails. Otherwise it writes the mic and PCMOR data and deletes fisheye
 * crop entries wherever cameras have them. The class also holds an input check for recorder fields
 * and a helper that turns on live audio playback in the registry when a network mic channel is
 * present.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;


namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public class EquipmentSettingData
    {
        #region Private内部変数

        /// <summary>
        /// Mic model for each linked channel number, looked up with the channel taken from
        /// _dicMicChannelCh. SaveRecoderInfo replaces this field on every call.
        /// </summary>
        SortedList<int, NetworkMicModel> _dicChMicModel = new SortedList<int, NetworkMicModel>();
        /// <summary>
        /// Maps a mic channel's ChannelId to the channel it is linked with. SaveRecoderInfo
        /// replaces this field on every call.
        /// </summary>
        SortedList<int, int> _dicMicChannelCh = new SortedList<int, int>();
        /// <summary>
        /// PCMOR settings per camera, using the same keys as EquipmentModel.CameraList.
        /// </summary>
        SortedList<int, List<PCMORSettingModel>> _pcMORInfoList = new SortedList<int, List<PCMORSettingModel>>();
        #endregion

        #region Public メソッド

        /// <summary>
        /// DBへ保存する
        /// </summary>
        public int SaveRecoderInfo(ref EquipmentModel eqInfo,EquipmentCatalogSetting.EditType editType,
            SortedList<int,NetworkMicModel> micModelListInfo, SortedList<int, int> micChannelListInfo,
            SortedList<int, List<PCMORSettingModel>> pcMorListInfo)
        {
            // These fields must be set before SetDbNetworkMic and SetDbPCMORInfo run. The instance
            // keeps references to the caller's lists, not copies.
            _dicChMicModel = micModelListInfo;
            _dicMicChannelCh = micChannelListInfo;
            _pcMORInfoList = pcMorListInfo;
            TimelineServerSettingModel timelineServer;
            if (editType == EquipmentCatalogSetting.EditType.AddType)
            {
                // Every CameraId is zeroed before the add. The later steps read CameraId from
                // eqInfo after the ref call, so they use whatever IDs that call leaves there.
                foreach (var camera in eqInfo.CameraList.Values)
                {
                    camera.CameraId = 0;
                }

                // A nonzero result is treated as a duplicate camera (channel). The save stops with
                // -2 before any mic, PCMOR or fisheye data is touched.
                if (ASDBRemoteObjectWrapper.AddEquipmentInfo(ref eqInfo) != 0)
                {
                    // カメラ（チャンネル）の重複
                    ShowDuplication();
                    return -2; // 中止する
                }
                eqInfo.EquipmentId = eqInfo.EquipmentId;
                SetDbNetworkMic(EquipmentCatalogSetting.EditType.AddType, eqInfo);
                SetDbPCMORInfo(EquipmentCatalogSetting.EditType.AddType, eqInfo);
            }
            else
            {
                // A failed update also returns -2, but without the ShowDuplication log.
                if (ASDBRemoteObjectWrapper.UpdateEquipmentInfo(ref eqInfo) != 0)
                {
                    // カメラ（チャンネル）の重複
                    return -2; // 中止する
                }
                eqInfo.EquipmentId = eqInfo.EquipmentId;
                SetDbNetworkMic(EquipmentCatalogSetting.EditType.UpdateType, eqInfo);
                SetDbPCMORInfo(EquipmentCatalogSetting.EditType.UpdateType, eqInfo);
            }
            // 古い魚眼の切出しを削除
            foreach (var camera in eqInfo.CameraList.Values)
            {
                // This runs for both add and update, after the mic and PCMOR writes, and deletes
                // crop data only for cameras that have some.
                if (ASDBRemoteObjectWrapper.CheckFishEyeCropInfo(camera.CameraId))
                {
                    ASDBRemoteObjectWrapper.DeleteFishEyeCropInfo(camera.CameraId);
                }
            }
            timelineServer = new TimelineServerSettingModel();
            ASDBRemoteObjectWrapper.GetTimelineServerSetting(ref timelineServer);
            // 0 means the equipment and its related records were written; -2 is the only other
            // result.
            return 0;
        }
        #endregion

        #region Private メソッド

        /// <summary>
        /// レコーダー情報の登録で正しい文字が入力されているか確認を行う
        /// </summary>
        /// <returns>入力データに誤りが有る場合は、false を返します。</returns>
        private bool CheckRecorderInfoForSetting(EquipmentModel datEquipmentModel)
        {
            APLog.Print("SetupAp", APLog.LogLevel.Debug,
                "MiddleItemEquipmentRegistForm.CheckRecorderInfoForSetting()");

            // err starts true and is only ever set to false, so every check runs and the result is
            // false if any one of them fails.
            bool err = true;
            // ＩＰアドレス
            CheckAddress cia = new CheckAddress(datEquipmentModel.IPAddress, 1, 255);
            string org_str = null;
            // When eliminateZero returns true, the rewritten address in org_str replaces the
            // model's IPAddress. The model keeps this change even if later checks fail.
            if(cia.eliminateZero(ref org_str))
                datEquipmentModel.IPAddress = org_str;

            if (!cia.CheckInputData())
            {
                err = false;
            }
            // HTTPポート番号
            CheckEquipmentHttpPortNo ceh = new CheckEquipmentHttpPortNo(
                datEquipmentModel.HttpPortNo.ToString(), 1, 5);
            // Port numbers are checked as their decimal text.
            if (!ceh.CheckInputData())
            {
                err = false;
            }
            // ログインＩＤ
            CheckCommonUserId ccu = new CheckCommonUserId(datEquipmentModel.EquipmentLoginId, 4, 14);
            if (!ccu.CheckInputData())
            {
                err = false;
            }
            // パスワード
            CheckUserPassword cup = new CheckUserPassword(datEquipmentModel.EquipmentLoginPass, 4, 8);
            if (!cup.CheckInputData())
            {
                err = false;
            }
            // レコーダー名
            CheckStringName csn = new CheckStringName(datEquipmentModel.EquipmentName, 1, 16);
            if (!csn.CheckInputData())
            {
                err = false;
            }
            // FTPポート番号
            CheckEquipmentFtpPortNo ceft = new CheckEquipmentFtpPortNo(datEquipmentModel.FtpPortNo.ToString(), 1, 5);
            if (!ceft.CheckInputData())
            {
                err = false;
            }

            return err;
        }


        /// <summary>
        /// カメラ（チャンネル）の重複を表示する
        /// </summary>
        private void ShowDuplication()
        {
            // This only writes a debug log entry.
            APLog.Print("SetupAp", APLog.LogLevel.Debug, "MiddleItemEquipmentRegistForm.ShowDuplication()");
        }


        /// <summary>
        /// ネットワークマイク情報登録を行う
        /// </summary>
        private void SetDbNetworkMic(EquipmentCatalogSetting.EditType type, EquipmentModel equipment)
        {
            // Each camera whose CompressType marks a network mic channel gets its mic record
            // inserted, updated or initialized. All other cameras are skipped.
            foreach (KeyValuePair<int, CameraModel> keyPair in equipment.CameraList)
            {
                CameraModel campanion = new CameraModel();
                // Looking up the pair's own key yields the same camera as keyPair.Value.
                if (equipment.CameraList.TryGetValue(keyPair.Key, out campanion))
                {
                    if (campanion.CompressType == (int)ConstantManager.CameraCompType.NETWORK_MIC_CHANNEL)
                    {
                        int chId;
                        NetworkMicModel micModel = new NetworkMicModel();
                        NetworkMicModel networkMicInfo = new NetworkMicModel();
                        // If the mic's ChannelId has no entry, TryGetValue leaves chId at 0. The
                        // branches below treat 0 as having no linked channel.
                        if (_dicMicChannelCh.TryGetValue(campanion.ChannelId, out chId))
                        {
                            if (_dicChMicModel.TryGetValue(chId, out micModel))
                            {
                                networkMicInfo.NetworkMicId = campanion.CameraId;
                                networkMicInfo.AVTimingRevision = micModel.AVTimingRevision;

                                foreach (KeyValuePair<int, CameraModel> dic in equipment.CameraList)
                                {
                                    // LinkageCameraId becomes the CameraId of the camera whose
                                    // ChannelId equals chId. If several cameras match, the last
                                    // one wins.
                                    if (chId == dic.Value.ChannelId)
                                    {
                                        networkMicInfo.LinkageCameraId = dic.Value.CameraId;
                                    }
                                }
                            }
                        }
                        // Example: an existing mic record with chId 3 is updated. An existing
                        // record with chId 0 goes to InitializeCameraIdSpecifiedMic instead. With
                        // no record and chId 0, nothing is written.
                        if (ASDBRemoteObjectWrapper.CheckMicId(campanion.CameraId) > 0)
                        {
                            if (chId != 0)
                            {
                                ASDBRemoteObjectWrapper.UpdateNetworkMicSetting(networkMicInfo);
                            }
                            else
                            {
                                ASDBRemoteObjectWrapper.InitializeCameraIdSpecifiedMic(campanion.CameraId);
                            }
                        }
                        else if(chId != 0)
                        {
                            ASDBRemoteObjectWrapper.SetNetworkMicSetting(networkMicInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// PCMOR情報登録を行う
        /// </summary>
        private void SetDbPCMORInfo(EquipmentCatalogSetting.EditType type, EquipmentModel equipment)
        {
            // Runs only when the PCMOR option is licensed and the catalog name is exactly ND400 or
            // NX400. Otherwise no PCMOR data is written or deleted.
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PCMOR))
            {
                if (equipment.CatalogName == "ND400" || equipment.CatalogName == "NX400")
                {
                    foreach (KeyValuePair<int, CameraModel> keyPair in equipment.CameraList)
                    {
                        List<PCMORSettingModel> tmpPcMor = new List<PCMORSettingModel>();
                        if (_pcMORInfoList.TryGetValue(keyPair.Key, out tmpPcMor))
                        {
                            foreach (var item in tmpPcMor)
                            {
                                // Entries with CameraID 0 take the camera's CameraId, which on an
                                // add is the value left by AddEquipmentInfo.
                                if (item.CameraID == 0)
                                {
                                    item.CameraID = keyPair.Value.CameraId;
                                }
                            }
                            // On an update, the camera's stored PCMOR rows are deleted first so
                            // the new list replaces them; on an add they are only inserted.
                            // Cameras with no entry in _pcMORInfoList are not touched.
                            if(type == EquipmentCatalogSetting.EditType.UpdateType) ASDBRemoteObjectWrapper.DeletePCMORSettingData(keyPair.Value.CameraId);
                            ASDBRemoteObjectWrapper.SetPCMORSettingData(tmpPcMor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 再生音声が再生されるか1回目判定
        /// </summary>
        private bool ChangeAudioSetting(EquipmentModel equipment)
        {
            APLog.Print("SetupAp", APLog.LogLevel.Debug, "MiddleItemEquipmentRegistForm.ChangeAudioSetting()");

            bool IsFirstChangeAudioSetting = false;
            // Skipped entirely for the ASM300 lineup, so the result there is always false.
            if (ConstantManager.Lineup != ConstantManager.LineupValue.ASM300) // ※ASM300のAudioLivePlay初期値は1
            {
                // AudioLivePlay無効、且つネットワークマイクの追加時は再生音声設定を有効にする
                if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "AudioLivePlay") == 0)
                {
                    // AudioLivePlay is set to 1 and saved only when it is 0 and at least one
                    // camera is a network mic channel. The loop stops at the first such camera.
                    foreach (KeyValuePair<int, CameraModel> keyPair in equipment.CameraList)
                    {
                        CameraModel campanion = new CameraModel();
                        if (equipment.CameraList.TryGetValue(keyPair.Key, out campanion))
                        {
                            if (campanion.CompressType == (int)ConstantManager.CameraCompType.NETWORK_MIC_CHANNEL)
                            {
                                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting","AudioLivePlay",1);
                                RegistryRemoteObjectWrapper.SaveRegistry("ASM300_Setting");
                                IsFirstChangeAudioSetting = true;
                                break;
                            }
                        }
                    }
                }
            }
            // True only when this call changed AudioLivePlay from 0 to 1. Once the value is 1,
            // later calls return false.
            return IsFirstChangeAudioSetting;
        }
        #endregion
    }
}
