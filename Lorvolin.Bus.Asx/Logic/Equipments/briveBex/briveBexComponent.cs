/*
 * Represents one recorder. It loads connection details and per-camera settings from the database,
 * logs on to obtain a UID used by its components, starts status polling through its
 * StatusComponent and hands out command components by name. QueryCommand resolves a name through
 * the COMMANDS table to a class in the equipment's own namespace or in this one. It creates that
 * class once with this object as its only argument and caches it. _commands is also the lock for
 * that cache and for the lazy DisplayImage map, and logon and logoff lock on the instance so only
 * one UID is acquired at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// レコーダー(briveBex)機器クラス
    /// </summary>
    /// <remarks>
    /// 接続情報とUIDを持ち、ステータス取得(StatusComponent)を起動し、
    /// QueryCommandで名前に対応するコンポーネント(Live、ForcedStop、カメラ制御...)を返す。
    /// </remarks>
    public partial class briveBexComponent : IndependEquipment
    {
        /// <summary>
        /// ログ名
        /// </summary>
        public const string LOG_NAME = "briveBex";

        /// <summary>
        /// コマンド名 → コンポーネントのクラス名(briveBex名前空間)
        /// </summary>
        private static readonly Dictionary<string, string> COMMANDS = new Dictionary<string, string>
        {
            { "Live", "LiveComponent" },
            { "Play", "PlayComponent" },
            { "VmdSearch", "VmdSearchComponent" },
            { "Download", "DownloadComponent" },
            { "HttpDownload", "DownloadComponent" },
            { "Mp4Download", "Mp4DownloadComponent" },
            { "OperatingWindow", "OperatingWindow" },
            { "Print", "PrintComponent" },
            { "SdBackup", "SdBackupComponent" },
            { "ForcedStop", "ForcedStopComponent" },
            { "CameraActiveClearSight", "CameraActiveClearSightComponent" },
            { "CameraAutoBackFocus", "CameraAutoBackFocusComponent" },
            { "CameraAutoPan", "CameraAutoPanComponent" },
            { "CameraDirectCtrl", "CameraDirectCtrlComponent" },
            { "CameraEntry", "CameraPresetEntryComponent" },
            { "CameraGlassHeater", "CameraGlassHeaterComponent" },
            { "CameraIris", "CameraIrisComponent" },
            { "CameraPanTilt", "CameraPanTiltComponent" },
            { "CameraPrivacyMode", "CameraPrivacyModeComponent" },
            { "CameraRadarTransmit", "CameraRadarTransmitComponent" },
            { "CameraSet", "CameraPresetSetComponent" },
            { "CameraSuperDynamic", "CameraSuperDynamicComponent" },
            { "CameraWhiteLed", "CameraWhiteLedComponent" },
            { "CameraWiper", "CameraWiperComponent" },
            { "CameraZoom", "CameraZoomComponent" },
        };

        /// <summary>
        /// Holds command components by command name, each created on first request, and is also the
        /// lock object for GetCommand and DisplayImage.
        /// </summary>
        private readonly Dictionary<string, ICommand> _commands = new Dictionary<string, ICommand>();

        /// <summary>
        /// Created in the constructor with this equipment and kept for the object's lifetime.
        /// </summary>
        private readonly StatusComponent _status;

        /// <summary>
        /// Empty means not logged on; the Uid setter never stores null.
        /// </summary>
        private string _uid = string.Empty;

        /// <summary>
        /// Null until DisplayImage is first read.
        /// </summary>
        private Dictionary<int, int> _displayImage;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public briveBexComponent()
        {
            // Health starts as OK. The status component is created here, but polling begins only
            // when StartStatus is called.
            HealthCheckResult = HealthCheckStatus.OK;
            _status = new StatusComponent(this);
        }

        #region 接続情報

        /// <summary>
        /// 録画データ取得(FTP)のユーザー名
        /// </summary>
        public string FtpUserName { get; set; }

        /// <summary>
        /// レコーダーのUID(未ログオンは空)
        /// </summary>
        public string Uid
        {
            get { return _uid; }
            // Null becomes empty, which makes the next RecorderLogOn acquire a new UID.
            set { _uid = value ?? string.Empty; }
        }

        /// <summary>
        /// レコーダーのUID(数値、Uidと同じ値)
        /// </summary>
        public long UID
        {
            get
            {
                long uid;
                // A non-numeric or empty UID reads as 0.
                return long.TryParse(_uid, out uid) ? uid : 0;
            }
            // Zero or a negative value clears the UID, e.g. UID = 0 leaves Uid empty.
            set { _uid = value > 0 ? value.ToString() : string.Empty; }
        }

        /// <summary>
        /// 最大カメラ接続数(機種の情報"MaxCameraConnection")
        /// </summary>
        public int MaxCameraCount
        {
            get
            {
                int count;
                // Returns 0 when no equipment type is set or its value is not an integer.
                return EquipmentType != null && int.TryParse(EquipmentType.GetInfo("MaxCameraConnection"), out count) ? count : 0;
            }
        }

        /// <summary>
        /// 接続スキーム("http"/"https")
        /// </summary>
        public string SSLString
        {
            get { return SslFlag ? "https" : "http"; }
        }

        /// <summary>
        /// 操作画面(ブラウザ)を複数開いているか
        /// </summary>
        public bool MultiBrowser { get; set; }

        /// <summary>
        /// カメラID → 映像の取得先(1:レコーダー経由 2:カメラ直接、カメラ情報のGetTarget)。初回にDBから読む。
        /// </summary>
        public Dictionary<int, int> DisplayImage
        {
            get
            {
                // Locks the same object as GetCommand, so the first load runs once even with
                // concurrent readers.
                lock (_commands)
                {
                    if (_displayImage == null)
                    {
                        Collection<CameraModel> cameras = new Collection<CameraModel>();
                        // Read from the database only the first time; the map is never reloaded
                        // afterward, even when it is empty.
                        ASDBRemoteObjectWrapper.GetCameraList(EquipmentId, ref cameras);
                        Dictionary<int, int> displayImage = new Dictionary<int, int>();
                        foreach (CameraModel camera in cameras)
                        {
                            // A repeated camera ID keeps the last value.
                            displayImage[camera.CameraId] = camera.GetTarget;
                        }
                        // Assigned only after it is complete, so no reader sees a half-filled map.
                        _displayImage = displayImage;
                    }
                    return _displayImage;
                }
            }
        }

        /// <summary>
        /// ステータス取得
        /// </summary>
        public StatusComponent Status
        {
            get { return _status; }
        }

        #endregion

        #region ステータス

        public void StartStatus(LogOnResult result)
        {
            // 共有メモリなしの開始: ログオン済みのUIDを作業域(NONE)に置く(置かないとステータス取得が別のUIDで再ログオンする)
            SharedMemoryComponent.EquipmentIDProcPartSet(SharedMemoryName.NONE, EquipmentId, UID);
            _status.StartStatusCgi(result);
        }

        /// <summary>
        /// This shared-memory start passes noUseUID as false, so the logged-on UID is used.
        /// </summary>
        public void StartStatus(LogOnResult result, SharedMemoryName shareMemName, int areaNo, Mutex memMutex)
        {
            _status.StartStatusCgi(result, shareMemName, areaNo, memMutex, false);
        }

        public void StartStatus(LogOnResult result, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool noUseUID)
        {
            _status.StartStatusCgi(result, shareMemName, areaNo, memMutex, noUseUID);
        }

        /// <summary>
        /// ホスト名をIPアドレスに変換できるか(名前解決できなければfalse)
        /// </summary>
        public bool ConvertHostNameToIpAddress()
        {
            IPAddress address;
            // An IP literal counts as convertible without any DNS query.
            if (IPAddress.TryParse(HostName, out address))
            {
                return true;
            }
            try
            {
                // Otherwise a DNS lookup decides. It can block until the resolver answers, and any
                // failure returns false.
                return Dns.GetHostAddresses(HostName).Length > 0;
            }
            catch (Exception e)
            {
                APLog.Print(LOG_NAME, APLog.LogLevel.DEBUG, "briveBexComponent.ConvertHostNameToIpAddress() ★Exception ex=" + e.Message);
                return false;
            }
        }

        #endregion

        #region ログオン

        /// <summary>
        /// レコーダーにログオンする(UIDを取得する)。UIDを取得済みならそのまま使う(REPLAY)。
        /// </summary>
        /// <param name="condition">ログオン契機</param>
        /// <returns>ログオン結果</returns>
        public LogOnResult RecorderLogOn(LogOnCondition condition)
        {
            lock (this)
            {
                // An existing UID is reused without contacting the recorder, and REPLAY tells the
                // caller it was already logged on.
                if (!string.IsNullOrEmpty(_uid))
                {
                    return LogOnResult.REPLAY;
                }
                string uid = string.Empty;
                // Runs under the instance lock, so concurrent callers wait and then see the first
                // caller's UID instead of acquiring a second.
                LogOnResult result = RecorderLogOnCgiSender.Instance.AcquireRecorderUId(HostName, HttpPort, UserName, Password, ProxySetting, ProxyName, ProxyPort, SslFlag, ref uid);
                APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "briveBexComponent.RecorderLogOn() " + condition + " result=" + result);
                // Only OK stores the UID; any other result leaves Uid empty so the next call tries
                // again.
                if (result == LogOnResult.OK)
                {
                    Uid = uid;
                }
                return result;
            }
        }

        /// <summary>
        /// レコーダーからログオフする(UIDを開放する)
        /// </summary>
        /// <param name="networkErrorStatus">ログオフ時の障害状態</param>
        public void RecorderLogOff(NetworkErrorStatus networkErrorStatus)
        {
            lock (this)
            {
                APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "briveBexComponent.RecorderLogOff() " + networkErrorStatus);
                // Without a UID nothing is sent, so a second logoff sends nothing.
                if (!string.IsNullOrEmpty(_uid))
                {
                    RecorderLogOnCgiSender.Instance.ReleaseRecorderUId(HostName, HttpPort, ProxySetting, ProxyName, ProxyPort, SslFlag, _uid);
                    // Cleared only after the release call returns; if that call throws, the UID
                    // stays and later logons reuse it.
                    Uid = string.Empty;
                }
            }
        }

        /// <summary>
        /// レコーダーのUIDを開放せずにこの画面のログオンだけ終える(同じレコーダーを他の画面が使っている)
        /// </summary>
        public void RecorderLogOffNotReleaseUId(NetworkErrorStatus networkErrorStatus)
        {
            // Only logs; the UID stays, so the next RecorderLogOn returns REPLAY.
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "briveBexComponent.RecorderLogOffNotReleaseUId() " + networkErrorStatus + " uid kept");
        }

        #region フェールオーバー

        /// <summary>
        /// フェールオーバーの状態
        /// </summary>
        public FailOverStatus FailOverStatus { get; set; }

        /// <summary>
        /// フェールオーバー先NVRのインデックス
        /// </summary>
        public int FailOverNvrIndex { get; set; }

        /// <summary>
        /// フェールオーバーのNVR IPアドレス(5台)
        /// </summary>
        public string[] FailOverNvrList { get; } = { "", "", "", "", "" };

        /// <summary>
        /// フェールオーバー確認のHealthCheckの状態
        /// </summary>
        public HealthCheckStatus FailOverHealthCheckStatus { get; set; }

        /// <summary>
        /// フェールオーバー確認で得た証明書の有効期限までの日数
        /// </summary>
        public int? FailOverUntilCertificateExpirationDate { get; set; }

        #endregion

        /// <summary>
        /// 再生を止めたか(強制停止、ライブ開始で立て、再生開始で下ろす)
        /// </summary>
        public bool IsStopPlay { get; set; }

        /// <summary>
        /// バージョン文字列("1.29"、"V1.29"など)を数値にする。読めなければ0。
        /// </summary>
        public double ConvertVersion(string version)
        {
            double value;
            // All leading V or v characters are removed, e.g. "V1.29" gives 1.29.
            string text = (version ?? string.Empty).TrimStart('V', 'v');
            // Parsed with the invariant culture, so the decimal point is always '.'; null, empty
            // or text like "1.2.3" gives 0.
            return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        #endregion

        #region ネットワーク障害

        /// <summary>
        /// HTTP送信の例外の証明書エラー(HttpConnectionのerrcode 1,2,4,16)をログに残す
        /// </summary>
        public void Certificate_WebException_Error(WebException e)
        {
            // Exceptions without an errcode entry are ignored.
            if (e == null || !e.Data.Contains("errcode"))
            {
                return;
            }
            // The entry must hold a boxed int for this unboxing cast.
            switch ((int)e.Data["errcode"])
            {
                // Only the four certificate codes are logged. Other codes, such as the timeout and
                // HTTP error values of WebExceptionRemappingProvider.ErrCode, fall through.
                case (int)CgiSender.CustomSslPolicyErrors.CertificateErrors:
                    Certificate_Error(1);
                    break;
                case (int)CgiSender.CustomSslPolicyErrors.ExpiredDate:
                    Certificate_Error(2);
                    break;
                case (int)CgiSender.CustomSslPolicyErrors.NameMismatch:
                    Certificate_Error(3);
                    break;
                case (int)CgiSender.CustomSslPolicyErrors.ConnectionRefused:
                    Certificate_Error(4);
                    break;
            }
        }

        /// <summary>
        /// 証明書エラーをログに残す(1:証明書 2:期限切れ 3:名前不一致 4:HTTPS接続拒否、その他は何もしない)
        /// </summary>
        public void Certificate_Error(int error)
        {
            string message;
            switch (error)
            {
                case 1:
                    message = "NW_LOG_CERTIFICATE_ERR";
                    break;
                case 2:
                    message = "NW_LOG_CERTIFICATE_ERR_EXPIRED_DATE";
                    break;
                case 3:
                    message = "NW_LOG_CERTIFICATE_ERR_NAME_MISMATCH";
                    break;
                case 4:
                    message = "NW_LOG_HTTPS_CONNECTION_REFUSED";
                    break;
                default:
                    return;
            }
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "briveBexComponent.Certificate_Error() " + message);
            // Written both to the local log and to the database network error log for this
            // equipment.
            Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.AddNetworkErrorLog(message, EquipmentId, 0);
        }

        /// <summary>
        /// ネットワーク障害を通知する
        /// </summary>
        public void FireNetworkErrorEvent(NetworkErrorStatus networkErrorStatus, LogOnResult result)
        {
            // Camera 0 stands for the whole equipment, and the event is marked for resend.
            FireNetworkErrorEvent(networkErrorStatus, result, 0, true);
        }

        /// <summary>
        /// ネットワーク障害を通知する
        /// </summary>
        /// <param name="networkErrorStatus">状態</param>
        /// <param name="result">ログオン結果</param>
        /// <param name="cameraId">カメラID(機器全体は0)</param>
        /// <param name="repFlag">再送するか</param>
        public void FireNetworkErrorEvent(NetworkErrorStatus networkErrorStatus, LogOnResult result, int cameraId, bool repFlag)
        {
            // The message ID is built from the result's name, e.g. LogOnResult.OK gives
            // NW_LOG_RECORDER_OK.
            string messageId = "NW_LOG_RECORDER_" + result.ToString();
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "briveBexComponent.FireNetworkErrorEvent() " + networkErrorStatus + " " + messageId + " ip=" + HostName);
            // The event is stamped with the current time when it is fired.
            ErrorEventManager.Instance.FireNetworkErrorEvent(
                new NetworkErrorEventArgs(EquipmentId, cameraId, messageId, networkErrorStatus, AsDateTime.FromNow(), repFlag));
        }

        #endregion

        #region IEquipment メンバ

        /// <summary>
        /// 機器を読み込む: 接続先とカメラごとの設定をASDBの機器情報から取る
        /// </summary>
        public override void Load(int id, EquipmentType equipmentType, string version)
        {
            // The base load runs before the database read, so it has already happened even when
            // the method returns early.
            base.Load(id, equipmentType, version);
            EquipmentModel equipment = null;
            try
            {
                // A nonzero return or a missing model leaves the connection fields unset.
                if (ASDBRemoteObjectWrapper.GetEquipmentInfo(id, ref equipment) != 0 || equipment == null)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // ASDBの無い所で作られた機器は接続先なしのまま
                APLog.Print(LOG_NAME, APLog.LogLevel.Warning, "briveBexComponent.Load() id=" + id + " ex=" + ex.Message);
                return;
            }
            HostName = equipment.IPAddress;
            HttpPort = equipment.HttpPortNo;
            UserName = equipment.EquipmentLoginId;
            // The stored password is passed through SecureStringConverter.Encode before it is
            // kept.
            Password = SecureStringConverter.Encode(equipment.EquipmentLoginPass);
            Authentication = equipment.Authentication;
            // Entries are added or overwritten per camera ID; on a second Load, cameras no longer
            // in the list keep their old entries.
            foreach (CameraModel camera in equipment.CameraList.Values)
            {
                ImageFormat[camera.CameraId] = camera.CompressType;
                CameraCatalogName[camera.CameraId] = camera.CatalogName;
                // All three catalog-name maps start with the same catalog name.
                CameraDispCatalogName[camera.CameraId] = camera.CatalogName;
                CameraBaseCatalogName[camera.CameraId] = camera.CatalogName;
            }
        }

        public override void AfterLogOn(int allFrameRate)
        {
            // Stores the frame rate passed in after logon.
            AllFrameRate = allFrameRate;
        }

        public override IVideoActiveX NewVideoActiveX(int cameraId, string type, bool dewarpCheckResult)
        {
            // The equipment type creates the control for the given type name, and that control
            // must be a WebMediaActiveX or the cast throws.
            WebMediaActiveX activeX = (WebMediaActiveX)_equipmentType.NewControl(type);
            activeX.EquipmentId = EquipmentId;
            activeX.CameraId = cameraId;
            // The channel number comes from the same equipment/camera key lookup that
            // VmdSearchComponent uses to map channels back to camera IDs.
            activeX.ChannelNo = EquipmentManager.GetCameraKeyFromId(EquipmentId, cameraId).ChannelNo;
            return activeX;
        }

        /// <summary>
        /// No control events are attached or detached for this recorder.
        /// </summary>
        public override void DeleteActiveXEvent(IVideoActiveX activeX, int cameraId)
        {
        }

        public override void AddActiveXEvent(IVideoActiveX activeX, int cameraId)
        {
        }

        /// <summary>
        /// 名前に対応するコマンド(コンポーネント)を返す。初回に作成し、以降は同じものを返す。
        /// </summary>
        public override CommandInfo QueryCommand(string name, IQueryParameter queryParameter)
        {
            ICommand command = GetCommand(name);
            // An unknown name or a missing class gives a null command with NotImplemented status.
            return new CommandInfo(command, command == null ? CommandStatus.NotImplemented : CommandStatus.Ok);
        }

        public override string GetInfo(string name, object additionalInfo)
        {
            return EquipmentType == null ? null : EquipmentType.GetInfo(name);
        }

        public override bool IsQueryCommand(string name, IQueryParameter queryParameter)
        {
            // Checking creates and caches the component as a side effect.
            return GetCommand(name) != null;
        }

        #endregion

        private ICommand GetCommand(string name)
        {
            string className;
            // Names not in COMMANDS, including null, return null without taking the lock.
            if (name == null || !COMMANDS.TryGetValue(name, out className))
            {
                return null;
            }
            lock (_commands)
            {
                ICommand command;
                // The cache is keyed by command name, so Download and HttpDownload get separate
                // DownloadComponent instances.
                if (!_commands.TryGetValue(name, out command))
                {
                    // 派生クラス(機種別)の名前空間のコンポーネントを優先する
                    Type type = GetType().Assembly.GetType(GetType().Namespace + "." + className)
                        ?? typeof(briveBexComponent).Assembly.GetType(typeof(briveBexComponent).Namespace + "." + className);
                    // A class found in neither namespace is not cached, so each later request
                    // searches again.
                    if (type == null)
                    {
                        return null;
                    }
                    // The component's constructor must take one argument that accepts this
                    // equipment, as CameraDirectCtrlComponent and VmdSearchComponent do.
                    command = (ICommand)Activator.CreateInstance(type, new object[] { this });
                    // Created and stored inside the lock, so each name gets exactly one instance.
                    _commands[name] = command;
                }
                return command;
            }
        }
    }
}
