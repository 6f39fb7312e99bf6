/*
 * Builds, for one camera, a map from CGI name to the parameter names and values to send, reading
 * from the advanced-setting view model and, for a few values, from the registry. The checks run in
 * a fixed order. Unsupported, V-Series, multi-sensor, radar and one privacy-guard case return
 * early. Then come image pattern and four-stream mode, basic OSD and installation settings, codec
 * and per-stream parameters, light adjustment, motion detection and its notice slot, SetData
 * values and the OSD language. Several steps share the same inner maps, and Dictionary.Add throws
 * on an existing key. So entries that an earlier step may have created are added only after a
 * ContainsKey guard. Any exception is caught, logged, and turns the result into an empty map.
 */
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using FourStreamModeType = Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode;



using System.Runtime.ExceptionServices;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// 機器設定助手
    /// </summary>
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// カメラ設定のCGIリストを取得する
        /// </summary>
        /// <param name="camData">カメラ編集データモデル</param>
        /// <param name="setDataDic">機器編集で既に追加済みのDicが渡される</param>
        /// <param name="alarmDestinationIpAddr">アラーム送信先IPアドレス</param>
        /// <param name="camCh">カメラチャンネル</param>
        public static Dictionary<string, Dictionary<string, string>> GetCameraCgiList(AdvancedSettingViewModel camData, Dictionary<string, string> setDataDic, string alarmDestinationIpAddr, int camCh)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "Start");
            // Each key of this map is a CGI constant such as Camera_Setting_Basic_Cgi, and its
            // value holds that CGI's own name-value pairs. Every early return hands back this same
            // object, so a skipped camera yields an empty map, never null.
            Dictionary<string, Dictionary<string, string>> cgiDic = new Dictionary<string, Dictionary<string, string>>();
            // The whole build runs inside this try. A failure anywhere, including an Add on a key
            // that already exists, drops every entry built so far (see the catch below).
            try
            {
                // The category is read before the support checks. Its only later use is as the
                // starting value of usecam, which picks the OSD position parameter name.
                int category = CameraSettingManager.Instance.GetCategory(camData.Model, camData.BaseModelName);
                // An unsupported camera gets an empty map and a log line naming SearchModelName.
                // Nothing else is checked for it.
                if (camData.IsSupportedCamera == false)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.INFO, camData.SearchModelName + " is not support.");
                    return cgiDic;
                }

                // Older models found by IsI_PRO_Old on SearchModelName also return an empty map.
                // They log the same "is not support." text as the check above, so the log alone
                // does not tell the two cases apart.
                if (DeviceSettingCommon.IsI_PRO_Old(camData.SearchModelName))
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.INFO, camData.SearchModelName + " is not support.");
                    return cgiDic;
                }

                // V-Seriesは、StreamingModeは個別のCGIにのみ反映する。
                // 共有のがある場合に備えて、共有のCGIには入れない実装とする。
                if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(camData.SearchModelName) == true ||
                   VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(camData.BaseModelName) == true)
                {
                    // 本体選択カメラのビットレート無しのMODEを取得して、画質設定を変更する
                    if (camData.StreamingMode1Item != null)
                    {
                        // On the V-Series path, each stream whose StreamingModeNItem is set gets
                        // its own H.264 entry with h264_transmit "1" plus whatever
                        // SetCgiEncodeType adds. No resolution, rate or bitrate is sent here. A
                        // V-Series name is matched on either SearchModelName or BaseModelName.
                        cgiDic.Add(Camera_Setting_H264_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_H264_Cgi].Add("h264_transmit", "1");
                        // The map is passed by ref to SetCgiEncodeType, which works on the entry
                        // named by the second argument. Here that is the stream 1 H.264 entry just
                        // created.
                        SetCgiEncodeType(camData, Camera_Setting_H264_Cgi, ref cgiDic);
                    }

                    // V-Seriesは、Stream2以降も、Stream1相当のCGIに値を入れる。
                    if (camData.StreamingMode2Item != null)
                    {
                        // Each stream is checked on its own. For example, with only
                        // StreamingMode1Item and StreamingMode3Item set, the result holds just the
                        // stream 1 and stream 3 H.264 entries.
                        cgiDic.Add(Camera_Setting_H264_2_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_H264_2_Cgi].Add("h264_transmit", "1");
                        SetCgiEncodeType(camData, Camera_Setting_H264_2_Cgi, ref cgiDic);
                    }

                    if (camData.StreamingMode3Item != null)
                    {
                        cgiDic.Add(Camera_Setting_H264_3_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_H264_3_Cgi].Add("h264_transmit", "1");
                        SetCgiEncodeType(camData, Camera_Setting_H264_3_Cgi, ref cgiDic);
                    }

                    if (camData.StreamingMode4Item != null)
                    {
                        cgiDic.Add(Camera_Setting_H264_4_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_H264_4_Cgi].Add("h264_transmit", "1");
                        SetCgiEncodeType(camData, Camera_Setting_H264_4_Cgi, ref cgiDic);
                    }
                    // Returning here means V-Series cameras never receive the basic, OSD,
                    // adjustment, motion-detection or language entries built further down.
                    return cgiDic;
                }
                else if (MultiSensorCameraCommon.IsMultiSensorCamera(camData.SearchModelName) == true ||
                         MultiSensorCameraCommon.IsMultiSensorCamera(camData.BaseModelName) == true ||
                         RadarCommon.IsMillimeterWaveRadar(camData.SearchModelName))
                {
                    // Multi-sensor cameras (by search or base name) and millimetre-wave radar (by
                    // search name only) get an empty map and no log line.
                    return cgiDic;
                }
                else if (camData.IsAiPrivacyGuard == 2)
                {
                    // Only the value 2 of IsAiPrivacyGuard stops here. Any other value lets the
                    // build go on.
                    return cgiDic;
                }

                // The image-pattern entry is built in two cases. The first is when there is no
                // four-stream item, a stream 1 resolution item exists, and the resolution differs
                // from its default. The second is when the camera is a set-image-pattern model by
                // search or base name, whatever the resolution. For example, a set-image-pattern
                // model whose resolution equals its default still gets the entry.
                if ((camData.FourStreamModeItem == null &&
                    camData.Stream1ResolutionItem != null &&
                    !Equals(camData.Stream1Resolution, camData.Stream1ResolutionDefault)) ||
                    MultiSensorCameraCommon.IsSetImagePatternCamera(camData.SearchModelName) ||
                    MultiSensorCameraCommon.IsSetImagePatternCamera(camData.BaseModelName) == true)
                //マルチセンサーカメラで4Streamモードかつ、解像度変更した場合もCGIを生成する。
                {
                    // The map is always empty when this point is reached, because every earlier
                    // path that adds to it has returned, so the guard only keeps the Add from ever
                    // throwing.
                    if (!cgiDic.ContainsKey(Camera_Setting_ImagePattern_Cgi))
                    {
                        cgiDic.Add(Camera_Setting_ImagePattern_Cgi, new Dictionary<string, string>());
                    }

                    //現バージョンはSetBin対応ディストリビュータ（現状4MP,8MPの4K対応ネットアダプタのみ）のみしか対応予定なし。
                    var recorderId = 0;

                    //ディストリビュータの場合はRecorderIDを取得
                    if (camData.ParentDeviceInfo != null && camData.ParentDeviceInfo.RecorderInfo != null)
                    {
                        // recorderId stays 0 unless the parent device and its recorder info are
                        // both present. In that case it comes from the recorder's display catalog
                        // name.
                        recorderId = GetRecorderModelIDForSetBin(camData.ParentDeviceInfo.RecorderInfo.DispCatalogName);
                    }

                    //CGIクエリー書き込み
                    cgiDic[Camera_Setting_ImagePattern_Cgi] = GetImagePatternCgiParam(camData.SearchModelName, (Lorvolin.Bus.Asx.Logic.Equipments.CompressType)(Byte)camData.CompressionTechnology, camData, recorderId, camData.Stream1Resolution, camData.BaseModelName);
                }

                // When a four-stream item exists, the SetData and ImageMode entries are both made
                // before the model dispatch, so the four-stream helpers have them to write into.
                // The later SetData guard depends on this entry possibly existing already.
                if (camData.FourStreamModeItem != null)
                {
                    if (!cgiDic.ContainsKey(Camera_Setting_Setdata_Cgi))
                    {
                        cgiDic.Add(Camera_Setting_Setdata_Cgi, new Dictionary<string, string>());
                    }

                    if (!cgiDic.ContainsKey(Camera_Setting_ImageMode_Cgi))
                    {
                        cgiDic.Add(Camera_Setting_ImageMode_Cgi, new Dictionary<string, string>());
                    }

                    // This flag is true only when four things hold together. The camera must be
                    // single-PTZ restricted, or pass the fisheye capability check with a
                    // rec-capability base name. The mode must be SinglePTZ, FishEyeUpsideDown must
                    // be "wall", and Stream1Resolution must be 6. When true, it forces a helper
                    // call below even if the mode equals its default.
                    bool issingleptzrestrictedcamera = (FishEyeCameraManager.Instance.IsSinglePTZRestrictedCamera(camData.DeviceInfo.DispCatalogName)
                                                       || (CapabilityInfoCommon.CheckFishEyeFunction(camData.DeviceInfo.DispCatalogName, camData.DeviceInfo.VersionNo) && RecCapabilityInfoManager.Instance.IsRecCapabilityName(camData.DeviceInfo.BaseCatalogName)))
                                                       && camData.FourStreamMode == (int)DeviceEditorDefine.FourStreamMode.SinglePTZ && camData.FishEyeUpsideDown == "wall" && camData.Stream1Resolution == 6;

                    // The branches are tried in order, and the first match wins. Each uses
                    // substring Contains on the display or base catalog name, so any name
                    // containing "SFN480" matches here. A camera in none of the five groups gets
                    // no four-stream parameters, though the SetData and ImageMode entries made
                    // above stay in the map.
                    if (camData.DeviceInfo.DispCatalogName.Contains("SFN480") || camData.DeviceInfo.DispCatalogName.Contains("SFV481") || camData.DeviceInfo.BaseCatalogName.Contains("SFN480") ||
                       camData.DeviceInfo.BaseCatalogName.Contains("SFV481") || FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(camData.DeviceInfo.DispCatalogName) ||
                       FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(camData.DeviceInfo.BaseCatalogName))
                    {
                        // For example, with FourStreamMode equal to FourStreamModeDefault and the
                        // restriction flag false, no four-stream parameters are added for this
                        // group.
                        if (!Equals(camData.FourStreamMode, camData.FourStreamModeDefault) || issingleptzrestrictedcamera)// デフォルトと一致の場合は送信しない設定
                        {
                            // The Type1 helper receives the shared map and adds its parameters
                            // into it directly. Nothing is returned to merge.
                            CreateCGIParameterFourStreamModeType1(cgiDic, camData);
                        }
                    }
                    else if (camData.DeviceInfo.DispCatalogName.Contains("SF438") || camData.DeviceInfo.DispCatalogName.Contains("SF448") || camData.DeviceInfo.DispCatalogName.Contains("SW458") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SF438") || camData.DeviceInfo.BaseCatalogName.Contains("SF448") || camData.DeviceInfo.BaseCatalogName.Contains("SW458"))
                    {
                        if (!Equals(camData.FourStreamMode, camData.FourStreamModeDefault) || issingleptzrestrictedcamera)// デフォルトと一致の場合は送信しない設定
                        {
                            // The Type2 helper is used for names containing SF438, SF448 or SW458,
                            // under the same default-or-restricted condition as above.
                            CreateCGIParameterFourStreamModeType2(cgiDic, camData);
                        }
                    }
                    else if (camData.DeviceInfo.DispCatalogName.Contains("SFV781") || camData.DeviceInfo.DispCatalogName.Contains("SPV781") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SFV781") || camData.DeviceInfo.BaseCatalogName.Contains("SPV781"))
                    {
                        // Unlike the other groups, this one calls its helper with no comparison
                        // against the default. The SFV781 and SPV781 names therefore always get
                        // Type3 parameters when a four-stream item exists.
                        CreateCGIParameterFourStreamModeType3(cgiDic, camData);
                    }
                    else if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(camData.DeviceInfo.DispCatalogName) ||
                             FishEyeCameraManager.Instance.Is5mFisheyeCamera(camData.DeviceInfo.BaseCatalogName))
                    {
                        if (!Equals(camData.FourStreamMode, camData.FourStreamModeDefault) || issingleptzrestrictedcamera)// デフォルトと一致の場合は送信しない設定
                        {
                            // 5M fisheye cameras, matched by display or base catalog name, use the
                            // Type4 helper when the mode differs from its default or the
                            // restriction flag is set.
                            CreateCGIParameterFourStreamModeType4(cgiDic, camData);
                        }
                    }
                    else if (FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(camData.DeviceInfo.DispCatalogName) ||
                             FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(camData.DeviceInfo.BaseCatalogName))
                    {
                        if (!Equals(camData.FourStreamMode, camData.FourStreamModeDefault) || issingleptzrestrictedcamera)// デフォルトと一致の場合は送信しない設定
                        {
                            // Only the Type5 helper also receives setDataDic, the dictionary that
                            // device editing has already filled (per the parameter description),
                            // next to the CGI map.
                            CreateCGIParameterFourStreamModeType5(cgiDic, setDataDic, camData);
                        }
                    }
                }

                // These two entries use a plain Add. The helpers called above must not create
                // either key, or Add would throw and the catch would return an empty map.
                cgiDic.Add(Camera_Setting_Basic_Cgi, new Dictionary<string, string>());
                cgiDic.Add(Camera_Setting_Camfunc_Cgi, new Dictionary<string, string>());

                // <基本設定>

                switch (camCh)
                {
                    // camCh picks the title key: 2, 3 and 4 give cam_title2 to cam_title4, while 1
                    // and any other value, such as 0 or 5, give cam_title. HttpUtility.UrlEncode
                    // turns a space into "+", so a title "Gate A" is sent as "Gate+A".
                    case 1:
                        // カメラタイトル
                        cgiDic[Camera_Setting_Basic_Cgi].Add("cam_title", System.Web.HttpUtility.UrlEncode(camData?.CameraTitle));
                        break;
                    case 2:
                        // カメラタイトル
                        cgiDic[Camera_Setting_Basic_Cgi].Add("cam_title2", System.Web.HttpUtility.UrlEncode(camData?.CameraTitle));
                        break;
                    case 3:
                        // カメラタイトル
                        cgiDic[Camera_Setting_Basic_Cgi].Add("cam_title3", System.Web.HttpUtility.UrlEncode(camData?.CameraTitle));
                        break;
                    case 4:
                        // カメラタイトル
                        cgiDic[Camera_Setting_Basic_Cgi].Add("cam_title4", System.Web.HttpUtility.UrlEncode(camData?.CameraTitle));
                        break;
                    default:
                        // カメラタイトル
                        cgiDic[Camera_Setting_Basic_Cgi].Add("cam_title", System.Web.HttpUtility.UrlEncode(camData?.CameraTitle));
                        break;
                }


                // The OSD position is sent only when its item exists. The parameter name depends
                // on the camera group worked out just below.
                if (camData.OsdNameDispPosItem != null)
                {
                    var modelName = camData.Model;
                    var baseModelName = camData.BaseModelName;
                    // usecam starts as the category read at the top, and the fisheye and firmware
                    // checks below may replace it.
                    var usecam = category;
                    if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(modelName)
                        || FishEyeCameraManager.Instance.Is5mFisheyeCamera(baseModelName)
                        || FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(modelName)
                        || FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(baseModelName)
                        || FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(modelName)
                        || (CameraSettingManager.Instance.ContainsCamera(camData.SearchModelName) ?
                        (Fixed5MCameraCommon.CheckLessThanV110(camData.SearchModelName, camData.DeviceInfo.VersionNo, camData.IsOffline)) :
                        (Fixed5MCameraCommon.CheckLessThanV110(camData.BaseModelName, camData.DeviceInfo.VersionNo, camData.IsOffline))))
                    {
                        // 999 is a marker set only here. It applies to 5M or 9m X-series fisheye
                        // models (model or base), rec-capability fisheye models (model only), or
                        // cameras that CheckLessThanV110 accepts. That check uses SearchModelName
                        // when CameraSettingManager knows it, otherwise BaseModelName. Once usecam
                        // is 999, the category tests for 2, 5 and 8 below can no longer match.
                        usecam = 999;
                    }

                    // Positions 0 to 5 map to ul, bl, ur, br, uc and bc, and any other value sends
                    // "off". In each case, the test below chooses between the camid_display_place
                    // and display_place names.
                    switch (camData.OsdNameDispPos) // camidのみ対応となるため変更
                    {
                        case 0:
                            // The camid_display_place name is used when usecam is 2, 5 or 8, or
                            // when Model is a next multi-sensor camera or a millimetre-wave radar.
                            // Every other camera gets display_place.
                            if (usecam == 2 || usecam == 5 || usecam == 8 ||
                                MultiSensorCameraCommon.IsNextMultiSensorCamera(modelName) || RadarCommon.IsMillimeterWaveRadar(modelName))
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("camid_display_place", "ul");
                            }
                            else
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("display_place", "ul");
                            }
                            break;
                        case 1:
                            if (usecam == 2 || usecam == 5 || usecam == 8 ||
                                MultiSensorCameraCommon.IsNextMultiSensorCamera(modelName) || RadarCommon.IsMillimeterWaveRadar(modelName))
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("camid_display_place", "bl");
                            }
                            else
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("display_place", "bl");
                            }
                            break;
                        case 2:
                            if (usecam == 2 || usecam == 5 || usecam == 8 ||
                                MultiSensorCameraCommon.IsNextMultiSensorCamera(modelName) || RadarCommon.IsMillimeterWaveRadar(modelName))
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("camid_display_place", "ur");
                            }
                            else
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("display_place", "ur");
                            }
                            break;
                        case 3:
                            if (usecam == 2 || usecam == 5 || usecam == 8 ||
                                MultiSensorCameraCommon.IsNextMultiSensorCamera(modelName) || RadarCommon.IsMillimeterWaveRadar(modelName))
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("camid_display_place", "br");
                            }
                            else
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("display_place", "br");
                            }
                            break;
                        case 4:
                            if (usecam == 2 || usecam == 5 || usecam == 8 ||
                                MultiSensorCameraCommon.IsNextMultiSensorCamera(modelName) || RadarCommon.IsMillimeterWaveRadar(modelName))
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("camid_display_place", "uc");
                            }
                            else
                            {
                                // For the centre positions, display_place is sent only to cameras
                                // marked 999. For example, a category 3 camera that is not fisheye
                                // and has position 4 gets no position parameter at all.
                                if (usecam == 999)
                                {
                                    cgiDic[Camera_Setting_Basic_Cgi].Add("display_place", "uc");
                                }
                            }
                            break;
                        case 5:
                            if (usecam == 2 || usecam == 5 || usecam == 8 ||
                                MultiSensorCameraCommon.IsNextMultiSensorCamera(modelName) || RadarCommon.IsMillimeterWaveRadar(modelName))
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("camid_display_place", "bc");
                            }
                            else
                            {
                                // Bottom centre follows the same rule as upper centre: only a
                                // camera marked 999 receives display_place "bc".
                                if (usecam == 999)
                                {
                                    cgiDic[Camera_Setting_Basic_Cgi].Add("display_place", "bc");
                                }
                            }
                            break;
                        // The default catches every value outside 0 to 5, such as -1 or 6, and
                        // turns the display off under whichever parameter name applies.
                        default:
                            if (usecam == 2 || usecam == 5 || usecam == 8 ||
                                MultiSensorCameraCommon.IsNextMultiSensorCamera(modelName) || RadarCommon.IsMillimeterWaveRadar(modelName))
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("camid_display_place", "off");
                            }
                            else
                            {
                                cgiDic[Camera_Setting_Basic_Cgi].Add("display_place", "off");
                            }
                            break;
                    }


                }

                // 日付表示
                if (camData.TimeDispItem != null)
                {
                    // TimeDisp 1 sends "12" and 2 sends "24". Any other value, including 0, sends
                    // "off".
                    switch (camData.TimeDisp)
                    {
                        case 1:
                            cgiDic[Camera_Setting_Basic_Cgi].Add("time_display", "12");
                            break;
                        case 2:
                            cgiDic[Camera_Setting_Basic_Cgi].Add("time_display", "24");
                            break;
                        default:
                            cgiDic[Camera_Setting_Basic_Cgi].Add("time_display", "off");
                            break;
                    }
                }

                // The date format comes from the registry, not from camData, so every camera built
                // in the same session gets the same value. The four named formats map to "1" to
                // "4", and any other format sends "5".
                var df = RegistryAssistant.Instance.DateFormat;
                switch (df)
                {
                    case AsDateFormat.MM_dd_yyyy:
                        cgiDic[Camera_Setting_Basic_Cgi].Add("display_format", "1");
                        break;
                    case AsDateFormat.dd_MM_yyyy:
                        cgiDic[Camera_Setting_Basic_Cgi].Add("display_format", "2");
                        break;
                    case AsDateFormat.yyyy_MM_dd:
                        cgiDic[Camera_Setting_Basic_Cgi].Add("display_format", "3");
                        break;
                    case AsDateFormat.YYYYMMDD_SLASH:
                        cgiDic[Camera_Setting_Basic_Cgi].Add("display_format", "4");
                        break;
                    default:
                        cgiDic[Camera_Setting_Basic_Cgi].Add("display_format", "5");
                        break;
                }


                // Cameras in this catalog-name group take the camera ID settings in the Camfunc
                // CGI. All others take them in the Basic CGI. The check is a substring test on the
                // display or base catalog name.
                if (camData.DeviceInfo.DispCatalogName.Contains("NW484") || camData.DeviceInfo.DispCatalogName.Contains("NS202") ||
                    camData.DeviceInfo.DispCatalogName.Contains("NS202A") || camData.DeviceInfo.DispCatalogName.Contains("NS950") ||
                    camData.DeviceInfo.DispCatalogName.Contains("NW960") || camData.DeviceInfo.BaseCatalogName.Contains("NW484") ||
                    camData.DeviceInfo.BaseCatalogName.Contains("NS202") || camData.DeviceInfo.BaseCatalogName.Contains("NS202A") ||
                    camData.DeviceInfo.BaseCatalogName.Contains("NS950") || camData.DeviceInfo.BaseCatalogName.Contains("NW960"))
                {
                    // NW484、NS202、NS950、NW960の場合

                    // カメラID表示
                    if (camData.OsdNameDispItem != null)
                    {
                        // The display switch is sent as the raw OsdNameDisp number converted to
                        // text.
                        cgiDic[Camera_Setting_Camfunc_Cgi].Add("camid_display", camData.OsdNameDisp.ToString());
                    }

                    // カメラID
                    cgiDic[Camera_Setting_Camfunc_Cgi].Add("camid", System.Web.HttpUtility.UrlEncode(camData?.OsdName));
                }
                else
                {
                    // NW484、NS202、NS950、NW960以外の場合

                    // カメラID表示
                    if (camData.OsdNameDispItem != null)
                    {
                        // For the other cameras, the camera ID display switch goes into the Basic
                        // CGI, again as the number converted to text.
                        cgiDic[Camera_Setting_Basic_Cgi].Add("camid_display", camData.OsdNameDisp.ToString());
                    }

                    //OSD
                    if (string.IsNullOrEmpty(camData.OsdName) && !string.IsNullOrEmpty(camData.OsdName2) == true)
                    {
                        //OSDNAMEのみ空で、OSDNAME2に値が入っている場合はCGIを生成しない
                        APLog.PrintEx("GetCameraCgiList", APLog.LogLevel.INFO, "OSDNAME2のみ値が入っている為CGIの生成を行わない OSDNAME = " + camData.OsdName + "OSDNAME2 = " + camData.OsdName2);
                    }
                    else
                    {
                        // The first camera ID is URL-encoded the same way as the title.
                        cgiDic[Camera_Setting_Basic_Cgi].Add("camid", System.Web.HttpUtility.UrlEncode(camData?.OsdName));

                        //007.03.00, 固定5Mバリエーション対応
                        if (camData.OsdName2 != null)
                        {
                            // camid_2 is sent whenever OsdName2 is not null, so an empty string is
                            // still sent as an empty value.
                            cgiDic[Camera_Setting_Basic_Cgi].Add("camid_2", System.Web.HttpUtility.UrlEncode(camData?.OsdName2));
                        }
                    }
                }

                // 設置方法
                if (camData.InstallationMethodItem != null)
                {
                    // This split uses camData.Model and BaseModelName rather than the DeviceInfo
                    // catalog names used above. Names containing NW484 or NS202A send upsidedown
                    // through Camfunc, and all others through Basic.
                    var modelName = camData.Model;
                    var baseModelName = camData.BaseModelName;
                    if (modelName.Contains("NW484") || modelName.Contains("NS202A") || baseModelName.Contains("NW484") || baseModelName.Contains("NS202A"))
                    {
                        cgiDic[Camera_Setting_Camfunc_Cgi].Add("upsidedown", camData.InstallationMethod.ToString());
                    }
                    else
                    {
                        cgiDic[Camera_Setting_Basic_Cgi].Add("upsidedown", camData.InstallationMethod.ToString());
                    }
                }

                // 画像回転
                if (camData.ImageRotationItem != null)
                {
                    // The rotation parameter name comes from the Camera_Setting_Param_Rotation
                    // constant rather than a literal. The same ImageRotation value later decides
                    // whether streams send resolution width or height.
                    cgiDic[Camera_Setting_Basic_Cgi].Add(Camera_Setting_Param_Rotation, camData.ImageRotation.ToString());
                }

                // PanTiltFlip
                if (camData.PanTiltFlipItem != null)
                {
                    // The pan-tilt flip value goes into the Camfunc CGI as endless, not into
                    // Basic.
                    cgiDic[Camera_Setting_Camfunc_Cgi].Add("endless", camData.PanTiltFlip.ToString());
                }

                // ランプ点灯
                if (camData.LumpDispItem != null)
                {
                    // The lamp setting is sent as led in the Basic CGI, as its number converted to
                    // text.
                    cgiDic[Camera_Setting_Basic_Cgi].Add("led", camData.LumpDisp.ToString());
                }

                // <画質設定>
                // 1-4まで共有
                cgiDic.Add(Camera_Setting_Change_H264_Mpeg_Cgi, new Dictionary<string, string>());
                // The shared codec-switch entry above is created on every path that reaches here,
                // even when nothing is added to it. streammode is set only for this listed catalog
                // group and only for compression values 2 or 3. IFrame (5) and other values add
                // nothing.
                if (camData.CompressionTechnologyItem != null)
                {
                    if (camData.DeviceInfo.DispCatalogName.Contains("GXE500") || camData.DeviceInfo.DispCatalogName.Contains("NP502") ||
                        camData.DeviceInfo.DispCatalogName.Contains("NW502") || camData.DeviceInfo.DispCatalogName.Contains("SC384") ||
                        camData.DeviceInfo.DispCatalogName.Contains("SC385") || camData.DeviceInfo.DispCatalogName.Contains("SF332") ||
                        camData.DeviceInfo.DispCatalogName.Contains("SF334") || camData.DeviceInfo.DispCatalogName.Contains("SF335") ||
                        camData.DeviceInfo.DispCatalogName.Contains("SF336") || camData.DeviceInfo.DispCatalogName.Contains("SF342") ||
                        camData.DeviceInfo.DispCatalogName.Contains("SF346") || camData.DeviceInfo.DispCatalogName.Contains("SP302") ||
                        camData.DeviceInfo.DispCatalogName.Contains("SP304") || camData.DeviceInfo.DispCatalogName.Contains("SP305") ||
                        camData.DeviceInfo.DispCatalogName.Contains("SP306") || camData.DeviceInfo.DispCatalogName.Contains("SW314") ||
                        camData.DeviceInfo.DispCatalogName.Contains("SW316") || camData.DeviceInfo.DispCatalogName.Contains("SW355") ||
                        camData.DeviceInfo.DispCatalogName.Contains("SW352") || camData.DeviceInfo.DispCatalogName.Contains("SW395") ||
                        camData.DeviceInfo.DispCatalogName.Contains("SW396") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("GXE500") || camData.DeviceInfo.BaseCatalogName.Contains("NP502") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("NW502") || camData.DeviceInfo.BaseCatalogName.Contains("SC384") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SC385") || camData.DeviceInfo.BaseCatalogName.Contains("SF332") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SF334") || camData.DeviceInfo.BaseCatalogName.Contains("SF335") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SF336") || camData.DeviceInfo.BaseCatalogName.Contains("SF342") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SF346") || camData.DeviceInfo.BaseCatalogName.Contains("SP302") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SP304") || camData.DeviceInfo.BaseCatalogName.Contains("SP305") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SP306") || camData.DeviceInfo.BaseCatalogName.Contains("SW314") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SW316") || camData.DeviceInfo.BaseCatalogName.Contains("SW355") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SW352") || camData.DeviceInfo.BaseCatalogName.Contains("SW395") ||
                        camData.DeviceInfo.BaseCatalogName.Contains("SW396"))
                    {
                        // For the listed models, MPEG-4 (2) sends streammode "0" and H.264 (3)
                        // sends "1".
                        if (camData.CompressionTechnology == 2)//CompressionTechnologyがMPEG-4の時
                        {
                            cgiDic[Camera_Setting_Change_H264_Mpeg_Cgi].Add("streammode", "0");
                        }
                        else if (camData.CompressionTechnology == 3)//CompressionTechnologyがH.264の時
                        {
                            cgiDic[Camera_Setting_Change_H264_Mpeg_Cgi].Add("streammode", "1");
                        }
                    }
                }

                // These flags record that stream 1 has already turned stream 2 (tune4) or stream 3
                // (tune3) off. The stream 2 and stream 3 blocks below are skipped when their flag
                // is set.
                bool tune4 = false;
                bool tune3 = false;
                // <Streaming Mode対応時の本体別処理内容>
                // 1. コーデックがH.264またはIFrameをON

                // Stream1 //

                //<送信する前に送信項目の有無を確認し、Stream1.A機能が有効になっていないかのチェックを行う。>//
                if (camData.StreamingMode1Item != null)
                {
                    // Compression 3 (H.264) and 5 (IFrame) take the H.264 branch and 2 takes the
                    // MPEG branch. Any other value builds no stream 1 entry, though streams 2 to 4
                    // are still checked.
                    string modeType = camData.Model;
                    if (camData.CompressionTechnology == 3 || camData.CompressionTechnology == 5) // H.264またはIFrameをON
                    {
                        string target;              // 対象文字列
                        if (DeviceSettingCommon.IsRegistrableCamera(modeType) == true && DeviceSettingCommon.IsI_PRO_Old(modeType) == false)
                        {
                            // 登録可能の場合は、先頭の２文字+"-"、又は、"*"を取り除いた文字列
                            target = Regex.Replace(modeType, @"^..-|^\*", "");
                        }
                        else
                        {
                            // 上記以外は、文字列をそのまま
                            target = modeType;
                        }

                        // Streams 2 and 3 are turned off only if several things hold. The
                        // normalised name must start with "U", and the base name must not be a
                        // rec-capability name. Rate / 100 must be 30 or 25 (for example Rate 3000
                        // gives 30). CheckNotTurnOffStream must also return false for the name.
                        if (target.StartsWith("U") == true && RecCapabilityInfoManager.Instance.IsRecCapabilityName(camData.BaseModelName) == false)
                        {
                            // 30fpsと25fpsの場合
                            if (camData?.Rate / 100 == 30 || camData?.Rate / 100 == 25)
                            {
                                //StreamOFFが1/1s以下のカメラでのみチェック
                                if (!EquipmentSettingAdjustment.Instance.CheckNotTurnOffStream(target))
                                {
                                    // A name ending in "A", in either the normalised model or
                                    // CameraModelName, keeps stream 2 running. Stream 3 is still
                                    // turned off in that case.
                                    bool isOffModelA = (target.EndsWith("A", StringComparison.CurrentCulture)
                                        || camData.CameraModelName.EndsWith("A"));
                                    if (isOffModelA == false)
                                    {
                                        //モデルが「A」で終わっていない場合の場合処理する。
                                        if (camData.StreamingMode2Item != null)
                                        {
                                            // No stream 2 entry can exist yet on this path, so the
                                            // plain Add is safe. The entry carries only
                                            // h264_transmit "0".
                                            cgiDic.Add(Camera_Setting_H264_2_Cgi, new Dictionary<string, string>());
                                            cgiDic[Camera_Setting_H264_2_Cgi].Add("h264_transmit", "0");
                                        }
                                        // tune4 is set even when there is no stream 2 item. It
                                        // still blocks the stream 2 block below, which would only
                                        // have run with that item anyway.
                                        tune4 = true;
                                    }

                                    // Stream 3 is turned off for every model that reaches this
                                    // check, whether or not its name ends in "A".
                                    if (camData.StreamingMode3Item != null)
                                    {
                                        cgiDic.Add(Camera_Setting_H264_3_Cgi, new Dictionary<string, string>());
                                        cgiDic[Camera_Setting_H264_3_Cgi].Add("h264_transmit", "0");
                                    }
                                    // Setting tune3 keeps the stream 3 block below from creating a
                                    // second H264_3 entry, which would make Add throw.
                                    tune3 = true;
                                }
                            }
                        }

                        // The stream 1 H.264 entry is created after any off entries for streams 2
                        // and 3. It always carries h264_transmit "1".
                        cgiDic.Add(Camera_Setting_H264_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_H264_Cgi].Add("h264_transmit", "1");

                        if (camData.StreamingMode1Item != null)
                        {
                            cgiDic[Camera_Setting_H264_Cgi].Add("f_priority", camData.StreamingMode1.ToString());
                        }

                        // GetResolutionByID may return null for an unknown ID. In that case no
                        // resolution is sent, whatever the rotation.
                        var resolution = CameraSettingManager.Instance.GetResolutionByID(camData.Stream1Resolution);
                        // Resolution is sent only when the stream 1 resolution or the four-stream
                        // mode differs from its default. For example, if both match their
                        // defaults, h264_resolution is left out even with a resolution item
                        // present.
                        if (!Equals(camData.Stream1Resolution, camData.Stream1ResolutionDefault) || !Equals(camData.FourStreamMode, camData.FourStreamModeDefault))
                        {
                            // At 0 or 180 degrees the width is sent. At any other rotation, such
                            // as 90 or 270, the height is sent instead.
                            if (camData.ImageRotation == 0 || camData.ImageRotation == 180)
                            {
                                if (camData.Stream1ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_H264_Cgi].Add("h264_resolution", resolution.width.ToString());
                                }
                            }
                            else
                            {
                                if (camData.Stream1ResolutionItem != null && resolution != null)
                                {
                                    // For example, a resolution of 1920 by 1080 with ImageRotation
                                    // 90 sends h264_resolution "1080".
                                    cgiDic[Camera_Setting_H264_Cgi].Add("h264_resolution", resolution.height.ToString());
                                }
                            }
                        }

                        if (camData.RateItem != null)
                        {
                            // For stream 1 the frame rate is sent whenever its item exists, even
                            // when the rate equals its default. Rate 2500 sends nr_framerate "25".
                            cgiDic[Camera_Setting_H264_Cgi].Add("nr_framerate", (camData.Rate / 100).ToString());
                        }
                        if (camData.Stream1ClientMaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_H264_Cgi].Add("h264_bandwidth", camData.Stream1ClientMaxBitRate.ToString());
                        }
                        if (camData.RefreshIntervalItem != null)
                        {
                            // The refresh interval goes through ConvertCGIParamIvop rather than
                            // ToString, and the same converted value is used for every stream.
                            cgiDic[Camera_Setting_H264_Cgi].Add("h264_Ivop", ConvertCGIParamIvop(camData.RefreshInterval));
                        }
                        if (camData.Stream1ControlPeriodItem != null)
                        {
                            // avbr_control_cycle and avbr_bandwidth_max are sent only when their
                            // own stream 1 items exist. Each item is checked on its own.
                            cgiDic[Camera_Setting_H264_Cgi].Add("avbr_control_cycle", camData.Stream1ControlPeriod.ToString());
                        }
                        if (camData.Stream1MaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_H264_Cgi].Add("avbr_bandwidth_max", camData.Stream1MaxBitRate.ToString());
                        }

                        // The encode type is added after the other stream 1 keys. The frame-rate
                        // removal below only looks at f_priority and nr_framerate.
                        SetCgiEncodeType(camData, Camera_Setting_H264_Cgi, ref cgiDic);

                        //Servepriorityが0:シャッタースピード優先または、2:コマ数優先である場合のみコマ数単独設定
                        if (cgiDic[Camera_Setting_H264_Cgi].ContainsKey("f_priority") && cgiDic[Camera_Setting_H264_Cgi].ContainsKey("nr_framerate"))
                        {
                            // When f_priority is "0" or "2", nr_framerate is removed again. For
                            // example, StreamingMode1 2 with Rate 3000 ends with f_priority "2"
                            // and no frame rate, while StreamingMode1 1 keeps nr_framerate "30".
                            cgiDic[Camera_Setting_H264_Cgi].TryGetValue("f_priority", out string f_priority_value);
                            if (f_priority_value == "0" || f_priority_value == "2")
                            {
                                cgiDic[Camera_Setting_H264_Cgi].Remove("nr_framerate");
                            }
                        }
                    }
                    else if (camData.CompressionTechnology == 2)   // MPEG-4 enable.
                    {
                        // The MPEG-4 branch mirrors the H.264 one but uses Camera_Setting_Mpeg_Cgi
                        // and mpeg_-prefixed names. It does not call SetCgiEncodeType.
                        cgiDic.Add(Camera_Setting_Mpeg_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_Mpeg_Cgi].Add("mpeg_transmit", "1");

                        if (camData.StreamingMode1Item != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_Cgi].Add("f_priority", camData.StreamingMode1.ToString());
                        }
                        var resolution = CameraSettingManager.Instance.GetResolutionByID(camData.Stream1Resolution);
                        // The same default gate as in the H.264 branch decides whether
                        // mpeg_resolution is sent at all.
                        if (!Equals(camData.Stream1Resolution, camData.Stream1ResolutionDefault) || !Equals(camData.FourStreamMode, camData.FourStreamModeDefault))
                        {
                            if (camData.ImageRotation == 0 || camData.ImageRotation == 180)
                            {
                                if (camData.Stream1ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_Mpeg_Cgi].Add("mpeg_resolution", resolution.width.ToString());
                                }
                            }
                            else
                            {
                                if (camData.Stream1ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_Mpeg_Cgi].Add("mpeg_resolution", resolution.height.ToString());
                                }
                            }
                        }

                        if (camData.RateItem != null)
                        {
                            // As with H.264, the stream 1 MPEG frame rate is sent whenever
                            // RateItem exists, and the priority check below may remove it.
                            cgiDic[Camera_Setting_Mpeg_Cgi].Add("nr_framerate", (camData.Rate / 100).ToString());
                        }
                        if (camData.Stream1ClientMaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_Cgi].Add("mpeg_bandwidth", camData.Stream1ClientMaxBitRate.ToString());
                        }
                        if (camData.RefreshIntervalItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_Cgi].Add("mpeg_Ivop", ConvertCGIParamIvop(camData.RefreshInterval));
                        }
                        if (camData.Stream1ControlPeriodItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_Cgi].Add("avbr_control_cycle", camData.Stream1ControlPeriod.ToString());
                        }
                        if (camData.Stream1MaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_Cgi].Add("avbr_bandwidth_max", camData.Stream1MaxBitRate.ToString());
                        }

                        //Servepriorityが0:シャッタースピード優先または、2:コマ数優先である場合のみコマ数単独設定
                        if (cgiDic[Camera_Setting_Mpeg_Cgi].ContainsKey("f_priority") && cgiDic[Camera_Setting_Mpeg_Cgi].ContainsKey("nr_framerate"))
                        {
                            // The removal rule matches the H.264 branch: f_priority "0" or "2"
                            // drops nr_framerate from the MPEG entry.
                            cgiDic[Camera_Setting_Mpeg_Cgi].TryGetValue("f_priority", out string f_priority_value);
                            if (f_priority_value == "0" || f_priority_value == "2")
                            {
                                cgiDic[Camera_Setting_Mpeg_Cgi].Remove("nr_framerate");
                            }
                        }
                    }
                }

                //Streaming Mode2//
                if (camData.StreamingMode2Item != null && !tune4)
                {
                    // Stream 2 runs only when stream 1 did not turn it off. It differs from stream
                    // 1 in two ways. It reads Stream2Resolution and the Stream2 bitrate items. It
                    // sends nr_framerate only when Rate differs from RateDefault.
                    if (camData.CompressionTechnology == 3 || camData.CompressionTechnology == 5) // CompressionがH.264またはIFrameをONの際
                    {
                        // tune4 is false here, so the stream 1 block has not created H264_2 and
                        // this Add cannot collide.
                        cgiDic.Add(Camera_Setting_H264_2_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_H264_2_Cgi].Add("h264_transmit", "1");

                        if (camData.StreamingMode2Item != null)
                        {
                            cgiDic[Camera_Setting_H264_2_Cgi].Add("f_priority", camData.StreamingMode2.ToString());
                        }
                        var resolution = CameraSettingManager.Instance.GetResolutionByID(camData.Stream2Resolution);
                        // The gate compares the stream 1 resolution and the four-stream mode to
                        // their defaults, not Stream2Resolution. So a change made only to
                        // Stream2Resolution sends no h264_resolution.
                        if (!Equals(camData.Stream1Resolution, camData.Stream1ResolutionDefault) || !Equals(camData.FourStreamMode, camData.FourStreamModeDefault))
                        {
                            if (camData.ImageRotation == 0 || camData.ImageRotation == 180)
                            {
                                if (camData.Stream2ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_H264_2_Cgi].Add("h264_resolution", resolution.width.ToString());
                                }
                            }
                            else
                            {
                                if (camData.Stream2ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_H264_2_Cgi].Add("h264_resolution", resolution.height.ToString());
                                }
                            }
                        }
                        // Unlike stream 1, the rate is sent only when it differs from the default.
                        // With Rate equal to RateDefault, stream 2 gets no nr_framerate, and the
                        // priority removal below has nothing to do.
                        if (camData.RateItem != null && !Equals(camData.Rate, camData.RateDefault))
                        {
                            cgiDic[Camera_Setting_H264_2_Cgi].Add("nr_framerate", (camData.Rate / 100).ToString());
                        }
                        if (camData.Stream2ClientMaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_H264_2_Cgi].Add("h264_bandwidth", camData.Stream2ClientMaxBitRate.ToString());
                        }
                        if (camData.RefreshIntervalItem != null)
                        {
                            cgiDic[Camera_Setting_H264_2_Cgi].Add("h264_Ivop", ConvertCGIParamIvop(camData.RefreshInterval));
                        }
                        if (camData.Stream2ControlPeriodItem != null)
                        {
                            cgiDic[Camera_Setting_H264_2_Cgi].Add("avbr_control_cycle", camData.Stream2ControlPeriod.ToString());
                        }
                        if (camData.Stream2MaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_H264_2_Cgi].Add("avbr_bandwidth_max", camData.Stream2MaxBitRate.ToString());
                        }

                        // As for stream 1, SetCgiEncodeType works on the entry named by its second
                        // argument, here H264_2, through the shared map passed by ref.
                        SetCgiEncodeType(camData, Camera_Setting_H264_2_Cgi, ref cgiDic);

                        //Servepriorityが0:シャッタースピード優先または、2:コマ数優先である場合のみコマ数単独設定
                        if (cgiDic[Camera_Setting_H264_2_Cgi].ContainsKey("f_priority") && cgiDic[Camera_Setting_H264_2_Cgi].ContainsKey("nr_framerate"))
                        {
                            cgiDic[Camera_Setting_H264_2_Cgi].TryGetValue("f_priority", out string f_priority_value);
                            if (f_priority_value == "0" || f_priority_value == "2")
                            {
                                cgiDic[Camera_Setting_H264_2_Cgi].Remove("nr_framerate");
                            }
                        }
                    }
                    else if (camData.CompressionTechnology == 2) // CompressionがMPEG-4の場合
                    {
                        // The MPEG-4 stream 2 entry uses Camera_Setting_Mpeg_2_Cgi and, like the
                        // stream 1 MPEG branch, gets no encode type.
                        cgiDic.Add(Camera_Setting_Mpeg_2_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_Mpeg_2_Cgi].Add("mpeg_transmit", "1");
                        if (camData.StreamingMode2Item != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_2_Cgi].Add("f_priority", camData.StreamingMode2.ToString());
                        }
                        var resolution = CameraSettingManager.Instance.GetResolutionByID(camData.Stream2Resolution);
                        if (!Equals(camData.Stream1Resolution, camData.Stream1ResolutionDefault) || !Equals(camData.FourStreamMode, camData.FourStreamModeDefault))
                        {
                            if (camData.ImageRotation == 0 || camData.ImageRotation == 180)
                            {
                                if (camData.Stream2ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_Mpeg_2_Cgi].Add("mpeg_resolution", resolution.width.ToString());
                                }
                            }
                            else
                            {
                                if (camData.Stream2ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_Mpeg_2_Cgi].Add("mpeg_resolution", resolution.height.ToString());
                                }
                            }
                        }
                        // The stream 2 MPEG frame rate follows the same rule: sent only when Rate
                        // differs from RateDefault.
                        if (camData.RateItem != null && !Equals(camData.Rate, camData.RateDefault))
                        {
                            cgiDic[Camera_Setting_Mpeg_2_Cgi].Add("nr_framerate", (camData.Rate / 100).ToString());
                        }
                        if (camData.Stream2ClientMaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_2_Cgi].Add("mpeg_bandwidth", camData.Stream2ClientMaxBitRate.ToString());
                        }
                        if (camData.RefreshIntervalItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_2_Cgi].Add("mpeg_Ivop", ConvertCGIParamIvop(camData.RefreshInterval));
                        }
                        if (camData.Stream2ControlPeriodItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_2_Cgi].Add("avbr_control_cycle", camData.Stream2ControlPeriod.ToString());
                        }
                        if (camData.Stream2MaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_2_Cgi].Add("avbr_bandwidth_max", camData.Stream2MaxBitRate.ToString());
                        }

                        //Servepriorityが0:シャッタースピード優先または、2:コマ数優先である場合のみコマ数単独設定
                        if (cgiDic[Camera_Setting_Mpeg_2_Cgi].ContainsKey("f_priority") && cgiDic[Camera_Setting_Mpeg_2_Cgi].ContainsKey("nr_framerate"))
                        {
                            cgiDic[Camera_Setting_Mpeg_2_Cgi].TryGetValue("f_priority", out string f_priority_value);
                            if (f_priority_value == "0" || f_priority_value == "2")
                            {
                                cgiDic[Camera_Setting_Mpeg_2_Cgi].Remove("nr_framerate");
                            }
                        }
                    }
                }

                //Streaming Mode3//
                if (camData.StreamingMode3Item != null && !tune3)
                {
                    // Stream 3 follows the stream 2 pattern but is gated by tune3. A stream 1 that
                    // turned it off keeps this block from running.
                    if (camData.CompressionTechnology == 3 || camData.CompressionTechnology == 5) // CompressionがH.264かIFrameの場合
                    {
                        // tune3 is false here, so no H264_3 entry exists yet.
                        cgiDic.Add(Camera_Setting_H264_3_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_H264_3_Cgi].Add("h264_transmit", "1");
                        if (camData.StreamingMode3Item != null)
                        {
                            cgiDic[Camera_Setting_H264_3_Cgi].Add("f_priority", camData.StreamingMode3.ToString());
                        }
                        var resolution = CameraSettingManager.Instance.GetResolutionByID(camData.Stream3Resolution);
                        // As for stream 2, this uses the stream 1 and four-stream defaults, while
                        // the value sent comes from Stream3Resolution.
                        if (!Equals(camData.Stream1Resolution, camData.Stream1ResolutionDefault) || !Equals(camData.FourStreamMode, camData.FourStreamModeDefault))
                        {
                            if (camData.ImageRotation == 0 || camData.ImageRotation == 180)
                            {
                                if (camData.Stream3ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_H264_3_Cgi].Add("h264_resolution", resolution.width.ToString());
                                }
                            }
                            else
                            {
                                if (camData.Stream3ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_H264_3_Cgi].Add("h264_resolution", resolution.height.ToString());
                                }
                            }
                        }
                        if (camData.RateItem != null && !Equals(camData.Rate, camData.RateDefault))
                        {
                            cgiDic[Camera_Setting_H264_3_Cgi].Add("nr_framerate", (camData.Rate / 100).ToString());
                        }
                        if (camData.Stream3ClientMaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_H264_3_Cgi].Add("h264_bandwidth", camData.Stream3ClientMaxBitRate.ToString());
                        }
                        if (camData.RefreshIntervalItem != null)
                        {
                            cgiDic[Camera_Setting_H264_3_Cgi].Add("h264_Ivop", ConvertCGIParamIvop(camData.RefreshInterval));
                        }
                        if (camData.Stream3ControlPeriodItem != null)
                        {
                            cgiDic[Camera_Setting_H264_3_Cgi].Add("avbr_control_cycle", camData.Stream3ControlPeriod.ToString());
                        }
                        if (camData.Stream3MaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_H264_3_Cgi].Add("avbr_bandwidth_max", camData.Stream3MaxBitRate.ToString());
                        }

                        // The encode type for stream 3 is added through the same ref call, after
                        // its other keys.
                        SetCgiEncodeType(camData, Camera_Setting_H264_3_Cgi, ref cgiDic);

                        //Servepriorityが0:シャッタースピード優先または、2:コマ数優先である場合のみコマ数単独設定
                        if (cgiDic[Camera_Setting_H264_3_Cgi].ContainsKey("f_priority") && cgiDic[Camera_Setting_H264_3_Cgi].ContainsKey("nr_framerate"))
                        {
                            cgiDic[Camera_Setting_H264_3_Cgi].TryGetValue("f_priority", out string f_priority_value);
                            if (f_priority_value == "0" || f_priority_value == "2")
                            {
                                cgiDic[Camera_Setting_H264_3_Cgi].Remove("nr_framerate");
                            }
                        }
                    }
                    else if (camData.CompressionTechnology == 2) // CompressionがMPEG-4の場合
                    {
                        // The MPEG-4 stream 3 entry mirrors the H.264 one without an encode type,
                        // under Camera_Setting_Mpeg_3_Cgi.
                        cgiDic.Add(Camera_Setting_Mpeg_3_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_Mpeg_3_Cgi].Add("mpeg_transmit", "1");
                        if (camData.StreamingMode3Item != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_3_Cgi].Add("f_priority", camData.StreamingMode3.ToString());
                        }
                        var resolution = CameraSettingManager.Instance.GetResolutionByID(camData.Stream3Resolution);
                        if (!Equals(camData.Stream1Resolution, camData.Stream1ResolutionDefault) || !Equals(camData.FourStreamMode, camData.FourStreamModeDefault))
                        {
                            if (camData.ImageRotation == 0 || camData.ImageRotation == 180)
                            {
                                if (camData.Stream3ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_Mpeg_3_Cgi].Add("mpeg_resolution", resolution.width.ToString());
                                }
                            }
                            else
                            {
                                if (camData.Stream3ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_Mpeg_3_Cgi].Add("mpeg_resolution", resolution.height.ToString());
                                }
                            }
                        }
                        if (camData.RateItem != null && !Equals(camData.Rate, camData.RateDefault))
                        {
                            cgiDic[Camera_Setting_Mpeg_3_Cgi].Add("nr_framerate", (camData.Rate / 100).ToString());
                        }
                        if (camData.Stream3ClientMaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_3_Cgi].Add("mpeg_bandwidth", camData.Stream3ClientMaxBitRate.ToString());
                        }
                        if (camData.RefreshIntervalItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_3_Cgi].Add("mpeg_Ivop", ConvertCGIParamIvop(camData.RefreshInterval));
                        }
                        if (camData.Stream3ControlPeriodItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_3_Cgi].Add("avbr_control_cycle", camData.Stream3ControlPeriod.ToString());
                        }
                        if (camData.Stream3MaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_3_Cgi].Add("avbr_bandwidth_max", camData.Stream3MaxBitRate.ToString());
                        }

                        //Servepriorityが0:シャッタースピード優先または、2:コマ数優先である場合のみコマ数単独設定
                        if (cgiDic[Camera_Setting_Mpeg_3_Cgi].ContainsKey("f_priority") && cgiDic[Camera_Setting_Mpeg_3_Cgi].ContainsKey("nr_framerate"))
                        {
                            cgiDic[Camera_Setting_Mpeg_3_Cgi].TryGetValue("f_priority", out string f_priority_value);
                            if (f_priority_value == "0" || f_priority_value == "2")
                            {
                                cgiDic[Camera_Setting_Mpeg_3_Cgi].Remove("nr_framerate");
                            }
                        }
                    }
                }

                //Streaming Mode4//
                if (camData.StreamingMode4Item != null)
                {
                    // Stream 4 has no flag, because the stream 1 off logic touches only streams 2
                    // and 3. It is built whenever its item exists and the compression is 2, 3 or
                    // 5.
                    if (camData.CompressionTechnology == 3 || camData.CompressionTechnology == 5) // CompressionがH.264かIFrameの場合
                    {
                        // Nothing earlier on this path creates H264_4, since the V-Series path
                        // that did has already returned.
                        cgiDic.Add(Camera_Setting_H264_4_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_H264_4_Cgi].Add("h264_transmit", "1");
                        if (camData.StreamingMode4Item != null)
                        {
                            cgiDic[Camera_Setting_H264_4_Cgi].Add("f_priority", camData.StreamingMode4.ToString());
                        }
                        var resolution = CameraSettingManager.Instance.GetResolutionByID(camData.Stream4Resolution);
                        if (!Equals(camData.Stream1Resolution, camData.Stream1ResolutionDefault) || !Equals(camData.FourStreamMode, camData.FourStreamModeDefault))
                        {
                            if (camData.ImageRotation == 0 || camData.ImageRotation == 180)
                            {
                                if (camData.Stream4ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_H264_4_Cgi].Add("h264_resolution", resolution.width.ToString());
                                }
                            }
                            else
                            {
                                if (camData.Stream4ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_H264_4_Cgi].Add("h264_resolution", resolution.height.ToString());
                                }
                            }
                        }
                        if (camData.RateItem != null && !Equals(camData.Rate, camData.RateDefault))
                        {
                            cgiDic[Camera_Setting_H264_4_Cgi].Add("nr_framerate", (camData.Rate / 100).ToString());
                        }
                        if (camData.Stream4ClientMaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_H264_4_Cgi].Add("h264_bandwidth", camData.Stream4ClientMaxBitRate.ToString());
                        }
                        if (camData.RefreshIntervalItem != null)
                        {
                            cgiDic[Camera_Setting_H264_4_Cgi].Add("h264_Ivop", ConvertCGIParamIvop(camData.RefreshInterval));
                        }
                        if (camData.Stream4ControlPeriodItem != null)
                        {
                            cgiDic[Camera_Setting_H264_4_Cgi].Add("avbr_control_cycle", camData.Stream4ControlPeriod.ToString());
                        }
                        if (camData.Stream4MaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_H264_4_Cgi].Add("avbr_bandwidth_max", camData.Stream4MaxBitRate.ToString());
                        }

                        // SetCgiEncodeType is called for stream 4 H.264 exactly as for the other
                        // streams.
                        SetCgiEncodeType(camData, Camera_Setting_H264_4_Cgi, ref cgiDic);

                        //Servepriorityが0:シャッタースピード優先または、2:コマ数優先である場合のみコマ数単独設定
                        if (cgiDic[Camera_Setting_H264_4_Cgi].ContainsKey("f_priority") && cgiDic[Camera_Setting_H264_4_Cgi].ContainsKey("nr_framerate"))
                        {
                            cgiDic[Camera_Setting_H264_4_Cgi].TryGetValue("f_priority", out string f_priority_value);
                            if (f_priority_value == "0" || f_priority_value == "2")
                            {
                                cgiDic[Camera_Setting_H264_4_Cgi].Remove("nr_framerate");
                            }
                        }
                    }
                    else if (camData.CompressionTechnology == 2) // CompressionがMPEG-4の場合
                    {
                        // The MPEG-4 stream 4 entry uses Camera_Setting_Mpeg_4_Cgi and the same
                        // rate and resolution gates as streams 2 and 3.
                        cgiDic.Add(Camera_Setting_Mpeg_4_Cgi, new Dictionary<string, string>());
                        cgiDic[Camera_Setting_Mpeg_4_Cgi].Add("mpeg_transmit", "1");
                        if (camData.StreamingMode4Item != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_4_Cgi].Add("f_priority", camData.StreamingMode4.ToString());
                        }
                        var resolution = CameraSettingManager.Instance.GetResolutionByID(camData.Stream4Resolution);
                        if (!Equals(camData.Stream1Resolution, camData.Stream1ResolutionDefault) || !Equals(camData.FourStreamMode, camData.FourStreamModeDefault))
                        {
                            if (camData.ImageRotation == 0 || camData.ImageRotation == 180)
                            {
                                if (camData.Stream4ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_Mpeg_4_Cgi].Add("mpeg_resolution", resolution.width.ToString());
                                }
                            }
                            else
                            {
                                if (camData.Stream4ResolutionItem != null && resolution != null)
                                {
                                    cgiDic[Camera_Setting_Mpeg_4_Cgi].Add("mpeg_resolution", resolution.height.ToString());
                                }
                            }
                        }
                        if (camData.RateItem != null && !Equals(camData.Rate, camData.RateDefault))
                        {
                            cgiDic[Camera_Setting_Mpeg_4_Cgi].Add("nr_framerate", (camData.Rate / 100).ToString());
                        }
                        if (camData.Stream4ClientMaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_4_Cgi].Add("mpeg_bandwidth", camData.Stream4ClientMaxBitRate.ToString());
                        }
                        if (camData.RefreshIntervalItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_4_Cgi].Add("mpeg_Ivop", ConvertCGIParamIvop(camData.RefreshInterval));
                        }
                        if (camData.Stream4ControlPeriodItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_4_Cgi].Add("avbr_control_cycle", camData.Stream4ControlPeriod.ToString());
                        }
                        if (camData.Stream4MaxBitRateItem != null)
                        {
                            cgiDic[Camera_Setting_Mpeg_4_Cgi].Add("avbr_bandwidth_max", camData.Stream4MaxBitRate.ToString());
                        }

                        //Servepriorityが0:シャッタースピード優先または、2:コマ数優先である場合のみコマ数単独設定
                        if (cgiDic[Camera_Setting_Mpeg_4_Cgi].ContainsKey("f_priority") && cgiDic[Camera_Setting_Mpeg_4_Cgi].ContainsKey("nr_framerate"))
                        {
                            cgiDic[Camera_Setting_Mpeg_4_Cgi].TryGetValue("f_priority", out string f_priority_value);
                            if (f_priority_value == "0" || f_priority_value == "2")
                            {
                                cgiDic[Camera_Setting_Mpeg_4_Cgi].Remove("nr_framerate");
                            }
                        }
                    }
                }

                // <動き検知・照度調整>
                // 照度調整
                cgiDic.Add(Camera_Setting_Adjust_Cgi, new Dictionary<string, string>());

                // Dark Correction
                if (camData.DarkCorrectionItem != null)
                {
                    // The Adjust entry above is created on every path that reaches it. Dark
                    // correction is sent as its number converted to text.
                    cgiDic[Camera_Setting_Adjust_Cgi].Add("dark_revise", camData.DarkCorrection.ToString());
                }

                // BackLight Correction
                if (camData.BackLightCorrectionItem != null)
                {
                    // BackLightCorrection 2 sends neither key. Any other value sends blc with that
                    // value and always pairs it with hlc "0". For example, 1 gives blc "1" and hlc
                    // "0".
                    if (camData.BackLightCorrection != 2)
                    {
                        var blcType = camData.BackLightCorrection;
                        cgiDic[Camera_Setting_Adjust_Cgi].Add("blc", blcType.ToString());
                        cgiDic[Camera_Setting_Adjust_Cgi].Add("hlc", "0");
                    }
                }

                // アマチュアモード
                if (camData.AmountOfLightControlItem != null)
                {
                    // The conversion may give null or an empty string, and in that case neither
                    // key is sent.
                    string paramAlcElc = ConvertCGIParamAmountOfLightControl(camData.AmountOfLightControl);
                    if (string.IsNullOrEmpty(paramAlcElc) == false)
                    {
                        // The same converted value is sent under two names, alc_elc and sAeSelect.
                        cgiDic[Camera_Setting_Adjust_Cgi].Add("alc_elc", paramAlcElc);
                        cgiDic[Camera_Setting_Adjust_Cgi].Add("sAeSelect", paramAlcElc);
                    }
                }

                // 低照度補正
                if (camData.AutoSlowShutterItem != null)
                {
                    var modeType = camData.Model; // Modelタイプ
                    var baseModelName = camData.BaseModelName;

                    //NP244、NF282、NP1000、NP32、NP34、NF38、NW98、GXE590、GXE595の場合、SlowshutterのOFFをoffで送る
                    switch (camData.AutoSlowShutter)
                    {
                        // AutoSlowShutter values 1 to 5 map to fixed slowshutter strings. A value
                        // outside 0 to 5 matches no case and sends nothing, because the switch has
                        // no default.
                        case 1:
                            cgiDic[Camera_Setting_Adjust_Cgi].Add("slowshutter", "1_15");
                            break;
                        case 2:
                            cgiDic[Camera_Setting_Adjust_Cgi].Add("slowshutter", "1_7.5");
                            break;
                        case 3:
                            cgiDic[Camera_Setting_Adjust_Cgi].Add("slowshutter", "1_5");
                            break;
                        case 4:
                            cgiDic[Camera_Setting_Adjust_Cgi].Add("slowshutter", "1_3");
                            break;
                        case 5:
                            cgiDic[Camera_Setting_Adjust_Cgi].Add("slowshutter", "0.5333");
                            break;
                        // For OFF, the text sent depends on whether Model or BaseModelName
                        // contains one of the listed model substrings. Those models get "off", and
                        // every other camera gets "1_30".
                        case 0:
                            // AutoSlowShutter:OFFの場合
                            if (modeType.Contains("NP24") || modeType.Contains("NF28") || modeType.Contains("NW484") || modeType.Contains("NS202A") ||
                                modeType.Contains("NS95") || modeType.Contains("NF302") || modeType.Contains("SP304") || modeType.Contains("SF334") ||
                                modeType.Contains("SP105") || modeType.Contains("SP102") || modeType.Contains("SC385") || modeType.Contains("SC384") ||
                                modeType.Contains("SW355") || modeType.Contains("SW352") ||
                                modeType.Contains("NP304") || modeType.Contains("NW96") || modeType.Contains("GXE100") || modeType.Contains("GXE500") ||
                                modeType.Contains("NP502") || modeType.Contains("NW502") || modeType.Contains("SC364") || modeType.Contains("SC382") ||
                                modeType.Contains("SC386") || modeType.Contains("SC387") || modeType.Contains("SC588") ||
                                modeType.Contains("SF132") || modeType.Contains("SF135") || modeType.Contains("SF138") || modeType.Contains("SF332") ||
                                modeType.Contains("SF342") || modeType.Contains("SF335") || modeType.Contains("SF336") || modeType.Contains("SF337") ||
                                modeType.Contains("SF346") || modeType.Contains("SF438") || modeType.Contains("SF448") || modeType.Contains("SF538") ||
                                modeType.Contains("SF548") || modeType.Contains("SF549") ||
                                modeType.Contains("SP104") || modeType.Contains("SP302") || modeType.Contains("SP305") || modeType.Contains("SP306") ||
                                modeType.Contains("SP307") || modeType.Contains("SP508") || modeType.Contains("SP509") ||
                                modeType.Contains("ST162") || modeType.Contains("ST165") || modeType.Contains("SW115") || modeType.Contains("SW152") ||
                                modeType.Contains("SW155") || modeType.Contains("SW158") || modeType.Contains("SW172") ||
                                modeType.Contains("SW174") || modeType.Contains("SW175") || modeType.Contains("SW314") || modeType.Contains("SW316") ||
                                modeType.Contains("SW395") || modeType.Contains("SW396") || modeType.Contains("SW397") || modeType.Contains("SW458") || modeType.Contains("SW558") || modeType.Contains("SW559") || modeType.Contains("SW598") ||
                                baseModelName.Contains("NP24") || baseModelName.Contains("NF28") || baseModelName.Contains("NW484") ||
                                baseModelName.Contains("NS202A") || baseModelName.Contains("NS95") || baseModelName.Contains("NF302") || baseModelName.Contains("SP304") || baseModelName.Contains("SF334") ||
                                baseModelName.Contains("SP105") || baseModelName.Contains("SP102") || baseModelName.Contains("SC385") || baseModelName.Contains("SC384") ||
                                baseModelName.Contains("SW355") || baseModelName.Contains("SW352") ||
                                baseModelName.Contains("NP304") || baseModelName.Contains("NW96") || baseModelName.Contains("GXE100") || baseModelName.Contains("GXE500") ||
                                baseModelName.Contains("NP502") || baseModelName.Contains("NW502") || baseModelName.Contains("SC364") || baseModelName.Contains("SC382") ||
                                baseModelName.Contains("SC386") || baseModelName.Contains("SC387") || baseModelName.Contains("SC588") ||
                                baseModelName.Contains("SF132") || baseModelName.Contains("SF135") || baseModelName.Contains("SF138") || baseModelName.Contains("SF332") ||
                                baseModelName.Contains("SF342") || baseModelName.Contains("SF335") || baseModelName.Contains("SF336") || baseModelName.Contains("SF337") ||
                                baseModelName.Contains("SF346") || baseModelName.Contains("SF438") || baseModelName.Contains("SF448") || baseModelName.Contains("SF538") ||
                                baseModelName.Contains("SF548") || baseModelName.Contains("SF549") ||
                                baseModelName.Contains("SP104") || baseModelName.Contains("SP302") || baseModelName.Contains("SP305") || baseModelName.Contains("SP306") ||
                                baseModelName.Contains("SP307") || baseModelName.Contains("SP508") || baseModelName.Contains("SP509") ||
                                baseModelName.Contains("ST162") || baseModelName.Contains("ST165") || baseModelName.Contains("SW115") || baseModelName.Contains("SW152") ||
                                baseModelName.Contains("SW155") || baseModelName.Contains("SW158") || baseModelName.Contains("SW172") ||
                                baseModelName.Contains("SW174") || baseModelName.Contains("SW175") || baseModelName.Contains("SW314") || baseModelName.Contains("SW316") ||
                                baseModelName.Contains("SW395") || baseModelName.Contains("SW396") || baseModelName.Contains("SW397") || baseModelName.Contains("SW458") ||
                                baseModelName.Contains("SW558") || baseModelName.Contains("SW559") || baseModelName.Contains("SW598"))
                            {
                                // A listed model with the setting OFF sends slowshutter "off".
                                cgiDic[Camera_Setting_Adjust_Cgi].Add("slowshutter", "off");
                            }
                            else
                            {
                                // A camera not in the list sends "1_30" for OFF instead of "off".
                                cgiDic[Camera_Setting_Adjust_Cgi].Add("slowshutter", "1_30");
                            }
                            break;
                    }
                }
                // The guard keeps this Add from throwing if an earlier step, such as a four-stream
                // helper, already created the CamCtrl entry.
                if (!cgiDic.ContainsKey(Camera_Setting_CamCtrl_Cgi))
                {
                    cgiDic.Add(Camera_Setting_CamCtrl_Cgi, new Dictionary<string, string>());
                }
                // B/W自動切換え
                if (camData.SwitchingBlackAndWhiteItem != null)
                {
                    // The black/white value goes through a converter, and an empty or null result
                    // sends nothing.
                    string paramBlackWhite = ConvertCGIParamSwitchingBlackAndWhite(camData.SwitchingBlackAndWhite);
                    if (string.IsNullOrEmpty(paramBlackWhite) == false)
                    {
                        cgiDic[Camera_Setting_CamCtrl_Cgi].Add("black_white", paramBlackWhite);
                    }
                }

                // Super/Wide Dynamic
                if (camData.SuperDynamic_WideDynamic != (int)SuperDynamicWideDynamicType.off && camData.SuperDynamic_WideDynamicItem != null)
                {
                    // The super/wide dynamic value goes into the Adjust CGI, not CamCtrl. It is
                    // sent only when the item exists and the value is not the off member of
                    // SuperDynamicWideDynamicType.
                    cgiDic[Camera_Setting_Adjust_Cgi].Add("sd", camData.SuperDynamic_WideDynamic.ToString());
                }

                // <動き検知>
                cgiDic.Add(Camera_Setting_Vmdarea_Cgi, new Dictionary<string, string>());
                // The Vmdarea entry above is created on every path that reaches here. Area state
                // and coordinates are added only when the VMD alarm item exists.
                if (camData.VmdAlarmItem != null)
                {
                    var baseModelName = camData.BaseModelName;
                    var vmdMModelName = camData.Model;
                    var ulx = 0;
                    var uly = 0;
                    int brx;
                    int bry;
                    // The model groups are tested in order, and the first match sets the area
                    // bounds. ulx is 0 in every group, and only the WVGA group sets a non-zero
                    // uly.
                    if (vmdMModelName.Contains("NP244") || vmdMModelName.Contains("NF282") || vmdMModelName.Contains("NP1000") ||
                        baseModelName.Contains("NP244") || baseModelName.Contains("NF282") || baseModelName.Contains("NP1000"))
                    {
                        // QVGACameraの場合
                        ulx = 0;
                        uly = 0;
                        brx = 319;
                        bry = 239;
                    }
                    else if (vmdMModelName.Contains("NS202") || vmdMModelName.Contains("NW484") || vmdMModelName.Contains("NS202A") ||
                             vmdMModelName.Contains("NS950") || vmdMModelName.Contains("NS960") || vmdMModelName.Contains("NF302") ||
                             vmdMModelName.Contains("NF304") || baseModelName.Contains("NS202") || baseModelName.Contains("NW484") ||
                             baseModelName.Contains("NS202A") || baseModelName.Contains("NS950") || baseModelName.Contains("NS960") ||
                             baseModelName.Contains("NF302") || baseModelName.Contains("NF304"))
                    {
                        // WVGACameraの場合
                        ulx = 0;
                        // For the WVGA group the area runs from (0,48) to (639,438).
                        uly = 48;
                        brx = 639;
                        bry = 438;
                    }
                    else if (vmdMModelName.Contains("SFN480") || vmdMModelName.Contains("SFV481") ||
                             baseModelName.Contains("SFN480") || baseModelName.Contains("SFV481") ||
                             FishEyeCameraManager.Instance.Is5mFisheyeCamera(vmdMModelName) ||
                             FishEyeCameraManager.Instance.Is5mFisheyeCamera(baseModelName) ||
                             FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(vmdMModelName) ||
                             FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(baseModelName) ||
                             FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(vmdMModelName))
                    {
                        //魚眼カメラの場合
                        ulx = 0;
                        // The fisheye group matches on model or base name, but its rec-capability
                        // fisheye test uses the model name only. It sends a square area from (0,0)
                        // to (639,639).
                        uly = 0;
                        brx = 639;
                        bry = 639;
                    }
                    else
                    {
                        // Any camera outside the three groups gets the area from (0,0) to
                        // (639,479).
                        ulx = 0;
                        uly = 0;
                        brx = 639;
                        bry = 479;
                    }
                    // The state is "enable" only when VmdAlarm is 1. Any other value, including 0
                    // or 2, sends "disable".
                    cgiDic[Camera_Setting_Vmdarea_Cgi].Add("area1_state", camData.VmdAlarm == 1 ? "enable" : "disable");
                    // The coordinates are sent only when detection is enabled and IsVMDArea is
                    // false. When IsVMDArea is true, only the state is sent.
                    if (camData.VmdAlarm == 1 && !camData.IsVMDArea) //フラグがあったらCGIを生成しない
                    {
                        cgiDic[Camera_Setting_Vmdarea_Cgi].Add("area1_ulx", ulx.ToString());
                        cgiDic[Camera_Setting_Vmdarea_Cgi].Add("area1_uly", uly.ToString());
                        cgiDic[Camera_Setting_Vmdarea_Cgi].Add("area1_brx", brx.ToString());
                        cgiDic[Camera_Setting_Vmdarea_Cgi].Add("area1_bry", bry.ToString());
                    }

                    // VMDプリセット送信
                    if (
                        // VGA
                        vmdMModelName.Contains("NS202A") || vmdMModelName.Contains("NS95") ||
                        vmdMModelName.Contains("NW96") || vmdMModelName.Contains("SC384") ||
                        vmdMModelName.Contains("SC385") || vmdMModelName.Contains("SC386") ||
                        vmdMModelName.Contains("SC364") || vmdMModelName.Contains("SC382") ||
                        vmdMModelName.Contains("SC387") || vmdMModelName.Contains("SC588") ||
                        vmdMModelName.Contains("SW395") || vmdMModelName.Contains("SW396") ||
                        vmdMModelName.Contains("SW397") ||
                        vmdMModelName.Contains("X6511") || vmdMModelName.Contains("X6531") ||
                        vmdMModelName.Contains("SUD638") ||

                        baseModelName.Contains("NS202A") || baseModelName.Contains("NS95") ||
                        baseModelName.Contains("NW96") || baseModelName.Contains("SC384") ||
                        baseModelName.Contains("SC385") || baseModelName.Contains("SC386") ||
                        baseModelName.Contains("SC364") || baseModelName.Contains("SC382") ||
                        baseModelName.Contains("SC387") || baseModelName.Contains("SC588") ||
                        baseModelName.Contains("SW395") || baseModelName.Contains("SW396") ||
                        baseModelName.Contains("SW397") ||
                        baseModelName.Contains("X6511") || baseModelName.Contains("X6531") ||
                        baseModelName.Contains("SUD638") ||

                        // IR・PTZ,S-CAM
                        IrPtzCameraCommon.IsIrPtzCameraCommon(vmdMModelName) ||
                        IrPtzCameraCommon.IsIrPtzCameraCommon(baseModelName) ||
                        //bHighResoEXモデル(いちいち上記にモデル名を追加しない仕組み)
                        CameraCommon.IsNextPtzCamera(vmdMModelName) ||
                        CameraCommon.IsNextPtzCamera(baseModelName) ||
                        //パンチルトが可能な機種(いちいち2箇所にモデル名を追加しない仕組み)
                        CameraCommon.IsPanTiltEnable(vmdMModelName) ||
                        RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseModelName) && CapabilityInfoCommon.CheckPresetFunction(camData.DeviceInfo?.DispCatalogName, camData.DeviceInfo?.VersionNo))
                    {
                        // In the condition above, && binds tighter than ||. So the last term needs
                        // both a rec-capability base name and CheckPresetFunction to pass, while
                        // every earlier term alone is enough to send preno "0".
                        cgiDic[Camera_Setting_Vmdarea_Cgi].Add("preno", "0");
                    }
                }

                if (camData.VmdSensitivityItem != null)
                {
                    // area_sens is added to the Vmdarea entry whenever its own item exists, even
                    // when there is no VMD alarm item.
                    cgiDic[Camera_Setting_Vmdarea_Cgi].Add("area_sens", camData.VmdSensitivity.ToString());
                }

                // <動き検出送信先>
                if ((camData.VmdAlarmItem != null) && (camData.VmdAlarm == 1))
                {
                    // The notice registration entry exists only when motion detection is enabled
                    // with value 1. Otherwise no RegAddr CGI is sent at all.
                    cgiDic.Add(Camera_Setting_RegAddr_Cgi, new Dictionary<string, string>());
                    var camSearchSlotNum = 0;
                    // The slot search runs only for online cameras. It needs
                    // alarmDestinationIpAddr to be non-null, because Equals is called on it, and
                    // OrgAddrs to hold at least eight entries.
                    if (!camData.IsOffline)
                    {
                        // The first pass reuses the slot that already holds the destination
                        // address. A match at index 3 gives slot 4.
                        for (var i = 0; i < 8; i++)
                        {
                            // 全てのSlotNoのIPアドレスと比較して同じなら、その+1の値をSlotNoとする
                            if (alarmDestinationIpAddr.Equals(camData.OrgAddrs[i]))
                            {
                                camSearchSlotNum = i + 1;
                                break;
                            }
                        }
                        if (camSearchSlotNum == 0)
                        {
                            // The second pass runs only when the first found nothing. It takes the
                            // first null or empty slot.
                            for (var i = 0; i < 8; i++)
                            {
                                // 全てのSlotNoのIPアドレスと比較して同じカメラが存在しなかった時、
                                // 該当スロットNoにカメラが存在しなければ取得したIPアドレスを設定する
                                if (string.IsNullOrEmpty(camData.OrgAddrs[i]))
                                {
                                    camSearchSlotNum = i + 1;
                                    break;
                                }
                            }
                        }
                    }

                    // An offline camera, or one whose eight slots all hold other addresses, ends
                    // up in slot 1.
                    if (camSearchSlotNum == 0)
                    {
                        camSearchSlotNum = 1;
                    }
                    //NOTICEの何番目に登録するか
                    var notice = "notice" + camSearchSlotNum.ToString();//noticeX追加
                    // For example, with no matching address and index 1 as the first empty entry,
                    // the slot is 2 and the keys become notice2_addr and notice2_onoff.
                    cgiDic[Camera_Setting_RegAddr_Cgi].Add(notice + "_addr", alarmDestinationIpAddr);
                    // notice onoff carries VmdAlarm converted to text, which is always "1" inside
                    // this block.
                    cgiDic[Camera_Setting_RegAddr_Cgi].Add(notice + "_onoff", camData.VmdAlarm.ToString());
                }

                // The four-stream block may already have created the SetData entry, so it is added
                // only when missing.
                if (!cgiDic.ContainsKey(Camera_Setting_Setdata_Cgi))
                {
                    cgiDic.Add(Camera_Setting_Setdata_Cgi, new Dictionary<string, string>());
                }

                if (camData.SmartCodingItem != null)
                {
                    // SmartCoding 1 is sent as "4", and every other value is sent as its number.
                    // For example, 0 sends "0" and 2 sends "2".
                    if (camData.SmartCoding == 1)
                    {
                        cgiDic[Camera_Setting_Setdata_Cgi].Add("SMARTCODING", "4");
                    }
                    else
                    {
                        cgiDic[Camera_Setting_Setdata_Cgi].Add("SMARTCODING", camData.SmartCoding.ToString());
                    }
                }

                if (camData.MicSensitivityItem != null)
                {
                    // The microphone sensitivity is sent through the SetData CGI as its number
                    // converted to text.
                    cgiDic[Camera_Setting_Setdata_Cgi].Add("MIC_DYNAMIC_SENSITIVITY", camData.MicSensitivity.ToString());
                }

                // <ChangeLang>
                // OSDの言語
                cgiDic.Add(Camera_Setting_Change_Langtxt_Cgi, new Dictionary<string, string>());
                // The OSD language comes from the registry culture string, compared exactly. For
                // example, "zh-TW" or "en" matches no case and sends "0".
                var language = RegistryAssistant.Instance.Culture; // OSD表示言語
                switch (language)
                {
                    case "ja":// 日本語
                        cgiDic[Camera_Setting_Change_Langtxt_Cgi].Add("changelangtxt", "1");
                        break;
                    case "it": //イタリア語
                        cgiDic[Camera_Setting_Change_Langtxt_Cgi].Add("changelangtxt", "5");
                        break;
                    case "fr":  // フランス語
                        cgiDic[Camera_Setting_Change_Langtxt_Cgi].Add("changelangtxt", "7");
                        break;
                    case "de":  // ドイツ語
                        cgiDic[Camera_Setting_Change_Langtxt_Cgi].Add("changelangtxt", "9");
                        break;
                    case "es":  // スペイン語
                        cgiDic[Camera_Setting_Change_Langtxt_Cgi].Add("changelangtxt", "11");
                        break;
                    case "zh-CN": // 中国語(簡体字)
                        cgiDic[Camera_Setting_Change_Langtxt_Cgi].Add("changelangtxt", "12");
                        break;
                    case "ru": // ロシア語
                        cgiDic[Camera_Setting_Change_Langtxt_Cgi].Add("changelangtxt", "13");
                        break;
                    default:
                        // Any culture not listed above, including an empty string, sends
                        // changelangtxt "0".
                        cgiDic[Camera_Setting_Change_Langtxt_Cgi].Add("changelangtxt", "0");
                        break;
                }

            }
            catch (Exception ex)
            {
                // The exception text is logged at INFO level, the same level as the normal
                // progress messages.
                APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "ex=" + ex.ToString());

                // A fresh empty map replaces the partly built one, so callers never see an
                // incomplete set of CGIs.
                cgiDic = new Dictionary<string, Dictionary<string, string>>();

                return cgiDic;
            }

            // On success every entry created above is returned, including ones left empty such as
            // Change_H264_Mpeg or Vmdarea when nothing was added to them.
            return cgiDic;
        }
    }
}
