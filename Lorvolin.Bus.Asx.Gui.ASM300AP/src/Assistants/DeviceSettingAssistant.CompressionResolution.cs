/*
 * Builds the option lists behind the compression-type and resolution combo boxes, each returned as
 * a DataTable with a string "Text" column for display and an int "Value" column. GetCompressType
 * and GetMpegH264Resolution take the current choice through a ref parameter. They write back that
 * value when it is among the listed rows, and otherwise the default of the list they drew from.
 * Lists come from capability data keyed by catalog name, from recorder tables keyed by a recorder
 * model ID and server version, or from per-camera tables, and are narrowed through
 * CapabilityInfoCommon when the base name is a recorder capability name but the display or search
 * name is not. AdjustModelName rewrites camera names for the recorder lookups, while the
 * image-pattern methods resolve a pattern and its default resolution before fetching the matching
 * list, which GetResolutionTableImagePattern then turns into a table.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBAppLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using FourStreamMode = Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.FourStreamMode;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        #region 圧縮方式用データ作成

        /// <summary>
        /// 圧縮方式を取得します
        /// </summary>
        public static DataTable GetCompressType(string searchModelName, int parentModelID, string version, string parentCatalogName, bool offLineFlag, ref int selectedValue, CameraModel camModel)
        {
            // selectedValue is both input, the current choice, and output, the value the combo box
            // should select once the list is rebuilt.
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "SelectedValue = " + selectedValue.ToString());

            // These names stay empty when camModel is null, so the capability lookups below run
            // against empty names and the display-name block that can take the capability path is
            // skipped.
            string dispCatalogName = string.Empty;
            string baseCatalogName = string.Empty;

            string cameraVersion = string.Empty;
            // A value of 1 or more removes JPEG from every list built here, in the capability path
            // and in the table path alike.
            int aiPrivacyGuard = 0;
            if (camModel != null)
            {
                dispCatalogName = camModel.DispCatalogName;
                baseCatalogName = camModel.BaseCatalogName;
                cameraVersion = camModel.VersionNo;
                aiPrivacyGuard = camModel.AIPrivacyGuard;
            }

            // Rows are added positionally as display text then int value, so every Rows.Add in
            // this method relies on this column order.
            DataTable resultTable = new DataTable();
            resultTable.Columns.Add("Text", typeof(string));
            resultTable.Columns.Add("Value", typeof(int));

            // 対象レコーダのバージョンを取得
            string serverVer = string.Empty;
            // Offline, the version is the last one recorded for the parent recorder catalog name,
            // formatted with two decimals in en-US so the separator is always a dot; for example
            // 2.3 becomes "2.30". Online the caller's version string is used as given.
            if (offLineFlag)
            {
                serverVer = RecorderSettingManager.Instance.GetRecorderLastVersion(parentCatalogName).ToString("0.00", CultureInfo.CreateSpecificCulture("en-US"));
            }
            else
            {
                serverVer = version;
            }

            // レコーダ取得
            bool isSupportModel = true;
            // A parentModelID of 0 leaves isSupportModel true, so no recorder check is made and a
            // list is always built.
            if (parentModelID != 0)
            {
                // レコーダが機種情報に存在しているか
                isSupportModel = RecorderSettingManager.Instance.IsSupportModel(parentCatalogName, serverVer, searchModelName);
                if (!isSupportModel)
                {
                    isSupportModel = RecorderSettingManager.Instance.IsSupportModel(parentCatalogName, serverVer, baseCatalogName);
                }
            }

            // バージョンやレコーダが存在しない場合をチェック、または Capabilityがある場合
            // リストに項目が存在していなければ以下の処理をする
            if (isSupportModel || CapabilityInfoCommon.ExistCapabilityInfo(dispCatalogName))
            {
                // tempCompress keeps the incoming value, because the capability path may overwrite
                // selectedValue with a default before the table path compares against it.
                bool isExist = false;
                int tempCompress = selectedValue;

                // 表示用機種名編集
                string registerCamName = null;
                // The capability path is only tried when a display name exists; inside this block
                // registerCamName is never null, so the StartsWith tests yield a real true or
                // false.
                if (!string.IsNullOrEmpty(dispCatalogName))
                {
                    // For registrable cameras that are not of the old kind, the regex removes
                    // either a leading two-character prefix with its hyphen or a single leading
                    // asterisk, so "AB-C123" and "*C123" both become "C123"; other names are used
                    // unchanged.
                    if (DeviceSettingCommon.IsRegistrableCamera(dispCatalogName) && !DeviceSettingCommon.IsI_PRO_Old(dispCatalogName))
                    {
                        registerCamName = Regex.Replace(dispCatalogName, "^..-|^\\*", "");
                    }
                    else
                    {
                        registerCamName = dispCatalogName;
                    }
                    // Names not starting with "U" take the capability path at once. Names starting
                    // with "U" take it here only when the base name is a recorder capability name,
                    // and otherwise get a capability attempt later, after the table lookups have
                    // found nothing.
                    if (registerCamName?.StartsWith("U") == false || RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseCatalogName))
                    {
                        GetCompressTypeCapability(searchModelName, dispCatalogName, baseCatalogName, cameraVersion, aiPrivacyGuard, tempCompress, ref selectedValue, ref resultTable);
                    }
                }

                // An empty table means the capability path was skipped or added nothing, so the
                // table lists decide; a non-empty table falls through to the return with
                // selectedValue already set by GetCompressTypeCapability.
                if (resultTable.Rows.Count == 0)
                {
                    // 圧縮方式取得
                    CameraSettingManager.CompListInfo jpeglist = null;
                    // These parent classifications read the recorder's own compression table,
                    // keyed by model ID, server version and names; any other parent ID, including
                    // 0, reads the camera's table by search and base name.
                    if (parentModelID == (int)CSClassificationID.REC_DVR || parentModelID == (int)CSClassificationID.REC_IP
                        || parentModelID == (int)CSClassificationID.HARD_DVR || parentModelID == (int)CSClassificationID.HARD_IP
                        || parentModelID == (int)CSClassificationID.AMOS_HARD_R10 || parentModelID == (int)CSClassificationID.AMOS_REC_PRO
                        || parentModelID == (int)CSClassificationID.AMOS_REC_ENT || parentModelID == (int)CSClassificationID.AMOS_HARD_E10
                        || parentModelID == (int)CSClassificationID.AMOS_LICW1000 || parentModelID == (int)CSClassificationID.AMOS_LICW2000
                        || parentModelID == (int)CSClassificationID.AMOS_MVAS2016_R10 || parentModelID == (int)CSClassificationID.AMOS_MVAS2016_R20
                        || parentModelID == (int)CSClassificationID.AMOS_MVAS2021_R10 || parentModelID == (int)CSClassificationID.AMOS_MVAS2021_R20
                        || parentModelID == (int)CSClassificationID.AMOS_MVAS2016_R10_USEDPREV)
                    {
                        jpeglist = CameraSettingManager.Instance.GetRecorderCompressList(parentModelID, searchModelName, serverVer, baseCatalogName);
                    }
                    else
                    {
                        jpeglist = CameraSettingManager.Instance.GetCompList(searchModelName, baseCatalogName);
                    }
                    // レコーダ用能力定義が取得でき、カメラ側がレコーダ用能力定義ではない場合は能力の絞込みを行う
                    if (jpeglist != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(searchModelName)
                        && RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseCatalogName))
                    {
                        // Narrowing runs only when the base name is a recorder capability name and
                        // the search name is not, trimming the fetched list by the search name's
                        // capability.
                        jpeglist = CapabilityInfoCommon.NarrowDownCompList(searchModelName, jpeglist);
                    }
                    // 一致する型番が存在しなかった場合の処理
                    if (jpeglist == null)
                    {
                        // Second capability attempt for "U" names that skipped the first one; if
                        // it adds rows they are returned at once, with selectedValue already set
                        // inside the call.
                        if (registerCamName?.StartsWith("U") == true && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseCatalogName))
                        {
                            GetCompressTypeCapability(searchModelName, dispCatalogName, baseCatalogName, cameraVersion, aiPrivacyGuard, tempCompress, ref selectedValue, ref resultTable);
                            if (resultTable.Rows.Count > 0)
                            {
                                return resultTable;
                            }
                        }

                        // Last fallback is the general list that takes no model name at all.
                        jpeglist = CameraSettingManager.Instance.GetCompListEtc();
                    }

                    // それでもnullが返る場合はここで終了
                    if (jpeglist == null)
                    {
                        // With no list at all an empty table is returned and selectedValue keeps
                        // the caller's value.
                        return resultTable;
                    }

                    // 昇順に並び替え
                    jpeglist.complist.Sort();

                    // 圧縮方式をdatatableに追加
                    foreach (int comp in jpeglist.complist)
                    {
                        // jpegとしてcompressListStringが取れる時のみ追加
                        CompressType compressType;
                        // Worked example for this loop: complist {3, 1, 2} is sorted to {1, 2, 3};
                        // with tempCompress 2 three rows are added and selectedValue is 2, while
                        // with tempCompress 5 no row matches and selectedValue becomes defcomp.
                        if (Enum.TryParse(comp.ToString(), out compressType))
                        {
                            if (aiPrivacyGuard >= 1 && comp == (int)CompressType.JPEG)
                            {
                                // AIプライバシーガードが使用可能な場合はJPEGを追加しない
                                continue;
                            }
                            // The display text comes from CompressListString on the enum value,
                            // and the raw int code becomes the row value that the incoming
                            // selection is compared with.
                            resultTable.Rows.Add(new object[] { ((CompressType)comp).CompressListString(), comp });
                            if (tempCompress == comp)
                            {
                                selectedValue = tempCompress;
                                isExist = true;
                            }
                        }
                    }

                    //書き込みベースで存在チェックしていたので、「そのまま」などを選択している場合、タブ遷移で
                    //戻ってきた時にレコーダ情報が消えているため、Datatableで再度判断して既定値に設定するように変更

                    // 圧縮方式の値が有効でない場合
                    if (isExist == false)
                    {
                        // 既定の圧縮方式を選択
                        selectedValue = jpeglist.defcomp;
                    }
                }
            }
            else
            {
                // When the recorder does not list the camera and no capability info exists for the
                // display name, the table holds only the caller's current value, so the selection
                // is kept as it was.
                resultTable.Rows.Add(new object[] { ((CompressType)selectedValue).CompressListString(), selectedValue });
            }

            // The table can still be empty on the table path when every listed type was skipped,
            // such as a list holding only JPEG while aiPrivacyGuard is 1 or more; selectedValue
            // has then fallen to defcomp.
            return resultTable;
        }

        // capabilityから圧縮方式を取得
        private static void GetCompressTypeCapability(string searchModelName, string dispCatalogName, string baseCatalogName,
                                                      string cameraVersion, int aiPrivacyGuard, int tempCompress, ref int selectedValue, ref DataTable table)
        {
            // Adds capability-based rows to the caller's table and sets selectedValue to the
            // matching entry or, when none matches, to a default.
            bool isExist = false;
            // Capability data is looked up by display name and camera version first, and by base
            // name only when that gives null or no entries.
            Collection<CompressType> compTypes = CapabilityInfoCommon.GetCompressTypes(dispCatalogName, cameraVersion);
            if (compTypes == null || compTypes.Count == 0)
            {
                compTypes = CapabilityInfoCommon.GetCompressTypes(baseCatalogName, cameraVersion);
            }

            // Entries are added in ascending enum order, so the combo box lists them the same way
            // as the sorted table path.
            foreach (CompressType comp in compTypes.OrderBy(x => x))
            {
                CompressType compressType;
                if (Enum.TryParse(comp.ToString(), out compressType))
                {
                    if (aiPrivacyGuard >= 1 && comp == CompressType.JPEG)
                    {
                        // AIプライバシーガードが使用可能な場合はJPEGを追加しない
                        continue;
                    }
                    table.Rows.Add(new object[] { comp.CompressListString(), (int)comp });
                    // A row equal to the incoming value keeps it selected; for example a
                    // tempCompress equal to the code of an added type sets selectedValue to that
                    // code.
                    if (tempCompress == (int)comp)
                    {
                        selectedValue = (int)comp;
                        isExist = true;
                    }
                }
            }
            // Without a match the default comes from the search model name and camera version, not
            // from the names used for the list, and it is applied even when no rows were added.
            if (!isExist)
            {
                selectedValue = (int)CapabilityInfoCommon.GetDefaultCompressType(searchModelName, cameraVersion);
            }
        }

        // 4Streamで上書きしたモデル名から、モデル名整形済の名称を作る
        private static string AdjustModelName(int modelID, string modelName, int fourStreamMode)
        {
            // Turns a catalog name into the form passed to the recorder resolution lookups: known
            // prefixes are removed, and for IP cameras or model ID 0 a stream-mode suffix may be
            // appended.
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Model name = " + modelName);
            string result = modelName;
            // Null or empty names give an empty string, not null, so callers always receive a
            // string.
            if (string.IsNullOrEmpty(result))
            {
                return string.Empty;
            }
            // The prefixes are tested one after another in this order, so a name beginning with
            // "**-" has that removed before the single "*" test runs.
            if (result.StartsWith("DG-"))
            {
                result = result.Replace("DG-", "");
            }
            if (result.StartsWith("WV-"))
            {
                result = result.Replace("WV-", "");
            }
            if (result.StartsWith("WJ-"))
            {
                result = result.Replace("WJ-", "");
            }
            if (result.StartsWith("BB-"))
            {
                result = result.Replace("BB-", "");
            }
            if (result.StartsWith("RP-"))
            {
                result = result.Replace("RP-", "");
            }
            if (result.StartsWith("**-"))
            {
                result = result.Replace("**-", "");
            }
            if (result.StartsWith("*"))
            {
                result = result.Replace("*", "");
            }

            // Suffix handling applies only for CAMERA_IP or ID 0; any other model ID returns the
            // name with prefixes stripped and nothing appended.
            if ((modelID == (int)CSClassificationID.CAMERA_IP || modelID == 0))
            {
                // This group covers the listed model families, fisheye cameras recognised by
                // FishEyeCameraManager, and recorder capability names when a four-stream mode
                // other than NONE is set; for these the name is cut at its first '(' and then gets
                // at most one mode suffix.
                if (result.Contains("SFN480") || result.Contains("SFV481") || result.Contains("SF438") || result.Contains("SF448") || result.Contains("SW458")
                    || FishEyeCameraManager.Instance.Is5mFisheyeCamera(result) || FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(result)
                    || FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(result) || (RecCapabilityInfoManager.Instance.IsRecCapabilityName(result) && fourStreamMode != (int)FourStreamMode.NONE))
                {
                    // (4s)が付いていた場合は削除
                    int suffixIndex = result.IndexOf('(');
                    // Example: "WV-SFV481(4s)" with FISH_EYE loses "WV-", matches "SFV481", is cut
                    // to "SFV481" here and leaves the method as "SFV481(FE)".
                    if (suffixIndex != -1)
                    {
                        result = result.Substring(0, suffixIndex);
                    }

                    // 244系のFモード付加
                    if (fourStreamMode == (int)FourStreamMode.FISH_EYE)
                    {
                        // Each mode maps to one fixed suffix; NONE and any mode not tested in this
                        // chain append nothing, so the name stays cut at its first '('.
                        if (!result.Contains("(FE)"))
                        {
                            result += "(FE)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.FISH_EYE_PTZ)
                    {
                        if (!result.Contains("(FE+4PTZ)"))
                        {
                            result += "(FE+4PTZ)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.FISH_EYE_DOORPVIEW)
                    {
                        if (!result.Contains("(FE+DP)"))
                        {
                            result += "(FE+DP)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.FISH_EYE_PERIMETER)
                    {
                        if (!result.Contains("(FE+P)"))
                        {
                            result += "(FE+P)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.DOORPVIEW)
                    {
                        if (!result.Contains("(DP)"))
                        {
                            result += "(DP)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.PERIMETER)
                    {
                        if (!result.Contains("(P)"))
                        {
                            result += "(P)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.FOURSTREAM)
                    {
                        if (!result.Contains("(4PTZ)"))
                        {
                            result += "(4PTZ)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.APPSTREAM)
                    {
                        if (!result.Contains("(1PTZ)"))
                        {
                            result += "(1PTZ)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.FISH_EYE_APPSTREAM)
                    {
                        if (!result.Contains("(FE+1PTZ)"))
                        {
                            result += "(FE+1PTZ)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.CORRIDOR)
                    {
                        if (!result.Contains("(COR)"))
                        {
                            result += "(COR)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.FISH_EYE_CORRIDOR)
                    {
                        if (!result.Contains("(FE+COR)"))
                        {
                            result += "(FE+COR)";
                        }
                    }
                    else if (fourStreamMode == (int)FourStreamMode.RECSTREAM || fourStreamMode == (int)FourStreamMode.MULTI_SENSOR_STREAM) // RECSTREAMの場合は-1を付加して検索
                    {
                        // For RECSTREAM and MULTI_SENSOR_STREAM the suffix "-1" is appended unless
                        // "-1" to "-4" already appears anywhere in the name; for example "X123"
                        // becomes "X123-1" while "X123-3" is left alone.
                        if (!result.Contains("-1") && !result.Contains("-2") && !result.Contains("-3") && !result.Contains("-4"))
                        {
                            result += "-1";
                        }
                    }
                }
                // This test runs whether or not the group above matched, so multi-sensor cameras
                // and millimeter-wave radars get "-1" in these two modes even outside that group;
                // the contains test prevents a second "-1" when both blocks apply.
                if (MultiSensorCameraCommon.IsMultiSensorCamera(result) || RadarCommon.IsMillimeterWaveRadar(result))
                {
                    // マルチセンサカメラ/ミリ波レーダーの場合はRECSTREAMまたはMULTI_SENSORSTREAMの時のみ-1を付加して検索
                    if (fourStreamMode == (int)FourStreamMode.RECSTREAM || fourStreamMode == (int)FourStreamMode.MULTI_SENSOR_STREAM)
                    {
                        if (!result.Contains("-1") && !result.Contains("-2") && !result.Contains("-3") && !result.Contains("-4"))
                        {
                            result += "-1";
                        }
                    }
                }
            }

            return result;
        }

        #endregion 圧縮方式用データ作成

        #region 解像度用データ作成

        /// <summary>
        /// H.264またはMPEG4の解像度を取得します
        /// nullが返却された場合、
        /// 取得できる解像度がないため、解像度Combobox[datatable]のアイテム数が0で更新されます
        /// </summary>
        /// <param name="dispCatalogName">表示。</param>
        /// <param name="cType">選択した圧縮方式</param>
        /// <param name="width">表示した際の横幅</param>
        /// <param name="height">表示した際の高さ</param>
        /// <param name="vm">AdvancedSetting情報</param>
        /// <param name="parentModelID">Capabilityと併用。全フロー通過後にcsvから取得する場合はここで使用</param>
        /// <param name="selectedValue">Resolution前の画面表示情報を持っリストの値が変わっても考慮する</param>
        /// <param name="resInfo">最初の取得情報を流用時に使用。</param>
        /// <param name="baseCatalogName">ベース。</param>
        /// <param name="imageMode">画像モード[SINGLE,DOUBLE]</param>
        public static DataTable GetMpegH264Resolution(string dispCatalogName, CompressType cType, int width, int height, AdvancedSettingViewModel vm, string recVersion, bool offLineFlag
            , int parentModelID, ref int selectedValue, CameraSettingManager.ResolutionInfo resInfo, string baseCatalogName, string imageMode = "")
        {
            // selectedValue carries the current resolution ID in and the ID to select out.
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "SelectedValue = " + selectedValue.ToString());

            DataTable table = new DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            // resInfo is a list fetched earlier and reused when given; in the supported recorder
            // path its resolutionlist is cleared in place, so the caller's list object is emptied
            // too.
            CameraSettingManager.ResolutionInfo resolutionList = resInfo;

            // 対象レコーダのバージョンを取得
            string serverVer = string.Empty;
            // Version choice as in GetCompressType, except that the offline lookup uses the parent
            // device's model name from the view model.
            if (offLineFlag)
            {
                serverVer = RecorderSettingManager.Instance.GetRecorderLastVersion(vm.ParentDeviceInfo.ModelName).ToString("0.00", CultureInfo.CreateSpecificCulture("en-US"));
            }
            else
            {
                serverVer = recVersion;
            }

            // Three cases follow: a recorder parent, a non-recorder parent with no reusable list,
            // and a non-recorder parent with a reusable list, which is only narrowed.
            if (vm.ParentDeviceInfo.EquipmentType == EquipmentSettingType.Recorder)
            {
                // レコーダが機種情報に存在しているか
                bool isSupportModel = true;
                // The support check here tries the display name and then the base name;
                // parentModelID 0 skips it and counts as supported.
                if (parentModelID != 0)
                {
                    isSupportModel = RecorderSettingManager.Instance.IsSupportModel(vm.ParentDeviceInfo.ModelName, serverVer, dispCatalogName);
                    if (!isSupportModel)
                    {
                        isSupportModel = RecorderSettingManager.Instance.IsSupportModel(vm.ParentDeviceInfo.ModelName, serverVer, baseCatalogName);
                    }
                }

                if (isSupportModel)
                {
                    // id-mode-h.264のみ(avの場合は内部エラー)
                    // バージョンやレコーダが存在しない場合をチェック
                    // レコーダのresolutionリストを取得する
                    int recorderModelId = GetRecorderModelIDForSetBin(vm.ParentDeviceInfo.ModelName);

                    // 型番データを加工する
                    string adjustDisplayCatalogName = AdjustModelName(recorderModelId, vm.SearchModelName, vm.FourStreamMode);
                    // Names come from the view model's search and base model names rather than the
                    // dispCatalogName parameter, rewritten with the recorder model ID and the
                    // selected four-stream mode.
                    string adjustBaseCatalogName = AdjustModelName(recorderModelId, vm.BaseModelName, vm.FourStreamMode);

                    CameraSettingManager.ResolutionInfo serverResolutionList = CameraSettingManager.Instance.GetRecorderResolutionList(recorderModelId, adjustDisplayCatalogName, (int)cType, serverVer, adjustBaseCatalogName);
                    // レコーダ用能力定義が取得できた場合は能力の絞込みを行う
                    if (serverResolutionList != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustDisplayCatalogName)
                        && RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustBaseCatalogName))
                    {
                        // Narrowing here passes stream 1 together with the image mode, under the
                        // same display-versus-base capability condition as the other branches.
                        serverResolutionList = CapabilityInfoCommon.NarrowDownResolutionList(adjustDisplayCatalogName, serverResolutionList, (int)cType, 1, imageMode);
                    }
                    // クリアする
                    if (resolutionList != null)
                    {
                        // If resInfo was given but the server list is null, this cleared list
                        // remains, so the table comes back empty and selectedValue falls to
                        // resInfo's default ID.
                        resolutionList.resolutionlist.Clear();
                    }

                    if (serverResolutionList != null)
                    {
                        resolutionList = serverResolutionList;
                    }
                }
                else
                {
                    // For a recorder that does not list the camera, the result keeps only the
                    // current resolution: its default is the incoming ID, and its list holds a
                    // copy of that entry when the previous list had it.
                    if (resolutionList == null)
                        resolutionList = new CameraSettingManager.ResolutionInfo() { defresolution = new resolution() { id = selectedValue }, resolutionlist = new List<resolution>() };
                    int tempResolution = selectedValue;
                    // Example: selectedValue 7 with a previous list containing id 7 gives one row
                    // for 7, selected; without id 7 the list is empty, no rows are returned and
                    // selectedValue stays 7 as the default.
                    resolution tmpRes = resolutionList.resolutionlist.Where(data => data.id == tempResolution).DefaultIfEmpty(null).First();
                    resolutionList = new CameraSettingManager.ResolutionInfo();
                    resolutionList.defresolution = new resolution() { id = tempResolution };
                    resolutionList.resolutionlist = new List<resolution>();
                    if (tmpRes != null)
                        resolutionList.resolutionlist.Add(new resolution() { display = tmpRes.display, id = tmpRes.id, height = tmpRes.height, name = tmpRes.name, ratio = tmpRes.ratio, width = tmpRes.width });
                }
            }
            else if (resolutionList == null)
            {
                // A non-recorder parent with a nonzero ID still reads the recorder resolution
                // tables keyed by that ID; ID 0 reads the camera's own list, called with width and
                // height.
                if (parentModelID != 0)
                {
                    // 型番データを加工する
                    string adjustDisplayCatalogName = AdjustModelName(parentModelID, vm.SearchModelName, vm.FourStreamMode);
                    string adjustBaseCatalogName = AdjustModelName(parentModelID, vm.BaseModelName, vm.FourStreamMode);

                    // 引数で取得した圧縮形式・解像度から新たに再生形式と解像度を取得する
                    resolutionList = CameraSettingManager.Instance.GetRecorderResolutionList(parentModelID, adjustDisplayCatalogName, (int)cType, serverVer, adjustBaseCatalogName);
                    // レコーダ用能力定義が取得できた場合は能力の絞込みを行う
                    if (resolutionList != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustDisplayCatalogName)
                        && RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustBaseCatalogName))
                    {
                        resolutionList = CapabilityInfoCommon.NarrowDownResolutionList(adjustDisplayCatalogName, resolutionList, (int)cType, 1, imageMode);
                    }
                }
                else
                {
                    resolutionList = CameraSettingManager.Instance.GetResolutionList(dispCatalogName, (int)cType, width, height, null, baseCatalogName);
                    // レコーダ用能力定義が取得できた場合は能力の絞込みを行う
                    if (resolutionList != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(dispCatalogName)
                        && RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseCatalogName))
                    {
                        resolutionList = CapabilityInfoCommon.NarrowDownResolutionList(dispCatalogName, resolutionList, (int)cType, 1, imageMode);
                    }
                }
            }
            else if (resolutionList != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(dispCatalogName)
                && RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseCatalogName))
            {
                // A reused list is only narrowed here, never fetched again.
                resolutionList = CapabilityInfoCommon.NarrowDownResolutionList(dispCatalogName, resolutionList, (int)cType, 1, imageMode);
            }

            // 解像度、nullの場合は取得データ無しの状態で返却
            if (resolutionList == null)
            {
                // A null list yields an empty table and leaves selectedValue at the caller's
                // value.
                return table;
            }

            // Example: ids {1, 3, 5} with selectedValue 3 keeps 3; with selectedValue 4 no row
            // matches and selectedValue becomes defresolution.id.
            int defResolution = selectedValue;
            bool isDefExist = false;

            // 解像度をコンボボックスに表示するため、DataTableに追加する
            foreach (resolution data in resolutionList.resolutionlist)
            {
                // Rows keep the order of the list, with each entry's display text shown and its id
                // as the value.
                table.Rows.Add(new object[] { data.display, data.id });
                //書き込みベースで存在チェックしていたので、「その他」や「***（未検出）」などを選択した場合、タブ遷移で
                //戻ってきたときにカメラ情報が消えてしまい、現在の解像度と異なる解像度が既定値として設定されるため、
                //Datatableで再度判断して既定値に設定するように変更

                // 解像度が有効な値でない場合
                if (defResolution == data.id)
                {
                    selectedValue = defResolution;
                    isDefExist = true;
                }
            }
            // 既定の解像度を選択
            if (isDefExist == false)
                selectedValue = resolutionList.defresolution.id;

            return table;
        }

        /// <summary>
        /// H.264またはMPEG4で表示する解像度を取得します
        /// </summary>
        /// <param name="cType">選択した圧縮方式</param>
        /// <param name="width">表示した際の横幅</param>
        /// <param name="height">表示した際の高さ</param>
        /// <param name="vm">AdvancedSetting情報</param>
        /// <param name="parentModelID">Capabilityと併用。全フロー通過後にcsvから取得する場合はここで使用</param>
        /// <param name="baseCatalogName">ベース</param>
        /// <param name="imageMode">画像モード[SINGLE,DOUBLE]</param>
        public static CameraSettingManager.ResolutionInfo GetMpegH264ResolutionList(string dispCatalogName, CompressType cType, int width, int height, AdvancedSettingViewModel vm, int parentModelID, string baseCatalogName, string imageMode)
        {
            // Same source choice as GetMpegH264Resolution but without the recorder support check,
            // without a reusable list and without a table; the caller gets the ResolutionInfo
            // itself, which may be null.
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Start");

            CameraSettingManager.ResolutionInfo resolutionList = null;

            // 対象レコーダのバージョンを取得
            string serverVer = string.Empty;
            // Offline flag and version come from the parent device info rather than from
            // parameters.
            if (vm.ParentDeviceInfo.OffLineFlag)
            {
                serverVer = RecorderSettingManager.Instance.GetRecorderLastVersion(vm.ParentDeviceInfo.ModelName).ToString("0.00", CultureInfo.CreateSpecificCulture("en-US"));
            }
            else
            {
                serverVer = vm.ParentDeviceInfo.Version;
            }

            // id-mode-h.264のみ(avの場合は内部エラー)
            if (vm.ParentDeviceInfo.EquipmentType == EquipmentSettingType.Recorder)
            {
                // レコーダのresolutionリストを取得する
                int recorderModelId = GetRecorderModelIDForSetBin(vm.ParentDeviceInfo.ModelName);

                // 型番データを加工する
                string adjustDisplayCatalogName = AdjustModelName(recorderModelId, vm.SearchModelName, vm.FourStreamMode);
                string adjustBaseCatalogName = AdjustModelName(recorderModelId, vm.BaseModelName, vm.FourStreamMode);

                // A recorder parent always derives its model ID from its model name; parentModelID
                // is consulted only for other parents.
                resolutionList = CameraSettingManager.Instance.GetRecorderResolutionList(recorderModelId, adjustDisplayCatalogName, (int)cType, serverVer, adjustBaseCatalogName);
                // レコーダ用能力定義が取得できた場合は能力の絞込みを行う
                if (resolutionList != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustDisplayCatalogName)
                    && RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustBaseCatalogName))
                {
                    resolutionList = CapabilityInfoCommon.NarrowDownResolutionList(adjustDisplayCatalogName, resolutionList, (int)cType, 1, imageMode);
                }
            }
            else if (parentModelID != 0)
            {
                // 型番データを加工する
                string adjustDisplayCatalogName = AdjustModelName(parentModelID, vm.SearchModelName, vm.FourStreamMode);
                string adjustBaseCatalogName = AdjustModelName(parentModelID, vm.BaseModelName, vm.FourStreamMode);

                // 引数で取得した圧縮形式・解像度から新たに再生形式と解像度を取得する
                resolutionList = CameraSettingManager.Instance.GetRecorderResolutionList(parentModelID, adjustDisplayCatalogName, (int)cType, serverVer, adjustBaseCatalogName);
                // レコーダ用能力定義が取得できた場合は能力の絞込みを行う
                if (resolutionList != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustDisplayCatalogName)
                    && RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustBaseCatalogName))
                {
                    resolutionList = CapabilityInfoCommon.NarrowDownResolutionList(adjustDisplayCatalogName, resolutionList, (int)cType, 1, imageMode);
                }
            }
            else
            {
                // With no parent ID the camera's own list is used, with the display and base names
                // unadjusted.
                resolutionList = CameraSettingManager.Instance.GetResolutionList(dispCatalogName, (int)cType, width, height, null, baseCatalogName);
                // レコーダ用能力定義が取得できた場合は能力の絞込みを行う
                if (resolutionList != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(dispCatalogName)
                    && RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseCatalogName))
                {
                    resolutionList = CapabilityInfoCommon.NarrowDownResolutionList(dispCatalogName, resolutionList, (int)cType, 1, imageMode);
                }
            }

            return resolutionList;
        }

        /// <summary>
        /// H.264またはMPEG4で表示する解像度を取得(透視設定対応)
        /// </summary>
        /// <param name="cType">選択した圧縮方式</param>
        /// <param name="width">表示した際の横幅</param>
        /// <param name="height">表示した際の高さ</param>
        /// <param name="parentModelID">機種ID</param>
        /// <param name="resolutionID">解像度ID</param>
        /// <param name="defResolutionID">既定解像度ID(ref)</param>
        /// <param name="baseCatalogName">ベース。</param>
        /// <param name="stream">ストリーム</param>
        /// <param name="imageMode">画像モード[SINGLE,DOUBLE]</param>
        public static CameraSettingManager.ResolutionInfo GetMpegH264ResolutionListImagePattern(string dispCatalogName, CompressType cType, int width, int height, AdvancedSettingViewModel vm, int parentModelID
            , int resolutionID, ref int defResolutionID, string baseCatalogName, int stream = 0, string imageMode = "")
        {
            // Like GetMpegH264ResolutionList, except that each branch first asks for an image
            // pattern for resolutionID, receiving that pattern's default through defResolutionID,
            // and then fetches the list for that pattern and stream.
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Start");

            CameraSettingManager.ResolutionInfo resolutionList = null;

            // 対象レコーダのバージョンを取得
            string serverVer = string.Empty;
            if (vm.ParentDeviceInfo.OffLineFlag)
            {
                serverVer = RecorderSettingManager.Instance.GetRecorderLastVersion(vm.ParentDeviceInfo.ModelName).ToString("0.00", CultureInfo.CreateSpecificCulture("en-US"));
            }
            else
            {
                serverVer = vm.ParentDeviceInfo.Version;
            }

            if (vm.ParentDeviceInfo.EquipmentType == EquipmentSettingType.Recorder)
            {
                // レコーダのresolutionリストを取得する
                int recorderModelId = GetRecorderModelIDForSetBin(vm.ParentDeviceInfo.ModelName);

                // 型番データを加工する
                string adjustDisplayCatalogName = AdjustModelName(recorderModelId, vm.SearchModelName, vm.FourStreamMode);
                string adjustBaseCatalogName = AdjustModelName(recorderModelId, vm.BaseModelName, vm.FourStreamMode);

                // カメラ個別の情報からimagepatternに基づくdefaultの値を取得する
                int imagePattern = CameraSettingManager.Instance.GetImagePattern(recorderModelId, adjustDisplayCatalogName, resolutionID, (int)cType, serverVer, ref defResolutionID, adjustBaseCatalogName, stream);

                // カメラ個別の情報からimagepatternに基づくリストを取得する
                CameraSettingManager.ResolutionInfo serverResolutionList = CameraSettingManager.Instance.GetRecorderResolutionList(recorderModelId, adjustDisplayCatalogName, (int)cType, imagePattern, serverVer, adjustBaseCatalogName, stream);
                // レコーダ用能力定義が取得できた場合は能力の絞込みを行う
                if (serverResolutionList != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustDisplayCatalogName)
                    && RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustBaseCatalogName))
                {
                    // Narrowing here uses the given stream rather than stream 1, and the default
                    // ID is then passed through AdjustDefResolution against the narrowed list.
                    serverResolutionList = CapabilityInfoCommon.NarrowDownResolutionList(adjustDisplayCatalogName, serverResolutionList, (int)cType, stream, imageMode);
                    defResolutionID = CapabilityInfoCommon.AdjustDefResolution(serverResolutionList, defResolutionID);
                }

                // A null recorder list leaves the result null, while defResolutionID keeps what
                // GetImagePattern gave it.
                if (serverResolutionList != null)
                    resolutionList = serverResolutionList;
            }
            else if (parentModelID != 0)
            {
                // 型番データを加工する
                string adjustDisplayCatalogName = AdjustModelName(parentModelID, vm.SearchModelName, vm.FourStreamMode);
                string adjustBaseCatalogName = AdjustModelName(parentModelID, vm.BaseModelName, vm.FourStreamMode);

                // カメラ個別の情報からimagepatternに基づくdefaultの値を取得する
                int imagePattern = CameraSettingManager.Instance.GetImagePattern(parentModelID, adjustDisplayCatalogName, resolutionID, (int)cType, serverVer, ref defResolutionID, adjustBaseCatalogName, stream);
                // A nonzero parent ID reads the recorder tables with that ID, in the same
                // pattern-first order.
                resolutionList = CameraSettingManager.Instance.GetRecorderResolutionList(parentModelID, adjustDisplayCatalogName, (int)cType, imagePattern, serverVer, adjustBaseCatalogName, stream);
                if (resolutionList != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustDisplayCatalogName)
                    && RecCapabilityInfoManager.Instance.IsRecCapabilityName(adjustBaseCatalogName))
                {
                    resolutionList = CapabilityInfoCommon.NarrowDownResolutionList(adjustDisplayCatalogName, resolutionList, (int)cType, stream, imageMode);
                    defResolutionID = CapabilityInfoCommon.AdjustDefResolution(resolutionList, defResolutionID);
                }
            }
            else
            {
                // With no parent ID the camera's own pattern and list are used, with the display
                // and base names unadjusted.
                int imagePattern = CameraSettingManager.Instance.GetImagePattern(dispCatalogName, (int)cType, resolutionID, ref defResolutionID, null, baseCatalogName, stream);

                resolutionList = CameraSettingManager.Instance.GetResolutionList(dispCatalogName, (int)cType, width, height, imagePattern, null, baseCatalogName, stream);
                // レコーダ用能力定義が取得できた場合は能力の絞込みを行う
                if (resolutionList != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(dispCatalogName)
                    && RecCapabilityInfoManager.Instance.IsRecCapabilityName(baseCatalogName))
                {
                    resolutionList = CapabilityInfoCommon.NarrowDownResolutionList(dispCatalogName, resolutionList, (int)cType, stream, imageMode);
                    defResolutionID = CapabilityInfoCommon.AdjustDefResolution(resolutionList, defResolutionID);
                }
            }
            return resolutionList;
        }

        /// <summary>
        /// H.264またはMPEG4で表示する解像度を取得(透視設定対応)
        /// </summary>
        /// <param name="resolutionList">解像度リスト</param>
        /// <param name="isStream1ResolutionDefault">Stream1解像度をデフォルトとするか(true:デフォルト/false:ベタ採用)</param>
        /// <param name="defResolutionID">Stream1解像度ID</param>
        /// <param name="defImagePatternResolutionID">画像透視パターンに基づく既定解像度ID</param>
        /// <param name="selectedResolutionID">既定解像度ID(ref)</param>
        public static DataTable GetResolutionTableImagePattern(List<resolution> resolutionList, bool isStream1ResolutionDefault, int defResolutionID, int defImagePatternResolutionID, ref int selectedResolutionID)
        {
            // Builds the combo table from an already fetched list, choosing the selection by one
            // of two rules.
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Start");

            // When the stream 1 resolution is the default, the list is replaced by that single
            // resolution, looked up by ID, and the selection is forced to it; if the ID is unknown
            // the table is empty, but the selection still holds defResolutionID.
            if (isStream1ResolutionDefault)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Stream1Resoltion was default. Used ResolutionID=" + defResolutionID.ToString());
                resolutionList = new List<resolution>();
                resolution defResolution = CameraSettingManager.Instance.GetResolutionByID(defResolutionID);
                if (defResolution != null)
                {
                    resolutionList.Add(defResolution);
                }
                selectedResolutionID = defResolutionID;
            }
            else
            {
                // Otherwise a selection missing from the list is replaced by the image-pattern
                // default; for example ids {1, 4}, selected 9 and pattern default 4 give 4, while
                // a selected 1 stays 1.
                int tempResolution = selectedResolutionID;
                if (resolutionList.Where(data => data.id == tempResolution).Count() == 0)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Used default ResolutionID=" + defImagePatternResolutionID.ToString());
                    selectedResolutionID = defImagePatternResolutionID;
                }
            }

            // Same two-column layout as the other tables built here, so the combo box reads text
            // and value the same way.
            DataTable table = new DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));
            // 解像度をコンボボックスに表示するため、DataTableに追加する
            foreach (resolution data in resolutionList)
            {
                // Rows follow list order, one per resolution entry.
                table.Rows.Add(new object[] { data.display, data.id });
            }
            return table;
        }

        #endregion 解像度用データ作成
    }
}
