/*
 * Builds the default advanced-setting view model for a master camera row: each dropdown gets a
 * DataTable of caption/value rows plus a preselected value, partly from the camera setting
 * catalog, and GetAdvancedCameraSetting is applied last to the finished model. The other static
 * helpers act on equipment data through ASDBRemoteObjectWrapper. They decide New versus Update by
 * matching an equipment ID and reset the pan-tilt type of every camera on the equipment whose
 * master camera matches. They delete one offline equipment record, matched by ID when its MAC is
 * empty and by MAC otherwise, and write per-camera PCMOR settings when the licence option allows
 * it. One more turns on a live-audio registry flag for the ASM300 lineup; the helpers share no
 * state and each call stands alone.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using EditType = Lorvolin.Bus.Asx.Logic.Setting.EquipmentCatalogSetting.EditType;
using CompressType = Lorvolin.Bus.Asx.Logic.Equipments.CompressType;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// modelID (default -1) is used only by CreateAudioRecordingItems; every other list here is
        /// the same for any model.
        /// </summary>
        public static AdvancedSettingViewModel GetMasterRow(int modelID = -1)
        {
            AdvancedSettingViewModel advancedSettingDataModel = new AdvancedSettingViewModel();
   
            // IsMaster
            advancedSettingDataModel.IsMaster = true;
            
            // Live
            advancedSettingDataModel.LiveItem = new DataTable();
            // Every list table in this method has the same two columns, a string Text caption and
            // an int Value, and the matching property is set to one of those Values rather than to
            // a row index.
            advancedSettingDataModel.LiveItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.LiveItem.Columns.Add("Value", typeof(int));
            advancedSettingDataModel.LiveItem.Rows.Add(SettingMessageResource.EQP_CTL_GETTARGET_0, 0);
            advancedSettingDataModel.LiveItem.Rows.Add(SettingMessageResource.EQP_CTL_GETTARGET_1, 1);
            // The third Live entry stores 2, so the selected Live value is one of 0, 1 or 2
            // whatever the resource key names suggest.
            advancedSettingDataModel.LiveItem.Rows.Add(SettingMessageResource.EQP_CTL_GETTARGET_20, 2);
            advancedSettingDataModel.Live = 0;
            
            // Compression technology
            advancedSettingDataModel.CompressionTechnologyItem = new DataTable();
            advancedSettingDataModel.CompressionTechnologyItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.CompressionTechnologyItem.Columns.Add("Value", typeof(int));
            advancedSettingDataModel.CompressionTechnologyItem.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, 0);
            // Compression values come from the CompressType enum cast to int, with captions from
            // CompressListString; value 0 is the unknown entry and is the default.
            advancedSettingDataModel.CompressionTechnologyItem.Rows.Add(CompressType.H265.CompressListString(), (int)CompressType.H265);
            advancedSettingDataModel.CompressionTechnologyItem.Rows.Add(CompressType.H264.CompressListString(), (int)CompressType.H264);
            advancedSettingDataModel.CompressionTechnologyItem.Rows.Add(CompressType.MPEG4.CompressListString(), (int)CompressType.MPEG4);
            advancedSettingDataModel.CompressionTechnologyItem.Rows.Add(CompressType.MJPEG.CompressListString(), (int)CompressType.MJPEG);
            advancedSettingDataModel.CompressionTechnology = 0;

            // ---- Stream ----
            // Resolution.Stream1
            advancedSettingDataModel.Stream1ResolutionItem = new DataTable();
            advancedSettingDataModel.Stream1ResolutionItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.Stream1ResolutionItem.Columns.Add("Value", typeof(int));
            // The unknown Stream1 entry uses -1, not 0. Stream1Resolution itself is only set in
            // the loop below, so with no catalog or no defaultid match it keeps the view model's
            // initial value.
            advancedSettingDataModel.Stream1ResolutionItem.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, -1);

            // プルダウンにセットする値と初期値を取得
            resolutionlist tResolutionList = CameraSettingManager.Instance.GetAllResorution();
            if (tResolutionList != null)
            {
                // Every catalog entry is added in catalog order, and the one whose id equals
                // defaultid becomes the selection; for example, defaultid 3 makes
                // Stream1Resolution 3.
                foreach (resolution item in tResolutionList.resolution)
                {
                    if (item.id == tResolutionList.defaultid)
                    {
                        advancedSettingDataModel.Stream1Resolution = item.id;
                    }
                    advancedSettingDataModel.Stream1ResolutionItem.Rows.Add(item.display, item.id);
                }
            }

            // Resolution.JPEG
            advancedSettingDataModel.JpegResolutionItem = new DataTable();
            advancedSettingDataModel.JpegResolutionItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.JpegResolutionItem.Columns.Add("Value", typeof(int));
            advancedSettingDataModel.JpegResolutionItem.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, 0);
            advancedSettingDataModel.JpegResolutionItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0054, 1); // Set to same as Main
            // The fixed JPEG codes do not follow display order; each caption carries its own code
            // (for example "VGA/640x360" is stored as 10), so new rows must keep their exact code,
            // not a position.
            advancedSettingDataModel.JpegResolutionItem.Rows.Add("160x120/160x90", 19);
            advancedSettingDataModel.JpegResolutionItem.Rows.Add("QVGA/320x180", 8);
            advancedSettingDataModel.JpegResolutionItem.Rows.Add("400x300", 20);
            advancedSettingDataModel.JpegResolutionItem.Rows.Add("VGA/640x360", 10);
            advancedSettingDataModel.JpegResolutionItem.Rows.Add("800x600", 6);
            advancedSettingDataModel.JpegResolutionItem.Rows.Add("1280x960/1280x720", 15);
            advancedSettingDataModel.JpegResolutionItem.Rows.Add("1600x1200", 21);
            advancedSettingDataModel.JpegResolutionItem.Rows.Add("1920x1080", 16);
            advancedSettingDataModel.JpegResolutionItem.Rows.Add("2048x1536", 5);
            advancedSettingDataModel.JpegResolution = 0;

            // Stream Type
            advancedSettingDataModel.StreamTypeItem = new DataTable();
            advancedSettingDataModel.StreamTypeItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.StreamTypeItem.Columns.Add("Value", typeof(int));
            // Stream type 0 is unknown; 1 to 5 are the selectable modes, and 0 stays selected by
            // default.
            advancedSettingDataModel.StreamTypeItem.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, 0);
            advancedSettingDataModel.StreamTypeItem.Rows.Add(SettingMessageResource.EQP_CTL_STREAM_MODE_1, 1);
            advancedSettingDataModel.StreamTypeItem.Rows.Add(SettingMessageResource.EQP_CTL_STREAM_MODE_2, 2);
            advancedSettingDataModel.StreamTypeItem.Rows.Add(SettingMessageResource.EQP_CTL_STREAM_MODE_3, 3);
            advancedSettingDataModel.StreamTypeItem.Rows.Add(SettingMessageResource.EQP_CTL_STREAM_MODE_4, 4);
            advancedSettingDataModel.StreamTypeItem.Rows.Add(SettingMessageResource.EQP_CTL_STREAM_MODE_5, 5);
            advancedSettingDataModel.StreamType = 0;

            // バリュー　参考：GetAuthenticationItem
            int intEnabled = 0;
            int intAuthentication = 0;

            // GetAuthenticationItem returns the list table and writes the selected value and the
            // enabled flag through the two ref ints, which start at 0 and are copied into the
            // model as the call leaves them.
            advancedSettingDataModel.AuthenticationItem = GetAuthenticationItem(EquipmentSettingType.PIE_AUTHENTICATION, string.Empty, string.Empty, true, true, ref intEnabled, ref intAuthentication, string.Empty);
            advancedSettingDataModel.Authentication = intAuthentication;
            advancedSettingDataModel.AuthenticationIsEnabled = intEnabled;
            
            // Internet mode
            advancedSettingDataModel.InterNetModeItem = new DataTable();
            advancedSettingDataModel.InterNetModeItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.InterNetModeItem.Columns.Add("Value", typeof(int));
            advancedSettingDataModel.InterNetModeItem.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, 0);
            // Here caption 0045 stores 2 and 0046 stores 1, the same pairing as Zentelix, AV
            // timing correction and MOR, whereas SSL, Cipher and VMD alarm store 0 and 1 for the
            // same captions; a value is only meaningful for the list it came from.
            advancedSettingDataModel.InterNetModeItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 2);
            advancedSettingDataModel.InterNetModeItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
            advancedSettingDataModel.InterNetMode = 0;
                        
            // SSL
            advancedSettingDataModel.SSLItem = new DataTable();
            advancedSettingDataModel.SSLItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.SSLItem.Columns.Add("Value", typeof(int));
            // SSL needs -1 for unknown because 0 is a real value (SSL on), so the default -1 shows
            // the unknown entry.
            advancedSettingDataModel.SSLItem.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, -1);
            advancedSettingDataModel.SSLItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0); // 0 = SSL ON
            advancedSettingDataModel.SSLItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1); // 1 = SSL OFF
            advancedSettingDataModel.SSL = -1;

            // Cipher
            advancedSettingDataModel.CipherItem = new DataTable();
            advancedSettingDataModel.CipherItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.CipherItem.Columns.Add("Value", typeof(int));
            advancedSettingDataModel.CipherItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0);
            advancedSettingDataModel.CipherItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
            advancedSettingDataModel.Cipher = 0;
                        
            // Zentelix_Communication
            advancedSettingDataModel.ZentelixItem = new DataTable();
            advancedSettingDataModel.ZentelixItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.ZentelixItem.Columns.Add("Value", typeof(int));
            // Zentelix has no unknown entry; its default of 2 picks the first caption.
            advancedSettingDataModel.ZentelixItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 2);
            advancedSettingDataModel.ZentelixItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
            advancedSettingDataModel.Zentelix = 2;
                        
            // Image Quality
            advancedSettingDataModel.ImageQualityItem = new DataTable();
            advancedSettingDataModel.ImageQualityItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.ImageQualityItem.Columns.Add("Value", typeof(int));
            advancedSettingDataModel.ImageQualityItem.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, -1);
            // Unknown unless the catalog holds an id 0 entry, whose value becomes the default.
            advancedSettingDataModel.ImageQuality = -1;
            // Quality rows store item.value, not item.id, as their Value, so ImageQuality holds a
            // catalog quality value; for example an id 0 entry with value 70 would preselect 70.
            qualitylist tQualityList = CameraSettingManager.Instance.GetAllQuality();
            if (tQualityList != null)
            {
                foreach (quality item in tQualityList.quality)
                {
                    if (item.id == 0)
                    {
                        advancedSettingDataModel.ImageQuality = item.value;
                    }
                    advancedSettingDataModel.ImageQualityItem.Rows.Add(item.display, item.value);
                }
            }

            // Audio Recording
            advancedSettingDataModel.AudioRecordingItem = CreateAudioRecordingItems(true, modelID);

            // AudioRecording starts at -1 whatever rows CreateAudioRecordingItems built for this
            // modelID.
            advancedSettingDataModel.AudioRecording = -1;
            
             // VMD Alarm
            advancedSettingDataModel.VmdAlarmItem = new DataTable();
            advancedSettingDataModel.VmdAlarmItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.VmdAlarmItem.Columns.Add("Value", typeof(int));
            advancedSettingDataModel.VmdAlarmItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0);
            advancedSettingDataModel.VmdAlarmItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
            advancedSettingDataModel.VmdAlarm = 0;
            
            // AV timing correction: 0 is unknown and the default, and the on/off captions store 2
            // and 1.
            advancedSettingDataModel.AVTimingCorrectionItem = new DataTable();
            advancedSettingDataModel.AVTimingCorrectionItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.AVTimingCorrectionItem.Columns.Add("Value", typeof(int));
            advancedSettingDataModel.AVTimingCorrectionItem.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, 0);
            advancedSettingDataModel.AVTimingCorrectionItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 2);
            advancedSettingDataModel.AVTimingCorrectionItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
            advancedSettingDataModel.AVTimingCorrection = 0;
            
            advancedSettingDataModel.SmartCodingItem = new DataTable();
            advancedSettingDataModel.SmartCodingItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.SmartCodingItem.Columns.Add("Value", typeof(int));
            // Smart coding uses -1 for unknown, since 0 and 1 are both real choices, and defaults
            // to -1.
            advancedSettingDataModel.SmartCodingItem.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, -1);
            advancedSettingDataModel.SmartCodingItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0048, 0);
            advancedSettingDataModel.SmartCodingItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0049, 1);
            advancedSettingDataModel.SmartCoding = -1;
                        
            advancedSettingDataModel.MORItem = new DataTable();
            advancedSettingDataModel.MORItem.Columns.Add("Text", typeof(string));
            advancedSettingDataModel.MORItem.Columns.Add("Value", typeof(int));
            advancedSettingDataModel.MORItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 2);
            advancedSettingDataModel.MORItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
            // MOR starts at 1, the second caption, unlike Zentelix, whose default of 2 selects the
            // first caption.
            advancedSettingDataModel.MOR = 1;     

            // GetAdvancedCameraSetting receives the model by ref only after every default above is
            // set, so whatever it writes overrides them; the resolution list it returns through
            // resitems is not used here.
            resolutionlist resitems;
            // ゲートウェイ：初期CAMERA/MASTERのために 0を設定する
            GetAdvancedCameraSetting(ref advancedSettingDataModel, out resitems, 0, null, false, false, false, true, true, false, false, false, true, true, 4, string.Empty);

            return advancedSettingDataModel;
        }
        
        /// <summary>
        /// EditTypeを取得する
        /// </summary>
        /// <param name="allOnlineEquipment">オンライン設備のリスト</param>
        /// <param name="equipmentId">設備ID</param>
        /// <returns>EditType.Update or EditType.New</returns>
        public static EditType GetEditType(Collection<EquipmentModel> allOnlineEquipment, int equipmentId)
        {
            // The result is New unless some equipment in the list has the same ID; the first match
            // switches it to Update and stops the scan, and an empty list gives New. For example,
            // IDs {5, 7} with equipmentId 7 give Update.
            EditType type = EditType.New;

            // Modify:If the device to be added is an existed device, change it to　Update.
            foreach (EquipmentModel item in allOnlineEquipment)
            {
                if (item.EquipmentId != equipmentId) continue;

                type = EditType.Update;
                break;
            }
            return type;
        }

        /// <summary>
        /// カメラアイコンを返却する。
        /// </summary>
        /// <param name="cameraId">CameraID</param>
        public static void ReturnCameraIcon(int cameraId)
        {
            // The log line is written on every call, even when cameraId is 0 and nothing else
            // happens.
            APLog.PrintEx("SetupAp",
                APLog.LogLevel.INFO, "ReturnCameraIcon()");
            // MasterモデルのIconを設定（Masterのみ設定する。Slaveは設定不要）
            // 初期ロード時ですでにパンチルトが抜けている場合は更新しない
            if (cameraId != 0)
            {
                Collection<EquipmentModel> eqpList = null;
                // The operation equipment list is read only when the call returns Const.SUCCESS;
                // on any other result the method does nothing further.
                if (ASDBRemoteObjectWrapper.GetEquipmentInfoList((short)OperationType.Operation, ref eqpList) == Const.SUCCESS)
                {
                    foreach (EquipmentModel item in eqpList)
                    {
                        // Only the master camera entry of each equipment is compared, so a
                        // cameraId that belongs to a slave camera finds no match and changes
                        // nothing.
                        if (item.CameraList[(int)Const.CAMERA_NO_MASTER].CameraId == cameraId)
                        {
                            // Only the first equipment whose master camera matches is considered;
                            // if its master pan-tilt type is anything other than 201, the scan
                            // ends with nothing written.
                            if (item.CameraList[(int)Const.CAMERA_NO_MASTER].PanTiltType != 201)
                            {
                                break;
                            }
                            foreach (CameraModel cameraItem in item.CameraList.Values)
                            {
                                // Every camera of that equipment, slaves included, is set to 20
                                // first, and the whole equipment is then written back in a single
                                // update call.
                                cameraItem.PanTiltType = 20;
                            }
                            ASDBRemoteObjectWrapper.UpdateIndependentEquipmentInfo(item);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In case of updating offline device, it is necessary to remove original row.
        /// </summary>
        /// <param name="targetData"></param>
        public static void DeteleOffLineEquipmentFromBD(EquipmentSettingDataModel targetData)
        {
            // 検索条件で設備を再取得
            Collection<EquipmentModel> eqpLists = new Collection<EquipmentModel>();
            // The status returned by the list call is not checked; the collection starts empty, so
            // if nothing is filled in the loop simply does nothing.
            ASDBRemoteObjectWrapper.GetOffLineEquipmentInfoAllList(ref eqpLists);
            foreach (EquipmentModel item in eqpLists)
            {
                // WAN: Delete dummy offline-equipment
                if (string.IsNullOrEmpty(item.MacAddress))
                {
                    if (item.EquipmentId == targetData.OffLineEquipmentId)
                    {
                        ASDBRemoteObjectWrapper.DeleteOffLineEquipmentInfo(item);
                        // At most one record is deleted: the first match returns, and any later
                        // duplicates stay in the database.
                        return;
                    }
                    continue;
                }

                // LAN: Delete offline-equipment
                if (item.MacAddress == targetData.MacAddress)
                {
                    ASDBRemoteObjectWrapper.DeleteOffLineEquipmentInfo(item);
                    return;
                }
            }
        }

        /// <summary>
        /// DBにPCMOR情報を登録する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="equipment"></param>
        /// <param name="morInfoList"></param>
        public static void SetDbPCMORInfo(EditType type,
            EquipmentModel equipment,
            SortedList<int, List<PCMORSettingModel>> morInfoList)
        {
            // PCMOR data is written only when the PRIVACY_MASKING_OR_RESTORE option is licensed
            // and the catalog is neither GXE500 nor GXE100; otherwise the method has no effect.
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PRIVACY_MASKING_OR_RESTORE) == true
                && equipment.CatalogName != Const.IND_GXE500 && equipment.CatalogName != Const.IND_GXE100)
            {
                // マスターの情報を登録する。
                foreach (var setting in equipment.CameraList)
                {
                    // 登録するPCMOR情報を取得する
                    List<PCMORSettingModel> setList;
                    // Cameras whose key has no entry in morInfoList are skipped and keep their
                    // stored PCMOR data. For a found list, IDs are patched first, then on Update
                    // the camera's stored rows are deleted so that the insert replaces them
                    // instead of adding to them.
                    if (morInfoList.TryGetValue(setting.Key, out setList))
                    {
                        foreach (PCMORSettingModel item in setList)
                        {
                            // An entry with CameraID 0 takes the ID of the camera under the same
                            // key; for example, an entry under key 0 whose camera has ID 42 is
                            // saved with CameraID 42. Nonzero IDs are left as they are.
                            if (item.CameraID == 0)
                            {
                                item.CameraID = setting.Value.CameraId;
                            }
                        }

                        // 設備登録時：登録ボタン押下
                        if (type == EditType.Update)
                        {
                            //Delete the setting data before inserting
                            ASDBRemoteObjectWrapper.DeletePCMORSettingData(setting.Value.CameraId);
                        }
                        
                        // PCMOR情報をDBに登録
                        ASDBRemoteObjectWrapper.SetPCMORSettingData(setList);
                    }
                }
            }
        }

        /// <summary>
        /// ASMPC-V3000-728-No.3対応
        /// オーディオ設定（オーディオ再生ON）に変更する
        /// </summary>
        /// <returns>true:変更した、false:変更してない</returns>
        public static bool ChangeAudioSetting()
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Start");
            bool isChange = false;
            // Outside the ASM300 lineup the method returns false without reading the registry.
            if (ConstantManager.Lineup == ConstantManager.LineUp.ASM300)
            {
                // レジストリにオーディオ設定（オーディオ再生ON）が設定されていない場合
                if (RegistryRemoteObjectWrapper.GetIntRegistry(Const.ASM300_SETTING, Const.AudioLivePlay) == Const.OFF)
                {
                    // The value is set and then SaveRegistry is called for the same section, and
                    // only this path returns true.
                    RegistryRemoteObjectWrapper.SetIntRegistry(Const.ASM300_SETTING, Const.AudioLivePlay, Const.ON);
                    RegistryRemoteObjectWrapper.SaveRegistry(Const.ASM300_SETTING);
                    isChange = true;
                }
            }
            return isChange;
        }
    }
}
