/*
 * Registers one camera into one channel slot of a recorder's binary settings file, and routes
 * schedule data to the writer for the matching recorder family. Both entry methods follow the same
 * path. They turn the one-based channel into a property index and settle the camera model name.
 * They read the model ID already stored for that channel and build an option string.
 * ConvAsmToSetbin.GetConvertedData then yields the recorder's model ID, product name and bitrate
 * value. On success the values are written into recProp.BinProperties in place, and the whole
 * property set is saved to recProp.BinFilePath. The existing model ID must be read before the new
 * one is written.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcDocument.RecProperties;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// レコーダバイナリーファイルの編集クラス
    /// </summary>
    public partial class RecorderBinFileComponent
    {
        /// <summary>
        /// レコーダバイナリーファイルカメラ情報設定(レコーダがND4、NV3の場合)
        /// </summary>
        /// <param name="equipmentSettingType">機器種別</param>
        /// <param name="recCameraTitle">カメラタイトル</param>
        /// <param name="recModelID">レコーダ汎用機種ID</param>
        /// <param name="camData">カメラ情報</param>
        /// <param name="eqInfo">機器情報</param>
        /// <param name="recProp">レコーダ情報</param>
        /// <param name="desitination">仕向地情報</param>
        /// <param name="recResolution">レコーダ本体解像度</param>
        /// <param name="recRate">レコーダ本体レート</param>
        /// <param name="recQuality">レコーダ本体画質</param>
        /// <param name="recAudio">レコーダ本体音声</param>
        /// <param name="recLinkedCameraCh">リンクカメラCh</param>
        /// <param name="imagePattern">複数画角情報</param>
        /// <param name="version">バージョン</param>
        /// <returns></returns>
        public bool EntryCamera_NV3(EquipmentSettingType equipmentSettingType, string recCameraTitle, int recModelID, CameraModel camData, EquipmentSettingDataModel eqInfo, RecorderBinModel recProp, ConstantManager.DestinationType desitination, int recResolution, int recRate, int recQuality, int recAudio, int recLinkedCameraCh,AdvancedSettingViewModel.ImagePatternType imagePattern, string version)
        {
            // ChannelId is one-based while the bin properties are indexed from zero, so channel 1
            // maps to index 0; every property read and written below uses this index.
            int iChId = camData.ChannelId - 1;


            //カメラ機種情報を吸い上げ
            string modelName = ConvAsmToSetbin.AdjustModelNameForRegistCamera(equipmentSettingType, camData.DispCatalogName, imagePattern, camData.EncChannelId, false);
            int baforePropValue = 0;
            // The model ID currently stored for this channel is read before anything is
            // overwritten and is passed on to GetOptionStr.
            recProp.BinProperties.GetValue((int)PropRecKind.CAMERA_MODEL, iChId, ref baforePropValue);
            string optionStr = GetOptionStr(iChId, recModelID, modelName, version, imagePattern, camData.EncChannelId, baforePropValue, recProp);
            int camModelId, maxCh, settingBitRate;
            string camModelName;
            // GetConvertedData maps compress type, recorder model, name, versions, image pattern,
            // encoder channel, destination, resolution and option string to the recorder's camera
            // model ID, product name and bitrate value; maxCh is not used here.
            if (ConvAsmToSetbin.GetConvertedData(camData.CompressType, recModelID, modelName, camData.VersionNo, version, imagePattern, camData.EncChannelId, desitination, recResolution, optionStr,
                                        out maxCh, out camModelId, out camModelName, out settingBitRate))
            {
                // Each SetValue result below is only logged, so the method's return value reflects
                // the save alone.
                int Result = 0;
                //レコーダに登録するカメラモデルIDを設定
                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_MODEL, iChId, camModelId);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_MODEL.ToString() + " = " + camModelId.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_PRODUCT_NAME, iChId, camModelName);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_PRODUCT_NAME.ToString() + " = " + camModelName + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_TITLE, iChId, recCameraTitle);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_TITLE.ToString() + " = " + recCameraTitle + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.ADDR_IP, iChId, camData.IPAddress);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.ADDR_IP.ToString() + " = " + camData.IPAddress + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.ADDR_MAC, iChId, ConvertMAC.ToByteArry(eqInfo.MacAddress));
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.ADDR_MAC.ToString() + " = " + eqInfo.MacAddress + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_LOG_ID, iChId, camData.CameraLogId);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_LOG_ID.ToString() + " = " + camData.CameraLogId + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_LOG_PASS, iChId, camData.CameraLogPass);
                // The password is written to the properties but replaced by asterisks in the trace
                // log.
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_LOG_PASS.ToString() + " = ******** : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_HTTP_PORT, iChId, camData.HttpPortNo);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_HTTP_PORT.ToString() + " = " + camData.HttpPortNo.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.NV_REC_BITRATE, iChId, settingBitRate);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.NV_REC_BITRATE.ToString() + " = " + settingBitRate.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                // A rate of -1 means the rate was not set, so the channel keeps the rate already
                // in the file; quality and audio below are written in every case.
                if (recRate != -1)
                {
                    Result = recProp.BinProperties.SetValue(PropRecKind.NV_REC_RATE, iChId, recRate);
                    APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.NV_REC_RATE.ToString() + " = " + recRate.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                }
                else
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.NV_REC_RATE.ToString() + " = " + recRate.ToString() + " : " + iChId.ToString() + " : Result = 未設定の為、レート更新なし");
                }
                Result = recProp.BinProperties.SetValue(PropRecKind.NV_REC_QUALITY, iChId, recQuality);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.NV_REC_QUALITY.ToString() + " = " + recQuality.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.NV_REC_AUDIO, iChId, recAudio);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.NV_REC_AUDIO.ToString() + " = " + recAudio.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                // In this variant the link channel always goes to LINKED_CAMERA_CH; the NX variant
                // writes it to LINKED_MIC_CH and only for microphone-capable recorders.
                Result = recProp.BinProperties.SetValue(PropRecKind.LINKED_CAMERA_CH, iChId, recLinkedCameraCh);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.LINKED_CAMERA_CH.ToString() + " = " + recLinkedCameraCh.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());

                // The whole in-memory property set is written back to BinFilePath as an NV file
                // type, and the method returns whatever the save reports.
                bool ret = recProp.BinFileReader.Save((int)DataFileCtrl.FileType.File_NV, recProp.BinFilePath, recProp.BinProperties);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, DataFileCtrl.FileType.File_NV.ToString() + " : " + iChId.ToString() + " : " + ret.ToString());
                return ret;
            }
            else
            {
                // Conversion failed: no property was changed and nothing is saved.
                return false;
            }
        }


        /// <summary>
        /// レコーダバイナリーファイルカメラ情報設定(レコーダがNX4、NX5、NX2、NX3、NX1、NU1、NU2、NU3の場合)
        /// </summary>
        /// <param name="equipmentSettingType">機器種別</param>
        /// <param name="recCameraTitle">カメラタイトル</param>
        /// <param name="recModelID">レコーダ汎用機種ID</param>
        /// <param name="camData">カメラ情報</param>
        /// <param name="eqInfo">機器情報</param>
        /// <param name="recProp">レコーダ情報</param>
        /// <param name="desitination">仕向け先情報</param>
        /// <param name="recResolution">レコーダ本体解像度</param>
        /// <param name="recRate">レコーダ本体レート</param>
        /// <param name="recQuality">レコーダ本体画質</param>
        /// <param name="recAudio">レコーダ本体音声</param>
        /// <param name="recLinkedCameraCh">リンクカメラCh</param>
        /// <param name="imagePattern">複数画角情報</param>
        /// <param name="version">バージョン</param>
        /// <param name="smartCoding">スマートコーディング情報</param>
        /// <param name="isSending">送信ファイル種別</param>
        /// <param name="searchModelName">検索用モデル名</param>
        /// <returns>正常終了したか</returns>
        public bool EntryCamera_NX4(EquipmentSettingType equipmentSettingType, string recCameraTitle, int recModelID, CameraModel camData, EquipmentSettingDataModel eqInfo, RecorderBinModel recProp, ConstantManager.DestinationType desitination, int recResolution, int recRate, int recQuality, int recAudio, int recLinkedCameraCh,AdvancedSettingViewModel.ImagePatternType imagePattern, int smartCoding, string version, bool isSending, string searchModelName)
        {
            // Same mapping as in the NV3 variant: ChannelId 1 becomes index 0.
            int iChId = camData.ChannelId - 1;

            SettingCameraData settingCameraData = new SettingCameraData();
            // The list of camera models supported by this recorder model and version is used here
            // only to decide whether the display name can be registered unchanged.
            PropEditorCameraData allmodelListForEditor = settingCameraData.GetCameraData(recModelID, version);
            string modelName;

            // By default the lookup key is the display name itself; it is only shortened for
            // registrable cameras that are not old I-PRO models.
            string searchSetingName = camData.DispCatalogName;
            //レコーダ登録可能カメラ
            if (DeviceSettingCommon.IsRegistrableCamera(camData.DispCatalogName))
            {
                //レコーダがI-PROの場合は旧プレフィックスは除去しない。
                if (DeviceSettingCommon.IsI_PRO_Old(camData.DispCatalogName) == false)
                {
                    // The pattern matches any two characters followed by a hyphen at the start, or
                    // a leading asterisk; "AB-1234" and "*1234" both become "1234". Both
                    // alternatives are anchored at the start, so at most one prefix is removed:
                    // "*AB-1" becomes "AB-1".
                    if (Regex.IsMatch(camData.DispCatalogName, @"^..-|^\*")) // 先頭２文字が「XX-」もしくは先頭１文字が「*」
                    {
                        searchSetingName = Regex.Replace(camData.DispCatalogName, @"^..-|^\*", "");
                    }
                }
            }
            //対象リストに取扱説明書名が含まれていれば、DispCatalogNameをセット
            if (allmodelListForEditor.SearchCameraData(searchSetingName) != null)
            {
                // The stripped name serves only for the lookup; the registered name keeps its
                // prefix, so "AB-1234" found as "1234" is still registered as "AB-1234".
                modelName = camData.DispCatalogName;
            }
            else
            {
                //BaseCatalogNameをそのままレコーダに登録します。
                //BaseCatalogNameが未作成の場合はDispCatalogNameを登録します。
                if (!string.IsNullOrEmpty(camData.BaseCatalogName))
                {
                    // When the model is not in the recorder's list, the base catalog name is
                    // preferred and the display name is only the fallback when the base name is
                    // null or empty.
                    modelName = camData.BaseCatalogName;
                }
                else
                {
                    modelName = camData.DispCatalogName;
                }
            }

            // This adjusted name feeds the option string, the "U" prefix check, the conversion and
            // the X8570/X8571 check below.
            modelName = ConvAsmToSetbin.AdjustModelNameForRegistCamera(equipmentSettingType, modelName, imagePattern, camData.EncChannelId, false);

            APLog.PrintEx("Setting", APLog.LogLevel.Trace, "Converted : " + modelName);

            //現在のカメラモデルIDを取得
            int baforePropValue = 0;
            // This read must stay ahead of the CAMERA_MODEL write below, because the old value is
            // compared with the new ID to decide whether the product name is rewritten.
            recProp.BinProperties.GetValue((int)PropRecKind.CAMERA_MODEL, iChId, ref baforePropValue);

            //レコーダバイナリーファイルの画角設定機能、画角設定をを変更する際は必ずここでオプション文字列を生成して渡すこと
            string optionStr = GetOptionStr(iChId, recModelID, modelName, version, imagePattern, camData.EncChannelId, baforePropValue, recProp);

            //U系モデルでレートが3000/2500の場合、条件により(30ips)を付加する
            if (modelName.StartsWith("U"))
            {
                // The suffix logic runs only when the adjusted name starts with "U", the rate
                // value is 3000 or 2500, and the base catalog name is not known to
                // RecCapabilityInfoManager.
                if (recRate == 3000 || recRate == 2500)
                {
                    if (!RecCapabilityInfoManager.Instance.IsRecCapabilityName(camData?.BaseCatalogName))
                    { // RecCapabilityInfoに存在しないモデルの場合
                        try
                        {
                            // The adjusted version string is parsed with the invariant culture, so
                            // the decimal point does not depend on the machine locale; if parsing
                            // fails, no suffix is added.
                            double targetVersion = 0;

                            //バージョン情報が存在するのか&バージョン情報が正しい形式なのか
                            if (double.TryParse(EquipmentManager.AdjustVersion(version), NumberStyles.Any, CultureInfo.InvariantCulture, out targetVersion))
                            {
                                bool isB20FPSVersion = false;

                                //0.57以降を検証([0.57より大きいか]か[0.57と同じか])
                                if (targetVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.REC_VERSION_057))
                                {
                                    if (modelName.StartsWith("U") && (searchModelName.Contains("(30ips)") || searchModelName.Contains("(25ips)")))
                                    {
                                        if (!RecCapabilityInfoManager.Instance.IsRecCapabilityName(camData?.BaseCatalogName))
                                        { // RecCapabilityInfoに存在しないモデルの場合
                                            isB20FPSVersion = true;
                                        }
                                    }
                                }
                                else
                                {
                                    //0.57未満。このケースでは無検証。
                                    isB20FPSVersion = true;
                                }

                                if (isB20FPSVersion)
                                {
                                    // Example: rate 2500 with a version below 0.57 turns "U…" into
                                    // "U…(30ips)" and sets the option string to "30ips".
                                    modelName += "(30ips)";
                                    // This replaces the option string built by GetOptionStr
                                    // entirely, so the image-pattern option is not passed on in
                                    // this case.
                                    optionStr = "30ips";
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }


            int camModelId, maxCh, settingBitRate;
            string camModelName;
            // As in the NV3 variant, a false result leaves the file untouched and the method
            // returns false.
            if (ConvAsmToSetbin.GetConvertedData(camData.CompressType, recModelID, modelName, camData.VersionNo, version, imagePattern, camData.EncChannelId, desitination, recResolution, optionStr,
                                        out maxCh, out camModelId, out camModelName, out settingBitRate))
            {
                int Result = 0;
                //レコーダに登録するカメラモデルIDを設定
                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_MODEL, iChId, camModelId);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_MODEL.ToString() + " = " + camModelId.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());

                //不具合対応20150622 start
                //品番IDが現在から変わらない場合は品番名を上書きしない
                if (baforePropValue != camModelId)
                {
                    Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_PRODUCT_NAME, iChId, camModelName);
                    APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_PRODUCT_NAME.ToString() + " = " + camModelName + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                }
                else
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_PRODUCT_NAME.ToString() + " = 品番IDが変更ない為、品番名を変更しない : " + iChId.ToString());
                }
                //不具合対応20150622 end

                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_TITLE, iChId, recCameraTitle);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_TITLE.ToString() + " = " + recCameraTitle + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.ADDR_IP, iChId, camData.IPAddress);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.ADDR_IP.ToString() + " = " + camData.IPAddress + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.ADDR_MAC, iChId, ConvertMAC.ToByteArry(eqInfo.MacAddress));
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.ADDR_MAC.ToString() + " = " + eqInfo.MacAddress + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_LOG_ID, iChId, camData.CameraLogId);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_LOG_ID.ToString() + " = " + camData.CameraLogId + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_LOG_PASS, iChId, camData.CameraLogPass);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_LOG_PASS.ToString() + " = ******** : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_HTTP_PORT, iChId, camData.HttpPortNo);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_HTTP_PORT.ToString() + " = " + camData.HttpPortNo.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                // This recorder family uses the REC_* property kinds, where the NV3 variant writes
                // the NV_REC_* kinds.
                Result = recProp.BinProperties.SetValue(PropRecKind.REC_BITRATE, iChId, settingBitRate);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.REC_BITRATE.ToString() + " = " + settingBitRate.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                // -1 again means the rate was not set, so the stored rate is left unchanged.
                if (recRate != -1)
                {
                    Result = recProp.BinProperties.SetValue(PropRecKind.REC_RATE, iChId, recRate);
                    APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.REC_RATE.ToString() + " = " + recRate.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                }
                else
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.REC_RATE.ToString() + " = " + recRate.ToString() + " : " + iChId.ToString() + " : Result = 未設定の為、レート更新なし");
                }
                Result = recProp.BinProperties.SetValue(PropRecKind.REC_QUALITY, iChId, recQuality);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.REC_QUALITY.ToString() + " = " + recQuality.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                Result = recProp.BinProperties.SetValue(PropRecKind.REC_AUDIO, iChId, recAudio);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.REC_AUDIO.ToString() + " = " + recAudio.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                //マイクレコーダ機種のみ有効とする
                if (IsMicReader(recModelID, version) == true)
                {
                    Result = recProp.BinProperties.SetValue(PropRecKind.LINKED_MIC_CH, iChId, recLinkedCameraCh);
                    APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.LINKED_MIC_CH.ToString() + " = " + recLinkedCameraCh.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                }
                // For recorders that IsSmartCodeReader rejects, the smartCoding argument is
                // ignored.
                if (IsSmartCodeReader(recModelID, version) == true)
                {
                    //スマートコーディング機種にのみ、設定を有効とする
                    Result = recProp.BinProperties.SetValue(PropRecKind.SMART_CODING_SETTING_FLAG, iChId, smartCoding);
                    APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.SMART_CODING_SETTING_FLAG.ToString() + " = " + smartCoding.ToString() + " : " + iChId.ToString() + " : Result = " + Result.ToString());
                }
                // View mode is forced to 0 only when isSending is true, the name contains X8570 or
                // X8571, and either CompressType is 3 or the bitrate value is 11; otherwise
                // CAMERA_VIEWMODE is not touched.
                if (isSending)
                {
                    //X8570/X8571系の場合は、条件によりビューモードを0に設定する
                    if (modelName.Contains("X8570") || modelName.Contains("X8571"))
                    {
                        if (camData.CompressType == 3 || settingBitRate == 11)
                        {
                            Result = recProp.BinProperties.SetValue(PropRecKind.CAMERA_VIEWMODE, iChId, 0);
                            APLog.PrintEx("Setting", APLog.LogLevel.Trace, PropRecKind.CAMERA_VIEWMODE.ToString() + " =  0 : " + iChId.ToString() + " : Result = " + Result.ToString());
                        }
                    }
                }
                // The save covers every property set above and uses the same NV file type as the
                // NV3 variant.
                bool ret = recProp.BinFileReader.Save((int)DataFileCtrl.FileType.File_NV, recProp.BinFilePath, recProp.BinProperties);
                APLog.PrintEx("Setting", APLog.LogLevel.Trace, DataFileCtrl.FileType.File_NV.ToString() + " : " + iChId.ToString() + " : " + ret.ToString());
                return ret;
            }
            else
            {
                // Conversion failed: no property was changed and nothing is saved.
                return false;
            }
        }

        /// <summary>
        /// レコーダバイナリーファイルのスケジュール編集情報設定
        /// </summary>
        /// <param name="modelName">モデル名</param>
        /// <param name="schData">スケジュール情報</param>
        /// <param name="cameraList">カメラ一覧</param>
        /// <param name="newCamList">新規カメラ一覧</param>
        /// <param name="recorderBinInfo">レコーダ情報</param>
        private void WriteRecorderScheduleInfo(string modelName, ScheduleDataModel schData, Dictionary<int, AdvancedSettingViewModel> cameraList, Dictionary<int, bool> newCamList, RecorderBinModel recorderBinInfo)
        {
            APLog.PrintEx("Setting", APLog.LogLevel.Trace, "ModelName = " + modelName + ", ScheduleData = " + schData);

            // The schedule writer is chosen by substrings of modelName, tested in order, so a name
            // containing "ND4" goes to the ND4 writer even if it also holds another token. A name
            // matching none of them writes no schedule and raises no error.
            if (modelName.Contains("ND4"))
            {
                // Only the ND4 writer also receives the camera list and the new-camera flags; the
                // other writers get the schedule alone.
                this.SetSchedule_ND4(schData, cameraList, newCamList, ref recorderBinInfo);
            }
            //nv2、nv3を同じく扱う
            else if (modelName.Contains("NV2") || modelName.Contains("NV3"))
            {
                // NV2 recorders are written with the NV3 schedule layout.
                this.SetSchedule_NV3(schData,ref recorderBinInfo);
            }
            else if (modelName.Contains("NX4") || modelName.Contains("NX5") || modelName.Contains("NX2") || modelName.Contains("NX3") || modelName.Contains("NX1") || modelName.Contains("NU1") || modelName.Contains("NU2") || modelName.Contains("NU3"))
            {
                // All NX and NU models listed share one schedule writer, matching the recorder
                // families handled by EntryCamera_NX4.
                this.SetSchedule_NX4(schData, ref recorderBinInfo);
            }
        }
    }
}
