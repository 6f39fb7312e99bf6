/*
 * Describes one camera entry from hdr_info CGI output. The long constructors turn the CGI's text
 * fields into typed values. Rate, compression and pan-tilt type go through CatalogInfoHelper, and
 * the catalog name comes from EquipmentManager.FindCatalogName with "other" as fallback. The
 * password becomes a SecureString, and port, audio and authentication values are parsed, with
 * fixed defaults. The short constructors fill placeholder values for entries that have only a
 * channel, a title or catalog names. Catalog names, user, password, version and the AI privacy
 * fields have setters; the other values cannot change after construction.
 */
using System;
using System.Net;
using System.Security;

using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
namespace Lorvolin.Bus.Asx.Logic.Equipments {

	/// <summary>
	/// hdr_infoCGI解析内容
	/// </summary>
	public class HdrInfoItem {

		private Int16 _channel;
		private Single _frameRate;
		private CompressType _compressType;
		private PanTiltType _panTiltType;

		private String _cameraTitle;
		private string _dispCatalogName;
		private String _catalogName;
		private String _ipAddress;
		private Int32 _port;
		private String _userId;
		private SecureString _password;
		private Int32 _audioBitrate;
		private Int32 _audioInterval;
        private string _version;

		/// <summary>
		/// -1 marks an item with no camera ID; only the constructor taking id replaces it.
		/// </summary>
		private Int32 _allocId = -1;

