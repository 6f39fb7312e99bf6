/*
 * Builds and adjusts camera configuration data for the advanced settings view. Imaging-mode
 * strings are read from a key/value SetData dictionary. A fisheye mode entry is normalized against
 * markers in the model name and the four-stream mode number. GetAdvancedCameraSetting fills a view
 * model in two passes: it first builds DataTable choice lists with Text and Value columns for the
 * device, then writes the initial selected values, using -1 or 99 as an undetermined value when
 * the master edit row (isMaster) is being prepared. SetCgiEncodeType adds an encode_type parameter
 * to one entry of a CGI parameter map when the model supports H.265, and OutputSetData writes
 * SetData to the application log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// SetDataをログ出力する
        /// </summary>
        /// <param name="setdata"></param>
        private static void OutputSetData(Dictionary<string, string> setdata)
        {
            // Any exception is caught and written to the log, so logging never interrupts the
            // caller. This includes the ArgumentNullException that LINQ Count() raises for a null
            // dictionary.
            try
            {
                // The whole dump is skipped unless Info level is currently writable, which avoids
                // building one string per entry for nothing.
                if (FW.APLogLib.APLog.CheckWritableApLogLevel(FW.APLogLib.APLog.LogLevel.Info))
                {
                    // A header line with the entry count comes first. The header uses the ASM300
                    // tag, while the entries use DataModel.
                    FW.APLogLib.APLog.PrintEx("ASM300", 
                        FW.APLogLib.APLog.LogLevel.Info, "SetData : Count = " + setdata.Count().ToString());
                    // Each pair is written on its own log line as "key : value", in the
                    // dictionary's enumeration order.
                    foreach (var data in setdata)
                    {
                        FW.APLogLib.APLog.PrintEx("DataModel",
                            FW.APLogLib.APLog.LogLevel.Info, data.Key + " : " + data.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure partway through leaves the entries already printed in the log,
                // followed by this error line.
                FW.APLogLib.APLog.PrintEx("DataModel",
                    FW.APLogLib.APLog.LogLevel.Info, "Error:" + ex);
            }
        }

        /// <summary>
        /// SetDataの撮像モードに相当する値を返す
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="setdata"></param>
        /// <param name="fourStreamMode"></param>
        /// <param name="fourStreamModeDefault"></param>
        /// <returns></returns>
        public static string GetSetDataImageMode(string modelName, 
            Dictionary<string, string> setdata, int fourStreamMode, int fourStreamModeDefault)
        {
            // Empty string is the result whenever no mode can be determined: null SetData, neither
            // mode key present, or an exception during lookup.
            string retMes = string.Empty;
            try
            {
                // A null dictionary is only logged, not treated as an error, and the empty result
                // is returned.
                if (setdata == null)
                {
                    FW.APLogLib.APLog.PrintEx("DataModel",
                        FW.APLogLib.APLog.LogLevel.Info,
                        "SetDataから撮像モード取得 modelName = " + modelName + ", SetData情報なし");

                }
                else if (setdata.ContainsKey("video_server.image.mode_fisheye"))
                {
                    // When both keys exist, the fisheye-specific key wins over the generic one.
                    // Only this value is passed through ChangeImageMode for normalization against
                    // the model name and four-stream mode.
                    retMes = setdata["video_server.image.mode_fisheye"];
                    FW.APLogLib.APLog.PrintEx("DataModel",
                        FW.APLogLib.APLog.LogLevel.Info,
                        "SetDataから撮像モード取得(魚眼) modelName = " + modelName + ", imageMode = " + retMes);

                    // The logged value is the raw SetData value, and the returned one may differ.
                    // Example: a model name containing "(FE+P)" with raw value "panorama" yields
                    // "fisheye_panorama", possibly prefixed by the IMAGESELECT value.
                    retMes = ChangeImageMode(modelName, retMes, setdata, fourStreamMode, fourStreamModeDefault);
                }
                else if (setdata.ContainsKey("video_server.image.mode"))
                {
                    // The generic mode value is returned unchanged, with no model-based
                    // conversion.
                    retMes = setdata["video_server.image.mode"];
                    FW.APLogLib.APLog.PrintEx("DataModel",
                        FW.APLogLib.APLog.LogLevel.Info,
                        "SetDataから撮像モード取得 modelName = " + modelName + ", imageMode = " + retMes);
                }
                else
                {
                    FW.APLogLib.APLog.PrintEx("DataModel",
                        FW.APLogLib.APLog.LogLevel.Info,
                        "SetDataから撮像モード取得 modelName = " + modelName + ", 撮像モードキーなし");
                }
            }
            catch (Exception ex)
            {
                // If something throws, retMes keeps whatever it held at that point, so the caller
                // may get the raw value or an empty string.
                FW.APLogLib.APLog.PrintEx("DataModel",
                    FW.APLogLib.APLog.LogLevel.Info, "Error:" + ex);
            }
            return retMes;
        }

        /// <summary>
        /// モデル名に応じた撮像モードに変換する。
        /// </summary>
        /// <param name="modelName"></param>
        private static string ChangeImageMode(string modelName, string imageMode, Dictionary<string, string> setdata, int fourStreamMode, int fourStreamModeDefault)
        {
            // Starts empty, and a branch below replaces it only when the model name implies a mode
            // the current value does not already reflect. If nothing replaces it, the input mode
            // is restored at the end.
            string retMes = string.Empty;

            try
            {
                // Branches are tested in order and the first match wins. Each checks a marker in
                // the model name and whether imageMode already reflects it. Example: model
                // "ABC(FE)" with imageMode "quad_fisheye" fails here because the mode ends with
                // "fisheye", so evaluation continues to the later branches.
                if (modelName.Contains("(FE)") && !imageMode.EndsWith("fisheye"))
                {
                    // Combined markers such as "(FE+DP)" contain neither "(FE)" nor "(DP)", so the
                    // single-marker branches never catch them.
                    retMes = "fisheye";
                }
                else if (modelName.Contains("(DP)") && !imageMode.StartsWith("wpanorama"))
                {
                    retMes = "wpanorama";
                }
                else if (modelName.Contains("(P)") && !imageMode.StartsWith("panorama"))
                {
                    retMes = "panorama";
                }
                else if (modelName.Contains("(1PTZ)") && !imageMode.StartsWith("SinglePTZ"))
                {
                    retMes = "SinglePTZ";
                }
                else if (modelName.Contains("(4PTZ)") && !imageMode.StartsWith("QuadPTZ"))
                {
                    retMes = "QuadPTZ";
                }
                else if (modelName.Contains("(COR)") && !imageMode.StartsWith("corridor"))
                {
                    retMes = "corridor";
                }
                else if (modelName.Contains("(FE+DP)") && !imageMode.Contains("fisheye_wpanorama"))
                {
                    // The combined markers are tested with Contains rather than StartsWith or
                    // EndsWith. An imageMode holding the combined name anywhere, for example after
                    // a prefix, therefore counts as already matching.
                    retMes = "fisheye_wpanorama";
                }
                else if (modelName.Contains("(FE+P)") && !imageMode.Contains("fisheye_panorama"))
                {
                    retMes = "fisheye_panorama";
                }
                else if (modelName.Contains("(FE+4PTZ)") && !imageMode.Contains("fisheye_QuadPTZ"))
                {
                    retMes = "fisheye_QuadPTZ";
                }
                else if (modelName.Contains("(FE+1PTZ)") && !imageMode.Contains("fisheye_SinglePTZ"))
                {
                    retMes = "fisheye_SinglePTZ";
                }
                else if (modelName.Contains("(FE+COR)") && !imageMode.Contains("fisheye_corridor"))
                {
                    retMes = "fisheye_corridor";
                }
                // パターン1かつ4ストリーム
                else if (modelName.Contains("-1") && fourStreamMode == 9 && !imageMode.EndsWith("4stream"))
                {
                    // Markers "-1" to "-4" with fourStreamMode 9 all map to "4stream". They are
                    // plain substrings, so a hyphen followed by those digits anywhere in the name
                    // matches. Example: model "XY-2", mode 9, imageMode "normal" gives "4stream".
                    retMes = "4stream";
                }
                // パターン2かつ4ストリーム
                else if (modelName.Contains("-2") && fourStreamMode == 9 && !imageMode.EndsWith("4stream"))
                {
                    retMes = "4stream";
                }
                // パターン3かつ4ストリーム
                else if (modelName.Contains("-3") && fourStreamMode == 9 && !imageMode.EndsWith("4stream"))
                {
                    retMes = "4stream";
                }
                // パターン4かつ4ストリーム
                else if (modelName.Contains("-4") && fourStreamMode == 9 && !imageMode.EndsWith("4stream"))
                {
                    retMes = "4stream";
                }
                // パターン1かつ4ストリーム
                else if (modelName.Contains("-1") && fourStreamMode == 13 && !imageMode.Contains("4stream_r16_9"))
                {
                    // The same four markers with fourStreamMode 13 produce "4stream_r16_9"
                    // instead. For any fourStreamMode other than 9 or 13, neither group can match.
                    retMes = "4stream_r16_9";
                }
                // パターン2かつ4ストリーム
                else if (modelName.Contains("-2") && fourStreamMode == 13 && !imageMode.Contains("4stream_r16_9"))
                {
                    retMes = "4stream_r16_9";
                }
                // パターン3かつ4ストリーム
                else if (modelName.Contains("-3") && fourStreamMode == 13 && !imageMode.Contains("4stream_r16_9"))
                {
                    retMes = "4stream_r16_9";
                }
                // パターン4かつ4ストリーム
                else if (modelName.Contains("-4") && fourStreamMode == 13 && !imageMode.Contains("4stream_r16_9"))
                {
                    retMes = "4stream_r16_9";
                }
                // Only a value chosen by a branch above is prefixed. The fallback to imageMode
                // happens afterwards, so an input mode returned unchanged never receives an
                // IMAGESELECT prefix here.
                if(retMes.Contains("fisheye"))
                {
                    if (setdata == null)
                    {
                        FW.APLogLib.APLog.PrintEx("DataModel",
                            FW.APLogLib.APLog.LogLevel.Info,
                            "SetDataからIMAGESELECT取得 modelName = " + modelName + ", SetData情報なし");
                    }
                    else if (setdata.ContainsKey("IMAGESELECT"))
                    {
                        // Example: IMAGESELECT "A" and retMes "fisheye_corridor" give
                        // "A_fisheye_corridor". Without the key, the chosen value stays
                        // unprefixed.
                        retMes = setdata["IMAGESELECT"] + "_" + retMes;
                        FW.APLogLib.APLog.PrintEx("DataModel",
                            FW.APLogLib.APLog.LogLevel.Info,
                            "SetDataからIMAGESELECT取得 modelName = " + modelName + ", imageMode = " + retMes);
                    }
                }
                // Either no marker applied or the mode already matched it, so the input mode is
                // returned as it came in.
                if (string.IsNullOrEmpty(retMes))
                {
                    retMes = imageMode;
                }
            }
            catch (Exception ex)
            {
                // On an exception, such as from a null modelName or imageMode, the partially
                // computed retMes is returned, which may still be empty.
                FW.APLogLib.APLog.PrintEx("DataModel",
                    FW.APLogLib.APLog.LogLevel.Info, "Error:" + ex);
            }
            return retMes;
        }

        /// <summary>
        /// CGIリストにencode_typeを追加
        /// </summary>
        /// <param name="camData">操作部用データ</param>
        /// <param name="cgikey">現在のCGIリストのキー</param>
        /// <param name="cgiList">CGIリスト</param>
        private static void SetCgiEncodeType(Logic.DataModel.DeviceEditorDataModel.AdvancedSettingViewModel camData
            , string cgikey, ref Dictionary<string, Dictionary<string, string>> cgiList)
        {
            // H.265 support is checked first for the search model name, using two sources: the
            // capability table (with the device version number when DeviceInfo is present) and the
            // camera setting manager. Either one returning true is enough.
            if (FW.Common.CapabilityInfoCommon.CheckH265Function(camData.SearchModelName, camData.DeviceInfo?.VersionNo) ||
                FW.Common.CameraSettingManager.Instance.CheckH265Function(camData.SearchModelName))
            {
                // CompressionTechnology value 5 maps to encode_type "2", and every other value
                // maps to "1".
                if (((int)camData.CompressionTechnology) == 5)
                {
                    // Dictionary.Add throws if cgiList has no entry for cgikey or that entry
                    // already holds encode_type. So the entry must exist beforehand, and this
                    // method runs at most once per key.
                    cgiList[cgikey].Add("encode_type", "2");
                }
                else
                {
                    cgiList[cgikey].Add("encode_type", "1");
                }
            }
            // モデル名が一致しなかったら
            else if (FW.Common.CapabilityInfoCommon.CheckH265Function( camData.BaseModelName, camData.DeviceInfo?.VersionNo) ||
                FW.Common.CameraSettingManager.Instance.CheckH265Function(camData.BaseModelName))
            {
                // The base model name gets the same two checks and the same value mapping, but
                // only if the search name was not recognized. When neither name qualifies, no
                // encode_type is added at all.
                if (((int)camData.CompressionTechnology) == 5)
                {
                    cgiList[cgikey].Add("encode_type", "2");
                }
                else
                {
                    cgiList[cgikey].Add("encode_type", "1");
                }
            }
        }

        #region 高度な設定一覧 or プロパティ画面に表示する項目リストを作成。
        /// <summary>
        /// Populates viewModel in two phases. When isMic is false, it builds the choice tables and
        /// resolution lists, with stream 2–4 parts limited by maxStreamCount. After that, every
        /// call writes initial selections, including microphone-only ones: fixed defaults for a
        /// normal row, and -1 (or 99 for three lighting items) for the master row.
        /// </summary>
        public static void GetAdvancedCameraSetting(ref Logic.DataModel.DeviceEditorDataModel.AdvancedSettingViewModel viewModel
            , out FW.Common.resolutionlist reslist, int modelID
            , FW.Common.CameraSettingManager.CamInfo info, bool isFishEye, bool isCropping
            , bool isMultiSensor, bool isFourStream, bool isPanTiltFlip
            , bool isMic, bool isQuoridor, bool isNonAdvancedVariableBitRate
            , bool isMotionSensingAlarm, bool isMaster, int maxStreamCount
            , string imageMode)
        {
            FW.APLogLib.APLog.PrintEx("ASM300",
                FW.APLogLib.APLog.LogLevel.Info, "SearchModelName=" + viewModel?.SearchModelName);

            // Assigned first so the out parameter is set even when the microphone-only branch
            // skips resolution handling; on that path it stays null.
            reslist = null;

            // 音声比率で使用する項目
            if (!isMic)
            {
                #region OSD名表示
                viewModel.OsdNameDispItem = CreateOpeNameDispItems(isMaster);
                #endregion OSD名表示

                #region OSD名表示位置
                viewModel.OsdNameDispPosItem = CreateOpeNamePosItems(isMaster);
                #endregion OSD名表示位置

                #region 時刻表示
                viewModel.TimeDispItem = CreateTimeDispItems(isMaster);
                #endregion 時刻表示

                #region 撮像モードパターン
                // The four-stream mode choice list is built only for fisheye, cropping or
                // multi-sensor models, and never for the master row.
                if (isFishEye || isCropping || isMultiSensor)
                {
                    if (isMaster == false)
                    {
                        viewModel.FourStreamModeItem = CreateFourStreamItems(viewModel.Model);
                    }
                }
                #endregion 撮像モードパターン

                #region 解像度

                // The full resolution catalogue is the starting list. It is replaced below when
                // model-specific resolutions can be computed.
                reslist = FW.Common.CameraSettingManager.Instance.GetAllResorution();

                // Model-specific H.264 resolutions are computed only when a receive profile is
                // supplied. The calculation uses DeviceInfo.CompressType and imageMode.
                if (info != null)
                {
                    //get mpegh264 resolution
                    var defres = GetMpegH264ResolutionList(viewModel.SearchModelName,
                            (Logic.Equipments.CompressType)viewModel.DeviceInfo.CompressType,
                            0, 0,
                            viewModel,
                            modelID,
                            viewModel.BaseModelName,
                            imageMode);


                    if (defres != null)
                    {
                        // The profile's own resolution data is overwritten as well, so the
                        // caller's info object carries the computed list after this call.
                        if (info.resolution != null)
                        {
                            //受信プロファイルの解像度情報をGetMpegH264ResolutionListで
                            //計算した状態で上書きする
                            info.resolution.defresolution = defres.defresolution;
                            info.resolution.resolutionlist = defres.resolutionlist;
                        }
                        // The returned list is rebuilt from the computed default id and rows
                        // rather than the catalogue.
                        reslist = new FW.Common.resolutionlist();
                        reslist.defaultid = defres.defresolution.id;
                        reslist.resolution = defres.resolutionlist;
                    }
                }

                // Resolution tables exist only when a list is available. Tables for streams 2–4
                // are created only up to maxStreamCount, and the same bounds guard every later
                // access to them.
                if (reslist != null)
                {
                    viewModel.Stream1ResolutionItem = new DataTable();
                    viewModel.Stream1ResolutionItem.Columns.Add("Text", typeof(string));
                    viewModel.Stream1ResolutionItem.Columns.Add("Value", typeof(int));

                    if (maxStreamCount >= 2)
                    {
                        viewModel.Stream2ResolutionItem = new DataTable();
                        viewModel.Stream2ResolutionItem.Columns.Add("Text", typeof(string));
                        viewModel.Stream2ResolutionItem.Columns.Add("Value", typeof(int));
                    }

                    if (maxStreamCount >= 3)
                    {
                        viewModel.Stream3ResolutionItem = new DataTable();
                        viewModel.Stream3ResolutionItem.Columns.Add("Text", typeof(string));
                        viewModel.Stream3ResolutionItem.Columns.Add("Value", typeof(int));
                    }

                    if (maxStreamCount >= 4)
                    {
                        viewModel.Stream4ResolutionItem = new DataTable();
                        viewModel.Stream4ResolutionItem.Columns.Add("Text", typeof(string));
                        viewModel.Stream4ResolutionItem.Columns.Add("Value", typeof(int));
                    }

                    // Stream 1 lists every resolution. Its selection becomes the entry whose id
                    // equals the default id, or keeps its prior value if none matches.
                    foreach (var r in reslist.resolution)
                    {
                        if (r.id == reslist.defaultid)
                        {
                            viewModel.Stream1Resolution = r.id;
                        }
                        viewModel.Stream1ResolutionItem.Rows.Add(new object[] { r.display, r.id });
                    }
                    // For the master row, an "unknown" row with value -1 is appended last and
                    // selected, overriding the default chosen above.
                    if (isMaster)
                    {
                        viewModel.Stream1ResolutionItem.Rows.Add(new object[] { Properties.SettingMessageResource.EQP_CTL_UNKNOWN, -1 });
                        viewModel.Stream1Resolution = -1;
                    }

                    // On the master row, streams 2–4 get the same full list as stream 1 plus an
                    // "unknown" -1 row. The default ids set inside the loop are overwritten by -1
                    // right after it, so each stream ends at -1.
                    if (isMaster)
                    {
                        foreach (var r in reslist.resolution)
                        {
                            if (r.id == reslist.defaultid)
                            {
                                if (maxStreamCount >= 2)
                                {
                                    viewModel.Stream2Resolution = r.id;
                                }
                                if (maxStreamCount >= 3)
                                {
                                    viewModel.Stream3Resolution = r.id;
                                }
                                if (maxStreamCount >= 4)
                                {
                                    viewModel.Stream4Resolution = r.id;
                                }
                            }
                            if (maxStreamCount >= 2)
                            {
                                viewModel.Stream2ResolutionItem.Rows.Add(new object[] { r.display, r.id });
                            }
                            if (maxStreamCount >= 3)
                            {
                                viewModel.Stream3ResolutionItem.Rows.Add(new object[] { r.display, r.id });
                            }
                            if (maxStreamCount >= 4)
                            {
                                viewModel.Stream4ResolutionItem.Rows.Add(new object[] { r.display, r.id });
                            }
                        }
                        if (maxStreamCount >= 2)
                        {
                            viewModel.Stream2ResolutionItem.Rows.Add(new object[] { Properties.SettingMessageResource.EQP_CTL_UNKNOWN, -1 });
                            viewModel.Stream2Resolution = -1;
                        }
                        if (maxStreamCount >= 3)
                        {
                            viewModel.Stream3ResolutionItem.Rows.Add(new object[] { Properties.SettingMessageResource.EQP_CTL_UNKNOWN, -1 });
                            viewModel.Stream3Resolution = -1;
                        }
                        if (maxStreamCount >= 4)
                        {
                            viewModel.Stream4ResolutionItem.Rows.Add(new object[] { Properties.SettingMessageResource.EQP_CTL_UNKNOWN, -1 });
                            viewModel.Stream4Resolution = -1;
                        }
                    }
                    else
                    {
                        // For a normal row, every per-stream default is set to -1 before the lists
                        // are built. GetResolutionTableImagePattern then receives the default
                        // along with a flag that compares the current stream 1 and four-stream
                        // values against their defaults.
                        viewModel.Stream1ResolutionDefault = -1;
                        viewModel.Stream2ResolutionDefault = -1;
                        viewModel.Stream3ResolutionDefault = -1;
                        viewModel.Stream4ResolutionDefault = -1;

                        // intPatternNum is passed by ref to each stream's call, so the stream 3
                        // and stream 4 calls start from the value left by the previous call.
                        var intPatternNum = 0;

                        if (maxStreamCount >= 2)
                        {
                            // Streams 2–4 use lists derived from the stream 1 selection and the
                            // stream number. The compression type here comes from
                            // CompressionTechnology rather than DeviceInfo.CompressType. The
                            // result replaces the empty table created above.
                            var streamResolutionInfo = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(viewModel.SearchModelName,
                                (Logic.Equipments.CompressType)viewModel.CompressionTechnology,
                                0, 0, viewModel,
                                modelID, viewModel.Stream1Resolution, ref intPatternNum,
                                viewModel.BaseModelName,
                                2, imageMode);

                            // The current selection is passed by ref, and the value the call
                            // leaves in it becomes Stream2Resolution.
                            var intStreamResolutionSelect = viewModel.Stream2Resolution;
                            // FourStreamMode and FourStreamModeDefault still hold the values
                            // present before this call, because this method reassigns them only
                            // further down.
                            viewModel.Stream2ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(streamResolutionInfo.resolutionlist,
                                viewModel.Stream1Resolution == viewModel.Stream1ResolutionDefault && viewModel.FourStreamMode == viewModel.FourStreamModeDefault,
                                viewModel.Stream2ResolutionDefault, intPatternNum, ref intStreamResolutionSelect);
                            viewModel.Stream2Resolution = intStreamResolutionSelect;
                        }

                        if (maxStreamCount >= 3)
                        {
                            var streamResolutionInfo = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(viewModel.SearchModelName,
                                (Logic.Equipments.CompressType)viewModel.CompressionTechnology,
                                0, 0, viewModel,
                                modelID, viewModel.Stream1Resolution, ref intPatternNum,
                                viewModel.BaseModelName,
                                3, imageMode);

                            var intStreamResolutionSelect = viewModel.Stream3Resolution;
                            viewModel.Stream3ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(streamResolutionInfo.resolutionlist,
                                viewModel.Stream1Resolution == viewModel.Stream1ResolutionDefault && viewModel.FourStreamMode == viewModel.FourStreamModeDefault,
                                viewModel.Stream3ResolutionDefault, intPatternNum, ref intStreamResolutionSelect);
                            viewModel.Stream3Resolution = intStreamResolutionSelect;
                        }

                        if (maxStreamCount >= 4)
                        {
                            var streamResolutionInfo = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(viewModel.SearchModelName,
                                (Logic.Equipments.CompressType)viewModel.CompressionTechnology,
                                0, 0, viewModel,
                                modelID, viewModel.Stream1Resolution, ref intPatternNum,
                                viewModel.BaseModelName,
                                4, imageMode);

                            var intStreamResolutionSelect = viewModel.Stream4Resolution;
                            viewModel.Stream4ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(streamResolutionInfo.resolutionlist,
                                viewModel.Stream1Resolution == viewModel.Stream1ResolutionDefault && viewModel.FourStreamMode == viewModel.FourStreamModeDefault,
                                viewModel.Stream4ResolutionDefault, intPatternNum, ref intStreamResolutionSelect);
                            viewModel.Stream4Resolution = intStreamResolutionSelect;
                        }
                    }
                }

                #endregion 解像度

                #region ストリーミングモード
                // Streaming mode, max bit rate, control period and client max bit rate lists are
                // always built for stream 1, and for streams 2–4 only within maxStreamCount.
                viewModel.StreamingMode1Item = CreateStreamingMode1Items(isNonAdvancedVariableBitRate, isMaster);
                #endregion ストリーミングモード

                #region ビデオ設定
                viewModel.Stream1MaxBitRateItem = CreateStream1MaxBitRateItems(isMaster);
                #endregion ビデオ設定

                #region 自動更新周期
                viewModel.Stream1ControlPeriodItem = CreateStream1ControlPeriodItems(isMaster);
                #endregion 自動更新周期

                #region クライアント最大ビットレート
                viewModel.Stream1ClientMaxBitRateItem = CreateStream1ClientMaxBitRateItems(isMaster);
                #endregion クライアント最大ビットレート

                if (maxStreamCount >= 2)
                {
                    #region ストリーミングモード
                    viewModel.StreamingMode2Item = CreateStreamingMode2Items(isNonAdvancedVariableBitRate, isMaster);
                    #endregion ストリーミングモード

                    #region ビデオ設定
                    viewModel.Stream2MaxBitRateItem = CreateStream2MaxBitRateItems(isMaster);
                    #endregion ビデオ設定

                    #region 自動更新周期
                    viewModel.Stream2ControlPeriodItem = CreateStream2ControlPeriodItems(isMaster);
                    #endregion 自動更新周期

                    #region クライアント最大ビットレート
                    viewModel.Stream2ClientMaxBitRateItem = CreateStream2ClientMaxBitRateItems(isMaster);
                    #endregion クライアント最大ビットレート
                }
                if (maxStreamCount >= 3)
                {
                    #region ストリーミングモード
                    viewModel.StreamingMode3Item = CreateStreamingMode3Items(isNonAdvancedVariableBitRate, isMaster);
                    #endregion ストリーミングモード

                    #region ビデオ設定
                    viewModel.Stream3MaxBitRateItem = CreateStream3MaxBitRateItems(isMaster);
                    #endregion ビデオ設定

                    #region 自動更新周期
                    viewModel.Stream3ControlPeriodItem = CreateStream3ControlPeriodItems(isMaster);
                    #endregion 自動更新周期

                    #region クライアント最大ビットレート
                    viewModel.Stream3ClientMaxBitRateItem = CreateStream3ClientMaxBitRateItems(isMaster);
                    #endregion クライアント最大ビットレート
                }
                if (maxStreamCount >= 4)
                {
                    #region ストリーミングモード
                    viewModel.StreamingMode4Item = CreateStreamingMode4Items(isNonAdvancedVariableBitRate, isMaster);
                    #endregion ストリーミングモード

                    #region ビデオ設定
                    viewModel.Stream4MaxBitRateItem = CreateStream4MaxBitRateItems(isMaster);
                    #endregion ビデオ設定

                    #region 自動更新周期
                    viewModel.Stream4ControlPeriodItem = CreateStream4ControlPeriodItems(isMaster);
                    #endregion 自動更新周期

                    #region クライアント最大ビットレート
                    viewModel.Stream4ClientMaxBitRateItem = CreateStream4ClientMaxBitRateItems(isMaster);
                    #endregion クライアント最大ビットレート
                }

                #region パンチルトFlip
                // The pan/tilt flip list is created only when supported; otherwise PanTiltFlipItem
                // keeps its earlier value.
                if (isPanTiltFlip)
                {
                    viewModel.PanTiltFlipItem = CreatePanTiltFlipItems(isMaster);
                }
                #endregion パンチルトFlip

                #region 自動更新間隔
                viewModel.RefreshIntervalItem = CreateRefreshIntervalItems(isMaster);
                #endregion 自動更新間隔

                #region 設置方式
                // Installation method choices are offered for neither corridor (isQuoridor) nor
                // fisheye models.
                if (!isQuoridor && !isFishEye)
                {
                    viewModel.InstallationMethodItem = CreateInstallationMethodItems(isMaster, viewModel.Model);
                }

                // Image rotation choices depend on Stream1Resolution, so this must run after the
                // resolution section. The helper also returns the initial rotation through the ref
                // argument.
                if (isQuoridor)
                {
                    var imageRotation = 0;
                    viewModel.ImageRotationItem = CreateImageRotationItems(viewModel.Stream1Resolution, ref imageRotation);
                    viewModel.ImageRotation = imageRotation;
                }

                #endregion 設置方式

                #region スーパーダイナミック/ワイドダイナミック④
                viewModel.SuperDynamic_WideDynamicItem = CreateSuperDynamic_WideDynamicItems(isMaster);
                #endregion スーパーダイナミック/ワイドダイナミック

                #region 自動スローシャッター
                //スローシャッターカメラかどうか確認
                var shortmodel = FW.Common.CameraNameConverter.ConvertShortName(viewModel.Model);
                // The category is looked up from both the model name and the base model name, and
                // is tested below alongside the name checks.
                var category = FW.Common.CameraSettingManager.Instance.GetCategory(viewModel.Model, viewModel.BaseModelName);
                // Matching models get no dark-correction list (null). Most name checks are
                // substring matches on the full model name, but S6130 must equal the converted
                // short name. Other families are matched by helper predicates and by categories 5
                // and 8.
                if (viewModel.Model.Contains("S1110")
                    || viewModel.Model.Contains("S1111")
                    || viewModel.Model.Contains("S1112")
                    || viewModel.Model.Contains("S1130")
                    || viewModel.Model.Contains("S1131")
                    || viewModel.Model.Contains("S1132")
                    || viewModel.Model.Contains("S1432")
                    || viewModel.Model.Contains("S1510")
                    || viewModel.Model.Contains("S1511")
                    || viewModel.Model.Contains("S1531")
                    || viewModel.Model.Contains("S2110")
                    || viewModel.Model.Contains("S2111")
                    || viewModel.Model.Contains("S2130")
                    || viewModel.Model.Contains("S2131")
                    || viewModel.Model.Contains("S2132")
                    || viewModel.Model.Contains("S2211")
                    || viewModel.Model.Contains("S2231")
                    || viewModel.Model.Contains("S2511")
                    || viewModel.Model.Contains("S2531")
                    || viewModel.Model.Contains("S2532")
                    || viewModel.Model.Contains("X6511")
                    || viewModel.Model.Contains("X6531")
                    || viewModel.Model.Contains("X86531")
                    || viewModel.Model.Contains("X86530")
                    || viewModel.Model.Contains("S6110")
                    || viewModel.Model.Contains("S6111")
                    || viewModel.Model.Contains("S61501")
                    || viewModel.Model.Contains("S65501")
                    || shortmodel.Equals("S6130")
                    || viewModel.Model.Contains("S6131")
                    || viewModel.Model.Contains("S6530")
                    || FW.Equipments.FishEyeCameraManager.Instance.Is5mFisheyeCamera(viewModel.Model)
                    || FW.Equipments.FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(viewModel.Model)
                    || FW.Common.Fixed5MCameraCommon.isFixed5MCamera(viewModel.Model)
                    || FW.Common.MultiSensorCameraCommon.IsMultiSensorCamera(viewModel.Model)
                    || FW.Common.RadarCommon.IsMillimeterWaveRadar(viewModel.Model)
                    || FW.Common.CompactDomeCameraCommon.IsCompactDomeCamera(viewModel.Model)
                    || FW.Common.Camera4kStdCommon.IsCamera4kStdCommon(viewModel.Model)
                    || FW.Common.IrPtzCameraCommon.IsIrPtzCameraCommon(viewModel.Model)
                    || category == 5
                    || category == 8)
                {
                    viewModel.DarkCorrectionItem = null;
                }
                else
                {
                    // Every model not matched above gets the normal dark-correction list.
                    viewModel.DarkCorrectionItem = CreateDarkCorrectionItems(isMaster);
                }
                #endregion 自動スローシャッター

                #region 魚眼カメラの場合、立体設置画角④
                viewModel.LumpDispItem = CreateLumpDispItems(isMaster);
                #endregion 魚眼カメラの場合、立体設置画角

                #region バックライト補正
                viewModel.BackLightCorrectionItem = CreateBackLightCorrectionItems(isMaster);
                #endregion バックライト補正

                #region 光量制御
                viewModel.AmountOfLightControlItem = CreateAmountOfLightControlItems(isMaster);
                #endregion 光量制御

                #region 自動スローシャッター
                viewModel.AutoSlowShutterItem = CreateSlowShutterItems(isMaster);
                #endregion 自動スローシャッター

                #region 白黒切替
                viewModel.SwitchingBlackAndWhiteItem = CreateSwitchingBlackAndWhiteItems(isMaster);
                #endregion 白黒切替

                #region 動体検知アラーム
                // Motion detection alarm and sensitivity lists exist only when supported, and are
                // explicitly cleared otherwise so stale lists do not remain.
                if (isMotionSensingAlarm)
                {
                    viewModel.VmdAlarmItem = CreateVmdAlarmItems(isMaster);
                    viewModel.VmdSensitivityItem = CreateVmdSensitivityItems(isMaster);
                }
                else
                {
                    viewModel.VmdAlarmItem = null;
                    viewModel.VmdSensitivityItem = null;
                }
                #endregion 動体検知アラーム

                #region マイク入力感度
                // In this path the mic sensitivity list is built only for the master row. The
                // microphone-only path builds it unconditionally.
                if (isMaster)
                {
                    viewModel.MicSensitivityItem = CreateMicSensitivityItems(isMaster);
                }
                #endregion マイク入力感度

                #region スマートコーディング
                // Smart coding uses an inline table: an "unknown" -1 row first for the master row,
                // then values 0 and 1. The initial selection is -1 for the master row and 0
                // otherwise.
                viewModel.SmartCodingItem = new DataTable();
                viewModel.SmartCodingItem.Columns.Add("Text", typeof(string));
                viewModel.SmartCodingItem.Columns.Add("Value", typeof(int));
                if (isMaster)
                {
                    viewModel.SmartCodingItem.Rows.Add(new object[] { Properties.SettingMessageResource.EQP_CTL_UNKNOWN, -1 });
                }
                viewModel.SmartCodingItem.Rows.Add(new object[] { Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0048, 0 });
                viewModel.SmartCodingItem.Rows.Add(new object[] { Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0049, 1 });
                if (isMaster)
                {
                    viewModel.SmartCoding = -1;
                }
                else
                {
                    viewModel.SmartCoding = 0;
                }
                #endregion スマートコーディング
            }
            // 音声比率のみで使用する項目
            else
            {
                #region マイク入力感度
                // For a microphone-only device this is the only choice list built, while all the
                // initial values below are still written.
                viewModel.MicSensitivityItem = CreateMicSensitivityItems(isMaster);
                #endregion マイク入力感度
            }

            #region OSD名表示
            // From here on, initial selections are written regardless of isMic. For the master
            // row, -1 selects the "unknown" row that CreateOpeNameDispItems and the inline tables
            // add.
            if (isMaster)
            {
                viewModel.OsdNameDisp = -1;
            }
            else
            {
                viewModel.OsdNameDisp = (int)OffOn.OFF;
            }
            #endregion OSD名表示

            #region OSD名
            // OSD names are cleared on every call, for normal and master rows alike.
            viewModel.OsdName = string.Empty;
            if(viewModel != null)
            {
                viewModel.OsdName2 = null;  //bug2243対策
            }
            
            #endregion OSD名

            #region OSD名表示位置
            if (isMaster)
            {
                viewModel.OsdNameDispPos = -1;
            }
            else
            {
                viewModel.OsdNameDispPos = 0;
            }
            #endregion OSD名表示位置

            #region 時刻表示
            if (isMaster)
            {
                viewModel.TimeDisp = -1;
            }
            else
            {
                viewModel.TimeDisp = 0;
            }
            #endregion 時刻表示



            #region 撮像モードパターン
            // Fisheye and cropping models start at four-stream mode 1, and multi-sensor models
            // start at 9, the value ChangeImageMode treats as four-stream. Other models keep their
            // existing value.
            if (isFishEye || isCropping)
            {
                viewModel.FourStreamMode = 1;
            }
            else if (isMultiSensor)
            {
                viewModel.FourStreamMode = 9;
            }
            // The default is captured after the assignment, so for these models mode and default
            // start out equal.
            viewModel.FourStreamModeDefault = viewModel.FourStreamMode;
            #endregion 撮像モードパターン

            #region ストリーミングモード
            // Streams 1–4 all receive the same non-master defaults, even when maxStreamCount is
            // lower: streaming mode 1, max bit rate 1, control period 24, client max bit rate
            // 1024.
            if (isMaster)
            {
                viewModel.StreamingMode1 = -1;
            }
            else
            {
                viewModel.StreamingMode1 = 1;
            }
            #endregion ストリーミングモード

            #region ビデオ設定
            if (isMaster)
            {
                viewModel.Stream1MaxBitRate = -1;
            }
            else
            {
                viewModel.Stream1MaxBitRate = 1;
            }
            #endregion ビデオ設定

            #region 自動更新周期
            if (isMaster)
            {
                viewModel.Stream1ControlPeriod = -1;
            }
            else
            {
                viewModel.Stream1ControlPeriod = 24;
            }
            #endregion 自動更新周期

            #region クライアント最大ビットレート
            if (isMaster)
            {
                viewModel.Stream1ClientMaxBitRate = -1;
            }
            else
            {
                viewModel.Stream1ClientMaxBitRate = 1024;
            }
            #endregion クライアント最大ビットレート

            #region ストリーミングモード
            if (isMaster)
            {
                viewModel.StreamingMode2 = -1;
            }
            else
            {
                viewModel.StreamingMode2 = 1;
            }
            #endregion ストリーミングモード

            #region ビデオ設定
            if (isMaster)
            {
                viewModel.Stream2MaxBitRate = -1;
            }
            else
            {
                viewModel.Stream2MaxBitRate = 1;
            }
            #endregion ビデオ設定

            #region 自動更新周期
            if (isMaster)
            {
                viewModel.Stream2ControlPeriod = -1;
            }
            else
            {
                viewModel.Stream2ControlPeriod = 24;
            }
            #endregion 自動更新周期

            #region クライアント最大ビットレート
            if (isMaster)
            {
                viewModel.Stream2ClientMaxBitRate = -1;
            }
            else
            {
                viewModel.Stream2ClientMaxBitRate = 1024;
            }
            #endregion クライアント最大ビットレート

            #region ストリーミングモード
            if (isMaster)
            {
                viewModel.StreamingMode3 = -1;
            }
            else
            {
                viewModel.StreamingMode3 = 1;
            }
            #endregion ストリーミングモード

            #region ビデオ設定
            if (isMaster)
            {
                viewModel.Stream3MaxBitRate = -1;
            }
            else
            {
                viewModel.Stream3MaxBitRate = 1;
            }
            #endregion ビデオ設定

            #region 自動更新周期
            if (isMaster)
            {
                viewModel.Stream3ControlPeriod = -1;
            }
            else
            {
                viewModel.Stream3ControlPeriod = 24;
            }
            #endregion 自動更新周期

            #region クライアント最大ビットレート
            if (isMaster)
            {
                viewModel.Stream3ClientMaxBitRate = -1;
            }
            else
            {
                viewModel.Stream3ClientMaxBitRate = 1024;
            }
            #endregion クライアント最大ビットレート

            #region ストリーミングモード
            if (isMaster)
            {
                viewModel.StreamingMode4 = -1;
            }
            else
            {
                viewModel.StreamingMode4 = 1;
            }
            #endregion ストリーミングモード

            #region ビデオ設定
            if (isMaster)
            {
                viewModel.Stream4MaxBitRate = -1;
            }
            else
            {
                viewModel.Stream4MaxBitRate = 1;
            }
            #endregion ビデオ設定

            #region 自動更新周期
            if (isMaster)
            {
                viewModel.Stream4ControlPeriod = -1;
            }
            else
            {
                viewModel.Stream4ControlPeriod = 24;
            }
            #endregion 自動更新周期

            #region クライアント最大ビットレート
            if (isMaster)
            {
                viewModel.Stream4ClientMaxBitRate = -1;
            }
            else
            {
                viewModel.Stream4ClientMaxBitRate = 1024;
            }
            #endregion クライアント最大ビットレート

            #region 自動更新間隔
            if (isMaster)
            {
                viewModel.RefreshInterval = -1;
            }
            else
            {
                viewModel.RefreshInterval = 2;
            }
            #endregion 自動更新間隔

            #region 設置方式
            if (isMaster)
            {
                viewModel.InstallationMethod = -1;
            }
            else
            {
                viewModel.InstallationMethod = 0;
            }
            #endregion 設置方式

            #region パンチルトFlip
            // Flip is set to 0 only when supported, then forced to -1 for the master row whether
            // or not it is supported. A normal row without flip support keeps its previous value.
            if (isPanTiltFlip)
            {
                viewModel.PanTiltFlip = 0;
            }
            if (isMaster)
            {
                viewModel.PanTiltFlip = -1;
            }
            #endregion パンチルトFlip

            #region スーパーダイナミック/ワイドダイナミック④
            if (isMaster)
            {
                viewModel.SuperDynamic_WideDynamic = -1;
            }
            else
            {
                viewModel.SuperDynamic_WideDynamic = 0;
            }
            #endregion スーパーダイナミック/ワイドダイナミック

            #region 自動スローシャッター
            if (isMaster)
            {
                viewModel.DarkCorrection = -1;
            }
            else
            {
                viewModel.DarkCorrection = 1;
            }
            #endregion 自動スローシャッター

            #region 魚眼カメラの場合、立体設置画角④
            if (isMaster)
            {
                viewModel.LumpDisp = -1;
            }
            else
            {
                viewModel.LumpDisp = (int)OffOn.ON;
            }
            #endregion 魚眼カメラの場合、立体設置画角

            #region バックライト補正
            if (isMaster)
            {
                viewModel.BackLightCorrection = -1;
            }
            else
            {
                viewModel.BackLightCorrection = (int)OffOn.ON;
            }
            #endregion バックライト補正

            #region 光量制御
            // Light control, auto slow shutter and black/white switching use 99 rather than -1 for
            // the master row.
            if (isMaster)
            {
                viewModel.AmountOfLightControl = 99;
            }
            else
            {
                viewModel.AmountOfLightControl= 1;
            }
            #endregion 光量制御

            #region 自動スローシャッター
            if (isMaster)
            {
                viewModel.AutoSlowShutter = 99;
            }
            else
            {
                viewModel.AutoSlowShutter = 2;
            }
            #endregion 自動スローシャッター

            #region 白黒切替
            if (isMaster)
            {
                viewModel.SwitchingBlackAndWhite = 99;
            }
            else
            {
                viewModel.SwitchingBlackAndWhite = 1;
            }
            #endregion 白黒切替

            #region 動体検知アラーム
            if (isMaster)
            {
                viewModel.VmdAlarm = -1;
            }
            else
            {
                viewModel.VmdAlarm = 0;
            }
            if (isMaster)
            {
                viewModel.VmdSensitivity = -1;
            }
            else
            {
                viewModel.VmdSensitivity = 1;
            }
            #endregion 動体検知アラーム

            #region マイク入力感度
            // A normal row starts at mic sensitivity 3, whether or not the microphone-only path
            // was taken.
            if (isMaster)
            {
                viewModel.MicSensitivity = -1;
            }
            else
            {
                viewModel.MicSensitivity = 3;
            }
            #endregion マイク入力感度

        }
        #endregion

        /// <summary>
        /// OSD名表示のラジオボタン表示アイテムの作成
        /// </summary>
        /// <param name="isMaster">マスター編集行かどうか</param>
        /// <returns>ラジオボタン表示アイテム</returns>
        public static DataTable CreateOpeNameDispItems(bool isMaster)
        {
            // Text holds the displayed label and Value the int stored in the view model, the same
            // layout as the other choice tables built here.
            DataTable ret = new DataTable();
            ret.Columns.Add("Text", typeof(string));
            ret.Columns.Add("Value", typeof(int));
            // The master row gets an "unknown" -1 entry first, which GetAdvancedCameraSetting
            // selects by setting OsdNameDisp to -1.
            if (isMaster)
            {
                ret.Rows.Add(new object[] { Properties.SettingMessageResource.EQP_CTL_UNKNOWN, -1 });
            }
            // OFF comes before ON, with values taken from OffOn, matching the OFF default assigned
            // for normal rows.
            ret.Rows.Add(new object[] { Properties.SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0013,
                (int)OffOn.OFF });
            ret.Rows.Add(new object[] { Properties.SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0014,
                (int)OffOn.ON });
            return ret;
        }
    }
}
