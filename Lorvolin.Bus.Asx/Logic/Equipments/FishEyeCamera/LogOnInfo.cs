/*
 * Holds what a camera log-on returns: the UID, delivery method, multicast address and ports, audio
 * settings, capture mode, and a multicast auto-setting and RTSP mode for each stream slot, plus
 * aspect ratio and fisheye settings with presets. The constructor runs CameraDataClear, so a new
 * instance starts with an empty UID, DualJpeg delivery, result NG and an empty preset dictionary.
 * Clone returns a copy whose preset dictionary is separate from the source's.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    /// <summary>
    /// カメラログオン(getuid)の結果: UID、配信方式、ポート、音声、撮像モード、魚眼カメラの設定とプリセット
    /// </summary>
    public class LogOnInfo : ICloneable
    {
        /// <summary>
        /// 魚眼カメラのプリセット位置(ロール、ピッチ、ヨー[rad]、ズーム倍率)
        /// </summary>
        public class PresetInfo
        {
            /// <summary>
            /// PresetInfo values can only be set here, so a clone and its source that share the
            /// same PresetInfo objects cannot change them through either instance.
            /// </summary>
            public PresetInfo(double roll, double pitch, double yaw, double mag)
            {
                Roll = roll;
                Pitch = pitch;
                Yaw = yaw;
                Mag = mag;
            }

            public double Roll { get; private set; }

            public double Pitch { get; private set; }

            public double Yaw { get; private set; }

            public double Mag { get; private set; }
        }

        /// <summary>
        /// コンストラクタ(結果はNG)
        /// </summary>
        public LogOnInfo()
        {
            // Going through the clear routine makes a new instance identical to a cleared one for
            // every member that routine sets.
            CameraDataClear();
        }

        public string Uid { get; set; }

        public Delivery Delivery { get; set; }

        public string MulticastAddress { get; set; }

        public int UdpPort { get; set; }

        /// <summary>
        /// Result is NG after construction and after each CameraDataClear, until the caller sets
        /// it.
        /// </summary>
        public LogOnResult Result { get; set; }

        /// <summary>
        /// From here on, the audio port, bitrate and mode, the intervals, OutPort, AudioCodec,
        /// Ratio, Resolution, MaxFps and the three fisheye settings are not touched by
        /// CameraDataClear: on a new instance they hold their zero defaults (for example AudioCodec
        /// None, Ratio four_three), and after a later clear they keep their earlier values.
        /// </summary>
        public int AudioUdpPort { get; set; }

        public int AudioBitrate { get; set; }

        public AudioMode AudioMode { get; set; }

        public int InInterval { get; set; }

        public int OutInterval { get; set; }

        public int OutPort { get; set; }

        public ImageCapture ImageCaptureMode { get; set; }

        /// <summary>
        /// There is one slot per stream: two MPEG, four H.264 and four H.265; CameraDataClear sets
        /// each to None, which is 4, not Off (0).
        /// </summary>
        public MultiAutoSetting MultiAutoSettingMode_Mpeg_1 { get; set; }

        public MultiAutoSetting MultiAutoSettingMode_Mpeg_2 { get; set; }

        public MultiAutoSetting MultiAutoSettingMode_H264_1 { get; set; }

        public MultiAutoSetting MultiAutoSettingMode_H264_2 { get; set; }

        public MultiAutoSetting MultiAutoSettingMode_H264_3 { get; set; }

        public MultiAutoSetting MultiAutoSettingMode_H264_4 { get; set; }

        public MultiAutoSetting MultiAutoSettingMode_H265_1 { get; set; }

        public MultiAutoSetting MultiAutoSettingMode_H265_2 { get; set; }

        public MultiAutoSetting MultiAutoSettingMode_H265_3 { get; set; }

        public MultiAutoSetting MultiAutoSettingMode_H265_4 { get; set; }

        public AudioCodecType AudioCodec { get; set; }

        /// <summary>
        /// RTSP modes use the same ten stream slots as the auto-settings, and each is reset to 0 by
        /// CameraDataClear.
        /// </summary>
        public int RtspMode_mpeg_1 { get; set; }

        public int RtspMode_mpeg_2 { get; set; }

        public int RtspMode_h264_1 { get; set; }

        public int RtspMode_h264_2 { get; set; }

        public int RtspMode_h264_3 { get; set; }

        public int RtspMode_h264_4 { get; set; }

        public int RtspMode_h265_1 { get; set; }

        public int RtspMode_h265_2 { get; set; }

        public int RtspMode_h265_3 { get; set; }

        public int RtspMode_h265_4 { get; set; }

        public RatioType Ratio { get; set; }

        public int Resolution { get; set; }

        public int MaxFps { get; set; }

        public FishEyeImageModeType FishEyeImageMode { get; set; }

        public FishEyeUpsideDownType FishEyeUpsideDown { get; set; }

        public FishEyePTZEnabledType FishEyePTZEnabled { get; set; }

        /// <summary>
        /// プリセット番号 → プリセット位置
        /// </summary>
        public Dictionary<int, PresetInfo> FishEyePresetList { get; private set; }

        /// <summary>
        /// 複製(プリセット一覧も別のものにする)
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every property value, which leaves the copy holding the same
            // dictionary reference as the source.
            LogOnInfo copy = (LogOnInfo)MemberwiseClone();
            // Building a new dictionary from the source gives the copy its own key set, so adding
            // or removing presets on one instance leaves the other unchanged; the PresetInfo
            // entries themselves are the same objects.
            copy.FishEyePresetList = new Dictionary<int, PresetInfo>(FishEyePresetList);
            return copy;
        }

        /// <summary>
        /// カメラ情報をクリアする(UIDなし、結果NG)
        /// </summary>
        public void CameraDataClear()
        {
            Uid = string.Empty;
            // DualJpeg is the cleared delivery method, not Multicast, which is the enum's zero
            // value.
            Delivery = Delivery.DualJpeg;
            MulticastAddress = string.Empty;
            UdpPort = 0;
            Result = LogOnResult.NG;
            ImageCaptureMode = ImageCapture.None;
            MultiAutoSettingMode_Mpeg_1 = MultiAutoSetting.None;
            MultiAutoSettingMode_Mpeg_2 = MultiAutoSetting.None;
            MultiAutoSettingMode_H264_1 = MultiAutoSetting.None;
            MultiAutoSettingMode_H264_2 = MultiAutoSetting.None;
            MultiAutoSettingMode_H264_3 = MultiAutoSetting.None;
            MultiAutoSettingMode_H264_4 = MultiAutoSetting.None;
            MultiAutoSettingMode_H265_1 = MultiAutoSetting.None;
            MultiAutoSettingMode_H265_2 = MultiAutoSetting.None;
            MultiAutoSettingMode_H265_3 = MultiAutoSetting.None;
            MultiAutoSettingMode_H265_4 = MultiAutoSetting.None;
            RtspMode_mpeg_1 = 0;
            RtspMode_mpeg_2 = 0;
            RtspMode_h264_1 = 0;
            RtspMode_h264_2 = 0;
            RtspMode_h264_3 = 0;
            RtspMode_h264_4 = 0;
            RtspMode_h265_1 = 0;
            RtspMode_h265_2 = 0;
            RtspMode_h265_3 = 0;
            RtspMode_h265_4 = 0;
            // A new dictionary replaces the old one instead of emptying it, so anyone still
            // holding the previous dictionary, such as an earlier clone's source reference, keeps
            // its entries.
            FishEyePresetList = new Dictionary<int, PresetInfo>();
        }
    }
}
