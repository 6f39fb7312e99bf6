/*
 * Collects what is known about one device from several info results: identity and version,
 * hardware kind, time zone and summer-time schedule, terminal-to-camera assignments, server,
 * microphone and failover data, and one camera entry per header item. The constructor maps the
 * equipment type's "Type" text to a hardware kind and rejects unknown kinds. It then builds camera
 * entries in header order, stops after 200, and takes each camera's time zone by channel from the
 * summer-time data. No setters exist, but the collections and arrays are returned as the stored
 * instances.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機材カタログ情報
    /// </summary>
    public class EquipmentCatalogInfo
    {
        private string _catalogName;
        private string _dispCatalogName;
        private string _version;
        private EquipmentHardwareType _equipmentType;
        private string _macAddress;
        private int _timeZone;
        private SummertimeType _summertimeType;
        /// <summary>
        /// The getter returns this array itself, not a copy, so a caller that writes into it
        /// changes what every other caller sees.
        /// </summary>
        private DateTime?[] _summertimeOnDateTimes;
        private DateTime?[] _summertimeOffDateTimes;
        /// <summary>
        /// Filled in header order by the constructor and exposed as this same instance through
        /// CameraCatalogInfoCollection.
        /// </summary>
        private Collection<CameraCatalogInfo> _cameraCatalogInfos = new Collection<CameraCatalogInfo>();
        /// <summary>
        /// Searched linearly by terminal number and must be non-null when
        /// GetTerminalRecordingCamera runs.
        /// </summary>
        private Collection<TerminalInfoItem> _terminalRecordingCameras;
        private ServerNodeInfoData _svrInfo;

        private NetworkMicInfoData _networkMicInfo;

        private FailOverInfoData _failOverInfo;

        /// <summary>
        /// Starts empty and is always overwritten by the constructor with the summer-time item's
        /// value.
        /// </summary>
        private string _timeZoneArea = "";

        private Collection<TerminalInfoItem> _terminalRecordingCamerasOver64;

        private bool _crop4stream;

        private string _baseCatalogName;

        private bool _isRecorderSecMode;
        private bool _security;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EquipmentCatalogInfo(GetInfoItem getInfoItem, HdrInfoData hdrInfo, SummerInfoItem summerInfoItem,
            Collection<TerminalInfoItem> terminalInfoItemCollection, Collection<TerminalInfoItem> terminalInfoItemCollectionOver64, ServerNodeInfoData svrInfo, NetworkMicInfoData networkMicInfo, FailOverInfoData failOverInfo)
        {
            // getInfoItem and hdrInfo are both read immediately, so both must be non-null.
            _catalogName = getInfoItem.CatalogName;
            _dispCatalogName = getInfoItem.DispCatalogName;
            _baseCatalogName = getInfoItem.BaseCatalogName;
            _version = getInfoItem.Version;
            _security = hdrInfo.Security;

            // The "Type" text is compared case-sensitively against seven names. Any other value,
            // null included, throws ArgumentException.
            EquipmentType type = EquipmentManager.Instance.GetEquipmentType(_catalogName, _version);
            string deviceType = type.GetInfo("Type");
            
            if ("Recorder".Equals(deviceType))
            {
                _equipmentType = EquipmentHardwareType.Recorder;
            }
            else if ("Encoder".Equals(deviceType))
            {
                _equipmentType = EquipmentHardwareType.Encoder;
            }
            else if ("Camera".Equals(deviceType))
            {
                _equipmentType = EquipmentHardwareType.Camera;
            }
            else if ("Decoder".Equals(deviceType))
            {
                _equipmentType = EquipmentHardwareType.Decoder;
            }
            else if ("FMServer".Equals(deviceType))
            {
                _equipmentType = EquipmentHardwareType.FMServer;
            }
            else if ("NetworkMic".Equals(deviceType))
            {
                _equipmentType = EquipmentHardwareType.NetworkMic;
            }
            else if ("POS".Equals(deviceType))
            {
                _equipmentType = EquipmentHardwareType.POS;
            }
            else
            {
                throw new ArgumentException("EquipmentType Error type=" + deviceType);
            }

            _macAddress = getInfoItem.MacAddress;
            _timeZone = summerInfoItem.TimeZone;
            _summertimeType = summerInfoItem.SummertimeType;
            _summertimeOnDateTimes = summerInfoItem.GetSummertimeOnDateTimes();
            _summertimeOffDateTimes = summerInfoItem.GetSummertimeOffDateTimes();
            _timeZoneArea = summerInfoItem.TimeZoneArea;
            // The terminal collections are kept by reference, so later changes by their owner are
            // seen by the lookups below.
            _terminalRecordingCameras = terminalInfoItemCollection;
            _terminalRecordingCamerasOver64 = terminalInfoItemCollectionOver64;
            _svrInfo = svrInfo;
            _networkMicInfo = networkMicInfo;
            _failOverInfo = failOverInfo;
            _crop4stream = getInfoItem.Crop4stream;
            // Cameras are added in the order of hdrInfo.Items. The break caps the list at 200, so
            // the 201st item onward is ignored.
            for (int i = 0; i < hdrInfo.Items.Count; i ++)
            {
                if (i >= 200) // 上限は200台
                {
                    break;
                }
                HdrInfoItem item = hdrInfo.Items[i];
                short channel = item.Channel;
                // Channels are 1-based here, so channel 1 reads index 0 of the per-camera time
                // zones. A channel of 0, or one past the end of the list, throws.
                int timeZone = summerInfoItem.GetCameraTimeZones()[channel -1];

                CameraCatalogInfo info;
                // A null or empty camera version is replaced by a fixed version string, so
                // CameraCatalogInfo's type lookup always gets a value. Otherwise the camera's own
                // version is used.
                if (string.IsNullOrEmpty(item.Version))
                {
                    info = new CameraCatalogInfo(item, "99.YY", timeZone, getInfoItem.AIPrivacyGuard); 
                }
                else
                {
                    info = new CameraCatalogInfo(item, item.Version, timeZone, getInfoItem.AIPrivacyGuard);
                }
                _cameraCatalogInfos.Add(info);
            }
            // Starts false, so a device without a matching extended function stays out of sec
            // mode.
            _isRecorderSecMode = false;

            // レコーダーのセキュ関連の機能の取得を追加
            if( getInfoItem != null )
            {
                // Turned on when any extended function name ends with the marker; a null function
                // list leaves it false.
                if(getInfoItem.ExtFunctions != null && getInfoItem.ExtFunctions.Where(item => item.EndsWith("FUNCTION_20201031-SEC")).Count() > 0 )
                {
                    // サポートしてる場合はTrueをセットする
                    _isRecorderSecMode = true;
                }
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
        /// 独自対応品番
        /// </summary>
        public string BaseCatalogName
        {
            get
            {
                return _baseCatalogName;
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
        /// 機器種別
        /// </summary>
        public EquipmentHardwareType EquipmentType
        {
            get
            {
                return _equipmentType;
            }
        }

        /// <summary>
        /// MACアドレス
        /// </summary>
        public string MacAddress
        {
            get
            {
                return _macAddress;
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

        /// <summary>サマータイム型</summary>
        public SummertimeType SummertimeType
        {
            get { return _summertimeType; }
        }

        /// <summary>
        /// サマータイム入り日時情報を取得する
        /// </summary>
        /// <returns>サマータイム入り日時情報</returns>
        public DateTime?[] GetSummertimeOnDateTimes()
        {
            return _summertimeOnDateTimes;
        }

        /// <summary>
        /// サマータイム切り日時情報を取得する
        /// </summary>
        /// <returns>サマータイム切り日時情報</returns>
        public DateTime?[] GetSummertimeOffDateTimes()
        {
            return _summertimeOffDateTimes;
        }

        /// <summary>
        /// 録画カメラを取得する
        /// </summary>
        /// <param name="terminalNumber">端子番号</param>
        /// <returns>録画カメラ</returns>
        public long? GetTerminalRecordingCamera(int terminalNumber)
        {
            // Returns the channel of the first item whose Terminal matches, or null when none
            // does. For example, terminal 5 with no entry gives null rather than 0.
            foreach (TerminalInfoItem item in _terminalRecordingCameras)
            {
                if (terminalNumber == item.Terminal)
                {
                    return (long?)item.Channel;
                }
            }
            return null;
        }

        /// <summary>
        /// 録画カメラを取得する
        /// </summary>
        /// <param name="terminalNumber">端子番号</param>
        /// <returns>録画カメラ</returns>
        public long? GetTerminalRecordingCameraOver64(int terminalNumber)
        {
            // The same lookup over the second collection. The two are searched independently, so a
            // terminal present in both gives each method its own answer.
            foreach (TerminalInfoItem item in _terminalRecordingCamerasOver64)
            {
                if (terminalNumber == item.Terminal)
                {
                    return (long?)item.Channel;
                }
            }
            return null;
        }

        /// <summary>
        /// カメラカタログ情報一覧
        /// </summary>
        /// <remarks>
        /// 取得した順（CHの昇順）に保持される
        /// </remarks>
        public Collection<CameraCatalogInfo> CameraCatalogInfoCollection
        {
            get
            {
                return _cameraCatalogInfos;
            }
        }
        /// <summary>
        /// サーバ情報
        /// </summary>
        public ServerNodeInfoData SvrInfo
        {
            get { return _svrInfo; }
        }
        /// <summary>
        /// ネットワークマイクDB設定情報
        /// </summary>
        public NetworkMicInfoData NetworkMicInfo
        {
            get { return _networkMicInfo; }
        }

        /// <summary>
        /// フェールオーバ情報
        /// </summary>
        public FailOverInfoData FailOverInfo
        {
            get { return _failOverInfo; }
        }

        /// <summary>
        /// タイムゾーン地域
        /// </summary>
        public string TimeZoneArea
        {
            get { return _timeZoneArea; }
        }

        /// <summary>
        /// ４ストリーム、切り出し有りかどうか
        /// </summary>
        public bool Crop4Stream
        {
            get { return _crop4stream; }
        }
        /// <summary>
        /// レコーダーがセキュモードをサポートしているかどうかを取得する
        /// </summary>
        public bool IsRecorderSecMode
        {
            get { return _isRecorderSecMode; }
        }

        /// <summary>
        /// レコーダーがデータセキュリティかどうかを取得する
        /// </summary>
        public bool Security
        {
            get { return _security; }
        }
    }
}
