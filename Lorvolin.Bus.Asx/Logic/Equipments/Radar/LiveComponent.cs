/*
 * Starts and stops live video on a radar camera's video controls, one control at a time. StartLive
 * matches each control to a channel by camera id, logs that channel on, and, if the login
 * succeeds, points the control at the camera's H.264 or H.265 RTP stream and starts it. A failed
 * login is reported as a network error, and a login retry is started for it. StopLive always halts
 * the control. It then either restarts retries, after a drop, or cancels them and logs off.
 * FindChannel also writes the channel number back onto the control, and both ForcedStop-style
 * cleanup and the retry logic depend on that number.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>
    /// ライブ処理を行うクラス(RADAR用)
    /// </summary>
    /// <remarks>
    /// 映像コントロールのカメラのチャンネルへログオン(マルチキャスト自動起動またはインターネットモード設定を含む)し、
    /// カメラのH.264/H.265ストリームのURLを映像コントロールに設定してライブを開始する。
    /// ログオンに失敗したチャンネルはネットワーク障害を通知し、ログオンのリトライを始める。
    /// </remarks>
    public class LiveComponent : ILive, ICommand
    {
        /// <summary>映像受信のリトライ時間(秒)</summary>
        private const int RETRY_TIME = 10;

        private RadarComponent _equipment;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipment">機器オブジェクト(RadarComponent)</param>
        public LiveComponent(IEquipment equipment)
        {
            // The cast throws when the equipment is not a RadarComponent, so a wrong type fails
            // here and not in the first live call.
            _equipment = (RadarComponent)equipment;
        }

        public bool StartLive(IVideoActiveX[] activeX, int screenNumber)
        {
            // Passes defaults for the extra arguments; the longer overload never reads them
            // anyway, nor areaNo, memMutex or notStartSST.
            return StartLive(activeX, screenNumber, SharedMemoryName.BGSV_PROC_NONE, 0, null, false);
        }

        /// <summary>
        /// ライブを開始します。
        /// </summary>
        /// <returns>処理結果(ログオンできないチャンネルがあってもtrue、失敗は障害通知とリトライで扱う)</returns>
        public bool StartLive(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool notStartSST)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "LiveComponent.StartLive() Start ip=" + _equipment.HostName);
            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }
            for (int i = 0; i < activeX.Length; i++)
            {
                // Controls whose camera id matches no channel are skipped. They are logged and
                // left untouched, with no error event and no retry.
                RadarChInfo chInfo = FindChannel(activeX[i]);
                if (chInfo == null)
                {
                    APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "LiveComponent.StartLive() ★チャンネルなし cameraId=" + activeX[i].CameraId);
                    continue;
                }
                // 映像コントロール側でストリームが指定されている場合はそちらを優先、自動(1)はストリーム1
                if (activeX[i].StreamType != 0)
                {
                    // A non-zero stream type on the control replaces the channel's own. A base
                    // type of Auto becomes Stream2, which SetStream turns into stream=1.
                    chInfo.StreamType = activeX[i].StreamType;
                }
                else if (chInfo.BaseStreamType == (int)StreamType.Auto)
                {
                    chInfo.StreamType = (int)StreamType.Stream2;
                }
                activeX[i].ExecStreamType = chInfo.StreamType;

                // Any pending retry is cancelled before logging on, so a retry and this login do
                // not both run for the channel.
                _equipment.StopLogOnRetry(chInfo);
                if (ConstantManager.Instance.GetAsInt("MulticastAutoStart") != 1)
                {
                    _equipment.LogOn(chInfo);
                    _equipment.InternetModeSet(chInfo);
                }
                else
                {
                    _equipment.LogOnAutoStart(chInfo);
                }

                // Only a successful login gets a stream URL and StartLive. Every other result goes
                // to the error branch below.
                if (chInfo.LogOnInfo.Result == LogOnResult.Ok)
                {
                    AxWebMedia webVideoCtrl = (AxWebMedia)activeX[i].AxHost;
                    SetStream(webVideoCtrl, chInfo);

                    // ライブ開始撮像モード(解像度)切替設定
                    int rc = ConstantManager.Instance.GetAsInt("ChangeResolution");
                    // Other ChangeResolution values skip the mode switch entirely.
                    if (rc == 0 || rc == 1)
                    {
                        _equipment.ChangeStreamModeSet(chInfo, screenNumber, rc);
                    }

                    // With the cipher off, an empty key is set, so a key left over from earlier
                    // use of the control is replaced.
                    webVideoCtrl.SetAESPassword(_equipment.Cipher ? _equipment.CipherKey : "");
                    int oldPort = webVideoCtrl.UDPPort;
                    webVideoCtrl.StartLive();
                    // StartLive may move the control to another UDP port. The new port is recorded
                    // so that RandomUdpPort continues from it.
                    if (oldPort != webVideoCtrl.UDPPort)
                    {
                        RandomUdpPort.SetCurPort(webVideoCtrl.UDPPort);
                    }
                    activeX[i].Status = VideoActiveXStatus.Live;
                    ((WebMediaActiveX)webVideoCtrl).OutputWebMediaProperty();
                    _equipment.HealthCheckResult = HealthCheckStatus.Ok;
                }
                else
                {
                    APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "LiveComponent ★ログイン失敗=" + chInfo.LogOnInfo.Result);
                    _equipment.FireNetworkErrorEvent(NetworkErrorStatus.LogonFailed, chInfo.LogOnInfo.Result, chInfo);
                    // The error event is fired before the retry starts, using the same login
                    // result for both.
                    _equipment.StartLogOnRetry(chInfo.LogOnInfo.Result, chInfo);
                }
            }
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "LiveComponent.StartLive() End ip=" + _equipment.HostName);
            // Returns true even when channels were skipped or failed to log on.
            return true;
        }

        public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus)
        {
            // The shared memory name, process number, mutex and statusReset are never read by the
            // longer overload.
            return StopLive(activeX, networkErrorStatus, SharedMemoryName.BGSV_PROC_NONE, 0, null, false);
        }

        /// <summary>
        /// ライブを停止します。カメラ側の障害による停止はログオンのリトライを始め、それ以外はリトライを止めてログオフします。
        /// </summary>
        public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int procNo, Mutex memMutex, bool statusReset)
        {
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "LiveComponent.StopLive() Start ip=" + _equipment.HostName + ", NetworkErrorStatus=" + networkErrorStatus);
            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }
            for (int i = 0; i < activeX.Length; i++)
            {
                RadarChInfo chInfo = FindChannel(activeX[i]);
                // The control is halted and cleared before the channel check, so a control with no
                // matching channel is still stopped.
                activeX[i].Status = VideoActiveXStatus.None;
                AxWebMedia webVideoCtrl = (AxWebMedia)activeX[i].AxHost;
                webVideoCtrl.StopSend();
                webVideoCtrl.StopLive();
                webVideoCtrl.ClearImage();
                if (chInfo == null)
                {
                    continue;
                }
                // Audio is stopped before either branch, so it ends before the command connection
                // is logged off.
                _equipment.StopAudioStatus(chInfo);
                if (networkErrorStatus == NetworkErrorStatus.DropError)
                {
                    // 自動起動で登録されたログオン情報は使わず、ログオンからやり直す
                    MultiAutoLogOnInfoManager.Instance.Delete(_equipment.EquipmentId.ToString(), chInfo.StreamType.ToString(), chInfo.CameraId.ToString());
                    // After a drop, no log off is sent. The retry starts from the channel's last
                    // login result.
                    _equipment.StartLogOnRetry(chInfo.LogOnInfo.Result, chInfo);
                }
                else
                {
                    _equipment.StopLogOnRetry(chInfo);
                    _equipment.LogOff(chInfo);
                }
            }
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "LiveComponent.StopLive() End ip=" + _equipment.HostName);
            return true;
        }

        /// <summary>
        /// ヘルスチェック結果を更新します。
        /// </summary>
        public void HealthCheckStatusSet(HealthCheckStatus HealthCheckResult)
        {
            _equipment.HealthCheckResult = HealthCheckResult;
        }

        /// <summary>
        /// マルチライブ(ASR500)のカレントモニタ設定: レーダーは使わないため常に0
        /// </summary>
        public int setASR500CurrentMonitor(IntPtr WindowHandle)
        {
            // Always 0; the window handle is ignored.
            return 0;
        }

        /// <summary>
        /// マルチライブ(ASR500)画面: レーダーは持たない
        /// </summary>
        public IVideoActiveX getASR500MultiLiveUC()
        {
            return null;
        }

        /// <summary>
        /// カメラの映像コントロールに暗号キーを設定します。
        /// </summary>
        public void setCipherKey(IVideoActiveX[] activeX, int cameraId, string cipherKey)
        {
            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }
            foreach (IVideoActiveX control in activeX)
            {
                // Every control showing that camera gets the key, not just the first one found.
                if (control.CameraId == cameraId)
                {
                    AxWebMedia webVideoCtrl = (AxWebMedia)control.AxHost;
                    webVideoCtrl.SetAESPassword(cipherKey);
                }
            }
        }

        /// <summary>
        /// 映像コントロールのカメラのチャンネル(チャンネル番号を映像コントロールに設定する)。無い場合はnull。
        /// </summary>
        private RadarChInfo FindChannel(IVideoActiveX activeX)
        {
            // A linear scan in dictionary order. The first channel with a matching camera id wins,
            // and its key is cast to short for ChannelNo.
            foreach (KeyValuePair<int, RadarChInfo> pair in _equipment.EncoderChDictionary)
            {
                if (pair.Value.CameraId == activeX.CameraId)
                {
                    ((WebMediaActiveX)activeX).ChannelNo = (short)pair.Key;
                    return pair.Value;
                }
            }
            // Returns null, leaving ChannelNo unchanged, when no channel carries the camera id.
            return null;
        }

        /// <summary>
        /// カメラのストリーム(H.264/H.265 RTP)の接続先を映像コントロールに設定します。
        /// </summary>
        private void SetStream(AxWebMedia webVideoCtrl, RadarChInfo chInfo)
        {
            string mode = chInfo.ImageFormat == (int)CompressType.H265 ? "h265" : "h264";
            // ストリーム種別2～5はストリーム1～4
            int streamNumber = (chInfo.StreamType >= (int)StreamType.Stream2 && chInfo.StreamType <= (int)StreamType.Stream5) ? chInfo.StreamType - 1 : 1;
            string urlStreamNumber = "&stream=" + streamNumber;
            // The channel parameter is added only when FourStreamMode is 1.
            string urlChNumber = _equipment.FourStreamMode == 1 ? "&ch=" + chInfo.ChNumber : "";
            string prefix = (_equipment.Ssl ? "https" : "http") + "://" + _equipment.ConvertedHostName;
            string uid = chInfo.LogOnInfo.Uid;

            webVideoCtrl.ImageFormat = 2;
            webVideoCtrl.HttpPort = _equipment.HttpPort;
            webVideoCtrl.AccessType = _equipment.ProxySetting ? 2 : 1;
            if (_equipment.ProxySetting)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;
            }
            // The control is left to retry the stream itself, RETRY_TIME seconds apart. This is
            // separate from the equipment's login retry.
            webVideoCtrl.RetryCount = -1;
            webVideoCtrl.RetryTime = RETRY_TIME;
            webVideoCtrl.TransMethod = _equipment.InternetModeSetting ? 6 : 0;
            webVideoCtrl.MultiCastMode = chInfo.LogOnInfo.Delivery == FishEyeCamera.Delivery.Multicast ? 1 : 0;
            // A port from the login reply is used as it is; when the reply gives 0, a port is
            // drawn from RandomUdpPort instead.
            webVideoCtrl.UDPPort = chInfo.LogOnInfo.UdpPort != 0 ? chInfo.LogOnInfo.UdpPort : RandomUdpPort.NextPortNumber();
            webVideoCtrl.FixUDPPort = 0;
            // SSL errors are ignored only on an SSL connection whose policy mode has bit 0 clear.
            // Without SSL, the value is always 0.
            webVideoCtrl.IgnoreSSLError = _equipment.Ssl && (CgiSender.Instance.SslPlocyMode & 1) != 1 ? 1 : 0;
            // For example, with H.265, Stream2, FourStreamMode 1 and ChNumber 2, the path is
            // /cgi-bin/h265?connect=start&protocol=rtp&UID=…&stream=1&ch=2.
            webVideoCtrl.H264StartUrl = prefix + "/cgi-bin/" + mode + "?connect=start&protocol=rtp&UID=" + uid + urlStreamNumber + urlChNumber;
            webVideoCtrl.H264StopUrl = prefix + "/cgi-bin/" + mode + "?connect=stop&protocol=rtp&UID=" + uid + urlStreamNumber + urlChNumber;
            // The keep-alive URL carries the same UID, stream and channel as start and stop, so
            // all three address the same session.
            webVideoCtrl.HealthCheckUrl = prefix + "/cgi-bin/keep_alive?mode=" + mode + "&protocol=rtp&UID=" + uid + urlStreamNumber + urlChNumber;
            APLog.Print(RadarCommon.RADAR_KIND, APLog.LogLevel.Debug, "LiveComponent.SetStream() url=" + webVideoCtrl.H264StartUrl);
        }
    }
}
