/*
 * Turns a camera's compression code, model name, image pattern and resolution into the values a
 * recorder settings file needs, and rewrites catalog model names into the form camera registration
 * uses. GetConvertedData maps the compression code and picks the first camera entry from the
 * setting data whose compression and optional name filter match. It then looks up the recorder
 * resolution ID and applies ND400-only overrides. AdjustModelNameForRegistCamera removes fixed
 * prefixes and adds a channel suffix for multi-stream or PTZ cases, or a pattern suffix for
 * fisheye-type layouts. Both methods are static, keep no state and log through APLog.
 */
using System;
using System.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// ASM300からSetbINへの変換を行うクラス
    /// </summary>
    public static class ConvAsmToSetbin
    {
        /// <summary>
        /// Each constant holds a table name as text; const values are compiled into every caller
        /// that uses them, so changing one also requires rebuilding those callers.
        /// </summary>
        public const string DB_INFO = "t_db_info";
        public const string DB_ITEM_DATA = "t_item_data";
        public const string DB_ITEM_CGI = "t_item_cgi";
        public const string DB_MODELS = "t_models";
        public const string DB_VERSION = "t_version";
        public const string DB_CATEGORY = "t_category";
        public const string DB_ITEM_KIND = "t_item_kind";
        public const string DB_PATTERN = "t_pattern";
        public const string DB_CONDITION = "t_condition";
        public const string DB_PUT_CGI = "t_put_cgi";
        public const string DB_GET_CGI = "t_get_cgi";
        public const string DB_REC_CAMMODEL = "t_rec_cammodel";
        public const string DB_CAPACITY = "t_capacity";
        public const string DB_CAPA_BITRATE = "t_capa_bitrate";
        public const string DB_CAPA_CONV = "t_capa_conv";
        public const string DB_RESOL_CONV = "t_resol_conv";
        public const string DB_TIME_ZONE = "t_time_zone";
        public const string DB_TZ_SELECT = "t_tz_select";

        // このクラスではエラーが発生してもユーザに通知しない
        // そのため、戻り値にエラーの内容は入っていない
        // エラーが起きた場合、不正なデータが入るので必ずエラーチェック
        public static bool GetConvertedData(int asmCompress,
                                            int recorderModelID,
                                            string adjustedModelName,
                                            string version,
                                            string recVersion,
                                            Logic.DataModel.DeviceEditorDataModel.AdvancedSettingViewModel.ImagePatternType fourStreamMode,
                                            int encChannel,
                                            Lorvolin.Bus.Asx.FW.Common.ConstantManager.DestinationType destination,
                                            int ResolutionId,
                                            string optionStr,
                                            out int recCompress_ND400,
                                            out int recCamModelID,
                                            out string recCamModelName,
                                            out int recResolv)
        {
            // The model name and version are logged before any lookup, so a later "ERROR" line in
            // the log can be tied to the input that caused it.
            APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, adjustedModelName + " : " + version);

            // Out parameters must be assigned before any return, so defaults are set first; on a
            // false return the caller sees them, except those already overwritten: a failed camera
            // match keeps the converted compression value, and a failed resolution lookup also
            // keeps the camera ID and name, so the return value must be checked.
            recCompress_ND400 = 0;
            recCamModelID = 0;
            recCamModelName = string.Empty;
            recResolv = -1;

            // CompressのASM300バイナリ→レコーダ値変換
            if (asmCompress == 1)
            {
                // Only codes 1 and 2 keep their value; every other code becomes 6 (asmCompress 5 →
                // 6, 0 → 6), and the ND400 branch below may still change 6 to 5 or to 9–12.
                recCompress_ND400 = 1;
            }
            else if (asmCompress == 2)
            {
                recCompress_ND400 = 2;
            }
            else
            {
                recCompress_ND400 = 6;
            }

            // CameraModelIDを求める
            SettingCameraData cameraData = new SettingCameraData();
            // Candidates come from the setting data for this recorder model and version, searched
            // by model name; a null array means no entry exists, so there is nothing to convert.
            Logic.DataModel.DeviceEditorDataModel.CameraData[] foundCameraData = cameraData.GetCameraData(recorderModelID, recVersion).SearchCameraData(adjustedModelName);
            if (foundCameraData == null)
            {
                APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, "ERROR: Camera data is null. Please check for setup files.");
                return false;
            }

            // Each candidate's Compression text is checked for "H.265" when asmCompress is 5,
            // "JPEG" for 1, "MPEG4" for 2 and "H.264" for any other code; a non-empty optionStr
            // also requires ModelName to contain it. Matching is ordinal substring matching, and
            // the first hit in array order wins through the break below. Example: asmCompress 3,
            // empty optionStr, candidates [JPEG entry, H.264 entry] → the H.264 entry.
            Logic.DataModel.DeviceEditorDataModel.CameraData foundCamera = null;
            foreach (Logic.DataModel.DeviceEditorDataModel.CameraData cam in foundCameraData)
            {
                switch (asmCompress)
                {
                    case 5:
                        if (cam.Compression.Contains("H.265"))
                        {
                            if (optionStr != null && optionStr.Length > 0)
                            {
                                if (cam.ModelName.Contains(optionStr))
                                {
                                    foundCamera = cam;
                                }
                            }
                            else
                            {
                                foundCamera = cam;
                            }
                        }
                        break;
                    case 1:
                        if (cam.Compression.Contains("JPEG"))
                        {
                            if (optionStr != null && optionStr.Length > 0)
                            {
                                if (cam.ModelName.Contains(optionStr))
                                {
                                    foundCamera = cam;
                                }
                            }
                            else
                            {
                                foundCamera = cam;
                            }
                        }
                        break;
                    case 2:
                        if (cam.Compression.Contains("MPEG4"))
                        {
                            if (optionStr != null && optionStr.Length > 0)
                            {
                                if (cam.ModelName.Contains(optionStr))
                                {
                                    foundCamera = cam;
                                }
                            }
                            else
                            {
                                foundCamera = cam;
                            }
                        }
                        break;
                    default:
                        if (cam.Compression.Contains("H.264"))
                        {
                            if (optionStr != null && optionStr.Length > 0)
                            {
                                if (cam.ModelName.Contains(optionStr))
                                {
                                    foundCamera = cam;
                                }
                            }
                            else
                            {
                                foundCamera = cam;
                            }
                        }
                        break;
                }

                if (foundCamera != null)
                {
                    break;
                }
            }
            // Reached when no candidate fits the compression and option filter; recCompress_ND400
            // already holds its converted value at this point.
            if (foundCamera == null)
            {
                APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, "ERROR: Matching camera is null. Please check for setup files.");
                return false;
            }

            // The name always comes from the chosen entry, while the ID may still be replaced
            // below for SP105 names on ND400.
            recCamModelID = foundCamera.ModelID;
            recCamModelName = foundCamera.ModelName;

            // RecordingParameterファイルからResolutionIDを求める
            recparameter resolution = CameraSettingManager.Instance.GetRecParamResolutionId(recorderModelID, ResolutionId, recVersion);
            // The resolution entry is found from the recorder model, the incoming ResolutionId and
            // recVersion; on null, recResolv stays -1 but the camera fields are already filled.
            if (resolution == null)
            {
                APLog.PrintEx(Const.ModuleName, APLog.LogLevel.Info, "param is null.");
                return false; 
            }
            recResolv = resolution.recid;

            // Only ND400 recorders get these adjustments; for all other recorders the values
            // computed above are final.
            if (DeviceEditUtility.IsND400(recorderModelID))
            {
                // For names containing "GXE5" only the value 6 becomes 5, while 1 and 2 stay;
                // because of the else-if, these names never reach the fisheye channel mapping.
                if (adjustedModelName.Contains("GXE5"))
                {
                    if (recCompress_ND400 == 6)
                    {
                        recCompress_ND400 = 5;
                    }
                }
                else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.FourStream ||
                         fourStreamMode == AdvancedSettingViewModel.ImagePatternType.MultiSensor)
                {
                    // A fisheye camera, detected by the capability check on name and version or by
                    // the offline fisheye name list, gets encChannel 1–4 mapped to 9–12; any other
                    // channel leaves the value unchanged. Example: FourStream, fisheye,
                    // asmCompress 3, encChannel 3 → 6 → 11.
                    if (CapabilityInfoCommon.CheckFishEyeFunction(adjustedModelName, version) ||
                        FishEyeCameraManager.Instance.IsOfflineFishEyeName(adjustedModelName))
                    {
                        switch (encChannel)
                        {
                            case 1:
                                recCompress_ND400 = 9;
                                break;

                            case 2:
                                recCompress_ND400 = 10;
                                break;

                            case 3:
                                recCompress_ND400 = 11;
                                break;

                            case 4:
                                recCompress_ND400 = 12;
                                break;
                        }
                    }
                }

                // This check runs after the compression adjustments and does not depend on them;
                // only recCamModelID changes, so recCamModelName keeps the name of the matched
                // entry.
                if (adjustedModelName.Contains("SP105"))
                {
                    if (destination == ConstantManager.DestinationType.Global)
                    {
                        recCamModelID = 161; //SP105のWorldモデルで上書き！
                    }
                    else
                    {
                        recCamModelID = 61; //SP105のJapanモデルで上書き！
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// カメラ登録に合わせてモデル名の補正を行う
        /// </summary>
        /// <param name="equipmentType">機器種別</param>
        /// <param name="cameraDispCatalogName">機器モデル名</param>
        /// <param name="fourStreamMode">映像出力方法</param>
        /// <param name="encChannel">画角</param>
        /// <param name="isND400">ND400であるかどうか</param>
        /// <returns>モデル名（カメラ登録情報）に準拠したモデル名</returns>
        public static string AdjustModelNameForRegistCamera(EquipmentSettingType equipmentType, string cameraDispCatalogName, AdvancedSettingViewModel.ImagePatternType fourStreamMode, int encChannel, bool isND400 = false)
        {
            // The input name is logged before the rewrite and the result after it, so both forms
            // appear together under the "ASM300" tag.
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "Before : " + cameraDispCatalogName);

            string modelName = cameraDispCatalogName;

            // Each prefix test runs against the name as already rewritten, in this order, and
            // Replace removes every occurrence of the text, not only the leading one. Example:
            // "WV-SFV481" → "SFV481". "**-" is tested before "*", so "**-ABC" → "ABC", while
            // "*ABC" → "ABC" and any other "*" in the name is removed too.
            if (modelName.StartsWith("DG-"))
            {
                modelName = modelName.Replace("DG-", "");
            }
            if (modelName.StartsWith("WV-"))
            {
                modelName = modelName.Replace("WV-", "");
            }
            if (modelName.StartsWith("WJ-"))
            {
                modelName = modelName.Replace("WJ-", "");
            }
            if (modelName.StartsWith("BB-"))
            {
                modelName = modelName.Replace("BB-", "");
            }
            if (modelName.StartsWith("RP-"))
            {
                modelName = modelName.Replace("RP-", "");
            }
            if (modelName.StartsWith("**-"))
            {
                modelName = modelName.Replace("**-", "");
            }
            if (modelName.StartsWith("*"))
            {
                modelName = modelName.Replace("*", "");
            }

            // For multi-stream patterns "-<channel>" is appended unless the name contains SFV781
            // or SPV781 or already ends with that suffix, so repeated calls do not stack: "SFN480"
            // with channel 2 → "SFN480-2", and calling again keeps "SFN480-2".
            if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.FourStream ||
                fourStreamMode == AdvancedSettingViewModel.ImagePatternType.MultiSensor)
            {
                // 特例 SFV781, SPV781はチャンネル番号が付かない
                if (!modelName.Contains("SFV781") && !modelName.Contains("SPV781") && !modelName.EndsWith("-" + encChannel.ToString()))
                {
                    modelName = modelName + "-" + encChannel;
                }
            }
            else if (equipmentType == EquipmentSettingType.Pana_PtzCam)
            {
                // A PTZ camera outside the multi-stream patterns gets the channel suffix when the
                // recorder is ND400 or the name lacks "GXE100"; on other recorders a GXE100 name
                // stays without a suffix.
                if ((isND400) || (!modelName.Contains("GXE100")))
                {
                    if (!modelName.EndsWith("-" + encChannel.ToString()))
                    {
                        modelName = modelName + "-" + encChannel;
                    }
                }
            }

            // モデル名に'garsaVik'が含まれる場合は'garsaVik'とする
            if (modelName.Contains("garsaVik"))
            {
                // The whole name is replaced, which also drops any channel suffix appended above.
                modelName = "garsaVik";
            }

            // 映像出力方法によってモデル名を補正する
            switch (fourStreamMode)
            {
                // Multi-stream patterns already carry a channel suffix and get no pattern tag
                // here.
                case AdvancedSettingViewModel.ImagePatternType.FourStream:
                case AdvancedSettingViewModel.ImagePatternType.MultiSensor:
                    break;
                default:
                    // Pattern tags are added only for non-ND400 recorders and only for the listed
                    // names or names that pass the fisheye or capability checks. Each pattern
                    // appends its own tag once, because the Contains test prevents duplicates.
                    // Normal, and any pattern without a branch in this chain, adds nothing.
                    // Example: "SFN480" with Fisheye → "SFN480(FE)".
                    if (!isND400)
                    {
                        if (modelName.Contains("SFN480") ||
                            modelName.Contains("SFV481") ||
                            modelName.Contains("SF438") ||
                            modelName.Contains("SF448") ||
                            modelName.Contains("SW458") ||
                            FishEyeCameraManager.Instance.Is5mFisheyeCamera(modelName) ||
                            FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(modelName) ||
                            FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(modelName) ||
                            RecCapabilityInfoManager.Instance.IsRecCapabilityName(modelName) &&
                            fourStreamMode != AdvancedSettingViewModel.ImagePatternType.Normal)
                        {
                            if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.Fisheye)
                            {
                                if (!modelName.Contains("(FE)"))
                                {
                                    modelName = modelName + "(FE)";
                                }
                            }
                            else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.FisheyeAndCornerPTZ)
                            {
                                if (!modelName.Contains("(FE+4PTZ)"))
                                {
                                    modelName = modelName + "(FE+4PTZ)";
                                }
                            }
                            else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.FisheyeAndFourDivision)
                            {
                                if (!modelName.Contains("(FE+DP)"))
                                {
                                    modelName = modelName + "(FE+DP)";
                                }
                            }
                            else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.FisheyeAndPanomorphic)
                            {
                                if (!modelName.Contains("(FE+P)"))
                                {
                                    modelName = modelName + "(FE+P)";
                                }
                            }
                            else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.FourDivision)
                            {
                                if (!modelName.Contains("(DP)"))
                                {
                                    modelName = modelName + "(DP)";
                                }
                            }
                            else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.Panomorphic)
                            {
                                if (!modelName.Contains("(P)"))
                                {
                                    modelName = modelName + "(P)";
                                }
                            }
                            else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.CornerPTZ)
                            {
                                if (!modelName.Contains("(4PTZ)"))
                                {
                                    modelName = modelName + "(4PTZ)";
                                }
                            }
                            else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.QuadPTZ)
                            {
                                if (!modelName.Contains("(1PTZ)"))
                                {
                                    modelName = modelName + "(1PTZ)";
                                }
                            }
                            else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.FisheyeAndSinglePTZ)
                            {
                                if (!modelName.Contains("(FE+1PTZ)"))
                                {
                                    modelName = modelName + "(FE+1PTZ)";
                                }
                            }
                            else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.CornerView)
                            {
                                if (!modelName.Contains("(COR)"))
                                {
                                    modelName = modelName + "(COR)";
                                }
                            }
                            else if (fourStreamMode == AdvancedSettingViewModel.ImagePatternType.FisheyeAndCornerView)
                            {
                                if (!modelName.Contains("(FE+COR)"))
                                {
                                    modelName = modelName + "(FE+COR)";
                                }
                            }
                        }
                    }
                    break;
            }
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "After : " + modelName);

            // The result is used as a registration-style name, for example as the name
            // GetConvertedData searches camera entries by.
            return modelName;
        }
    }
}
