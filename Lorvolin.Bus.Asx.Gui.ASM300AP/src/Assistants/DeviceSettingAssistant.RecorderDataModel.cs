/*
 * Fills an advanced camera-settings view model from two sources and derives the values needed to
 * build a recorder-side settings view model. SetAdvancedDataFromDB copies the stored record field
 * by field and rebuilds the rotation and stream 2–4 resolution choice lists. It then overwrites a
 * group of fields with the values held by the offline camera model. GetRecorderSettingDataModel
 * takes compression type, frame rate, stream type and display model name either from recorder bin
 * data or from the camera's key/value settings dictionary, and passes them all to
 * GetDeviceViewModelInfo. Both methods change the objects they are given (the view model, the
 * camera model and the settings dictionary), so callers see those changes.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.AdminConsole.AcDocument;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// Reads the stored advanced settings for offlineCameraID and copies them into advanced. It
        /// returns false when the read throws or yields no record. When the read succeeds, fields
        /// are copied first, choice lists are rebuilt next, and camera-model values are written
        /// last. That order decides which source wins for fields set from both.
        /// </summary>
        public static bool SetAdvancedDataFromDB(ref AdvancedSettingViewModel advanced, int offlineCameraID, CameraModel offlineCameraModel)
        {
            // Stays true only if the read completes without an exception and returns a record;
            // either failure makes the method return false.
            var ret = true;
            AdvancedSettingDataModel adv = null;

            // The record comes back through a ref argument, so adv stays null when nothing is
            // found. If the call throws after assigning adv, the copy below still runs even though
            // the method returns false.
            try
            {
                //オフラインの場合はオフラインのデータベースから対象カメラの設定を取得
                ASDBRemoteObjectWrapper.GetAdvancedSetting(offlineCameraID, ref adv);
            }
            catch (System.Exception e)
            {
                // The exception is only logged, not rethrown; the caller learns of it solely
                // through the false return value.
                APLog.PrintEx("ASM300.Assistants", APLog.LogLevel.Error, "Error : " + e);
                ret = false;
            }

            // With no record, advanced is left untouched and the method returns false.
            if (adv != null)
            {
                //現状はDBから読み込むことのできる項目のみ代入
                advanced.AmountOfLightControl = adv.AmountOfLightControl;
                advanced.AsmCameraTitle = adv.AsmCameraTitle;
                advanced.AudioRecording = adv.AudioRecording;
                advanced.AutoSlowShutter = adv.AutoSlowShutter;
                advanced.AutoTracking = adv.AutoTracking;
                advanced.AVTimingCorrection = adv.AVTimingCorrection;
                advanced.SmartCoding = adv.SmartCoding;
                advanced.BackLightCorrection = adv.BackLightCorrection;
                advanced.CameraModelName = adv.CameraModel;
                advanced.CameraTitle = adv.CameraTitle;
                advanced.CameraType = adv.CameraType;
                advanced.CameraTypeText = adv.CameraTypeText;
                advanced.Cipher = adv.Cipher;
                advanced.CompressionTechnology = adv.CompressionTechnology;
                advanced.DarkCorrection = adv.DarkCorrection;
                advanced.GetJpegImageUpdateSpeed = adv.GetJpegImageUpdateSpeed;
                advanced.ImageQuality = adv.ImageQuality;
                advanced.InstallationMethod = adv.InstallationMethod;
                // The rotation list is rebuilt only for view models that already carry one, so
                // models without rotation choices keep a null list.
                if (advanced.ImageRotationItem != null)
                {
                    // Uses adv.Stream1Resolution because advanced.Stream1Resolution has not been
                    // copied yet at this point. The rotation value passes through
                    // CreateImageRotationItems by ref and the value it leaves behind is written
                    // back.
                    var imageRotationValue = adv.ImageRotation;
                    advanced.ImageRotationItem = CreateImageRotationItems(adv.Stream1Resolution, ref imageRotationValue);
                    advanced.ImageRotation = imageRotationValue;
                }

                advanced.InterNetMode = adv.InterNetMode;
                advanced.IsChecked = adv.IsChecked;
                advanced.IsMaster = adv.IsMaster;
                advanced.IsOffline = adv.IsOffline;
                advanced.JpegResolution = adv.JpegResolution;
                advanced.LinkedCamera = adv.LinkedCamera;
                advanced.Live = adv.Live;
                advanced.LumpDisp = adv.LumpDisp;
                advanced.MicSensitivity = adv.MicSensitivity;
                advanced.SmartCoding = adv.SmartCoding;
                advanced.Model = adv.Model;
                advanced.MOR = adv.MOR;
                advanced.MORInit = adv.MORInit;
                advanced.MORNormal = adv.MORNormal;
                advanced.OsdName = adv.OsdName;
                advanced.OsdName2 = adv.OsdName2;
                advanced.OsdNameDisp = adv.OsdNameDisp;
                advanced.OsdNameDispPos = adv.OsdNameDispPos;
                advanced.PanTiltFlip = adv.PanTiltFlip;
                advanced.Rate = adv.Rate;
                advanced.RecorderCameraTitle = adv.RecorderCameraTitle;
                advanced.RefreshInterval = adv.RefreshInterval;
                advanced.SSL = adv.SSL;
                advanced.Stream1ClientMaxBitRate = adv.Stream1ClientMaxBitRate;
                advanced.Stream1ControlPeriod = adv.Stream1ControlPeriod;
                advanced.Stream1MaxBitRate = adv.Stream1MaxBitRate;
                // Stream 1's resolution must be in place before the stream 2–4 lists below,
                // because every one of those lookups reads advanced.Stream1Resolution.
                advanced.Stream1Resolution = adv.Stream1Resolution;
                advanced.Stream2ClientMaxBitRate = adv.Stream2ClientMaxBitRate;
                advanced.Stream2ControlPeriod = adv.Stream2ControlPeriod;
                advanced.Stream2MaxBitRate = adv.Stream2MaxBitRate;
                advanced.Stream2Resolution = adv.Stream2Resolution;
                advanced.Stream3ClientMaxBitRate = adv.Stream3ClientMaxBitRate;
                advanced.Stream3ControlPeriod = adv.Stream3ControlPeriod;
                advanced.Stream3MaxBitRate = adv.Stream3MaxBitRate;
                advanced.Stream3Resolution = adv.Stream3Resolution;
                advanced.Stream4ClientMaxBitRate = adv.Stream4ClientMaxBitRate;
                advanced.Stream4ControlPeriod = adv.Stream4ControlPeriod;
                advanced.Stream4MaxBitRate = adv.Stream4MaxBitRate;
                advanced.Stream4Resolution = adv.Stream4Resolution;
                advanced.StreamingMode1 = adv.StreamingMode1;
                advanced.StreamingMode2 = adv.StreamingMode2;
                advanced.StreamingMode3 = adv.StreamingMode3;
                advanced.StreamingMode4 = adv.StreamingMode4;
                advanced.SuperDynamic_WideDynamic = adv.SuperDynamic_WideDynamic;
                advanced.SwitchingBlackAndWhite = adv.SwitchingBlackAndWhite;
                advanced.TimeDisp = adv.TimeDisp;
                advanced.VmdAlarm = adv.VmdAlarm;
                advanced.VmdSensitivity = adv.VmdSensitivity;

                // Stays 0 when the view model has no parent recorder info, and 0 is then passed to
                // every resolution lookup below.
                int recorderModelID = 0;
                if (advanced.ParentDeviceInfo != null
                    && advanced.ParentDeviceInfo.RecorderInfo != null)
                {
                    recorderModelID =
                        GetRecorderModelIDForSetBin(
                        advanced.ParentDeviceInfo.RecorderInfo.DispCatalogName);
                }
                // One variable serves all three streams and is passed by ref, so each lookup
                // starts from whatever value the previous lookup left in it. The
                // GetResolutionTableImagePattern call that follows in the same block then uses
                // that value.
                int maximumFrameRateCenterValue = 0;
                if (advanced.Stream2ResolutionItem != null)
                {
                    //解像度のハードコードを撲滅するために追加
                    CameraSettingManager.ResolutionInfo resolutionInfo = GetMpegH264ResolutionListImagePattern(
                        advanced.SearchModelName,
                        (CompressType)(byte)advanced.CompressionTechnology,
                        0,
                        0,
                        advanced, recorderModelID, advanced.Stream1Resolution, ref maximumFrameRateCenterValue, advanced.BaseModelName, 2, string.Empty);
                    var stream2Resolution = advanced.Stream2Resolution;
                    // The flag is true only when both stream 1 resolution and four-stream mode
                    // equal their defaults. The current resolution is passed by ref, so whatever
                    // value the table builder leaves is stored back afterwards.
                    advanced.Stream2ResolutionItem = GetResolutionTableImagePattern(
                        resolutionInfo.resolutionlist,
                        advanced.Stream1Resolution == advanced.Stream1ResolutionDefault && advanced.FourStreamMode == advanced.FourStreamModeDefault,
                        advanced.Stream2ResolutionDefault,
                        maximumFrameRateCenterValue,
                        ref stream2Resolution);
                    advanced.Stream2Resolution = stream2Resolution;
                }
                // Same steps as stream 2, with stream number 3 and stream 3's default and current
                // resolution; skipped when the view model has no stream 3 list.
                if (advanced.Stream3ResolutionItem != null)
                {
                    //解像度のハードコードを撲滅するために追加
                    CameraSettingManager.ResolutionInfo resolutionInfo = GetMpegH264ResolutionListImagePattern(
                        advanced.SearchModelName,
                        (CompressType)(byte)advanced.CompressionTechnology,
                        0,
                        0,
                        advanced, recorderModelID, advanced.Stream1Resolution, ref maximumFrameRateCenterValue, advanced.BaseModelName, 3, string.Empty);

                    var stream3Resolution = advanced.Stream3Resolution;
                    advanced.Stream3ResolutionItem = GetResolutionTableImagePattern(
                        resolutionInfo.resolutionlist,
                        advanced.Stream1Resolution == advanced.Stream1ResolutionDefault && advanced.FourStreamMode == advanced.FourStreamModeDefault,
                        advanced.Stream3ResolutionDefault,
                        maximumFrameRateCenterValue,
                        ref stream3Resolution);
                    advanced.Stream3Resolution = stream3Resolution;
                }
                // Same steps again for stream 4; the frame-rate value here is the one left by the
                // stream 3 lookup, or by stream 2 if stream 3 was skipped.
                if (advanced.Stream4ResolutionItem != null)
                {
                    //解像度のハードコードを撲滅するために追加
                    CameraSettingManager.ResolutionInfo resolutionInfo = GetMpegH264ResolutionListImagePattern(
                        advanced.SearchModelName,
                        (CompressType)(byte)advanced.CompressionTechnology,
                        0,
                        0,
                        advanced, recorderModelID, advanced.Stream1Resolution, ref maximumFrameRateCenterValue, advanced.BaseModelName, 4, string.Empty);

                    var stream4Resolution = advanced.Stream4Resolution;
                    advanced.Stream4ResolutionItem = GetResolutionTableImagePattern(
                        resolutionInfo.resolutionlist,
                        advanced.Stream1Resolution == advanced.Stream1ResolutionDefault && advanced.FourStreamMode == advanced.FourStreamModeDefault,
                        advanced.Stream4ResolutionDefault,
                        maximumFrameRateCenterValue,
                        ref stream4Resolution);
                    advanced.Stream4Resolution = stream4Resolution;
                }

                //DBの情報では反映できなかった項目について初期値をそのまま反映
                advanced.AsmCameraTitle = offlineCameraModel.CameraName;
                // These assignments replace the values copied from the record for title, camera
                // type, live target, internet mode, compression, JPEG resolution and speed, SSL,
                // cipher, auto tracking and model. IPAddress, FourStreamMode, StreamType and
                // Zentelix come only from the camera model.
                advanced.CameraType = offlineCameraModel.PanTiltType;
                advanced.IPAddress = offlineCameraModel.IPAddress;
                advanced.Live = offlineCameraModel.GetTarget;
                advanced.InterNetMode = offlineCameraModel.InternetModeType;
                advanced.FourStreamMode = offlineCameraModel.FourStreamMode;
                advanced.CompressionTechnology = offlineCameraModel.CompressType;
                advanced.JpegResolution = offlineCameraModel.ResolutionType;
                advanced.GetJpegImageUpdateSpeed = offlineCameraModel.FrameRate;
                advanced.StreamType = offlineCameraModel.StreamType;
                advanced.SSL = offlineCameraModel.Ssl;
                advanced.Cipher = offlineCameraModel.Cipher;
                advanced.AutoTracking = offlineCameraModel.AutoTracking;
                advanced.Zentelix = offlineCameraModel.Zentelix;
                advanced.Model = offlineCameraModel.DispCatalogName;
            }
            else ret = false;
            // False here means the read threw or found no record; true means every copy and list
            // rebuild above ran.
            return ret;
        }

        
        /// <summary>
        /// Derives the recording values for one camera tree node and hands them to
        /// GetDeviceViewModelInfo, which builds the returned view model. Two branches can supply
        /// the values: a camera registered on a recorder reads recorder bin data, while an
        /// unregistered camera reads its settings dictionary. Easy mode and offline mode can then
        /// override the frame rate and stream type.
        /// </summary>
        public static AdvancedSettingViewModel GetRecorderSettingDataModel(EquipmentSettingType eqType,
            AdvancedSettingTreeNodeViewModel srcVM,
            RecProperties recProperty, bool isOffline,
            Dictionary<int, bool> audioDic,
            bool isEasy,
            string recVersion,
            string parentDispCatalogName = "")
        {
            //20180718 Easy設定処理に必要となるため、判定のログをいったん入れておく
            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "IsEasy = " + isEasy.ToString());
            // Stays null, and is returned as null, when the node has no camera model.
            AdvancedSettingViewModel ret = null;
            var camModel = srcVM.CamModel;
            if (camModel != null)
            {
                int compressType = 0;
                int streamType = 0;
                int recordFps = 0;
                int recDay = 0;
                int recordAudio = 0;
                // Default used when the dictionary has no IMAGERATIO key or an unrecognised value.
                // The registered-camera branch never changes it.
                var imageRatio = RatioType.RATIO_HOR_16VER_9;
                string fisheyeImageModeAppendix = string.Empty;
                string modelname = string.Empty;
                // Starts as the camera's own name; the registered branch replaces it with the name
                // read from the recorder bin data.
                var recordName = camModel.CameraName;
                int linkdNo = 0;
                var settdic = srcVM.SetDataDic;
                // The recorder branch needs both a recorder property set and a registered node.
                // Otherwise the dictionary branch runs, and if there is no dictionary either, all
                // recording values keep their zero or empty defaults.
                if (recProperty != null && srcVM.IsRegisted)
                {
                    /////////////////レコーダー登録カメラの場合///////////////////////
                    var recModelID = GetRecorderModelIDForSetBin(parentDispCatalogName);
                    var channelNo = camModel.ChannelId;
                    int modelID = 0;
                    var camModelName = string.Empty;
                    var encMode = string.Empty;
                    int lightCorrectionValue = 0;
                    string texChange = string.Empty;
                    var superDynamic = String.Empty;
                    var switchingbw = String.Empty;
                    var fishEye = 0;
                    int recStreamType = 0;
                    // Fills record name, audio flag, frame rate, stream type, recording days and
                    // linked number from the bin data for this channel. In this branch the frame
                    // rate is used as read, with no scaling.
                    RecorderBinFileComponent.GetCameraData(recModelID, recVersion, recProperty
                        , channelNo, out modelID, out camModelName, out recordName, out encMode, out lightCorrectionValue, out texChange
                        , out superDynamic, out switchingbw, out fishEye, out recordAudio, out recordFps, out recStreamType, out recDay, out linkdNo, audioDic);
                    // Maps the camera model ID from the bin data to catalog information for this
                    // recorder model and version. A null result leaves the model name empty, so it
                    // is later taken from the display catalog name.
                    var info = new SettingCameraData().GetCameraData(recModelID, recVersion).GetCameraCatalogNameFromModelID(modelID);
                    if (info != null)
                    {
                        modelname = info.ModelName;
                        // Exact, case-sensitive string matches give 1, 2, 3 or 5. Any other
                        // compression text keeps the type already selected on the camera model.
                        if (info.Compression.Equals("M-JPEG")) { compressType = 1; }
                        else if (info.Compression.Equals("MPEG4")) { compressType = 2; }
                        else if (info.Compression.Equals("H.264")) { compressType = 3; }
                        else if (info.Compression.Equals("H.265")) { compressType = 5; }
                        else
                        {
                            //20180416 互換の場合は選択されているタイプをそのまま使うように要望
                            compressType = camModel.CompressType;
                        }
                    }
                    else
                    {
                        modelname = string.Empty;
                        //20180416 互換の場合は選択されているタイプをそのまま使うように要望
                        compressType = camModel.CompressType;
                    }
                    // In this branch the stream type always comes from the bin data unless easy
                    // mode replaces it below.
                    streamType = recStreamType;
                }
                else if (settdic != null)
                {
                    /////////////////未登録カメラ/////////////////////
                    /////////////////IMAGERATIOを取得////////////////////
                    if (settdic.ContainsKey("IMAGERATIO"))
                    {
                        // Only the three listed strings change the ratio; an unknown value leaves
                        // 16:9 in place.
                        switch (settdic["IMAGERATIO"])
                        {
                            case "1_1":
                                imageRatio = RatioType.RATIO_SQUARE;
                                break;
                            case "16_9":
                                imageRatio = RatioType.RATIO_HOR_16VER_9;
                                break;
                            case "4_3":
                                imageRatio = RatioType.RATIO_HOR_4VER_3;
                                break;
                        }
                    }

                    /////////////////FISHEYE_IMAGEMODEを取得////////////////////
                    var fisheyeMode = string.Empty;
                    if (settdic.ContainsKey("FISHEYE_IMAGEMODE"))
                    {
                        fisheyeMode = settdic["FISHEYE_IMAGEMODE"];
                    }
                    // The appendix is a short label added to the model name later. With no
                    // FISHEYE_IMAGEMODE key nothing is appended, but any other unlisted mode
                    // string falls to the default case and gets "(FE)".
                    if (fisheyeMode != string.Empty)
                    {
                        switch (fisheyeMode)
                        {
                            case "wpanorama":
                            case "1m_wpanorama":
                            case "wpanorama_QuadPTZ":
                            case "wpanorama_SinglePTZ":
                            case "wpanorama_1.3m_fisheye":
                            case "1m_wpanorama_1.3m_fisheye":
                                fisheyeImageModeAppendix = "(DP)";
                                break;
                            case "3m_fisheye":
                            case "1.3m_fisheye":
                            case "fisheye":
                            default:
                                fisheyeImageModeAppendix = "(FE)";
                                break;
                            case "panorama":
                            case "1m_panorama":
                            case "panorama_QuadPTZ":
                            case "panorama_SinglePTZ":
                            case "panorama_1.3m_fisheye":
                            case "1m_panorama_1.3m_fisheye":
                                fisheyeImageModeAppendix = "(P)";
                                break;
                            case "QuadPTZ":
                            case "ptz_4":
                                fisheyeImageModeAppendix = "(4PTZ)";
                                break;
                            case "SinglePTZ":
                            case "ptz_1":
                                fisheyeImageModeAppendix = "(1PTZ)";
                                break;
                            case "double_1_f":
                                fisheyeImageModeAppendix = "(FE+P)";
                                break;
                            case "double_2_f":
                                fisheyeImageModeAppendix = "(FE+DP)";
                                break;
                            case "double_f_4":
                            case "1.3m_fisheye_QuadPTZ":
                                fisheyeImageModeAppendix = "(FE+4PTZ)";
                                break;
                            case "corridor":
                                fisheyeImageModeAppendix = "(COR)";
                                break;
                            case "double_f_1":
                                fisheyeImageModeAppendix = "(FE+1PTZ)";
                                break;
                            case "double_3_f":
                                fisheyeImageModeAppendix = "(FE+COR)";
                                break;
                            case "4stream":
                            case "4stream_r16_9":
                                if (camModel != null)
                                {
                                    // Four-stream modes add a channel suffix instead of a
                                    // bracketed label; channel 0 is shown as 1, so EncChannelId 0
                                    // gives "-1" and 3 gives "-3".
                                    var no = camModel.EncChannelId == 0 ? 1 : camModel.EncChannelId;
                                    fisheyeImageModeAppendix = "-" + no;
                                }
                                break;
                        }
                    }

                    /////////////////圧縮形式////////////////////
                    compressType = camModel.CompressType;
                    // An H264 key takes priority: if it exists but is not 1, the MPEG keys are
                    // never examined. int.Parse throws on a non-integer value, and nothing in this
                    // method catches it.
                    if (settdic.ContainsKey("H264"))
                    {
                        if (int.Parse(settdic["H264"]) == 1)
                        {
                            if (settdic.ContainsKey("H264NRFRAMERATE"))
                            {
                                // Parsed with invariant culture and then truncated toward zero, so
                                // "12.5" becomes 12 before the scaling below.
                                recordFps = (int)double.Parse(settdic["H264NRFRAMERATE"], NumberStyles.Any, CultureInfo.InvariantCulture);
                            }
                            // For encoder channel 2, the _CH2 key, when present, replaces the
                            // value read from the general key.
                            if (camModel.EncChannelId == 2)
                            {
                                if (settdic.ContainsKey("H264NRFRAMERATE_CH2"))
                                {
                                    recordFps = (int)double.Parse(settdic["H264NRFRAMERATE_CH2"], NumberStyles.Any, CultureInfo.InvariantCulture);
                                    APLog.PrintEx("ASM300", APLog.LogLevel.Trace, "2ch用のフレームレート設定 rate= " + recordFps);
                                }
                            }
                        }
                    }
                    else if (settdic.ContainsKey("MPEG") && int.Parse(settdic["MPEG"]) == 1)
                    {
                        // Same rules as the H.264 path, but using the MPEG frame-rate keys.
                        if (settdic.ContainsKey("MPEGNRFRAMERATE"))
                        {
                            recordFps = (int)double.Parse(settdic["MPEGNRFRAMERATE"], NumberStyles.Any, CultureInfo.InvariantCulture);
                        }
                        if (camModel.EncChannelId == 2)
                        {
                            if (settdic.ContainsKey("MPEGNRFRAMERATE_CH2"))
                            {
                                recordFps = (int)double.Parse(settdic["MPEGNRFRAMERATE_CH2"], NumberStyles.Any, CultureInfo.InvariantCulture);
                                APLog.PrintEx("ASM300", APLog.LogLevel.Trace, "2ch用のフレームレート設定 rate= " + recordFps);
                            }
                        }
                    }
                    // Scales the dictionary frame rate by 100, so a setting of 30 becomes 3000.
                    // When no frame-rate key matched, the value stays 0.
                    recordFps = recordFps * 100;
                }
                // Easy mode replaces the stream type and frame rate produced by either branch with
                // fixed values. The offline RADAR rule further down can still change the frame
                // rate again.
                if (isEasy)
                {
                    streamType = 2;
                    recordFps = 1000;

                    //Easyのとき、CAMERA_4K2KのIMAGESELECTがcropのときはIMAGESELECTを切り替え、4ストリームを無効にする
                    if(camModel.CatalogName.Contains("CAMERA_4K2K") && 
                        settdic != null &&
                        settdic.ContainsKey("IMAGESELECT") &&
                        settdic["IMAGESELECT"] == "crop")
                    {
                        // Writes "crop_m" into the caller's dictionary and turns off four-stream
                        // on the camera model itself; both objects keep these changes after the
                        // method returns. The four-stream channel suffix above was already
                        // computed from the earlier EncChannelId.
                        settdic["IMAGESELECT"] = AdvancedSettingViewModel.ImagePatternType.crop_m.ToString();
                        camModel.FourStreamMode = 2;
                        camModel.EncChannelId = 0;
                    }
                }
                var catalogName = camModel.CatalogName;
                var dispCatalogName = camModel.DispCatalogName;
                var baseCatalogName = camModel.BaseCatalogName;
                var versionNo = camModel.VersionNo;
                // Uses the node's offline flag, which is separate from the isOffline parameter
                // checked further down.
                if (srcVM.OffLineFlag)
                {
                    //オフラインの場合はレコーダーが登録されていないので
                    //LogicからモデルIDが取得できない
                    //モデルリストをレコーダーの機種指定無しで取得し
                    //カタログ名に合致するようなファイルの中で短い名前のものを選ぶ事で回避
                    List<string> modelList = GetCameraModelNameList();
                    // Collects every known model name that contains the display catalog name. Of
                    // those, the shortest is used; on equal lengths the first found is kept,
                    // because the comparison is strict. For example, for "ABC" with candidates
                    // "ABC-1X" and "ABC-2", "ABC-2" is chosen. If nothing matches, the display
                    // name stays unchanged.
                    var simModelList = new List<string>();
                    foreach (var nm in modelList)
                    {
                        if (nm.Contains(dispCatalogName))
                        {
                            simModelList.Add(nm);
                        }
                    }
                    if (simModelList.Count > 0)
                    {
                        string dispSimModel = null;
                        foreach (var nm in simModelList)
                        {
                            if (dispSimModel == null)
                            {
                                dispSimModel = nm;
                            }
                            else if (dispSimModel.Length > nm.Length)
                            {
                                dispSimModel = nm;
                            }
                        }
                        dispCatalogName = dispSimModel;
                    }
                    // For RADAR catalog names in offline mode, channel 1 is fixed at 1000 and
                    // channel 2 at 500, overriding easy mode. Other channels keep the earlier
                    // frame rate.
                    if (camModel.CatalogName.Contains("RADAR"))
                    {
                        if (camModel.EncChannelId == 1)
                        {
                            recordFps = 1000;
                        }
                        else if (camModel.EncChannelId == 2)
                        {
                            recordFps = 500;
                        }
                    }
                }

                // Forces the "(FE)" label for fisheye catalog names whenever isOffline is set,
                // discarding any label chosen from the dictionary.
                if (isOffline && camModel.CatalogName.Contains("FISHEYE_CAMERA"))
                {
                    fisheyeImageModeAppendix = "(FE)";
                }

                //取得した項目で表記を置き換え
                //元のタイトルと違う場合で合致するものが見つかった場合はメインラインとして登録
                if (modelname == string.Empty)
                {
                    // Used when neither bin catalog data nor any other source produced a model
                    // name; dispCatalogName may already be the shortened offline match.
                    modelname = dispCatalogName;
                }
                else if (Lorvolin.Bus.Asx.FW.Equipments.RecCapabilityInfoManager.Instance.IsRecCapabilityName(modelname) &&
                    !Lorvolin.Bus.Asx.FW.Equipments.RecCapabilityInfoManager.Instance.IsRecCapabilityName(dispCatalogName))
                {
                    // When only the catalog-derived name is a recorder capability name, that name
                    // becomes the base catalog name and the display name is shown instead.
                    baseCatalogName = modelname;
                    modelname = dispCatalogName;
                }
                // The label goes onto both names. For example, "ABC" with "(P)" becomes "ABC(P)".
                // A null or empty base name stays empty, so no base name consisting of only the
                // label is created.
                if (fisheyeImageModeAppendix != string.Empty)
                {
                    modelname += fisheyeImageModeAppendix;
                    baseCatalogName = string.IsNullOrEmpty(baseCatalogName) ? string.Empty : baseCatalogName + fisheyeImageModeAppendix;
                }

                // Every value derived above, including those changed by easy or offline mode, is
                // passed here; the method returns whatever this call builds.
                ret = GetDeviceViewModelInfo(srcVM, camModel, recProperty, settdic, catalogName, dispCatalogName, versionNo, recVersion, parentDispCatalogName,
                    recordAudio, recordFps, streamType, recDay, imageRatio, eqType, isOffline, modelname, recordName, linkdNo, compressType, baseCatalogName);
            }

            return ret;
        }

        /// <summary>
        /// Derives a height from a width for the given aspect ratio. It divides before multiplying,
        /// so widths not divisible by the ratio's first term are rounded down. Any ratio not listed
        /// gives 0.
        /// </summary>
        private static int GetHeight(int width, RatioType ratio)
        {
            int value = 0;
            switch (ratio)
            {
                case RatioType.RATIO_SQUARE:
                    value = width;
                    break;
                case RatioType.RATIO_HOR_4VER_3:
                    // Example: 1000 gives 250 * 3 = 750, and 1001 also gives 750 because 1001 / 4
                    // truncates to 250.
                    value = width / 4 * 3;
                    break;
                case RatioType.RATIO_HOR_16VER_9:
                    // Example: 1920 gives 120 * 9 = 1080 exactly, but 1366 gives 85 * 9 = 765
                    // rather than 768.
                    value = width / 16 * 9;
                    break;
                case RatioType.RATIO_VER_9HOR_16:
                    // The portrait case swaps the terms, so width 1080 gives 120 * 16 = 1920.
                    value = width / 9 * 16;
                    break;
            }
            // Returns 0 when the ratio matched none of the cases, which a caller cannot tell apart
            // from a zero width.
            return value;
        }
    }
}
