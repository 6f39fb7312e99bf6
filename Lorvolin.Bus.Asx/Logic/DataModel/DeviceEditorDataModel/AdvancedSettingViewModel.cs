/*
 * Holds the state of one camera row on the advanced video settings screen. Current values sit in
 * plain properties, most of them int codes, and many have a DataTable property ending in Item
 * beside them. There are also default, limit and enablement values, references to camera and
 * parent device data, and one Action callback per editable setting that takes a view model as its
 * argument. GetCopy makes a shallow duplicate, and OutputProperties writes every public property
 * to the log by reflection. Apart from OrgAddrs nothing is initialized, so tables, references and
 * callbacks start null.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 映像詳細設定画面のビューモデルクラス
    /// </summary>
    public class AdvancedSettingViewModel
    {
        /// <summary>
        /// Every property here is an auto-property. Assigning one runs no validation and does not
        /// invoke the matching _ValueChanged callback, so that callback has to be called
        /// separately.
        /// </summary>
        public int AVTimingCorrection { get; set; }
        /// <summary>
        /// Item tables are plain references: GetCopy hands the same DataTable to the copy, so
        /// adding or removing rows through either object changes both.
        /// </summary>
        public System.Data.DataTable AVTimingCorrectionItem { get; set; }
        public bool AiMultiSensorDisabled { get; set; }
        public int AmountOfLightControl { get; set; }
        public string AsmCameraTitle { get; set; }
        public int AudioRecording { get; set; }
        public int Authentication { get; set; }
        /// <summary>
        /// AuthenticationIsEnabled, like LiveIsEnabled, is an int, not a bool, so it takes numeric
        /// codes. EquipmentSettingDataModel declares the same three Authentication properties with
        /// the same types.
        /// </summary>
        public int AuthenticationIsEnabled { get; set; }
        public System.Data.DataTable AuthenticationItem { get; set; }
        public int AutoSlowShutter { get; set; }
        public int AutoTracking { get; set; }
        public System.Data.DataTable AutoTrackingItem { get; set; }
        public int BackLightCorrection { get; set; }
        public string BaseModelName { get; set; }
        public int CameraId { get; set; }
        public string CameraModelName { get; set; }
        public string CameraTitle { get; set; }
        public int CameraType { get; set; }
        public System.Data.DataTable CameraTypeItem { get; set; }
        public int Ch { get; set; }
        public int Cipher { get; set; }
        public System.Data.DataTable CipherItem { get; set; }
        public int CompressionTechnology { get; set; }
        public System.Data.DataTable CompressionTechnologyItem { get; set; }
        public int DarkCorrection { get; set; }
        /// <summary>
        /// DeviceInfo and ParentDeviceInfo are references. A copy from GetCopy points to the same
        /// instances, so changing their members through the copy is seen by the original.
        /// </summary>
        public CameraModel DeviceInfo { get; set; }
        public string FishEyeUpsideDown { get; set; }
        public int FourStreamMode { get; set; }
        /// <summary>
        /// Several settings have a companion Default value (FourStreamMode, Rate, Stream1 to 4
        /// Resolution), and Rate also has RateLimit. These are separate stored ints and are not
        /// computed from the tables.
        /// </summary>
        public int FourStreamModeDefault { get; set; }
        public System.Data.DataTable FourStreamModeItem { get; set; }
        public float GetJpegImageUpdateSpeed { get; set; }
        public System.Data.DataTable GetJpegImageUpdateSpeedItem { get; set; }
        public string IPAddress { get; set; }
        public int ImageQuality { get; set; }
        public System.Data.DataTable ImageQualityItem { get; set; }
        public int ImageRotation { get; set; }
        public int InstallationMethod { get; set; }
        public int InterNetMode { get; set; }
        public System.Data.DataTable InterNetModeItem { get; set; }
        /// <summary>
        /// IsAiPrivacyGuard and IsAiPrivacyGuardCh are ints despite their Is prefix; AiPgType names
        /// 0 and 1 as OFF and ON.
        /// </summary>
        public int IsAiPrivacyGuard { get; set; }
        public int IsAiPrivacyGuardCh { get; set; }
        /// <summary>
        /// The bool flags are false on a new object. Like every value here, they are not linked to
        /// each other or to the tables, so setting IsOffline, for instance, changes nothing else.
        /// </summary>
        public bool IsChecked { get; set; }
        public bool IsMaster { get; set; }
        public bool IsNextGenerationCamera { get; set; }
        public bool IsOffline { get; set; }
        public bool IsOsdName2 { get; set; }
        public bool IsSupportedCamera { get; set; }
        public bool IsVMDArea { get; set; }
        public int JpegResolution { get; set; }
        public System.Data.DataTable JpegResolutionItem { get; set; }
        public int LinkedCamera { get; set; }
        public int LinkedCameraAiPrivacyGuard { get; set; }
        public System.Data.DataTable LinkedCameraItem { get; set; }
        public int Live { get; set; }
        public int LiveIsEnabled { get; set; }
        public System.Data.DataTable LiveItem { get; set; }
        public int LumpDisp { get; set; }
        public int MOR { get; set; }
        public int MORInit { get; set; }
        public System.Data.DataTable MORInitItem { get; set; }
        public System.Data.DataTable MORItem { get; set; }
        public int MORNormal { get; set; }
        public System.Data.DataTable MORNormalItem { get; set; }
        public int MicSensitivity { get; set; }
        public string Model { get; set; }
        public bool MultiSensorDisabled { get; set; }
        public string OsdName { get; set; }
        public string OsdName2 { get; set; }
        public int OsdNameDisp { get; set; }
        public System.Data.DataTable OsdNameDispItem { get; set; }
        public int OsdNameDispPos { get; set; }
        public System.Data.DataTable OsdNameDispPosItem { get; set; }
        public int OsdNameMaxLength { get; set; }
        public int PanTiltFlip { get; set; }
        public EquipmentSettingDataModel ParentDeviceInfo { get; set; }
        public int PortNumber { get; set; }
        public int Rate { get; set; }
        public int RateDefault { get; set; }
        public System.Data.DataTable RateItem { get; set; }
        public int RateLimit { get; set; }
        public string RecorderCameraTitle { get; set; }
        public int RefreshInterval { get; set; }
        public int SSL { get; set; }
        public System.Data.DataTable SSLItem { get; set; }
        public string SearchModelName { get; set; }
        public int SmartCoding { get; set; }
        public System.Data.DataTable SmartCodingItem { get; set; }
        public int Stream1ClientMaxBitRate { get; set; }
        public System.Data.DataTable Stream1ClientMaxBitRateItem { get; set; }
        public int Stream1ControlPeriod { get; set; }
        public System.Data.DataTable Stream1ControlPeriodItem { get; set; }
        public int Stream1MaxBitRate { get; set; }
        public System.Data.DataTable Stream1MaxBitRateItem { get; set; }
        public int Stream1Resolution { get; set; }
        public int Stream1ResolutionDefault { get; set; }
        public System.Data.DataTable Stream1ResolutionItem { get; set; }
        public int Stream2ClientMaxBitRate { get; set; }
        public System.Data.DataTable Stream2ClientMaxBitRateItem { get; set; }
        public int Stream2ControlPeriod { get; set; }
        public System.Data.DataTable Stream2ControlPeriodItem { get; set; }
        public int Stream2MaxBitRate { get; set; }
        public System.Data.DataTable Stream2MaxBitRateItem { get; set; }
        public int Stream2Resolution { get; set; }
        public int Stream2ResolutionDefault { get; set; }
        public System.Data.DataTable Stream2ResolutionItem { get; set; }
        public int Stream3ClientMaxBitRate { get; set; }
        public System.Data.DataTable Stream3ClientMaxBitRateItem { get; set; }
        public int Stream3ControlPeriod { get; set; }
        public System.Data.DataTable Stream3ControlPeriodItem { get; set; }
        public int Stream3MaxBitRate { get; set; }
        public System.Data.DataTable Stream3MaxBitRateItem { get; set; }
        public int Stream3Resolution { get; set; }
        public int Stream3ResolutionDefault { get; set; }
        public System.Data.DataTable Stream3ResolutionItem { get; set; }
        public int Stream4ClientMaxBitRate { get; set; }
        /// <summary>
        /// Stream4's ClientMaxBitRate, ControlPeriod and MaxBitRate Item tables are declared
        /// further down with the remaining Item lists, not here.
        /// </summary>
        public int Stream4ControlPeriod { get; set; }
        public int Stream4MaxBitRate { get; set; }
        public int Stream4Resolution { get; set; }
        public int Stream4ResolutionDefault { get; set; }
        public System.Data.DataTable Stream4ResolutionItem { get; set; }
        public int StreamType { get; set; }
        public System.Data.DataTable StreamTypeItem { get; set; }
        public int StreamingMode1 { get; set; }
        public System.Data.DataTable StreamingMode1Item { get; set; }
        public int StreamingMode2 { get; set; }
        public System.Data.DataTable StreamingMode2Item { get; set; }
        public int StreamingMode3 { get; set; }
        public System.Data.DataTable StreamingMode3Item { get; set; }
        public int StreamingMode4 { get; set; }
        public System.Data.DataTable StreamingMode4Item { get; set; }
        public int SuperDynamic_WideDynamic { get; set; }
        public int SwitchingBlackAndWhite { get; set; }
        public int TimeDisp { get; set; }
        public System.Data.DataTable TimeDispItem { get; set; }
        public bool VSeriesDisabled { get; set; }
        public int VmdAlarm { get; set; }
        public System.Data.DataTable VmdAlarmItem { get; set; }
        public int VmdSensitivity { get; set; }
        public int Zentelix { get; set; }
        public System.Data.DataTable ZentelixItem { get; set; }
        /// <summary>
        /// The nested enums use default numbering from 0 in declaration order, so None is 0, Normal
        /// 1, FourStream 2 and so on. Inserting or reordering a name shifts every later value,
        /// which matters wherever these ints are stored or compared.
        /// </summary>
        public enum ImagePatternType { None, Normal, FourStream, MultiSensor, Fisheye, Internal, ShallowMount, SINGLE_DOUBLE, HALF_HALF, Double_Panorama, Panorama, V4PTZ, V1PTZ, Fisheye_Panorama, Fisheye_Double_Panorama, Fisheye_1PTZ, Fisheye_4PTZ, Fisheye_Corridor, Corridor, CornerPTZ, CornerView, FourDivision, Panomorphic, QuadPTZ, FisheyeAndCornerPTZ, FisheyeAndCornerView, FisheyeAndFourDivision, FisheyeAndPanomorphic, FisheyeAndSinglePTZ, Pattern2, Pattern6, crop_m }
        /// <summary>
        /// JpegOnly is 0 and Stream3 is 1; an unset int property is also 0, which equals the first
        /// member of each of these enums.
        /// </summary>
        public enum LiveTargetType { JpegOnly, Stream3 }
        /// <summary>
        /// The names start with an underscore because C# identifiers cannot begin with a digit;
        /// _1_HOUR is 0 and _1_WEEK is 3.
        /// </summary>
        public enum StreamControlPeriodType { _1_HOUR, _6_HOUR, _24_HOUR, _1_WEEK }
        /// <summary>
        /// The single member SelectInputMic is 0.
        /// </summary>
        public enum AudioRecordingModeTypeInCam { SelectInputMic }
        /// <summary>
        /// The lower-case names are kept as written: ToString returns these exact spellings, and
        /// Enum.Parse is case-sensitive by default, so "Auto" would not match auto (0); auto_only
        /// is 4.
        /// </summary>
        public enum SwitchingBlackAndWhiteType { auto, fixed_nd_low, fixed_nd_high, fixed_monochrome, auto_only }
        public string CameraTypeText { get; set; }
        public object CameraTypeIcon { get; set; }
        public bool IsRecorderSecMode { get; set; }
        public ScheduleDataModel ScheduleData { get; set; }
        /// <summary>
        /// Tag is an untyped slot, and GetCopy shares whatever object it holds.
        /// </summary>
        public object Tag { get; set; }
        /// <summary>
        /// This is the only property given an initial value, so it is not null on a new object.
        /// GetCopy shares this same list, so Add or Remove on the copy's OrgAddrs also changes the
        /// original's, while assigning a new list to one side separates them.
        /// </summary>
        public List<string> OrgAddrs { get; set; } = new List<string>();
        /// <summary>
        /// Each callback is null until assigned, so a caller has to check before invoking it. It
        /// takes a view model as its argument rather than being tied to one instance, so one
        /// delegate can be assigned to many rows, and GetCopy carries the same delegate over to the
        /// copy.
        /// </summary>
        public Action<AdvancedSettingViewModel> AVTimingCorrection_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> AmountOfLightControl_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> AudioRecording_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Authentication_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> AutoSlowShutter_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> AutoTracking_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> BackLightCorrection_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> CameraTitle_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> CameraType_ValueChanged { get; set; }
        /// <summary>
        /// Some hook names match no property name exactly: Check, Compression, ImagePattern,
        /// InternetMode, LiveTarget and Ssl. A search by property name will not find them.
        /// </summary>
        public Action<AdvancedSettingViewModel> Check_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Cipher_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Compression_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> DarkCorrection_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> IPAddress_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> ImagePattern_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> ImageQuality_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> ImageRotation_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> InstallationMethod_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> InternetMode_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> JpegResolution_ValueChanged { get; set; }
        /// <summary>
        /// LinkedCamera is the only setting with a second hook beside its _ValueChanged one; which
        /// of the two runs, and when, is decided by the caller, not here.
        /// </summary>
        public Action<AdvancedSettingViewModel> LinkedCamera_PreviewValueChange { get; set; }
        public Action<AdvancedSettingViewModel> LinkedCamera_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> LiveTarget_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> LumpDisp_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> MORInit_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> MORNormal_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> MOR_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> MicSensitivity_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> OsdName2_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> OsdNameDispPos_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> OsdNameDisp_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> OsdName_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> PanTiltFlip_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> PortNumber_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Rate_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> RefreshInterval_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> SmartCoding_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Ssl_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream1ClientMaxBitRate_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream1ControlPeriod_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream1MaxBitRate_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream1Resolution_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream2ClientMaxBitRate_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream2ControlPeriod_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream2MaxBitRate_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream2Resolution_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream3ClientMaxBitRate_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream3ControlPeriod_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream3MaxBitRate_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream3Resolution_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream4ClientMaxBitRate_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream4ControlPeriod_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream4MaxBitRate_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Stream4Resolution_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> StreamType_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> StreamingMode1_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> StreamingMode2_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> StreamingMode3_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> StreamingMode4_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> SuperDynamic_WideDynamic_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> SwitchingBlackAndWhite_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> TimeDisp_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> VmdAlarm_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> VmdSensitivity_ValueChanged { get; set; }
        public Action<AdvancedSettingViewModel> Zentelix_ValueChanged { get; set; }
        /// <summary>
        /// These Item tables complete the set for settings declared earlier. Like the others, they
        /// are null until assigned and shared by GetCopy.
        /// </summary>
        public System.Data.DataTable AmountOfLightControlItem { get; set; }
        public System.Data.DataTable AudioRecordingItem { get; set; }
        public System.Data.DataTable AutoSlowShutterItem { get; set; }
        public System.Data.DataTable BackLightCorrectionItem { get; set; }
        public System.Data.DataTable DarkCorrectionItem { get; set; }
        public System.Data.DataTable ImageRotationItem { get; set; }
        public System.Data.DataTable InstallationMethodItem { get; set; }
        public System.Data.DataTable LumpDispItem { get; set; }
        public System.Data.DataTable MicSensitivityItem { get; set; }
        public System.Data.DataTable PanTiltFlipItem { get; set; }
        public System.Data.DataTable RefreshIntervalItem { get; set; }
        public System.Data.DataTable Stream4ClientMaxBitRateItem { get; set; }
        public System.Data.DataTable Stream4ControlPeriodItem { get; set; }
        public System.Data.DataTable Stream4MaxBitRateItem { get; set; }
        public System.Data.DataTable SuperDynamic_WideDynamicItem { get; set; }
        public System.Data.DataTable SwitchingBlackAndWhiteItem { get; set; }
        public System.Data.DataTable VmdSensitivityItem { get; set; }

        /// <summary>
        /// 編集用の複製を返します
        /// </summary>
        public AdvancedSettingViewModel GetCopy()
        {
            // MemberwiseClone copies each field as is and runs no constructor. Ints, bools, floats
            // and strings become independent, because strings cannot be changed in place, while
            // tables, lists, referenced models, Tag and callbacks are the same objects in both.
            // Example: copy.Rate = 30 leaves the original's Rate alone, but
            // copy.RateItem.Rows.Clear() empties the original's table too.
            return (AdvancedSettingViewModel)this.MemberwiseClone();
        }

        /// <summary>
        /// 全プロパティの値をログへ出力します
        /// </summary>
        public void OutputProperties()
        {
            // GetProperties with no arguments returns the public properties, including the table,
            // list and callback ones, in an order reflection does not guarantee to match
            // declaration order. The nested enums are types, not properties, so they are not
            // listed.
            foreach (System.Reflection.PropertyInfo property in this.GetType().GetProperties())
            {
                // Each value becomes text by string concatenation. A null gives empty text, so an
                // unset OsdName logs as "OsdName = ", and Rate 15 logs as "Rate = 15". Tables,
                // lists and delegates log whatever their ToString returns, not their contents.
                APLog.PrintEx("ASM300", APLog.LogLevel.INF, property.Name + " = " + property.GetValue(this, null));
            }
        }
    }
}
