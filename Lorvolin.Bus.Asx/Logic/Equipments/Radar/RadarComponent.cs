/*
 * Loads a networked device's camera channels from the database and registry, creates
 * WebMediaActiveX video controls for them, and turns the controls' numeric error notifications
 * into per-channel log-on results and network error events. Load fills the channel dictionary and
 * the host, port, credentials and stream settings that every later call reads, so it must run
 * first. LogOn, LogOnAutoStart, InternetModeSet and ChangeStreamModeSet send CGI requests and
 * record the outcome in the channel's LogOnInfo.Result. While the inherited health-check status is
 * Stop, they set NG instead. FireNetworkErrorEvent writes a network error log row when a message
 * code applies and always forwards the event to ErrorEventManager.
 */
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net;
using Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera;


namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
	/// <summary>
	/// Holds one set of connection settings for the device and a dictionary of RadarChInfo entries
	/// keyed by channel number. ActiveX errors, log-on calls and certificate logging all find their
	/// channel through that dictionary.
	/// </summary>
	public class RadarComponent : IndependEquipment, IDisposable
	{
		#region member

		private int _cameraId;
		private CompressType _imageFormat;
		private float _jpegFrameRate;
		private ResolutionType _jpegResolution;
		private LogOnRetry _cameraRetryUid;
		private AudioStatusComponent _cameraAudioStatus;

		private bool _audioSetting;
		private int _audioFunction;

		private StreamType _baseStreamType;
		private StreamType _streamType;
		private int _SDStreamStatus1;
		private int _SDStreamStatus2;
		private int _performanceLimitMessage;
		private int _elZoomNoPermissionCheck;
		/// <summary>
		/// Error codes compared against errCode in activeX_Err. Each constant selects one branch of
		/// that switch; several codes share a branch.
		/// </summary>
		private const int MULTIPORT_SAME = 35;
		private const int UNIPORT_SAME = 36;
		private const int RESOLUTION_CHANGE = 901;
		private const int RESOLUTION_CHANGE_FROM_FISHEYE = 902;
		private const int RESOLUTION_OVER = 911;
		private const int KEEPALIVE_LOST = 2011;
		private const int CAMCONNECT_LOST = 2012;
		private const int ERR_HTTP_START = 2013;
		private const int ERR_VIDEO_LOSS = 2021;
		private const int ERR_DECODE = 2200;
		private const int ERR_RTSP_3001 = 3001;
		private const int ERR_RTSP_3002 = 3002;
		private const int ERR_RTSP_3003 = 3003;
		private const int ERR_RTSP_3004 = 3004;
		private const int ERR_RTSP_3005 = 3005;
		private const int ERR_RTSP_3006 = 3006;
		private const int ERR_RTSP_3007 = 3007;
		private const int ERR_RTSP_3008 = 3008;
		private const int ERR_IMAGE_FORMAT = 921;
		/// <summary>
		/// Also used as the starting frame rate handed to StreamModeCalculation in
		/// ChangeStreamModeSet.
		/// </summary>
		public const int HealthCheckTime = 30;
		public const int HttpTimeout = 10;
		public const int DECODE_ERR_5001 = 5001;
		public const int DECODE_ERR_5002 = 5002;
		public const int DECODE_ERR_5003 = 5003;
		public const int DECODE_ERR_5004 = 5004;
		public const int BUFFER_UNDERFLOW = 5106;
		public const int CHANGE_QSVtoIPP = 5107;
		private const int PC_MOR_FINISH_STUDY = 9010;
		private const int PC_MOR_INITIALIZE_STUDY = 9011;
		/// <summary>
		/// Of the codes from 13000 upward, only 13000 stores a result on the channel and raises an
		/// event. Every other one is only written to the log by activeX_Err.
		/// </summary>
		public const int ACTIVEX_STATE_ERR = 13000;
		public const int ACTIVEX_CREATE_PIN_ERR = 13001;
		public const int ACTIVEX_FILTER_SET_ERR = 13002;
		public const int ACTIVEX_FILTER_CONF_ERR = 13003;
		public const int ACTIVEX_FILTER_CONNECT_ERR = 13004;
		public const int ACTIVEX_FILTER_RUN_ERR = 13005;
		public const int ACTIVEX_MEDIA_CONTROL_RUN_ERR = 13006;
		public const int ACTIVEX_FILTER_STOP_ERR = 13200;
		public const int ACTIVEX_MEDIA_CONTROL_STOP_ERR = 13201;
		public const int ACTIVEX_FILTER_RELEASE_ERR = 13202;
		public const int ACTIVEX_DISCONNECT_ERR_13203 = 13203;
		public const int ACTIVEX_DISCONNECT_ERR_13204 = 13204;
		public const int ACTIVEX_DISCONNECT_ERR_13205 = 13205;
		public const int ACTIVEX_DISCONNECT_ERR_13206 = 13206;
		public const int ACTIVEX_DISCONNECT_ERR_13207 = 13207;
		public const int ACTIVEX_DISCONNECT_ERR_13208 = 13208;
		public const int ACTIVEX_DISCONNECT_ERR_13209 = 13209;
		public const int ACTIVEX_DISCONNECT_ERR_13210 = 13210;
		public const int ACTIVEX_DISCONNECT_ERR_13211 = 13211;
		public const int ACTIVEX_DISCONNECT_ERR_13212 = 13212;
		public const int ACTIVEX_DISCONNECT_ERR_13213 = 13213;
		public const int ACTIVEX_DISCONNECT_ERR_13214 = 13214;
		public const int ACTIVEX_DISCONNECT_ERR_13215 = 13215;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13216 = 13216;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13217 = 13217;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13218 = 13218;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13219 = 13219;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13220 = 13220;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13221 = 13221;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13222 = 13222;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13223 = 13223;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13224 = 13224;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13225 = 13225;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13226 = 13226;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13227 = 13227;
		public const int ACTIVEX_DISCONNECT_ERR_NOT_STOP_13228 = 13228;
    public const int ACTIVEX_REMOVE_FILTER_ERR_13300 = 13300;
    public const int ACTIVEX_REMOVE_FILTER_ERR_13301 = 13301;
    public const int ACTIVEX_REMOVE_FILTER_ERR_13302 = 13302;
    public const int ACTIVEX_REMOVE_FILTER_ERR_13303 = 13303;
    public const int ACTIVEX_REMOVE_FILTER_ERR_13304 = 13304;
    public const int ACTIVEX_REMOVE_FILTER_ERR_13305 = 13305;
    public const int ACTIVEX_REMOVE_FILTER_ERR_13306 = 13306;

		/// <summary>
		/// Maps channel number to RadarChInfo and is filled during Load. Dictionary.Add throws
		/// ArgumentException when a channel number is already present, for example when Load runs
		/// twice on one instance.
		/// </summary>
		private Dictionary<int, RadarChInfo> _multiSensorChInfoDictionary = new Dictionary<int, RadarChInfo>();
		private LogOnInfo _logOnInfo = new LogOnInfo();
		/// <summary>
		/// Time of the previous CAMCONNECT_LOST notification. One value is shared by all channels,
		/// and DateTime.MinValue means none has arrived yet.
		/// </summary>
		private DateTime _activexErrorTime = DateTime.MinValue;
		/// <summary>
		/// Per camera id, the time of the last ERR_VIDEO_LOSS notification.
		/// CheckFirstVideoLossError reads it to decide whether a repeated loss gets a log row.
		/// </summary>
		private Dictionary<int, DateTime> _activexVideoLossErrorTime = new Dictionary<int, DateTime>();

		/// <summary>
		/// Set by the four-argument Load overload before it delegates to the three-argument one.
		/// </summary>
		private string _connection = "";

		#endregion
		public int SDStreamStatus1
		{
			get { return _SDStreamStatus1; }
			set { _SDStreamStatus1 = value; }
		}
		public int SDStreamStatus2
		{
			get { return _SDStreamStatus2; }
			set { _SDStreamStatus2 = value; }
		}
		/// <summary>
		/// Component-level log-on info, separate from the LogOnInfo held by each channel.
		/// MulticastAutoCheck reads its multicast setting slots.
		/// </summary>
		public LogOnInfo LogOnInfo
		{
			get { return _logOnInfo; }
			set { _logOnInfo = value; }
		}
		/// <summary>
		/// Returns the live dictionary itself. Callers that add or remove entries change what
		/// activeX_Err and the certificate methods can look up.
		/// </summary>
		public Dictionary<int, RadarChInfo> EncoderChDictionary
		{
			get { return _multiSensorChInfoDictionary; }
		}

		public CompressType ImageFormat
		{
			get { return _imageFormat; }
		}

		public float JpegFrameRate
		{
			get { return _jpegFrameRate; }
		}

		public ResolutionType JpegResolution
		{
			get { return _jpegResolution; }
		}

		public AudioStatusComponent AudioStatus
		{
			get { return _cameraAudioStatus; }
		}

		public bool AudioSetting
		{
			get { return _audioSetting; }
		}

		public int AudioFunction
		{
			get { return _audioFunction; }
		}

		public EquipmentType EquipmentType
		{
			get { return _equipmentType; }
		}

		public StreamType BaseStreamType
		{
			get { return _baseStreamType; }
		}

		/// <summary>
		/// Equals BaseStreamType after Load. The setter lets callers switch streams while
		/// BaseStreamType keeps the value read from the database. MulticastAutoCheck reads this
		/// field.
		/// </summary>
		public StreamType StreamType
		{
			get { return _streamType; }
			set { _streamType = value; }
		}

    public int ElZoomNoPermissionCheck
    {
      get { return _elZoomNoPermissionCheck; }
    }

    /// <summary>
    /// Chooses the loader from the equipment type's IndependenceType info. Only the exact string
    /// "True" loads the device as its own equipment with all its camera rows. Any other value,
    /// including null, loads it under its parent equipment id as a "Camera" entry and reads only
    /// that one camera row.
    /// </summary>
    public override void Load(int id, EquipmentType equipmentType, string version)
    {
      if ("True" == equipmentType.GetInfo("IndependenceType"))
      {
        base.Load(id, equipmentType, version);
        ReadDbInfo(id);
      }
      else
      {
        // The parent's id goes to the base loader as the equipment id, while id is still passed
        // along as the camera id.
        base.Load(EquipmentManager.GetParentEquipmentId(id), equipmentType, version, "Camera", id);
        ReadDbInfoForUnderRecorder(id);
      }

      // These registry values are read after the database step because CheckAudioFunction uses
      // _dispCatalogName, which both ReadDbInfo and ReadDbInfoForUnderRecorder set.
      // Convert.ToBoolean on the integer gives true for any nonzero value.
      _audioSetting = Convert.ToBoolean(RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "AudioLivePlay"));
      _audioFunction = CapabilityInfoCommon.CheckAudioFunction(_dispCatalogName, _version);
      // A value above zero lets RESOLUTION_CHANGE notifications be upgraded to the reduce-drawing
      // variant in activeX_Err.
      _performanceLimitMessage = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "PerformanceLimitMessage");
      _elZoomNoPermissionCheck = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ElZoomNoPermissionCheck");
    }

    public override void Load(int id, EquipmentType equipmentType, string version, string connection)
    {
      // Assigned first so the value is already in place while the shared Load path runs.
      _connection = connection;
      Load(id, equipmentType, version);
    }

    /// <summary>
    /// Builds a control through the equipment type and tags it with this equipment id and the given
    /// camera id. The cast throws InvalidCastException if the created control is not a
    /// WebMediaActiveX.
    /// </summary>
    public override IVideoActiveX NewVideoActiveX(int cameraId, string type, bool dewarpCheckResult)
    {
      WebMediaActiveX activeX;

      activeX = (WebMediaActiveX)_equipmentType.NewControl(type);

      activeX.EquipmentId = _equipmentId;
      activeX.CameraId = cameraId;

      // Debug mode 2 overrides the registry display settings: ShowStreamStatus receives the mode
      // value itself and the colour is fixed. Any other mode value uses the ImageInfoDisplay
      // registry entries.
      if (ConstantManager.Instance.GetAsInt("WebVideoDebugMode") == 2)
      {
        activeX.ShowStreamStatus = ConstantManager.Instance.GetAsInt("WebVideoDebugMode");
        activeX.StreamStatusColor = 51455;
      }
      else
      {
        activeX.ShowStreamStatus = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ImageInfoDisplay");
        activeX.StreamStatusColor = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ImageInfoDisplayColor");
      }
      activeX.AutoTrackSetting = _autoTracking;
      // Each created control is wired to activeX_Err here. DeleteActiveXEvent and AddActiveXEvent
      // later detach and reattach the same handler.
      activeX.Err += new _DWebMediaEvents_ErrEventHandler(activeX_Err);

      return activeX;
    }

    /// <summary>
    /// Removing with a new delegate instance works because delegates compare equal when their
    /// target and method match. Calling AddActiveXEvent twice without a removal in between
    /// subscribes the handler twice, so one error is then handled twice.
    /// </summary>
    public override void DeleteActiveXEvent(IVideoActiveX activeX, int cameraId)
    {
      WebMediaActiveX _activeX = (WebMediaActiveX)activeX;

      _activeX.Err -= new _DWebMediaEvents_ErrEventHandler(activeX_Err);
    }

    public override void AddActiveXEvent(IVideoActiveX activeX, int cameraId)
    {
      WebMediaActiveX _activeX = (WebMediaActiveX)activeX;

      _activeX.Err += new _DWebMediaEvents_ErrEventHandler(activeX_Err);
    }

    /// <summary>
    /// Central handler for control errors. It finds the channel by the sender's ChannelNo. For
    /// codes that affect connectivity, it writes a LogOnResult into that channel's LogOnInfo and
    /// then calls FireNetworkErrorEvent, which derives the message code from that stored result.
    /// The many filter and pin codes are only logged.
    /// </summary>
    private void activeX_Err(object sender, _DWebMediaEvents_ErrEvent e)
    {
      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.activeX_Err() Start ip=" + _hostName + ", err=" + e.errCode.ToString());

      // The lookup runs before the health-check test. A ChannelNo missing from the dictionary
      // therefore throws KeyNotFoundException even while health checking is stopped.
      RadarChInfo RadarChInfo = EncoderChDictionary[((WebMediaActiveX)sender).ChannelNo];
      // When health checking is Stop, every code is ignored apart from the start, skip and end log
      // lines.
      if (_healthCheckStatus != HealthCheckStatus.Stop)
      {
        switch (e.errCode)
        {
          case MULTIPORT_SAME:
          case UNIPORT_SAME:
            // ポート複合
            RadarChInfo.LogOnInfo.Result = LogOnResult.PortCompositeError;
            // PortCompositeError maps to its own log code, so this produces both a database row
            // and an event.
            FireNetworkErrorEvent(NetworkErrorStatus.DropError, LogOnResult.PortCompositeError, RadarChInfo);
            break;

          case KEEPALIVE_LOST:
            // カメラ擬似切断
            RadarChInfo.LogOnInfo.Result = LogOnResult.NG;
            // NG maps to an empty message code in GetMessageId. The event therefore reaches
            // ErrorEventManager without a database log row.
            FireNetworkErrorEvent(NetworkErrorStatus.DropError, LogOnResult.NG, RadarChInfo);
            break;

          case CAMCONNECT_LOST:
            // カメラ切断
            DateTime dateTime;
            // A single disconnect is not reported; only a second one within 60 seconds of the
            // previous one is. Example: notifications at 0 s and 45 s are 45 s apart, and 45 <=
            // 60, so Timeout is fired. Another at 120 s is 75 s after the one at 45 s and is not.
            dateTime = DateTime.Now;

            // 初回起動は、可能性もあるので比較できるか確認
            if (!_activexErrorTime.Equals(DateTime.MinValue))
            {
              // 前回起動と入力
              TimeSpan ts;
              ts = dateTime - _activexErrorTime;
              long timeInterval = 60;
              APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent 計算時刻=" + timeInterval.ToString() + "発生時刻差=" + ts.TotalSeconds.ToString());
              if (ts.TotalSeconds <= timeInterval)
              {
                // カメラ切断エラーの返却
                RadarChInfo.LogOnInfo.Result = LogOnResult.Timeout;
                FireNetworkErrorEvent(NetworkErrorStatus.DropError, LogOnResult.Timeout, RadarChInfo);
              }
            }
            // The time is refreshed on every notification, reported or not, so the window always
            // measures from the most recent disconnect. Because the field is shared, disconnects
            // on different channels count against each other.
            _activexErrorTime = dateTime;
            break;

          case ERR_HTTP_START:
            // ビデオ受信スレッド停止/タイムアウトエラー
            WebMediaActiveX wm = (WebMediaActiveX)sender;
            // Clears the picture on this control only. No log-on result is stored and no event is
            // fired.
            wm.LeaveImageEnable = 0;
            wm.ClearImage();
            break;
          case ERR_VIDEO_LOSS:
            // ビデオロス
            bool resultCheck = CheckFirstVideoLossError(RadarChInfo.CameraId);
            RadarChInfo.LogOnInfo.Result = LogOnResult.ActivexVideoLossError;
            FireNetworkErrorEvent(NetworkErrorStatus.DropError, LogOnResult.ActivexVideoLossError, RadarChInfo, resultCheck);
            break;

          case ERR_RTSP_3001:
          case ERR_RTSP_3002:
          case ERR_RTSP_3003:
          case ERR_RTSP_3004:
          case ERR_RTSP_3005:
          case ERR_RTSP_3006:
          case ERR_RTSP_3007:
          case ERR_RTSP_3008:
            // カメラ通信エラー
            RadarChInfo.LogOnInfo.Result = LogOnResult.ActivexRtspError;
            // All eight RTSP codes store ActivexRtspError, which GetMessageId maps to the camera
            // timeout log code.
            FireNetworkErrorEvent(NetworkErrorStatus.DropError, LogOnResult.ActivexRtspError, RadarChInfo);
            break;

          case RESOLUTION_CHANGE:
          case RESOLUTION_CHANGE_FROM_FISHEYE:
            // 解像度変更
            NetworkErrorStatus networkErrorInfoCode = NetworkErrorStatus.ResolutionChange;
            LogOnResult result = LogOnResult.ResolutionChange;
            RadarChInfo.LogOnInfo.Result = LogOnResult.ResolutionChange;
            if (0 < _performanceLimitMessage)
            {
              int rawImageWidth = ((WebMediaActiveX)sender).RawImageWidth;
              int rawImageHeight = ((WebMediaActiveX)sender).RawImageHeight;
              int mpeg4DecMode = ((WebMediaActiveX)sender).MPEG4DecMode;
              if (FrameRateCalculation.CheckResolutionChangeReduceDrawing(rawImageWidth, rawImageHeight, mpeg4DecMode))
              {
                networkErrorInfoCode = NetworkErrorStatus.ResolutionChangeReduceDrawing;
                result = LogOnResult.ResolutionChangeReduceDrawing;
                RadarChInfo.LogOnInfo.Result = LogOnResult.ResolutionChangeReduceDrawing;
              }
            }
            FireNetworkErrorEvent(networkErrorInfoCode, result, RadarChInfo);
            break;

          case RESOLUTION_OVER:
            // 解像度オーバー
            if (_imageFormat == CompressType.H265)
            {
              // H265解像度オーバー
              RadarChInfo.LogOnInfo.Result = LogOnResult.ResolutionErrorOfH265;
            }
            else
            {
              // 一般の解像度オーバー
              RadarChInfo.LogOnInfo.Result = LogOnResult.ResolutionOver;
            }
            FireNetworkErrorEvent(NetworkErrorStatus.DropError, _logOnInfo.Result, RadarChInfo);
            break;

          case DECODE_ERR_5001:
          case DECODE_ERR_5002:
          case DECODE_ERR_5003:
          case DECODE_ERR_5004:
            // Decoder, buffer and decoder-switch codes are logged only. The channel's result is
            // unchanged and no event is raised.
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Decode Err:" + e.errCode.ToString());
            break;

          case BUFFER_UNDERFLOW:
            APLog.Print("Radar", APLog.LogLevel.ERR, "Buffer underflow in ActiveX");
            break;

          case CHANGE_QSVtoIPP:
            APLog.Print("Radar", APLog.LogLevel.ERR, "QSVからIPPへデコーダーの切り替わりが発生");
            break;

          case PC_MOR_FINISH_STUDY:
            {
              // PCMOR エラー(学習終了)
              WebMediaActiveX wmPf = (WebMediaActiveX)sender;
              // Sets the control's line step once learning ends. A per-camera normal learning
              // value is used only when the setting-software flag is 1, PCMOR is enabled for that
              // camera, and the value is nonzero. Otherwise PcMorAfterLearningTime applies. The
              // event carries LogOnResult.Ok and no message code.
              int learn = 0;
              if (PCMORComponent.Instance.PCMORLearningTimefromSettingSoftware == 1)
              {
                if (PCMORComponent.Instance.GetPCMOREnable(wmPf.CameraId) == true)
                {
                  learn = PCMORComponent.Instance.GetPCMORNormalLearn(wmPf.CameraId);
                }
              }

              if (learn == 0) //オフセット設定値が無かったら標準オフセットに戻す
              {
                wmPf.PCMORLinestep = PCMORComponent.Instance.PcMorAfterLearningTime;
              }
              else //オフセット設定値が有ったら設定値に戻して
              {
                wmPf.PCMORLinestep = learn;
              }
              FireNetworkErrorEvent(NetworkErrorStatus.PcMorLearnEnd, LogOnResult.Ok, RadarChInfo, false);
              break;
            }
          case PC_MOR_INITIALIZE_STUDY:
            {
              // PCMOR エラー(学習)   
              WebMediaActiveX wmPi = (WebMediaActiveX)sender;
              // Same selection as the finish case, but with the per-camera initial learning value
              // and PcMorBeforeLearningTime as the fallback. The event signals PcMorLearning with
              // no message code.
              int learn = 0;
              if (PCMORComponent.Instance.PCMORLearningTimefromSettingSoftware == 1)
              {
                if (PCMORComponent.Instance.GetPCMOREnable(wmPi.CameraId) == true)
                {
                  learn = PCMORComponent.Instance.GetPCMORInitialLearn(wmPi.CameraId);
                }
              }

              if (learn == 0) //オフセット設定値が無かったら標準オフセットに戻す
              {
                wmPi.PCMORLinestep = PCMORComponent.Instance.PcMorBeforeLearningTime;
              }
              else //オフセット設定値が有ったら設定値に戻して
              {
                wmPi.PCMORLinestep = learn;
              }              
              FireNetworkErrorEvent(NetworkErrorStatus.PcMorLearning, LogOnResult.Ok, RadarChInfo, false);
              break;
            }
          case ERR_DECODE:
            // Fired without a message code and without changing the channel's stored result.
            FireNetworkErrorEvent(NetworkErrorStatus.RetryDecodeError, LogOnResult.NG, RadarChInfo, false);
            break;
          case ERR_IMAGE_FORMAT:
            // 映像フォーマットエラー
            if (CheckAfterReboot())
            {
              FireNetworkErrorEvent(NetworkErrorStatus.ImageFormatError, LogOnResult.StreamTypeMismatchError, RadarChInfo, false);
            }
            else
            {
              FireNetworkErrorEvent(NetworkErrorStatus.ImageFormatError, LogOnResult.StreamTypeMismatchError, RadarChInfo);
            }
            break;

          // ActiveX ステータスエラー
          case ACTIVEX_STATE_ERR:
            // Stored so later readers of LogOnInfo.Result see the state mismatch. The event that
            // follows carries no message code.
            RadarChInfo.LogOnInfo.Result = LogOnResult.ActiveXStateMissmatchError;
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13000: Status error (Not INITIALIZE) ,IP =" + _hostName);
            FireNetworkErrorEvent((NetworkErrorStatus)UNIPORT_SAME, LogOnResult.ActiveXStateMissmatchError, RadarChInfo, false);
            break;

          // ActiveX CreatePin エラー(RTSPのみ)
          case ACTIVEX_CREATE_PIN_ERR:
            // From here on, each ActiveX pipeline code only writes an ERR line with the host name.
            // The channel result and events are untouched.
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13001: CreatePin error ,IP =" + _hostName);
            break;

          // ActiveX FilterSet エラー
          case ACTIVEX_FILTER_SET_ERR:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13002: FilterSet error ,IP =" + _hostName);
            break;

          // ActiveX FilterConf エラー
          case ACTIVEX_FILTER_CONF_ERR:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13003: FilterConf error ,IP =" + _hostName);
            break;

          // ActiveX FilterConnect エラー
          case ACTIVEX_FILTER_CONNECT_ERR:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13004: FilterConnect error ,IP =" + _hostName);
            break;

          // ActiveX FilterRun エラー
          case ACTIVEX_FILTER_RUN_ERR:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13005: FilterRun error ,IP =" + _hostName);
            break;
				
					// ActiveX Run エラー(ポートがHTTPの場合の一部)
					case ACTIVEX_MEDIA_CONTROL_RUN_ERR:
						APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13006: m_pMediaControl->Run error ,IP =" + _hostName);
            break;
					
					// ActiveX FilterStop エラー
					case ACTIVEX_FILTER_STOP_ERR:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13200: FilterStop error ,IP =" + _hostName);
            break;

          // ActiveX Stop エラー(ポートがHTTPの場合の一部)
          case ACTIVEX_MEDIA_CONTROL_STOP_ERR:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13201: m_pMediaControl->Stop error ,IP =" + _hostName);
            break;

          // ActiveX FilterRelease エラー
          case ACTIVEX_FILTER_RELEASE_ERR:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13202: FilterRelease error ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー(RTPReceiver以外)
          case ACTIVEX_DISCONNECT_ERR_13203:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13203: Disconnect error E_FAIL (RTPReceiverOutputPin) ,IP =" + _hostName);
						break;

					// ActiveX Disconnect エラー(RTSPReceiver)
					case ACTIVEX_DISCONNECT_ERR_13204:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13204: Disconnect error E_FAIL (RTSPReceiverOutputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー(H264RTPRPH 1)
          case ACTIVEX_DISCONNECT_ERR_13205:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13205: Disconnect error E_FAIL (H264RPHInputPin1) ,IP =" + _hostName);
						break;
					
					// ActiveX Disconnect エラー(H264RTPRPH 2)
					case ACTIVEX_DISCONNECT_ERR_13206:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13206: Disconnect error E_FAIL (H264RPHOutputPin) ,IP =" + _hostName);
            break;
					
					// ActiveX Disconnect エラー(デコーダ)
					case ACTIVEX_DISCONNECT_ERR_13207:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13207: Disconnect error E_FAIL (H264DecInputPin) ,IP =" + _hostName);
            break;
					
					// ActiveX Disconnect エラー(コンバイナ/スプリッタ)
					case ACTIVEX_DISCONNECT_ERR_13208:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13208: Disconnect error E_FAIL (H264DecOutputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー(H265デコーダ)
          case ACTIVEX_DISCONNECT_ERR_13209:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13209: Disconnect error E_FAIL (H265DecInputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー(H265コンバイナ/スプリッタ)
          case ACTIVEX_DISCONNECT_ERR_13210:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13210: Disconnect error E_FAIL (H265DecOutputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー(Playback)
          case ACTIVEX_DISCONNECT_ERR_13211:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13211: Disconnect error E_FAIL (PlaybackInputPin) ,IP =" + _hostName);
						break;
					
					// ActiveX Disconnect エラー
					case ACTIVEX_DISCONNECT_ERR_13212:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13212: Disconnect error E_FAIL (PlaybackOutputPin) ,IP =" + _hostName);
            break;
					
					// ActiveX Disconnect エラー(SampleGrabber)
					case ACTIVEX_DISCONNECT_ERR_13213:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13213: Disconnect error E_FAIL (SampleGrabberInputPin) ,IP =" + _hostName);
            break;
					
					// ActiveX Disconnect エラー
					case ACTIVEX_DISCONNECT_ERR_13214:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13214: Disconnect error E_FAIL (SampleGrabberOutputPin) ,IP =" + _hostName);
            break;
					
					// ActiveX Disconnect エラー(Render)
					case ACTIVEX_DISCONNECT_ERR_13215:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13215: Disconnect error E_FAIL (RenderInputPin) ,IP =" + _hostName);
            break;
					
					// ActiveX Disconnect エラー
					case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13216:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13216: Disconnect error Not Stopped (RTPReceiverOutputPin) ,IP =" + _hostName);
						break;

					// ActiveX Disconnect エラー
					case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13217:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13217: Disconnect error Not Stopped (RTSPReceiverOutputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー
          case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13218:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13218: Disconnect error Not Stopped (H264RPHInputPin1) ,IP =" + _hostName);
						break;
					
					// ActiveX Disconnect エラー
					case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13219:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13219: Disconnect error Not Stopped (H264RPHOutputPin) ,IP =" + _hostName);
            break;
					
					// ActiveX Disconnect エラー
					case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13220:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13220: Disconnect error Not Stopped (H264DecInputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー
          case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13221:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13221: Disconnect error Not Stopped (H264DecOutputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー
          case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13222:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13222: Disconnect error Not Stopped (H265DecInputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー
          case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13223:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13223: Disconnect error Not Stopped (H265DecOutputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー
          case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13224:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13224: Disconnect error Not Stopped (PlaybackInputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー
          case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13225:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13225: Disconnect error Not Stopped (PlaybackOutputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー
          case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13226:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13226: Disconnect error Not Stopped (SampleGrabberInputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー
          case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13227:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13227: Disconnect error Not Stopped (SampleGrabberOutputPin) ,IP =" + _hostName);
            break;

          // ActiveX Disconnect エラー
          case ACTIVEX_DISCONNECT_ERR_NOT_STOP_13228:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13228: Disconnect error Not Stopped (RenderInputPin) ,IP =" + _hostName);
						break;
					
					// ActiveX RemoveFilter エラー
					case ACTIVEX_REMOVE_FILTER_ERR_13300:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13300: RemoveFilter error (RTPReceiver) ,IP =" + _hostName);
            break;

          // ActiveX RemoveFilter エラー
          case ACTIVEX_REMOVE_FILTER_ERR_13301:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13301: RemoveFilter error (RTSPReceiver) ,IP =" + _hostName);
            break;
					// ActiveX RemoveFilter エラー
					case ACTIVEX_REMOVE_FILTER_ERR_13302:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13302: RemoveFilter error (H264RTPRPH) ,IP =" + _hostName);
            break;
					
					// ActiveX RemoveFilter エラー
					case ACTIVEX_REMOVE_FILTER_ERR_13303:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13303: RemoveFilter error (H264DecodeFilter) ,IP =" + _hostName);
            break;

          // ActiveX RemoveFilter エラー
          case ACTIVEX_REMOVE_FILTER_ERR_13304:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13304: RemoveFilter error (H265DecodeFilter) ,IP =" + _hostName);
            break;

          // ActiveX RemoveFilter エラー
          case ACTIVEX_REMOVE_FILTER_ERR_13305:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13305: RemoveFilter error (Playback) ,IP =" + _hostName);
            break;
					
					// ActiveX RemoveFilter エラー
					case ACTIVEX_REMOVE_FILTER_ERR_13306:
            APLog.Print("Radar", APLog.LogLevel.ERR, "ActiveX Notify = 13306: RemoveFilter error (SampleGrabber) ,IP =" + _hostName);
            break;				
				}
      }
      else
      {
        APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.activeX_Err() ヘルスチェックOK以外の為処理なし ip=" + _hostName + ", err=" + e.errCode.ToString());
      }
      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.activeX_Err() End ip=" + _hostName + ", err=" + e.errCode.ToString());
    }

    /// <summary>
    /// Returns true for a camera's first video loss, or when more than VideoLossInterval*3 seconds
    /// have passed since its previous one, and false inside that window. Example: VideoLossInterval
    /// 10 gives 30 s. Losses at 0 s, 20 s and 55 s return true, false (20 &lt;= 30) and true (35
    /// &gt; 30).
    /// </summary>
    private bool CheckFirstVideoLossError(int cameraId)
    {
      bool resultCeck = true;
      if (_activexVideoLossErrorTime.ContainsKey(cameraId))
      {
        TimeSpan ts;
        ts = DateTime.Now - _activexVideoLossErrorTime[cameraId];
        //初回起動から次回起動までの計算時刻
        long timeInterval = ConstantManager.Instance.GetAsInt("VideoLossInterval") * 3;
        APLog.Print("Radar", APLog.LogLevel.INFO, "CapabilityCamera.CheckFirstVideoLossError() 計算時刻=" + timeInterval.ToString() + ", 発生時刻差=" + ts.TotalSeconds.ToString());
        if (ts.TotalSeconds <= timeInterval)
        {
          resultCeck = false;
        }
        // The timestamp is updated even when the result is false. A steady run of losses less than
        // the window apart therefore keeps suppressing the log.
        _activexVideoLossErrorTime[cameraId] = DateTime.Now;
      }
      else
      {
        _activexVideoLossErrorTime[cameraId] = DateTime.Now;
      }
      return resultCeck;
    }
		/// <summary>
		/// Reports whether now is still within ImageFormatErrorTime minutes after the reboot time
		/// stored in the registry. Example: a reboot at 12:00:00 with an offset of 5 gives a limit
		/// of 12:05:00, so a call at 12:03:00 returns true and one at 12:06:00 returns false. Any
		/// exception is caught and yields false.
		/// </summary>
		private static bool CheckAfterReboot()
		{
			try
			{
				// SETTING SOFTWAREでの再起動時間取得
				string time = RegistryFolder.Instance?.GetKey("ASM300_SettingMonitor").GetStringValue("SettingRebootDateTime");

				DateTime parseTime = DateTime.MinValue;
				double timeInterval = 0;
				string format = "yyyyMMddHHmmss";
				// オフセット時間をXMLから取得
				if (DateTime.TryParseExact(time, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out parseTime))
				{
					// If ConstantManager.Instance is null, the nullable stays null and the cast to
					// double throws InvalidOperationException, which the catch turns into false.
					int? timeIntervalTemp = ConstantManager.Instance?.GetAsInt("ImageFormatErrorTime");
					timeInterval = (double)timeIntervalTemp;
					// 再起動時間 + オフセットタイム
					parseTime = parseTime.AddMinutes(timeInterval);
					if (parseTime > DateTime.Now)
					{
						APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.CheckAfterReboot() 再起動直後 now=" + DateTime.Now.ToString(format, CultureInfo.CurrentCulture) + ", reboot=" + time + ", xmlMin=" + timeInterval.ToString());
						return true;
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.CheckAfterReboot() ex=" + ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Convenience overload that always asks for a message code.
		/// </summary>
		public void FireNetworkErrorEvent(NetworkErrorStatus networkErrorInfo, LogOnResult result, RadarChInfo RadarChInfo)
		{
			FireNetworkErrorEvent(networkErrorInfo, result, RadarChInfo, true);
		}

    /// <summary>
    /// Derives the message code from the channel's stored LogOnInfo.Result, so callers assign that
    /// result before calling. When the channel is null, only the start and end lines are logged.
    /// </summary>
    public void FireNetworkErrorEvent(NetworkErrorStatus networkErrorInfo, LogOnResult result, RadarChInfo RadarChInfo, bool message)
    {
      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.FireNetworkErrorEvent() Start ip=" + _hostName);

      // 送信
      if (RadarChInfo != null)
      {
        string messageCode;
        // With message false, the code is empty. This skips the database row below but still lets
        // the event reach ErrorEventManager.
        if (message)
        {
          messageCode = GetMessageId(RadarChInfo.LogOnInfo.Result);
        }
        else
        {
          messageCode = "";
        }

        // One clock reading supplies the log row's GMT time, summer-time flag and time zone as
        // well as the event's timestamp, so both agree.
        AsDateTime clock = AsDateTime.FromNow();

        // Empty, OK and reduce-drawing codes are kept out of the database log, but the event built
        // next still carries them. Example: a ResolutionChangeReduceDrawing result maps to its
        // code and gets no row, yet subscribers receive that code.
        if (messageCode != "" && messageCode != "NW_LOG_CAMERAUID_OK" && messageCode != "NW_LOG_CAMERA_RESOLUTION_CHANGE_REDUCE_DRAWING")
        {
          ASDBRemoteObjectWrapper.AddNetworkErrorLog(clock.Gmt, messageCode, _equipmentId, RadarChInfo.CameraId, clock.Summertime, clock.TimeZone);
        }

        APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent ネットワーク障害ログ出力=" + messageCode);
        NetworkErrorEventArgs e = new NetworkErrorEventArgs(_equipmentId, RadarChInfo.CameraId, messageCode, networkErrorInfo, clock, false);

        ErrorEventManager.Instance.FireNetworkErrorEvent(e);
      }
      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.FireNetworkErrorEvent() End ip=" + _hostName);
    }


    /// <summary>
    /// Logs on one channel. An empty Uid means there is no session: the host name must first
    /// resolve, and then the LogOnInfo returned by LogOnCgiSender replaces the channel's object
    /// entirely. A non-empty Uid is taken as an existing session and marked Ok with no request.
    /// With health checking stopped, the result is NG.
    /// </summary>
    public void LogOn(RadarChInfo encoderChInfo)
    {
      // TickCount is read here and at the end only to log the elapsed milliseconds.
      int sTime = Environment.TickCount;

      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.CameraLogOn() Start ip=" + _hostName);
      if (_healthCheckStatus != HealthCheckStatus.Stop)
      {
        if (String.IsNullOrEmpty(encoderChInfo.LogOnInfo.Uid))
        {
          if (ConvertHostNameToIpAddress().Equals(true))
          {
            encoderChInfo.LogOnInfo =
              LogOnCgiSender.Instance.SendCgi(LogOnCgiSender.RetryState.NotRetry,
                                              _hostName,
                                              _httpPort,
                                              _userName,
                                              _password,
                                              (CompressType)(byte)encoderChInfo.ImageFormat,
                                              (ResolutionType)(byte)encoderChInfo.JpegResolution,
                                              (StreamType)encoderChInfo.StreamType,
                                              encoderChInfo.ChNumber,
                                              _proxyName,
                                              _proxyPort,
                                              _proxySetting,
                                              _audioSetting,
                                              _ssl,
                                              _authentication,
                                              _fourStreamMode);
          }
          else
          {
            APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.CameraLogOn() ★ホスト名変換失敗");
            // A resolution failure is recorded as Timeout, which GetMessageId maps to an empty
            // code.
            encoderChInfo.LogOnInfo.Result = LogOnResult.Timeout;
          }
        }
        else
        {
          encoderChInfo.LogOnInfo.Result = LogOnResult.Ok;
        }

      }
      else
      {
        encoderChInfo.LogOnInfo.Result = LogOnResult.NG;
      }

      sTime = Environment.TickCount - sTime;
      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.CameraLogOn() End ip=" + _hostName + ", ★Time=" + sTime);
    }

    /// <summary>
    /// Works like LogOn, but first looks for a cached multicast LogOnInfo keyed by equipment id,
    /// stream type and camera id as strings, and may afterwards send the auto-start CGI. The cache
    /// is filled only after an Ok multicast log-on that MulticastAutoCheck accepts.
    /// </summary>
    public void LogOnAutoStart(RadarChInfo encoderChInfo)
    {
      int sTime = Environment.TickCount;

      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.LogOnAutoStart() Start ip=" + _hostName);
      if (_healthCheckStatus != HealthCheckStatus.Stop)
      {
        if (!MultiAutoLogOnInfoManager.Instance.Search(_equipmentId.ToString(), encoderChInfo.StreamType.ToString(), encoderChInfo.CameraId.ToString()))
        {
          if (String.IsNullOrEmpty(encoderChInfo.LogOnInfo.Uid))
          {
            if (ConvertHostNameToIpAddress().Equals(true))
            {
              encoderChInfo.LogOnInfo =
                LogOnCgiSender.Instance.SendCgi(LogOnCgiSender.RetryState.NotRetry,
                                                _hostName,
                                                _httpPort,
                                                _userName,
                                                _password,
                                                (CompressType)(byte)encoderChInfo.ImageFormat,
                                                (ResolutionType)(byte)encoderChInfo.JpegResolution,
                                                (StreamType)encoderChInfo.StreamType,
                                                encoderChInfo.ChNumber,
                                                _proxyName,
                                                _proxyPort,
                                                _proxySetting,
                                                _audioSetting,
                                                _ssl,
                                                _authentication,
                                                _fourStreamMode);

            }
            else
            {
              APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.LogOnAutoStart() ★ホスト名変換失敗");
              encoderChInfo.LogOnInfo.Result = LogOnResult.Timeout;
            }
          }
          else
          {
            encoderChInfo.LogOnInfo.Result = LogOnResult.Ok;
          }
          if ((encoderChInfo.LogOnInfo != null)
              && (encoderChInfo.LogOnInfo.Result == LogOnResult.Ok)
              && (encoderChInfo.LogOnInfo.Delivery == Delivery.Multicast)
              && (MulticastAutoCheck()))
          {
            // A clone is stored so later changes to the channel's LogOnInfo leave the cached copy
            // alone.
            MultiAutoLogOnInfoManager.Instance.Add(_equipmentId.ToString(), encoderChInfo.StreamType.ToString(), encoderChInfo.CameraId.ToString(), (LogOnInfo)encoderChInfo.LogOnInfo.Clone());
          }
        }
        else
        {
          // On a cache hit, no log-on request is sent. The cached entry is cloned so the channel
          // and the cache do not share one object.
          object info = MultiAutoLogOnInfoManager.Instance.GetValue(_equipmentId.ToString(), encoderChInfo.StreamType.ToString(), encoderChInfo.CameraId.ToString());
          encoderChInfo.LogOnInfo = (LogOnInfo)info;
          encoderChInfo.LogOnInfo = (LogOnInfo)encoderChInfo.LogOnInfo.Clone();
        }
        // AutoStartOnCgiCheck changes the matching multicast setting mode before the request goes
        // out. A later call on the same LogOnInfo then sees On or On_image and sends nothing.
        if ((encoderChInfo.LogOnInfo.Result == LogOnResult.Ok)
            && (AutoStartOnCgiCheck(encoderChInfo)))
        {
          // On success, the updated LogOnInfo with its new mode replaces the cached one. On
          // failure, the cache entry is removed so the next call logs on afresh, and the channel
          // records the auto-start authentication error.
          if (CameraAutoStartCgiSender.SendCgi(_hostName, _httpPort, _userName, _password, (CompressType)(int)(byte)encoderChInfo.ImageFormat, (StreamType)encoderChInfo.StreamType, _proxyName, _proxyPort, _proxySetting, _sslFlag, _authentication))
          {
            MultiAutoLogOnInfoManager.Instance.Add(_equipmentId.ToString(), encoderChInfo.StreamType.ToString(), encoderChInfo.CameraId.ToString(), (LogOnInfo)encoderChInfo.LogOnInfo.Clone());
          }
          else
          {
            MultiAutoLogOnInfoManager.Instance.Delete(_equipmentId.ToString(), encoderChInfo.StreamType.ToString(), encoderChInfo.CameraId.ToString());
            encoderChInfo.LogOnInfo.Result = LogOnResult.MulticastAutoStartAuthenticationError;
          }
        }
      }
      else
      {
        encoderChInfo.LogOnInfo.Result = LogOnResult.NG;
      }

      sTime = Environment.TickCount - sTime;
      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.LogOnAutStart() End ip=" + _hostName + ", ★Time=" + sTime);
    }

    /// <summary>
    /// Sends the internet-mode CGI only when the channel is logged on Ok and
    /// InternetModeSetCgiCheck agrees; the &amp;&amp; chain stops before sending otherwise. Only a
    /// failed send changes the result.
    /// </summary>
    public void InternetModeSet(RadarChInfo encoderChInfo)
    {
      int sTime = Environment.TickCount;

      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.InternetModeSet() Start ip=" + _hostName);
      if (_healthCheckStatus != HealthCheckStatus.Stop)
      {
        if ((encoderChInfo.LogOnInfo.Result == LogOnResult.Ok)
            && (InternetModeSetCgiCheck(encoderChInfo))
            && (CameraInternetModeSetCgiSender.SendCgi(_hostName, _httpPort, _userName, _password, (CompressType)(int)(byte)encoderChInfo.ImageFormat, (StreamType)encoderChInfo.StreamType, _proxyName, _proxyPort, _proxySetting, _sslFlag, _authentication) == false))
        {
          encoderChInfo.LogOnInfo.Result = LogOnResult.InternetModeSetAuthenticationError;
        }
      }
      else
      {
        encoderChInfo.LogOnInfo.Result = LogOnResult.NG;
      }
      sTime = Environment.TickCount - sTime;
      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.InternetModeSet() End ip=" + _hostName + ", ★Time=" + sTime);
    }

    /// <summary>
    /// Clears the session data held in the channel's LogOnInfo. A null channel is ignored.
    /// </summary>
    public void LogOff(RadarChInfo RadarChInfo)
    {
      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.CameraLogOff() Start ip=" + _hostName);

      if (RadarChInfo != null)
      {
        RadarChInfo.LogOnInfo.CameraDataClear();
      }
      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.CameraLogOff() End ip=" + _hostName);
    }

    /// <summary>
    /// Clears Uid first so the next LogOn sends a fresh log-on request instead of reporting Ok for
    /// the old session. The retry starts with the result already stored on the channel. Does
    /// nothing while health checking is Stop or when the channel is null.
    /// </summary>
    public void StartLogOnRetry(LogOnResult result, RadarChInfo RadarChInfo)
    {
      if ((_healthCheckStatus != HealthCheckStatus.Stop) && (RadarChInfo != null))
      {
        RadarChInfo.LogOnInfo.Uid = string.Empty;
        RadarChInfo.LogOnRetry.StartLogOnRetry(RadarChInfo.LogOnInfo.Result);
      }
    }

    public void StopLogOnRetry(RadarChInfo encoderChInfo)
    {
      if (encoderChInfo != null)
      {
        encoderChInfo.LogOnRetry.StopLogOnRetry();
      }
    }

    /// <summary>
    /// Starts the channel's audio-status requests. A null channel or a null AudioStatus throws
    /// NullReferenceException, for instance after Dispose has cleared AudioStatus.
    /// </summary>
    public void StartAudioStatus(RadarChInfo encoderChInfo)
    {
      //音声ステータス取得
      encoderChInfo.AudioStatus.StartCgi();
    }

    /// <summary>
    /// Counterpart of StartAudioStatus, with the same behaviour on null.
    /// </summary>
    public void StopAudioStatus(RadarChInfo encoderChInfo)
    {
      //音声ステータス通信終了
      encoderChInfo.AudioStatus.StopCgi();
    }

    /// <summary>
    /// Loads an independent device. Proxy settings come from the system setting only when
    /// UseHttpFlag is set; equipment-level flags come next, then one RadarChInfo per camera row.
    /// GetEquipmentInfo must leave equipment non-null, or the first member access throws.
    /// </summary>
    private void ReadDbInfo(int equipmentId)
    {
      EquipmentModel equipment = null;
      ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref equipment);

      _proxySetting = equipment.UseHttpFlag;
      SystemSettingModel systemSetting = null;
      ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting);
      if (_proxySetting == true)
      {
        _proxyName = systemSetting.HttpProxyAddress;
        _convertedProxyName = systemSetting.HttpProxyAddress;
        // A null proxy address becomes an empty string, so the values passed on to the CGI senders
        // are empty rather than null.
        if (_proxyName == null)
        {
          _proxyName = string.Empty;
          _convertedProxyName = string.Empty;
        }
        _proxyPort = systemSetting.HttpProxyPortNo;
      }

      _internetModeSetting = equipment.UseFtpFlag;
      _sslFlag = equipment.SslFlag;
      _authentication = equipment.Authentication;
      _autoTracking = equipment.AutoTracking;
      _fourStreamMode = equipment.FourStreamMode;

      Collection<CameraModel> cameraList = new Collection<CameraModel>();

      // A return value of 0 is taken as success. Any other value leaves the dictionary empty.
      if (ASDBRemoteObjectWrapper.GetCameraList(equipmentId, ref cameraList) == 0)
      {
        foreach (CameraModel camera in cameraList)
        {
          // These fields are overwritten on each pass. With several cameras, the connection and
          // stream settings of the last row in the list are the ones the component keeps.
          // Credentials come from the equipment row, not from the camera row.
          _hostName = camera.IPAddress;
          _convertedHostName = camera.IPAddress;
          _httpPort = camera.HttpPortNo;
          _userName = equipment.EquipmentLoginId;
          _password = SecureStringConverter.Encode(equipment.EquipmentLoginPass);
          _imageFormat = (CompressType)(byte)camera.CompressType;
          _jpegFrameRate = camera.FrameRate;
          _jpegResolution = (ResolutionType)(byte)camera.ResolutionType;
          _cameraId = camera.CameraId;
          _baseStreamType = (StreamType)camera.StreamType;
          _streamType = (StreamType)camera.StreamType;
          _dispCatalogName = camera.DispCatalogName;
          if (camera.Ssl == 1)
          {
            _ssl = true;
          }
          else
          {
            _ssl = false;
          }
          if (camera.Cipher == 1)
          {
            _cipher = true;
          }
          else
          {
            _cipher = false;
          }
          _cipherKey = camera.CipherKey;
          _zentelix = (ZentelixType)camera.Zentelix;

          short channelId = (short)camera.ChannelId;
          int socketPort = camera.CompressType;
          float cameraFrameRate = camera.FrameRate;
          int cameraId = camera.CameraId;
          int cameraResolutionType = camera.ResolutionType;
          int streamType = camera.StreamType;

          // The CompressType value goes into the socketPort argument. LogOnRetry and AudioStatus
          // are bound to this component and the same channel id that keys the dictionary.
          RadarChInfo chInfo = new RadarChInfo(channelId, socketPort, cameraFrameRate, cameraId, cameraResolutionType, streamType);
          chInfo.LogOnRetry = new LogOnRetry(this, channelId);
          chInfo.AudioStatus = new AudioStatusComponent(this, channelId);
          chInfo.LogOnInfo = new LogOnInfo();

          // Dictionary.Add throws ArgumentException if two camera rows share a ChannelId.
          EncoderChDictionary.Add((int)channelId, chInfo);
        }
      }
    }

    /// <summary>
    /// Loads a camera registered under a parent recorder. Credentials and internet mode come from
    /// the camera row, and the image format is read from FtpPortNo. If GetCameraInfo does not
    /// return 0, nothing is loaded and the dictionary stays empty.
    /// </summary>
    private void ReadDbInfoForUnderRecorder(int cameraId)
    {
      CameraModel camera = null;

      if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref camera) == 0)
      {
        _cameraId = cameraId;

        _hostName = camera.IPAddress;
        _convertedHostName = camera.IPAddress;
        _httpPort = camera.HttpPortNo;
        _userName = camera.CameraLogId;
        _password = SecureStringConverter.Encode(camera.CameraLogPass);
        //RadarではレコーダIVの登録内容：FtpPortNo　＞　カメラ映像フォーマット
        _imageFormat = (CompressType)(byte)camera.FtpPortNo;
        _jpegFrameRate = camera.FrameRate;
        _jpegResolution = (ResolutionType)(byte)camera.ResolutionType;
        _baseStreamType = (StreamType)camera.StreamType;
        _streamType = (StreamType)camera.StreamType;
        _dispCatalogName = camera.DispCatalogName;
        _authentication = camera.Authentication;
        // Only the value 1 enables internet mode; any other value disables it.
        if (camera.InternetModeType == 1)
        {
          _internetModeSetting = true;
        }
        else
        {
          _internetModeSetting = false;
        }
        if (camera.Ssl == 1)
        {
          _ssl = true;
        }
        else
        {
          _ssl = false;
        }
        if (camera.Cipher == 1)
        {
          _cipher = true;
        }
        else
        {
          _cipher = false;
        }
        //自動追尾
        _autoTracking = camera.AutoTracking;
        //4ストリームモード
        _fourStreamMode = camera.FourStreamMode;
        _cipherKey = camera.CipherKey;
        _zentelix = (ZentelixType)camera.Zentelix;

        // RadarChInfo is built with EncChannelId, but the dictionary key, LogOnRetry and
        // AudioStatus use ChannelId. A control's ChannelNo must therefore equal ChannelId for
        // activeX_Err to find this channel.
        short channelId = (short)camera.EncChannelId;
        int socketPort = camera.FtpPortNo;
        float cameraFrameRate = camera.FrameRate;
        int _cameraResolutionType = camera.ResolutionType;
        int streamType = camera.StreamType;

        RadarChInfo chInfo = new RadarChInfo(channelId, socketPort, cameraFrameRate, cameraId, _cameraResolutionType, streamType);
        chInfo.LogOnRetry = new LogOnRetry(this, camera.ChannelId);
        chInfo.AudioStatus = new AudioStatusComponent(this, camera.ChannelId);
        chInfo.LogOnInfo = new LogOnInfo();
        EncoderChDictionary.Add(camera.ChannelId, chInfo);
      }
    }

    /// <summary>
    /// Maps a log-on result to a network error log code. NG, Timeout, ResolutionChange and every
    /// result not listed give an empty string, which FireNetworkErrorEvent treats as no log row.
    /// </summary>
    private static string GetMessageId(LogOnResult result)
    {
      string eventCode;
      switch (result)
      {
        case LogOnResult.Ok:
          eventCode = "NW_LOG_CAMERAUID_OK";
          break;
        case LogOnResult.NG:
          eventCode = "";
          break;
        case LogOnResult.UserAttestationError:
          eventCode = "NW_LOG_CAMERAUSER_ERR";
          break;
        case LogOnResult.AuthenticationErr:
          eventCode = "NW_LOG_AUTHENTICATION_ERR";
          break;
        case LogOnResult.PortCompositeError:
          eventCode = "NW_LOG_PORT_COMPOSITE";
          break;
        case LogOnResult.UserExcess:
          eventCode = "NW_LOG_EXCESS_ERR";
          break;
        case LogOnResult.Timeout:
          eventCode = "";
          break;
        case LogOnResult.ResolutionError:
          eventCode = "NW_LOG_CAMERA_RESOLUTION_ERR";
          break;
        case LogOnResult.StreamTypeMismatchError:
          eventCode = "NW_LOG_CAMERA_STREAMTYPE_MISMATCH_ERR";
          break;
        case LogOnResult.StreamTypeOffError:
          eventCode = "NW_LOG_CAMERA_STREAMTYPE_OFF_ERR";
          break;
        case LogOnResult.ActivexVideoLossError:
          eventCode = "NW_LOG_ACTIVEX_VIDEO_LOSS_ERR";
          break;
        case LogOnResult.G711Error:
          eventCode = "NW_LOG_G711_ERR";
          break;
        case LogOnResult.MulticastAutoStartAuthenticationError:
          eventCode = "NW_LOG_MULTICAST_AUTO_START_AUTHENTICATION_ERR";
          break;
        case LogOnResult.ActivexRtspError:
          // ActivexRtspError shares the camera timeout code.
          eventCode = "NW_LOG_CAMERA_TIMEOUT_ERR";
          break;
        case LogOnResult.InternetModeSetAuthenticationError:
          eventCode = "NW_LOG_INTERNET_MODE_SET_AUTHENTICATION_ERR";
          break;
        case LogOnResult.ResolutionChange:
          eventCode = "";
          break;
        case LogOnResult.ResolutionChangeReduceDrawing:
          eventCode = "NW_LOG_CAMERA_RESOLUTION_CHANGE_REDUCE_DRAWING";
          break;
        case LogOnResult.ResolutionOver:
          eventCode = "NW_LOG_CAMERA_RESOLUTION_OVER";
          break;
        case LogOnResult.ResolutionErrorOfH265:
          eventCode = "NW_LOG_CAMERA_RESOLUTION_ERR_OF_H265";
          break;
        case LogOnResult.CertificateErr:
          eventCode = "NW_LOG_CERTIFICATE_ERR";
          break;
        case LogOnResult.CertificateErrExpiredDate:
          eventCode = "NW_LOG_CERTIFICATE_ERR_EXPIRED_DATE";
          break;
        case LogOnResult.CertificateErrNameMismatch:
          eventCode = "NW_LOG_CERTIFICATE_ERR_NAME_MISMATCH";
          break;
				case LogOnResult.HttpsConnectionRefused:
					eventCode = "NW_LOG_HTTPS_CONNECTION_REFUSED";
					break;
        case LogOnResult.FourStreamModeError:
          eventCode = "NW_LOG_FOUR_STREAM_MODE_ERR";
          break;
        default:
          eventCode = "";
          break;
      }
      return eventCode;
    }

    /// <summary>
    /// Decides whether a successful multicast log-on should be cached, using the component-level
    /// image format, stream type and LogOnInfo. Stream2 to Stream5 select slots 1 to 4 for H264 or
    /// H265, and any setting other than None returns true. Other formats or stream types return
    /// false.
    /// </summary>
    private bool MulticastAutoCheck()
    {
      if (_imageFormat == CompressType.H264)
      {
        if (_streamType == StreamType.Stream2)
        {
          if (this.LogOnInfo.MultiAutoSettingMode_H264_1 != MultiAutoSetting.None)
            return true;
        }
        else if (_streamType == StreamType.Stream3)
        {
          if (this.LogOnInfo.MultiAutoSettingMode_H264_2 != MultiAutoSetting.None)
            return true;
        }
        else if (_streamType == StreamType.Stream4)
        {
          if (this.LogOnInfo.MultiAutoSettingMode_H264_3 != MultiAutoSetting.None)
            return true;
        }
        else if (_streamType == StreamType.Stream5)
        {
          if (this.LogOnInfo.MultiAutoSettingMode_H264_4 != MultiAutoSetting.None)
            return true;
        }
      }
      else if (_imageFormat == CompressType.H265)
      {
        if (_streamType == StreamType.Stream2)
        {
          if (this.LogOnInfo.MultiAutoSettingMode_H265_1 != MultiAutoSetting.None)
            return true;
        }
        else if (_streamType == StreamType.Stream3)
        {
          if (this.LogOnInfo.MultiAutoSettingMode_H265_2 != MultiAutoSetting.None)
            return true;
        }
        else if (_streamType == StreamType.Stream4)
        {
          if (this.LogOnInfo.MultiAutoSettingMode_H265_3 != MultiAutoSetting.None)
            return true;
        }
        else if (_streamType == StreamType.Stream5)
        {
          if (this.LogOnInfo.MultiAutoSettingMode_H265_4 != MultiAutoSetting.None)
            return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Returns true, and flips the slot, when the auto-start request is still needed: None becomes
    /// On and Off_image becomes On_image. A format byte of 3 selects the H264 slots and 5 the H265
    /// slots; stream types 2 to 5 pick slots 1 to 4. Example: format 5, stream 4 and H265_3 at
    /// Off_image sets On_image and returns true. If the slot is already On, it returns false and no
    /// request is sent.
    /// </summary>
    private bool AutoStartOnCgiCheck(RadarChInfo RadarChInfo)
    {
      if ((byte)RadarChInfo.ImageFormat == 3)
      {
        if (RadarChInfo.StreamType == 2)
        {
          if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_1 == MultiAutoSetting.None)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_1 = MultiAutoSetting.On;
            return true;
          }
          else if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_1 == MultiAutoSetting.Off_image)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_1 = MultiAutoSetting.On_image;
            return true;
          }
        }
        else if (RadarChInfo.StreamType == 3)
        {
          if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_2 == MultiAutoSetting.None)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_2 = MultiAutoSetting.On;
            return true;
          }
          else if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_2 == MultiAutoSetting.Off_image)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_2 = MultiAutoSetting.On_image;
            return true;
          }
        }
        else if (RadarChInfo.StreamType == 4)
        {
          if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_3 == MultiAutoSetting.None)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_3 = MultiAutoSetting.On;
            return true;
          }
          else if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_3 == MultiAutoSetting.Off_image)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_3 = MultiAutoSetting.On_image;
            return true;
          }
        }
        else if (RadarChInfo.StreamType == 5)
        {
          if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_4 == MultiAutoSetting.None)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_4 = MultiAutoSetting.On;
            return true;
          }
          else if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_4 == MultiAutoSetting.Off_image)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H264_4 = MultiAutoSetting.On_image;
            return true;
          }
        }
      }
      else if ((byte)RadarChInfo.ImageFormat == 5)
      {
        if (RadarChInfo.StreamType == 2)
        {
          if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_1 == MultiAutoSetting.None)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_1 = MultiAutoSetting.On;
            return true;
          }
          else if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_1 == MultiAutoSetting.Off_image)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_1 = MultiAutoSetting.On_image;
            return true;
          }
        }
        else if (RadarChInfo.StreamType == 3)
        {
          if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_2 == MultiAutoSetting.None)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_2 = MultiAutoSetting.On;
            return true;
          }
          else if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_2 == MultiAutoSetting.Off_image)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_2 = MultiAutoSetting.On_image;
            return true;
          }
        }
        else if (RadarChInfo.StreamType == 4)
        {
          if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_3 == MultiAutoSetting.None)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_3 = MultiAutoSetting.On;
            return true;
          }
          else if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_3 == MultiAutoSetting.Off_image)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_3 = MultiAutoSetting.On_image;
            return true;
          }
        }
        else if (RadarChInfo.StreamType == 5)
        {
          if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_4 == MultiAutoSetting.None)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_4 = MultiAutoSetting.On;
            return true;
          }
          else if (RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_4 == MultiAutoSetting.Off_image)
          {
            RadarChInfo.LogOnInfo.MultiAutoSettingMode_H265_4 = MultiAutoSetting.On_image;
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Returns true when the matching slot is On or None, using the same format and stream mapping
    /// as AutoStartOnCgiCheck. Off_image, On_image, or an unmatched format or stream type give
    /// false. Example: format 3, stream 2 and H264_1 at On_image returns false.
    /// </summary>
    public bool MulticastAutoAudioCheck(RadarChInfo encoderChInfo)
    {
      if ((byte)encoderChInfo.ImageFormat == 3)
      {
        if (encoderChInfo.StreamType == 2)
        {
          if ((encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_1 == MultiAutoSetting.On) || (encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_1 == MultiAutoSetting.None))
            return true;
        }
        else if (encoderChInfo.StreamType == 3)
        {
          if ((encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_2 == MultiAutoSetting.On) || (encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_2 == MultiAutoSetting.None))
            return true;
        }
        else if (encoderChInfo.StreamType == 4)
        {
          if ((encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_3 == MultiAutoSetting.On) || (encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_3 == MultiAutoSetting.None))
            return true;
        }
        else if (encoderChInfo.StreamType == 5)
        {
          if ((encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_4 == MultiAutoSetting.On) || (encoderChInfo.LogOnInfo.MultiAutoSettingMode_H264_4 == MultiAutoSetting.None))
            return true;
        }
      }
      else if ((byte)encoderChInfo.ImageFormat == 5)
      {
        if (encoderChInfo.StreamType == 2)
        {
          if ((encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_1 == MultiAutoSetting.On) || (encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_1 == MultiAutoSetting.None))
            return true;
        }
        else if (encoderChInfo.StreamType == 3)
        {
          if ((encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_2 == MultiAutoSetting.On) || (encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_2 == MultiAutoSetting.None))
            return true;
        }
        else if (encoderChInfo.StreamType == 4)
        {
          if ((encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_3 == MultiAutoSetting.On) || (encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_3 == MultiAutoSetting.None))
            return true;
        }
        else if (encoderChInfo.StreamType == 5)
        {
          if ((encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_4 == MultiAutoSetting.On) || (encoderChInfo.LogOnInfo.MultiAutoSettingMode_H265_4 == MultiAutoSetting.None))
            return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Requires internet mode to be enabled for the device and the matching RtspMode slot to equal
    /// 2. The format byte 3 or 5 picks the h264 or h265 slots, and stream types 2 to 5 pick slots 1
    /// to 4.
    /// </summary>
    private bool InternetModeSetCgiCheck(RadarChInfo RadarChInfo)
    {
      if (_internetModeSetting)
      {
        if ((byte)RadarChInfo.ImageFormat == 3)
        {
          if (RadarChInfo.StreamType == 2)
          {
            if (RadarChInfo.LogOnInfo.RtspMode_h264_1 == 2)
            {
              return true;
            }
          }
          else if (RadarChInfo.StreamType == 3)
          {
            if (RadarChInfo.LogOnInfo.RtspMode_h264_2 == 2)
            {
              return true;
            }
          }
          else if (RadarChInfo.StreamType == 4)
          {
            if (RadarChInfo.LogOnInfo.RtspMode_h264_3 == 2)
            {
              return true;
            }
          }
          else if (RadarChInfo.StreamType == 5)
          {
            if (RadarChInfo.LogOnInfo.RtspMode_h264_4 == 2)
            {
              return true;
            }
          }
        }
        else if ((byte)RadarChInfo.ImageFormat == 5)
        {
          if (RadarChInfo.StreamType == 2)
          {
            if (RadarChInfo.LogOnInfo.RtspMode_h265_1 == 2)
            {
              return true;
            }
          }
          else if (RadarChInfo.StreamType == 3)
          {
            if (RadarChInfo.LogOnInfo.RtspMode_h265_2 == 2)
            {
              return true;
            }
          }
          else if (RadarChInfo.StreamType == 4)
          {
            if (RadarChInfo.LogOnInfo.RtspMode_h265_3 == 2)
            {
              return true;
            }
          }
          else if (RadarChInfo.StreamType == 5)
          {
            if (RadarChInfo.LogOnInfo.RtspMode_h265_4 == 2)
            {
              return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Requests a stream mode for the number of screens shown. Nothing is sent unless the channel
    /// is logged on Ok. A failed send records InternetModeSetAuthenticationError, the same result
    /// InternetModeSet uses.
    /// </summary>
    public void ChangeStreamModeSet(RadarChInfo RadarChInfo, int screenNumber, int priority)
    {
      int sTime = Environment.TickCount;

      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.ChangeStreamModeSet() Start ip=" + _hostName);
      if (_healthCheckStatus != HealthCheckStatus.Stop)
      {
        if (RadarChInfo.LogOnInfo.Result == LogOnResult.Ok)
        {
          // The starting values 4096, 1280, "fine" and HealthCheckTime are passed by reference, so
          // GetSreamMode may replace any of them for the given screen number. The values left
          // after the call are the ones sent.
          int sizeLimit = 4096;
          int lengthLimit = 1280;
          string imageQuality = "fine";
          int frameRate = HealthCheckTime;
          StreamModeCalculation.GetSreamMode(screenNumber, ref sizeLimit, ref lengthLimit, ref imageQuality, ref frameRate);

          if (CameraChangeStreamModeCgiSender.SendCgi(_hostName, _httpPort, _userName, _password, (CompressType)(int)(byte)RadarChInfo.ImageFormat, (StreamType)RadarChInfo.StreamType, _proxyName, _proxyPort, _proxySetting, priority, sizeLimit, lengthLimit, imageQuality, frameRate, _ssl, _authentication) == false)
          {
            RadarChInfo.LogOnInfo.Result = LogOnResult.InternetModeSetAuthenticationError;
          }
        }
      }
      else
      {
        RadarChInfo.LogOnInfo.Result = LogOnResult.NG;
      }
      sTime = Environment.TickCount - sTime;
      APLog.Print("Radar", APLog.LogLevel.INFO, "RadarComponent.ChangeStreamModeSet() End ip=" + _hostName + ", ★Time=" + sTime);
    }


    /// <summary>
    /// Writes a certificate-related network error log row for the four certificate results; any
    /// other result, or a null info, writes nothing. The dictionary lookup throws
    /// KeyNotFoundException for an unknown channel key. No event is raised here.
    /// </summary>
    public void Certificate_CameraAudioInfo_Error(CameraAudioInfo info, int encoderChKey)
    {
      if (info != null)
      {
        if (info.Result == CameraAudioResult.CertificateErr)
        {
          APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み");
          ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
        }
        else if (info.Result == CameraAudioResult.CertificateErrExpiredDate)
        {
          APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み(期限切れ)");
          ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR_EXPIRED_DATE", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
        }
        else if (info.Result == CameraAudioResult.CertificateErrNameMismatch)
        {
          APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み(名前不一致)");
          ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR_NAME_MISMATCH", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
        }
				else if (info.Result == CameraAudioResult.HttpsConnectionRefused)
				{
					APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み(HTTPS通信エラー)");
					ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_HTTPS_CONNECTION_REFUSED", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
				}
			}
    }

    /// <summary>
    /// Reads an integer errcode from the exception's Data. The values 1, 2, 4 and 0x10 map to the
    /// plain, expired, name-mismatch and connection-refused codes; other values or a missing entry
    /// write nothing. The unboxing cast throws InvalidCastException if the stored value is not an
    /// int.
    /// </summary>
    public void Certificate_WebException_Error(WebException e, int encoderChKey)
    {
      if (e != null)
      {
        if (e?.Data.Contains("errcode") == true)
        {
          int error = (int)e.Data["errcode"];
          if (error == 1)
          {
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み");
            ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
          }
          else if (error == 2)
          {
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み(期限切れ)");
            ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR_EXPIRED_DATE", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
          }
          else if (error == 4)
          {
            APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み(名前不一致)");
            ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR_NAME_MISMATCH", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
          }
					else if (error == 0x10)
					{
						APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み(HTTPS通信エラー)");
						ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_HTTPS_CONNECTION_REFUSED", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
					}
				}
			}
    }

    /// <summary>
    /// Uses the same log codes as the WebException variant but numbered 1, 2, 3 and 4. Callers must
    /// pass values on this scale, not the errcode values.
    /// </summary>
    public void Certificate_Error(int error, int encoderChKey)
    {
      if (error == 1)
      {
        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み");
        ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
      }
      else if (error == 2)
      {
        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み(期限切れ)");
        ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR_EXPIRED_DATE", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
      }
      else if (error == 3)
      {
        APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み(名前不一致)");
        ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR_NAME_MISMATCH", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
      }
			else if (error == 4)
			{
				APLog.PrintEx("ASM300", APLog.LogLevel.INFO, "証明書エラーログ書き込み(HTTPS通信エラー)");
				ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_HTTPS_CONNECTION_REFUSED", _equipmentId, EncoderChDictionary[encoderChKey].CameraId);
			}
		}

    #region IDisposable メンバ

    /// <summary>
    /// GC.SuppressFinalize tells the runtime not to run a finalizer for this object once
    /// Dispose(true) has done the cleanup.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases the component-level retry and audio objects first, then each channel's. References
    /// are set to null, so a second Dispose call skips objects already released. Channel cleanup
    /// runs only for entries whose LogOnRetry is non-null and releases AudioStatus before
    /// LogOnRetry.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_cameraRetryUid != null)
        {
          _cameraRetryUid.Dispose();
          _cameraRetryUid = null;
        }

        if (_cameraAudioStatus != null)
        {
          _cameraAudioStatus.Dispose();
          _cameraAudioStatus = null;
        }

        foreach (RadarChInfo chInfo in EncoderChDictionary.Values)
        {
          if (chInfo.LogOnRetry != null)
          {
            chInfo.AudioStatus.Dispose();
            chInfo.AudioStatus = null;

            chInfo.LogOnRetry.Dispose();
            chInfo.LogOnRetry = null;
          }
        }
      }
    }

    #endregion IDisposable メンバ
  }
}
