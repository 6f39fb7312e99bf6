/*
 * Builds the option lists for the advanced device settings: CGI parameters for an image pattern,
 * frame rates, image qualities, JPEG resolutions and refresh periods, stream types, auto-tracking
 * modes, internet modes and authentication choices. Most methods return a DataTable with a string
 * Text column and a Value column, and take the current selection by ref. A selection found among
 * the options is kept; otherwise it is replaced by the only option, by a default from catalog or
 * capability data, or by a fixed value. Whether a list is built at all depends on the compression
 * type, the equipment type and, for recorders, on the live target being Stream3; when no list is
 * built the method returns null and usually leaves the selection alone. Data comes from singleton
 * managers such as CameraSettingManager and EquipmentManager, and capability data replaces catalog
 * data when the equipment type reports CapabilityInfo as the string "True". CheckRate searches a
 * table that GetRate produced.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Resources;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBAppLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants {

    public static partial class DeviceSettingAssistant {

        #region <<Publics : Method>>
        /// <summary>
        /// 画像パターン情報を取得する
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <param name="cType">圧縮タイプ</param>
        /// <param name="vm">vm</param>
        /// <param name="parentModelID">親ModelID</param>
        /// <param name="resolutionID">解像度型</param>
        /// <param name="baseCatalogName">ベース機種名</param>
        public static Dictionary<string, string> GetImagePatternCgiParam(string dispCatalogName,
            CompressType cType, AdvancedSettingViewModel vm,
            int parentModelID, int resolutionID, string baseCatalogName) {

            // Logs the inputs before any lookup, so they are recorded even if a later call throws.
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "ModelName = " + dispCatalogName + ", Compress = " + cType.ToString() + ", ResolutionID = " + resolutionID.ToString());

            // Stays empty, never null, when no pattern string is found, so the caller always gets
            // a dictionary back.
            Dictionary<string, string> cgiParameterList = new Dictionary<string, string>();
            string cgiParameter = null;
            int resolutionTypeID = 0;

            // オフライン時は最新バージョンなのでそれで取る
            string versionNo = string.Empty;
            // The existing note covers the offline case; online, the version string reported for
            // the parent device is used as it is.
            if (vm.ParentDeviceInfo.OffLineFlag == true) {
                // Formats with "0.00" under en-US, so the separator is always a dot and there are
                // two decimals whatever the machine culture; for example, 2.1 becomes "2.10".
                versionNo = RecorderSettingManager.Instance.GetRecorderLastVersion(vm.ParentDeviceInfo.ModelName).ToString("0.00",CultureInfo.CreateSpecificCulture("en-US"));
            } else {
                versionNo = vm.ParentDeviceInfo.Version;
            }

            // 親がレコーダーの場合
            if (vm.ParentDeviceInfo.EquipmentType == EquipmentSettingType.Recorder) {
                // For a recorder parent, the lookup is keyed by the model ID that
                // GetRecorderModelIDForSetBin returns for the recorder's model name, not by
                // parentModelID. Both the search and base model names are adjusted for that ID and
                // for four-stream mode.
                int recorderModelIDForSetBin = GetRecorderModelIDForSetBin(vm.ParentDeviceInfo.ModelName);
                string searchModelName = AdjustModelName(recorderModelIDForSetBin, vm.SearchModelName, vm.FourStreamMode);
                string baseModelName = AdjustModelName(recorderModelIDForSetBin, vm.BaseModelName, vm.FourStreamMode);
                // In every branch, the pattern number returned here is the only link between the
                // lookup and the CGI string fetched on the next line.
                int imagePattern = CameraSettingManager.Instance.GetImagePattern(recorderModelIDForSetBin, searchModelName, resolutionID, (int)cType, versionNo, ref resolutionTypeID, baseModelName);
                cgiParameter = CameraSettingManager.Instance.GetImagePatternCgiParam(imagePattern);
            } else if (parentModelID != 0) {
                // 子機能に親がいる場合（Stick-Ｓを親にする場合でかつ子機能（AVM1152）の場合はWebcamGetConfigで取る。パワコンは親がないので下へ行く
                string searchModelName = AdjustModelName(parentModelID, vm.SearchModelName, vm.FourStreamMode);
                string baseModelName = AdjustModelName(parentModelID, vm.BaseModelName, vm.FourStreamMode);
                // Same lookup as the recorder branch, but keyed by the caller's parentModelID,
                // with the names adjusted for that ID.
                int imagePattern = CameraSettingManager.Instance.GetImagePattern(parentModelID, searchModelName, resolutionID, (int)cType, versionNo, ref resolutionTypeID, baseModelName);
                cgiParameter = CameraSettingManager.Instance.GetImagePatternCgiParam(imagePattern);
            }else{
                // With neither a recorder parent nor a parent model ID, the pattern is looked up
                // by display catalog name and base catalog name. In this overload the compression
                // type comes before the resolution.
                int imagePattern = CameraSettingManager.Instance.GetImagePattern(dispCatalogName, (int)cType, resolutionID, ref resolutionTypeID, null, baseCatalogName);
                cgiParameter = CameraSettingManager.Instance.GetImagePatternCgiParam(imagePattern);
            }

            // A null string from GetImagePatternCgiParam leaves the dictionary empty.
            if (cgiParameter != null) {
                // Parses a string shaped like "a=1&b=2" into the entries a→1 and b→2. A piece with
                // no '=' or with more than one, such as "c" or "d=1=2", is dropped.
                foreach (string parameter in cgiParameter.Split('&')) {
                    string[] parameterSplit = parameter.Split('=');
                    if (parameterSplit.Length == 2) {
                        // Dictionary.Add throws ArgumentException if the same name appears twice
                        // in the string.
                        cgiParameterList.Add(parameterSplit[0], parameterSplit[1]);
                    }
                }
            }

            return cgiParameterList;
        }

        /// <summary>
        /// フレームレートを取得する
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <param name="cType">圧縮タイプ</param>
        /// <param name="width">横サイズ</param>
        /// <param name="height">縦サイズ</param>
        /// <param name="selectedValue">デフォルト選択値</param>
        /// <param name="rateInfo">フレームレート情報(nullの場合はCameraSettingManagerで生成する)</param>
        /// <param name="def">デフォルト取る場合はTrue、取らない場合はFalse</param>
        /// <param name="baseCatalogName">ベース機種名</param>
        /// <param name="upperLimitRate">上限幅</param>
        public static System.Data.DataTable GetRate(string dispCatalogName, CompressType cType, int width, int height,
            ref int selectedValue, CameraSettingManager.RateInfo rateInfo, bool def, string baseCatalogName,
            int upperLimitRate,AdvancedSettingViewModel vm) {

            APLog.PrintEx("ASM300", APLog.LogLevel.Info, $"SelectedValue = {selectedValue}, dispCatalogName={dispCatalogName}, baseCatalogName={baseCatalogName}");

            // Text holds the display string and Value holds the integer rate; CheckRate later
            // searches these rows for a selected value.
            DataTable tbl = new DataTable();
            tbl.Columns.Add("Text", typeof(string));
            tbl.Columns.Add("Value", typeof(int));

            // フレームレート情報を取得
            CameraSettingManager.RateInfo rInfo = rateInfo;
            // A RateInfo passed in by the caller is used as given, without thinning; only a list
            // fetched here can be narrowed.
            if (rInfo == null) {
                // Thinning applies only when the display model has no REC capability entry but the
                // base model has one. In that case the list from this lookup is passed through
                // NarrowDownFrameRateList.
                rInfo = CameraSettingManager.Instance.GetRateList(dispCatalogName, (int)cType, width, height, null, baseCatalogName);
                //間引き処理（ REC機能対応カメラの場合）
                if (rInfo != null &&
                    RecCapabilityInfoManager.Instance.IsRecCapabilityName(dispCatalogName) == false &&
                    RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseCatalogName) == true) {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ON, $"RecCapability対応カメラ間引き SearchModelName={dispCatalogName}, BaseModelName={baseCatalogName}　");
                    // Defaults to false, which the log below ties to the camera frame-rate list.
                    // It becomes true only for a millimeter-wave radar whose encoder channel is
                    // known (greater than 0) and is a radar channel.
                    var isNarrowingRadarCh = false;
                    if(RadarCommon.IsMillimeterWaveRadar(dispCatalogName) == true) {
                        // A missing DeviceInfo, or an EncChannelId of 0 or less, counts as an
                        // unknown channel and leaves the flag false.
                        if(vm.DeviceInfo != null && vm.DeviceInfo.EncChannelId > 0) {
                            isNarrowingRadarCh = RadarCommon.IsRadarCh(vm.DeviceInfo.EncChannelId);
                            APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ON, $"レーダーCH={isNarrowingRadarCh}");
                        } else {
                            APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ON, $"レーダーだがCH不明な為、カメラ用フレームレートを作成");
                        }
                    }

                    // Replaces rInfo with the narrowed list; if this yields null, the empty table
                    // is returned below.
                    rInfo = CapabilityInfoCommon.NarrowDownFrameRateList(dispCatalogName,rInfo,isNarrowingRadarCh);
                }
            }
            
            // Either lookup can yield null. The empty table is then returned with selectedValue
            // untouched, even when def is true.
            if (rInfo == null) {
                return tbl;
            }

            // 取得したフレームレート情報を設定
            int currentSelectVal = selectedValue;
            // Records whether the incoming selection survives the upper-limit filter; a rate above
            // the cap never counts as found.
            bool selectedValueFlag = false;
            foreach (FW.Common.rate r in rInfo.ratelist) {
                // An upperLimitRate of 0 means no cap. For example, a limit of 15 with rates 1, 5,
                // 15 and 30 adds rows for 1, 5 and 15 only, and a selection of 30 is then treated
                // as not found.
                if (upperLimitRate == 0 || r.value <= upperLimitRate) {
                    tbl.Rows.Add(new object[] { r.display, r.value });
                    if (currentSelectVal == r.value) {
                        selectedValue = currentSelectVal;
                        selectedValueFlag = true;
                    }
                }
            }
            // When def is false, an unmatched selection is left as it came in and may not appear
            // in the table; CheckRate can test for that afterwards.
            if (def && !selectedValueFlag) {
                selectedValue = rInfo.defrate.value;
            }

            return tbl;
        }


        /// <summary>
        /// 選択済みのフレームレートの存在をチェックする
        /// </summary>
        /// <param name="selectedValue">選択済みのフレームレート</param>
        /// <param name="rateInfo">リストボックスの内容物</param>
        public static bool CheckRate(int selectedValue, DataTable rateInfo) {

            // -1 is treated as no selection; both it and a null table give false.
            if(selectedValue == -1 || rateInfo == null) {
                return false;
            }

            bool containerFlag = false;
            // ItemArray holds both the Text string and the Value int, so a match needs a boxed int
            // equal to selectedValue. A string such as "5" in the Text column never matches.
            foreach (DataRow dr in rateInfo.Rows) {
                if (dr?.ItemArray.Contains(selectedValue) == true) {
                    containerFlag = true;
                    break;
                }
            }

            return containerFlag;
        }

        /// <summary>
        /// 画質を取得する
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <param name="cType">圧縮タイプ</param>
        /// <param name="width">横サイズ</param>
        /// <param name="height">縦サイズ</param>
        /// <param name="selectedValue">デフォルト選択値</param>
        /// <param name="quaInfo">画質情報(nullの場合はCameraSettingManagerで生成する)</param>
        /// <param name="baseCatalogName">ベース機種名</param>
        public static DataTable GetQuality(string dispCatalogName, CompressType cType, int width, int height, int modelID,
            ref int selectedValue, CameraSettingManager.QualityInfo quaInfo, string baseCatalogName) {

            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "SelectedValue = " + selectedValue.ToString());
            // A modelID of 0 returns null, whereas a missing quality list returns an empty table;
            // selectedValue is unchanged in both cases.
            if (modelID == 0) {
                return null;
            }
            // Same Text/Value layout as the rate table, with integer quality values.
            DataTable tbl = new DataTable();
            tbl.Columns.Add("Text", typeof(string));
            tbl.Columns.Add("Value", typeof(int));

            // 画質情報を取得
            CameraSettingManager.QualityInfo qInfo = quaInfo;
            // As in GetRate, only a list fetched here is narrowed, and only when the display model
            // lacks REC capability while the base model has it. Quality thinning takes no radar
            // channel flag.
            if (qInfo == null) {
                qInfo = CameraSettingManager.Instance.GetQualityList(dispCatalogName, (int)cType, width, height, null, baseCatalogName);
                //間引き処理（ REC機能対応カメラの場合）
                if (qInfo != null &&
                    RecCapabilityInfoManager.Instance.IsRecCapabilityName(dispCatalogName) == false &&
                    RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseCatalogName) == true) {
                    qInfo = CapabilityInfoCommon.NarrowDownQualityList(dispCatalogName, qInfo);
                }
            }
            if (qInfo == null) {
                return tbl;
            }

            // 取得した画質情報を設定
            int currentSelectVal = selectedValue;
            bool selectedValueFlag = false;
            // No upper limit applies here: every quality in the list becomes a row.
            foreach (FW.Common.quality q in qInfo.qualitylist) {
                tbl.Rows.Add(new object[] { q.display, q.value });
                // The match is made against q.value, the same value the rows hold and the fallback
                // below assigns from defquality.value.
                if (currentSelectVal == q.value) {
                    selectedValue = currentSelectVal;
                    selectedValueFlag = true;
                }
            }
            // Unlike GetRate, there is no def switch: an unmatched selection is always replaced.
            // For example, a selection of 7 against qualities 1 to 5 becomes defquality.value.
            if (!selectedValueFlag) {
                selectedValue = qInfo.defquality.value;
            }

            return tbl;
        }

        // Jpeg解像度の値を取得
        public static DataTable GetJpegResolution(string catalogName, string dispCatalogName, string version,
            EquipmentSettingType equipmentType, CompressType compress, AdvancedSettingViewModel.LiveTargetType liveType, ref int selectedValue) {

            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "SelectedValue = " + selectedValue.ToString());
            // Stays null unless compression is JPEG and the target is a camera, an alarm or a
            // recorder's Stream3. In that case selectedValue is not touched.
            DataTable dt = null;
            if (compress == CompressType.Jpeg) {
                if ((equipmentType == EquipmentSettingType.Recorder && liveType == AdvancedSettingViewModel.LiveTargetType.Stream3) ||
                    (equipmentType == EquipmentSettingType.Camera) ||
                    (equipmentType == EquipmentSettingType.Alarm)) {

                    dt = new DataTable();
                    dt.Columns.Add("Text", typeof(string));
                    dt.Columns.Add("Value", typeof(int));

                    Collection<ResolutionType> resolList;
                    // Capability data keyed by the display catalog name is used when the equipment
                    // type's CapabilityInfo entry is exactly the string "True"; otherwise catalog
                    // data keyed by the catalog name is used. The default below repeats the same
                    // test, so the list and the default come from one source.
                    if ("True" == EquipmentManager.Instance.GetEquipmentType(catalogName, version).GetInfo("CapabilityInfo")) {
                        resolList = CapabilityInfoCommon.GetResolutionTypes(dispCatalogName, version);
                    } else {
                        resolList = CatalogInfoCommon.GetResolutionTypes(catalogName, version);
                    }
                    // 現在選択されている値
                    int currentSelectVal = selectedValue;
                    // Labels come from the SettingMessageResource resources in this assembly;
                    // GetString returns null for a key that is not there, leaving that row with a
                    // null label.
                    ResourceManager rm = new ResourceManager("Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource", typeof(DeviceSettingAssistant).Assembly);
                    bool selectedValueFlag = false;
                    foreach (ResolutionType item in resolList) {
                        // The key is built from the enum's integer value using the invariant
                        // culture; for example, a resolution type of 3 gives
                        // "EQP_CTL_RESOLUTIONTYPE_3".
                        string item_str = string.Format(CultureInfo.InvariantCulture, "EQP_CTL_RESOLUTIONTYPE_{0}", (int)item);
                        dt.Rows.Add(new object[] { rm.GetString(item_str), (int)item });
                        if (currentSelectVal == (int)item) {
                            selectedValue = currentSelectVal;
                            selectedValueFlag = true;
                        }
                    }

                    // An empty list leaves an empty table and keeps the incoming selection, even
                    // though it matches nothing.
                    if (0 < resolList.Count) {
                        // 選択対象がない場合は最小値を選択または、規格値のデフォルトを取る。
                        if (selectedValueFlag == false) {
                            // With only one option, that option is chosen without consulting the
                            // default.
                            if (resolList.Count == 1) {
                                // 選択肢が1つの場合は同じ値でコマンドが来る
                                selectedValue = (int)resolList[0];
                            }else {
                                if ("True" == EquipmentManager.Instance.GetEquipmentType(catalogName, version).GetInfo("CapabilityInfo")) {
                                    selectedValue = (int)CapabilityInfoCommon.GetDefaultResolutionType(dispCatalogName, version);
                                } else {
                                    selectedValue = (int)CatalogInfoCommon.GetDefaultResolutionType(catalogName, version);
                                }
                            }
                        }
                    }
                }
            }
            return dt;
        }

        // Jpeg撮影周期の値を取得
        public static DataTable GetJpegRefresh(string catalogName, string dispCatalogName, string version,
            EquipmentSettingType equipmentType, CompressType compress, AdvancedSettingViewModel.LiveTargetType liveType, ref float selectedValue) {

            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "SelectedValue = " + selectedValue.ToString());
            DataTable dt = null;
            if (compress == CompressType.Jpeg) {
                if ((equipmentType == EquipmentSettingType.Recorder && liveType == AdvancedSettingViewModel.LiveTargetType.Stream3) ||
                    (equipmentType == EquipmentSettingType.Camera) ||
                    (equipmentType == EquipmentSettingType.Alarm)) {
                    dt = new DataTable();
                    dt.Columns.Add("Text", typeof(string));
                    // Value is a float column, matching the float refresh list, unlike the int
                    // columns of the other tables.
                    dt.Columns.Add("Value", typeof(float));

                    Collection<float> refreshList;
                    if ("True" == EquipmentManager.Instance.GetEquipmentType(catalogName, version).GetInfo("CapabilityInfo")) {
                        // Uses the same CapabilityInfo test as GetJpegResolution to choose between
                        // capability data and catalog data.
                        refreshList = CapabilityInfoCommon.GetFrameRates(dispCatalogName, version);
                    } else {
                        refreshList = CatalogInfoCommon.GetFrameRates(catalogName, version);
                    }
                    // 現在選択されている値
                    float currentSelectVal = selectedValue;
                    bool selectedValueFlag = false;
                    foreach (float item in refreshList) {
                        // 0 and 30 get fixed resource labels. Any other value is shown as its
                        // invariant-culture number followed by "ips"; for example, 0.5 gives
                        // "0.5ips" and 15 gives "15ips".
                        if (item == 0) {
                            dt.Rows.Add(new object[] { Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0054, item });
                        } else if (item == 30) {
                            dt.Rows.Add(new object[] { Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0055, item });
                        } else {
                            dt.Rows.Add(new object[] { item.ToString(CultureInfo.InvariantCulture) + "ips", item });
                        }
                        // The match uses exact float equality against the list values.
                        if (currentSelectVal == item) {
                            selectedValue = currentSelectVal;
                            selectedValueFlag = true;
                        }
                    }

                    // An empty list keeps the incoming selection and returns an empty table.
                    if (0 < refreshList.Count) {
                        // 選択対象がない場合は最小値を選択または、規格値のデフォルトを取る。
                        if (selectedValueFlag == false) {
                            if (refreshList.Count == 1) {
                                // 選択肢が1つの場合は同じ値でコマンドが来る
                                selectedValue = refreshList[0];
                            } else {
                                // The cast applies before the multiplication, so any fraction in
                                // the default is dropped before the value is scaled by ten; for
                                // example, 2.5 gives 20.
                                if ("True" == EquipmentManager.Instance.GetEquipmentType(catalogName, version).GetInfo("CapabilityInfo")) {
                                    selectedValue = (int)CapabilityInfoCommon.GetDefaultFrameRate(dispCatalogName, version) * 10;
                                } else {
                                    selectedValue = (int)CatalogInfoCommon.GetDefaultFrameRate(catalogName, version) * 10;
                                }
                            }
                        }
                    }
                }
            }
            return dt;
        }

        // StreamType取得
        public static DataTable GetStreamType(CameraModel camModel, EquipmentSettingType equipmentType, CompressType compress, AdvancedSettingViewModel.LiveTargetType liveType, ref int selectedValue) {
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "SelectedValue = " + selectedValue.ToString());
            // A null camModel leaves the catalog names and version empty and aiPrivacyGuard at 0;
            // those empty values are still passed to the lookups below.
            string catalogName = string.Empty;
            string dispCatalogName = string.Empty;
            string version = string.Empty;
            int aiPrivacyGuard = 0;
            if (camModel != null) {
                catalogName = camModel.CatalogName;
                dispCatalogName = camModel.DispCatalogName;
                version = camModel.VersionNo;
                aiPrivacyGuard = camModel.AIPrivacyGuard;
            }
            DataTable dt = null;
            // Runs for any compression type other than JPEG.
            if (compress != CompressType.Jpeg) { // Mpeg4
                if ((equipmentType == EquipmentSettingType.Recorder && liveType == AdvancedSettingViewModel.LiveTargetType.Stream3) ||
                    (equipmentType == EquipmentSettingType.Camera) ||
                    (equipmentType == EquipmentSettingType.Alarm)) {
                    Collection<StreamType> streamTypeList;

                    if ("True" == EquipmentManager.Instance.GetEquipmentType(catalogName, version).GetInfo("CapabilityInfo")) {
                        streamTypeList = CapabilityInfoCommon.GetStreamTypesList(dispCatalogName, version);
                    } else {
                        streamTypeList = CatalogInfoCommon.GetStreamTypes(catalogName, version);
                    }
                    // 現在選択されている値
                    int currentSelectVal = selectedValue;
                    // The table is created only for a non-empty list, so an empty list returns
                    // null here, whereas the JPEG methods return an empty table.
                    if (0 < streamTypeList.Count) {
                        bool selectedValueFlag = false;
                        dt = new DataTable();
                        dt.Columns.Add("Text", typeof(string));
                        dt.Columns.Add("Value", typeof(int));
                        foreach (StreamType item in streamTypeList) {
                            // //表示名
                            string str = Properties.SettingMessageResource.EQP_CTL_STREAM_MODE_0;
                            // Any type not named in this switch keeps the EQP_CTL_STREAM_MODE_0
                            // label.
                            switch (item) {
                                case StreamType.H264_baseLine:
                                    str = Properties.SettingMessageResource.EQP_CTL_STREAM_MODE_1;
                                    break;
                                case StreamType.JPEG:
                                    str = Properties.SettingMessageResource.EQP_CTL_STREAM_MODE_2;
                                    break;
                                case StreamType.H265:
                                    str = Properties.SettingMessageResource.EQP_CTL_STREAM_MODE_3;
                                    break;
                                case StreamType.MPEG4:
                                    str = Properties.SettingMessageResource.EQP_CTL_STREAM_MODE_4;
                                    break;
                                case StreamType.H265SVC_T:
                                    str = Properties.SettingMessageResource.EQP_CTL_STREAM_MODE_5;
                                    break;
                            }

                            //レリゾン制限があるカメラはGUI表示を制限する
                            if(aiPrivacyGuard >= 1) {
                                // With aiPrivacyGuard at 1 or more, JPEG and MPEG4 get different
                                // labels, and H265 and H265SVC_T get null, which keeps them out of
                                // the table.
                                switch(item) {
                                    case StreamType.JPEG:
                                        str = Properties.SettingMessageResource.EQP_CTL_STREAM_MODE_7;
                                        break;
                                    case StreamType.MPEG4:
                                        str = Properties.SettingMessageResource.EQP_CTL_STREAM_MODE_8;
                                        break;
                                    case StreamType.H265SVC_T: //制限時は表示なし
                                    case StreamType.H265:      //制限時は表示なし
                                        str = null;
                                        break;
                                }
                            }

                            if(str != null) {
                                dt.Rows.Add(new object[] { str, item });
                            }

                            //値
                            if (currentSelectVal == (int)item) {
                                // Matching runs over the full list, so a type hidden by the guard
                                // still counts as found and stays selected.
                                selectedValue = currentSelectVal;
                                selectedValueFlag = true;
                            }
                        }
                        // 選択対象がない場合は最小値を選択または、規格値のデフォルトを取る。
                        if (selectedValueFlag == false) {
                            // 選択対象がない場合
                            if (streamTypeList.Count == 1) {
                                // A single-type list selects that type. Otherwise the default
                                // comes from the same capability-or-catalog source used for the
                                // list.
                                selectedValue = (int)streamTypeList[0];
                            } else {
                                if ("True" == EquipmentManager.Instance.GetEquipmentType(catalogName, version).GetInfo("CapabilityInfo")) {
                                    selectedValue = (int)CapabilityInfoCommon.GetDefaultStreamType(dispCatalogName, version);
                                } else {
                                    selectedValue = (int)CatalogInfoCommon.GetDefaultStreamType(catalogName, version);
                                }
                            }
                        }
                    }
                }
            }
            return dt;
        }

        // AutoTracking取得
        public static DataTable GetAutoTracking(string catalogName, string dispCatalogName, string version,
            EquipmentSettingType equipmentType, AdvancedSettingViewModel.LiveTargetType liveType, ref int selectedValue) {

            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "SelectedValue = " + selectedValue.ToString());
            
            // Returns null, with selectedValue unchanged, unless the target is a camera or a
            // recorder's Stream3 and capability data reports the auto-track 2 function. Alarms are
            // not included here.
            DataTable dt = null;

            if ((equipmentType == EquipmentSettingType.Recorder && liveType == AdvancedSettingViewModel.LiveTargetType.Stream3) ||
                 equipmentType == EquipmentSettingType.Camera) {
                if ("True" == EquipmentManager.Instance.GetEquipmentType(catalogName, version).GetInfo("CapabilityInfo") &&
                     CapabilityInfoCommon.CheckAutoTrack2Function(dispCatalogName, version)) {
                    dt = new DataTable();
                    dt.Columns.Add("Text", typeof(string));
                    dt.Columns.Add("Value", typeof(int));
                    // FW換算で2倍モードと１倍モードを設定　０の値が意図せず画面表示で設定される場合があった為、2倍モードにデフォルト設定する
                    dt.Rows.Add(new object[] { Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, (int)AutoTracking.Autotracking2times });
                    dt.Rows.Add(new object[] { Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, (int)AutoTracking.AutotrackingNormal });
                    // Only AutotrackingNormal is kept. Off, Autotracking2times and any other value
                    // all become Autotracking2times, so Off can never end up selected from this
                    // list.
                    switch (selectedValue) {
                    case (int)AutoTracking.AutotrackingNormal:
                        selectedValue = (int)AutoTracking.AutotrackingNormal;
                        break;
                    case (int)AutoTracking.Off:
                    case (int)AutoTracking.Autotracking2times:
                    default:
                        selectedValue = (int)AutoTracking.Autotracking2times;
                        break;
                    }
                }
            }
            return dt;
        }

        // InternetMode取得
        public static DataTable GetInternetModeItem(EquipmentSettingType equipmentType, CompressType compressType,
            AdvancedSettingViewModel.LiveTargetType liveType, ref int selectedValue) {
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "Start");

            DataTable dt = null;

            // Only a recorder's Stream3 with H264 baseline, H265 or H265SVC_T compression gets a
            // list; every other case returns null and leaves selectedValue unchanged.
            if (equipmentType == EquipmentSettingType.Recorder && liveType == AdvancedSettingViewModel.LiveTargetType.Stream3) {
                switch (compressType) {
                case CompressType.H264_baseLine:
                case CompressType.H265:
                case CompressType.H265SVC_T:
                    dt = new DataTable();
                    dt.Columns.Add("Text", typeof(string));
                    dt.Columns.Add("Value", typeof(int));
                    dt.Rows.Add(new object[] { Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, (int)InternetModeItem.UDPMode });
                    dt.Rows.Add(new object[] { Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, (int)InternetModeItem.TCPMode });
                    // Keeps TCP or UDP as selected and maps any other value, such as an unset one,
                    // to UDP, the first row.
                    if (selectedValue != (int)InternetModeItem.TCPMode && selectedValue != (int)InternetModeItem.UDPMode) {
                        selectedValue = (int)InternetModeItem.UDPMode;
                    }
                    break;
                default:
                    break;
                }
            }
            return dt;
        }

        // 認証設定取得
        public static DataTable GetAuthenticationItem(EquipmentSettingType equipmentType, string modelName, string catalogName, bool isRegistered, bool offLineFlag, ref int authenticationIsEnabled, ref int authentication,string baseModelName) {
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "Start");
            
            //異機種はデータ無し
            if (catalogName.Contains("other") || CameraSettingManager.Instance.IsOtherCamera(modelName,baseModelName) == true) {
                // Models with "other" in the catalog name, or that CameraSettingManager reports as
                // other cameras, get no table and an enable flag of 0; authentication is left as
                // it was passed in.
                authenticationIsEnabled = 0;
                return null;
            }

            // Non-recorders get a two-row table offering no authentication and authentication;
            // recorders get null.
            DataTable dt = null;
            if (equipmentType != EquipmentSettingType.Recorder) {
                dt = new DataTable();
                dt.Columns.Add("Text", typeof(string));
                dt.Columns.Add("Value", typeof(int));
                dt.Rows.Add(new object[] { Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0059, (int)FW.NWRemoteObject.Config.ValueNames.Authentication.NoAuthentication });
                dt.Rows.Add(new object[] { Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0060, (int)FW.NWRemoteObject.Config.ValueNames.Authentication.Authentication });

                // For cameras and alarms, models on the digest-not-supported list are set to
                // disabled with no authentication, whatever the registration or offline state.
                var isNotSupportDigestCamera = FW.Common.DigestNotSupportCameraManager.Instance.IsDigestNotSupportCamera(modelName);
                switch (equipmentType) {
                // A registered camera with digest support has only its enable flag set, keeping
                // the caller's authentication value. An unregistered one gets both enable and
                // authentication turned on. Online and offline set the same values here.
                case EquipmentSettingType.Camera:
                    if (isRegistered) {
                        if (isNotSupportDigestCamera == false) {
                            if (offLineFlag == false) {
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                            } else {
                                //オフライン時は常に認証ありの状態でParamを設定するように変更 2013/09/06
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                            }
                        } else {
                            if (offLineFlag == false) {
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Disable;
                                authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.NoAuthentication;
                            } else {
                                //オフライン時は常に認証あり(NGの為、認証なし)の状態でParamを設定するように変更 2013/09/06
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Disable;
                                authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.NoAuthentication;
                            }
                        }
                    } else {
                        if (isNotSupportDigestCamera == false) {
                            authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                            authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.Authentication;
                        } else {
                            authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Disable;
                            authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.NoAuthentication;
                        }
                    }
                    break;
                // Alarms follow the same rules as cameras, branch for branch.
                case EquipmentSettingType.Alarm:
                    if (isRegistered) {
                        if (isNotSupportDigestCamera == false) {
                            if (offLineFlag == false) {
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                            } else {
                                //オフライン時は常に認証ありの状態でParamを設定するように変更 2013/09/06
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                            }
                        } else {
                            if (offLineFlag == false) {
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Disable;
                                authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.NoAuthentication;
                            } else {
                                //オフライン時は常に認証あり(NGの為、認証なし)の状態でParamを設定するように変更 2013/09/06
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Disable;
                                authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.NoAuthentication;
                            }
                        }
                    } else {
                        if (isNotSupportDigestCamera == false) {
                            authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                            authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.Authentication;
                        } else {
                            authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Disable;
                            authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.NoAuthentication;
                        }
                    }
                    break;
                // Microphones set values only when digest is supported: registered ones get the
                // enable flag, and unregistered ones get both enable and authentication on.
                // Without digest support, both ref values are left unchanged.
                case EquipmentSettingType.Microphone:
                    if (isRegistered) {
                        if (isNotSupportDigestCamera == false) {
                            if (offLineFlag == false) {
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                            } else {
                                //オフライン時は常に認証ありの状態でParamを設定するように変更 2013/09/06
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                            }
                        }
                    } else {
                        if (isNotSupportDigestCamera == false) {
                            if (offLineFlag == false) {
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                                authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.Authentication;
                            } else {
                                authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                                authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.Authentication;
                            }
                        }
                    }
                    break;
                // MultiSensor adds a third NotSupport row and selects it, with the enable flag
                // turned on.
                case EquipmentSettingType.MultiSensor: //AVMEPは今はアラームとして動いているので分岐
                    dt.Rows.Add(new object[] { Properties.SettingMessageResource.EQP_CTL_UNKNOWN, (int)FW.NWRemoteObject.Config.ValueNames.Authentication.NotSupport });
                    authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.NotSupport;
                    authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Enable;
                    break;
                case EquipmentSettingType.Recorder:
                default:
                    authenticationIsEnabled = (int)FW.NWRemoteObject.Config.ValueNames.WebcamAuthenticationIsEnabled.Disable;
                    break;
                }
            } else {
                // For recorders, Nu and Nx high-end series models force authentication on; other
                // recorders keep the incoming value. The enable flag is not changed on this path.
                if (NxSeriesCommon.IsNuSeries(modelName) == true || NxSeriesCommon.IsNxHighendSeries(modelName) == true) {
                    authentication = (int)FW.NWRemoteObject.Config.ValueNames.Authentication.Authentication;
                }
            }

            // Null for recorders and for the other-model case; otherwise, the table built above.
            return dt;
        }
        #endregion
    }
}
