/*
 * Holds what is known about a logon session to a multi-sensor camera: the authentication ID,
 * delivery method, multicast address and ports, and audio settings. It also keeps per-stream
 * auto-setting and RTSP modes for H.264 and H.265 streams 1 to 4, plus aspect ratio, resolution
 * and quad stitch. Each property is a plain get/set over one private field with no checks. The
 * constructor calls CameraDataClear, which resets every field, so a new instance and a cleared one
 * hold the same defaults. The width constants are strings while Resolution is an int, so comparing
 * them needs a conversion, and Clone gives a shallow copy.
 */
using Lorvolin.Bus.Asx.FW.Equipments;
using System;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{
    /// <summary>
    /// ログイン情報クラス
    /// </summary>
    public class LogOnInfo : ICloneable
    {

        #region Member
        private string _uid;
        private Delivery _delivery;
        /// <summary>
        /// Stored as text; nothing here parses or checks it as an IP address.
        /// </summary>
        private string _multicastAddress;
        /// <summary>
        /// Any int is accepted; no 0 to 65535 range check is made here or in UdpPort.
        /// </summary>
        private int _udpPort;
        /// <summary>
        /// Exposed through the Result property rather than a property named after the field.
        /// </summary>
        private LogOnResult _logOnResult;
        /// <summary>
        /// Audio port, bitrate, both intervals and the output port all start at 0 after clear.
        /// </summary>
        private int _audioUdpPort;
        private int _audioBitrate;
        private AudioMode _audioMode;
        private int _inInterval;
        private int _outInterval;
        private int _outPort;
        private ImageCapture _imageCaptureMode;
        /// <summary>
        /// One auto-setting field per codec and stream number, for H.264 and H.265 streams 1 to 4;
        /// all are None after clear.
        /// </summary>
        private MultiAutoSetting _multiAutoSettingMode_H264_1;
        private MultiAutoSetting _multiAutoSettingMode_H264_2;
        private MultiAutoSetting _multiAutoSettingMode_H264_3;
        private MultiAutoSetting _multiAutoSettingMode_H264_4;
        private MultiAutoSetting _multiAutoSettingMode_H265_1;
        private MultiAutoSetting _multiAutoSettingMode_H265_2;
        private MultiAutoSetting _multiAutoSettingMode_H265_3;
        private MultiAutoSetting _multiAutoSettingMode_H265_4;
        private AudioCodecType _audioCodec;
        /// <summary>
        /// One RTSP mode int per codec and stream, mirroring the auto-setting fields; all are 0
        /// after clear and no range is enforced.
        /// </summary>
        private int _rtspMode_h264_1;
        private int _rtspMode_h264_2;
        private int _rtspMode_h264_3;
        private int _rtspMode_h264_4;
        private int _rtspMode_h265_1;
        private int _rtspMode_h265_2;
        private int _rtspMode_h265_3;
        private int _rtspMode_h265_4;
        private RatioType _ratio;
        /// <summary>
        /// Set to -1 after clear rather than 0, so an unset resolution differs from the int
        /// default.
        /// </summary>
        private int _resolution;
        /// <summary>
        /// Normal after clear; changed only through QuadSticth or CameraDataClear.
        /// </summary>
        private QuadStitchType _quadSticth;

        /// <summary>
        /// MultiCast通信を行うプロダクトでマルチキャストアドレスを
        /// 本体設定から取得して表示する解像度
        /// </summary>
        public const string Qxga = "2048";

        /// <summary>
        /// MultiCast通信を行うプロダクトでマルチキャストアドレスを
        /// 本体設定から取得して表示する解像度
        /// </summary>
        public const string FourVga = "1280";

        /// <summary>
        /// MultiCast通信を行うプロダクトでマルチキャストアドレスを
        /// 本体設定から取得して表示する解像度
        /// </summary>
        public const string Svga = "800";

        /// <summary>
        /// MultiCast通信を行うプロダクトでマルチキャストアドレスを
        /// 本体設定から取得して表示する解像度
        /// </summary>
        public const string Vga = "640";

        /// <summary>
        /// MultiCast通信を行うプロダクトでマルチキャストアドレスを
        /// 本体設定から取得して表示する解像度
        /// </summary>
        public const string QVga = "320";

        /// <summary>
        /// MultiCast通信を行うプロダクトでマルチキャストアドレスを
        /// 本体設定から取得して表示する解像度
        /// </summary>
        public const string Fhd = "1920";

        /// <summary>
        /// 解像度 (幅160)
        /// </summary>
        public const string P160 = "160";

        /// <summary>
        /// 解像度 (幅400)
        /// </summary>
        public const string P400 = "400";

        /// <summary>
        /// 解像度 (幅1600)
        /// </summary>
        public const string Uxga = "1600";

        /// <summary>
        /// 解像度 (幅3840)
        /// </summary>
        public const string P3840 = "3840";

        /// <summary>
        /// 解像度 (幅2560)
        /// </summary>
        public const string P2560 = "2560";

        /// <summary>
        /// 解像度 (幅2688)
        /// </summary>
        public const string P2688 = "2688";

        /// <summary>
        /// 解像度 (幅3328)
        /// </summary>
        public const string P3328 = "3328";
        #endregion

        #region Property

        /// <summary>
        /// カメラの認証ＩＤ
        /// </summary>
        public string Uid
        {
            // Returns the last value set, which may be null if a caller assigns null; only
            // CameraDataClear guarantees an empty string.
            get { return this._uid; }
            set { this._uid = value; }
        }

        /// <summary>
        /// 転送方式
        /// </summary>
        public Delivery Delivery
        {
            get { return this._delivery; }
            set { this._delivery = value; }
        }

        /// <summary>
        /// マルチキャストアドレス
        /// </summary>
        public string MulticastAddress
        {
            get { return this._multicastAddress; }
            set { this._multicastAddress = value; }
        }

        /// <summary>
        /// UDPポート番号
        /// </summary>
        public int UdpPort
        {
            // The setter stores the value as given; ports and intervals in this class are not
            // range-checked.
            get { return this._udpPort; }
            set { this._udpPort = value; }
        }

        /// <summary>
        /// ログイン結果
        /// </summary>
        public LogOnResult Result
        {
            get { return this._logOnResult; }
            set { this._logOnResult = value; }
        }

        /// <summary>
        /// オーディオUDPポート番号
        /// </summary>
        public int AudioUdpPort
        {
            get { return this._audioUdpPort; }
            set { this._audioUdpPort = value; }
        }

        /// <summary>
        /// オーディオビットレート
        /// </summary>
        public int AudioBitrate
        {
            get { return this._audioBitrate; }
            set { this._audioBitrate = value; }
        }

        /// <summary>
        /// オーディオモード
        /// </summary>
        public AudioMode AudioMode
        {
            // Disable after clear; nothing here ties this to AudioUdpPort or AudioBitrate, so
            // callers keep those consistent themselves.
            get { return this._audioMode; }
            set { this._audioMode = value; }
        }


        /// <summary>
        /// 入力間隔
        /// </summary>
        public int InInterval
        {
            get { return this._inInterval; }
            set { this._inInterval = value; }
        }

        /// <summary>
        /// 出力間隔
        /// </summary>
        public int OutInterval
        {
            get { return this._outInterval; }
            set { this._outInterval = value; }
        }

        /// <summary>
        /// 出力ポート
        /// </summary>
        public int OutPort
        {
            get { return this._outPort; }
            set { this._outPort = value; }
        }

        /// <summary>
        ///  画質モード
        /// </summary>
        public ImageCapture ImageCaptureMode
        {
            // None after clear, as are AudioCodec and all eight auto-setting modes.
            get { return _imageCaptureMode; }
            set { _imageCaptureMode = value; }
        }

        /// <summary>
        ///  マルチオートセッティングモード (stream1 h.264、mpeg4、デアンタング有効時は除く)
        /// </summary>
        public MultiAutoSetting MultiAutoSettingMode_H264_1
        {
            // Each of the eight auto-setting properties reads and writes only its own field;
            // setting H.264 stream 1 leaves H.265 stream 1 unchanged.
            get { return this._multiAutoSettingMode_H264_1; }
            set { this._multiAutoSettingMode_H264_1 = value; }
        }

        /// <summary>
        ///  マルチオートセッティングモード (stream2 h.264,mpeg4_2、デアンタング有効時は除く)
        /// </summary>
        public MultiAutoSetting MultiAutoSettingMode_H264_2
        {
            get { return this._multiAutoSettingMode_H264_2; }
            set { this._multiAutoSettingMode_H264_2 = value; }
        }

        /// <summary>
        ///  マルチオートセッティングモード (stream3 h.264_2,mpeg4_3、デアンタング有効時のみ)
        /// </summary>
        public MultiAutoSetting MultiAutoSettingMode_H264_3
        {
            get { return this._multiAutoSettingMode_H264_3; }
            set { this._multiAutoSettingMode_H264_3 = value; }
        }

        /// <summary>
        ///  マルチオートセッティングモード (stream4 h.264_3,mpeg4_4、デアンタング有効時のみ)
        /// </summary>
        public MultiAutoSetting MultiAutoSettingMode_H264_4
        {
            get { return this._multiAutoSettingMode_H264_4; }
            set { this._multiAutoSettingMode_H264_4 = value; }
        }

        /// <summary>
        ///  マルチオートセッティングモード (stream1 h.265、デアンタング有効時は除く)
        /// </summary>
        public MultiAutoSetting MultiAutoSettingMode_H265_1
        {
            get { return this._multiAutoSettingMode_H265_1; }
            set { this._multiAutoSettingMode_H265_1 = value; }
        }

        /// <summary>
        ///  マルチオートセッティングモード (stream2 h.265,mpeg4_2、デアンタング有効時は除く)
        /// </summary>
        public MultiAutoSetting MultiAutoSettingMode_H265_2
        {
            get { return this._multiAutoSettingMode_H265_2; }
            set { this._multiAutoSettingMode_H265_2 = value; }
        }

        /// <summary>
        ///  マルチオートセッティングモード (stream3 h.265_2,mpeg4_3、デアンタング有効時のみ)
        /// </summary>
        public MultiAutoSetting MultiAutoSettingMode_H265_3
        {
            get { return this._multiAutoSettingMode_H265_3; }
            set { this._multiAutoSettingMode_H265_3 = value; }
        }

        /// <summary>
        ///  マルチオートセッティングモード (stream4 h.265_3,mpeg4_4、デアンタング有効時のみ)
        /// </summary>
        public MultiAutoSetting MultiAutoSettingMode_H265_4
        {
            get { return this._multiAutoSettingMode_H265_4; }
            set { this._multiAutoSettingMode_H265_4 = value; }
        }

        /// <summary>
        ///  音声の符号化方式
        /// </summary>
        public AudioCodecType AudioCodec
        {
            get { return _audioCodec; }
            set { _audioCodec = value; }
        }

        /// <summary>
        /// RTSPのモード設定 h264/stream1
        /// </summary>
        public int RtspMode_h264_1
        {
            // Like the other seven RTSP properties, this stores any int unchanged.
            get { return this._rtspMode_h264_1; }
            set { this._rtspMode_h264_1 = value; }
        }

        /// <summary>
        /// RTSPのモード設定 stream2
        /// </summary>
        public int RtspMode_h264_2
        {
            get { return this._rtspMode_h264_2; }
            set { this._rtspMode_h264_2 = value; }
        }

        /// <summary>
        /// RTSPのモード設定 stream3
        /// </summary>
        public int RtspMode_h264_3
        {
            get { return this._rtspMode_h264_3; }
            set { this._rtspMode_h264_3 = value; }
        }

        /// <summary>
        /// RTSPのモード設定 stream4
        /// </summary>
        public int RtspMode_h264_4
        {
            get { return this._rtspMode_h264_4; }
            set { this._rtspMode_h264_4 = value; }
        }

        /// <summary>
        /// RTSPのモード設定 h265/stream1
        /// </summary>
        public int RtspMode_h265_1
        {
            get { return this._rtspMode_h265_1; }
            set { this._rtspMode_h265_1 = value; }
        }

        /// <summary>
        /// RTSPのモード設定 stream2
        /// </summary>
        public int RtspMode_h265_2
        {
            get { return this._rtspMode_h265_2; }
            set { this._rtspMode_h265_2 = value; }
        }

        /// <summary>
        /// RTSPのモード設定 stream3
        /// </summary>
        public int RtspMode_h265_3
        {
            get { return this._rtspMode_h265_3; }
            set { this._rtspMode_h265_3 = value; }
        }

        /// <summary>
        /// RTSPのモード設定 stream4
        /// </summary>
        public int RtspMode_h265_4
        {
            get { return this._rtspMode_h265_4; }
            set { this._rtspMode_h265_4 = value; }
        }

        /// <summary>
        /// 画角比率
        /// </summary>
        public RatioType Ratio
        {
            // four_three after clear, and independent of Resolution.
            get { return _ratio; }
            set { _ratio = value; }
        }

        /// <summary>
        /// 解像度
        /// </summary>
        public int Resolution
        {
            // -1 after clear; the setter stores any int, including negative values.
            get { return _resolution; }
            set { _resolution = value; }
        }

        /// <summary>
        /// クワッドステッチ
        /// </summary>
        public QuadStitchType QuadSticth
        {
            get { return _quadSticth; }
            set { _quadSticth = value; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LogOnInfo()
        {
            // Defaults live only in CameraDataClear, so a field added to the class needs its
            // default there to be set by both construction and clearing.
            this.CameraDataClear();
        }

        /// <summary>
        /// MemberwiseClone copies every field as is: strings are shared but immutable, and any
        /// reference-type field would be shared between the original and the copy.
        /// </summary>
        public object Clone()
        {
            // Returns object, so callers cast the result back to LogOnInfo.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// カメラ情報クリア
        /// </summary>
        public void CameraDataClear()
        {
            // Public, so an existing instance can be reset and reused; it assigns all fields in
            // one pass with no locking.
            this._uid = string.Empty;
            // DualJpeg is the delivery method of a new or cleared instance until a caller sets
            // another.
            this._delivery = Delivery.DualJpeg;
            this._multicastAddress = string.Empty;
            this._udpPort = 0;
            // NG means a new or cleared instance reads as a failed logon until Result is set.
            this._logOnResult = LogOnResult.NG;

            //画像取込み方式
            this._imageCaptureMode = ImageCapture.None;

            //マルチオートセッティングモード
            this._multiAutoSettingMode_H264_1 = MultiAutoSetting.None;
            this._multiAutoSettingMode_H264_2 = MultiAutoSetting.None;
            this._multiAutoSettingMode_H264_3 = MultiAutoSetting.None;
            this._multiAutoSettingMode_H264_4 = MultiAutoSetting.None;
            this._multiAutoSettingMode_H265_1 = MultiAutoSetting.None;
            this._multiAutoSettingMode_H265_2 = MultiAutoSetting.None;
            this._multiAutoSettingMode_H265_3 = MultiAutoSetting.None;
            this._multiAutoSettingMode_H265_4 = MultiAutoSetting.None;

            //RTSPのモード設定
            this._rtspMode_h264_1 = 0;
            this._rtspMode_h264_2 = 0;
            this._rtspMode_h264_3 = 0;
            this._rtspMode_h264_4 = 0;
            this._rtspMode_h265_1 = 0;
            this._rtspMode_h265_2 = 0;
            this._rtspMode_h265_3 = 0;
            this._rtspMode_h265_4 = 0;


            this._ratio = RatioType.four_three;
            // -1 here, unlike the 0 used for the port and interval fields.
            this._resolution = -1;

            this._audioUdpPort = 0;
            this._audioBitrate = 0;
            // Disable goes with the zero audio ports, bitrate and intervals set in this block.
            this._audioMode = AudioMode.Disable;
            this._inInterval = 0;
            this._outInterval = 0;
            this._outPort = 0;
            // None for the codec, set alongside the disabled audio mode.
            this._audioCodec = AudioCodecType.None;

            // Normal is the default quad stitch and the last field reset here.
            this._quadSticth = QuadStitchType.Normal;

        }
    }
}