		/// <summary>
		/// Digest stays in effect unless the constructor that takes an authentication string
		/// replaces it; the other constructors leave it alone.
		/// </summary>
		private HttpConnection.AuthenticationType _authentication = HttpConnection.AuthenticationType.Digest;
		private Boolean _ssl;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="channel">チャンネル番号</param>
		/// <param name="liveRate">配信レート</param>
		/// <param name="liveComp">配信方式</param>
		/// <param name="camType">カメラ種別</param>
		/// <param name="camTitle">タイトル</param>
		/// <param name="camModel">機種名</param>
		/// <param name="camAddress">IPアドレス</param>
		/// <param name="camPort">ポート番号</param>
		/// <param name="camUserId">ユーザID</param>
		/// <param name="camPassword">パスワード</param>
        /// <param name="camAudioBitrate">音声ビットレート</param>
        /// <param name="camAudioInterval">音声再生間隔</param>
        /// <param name="realName">機種名 (式別名)</param>
		public HdrInfoItem(Int16 channel, String liveRate, String liveComp, String camType, String camTitle, String camModel, String camAddress, String camPort, String camUserId, String camPassword, String camAudioBitrate, String camAudioInterval, String authentication, String realName, Int16 aiPrivacyGuard, Int16 aiPrivacyGuardCh) {
			_channel = channel;
			_frameRate = CatalogInfoHelper.ToFrameRate(liveRate);
			_panTiltType = CatalogInfoHelper.ToPanTiltType(camType);
			// A null title throws. A title longer than 24 characters is cut to its first 24, so a
			// 30-character title keeps characters 0 to 23.
			if (camTitle == null) {
				throw new System.ArgumentNullException("camTitle");
			} else if (camTitle.Length > 24) {
				_cameraTitle = camTitle.Substring(0, 24);
			} else {
				_cameraTitle = camTitle;
			}

            // カタログ名を取得
            String sname = String.Empty;
            // 式別名が空ではない?
            if (string.IsNullOrEmpty(realName) == false)
            {
                //式別名に「＊」が含まれている or 機種名に文字列「_RecCapability」 +「Suffix」ファイル名(拡張子なし)を含む
                if (realName.Contains("*") || RecCapabilityInfoManager.Instance.IsRecCapabilityName(camModel))
                {
                    // This branch runs when the alternate model name is set and either contains
                    // "*" or the model counts as a rec-capability name. The suffix obtained for
                    // camModel is appended, and the result is used both for the catalog lookup and
                    // for display. camModel itself is kept as the base catalog name.
                    realName += RecCapabilityInfoManager.Instance.IsRecCapabilityNameSuffix(camModel);
                    sname = realName;
                    _dispCatalogName = realName;
                    _baseCatalogName = camModel;
                }
                else
                {
                    // Here, as in the branch below for an empty alternate name, the model name
                    // itself is looked up and displayed, and the base catalog name is empty.
                    sname = camModel;
                    _dispCatalogName = camModel;
                    _baseCatalogName = string.Empty;
                }
            }
            else
            {
                sname = camModel;
                _dispCatalogName = camModel;
                _baseCatalogName = string.Empty;
            }
            // The lookup name decides the internal catalog name. When no catalog matches, the item
            // is filed under "other", while DispCatalogName keeps the name actually shown.
            String catalogName = EquipmentManager.Instance.FindCatalogName(sname, false);
			if (catalogName != null) {
				_catalogName = catalogName;
			} else {
				_catalogName = "other";
			}	
			_compressType = CatalogInfoHelper.ToCompressType(liveComp);

			// A null or empty address, user or password leaves that field null rather than an
			// empty string, so readers must handle null.
			if (camAddress != null && camAddress.Length != 0) {
				_ipAddress = camAddress;
			}
			if (camUserId != null && camUserId.Length != 0) {
				_userId = camUserId;
			}
			if (camPassword != null && camPassword.Length != 0) {
				// The password is kept as the SecureString produced by
				// SecureStringConverter.Encode, not as plain text.
				_password =  SecureStringConverter.Encode(camPassword);
			}
            Int32 port;
            // A port that does not parse as an integer, including null, ends construction with an
            // ArgumentException that quotes the bad text.
            if (Int32.TryParse(camPort, out port)) {
                _port = port;
            } else {
                throw new System.ArgumentException("camPort不正:" + camPort);
            }
            port = 0;
            // The port variable is reused as scratch here. Unlike the port, unparsable audio
            // values fall back to 32 for bitrate and 40 for interval instead of throwing.
            if (Int32.TryParse(camAudioBitrate, out port))
            {
                _audioBitrate = port;
            }
            else
            {
                _audioBitrate = 32;
            }
            port = 0;
            if (Int32.TryParse(camAudioInterval, out port))
            {
                _audioInterval = port;
            }
            else
            {
                _audioInterval = 40;
            }
            Int32 authentWk;
            // Only the integers 0 and 1 are cast straight to AuthenticationType. Any other number,
            // such as "2", and any text that fails to parse, such as "" or null, selects Basic.
            if (Int32.TryParse(authentication, out authentWk))
            {
                // 0、1以外はBasic認証
                if (authentWk == 0 || authentWk == 1)
                {
                    _authentication = (HttpConnection.AuthenticationType)authentWk;
                }
                else
                {
                    _authentication = HttpConnection.AuthenticationType.Basic;
                }
            }
            else
            {
                // 想定外の値はBasicにする
                _authentication = HttpConnection.AuthenticationType.Basic;
            }

            // Stored as given; besides this constructor, only the property setters assign these
            // two values.
            _aiPrivacyGuard = aiPrivacyGuard;
            _aiPrivacyGuardCh = aiPrivacyGuardCh;
        }
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="channel">チャンネル番号</param>
		/// <param name="dispCatalogName">機種名</param>
		/// <param name="catalogName">カタログ名称</param>
        public HdrInfoItem(Int16 channel, String dispCatalogName, String catalogName) {
            _channel = channel;
            // With no title from the CGI, the channel number becomes the title, so channel 3 gives
            // "3". Rate, compression and pan-tilt are fixed by converting the constant strings
            // "0", "" and "1".
            _cameraTitle = channel.ToString();
            _frameRate = CatalogInfoHelper.ToFrameRate("0");
            _compressType = CatalogInfoHelper.ToCompressType("");
            _panTiltType = CatalogInfoHelper.ToPanTiltType("1");

            // Only the display name is checked for null. catalogName is stored unchecked, and
            // address, port, user and password stay unset.
            if (dispCatalogName != null)
            {
                _catalogName = catalogName;
                _dispCatalogName = dispCatalogName;
                _baseCatalogName = string.Empty;
            }
            else
            {
                throw new System.ArgumentNullException("camModel");
            }
        }

