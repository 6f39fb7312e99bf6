/*
 * Models a multi-sensor camera as one equipment. Load reads connection settings from the database,
 * from the equipment record for a standalone unit or from one camera record for a unit under a
 * recorder, and registers channels through SetCamera and AddChannel into EncoderChDictionary. Each
 * channel carries its own LogOnInfo and an AudioStatusComponent that polls the camera using this
 * object's connection fields and HealthCheckResult. LogOn keeps reusing a channel's UID until
 * StartLogOnRetry clears it. Command names map to class names in this namespace, and the instances
 * are created by reflection on first request and cached per name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Security;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{
    /// <summary>
    /// マルチセンサーカメラ機器クラス
    /// </summary>
    /// <remarks>
    /// 接続情報とセンサー(チャンネル)毎の情報(EncoderChDictionary)を持ち、チャンネル毎のログオン(UID取得)、
    /// 音声状態取得を行う。QueryCommandで名前に対応するコンポーネント(Live、カメラ制御)を返す。
    /// </remarks>
    public class MultiSensorCameraComponent : IEquipment
    {
        /// <summary>
        /// ログ名
        /// </summary>
        public const string LOG_NAME = "MultiSensorCamera";

        /// <summary>
        /// コマンド名 → コンポーネントのクラス名(MultiSensorCamera名前空間)
        /// </summary>
        private static readonly Dictionary<string, string> COMMANDS = new Dictionary<string, string>
        {
            { "Live", "LiveComponent" },
            { "CameraIris", "CameraIrisComponent" },
            { "CameraPanTilt", "CameraPanTiltComponent" },
            { "SDStatus", "SDStatusInfo" },
        };

        /// <summary>
        /// Command instances by command name, created by GetCommand on first request and reused
        /// afterwards; access is guarded by locking this dictionary.
        /// </summary>
        private readonly Dictionary<string, ICommand> _commands = new Dictionary<string, ICommand>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MultiSensorCameraComponent()
        {
            // Starts as OK so LogOn and audio polling are allowed before any health check; the
            // proxy names start empty rather than null.
            HealthCheckResult = HealthCheckStatus.OK;
            EncoderChDictionary = new Dictionary<int, MultiSensorCameraChInfo>();
            LogOnInfo = new LogOnInfo();
            ConvertedProxyName = string.Empty;
            ProxyName = string.Empty;
        }

        #region 接続情報

        public int EquipmentId { get; set; }

        public EquipmentType EquipmentType { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// Written by SetCamera from each camera record and then, for a standalone unit, by
        /// ReadDbInfo from the equipment record; LogOn and the audio poller connect to this name.
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// 名前解決後の接続先(既定はHostName)
        /// </summary>
        public string ConvertedHostName { get; set; }

        public int HttpPort { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Filled from the stored login password through SecureStringConverter.Encode when loading.
        /// </summary>
        public SecureString Password { get; set; }

        public bool ProxySetting { get; set; }

        public string ProxyName { get; set; }

        public string ConvertedProxyName { get; set; }

        public int ProxyPort { get; set; }

        public bool SslFlag { get; set; }

        public HttpConnection.AuthenticationType Authentication { get; set; }

        /// <summary>
        /// Stop blocks LogOn, InternetModeSet, StartLogOnRetry and the use of registered auto-start
        /// logons; NG only pauses audio polling.
        /// </summary>
        public HealthCheckStatus HealthCheckResult { get; set; }

        /// <summary>
        /// 接続スキーム("http"/"https")
        /// </summary>
        public string SSLString
        {
            get { return SslFlag ? "https" : "http"; }
        }

        #endregion

        #region カメラ情報

        /// <summary>
        /// チャンネル番号 → チャンネル情報
        /// </summary>
        public Dictionary<int, MultiSensorCameraChInfo> EncoderChDictionary { get; private set; }

        /// <summary>
        /// 直近のログオン結果
        /// </summary>
        public LogOnInfo LogOnInfo { get; set; }

        public string DispCatalogName { get; set; }

        /// <summary>
        /// Set from an int through a byte cast in SetCamera, so only the low 8 bits of the stored
        /// value survive; for example 259 becomes 3.
        /// </summary>
        public CompressType ImageFormat { get; set; }

        public ResolutionType JpegResolution { get; set; }

        public int StreamType { get; set; }

        public int FourStreamMode { get; set; }

        public bool InternetModeSetting { get; set; }

        public bool Cipher { get; set; }

        public string CipherKey { get; set; }

        public ZentelixType Zentelix { get; set; }

        public bool AudioSetting { get; set; }

        public int AudioFunction { get; set; }

        public int ElZoomNoPermissionCheck { get; set; }

        /// <summary>
        /// 受信フレームレート(全体)
        /// </summary>
        public int AllFrameRate { get; set; }

        public int SDStreamStatus1 { get; set; }

        public int SDStreamStatus2 { get; set; }

        #endregion

        /// <summary>
        /// チャンネルを登録する(ログオン情報、音声状態取得を付ける)
        /// </summary>
        public MultiSensorCameraChInfo AddChannel(int channelId, int imageFormat, float frameRate, int cameraId, int resolutionType, int streamType)
        {
            MultiSensorCameraChInfo chInfo = new MultiSensorCameraChInfo(channelId, imageFormat, frameRate, cameraId, resolutionType, streamType);
            // Indexer assignment, so registering the same channel id again replaces the earlier
            // entry.
            EncoderChDictionary[channelId] = chInfo;
            // The poller is created here but not started; StartAudioStatus starts it.
            chInfo.AudioStatus = new AudioStatusComponent(this, channelId);
            return chInfo;
        }

        #region ログオン

        /// <summary>
        /// チャンネルのカメラにログオンする(UIDが無ければgetuidを送る)
        /// </summary>
        public void LogOn(MultiSensorCameraChInfo encoderChInfo)
        {
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "MultiSensorCameraComponent.LogOn() Start ip=" + HostName);
            // Checks run in order: a stopped health check fails without contacting the camera, an
            // existing UID counts as success without a request, and only then is a new logon sent.
            if (HealthCheckResult == HealthCheckStatus.Stop)
            {
                encoderChInfo.LogOnInfo.Result = LogOnResult.NG;
            }
            else if (!string.IsNullOrEmpty(encoderChInfo.LogOnInfo.Uid))
            {
                encoderChInfo.LogOnInfo.Result = LogOnResult.Ok;
            }
            else if (ConvertHostNameToIpAddress())
            {
                // Reached only when HostName resolves; the request still uses HostName, with the
                // channel's format, resolution, stream type and number and the component's proxy,
                // audio, SSL, authentication and FourStreamMode settings, without retry.
                encoderChInfo.LogOnInfo = LogOnCgiSender.SendCgi(LogOnCgiSender.RetryState.NotRetry, HostName, HttpPort, UserName, Password,
                    (CompressType)(byte)encoderChInfo.ImageFormat, (ResolutionType)(byte)encoderChInfo.JpegResolution, (Lorvolin.Bus.Asx.Logic.Equipments.StreamType)encoderChInfo.StreamType,
                    encoderChInfo.ChNumber, ProxyName, ProxyPort, ProxySetting, AudioSetting, SslFlag, Authentication, FourStreamMode);
            }
            else
            {
                // A name that cannot be resolved is reported as Timeout.
                encoderChInfo.LogOnInfo.Result = LogOnResult.Timeout;
            }
            // The component-level LogOnInfo always reflects the channel logged on most recently.
            LogOnInfo = encoderChInfo.LogOnInfo;
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "MultiSensorCameraComponent.LogOn() End result=" + encoderChInfo.LogOnInfo.Result);
        }

        /// <summary>
        /// マルチキャスト自動起動時のログオン: 自動起動で登録されたログオン情報があればカメラへログオンせずにそれを使い、
        /// なければログオンし、マルチキャスト配信のログオン成功を登録する
        /// </summary>
        public void LogOnAutoStart(MultiSensorCameraChInfo encoderChInfo)
        {
            // Looks up a logon registered by an earlier auto-start, keyed by equipment id, stream
            // type and camera id as strings.
            object info = MultiAutoLogOnInfoManager.Instance.GetValue(EquipmentId.ToString(), encoderChInfo.StreamType.ToString(), encoderChInfo.CameraId.ToString());
            if (info != null && HealthCheckResult != HealthCheckStatus.Stop)
            {
                // Takes a clone of the registered entry and skips contacting the camera, so the
                // channel does not hold the registered instance itself.
                encoderChInfo.LogOnInfo = (LogOnInfo)((LogOnInfo)info).Clone();
                LogOnInfo = encoderChInfo.LogOnInfo;
                return;
            }
            LogOn(encoderChInfo);
            // Only successful multicast logons are registered; unicast or failed results go
            // through LogOn again next time.
            if (encoderChInfo.LogOnInfo.Result == LogOnResult.Ok && encoderChInfo.LogOnInfo.Delivery == Delivery.Multicast)
            {
                MultiAutoLogOnInfoManager.Instance.Add(EquipmentId.ToString(), encoderChInfo.StreamType.ToString(), encoderChInfo.CameraId.ToString(), encoderChInfo.LogOnInfo.Clone());
            }
        }

        /// <summary>
        /// インターネットモード(HTTP経由のRTSP)の設定。設定CGIはこの機器に無いため、要否を記録するのみ。
        /// </summary>
        public void InternetModeSet(MultiSensorCameraChInfo encoderChInfo)
        {
            // Under a stopped health check the channel's result becomes NG; otherwise nothing is
            // sent and the current result is only logged.
            if (HealthCheckResult == HealthCheckStatus.Stop)
            {
                encoderChInfo.LogOnInfo.Result = LogOnResult.NG;
                return;
            }
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "MultiSensorCameraComponent.InternetModeSet() internetMode=" + InternetModeSetting + " result=" + encoderChInfo.LogOnInfo.Result);
        }

        /// <summary>
        /// ストリームモード(撮像モード)の設定。設定CGIはこの機器に無いため、要否を記録するのみ。
        /// </summary>
        public void ChangeStreamModeSet(MultiSensorCameraChInfo encoderChInfo, int screenNumber, int priority)
        {
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "MultiSensorCameraComponent.ChangeStreamModeSet() screen=" + screenNumber + " priority=" + priority + " result=" + encoderChInfo.LogOnInfo.Result);
        }

        /// <summary>
        /// ログオフ(UIDを捨てる)
        /// </summary>
        public void LogOff(MultiSensorCameraChInfo encoderChInfo)
        {
            // A null channel is ignored.
            if (encoderChInfo != null)
            {
                encoderChInfo.LogOnInfo.CameraDataClear();
            }
        }

        /// <summary>
        /// ログオンの再試行を始める(UIDを捨て、次のLogOnでgetuidを送り直す)
        /// </summary>
        public void StartLogOnRetry(LogOnResult result, MultiSensorCameraChInfo encoderChInfo)
        {
            // Does nothing while the health check is Stop or for a null channel; the result
            // argument is only logged.
            if (HealthCheckResult != HealthCheckStatus.Stop && encoderChInfo != null)
            {
                APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "MultiSensorCameraComponent.StartLogOnRetry() result=" + result);
                // With the UID empty, the next LogOn skips the existing-UID shortcut and sends a
                // new logon request.
                encoderChInfo.LogOnInfo.Uid = string.Empty;
            }
        }

        /// <summary>
        /// ログオンの再試行を止める
        /// </summary>
        public void StopLogOnRetry(MultiSensorCameraChInfo encoderChInfo)
        {
        }

        public void StartAudioStatus(MultiSensorCameraChInfo encoderChInfo)
        {
            // The channel must carry the AudioStatus created in AddChannel.
            encoderChInfo.AudioStatus.StartCgi();
        }

        public void StopAudioStatus(MultiSensorCameraChInfo encoderChInfo)
        {
            // Blocks until that channel's poll thread has ended, then resets its AudioInfo.
            encoderChInfo.AudioStatus.StopCgi();
        }

        /// <summary>
        /// マルチキャスト自動設定で音声を受けられるか(ストリームの自動設定がOnまたは未設定)
        /// </summary>
        public bool MulticastAutoAudioCheck(MultiSensorCameraChInfo encoderChInfo)
        {
            MultiAutoSetting[] h264 = { encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_1, encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_2, encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_3, encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_4 };
            MultiAutoSetting[] h265 = { encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_1, encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_2, encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_3, encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_4 };
            // Picks the H.264 or H.265 settings by ImageFormat; any other format gives no set and
            // the answer false.
            MultiAutoSetting[] modes = (byte)encoderChInfo.ImageFormat == (byte)CompressType.H264 ? h264 : (byte)encoderChInfo.ImageFormat == (byte)CompressType.H265 ? h265 : null;
            // Stream types map to slots starting at 2: StreamType 2 uses the _1 setting and 5 uses
            // _4, while 1 or 6 fall outside and give false.
            int index = encoderChInfo.StreamType - 2;
            if (modes == null || index < 0 || index >= modes.Length)
            {
                return false;
            }
            return modes[index] == MultiAutoSetting.On || modes[index] == MultiAutoSetting.None;
        }

        /// <summary>
        /// 認証タイプをWebMediaのSetUserAuthのモード(0:Basic 1:Digest)にする
        /// </summary>
        public int ConvertAuthentication(HttpConnection.AuthenticationType authentication)
        {
            // Any authentication type other than Digest maps to 0.
            return authentication == HttpConnection.AuthenticationType.Digest ? 1 : 0;
        }

        /// <summary>
        /// ホスト名をIPアドレスに変換する(ConvertedHostName)。名前解決できなければfalse。
        /// </summary>
        public bool ConvertHostNameToIpAddress()
        {
            IPAddress address;
            // A literal IP address is used as-is without a DNS query.
            if (IPAddress.TryParse(HostName, out address))
            {
                ConvertedHostName = HostName;
                return true;
            }
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(HostName);
                if (addresses.Length > 0)
                {
                    // Takes the first address DNS returns, whatever its address family.
                    ConvertedHostName = addresses[0].ToString();
                    return true;
                }
            }
            catch (Exception e)
            {
                // Resolution errors are logged at DEBUG and end in false, which LogOn reports as
                // Timeout.
                APLog.Print(LOG_NAME, APLog.LogLevel.DEBUG, "MultiSensorCameraComponent.ConvertHostNameToIpAddress() ★Exception ex=" + e.Message);
            }
            // Also reached when DNS returns no addresses.
            return false;
        }

        #endregion

        #region 障害

        /// <summary>
        /// ネットワーク障害を通知する
        /// </summary>
        public void FireNetworkErrorEvent(NetworkErrorStatus networkErrorStatus, LogOnResult result, MultiSensorCameraChInfo encoderChInfo)
        {
            // The message id is built from the result name; for example Timeout gives
            // NW_LOG_CAMERA_Timeout.
            string messageId = "NW_LOG_CAMERA_" + result.ToString();
            // A null channel reports camera id 0.
            int cameraId = encoderChInfo == null ? 0 : encoderChInfo.CameraId;
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "MultiSensorCameraComponent.FireNetworkErrorEvent() " + networkErrorStatus + " " + messageId + " ip=" + HostName);
            ErrorEventManager.Instance.FireNetworkErrorEvent(new NetworkErrorEventArgs(EquipmentId, cameraId, messageId, networkErrorStatus, AsDateTime.FromNow(), false));
        }

        /// <summary>
        /// 証明書エラーをログに残す(1:証明書 2:期限切れ 3:名前不一致 4:HTTPS接続拒否、その他は何もしない)
        /// </summary>
        public void Certificate_Error(int error, int encoderChKey)
        {
            // Slot 0 is empty so the error code indexes the array directly; for example 2 picks
            // NW_LOG_CERTIFICATE_ERR_EXPIRED_DATE.
            string[] messages = { null, "NW_LOG_CERTIFICATE_ERR", "NW_LOG_CERTIFICATE_ERR_EXPIRED_DATE", "NW_LOG_CERTIFICATE_ERR_NAME_MISMATCH", "NW_LOG_HTTPS_CONNECTION_REFUSED" };
            if (error < 1 || error >= messages.Length)
            {
                return;
            }
            MultiSensorCameraChInfo chInfo;
            // An unknown channel key logs against camera id 0.
            int cameraId = EncoderChDictionary.TryGetValue(encoderChKey, out chInfo) ? chInfo.CameraId : 0;
            ASDBRemoteObjectWrapper.AddNetworkErrorLog(messages[error], EquipmentId, cameraId);
        }

        #endregion

        #region IEquipment メンバ

        /// <summary>
        /// 機器情報をDBから読む: 独立機器は機器とカメラ一覧、レコーダー配下はカメラ情報
        /// </summary>
        public void Load(int id, EquipmentType equipmentType, string version)
        {
            EquipmentType = equipmentType;
            Version = version;
            // Compared to the exact string True, so any other value, including another letter case
            // or null, takes the under-recorder path.
            if ("True" == equipmentType.GetInfo("IndependenceType"))
            {
                EquipmentId = id;
                ReadDbInfo(id);
            }
            else
            {
                // Here id is a camera id: EquipmentId becomes the parent recorder's id and the
                // camera record is read by that camera id.
                EquipmentId = EquipmentManager.GetParentEquipmentId(id);
                ReadDbInfoForUnderRecorder(id);
            }
        }

        public void Load(int id, EquipmentType equipmentType, string version, string connection)
        {
            // The connection string is not used.
            Load(id, equipmentType, version);
        }

        public void AfterLogOn(int allFrameRate)
        {
            AllFrameRate = allFrameRate;
        }

        public IVideoActiveX NewVideoActiveX(int cameraId, string type, bool dewarpCheckResult)
        {
            // The control returned by NewControl must be a WebMediaActiveX, or the cast throws
            // InvalidCastException.
            WebMediaActiveX activeX = (WebMediaActiveX)EquipmentType.NewControl(type);
            activeX.EquipmentId = EquipmentId;
            activeX.CameraId = cameraId;
            // The channel number comes from the camera key looked up by equipment and camera id.
            activeX.ChannelNo = EquipmentManager.GetCameraKeyFromId(EquipmentId, cameraId).ChannelNo;
            return activeX;
        }

        public void DeleteActiveXEvent(IVideoActiveX activeX, int cameraId)
        {
        }

        public void AddActiveXEvent(IVideoActiveX activeX, int cameraId)
        {
        }

        public CommandInfo QueryCommand(string name, IQueryParameter queryParameter)
        {
            ICommand command = GetCommand(name);
            // A null name, an unmapped name or a mapped class that is absent all give a null
            // command with NotImplemented.
            return new CommandInfo(command, command == null ? CommandStatus.NotImplemented : CommandStatus.Ok);
        }

        public string GetInfo(string name, object additionalInfo)
        {
            // additionalInfo is ignored; a null EquipmentType gives null.
            return EquipmentType == null ? null : EquipmentType.GetInfo(name);
        }

        public bool IsQueryCommand(string name, IQueryParameter queryParameter)
        {
            // Creates and caches the command as a side effect, as QueryCommand does.
            return GetCommand(name) != null;
        }

        #endregion

        private void ReadDbInfo(int equipmentId)
        {
            EquipmentModel equipment = null;
            // The model is filled through the ref argument.
            ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref equipment);
            ProxySetting = equipment.UseHttpFlag;
            // Proxy details are read only when UseHttpFlag is set; otherwise ProxyName and
            // ConvertedProxyName keep their earlier values, empty after construction.
            if (ProxySetting)
            {
                SystemSettingModel systemSetting = null;
                ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting);
                ProxyName = systemSetting.HttpProxyAddress ?? string.Empty;
                ConvertedProxyName = ProxyName;
                ProxyPort = systemSetting.HttpProxyPortNo;
            }
            // InternetModeSetting is taken from UseFtpFlag.
            InternetModeSetting = equipment.UseFtpFlag;
            Authentication = equipment.Authentication;
            FourStreamMode = equipment.FourStreamMode;
            UserName = equipment.EquipmentLoginId;
            Password = SecureStringConverter.Encode(equipment.EquipmentLoginPass);

            Collection<CameraModel> cameraList = new Collection<CameraModel>();
            // A return of 0 is treated as success; on any other value no channels are registered.
            if (ASDBRemoteObjectWrapper.GetCameraList(equipmentId, ref cameraList) == 0)
            {
                foreach (CameraModel camera in cameraList)
                {
                    // For a standalone unit the camera's CompressType is passed as the image
                    // format.
                    SetCamera(camera, camera.ChannelId, camera.CompressType);
                }
            }
            // 独立機器のカメラの接続先は機器の情報
            HostName = equipment.IPAddress;
            // Must follow the camera loop, because SetCamera writes each camera's address and port
            // into the same fields; run earlier, the last camera's values would remain.
            ConvertedHostName = equipment.IPAddress;
            HttpPort = equipment.HttpPortNo;
        }

        private void ReadDbInfoForUnderRecorder(int cameraId)
        {
            CameraModel camera = null;
            // If the camera record cannot be read, credentials and channel stay unset.
            if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref camera) == 0)
            {
                UserName = camera.CameraLogId;
                Password = SecureStringConverter.Encode(camera.CameraLogPass);
                Authentication = camera.Authentication;
                // Only InternetModeType 1 enables internet mode.
                InternetModeSetting = camera.InternetModeType == 1;
                FourStreamMode = camera.FourStreamMode;
                // For a camera under a recorder, the image format value comes from the record's
                // FtpPortNo field.
                SetCamera(camera, camera.EncChannelId, camera.FtpPortNo);
            }
        }

        private void SetCamera(CameraModel camera, int channelId, int imageFormat)
        {
            // Writes component-wide fields, so with several cameras the last one processed wins;
            // per-channel values go into AddChannel.
            HostName = camera.IPAddress;
            ConvertedHostName = camera.IPAddress;
            HttpPort = camera.HttpPortNo;
            SslFlag = camera.Ssl == 1;
            Cipher = camera.Cipher == 1;
            CipherKey = camera.CipherKey;
            Zentelix = (ZentelixType)camera.Zentelix;
            DispCatalogName = camera.DispCatalogName;
            ImageFormat = (CompressType)(byte)imageFormat;
            JpegResolution = (ResolutionType)(byte)camera.ResolutionType;
            StreamType = camera.StreamType;
            AddChannel(channelId, imageFormat, camera.FrameRate, camera.CameraId, camera.ResolutionType, camera.StreamType);
        }

        private ICommand GetCommand(string name)
        {
            string className;
            // A null or unmapped name returns null before the lock is taken.
            if (name == null || !COMMANDS.TryGetValue(name, out className))
            {
                return null;
            }
            // Locking keeps concurrent callers from creating two instances for one name.
            lock (_commands)
            {
                ICommand command;
                if (!_commands.TryGetValue(name, out command))
                {
                    // Builds the full type name from this class's namespace and looks it up in
                    // this assembly; for example Live resolves to
                    // Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera.LiveComponent.
                    Type type = typeof(MultiSensorCameraComponent).Assembly.GetType(typeof(MultiSensorCameraComponent).Namespace + "." + className);
                    if (type == null)
                    {
                        // A missing type is not cached, so every later request repeats the lookup.
                        return null;
                    }
                    // The class needs a public constructor taking this component, or
                    // CreateInstance throws; the cast throws if the class does not implement
                    // ICommand.
                    command = (ICommand)Activator.CreateInstance(type, new object[] { this });
                    _commands[name] = command;
                }
                return command;
            }
        }
    }
}
