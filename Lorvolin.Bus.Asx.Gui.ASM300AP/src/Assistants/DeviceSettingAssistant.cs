/*
 * Provides static helpers for device setting screens: setting keys, handles for two external tool
 * processes, host name validation, MAC address formatting, and builders of recorder and camera
 * model lists. The list builders read equipment types from EquipmentManager. GetCameraList also
 * merges camera setting files with capability data. Results are two-column DataTables, with a
 * display text and an EquipmentModel, or a plain list of names. Each model row carries the
 * defaults a new device starts with, down to one CameraModel per channel. The only shared state is
 * the two settable Process properties; the list methods keep nothing between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// Device setting assistant class
    /// </summary>
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// Camera Setting CGI
        /// </summary>
        public const String Camera_Setting_Basic_Cgi = "Camera_Setting_Basic_Cgi";

        /// <summary>
        /// Camera Setting CGI2
        /// </summary>
        public const String Camera_Setting_Camfunc_Cgi = "Camera_Setting_Camfunc_Cgi";

        /// <summary>
        /// Each of these public key constants holds a string equal to its own constant name. The
        /// numbered H264/Mpeg and Vmdarea encoder variants follow the same pattern with suffixes 2
        /// to 4 or 1 to 4.
        /// </summary>
        public const String Camera_Setting_Change_H264_Mpeg_Cgi = "Camera_Setting_Change_H264_Mpeg_Cgi";

        public const String Camera_Setting_H264_Cgi = "Camera_Setting_H264_Cgi";
        public const String Camera_Setting_Mpeg_Cgi = "Camera_Setting_Mpeg_Cgi";

        public const String Camera_Setting_H264_2_Cgi = "Camera_Setting_H264_2_Cgi";
        public const String Camera_Setting_Mpeg_2_Cgi = "Camera_Setting_Mpeg_2_Cgi";
        public const String Camera_Setting_H264_3_Cgi = "Camera_Setting_H264_3_Cgi";
        public const String Camera_Setting_Mpeg_3_Cgi = "Camera_Setting_Mpeg_3_Cgi";
        public const String Camera_Setting_H264_4_Cgi = "Camera_Setting_H264_4_Cgi";
        public const String Camera_Setting_Mpeg_4_Cgi = "Camera_Setting_Mpeg_4_Cgi";
        public const String Camera_Setting_Adjust_Cgi = "Camera_Setting_Adjust_Cgi";
        public const String Camera_Setting_Vmdarea_Cgi = "Camera_Setting_Vmdarea_Cgi";
        public const String Camera_Setting_Vmdarea_Encoder1_Cgi = "Camera_Setting_Vmdarea_Encoder1_Cgi";
        public const String Camera_Setting_Vmdarea_Encoder2_Cgi = "Camera_Setting_Vmdarea_Encoder2_Cgi";
        public const String Camera_Setting_Vmdarea_Encoder3_Cgi = "Camera_Setting_Vmdarea_Encoder3_Cgi";
        public const String Camera_Setting_Vmdarea_Encoder4_Cgi = "Camera_Setting_Vmdarea_Encoder4_Cgi";
        public const String Camera_Setting_RegAddr_Cgi = "Camera_Setting_RegAddr_Cgi";
        public const String Camera_Setting_Setdata_Cgi = "Camera_Setting_Setdata_Cgi";
        public const String Camera_Setting_Change_Langtxt_Cgi = "Camera_Setting_Change_Langtxt_Cgi";
        
        /// <summary>
        /// Private keys can only be referenced from code of this partial class, including its other
        /// partial files.
        /// </summary>
        private const String Camera_Setting_CamCtrl_Cgi = "Camera_Setting_CamCtrl_Cgi";
        
        private const String Camera_Setting_SetJpeg_Each_Channel = "Camera_Setting_SetJpeg_Each_Channel";

        private const String Camera_Setting_ImageMode_Cgi = "Camera_Setting_ImageMode_Cgi";

        private const String Camera_Setting_ImagePattern_Cgi = "Camera_Setting_ImagePattern_Cgi";

        /// <summary>
        /// Unlike the keys above, this value does not repeat its constant name; it is a parameter
        /// name string.
        /// </summary>
        public const String Camera_Setting_Param_Rotation = "img_rotate";

        /// <summary>
        /// Static and settable, so every caller in the process sees and replaces the same Process
        /// reference.
        /// </summary>
        public static Process PropEditor{ get; set; }

        /// <summary>
        /// certificate tool
        /// </summary>
        public static Process CertificateTool { get; set; }

        /// <summary>
        /// Maximum count of Display name string
        /// </summary>
        public const Int32 OsdnameMaxSize = 40;

        /// <summary>
        /// Rate limit of max
        /// </summary>
        public const Int32 RateLimit = 1500;

        /// <summary>
        /// Returns true only when every character of hostNameStr is in the allowed set. The set is
        /// ASCII digits, ASCII letters, '-' and '.'. When modelStr is exactly "RTSP", the rest of
        /// the printable ASCII punctuation is allowed too. Example: "cam-01.local" has 12
        /// characters, all allowed, so it gives true. "cam_01" gives false unless modelStr is
        /// "RTSP", because '_' is counted only then. A space is never counted, so any name
        /// containing one is rejected.
        /// </summary>
        public static bool CheckHostName(String hostNameStr, String modelStr=null)
        {
            // Concatenating a null string yields empty text, so logging before the null check does
            // not throw.
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG,"Check string = " + hostNameStr + ", model=" + modelStr);

            // 初期値
            Boolean checkResult = false;

            // 入力チェック
            if (String.IsNullOrEmpty(hostNameStr))
            {
                // Null or empty input is rejected before any counting.
                return checkResult;
            }

            Char[] letters = hostNameStr.ToCharArray();
            // The limit is on UTF-16 characters: 255 passes, 256 returns false.
            if (letters.Length > 255)
            {
                return checkResult;
            }

            // Counts characters in the base allowed set. The comparisons are ASCII ranges only, so
            // accented letters or full-width digits are never counted and make the result false.
            Int32 checkCount = (from data in letters where ('0' <= data && data <= '9') || ('a' <= data && data <= 'z') || ('A' <= data && data <= 'Z') || (data == '-' || data == '.') select data).Count();

            // The comparison is ordinal and case-sensitive, so "rtsp" does not widen the allowed
            // set.
            if (!String.IsNullOrEmpty(modelStr) && modelStr.Equals("RTSP"))
            {
                Int32 count = (from data in letters where data == '!' || data == '"' || data == '#' || data == '$' || data == '%' || data == '&' || data == '\'' || data == '(' || data == ')' || data == '*' || data == '+' || data == ',' || data == '/' || data == ':' || data == ';' || data == '<' || data == '=' || data == '>' || data == '?' || data == '@' || data == '[' || data == '\\' || data == ']' || data == '^' || data == '_' || data == '`' || data == '{' || data == '|' || data == '}' || data == '~' select data).Count();
                checkCount += count;
            }
            

            // Equality holds only if no character fell outside both counted sets.
            if (letters.Length == checkCount)
            {
                checkResult = true;
            }

            return checkResult;
        }
       
        /// <summary>
        /// The transformation processing of Mac address
        /// </summary>
        /// <param name="baseMac"></param>
        /// <returns></returns>
        public static String ConvertMacAddr(String baseMac)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Before : " + baseMac);
            String convertedMac = baseMac;

            // Only a 12-character input is hyphenated; any other length is returned unchanged. The
            // characters are not checked, so any 12 characters are accepted. A null baseMac throws
            // here when Length is read.
            if (convertedMac.Length == "000000000000".Length)
            {
                // Inserting from the rightmost position first keeps the lower indexes valid. Each
                // insert only shifts text to its right. Example: "AABBCCDDEEFF" becomes
                // "AABBCCDDEE-FF", then "AABBCCDD-EE-FF", and so on until "AA-BB-CC-DD-EE-FF".
                // Going left to right would need shifted indexes.
                convertedMac = convertedMac.Insert(10, "-");

                convertedMac = convertedMac.Insert(8, "-");

                convertedMac = convertedMac.Insert(6, "-");

                convertedMac = convertedMac.Insert(4, "-");

                convertedMac = convertedMac.Insert(2, "-");
            }

            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "After : " + convertedMac);
            return convertedMac;
        }

        /// <summary>
        /// 装置一覧を取得する。
        /// </summary>
        /// <returns></returns>
        public static DataTable GetRecorderList()
        {
            // The table has a "Text" column with the display name and a "Value" column with the
            // EquipmentModel, one row per distinct recorder display name.
            DataTable table = new DataTable();

            table.Columns.Add("Text", typeof(String));
            table.Columns.Add("Value", typeof(EquipmentModel));

            // Keyed by display name, so each name appears once. Its order comes from the default
            // string comparer.
            SortedList<String, EquipmentModel> s_recorderModelList = new SortedList<String, EquipmentModel>();
            foreach (EquipmentType eqType in EquipmentManager.Instance.FindEquipmentTypeCollection("Recorder"))
            {
                // ASR500 types are always left out. VI types are left out unless the option list
                // holds the VI registration option.
                if (eqType.CatalogName == "ASR500") continue;
                if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.OPT_REGIST_VI) 
                    && eqType.CatalogName == "VI") continue;
                foreach (KeyValuePair<String, String> info in eqType.Infos)
                {
                    // Contains is a substring test, so every info key that includes
                    // "DispCatalogName" yields a candidate name. One type can therefore add
                    // several rows.
                    if (info.Key.Contains("DispCatalogName"))
                    {
                        // 装置名を取得
                        String recorderName = info.Value;
                        // Only the text after the first hyphen is kept, and anything after a
                        // second hyphen is dropped. Example: "AB-1000" gives "1000", and
                        // "AB-1000-X" also gives "1000". A name without a hyphen is used whole.
                        String[] splitName = info.Value.Split('-');
                        if (splitName.Length > 1)
                        {
                            recorderName = splitName[1];
                        }

                        // 重複したKeyを削除
                        if (!s_recorderModelList.ContainsKey(recorderName))
                        {
                            EquipmentModel rec = new EquipmentModel();
                            rec.CatalogName = eqType.CatalogName;
                            rec.DispCatalogName = recorderName; /* 型番は、表示用のカタログ名を設定 */
                            rec.BaseCatalogName = String.Empty;
                            rec.VersionNo = eqType.Version;
                            rec.EquipmentName = "--";
                            rec.EquipmentType = 0;     /* 0:装置 */
                            rec.MacAddress = string.Empty;

                            s_recorderModelList.Add(recorderName, rec);
                        }
                    }
                }
            }

            // 逆順に並べて追加
            foreach (KeyValuePair<String, EquipmentModel> e in s_recorderModelList.Reverse())
            {
                table.Rows.Add(new object[] { e.Key, e.Value });
            }

            return table;
        }
        
        /// <summary>
        /// カメラの型番一覧の取得
        /// </summary>
        /// <returns></returns>
        public static List<String> GetCameraModelNameList()
        {
            // Capability keys come first, then the display names of every "IND_" camera type.
            // Nothing removes duplicates, so a name found in both sources appears twice.
            List<String> modelNameList = new List<string>();

            foreach (String modelName in CapabilityInfoManager.Instance.GetCapability().Keys)
            {
                modelNameList.Add(modelName);
            }

            foreach (EquipmentType eqType in EquipmentManager.Instance.FindEquipmentTypeCollection("Camera"))
            {
                if (eqType.CatalogName.StartsWith("IND_"))
                {
                    foreach (KeyValuePair<String, String> info in eqType.Infos)
                    {
                        if (info.Key.Contains("DispCatalogName"))
                        {
                            modelNameList.Add(info.Value);
                        }
                    }
                }
            }
            return modelNameList;
        }

        /// <summary>
        /// カメラ一覧を取得する。
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCameraList()
        {

            // Same two-column layout as the recorder table. Rows come from three sources: "IND_"
            // catalog types, camera setting files, and capability entries.
            DataTable table = new DataTable();

            table.Columns.Add("Text", typeof(String));
            table.Columns.Add("Value", typeof(EquipmentModel));

            // Keyed by the split display name. Catalog types fill it first, so a name already
            // added from the catalog is never replaced by the capability-based entries below.
            SortedList<String, EquipmentModel> cameraModelList = new SortedList<String, EquipmentModel>();

            foreach (EquipmentType eqType in EquipmentManager.Instance.FindEquipmentTypeCollection("Camera"))
            {
                if (eqType.CatalogName.StartsWith("IND_"))
                {
                    foreach (KeyValuePair<String, String> info in eqType.Infos)
                    {
                        if (info.Key.Contains("DispCatalogName"))
                        {
                            // 装置名を取得
                            String cameraName = DeviceSettingCommon.SplitCameraModelName(info.Value);

                            // The first catalog type that yields a given split name wins; later
                            // ones are skipped.
                            if (!cameraModelList.ContainsKey(cameraName))
                            {
                                // 追加
                                EquipmentModel rec = new EquipmentModel();
                                rec.CatalogName = eqType.CatalogName;
                                rec.DispCatalogName = cameraName; /* 型番は、表示用のカタログ名を設定 */
                                rec.BaseCatalogName = String.Empty;
                                rec.VersionNo = eqType.Version;
                                rec.EquipmentName = "--";
                                rec.EquipmentType = 1;     /* 1:カメラ */
                                rec.MacAddress = string.Empty;

                                CameraModel camera = new CameraModel();
                                camera.CatalogName = eqType.CatalogName;
                                camera.DispCatalogName = cameraName; /* 型番は、表示用のカタログ名を設定 */
                                camera.BaseCatalogName = String.Empty;
                                camera.VersionNo = eqType.Version;
                                // Catalog-based cameras always get one channel: channel 1, camera
                                // name "1", encoder channel 0.
                                camera.CameraName = "1";
                                camera.ChannelId = 1;
                                camera.EncChannelId = 0;
                                // ArrayList.Contains uses Equals, so only an exact, case-sensitive
                                // match of the unsplit display value selects the servo pan-tilt
                                // type.
                                if (new System.Collections.ArrayList() { "DG-NW960", "WV-NW960", "WV-NW964" }.Contains(info.Value))
                                {
                                    camera.PanTiltType = (int)DeviceSettingAssistant.PanTiltMotorType.SERVO_MOTOR_PANTILT;
                                }
                                else
                                {
                                    // Other types take the pan-tilt type from their catalog info.
                                    // If GetInfo yields null, Convert.ToInt32 gives 0; non-numeric
                                    // text throws FormatException.
                                    camera.PanTiltType = Convert.ToInt32(EquipmentManager.Instance.GetEquipmentType(eqType.CatalogName, eqType.Version).GetInfo("DefaultPanTiltType"));

                                }

                                camera.CompressType = (int)CatalogInfoCommon.GetDefaultCompressType(eqType.CatalogName, eqType.Version);
                                camera.StreamType = (int)CatalogInfoCommon.GetDefaultStreamType(eqType.CatalogName, eqType.Version);

                                // The catalog default resolution is used only when the compress
                                // type is 1; every other compress type gets resolution type 1.
                                if (camera.CompressType == 1)
                                {
                                    camera.ResolutionType = (int)CatalogInfoCommon.GetDefaultResolutionType(eqType.CatalogName, eqType.Version);
                                }
                                else
                                {
                                    camera.ResolutionType = 1;
                                }

                                camera.FrameRate = CatalogInfoCommon.GetDefaultFrameRate(eqType.CatalogName, eqType.Version);

                                // CameraList is keyed by channel number, and its key matches
                                // ChannelId.
                                rec.CameraList.Add(1, camera);

                                cameraModelList.Add(cameraName, rec);
                                
                            }
                        }
                    }
                }
            }

            // カメラ情報ファイルの取得
            List<String> cameraNameList = CameraSettingManager.Instance.GetAllCameraModel().Select(data => data.name).ToList();
            // Holds camera setting display names, each with the fixed version "1.00". Names that
            // repeat after splitting keep one entry.
            Dictionary<String, String> capabilityName_VersionList = new Dictionary<string, string>();
            foreach (String cameraName in cameraNameList)
            {
                String dispCameraName = DeviceSettingCommon.SplitCameraModelName(cameraName);
                // Encoders, network microphones, old garsaVik models and the garsaVik auto and manual
                // PTZ entries are excluded. Only their version is known, so no defaults could be
                // derived for them.
                if(IsEncoder(dispCameraName) ||
                   IsNetworkMic(dispCameraName) ||
                   DeviceSettingCommon.IsI_PRO_Old(dispCameraName) ||
                   dispCameraName.Contains("garsaVik_Auto") ||
                   dispCameraName.Equals("garsaVik_Manual-PTZ"))
                {
                    //旧i-PRoはバージョン情報以外がわからないので除外
                    continue;
                }

                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "CameraSetting name = " + dispCameraName);
                if (!capabilityName_VersionList.ContainsKey(dispCameraName)) capabilityName_VersionList.Add(dispCameraName, "1.00");
            }
           

            // The values of this capability dictionary are used below as the version of each
            // merged model.
            Dictionary<String, String> capabilityNameList = CapabilityInfoManager.Instance.GetCapability();

            // capability名とカメラ設定の装置名の一致データのみを取得する。
            Dictionary<String, String> merageList = new Dictionary<string, string>();
            // Takes every capability key that contains any setting-file name as a substring,
            // paired with the capability's own value. Example: the setting name "ABC100" pulls in
            // both "ABC100" and "ABC100-X". The inner break stops after the first matching setting
            // name, so each capability key is added at most once.
            foreach (KeyValuePair<String, String> data in capabilityNameList)
            {
                foreach (KeyValuePair<String, String> capa in capabilityName_VersionList)
                {
                    if (data.Key.Contains(capa.Key))
                    {
                        if (merageList.ContainsKey(data.Key)) break;
                        merageList.Add(data.Key, data.Value);
                        break;
                    }
                }
            }

            // Setting-file names that are not themselves capability keys are added next, with
            // version "1.00". Such a name can still appear beside longer capability keys it
            // matched above.
            foreach (KeyValuePair<String, String> data in capabilityName_VersionList)
            {
                if (merageList.ContainsKey(data.Key)) continue;
                merageList.Add(data.Key, data.Value);
            }
           

            // Each merged key is split to a display name. An entry is skipped when that name is
            // already listed or is an old model. So among merged keys that split to the same name,
            // the first one enumerated decides the model.
            foreach (KeyValuePair<String, String> devicename in merageList)
            {
                String cameraName = DeviceSettingCommon.SplitCameraModelName(devicename.Key);

                // カメラに存在しない場合、カメラとして追加する
                if (!cameraModelList.ContainsKey(cameraName) && !DeviceSettingCommon.IsI_PRO_Old(cameraName))
                {
                    // 追加
                    EquipmentModel rec = new EquipmentModel();

                    rec.DispCatalogName = cameraName; /* 型番は、表示用のカタログ名を設定 */
                    rec.BaseCatalogName = String.Empty;
                    rec.VersionNo = devicename.Value;
                    rec.EquipmentName = "--";
                    rec.EquipmentType = 1;     /* 1:カメラ */
                    rec.MacAddress = string.Empty;

                    // オフラインの魚眼カメラの場合
                    if (CapabilityInfoCommon.CheckFishEyeFunction(devicename.Key, devicename.Value) || FishEyeCameraManager.Instance.IsOfflineFishEyeName(devicename.Key))
                    {
                        // 魚眼カメラを追加
                        String catalogName = "IND_FISHEYE_CAMERA";
                        rec.CatalogName = catalogName;
                        rec.FourStreamMode = (int)FishEyeCameraManager.FourStreamModeType.ONE_CAMERA_FOUR_STREAM;
                        // Fish-eye models always get four channels, numbered 1 to 4. The encoder
                        // channel, camera name and four-stream channel name all equal the channel
                        // number, and pan-tilt is fixed to omnidirectional.
                        for (var i = 1; i <= 4; i++)
                        {
                            CameraModel camera = new CameraModel();
                            camera.CatalogName = catalogName;
                            camera.DispCatalogName = cameraName; /* 型番は、表示用のカタログ名を設定 */
                            camera.BaseCatalogName = String.Empty;
                            camera.VersionNo = devicename.Value;
                            camera.ChannelId = i;
                            camera.EncChannelId = i;
                            camera.CameraName = i.ToString();
                            camera.FourStreamChName = i.ToString();
                            camera.FourStreamMode = rec.FourStreamMode;
                            camera.PanTiltType = (int)DeviceSettingAssistant.PanTiltMotorType.OMNIDIRECTIONAL;
                            camera.CompressType = (int)CapabilityInfoCommon.GetDefaultCompressType(devicename.Key, devicename.Value);
                            camera.StreamType = (int)CapabilityInfoCommon.GetDefaultStreamType(devicename.Key, devicename.Value);

                            if (camera.CompressType == 1)
                            {
                                camera.ResolutionType = (int)CapabilityInfoCommon.GetDefaultResolutionType(devicename.Key, devicename.Value);
                            }
                            else
                            {
                                camera.ResolutionType = 1;
                            }

                            camera.FrameRate = CapabilityInfoCommon.GetDefaultFrameRate(devicename.Key, devicename.Value);
                            
                            rec.CameraList.Add(i, camera);
                        }
                    }
                    // マルチセンサーカメラの場合
                    else if (MultiSensorCameraCommon.IsMultiSensorCamera(cameraName))
                    {
                        // マルチセンサーカメラを追加
                        String catalogName = "IND_MULTISENSOR_CAMERA";
                        rec.CatalogName = catalogName;
                        rec.FourStreamMode = (int)FishEyeCameraManager.FourStreamModeType.NONE;

                        // マルチセンサーカメラのチャンネル数を取得
                        int chMax = 4;
                        if (MultiSensorCameraCommon.IsMultiSensorCamera3Eyes(cameraName))
                        {
                            chMax = 3;
                        }
                        if (MultiSensorCameraCommon.IsMultiSensorCamera2Eyes(cameraName))
                        {
                            chMax = 2;
                        }

                        for (var i = 1; i <= chMax; i++)
                        {
                            CameraModel camera = new CameraModel();
                            camera.CatalogName = catalogName;
                            camera.DispCatalogName = cameraName; /* 型番は、表示用のカタログ名を設定 */
                            camera.BaseCatalogName = String.Empty;
                            camera.VersionNo = devicename.Value;
                            camera.ChannelId = i;
                            camera.EncChannelId = i;
                            camera.CameraName = i.ToString();
                            camera.FourStreamChName = i.ToString();
                            camera.PanTiltType = (int)CapabilityInfoCommon.GetDefaultPanTiltType(devicename.Key, devicename.Value);
                            camera.CompressType = (int)CapabilityInfoCommon.GetDefaultCompressType(devicename.Key, devicename.Value);
                            camera.StreamType = (int)CapabilityInfoCommon.GetDefaultStreamType(devicename.Key, devicename.Value);

                            if (camera.CompressType == 1)
                            {
                                camera.ResolutionType = (int)CapabilityInfoCommon.GetDefaultResolutionType(devicename.Key, devicename.Value);
                            }
                            else
                            {
                                camera.ResolutionType = 1;
                            }

                            camera.FrameRate = CapabilityInfoCommon.GetDefaultFrameRate(devicename.Key, devicename.Value);

                            rec.CameraList.Add(i, camera);
                        }
                    }
                    else if (RadarCommon.IsMillimeterWaveRadar(cameraName)) // ミリ波レーダーカメラの場合
                    {
                        // ミリ波レーダーカメラを追加
                        String catalogName = "IND_RADAR";
                        rec.CatalogName = catalogName;
                        rec.FourStreamMode = (int)FishEyeCameraManager.FourStreamModeType.NONE;

                        // ミリ波レーダーカメラのチャンネル数を取得
                        int chMax = RadarCommon.GetChCount(cameraName);

                        // チャンネル数を2～4の範囲に収める
                        if (chMax < 2)
                        {
                            chMax = 2;
                        }
                        else if (chMax > 4)
                        {
                            chMax = 4;
                        }

                        for (var i = 1; i <= chMax; i++)
                        {
                            CameraModel camera = new CameraModel();
                            camera.CatalogName = catalogName;
                            camera.DispCatalogName = cameraName; /* 型番は、表示用のカタログ名を設定 */
                            camera.BaseCatalogName = String.Empty;
                            camera.VersionNo = devicename.Value;
                            camera.ChannelId = i;
                            camera.EncChannelId = i;
                            camera.CameraName = i.ToString();
                            camera.FourStreamChName = i.ToString();
                            camera.PanTiltType = (int)CapabilityInfoCommon.GetDefaultPanTiltType(devicename.Key, devicename.Value);
                            camera.CompressType = (int)CapabilityInfoCommon.GetDefaultCompressType(devicename.Key, devicename.Value);
                            camera.StreamType = (int)CapabilityInfoCommon.GetDefaultStreamType(devicename.Key, devicename.Value);

                            if (camera.CompressType == 1)
                            {
                                camera.ResolutionType = (int)CapabilityInfoCommon.GetDefaultResolutionType(devicename.Key, devicename.Value);
                            }
                            else
                            {
                                camera.ResolutionType = 1;
                            }

                            camera.FrameRate = CapabilityInfoCommon.GetDefaultFrameRate(devicename.Key, devicename.Value);

                            rec.CameraList.Add(i, camera);
                        }
                    }
                    // 4K2Kのカメラの場合
                    else if (CapabilityInfoCommon.Check4K2KCameraFunction(devicename.Key, devicename.Value))
                    {
                        // 4K2Kカメラを追加
                        String catalogName = "IND_CAMERA_4K2K";
                        rec.CatalogName = catalogName;
                        rec.FourStreamMode = (int)FishEyeCameraManager.FourStreamModeType.ONE_CAMERA_FOUR_STREAM;

                        for (var i = 1; i <= 4; i++)
                        {
                            CameraModel camera = new CameraModel();
                            camera.CatalogName = catalogName;
                            camera.DispCatalogName = cameraName; /* 型番は、表示用のカタログ名を設定 */
                            camera.BaseCatalogName = String.Empty;
                            camera.VersionNo = devicename.Value;
                            camera.ChannelId = i;
                            camera.EncChannelId = i;
                            camera.CameraName = i.ToString();
                            camera.FourStreamChName = i.ToString();
                            camera.PanTiltType = (int)CapabilityInfoCommon.GetDefaultPanTiltType(devicename.Key, devicename.Value);
                            camera.CompressType = (int)CapabilityInfoCommon.GetDefaultCompressType(devicename.Key, devicename.Value);
                            camera.StreamType = (int)CapabilityInfoCommon.GetDefaultStreamType(devicename.Key, devicename.Value);

                            if (camera.CompressType == 1)
                            {
                                camera.ResolutionType = (int)CapabilityInfoCommon.GetDefaultResolutionType(devicename.Key, devicename.Value);
                            }
                            else
                            {
                                camera.ResolutionType = 1;
                            }

                            camera.FrameRate = CapabilityInfoCommon.GetDefaultFrameRate(devicename.Key, devicename.Value);

                            rec.CameraList.Add(i, camera);
                        }
                    }

                    // H265対応カメラ
                    else if (CapabilityInfoCommon.CheckH265Function(devicename.Key, devicename.Value))
                    {
                        // A single channel with encoder channel 0. FourStreamMode is not assigned
                        // here, so it keeps whatever default EquipmentModel gives it.
                        String catalogName = "IND_H265_CAMERA";
                        rec.CatalogName = catalogName;

                        CameraModel camera = new CameraModel();
                        camera.CatalogName = catalogName;
                        camera.DispCatalogName = cameraName; /* 型番は、表示用のカタログ名を設定 */
                        camera.BaseCatalogName = String.Empty;
                        camera.VersionNo = devicename.Value;
                        camera.CameraName = "1";
                        camera.ChannelId = 1;
                        camera.EncChannelId = 0;
                        camera.PanTiltType = (int)CapabilityInfoCommon.GetDefaultPanTiltType(devicename.Key, devicename.Value);
                        camera.CompressType = (int)CapabilityInfoCommon.GetDefaultCompressType(devicename.Key, devicename.Value);
                        camera.StreamType = (int)CapabilityInfoCommon.GetDefaultStreamType(devicename.Key, devicename.Value);

                        if (camera.CompressType == 1)
                        {
                            camera.ResolutionType = (int)CapabilityInfoCommon.GetDefaultResolutionType(devicename.Key, devicename.Value);
                        }
                        else
                        {
                            camera.ResolutionType = 1;
                        }

                        camera.FrameRate = CapabilityInfoCommon.GetDefaultFrameRate(devicename.Key, devicename.Value);

                        rec.CameraList.Add(1, camera);
                    }

                    else if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(devicename.Key))
                    {
                        var catalogName = "IND_H265_CAMERA";
                        rec.CatalogName = catalogName;

                        var camera = new CameraModel();
                        camera.CatalogName = catalogName;
                        camera.DispCatalogName = cameraName; /* 型番は、表示用のカタログ名を設定 */
                        camera.BaseCatalogName = String.Empty;
                        camera.VersionNo = devicename.Value;
                        camera.CameraName = "1";
                        camera.ChannelId = 1;
                        camera.EncChannelId = 0;
                        camera.PanTiltType = 2;

                        camera.CompressType = 5;
                        camera.StreamType = 2;
                        camera.FrameRate = 0;

                        rec.CameraList.Add(1, camera);
                    }

                    else
                    {
                        // Any model not matched by a special branch becomes a single-channel
                        // capability camera with capability defaults.
                        String catalogName = "IND_CAPABILITY_CAMERA";
                        rec.CatalogName = catalogName;

                        CameraModel camera = new CameraModel();
                        camera.CatalogName = catalogName;
                        camera.DispCatalogName = cameraName; /* 型番は、表示用のカタログ名を設定 */
                        camera.BaseCatalogName = String.Empty;
                        camera.VersionNo = devicename.Value;
                        camera.CameraName = "1";
                        camera.ChannelId = 1;
                        camera.EncChannelId = 0;
                        camera.PanTiltType = (int)CapabilityInfoCommon.GetDefaultPanTiltType(devicename.Key, devicename.Value);
                        camera.CompressType = (int)CapabilityInfoCommon.GetDefaultCompressType(devicename.Key, devicename.Value);
                        camera.StreamType = (int)CapabilityInfoCommon.GetDefaultStreamType(devicename.Key, devicename.Value);
                       
                        if (camera.CompressType == 1)
                        {
                            camera.ResolutionType = (int)CapabilityInfoCommon.GetDefaultResolutionType(devicename.Key, devicename.Value);
                        }
                        else
                        {
                            camera.ResolutionType = 1;
                        }

                        camera.FrameRate = CapabilityInfoCommon.GetDefaultFrameRate(devicename.Key, devicename.Value);

                        rec.CameraList.Add(1, camera);
                    }

                    // The key was checked as absent before the branch, so this Add cannot hit a
                    // duplicate key.
                    cameraModelList.Add(cameraName, rec);

                }
            }

            // Unlike the recorder table, camera rows are added in ascending key order,
            // catalog-based and capability-based models mixed.
            foreach (KeyValuePair<String, EquipmentModel> u in cameraModelList)
            {
                table.Rows.Add(new object[] { u.Key, u.Value });
            }

            return table;
        }

    }
}
