/*
 * Writes a recorder's schedule settings from a ScheduleDataModel into the RecProperties of a
 * RecorderBinModel, then saves them to the bin file through BinFileReader.Save with file type 1.
 * There is one method for each recorder family, and each returns at once when IsScheInput is
 * false, so nothing is written or saved in that case. NV3 and NX4 store the seven weekday flags,
 * the event and pre-recording times, and three timer plus three event ranges as hour and minute
 * values. ND4 first merges both range lists through ConvertScheduleND4, then writes per-camera
 * rate and alarm values. Each SetValue result is only logged and never checked, so processing goes
 * on after a failed write.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.Collections.Generic;
using AcDocument = Lorvolin.Bus.AdminConsole.AcDocument;
using AcFileIO = Lorvolin.Bus.AdminConsole.AcFileIO;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// BinFile生成クラス
    /// </summary>
    public partial class RecorderBinFileComponent
    {

        /// <summary>
        /// NVスケジュール設定
        /// </summary>
        /// <param name="schData">設定データ</param>
        private void SetSchedule_NV3(ScheduleDataModel schData, ref RecorderBinModel recorderBinInfo)
        {
            AcDocument.RecProperties prop = recorderBinInfo.BinProperties;
            // Maps loop index i (0 to 6) to the RecordingDay key i + 1, so slot 0 reads
            // RecordingDay[1] and slot 6 reads RecordingDay[7].
            List<int> weekList = new List<int>() { 1, 2, 3, 4, 5, 6, 7 };     // 7日
            int rstCount = 0;            // 結果
            int schedule_day = 0;
            // Without schedule input the method ends here, before any SetValue or Save call, so
            // the bin file is left as it was.
            if (!schData.IsScheInput)
            {
                return; //入力情報なし
            }

            for (int i = 0; i < 7; i++)
            {
                // Converts the day's bool into the 1 or 0 that property 774 stores for weekday
                // slot i.
                if (schData.RecordingDay[weekList[i]])
                {
                    schedule_day = 1;
                }
                else
                {
                    schedule_day = 0;
                }

                // Each day goes into its own slot i of property 774 with the second argument fixed
                // at 0; rstCount is only passed to the log.
                rstCount = prop.SetValue(774, 0, i, schedule_day);
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)774).ToString() + " : " + i + " : " + "Result = " + rstCount);
            }

            // The event and pre-recording times are written as given, with no conversion, under
            // properties 775 and 776.
            rstCount = prop.SetValue(775, 0, schData.EventRecordingTime);
            APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)780).ToString() + " : " + "Result = " + rstCount);

            rstCount = prop.SetValue(776, 0, schData.PreRecordingTime);
            APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)780).ToString() + " : " + "Result = " + rstCount);

            // ScheduleRecordRange and EventRecordRange are indexed 0 to 2 here, so each must hold
            // at least three entries.
            for (int i = 0; i < 3; i++)
            {  // 3帯域分の処理
                // For timer range i, the start hour and minute and the end hour and minute go to
                // properties 780 to 783 at slot i. Each hour and minute is cast to HourIndex or
                // MinuteIndex and converted through ToIntHour or ToIntMinute before it is stored.
                TimeRangeDataModel timerange = schData.ScheduleRecordRange[i];
                // タイマスケジュール
                rstCount = prop.SetValue(780, 0, 0, i, (int)TimeRangeDataModel.ToIntHour((HourIndex)timerange.StTime.Hour));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)780).ToString() + " = " + TimeRangeDataModel.ToIntHour((HourIndex)timerange.StTime.Hour) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(781, 0, 0, i, (int)TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.StTime.Minute));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)781).ToString() + " = " + TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.StTime.Minute) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(782, 0, 0, i, (int)TimeRangeDataModel.ToIntHour((HourIndex)timerange.EdTime.Hour));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)782).ToString() + " = " + TimeRangeDataModel.ToIntHour((HourIndex)timerange.EdTime.Hour) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(783, 0, 0, i, (int)TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.EdTime.Minute));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)783).ToString() + " = " + TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.EdTime.Minute) + " : " + i + " : " + "Result = " + rstCount);

                // イベントスケジュール
                timerange = schData.EventRecordRange[i];
                // Event range i uses its own properties, 787 to 790, at the same slot i as the
                // matching timer range.
                rstCount = prop.SetValue(787, 0, 0, i, (int)TimeRangeDataModel.ToIntHour((HourIndex)timerange.StTime.Hour));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)787).ToString() + " = " + TimeRangeDataModel.ToIntHour((HourIndex)timerange.StTime.Hour) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(788, 0, 0, i, (int)TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.StTime.Minute));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)788).ToString() + " = " + TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.StTime.Minute) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(789, 0, 0, i, (int)TimeRangeDataModel.ToIntHour((HourIndex)timerange.EdTime.Hour));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)789).ToString() + " = " + TimeRangeDataModel.ToIntHour((HourIndex)timerange.EdTime.Hour) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(790, 0, 0, i, (int)TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.EdTime.Minute));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)790).ToString() + " = " + TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.EdTime.Minute) + " : " + i + " : " + "Result = " + rstCount);
            }
            //保存
            bool rst = recorderBinInfo.BinFileReader.Save(1,
                                                          recorderBinInfo.BinFilePath,
                                                          recorderBinInfo.BinProperties);

            // The Save above writes all of the property changes to BinFilePath; its bool result is
            // only logged and the method returns nothing.
            APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcFileIO.DataFileCtrl.FileType)1).ToString() + " : " + rst);
        }
        /// <summary>
        /// NXスケジュール設定
        /// </summary>
        /// <param name="schData">設定データ</param>
        private void SetSchedule_NX4(ScheduleDataModel schData, ref RecorderBinModel recorderBinInfo)
        {
            AcDocument.RecProperties prop = recorderBinInfo.BinProperties;
            // Same weekday mapping as in the NV3 method: loop index i reads RecordingDay[i + 1].
            List<int> weekList = new List<int>() { 1, 2, 3, 4, 5, 6, 7 };     // 7日
            int rstCount = 0;            // 結果
            int schedule_day = 0;
            // Returns before any write when there is no schedule input.
            if (!schData.IsScheInput)
            {
                return; //入力情報なし
            }

            for (int i = 0; i < 7; i++)
            {
                if (schData.RecordingDay[weekList[i]])
                {
                    schedule_day = 1;
                }
                else
                {
                    schedule_day = 0;
                }
                // Weekday flags for this family go to property 503, with slots 0 to 6 for
                // RecordingDay keys 1 to 7.
                rstCount = prop.SetValue(503, 0, i, schedule_day);

                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)503).ToString() + " : " + i + " : " + "Result = " + rstCount);
            }

            // Event recording time and pre-recording time are stored unconverted under properties
            // 504 and 505.
            rstCount = prop.SetValue(504, 0, schData.EventRecordingTime);
            APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)509).ToString() + " : " + "Result = " + rstCount);

            rstCount = prop.SetValue(505, 0, schData.PreRecordingTime);
            APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)509).ToString() + " : " + "Result = " + rstCount);

            for (int i = 0; i < 3; i++)
            {  // 3帯域分の処理
                // Timer range i goes to slot i of properties 509 to 512, as start hour, start
                // minute, end hour and end minute.
                TimeRangeDataModel timerange = schData.ScheduleRecordRange[i];
                // タイマスケジュール
                rstCount = prop.SetValue(509, 0, 0, i, (int)TimeRangeDataModel.ToIntHour((HourIndex)timerange.StTime.Hour));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)509).ToString() + " = " + TimeRangeDataModel.ToIntHour((HourIndex)timerange.StTime.Hour) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(510, 0, 0, i, (int)TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.StTime.Minute));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)510).ToString() + " = " + TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.StTime.Minute) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(511, 0, 0, i, (int)TimeRangeDataModel.ToIntHour((HourIndex)timerange.EdTime.Hour));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)511).ToString() + " = " + TimeRangeDataModel.ToIntHour((HourIndex)timerange.EdTime.Hour) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(512, 0, 0, i, (int)TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.EdTime.Minute));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)512).ToString() + " = " + TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.EdTime.Minute) + " : " + i + " : " + "Result = " + rstCount);

                // イベントスケジュール
                timerange = schData.EventRecordRange[i];

                // Event ranges share properties 509 to 512 with the timer ranges but are offset by
                // three slots. Slots 0 to 2 therefore hold timer ranges and slots 3 to 5 hold
                // event ranges; for example, event range 1 lands in slot 4.
                rstCount = prop.SetValue(509, 0, 0, i + 3, (int)TimeRangeDataModel.ToIntHour((HourIndex)timerange.StTime.Hour));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)516).ToString() + " = " + TimeRangeDataModel.ToIntHour((HourIndex)timerange.StTime.Hour) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(510, 0, 0, i + 3, (int)TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.StTime.Minute));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)517).ToString() + " = " + TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.StTime.Minute) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(511, 0, 0, i + 3, (int)TimeRangeDataModel.ToIntHour((HourIndex)timerange.EdTime.Hour));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)518).ToString() + " = " + TimeRangeDataModel.ToIntHour((HourIndex)timerange.EdTime.Hour) + " : " + i + " : " + "Result = " + rstCount);
                rstCount = prop.SetValue(512, 0, 0, i + 3, (int)TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.EdTime.Minute));
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)519).ToString() + " = " + TimeRangeDataModel.ToIntMinute((MinuteIndex)timerange.EdTime.Minute) + " : " + i + " : " + "Result = " + rstCount);
            }

            // Writes six entries from each flag list into properties 923 and 924, so
            // ScheduleRecordingFlag and EventRecordingFlag must each hold at least six values. The
            // index i here is the same 0 to 5 slot numbering as the six ranges above.
            for (int i = 0; i < 6; i++)
            {
                rstCount = prop.SetValue(923, 0, 0, i, schData.ScheduleRecordingFlag[i]);
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)923).ToString() + " = " + schData.ScheduleRecordingFlag[i] + " : " + i + " : " + "Result = " + rstCount);

                rstCount = prop.SetValue(924, 0, 0, i, schData.EventRecordingFlag[i]);
                APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)924).ToString() + " = " + schData.EventRecordingFlag[i] + " : " + i + " : " + "Result = " + rstCount);
            }
            //保存
            bool rst = recorderBinInfo.BinFileReader.Save(1,
                                                          recorderBinInfo.BinFilePath,
                                                          recorderBinInfo.BinProperties);

            // Logs the Save result for file type 1; a false result does not stop or change
            // anything.
            APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcFileIO.DataFileCtrl.FileType)1).ToString() + " : " + rst);
        }
        /// <summary>
        /// NDスケジュール設定
        /// </summary>
        /// <param name="schData">設定データ</param>
        /// <param name="cameraList">カメラリスト</param>
        /// <param name="newCamList">前回登録分カメラ</param>
        private void SetSchedule_ND4(ScheduleDataModel schData,
                                     Dictionary<int, AdvancedSettingViewModel> cameraList,
                                     Dictionary<int, bool> newCamList,
                                     ref RecorderBinModel recorderBinInfo)
        {
            // Logged before the IsScheInput check, so it appears even when the method returns
            // without writing.
            APLog.PrintEx("Setting", APLog.LogLevel.Info, "Start");
            AcDocument.RecProperties prop = recorderBinInfo.BinProperties;
            List<int> weekList = new List<int>() { 1, 2, 3, 4, 5, 6, 7 };     // 7日
            // The three recording kinds handled for each camera: 0 sets only record values, 1 only
            // alarm values, and 2 both.
            List<int> recPropKindList = new List<int>() { 0, 1, 2 };     // RecProp種別
            if (!schData.IsScheInput)
            {
                return; //入力情報なし
            }

            // Becomes true only when all seven RecordingDay entries are true. If any single day is
            // off, for example only key 7, the value is false. It is passed to every SetSchTimeND4
            // call together with the RecordingDay data itself.
            bool isSchedule_day = true;
            for (int i = 0; i < 7; i++)
            {
                if (!schData.RecordingDay[weekList[i]])
                {
                    isSchedule_day = false;
                }
            }
            // ±5分スケジュール変換
            ConvertScheduleND4 sche = new ConvertScheduleND4();
            // Each range adds two points to the converter: start (true) and end (false). The third
            // argument is true for timer ranges and false for event ranges, which lets
            // ConvertScheduleND4 tell the two lists apart. ConvertSchedule must run after all
            // points are added and before TimeRangeList and PGList are read.
            foreach (var point in schData.ScheduleRecordRange)
            {
                sche.SetOneData(point.StTime, true, true);
                sche.SetOneData(point.EdTime, false, true);
            }
            foreach (var point in schData.EventRecordRange)
            {
                sche.SetOneData(point.StTime, true, false);
                sche.SetOneData(point.EdTime, false, false);
            }
            sche.ConvertSchedule();
            // RecPropクリア
            ClearSchTimeND4(ref prop);

            // The schedule time properties are cleared first, so slots beyond the converted count
            // do not keep old values. At most six converted ranges are written, each paired with
            // the PGList entry at the same index; any ranges past the sixth are dropped.
            for (int i = 0; i < sche.TimeRangeList.Count; i++)
            {
                if ( 6<=i)
                {
                    break;
                }

                SetSchTimeND4(sche.TimeRangeList[i], ref prop, sche.PGList[i], i, isSchedule_day,schData.RecordingDay);
            }
            //データ入力
            foreach (var cam in cameraList)
            {
                // Cameras with a null entry are skipped entirely, including the Save calls inside
                // their loop.
                if (cam.Value == null)
                    continue;

                // Camera keys count from 1 while property slots count from 0, so camera 3 writes
                // to slot 2.
                int processCount = cam.Key - 1;

                foreach (int kind in recPropKindList)
                {
                    int record_rate = 0;
                    int alarm_rate = 0;
                    // These are the defaults used when a kind has no alarm part; the record-only
                    // kind 0 keeps them. ConvRecTimeNVtoND converts a recording time from the NV
                    // representation to the ND one.
                    int alarm_prerec = ConvRecTimeNVtoND(10);
                    int alarm_postrec = 0;
                    int alarm_presec = ConvRecTimeNVtoND(13);

                    bool isRec = false;
                    bool isAlm = false;

                    switch (kind)
                    {
                        case 0:
                            isRec = true;
                            break;
                        case 1:
                            isAlm = true;
                            break;
                        case 2:
                            isRec = true;
                            isAlm = true;
                            break;
                        default:
                            break;
                    }
                    if (isRec)
                    {
                        // With CompressionTechnology 1 the camera's own Rate is used; any other
                        // value uses the fixed 30000.
                        if (cam.Value.CompressionTechnology == 1)
                        {
                            record_rate = cam.Value.Rate;
                        }
                        else
                        {
                            record_rate = 30000;
                        }
                    }
                    // For the alarm kinds (1 and 2), alarm_rate and alarm_postrec take the same
                    // rate as above, and alarm_presec takes the converted EventRecordingTime.
                    if (isAlm)
                    {
                        if (cam.Value.CompressionTechnology == 1)
                        {
                            alarm_rate = cam.Value.Rate;
                            alarm_postrec = cam.Value.Rate;
                        }
                        else
                        {
                            alarm_rate = 30000;
                            alarm_postrec = 30000;
                        }
                        alarm_presec = ConvRecTimeNVtoND(schData.EventRecordingTime);
                        // A PreRecordingTime of 0 sets alarm_rate back to 0 and keeps the default
                        // alarm_prerec. Otherwise the converted PreRecordingTime replaces that
                        // default. For example, a kind 2 camera with CompressionTechnology 1, Rate
                        // r and PreRecordingTime 0 ends with record_rate r, alarm_rate 0 and
                        // alarm_postrec r.
                        if (schData.PreRecordingTime == 0)
                        {
                            alarm_rate = 0;
                        }
                        else
                        {
                            alarm_prerec = ConvRecTimeNVtoND(schData.PreRecordingTime);
                        }
                    }

                    int rstCount = 0;
                    // Values are written only when newCamList has this camera's key and its value
                    // is false. Cameras that are missing from newCamList, or mapped to true, keep
                    // whatever the properties already hold.
                    if ((newCamList.ContainsKey(cam.Key) && (!newCamList[cam.Key])))
                    {
                        rstCount = prop.SetValue(137, kind, processCount, record_rate);
                        APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)137).ToString() + " : " + kind + " : " + processCount + " : " + record_rate + " : " + "Result = " + rstCount);
                        rstCount = prop.SetValue(138, kind, processCount, alarm_rate);
                        APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)138).ToString() + " : " + kind + " : " + processCount + " : " + alarm_rate + " : " + "Result = " + rstCount);
                        rstCount = prop.SetValue(139, kind, processCount, alarm_prerec);
                        APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)139).ToString() + " : " + kind + " : " + processCount + " : " + alarm_prerec + " : " + "Result = " + rstCount);
                        rstCount = prop.SetValue(141, kind, processCount, alarm_postrec);
                        APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)141).ToString() + " : " + kind + " : " + processCount + " : " + alarm_postrec + " : " + "Result = " + rstCount);
                        rstCount = prop.SetValue(142, kind, processCount, alarm_presec);
                        APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)142).ToString() + " : " + kind + " : " + processCount + " : " + alarm_presec + " : " + "Result = " + rstCount);

                        // AudioRecording is treated as a flag: only the value 1 turns alarm audio
                        // on, and this property is stored as a bool rather than an int.
                        bool alarm_audio = false;
                        if (cam.Value.AudioRecording == 1)
                        {
                            alarm_audio = true;
                        }
                        rstCount = prop.SetValue(144, kind, processCount, alarm_audio);
                        APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcDocument.RecProperties.PropRecKind)144).ToString() + " : " + kind + " : " + processCount + " : " + alarm_audio + " : " + "Result = " + rstCount);
                    }

                    //保存
                    bool rst = recorderBinInfo.BinFileReader.Save(1,
                                                                  recorderBinInfo.BinFilePath,
                                                                  recorderBinInfo.BinProperties);

                    // Save is called inside the kind loop, so every non-null camera causes three
                    // saves whether or not any values were written. This is also the only Save in
                    // the method, so with no non-null cameras the schedule times set above are not
                    // saved here.
                    APLog.PrintEx("Setting", APLog.LogLevel.Info, ((AcFileIO.DataFileCtrl.FileType)1).ToString() + " : " + rst);
                }
            }
        }
    }
}
