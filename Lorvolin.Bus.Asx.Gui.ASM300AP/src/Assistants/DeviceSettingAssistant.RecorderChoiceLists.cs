/*
 * Builds the choice lists and derived names that a device settings editor binds to.
 * GetSearchModelName adds an image-mode suffix or a channel number to a split catalog name, for
 * fisheye and for multisensor or radar catalogs. SetRecorderSettingData refreshes an
 * AdvancedSettingViewModel in a fixed order: image mode from set data, the stream-count check,
 * capability narrowing of the camera info, then compression, stream 1 resolution, rate, quality,
 * streams 2 to 4, rotation and audio. Later steps read values that earlier steps have just
 * settled. Most of its list rebuilds save the current value, set the property to -1, replace the
 * list and then restore the value. The remaining methods each return a new two-column Text/Value
 * DataTable for a combo box.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// 画像モードを設定したモデル名を返します
        /// </summary>
        /// <param name="currentSearchModelName">現在のModelName</param>
        /// <param name="dispCatalogName">元になるDispCatalogName</param>
        /// <param name="camModel">対象のCameraModel</param>
        /// <param name="imagePattern">画像モード</param>
        /// <returns>対象のModelNameを文字列として返します</returns>
        public static string GetSearchModelName(string currentSearchModelName, string dispCatalogName, CameraModel camModel, AdvancedSettingViewModel.ImagePatternType imagePattern)
        {
            // The caller's current name is the fallback result. It is returned unchanged when the
            // pattern is None, when the catalog name contains none of the three markers, or when a
            // multisensor or radar catalog has a pattern other than Internal or ShallowMount.
            string ret = currentSearchModelName;

            //画像モードがなしでなかったら変更
            if (imagePattern != AdvancedSettingViewModel.ImagePatternType.None)
            {
                //FE対応カメラ
                if (camModel.CatalogName.Contains("FISHEYE_CAMERA"))
                {
                    // The base for every suffix is the split form of dispCatalogName, not
                    // currentSearchModelName.
                    string dispNoHyphenCatalogName = DeviceSettingCommon.SplitCameraModelName(dispCatalogName);

                    // If the split name is null or empty, the method returns an empty string at
                    // once, not the current name.
                    if (string.IsNullOrEmpty(dispNoHyphenCatalogName))
                    {
                        return string.Empty;
                    }

                    // Each panoramic or PTZ pattern appends a fixed parenthesized tag to the split
                    // name. For example, Fisheye_Panorama turns a split name N into "N(FE+P)", and
                    // Corridor turns it into "N(COR)".
                    switch (imagePattern)
                    {
                        case AdvancedSettingViewModel.ImagePatternType.Fisheye:
                            dispNoHyphenCatalogName += "(FE)";
                            break;
                        case AdvancedSettingViewModel.ImagePatternType.Double_Panorama:
                            dispNoHyphenCatalogName += "(DP)";
                            break;
                        case AdvancedSettingViewModel.ImagePatternType.Panorama:
                            dispNoHyphenCatalogName += "(P)";
                            break;
                        case AdvancedSettingViewModel.ImagePatternType.V4PTZ:
                            dispNoHyphenCatalogName += "(4PTZ)";
                            break;
                        case AdvancedSettingViewModel.ImagePatternType.V1PTZ:
                            dispNoHyphenCatalogName += "(1PTZ)";
                            break;
                        case AdvancedSettingViewModel.ImagePatternType.Fisheye_Panorama:
                            dispNoHyphenCatalogName += "(FE+P)";
                            break;
                        case AdvancedSettingViewModel.ImagePatternType.Fisheye_Double_Panorama:
                            dispNoHyphenCatalogName += "(FE+DP)";
                            break;
                        case AdvancedSettingViewModel.ImagePatternType.Fisheye_4PTZ:
                            dispNoHyphenCatalogName += "(FE+4PTZ)";
                            break;
                        case AdvancedSettingViewModel.ImagePatternType.Fisheye_1PTZ:
                            dispNoHyphenCatalogName += "(FE+1PTZ)";
                            break;
                        case AdvancedSettingViewModel.ImagePatternType.Corridor:
                            dispNoHyphenCatalogName += "(COR)";
                            break;
                        case AdvancedSettingViewModel.ImagePatternType.Fisheye_Corridor:
                            dispNoHyphenCatalogName += "(FE+COR)";
                            break;
                        // Internal and ShallowMount share one branch. It appends a hyphen and the
                        // encoder channel number instead of a tag.
                        case AdvancedSettingViewModel.ImagePatternType.Internal:
                        case AdvancedSettingViewModel.ImagePatternType.ShallowMount:
                            {
                                // A channel id of 0 is treated as channel 1. EncChannelId 0 gives
                                // "N-1", and EncChannelId 3 gives "N-3".
                                int encChannelId = (camModel.EncChannelId == 0) ? 1 : camModel.EncChannelId;
                                dispNoHyphenCatalogName = dispNoHyphenCatalogName + "-" + encChannelId;
                                break;
                            }
                        // Any other pattern adds nothing.
                        default:
                            break;
                    }

                    // A fisheye camera always writes the result back. The suffix-less split name
                    // is used even when the switch hit default.
                    ret = dispNoHyphenCatalogName;
                }

                //マルチセンサー
                if (camModel.CatalogName.Contains("MULTISENSOR_CAMERA") || camModel.CatalogName.Contains("RADAR"))
                {
                    // This block is independent of the fisheye block. A catalog name containing
                    // both markers runs both blocks, and a match here overwrites the fisheye
                    // result. This branch has no empty check, so the channel suffix is appended to
                    // whatever the split returns.
                    string dispNoHyphenCatalogName = DeviceSettingCommon.SplitCameraModelName(dispCatalogName);
                    // Only Internal and ShallowMount change the result for multisensor and radar
                    // catalogs. Those two patterns get the same "-channel" rule as above, with 0
                    // mapped to 1.
                    if (imagePattern == AdvancedSettingViewModel.ImagePatternType.Internal
                     || imagePattern == AdvancedSettingViewModel.ImagePatternType.ShallowMount)
                    {
                        int encChannelId = (camModel.EncChannelId == 0) ? 1 : camModel.EncChannelId;
                        dispNoHyphenCatalogName = dispNoHyphenCatalogName + "-" + encChannelId;
                        ret = dispNoHyphenCatalogName;
                    }
                }
            }

            // The result is one of three values: the unchanged current name, an empty string, or
            // the split name with its suffix.
            return ret;
        }
        #region[DeviceEditor 装置情報 設定データ入力系]

        /// <summary>
        /// Rebuilds the view model's combo box lists and selected values from the camera and
        /// recorder capability data. The steps run in order because later lists are looked up from
        /// values that earlier steps settle: compression feeds every later lookup, and stream 1
        /// resolution feeds streams 2 to 4 and rotation. setDataDic may be null, in which case the
        /// image-mode string stays empty.
        /// </summary>
        public static void SetRecorderSettingData(AdvancedSettingViewModel vm, Dictionary<string, string> setDataDic)
        {
            // The Start and End log lines bracket the whole refresh.
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO_AUTO_DUMP, "Start");

            // A null view model leaves nothing to fill, so the method returns before any lookup.
            if (vm is null)
            {
                return;
            }

            //「NetworkMic」の場合は、処理対象から除外する
            if (IsNetworkMic(vm.SearchModelName))
            {
                // Network microphones keep whatever lists they already have; nothing below runs
                // for them.
                return;
            }

            // recModelId stays 0 when the parent device or its recorder info is missing. A 0 later
            // makes the audio recording list null instead of being built.
            int recModelId = 0;
            if (vm.ParentDeviceInfo is not null && vm.ParentDeviceInfo.RecorderInfo is not null)
            {
                recModelId = GetRecorderModelIDForSetBin(vm.ParentDeviceInfo.RecorderInfo.DispCatalogName);//setMAX以降のRecModelIDに置き換わる
            }

            #region 画像モード

            // This stays an empty string when no set data is given. The same string is passed to
            // the stream-count check and to every resolution lookup below.
            string setDataValue = string.Empty;
            if (setDataDic is not null)
            {
                // The image-mode string is derived from the set data together with the four-stream
                // mode and its default.
                setDataValue = GetSetDataImageMode(vm.SearchModelName, setDataDic, vm.FourStreamMode, vm.FourStreamModeDefault);
            }
            #endregion

            #region SetDataStreamModeチェック(ストリーム数)

            // These are the defaults when the capability condition below is false: streams 2 to 4
            // are then gated only by whether their list already exists.
            var maxstreamnumber = 0;
            var isSetDataStreamMode = false;

            // The same two-part test appears again for the camera info narrowing below. It holds
            // when the search model name is not a capability name but the base model name is.
            if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(vm.SearchModelName) is false
                && RecCapabilityInfoManager.Instance.IsRecCapabilityName(vm.BaseModelName))
            {
                //180ストリーム問題対応前の装置のmaxstreamnumberを「4」に設定する。
                //※本的にはstream数の制限指定はない為。
                maxstreamnumber = 4;
                // maxstreamnumber starts at 4 and is passed by ref, so the check can replace it.
                // When the check returns true, stream N is built only if maxstreamnumber is at
                // least N. For example, a result of 2 builds stream 2 and clears streams 3 and 4.
                isSetDataStreamMode = CapabilityInfoCommon.CheckMaxStreamNumber(
                    DeviceSettingCommon.SplitCameraModelName(vm.SearchModelName),
                    setDataValue,
                    ref maxstreamnumber);
            }
            #endregion

            #region 解像度
            // width and height come from the current Stream1Resolution id, read before that value
            // is rebuilt. They stay 0 if the id resolves to no entry. The same pair is used for
            // the camera info lookup and for the rate list.
            int width = 0;
            int height = 0;
            resolution currentStreamresolution = CameraSettingManager.Instance.GetResolutionByID(vm.Stream1Resolution);
            if (currentStreamresolution is not null)
            {
                width = currentStreamresolution.width;
                height = currentStreamresolution.height;
            }

            // The camera info supplies the rate, quality and resolution lists below. When it is
            // null, each lookup receives a null list instead.
            CameraSettingManager.CamInfo camInfo = CameraSettingManager.Instance.GetCamInfo(
                                                                                vm.SearchModelName,
                                                                                vm.CompressionTechnology,
                                                                                width,
                                                                                height,
                                                                                vm.SmartCoding,
                                                                                vm.BaseModelName);

            if (camInfo is not null)
            {
                // The capability lists narrow camInfo in place. Every later use of camInfo.rate,
                // camInfo.quality and camInfo.resolution therefore sees only the narrowed entries.
                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(vm.SearchModelName) is false
                    && RecCapabilityInfoManager.Instance.IsRecCapabilityName(vm.BaseModelName))
                {
                    //180ストリーム問題対応前の装置に対し、
                    //RecCpabilityMap.binを元にCameraSettingManagerから取り出したcamInfoのresolutionを
                    //間引く処理を実施します。
                    APLog.PrintEx("ASM300", APLog.LogLevel.INFO_AUTO_DUMP, $"RecCapability対応カメラ間引き SearchModelName={vm.SearchModelName}, BaseModelName={vm.BaseModelName}　");

                    // The radar-channel flag is true only for a millimeter-wave radar model whose
                    // device has a positive encoder channel that IsRadarCh accepts. In all other
                    // cases the camera frame rates are used.
                    var isRadarChannel = false;
                    if (RadarCommon.IsMillimeterWaveRadar(vm.SearchModelName))
                    {
                        if (vm.DeviceInfo is not null && vm.DeviceInfo.EncChannelId > 0)
                        {
                            isRadarChannel = RadarCommon.IsRadarCh(vm.DeviceInfo.EncChannelId);
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO_AUTO_DUMP, $"レーダーCH={isRadarChannel}");
                        }
                        else
                        {
                            // A radar with no known channel falls through with the flag false, so
                            // it gets camera frame rates.
                            APLog.PrintEx("ASM300", APLog.LogLevel.INFO_AUTO_DUMP, $"レーダーだがCH不明な為、カメラ用フレームレートを作成");
                        }
                    }
                    // Each narrowing call returns a replacement list, which is stored back into
                    // the camInfo field.
                    camInfo.rate = CapabilityInfoCommon.NarrowDownFrameRateList(vm.SearchModelName, camInfo.rate, isRadarChannel);
                    camInfo.quality = CapabilityInfoCommon.NarrowDownQualityList(vm.SearchModelName, camInfo.quality);
                    // Resolution narrowing uses CompressionTechnology as it stands now, before the
                    // compression list is rebuilt below.
                    camInfo.resolution = CapabilityInfoCommon.NarrowDownResolutionList(vm.SearchModelName, camInfo.resolution, vm.CompressionTechnology, 1);
                }
            }
            #endregion

            #region 圧縮方式
            // A CompressType of 1 on the device info takes priority over the view model's current
            // compression. Any other device value, or no device info, keeps the view model's
            // value.
            int compress;
            if (vm.DeviceInfo is not null && vm.DeviceInfo.CompressType == 1)
            {
                compress = vm.DeviceInfo.CompressType;
            }
            else
            {
                compress = vm.CompressionTechnology;
            }

            // Dataをセットする前に一度無にしておかないと、コンボボックスの選択値が更新されない場合がある
            vm.CompressionTechnology = -1;
            // GetCompressType builds the list and may change compress through ref. The adjusted
            // value is what the later lookups see once it is written back on the next line.
            vm.CompressionTechnologyItem = GetCompressType(vm.SearchModelName, recModelId, vm.ParentDeviceInfo.RecorderInfo?.VersionNo, vm.ParentDeviceInfo.RecorderInfo?.DispCatalogName, vm.ParentDeviceInfo.OffLineFlag, ref compress, vm.DeviceInfo);
            vm.CompressionTechnology = compress;

            #endregion

            #region ストリーム1
            // ストリーム1 解像度
            int stream1Res;
            // Stream 1 resolution follows the same save, clear to -1, rebuild, restore pattern.
            // The list is looked up with the narrowed camInfo resolutions and the set-data image
            // mode.
            stream1Res = vm.Stream1Resolution;
            vm.Stream1Resolution = -1;
            vm.Stream1ResolutionItem = GetMpegH264Resolution(vm.SearchModelName,
                                                                (CompressType)(byte)vm.CompressionTechnology,
                                                                0,
                                                                0,
                                                                vm, //AdvancedSettingViewModel
                                                                vm.ParentDeviceInfo.Version,
                                                                vm.ParentDeviceInfo.OffLineFlag,
                                                                recModelId, //setMax以降のRecModelIDを設定
                                                                ref stream1Res,
                                                                camInfo == null ? null : camInfo.resolution,
                                                                vm.BaseModelName,
                                                                setDataValue);

            // This settled value is what streams 2 to 4, their live-mode tests and image rotation
            // read.
            vm.Stream1Resolution = stream1Res;
            #endregion

            #region ストリーム1 録画レート

            // The rate list uses the width and height of the old stream 1 resolution captured
            // earlier, not the value just restored.
            int rate;
            rate = vm.Rate;
            vm.Rate = -1;

            APLog.PrintEx("ASM300", APLog.LogLevel.INFO_AUTO_DUMP, $"GetRate前 rate={rate}");
            vm.RateItem = GetRate(vm.SearchModelName,
                                                (CompressType)(byte)vm.CompressionTechnology,
                                                width,
                                                height,
                                                ref rate,
                                                camInfo == null ? null : camInfo.rate,
                                                false,        // 配信レートの場合に必ずtrue
                                                vm.BaseModelName,
                                                vm.RateLimit,
                                                vm);
            // GetRate may adjust rate through ref. The adjusted value is written back before it is
            // checked against the list.
            vm.Rate = rate;
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO_AUTO_DUMP, $"GetRate後 rate={rate}");
            // If the settled rate is not among the built items, both the value (-1) and the list
            // (null) are cleared instead of showing a mismatched selection.
            if (CheckRate(vm.Rate, vm.RateItem) is false)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.INFO_AUTO_DUMP, $"選択値がリストに含まれない為、リストをクリアする rate={rate}");
                vm.Rate = -1;
                vm.RateItem = null;
            }
            #endregion

            #region 画質
            // Quality follows the same save, clear and restore pattern, using the narrowed camInfo
            // quality list and recModelId.
            int quality;
            quality = vm.ImageQuality;
            vm.ImageQuality = -1;
            vm.ImageQualityItem = GetQuality(vm.SearchModelName,
                                                (CompressType)(byte)vm.CompressionTechnology,
                                                0,
                                                0,
                                                recModelId, //setMax以降のRecModelIDを設定
                                                ref quality,
                                                camInfo == null ? null : camInfo.quality,
                                                vm.BaseModelName);
            vm.ImageQuality = quality;
            #endregion

            // imagePattern is shared by streams 2, 3 and 4 through ref. Each resolution lookup may
            // update it, and the next stream starts from that value.
            int imagePattern = 0;

            #region ストリーム2
            if ((isSetDataStreamMode is false && vm.Stream2ResolutionItem is not null)
                || (isSetDataStreamMode && maxstreamnumber >= 2))
            {
                // The stream 2 candidates are derived from the stream 1 resolution settled above.
                CameraSettingManager.ResolutionInfo res2 = GetMpegH264ResolutionListImagePattern(
                    vm.SearchModelName,
                    (CompressType)(byte)vm.CompressionTechnology,
                    0,
                    0,
                    vm, //AdvancedSettingViewModel
                    recModelId,
                    vm.Stream1Resolution,
                    ref imagePattern,
                    vm.BaseModelName,
                    stream: 2,
                    setDataValue);

                int stream2res = vm.Stream2Resolution;
                // Live mode is true only when stream 1 resolution and four-stream mode both equal
                // their defaults.
                bool stream2LiveMode = vm.Stream1Resolution == vm.Stream1ResolutionDefault && vm.FourStreamMode == vm.FourStreamModeDefault;
                // The table builder picks the stream 2 selection through ref, using the default
                // resolution, live mode and current image pattern. The chosen value is written
                // back on the next line.
                vm.Stream2ResolutionItem = GetResolutionTableImagePattern(res2.resolutionlist,
                                                                            stream2LiveMode,
                                                                            vm.Stream2ResolutionDefault,
                                                                            imagePattern,
                                                                            ref stream2res);

                vm.Stream2Resolution = stream2res;

                // The four stream 2 option lists are recreated with false for every flag on each
                // refresh.
                vm.StreamingMode2Item = CreateStreamingMode2Items(false, false);
                vm.Stream2MaxBitRateItem = CreateStream2MaxBitRateItems(false);
                vm.Stream2ControlPeriodItem = CreateStream2ControlPeriodItems(false);
                vm.Stream2ClientMaxBitRateItem = CreateStream2ClientMaxBitRateItems(false);

                // Each current value is passed through its property setter again after its list
                // has been replaced.
                vm.StreamingMode2 = vm.StreamingMode2;
                vm.Stream2MaxBitRate = vm.Stream2MaxBitRate;
                vm.Stream2ControlPeriod = vm.Stream2ControlPeriod;
                vm.Stream2ClientMaxBitRate = vm.Stream2ClientMaxBitRate;
            }
            else
            {
                // When stream 2 is not allowed, its resolution list and all four option lists are
                // cleared together. Stream 2 then stays hidden on later refreshes unless the
                // set-data stream mode allows it.
                vm.Stream2ResolutionItem = null;

                vm.StreamingMode2Item = null;
                vm.Stream2MaxBitRateItem = null;
                vm.Stream2ControlPeriodItem = null;
                vm.Stream2ClientMaxBitRateItem = null;
            }
            #endregion

            #region ストリーム3
            // Stream 3 repeats the stream 2 steps with stream: 3 and the imagePattern left by
            // stream 2. It needs maxstreamnumber of at least 3 when the set-data stream mode
            // applies.
            if ((isSetDataStreamMode is false && vm.Stream3ResolutionItem is not null)
                || (isSetDataStreamMode && maxstreamnumber >= 3))
            {
                CameraSettingManager.ResolutionInfo res3 = GetMpegH264ResolutionListImagePattern(
                    vm.SearchModelName,
                    (CompressType)(byte)vm.CompressionTechnology,
                    0,
                    0,
                    vm, //AdvancedSettingViewModel
                    recModelId, //setMax以降のRecModelIDを設定
                    vm.Stream1Resolution,
                    ref imagePattern,
                    vm.BaseModelName,
                    stream: 3,
                    setDataValue);

                int stream3res = vm.Stream3Resolution;
                bool stream3LiveMode = vm.Stream1Resolution == vm.Stream1ResolutionDefault && vm.FourStreamMode == vm.FourStreamModeDefault;
                vm.Stream3ResolutionItem = GetResolutionTableImagePattern(res3.resolutionlist,
                                                                            stream3LiveMode,
                                                                            vm.Stream3ResolutionDefault,
                                                                            imagePattern,
                                                                            ref stream3res);

                vm.Stream3Resolution = stream3res;

                vm.StreamingMode3Item = CreateStreamingMode3Items(false, false);
                vm.Stream3MaxBitRateItem = CreateStream3MaxBitRateItems(false);
                vm.Stream3ControlPeriodItem = CreateStream3ControlPeriodItems(false);
                vm.Stream3ClientMaxBitRateItem = CreateStream3ClientMaxBitRateItems(false);

                vm.StreamingMode3 = vm.StreamingMode3;
                vm.Stream3MaxBitRate = vm.Stream3MaxBitRate;
                vm.Stream3ControlPeriod = vm.Stream3ControlPeriod;
                vm.Stream3ClientMaxBitRate = vm.Stream3ClientMaxBitRate;
            }
            else
            {
                vm.Stream3ResolutionItem = null;

                vm.StreamingMode3Item = null;
                vm.Stream3MaxBitRateItem = null;
                vm.Stream3ControlPeriodItem = null;
                vm.Stream3ClientMaxBitRateItem = null;
            }
            #endregion

            #region ストリーム4
            // Stream 4 repeats the same steps with stream: 4. It needs maxstreamnumber of 4 when
            // the set-data stream mode applies.
            if ((isSetDataStreamMode is false && vm.Stream4ResolutionItem is not null)
                || (isSetDataStreamMode && maxstreamnumber >= 4))
            {
                CameraSettingManager.ResolutionInfo res4 = GetMpegH264ResolutionListImagePattern(
                    vm.SearchModelName,
                    (CompressType)(byte)vm.CompressionTechnology,
                    0,
                    0,
                    vm, //AdvancedSettingViewModel
                    recModelId, //setMax以降のRecModelIDを設定
                    vm.Stream1Resolution,
                    ref imagePattern,
                    vm.BaseModelName,
                    stream: 4,
                    setDataValue);

                int stream4res = vm.Stream4Resolution;
                bool stream4LiveMode = vm.Stream1Resolution == vm.Stream1ResolutionDefault && vm.FourStreamMode == vm.FourStreamModeDefault;
                vm.Stream4ResolutionItem = GetResolutionTableImagePattern(res4.resolutionlist,
                                                                            stream4LiveMode,
                                                                            vm.Stream4ResolutionDefault,
                                                                            imagePattern,
                                                                            ref stream4res);

                vm.Stream4Resolution = stream4res;

                vm.StreamingMode4Item = CreateStreamingMode4Items(false, false);
                vm.Stream4MaxBitRateItem = CreateStream4MaxBitRateItems(false);
                vm.Stream4ControlPeriodItem = CreateStream4ControlPeriodItems(false);
                vm.Stream4ClientMaxBitRateItem = CreateStream4ClientMaxBitRateItems(false);

                vm.StreamingMode4 = vm.StreamingMode4;
                vm.Stream4MaxBitRate = vm.Stream4MaxBitRate;
                vm.Stream4ControlPeriod = vm.Stream4ControlPeriod;
                vm.Stream4ClientMaxBitRate = vm.Stream4ClientMaxBitRate;
            }
            else
            {
                vm.Stream4ResolutionItem = null;

                vm.StreamingMode4Item = null;
                vm.Stream4MaxBitRateItem = null;
                vm.Stream4ControlPeriodItem = null;
                vm.Stream4ClientMaxBitRateItem = null;
            }
            #endregion


            #region 画像回転
            // Rotation is rebuilt only when its list already exists. Its items depend on the
            // stream 1 resolution settled above, and the chosen rotation can be adjusted through
            // ref.
            if (vm.ImageRotationItem is not null)
            {
                int imageRotation = vm.ImageRotation;
                vm.ImageRotation = -1; // Dataをセットする前に一度無にしておかないと、コンボボックスの選択値が更新されない場合がある
                vm.ImageRotationItem = CreateImageRotationItems(vm.Stream1Resolution, ref imageRotation);
                vm.ImageRotation = imageRotation;
            }
            #endregion

            #region 音声配信

            //ストリーミング音声記録機能が搭載されている場合だが、
            //今回は「音声配信」設定の無効化は対象外となるので、requiredAudioRecordingは「false」とする
            //今回の修正は、あくまで合成モードの場合にDynamicMenuが正しく表示されないことの対応であるため。
            if (camInfo is not null && camInfo.isecording && vm.AudioRecordingItem is null)
            {
                // The audio list is only touched when the camera info reports recording support
                // and no list exists yet. An existing list is left as it is, and a recModelId of 0
                // makes the list null.
                if (recModelId != 0)
                {
                    int audioRecording = vm.AudioRecording; //元の値取得
                    vm.AudioRecording = -1; //-1を設定し、changed発火による影響を無くす
                    // The list is built for the recorder model id set from the recorder's display
                    // catalog name.
                    vm.AudioRecordingItem = CreateAudioRecordingItems(false, recModelId);
                    vm.AudioRecording = audioRecording; //後で値を設定する場合はBindingを通った方が良い
                }
                else
                {
                    vm.AudioRecordingItem = null;
                }
            }
            #endregion

            // The End line pairs with the Start line.
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO_AUTO_DUMP, $"End");
        }

        #endregion

        #region モーション記録タイムリスト生成

        /// <summary>
        /// Event recording durations from 2 seconds to 60 minutes, plus manual and external rows.
        /// Each call returns a new table. Value equals the seconds only for the first three rows
        /// (2, 5, 10). From the 20-second row on, it is a separate code: 12 for 20 seconds, 13 for
        /// 30 seconds, and so on.
        /// </summary>
        public static DataTable MakeEventRecTimeList_New()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Value", typeof(int));

            // The first three rows carry their length in seconds as Value.
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_2SEC, 2); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_5SEC, 5); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_10SEC, 10); ;
            // From here on, Value is a code rather than seconds. The same codes recur in the
            // pre-recording lists, for example 13 for 30 seconds.
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_20SEC, 12); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_30SEC, 13); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_1MIN, 14); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_2MIN, 15); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_3MIN, 16); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_5MIN, 18); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_10MIN, 23); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_15MIN, 24); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_30MIN, 26); ;
            // The 45-minute row carries code 32 and the 60-minute row code 29. Their Values do not
            // rise with the row order.
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_45MIN, 32); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_60MIN, 29); ;
            // Manual and external use codes 30 and 31, which are the same in both event lists.
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_MANUAL, 30); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_EXT, 31); ;

            return dt;
        }

        /// <summary>
        /// The same event durations and codes as the table above, without the 30, 45 and 60 minute
        /// rows.
        /// </summary>
        public static DataTable MakeEventRecTimeList()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Value", typeof(int));

            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_2SEC, 2); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_5SEC, 5); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_10SEC, 10); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_20SEC, 12); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_30SEC, 13); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_1MIN, 14); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_2MIN, 15); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_3MIN, 16); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_5MIN, 18); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_10MIN, 23); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_15MIN, 24); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_MANUAL, 30); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_EXT, 31); ;

            return dt;
        }

        #endregion

        #region プリ記録タイムリスト生成

        /// <summary>
        /// Pre-recording lengths of 0 to 30 seconds. 15 seconds uses code 11 and 30 seconds uses
        /// code 13; 0, 5 and 10 carry their seconds as Value.
        /// </summary>
        public static DataTable MakePreRecTimeList_NV300_New()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Value", typeof(int));

            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_0SEC, 0);
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_5SEC, 5);
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_10SEC, 10);
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_15SEC, 11);
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_30SEC, 13);
            return dt;
        }
        /// <summary>
        /// The same rows and codes as the list above, without the 30-second row.
        /// </summary>
        public static DataTable MakePreRecTimeList_NV300()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Value", typeof(int));

            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_0SEC, 0);
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_5SEC, 5);
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_10SEC, 10);
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_15SEC, 11);
            return dt;
        }

        /// <summary>
        /// Pre-recording lengths of 0 to 20 seconds. 20 seconds uses code 12, the same code as in
        /// the event lists.
        /// </summary>
        public static DataTable MakePreRecTimeList_ND400()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Value", typeof(int));

            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_0SEC, 0); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_2SEC, 2); ;
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_5SEC, 5);
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_10SEC, 10);
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_REC_TIME_20SEC, 12);

            return dt;
        }

        #endregion

        #region 記録設定項目生成
        /// <summary>
        /// A two-row recording choice with Values 0 and 1, matching the even and odd rule noted in
        /// the rows.
        /// </summary>
        public static DataTable MakeRecOnOffTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Value", typeof(int));

            //偶数：記録しない、
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0007, 0);
            //奇数：記録する
            dt.Rows.Add(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0006, 1);

            // Each call returns a new table, so callers can bind it without sharing rows.
            return dt;
        }

        #endregion
    }
}
