/*
 * Classifies devices by their display catalog name and builds model tables for encoders and
 * network microphones from the equipment catalog. It also turns connection result codes into
 * user-facing messages, decides whether a device supports MP4 download, and maps a display name to
 * a numeric recorder model ID. Further helpers convert stored setting values into CGI parameter
 * strings and copy an advanced-setting view model property by property. IsEncoder and IsNetworkMic
 * call GetEncoderList and GetNetworkMicList, so each check rebuilds its whole table from
 * EquipmentManager.Instance. No method keeps state of its own between calls; results depend only
 * on the catalog, ASDBRemoteObjectWrapper and the resource strings, so the methods can be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel;
using DeviceEditorDataModel = Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using RESOURCE_ = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// 機器設定に関数を使う機能
    /// </summary>
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// 機器が i-PROか判定
        /// </summary>
        public static bool IsI_PRO(string dispCatalogName)
        {
            // Stays false unless one of the six tags below appears somewhere in the name.
            bool isI_PRO = false;
            // Matching is by substring, so any display name that contains one of these tags counts
            // as garsaVik. A null name throws rather than returning false.
            if (dispCatalogName.Contains("garsaVik(Old)") == true ||
                dispCatalogName.Contains("garsaVik(St1Only)") == true ||
                dispCatalogName.Contains("garsaVik(Unknown)") == true ||
                dispCatalogName.Contains("garsaVik1") == true ||
                dispCatalogName.Contains("garsaVik2_HD") == true ||
                dispCatalogName.Contains("garsaVik3") == true)
            {
                isI_PRO = true;
            }

            return isI_PRO;
        }


        /// <summary>
        /// 機器がENCODERか判断をする。
        /// </summary>
        /// <param name="dispCatalogName">機器表示名</param>
        public static bool IsEncoder(string dispCatalogName)
        {
            // A fresh encoder table is built on every call, so each check walks the whole Encoder
            // catalog. The loop keeps scanning after a hit, but the result is the same as stopping
            // at the first match.
            bool returnValue = false;
            foreach (DataRow dr in GetEncoderList().Rows)
            {
                // Column 0 is the Text column, which holds the shortened display name.
                // string.Contains is an ordinal, case-sensitive substring test, so a Text of
                // "AB12" matches both "AB12-9" and "XAB12" but not "ab12".
                if (dispCatalogName.Contains(dr[0].ToString()) == true)
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// ENCODERの一覧表を出す
        /// </summary>
        /// <returns>ENCODERの一覧表DataTable</returns>
        public static DataTable GetEncoderList()
        {
            // Text holds the row label and Value holds the EquipmentModel built for it. IsEncoder
            // reads column 0 by index, so the Text column must stay first.
            DataTable returnValue = new DataTable();
            returnValue.Columns.Add("Text", typeof(string));
            returnValue.Columns.Add("Value", typeof(EquipmentModel));

            // Keyed by the shortened display name, so the first catalog entry that produces a name
            // wins and later duplicates are dropped. The list keeps its keys sorted with the
            // default string comparer, which fixes the row order of the returned table.
            SortedList<string, EquipmentModel> equipmentModelList = new SortedList<string, EquipmentModel>();

            // カタログから一覧を作成する。
            List<EquipmentType> collection = new List<EquipmentType>(EquipmentManager.Instance.FindEquipmentTypeCollection("Encoder"));
            // Types are visited in the order FindEquipmentTypeCollection returns them. That order
            // decides which type supplies the model when two types yield the same display name.
            foreach (EquipmentType equipmentType in collection)
            {
                // Only types whose catalog name starts with IND_ produce rows; all others are
                // skipped.
                if (equipmentType.CatalogName.StartsWith("IND_"))
                {
                    // Every Infos key that contains DispCatalogName counts, not just an exact
                    // match, so one type with several such keys can add several rows.
                    foreach (KeyValuePair<string, string> info in equipmentType.Infos)
                    {
                        // 機種名表示名の際の上位項目決定のためのもの
                        if (info.Key.Contains("DispCatalogName"))
                        {
                            // カメラモデル名を分割
                            string value = DeviceSettingCommon.SplitCameraModelName(info.Value);
                            // Keeps only the text before the first underscore. If
                            // SplitCameraModelName returns "AB12_X", the key becomes "AB12"; a
                            // string with no underscore is kept whole, because Split then returns
                            // it as element 0.
                            value = value.Split('_')[0];

                            // Skips a display name already taken by an earlier catalog entry.
                            if (equipmentModelList.ContainsKey(value) == false)
                            {
                                // Builds a placeholder model: equipment name "--", empty base
                                // catalog name and MAC address, and EquipmentType 2, whereas
                                // GetNetworkMicList sets 5 for its rows.
                                EquipmentModel tableData = new EquipmentModel();
                                tableData.CatalogName = equipmentType.CatalogName;
                                tableData.DispCatalogName = value;
                                tableData.BaseCatalogName = string.Empty;
                                tableData.VersionNo = equipmentType.Version;
                                tableData.EquipmentName = "--";
                                tableData.EquipmentType = 2;
                                tableData.MacAddress = string.Empty;

                                // Four channels by default; only the catalog name IND_GXE100 gets
                                // one. Every other IND_ encoder type gets four.
                                int channelNumber = 4;
                                if (equipmentType.CatalogName == "IND_GXE100")
                                {
                                    channelNumber = 1;
                                }

                                // チャンネル情報を初期化しておく
                                for (int chIndex = 1; chIndex <= channelNumber; chIndex++)
                                {
                                    // Channel N gets name "N", ChannelId N and EncChannelId N, so
                                    // for four channels the CameraList keys 1 to 4 line up with
                                    // both IDs.
                                    CameraModel cameraTableData = new CameraModel();
                                    cameraTableData.CatalogName = equipmentType.CatalogName;
                                    cameraTableData.DispCatalogName = value;
                                    cameraTableData.BaseCatalogName = string.Empty;
                                    cameraTableData.VersionNo = equipmentType.Version;
                                    cameraTableData.CameraName = chIndex.ToString();
                                    cameraTableData.ChannelId = chIndex;
                                    cameraTableData.EncChannelId = chIndex;

                                    int panTiltType;
                                    // Each Default* entry is applied only if the key is present
                                    // and its value parses as an int. Otherwise the property keeps
                                    // whatever the CameraModel constructor set:
                                    // DefaultPanTiltType="3" sets 3, while a missing key or a
                                    // value like "abc" leaves it untouched.
                                    if (equipmentType.Infos.ContainsKey("DefaultPanTiltType") &&
                                        int.TryParse(equipmentType.Infos["DefaultPanTiltType"], out panTiltType))
                                    {
                                        cameraTableData.PanTiltType = panTiltType;
                                    }

                                    int compressType;
                                    if (equipmentType.Infos.ContainsKey("DefaultCompressType") &&
                                        int.TryParse(equipmentType.Infos["DefaultCompressType"], out compressType))
                                    {
                                        cameraTableData.CompressType = compressType;
                                    }

                                    int resolutionType;
                                    if (equipmentType.Infos.ContainsKey("DefaultResolutionType") &&
                                        int.TryParse(equipmentType.Infos["DefaultResolutionType"], out resolutionType))
                                    {
                                        cameraTableData.ResolutionType = resolutionType;
                                    }

                                    int frameRate;
                                    // FrameRate is a float but is parsed as an int. A catalog
                                    // value "15" becomes 15.0f, while "7.5" fails TryParse and
                                    // leaves the frame rate at its constructor value.
                                    if (equipmentType.Infos.ContainsKey("DefaultFrameRate") &&
                                        int.TryParse(equipmentType.Infos["DefaultFrameRate"], out frameRate))
                                    {
                                        cameraTableData.FrameRate = (float)frameRate;
                                    }

                                    int streamType;
                                    if (equipmentType.Infos.ContainsKey("DefaultStreamType") &&
                                        int.TryParse(equipmentType.Infos["DefaultStreamType"], out streamType))
                                    {
                                        cameraTableData.StreamType = streamType;
                                    }

                                    int internetmodeType;
                                    if (equipmentType.Infos.ContainsKey("DefaultInternetModeType") &&
                                        int.TryParse(equipmentType.Infos["DefaultInternetModeType"], out internetmodeType))
                                    {
                                        cameraTableData.InternetModeType = internetmodeType;
                                    }

                                    // Add would throw on a duplicate key, which cannot occur here
                                    // because chIndex counts up from 1 without repeats.
                                    tableData.CameraList.Add(chIndex, cameraTableData);
                                }

                                // Cannot throw for a duplicate, because ContainsKey was checked
                                // for the same value above and nothing is added in between.
                                equipmentModelList.Add(value, tableData);
                            }
                        }
                    }
                }
            }

            // テーブルに格納する
            foreach (KeyValuePair<string, EquipmentModel> pair in equipmentModelList)
            {
                // Rows come out in the SortedList's key order, not in catalog order.
                returnValue.Rows.Add(pair.Key, pair.Value);
            }

            return returnValue;
        }

        /// <summary>
        /// 機器がネットワークマイクか判断をする。
        /// </summary>
        /// <param name="dispCatalogName">機器表示名</param>
        public static bool IsNetworkMic(string dispCatalogName)
        {
            bool returnValue = false;
            // Same substring test as IsEncoder, made against the network-mic table, which is also
            // rebuilt on every call.
            foreach (DataRow dr in GetNetworkMicList().Rows)
            {
                if (dispCatalogName.Contains(dr[0].ToString()) == true)
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// ネットワークマイクの一覧表を出す
        /// </summary>
        /// <returns>ネットワークマイクの一覧表DataTable</returns>
        public static DataTable GetNetworkMicList()
        {
            // Follows GetEncoderList with three differences: the catalog category is NetworkMic,
            // the display name is not cut at an underscore, and each model gets exactly one
            // channel.
            DataTable returnValue = new DataTable();
            returnValue.Columns.Add("Text", typeof(string));
            returnValue.Columns.Add("Value", typeof(EquipmentModel));

            SortedList<string, EquipmentModel> equipmentModelList = new SortedList<string, EquipmentModel>();

            // カタログから一覧を作成する。
            List<EquipmentType> collection = new List<EquipmentType>(EquipmentManager.Instance.FindEquipmentTypeCollection("NetworkMic"));
            foreach (EquipmentType equipmentType in collection)
            {
                // As for encoders, only catalog names starting with IND_ are used, and every Infos
                // key containing DispCatalogName adds a candidate.
                if (equipmentType.CatalogName.StartsWith("IND_"))
                {
                    foreach (KeyValuePair<string, string> info in equipmentType.Infos)
                    {
                        // 機種名表示名の際の上位項目決定のためのもの
                        if (info.Key.Contains("DispCatalogName"))
                        {
                            // カメラモデル名を分割
                            string value = DeviceSettingCommon.SplitCameraModelName(info.Value);

                            // Without the underscore cut, "AB12_X" and "AB12_Y" become two rows
                            // here, whereas GetEncoderList would merge both under "AB12".
                            if (equipmentModelList.ContainsKey(value) == false)
                            {
                                EquipmentModel tableData = new EquipmentModel();
                                tableData.CatalogName = equipmentType.CatalogName;
                                tableData.DispCatalogName = value;
                                tableData.BaseCatalogName = string.Empty;
                                tableData.VersionNo = equipmentType.Version;
                                tableData.EquipmentName = "--";
                                // Set to 5 here against 2 for encoder models.
                                tableData.EquipmentType = 5;
                                tableData.MacAddress = string.Empty;

                                // チャンネル情報を初期化しておく
                                CameraModel cameraTableData = new CameraModel();
                                cameraTableData.CatalogName = equipmentType.CatalogName;
                                cameraTableData.DispCatalogName = value;
                                cameraTableData.BaseCatalogName = string.Empty;
                                cameraTableData.VersionNo = equipmentType.Version;
                                cameraTableData.CameraName = "1";
                                cameraTableData.ChannelId = 1;
                                // EncChannelId is 0, unlike encoder channels where it equals the
                                // channel number.
                                cameraTableData.EncChannelId = 0;

                                int panTiltType;
                                // Defaults follow the same present-and-parseable rule as for
                                // encoder channels, and FrameRate again goes through an int parse.
                                if (equipmentType.Infos.ContainsKey("DefaultPanTiltType") &&
                                    int.TryParse(equipmentType.Infos["DefaultPanTiltType"], out panTiltType))
                                {
                                    cameraTableData.PanTiltType = panTiltType;
                                }

                                int compressType;
                                if (equipmentType.Infos.ContainsKey("DefaultCompressType") &&
                                    int.TryParse(equipmentType.Infos["DefaultCompressType"], out compressType))
                                {
                                    cameraTableData.CompressType = compressType;
                                }

                                int resolutionType;
                                if (equipmentType.Infos.ContainsKey("DefaultResolutionType") &&
                                    int.TryParse(equipmentType.Infos["DefaultResolutionType"], out resolutionType))
                                {
                                    cameraTableData.ResolutionType = resolutionType;
                                }

                                int frameRate;
                                if (equipmentType.Infos.ContainsKey("DefaultFrameRate") &&
                                    int.TryParse(equipmentType.Infos["DefaultFrameRate"], out frameRate))
                                {
                                    cameraTableData.FrameRate = (float)frameRate;
                                }

                                int streamType;
                                if (equipmentType.Infos.ContainsKey("DefaultStreamType") &&
                                    int.TryParse(equipmentType.Infos["DefaultStreamType"], out streamType))
                                {
                                    cameraTableData.StreamType = streamType;
                                }

                                int internetmodeType;
                                if (equipmentType.Infos.ContainsKey("DefaultInternetModeType") &&
                                    int.TryParse(equipmentType.Infos["DefaultInternetModeType"], out internetmodeType))
                                {
                                    cameraTableData.InternetModeType = internetmodeType;
                                }

                                // The only CameraList entry, under key 1.
                                tableData.CameraList.Add(1, cameraTableData);

                                equipmentModelList.Add(value, tableData);
                            }
                        }
                    }
                }
            }

            // テーブルに格納する
            foreach (KeyValuePair<string, EquipmentModel> pair in equipmentModelList)
            {
                returnValue.Rows.Add(pair.Key, pair.Value);
            }

            return returnValue;
        }

        /// <summary>
        /// 機器接続終了後、BAOに渡す情報を作成する。
        /// </summary>
        /// <param name="param">EquipmentSettingDataModel</param>
        /// <param name="result">取得結果コード</param>
        public static void ConnectionCompleted(EquipmentSettingDataModel param, EquipmentCatalogSetting.ResultType result)
        {
            // Logs address, port and result code before the mapping, so every completion is traced
            // even when Result is left unchanged.
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, param.IpAddress + ":" + param.HttpPort + " " + result);
            // Success-type codes clear param.Result and failure codes set a localized message. The
            // warning codes, and any code without a case, leave the earlier Result as it was,
            // because the switch has no default branch.
            switch (result)
            {
                case EquipmentCatalogSetting.ResultType.Success:
                case EquipmentCatalogSetting.ResultType.APLogFlush:
                case EquipmentCatalogSetting.ResultType.ResultSet:
                case EquipmentCatalogSetting.ResultType.ResultValid:
                case EquipmentCatalogSetting.ResultType.ResultConnected:
                    // An empty Result marks a finished connection; five codes share this branch.
                    param.Result = string.Empty;
                    break;
                case EquipmentCatalogSetting.ResultType.Application_cancel:
                    param.Result = RESOURCE_.TAB_SET_0003_0003_0017;
                    break;
                case EquipmentCatalogSetting.ResultType.Start_connection:
                    param.Result = RESOURCE_.TAB_SET_0003_0003_0018;
                    break;
                case EquipmentCatalogSetting.ResultType.Network_unavailable:
                case EquipmentCatalogSetting.ResultType.ResultTimeOut:
                    // Network unavailable and time-out give the same message.
                    param.Result = RESOURCE_.TAB_SET_0003_0003_0011;
                    break;
                case EquipmentCatalogSetting.ResultType.Authentication:
                    param.Result = SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_AUTHENTICATION;
                    break;
                case EquipmentCatalogSetting.ResultType.AuthenticationType:
                    param.Result = SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_AUTHENTICATION_TYPE;
                    break;
                case EquipmentCatalogSetting.ResultType.TerminalInfo:
                    // Joins two resource strings with Environment.NewLine into a two-line message.
                    param.Result = SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_TERMINAL_INFO1 + Environment.NewLine + SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_TERMINAL_INFO2;
                    break;
                case EquipmentCatalogSetting.ResultType.MacAddress:
                    param.Result = SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_MAC_ADDRESS;
                    break;
                case EquipmentCatalogSetting.ResultType.AuthenticationCertificate:
                    param.Result = SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE;
                    break;
                case EquipmentCatalogSetting.ResultType.AuthenticationCertificateExpiredDate:
                    param.Result = SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_EXPIRED_DATE;
                    break;
                case EquipmentCatalogSetting.ResultType.AuthenticationCertificateNameMismatch:
                    param.Result = SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_NAME_MISMATCH;
                    break;
                case EquipmentCatalogSetting.ResultType.ControltypeWarning:
                case EquipmentCatalogSetting.ResultType.SupportingConstructionWarning:
                case EquipmentCatalogSetting.ResultType.OSVersionWarning:
                case EquipmentCatalogSetting.ResultType.GUIVersionWarning:
                case EquipmentCatalogSetting.ResultType.ASMVersionWarning:
                    // 使用しないので結果は変更しない
                    break;
                case EquipmentCatalogSetting.ResultType.AuthenticationCertificateConnectionRefused:
                    // Connection refusal during the certificate check gets its own message,
                    // separate from the other certificate failures above.
                    param.Result = SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_CONNECTION_REFUSED;
                    break;
            }
        }

        /// <summary>
        /// Mp4ダウンロード対象かどうか
        /// </summary>
        /// <param name="equipmentID">機器ID</param>
        /// <returns>ダウンロード対象:true,対象外:false</returns>
        public static bool IsMp4DownloadableDevice(int equipmentID)
        {
            // Returns false unless three checks all pass: the catalog reports the device supports
            // the Mp4Download query, GetEquipmentInfo returns 0, and the icon type is a listed
            // model, with a minimum firmware version for NX200 and NX400.
            bool returnValue = false;
            if (EquipmentManager.Instance.IsQueryCommand(equipmentID,
                "Mp4Download"))
            {
                EquipmentModel equipmentModel = null;
                double currentVersion = 0;

                // 機器情報を取得する
                int ret = ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentID, ref equipmentModel);
                // Any nonzero return from the database lookup leaves the result false without
                // looking at the icon type.
                if (ret == 0)
                {
                    // The icon type comes from the catalog by equipment ID, not from the database
                    // record. An unlisted icon type matches no case and keeps false.
                    string iconType = EquipmentManager.Instance.GetInfo(equipmentID,
                        "IconType");

                    switch (iconType)
                    {
                        case "NX200":
                            // The adjusted version string is parsed with the invariant culture, so
                            // "." is always the decimal separator whatever the user's locale. A
                            // failed parse gives false, and otherwise the version must be at least
                            // the REC_110 value.
                            if ((double.TryParse(EquipmentManager.AdjustVersion(equipmentModel.VersionNo),
                                NumberStyles.Any,
                                CultureInfo.InvariantCulture,
                                out currentVersion)) &&
                                (currentVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.REC_110)))
                            {
                                returnValue = true;
                            }
                            break;
                        // These models qualify on icon type alone, with no version check; NX100,
                        // NU101, NX410 and NX510 below do the same.
                        case "NX300":
                        case "NU201":
                        case "NU300":
                        case "NU301":
                        case "NX210":
                        case "NX310":
                            returnValue = true;
                            break;
                        case "NX100":
                            returnValue = true;
                            break;
                        case "NU101":
                            returnValue = true;
                            break;
                        case "NX400":
                            {
                                currentVersion = 0;
                                // NX400 is compared the same way as NX200, but against the REC_200
                                // value.
                                if ((double.TryParse(EquipmentManager.AdjustVersion(equipmentModel.VersionNo),
                                    NumberStyles.Any,
                                    CultureInfo.InvariantCulture,
                                    out currentVersion)) &&
                                    (currentVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.REC_200)))
                                {
                                    returnValue = true;
                                }
                            }
                            break;
                        case "NX410":
                        case "NX510":
                            returnValue = true;
                            break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// CGI設定が異なる値はCGIのパラメータではないので変換
        /// </summary>
        /// <param name="ivopValue">IVOP設定値</param>
        /// <returns>変換後のIVOP</returns>
        private static string ConvertCGIParamIvop(int ivopValue)
        {
            string parameter = string.Empty;
            // Maps the stored index to the CGI string: 0→"0.2", 1→"0.5", 3→"2", 4→"3", 5→"0.25",
            // 6→"0.33", 7→"4", 8→"5". Index 2 has no case and falls to default, as does any other
            // value such as -1 or 9, so both give "1".
            switch (ivopValue)
            {
                case 0:
                    {
                        parameter = "0.2";
                    }
                    break;
                case 1:
                    {
                        parameter = "0.5";
                    }
                    break;
                // The default label sits among the cases, but C# uses it only when no case
                // matches, so its position changes nothing and an empty string is never returned.
                default:
                    {
                        parameter = "1";
                    }
                    break;
                case 3:
                    {
                        parameter = "2";
                    }
                    break;
                case 4:
                    {
                        parameter = "3";
                    }
                    break;
                case 5:
                    {
                        parameter = "0.25";
                    }
                    break;
                case 6:
                    {
                        parameter = "0.33";
                    }
                    break;
                case 7:
                    {
                        parameter = "4";
                    }
                    break;
                case 8:
                    {
                        parameter = "5";
                    }
                    break;
            }

            return parameter;
        }

        /// <summary>
        /// CGI設定が異なる値はCGIのパラメータではないので変換
        /// </summary>
        /// <param name="switchingBlackAndWhiteValue">白黒切り換え方式設定値</param>
        /// <returns>変換後の白黒切り替え方式</returns>
        private static string ConvertCGIParamSwitchingBlackAndWhite(int switchingBlackAndWhiteValue)
        {
            string parameter = string.Empty;
            // Values 0 to 4 become the names of SwitchingBlackAndWhiteType members via ToString,
            // so renaming a member changes the string produced. Any other value returns the empty
            // string, since there is no default.
            switch (switchingBlackAndWhiteValue)
            {
                case 0:
                    {
                        parameter = DeviceEditorDataModel.AdvancedSettingViewModel.SwitchingBlackAndWhiteType.auto.ToString();
                    }
                    break;
                // Case 4 is listed second; the order of case labels does not affect which one
                // matches.
                case 4:
                    {
                        parameter = DeviceEditorDataModel.AdvancedSettingViewModel.SwitchingBlackAndWhiteType.auto_only.ToString();
                    }
                    break;
                case 1:
                    {
                        parameter = DeviceEditorDataModel.AdvancedSettingViewModel.SwitchingBlackAndWhiteType.fixed_nd_low.ToString();
                    }
                    break;
                case 2:
                    {
                        parameter = DeviceEditorDataModel.AdvancedSettingViewModel.SwitchingBlackAndWhiteType.fixed_nd_high.ToString();
                    }
                    break;
                case 3:
                    {
                        parameter = DeviceEditorDataModel.AdvancedSettingViewModel.SwitchingBlackAndWhiteType.fixed_monochrome.ToString();
                    }
                    break;
            }

            return parameter;
        }

        /// <summary>
        /// CGI設定が異なる値はCGIのパラメータではないので変換
        /// </summary>
        /// <param name="amountOfLightControlValue">光量制御方式設定値</param>
        /// <returns>変換後の光量制御方式</returns>
        private static string ConvertCGIParamAmountOfLightControl(int amountOfLightControlValue)
        {
            string parameter = string.Empty;
            // 0→"shutter", 1→"flickeress", 2→"flickeress_60". With no default, any other value
            // returns the empty string rather than raising an error.
            switch (amountOfLightControlValue)
            {
                case 1:
                    {
                        parameter = "flickeress";
                    }
                    break;
                case 2:
                    {
                        parameter = "flickeress_60";
                    }
                    break;
                case 0:
                    {
                        parameter = "shutter";
                    }
                    break;
            }

            return parameter;
        }

        /// <summary>
        /// CGI設定が異なる値はCGIのパラメータではないので変換
        /// </summary>
        /// <param name="JpegResolutionValue">解像度</param>
        /// <returns>変換後の解像度</returns>
        private static string ConvertCGIParamJpegResolution(int JpegResolutionValue)
        {
            string parameter = string.Empty;

            // Maps a resolution ID to a width string, for example 15→"1280" and 5→"2048". The IDs
            // are not in width order, so each case must be read on its own when adding one.
            switch (JpegResolutionValue)
            {
                case 19:
                    {
                        parameter = "160";
                    }
                    break;

                case 8:
                    {
                        parameter = "320";
                    }
                    break;

                case 20:
                    {
                        parameter = "400";
                    }
                    break;

                case 6:
                    {
                        parameter = "800";
                    }
                    break;

                case 15:
                    {
                        parameter = "1280";
                    }
                    break;

                case 21:
                    {
                        parameter = "1600";
                    }
                    break;

                case 16:
                    {
                        parameter = "1920";
                    }
                    break;

                case 5:
                    {
                        parameter = "2048";
                    }
                    break;
               //V2.00のUIではVGAが無くなったためデフォルトでVGAを送信クラスをアサートにさせないために追加しています。
                   default:
                    {
                       // Any ID without its own case yields "640", so this converter never returns
                       // an empty string.
                       parameter = "640";
                    }
                    break;
                
            }

            return parameter;
        }

        /// <summary>
        /// CGI設定が異なる値はCGIのパラメータではないので変換
        /// </summary>
        /// <param name="jpegImageUpdateSpeedValue">更新速度</param>
        /// <returns>変換後の更新速度</returns>
        private static string ConvertCGIParamJpegImageUpdateSpeed(float jpegImageUpdateSpeedValue)
        {
            string parameter = string.Empty;

            // Values below 1 are rounded to one decimal with F1: 0.5f→"0.5", 0.1f→"0.1". Values of
            // 1 or more use float.ToString: 5f→"5", 1.5f→"1.5". Both branches use the current
            // culture, so the decimal separator follows the user's locale.
            if (jpegImageUpdateSpeedValue < 1)
            {
                parameter = string.Format("{0:F1}", jpegImageUpdateSpeedValue);
            }
            else
            {
                parameter = jpegImageUpdateSpeedValue.ToString();
            }

            return parameter;
        }

        /// <summary>
        /// 機器のモデルからBINファイル用のレコーダIDを取得する。
        /// </summary>
        /// <returns>値</returns>
        public static int GetRecorderModelIDForSetBin(string dispCatalogName)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Display catalog name = " + dispCatalogName);

            int retModelID = 0;
            // Uppercasing makes every test below case-insensitive, so "nx300-abc" matches "NX300".
            string tempDispCatalogName = dispCatalogName.ToUpper();
            // The tests run top to bottom and the first substring found wins, so their order
            // decides the ID. "NX1", "NU1" and "NU2" are broad: "NX100" gives 20014, "NU201" gives
            // 20016, and a name containing both "NU2" and "NU300" also gives 20016. "NU300" and
            // "NU301" are still reachable because neither contains "NU1" or "NU2".
            if (tempDispCatalogName.Contains("ND4"))
            {
                retModelID = 20000;
            }
            else if (tempDispCatalogName.Contains("NV25"))
            {
                retModelID = 20002;
            }
            else if (tempDispCatalogName.Contains("NV3"))
            {
                retModelID = 20001;
            }
            else if (tempDispCatalogName.Contains("NX400"))
            {
                // NX400 is tested before NX410. "NX410" does not contain "NX400", so it still
                // reaches its own branch further down.
                retModelID = 20011;
            }
            else if (tempDispCatalogName.Contains("NX200"))
            {
                retModelID = 20012;
            }
            else if (tempDispCatalogName.Contains("NX300"))
            {
                retModelID = 20013;
            }
            else if (tempDispCatalogName.Contains("NX1"))
            {
                retModelID = 20014;
            }
            else if (tempDispCatalogName.Contains("NU1"))
            {
                retModelID = 20015;
            }
            else if (tempDispCatalogName.Contains("NU2"))
            {
                retModelID = 20016;
            }
            else if (tempDispCatalogName.Contains("NU300"))
            {
                retModelID = 20017;
            }
            else if (tempDispCatalogName.Contains("NU301"))
            {
                retModelID = 20018;
            }
            else if (tempDispCatalogName.Contains("NX210"))
            {
                retModelID = 20022;
            }
            else if (tempDispCatalogName.Contains("NX310"))
            {
                retModelID = 20019;
            }
            else if (tempDispCatalogName.Contains("NX410"))
            {
                retModelID = 20020;
            }
            else if (tempDispCatalogName.Contains("NX510"))
            {
                retModelID = 20021;
            }
            else
            {
                // A name matching none of the patterns returns 0; the log line below records the
                // chosen ID in every case.
                retModelID = 0;
            }

            APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "Recorder Id = " + retModelID.ToString());

            return retModelID;
        }

        /// <summary>
        /// 詳細設定のディープコピー用関数
        /// </summary>
        /// <param name="target">IUBリストのアイテム情報</param>
        /// <param name="source">IUBリストのアイテム情報</param>
        public static void AdvancedCopy(ref AdvancedSettingViewModel target, AdvancedSettingViewModel source)
        {
            // Copies each named property from source by plain assignment, mostly in
            // Item-then-value pairs. A property added to AdvancedSettingViewModel is copied only
            // after a line for it is added here, and properties not named here keep their old
            // values on target.
            target.AmountOfLightControlItem = source.AmountOfLightControlItem;
            target.AmountOfLightControl = source.AmountOfLightControl;
            target.AsmCameraTitle = source.AsmCameraTitle;
            target.AudioRecordingItem = source.AudioRecordingItem;
            target.AudioRecording = source.AudioRecording;
            target.AutoSlowShutterItem = source.AutoSlowShutterItem;
            target.AutoSlowShutter = source.AutoSlowShutter;
            target.AutoTrackingItem = source.AutoTrackingItem;
            target.AutoTracking = source.AutoTracking;
            target.AVTimingCorrectionItem = source.AVTimingCorrectionItem;
            target.AVTimingCorrection = source.AVTimingCorrection;
            target.SmartCodingItem = source.SmartCodingItem;
            target.SmartCoding = source.SmartCoding;
            target.BackLightCorrectionItem = source.BackLightCorrectionItem;
            target.BackLightCorrection = source.BackLightCorrection;
            target.CameraModelName = source.CameraModelName;
            target.CameraTypeIcon = source.CameraTypeIcon;
            target.CameraTitle = source.CameraTitle;
            target.CameraTypeItem = source.CameraTypeItem;
            target.CameraType = source.CameraType;
            target.CameraTypeText = source.CameraTypeText;
            target.CipherItem = source.CipherItem;
            target.Cipher = source.Cipher;
            target.CompressionTechnologyItem = source.CompressionTechnologyItem;
            target.CompressionTechnology = source.CompressionTechnology;
            target.DarkCorrectionItem = source.DarkCorrectionItem;
            target.DarkCorrection = source.DarkCorrection;
            // DeviceInfo and ParentDeviceInfo are assigned like every other property; target
            // receives whatever instances source currently holds.
            target.DeviceInfo = source.DeviceInfo;
            target.FourStreamModeItem = source.FourStreamModeItem;
            target.FourStreamMode = source.FourStreamMode;
            target.FourStreamModeDefault = source.FourStreamModeDefault;
            target.GetJpegImageUpdateSpeedItem = source.GetJpegImageUpdateSpeedItem;
            target.GetJpegImageUpdateSpeed = source.GetJpegImageUpdateSpeed;
            target.ImageQualityItem = source.ImageQualityItem;
            target.ImageQuality = source.ImageQuality;
            target.InstallationMethodItem = source.InstallationMethodItem;
            target.InstallationMethod = source.InstallationMethod;
            target.ImageRotationItem = source.ImageRotationItem;
            target.ImageRotation = source.ImageRotation;
            target.InterNetModeItem = source.InterNetModeItem;
            target.InterNetMode = source.InterNetMode;
            target.IPAddress = source.IPAddress;
            target.IsChecked = source.IsChecked;
            target.IsMaster = source.IsMaster;
            target.IsOffline = source.IsOffline;
            target.JpegResolutionItem = source.JpegResolutionItem;
            target.JpegResolution = source.JpegResolution;
            target.LinkedCameraItem = source.LinkedCameraItem;
            target.LinkedCamera = source.LinkedCamera;
            target.LinkedCameraAiPrivacyGuard = source.LinkedCameraAiPrivacyGuard;
            target.LiveItem = source.LiveItem;
            target.LiveIsEnabled = source.LiveIsEnabled;
            target.Live = source.Live;
            target.LumpDispItem = source.LumpDispItem;
            target.LumpDisp = source.LumpDisp;
            target.MicSensitivityItem = source.MicSensitivityItem;
            target.MicSensitivity = source.MicSensitivity;
            target.ZentelixItem = source.ZentelixItem;
            target.Zentelix = source.Zentelix;
            target.Model = source.Model;
            target.MORItem = source.MORItem;
            target.MOR = source.MOR;
            target.MORInitItem = source.MORInitItem;
            target.MORInit = source.MORInit;
            target.MORNormalItem = source.MORNormalItem;
            target.MORNormal = source.MORNormal;
            target.OsdName = source.OsdName;
            target.OsdName2 = source.OsdName2;
            target.OsdNameDispItem = source.OsdNameDispItem;
            target.OsdNameDisp = source.OsdNameDisp;
            target.OsdNameDispPosItem = source.OsdNameDispPosItem;
            target.OsdNameDispPos = source.OsdNameDispPos;
            target.PanTiltFlipItem = source.PanTiltFlipItem;
            target.PanTiltFlip = source.PanTiltFlip;
            target.ParentDeviceInfo = source.ParentDeviceInfo;
            target.RateItem = source.RateItem;
            target.Rate = source.Rate;
            target.RecorderCameraTitle = source.RecorderCameraTitle;
            target.RefreshIntervalItem = source.RefreshIntervalItem;
            target.RefreshInterval = source.RefreshInterval;
            // ScheduleData is copied with the same single assignment as the scalar settings.
            target.ScheduleData = source.ScheduleData;
            target.SSLItem = source.SSLItem;
            target.SSL = source.SSL;
            target.Stream1ClientMaxBitRateItem = source.Stream1ClientMaxBitRateItem;
            // The blocks for streams 1 to 4 each repeat nine assignments: client max bit rate,
            // control period and max bit rate with their Item counterparts, then resolution, its
            // Item and its default.
            target.Stream1ClientMaxBitRate = source.Stream1ClientMaxBitRate ;
            target.Stream1ControlPeriodItem = source.Stream1ControlPeriodItem  ;
            target.Stream1ControlPeriod = source.Stream1ControlPeriod ;
            target.Stream1MaxBitRateItem = source.Stream1MaxBitRateItem  ;
            target.Stream1MaxBitRate = source.Stream1MaxBitRate;
            target.Stream1ResolutionItem = source.Stream1ResolutionItem;
            target.Stream1Resolution = source.Stream1Resolution;
            target.Stream1ResolutionDefault = source.Stream1ResolutionDefault;
            target.Stream2ClientMaxBitRateItem = source.Stream2ClientMaxBitRateItem;
            target.Stream2ClientMaxBitRate = source.Stream2ClientMaxBitRate;
            target.Stream2ControlPeriodItem = source.Stream2ControlPeriodItem;
            target.Stream2ControlPeriod = source.Stream2ControlPeriod;
            target.Stream2MaxBitRateItem = source.Stream2MaxBitRateItem;
            target.Stream2MaxBitRate = source.Stream2MaxBitRate;
            target.Stream2ResolutionItem = source.Stream2ResolutionItem;
            target.Stream2Resolution = source.Stream2Resolution;
            target.Stream2ResolutionDefault = source.Stream2ResolutionDefault;
            target.Stream3ClientMaxBitRateItem = source.Stream3ClientMaxBitRateItem;
            target.Stream3ClientMaxBitRate = source.Stream3ClientMaxBitRate;
            target.Stream3ControlPeriodItem = source.Stream3ControlPeriodItem;
            target.Stream3ControlPeriod = source.Stream3ControlPeriod;
            target.Stream3MaxBitRateItem = source.Stream3MaxBitRateItem;
            target.Stream3MaxBitRate = source.Stream3MaxBitRate;
            target.Stream3ResolutionItem = source.Stream3ResolutionItem;
            target.Stream3Resolution = source.Stream3Resolution;
            target.Stream3ResolutionDefault = source.Stream3ResolutionDefault;
            target.Stream4ClientMaxBitRateItem = source.Stream4ClientMaxBitRateItem;
            target.Stream4ClientMaxBitRate = source.Stream4ClientMaxBitRate;
            target.Stream4ControlPeriodItem = source.Stream4ControlPeriodItem;
            target.Stream4ControlPeriod = source.Stream4ControlPeriod;
            target.Stream4MaxBitRateItem = source.Stream4MaxBitRateItem;
            target.Stream4MaxBitRate = source.Stream4MaxBitRate;
            target.Stream4ResolutionItem = source.Stream4ResolutionItem;
            target.Stream4Resolution = source.Stream4Resolution;
            target.Stream4ResolutionDefault = source.Stream4ResolutionDefault;
            // The four streaming modes are copied as Item and value pairs, matching the four
            // stream blocks above.
            target.StreamingMode1Item = source.StreamingMode1Item;
            target.StreamingMode1 = source.StreamingMode1;
            target.StreamingMode2Item = source.StreamingMode2Item;
            target.StreamingMode2 = source.StreamingMode2;
            target.StreamingMode3Item = source.StreamingMode3Item;
            target.StreamingMode3 = source.StreamingMode3;
            target.StreamingMode4Item = source.StreamingMode4Item;
            target.StreamingMode4 = source.StreamingMode4;
            target.StreamTypeItem = source.StreamTypeItem;
            target.StreamType = source.StreamType;
            target.SuperDynamic_WideDynamicItem = source.SuperDynamic_WideDynamicItem;
            target.SuperDynamic_WideDynamic = source.SuperDynamic_WideDynamic;
            target.IsSupportedCamera = source.IsSupportedCamera;
            target.SwitchingBlackAndWhiteItem = source.SwitchingBlackAndWhiteItem;
            target.SwitchingBlackAndWhite = source.SwitchingBlackAndWhite;
            target.Tag = source.Tag;
            target.TimeDispItem = source.TimeDispItem;
            target.TimeDisp = source.TimeDisp;
            target.VmdAlarmItem = source.VmdAlarmItem;
            target.VmdAlarm = source.VmdAlarm;
            target.VmdSensitivityItem = source.VmdSensitivityItem;
            target.VmdSensitivity = source.VmdSensitivity;
            target.PortNumber = source.PortNumber;
            target.IsVMDArea = source.IsVMDArea;
            target.Authentication = source.Authentication;
            target.AuthenticationItem = source.AuthenticationItem;
            target.IsAiPrivacyGuard = source.IsAiPrivacyGuard;
            target.IsAiPrivacyGuardCh = source.IsAiPrivacyGuardCh;
            // This is the last property copied. target is passed by ref but never reassigned, so
            // the caller's existing object is the one that gets updated.
            target.IsRecorderSecMode = source.IsRecorderSecMode;
        }
    }
}
