/*
 * Shared device-editor definitions: version, stream-mode and display enums, per-model channel
 * limits, and an extension that converts a RecVersion to a number by reading the member's name,
 * not its int value.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 装置設定エディターの定義
    /// </summary>
    public static class DeviceEditorDefine
    {
        /// <summary>
        /// Values run 0, 1, 2 in declaration order and do not follow version size: Ver10_0 has a
        /// larger int than REC_VERSION_570.
        /// </summary>
        public enum RecVersion
        {
            REC_VERSION_057, REC_VERSION_100, REC_VERSION_110, REC_VERSION_120, REC_VERSION_130, REC_VERSION_140, REC_VERSION_150, REC_VERSION_160,
            REC_VERSION_200, REC_VERSION_210, REC_VERSION_220, REC_VERSION_230, REC_VERSION_240, REC_VERSION_300, REC_VERSION_310,
            REC_VERSION_400, REC_VERSION_410, REC_VERSION_420, REC_VERSION_430, REC_VERSION_500, REC_VERSION_560, REC_VERSION_570,
            REC_110, REC_200, Ver_1_00, Ver_2_00, Ver_2_10, Ver100, Ver110, Ver200,
            Ver10_0, Ver11_0, Ver12_0, Ver13_0, Ver14_0, Ver15_0, Ver16_0, Ver19_0, Ver20_0, Ver21_0, Ver22_0, Ver23_0, Ver24_0, Ver25_0,
            Ver30_0, Ver31_0, Ver32_0, Ver40_0, Ver41_0, Ver42_0, Ver43_0, Ver44_0, Ver45_0, Ver46_0,
            Ver50, Ver51, Ver52, Ver53, Ver54, Ver55, Ver56, Ver57_0, Ver58_0, Ver59_0, Ver60_0, Ver61_0,
            Version_2_00, Version_4_50, Version_10_0, Version_11_0, Version_12_0, Version_13_0, Version_14_0, Version_15_0, Version_16_0,
            Version_20_0, Version_21_0, Version_22_0, Version_23_0, Version_24_0, Version_30_0, Version_31_0,
            Version_40_0, Version_41_0, Version_42_0, Version_43_0, Version_45_0, Version_50_0, Version_56_0, Version_57_0, Version_58_0,
            Version_59_0, Version_60_0, Version_61_0, Vxx_00450, HD40_Vn4_00, HD40_Vn6_10, HD4040_Vn4_00, HD4040_Vn6_10, Nx4V400, Nx4V450
        }
        public enum FourStreamMode { Normal, FourStream, FourStream_r16_9, QuadPTZ, SinglePTZ, Panorama, WPanorama, Fisheye, FishEye_QuadPTZ, FishEye_Panorama, FishEyeAndPTZ, FisheyeAndCorridor, Double_F_DQ, Corridor, CroppingMode,
            // 他の版の呼び名と、他の版のモード(値は製品の値ではない)
            NONE = Normal, FOURSTREAM = FourStream, FISH_EYE = Fisheye, FISH_EYE_PTZ = FishEyeAndPTZ, CORRIDOR = Corridor, FISH_EYE_CORRIDOR = FisheyeAndCorridor,
            /// <summary>
            /// The explicit 15 puts these after CroppingMode (14). Without it, PERIMETER would
            /// follow FISH_EYE_CORRIDOR (11) and take 12, colliding with Double_F_DQ. ToString on
            /// an aliased value may return either name.
            /// </summary>
            PERIMETER = 15, APPSTREAM, DOORPVIEW, RECSTREAM, MULTI_SENSOR_STREAM, FISH_EYE_APPSTREAM, FISH_EYE_DOORPVIEW, FISH_EYE_PERIMETER }
        /// <summary>
        /// Numbered from 0: Off is 0 and On is 1, Clock24 is 2, and the one-member enums hold only
        /// 0.
        /// </summary>
        public enum OsdNameDisp { Off, On }
        public enum TimeDisp { Off, Clock12, Clock24 }
        public enum VmdAlarm { Off, On }
        public enum SwitchBlackAndWhite { BWAlwaysOnNV, BWAutoNV1, BWAutoNV2, BWAutoNV3 }
        public enum AmountOfLightControl { Elc }
        public enum AutoSlowShutter { FixedShutterMode }

        /// <summary>
        /// 録画機の最大カメラ登録数(機種別)
        /// </summary>
        public static class MaxChannel
        {
            public const int NV250 = 16;
            public const int NV250Face = 4;
            public const int NV300 = 32;
            public const int NV300Face = 8;
        }

        /// <summary>
        /// 録画機バージョン定義を数値(例: Ver21_0 → 2.10、REC_VERSION_057 → 0.57)へ変換します
        /// </summary>
        public static double RecVersionToDouble(this RecVersion version)
        {
            // The digits at the end of the name are the version without its point: the first digit
            // is the major number and the rest the minor part. Leading zeros beyond three digits
            // (Vxx_00450) are padding.
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(version.ToString(), @"(\d[\d_]*)$");
            // Underscores are dropped, so Version_4_50 and Version_45_0 both give 450 and the same
            // 4.5. A name that does not end in a digit matches nothing, and int.Parse then throws
            // FormatException.
            string digits = match.Value.Replace("_", "");
            // Zeros are removed only while more than three digits remain: REC_VERSION_057 keeps
            // 057, giving 0.57, and Vxx_00450 becomes 450.
            while (digits.Length > 3 && digits[0] == '0')
            {
                digits = digits.Substring(1);
            }
            // The point goes after the first digit: Ver21_0 gives 210 / 10^2 = 2.10, and Ver50
            // gives 50 / 10 = 5.0.
            return int.Parse(digits, System.Globalization.CultureInfo.InvariantCulture) / Math.Pow(10, digits.Length - 1);
        }
    }
}
