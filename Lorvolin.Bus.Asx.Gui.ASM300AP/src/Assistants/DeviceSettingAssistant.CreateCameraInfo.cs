/*
 * Fills a camera's advanced-settings view model, passed by ref and written throughout, from its
 * catalog name, firmware version, a dictionary of values read from the device, and recorder
 * parameters. It may first correct the display catalog name, by stripping a prefix or by asking
 * the camera over HTTP. It then derives capability flags from name substrings and capability
 * helpers, and loads a settings table, with an empty one substituted when none is found. The flags
 * and table go to GetAdvancedCameraSetting before any dictionary value is applied, so device
 * values overwrite what that call leaves. Recorder resolution, the stream 2 to 4 lists, smart
 * coding and name-suffix image modes are applied last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using static Lorvolin.Bus.Asx.FW.APLogLib.APLog;
using DeviceEditorDataModel = Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants {
    /// <summary>
    /// 基本設定の設定を支援クラス
    /// </summary>
    public static partial class DeviceSettingAssistant {
        //************************************************************
        // 全Assistant共通
        //************************************************************
        private static void CreateCameraInfo(
            ref Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingViewModel viewModel,
            Dictionary<string, string> dic,
            string catalogName, string _dispCatalogName, string version, string recVersion,
            int modelID, int recResolution, int smartCoding
        ) {
            // Logs the display name as it arrived, before any correction, so the log shows what
            // the caller passed.
            APLog.PrintEx("ASM300", LogLevel.INF, "Start : " + _dispCatalogName);
            // dispCatalogName is the name that every later capability test and name lookup reads.
            // It starts as the caller's display name, and only the model-ID block below can
            // replace it. Because that replacement happens first, a corrected name changes the
            // outcome of all the flag checks that follow.
            string dispCatalogName = _dispCatalogName;

            // The eight flags are declared without values. Each one is set to false in its own
            // block and switched to true only when that block's condition matches, so their order
            // of evaluation matters only where a later check reads an earlier flag, as the
            // four-stream check does with isFishEye.
            bool isFishEye, isCropping, isMultiSensor, isFourStream;
            bool isPanTiltFlip, isMic, isQuoridor, isNonAdvancedVariableBitRate;
            
            //表示用型番の補正
            if ((modelID == 20011) || (modelID == 20012) || (modelID == 20013) || (modelID == 20014) ||
                (modelID == 20015) || (modelID == 20016) || (modelID == 20017) || (modelID == 20018) || (modelID == 20022) || 
                (modelID == 20019) || (modelID == 20020) || (modelID == 20021)
            ) {
                // The pattern has two alternatives, both anchored to the start: any two characters
                // followed by a hyphen, or one leading asterisk. Regex.Replace removes at most
                // that one leading match. For example, "AB-X100" becomes "X100" and "*X100"
                // becomes "X100". "*AB-X100" becomes "AB-X100", because the replacement is not
                // applied a second time.
                string _strPrefix_Old_I_PRO =  "^..-|^\\*" ;
                
                // The prefix is stripped only when both conditions hold: IsRegistrableCamera
                // accepts the name, and IsI_PRO_Old rejects it. In every other case the name
                // passes through unchanged, which the else branch spells out by assigning the
                // original value again.
                if (DeviceSettingCommon.IsRegistrableCamera(_dispCatalogName) && !DeviceSettingCommon.IsI_PRO_Old(_dispCatalogName)) {
                    // カメラが支援対象のカメラであれば、型番の先頭2文字を取り除く。
                    // ただし、I-PROカメラ旧で取得されるAPPIDの型番の場合はスキップ
                    dispCatalogName = Regex.Replace(_dispCatalogName, _strPrefix_Old_I_PRO, "");
                }
                else {
                    // スキップの場合は、型番そのまま
                    dispCatalogName = _dispCatalogName;
                }

                // ASM-4602
                // ・Uカメラ かつ Uレコ非対応の場合
                //　 レコVがUcamの場合にもAcamに表示変更してるみたい
                if (dispCatalogName.StartsWith("U")
                    &&
                    !RecCapabilityInfoManager.Instance.IsRecCapabilityName(viewModel.BaseModelName)
                ) {
                    // Only the remote lookup inside this try can change dispCatalogName again. Any
                    // exception thrown while parsing the version, reading system settings,
                    // building the connection, sending the request or reading the reply is
                    // swallowed here. The name then keeps the value it had after prefix stripping,
                    // and the method carries on with that name.
                    try {
                        // compVersion stays 0 when the parse fails. In that case the inner test
                        // never runs, so the rename is skipped even for the model IDs listed in
                        // that test, because those IDs are checked only inside the
                        // successful-parse branch.
                        double compVersion = 0;
                        // The adjusted recorder version string is parsed with the invariant
                        // culture, so a value such as "4.50" reads the same on every OS locale.
                        // The result is compared against the double that RecVersionToDouble gives
                        // for Version_4_50. A parsed value at or above it, or one of the listed
                        // model IDs, lets the camera query run.
                        if (double.TryParse(EquipmentManager.AdjustVersion(recVersion), System.Globalization.NumberStyles.Any,
                                System.Globalization.CultureInfo.InvariantCulture, out compVersion)
                        ) {
                            // ・本機のバージョンが4.50以上
                            // または
                            // ・対象の機種ID
                            // 　の場合は、名称表記をUcameraからAcameraに変更する
                            if (compVersion >= DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Version_4_50) ||
                                modelID == 20015 || modelID == 20016 ||
                                modelID == 20017 || modelID == 20018 || 
                                    modelID == 20022 || modelID == 20019 || modelID == 20020 || 
                                    modelID == 20021
                            ) {
                                // プロキシ設定取得
                                Logic.DataModel.OperationDataModel.SystemSettingModel systemSetting =
                                    new Logic.DataModel.OperationDataModel.SystemSettingModel();
                                // The system setting model is filled through the remote object
                                // wrapper. Its HTTP proxy address and port are then handed to the
                                // connection built below, so the camera query uses the configured
                                // proxy values instead of connecting with none.
                                Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting);
                                // The proxy address is passed as read. This method does not check
                                // it for null or empty before using it.
                                string proxyAddress = systemSetting.HttpProxyAddress;
                                // The proxy port number is passed straight to the connection
                                // constructor without a range check here.
                                int proxyPort = systemSetting.HttpProxyPortNo;

                                // The connection is built from the device's IP address and HTTP
                                // port, the proxy settings, the camera login ID and its password
                                // run through SecureStringConverter.Encode, SSL enabled only when
                                // Ssl equals 1, and the device's authentication value. The two
                                // remaining boolean arguments are always false.
                                FW.CgiLib.HttpConnection sendCgi = new FW.CgiLib.HttpConnection(viewModel.DeviceInfo.IPAddress, viewModel.DeviceInfo.HttpPortNo,
                                    proxyAddress, proxyPort, false, viewModel.DeviceInfo.CameraLogId,
                                    FW.Common.SecureStringConverter.Encode(viewModel.DeviceInfo.CameraLogPass),
                                    viewModel.DeviceInfo.Ssl == 1, viewModel.DeviceInfo.Authentication, false
                                );

                                // CGIの送信
                                var dataGetCamInfoCgi = Lorvolin.Bus.Asx.Logic.Equipments.Common.GetInfoCgiSender.Instance.SendGetInfoCgi(
                                    sendCgi, EquipmentHardwareType.Camera, 0
                                );

                                // 動的に名称を変更
                                if (dataGetCamInfoCgi != null && dataGetCamInfoCgi.Item != null && dataGetCamInfoCgi.Item.DispCatalogName.EndsWith("A")) {
                                    // The name reported by the camera replaces the local one only
                                    // when the reply, its Item, and a display name ending in "A"
                                    // are all present. A reply with a null DispCatalogName throws
                                    // on EndsWith, and the catch above absorbs that, so the
                                    // earlier name is kept.
                                    dispCatalogName = dataGetCamInfoCgi.Item.DispCatalogName;
                                }
                            }
                        }
                    }
                    catch (System.Exception) {
                        // 本体疎通失敗の場合は何もせず続ける
                    }
                }

            }

            // 視野角を設定
            isFishEye = false;
            // isFishEye becomes true when any one of these tests matches. The tests are: the
            // capability check for either the corrected display name or the base model name at
            // this version; a case-sensitive substring match of either name against the listed
            // codes; or one of the fisheye manager's checks. The offline-name check looks only at
            // the display name.
            if (CapabilityInfoCommon.CheckFishEyeFunction(dispCatalogName, version)
                || CapabilityInfoCommon.CheckFishEyeFunction(viewModel.BaseModelName, version)

                // 視野角非対応だがASM300では視野角を考慮したい場合のみを考慮します
                || dispCatalogName.Contains("SFN480")   // ASM-3793 WV-SFN480
                || dispCatalogName.Contains("SFV481")   // ASM-3793 WV-SFV481
                || dispCatalogName.Contains("SF438")    // ASM-3793 WV-SF438
                || dispCatalogName.Contains("SF448")    // ASM-3793 WV-SF448
                || dispCatalogName.Contains("SW458")    // ASM-3793 WV-SW458

                || viewModel.BaseModelName.Contains("SFN480")   // ASM-3793 WV-SFN480
                || viewModel.BaseModelName.Contains("SFV481")   // ASM-3793 WV-SFV481
                || viewModel.BaseModelName.Contains("SF438")    // ASM-3793 WV-SF438
                || viewModel.BaseModelName.Contains("SF448")    // ASM-3793 WV-SF448
                || viewModel.BaseModelName.Contains("SW458")    // ASM-3793 WV-SW458

                || FishEyeCameraManager.Instance.Is5mFisheyeCamera(dispCatalogName) || FishEyeCameraManager.Instance.Is5mFisheyeCamera(viewModel.BaseModelName)
                || FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(dispCatalogName) || FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(viewModel.BaseModelName)
                || FishEyeCameraManager.Instance.IsOfflineFishEyeName(dispCatalogName)  // ASM-11307
                ) {
                // Logged only when the fisheye condition matched, so the log shows which flags a
                // device received.
                APLog.PrintEx("ASM300", LogLevel.INF, "isFishEye");
                // This value is read again in the four-stream check below, and later it gates the
                // FISHEYE_IMAGEMODE parsing and the name-suffix image mode block near the end.
                isFishEye = true;
            }//if

            //電子ズーム対応実装
            //電子ズーム対応カメラかどうかチェックする
            isCropping = false;
            // isCropping uses the same pattern: a versioned capability check on either name, plus
            // substring matches on the listed codes. The flag later decides whether IMAGESELECT is
            // read as a crop/normal switch.
            if (CapabilityInfoCommon.CheckCroppingModeFunction(dispCatalogName, version)
                || CapabilityInfoCommon.CheckCroppingModeFunction(viewModel.BaseModelName, version)

                // 電子ズーム非対応だがASM300では電子ズームを考慮したい場合のみを考慮します
                || dispCatalogName.Contains("SFV781")
                || dispCatalogName.Contains("SPV781")   // ASM-2537
                || dispCatalogName.Contains("V1170") // ASM-10967

                || viewModel.BaseModelName.Contains("SFV781")
                || viewModel.BaseModelName.Contains("SPV781")   // ASM-2537
                || viewModel.BaseModelName.Contains("V1170") // ASM-10967
                ) {
                // Logged only when one of the cropping tests matched.
                APLog.PrintEx("ASM300", LogLevel.INF, "isCropping");
                // When isCropping is true and the device reports IMAGESELECT, the cropping branch
                // below takes that key before the multi-sensor branch can see it.
                isCropping = true;
            }//if

            //マルチセンサー対応
            isMultiSensor = false;
            // Multi-sensor detection checks both names, but the millimetre-wave radar check is
            // applied to the display name only. A radar display name therefore sets isMultiSensor
            // even when the base model name is not a multi-sensor camera.
            if (MultiSensorCameraCommon.IsMultiSensorCamera(dispCatalogName) || MultiSensorCameraCommon.IsMultiSensorCamera(viewModel.BaseModelName) ||
                RadarCommon.IsMillimeterWaveRadar(dispCatalogName)) {
                // Logged only when the multi-sensor or radar test matched.
                APLog.PrintEx("ASM300", LogLevel.INF, "isMultiSensor");
                // This flag enables the IMAGESELECT quad/stitch mapping below and the final "-1"
                // to "-4" suffix block near the end of the method.
                isMultiSensor = true;
            }//if

            //4映像対応カメラかどうかチェックする
            isFourStream = false;
            // Four-stream is set by the capability check on either name, or by the device
            // dictionary holding any stream-3 or stream-4 key. The dictionary test counts keys,
            // not values, so a key present with value "0" still qualifies. The test is skipped
            // entirely when dic is null or isFishEye was already set above.
            if (CapabilityInfoCommon.Check4StreamFunction(dispCatalogName, version)
                || CapabilityInfoCommon.Check4StreamFunction(viewModel.BaseModelName, version)
                // dicに(H264_3/MPEG_3/H264_4/MPEG_4)が含まれている場合が4映像カメラが設定されている。
                || ((dic != null) && (isFishEye == false) && (dic.ContainsKey("H264_3") || dic.ContainsKey("MPEG_3") || dic.ContainsKey("H264_4") || dic.ContainsKey("MPEG_4")))
            )
            {
                // Logged only when one of the four-stream tests matched.
                APLog.PrintEx("ASM300", LogLevel.INF, "isFourStream");
                // isFourStream is passed to GetAdvancedCameraSetting. The stream 3 and 4 parsing
                // further down does not depend on it.
                isFourStream = true;
            }//if
            // The maximum stream count later gates which resolution lists are built: 2 or more
            // builds stream 2, 3 or more adds stream 3, and 4 or more adds stream 4. For example,
            // a count of 3 builds the lists for streams 2 and 3 but not for stream 4.
            int maxStreamCount = CameraInfoCommon.GetMaxStreamCount(catalogName, dispCatalogName, viewModel.BaseModelName,version);
            // The count logged here can still be replaced by the rec-capability override just
            // below, so this line may differ from the value used later.
            APLog.PrintEx("ASM300", LogLevel.INF, "maxStreamCount=" + Convert.ToString( maxStreamCount));
            // fourStreamMode is a string derived from the search model name, the device dictionary
            // and the view model's current and default modes. When the search model name has no
            // rec-capability entry but the base model name has one, CheckMaxStreamNumber uses this
            // mode to overwrite maxStreamCount by ref. The same mode string is then passed on to
            // GetAdvancedCameraSetting and to each stream resolution-list builder.
            string fourStreamMode = GetSetDataImageMode(viewModel.SearchModelName, dic,
                viewModel.FourStreamMode, viewModel.FourStreamModeDefault);

            // ASM-4700
            if (!RecCapabilityInfoManager.Instance.IsRecCapabilityName(viewModel.SearchModelName) && RecCapabilityInfoManager.Instance.IsRecCapabilityName(viewModel.BaseModelName)) {
                // カメラの4枠使用量をRecCapabilityNameから取得してmaxStreamCountに上書き
                CapabilityInfoCommon.CheckMaxStreamNumber(dispCatalogName, fourStreamMode, ref maxStreamCount);
            }//if

            //upside_down
            isPanTiltFlip = false;
            // isPanTiltFlip is a pure name test: a case-sensitive substring match of the display
            // or base model name against the listed codes. No capability helper is consulted. The
            // flag is only passed on to GetAdvancedCameraSetting.
            if (dispCatalogName.Contains("SW374")   // ASM-3294 WV-SW374
                || dispCatalogName.Contains("SC364")    // ASM-3533 WV-SC364
                || dispCatalogName.Contains("SC384")    // ASM-3533 WV-SC384
                || dispCatalogName.Contains("SC382")    // ASM-3533 WV-SC382
                || dispCatalogName.Contains("SC385")    // ASM-5008 WV-SC385
                || viewModel.BaseModelName.Contains("SW374")    // ASM-3294 WV-SW374
                || viewModel.BaseModelName.Contains("SC364") // ASM-3533 WV-SC364
                || viewModel.BaseModelName.Contains("SC384") // ASM-3533 WV-SC384
                || viewModel.BaseModelName.Contains("SC382") // ASM-3533 WV-SC382
                || viewModel.BaseModelName.Contains("SC385") // ASM-5008 WV-SC385
                ) {
                // Logged only when one of the pan-tilt-flip names matched.
                APLog.PrintEx("ASM300", LogLevel.INF, "isPanTiltFlip");
                // Besides being passed to GetAdvancedCameraSetting, nothing else in this method
                // reads this flag.
                isPanTiltFlip = true;
            }//if

            //ASM-461　SMR10の画面表示はマイク感度を対応してください。
            isMic = false;
            // isMic is a substring test on either name. Besides being passed on, a true value
            // skips the whole bitrate and resolution section after the dictionary parsing,
            // including the recorder resolution and the stream 2 to 4 lists.
            if (dispCatalogName.Contains("SMR10")
                || viewModel.BaseModelName.Contains("SMR10")
            ) {
                // Logged only when the microphone name test matched.
                APLog.PrintEx("ASM300", LogLevel.INF, "isMic");
                // Once set, isMic keeps the later resolution block from running for this device.
                isMic = true;
            }

            //Quoridor
            isQuoridor = false;
            // isQuoridor matches the listed codes on either name, the fixed 5M, compact dome and
            // 4K standard family helpers on either name, or CheckRotation on the display name at
            // this version. Only when it is true is IMAGE_ROTATION turned into a rotation item
            // list further down.
            if (dispCatalogName.Contains("S1110")    // ASM-3745 WV-S1110
                || dispCatalogName.Contains("S1111")    // ASM-3745 WV-S1111
                || dispCatalogName.Contains("S1112")
                || dispCatalogName.Contains("S1112(R48)")
                || dispCatalogName.Contains("S1130")
                || dispCatalogName.Contains("S1131")
                || dispCatalogName.Contains("S1132")
                || dispCatalogName.Contains("S1132(R48)")
                || dispCatalogName.Contains("S1412")
                || dispCatalogName.Contains("S1412(R48)")
                || dispCatalogName.Contains("S1432")
                || dispCatalogName.Contains("S1432(R48)")
                || dispCatalogName.Contains("S1510")    // ASM-5181 WV-S1510
                || dispCatalogName.Contains("S1511")   // ASM-2535 WV-S1511
                || dispCatalogName.Contains("S1531")    // ASM-2535 WV-S1531
                || dispCatalogName.Contains("S2110")    // ASM-6033 WV-S2110
                || dispCatalogName.Contains("S2111")    // ASM-3747 WV-S2111
                || dispCatalogName.Contains("S2112")
                || dispCatalogName.Contains("S2112(R48)")
                || dispCatalogName.Contains("S2130")
                || dispCatalogName.Contains("S2131")
                || dispCatalogName.Contains("S2132")
                || dispCatalogName.Contains("S2132(R48)")
                || dispCatalogName.Contains("S2211")    // ASM-3747 WV-S2211
                || dispCatalogName.Contains("S2231")    // ASM-3747 WV-S2231
                || dispCatalogName.Contains("S2511")    // ASM-3747 WV-S2511
                || dispCatalogName.Contains("S2512")
                || dispCatalogName.Contains("S2512(R48)")
                || dispCatalogName.Contains("S2531")
                || dispCatalogName.Contains("S2532")
                || dispCatalogName.Contains("S2532(R48)")
                || dispCatalogName.Contains("V1330LK")   // ASM-5681  WV-V1330LK
                || dispCatalogName.Contains("V1330L1")   // ASM-5681  WV-V1330L1
                || dispCatalogName.Contains("V2530LK")   // ASM-5681  WV-V2530LK
                || dispCatalogName.Contains("V2530L1")   // ASM-5681  WV-V2530L1
                || dispCatalogName.Contains("V1170")     // ASM-10967 WV-V1170
                || dispCatalogName.Contains("V6430L")    // ASM-11307 OffLineCamera
                || viewModel.BaseModelName.Contains("S1110")    // ASM-3745 WV-S1110
                || viewModel.BaseModelName.Contains("S1111")    // ASM-3745 WV-S1111
                || viewModel.BaseModelName.Contains("S1112")
                || viewModel.BaseModelName.Contains("S1112(R48)")
                || viewModel.BaseModelName.Contains("S1130")
                || viewModel.BaseModelName.Contains("S1131")
                || viewModel.BaseModelName.Contains("S1132")
                || viewModel.BaseModelName.Contains("S1132(R48)")
                || viewModel.BaseModelName.Contains("S1412")
                || viewModel.BaseModelName.Contains("S1412(R48)")
                || viewModel.BaseModelName.Contains("S1432")
                || viewModel.BaseModelName.Contains("S1432(R48)")
                || viewModel.BaseModelName.Contains("S1510")    // ASM-5181 WV-S1510
                || viewModel.BaseModelName.Contains("S1511")   // ASM-2535 WV-S1511
                || viewModel.BaseModelName.Contains("S1531")    // ASM-2535 WV-S1531
                || viewModel.BaseModelName.Contains("S2110")    // ASM-6033 WV-S2110
                || viewModel.BaseModelName.Contains("S2111")    // ASM-3747 WV-S2111
                || viewModel.BaseModelName.Contains("S2112")
                || viewModel.BaseModelName.Contains("S2112(R48)")
                || viewModel.BaseModelName.Contains("S2130")
                || viewModel.BaseModelName.Contains("S2131")
                || viewModel.BaseModelName.Contains("S2132")
                || viewModel.BaseModelName.Contains("S2132(R48)")
                || viewModel.BaseModelName.Contains("S2211")    // ASM-3747 WV-S2211
                || viewModel.BaseModelName.Contains("S2231")    // ASM-3747 WV-S2231
                || viewModel.BaseModelName.Contains("S2511")    // ASM-3747 WV-S2511
                || viewModel.BaseModelName.Contains("S2512")
                || viewModel.BaseModelName.Contains("S2512(R48)")
                || viewModel.BaseModelName.Contains("S2531")
                || viewModel.BaseModelName.Contains("S2532")
                || viewModel.BaseModelName.Contains("S2532(R48)")
                || viewModel.BaseModelName.Contains("V1330LK")   // ASM-5681  WV-V1330LK
                || viewModel.BaseModelName.Contains("V1330L1")   // ASM-5681  WV-V1330L1
                || viewModel.BaseModelName.Contains("V2530LK")   // ASM-5681  WV-V2530LK
                || viewModel.BaseModelName.Contains("V2530L1")   // ASM-5681  WV-V2530L1
                || viewModel.BaseModelName.Contains("V1170")     // ASM-10967 WV-V1170
                || viewModel.BaseModelName.Contains("V6430L")    // ASM-11307 OffLineCamera
                || Fixed5MCameraCommon.isFixed5MCamera(dispCatalogName) || Fixed5MCameraCommon.isFixed5MCamera(viewModel.BaseModelName)
                || CompactDomeCameraCommon.IsCompactDomeCamera(dispCatalogName) || CompactDomeCameraCommon.IsCompactDomeCamera(viewModel.BaseModelName)
                || Camera4kStdCommon.IsCamera4kStdCommon(dispCatalogName) || Camera4kStdCommon.IsCamera4kStdCommon(viewModel.BaseModelName)
                || CapabilityInfoCommon.CheckRotation(dispCatalogName, version)
                ) {
                // Logged only when one of the rotation-capable tests matched.
                APLog.PrintEx("ASM300", LogLevel.INF, "isQuoridor");
                // Passed to GetAdvancedCameraSetting, and read again before the IMAGE_ROTATION
                // handling.
                isQuoridor = true;
            }//if

            //変化量可変型ビットレート非対応
            isNonAdvancedVariableBitRate = false;
            // This first bitrate flag matches the listed codes, the IR PTZ helper, the next-PT
            // helper, and the multi-PTZ short-name lookup, which counts as a match when it returns
            // 0 or more. It is not the flag handed to GetAdvancedCameraSetting. Later it is read
            // only to clear InstallationMethodItem when the device sends no UPSIDEDOWN key.
            if (dispCatalogName.Contains("X6511")    // ASM-2954  WV-X6511
                || dispCatalogName.Contains("X6531")    // ASM-2954  WV-X6531
                || dispCatalogName.Contains("X25580")   // ASM-8475  WV-X25580
                                                        // ASM-11525  X67xx Camera Series ComboBox 4 new Cat Number

                || dispCatalogName.Contains("X67300")    // ASM-11525  WV-X67300
                || dispCatalogName.Contains("X67301")    // ASM-11525  WV-X67301
                || dispCatalogName.Contains("X67310")    // ASM-11525  WV-X67310
                || dispCatalogName.Contains("X67311")    // ASM-11525  WV-X67311

                || dispCatalogName.Contains("X67700")    // ASM-11525  WV-X67700
                || dispCatalogName.Contains("X67701")    // ASM-11525  WV-X67701
                || dispCatalogName.Contains("X67710")    // ASM-11525  WV-X67710
                || dispCatalogName.Contains("X67711")    // ASM-11525  WV-X67711

                || viewModel.BaseModelName.Contains("X6511")    // ASM-2954  WV-X6511
                || viewModel.BaseModelName.Contains("X6531")    // ASM-2954  WV-X6531
                || viewModel.BaseModelName.Contains("X25580")   // ASM-8475  WV-X25580
                                                                // ASM-11525  X67xx Camera Series ComboBox 4 new Cat Number
                || viewModel.BaseModelName.Contains("X67300")    // ASM-11525  WV-X67300
                || viewModel.BaseModelName.Contains("X67301")    // ASM-11525  WV-X67301
                || viewModel.BaseModelName.Contains("X67310")    // ASM-11525  WV-X67310
                || viewModel.BaseModelName.Contains("X67311")    // ASM-11525  WV-X67311

                || viewModel.BaseModelName.Contains("X67700")    // ASM-11525  WV-X67700
                || viewModel.BaseModelName.Contains("X67701")    // ASM-11525  WV-X67701
                || viewModel.BaseModelName.Contains("X67710")    // ASM-11525  WV-X67710
                || viewModel.BaseModelName.Contains("X67711")    // ASM-11525  WV-X67711

                || IrPtzCameraCommon.IsIrPtzCameraCommon(dispCatalogName) || IrPtzCameraCommon.IsIrPtzCameraCommon(viewModel.BaseModelName) // i-proカメラは必ず対象外にする
                || CameraCommon.IsNextPtCamera(dispCatalogName) || CameraCommon.IsNextPtCamera(viewModel?.BaseModelName) || MultiSensorCameraCommon.IsMultiPtzCameraShortName(dispCatalogName) >= 0 || MultiSensorCameraCommon.IsMultiPtzCameraShortName(viewModel.BaseModelName) >= 0  // ASM-5110　　ASM300：「変化量可変型ビットレート」表示　を継承する
            ) {
                // Logged with the tag "isX" when this first bitrate condition matched.
                APLog.PrintEx("ASM300", LogLevel.INF, "isX");
                // Only the UPSIDEDOWN else-branch further down reads this value.
                isNonAdvancedVariableBitRate = true;
            }//if

            // The converted short name of the display name is used only in the one exact Equals
            // comparison in the condition below. The other entries in that condition use Contains,
            // so they also match longer names that include the code.
            string _searchModelName = CameraNameConverter.ConvertShortName(dispCatalogName);
            // Same short-name conversion for the base model name, used only in its one exact
            // Equals comparison below.
            string _baseModelName = CameraNameConverter.ConvertShortName(viewModel.BaseModelName);
            // This second bitrate flag is the one passed to GetAdvancedCameraSetting. It is true
            // for the listed codes on either name, for several camera family helpers, for a radar
            // display name, or whenever CheckAdvancedVariableBitrate returns false. Any camera the
            // capability check does not confirm therefore ends up flagged.
            bool isNonAdvancedVariableBitRate2 = false;
            if (
             dispCatalogName.Contains("S1130") ||
             dispCatalogName.Contains("S1110V") ||
             dispCatalogName.Contains("S1130V") ||
             dispCatalogName.Contains("S1111") ||
             dispCatalogName.Contains("S1131") ||
             dispCatalogName.Contains("S1112") ||
             dispCatalogName.Contains("S1132") ||
             dispCatalogName.Contains("S1112(R48)") ||
             dispCatalogName.Contains("S1132(R48)") ||
             dispCatalogName.Contains("S1412") ||
             dispCatalogName.Contains("S1432") ||
             dispCatalogName.Contains("S1412L") ||
             dispCatalogName.Contains("S1432L") ||
             dispCatalogName.Contains("S1412(R48)") ||
             dispCatalogName.Contains("S1432(R48)") ||
             dispCatalogName.Contains("S1511") ||
             dispCatalogName.Contains("S1531") ||
             dispCatalogName.Contains("S1511L") ||
             dispCatalogName.Contains("S1531L") ||
             dispCatalogName.Contains("S1511LN") ||
             dispCatalogName.Contains("S1531LN") ||
             dispCatalogName.Contains("S2110") ||
             dispCatalogName.Contains("S1531LTN") ||
             dispCatalogName.Contains("S2111") ||
             dispCatalogName.Contains("S2130") ||
             dispCatalogName.Contains("S2111L") ||
             dispCatalogName.Contains("S2131") ||
             dispCatalogName.Contains("S2112") ||
             dispCatalogName.Contains("S2131L") ||
             dispCatalogName.Contains("S2112(R48)") ||
             dispCatalogName.Contains("S2132") ||
             dispCatalogName.Contains("S2211") ||
             dispCatalogName.Contains("S2132(R48)") ||
             dispCatalogName.Contains("S2211L") ||
             dispCatalogName.Contains("S2231") ||
             dispCatalogName.Contains("S2511") ||
             dispCatalogName.Contains("S2231L") ||
             dispCatalogName.Contains("S2511L") ||
             dispCatalogName.Contains("S2531") ||
             dispCatalogName.Contains("S2511LN") ||
             dispCatalogName.Contains("S2531L") ||
             dispCatalogName.Contains("S2512") ||
             dispCatalogName.Contains("S2531LN") ||
             dispCatalogName.Contains("S2512L") ||
             dispCatalogName.Contains("S2531LTN") ||
             dispCatalogName.Contains("S2512(R48)") ||
             dispCatalogName.Contains("S2532") ||
             dispCatalogName.Contains("S1510") ||
             dispCatalogName.Contains("S2532L") ||
             dispCatalogName.Contains("S2510") ||
             dispCatalogName.Contains("S2532(R48)") ||
             dispCatalogName.Contains("X6531") ||
             dispCatalogName.Contains("S1110") ||
             dispCatalogName.Contains("X6511") ||
             dispCatalogName.Contains("S6110") ||
             dispCatalogName.Contains("S6111") ||
             _searchModelName.Equals("S6130") ||
             dispCatalogName.Contains("S6131") ||
             dispCatalogName.Contains("S6530") ||

             viewModel.BaseModelName.Contains("S1130") ||
             viewModel.BaseModelName.Contains("S1110V") ||
             viewModel.BaseModelName.Contains("S1130V") ||
             viewModel.BaseModelName.Contains("S1111") ||
             viewModel.BaseModelName.Contains("S1131") ||
             viewModel.BaseModelName.Contains("S1112") ||
             viewModel.BaseModelName.Contains("S1132") ||
             viewModel.BaseModelName.Contains("S1112(R48)") ||
             viewModel.BaseModelName.Contains("S1132(R48)") ||
             viewModel.BaseModelName.Contains("S1412") ||
             viewModel.BaseModelName.Contains("S1432") ||
             viewModel.BaseModelName.Contains("S1412L") ||
             viewModel.BaseModelName.Contains("S1432L") ||
             viewModel.BaseModelName.Contains("S1412(R48)") ||
             viewModel.BaseModelName.Contains("S1432(R48)") ||
             viewModel.BaseModelName.Contains("S1511") ||
             viewModel.BaseModelName.Contains("S1531") ||
             viewModel.BaseModelName.Contains("S1511L") ||
             viewModel.BaseModelName.Contains("S1531L") ||
             viewModel.BaseModelName.Contains("S1511LN") ||
             viewModel.BaseModelName.Contains("S1531LN") ||
             viewModel.BaseModelName.Contains("S2110") ||
             viewModel.BaseModelName.Contains("S1531LTN") ||
             viewModel.BaseModelName.Contains("S2111") ||
             viewModel.BaseModelName.Contains("S2130") ||
             viewModel.BaseModelName.Contains("S2111L") ||
             viewModel.BaseModelName.Contains("S2131") ||
             viewModel.BaseModelName.Contains("S2112") ||
             viewModel.BaseModelName.Contains("S2131L") ||
             viewModel.BaseModelName.Contains("S2112(R48)") ||
             viewModel.BaseModelName.Contains("S2132") ||
             viewModel.BaseModelName.Contains("S2211") ||
             viewModel.BaseModelName.Contains("S2132(R48)") ||
             viewModel.BaseModelName.Contains("S2211L") ||
             viewModel.BaseModelName.Contains("S2231") ||
             viewModel.BaseModelName.Contains("S2511") ||
             viewModel.BaseModelName.Contains("S2231L") ||
             viewModel.BaseModelName.Contains("S2511L") ||
             viewModel.BaseModelName.Contains("S2531") ||
             viewModel.BaseModelName.Contains("S2511LN") ||
             viewModel.BaseModelName.Contains("S2531L") ||
             viewModel.BaseModelName.Contains("S2512") ||
             viewModel.BaseModelName.Contains("S2531LN") ||
             viewModel.BaseModelName.Contains("S2512L") ||
             viewModel.BaseModelName.Contains("S2531LTN") ||
             viewModel.BaseModelName.Contains("S2512(R48)") ||
             viewModel.BaseModelName.Contains("S2532") ||
             viewModel.BaseModelName.Contains("S1510") ||
             viewModel.BaseModelName.Contains("S2532L") ||
             viewModel.BaseModelName.Contains("S2510") ||
             viewModel.BaseModelName.Contains("S2532(R48)") ||
             viewModel.BaseModelName.Contains("X6531") ||
             viewModel.BaseModelName.Contains("S1110") ||
             viewModel.BaseModelName.Contains("X6511") ||
             viewModel.BaseModelName.Contains("S6110") ||
             viewModel.BaseModelName.Contains("S6111") ||
             _baseModelName.Equals("S6130") ||
             viewModel.BaseModelName.Contains("S6131") ||
             viewModel.BaseModelName.Contains("S6530") ||

                FishEyeCameraManager.Instance.Is5mFisheyeCamera(dispCatalogName) || FishEyeCameraManager.Instance.Is5mFisheyeCamera(viewModel.BaseModelName) ||
                FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(dispCatalogName) || FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(viewModel.BaseModelName) 
                || Fixed5MCameraCommon.isFixed5MCamera(dispCatalogName) || Fixed5MCameraCommon.isFixed5MCamera(viewModel.BaseModelName)
                || MultiSensorCameraCommon.IsMultiSensorCamera(dispCatalogName) || MultiSensorCameraCommon.IsMultiSensorCamera(viewModel.BaseModelName)
                || RadarCommon.IsMillimeterWaveRadar(dispCatalogName)
                || CompactDomeCameraCommon.IsCompactDomeCamera(dispCatalogName) || CompactDomeCameraCommon.IsCompactDomeCamera(viewModel.BaseModelName)
                || Camera4kStdCommon.IsCamera4kStdCommon(dispCatalogName) || Camera4kStdCommon.IsCamera4kStdCommon(viewModel.BaseModelName)
                || IrPtzCameraCommon.IsIrPtzCameraCommon(dispCatalogName) || IrPtzCameraCommon.IsIrPtzCameraCommon(viewModel.BaseModelName) // i-proカメラは47F以上でも必ずONにする
                || !CapabilityInfoCommon.CheckAdvancedVariableBitrate(dispCatalogName, version)
            )
            {
                // Logged when the second bitrate condition matched, including the case where the
                // capability check simply did not confirm support.
                APLog.PrintEx("ASM300", LogLevel.INF, "isNonAdvancedVariableBitRate");
                // This value goes to GetAdvancedCameraSetting as its non-advanced variable bitrate
                // argument.
                isNonAdvancedVariableBitRate2 = true;
            }//if

            // isMDA feeds GetAdvancedCameraSetting only.
            bool isMDA;
                // Explicitly false before the test below, so a device that neither is offline nor
                // passes the motion-sensing check ends up false.
                isMDA= false;
            // An offline device counts as supporting motion-sensing alarm without any capability
            // lookup. Otherwise CheckMotionSensingAlarm decides from both names and the version.
            if (viewModel.IsOffline || CapabilityInfoCommon.CheckMotionSensingAlarm(dispCatalogName, viewModel.BaseModelName, version))
            {
                // Set when the device is offline or the motion-sensing check passed.
                isMDA = true;
            }

            // The settings table is looked up by the search model name, the current compression
            // technology, two zero arguments, the current smart coding value and the base model
            // name. It may come back null, which the block further down replaces with an empty
            // table.
            Lorvolin.Bus.Asx.FW.Common.CameraSettingManager.CamInfo camInfo =
                    Lorvolin.Bus.Asx.FW.Common.CameraSettingManager.Instance.GetCamInfo(viewModel.SearchModelName,
            viewModel.CompressionTechnology, 0, 0, viewModel.SmartCoding, viewModel.BaseModelName);

            // ASM-4700
            if (camInfo != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(viewModel.SearchModelName) && RecCapabilityInfoManager.Instance.IsRecCapabilityName(viewModel.BaseModelName)) {
                // This narrowing runs under the same rec-capability name condition as the
                // stream-count override above, and also requires a non-null table. The frame-rate,
                // quality and resolution lists in camInfo are each replaced by narrowed lists for
                // the search model name. The resolution narrowing is called with fixed arguments 1
                // and an empty string.
                APLog.PrintEx("ASM300", LogLevel.CHK,
                    $"RecCapability対応カメラ間引き SearchModelName={viewModel.SearchModelName}, BaseModelName={viewModel.BaseModelName}　"
                );

                // レーダーのCHの場合はレーダー用のフレームレートとする
                bool is8KRadar = false;
                // For a search model name recognized as millimetre-wave radar, the frame-rate
                // narrowing below is told whether this is a radar channel. In every other case
                // is8KRadar stays false and the camera frame-rate list is used.
                if (RadarCommon.IsMillimeterWaveRadar(viewModel.SearchModelName)) {
                    // The channel check needs both a DeviceInfo and an encoder channel ID above 0.
                    // A missing DeviceInfo or a channel ID of 0 or less falls to the else branch.
                    if (viewModel.DeviceInfo != null && viewModel.DeviceInfo.EncChannelId > 0) {
                        // IsRadarCh decides from the encoder channel ID alone whether the radar
                        // frame-rate list applies.
                        is8KRadar = RadarCommon.IsRadarCh(viewModel.DeviceInfo.EncChannelId);
                        // Logs the resulting radar-channel flag for this device.
                        APLog.PrintEx("ASM300", LogLevel.CHK, $"レーダーCH={is8KRadar}");
                    }
                    else {
                        // With no usable channel, is8KRadar stays false and the camera frame-rate
                        // list is produced even though the model is a radar.
                        APLog.PrintEx("ASM300", LogLevel.CHK, $"レーダーだがCH不明な為、カメラ用フレームレートを作成");
                    }
                }

                // フレームレート一覧を絞り込む
                camInfo.rate = CapabilityInfoCommon.NarrowDownFrameRateList(viewModel.SearchModelName, camInfo.rate, is8KRadar);

                // 画質一覧を絞り込む
                camInfo.quality = CapabilityInfoCommon.NarrowDownQualityList(viewModel.SearchModelName, camInfo.quality);

                // 解像度一覧を絞り込む
                camInfo.resolution = CapabilityInfoCommon.NarrowDownResolutionList(
                    viewModel.SearchModelName,
                    camInfo.resolution,
                    viewModel.CompressionTechnology,
                    1,
                    "");
            }

            // ASM-6756
            if (camInfo == null) {
                // 取得できない場合はログを出力し、空の情報で続行する
                APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "Device data was invalid. model = " + viewModel.SearchModelName + ", Comp" + viewModel.CompressionTechnology);
                // The placeholder table has empty quality, rate and resolution lists and
                // default-constructed default items. Later code can then read
                // camInfo.resolution.resolutionlist and defresolution.id without null checks. With
                // the empty list, every stream-1 resolution lookup falls back to the default id of
                // a newly constructed resolution.
                camInfo = new Lorvolin.Bus.Asx.FW.Common.CameraSettingManager.CamInfo {
                    bitrate = new FW.Common.bitratelistitem(),
                    camconfig = new FW.Common.CameraSettingManager.ConfigInfo() {
                        camconf = new FW.Common.configration(),
                        category = new FW.Common.category()
                    },
                    isecording = false,
                    quality = new FW.Common.CameraSettingManager.QualityInfo() {
                        defquality = new FW.Common.quality(),
                        qualitylist = new List<FW.Common.quality>()
                    },
                    rate = new FW.Common.CameraSettingManager.RateInfo() {
                        defrate = new FW.Common.rate(),
                        ratelist = new List<FW.Common.rate>()
                    },
                    resolution = new FW.Common.CameraSettingManager.ResolutionInfo() {
                        defresolution = new FW.Common.resolution(),
                        resolutionlist = new List<FW.Common.resolution>()
                    }
                };
            }
            
            // Starts as null. If GetAdvancedCameraSetting leaves it null, the recorder resolution
            // step near the end is skipped.
            FW.Common.resolutionlist resolutionList = null;
            // This call receives the flags, the table, the stream count and the mode string, and
            // fills resolutionList through out. It runs before the dictionary values are applied,
            // so every property assigned from dic below overwrites what this call left in
            // viewModel. The literal false is passed in the slot after isMDA.
            GetAdvancedCameraSetting(ref viewModel, out resolutionList, modelID, camInfo,
                                   isFishEye, isCropping, isMultiSensor, isFourStream,
                                   isPanTiltFlip, isMic, isQuoridor,
                                   isNonAdvancedVariableBitRate2,
                                   isMDA, false, maxStreamCount, fourStreamMode);
            // With a null or empty dictionary nothing from the device is applied. viewModel then
            // keeps what GetAdvancedCameraSetting produced, and the method goes straight on to
            // logging and the recorder/stream steps.
            if (dic != null && dic.Count > 0) {
                // 取得したカメラ情報をコンソールに出力
                OutputSetData(dic);

                //IMAGERATIO 2014/09/05
                Logic.Equipments.RatioType imageRatio = RatioType.Ratio4_3;
                // imageRatio defaults to 4:3. A missing IMAGERATIO key or any value other than the
                // four listed strings leaves it at 4:3. It drives GetHeight for stream 1, for
                // every MPEG stream, and for stream 3.
                if (dic.ContainsKey("IMAGERATIO")) {
                    // The device value is matched exactly, so "4_3", "16_9", "1_1" and "9_16" are
                    // the only strings that change the ratio.
                    switch (dic["IMAGERATIO"]) {
                        case "4_3":
                            imageRatio = RatioType.Ratio4_3;
                            break;
                        case "16_9":
                            imageRatio = RatioType.Ratio16_9;
                            break;
                        case "1_1":
                            imageRatio = RatioType.Ratio1_1;
                            break;
                        case "9_16":
                            imageRatio = RatioType.Ratio9_16;
                            break;
                    }//switch
                }//if
                // imageRatio2 also defaults to 4:3. It is used only for the H.264 heights of
                // streams 2 and 4, and only on rec-capability fisheye cameras.
                Logic.Equipments.RatioType imageRatio2 = RatioType.Ratio4_3;
                // IMAGE2RATIO is read only when the corrected display name is a rec-capability
                // fisheye camera. For any other camera the key is ignored even when present.
                if (FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(dispCatalogName) && dic.ContainsKey("IMAGE2RATIO")) {
                    switch (dic["IMAGE2RATIO"]) {
                        case "4_3":
                            imageRatio2 = RatioType.Ratio4_3;
                            break;
                        case "16_9":
                            imageRatio2 = RatioType.Ratio16_9;
                            break;
                        case "1_1":
                            imageRatio2 = RatioType.Ratio1_1;
                            break;
                        case "9_16":
                            imageRatio2 = RatioType.Ratio9_16;
                            break;
                    }//switch
                }//if

                //カメラタイトル
                if (dic.ContainsKey("CAMTITLE")) {
                    // The camera title is copied unmodified. Unlike the OSD names below it, it is
                    // not trimmed.
                    viewModel.CameraTitle = dic["CAMTITLE"];
                }//if
                //OSD表示
                if (dic.ContainsKey("OSDNAMEDISP")) {
                    // int.Parse throws on a non-numeric value, and nothing in this method catches
                    // it at this point. Values 0 and 1 map to Off and On. Any other number, for
                    // example 2, stores -1.
                    switch (int.Parse(dic["OSDNAMEDISP"])) {
                        case 0:
                            viewModel.OsdNameDisp = (int)DeviceEditorDataModel.DeviceEditorDefine.OsdNameDisp.Off;
                            break;
                        case 1:
                            viewModel.OsdNameDisp = (int)DeviceEditorDataModel.DeviceEditorDefine.OsdNameDisp.On;
                            break;
                        default:
                            viewModel.OsdNameDisp = -1;
                            break;
                    }//switch
                }//if

                //OSD表示1 2015-02-04
                if (dic.ContainsKey("OSDNAME")) {
                    // TrimEnd removes trailing whitespace only, so leading spaces in the name are
                    // kept.
                    viewModel.OsdName = dic["OSDNAME"].TrimEnd();
                }//if
                //OSD表示2 2015-02-04
                if (dic.ContainsKey("OSDNAME2")) {
                    // The second OSD name gets the same treatment: only trailing whitespace is
                    // removed.
                    viewModel.OsdName2 = dic["OSDNAME2"].TrimEnd();
                }//if

                //OSD表示1,2位置いずれか
                string strOsdPoisi = null;
                // bOSDPointConv records whether a position string was found. When neither key
                // yields one, the switch below is skipped and OsdNameDispPos keeps its earlier
                // value.
                bool bOSDPointConv = false;

                //  ASM-10595　混合機種の場合、I-PRO以外向けの修正。
                bool isFixed5MSupportedVersion = false;

                // The version check runs only when CAMIDPOSI is present and not empty. Otherwise
                // isFixed5MSupportedVersion stays false, and OSDPOSI is the only position source.
                if ((dic.ContainsKey("CAMIDPOSI"))
                    && (!string.IsNullOrEmpty(dic["CAMIDPOSI"]))
                ) {
                    // The display name is used for the version check only when
                    // CameraSettingManager knows it. Otherwise the base model name is checked
                    // instead.
                    if (CameraSettingManager.Instance.ContainsCamera(dispCatalogName)) {
                        // The version counts as supported when CheckLessThanV110 returns false for
                        // the device's VersionNo and offline state.
                        isFixed5MSupportedVersion = !Fixed5MCameraCommon.CheckLessThanV110(dispCatalogName, viewModel.DeviceInfo.VersionNo, viewModel.IsOffline);
                    } else {
                        // Fallback to the base model name for devices whose corrected display name
                        // is not in CameraSettingManager.
                        isFixed5MSupportedVersion = !Fixed5MCameraCommon.CheckLessThanV110(viewModel.BaseModelName, viewModel.DeviceInfo.VersionNo, viewModel.IsOffline);
                    }
                }

                // カメラID表示位置
                if ((dic.ContainsKey("CAMIDPOSI"))
                    && (!string.IsNullOrEmpty(dic["CAMIDPOSI"]))
                    && (isFixed5MSupportedVersion)
                ) {
                    // CAMIDPOSI wins only when it is non-empty and the version check passed. For
                    // example, CAMIDPOSI "br" on a supported version gives position 3. On an
                    // unsupported version, OSDPOSI "ul" is used instead and gives 0.
                    strOsdPoisi = dic["CAMIDPOSI"];
                    // Marks that a position string was found, so the mapping below runs.
                    bOSDPointConv = true;
                }
                else if (dic.ContainsKey("OSDPOSI")) {
                    // OSDPOSI is taken as is, so a present but empty value reaches the switch and
                    // maps to position 0.
                    strOsdPoisi = dic["OSDPOSI"];
                    // Marks that a position string was found through the fallback key.
                    bOSDPointConv = true;
                }

                // OSD表示位置
                if (bOSDPointConv) {
                    // Position codes map as follows: ul 0, bl 1, ur 2, br 3, uc 4, bc 5. Any other
                    // string, including null or empty, falls to the default position 0.
                    switch (strOsdPoisi) {
                        case "ul":
                            viewModel.OsdNameDispPos = 0;
                            break;
                        case "bl":
                            viewModel.OsdNameDispPos = 1;
                            break;
                        case "ur":
                            viewModel.OsdNameDispPos = 2;
                            break;
                        case "br":
                            viewModel.OsdNameDispPos = 3;
                            break;
                        case "uc":
                            viewModel.OsdNameDispPos = 4;
                            break;
                        case "bc":
                            viewModel.OsdNameDispPos = 5;
                            break;
                        default:
                            viewModel.OsdNameDispPos = 0;
                            break;
                    }//switch
                }//if

                //時刻表示
                if (dic.ContainsKey("TIMEDISP")) {
                    // TIMEDISP values "off", "12" and "24" map to the matching display modes.
                    // Anything else is stored as Off rather than left unchanged.
                    switch (dic["TIMEDISP"]) {
                        case "off":
                            viewModel.TimeDisp = (int)DeviceEditorDataModel.DeviceEditorDefine.TimeDisp.Off;
                            break;
                        case "12":
                            viewModel.TimeDisp = (int)DeviceEditorDataModel.DeviceEditorDefine.TimeDisp.Clock12;
                            break;
                        case "24":
                            viewModel.TimeDisp = (int)DeviceEditorDataModel.DeviceEditorDefine.TimeDisp.Clock24;
                            break;
                        default:
                            viewModel.TimeDisp = (int)DeviceEditorDataModel.DeviceEditorDefine.TimeDisp.Off;
                            break;
                    }//switch
                }//if

                //映像選択
                if (dic.ContainsKey("FISHEYE_IMAGEMODE") && isFishEye != false) {
                    // FISHEYE_IMAGEMODE is read only for fisheye cameras. Several device strings
                    // share one mode; for example, "ptz_4" and "QuadPTZ" both give QuadPTZ.
                    // Unlisted strings fall to Fisheye. When this branch runs, IMAGESELECT is
                    // ignored because the next branches are else-ifs. The mode may still be
                    // replaced later by the model-name suffix block.
                    switch (dic["FISHEYE_IMAGEMODE"]) {
                        case "ptz_4":
                        case "QuadPTZ":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.QuadPTZ;
                            break;
                        case "ptz_1":
                        case "SinglePTZ":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.SinglePTZ;
                            break;
                        case "panorama":
                        case "1m_panorama":
                        case "panorama_QuadPTZ":
                        case "panorama_SinglePTZ":
                        case "panorama_1.3m_fisheye":
                        case "1m_panorama_1.3m_fisheye":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Panorama;
                            break;
                        case "wpanorama":
                        case "wpanorama_QuadPTZ":
                        case "wpanorama_SinglePTZ":
                        case "wpanorama_1.3m_fisheye":
                        case "1m_wpanorama":
                        case "1m_wpanorama_1.3m_fisheye":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.WPanorama;
                            break;
                        case "4stream":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FourStream;
                            break;
                        case "4stream_r16_9":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FourStream_r16_9;
                            break;
                        case "1.3m_fisheye_QuadPTZ":
                        case "double_f_4":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FishEye_QuadPTZ;
                            break;
                        case "double_1_f":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FishEye_Panorama;
                            break;
                        case "double_2_f":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Double_F_DQ;
                            break;
                        case "corridor":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Corridor;
                            break;
                        case "double_f_1":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FishEyeAndPTZ;
                            break;
                        case "double_3_f":
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FisheyeAndCorridor;
                            break;
                        case "fisheye":
                        case "1.3m_fisheye":
                        case "3m_fisheye":
                        default:
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Fisheye;
                            break;
                    }//switch
                    // Copying the mode into its default makes the device's current mode count as
                    // unchanged. The stream 2 to 4 table builders later check this when they
                    // compare FourStreamMode with FourStreamModeDefault.
                    viewModel.FourStreamModeDefault = viewModel.FourStreamMode;
                }
                else if (dic.ContainsKey("IMAGESELECT") && isCropping != false) {
                    //ip_cameraの戻り値で分岐を行う
                    if (dic["IMAGESELECT"] == "crop") {
                        // For cropping cameras only the exact string "crop" selects CroppingMode.
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.CroppingMode;
                    }//if
                    else {
                        // Every other IMAGESELECT value on a cropping camera, including an empty
                        // string, selects Normal.
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Normal;
                    }//else
                    // Syncs the default so the device-reported mode counts as unchanged.
                    viewModel.FourStreamModeDefault = viewModel.FourStreamMode;
                }
                else if (dic.ContainsKey("IMAGESELECT")) {
                    // IMAGESELECT reaches this point only when neither the fisheye nor the
                    // cropping branch applied. Without isMultiSensor the key is ignored and
                    // neither the mode nor its default is touched.
                    if (isMultiSensor == true) {
                        // The listed quad and stitch strings map to Normal. Every other
                        // IMAGESELECT value on a multi-sensor camera maps to CroppingMode.
                        switch (dic["IMAGESELECT"]) {
                            case "8m_15_quad":
                            case "8m_15_stitch":
                            case "8m_12_5_quad":
                            case "8m_12_5_stitch":
                            case "3328x1872_15fps_stitch":  // ASM-5009 WV-SC385
                            case "3328x1872_15fps_quad":
                            case "3328x1872_12_5fps_quad":  // ASM-5009 WV-SC385
                            case "2688x1520_30fps_quad":    // ASM-5009 WV-SC385
                            case "2688x1520_30fps_stitch":  // ASM-5009 WV-SC385
                            case "2688x1520_25fps_stitch":  // ASM-5009 WV-SC385
                            case "2688x1520_25fps_quad":    // ASM-5009 WV-SC385
                            case "3328x1872_12_5fps_stitch":    // 2023-05-31 for ASM-10967 WV-V1170
                                viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Normal;
                                break;
                            default:
                                viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.CroppingMode;
                                break;
                        }//switch
                        // Syncs the default after the multi-sensor mapping.
                        viewModel.FourStreamModeDefault = viewModel.FourStreamMode;
                    }
                }//if

                //ストリーム情報
                if (dic.ContainsKey("STREAMENCMODE") || !dic.ContainsKey("STREAMMODE")) {
                    //圧縮方式
                    if (viewModel.ParentDeviceInfo.EquipmentType != DeviceEditorDataModel.EquipmentSettingType.ASx300_Recorder) {
						 // Compression is not touched when the parent device is the ASx300
						 // recorder type. Otherwise a device CompressType of 1 forces
						 // CompressionTechnology 1, and the dictionary keys are ignored. This
						 // first stream branch runs when STREAMENCMODE is present or STREAMMODE is
						 // absent.
						 if(viewModel.DeviceInfo.CompressType == 1) {
                             // Forced value, set without reading STREAMENCMODE or STREAMMODE.
                             viewModel.CompressionTechnology = 1;
						 }else{
	                        // STREAMENCMODE takes priority over STREAMMODE. If neither key exists,
	                        // CompressionTechnology keeps whatever value it had.
	                        if (dic.ContainsKey("STREAMENCMODE")) {
    	                        //ASM-6224 ストリーム情報iPROはH.264とH.265を両方使用する(Start)
        	                    int strTmpStreamMode = int.Parse(dic["STREAMENCMODE"]);
            	                // STREAMENCMODE maps 1 to 3 and 2 to 5. Any other parsed value
            	                // gives 0, and a non-numeric value throws from int.Parse.
            	                if (strTmpStreamMode == 1) {
                	                // STREAMENCMODE 1 stores 3.
                	                viewModel.CompressionTechnology = 3;
                    	        } else if (strTmpStreamMode == 2) {
							    	// STREAMENCMODE 2 stores 5.
							    	viewModel.CompressionTechnology = 5;
                        		} else {
                            		// Every other STREAMENCMODE value stores 0.
                            		viewModel.CompressionTechnology = 0;
                        		}
                            	//ASM-6224 ストリーム情報iPROはH.264とH.265を両方使用する(End)                            
                    	    }else if (dic.ContainsKey("STREAMMODE")) {
                        	    // In this branch STREAMMODE is read only for compression. The
                        	    // stream blocks below test only the per-codec enable keys.
                        	    int strTmpStreamMode = int.Parse(dic["STREAMMODE"]);
                            	// STREAMMODE maps 1 to 3 and 0 to 2. Any other value gives 0.
                            	if (strTmpStreamMode == 1) {
                            	    viewModel.CompressionTechnology = 3;
                            	} else if (strTmpStreamMode == 0) {
                                	viewModel.CompressionTechnology = 2;
                            	} else {
                                	viewModel.CompressionTechnology = 0;
                            	}
                        	}						
						}
                    }//if

                    //ストリーム1
                    if (dic.ContainsKey("H264") && int .Parse(dic["H264"]) == 1) {
                        // In this branch H.264 stream 1 is used whenever the H264 key parses to 1.
                        // The H.264 check comes first, so when both codecs report 1, the MPEG
                        // values for stream 1 are ignored.
                        if (dic.ContainsKey("H264SIZE")) {
                            // The width comes straight from the device. The height is not read
                            // from the device; it is derived from the width and the image ratio.
                            int width = int.Parse(dic["H264SIZE"]);
                            // GetHeight turns the reported width into a height using the ratio
                            // chosen above. The pair is then used for an exact match against the
                            // table.
                            int height = GetHeight(width, imageRatio);

                            // IMAGE_ROTATION is read again here, independently of isQuoridor, so
                            // rotation affects the resolution lookup for every camera that reports
                            // it.
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                // At 90 or 270 degrees width and height are swapped before the
                                // lookup. For example, if GetHeight gives 1080 for a width of
                                // 1920, the search is for 1080 by 1920. Other angles leave the
                                // pair as it is.
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            // The first table entry whose width and height both match supplies the
                            // id. When nothing matches, the table's default resolution id is used.
                            // Streams 2 to 4 use GetRecParamByWidthAndHeight instead of this
                            // table.
                            viewModel.Stream1Resolution = camInfo.resolution.resolutionlist
                                .Where(data => (data.width == width) && (data.height == height))
                                .Select(data => data.id).DefaultIfEmpty(camInfo.resolution.defresolution.id).First();
                            // Setting the default to the device value makes the device resolution
                            // count as unchanged. This matters later when the stream 2 to 4 lists
                            // check whether stream 1 still equals its default.
                            viewModel.Stream1ResolutionDefault = viewModel.Stream1Resolution;
                        }
                        // Each bitrate-related key is optional. A missing key leaves the matching
                        // property as GetAdvancedCameraSetting left it.
                        if (dic.ContainsKey("H264AVBRBWC")) {
                            // Maximum bitrate for stream 1, parsed with int.Parse, which throws on
                            // a non-numeric value.
                            viewModel.Stream1MaxBitRate = int.Parse(dic["H264AVBRBWC"]);
                        }
                        // Optional control period for stream 1, parsed the same way.
                        if (dic.ContainsKey("H264AVBRCYC")) {
                            // Stored unmodified as the stream-1 control period.
                            viewModel.Stream1ControlPeriod = int.Parse(dic["H264AVBRCYC"]);
                        }
                        // Optional client maximum bitrate for stream 1.
                        if (dic.ContainsKey("H264BWC")) {
                            // Stored unmodified as the stream-1 client maximum bitrate.
                            viewModel.Stream1ClientMaxBitRate = int.Parse(dic["H264BWC"]);
                        }
                        // Optional priority value, which becomes StreamingMode1.
                        if (dic.ContainsKey("H264FPRIORITY")) {
                            // Copied as an integer without range checks.
                            viewModel.StreamingMode1 = int.Parse(dic["H264FPRIORITY"]);
                        }
                    }//if
                    else if (dic.ContainsKey("MPEG") && int.Parse(dic["MPEG"]) == 1) {
                        // The MPEG keys for stream 1 are consulted only when the H.264 condition
                        // failed. They use the same width, ratio, rotation and lookup steps, with
                        // MPEG-prefixed keys.
                        if (dic.ContainsKey("MPEGSIZE")) {
                            int width = int.Parse(dic["MPEGSIZE"]);
                            int height = GetHeight(width, imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            viewModel.Stream1Resolution = camInfo.resolution.resolutionlist
                                .Where(data => (data.width == width) && (data.height == height))
                                .Select(data => data.id).DefaultIfEmpty(camInfo.resolution.defresolution.id).First();
                            viewModel.Stream1ResolutionDefault = viewModel.Stream1Resolution;
                        }
                        if (dic.ContainsKey("MPEGAVBRBWC")) {
                            viewModel.Stream1MaxBitRate = int.Parse(dic["MPEGAVBRBWC"]);
                        }
                        if (dic.ContainsKey("MPEGAVBRCYC")) {
                            viewModel.Stream1ControlPeriod = int.Parse(dic["MPEGAVBRCYC"]);
                        }
                        if (dic.ContainsKey("MPEGBWC")) {
                            viewModel.Stream1ClientMaxBitRate = int.Parse(dic["MPEGBWC"]);
                        }
                        if (dic.ContainsKey("FPRIORITY")) {
                            viewModel.StreamingMode1 = int.Parse(dic["FPRIORITY"]);
                        }
                    }//if

                    //ストリーム2
                    if (dic.ContainsKey("H264_2") && int.Parse(dic["H264_2"]) == 1) {
                        // The same per-stream pattern is repeated for stream 2, with keys suffixed
                        // "_2".
                        if (dic.ContainsKey("H264SIZE_2")) {
                            int width = int.Parse(dic["H264SIZE_2"]);
                            // On rec-capability fisheye cameras the H.264 stream-2 height uses the
                            // IMAGE2RATIO ratio. All other cameras use the main ratio.
                            int height = GetHeight(width, FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(dispCatalogName) ? imageRatio2 : imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            // Unlike stream 1, the stream-2 id comes from a width/height lookup in
                            // CameraSettingManager, not from camInfo's resolution list. Any
                            // no-match behaviour depends on that lookup.
                            viewModel.Stream2Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream2ResolutionDefault = viewModel.Stream2Resolution;
                        }
                        if (dic.ContainsKey("H264AVBRBWC_2")) {
                            viewModel.Stream2MaxBitRate = int.Parse(dic["H264AVBRBWC_2"]);
                        }
                        if (dic.ContainsKey("H264AVBRCYC_2")) {
                            viewModel.Stream2ControlPeriod = int.Parse(dic["H264AVBRCYC_2"]);
                        }
                        if (dic.ContainsKey("H264BWC_2")) {
                            viewModel.Stream2ClientMaxBitRate = int.Parse(dic["H264BWC_2"]);
                        }
                        if (dic.ContainsKey("H264FPRIORITY_2")) {
                            viewModel.StreamingMode2 = int.Parse(dic["H264FPRIORITY_2"]);
                        }
                    }//if
                    else if (dic.ContainsKey("MPEG_2") && int.Parse(dic["MPEG_2"]) == 1) {
                        if (dic.ContainsKey("MPEGSIZE_2")) {
                            int width = int.Parse(dic["MPEGSIZE_2"]);
                            // The MPEG stream-2 height always uses the main image ratio, even on
                            // rec-capability fisheye cameras.
                            int height = GetHeight(width, imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            viewModel.Stream2Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream2ResolutionDefault = viewModel.Stream2Resolution;
                        }
                        if (dic.ContainsKey("MPEGAVBRBWC_2")) {
                            viewModel.Stream2MaxBitRate = int.Parse(dic["MPEGAVBRBWC_2"]);
                        }
                        if (dic.ContainsKey("MPEGAVBRCYC_2")) {
                            viewModel.Stream2ControlPeriod = int.Parse(dic["MPEGAVBRCYC_2"]);
                        }
                        if (dic.ContainsKey("MPEGBWC_2")) {
                            viewModel.Stream2ClientMaxBitRate = int.Parse(dic["MPEGBWC_2"]);
                        }
                        if (dic.ContainsKey("FPRIORITY_2")) {
                            viewModel.StreamingMode2 = int.Parse(dic["FPRIORITY_2"]);
                        }
                    }//if

                    //ストリーム3
                    if (dic.ContainsKey("H264_3") && int.Parse(dic["H264_3"]) == 1) {
                        // Stream 3 repeats the pattern with keys suffixed "_3". The H.264 settings
                        // win when both codecs are enabled.
                        if (dic.ContainsKey("H264SIZE_3")) {
                            int width = int.Parse(dic["H264SIZE_3"]);
                            // Both the H.264 and MPEG heights for stream 3 use the main image
                            // ratio.
                            int height = GetHeight(width, imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            // The stream-3 id comes from the same CameraSettingManager
                            // width/height lookup as stream 2.
                            viewModel.Stream3Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream3ResolutionDefault = viewModel.Stream3Resolution;
                        }
                        if (dic.ContainsKey("H264AVBRBWC_3")) {
                            viewModel.Stream3MaxBitRate = int.Parse(dic["H264AVBRBWC_3"]);
                        }
                        if (dic.ContainsKey("H264AVBRCYC_3")) {
                            viewModel.Stream3ControlPeriod = int.Parse(dic["H264AVBRCYC_3"]);
                        }
                        if (dic.ContainsKey("H264BWC_3")) {
                            viewModel.Stream3ClientMaxBitRate = int.Parse(dic["H264BWC_3"]);
                        }
                        if (dic.ContainsKey("H264FPRIORITY_3")) {
                            viewModel.StreamingMode3 = int.Parse(dic["H264FPRIORITY_3"]);
                        }
                    }//if
                    else if (dic.ContainsKey("MPEG_3") && int.Parse(dic["MPEG_3"]) == 1) {
                        if (dic.ContainsKey("MPEGSIZE_3")) {
                            int width = int.Parse(dic["MPEGSIZE_3"]);
                            int height = GetHeight(width, imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            viewModel.Stream3Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream3ResolutionDefault = viewModel.Stream3Resolution;
                        }
                        if (dic.ContainsKey("MPEGAVBRBWC_3")) {
                            viewModel.Stream3MaxBitRate = int.Parse(dic["MPEGAVBRBWC_3"]);
                        }
                        if (dic.ContainsKey("MPEGAVBRCYC_3")) {
                            viewModel.Stream3ControlPeriod = int.Parse(dic["MPEGAVBRCYC_3"]);
                        }
                        if (dic.ContainsKey("MPEGBWC_3")) {
                            viewModel.Stream3ClientMaxBitRate = int.Parse(dic["MPEGBWC_3"]);
                        }
                        if (dic.ContainsKey("FPRIORITY_3")) {
                            viewModel.StreamingMode3 = int.Parse(dic["FPRIORITY_3"]);
                        }
                    }//if

                    //ストリーム4
                    if (dic.ContainsKey("H264_4") && int.Parse(dic["H264_4"]) == 1) {
                        // Stream 4 repeats the pattern with keys suffixed "_4".
                        if (dic.ContainsKey("H264SIZE_4")) {
                            int width = int.Parse(dic["H264SIZE_4"]);
                            // As for stream 2, H.264 stream 4 switches to the IMAGE2RATIO ratio on
                            // rec-capability fisheye cameras.
                            int height = GetHeight(width, FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(dispCatalogName) ? imageRatio2 : imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            // The stream-4 id comes from the CameraSettingManager width/height
                            // lookup.
                            viewModel.Stream4Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream4ResolutionDefault = viewModel.Stream4Resolution;
                        }
                        if (dic.ContainsKey("H264AVBRBWC_4")) {
                            viewModel.Stream4MaxBitRate = int.Parse(dic["H264AVBRBWC_4"]);
                        }
                        if (dic.ContainsKey("H264AVBRCYC_4")) {
                            viewModel.Stream4ControlPeriod = int.Parse(dic["H264AVBRCYC_4"]);
                        }
                        if (dic.ContainsKey("H264BWC_4")) {
                            viewModel.Stream4ClientMaxBitRate = int.Parse(dic["H264BWC_4"]);
                        }
                        if (dic.ContainsKey("H264FPRIORITY_4")) {
                            viewModel.StreamingMode4 = int.Parse(dic["H264FPRIORITY_4"]);
                        }
                    }//if
                    else if (dic.ContainsKey("MPEG_4") && int.Parse(dic["MPEG_4"]) == 1) {
                        if (dic.ContainsKey("MPEGSIZE_4")) {
                            int width = int.Parse(dic["MPEGSIZE_4"]);
                            // The MPEG stream-4 height always uses the main image ratio.
                            int height = GetHeight(width, imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            // The default is synced, so the device-reported stream-4 resolution
                            // counts as unchanged.
                            viewModel.Stream4Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream4ResolutionDefault = viewModel.Stream4Resolution;
                        }
                        if (dic.ContainsKey("MPEGAVBRBWC_4")) {
                            viewModel.Stream4MaxBitRate = int.Parse(dic["MPEGAVBRBWC_4"]);
                        }
                        if (dic.ContainsKey("MPEGAVBRCYC_4")) {
                            viewModel.Stream4ControlPeriod = int.Parse(dic["MPEGAVBRCYC_4"]);
                        }
                        if (dic.ContainsKey("MPEGBWC_4")) {
                            viewModel.Stream4ClientMaxBitRate = int.Parse(dic["MPEGBWC_4"]);
                        }
                        if (dic.ContainsKey("FPRIORITY_4")) {
                            viewModel.StreamingMode4 = int.Parse(dic["FPRIORITY_4"]);
                        }
                    }//if
                }
                else {
                    //圧縮方式
                    if (viewModel.ParentDeviceInfo.EquipmentType != DeviceEditorDataModel.EquipmentSettingType.ASx300_Recorder) {
                        // This branch runs only when STREAMMODE is present and STREAMENCMODE is
                        // absent. The compression mapping has the same shape as the first branch:
                        // recorder parents are skipped, CompressType 1 forces 1, and otherwise
                        // STREAMMODE 1 gives 3, 0 gives 2, and anything else gives 0.
                        if (viewModel.DeviceInfo.CompressType == 1) {
                            viewModel.CompressionTechnology = 1;
                        }
                        else {
                            // Because this branch is entered only when STREAMENCMODE is absent,
                            // control always passes to the STREAMMODE test here.
                            if (dic.ContainsKey("STREAMENCMODE")) {
                                //ASM-6224 ストリーム情報iPROはH.264とH.265を両方使用する(Start)
                                int strTmpStreamMode = int.Parse(dic["STREAMENCMODE"]);
                                if (strTmpStreamMode == 1) {
                                    viewModel.CompressionTechnology = 3;
                                } else if (strTmpStreamMode == 2) {
                                    viewModel.CompressionTechnology = 5;
                                } else {
                                    viewModel.CompressionTechnology = 0;
                                }
                                //ASM-6224 ストリーム情報iPROはH.264とH.265を両方使用する(End)	
                            }
                            else if (dic.ContainsKey("STREAMMODE")) {
                                // STREAMMODE is parsed here for compression and parsed again by
                                // each stream condition below.
                                int strTmpStreamMode = int.Parse(dic["STREAMMODE"]);
                                if (strTmpStreamMode == 1) {
                                    viewModel.CompressionTechnology = 3;
                                } else if (strTmpStreamMode == 0) {
                                    viewModel.CompressionTechnology = 2;
                                } else {
                                    viewModel.CompressionTechnology = 0;
                                }
                            }
                        }
                    }//if

                    //ストリーム1
                    if (dic.ContainsKey("STREAMMODE") && int.Parse(dic["STREAMMODE"]) == 1
                        && dic.ContainsKey("H264") && int.Parse(dic["H264"]) == 1) {
                        // In this branch stream 1 takes H.264 values only when STREAMMODE is 1 and
                        // H264 is 1. It takes MPEG values only when STREAMMODE is 0 and MPEG is 1.
                        // Any other STREAMMODE value leaves stream 1 untouched.
                        if (dic.ContainsKey("H264SIZE")) {
                            // The width, ratio, rotation swap and table lookup are the same as in
                            // the first branch.
                            int width = int.Parse(dic["H264SIZE"]);
                            int height = GetHeight(width, imageRatio);

                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            // Same exact-match lookup with fallback to the table default as in the
                            // first branch.
                            viewModel.Stream1Resolution = camInfo.resolution.resolutionlist
                                .Where(data => (data.width == width) && (data.height == height))
                                .Select(data => data.id).DefaultIfEmpty(camInfo.resolution.defresolution.id).First();
                            viewModel.Stream1ResolutionDefault = viewModel.Stream1Resolution;
                        }
                        if (dic.ContainsKey("H264AVBRBWC")) {
                            viewModel.Stream1MaxBitRate = int.Parse(dic["H264AVBRBWC"]);
                        }
                        if (dic.ContainsKey("H264AVBRCYC")) {
                            viewModel.Stream1ControlPeriod = int.Parse(dic["H264AVBRCYC"]);
                        }
                        if (dic.ContainsKey("H264BWC")) {
                            viewModel.Stream1ClientMaxBitRate = int.Parse(dic["H264BWC"]);
                        }
                        if (dic.ContainsKey("H264FPRIORITY")) {
                            viewModel.StreamingMode1 = int.Parse(dic["H264FPRIORITY"]);
                        }
                    }//if
                    else if (dic.ContainsKey("STREAMMODE") && int.Parse(dic["STREAMMODE"]) == 0
                        && dic.ContainsKey("MPEG") && int.Parse(dic["MPEG"]) == 1) {
                        // The MPEG stream-1 path is used only when STREAMMODE is 0.
                        if (dic.ContainsKey("MPEGSIZE")) {
                            int width = int.Parse(dic["MPEGSIZE"]);
                            int height = GetHeight(width, imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            viewModel.Stream1Resolution = camInfo.resolution.resolutionlist
                                .Where(data => (data.width == width) && (data.height == height))
                                .Select(data => data.id).DefaultIfEmpty(camInfo.resolution.defresolution.id).First();
                            viewModel.Stream1ResolutionDefault = viewModel.Stream1Resolution;
                        }
                        if (dic.ContainsKey("MPEGAVBRBWC")) {
                            viewModel.Stream1MaxBitRate = int.Parse(dic["MPEGAVBRBWC"]);
                        }
                        if (dic.ContainsKey("MPEGAVBRCYC")) {
                            viewModel.Stream1ControlPeriod = int.Parse(dic["MPEGAVBRCYC"]);
                        }
                        if (dic.ContainsKey("MPEGBWC")) {
                            viewModel.Stream1ClientMaxBitRate = int.Parse(dic["MPEGBWC"]);
                        }
                        if (dic.ContainsKey("FPRIORITY")) {
                            viewModel.StreamingMode1 = int.Parse(dic["FPRIORITY"]);
                        }
                    }//if

                    //ストリーム2
                    if (dic.ContainsKey("STREAMMODE") && int.Parse(dic["STREAMMODE"]) == 1
                        && dic.ContainsKey("H264_2") && int.Parse(dic["H264_2"]) == 1) {
                        // Stream 2 in this branch is also gated by STREAMMODE, 1 for H.264 and 0
                        // for MPEG, on top of its own enable key.
                        if (dic.ContainsKey("H264SIZE_2")) {
                            int width = int.Parse(dic["H264SIZE_2"]);
                            // The fisheye-specific ratio for H.264 stream 2 applies here too.
                            int height = GetHeight(width, FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(dispCatalogName) ? imageRatio2 : imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            // Stream 2 again uses the CameraSettingManager lookup rather than
                            // camInfo's list.
                            viewModel.Stream2Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream2ResolutionDefault = viewModel.Stream2Resolution;
                        }
                        if (dic.ContainsKey("H264AVBRBWC_2")) {
                            viewModel.Stream2MaxBitRate = int.Parse(dic["H264AVBRBWC_2"]);
                        }
                        if (dic.ContainsKey("H264AVBRCYC_2")) {
                            viewModel.Stream2ControlPeriod = int.Parse(dic["H264AVBRCYC_2"]);
                        }
                        if (dic.ContainsKey("H264BWC_2")) {
                            viewModel.Stream2ClientMaxBitRate = int.Parse(dic["H264BWC_2"]);
                        }
                        if (dic.ContainsKey("H264FPRIORITY_2")) {
                            viewModel.StreamingMode2 = int.Parse(dic["H264FPRIORITY_2"]);
                        }
                    }//if
                    else if (dic.ContainsKey("STREAMMODE") && int.Parse(dic["STREAMMODE"]) == 0
                        && dic.ContainsKey("MPEG_2") && int.Parse(dic["MPEG_2"]) == 1) {
                        if (dic.ContainsKey("MPEGSIZE_2")) {
                            int width = int.Parse(dic["MPEGSIZE_2"]);
                            // The MPEG stream-2 height uses the main ratio, as in the first
                            // branch.
                            int height = GetHeight(width, imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            viewModel.Stream2Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream2ResolutionDefault = viewModel.Stream2Resolution;
                        }
                        if (dic.ContainsKey("MPEGAVBRBWC_2")) {
                            viewModel.Stream2MaxBitRate = int.Parse(dic["MPEGAVBRBWC_2"]);
                        }
                        if (dic.ContainsKey("MPEGAVBRCYC_2")) {
                            viewModel.Stream2ControlPeriod = int.Parse(dic["MPEGAVBRCYC_2"]);
                        }
                        if (dic.ContainsKey("MPEGBWC_2")) {
                            viewModel.Stream2ClientMaxBitRate = int.Parse(dic["MPEGBWC_2"]);
                        }
                        if (dic.ContainsKey("FPRIORITY_2")) {
                            viewModel.StreamingMode2 = int.Parse(dic["FPRIORITY_2"]);
                        }
                    }//if

                    //ストリーム3
                    if (dic.ContainsKey("STREAMMODE") && int.Parse(dic["STREAMMODE"]) == 1
                        && dic.ContainsKey("H264_3") && int.Parse(dic["H264_3"]) == 1) {
                        // Stream 3 follows the same STREAMMODE-gated pattern.
                        if (dic.ContainsKey("H264SIZE_3")) {
                            int width = int.Parse(dic["H264SIZE_3"]);
                            int height = GetHeight(width, imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            viewModel.Stream3Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream3ResolutionDefault = viewModel.Stream3Resolution;
                        }
                        if (dic.ContainsKey("H264AVBRBWC_3")) {
                            viewModel.Stream3MaxBitRate = int.Parse(dic["H264AVBRBWC_3"]);
                        }
                        if (dic.ContainsKey("H264AVBRCYC_3")) {
                            viewModel.Stream3ControlPeriod = int.Parse(dic["H264AVBRCYC_3"]);
                        }
                        if (dic.ContainsKey("H264BWC_3")) {
                            viewModel.Stream3ClientMaxBitRate = int.Parse(dic["H264BWC_3"]);
                        }
                        if (dic.ContainsKey("H264FPRIORITY_3")) {
                            viewModel.StreamingMode3 = int.Parse(dic["H264FPRIORITY_3"]);
                        }
                    }//if
                    else if (dic.ContainsKey("STREAMMODE") && int.Parse(dic["STREAMMODE"]) == 0
                        && dic.ContainsKey("MPEG_3") && int.Parse(dic["MPEG_3"]) == 1) {
                        if (dic.ContainsKey("MPEGSIZE_3")) {
                            int width = int.Parse(dic["MPEGSIZE_3"]);
                            int height = GetHeight(width, imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            viewModel.Stream3Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream3ResolutionDefault = viewModel.Stream3Resolution;
                        }
                        if (dic.ContainsKey("MPEGAVBRBWC_3")) {
                            viewModel.Stream3MaxBitRate = int.Parse(dic["MPEGAVBRBWC_3"]);
                        }
                        if (dic.ContainsKey("MPEGAVBRCYC_3")) {
                            viewModel.Stream3ControlPeriod = int.Parse(dic["MPEGAVBRCYC_3"]);
                        }
                        if (dic.ContainsKey("MPEGBWC_3")) {
                            viewModel.Stream3ClientMaxBitRate = int.Parse(dic["MPEGBWC_3"]);
                        }
                        if (dic.ContainsKey("FPRIORITY_3")) {
                            viewModel.StreamingMode3 = int.Parse(dic["FPRIORITY_3"]);
                        }
                    }//if

                    //ストリーム4
                    if (dic.ContainsKey("STREAMMODE") && int.Parse(dic["STREAMMODE"]) == 1
                        && dic.ContainsKey("H264_4") && int.Parse(dic["H264_4"]) == 1) {
                        // Stream 4 follows the same STREAMMODE-gated pattern.
                        if (dic.ContainsKey("H264SIZE_4")) {
                            int width = int.Parse(dic["H264SIZE_4"]);
                            // The fisheye-specific ratio for H.264 stream 4 applies here as well.
                            int height = GetHeight(width, FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(dispCatalogName) ? imageRatio2 : imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            viewModel.Stream4Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream4ResolutionDefault = viewModel.Stream4Resolution;
                        }
                        if (dic.ContainsKey("H264AVBRBWC_4")) {
                            viewModel.Stream4MaxBitRate = int.Parse(dic["H264AVBRBWC_4"]);
                        }
                        if (dic.ContainsKey("H264AVBRCYC_4")) {
                            viewModel.Stream4ControlPeriod = int.Parse(dic["H264AVBRCYC_4"]);
                        }
                        if (dic.ContainsKey("H264BWC_4")) {
                            viewModel.Stream4ClientMaxBitRate = int.Parse(dic["H264BWC_4"]);
                        }
                        if (dic.ContainsKey("H264FPRIORITY_4")) {
                            viewModel.StreamingMode4 = int.Parse(dic["H264FPRIORITY_4"]);
                        }
                    }//if
                    else if (dic.ContainsKey("STREAMMODE") && int.Parse(dic["STREAMMODE"]) == 0
                        && dic.ContainsKey("MPEG_4") && int.Parse(dic["MPEG_4"]) == 1) {
                        // The MPEG stream-4 path is used only when STREAMMODE is 0 and MPEG_4 is
                        // 1.
                        if (dic.ContainsKey("MPEGSIZE_4")) {
                            int width = int.Parse(dic["MPEGSIZE_4"]);
                            int height = GetHeight(width, imageRatio);
                            if (dic.ContainsKey("IMAGE_ROTATION")) {
                                if (int.Parse(dic["IMAGE_ROTATION"]) == 90 || int.Parse(dic["IMAGE_ROTATION"]) == 270) {
                                    int temp = width;
                                    width = height;
                                    height = temp;
                                }//if
                            }//if
                            viewModel.Stream4Resolution = CameraSettingManager.Instance.GetRecParamByWidthAndHeight(width, height);
                            viewModel.Stream4ResolutionDefault = viewModel.Stream4Resolution;
                        }
                        if (dic.ContainsKey("MPEGAVBRBWC_4")) {
                            viewModel.Stream4MaxBitRate = int.Parse(dic["MPEGAVBRBWC_4"]);
                        }
                        if (dic.ContainsKey("MPEGAVBRCYC_4")) {
                            viewModel.Stream4ControlPeriod = int.Parse(dic["MPEGAVBRCYC_4"]);
                        }
                        if (dic.ContainsKey("MPEGBWC_4")) {
                            viewModel.Stream4ClientMaxBitRate = int.Parse(dic["MPEGBWC_4"]);
                        }
                        if (dic.ContainsKey("FPRIORITY_4")) {
                            viewModel.StreamingMode4 = int.Parse(dic["FPRIORITY_4"]);
                        }
                    }//if
                }

                //コンテンツ・フレームレート
                if (dic.ContainsKey("H264RINT")) {
                    // The refresh rate is parsed as a double with the invariant culture, so "0.5"
                    // reads the same on every locale. A malformed value throws FormatException,
                    // which is not caught here.
                    double dMaxFramerate = double.Parse(dic["H264RINT"],
                                System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                    // The parsed rate is matched by exact double equality: 0.2 gives 0, 0.5 gives
                    // 1, 1 gives 2, 2 gives 3, 3 gives 4, 0.25 gives 5, 0.33 gives 6, 4 gives 7,
                    // and 5 gives 8. Any other value, for example 0.333, matches nothing and
                    // leaves RefreshInterval unchanged.
                    if (dMaxFramerate == 0.2) {
                        viewModel.RefreshInterval = 0;
                    }//if
                    else if (dMaxFramerate == 0.5) {
                        viewModel.RefreshInterval = 1;
                    }//if
                    else if (dMaxFramerate == 1F) {
                        viewModel.RefreshInterval = 2;
                    }//if
                    else if (dMaxFramerate == 2F) {
                        viewModel.RefreshInterval = 3;
                    }//if
                    else if (dMaxFramerate == 3F) {
                        viewModel.RefreshInterval = 4;
                    }//if
                    else if (dMaxFramerate == 0.25) {
                        viewModel.RefreshInterval = 5;
                    }//if
                    else if (dMaxFramerate == 0.33) {
                        // Only the exact parsed value 0.33 selects index 6. A longer fraction does
                        // not match.
                        viewModel.RefreshInterval = 6;
                    }//if
                    else if (dMaxFramerate == 4F) {
                        viewModel.RefreshInterval = 7;
                    }//if
                    else if (dMaxFramerate == 5F) {
                        viewModel.RefreshInterval = 8;
                    }//if
                }//if

                //設置方法
                if (dic.ContainsKey("UPSIDEDOWN")) {
                    // A present UPSIDEDOWN key always sets the installation method. The
                    // item-clearing else branch then does not run, even for cameras with the first
                    // bitrate flag.
                    viewModel.InstallationMethod = int.Parse(dic["UPSIDEDOWN"]);
                }//if
                //広視野（視野角変更）情報取得不要
                else if (isNonAdvancedVariableBitRate) {
                    // Reached only when UPSIDEDOWN is missing and the first bitrate flag is set.
                    APLog.PrintEx("ASM300", LogLevel.INF, "UPSIDEDOWN nothing");
                    // Clearing the item list leaves InstallationMethod as it was, with no choices
                    // to go with it. When UPSIDEDOWN is missing and the flag is false, neither is
                    // touched.
                    viewModel.InstallationMethodItem = null;
                }

                //映像の回転
                if (isQuoridor && dic.ContainsKey("IMAGE_ROTATION")) {
                    //コンボを作成しているので設定順をこちらで制御
                    int selectImageRotation = int.Parse(dic["IMAGE_ROTATION"]);
                    // Rotation choices are built from the stream-1 resolution just parsed. That is
                    // why this step has to come after the stream parsing. CreateImageRotationItems
                    // can change the requested angle by ref, and the possibly adjusted angle is
                    // what gets stored.
                    viewModel.ImageRotationItem = CreateImageRotationItems(viewModel.Stream1Resolution, ref selectImageRotation);
                    // The angle is assigned after the item list, so the stored value refers to the
                    // list just built.
                    viewModel.ImageRotation = selectImageRotation;
                }//if

                //パン・チルト・フリップ
                if (dic.ContainsKey("PTZENDLESS")) {
                    // The PTZ endless value is copied as an integer, and the item list is rebuilt
                    // with the argument false every time the key is present.
                    viewModel.PanTiltFlip = int.Parse(dic["PTZENDLESS"]);
                    // The pan-tilt-flip item list is created only when the device reports
                    // PTZENDLESS.
                    viewModel.PanTiltFlipItem =
                        CreatePanTiltFlipItems(false);
                }//if

                //スーパーダイナミック
                if (dic.ContainsKey("MEGASD")) {
                    // MEGASD and WDR write the same property.
                    viewModel.SuperDynamic_WideDynamic = int.Parse(dic["MEGASD"]);
                }//if

                //ワイドダイナミック（カメラ）
                if (dic.ContainsKey("WDR")) {
                    // WDR is read after MEGASD, so when the device reports both keys, the WDR
                    // value is the one kept.
                    viewModel.SuperDynamic_WideDynamic = int.Parse(dic["WDR"]);
                }//if

                //2014/09/05
                //ダーク補正
                if (dic.ContainsKey("DARKCOMP")) {
                    // The dark-correction value is stored even for cameras whose item list is
                    // cleared just below.
                    viewModel.DarkCorrection = int.Parse(dic["DARKCOMP"]);
                }//if
                // The category number from CameraSettingManager is used only in the item-clearing
                // condition below, where categories 5 and 8 match.
                int category = CameraSettingManager.Instance.GetCategory(dispCatalogName, viewModel.BaseModelName);
                // For the listed codes, the camera family helpers, a radar display name,
                // middle-low cameras, or categories 5 and 8, DarkCorrectionItem is set to null
                // after DarkCorrection was assigned. The value is kept but no choices are offered.
                if (dispCatalogName.Contains("S1110") || dispCatalogName.Contains("S1111") || dispCatalogName.Contains("S1112")
                    || dispCatalogName.Contains("S1130") || dispCatalogName.Contains("S1131") || dispCatalogName.Contains("S1132")
                    || dispCatalogName.Contains("S1432")
                    || dispCatalogName.Contains("S1510")    // ASM-5181 WV-S1510
                    || dispCatalogName.Contains("S1511") || dispCatalogName.Contains("S1531")
                    || dispCatalogName.Contains("S2110") || dispCatalogName.Contains("S2111") || dispCatalogName.Contains("S2130")
                    || dispCatalogName.Contains("S2131") || dispCatalogName.Contains("S2132")
                    || dispCatalogName.Contains("S2211") || dispCatalogName.Contains("S2231")
                    || dispCatalogName.Contains("S2511") || dispCatalogName.Contains("S2531")
                    || dispCatalogName.Contains("S2532")
                    || dispCatalogName.Contains("S61501")    // ASM-11641 WV-S61501
                    || dispCatalogName.Contains("S65501")    // ASM-11641 WV-S65501
                    || dispCatalogName.Contains("X85702")    // ASM-6687   WV-X85702
                    || dispCatalogName.Contains("X85402")    // ASM-6687   WV-X85402
                    || dispCatalogName.Contains("X6511")     // ASM-6687   WV-X6511
                    || dispCatalogName.Contains("X6531")     // ASM-6687   WV-X6531
                    || dispCatalogName.Contains("X86531")    // ASM-11641 WV-X86531
                    || dispCatalogName.Contains("X86530")    // ASM-11641 WV-X86530
                    || dispCatalogName.Contains("U85402")    // ASM-6687   WV-U85402
                    || viewModel.BaseModelName.Contains("S1110") || viewModel.BaseModelName.Contains("S1111") || viewModel.BaseModelName.Contains("S1112")
                    || viewModel.BaseModelName.Contains("S1130") || viewModel.BaseModelName.Contains("S1131") || viewModel.BaseModelName.Contains("S1132")
                    || viewModel.BaseModelName.Contains("S1432")
                    || viewModel.BaseModelName.Contains("S1510")    // ASM-5181 WV-S1510
                    || viewModel.BaseModelName.Contains("S1511") || viewModel.BaseModelName.Contains("S1531")
                    || viewModel.BaseModelName.Contains("S2110") || viewModel.BaseModelName.Contains("S2111") || viewModel.BaseModelName.Contains("S2130")
                    || viewModel.BaseModelName.Contains("S2131") || viewModel.BaseModelName.Contains("S2132")
                    || viewModel.BaseModelName.Contains("S2211") || viewModel.BaseModelName.Contains("S2231")
                    || viewModel.BaseModelName.Contains("S2511") || viewModel.BaseModelName.Contains("S2531")
                    || viewModel.BaseModelName.Contains("S2532")
                    || viewModel.BaseModelName.Contains("S61501")    // ASM-11641 WV-S61501
                    || viewModel.BaseModelName.Contains("S65501")    // ASM-11641 WV-S65501
                    || viewModel.BaseModelName.Contains("X85702")    // ASM-6687   WV-X85702
                    || viewModel.BaseModelName.Contains("X85402")    // ASM-6687   WV-X85402
                    || viewModel.BaseModelName.Contains("X6511")     // ASM-6687   WV-X6511
                    || viewModel.BaseModelName.Contains("X6531")     // ASM-6687   WV-X6531
                    || viewModel.BaseModelName.Contains("X86531")    // ASM-11641 WV-X86531
                    || viewModel.BaseModelName.Contains("X86530")    // ASM-11641 WV-X86530
                    || viewModel.BaseModelName.Contains("U85402")    // ASM-6687   WV-U85402

                    || Fixed5MCameraCommon.isFixed5MCamera(dispCatalogName) || Fixed5MCameraCommon.isFixed5MCamera(viewModel.BaseModelName)
                    || MultiSensorCameraCommon.IsMultiSensorCamera(dispCatalogName) || MultiSensorCameraCommon.IsMultiSensorCamera(viewModel.BaseModelName)
                    || RadarCommon.IsMillimeterWaveRadar(dispCatalogName)
                    || CompactDomeCameraCommon.IsCompactDomeCamera(dispCatalogName) || CompactDomeCameraCommon.IsCompactDomeCamera(viewModel.BaseModelName)
                    || Camera4kStdCommon.IsCamera4kStdCommon(dispCatalogName) || Camera4kStdCommon.IsCamera4kStdCommon(viewModel.BaseModelName)
                    || IrPtzCameraCommon.IsIrPtzCameraCommon(dispCatalogName) || IrPtzCameraCommon.IsIrPtzCameraCommon(viewModel.BaseModelName) // i-proカメラは47F以上でも必ずONにする
                    || CameraCatalogNameManager.IsMiddleLowCamera(dispCatalogName)  //ASM-8603
                    || category == 5 || category == 8) {      //ASM-9280  乙は除外対象
                    //ダーク補正をNULLに対して一律0が返却されるので、ここで必ずNULLにする
                    viewModel.DarkCorrectionItem = null;
                }//if

                //LED
                if (dic.ContainsKey("LED")) {
                    // The LED value is copied as an integer into LumpDisp.
                    viewModel.LumpDisp = int.Parse(dic["LED"]);
                }//if
                //BLC
                if (dic.ContainsKey("BLC")) {
                    // BLC is parsed first. HLC is consulted only when BLC equals the Off setting.
                    int tempBlc = int.Parse(dic["BLC"]);
                    // Off is the one BLC value that HLC can override.
                    if(tempBlc == (int)BackLightCorrectionSetting.Off){
                        // When BLC is Off and HLC parses to 1, the stored value becomes HighLight.
                        // HLC is ignored for every other BLC value.
                        if(dic.ContainsKey("HLC") && int.Parse(dic["HLC"]) == 1){
                            // HighLight replaces Off only in this combined case.
                            tempBlc = (int)BackLightCorrectionSetting.HighLight;
                        }//if
                    }//if
                    // The final value is stored: either BLC unchanged or the HighLight substitute.
                    viewModel.BackLightCorrection = tempBlc;
                }//if
                //明るさ調整
                if (dic.ContainsKey("ALCELC")) {
                    // The ALCELC strings map as follows: "shutter" to 0, "flickeress" to 1,
                    // "flickeress_60" to 2. "elc" and every unlisted string map to the Elc enum
                    // value.
                    switch (dic["ALCELC"]) {
                        case "shutter":
                            viewModel.AmountOfLightControl = 0;
                            break;
                        case "flickeress":
                            viewModel.AmountOfLightControl = 1;
                            break;
                        case "flickeress_60":
                            viewModel.AmountOfLightControl = 2;
                            break;
                        case "elc":
                        // Unknown light-control strings are treated the same as "elc".
                        default:
                            // Elc is both the explicit and the fallback choice.
                            viewModel.AmountOfLightControl = (int)DeviceEditorDataModel.DeviceEditorDefine.AmountOfLightControl.Elc;
                            break;
                    }//switch
                }//if
                //オートスロー　シャッター
                if (dic.ContainsKey("SENSITIVITY")) {
                    // Each pair of strings shares one index; for example, "2_30" and "1_15" both
                    // give 1. Indexes run from 0 to 5, and any unlisted string selects
                    // FixedShutterMode.
                    switch (dic["SENSITIVITY"]) {
                        case "off":
                        case "1_30":
                            // "off" and "1_30" share index 0.
                            viewModel.AutoSlowShutter = 0;
                            break;
                        case "2_30":
                        case "1_15":
                            viewModel.AutoSlowShutter = 1;
                            break;
                        case "4_30":
                        case "1_7.5":
                            viewModel.AutoSlowShutter = 2;
                            break;
                        case "6_30":
                        case "1_5":
                            viewModel.AutoSlowShutter = 3;
                            break;
                        case "10_30":
                        case "1_3":
                            viewModel.AutoSlowShutter = 4;
                            break;
                        case "16_30":
                        case "0.5333":
                            viewModel.AutoSlowShutter = 5;
                            break;
                        default:
                            // An unknown sensitivity string falls back to fixed shutter mode
                            // rather than leaving the previous value.
                            viewModel.AutoSlowShutter = (int)DeviceEditorDataModel.DeviceEditorDefine.AutoSlowShutter.FixedShutterMode;
                            break;
                    }//switch
                }//if

                //ELC の「昼夜切替」 「明暗切替」(BW)に関して
                if (dic.ContainsKey("BW")) {
                    // The BW strings map as follows: "off" to 0, "on" to always-on, "auto" and
                    // "auto1" to auto 1, "auto2" and "auto3" to their own modes. Any other string
                    // stores 99.
                    switch (dic["BW"]) {
                        case "off":
                            viewModel.SwitchingBlackAndWhite = 0;
                            break;
                        case "on":
                            viewModel.SwitchingBlackAndWhite =
                                (int)DeviceEditorDataModel.DeviceEditorDefine.SwitchBlackAndWhite.BWAlwaysOnNV;
                            break;
                        case "auto":
                        case "auto1":
                            viewModel.SwitchingBlackAndWhite =
                                (int)DeviceEditorDataModel.DeviceEditorDefine.SwitchBlackAndWhite.BWAutoNV1;
                            break;
                        case "auto2":
                            viewModel.SwitchingBlackAndWhite =
                                (int)DeviceEditorDataModel.DeviceEditorDefine.SwitchBlackAndWhite.BWAutoNV2;
                            break;
                        case "auto3":
                            viewModel.SwitchingBlackAndWhite =
                                (int)DeviceEditorDataModel.DeviceEditorDefine.SwitchBlackAndWhite.BWAutoNV3;
                            break;
                        default:
                            // 99 is the stored value for an unknown BW string.
                            viewModel.SwitchingBlackAndWhite = 99;
                            break;
                    }//switch
                }//if

                //VMDアラーム
                if (dic.ContainsKey("VMDSTATUS1")) {
                    // Only "disable" and "enable" change VmdAlarm. Any other value leaves it as it
                    // was.
                    switch (dic["VMDSTATUS1"]) {
                        case "disable":
                            viewModel.VmdAlarm = (int)DeviceEditorDataModel.DeviceEditorDefine.VmdAlarm.Off;
                            break;
                        case "enable":
                            viewModel.VmdAlarm = (int)DeviceEditorDataModel.DeviceEditorDefine.VmdAlarm.On;
                            break;
                    }//switch
                }//if

                //初期値をセット
                int start_sx = -1;
                // The four corner coordinates start at -1 so that missing or unparsable keys can
                // be told apart from a real 0.
                int start_sy = -1;
                int end_sx = -1;
                int end_sy = -1;

                //GET_INFOで映像検知エリアが取得できた時
                int parsedValue;
                // TryParse is used here, so a non-numeric coordinate leaves that corner at -1
                // instead of throwing.
                if (dic.ContainsKey("VMDULX1") && int.TryParse(dic["VMDULX1"], out parsedValue)) {
                    start_sx = parsedValue;
                }//if
                if (dic.ContainsKey("VMDULY1") && int.TryParse(dic["VMDULY1"], out parsedValue)) {
                    start_sy = parsedValue;
                }//if
                if (dic.ContainsKey("VMDBRX1") && int.TryParse(dic["VMDBRX1"], out parsedValue)) {
                    end_sx = parsedValue;
                }//if
                if (dic.ContainsKey("VMDBRY1") && int.TryParse(dic["VMDBRY1"], out parsedValue)) {
                    // The area counts as unset only when all four coordinates parsed to exactly 0.
                    // A missing key leaves -1 and therefore counts as set. For example, a
                    // dictionary with only VMDULX1 set to "0" still gives IsVMDArea true.
                    end_sy = parsedValue;
                }//if

                //座標がすべて0であれば未設定
                if (start_sx == 0 && start_sy == 0 &&
                    end_sx == 0 && end_sy == 0) {
                    //全域＝無し
                    viewModel.IsVMDArea = false;
                }//if
                else {
                    //全域＝有り
                    viewModel.IsVMDArea = true;
                }//else

                // ---------------------
                for (int iCount = 0; iCount < 8; iCount++) {
                    // Keys ORGADD1 to ORGADD8 are read in order. A missing key adds an empty
                    // string in its place, so exactly eight entries are appended per call.
                    string strOrgAdd = "ORGADD" + (iCount + 1).ToString();
                    // The empty string is what is stored for an absent address slot.
                    string orgAddress = string.Empty;
                    if (dic.ContainsKey(strOrgAdd)) {
                        orgAddress = dic[strOrgAdd];
                    }//if
                    // The list is appended to, not cleared here, so its contents depend on what
                    // OrgAddrs already held.
                    viewModel.OrgAddrs.Add(orgAddress);
                }//for

                // ---------------------
                //感度
                if (dic.ContainsKey("VMDSENSE")) {
                    // VMDSENSE may be either a number or a word.
                    int vmdsensitivity;
                    // A numeric VMDSENSE is stored directly. Otherwise the words high3 to low map
                    // to 1 to 6, and an unlisted word leaves VmdSensitivity unchanged.
                    if (int.TryParse(dic["VMDSENSE"], out vmdsensitivity)) {
                        viewModel.VmdSensitivity = vmdsensitivity;
                    }//if
                    else {
                        // Word mapping: high3 gives 1, high2 gives 2, high1 gives 3, high gives 4,
                        // mid gives 5, low gives 6.
                        switch (dic["VMDSENSE"]) {
                            case "high3":
                                viewModel.VmdSensitivity = 1;
                                break;
                            case "high2":
                                viewModel.VmdSensitivity = 2;
                                break;
                            case "high1":
                                viewModel.VmdSensitivity = 3;
                                break;
                            case "high":
                                viewModel.VmdSensitivity = 4;
                                break;
                            case "mid":
                                viewModel.VmdSensitivity = 5;
                                break;
                            case "low":
                                viewModel.VmdSensitivity = 6;
                                break;
                        }//switch
                    }//else
                }//if
                //ASM-461　SMR10のマイク感度
                if (dic.ContainsKey("MIC_SENS")) {
                    // The microphone sensitivity is copied as an integer with no range check.
                    viewModel.MicSensitivity = int.Parse(dic["MIC_SENS"]);
                }//if
                // The dictionary value may later be overwritten by the smartCoding parameter for
                // the model IDs checked near the end.
                if (dic.ContainsKey("SMARTCODING")) {
                    // Only a value of 4 enables smart coding and stores 1. Any other number stores
                    // 0.
                    if (int.Parse(dic["SMARTCODING"]) == 4) {
                        viewModel.SmartCoding = 1;
                    }
                    else {
                        viewModel.SmartCoding = 0;
                    }//else
                }//if
                // The fisheye upside-down value is kept as a string, not parsed.
                if (dic.ContainsKey("FISHEYE_UPSIDEDOWN")) {
                    viewModel.FishEyeUpsideDown = dic["FISHEYE_UPSIDEDOWN"];
                }
            }//if
            // Marks in the log the point after device values have been applied.
            APLog.PrintEx("ASM300", LogLevel.INF, "★★★Camera setdata★★★");
            // Dumps all view-model properties at this point. The final dump at the end allows a
            // comparison with what the recorder and name-suffix steps change.
            viewModel.OutputProperties();


            //ビットレート情報
            if (!isMic) {
                //レコーダーのとき
                if (modelID != 20000) {
                    //register_recorder_bandwidthの情報
                    FW.Common.recparameter recParam = Lorvolin.Bus.Asx.FW.Common.CameraSettingManager.Instance.GetRecParamRecId(modelID, recResolution, recVersion);
                    // The recorder parameters are looked up by model ID, recorder resolution and
                    // recorder version. This block runs only for a model ID other than 20000, when
                    // that lookup and the resolution list from GetAdvancedCameraSetting are both
                    // non-null.
                    if (recParam != null && resolutionList != null) {
                        // Logged only when the recorder parameters were applied.
                        APLog.PrintEx("ASM300", LogLevel.INF, "Recorder ");
                        // The recorder's resolution id is the preferred stream-1 resolution.
                        int selectedResolution = recParam.resolutionid;
                        // The recorder id is kept only if it appears in resolutionList.resolution.
                        // Otherwise the list's default id is used. For example, if
                        // recParam.resolutionid is not in the list, defaultid replaces it.
                        viewModel.Stream1Resolution = resolutionList.resolution.Where(data => data.id == selectedResolution).Select(data => data.id).DefaultIfEmpty(resolutionList.defaultid).First();
                        // With compression technology 1, the list check is bypassed.
                        if (viewModel.CompressionTechnology == 1) {
                            // The recorder id is used as is, even when it is absent from the list.
                            viewModel.Stream1Resolution = recParam.resolutionid;
                        }//if

                        // The default is synced so the recorder-chosen resolution counts as
                        // unchanged when the stream 2 to 4 tables are built below.
                        viewModel.Stream1ResolutionDefault = viewModel.Stream1Resolution;

                        //映像の回転は解像度変更イベントで項目生成するので、逆転している項目をリセットする
                        if (viewModel.ImageRotationItem != null) {
                            // The angle chosen earlier is saved before the reset.
                            int imageRotation = viewModel.ImageRotation;
                            // ImageRotation is set to -1 before the item list is replaced, so the
                            // old angle is not applied against the new list.
                            viewModel.ImageRotation = -1;
                            // The items are rebuilt for the recorder-chosen stream-1 resolution.
                            // The saved angle is passed by ref and may be adjusted to fit the new
                            // list.
                            viewModel.ImageRotationItem = CreateImageRotationItems(viewModel.Stream1Resolution, ref imageRotation);
                            // The possibly adjusted angle is restored after the new items are in
                            // place.
                            viewModel.ImageRotation = imageRotation;
                        }//if
                    }
                }

                //ストリーム2以降は解像度が変わった場合に変更する必要があるので、事前に項目生成を行う
                int defResolution2 = 0;

                //4映像カメラの場合(ストリーム2の解像度一覧のみ生成必要)
                if (maxStreamCount >= 2) {
                    //解像度一覧作成
                FW.Common.CameraSettingManager.ResolutionInfo resolutionList2 =
                        GetMpegH264ResolutionListImagePattern(viewModel.SearchModelName, (Logic.Equipments.CompressType)((byte)viewModel.CompressionTechnology),
                        0, 0, viewModel, modelID, viewModel.Stream1Resolution, ref defResolution2, viewModel.BaseModelName, 2, fourStreamMode);
                    // The stream-2 list is built with the compression value cast through byte to
                    // CompressType, stream index 2 and the mode string. The current stream-2 value
                    // goes to the table builder by ref. The table builder's flag argument is true
                    // only when stream 1 and the four-stream mode both still equal their defaults.
                    int stream2Resolution = viewModel.Stream2Resolution;
                    // ストリーム2解像度コンボ作成、最大ビットレートで選択できない解像度の場合は初期値を返してくる
                    viewModel.Stream2ResolutionItem =
                        GetResolutionTableImagePattern(resolutionList2.resolutionlist,
                        (viewModel.Stream1Resolution == viewModel.Stream1ResolutionDefault)
                        && (viewModel.FourStreamMode == viewModel.FourStreamModeDefault),
                        viewModel.Stream2ResolutionDefault, defResolution2, ref stream2Resolution);
                    // Stores the stream-2 value that the table builder returned, which may differ
                    // from the one passed in.
                    viewModel.Stream2Resolution = stream2Resolution;
                }

                //4映像カメラの場合(ストリーム3の解像度一覧のみ生成必要)
                if (maxStreamCount >= 3) {
                    //解像度一覧作成
                FW.Common.CameraSettingManager.ResolutionInfo resolutionList3 =
                        GetMpegH264ResolutionListImagePattern(viewModel.SearchModelName, (Logic.Equipments.CompressType)((byte)viewModel.CompressionTechnology),
                        0, 0, viewModel, modelID, viewModel.Stream1Resolution, ref defResolution2, viewModel.BaseModelName, 3, fourStreamMode);
                    // Stream 3 is built like stream 2. The same defResolution2 variable is passed
                    // by ref to each list builder, so each call starts from whatever the previous
                    // one left in it.
                    int stream3Resolution = viewModel.Stream3Resolution;
                    //ストリーム3解像度コンボ作成、最大ビットレートで選択できない解像度の場合は初期値を返してくる
                    viewModel.Stream3ResolutionItem =
                        GetResolutionTableImagePattern(resolutionList3.resolutionlist,
                        (viewModel.Stream1Resolution == viewModel.Stream1ResolutionDefault)
                        && (viewModel.FourStreamMode == viewModel.FourStreamModeDefault),
                        viewModel.Stream3ResolutionDefault, defResolution2, ref stream3Resolution);
                    // Stores the possibly adjusted stream-3 value.
                    viewModel.Stream3Resolution = stream3Resolution;
                }

                // The stream-4 list is built only when at least four streams are allowed.
                if (maxStreamCount >= 4) {
                    //解像度一覧作成
                    FW.Common.CameraSettingManager.ResolutionInfo resolutionList4 =
                        GetMpegH264ResolutionListImagePattern(viewModel.SearchModelName, (Logic.Equipments.CompressType)((byte)viewModel.CompressionTechnology),
                        0, 0, viewModel, modelID, viewModel.Stream1Resolution, ref defResolution2, viewModel.BaseModelName, 4, fourStreamMode);
                    // Stream 4 is built the same way, with index 4.
                    int stream4Resolution = viewModel.Stream4Resolution;
                    //ストリーム4解像度コンボ作成、最大ビットレートで選択できない解像度の場合は初期値を返してくる
                    viewModel.Stream4ResolutionItem =
                        GetResolutionTableImagePattern(resolutionList4.resolutionlist,
                        (viewModel.Stream1Resolution == viewModel.Stream1ResolutionDefault)
                        && (viewModel.FourStreamMode == viewModel.FourStreamModeDefault),
                        viewModel.Stream4ResolutionDefault, defResolution2, ref stream4Resolution);
                    // Stores the possibly adjusted stream-4 value.
                    viewModel.Stream4Resolution = stream4Resolution;
                }
            }//if

            //レコカメラの場合はスマートコーディングを優先
            if ((modelID == 20012) ||
                (modelID == 20013) ||
                (modelID == 20014) ||
                (modelID == 20015) ||
                (modelID == 20016) ||
                (modelID == 20017) ||
                (modelID == 20018) ||
                (modelID == 20022) ||
                (modelID == 20019) ||
                (modelID == 20020) ||
                (modelID == 20021)) {
                // For the listed model IDs the smartCoding parameter overrides the value read from
                // SMARTCODING. 20011 is not in this list.
                viewModel.SmartCoding = smartCoding;
            }
            // Ver2.00以上ならスマートコーディングを優先
            else if (modelID == 20011) {
                // For model ID 20011 the override depends on the recorder version.
                double compVersion = 0;
                // The parse uses the invariant culture. An unparsable version keeps the
                // dictionary-derived smart coding value.
                if (double.TryParse(EquipmentManager.AdjustVersion(recVersion),
                                System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture,
                                out compVersion)) {
                    // The override applies at or above the double that RecVersionToDouble gives
                    // for Version_2_00. For example, a parsed 2.10 overrides, and a parsed 1.50
                    // does not.
                    if (compVersion >= DeviceEditorDataModel.DeviceEditorDefine.RecVersionToDouble(DeviceEditorDataModel.DeviceEditorDefine.RecVersion.Version_2_00)) {
                        // Same override as for the listed model IDs, applied here only after the
                        // version test passes.
                        viewModel.SmartCoding = smartCoding;
                    }//if
                }//if
            }//else

            // 視野角を設定
            if (modelID != 0) { // ASM-5731
                // The whole block is skipped when modelID is 0. For fisheye cameras the markers
                // are tried on the search and base model names, and the first match sets the mode.
                // No parenthesized marker is a substring of another, and the "-1" to "-4" test
                // comes last. With no match, the mode set from FISHEYE_IMAGEMODE stays.
                if (isFishEye) {
                    // 映像選択を設定
                    if (viewModel.SearchModelName.Contains("(FE)") ||
                        viewModel.BaseModelName.Contains("(FE)") //ASM-7525
                    ) {
                        // The "(FE)" marker selects the single fisheye view.
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Fisheye;
                    } else if (viewModel.SearchModelName.Contains("(1PTZ)") ||
                                viewModel.BaseModelName.Contains("(1PTZ)") //ASM-7525
                    ) {
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.SinglePTZ;
                    } else if (viewModel.SearchModelName.Contains("(4PTZ)") ||
                                viewModel.BaseModelName.Contains("(4PTZ)") //ASM-7525
                    ) {
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.QuadPTZ;
                    } else if (viewModel.SearchModelName.Contains("(FE+P)") ||
                                viewModel.BaseModelName.Contains("(FE+P)") //ASM-7525
                    ) {
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FishEye_Panorama;
                    } else if (viewModel.SearchModelName.Contains("(FE+DP)") ||
                                viewModel.BaseModelName.Contains("(FE+DP)") //ASM-7525
                    ) {
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Double_F_DQ;
                    } else if (viewModel.SearchModelName.Contains("(FE+4PTZ)") ||
                                viewModel.BaseModelName.Contains("(FE+4PTZ)") //ASM-7525
                    ) {
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FishEye_QuadPTZ;
                    } else if (viewModel.SearchModelName.Contains("(P)") ||
                                viewModel.BaseModelName.Contains("(P)") //ASM-7525
                    ) {
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Panorama;
                    } else if (viewModel.SearchModelName.Contains("(DP)") ||
                                viewModel.BaseModelName.Contains("(DP)") //ASM-7525
                    ) {
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.WPanorama;
                    } else if (viewModel.SearchModelName.Contains("(FE+1PTZ)") ||
                                viewModel.BaseModelName.Contains("(FE+1PTZ)") //ASM-7525
                    ) {
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FishEyeAndPTZ;
                    } else if (viewModel.SearchModelName.Contains("(COR)") ||
                                viewModel.BaseModelName.Contains("(COR)") //ASM-7525
                    ) {
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Corridor;
                    } else if (viewModel.SearchModelName.Contains("(FE+COR)") ||
                                viewModel.BaseModelName.Contains("(FE+COR)") //ASM-7525
                    ) {
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FisheyeAndCorridor;
                    } else if (viewModel.SearchModelName.Contains("-1") ||
                                viewModel.SearchModelName.Contains("-2") ||
                                viewModel.SearchModelName.Contains("-3") ||
                                viewModel.SearchModelName.Contains("-4") ||
                                viewModel.BaseModelName.Contains("-1") || //ASM-7525
                                viewModel.BaseModelName.Contains("-2") || //ASM-7525
                                viewModel.BaseModelName.Contains("-3") || //ASM-7525
                                viewModel.BaseModelName.Contains("-4")    //ASM-7525
                    ) {
                        // ASM-4200 Start 4映像表示、ASM-13916 4映像表示 rev PTZ合成 プレビュー再生画面新規追加
                        if (viewModel.FourStreamMode != (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FourStream_r16_9) {
                            // The wider 16:9 four-stream mode is kept if it is already selected.
                            // Any other mode becomes FourStream.
                            viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FourStream;
                        }
                        // ASM-4200 End
                    }//else

                    // The default is synced whether or not a marker matched, so the final mode
                    // counts as unchanged.
                    viewModel.FourStreamModeDefault = viewModel.FourStreamMode;
                }//if
            }//if

            // マルチセンサーカメラの映像選択を設定
            if (modelID != 0) { // ASM-5731
                // Runs after the fisheye block, so for a camera flagged both fisheye and
                // multi-sensor, this block's choice is the one kept. Like the fisheye block, it is
                // skipped when modelID is 0.
                if (isMultiSensor) {
                    // 映像選択を設定
                    if (viewModel.SearchModelName.Contains("-1") ||
                        viewModel.SearchModelName.Contains("-2") ||
                        viewModel.SearchModelName.Contains("-3") ||
                        viewModel.SearchModelName.Contains("-4") ||
                        viewModel.BaseModelName.Contains("-1") || //ASM-7525
                        viewModel.BaseModelName.Contains("-2") || //ASM-7525
                        viewModel.BaseModelName.Contains("-3") || //ASM-7525
                        viewModel.BaseModelName.Contains("-4")    //ASM-7525
                    ) {
                        // A "-1" to "-4" marker in either name selects FourStream.
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.FourStream;
                    } else {
                        // Without such a marker a multi-sensor camera is set to Normal, replacing
                        // any mode that came from IMAGESELECT.
                        viewModel.FourStreamMode = (int)DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode.Normal;
                    }//else

                    // The default is synced so the name-derived mode counts as unchanged.
                    viewModel.FourStreamModeDefault = viewModel.FourStreamMode;
                }//if
            }//if

            // The final log line records the recorder model ID and resolution id used for this
            // pass.
            APLog.PrintEx("ASM300", LogLevel.INF, $"★★★Recorder setbin(Recorder:{modelID}, Resolution Id:{recResolution})★★★");
            // A second full property dump, taken after the recorder, smart coding and name-suffix
            // steps, for comparison with the dump taken after the dictionary values.
            viewModel.OutputProperties();
        }//CreateCameraInfo()
    }//DeviceSettingAssistant
}
