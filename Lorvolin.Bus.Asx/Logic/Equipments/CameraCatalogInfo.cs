/*
 * Builds the per-channel description of a camera or encoder input from a header item, a version, a
 * time zone and a device-wide privacy-guard value. The constructor looks up the equipment type by
 * catalog name and version to decide how the encoder channel is found. Depending on that type, the
 * channel is reused from the header CH, fixed at 1, or parsed from the number that follows the
 * last "-" or "_Enc" in the display catalog name. That derived channel sets the pan-tilt type for
 * fisheye cameras. An "IND_" in the catalog name decides where the privacy-guard values come from.
 */
using System;
using System.Security;

using Lorvolin.Bus.Asx.FW.Equipments;
using static Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラカタログ情報
    /// </summary>
    public class CameraCatalogInfo
    {
        /// <summary>
        /// The header CH as reported. _encoderChannel is kept separately because it may be derived
        /// differently for each catalog type.
        /// </summary>
        private short _channel;
        private string _catalogName;
        private string _dispCatalogName;
        /// <summary>
        /// Stays 0 for catalog types that none of the constructor's branches handle. It is also 0
        /// when a fisheye, multisensor or radar display name has no number after its last "-".
        /// </summary>
        private short _encoderChannel;
        private string _version;
        private string _cameraTitle;
        private string _userId;
        private SecureString _password;
        private string _ipAddress;
        private int _port;
        private PanTiltType _panTiltType;
        private int _timeZone;
        private float _frameRate;
        private CompressType _compressType;
        private int _audioBitrate;
        private int _audioInterval;
        /// <summary>
        /// The four resolution fields are not set by the constructor. They remain 0 until a caller
        /// assigns them through their setters, and they are the only settable state in this class.
        /// </summary>
        private int _resolutionValue;
        private int _h264ResolutionValue;
        private int _resolutionValue2;
        private int _h264ResolutionValue2;
        private int _allocId;
        private AuthenticationType _authentication;
        private string _baseCatalogName;
        /// <summary>
        /// Takes either the device-wide value or the header item's value, chosen by the "IND_" test
        /// at the end of the constructor.
        /// </summary>
        private int _aiPrivacyGuard;
        private int _aiPrivacyGuardCh;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraCatalogInfo(HdrInfoItem hdrInfoItem, string version, int timeZone, int aiPrivacyGuard)
        {
            // Checked up front because every field below is read from hdrInfoItem.
            if (hdrInfoItem == null)
            {
                throw new ArgumentNullException("hdrInfoItem");
            }
            // The name and version fields are assigned before the equipment type lookup and before
            // GetEncoderChannel, both of which read them.
            _channel = hdrInfoItem.Channel;
            _catalogName = hdrInfoItem.CatalogName;
            _dispCatalogName = hdrInfoItem.DispCatalogName;
            _version = version;
            _allocId = hdrInfoItem.AllocID;

            // The lookup uses the version passed in, not one taken from hdrInfoItem. Its "Type"
            // info decides whether the encoder rules below apply.
            EquipmentType type = EquipmentManager.Instance.GetEquipmentType(_catalogName, _version);
            string deviceType = type.GetInfo("Type");
            if ("Encoder".Equals(deviceType))
            {
                string independence = type.GetInfo("IndependenceType");
                // Comparison is ordinal and case-sensitive, so only the exact text "True" counts
                // as independent; "true" takes the non-independent path.
                if ("True".Equals(independence))
                {
                    _encoderChannel = hdrInfoItem.Channel;
                }
                else
                {
                    // These two catalog names take encoder channel 1 whatever their display name
                    // is.
                    if (_catalogName == "GXE100"|| _catalogName == "IND_GXE100")
                    {
                        _encoderChannel = 1;
                    }
                    else
                    {
                        bool hit = false;
                        // "-" is tried first and "_Enc" second. For "AB-CD_Enc2", the text after
                        // "-" is "CD_Enc2", which does not parse, so the "_Enc" attempt gives 2.
                        // For "AB-3", the first attempt gives 3.
                        hit = GetEncoderChannel(_dispCatalogName, "-", out _encoderChannel);
                        if (!hit)
                        {
                            hit = GetEncoderChannel(_dispCatalogName, "_Enc", out _encoderChannel);
                        }
                        if (!hit)
                        {
                            // When neither separator is followed by a number, construction fails
                            // with ArgumentException, and the message includes the display catalog
                            // name.
                            throw new System.ArgumentException("Encoderの表示品番からCHが特定できない:" + _dispCatalogName);
                        }
                    }
                }
            }
            // 独立センサー型カメラの場合は、CHをエンコーダーCHとして使う
            else if (_catalogName == "IND_FISHEYE_CAMERA" || _catalogName == "IND_CAMERA_4K2K" ||
                     _catalogName == "IND_MULTISENSOR_CAMERA" || _catalogName == "IND_RADAR")
            { 
                _encoderChannel = hdrInfoItem.Channel;
            }
            // 魚眼カメラ・マルチセンサーカメラ・RADARの場合は、表示品番のセンサー番号を_encoderChannelとして使う。
            else if (_catalogName == "FISHEYE_CAMERA" || _catalogName == "MULTISENSOR_CAMERA" || _catalogName == "RADAR")
            {
                // Unlike the encoder path, the return value is ignored here. When no number
                // follows the last "-", the channel stays 0 and no exception is raised.
                GetEncoderChannel(_dispCatalogName, "-", out _encoderChannel);
            }

            // センサー番号付きの魚眼カメラは魚眼上付きとして扱う
            if (_catalogName == "FISHEYE_CAMERA" && _encoderChannel != 0)
            {
                // A fisheye whose display name gave a non-zero sensor number is forced to
                // FishEye2. One that gave 0 keeps the header item's pan-tilt type.
                _panTiltType = Equipments.PanTiltType.FishEye2; //魚眼上付き
            }
            else
            {
                _panTiltType = hdrInfoItem.PanTiltType;
            }

            // The remaining connection, stream and audio settings are copied unchanged from the
            // header item; the time zone comes from the caller instead.
            _cameraTitle = hdrInfoItem.CameraTitle;
            _userId = hdrInfoItem.UserId;
            _password = hdrInfoItem.Password;
            _ipAddress = hdrInfoItem.IPAddress;
            _port = hdrInfoItem.Port;
            _timeZone = timeZone;
            _frameRate = hdrInfoItem.FrameRate;
            _compressType = hdrInfoItem.CompressType;
            _audioBitrate = hdrInfoItem.AudioBitrate;
            _audioInterval = hdrInfoItem.AudioInterval;
            _authentication = hdrInfoItem.Authentication;
            _baseCatalogName = hdrInfoItem.BaseCatalogName;
            // 独立カメラの場合は機器の設定値を使う
            if (_catalogName.Contains("IND_"))
            {
                // Contains, not StartsWith, is used, so "IND_" anywhere in the catalog name
                // selects the device-wide value and a zero channel.
                _aiPrivacyGuard = aiPrivacyGuard;
                _aiPrivacyGuardCh = 0;  // 独立カメラにはCHは存在しない
            }
            else
            {
                _aiPrivacyGuard = hdrInfoItem.AiPrivacyGuard;
                _aiPrivacyGuardCh = hdrInfoItem.AiPrivacyGuardCh;
            }
        }

        /// <summary>
        /// エンコーダーCHを取得する
        /// </summary>
        /// <param name="name">検索対象文字列</param>
        /// <param name="key">検索キー</param>
        /// <param name="encoderChannel">検索キーの後に出現する数値CH</param>
        /// <returns>検索に成功した場合はTrueを、そうでない場合はFalseを返す。</returns>
        private bool GetEncoderChannel(string name, string key, out short encoderChannel)
        {
            // Returns true only when a parsable short follows the last occurrence of key. On every
            // other path encoderChannel is 0. name must be non-null because LastIndexOf is called
            // on it directly.
            bool setFlag = false;
            encoderChannel = 0;

            // LastIndexOf picks the final separator. For "A-B-12", the text after the last "-" is
            // "12", which gives 12.
            int index = name.LastIndexOf(key);
            if (0 <= index)
            {
                // Moves past the separator. The length check stops at once when the name ends with
                // the key, as in "X-", because nothing is left to parse.
                index += key.Length;
                short localEncoderChannel;
                // Values outside the short range, such as "40000", fail to parse and count as no
                // match. A match sets both the out value and the success flag.
                if (index < name.Length && short.TryParse(name.Substring(index), out localEncoderChannel))
                {
                    encoderChannel = localEncoderChannel;
                    setFlag = true;
                }
            }
            return setFlag;
        }
        /// <summary>
        /// CH
        /// </summary>
        public short Channel
        {
            get
            {
                return _channel;
            }
        }

        /// <summary>
        /// カタログ品番
        /// </summary>
        public string CatalogName
        {
            get
            {
                return _catalogName;
            }
        }

        /// <summary>
        /// 表示カタログ品番
        /// </summary>
        public string DispCatalogName
        {
            get
            {
                return _dispCatalogName;
            }
        }
        /// <summary>
        /// エンコーダーCH
        /// </summary>
        public short EncoderChannel
        {
            get
            {
                return _encoderChannel;
            }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// カメラタイトル
        /// </summary>
        public string CameraTitle
        {
            get
            {
                return _cameraTitle;
            }
        }

        /// <summary>
        /// ユーザID
        /// </summary>
        public string UserId
        {
            get
            {
                return _userId;
            }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public SecureString Password
        {
            get
            {
                return _password;
            }
        }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IPAddress
        {
            get
            {
                return _ipAddress;
            }
        }

        /// <summary>
        /// ポート
        /// </summary>
        public int Port
        {
            get
            {
                return _port;
            }
        }

        /// <summary>
        /// パンチルト
        /// </summary>
        public PanTiltType PanTiltType
        {
            get
            {
                return _panTiltType;
            }
        }

        /// <summary>
        /// タイムゾーン相対差
        /// </summary>
        public int TimeZone
        {
            get
            {
                return _timeZone;
            }
        }

        /// <summary>
        /// フレームレート
        /// </summary>
        public float FrameRate
        {
            get
            {
                return _frameRate;
            }
        }

        /// <summary>
        /// 圧縮形式
        /// </summary>
        public CompressType CompressType
        {
            get
            {
                return _compressType;
            }
        }

        /// <summary>
        /// 音声レート
        /// </summary>
        public int AudioBitrate
        {
            get
            {
                return _audioBitrate;
            }
        }

        /// <summary>
        /// 音声サンプル間隔
        /// </summary>
        public int AudioInterval
        {
            get
            {
                return _audioInterval;
            }
        }

        /// <summary>
        /// 解像度
        /// </summary>
        /// <remarks>
        /// 圧縮形式 = JPEG時に有効な値
        /// </remarks>
        public int ResolutionValue
        {
            get
            {
                return _resolutionValue;
            }
            set
            {
                _resolutionValue = value;
            }
        }

        /// <summary>
        /// H.264解像度
        /// </summary>
        /// <remarks>
        /// 圧縮形式 = MPEG4時に有効な値
        /// </remarks>
        public int H264ResolutionValue
        {
            get
            {
                return _h264ResolutionValue;
            }
            set
            {
                _h264ResolutionValue = value;
            }
        }

        /// <summary>
        /// ２系統目のJPEG解像度
        /// </summary>
        /// <remarks>
        /// 圧縮形式 = JPEG時に有効な値
        /// </remarks>
        public int ResolutionValue2
        {
            get
            {
                return _resolutionValue2;
            }
            set
            {
                _resolutionValue2 = value;
            }
        }

        /// <summary>
        /// ２系統目のH.264解像度
        /// </summary>
        /// <remarks>
        /// 圧縮形式 = MPEG4時に有効な値
        /// </remarks>
        public int H264ResolutionValue2
        {
            get
            {
                return _h264ResolutionValue2;
            }
            set
            {
                _h264ResolutionValue2 = value;
            }
        }

        /// <summary>
        /// 接続リソースの一意のコード
        /// NetworkMic通話を使用した片方向通信の相手カメラを接続するためのコードです。
        /// </summary>
        public int AllocID
        {
            get
            {
                return _allocId;
            }
        }

        /// <summary>
        /// 認証方法
        /// </summary>
        public AuthenticationType Authentication
        {
            get
            {
                return _authentication;
            }
        }

        /// <summary>
        /// 製品判定時の参照カタログ品番
        /// </summary>
        public string BaseCatalogName
        {
            get
            {
                return _baseCatalogName;
            }
        }

        /// <summary>
        /// AI プライバシーガード 対応設定値
        /// </summary>
        public int AIPrivacyGuard
        {
            get
            {
                return _aiPrivacyGuard;
            }
        }

        /// <summary>
        /// AI プライバシーガード CH
        /// </summary>
        public int AIPrivacyGuardCh
        {
            get
            {
                return _aiPrivacyGuardCh;
            }
        }
    }
}
