/*
 * Builds the advanced-setting view model for one camera or network microphone node. It draws on
 * the node's stored camera data, the recorder's rec parameters, capability tables and, for bulk
 * setting, a key/value dictionary. It first resolves the recorder model ID and the recorded
 * resolution, then fetches camera capability info and, for some models, narrows its rate, quality
 * and resolution lists. Network microphones take a short branch that fixes the codec and builds
 * only the AV timing choice; every other device fills a chain of option tables, where each Get
 * helper returns a list and may adjust the chosen value by ref. The live target is settled before
 * the JPEG resolution, JPEG refresh, stream, internet mode and auto-tracking lists because each of
 * those takes it as input, and CreateCameraInfo runs last on either branch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Data;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using System.ServiceModel;
using Lorvolin.Bus.AdminConsole.AcDocument;
using AcDocument = Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBAppLib;
using Lorvolin.Bus.Asx.FW;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// Assistantクラス
    /// </summary>
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// 機器編集モデルの変換
        /// </summary>
        /// <param name="eq">機器編集モデル</param>
        /// <param name="cam">カメラ情報</param>
        /// <param name="recProperty">レコーダのプロパティ設定情報</param>
        /// <param name="catalogName">機種カタログ名</param>
        /// <param name="dispCatalogName">表示用機種カタログ名</param>
        /// <param name="version">バージョン</param>
        /// <param name="resolution">解像度</param>
        /// <param name="rate">録画フレームレート</param>
        /// <param name="imageQuality">録画画質</param>
        /// <param name="audioRecording">音声録音詳細</param>
        /// <param name="eqType">設定画面の種類</param>
        /// <param name="isOffline">オフライン化</param>
        /// <param name="dispCatalogNameRec">録画表示用機種カタログ名</param>
        /// <param name="smartCoding">スマートエンコード</param>
        /// <param name="compressionTechnology">圧縮技術</param>
        /// <returns>高度な設定ビューモデル</returns>
        private static AdvancedSettingViewModel GetDeviceViewModelInfo(
            AdvancedSettingTreeNodeViewModel eq,
            CameraModel cam, 
            AcDocument.RecProperties recProperty, 
            Dictionary<string, string> setDataDic,
            string catalogName,
            string dispCatalogName,
            string version,
            string recVersion,
            string parentDispCatalogName,
            int resolution, 
            int rate, 
            int imageQuality,
            int audioRecording,
            RatioType ratio, 
            EquipmentSettingType eqType,
            bool isOffline,
            string dispCatalogNameRec,
            string recCameraName,
            int smartCoding,
            int compressionTechnology,
            string baseCatalogName)
        {
            // Logs the three model names that select the capability lookups below, so a wrong
            // option list can be traced back to the name that produced it.
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, 
                "Start " + "dispCatalogName=" + dispCatalogName
                + ", dispCatalogNameRec=" + dispCatalogNameRec
                + ", baseCatalogName=" + baseCatalogName);

            AdvancedSettingViewModel viewModel = new AdvancedSettingViewModel();

            // A node with a parent uses that parent as ParentDeviceInfo, and a top-level node is
            // its own parent. Both are direct casts, so a node that is not an
            // EquipmentSettingDataModel throws InvalidCastException here.
            if (eq.Parent != null)
            {
                viewModel.ParentDeviceInfo = (EquipmentSettingDataModel)eq.Parent;
            }
            else
            {
                viewModel.ParentDeviceInfo = (EquipmentSettingDataModel)eq;
            }
            // Most later reads go through viewModel.DeviceInfo, which is this same camera object,
            // so its stored values are the starting point for each by-ref helper below.
            viewModel.DeviceInfo = cam;
            viewModel.IsOffline = isOffline;
            viewModel.IPAddress = cam.IPAddress;
            viewModel.PortNumber = cam.HttpPortNo;
            // Model shows the camera's own display name, while SearchModelName comes from the
            // recorder-side name passed in, so the two can differ; the support and capability
            // lookups below try SearchModelName first and BaseModelName second.
            viewModel.Model = cam.DispCatalogName;
            viewModel.SearchModelName = dispCatalogNameRec;     // 画圧に必要なのでカメラ登録状態に依らず取得
            viewModel.BaseModelName = baseCatalogName;          // RecCapability検索キー
            viewModel.CameraTitle = cam.CameraName;
            viewModel.RecorderCameraTitle = recCameraName;
            viewModel.AsmCameraTitle = cam.CameraName;
            viewModel.CameraType = cam.PanTiltType;
            // This is the starting value. Only the camera-setting live branch and the
            // unsupported-camera check below replace it, so for other setting types the JPEG,
            // stream and tracking lists are built for this target.
            viewModel.Live = (int)AdvancedSettingViewModel.LiveTargetType.JpegOnly;

            // The recorder model ID is looked up from the parent's display catalog name. A result
            // of 0 makes the support check and the audio item creation below skip, and the same ID
            // is passed into the rate, quality, compression and launch helpers.
            int recorderModelId = GetRecorderModelIDForSetBin(parentDispCatalogName);

            //録画設定の機種名・バージョームよりカメラの解像度を取得する
            int resWidth = 0;
            // Width and height stay 0 when no rec parameter or no resolution entry is found, and
            // GetCamInfo then receives those zeros.
            int resHeight = 0;
            // The resolution argument is an ID, not a pixel size: the rec parameter found for it
            // carries a resolutionid, and a second lookup turns that into width and height.
            var recParam = CameraSettingManager.Instance.GetRecParamRecId(recorderModelId, resolution, recVersion);
            if (recParam != null)
            {
                // [Overview][引数Resolution]はこの時点では、フィールド[recparameter]内の"ImageSize_Main_ID"に「0～3」で渡される
                // （ただし[GetLiveTargetList]は"ImageSize_JpegOnly_ID"に対する処理で「10～14」も渡される）
                // [GetRecParamRecId]内で[RecorderSettingManager]より「0～14」を定義する
                var resolutionInfo = CameraSettingManager.Instance.GetResolutionByID(recParam.resolutionid);
                if (resolutionInfo != null)
                {
                    resWidth = resolutionInfo.width;
                    resHeight = resolutionInfo.height;
                }
            }
            viewModel.CompressionTechnology = compressionTechnology;
            // This is the capability info for the camera under its stored compress type and
            // recorded size. It may be null, and later steps check for that, passing null to
            // GetRate and GetQuality instead of its lists.
            CameraSettingManager.CamInfo camInfo = CameraSettingManager.Instance.GetCamInfo(viewModel.SearchModelName,
                viewModel.DeviceInfo.CompressType, resWidth, resHeight, smartCoding, viewModel.BaseModelName);
            // 募集停止機に対してもRecCapability対応に間引きを実施
            if (camInfo != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(viewModel.SearchModelName) &&
                RecCapabilityInfoManager.Instance.IsRecCapabilityName(viewModel.BaseModelName))
            {
                // Narrowing happens only when the search name itself has no RecCapability entry
                // but the base name does, yet the narrowing filters still key on the search name.
                APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "RecCapability対応カメラ間引き SearchModelName=" + viewModel.SearchModelName + ", BaseModelName=" + viewModel.BaseModelName + "　");

                // The radar flag stays false unless the model is a millimetre-wave radar with a
                // positive encoder channel that IsRadarCh accepts. A radar with channel 0 or no
                // device info gets the camera frame-rate list.
                bool isRadarCh = false;
                if (RadarCommon.IsMillimeterWaveRadar(viewModel.SearchModelName))
                {
                    if ((viewModel.DeviceInfo != null) && (viewModel.DeviceInfo.EncChannelId > 0))
                    {
                        isRadarCh = RadarCommon.IsRadarCh(viewModel.DeviceInfo.EncChannelId);
                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, $"レーダーCH={isRadarCh}");
                    }
                    else
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, $"レーダーだがCH不明な為、カメラ用フレームレートを作成");
                    }
                }
                // Each narrowed list replaces the matching list inside camInfo, so GetRate and
                // GetQuality later see only the narrowed rate and quality choices.
                camInfo.rate = CapabilityInfoCommon.NarrowDownFrameRateList(viewModel.SearchModelName, camInfo.rate, isRadarCh);
                camInfo.quality = CapabilityInfoCommon.NarrowDownQualityList(
                                        viewModel.SearchModelName, camInfo.quality);
                // Resolution narrowing also takes the device's stored compress type, so the same
                // model can end up with different resolution lists per codec.
                camInfo.resolution = CapabilityInfoCommon.NarrowDownResolutionList(viewModel.SearchModelName, camInfo.resolution, viewModel.DeviceInfo.CompressType, 1, "");
            }

            //NetworkMicの場合、MAX,進化版,H265 は非対応、PTZTypeはDefaultに固定
            if (!IsNetworkMic(dispCatalogName))
            {
                // Every device other than a network microphone builds the full set of lists below.
                // Each camera type row pairs an icon, a label and a numeric value, and rows appear
                // in the order added, not sorted by value; the icon also depends on the camera's
                // AI privacy guard setting.
                viewModel.CameraTypeItem = new DataTable();
                viewModel.CameraTypeItem.Columns.Add("CameraIcon", typeof(System.Windows.Media.Brush));
                viewModel.CameraTypeItem.Columns.Add("Text",typeof(string));
                viewModel.CameraTypeItem.Columns.Add("Value",typeof(int));

                // In every row the icon index equals the row's Value, so a new type must use the
                // same number in both places. The label resource suffix does not follow the value;
                // for example, the row with value 27 uses PANTILTTYPE_35 and the row with value 2
                // uses PANTILTTYPE_1.
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(1, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_0, 1);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(9, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_8, 9);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(10, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_9, 10);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(11, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_10, 11);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(6, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_5, 6);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(8, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_7, 8);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(13, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_12, 13);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(12, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_11, 12);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(17, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_16, 17);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(18, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_17, 18);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(24, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_23, 24);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(30, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_30, 30);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(31, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_31, 31);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(32, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_32, 32);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(34, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_34, 34);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(27, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_35, 27);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(28, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_36, 28);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(37, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_37, 37);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(40, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_40, 40);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(25, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_24, 25);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(33, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_33, 33);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(2, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_1, 2);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(4, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_3, 4);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(5, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_4, 5);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(19, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_25, 19);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(20, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_19, 20);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(200, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_199, 200);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(201, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_200, 201);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(41, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_41, 41);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(43, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_43, 43);
                viewModel.CameraTypeItem.Rows.Add(ResourceAssistant.GetCameraIcon(45, cam.AIPrivacyGuard), SettingMessageResource.EQP_CTL_PANTILTTYPE_45, 45);
                
                // ライブ設定
                if (eqType == EquipmentSettingType.CameraSetting)
                {
                    // Live target choices exist only on the camera setting screen. For models
                    // listed in the live image source mode manager under either name, a configured
                    // mode of 0 offers both targets and keeps the stored GetTarget; any other mode
                    // offers only the first entry and forces Live to 1, whatever the device had
                    // stored.
                    if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(viewModel.SearchModelName)
                        || VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(viewModel.BaseModelName))
                    {
                        // The mode is read once per call from the constant table, so changing that
                        // constant changes the list offered to every listed model at once.
                        int liveImageSourceMode = ConstantManager.Instance.GetAsInt("VSeriesLiveImageSourceMode");
                        viewModel.LiveItem = new DataTable();
                        viewModel.LiveItem.Columns.Add("Text", typeof(string));
                        viewModel.LiveItem.Columns.Add("Value", typeof(int));

                        viewModel.LiveItem.Rows.Add(SettingMessageResource.EQP_CTL_GETTARGET_1, 1);
                        // [-デュアルモード] - VS65_3_3
                        if (liveImageSourceMode == 0)
                        {
                            viewModel.LiveItem.Rows.Add(SettingMessageResource.EQP_CTL_GETTARGET_20, 2);
                            viewModel.Live = cam.GetTarget; // DBの値に合わせる
                        }
                        // [-デュアルモード]以外の設定値に依らず
                        else
                        {
                            viewModel.Live = 1; // Jpeg撮影のみ選択
                        }
                    }
                    else
                    {
                        // Models outside that list always get both targets and keep the stored
                        // GetTarget value unchanged.
                        viewModel.LiveItem = new DataTable();
                        viewModel.LiveItem.Columns.Add("Text", typeof(string));
                        viewModel.LiveItem.Columns.Add("Value", typeof(int));

                        viewModel.LiveItem.Rows.Add(SettingMessageResource.EQP_CTL_GETTARGET_1, 1);
                        viewModel.LiveItem.Rows.Add(SettingMessageResource.EQP_CTL_GETTARGET_20, 2);
                        viewModel.Live = cam.GetTarget;
                    }
                    
                    // GetAuthenticationItem receives the stored authentication value and an
                    // enabled flag that starts at 0, and may rewrite both by ref. Whether the
                    // camera is registered is passed as CameraId != 0, and these values are read
                    // from eq.CamModel rather than from cam.
                    int authenticationIsEnabled = 0;
                    int authentication = (int)eq.CamModel.Authentication;
                    viewModel.AuthenticationItem = GetAuthenticationItem(eq.EquipmentType, eq.CamModel.DispCatalogName, eq.CamModel.CatalogName, eq.CamModel.CameraId != 0, eq.OffLineFlag, ref authenticationIsEnabled, ref authentication, eq.CamModel.BaseCatalogName);
                    viewModel.Authentication = authentication;
                    viewModel.AuthenticationIsEnabled = authenticationIsEnabled;
                }
                else
                {
                    // Other setting types copy only the stored value and leave AuthenticationItem
                    // and AuthenticationIsEnabled as they were.
                    viewModel.Authentication = (int)eq.CamModel.Authentication;
                }

                // 会社Cで設定不可の機器を外した時の対象外カメラ一覧作成用
                // NetworkMicsを覆い隠してたので外出ししました
                if (recorderModelId != 0)
                {
                    // Support is checked only when a recorder model was resolved: first by search
                    // name and, if that fails, by base name, so a model unknown under its own name
                    // can still pass through its base. When recorderModelId is 0,
                    // IsSupportedCamera is not assigned here.
                    viewModel.IsSupportedCamera = RecorderSettingManager.Instance.IsSupportModel(parentDispCatalogName, recVersion, viewModel.SearchModelName);
                    if (!viewModel.IsSupportedCamera)
                    {
                        viewModel.IsSupportedCamera = RecorderSettingManager.Instance.IsSupportModel(parentDispCatalogName, recVersion, viewModel.BaseModelName);
                    }
                    // The log records the recorder, its version, the search name and the final
                    // support result, which decides whether live selection is disabled below.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Info, "Recorder:" + parentDispCatalogName + ", Recorder Version:" + recVersion + ", Camera Model:" + viewModel.SearchModelName + ", IsSupportedCamera = " + viewModel.IsSupportedCamera);

                }

                // When the guard is ON, the channel field holds the camera's own channel ID
                // instead of the stored guard channel. LinkedCameraAiPrivacyGuard below keeps the
                // stored guard channel in both cases.
                viewModel.IsAiPrivacyGuard = cam.AIPrivacyGuard;
                viewModel.IsAiPrivacyGuardCh = cam.AIPrivacyGuardCh; 
                if (viewModel.IsAiPrivacyGuard == AiPgType.ON)
                {
                    // Setting用 Onのとき、AIプライバシーガードOn先のチャンネルを格納
                    viewModel.IsAiPrivacyGuardCh = cam.ChannelId;
                }
                viewModel.LinkedCameraAiPrivacyGuard = cam.AIPrivacyGuardCh;     // 連動先のAIプライバシーガード設定
            
                // A catalog name of exactly "other", a model that IsOtherCamera flags, or an
                // unsupported camera disables live selection and forces Live to 1. This runs after
                // the live list is built and before the JPEG, stream and tracking lists, so those
                // lists are built for target 1.
                if (cam.CatalogName == "other" || CameraSettingManager.Instance.IsOtherCamera(cam.DispCatalogName, cam.BaseCatalogName)
                    || viewModel.IsSupportedCamera == false)
                {
                    viewModel.LiveIsEnabled = 0;
                    viewModel.Live = 1;
                }

                // 圧縮技術設定
                int compressionTechnologyVal = viewModel.DeviceInfo.CompressType;
                // The stored compress type goes in by ref, and GetCompressType may replace it with
                // a value valid for this recorder, model and version. The result feeds
                // CompressionTechnology, the Ai-VCA check and the smart coding check below, while
                // the rate, quality, JPEG and stream helpers still receive
                // DeviceInfo.CompressType. ParentDeviceInfo.RecorderInfo is dereferenced here, so
                // it has to be set.
                viewModel.CompressionTechnologyItem = GetCompressType(viewModel.SearchModelName, recorderModelId, recVersion, viewModel.ParentDeviceInfo.RecorderInfo.DispCatalogName, viewModel.ParentDeviceInfo.OffLineFlag, ref compressionTechnologyVal, viewModel.DeviceInfo);
                viewModel.CompressionTechnology = compressionTechnologyVal;

                // 録画フレームレート設定
                int rateVal = rate;
                // A limit of 0 passes no cap to GetRate. The RateLimit constant is applied only to
                // middle-low camera models with a mic, and only when the audio setting selects
                // encoding from the input mic.
                int rateLimit = 0;

                //ミドルローモデルⅠの有り、はフレームレートを15fpsへ限定(了解1010710_ASM-MRManager_2_仕様書外部調査_※要確認_有[1])
                if (CameraCatalogNameManager.IsMiddleLowCameraWithMic(viewModel?.SearchModelName))
                {
                    // The camera screen tests the audioRecording argument, while the bulk screen
                    // reads the AUDIO and AUDIOENC keys from setDataDic instead. Any other setting
                    // type, or a bulk setting with a null dictionary, never gets a limit.
                    if (eqType == EquipmentSettingType.CameraSetting)
                    {
                        if (audioRecording == (int)AdvancedSettingViewModel.AudioRecordingModeTypeInCam.SelectInputMic)
                        {
                            rateLimit = RateLimit;
                        }
                    }
                    else if (eqType == EquipmentSettingType.AllSetting && setDataDic != null)
                    {
                        // For example, AUDIO "inout" with AUDIOENC "2" sets the limit, while AUDIO
                        // "out", a missing AUDIOENC key, or AUDIOENC "x" (TryParse fails and
                        // leaves 0) keeps it at 0. The value tests are exact ordinal string
                        // comparisons.
                        int encAudioEnc = 0;

                        if (setDataDic.ContainsKey("AUDIO"))
                        {
                            if ((setDataDic["AUDIO"] == "in") || (setDataDic["AUDIO"] == "inout") || (setDataDic["AUDIO"] == "inout_full"))
                            {
                                if (setDataDic.ContainsKey("AUDIOENC") && Int32.TryParse(setDataDic["AUDIOENC"], out encAudioEnc))
                                {
                                    if (encAudioEnc == 2)
                                    {
                                        rateLimit = RateLimit;
                                    }
                                }
                            }
                        }
                    }
                }
                // 本格的にデータベース化するまでフレームレートはRecCapabilityInfoManager情報を利用する
                APLog.PrintEx("ASM300", APLog.LogLevel.Debug, $"GetRate前 rate={rateVal}");
                // GetRate builds the frame-rate list from the model names, the capability rate
                // list (null when camInfo is null) and the limit, and may adjust rateVal by ref.
                // The log lines on either side show that change.
                viewModel.RateItem = GetRate(viewModel.SearchModelName, (CompressType)viewModel.DeviceInfo.CompressType, 0, 0,
                    ref rateVal, camInfo == null ? null : camInfo.rate, false, viewModel.BaseModelName, rateLimit, viewModel);
                viewModel.Rate = rateVal;
                APLog.PrintEx("ASM300", APLog.LogLevel.Debug, $"GetRate後 rate={rateVal}");
                // RateDefault keeps the value GetRate returned, even when the checks below later
                // replace Rate.
                viewModel.RateDefault = rateVal;
                viewModel.RateLimit = rateLimit;

                //指定値がリストに含まれるかを確認して、なければリストをクリア
                if (!CheckRate(viewModel.Rate, viewModel.RateItem)) {
                    // If the chosen rate is not in the list, Rate becomes -1 and the list is
                    // dropped, so the view shows no rate choices at all rather than a list with no
                    // selection.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Debug, $"選択値がリストに含まれない為、リストをクリアする rate={rateVal}");
                    viewModel.Rate = -1;
                    viewModel.RateItem = null;
                }

                if (camInfo == null)
                {
                    //リストが空ではない場合、先頭の値を選択
                    if (viewModel.Rate == -1 && viewModel.RateItem != null && viewModel.RateItem.Rows.Count > 0 && viewModel.RateItem.Rows[0].ItemArray.Length >= 2)
                    {
                        // This branch applies only without capability info: a rate of -1 with a
                        // non-empty list falls back to the second column of the first row, cast to
                        // int.
                        viewModel.Rate = (int)viewModel.RateItem.Rows[0].ItemArray[1];
                    }
                }
                else if (camInfo.rate != null)
                {
                    // With capability info that has a rate list, an offline device ignores both
                    // the stored value and GetRate's value and takes the capability default rate.
                    // Online devices keep Rate as set above, and RateDefault is not updated here.
                    if(isOffline)
                    {
                        viewModel.Rate = camInfo.rate.defrate.value;
                    }
                }

                // JPEG解像度設定
                int jpegResolutionVal = viewModel.DeviceInfo.ResolutionType;
                // The JPEG resolution, JPEG refresh, stream type and internet mode helpers all
                // take the settled Live target and the stored compress type. Each may rewrite its
                // stored value by ref before that value is copied to the view model.
                viewModel.JpegResolutionItem = GetJpegResolution(catalogName, dispCatalogName, version, eqType, (CompressType)viewModel.DeviceInfo.CompressType, (AdvancedSettingViewModel.LiveTargetType)viewModel.Live, ref jpegResolutionVal);
                viewModel.JpegResolution = jpegResolutionVal;

                // JPEG画像取得レート設定
                float jpegImageUpdateSpeedVal = viewModel.DeviceInfo.FrameRate;
                // Unlike the other by-ref values, the refresh speed is a float because it starts
                // from DeviceInfo.FrameRate.
                viewModel.GetJpegImageUpdateSpeedItem = GetJpegRefresh(catalogName, dispCatalogName, version, eqType, (CompressType)viewModel.DeviceInfo.CompressType, (AdvancedSettingViewModel.LiveTargetType)viewModel.Live, ref jpegImageUpdateSpeedVal);
                viewModel.GetJpegImageUpdateSpeed = jpegImageUpdateSpeedVal;

                // 映像ストリーム設定
                int streamTypeVal = viewModel.DeviceInfo.StreamType;
                // GetStreamType receives the whole DeviceInfo rather than only catalog names and
                // version.
                viewModel.StreamTypeItem = GetStreamType(viewModel.DeviceInfo, eqType, (CompressType)viewModel.DeviceInfo.CompressType, (AdvancedSettingViewModel.LiveTargetType)viewModel.Live, ref streamTypeVal);
                viewModel.StreamType = streamTypeVal;

                // インターネットモード設定
                int internetModeVal = viewModel.DeviceInfo.InternetModeType;
                // The internet mode list depends only on setting type, compress type and live
                // target, not on the camera model.
                viewModel.InterNetModeItem = GetInternetModeItem(eqType, (CompressType)viewModel.DeviceInfo.CompressType, (AdvancedSettingViewModel.LiveTargetType)viewModel.Live, ref internetModeVal);
                viewModel.InterNetMode = internetModeVal;

                // SLL設定
                if (eqType == EquipmentSettingType.CameraSetting || eqType == EquipmentSettingType.AllSetting)
                {
                    // The SSL list and value are set only when LiveIsEnabled is 1, so cameras
                    // disabled by the "other" or unsupported check above get neither. Rows 0 and 1
                    // use the same two labels as the cipher list.
                    if (viewModel.LiveIsEnabled == 1)
                    {
                        viewModel.SSLItem = new DataTable();
                        viewModel.SSLItem.Columns.Add("Text", typeof(string));
                        viewModel.SSLItem.Columns.Add("Value", typeof(int));
                        viewModel.SSLItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0);
                        viewModel.SSLItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
                        //カメラからのDB取得はliveIPからだけらしく、普通はログインしてないからここで値が入らない = DBでいいや
                        viewModel.SSL = viewModel.DeviceInfo.Ssl;
                    }
                }
            
                //Sv300
                if(recorderModelId == (int)RecorderModelID.Models.SV300Rm || recorderModelId == (int)RecorderModelID.Models.SV300MidRw || 
                    recorderModelId == (int)RecorderModelID.Models.SV300Rl || recorderModelId == (int)RecorderModelID.Models.SV300DlRd ||         
                    recorderModelId == (int)RecorderModelID.Models.SV300DlRdxb || recorderModelId == (int)RecorderModelID.Models.SV300DlRln || 
                    recorderModelId == (int)RecorderModelID.Models.SV300DlRlnxb || recorderModelId == (int)RecorderModelID.Models.SV600Rheavy || 
                    recorderModelId == (int)RecorderModelID.Models.SV600Rlarge ||recorderModelId == (int)RecorderModelID.Models.SV300ModelC || 
                    recorderModelId == (int)RecorderModelID.Models.SV300MidR ||recorderModelId == (int)RecorderModelID.Models.SV300MidL )
                {
                    // 暗号化通信設定
                    viewModel.CipherItem = new DataTable();
                    // The cipher choice is built only for the recorder IDs named in the condition
                    // above. For any other recorder, CipherItem and Cipher are not assigned here.
                    viewModel.CipherItem.Columns.Add("Text", typeof(string));
                    viewModel.CipherItem.Columns.Add("Value", typeof(int));
                    viewModel.CipherItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0);
                    viewModel.CipherItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
                    viewModel.Cipher = viewModel.DeviceInfo.Cipher;
                }

                // 自動トラッキング設定
                int autoTrackingVal = viewModel.DeviceInfo.AutoTracking;
                // Auto-tracking depends on catalog names, version, setting type and the Live
                // target, but not on compress type.
                viewModel.AutoTrackingItem = GetAutoTracking(catalogName, dispCatalogName, version, eqType, (AdvancedSettingViewModel.LiveTargetType)viewModel.Live, ref autoTrackingVal);
                viewModel.AutoTracking = autoTrackingVal;

                // 録画詳細項目設定
                int imageQualityVal = imageQuality;
                // Quality uses the recorder model ID and the capability quality list, which was
                // narrowed earlier for RecCapability base models. The starting value comes from
                // the imageQuality argument, not from DeviceInfo.
                viewModel.ImageQualityItem = GetQuality(viewModel.SearchModelName, (CompressType)viewModel.DeviceInfo.CompressType, 0, 0, recorderModelId, ref imageQualityVal, camInfo == null ? null : camInfo.quality, viewModel.BaseModelName);
                viewModel.ImageQuality = imageQualityVal;

                // 音声録音詳細で使用する項目
                if (camInfo != null && camInfo.isecording)
                {
                    // Audio items are touched only when capability info says the camera records
                    // audio. A recorder ID of 0 clears the list; when camInfo is null or its flag
                    // is false, AudioRecordingItem and AudioRecording are not assigned here.
                    if (recorderModelId != 0)
                    {
                        // The chosen audio value is the caller's audioRecording, the same argument
                        // the frame-rate limit check used above.
                        viewModel.AudioRecordingItem = CreateAudioRecordingItems(false, recorderModelId);
                        viewModel.AudioRecording = audioRecording;
                    }
                    else
                    {
                        viewModel.AudioRecordingItem = null;
                    }
                }
           
                // Ai-Vca
                // [[DB]AIVCA] プライバシーガード = ON ならAi-VCA付加OFFで強制固定ラジオ
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.AiPrivacyGuard) &&
                    (recorderModelId == 20000 ||
                    recorderModelId == (int)RecorderModelID.Models.SV300Rm ||
                    eqType == EquipmentSettingType.RecorderSetting) && cam.AIPrivacyGuard == 0)
                {
                    // The Ai-VCA block needs the AI privacy guard licence option, a recorder ID of
                    // 20000 or SV300Rm (or the recorder setting screen), and the guard switched
                    // off on this camera. When the guard is on, none of the MOR lists or values
                    // are assigned.
                    bool displayAiVcaMOR = false;

                    // Ai-VCAON/INITIALLEARN/NORMALLEARN　アイテム作成
                    if (compressionTechnologyVal == (int)CompressType.H265VCA_Enh || compressionTechnologyVal == (int)CompressType.H265VCA)
                    {
                        // The MOR on/off list exists only for the two VCA H.265 compress types,
                        // checked against the value GetCompressType settled on; row values are 2
                        // then 1.
                        viewModel.MORItem = new DataTable();
                        viewModel.MORItem.Columns.Add("Text", typeof(string));
                        viewModel.MORItem.Columns.Add("Value", typeof(int));
                        viewModel.MORItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 2);
                        viewModel.MORItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
                        displayAiVcaMOR = true;
                    }

                    // MOR is 1 only when the camera's enable flag is set and the MOR list was
                    // built; any other codec therefore always ends at 2, even if the flag is set.
                    if (cam.PCMOREnableFlag && displayAiVcaMOR != false)
                    {
                        viewModel.MOR = 1;
                    }
                    else
                    {
                        viewModel.MOR = 2;
                    }

                    // The initial and normal learning lists are built whatever the codec. Their
                    // rows depend on PcMorFrameRate: 1 gives five initial and eight normal rows, 5
                    // gives three and four, and any other value gives one row each, with value 65
                    // in both lists.
                    viewModel.MORInitItem = new DataTable();
                    viewModel.MORInitItem.Columns.Add("Text", typeof(string));
                    viewModel.MORInitItem.Columns.Add("Value", typeof(int));
                    if (PCMORComponent.Instance.PcMorFrameRate == 1)
                    {
                        // 準拠率１
                        viewModel.MORInitItem.Rows.Add("30" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 4);
                        // The same label maps to different values per rate; for example, label 60
                        // gives 7 at rate 1 and 38 at rate 5, and label 300 gives 38 at rate 1.
                        viewModel.MORInitItem.Rows.Add("60" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 7);
                        viewModel.MORInitItem.Rows.Add("100" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 13);
                        viewModel.MORInitItem.Rows.Add("200" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 26);
                        viewModel.MORInitItem.Rows.Add("300" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 38);
                    }
                    else if (PCMORComponent.Instance.PcMorFrameRate == 5)
                    {
                        // 準拠率５
                        viewModel.MORInitItem.Rows.Add("30" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 20);
                        viewModel.MORInitItem.Rows.Add("60" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 38);
                        viewModel.MORInitItem.Rows.Add("100" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 65);
                    }
                    else
                    {
                        // 準拠率１が存在しない場合も準拠関係無くフレームレートを最大値表示とする
                        // ※ 準拠率5の場合はNWカメラモデル1など特殊カメラの場合はPcMorFrameRateが[ConstantManager.cs/IniRead()]~[CreateTable()]間の何らかの処理から5になるエラーがある現象を確認(V45UAT自大-PC_MOR学習時間設定関連)
                        viewModel.MORInitItem.Rows.Add("33" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 65);
                    }
                    // The stored initial learning value is assigned as it is, without a check
                    // against the rows just built.
                    viewModel.MORInit = cam.PCMORInitialLearn;

                    viewModel.MORNormalItem = new DataTable();
                    viewModel.MORNormalItem.Columns.Add("Text", typeof(string));
                    viewModel.MORNormalItem.Columns.Add("Value", typeof(int));
                    if (PCMORComponent.Instance.PcMorFrameRate == 1)
                    {
                        // 準拠率１
                        viewModel.MORNormalItem.Rows.Add("100" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 4);
                        viewModel.MORNormalItem.Rows.Add("180" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 7);
                        viewModel.MORNormalItem.Rows.Add("240" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 10);
                        viewModel.MORNormalItem.Rows.Add("300" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 13);
                        viewModel.MORNormalItem.Rows.Add("600" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 26);
                        viewModel.MORNormalItem.Rows.Add("900" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 38);
                        viewModel.MORNormalItem.Rows.Add("1200" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 52);
                        viewModel.MORNormalItem.Rows.Add("1500" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 65);
                    }
                    else if (PCMORComponent.Instance.PcMorFrameRate == 5)
                    {
                        // 準拠率５
                        viewModel.MORNormalItem.Rows.Add("100" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 20);
                        viewModel.MORNormalItem.Rows.Add("180" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 38);
                        viewModel.MORNormalItem.Rows.Add("240" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 52);
                        viewModel.MORNormalItem.Rows.Add("300" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 65);
                    }
                    else
                    {
                        // 準拠率１が存在しない場合も準拠関係無くフレームレートを最大値表示とする
                        // ※ 準拠率5の場合PcMorFrameRateが[ConstantManager.cs/IniRead()]~[CreateTable()]間の何らかの処理から5になるエラーがある現象を確認(V45UAT自大-PC_MOR学習時間設定関連)
                        viewModel.MORNormalItem.Rows.Add("100" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE, 65);
                    }
                    // The stored normal learning value is also assigned directly, so with a rate
                    // other than 1 or 5 it may match none of the rows.
                    viewModel.MORNormal = cam.PCMORNormalLearn;
                }
                // Ai-VCA

                //首振り
                if (cam.CatalogName != null && cam.VersionNo != null &&
                    EquipmentManager.Instance.GetEquipmentType(cam.CatalogName, cam.VersionNo).GetInfo("SwivelControl") == "True" &&
                    (EquipmentManager.Instance.GetEquipmentType(cam.CatalogName, cam.VersionNo).GetInfo("CapabilityInfo") == "False" || 
                    CapabilityInfoCommon.CheckZentelixFunction(cam.DispCatalogName, cam.VersionNo)))
                {
                    // Values 2 and 1 use the same two labels as the MOR and AV timing lists.
                    viewModel.ZentelixItem = new DataTable();
                    viewModel.ZentelixItem.Columns.Add("Text", typeof(string));
                    viewModel.ZentelixItem.Columns.Add("Value", typeof(int));
                    viewModel.ZentelixItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 2);
                    viewModel.ZentelixItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
                    viewModel.Zentelix = cam.Zentelix;
                }

                //圧縮技術　スマートエンコード　スマートコーデック設定
                if (viewModel.CompressionTechnology == (int)CompressType.H265SC)
                {
                    // The smart coding list exists only when the compression chosen by
                    // GetCompressType is H265SC. For any other codec the list is set to null,
                    // while SmartCoding itself is assigned only in the H265SC case.
                    viewModel.SmartCodingItem = new DataTable();
                    viewModel.SmartCodingItem.Columns.Add("Text", typeof(string));
                    viewModel.SmartCodingItem.Columns.Add("Value", typeof(int));
                    viewModel.SmartCodingItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0048, (int)SmartCodingType.OFF);
                    viewModel.SmartCodingItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0049, (int)SmartCodingType.ON);
                    // The value comes from the smartCoding argument, the same one that was passed
                    // to GetCamInfo earlier.
                    viewModel.SmartCoding = smartCoding;
                }
                else
                {
                    viewModel.SmartCodingItem = null;
                }
            }
            else
            {
                // Network microphones skip every list above: stream 1 resolution is fixed at 1,
                // compression at H264, and only the AV timing choice is built. Live,
                // authentication, rate and the remaining fields keep what was set before this
                // branch.
                viewModel.Stream1Resolution = 1;
                viewModel.CompressionTechnology = (int)CompressType.H264;

                //連動（初期値は2:補正なし
                int avTimingCorrection = 2;
                // Linkage info is read only for a registered device (CameraId not 0). AV timing
                // becomes 1 only when a linkage record comes back with AVTimingRevision set;
                // otherwise it stays 2.
                if (viewModel.DeviceInfo.CameraId != 0)
                {
                    NetworkMicModel mic = null;
                    ASDBRemoteObjectWrapper.GetMicLinkageInfo(viewModel.DeviceInfo.CameraId, ref mic, true);
                    if (mic != null && mic.AVTimingRevision)
                    {
                        avTimingCorrection = 1;
                    }
                }

                // All設定時も機器単体と同じ初期値使用のため分岐を記載しない
                viewModel.AVTimingCorrectionItem = new DataTable();
                // The rows use the same labels as the other two-way lists, with values 2 and 1, so
                // both possible results of the check above are listed choices.
                viewModel.AVTimingCorrectionItem.Columns.Add("Text", typeof(string));
                viewModel.AVTimingCorrectionItem.Columns.Add("Value", typeof(int));
                viewModel.AVTimingCorrectionItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 2);
                viewModel.AVTimingCorrectionItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
                viewModel.AVTimingCorrection = avTimingCorrection;
            }

            // 設定画面からのLaunchに必要な情報を追加
            CreateCameraInfo( ref viewModel, setDataDic, catalogName, dispCatalogName, version, recVersion, recorderModelId, resolution, smartCoding);

            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "End");
            // viewModel was passed by ref to CreateCameraInfo on both branches, so the object
            // returned is whatever that call left in the variable, including the launch data it
            // adds.
            return viewModel;
        }
    }
}
