/*
 * Represents a camera registered directly rather than through a recorder. Load fills the
 * connection data from the ASDB equipment record and the video settings from the first camera
 * record. LogOn then obtains a UID with a getuid CGI chosen by image format and stream. LogOnInfo
 * is shared state: LogOn replaces or updates it, LogOff and StartLogOnRetry drop the UID so the
 * next LogOn sends getuid again, and the AudioStatusComponent poller reads the UID and
 * HealthCheckResult to decide whether to send. QueryCommand hands out one component per name,
 * created by reflection and then cached.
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
using Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera;

namespace Lorvolin.Bus.Asx.Logic.Equipments.CameraH265
{
    /// <summary>
    /// H.265カメラ機器クラス(レコーダーを経由せずに登録したカメラ)
    /// </summary>
    /// <remarks>
    /// 接続情報(ASDBの機器情報)とカメラ情報(ASDBのカメラ情報)を持ち、カメラへのログオン(getuidでUID取得)を行う。
    /// ログオンとその結果(LogOnInfo)はカメラ単体のログオン(FishEyeCamera)と同じものを使う。
    /// QueryCommandで名前に対応するコンポーネント(Live)を返す。
    /// </remarks>
    public class CameraH265Component : IndependEquipment
    {
        /// <summary>
        /// ログ名
        /// </summary>
        public const string LOG_NAME = "CameraH265";

        /// <summary>
        /// The JPEG getuid CGI is separate, while H.264 and H.265 share one CGI; the codec string
        /// built in SendLogOnCgi is what tells those two apart.
        /// </summary>
        private const string CGI_NAME_JPEG = "FishEyeCameraMpegJpeg_Getuid_Cgi";
        private const string CGI_NAME_MPEG = "FishEyeCameraMpegH264_Getuid_Cgi";
        /// <summary>
        /// Base codec names sent as getuid's first argument. H.264 and H.265 get a stream suffix,
        /// so h265 with STREAM3 becomes h265_3.
        /// </summary>
        private const string VCODEC_JPEG = "jpeg";
        private const string VCODEC_H264 = "h264";
        private const string VCODEC_H265 = "h265";

        /// <summary>
        /// コマンド名 → コンポーネントのクラス名(CameraH265名前空間)
        /// </summary>
        private static readonly Dictionary<string, string> COMMANDS = new Dictionary<string, string>
        {
            { "Live", "LiveComponent" },
            { "SDMemoryCardOperation", "SdMemoryCardComponent" },
        };

        /// <summary>
        /// Created components keyed by command name. GetCommand guards it with a lock, so each name
        /// gets one instance per equipment.
        /// </summary>
        private readonly Dictionary<string, ICommand> _commands = new Dictionary<string, ICommand>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraH265Component()
        {
            // Starts healthy with an empty LogOnInfo, so the first LogOn sends getuid. The name
            // fields start as empty strings rather than null, and the audio poller is created here
            // but not started.
            HealthCheckResult = HealthCheckStatus.OK;
            LogOnInfo = new LogOnInfo();
            _convertedProxyName = string.Empty;
            _dispCatalogName = string.Empty;
            ProxyName = string.Empty;
            AudioStatus = new AudioStatusComponent(this);
        }

        #region 接続情報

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
        /// カメラID
        /// </summary>
        public int ChildId { get; set; }

        /// <summary>
        /// 直近のログオン結果
        /// </summary>
        public LogOnInfo LogOnInfo { get; set; }

        /// <summary>FTPのポート番号</summary>
        public int FtpPort { get; set; }

        /// <summary>
        /// Chooses the getuid CGI and codec in SendLogOnCgi, and the H.264 or H.265 mode set in
        /// MulticastAutoAudioCheck. Load sets it by casting the camera record's CompressType.
        /// </summary>
        public CompressType ImageFormat { get; set; }

        /// <summary>
        /// 設定のストリーム(AUTOは画面分割数で選ぶ)
        /// </summary>
        public StreamType BaseStreamType { get; set; }

        /// <summary>
        /// ライブで使うストリーム
        /// </summary>
        public StreamType StreamType { get; set; }

        public ResolutionType JpegResolution { get; set; }

        /// <summary>
        /// JPEGのフレームレート(fps)
        /// </summary>
        public int JpegFrameRate { get; set; }

        public int AIPrivacyGuard { get; set; }

        public int AIPrivacyGuardCH { get; set; }

        public bool AudioSetting { get; set; }

        public int AudioFunction { get; set; }

        /// <summary>
        /// Built once in the constructor with this instance as owner; StartAudioStatus and
        /// StopAudioStatus drive it.
        /// </summary>
        public AudioStatusComponent AudioStatus { get; private set; }

        public int ElZoomNoPermissionCheck { get; set; }

        #endregion

        #region ログオン

        /// <summary>
        /// カメラにログオンする(UIDが無ければgetuidを送る)
        /// </summary>
        public void LogOn()
        {
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "CameraH265Component.LogOn() Start ip=" + HostName + " stream=" + StreamType);
            // The order of the checks matters. A stopped health check forces NG without contacting
            // the camera. Otherwise an existing UID with an Ok result is reused, and only then is
            // the host resolved and getuid sent; a failed resolution reports Timeout.
            if (HealthCheckResult == HealthCheckStatus.Stop)
            {
                LogOnInfo.Result = LogOnResult.NG;
            }
            else if (!string.IsNullOrEmpty(LogOnInfo.Uid) && LogOnInfo.Result == LogOnResult.Ok)
            {
                APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "CameraH265Component.LogOn() UID=" + LogOnInfo.Uid);
            }
            else if (ConvertHostNameToIpAddress())
            {
                // Replaces the whole LogOnInfo object, so references taken earlier keep the old
                // result.
                LogOnInfo = SendLogOnCgi();
            }
            else
            {
                // Unlike the getuid path, this updates the existing object and keeps its other
                // fields.
                LogOnInfo.Result = LogOnResult.Timeout;
            }
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "CameraH265Component.LogOn() End result=" + LogOnInfo.Result);
        }

        /// <summary>
        /// マルチキャスト自動起動登録でのログオン。登録のCGIはリポジトリに無いため、ログオンのみ行う。
        /// </summary>
        public void LogOnAutoStart()
        {
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "CameraH265Component.LogOnAutoStart()");
            // Delegates to LogOn, so the same reuse and health-check rules apply.
            LogOn();
        }

        /// <summary>
        /// インターネットモード(HTTP経由のRTSP)の設定。設定CGIはリポジトリに無いため、要否を記録するのみ。
        /// </summary>
        public void InternetModeSet()
        {
            // Apart from the log line, the only effect is marking a stopped device's logon as NG.
            if (HealthCheckResult == HealthCheckStatus.Stop)
            {
                LogOnInfo.Result = LogOnResult.NG;
                return;
            }
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "CameraH265Component.InternetModeSet() internetMode=" + InternetModeSetting + " result=" + LogOnInfo.Result);
        }

        /// <summary>
        /// ストリームモード(解像度切替)の設定。設定CGIはリポジトリに無いため、要否を記録するのみ。
        /// </summary>
        public void ChangeStreamModeSet(int screenNumber, int changeResolution)
        {
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "CameraH265Component.ChangeStreamModeSet() screen=" + screenNumber + " changeResolution=" + changeResolution + " result=" + LogOnInfo.Result);
        }

        /// <summary>
        /// ログオフ(UIDを捨てる)
        /// </summary>
        public void LogOff()
        {
            // AudioStatusComponent tests the UID, so once it is gone the poller skips its sends
            // until a new logon.
            LogOnInfo.CameraDataClear();
        }

        /// <summary>
        /// ログオンの再試行を始める(UIDを捨て、次のLogOnでgetuidを送り直す)
        /// </summary>
        public void StartLogOnRetry(LogOnResult result)
        {
            // Ignored for a stopped device. Otherwise only the UID is cleared and Result is left
            // as it was, which is enough for LogOn to skip its reuse branch and send getuid.
            if (HealthCheckResult != HealthCheckStatus.Stop)
            {
                APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "CameraH265Component.StartLogOnRetry() result=" + result);
                LogOnInfo.Uid = string.Empty;
            }
        }

        /// <summary>
        /// ログオンの再試行を止める
        /// </summary>
        public void StopLogOnRetry()
        {
        }

        public void StartAudioStatus()
        {
            AudioStatus.StartCgi();
        }

        /// <summary>
        /// Blocks until the polling thread has finished, then clears the stored audio status.
        /// </summary>
        public void StopAudioStatus()
        {
            AudioStatus.StopCgi();
        }

        /// <summary>
        /// マルチキャスト自動設定で音声を受けられるか(ストリームの自動設定がOnまたは未設定)
        /// </summary>
        public bool MulticastAutoAudioCheck()
        {
            // Four modes per codec, one for each stream, taken from the latest logon result.
            MultiAutoSetting[] h264 = { LogOnInfo.MultiAutoSettingMode_H264_1, LogOnInfo.MultiAutoSettingMode_H264_2, LogOnInfo.MultiAutoSettingMode_H264_3, LogOnInfo.MultiAutoSettingMode_H264_4 };
            MultiAutoSetting[] h265 = { LogOnInfo.MultiAutoSettingMode_H265_1, LogOnInfo.MultiAutoSettingMode_H265_2, LogOnInfo.MultiAutoSettingMode_H265_3, LogOnInfo.MultiAutoSettingMode_H265_4 };
            // Only H.264 (MPEG4_JPEG) and H.265 (MPEG4_VGA_HD) have multicast modes here; JPEG or
            // any other format gives null and so false.
            MultiAutoSetting[] modes = ImageFormat == CompressType.MPEG4_JPEG ? h264 : ImageFormat == CompressType.MPEG4_VGA_HD ? h265 : null;
            // The index is StreamType's offset from STREAM1, so STREAM1 gives 0. Any offset
            // outside 0 to 3 returns false.
            int index = (int)StreamType - (int)StreamType.STREAM1;
            if (modes == null || index < 0 || index >= modes.Length)
            {
                return false;
            }
            // An unset mode (None) counts as usable; any setting other than On or None returns
            // false.
            return modes[index] == MultiAutoSetting.On || modes[index] == MultiAutoSetting.None;
        }

        /// <summary>
        /// 認証タイプをWebMediaのSetUserAuthのモード(0:Basic 1:Digest)にする
        /// </summary>
        public int ConvertAuthentication(HttpConnection.AuthenticationType authentication)
        {
            // Every other type, including Basic, maps to 0.
            return authentication == HttpConnection.AuthenticationType.Digest ? 1 : 0;
        }

        /// <summary>
        /// getuidを送る: 画像形式(JPEG/H.264(MPEG4_JPEG)/H.265(MPEG4_VGA_HD))とストリーム(2～4は"_2"～"_4")で映像形式を選ぶ
        /// </summary>
        private LogOnInfo SendLogOnCgi()
        {
            // Built up front so the WebException handler has an object to set a result on when the
            // CGI call throws.
            LogOnInfo logOnInfo = new LogOnInfo();
            string cgiName;
            string vcodec;
            switch (ImageFormat)
            {
                case CompressType.JPEG:
                    cgiName = CGI_NAME_JPEG;
                    vcodec = VCODEC_JPEG;
                    break;
                case CompressType.MPEG4_JPEG:
                    cgiName = CGI_NAME_MPEG;
                    // For example, STREAM2 gives h264_2, while STREAM1 or AUTO gives plain h264.
                    vcodec = VCODEC_H264 + StreamSuffix();
                    break;
                case CompressType.MPEG4_VGA_HD:
                    cgiName = CGI_NAME_MPEG;
                    vcodec = VCODEC_H265 + StreamSuffix();
                    break;
                default:
                    // Any other image format throws here, before any network call.
                    throw new ArgumentException("CameraImageFormatError");
            }
            try
            {
                HttpConnection conn = new HttpConnection(HostName, HttpPort, ProxyName, ProxyPort, ProxySetting, UserName, Password, SslFlag, Authentication, false);
                logOnInfo = (LogOnInfo)CgiSender.Instance.CallCgi(conn, cgiName, new string[] { vcodec, CgiSender.GetRandomValue });
            }
            catch (WebException ex)
            {
                APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "CameraH265Component.SendLogOnCgi() ★WebException ex=" + ex.Message);
                // The code is read from the exception's Data under errcode. Values 1, 2, 4 and 16
                // map to the certificate and HTTPS results; anything else, including a missing
                // code, becomes Timeout.
                int errCode = ex.Data.Contains("errcode") ? (int)ex.Data["errcode"] : 0;
                switch (errCode)
                {
                    case 1:
                        logOnInfo.Result = LogOnResult.CertificateErr;
                        break;
                    case 2:
                        logOnInfo.Result = LogOnResult.CertificateErrExpiredDate;
                        break;
                    case 4:
                        logOnInfo.Result = LogOnResult.CertificateErrNameMismatch;
                        break;
                    case 16:
                        logOnInfo.Result = LogOnResult.HttpsConnectionRefused;
                        break;
                    default:
                        logOnInfo.Result = LogOnResult.Timeout;
                        break;
                }
            }
            // A null reply becomes a fresh LogOnInfo rather than null, so LogOn can always read
            // Result. Exceptions other than WebException are not caught here and reach LogOn's
            // caller.
            return logOnInfo ?? new LogOnInfo();
        }

        private string StreamSuffix()
        {
            switch (StreamType)
            {
                case StreamType.STREAM2:
                    return "_2";
                case StreamType.STREAM3:
                    return "_3";
                case StreamType.STREAM4:
                    return "_4";
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region 障害

        /// <summary>
        /// ネットワーク障害を通知する
        /// </summary>
        public void FireNetworkErrorEvent(NetworkErrorStatus networkErrorStatus, LogOnResult result)
        {
            // The message ID is built from the result name; for example, Timeout gives
            // NW_LOG_CAMERA_Timeout. Renaming a LogOnResult member therefore changes the ID.
            string messageId = "NW_LOG_CAMERA_" + result.ToString();
            APLog.Print(LOG_NAME, APLog.LogLevel.INFO, "CameraH265Component.FireNetworkErrorEvent() " + networkErrorStatus + " " + messageId + " ip=" + HostName);
            // Reported against EquipmentId with ChildId as the camera, stamped with the current
            // time.
            ErrorEventManager.Instance.FireNetworkErrorEvent(new NetworkErrorEventArgs(EquipmentId, ChildId, messageId, networkErrorStatus, AsDateTime.FromNow(), false));
        }

        #endregion

        #region IEquipment メンバ

        /// <summary>
        /// 機器を読み込む: 接続先は機器情報、映像の設定はカメラ情報から取る
        /// </summary>
        public override void Load(int id, EquipmentType equipmentType, string version)
        {
            // Base Load runs first. If the equipment lookup returns nonzero or a null record, the
            // method returns early, leaving connection and camera fields at their defaults.
            base.Load(id, equipmentType, version);
            EquipmentModel equipment = null;
            try
            {
                if (ASDBRemoteObjectWrapper.GetEquipmentInfo(id, ref equipment) != 0 || equipment == null)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // ASDBの無い所で作られた機器は接続先なしのまま
                APLog.Print(LOG_NAME, APLog.LogLevel.Warning, "CameraH265Component.Load() id=" + id + " ex=" + ex.Message);
                return;
            }
            HostName = equipment.IPAddress;
            ConvertedHostName = equipment.IPAddress;
            HttpPort = equipment.HttpPortNo;
            FtpPort = equipment.FtpPortNo;
            SslFlag = equipment.SslFlag;
            UserName = equipment.EquipmentLoginId;
            Password = SecureStringConverter.Encode(equipment.EquipmentLoginPass);
            Authentication = equipment.Authentication;
            ProxySetting = equipment.UseHttpFlag;
            // Proxy address and port come from the system settings only when the equipment is
            // flagged to use the HTTP proxy; otherwise ProxyName stays as the constructor left it.
            if (ProxySetting)
            {
                SystemSettingModel systemSetting = null;
                ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting);
                // A null proxy address is stored as an empty string, and the converted name starts
                // equal to it.
                ProxyName = systemSetting.HttpProxyAddress ?? string.Empty;
                _convertedProxyName = ProxyName;
                ProxyPort = systemSetting.HttpProxyPortNo;
            }

            Collection<CameraModel> cameraList = new Collection<CameraModel>();
            // Only the first camera record is used. When the list is empty or the lookup fails,
            // the video settings keep their defaults.
            if (ASDBRemoteObjectWrapper.GetCameraList(id, ref cameraList) == 0 && cameraList != null && cameraList.Count > 0)
            {
                CameraModel camera = cameraList[0];
                ChildId = camera.CameraId;
                _dispCatalogName = camera.DispCatalogName ?? string.Empty;
                ImageFormat = (CompressType)(byte)camera.CompressType;
                JpegResolution = (ResolutionType)(byte)camera.ResolutionType;
                JpegFrameRate = (int)camera.FrameRate;
                BaseStreamType = ConvertStreamType(camera.StreamType);
                // The live stream starts as the configured one. An AUTO setting therefore makes
                // the first getuid carry no suffix until StreamType is changed.
                StreamType = BaseStreamType;
                // Only the value 1 turns internet mode or the cipher on; any other value means
                // off.
                _internetModeSetting = camera.InternetModeType == 1;
                _cipher = camera.Cipher == 1;
                _cipherKey = camera.CipherKey;
                AIPrivacyGuard = camera.AIPrivacyGuard;
                AIPrivacyGuardCH = camera.AIPrivacyGuardCh;
            }
        }

        public override void AfterLogOn(int allFrameRate)
        {
            // Only stores the total frame rate; nothing else runs after logon here.
            _allFrameRate = allFrameRate;
        }

        public override IVideoActiveX NewVideoActiveX(int cameraId, string type, bool dewarpCheckResult)
        {
            // The control comes from the equipment type's factory and is cast to WebMediaActiveX,
            // so a type name that yields another control class throws InvalidCastException.
            WebMediaActiveX activeX = (WebMediaActiveX)_equipmentType.NewControl(type);
            activeX.EquipmentId = EquipmentId;
            activeX.CameraId = cameraId;
            return activeX;
        }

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
            // Unknown names, or names whose class cannot be found, yield NotImplemented with a
            // null command rather than an exception. queryParameter is not consulted.
            ICommand command = GetCommand(name);
            return new CommandInfo(command, command == null ? CommandStatus.NotImplemented : CommandStatus.Ok);
        }

        public override string GetInfo(string name, object additionalInfo)
        {
            // Values come only from the equipment type. additionalInfo is ignored, and a missing
            // type gives null.
            return EquipmentType == null ? null : EquipmentType.GetInfo(name);
        }

        public override bool IsQueryCommand(string name, IQueryParameter queryParameter)
        {
            // Creates and caches the component as a side effect, just as QueryCommand does.
            return GetCommand(name) != null;
        }

        #endregion

        /// <summary>
        /// カメラ情報のストリーム(Logic.Equipments.StreamType の値)をこの機器のストリームにする
        /// </summary>
        private static StreamType ConvertStreamType(int streamType)
        {
            // Two sets of source names collapse onto each stream; for example, Mpeg4_H264_2 and
            // Second both give STREAM2. Values not listed give NONE.
            switch ((Lorvolin.Bus.Asx.Logic.Equipments.StreamType)streamType)
            {
                case Lorvolin.Bus.Asx.Logic.Equipments.StreamType.Auto:
                    return StreamType.AUTO;
                case Lorvolin.Bus.Asx.Logic.Equipments.StreamType.Mpeg4_H264_1:
                case Lorvolin.Bus.Asx.Logic.Equipments.StreamType.First:
                    return StreamType.STREAM1;
                case Lorvolin.Bus.Asx.Logic.Equipments.StreamType.Mpeg4_H264_2:
                case Lorvolin.Bus.Asx.Logic.Equipments.StreamType.Second:
                    return StreamType.STREAM2;
                case Lorvolin.Bus.Asx.Logic.Equipments.StreamType.Mpeg4_H264_3:
                case Lorvolin.Bus.Asx.Logic.Equipments.StreamType.Third:
                    return StreamType.STREAM3;
                case Lorvolin.Bus.Asx.Logic.Equipments.StreamType.Mpeg4_H264_4:
                    return StreamType.STREAM4;
                default:
                    return StreamType.NONE;
            }
        }

        private ICommand GetCommand(string name)
        {
            string className;
            // Only names in COMMANDS are accepted. Null is rejected before the lookup, because
            // Dictionary.TryGetValue would throw on a null key.
            if (name == null || !COMMANDS.TryGetValue(name, out className))
            {
                return null;
            }
            // The lock makes check-then-create atomic, so concurrent callers asking for one name
            // get the same instance.
            lock (_commands)
            {
                ICommand command;
                if (!_commands.TryGetValue(name, out command))
                {
                    // The class is resolved by name in this assembly and namespace, so Live
                    // becomes Lorvolin.Bus.Asx.Logic.Equipments.CameraH265.LiveComponent; renaming
                    // the class makes this return null.
                    Type type = typeof(CameraH265Component).Assembly.GetType(typeof(CameraH265Component).Namespace + "." + className);
                    if (type == null)
                    {
                        // A class that is not found is not cached, so each call repeats the
                        // lookup.
                        return null;
                    }
                    // The component needs a constructor taking this equipment; otherwise Activator
                    // throws MissingMethodException, which escapes through QueryCommand.
                    command = (ICommand)Activator.CreateInstance(type, new object[] { this });
                    _commands[name] = command;
                }
                return command;
            }
        }
    }
}
