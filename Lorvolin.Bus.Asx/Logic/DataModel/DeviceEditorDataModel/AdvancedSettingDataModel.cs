/*
 * Carries one camera's advanced video settings as plain values: mostly int codes, plus a few
 * strings, bool flags and a float JPEG update speed. The class is marked [Serializable] and holds
 * no choice tables or callbacks. Every property except CameraModel has a namesake of the same type
 * in AdvancedSettingViewModel, which adds the DataTable choices, defaults and change hooks.
 */
using System;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 映像詳細設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class AdvancedSettingDataModel
    {
        /// <summary>
        /// Binary serialization stores the hidden backing field of each auto-property under a name
        /// built from the property name, so renaming a property here breaks the match with data
        /// serialized under the old name.
        /// </summary>
        public int AVTimingCorrection { get; set; }
        public int AmountOfLightControl { get; set; }
        public string AsmCameraTitle { get; set; }
        public int AudioRecording { get; set; }
        public int AutoSlowShutter { get; set; }
        public int AutoTracking { get; set; }
        public int BackLightCorrection { get; set; }
        /// <summary>
        /// This is a string, while AdvancedSettingViewModel keeps the model name as CameraModelName
        /// and uses DeviceInfo for an object of the CameraModel type, so this is the one property
        /// here without a same-named counterpart there.
        /// </summary>
        public string CameraModel { get; set; }
        public string CameraTitle { get; set; }
        public int CameraType { get; set; }
        public int Cipher { get; set; }
        public int CompressionTechnology { get; set; }
        public int DarkCorrection { get; set; }
        /// <summary>
        /// The only non-integer number in the class; it matches the float of the same name in the
        /// view model.
        /// </summary>
        public float GetJpegImageUpdateSpeed { get; set; }
        public int ImageQuality { get; set; }
        public int InstallationMethod { get; set; }
        public int InterNetMode { get; set; }
        public bool IsChecked { get; set; }
        public bool IsMaster { get; set; }
        public bool IsOffline { get; set; }
        public int JpegResolution { get; set; }
        public int LinkedCamera { get; set; }
        public int Live { get; set; }
        public int LumpDisp { get; set; }
        public int MOR { get; set; }
        public int MORInit { get; set; }
        public int MORNormal { get; set; }
        public int MicSensitivity { get; set; }
        public string Model { get; set; }
        public string OsdName { get; set; }
        public string OsdName2 { get; set; }
        public int OsdNameDisp { get; set; }
        public int OsdNameDispPos { get; set; }
        public int PanTiltFlip { get; set; }
        public int Rate { get; set; }
        public string RecorderCameraTitle { get; set; }
        public int RefreshInterval { get; set; }
        public int SSL { get; set; }
        public int SmartCoding { get; set; }
        /// <summary>
        /// Streams 1 to 4 each have the same four fields, and StreamingMode1 to 4 use the same
        /// numbering; the view model repeats this layout field for field.
        /// </summary>
        public int Stream1ClientMaxBitRate { get; set; }
        public int Stream1ControlPeriod { get; set; }
        public int Stream1MaxBitRate { get; set; }
        public int Stream1Resolution { get; set; }
        public int Stream2ClientMaxBitRate { get; set; }
        public int Stream2ControlPeriod { get; set; }
        public int Stream2MaxBitRate { get; set; }
        public int Stream2Resolution { get; set; }
        public int Stream3ClientMaxBitRate { get; set; }
        public int Stream3ControlPeriod { get; set; }
        public int Stream3MaxBitRate { get; set; }
        public int Stream3Resolution { get; set; }
        public int Stream4ClientMaxBitRate { get; set; }
        public int Stream4ControlPeriod { get; set; }
        public int Stream4MaxBitRate { get; set; }
        public int Stream4Resolution { get; set; }
        public int StreamingMode1 { get; set; }
        public int StreamingMode2 { get; set; }
        public int StreamingMode3 { get; set; }
        public int StreamingMode4 { get; set; }
        public int SuperDynamic_WideDynamic { get; set; }
        public int SwitchingBlackAndWhite { get; set; }
        public int TimeDisp { get; set; }
        public int VmdAlarm { get; set; }
        public int VmdSensitivity { get; set; }
        public string CameraTypeText { get; set; }
        public int ImageRotation { get; set; }
    }
}