        /// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="channel">チャンネル番号</param>
		/// <param name="dispCatalogName">機種名</param>
		/// <param name="catalogName">カタログ名称</param>
        public HdrInfoItem(Int16 channel, String dispCatalogName, String baseCatalogName, String catalogName, String cameraName)
        {
            _channel = channel;
            // Same placeholders as the previous constructor, but the title and base catalog name
            // come from the caller.
            _cameraTitle = cameraName;
            _frameRate = CatalogInfoHelper.ToFrameRate("0");
            _compressType = CatalogInfoHelper.ToCompressType("");
            _panTiltType = CatalogInfoHelper.ToPanTiltType("1");

            if (dispCatalogName != null)
            {
                _catalogName = catalogName;
                _dispCatalogName = dispCatalogName;
                _baseCatalogName = baseCatalogName;
            }
            else
            {
                throw new System.ArgumentNullException("camModel");
            }
        }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="camTitle">機種名</param>
		/// <param name="channel">カメラ番号</param>
		public HdrInfoItem(String camTitle, Int16 channel) {
			_channel = channel;
			_frameRate = CatalogInfoHelper.ToFrameRate("0");
			_compressType = CatalogInfoHelper.ToCompressType("");
			// Pan-tilt comes from "2" here rather than "1". The title is never truncated: null
			// throws ArgumentNullException, and anything over 16 characters throws
			// ArgumentException.
			_panTiltType = CatalogInfoHelper.ToPanTiltType("2");
			// 仮登録時のカメラタイトル名は半角16字設定とする

			if (camTitle == null) {
				throw new System.ArgumentNullException("camTitle");
			} else if (camTitle.Length <= 16) {
				_cameraTitle = camTitle;
			} else {
				throw new System.ArgumentException("camTitle不正:" + camTitle);
			}
            
			_catalogName = "other";
			_dispCatalogName = "ohter";
            _baseCatalogName = string.Empty;
			_ipAddress = "0.0.0.0";
			_port = 80;		
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="channel">チャンネル番号</param>
		/// <param name="liveRate">配信レート</param>
		/// <param name="liveComp">配信方式</param>
		/// <param name="camType">カメラ種別</param>
		/// <param name="camTitle">タイトル</param>
		/// <param name="camModel">機種名</param>
		/// <param name="camAddress">IPアドレス</param>
		/// <param name="camPort">ポート番号</param>
		/// <param name="camUserId">ユーザID</param>
		/// <param name="camPassword">パスワード</param>
        /// <param name="camAudioBitrate">音声ビットレート</param>
        /// <param name="camAudioInterval">音声再生間隔</param>
        /// <param name="id">カメラID</param>
		public HdrInfoItem(Int16 channel, String liveRate, String liveComp, String camType, String camTitle, String camModel, String camAddress, String camPort, String camUserId, String camPassword, String camAudioBitrate, String camAudioInterval, Int32 id) {

			_channel = channel;
			_frameRate = CatalogInfoHelper.ToFrameRate(liveRate);
			_panTiltType = CatalogInfoHelper.ToPanTiltType(camType);
			// Titles up to 60 characters are kept whole here, instead of the 24 allowed by the
			// first constructor.
			if (camTitle == null) {
				throw new System.ArgumentNullException("camTitle");
			} else if (camTitle.Length > 60) {
				_cameraTitle = camTitle.Substring(0, 60);
			} else {
				_cameraTitle = camTitle;
			}

			// カタログ名を取得
			String catalogName = EquipmentManager.Instance.FindCatalogName(camModel, false);
			// The model name is looked up directly, without the alternate-name and suffix handling
			// of the first constructor. It is always the display name, and the base catalog name
			// is empty.
			_dispCatalogName = camModel;
            _baseCatalogName = string.Empty;
			if (catalogName != null) {
				_catalogName = catalogName;
			} else {
				_catalogName = "other";
			}	
			_compressType = CatalogInfoHelper.ToCompressType(liveComp);

			if (camAddress != null && camAddress.Length != 0) {
				_ipAddress = camAddress;
			}
			if (camUserId != null && camUserId.Length != 0) {
				_userId = camUserId;
			}
			if (camPassword != null && camPassword.Length != 0) {
				_password =  SecureStringConverter.Encode(camPassword);
			}

			Int32 port;
			if (Int32.TryParse(camPort, out port)) {
				_port = port;
			} else {
				throw new System.ArgumentException("camPort不正:" + camPort);
			}
            port = 0;
            if (Int32.TryParse(camAudioBitrate, out port))
            {
                _audioBitrate = port;
            }
            else
            {
                _audioBitrate = 32;
            }
            port = 0;
            if (Int32.TryParse(camAudioInterval, out port))
            {
                _audioInterval = port;
            }
            else
            {
                _audioInterval = 40;
            }
            // Authentication keeps its Digest default in this constructor.
            _allocId = id;
		}

        private Int32 _aiPrivacyGuard;
        private Int32 _aiPrivacyGuardCh;

        public Int32 AiPrivacyGuard
        {
            get
            {
                return _aiPrivacyGuard;
            }
            set
            {
                _aiPrivacyGuard = value;
            }
        }

        public Int32 AiPrivacyGuardCh
        {
            get
            {
                return _aiPrivacyGuardCh;
            }
            set
            {
                _aiPrivacyGuardCh = value;
            }
        }

        /// <summary>
        /// チャンネル番号
        /// </summary>
        public Int16 Channel {
			get { return _channel; }
		}
		/// <summary>
		/// 配信レート
		/// </summary>
		public Single FrameRate {
			get { return _frameRate; }
		}
		/// <summary>
		/// 配信圧縮方式
		/// </summary>
		public CompressType CompressType {
			get { return _compressType; }
		}
		/// <summary>
		/// 首振りタイプ
		/// </summary>
		public PanTiltType PanTiltType {
			get { return _panTiltType; }
		}

		/// <summary>
		/// カメラタイトル
		/// </summary>
		public String CameraTitle {
			get { return _cameraTitle; }
		}
		/// <summary>
		/// 機種名
		/// </summary>
		public String DispCatalogName {
			get { return _dispCatalogName; }
            // Display and catalog names can be replaced after construction, so they may differ
            // from the values the constructor derived.
            set { _dispCatalogName = value; }
		}
		/// <summary>
		/// カタログ名
		/// </summary>
		public String CatalogName {
			get { return _catalogName; }
            set { _catalogName = value; }
		}
		/// <summary>
		/// カメラのIPアドレス
		/// </summary>
		public String IPAddress {
			get { return _ipAddress; }
		}
		/// <summary>
		/// カメラのポート番号
		/// </summary>
		public Int32 Port {
			get { return _port; }
		}
		/// <summary>
		/// カメラのユーザ名
		/// </summary>
		public String UserId {
			get { return _userId; }
            set { _userId = value;}
		}
		/// <summary>
		/// カメラのパスワード
		/// </summary>
		public SecureString Password {
			get { return _password; }
            set { _password = value; }
		}
        /// <summary>
        /// 音声ビットレート
        /// </summary>
        public Int32 AudioBitrate {
            get { return _audioBitrate; }
        }
        /// <summary>
        /// 音声再生間隔
        /// </summary>
        public Int32 AudioInterval
        {
            get { return _audioInterval; }
        }

        public string Version
        {
            get { return _version; }

            set { _version = value; }
        }


		/// <summary>
		/// カメラID
		/// </summary>
		public Int32 AllocID {
			get { return _allocId; }
		}
		/// <summary>
		/// HTTP認証タイプ
		/// </summary>
		public HttpConnection.AuthenticationType Authentication {
			get { return _authentication; }
		}
		/// <summary>
		/// SSLの有無
		/// </summary>
		public Boolean Ssl {
			get { return _ssl; }
		}

		/// <summary>
		/// Starts empty, and every constructor assigns it. Only the rec-capability path of the
		/// first constructor, or a caller-supplied baseCatalogName, can make it non-empty.
		/// </summary>
		private String _baseCatalogName = "";

		/// <summary>
		/// 機種名 （代表機種名を指定する場合、使用）
		/// </summary>
		public String BaseCatalogName
		{
			get
			{
				return _baseCatalogName;
			}
		}


    }

}
