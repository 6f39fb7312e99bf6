/*
 * Converts one recorder's BIN settings, held in a RecProperties object, to and from the editor's
 * data: the camera on one channel, the recording schedule, time sync values and region. It also
 * writes an alarm notify address and clears one ND400 camera, then saves the BIN file through the
 * model's BinFileReader. Each reader picks its field kinds by recorder family: ND400 first, then
 * the NX, NU and NX high-end groups, and every other model is read as the NV series. GetSchedule
 * and GetCameraData share audioDic on ND400. GetSchedule fills it, keyed by 0-based camera index,
 * so it must run first for GetCameraData to report audio on for ND400 channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcFileIO;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class RecorderBinFileComponent
    {
        /// <summary>
        /// 録画機単位のBIN情報からカメラ1台単位のBIN情報を取得する
        /// </summary>
        /// <param name="recModelID">録画機モデルID</param>
        /// <param name="version">モデル情報ファイルのバージョン</param>
        /// <param name="recProp">録画機単位のBIN情報</param>
        /// <param name="channelId">チャンネルID</param>
        /// <param name="modelId">モデルID</param>
        /// <param name="dispCatalogName">Model Name</param>
        /// <param name="cameraName">Camera Name</param>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="httpPort">Http Port</param>
        /// <param name="macAddress">Mac Address</param>
        /// <param name="userId">User Name</param>
        /// <param name="userPass">User Password</param>
        /// <param name="pairingCam">ペアリングカメラ情報</param>
        /// <param name="resolution">Resolution</param>
        /// <param name="rate">Frame Rate</param>
        /// <param name="quality">Quality</param>
        /// <param name="audio">音声の有無</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool GetCameraData(int recModelID, string version, RecProperties recProp, int channelId,
            out int modelId, out string dispCatalogName, out string cameraName, out string ipAddress, out int httpPort, out string macAddress,
            out string userId, out string userPass, out int pairingCam, out int resolution, out int rate, out int quality, out int audio, 
            out int smartCoding, Dictionary<int, bool> audioDic)
        {
            // The channel is logged as passed in, that is 1-based, before the branches below
            // decrement it.
            APLog.PrintEx("Setting", APLog.LogLevel.Info, "RecorderModelID = " + recModelID + ", Ch = " + channelId);
            // Every out value gets a default first, so each family branch assigns only what it
            // reads. The ND400 branch leaves macAddress, resolution, rate, quality and smartCoding
            // at these values.
            modelId = 0;
            dispCatalogName = string.Empty;
            cameraName = string.Empty;
            ipAddress = string.Empty;
            httpPort = 0;
            macAddress = string.Empty;
            userId = string.Empty;
            userPass = string.Empty;
            pairingCam = 0;
            resolution = 0;
            rate = 0;
            quality = 0;
            audio = 0;//OFF
            smartCoding = 0;

            // These temporaries take each GetValue result before it is copied to the matching out
            // parameter, and they are reused for every read.
            int tempNum = 0;
            string tempStr = string.Empty;
            byte[] tempMac = new byte[6];

            SettingCameraData setData = new SettingCameraData();
            // The catalog lookup is used only by the ND400 branch, which has no catalog name in
            // its BIN data and must map a model ID to a display name.
            Logic.DataModel.DeviceEditorDataModel.PropEditorCameraData cameraData = setData.GetCameraData(recModelID, version);
            // The order of the tests matters: a model that is not ND400 and not in the NX, NU or
            // NX high-end groups falls through to the NV field kinds.
            if (DeviceEditUtility.IsND400(recModelID))
            {
                // channelId arrives 1-based and becomes the 0-based index used for every read
                // below and as the audioDic key, e.g. channel 1 reads index 0.
                channelId--;
                // On ND400 the registered value is the camera model ID. It is returned as modelId
                // and drives the catalog name lookup.
                recProp.GetValue(RecProperties.PropRecKind.Registered, channelId, out tempNum);
                modelId = tempNum;

                // カメラモデル名の初期値取得
                if (tempNum == 161)
                {
                    //モデルが無効だった場合の表示
                    CameraData disableModel = cameraData.GetCameraCatalogNameFromModelID(61);
                    // A registered value of 161 is shown with the catalog entry of model 61. When
                    // the lookup returns null the display name stays empty.
                    if (disableModel != null)
                    {
                        dispCatalogName = disableModel.ModelName;
                    }
                    else
                    {
                        dispCatalogName = string.Empty;
                    }
                }
                else
                {
                    //登録モデルの表示
                    CameraData disableModel = cameraData.GetCameraCatalogNameFromModelID(tempNum);
                    // Any other registered value is looked up as it stands. An ID the catalog does
                    // not know gives an empty display name, not an error.
                    if (disableModel != null)
                    {
                        dispCatalogName = disableModel.ModelName;
                    }
                    else
                    {
                        dispCatalogName = string.Empty;
                    }
                }

                // ND400 keeps the camera name under ModelName and the address under IpAddress, and
                // it stores no MAC. The field kinds differ from the other families.
                recProp.GetValue(RecProperties.PropRecKind.ModelName, channelId, out tempStr);
                cameraName = tempStr;
                recProp.GetValue(RecProperties.PropRecKind.IpAddress, channelId, out tempStr);
                ipAddress = tempStr;
                // OtherConfig1 holds the HTTP port. DeleteCamera_ND4 resets this same field to 80.
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig1, channelId, out tempNum);
                httpPort = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig4, channelId, out tempStr);
                userId = tempStr;
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig5, channelId, out tempStr);
                userPass = tempStr;
                // Pairing is read from PropRecRec as a plain number, with no check against any
                // supported-pairing test.
                recProp.GetValue(RecProperties.PropRecKind.PropRecRec, channelId, out tempNum);
                pairingCam = tempNum;
                // ND400 audio does not come from the camera record. It comes from audioDic, which
                // GetSchedule fills per registered camera. A null dictionary, a missing index or a
                // false flag all leave audio at 0.
                if (audioDic != null && audioDic.ContainsKey(channelId))
                {
                    if (audioDic[channelId] == true)
                    {
                        audio = 1;//ON
                    }
                }
            }
            else if (DeviceEditUtility.IsNxGroup(recModelID) 
                || DeviceEditUtility.IsNuGroup(recModelID)
                || DeviceEditUtility.IsNxHighendGroup(recModelID))
            {
                channelId--;
                // The NX, NU and high-end groups take the model ID from Recommended and read the
                // catalog name directly from the BIN data, so they need no lookup.
                recProp.GetValue(RecProperties.PropRecKind.Recommended, channelId, out tempNum);
                modelId = tempNum;

                recProp.GetValue(RecProperties.PropRecKind.CamCatalogName, channelId, out tempStr);
                dispCatalogName = tempStr;
                recProp.GetValue(RecProperties.PropRecKind.CamName, channelId, out tempStr);
                cameraName = tempStr;
                recProp.GetValue(RecProperties.PropRecKind.CamIpAddress, channelId, out tempStr);
                ipAddress = tempStr;
                // The MAC is read as six bytes and formatted by ConvertMAC with "-" between the
                // parts.
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig6, channelId, out tempMac);
                macAddress = ConvertMAC.ToString(tempMac, "-");
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig7, channelId, out tempNum);
                httpPort = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig8, channelId, out tempStr);
                userId = tempStr;
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig9, channelId, out tempStr);
                userPass = tempStr;
                // Resolution, rate, quality and audio are read from the kinds MobileSR1, MobileSR,
                // AlarmEvtRecChid and Evt2NoticeMarkIdx and are passed through without conversion.
                recProp.GetValue(RecProperties.PropRecKind.MobileSR1, channelId, out tempNum);
                resolution = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.MobileSR, channelId, out tempNum);
                rate = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.AlarmEvtRecChid, channelId, out tempNum);
                quality = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.Evt2NoticeMarkIdx, channelId, out tempNum);
                audio = tempNum;

                // スマートコーディング
                if (IsSmartCodeReader(recModelID, version))
                {
                    // smartCoding is read only when IsSmartCodeReader accepts this model and
                    // version. Otherwise it keeps its default of 0.
                    recProp.GetValue(RecProperties.PropRecKind.PairDbSeqNO, channelId, out tempNum);
                    smartCoding = tempNum;
                }

                // ペアリングカメラ
                if (IsMicReader(recModelID, version))
                {
                    // Pairing is read from PrvPai only when IsMicReader accepts this model and
                    // version.
                    recProp.GetValue(RecProperties.PropRecKind.PrvPai, channelId, out tempNum);
                   
                    pairingCam = tempNum;
                }
                else
                {
                    // A pairingCam of -1 marks pairing as unavailable for this model and version.
                    // This keeps it apart from a stored value of 0.
                    pairingCam = -1;
                }
            }
            else
            {
                /*
                    NVシリーズ                  
                */
                channelId--;
                // The NV branch reads the same identity, address, MAC and login fields as NX. Its
                // stream settings and pairing come from the Nv* kinds, and it always reads
                // pairing.
                recProp.GetValue(RecProperties.PropRecKind.Recommended, channelId, out tempNum);
                modelId = tempNum;

                recProp.GetValue(RecProperties.PropRecKind.CamCatalogName, channelId, out tempStr);
                dispCatalogName = tempStr;
                recProp.GetValue(RecProperties.PropRecKind.CamName, channelId, out tempStr);
                cameraName = tempStr;
                recProp.GetValue(RecProperties.PropRecKind.CamIpAddress, channelId, out tempStr);
                ipAddress = tempStr;
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig6, channelId, out tempMac);
                macAddress = ConvertMAC.ToString(tempMac, "-");
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig7, channelId, out tempNum);
                httpPort = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig8, channelId, out tempStr);
                userId = tempStr;
                recProp.GetValue(RecProperties.PropRecKind.OtherConfig9, channelId, out tempStr);
                userPass = tempStr;
                recProp.GetValue(RecProperties.PropRecKind.NvResolution, channelId, out tempNum);
                resolution = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.NvFrameRate, channelId, out tempNum);
                rate = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.NvQuality, channelId, out tempNum);
                quality = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.NvAudio, channelId, out tempNum);
                audio = tempNum;

                recProp.GetValue(RecProperties.PropRecKind.NvPairingCam, channelId, out tempNum);
                pairingCam = tempNum;
            }

            // The password is logged as a fixed mask, not its value, while every other returned
            // field is logged as read.
            APLog.PrintEx("Setting", APLog.LogLevel.Info, "ModelID = " + modelId + ", DispCatalogName = " + dispCatalogName
                + ", CameraName = " + cameraName + ", IpAddr = " + ipAddress + ", Port = " + httpPort
                + ", MacAddr = " + macAddress + ", UserID = " + userId + ", Password = ****" + ", ParingCam = " + pairingCam
                + ", Resolution = " + resolution + ", Rate = " + rate + ", Quality = " + quality + ", Audio = " + audio);

            // Every path ends here with true, so the return value cannot tell a caller whether the
            // channel held data.
            return true;

        }

        /// <summary>
        /// 録画機から録画スケジュール情報を取得する
        /// </summary>
        /// <param name="recModelID">録画機モデルID</param>
        /// <param name="schData">スケジュールデータ</param>
        /// <param name="recProp">録画機単位のBIN情報</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool GetSchedule(int recModelID, ref ScheduleDataModel schData, RecProperties recProp, ref Dictionary<int, bool> audioDic)
        {
            // Only the recorder model ID is logged. The schedule content is decided by the
            // branches below.
            APLog.PrintEx("Setting", APLog.LogLevel.Info, "Recorder ID = " + recModelID);
            // The caller's schData is replaced by a fresh model, and anything passed in through
            // the ref is discarded. For ND400 the fresh model already carries the ND400 time
            // lists.
            schData = GetClearSchedule(recModelID);
            // IsScheInput starts true and is cleared where the BIN content cannot be shown in the
            // schedule model. On ND400 each clearing is paired with return false.
            schData.IsScheInput = true;

            // Maps a 0-based day index to its RecordingDay key, so day i uses key i + 1, e.g. day
            // 0 uses key 1.
            List<int> dayDataChange = new List<int>()
            {
                1
                , 2
                , 3
                , 4
                , 5
                , 6
                , 7
            };

            int tempNum = 0;
            // ND400 stores six slots, each with its own range and kind per day. They are folded
            // into at most three regular and three event ranges that apply on the chosen days.
            if (DeviceEditUtility.IsND400(recModelID))
            {
                schData.EventRecordingTimeList = ScheduleDataModel.MakeEventRecTimeList_ND400();
                schData.PreRecordingTimeList = ScheduleDataModel.MakePreRecTimeList_ND400();
                // These record whether any slot used kind 1 or kind 2, and they decide chUseIndex
                // for the extra recording reads further down.
                bool isKind1 = false;
                bool isKind2 = false;

                // All days start off. A day becomes on only when some slot has a non-empty range
                // for it.
                for (int i = 0; i < 7; i++)
                {
                    schData.RecordingDay[dayDataChange[i]] = false;
                }

                // schConv gathers one range and kind per slot through SetTimpData. Its
                // SchRecTimeList and EveRecTimeList are then copied into the model.
                ConvertScheduleFromND4 schConv = new ConvertScheduleFromND4();

                // 録画スケジュール
                for (int i = 0; i < 6; i++)
                {
                    // 録画種別(0=通常録画、1=定期録画、2=イベント録画)
                    int kind = 0;
                    // For each of the six slots, day index 7 is read first as the slot's base
                    // entry. The per-day entries 0 to 6 are then compared against it.
                    recProp.GetValue(RecProperties.PropRecKind.Recording, 7, i, out kind);
                    // Only kinds 0, 1 and 2 are accepted. Any other value in the base entry aborts
                    // with IsScheInput cleared.
                    if (kind == 0 || kind == 1 || kind == 2)
                    {
                        if (kind == 1)
                        {
                            isKind1 = true;
                        }
                        if (kind == 2)
                        {
                            isKind2 = true;
                        }
                    }
                    else
                    {
                        schData.IsScheInput = false;
                        return false;
                    }

                    // The base range is built from the day-7 hour and minute fields, each
                    // converted to an index by TimeRangeDataModel.
                    TimeRangeDataModel baseRange = new TimeRangeDataModel();
                    recProp.GetValue(RecProperties.PropRecKind.RecScheFromHour, 7, i, out tempNum);
                    baseRange.StTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.RecScheFromMin, 7, i, out tempNum);
                    baseRange.StTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.RecScheEndHour, 7, i, out tempNum);
                    baseRange.EdTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.RecScheEndMin, 7, i, out tempNum);
                    baseRange.EdTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);

                    // A non-empty base range turns all seven days on.
                    if (!baseRange.IsEqual(TimeRangeDataModel.GetClearRange()))
                    {
                        for (int key = 0; key < 7; key++)
                        {
                            schData.RecordingDay[dayDataChange[key]] = true;
                        }
                    }

                    // 設定が同一ならスケジュール追加
                    for (int day = 0; day < 7; day++)
                    {
                        // Each day's range for this slot is rebuilt the same way. A day whose
                        // range equals the clear range is skipped entirely, and its kind is not
                        // read.
                        TimeRangeDataModel range = new TimeRangeDataModel();
                        recProp.GetValue(RecProperties.PropRecKind.RecScheFromHour, day, i, out tempNum);
                        range.StTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                        recProp.GetValue(RecProperties.PropRecKind.RecScheFromMin, day, i, out tempNum);
                        range.StTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                        recProp.GetValue(RecProperties.PropRecKind.RecScheEndHour, day, i, out tempNum);
                        range.EdTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                        recProp.GetValue(RecProperties.PropRecKind.RecScheEndMin, day, i, out tempNum);
                        range.EdTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                        if (!range.IsEqual(TimeRangeDataModel.GetClearRange()))
                        {
                            // The kind is read only for days that have a range.
                            recProp.GetValue(RecProperties.PropRecKind.Recording, day, i, out tempNum);
                            // When the base entry was clear, the first day with a range becomes
                            // the base. Its kind is checked, recorded and used for the later days.
                            if (baseRange.IsEqual(TimeRangeDataModel.GetClearRange()))
                            {
                                if (tempNum == 0 || tempNum == 1 || tempNum == 2)
                                {
                                    if (tempNum == 1)
                                    {
                                        isKind1 = true;
                                    }
                                    if (tempNum == 2)
                                    {
                                        isKind2 = true;
                                    }
                                }
                                else
                                {
                                    schData.IsScheInput = false;
                                    return false;
                                }
                                baseRange = range;
                                kind = tempNum;

                               // The day that supplied the base is turned on here. The days after
                               // it are turned on only if they match it.
                               schData.RecordingDay[dayDataChange[day]] = true;
                            }
                            else
                            {
                                // Later days must repeat the base kind and range exactly. For
                                // example, if day 0 is 08:00–12:00 kind 1, day 3 with the same
                                // values passes, but day 4 with 09:00–12:00 returns false.
                                if (kind != tempNum)
                                {
                                    schData.IsScheInput = false;
                                    return false;
                                }
                                else
                                {
                                    if (!baseRange.IsEqual(range))
                                    {
                                        schData.IsScheInput = false;
                                        return false;
                                    }
                                    schData.RecordingDay[dayDataChange[day]] = true;
                                }
                            }
                        }
                    }
                    // Each slot contributes its base range and kind, even when the range is clear.
                    // SetTimpData decides which list, if any, receives it.
                    schConv.SetTimpData(baseRange, kind);
                }

                // The model holds three regular and three event ranges. Four or more of either
                // kind cannot be shown, so the read fails.
                if (schConv.SchRecTimeList.Count > 3 || schConv.EveRecTimeList.Count > 3)
                {
                    schData.IsScheInput = false;
                    return false;
                }


                //スケジュール書式変更（定期）
                for (int idx = 0; idx < 3; idx++)
                {
                    // The collected ranges fill the first entries, and unused entries are set to
                    // the clear range. For example, two regular ranges fill entries 0 and 1 and
                    // clear entry 2.
                    if (schConv.SchRecTimeList.Count > idx)
                    {
                        schData.ScheduleRecordRange[idx] = schConv.SchRecTimeList[idx];
                    }
                    else
                    {
                        schData.ScheduleRecordRange[idx] = TimeRangeDataModel.GetClearRange();
                    }
                }

                //スケジュール書式変更（イベント）
                for (int idx = 0; idx < 3; idx++)
                {
                    // The event ranges are copied and padded in the same way as the regular ones.
                    if (schConv.EveRecTimeList.Count > idx)
                    {
                        schData.EventRecordRange[idx] = schConv.EveRecTimeList[idx];
                    }
                    else
                    {
                        schData.EventRecordRange[idx] = TimeRangeDataModel.GetClearRange();
                    }
                }

                // These stay -1 when no camera is registered, and the post-processing below turns
                // that into fixed defaults.
                int eventPreTime = -1; 
                int eventPreStartDay = -1;
                int eventAftTime = -1;
                int eventAftStartDay = -1;
                int chUseIndex          = 0;

                // Kind 1 takes priority over kind 2. When no slot used either kind, index 1 is
                // used as well.
                if(isKind1 == true)
                {
                    chUseIndex = 1;
                }
                else if(isKind2 == true)
                {
                    chUseIndex = 2;
                }
                else
                {
                    chUseIndex = 1;
                }

                // 録画時間を取得 9901, 9902, 9904, 9905(ND4)
                for (int i = 0; i < 64; i++)
                {
                    // The first registered camera among indexes 0 to 63 supplies the pre and post
                    // times for the whole schedule, and the loop stops there.
                    recProp.GetValue(RecProperties.PropRecKind.CamRegistered, i, out tempNum);
                    if (tempNum != 0)
                    {
                        // ch = 1：通常録画、ch = 2：イベント録画
                        //録画有効なカメラがある場合のみ
                        recProp.GetValue(RecProperties.PropRecKind.PreExtraRecStart, chUseIndex, i, out eventPreTime); //1:138
                        recProp.GetValue(RecProperties.PropRecKind.PreExtraRecStartDay, chUseIndex, i, out eventPreStartDay); //1:139
                        recProp.GetValue(RecProperties.PropRecKind.NExtraRecStart, chUseIndex, i, out eventAftTime);//1:141
                        recProp.GetValue(RecProperties.PropRecKind.NExtraRecStartDay, chUseIndex, i, out eventAftStartDay);//1:142

                        break;
                    }
                }


                // 定期マーク有無
                for (int i = 0; i < 64; i++)
                {
                    // Every registered camera gets its mark flag stored in audioDic under its
                    // 0-based index. GetCameraData reads back the same index as ND400 audio.
                    recProp.GetValue(RecProperties.PropRecKind.CamRegistered, i, out tempNum);
                    if (tempNum != 0)
                    {
                        bool tempData = false;
                        recProp.GetValue(RecProperties.PropRecKind.NExtraMarkChid, chUseIndex, i, out tempData);
                        try
                        {
                            // Dictionary.Add throws for a key already present or for a null
                            // dictionary. The empty catch keeps the existing entry and goes on to
                            // the next camera.
                            audioDic.Add(i, tempData);
                        }
                        catch (Exception)
                        {

                        }
                        
                    }
                }


                // プレ録画時間
                if (eventPreTime == -1 || eventPreTime == 0)
                {
                    // A pre time of 0, or one never read, forces index 0, which converts to a
                    // PreRecordingTime of 0.
                    eventPreStartDay = 0;
                }
                // Indexes above 11 are rejected before conversion, and the method returns false.
                if (eventPreStartDay > 11)
                {
                    return false;
                }
                // -1 is left only when a non-zero pre time was read together with a day value of
                // -1.
                if (eventPreStartDay == -1)
                {
                    schData.PreRecordingTime = 0;
                }
                else
                {
                    schData.PreRecordingTime = ConvRecTimeNDtoNV(eventPreStartDay);
                }

                // ポスト録画時間
                if (eventAftTime == -1 || eventAftTime == 0)
                {
                    // A post time of 0, or one never read, forces index 12, which
                    // ConvRecTimeNDtoNV turns into 13. With no registered camera the result is
                    // EventRecordingTime 13 and PreRecordingTime 0.
                    eventAftStartDay = 12;
                }

                if (eventAftStartDay == -1)
                {
                    schData.EventRecordingTime = 0;
                }
                else
                {
                    schData.EventRecordingTime = ConvRecTimeNDtoNV(eventAftStartDay);
                }
            }
            else if (DeviceEditUtility.IsNxGroup(recModelID) 
                || DeviceEditUtility.IsNuGroup(recModelID)
                || DeviceEditUtility.IsNxHighendGroup(recModelID))
            {
                recProp.GetValue(RecProperties.PropRecKind.EventRec, out tempNum);

                // 間引き録画
                for (int i = 0; i < 7; i++)
                {
                    // A day flag of 1 turns the day on and 0 turns it off. Any other value turns
                    // the day on and clears IsScheInput, but reading continues and the method
                    // still returns true.
                    recProp.GetValue(RecProperties.PropRecKind.Regular, 0, i, out tempNum);
                    if (tempNum == 1)
                    {
                        schData.RecordingDay[dayDataChange[i]] = true;
                    }
                    else if (tempNum == 0)
                    {
                        schData.RecordingDay[dayDataChange[i]] = false;
                    }
                    else
                    {
                        //NULL
                        schData.RecordingDay[dayDataChange[i]] = true;
                        schData.IsScheInput = false;
                    }
                }

                // 事前・事後録画時間
                recProp.GetValue(RecProperties.PropRecKind.PostRecTime, 0, out tempNum);
                // The NX pre and post times are stored as read, without the ND conversion.
                schData.EventRecordingTime = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.PreRecTime, 0, out tempNum);
                schData.PreRecordingTime = tempNum;

                // 定期録画時刻
                for (int i = 0; i < 3; i++)
                {
                    TimeRangeDataModel item = new TimeRangeDataModel();
                    // 定期録画時刻 開始時
                    recProp.GetValue(RecProperties.PropRecKind.Timer, 0, 0, i, out tempNum);
                    // Timer entries 0 to 2 hold the regular ranges, and entries 3 to 5 of the same
                    // field kinds hold the event ranges.
                    item.StTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.TimerFromMin, 0, 0, i, out tempNum);
                    item.StTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                    // 定期録画時刻 終了時
                    recProp.GetValue(RecProperties.PropRecKind.TimerEndHour, 0, 0, i, out tempNum);
                    item.EdTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.TimerEndMin, 0, 0, i, out tempNum);
                    item.EdTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                    schData.ScheduleRecordRange[i] = item;

                    item = new TimeRangeDataModel();
                    // イベント録画時刻 開始時
                    recProp.GetValue(RecProperties.PropRecKind.Timer, 0, 0, i + 3, out tempNum);
                    item.StTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.TimerFromMin, 0, 0, i + 3, out tempNum);
                    item.StTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                    // イベント録画時刻 終了時
                    recProp.GetValue(RecProperties.PropRecKind.TimerEndHour, 0, 0, i + 3, out tempNum);
                    item.EdTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.TimerEndMin, 0, 0, i + 3, out tempNum);
                    item.EdTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                    schData.EventRecordRange[i] = item;
                }          

                // 定期録画有無
                for (int i = 0; i < 6; i++)
                {
                    tempNum = 0;
                    recProp.GetValue(RecProperties.PropRecKind.Rrg_Child, 0, 0, i, out tempNum);
                    // Six regular and six event flags are copied unchanged. Only this branch fills
                    // these flag arrays.
                    schData.ScheduleRecordingFlag[i] = tempNum;

                    // イベント録画有無
                    tempNum = 0;
                    recProp.GetValue(RecProperties.PropRecKind.Evt_Child, 0, 0, i, out tempNum);
                    schData.EventRecordingFlag[i] = tempNum;
                }

                // Only this branch sets IsNXSeries. The ND400 and NV results leave it as the new
                // model set it.
                schData.IsNXSeries = true;
            }
            else
            {
                //NVシリーズ
                for (int i = 0; i < 7; i++)
                {
                   
                    // NV day flags come from SchedulePool and follow the same 1, 0 or other rule
                    // as NX.
                    recProp.GetValue(RecProperties.PropRecKind.SchedulePool, 0, i, out tempNum);
                    if (tempNum == 1)
                    {
                        schData.RecordingDay[dayDataChange[i]] = true;
                    }
                    else if (tempNum == 0)
                    {
                        schData.RecordingDay[dayDataChange[i]] = false;
                    }
                    else
                    {
                        //NULL
                        schData.RecordingDay[dayDataChange[i]] = true;
                        schData.IsScheInput = false;
                    }
                }

                // 事前・事後録画時間
                recProp.GetValue(RecProperties.PropRecKind.NvPostRecTime, 0, out tempNum);
                // The NV pre and post times are also stored as read.
                schData.EventRecordingTime = tempNum;
                recProp.GetValue(RecProperties.PropRecKind.NvPreRecTime, 0, out tempNum);
                schData.PreRecordingTime = tempNum;

                // 定期録画時刻
                for (int i = 0; i < 3; i++)
                {
                    TimeRangeDataModel item = new TimeRangeDataModel();
                    // 定期録画時刻 開始時
                    recProp.GetValue(RecProperties.PropRecKind.TimerHour, 0, 0, i, out tempNum);
                    // NV keeps its regular and event ranges in separate field kinds, each indexed
                    // 0 to 2, not in one six-entry timer.
                    item.StTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.TimerMin, 0, 0, i, out tempNum);
                    item.StTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                    // 定期録画時刻 終了時
                    recProp.GetValue(RecProperties.PropRecKind.NvTimerEndHour, 0, 0, i, out tempNum);
                    item.EdTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.NvTimerEndMin, 0, 0, i, out tempNum);
                    item.EdTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                    schData.ScheduleRecordRange[i] = item;

                    item = new TimeRangeDataModel();
                    // イベント録画時刻 開始時
                    recProp.GetValue(RecProperties.PropRecKind.EventRecordingHour, 0, 0, i, out tempNum);
                    item.StTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.EventRecordingMin, 0, 0, i, out tempNum);
                    item.StTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                    // イベント録画時刻 終了時
                    recProp.GetValue(RecProperties.PropRecKind.EventRecordingEndHour, 0, 0, i, out tempNum);
                    item.EdTime.Hour = (int)TimeRangeDataModel.ToHourIndex(tempNum);
                    recProp.GetValue(RecProperties.PropRecKind.EventRecordingEndMin, 0, 0, i, out tempNum);
                    item.EdTime.Minute = (int)TimeRangeDataModel.ToMinuteIndex(tempNum);
                    schData.EventRecordRange[i] = item;
                }
            }
            // True is returned even when some NX or NV day flags were invalid, so callers must
            // check IsScheInput as well.
            return true;
        }

        /// <summary>
        /// 初期化したスケジュールを取得する
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private ScheduleDataModel GetClearSchedule(int recModelID)
        {
            // Returns a new schedule model. Only ND400 gets its own event and pre recording time
            // lists.
            ScheduleDataModel sch = new ScheduleDataModel();

            if (DeviceEditUtility.IsND400(recModelID))
            {
                sch.EventRecordingTimeList = ScheduleDataModel.MakeEventRecTimeList_ND400();
                sch.PreRecordingTimeList = ScheduleDataModel.MakePreRecTimeList_ND400();
            }
            return sch;
        }

        /// <summary>
        /// 録画時間の変換
        /// </summary>
        /// <param name="rectimeIndex"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private int ConvRecTimeNDtoNV(int rectimeIndex)
        {
            // Values 0 to 10 map to themselves, values 11 to 30 map to value + 1, and anything
            // else, including negatives, gives 0. For example 10 gives 10, 11 gives 12, 30 gives
            // 31 and 31 gives 0, so 11 is never produced.
            int result = 0;

            switch (rectimeIndex)
            {
                case 0:
                    result = 0;
                    break;
                case 1:
                    result = 1;
                    break;
                case 2:
                    result = 2;
                    break;
                case 3:
                    result = 3;
                    break;
                case 4:
                    result = 4;
                    break;
                case 5:
                    result = 5;
                    break;
                case 6:
                    result = 6;
                    break;
                case 7:
                    result = 7;
                    break;
                case 8:
                    result = 8;
                    break;
                case 9:
                    result = 9;
                    break;
                case 10:
                    result = 10;
                    break;
                case 11:
                    result = 12;
                    break;
                case 12:
                    result = 13;
                    break;
                case 13:
                    result = 14;
                    break;
                case 14:
                    result = 15;
                    break;
                case 15:
                    result = 16;
                    break;
                case 16:
                    result = 17;
                    break;
                case 17:
                    result = 18;
                    break;
                case 18:
                    result = 19;
                    break;
                case 19:
                    result = 20;
                    break;
                case 20:
                    result = 21;
                    break;
                case 21:
                    result = 22;
                    break;
                case 22:
                    result = 23;
                    break;
                case 23:
                    result = 24;
                    break;
                case 24:
                    result = 25;
                    break;
                case 25:
                    result = 26;
                    break;
                case 26:
                    result = 27;
                    break;
                case 27:
                    result = 28;
                    break;
                case 28:
                    result = 29;
                    break;
                case 29:
                    result = 30;
                    break;
                case 30:
                    result = 31;
                    break;
            }

            return result;
        }
        /// <summary>
        /// 時刻補正情報の取得処理を行う
        /// </summary>
        /// <param name="recModelID">録画機モデルID</param>
        /// <param name="recProp">録画機単位のBIN情報</param>
        /// <param name="TimeAdjMode">時刻補正モード</param>
        /// <param name="NwNtpMode">NetworkSynchronization</param>
        /// <param name="primaryAddr">Primary</param>
        /// <param name="secondaryAddr">Secondary</param>
        /// <remarks></remarks>
        public void GetTimeSync(int recModelID, RecProperties recProp, ref int TimeAdjMode, ref bool NwNtpMode, ref string primaryAddr, ref string secondaryAddr)
        {
            // ND400 reads the NTP flag from CommDevName and the primary address from Validate,
            // while other models use TimeZone and Mask. TimeAdjMode and secondaryAddr keep the
            // values the caller passed in.
            if (DeviceEditUtility.IsND400(recModelID))
            {
                //ND
                recProp.GetValue(RecProperties.PropRecKind.CommDevName, out NwNtpMode);              
                recProp.GetValue(RecProperties.PropRecKind.Validate, out primaryAddr);

            }
            else
            {
                // NV
                recProp.GetValue(RecProperties.PropRecKind.TimeZone, out NwNtpMode);
                recProp.GetValue(RecProperties.PropRecKind.Mask, out primaryAddr);

            }
        }
        
        /// <summary>
        /// 対応カメラマスタ用の地域情報の取得処理を行う
        /// </summary>
        /// <param name="recModelID">録画機モデルID</param>
        /// <param name="recProp">録画機単位のBIN情報</param>
        /// <returns></returns>
        public int GetRegion(int recModelID, RecProperties recProp)
        {
            // The region is read from the Language field for every model, and recModelID does not
            // change the result.
            int result = 0;
            recProp.GetValue(RecProperties.PropRecKind.Language, out result);
            return result;
        }

        /// <summary>
        /// スケジュール書き込み処理を行う
        /// </summary>
        /// <param name="modelName">録画機モデル名</param>
        /// <param name="sch">録画スケジュール</param>
        /// <param name="cameraList">カメラリスト</param>
        /// <param name="newCamList">高度な設定で変更されたカメラリスト</param>
        /// <param name="recorderBinInfo">録画機単位のBIN情報格納クラス</param>
        /// <remarks></remarks>
        public void WriteShedule(string modelName, ScheduleDataModel sch, Dictionary<int, AdvancedSettingViewModel> cameraList,
            Dictionary<int, bool> newCamList, RecorderBinModel recorderBinInfo)
        {
            // Passes every argument unchanged to WriteRecorderScheduleInfo, which does the actual
            // write.
            WriteRecorderScheduleInfo(modelName, sch, cameraList, newCamList, recorderBinInfo);
        }

        /// <summary>
        /// アラーム通知の設定を行う
        /// </summary>
        /// <param name="notifyIPAddr">通知先IPアドレス</param>
        /// <param name="modelName">録画機モデル名</param>
        /// <param name="recorderBinInfo">録画機単位のBIN情報格納クラス</param>
        /// <remarks></remarks>
        public void SetAlarmNotify(string notifyIPAddr, string modelName, RecorderBinModel recorderBinInfo)
        {
            // recProp refers to the model's BinProperties, so the values set below are the ones
            // saved at the end.
            RecProperties recProp = recorderBinInfo.BinProperties;
            bool isSetted = false;
            //NX以外
            if (modelName.Contains("ND4"))
            {
                // A model name containing "ND4" uses four TmpSSMTPSetting slots. The address goes
                // into the first slot that reads back as an empty string, and the search stops
                // there.
                for (int i = 0; i < 4; i++)
                {
                    string paramTemp = string.Empty;
                    recProp.GetValue(RecProperties.PropRecKind.TmpSSMTPSetting, i, out paramTemp);

                    // A null read does not count as empty, so that slot is passed over.
                    if (paramTemp != null && paramTemp.Length == 0)
                    {
                        recProp.SetValue(RecProperties.PropRecKind.TmpSSMTPSetting, i, notifyIPAddr);
                        isSetted = true;
                        break;
                    }
                }
                // ペアレントにセットされていない場合のみする処理(#9645)
                if (isSetted == false)
                {
                    // When no slot was empty, slot 0 is overwritten with the new address.
                    recProp.SetValue(RecProperties.PropRecKind.TmpSSMTPSetting, 0, notifyIPAddr);
                }
            }
            else if (modelName.Contains("NV2") || modelName.Contains("NV3") || modelName.Contains("NX5") || modelName.Contains("NX4")
                || modelName.Contains("NX2") || modelName.Contains("NX3") || modelName.Contains("NX1") || modelName.Contains("NU1")
                || modelName.Contains("NU2") || modelName.Contains("NU3"))
            {
                // The listed NV, NX and NU names use eight MrcArkSSMTPSetting slots, with the same
                // first-empty-slot rule and the same fallback to slot 0.
                for (int i = 0; i < 8; i++)
                {
                    string paramTemp = string.Empty;
                    recProp.GetValue(RecProperties.PropRecKind.MrcArkSSMTPSetting, i, out paramTemp);

                    if (paramTemp != null && paramTemp.Length == 0)
                    {
                        recProp.SetValue(RecProperties.PropRecKind.MrcArkSSMTPSetting, i, notifyIPAddr);
                        isSetted = true;
                        break;
                    }
                }

                // ペアレントにセットされていない場合のみする処理(#9645)
                if (isSetted == false)
                {
                    recProp.SetValue(RecProperties.PropRecKind.MrcArkSSMTPSetting, 0, notifyIPAddr);
                }
            }
            // The file is saved even when the model name matched neither branch and nothing
            // changed. The save result is only logged.
            bool result = recorderBinInfo.BinFileReader.Save((int)DataFileCtrl.FileType.BIN, recorderBinInfo.BinFilePath, recorderBinInfo.BinProperties);
            APLog.PrintEx("Setting", APLog.LogLevel.Info, DataFileCtrl.FileType.BIN.ToString() + " : " + result);
        }

        /// <summary>
        /// 1台削除情報をBIN情報へ反映させる
        /// </summary>
        /// <param name="chIndex">チャンネルインデックス</param>
        /// <param name="recProp">録画機単位のBIN情報格納クラス</param>
        /// <returns></returns>
        public bool DeleteCamera_ND4(int chIndex, RecorderBinModel recProp)
        {
            int result = 0;
            // chIndex is the 0-based channel index. Values above 63 return true without touching
            // the BIN data or saving.
            if(chIndex > 63)
            {
                return true;
            }
            try
            {
                // (1)登録情報
                int replaceRegi = 0;
                // Registered is set to 0, which GetCameraData then reads back as model ID 0 for
                // this channel.
                result = recProp.BinProperties.SetValue(RecProperties.PropRecKind.Registered, chIndex, replaceRegi);
                APLog.PrintEx("Setting", APLog.LogLevel.Info, RecProperties.PropRecKind.Registered.ToString() + " = " + replaceRegi + " : " + chIndex + " : Result = " + result);

                // The camera name is reset to the 1-based channel number as text, e.g. chIndex 4
                // becomes "5".
                String modelNameStr = (chIndex + 1).ToString();
                result = recProp.BinProperties.SetValue(RecProperties.PropRecKind.ModelName, chIndex, modelNameStr);
                APLog.PrintEx("Setting", APLog.LogLevel.Info, RecProperties.PropRecKind.ModelName.ToString() + " = " + modelNameStr + " : " + chIndex + " : Result = " + result);

                String ipAddressStr = string.Empty;
                result = recProp.BinProperties.SetValue(RecProperties.PropRecKind.IpAddress, chIndex, ipAddressStr);
                APLog.PrintEx("Setting", APLog.LogLevel.Info, RecProperties.PropRecKind.IpAddress.ToString() + " = " + ipAddressStr + " : " + chIndex + " : Result = " + result);

                // OtherConfig1 is the field GetCameraData returns as httpPort, and it is reset to
                // 80.
                int otherConfig1Int = 80;
                result = recProp.BinProperties.SetValue(RecProperties.PropRecKind.OtherConfig1, chIndex, otherConfig1Int);
                APLog.PrintEx("Setting", APLog.LogLevel.Info, RecProperties.PropRecKind.OtherConfig1.ToString() + " = " + otherConfig1Int + " : " + chIndex + " : Result = " + result);

                // OtherConfig4 and OtherConfig5 are read by GetCameraData as the user ID and
                // password, and both are cleared.
                String otherConfig4Str = string.Empty;
                result = recProp.BinProperties.SetValue(RecProperties.PropRecKind.OtherConfig4, chIndex, otherConfig4Str);
                APLog.PrintEx("Setting", APLog.LogLevel.Info, RecProperties.PropRecKind.OtherConfig4.ToString() + " = " + otherConfig4Str + " : " + chIndex + " : Result = " + result);

                String otherConfig5Str = string.Empty;
                result = recProp.BinProperties.SetValue(RecProperties.PropRecKind.OtherConfig5, chIndex, otherConfig5Str);
                APLog.PrintEx("Setting", APLog.LogLevel.Info, RecProperties.PropRecKind.OtherConfig5.ToString() + " = " + otherConfig5Str + " : " + chIndex + " : Result = " + result);

                // Saving happens only after all six fields are set. The SetValue results are
                // logged but never change the flow.
                bool isSuccess = recProp.BinFileReader.Save((int)DataFileCtrl.FileType.BIN, recProp.BinFilePath, recProp.BinProperties);
                APLog.PrintEx("Setting", APLog.LogLevel.Info, DataFileCtrl.FileType.BIN.ToString() + " : " + isSuccess);
            }
            catch (Exception ex)
            {
                // Any exception from a set or from the save is logged at Info level and swallowed,
                // so the method returns true whether or not the BIN file was written.
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ex.Message);
            }

            return true;
        }
    }
}
