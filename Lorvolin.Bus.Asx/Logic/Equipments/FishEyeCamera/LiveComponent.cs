/*
 * Runs live video for a fish-eye camera through WebMedia controls, one control per display pane.
 * StartLive walks the supplied controls in order. For each one it picks a stream type from the
 * screen count and layout, logs on to the camera, fills the control's transport, URL, audio,
 * decode and security properties through one of four delivery-specific setters, and then starts
 * it. StopLive undoes this per channel: it stops the stream, audio status and retries. Each pane's
 * state is kept in the equipment's EncoderChDictionary entry for its channel, which these methods
 * read and change in place. For independent-type equipment given a real shared-memory name, log-on
 * and log-off also record the equipment ID per area in shared memory under a caller-supplied
 * mutex.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Globalization;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Resolution;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic.NoiseReduction;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera
{
    /// <summary>
    /// 全天球カメラのライブ制御クラスです。
    /// </summary>
    public class LiveComponent : ILive, ICommand
    {
        #region 定数・変数

        #region 定数・変数

        /// <summary>
        /// カメラ用ポート
        /// </summary>
        private const string PORT_CAMERA = "my_port";

        /// <summary>
        /// リトライをする間隔時間
        /// </summary>
        public const int ActiveXRetryTime = 10;

        /// <summary>
        /// リトライを行う回数
        /// </summary>
        public const int ActiveXRetryCount = -1;

        /// <summary>
        /// オーディオ
        /// </summary>
        private const string CATEGORY_TYPE_AUDIO = "audio";

        /// <summary>
        /// カメラ制御
        /// </summary>
        private const string CATEGORY_TYPE_CONTROL = "control";
        #endregion

        #endregion

        #region private変数

        /// <summary>
        /// Equipment whose channels, log-on state and settings every method here reads and updates;
        /// it is set once by the constructor and never replaced.
        /// </summary>
        private FishEyeCameraComponent _equipment = null;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipment">　機器データ</param>
        public LiveComponent(IEquipment equipment)
        {
            // Because of this cast, any IEquipment that is not a FishEyeCameraComponent throws
            // InvalidCastException when the component is built, before any live call can run.
            _equipment = (FishEyeCameraComponent)equipment;
        }
        #endregion

        #region ライブ(ILiveインターフェース)
        /// <summary>
        /// 映像配信を行います。
        /// (VideoActiveXを使用します。)
        /// </summary>
        /// <param name="activeX">映像表示するUCのリスト</param>
        /// <param name="screenNumber">選択された画面数</param>
        /// <remarks>該当なし</remarks>
        /// <returns>映像が表示されたらTrue</returns>
        public bool StartLive(IVideoActiveX[] activeX, int screenNumber)
        {
            // The convenience overload passes SharedMemoryName.dummy. The full overload checks for
            // that name before touching shared memory, so the shared-memory branch is skipped and
            // this new unnamed mutex is never waited on.
            Mutex memMut = new Mutex();
            SharedMemoryName eName = SharedMemoryName.dummy;
            return StartLive(activeX, screenNumber, eName, 0, memMut, false);
        }

        /// <summary>
        /// Starts live display on each control in array order and returns true once the loop ends.
        /// A failed log-on does not stop the loop; it raises a network error event for that
        /// channel. Argument and configuration errors throw. For one control the steps are: mark it
        /// live, stop any log-on retry, choose a stream type, log on, and only after a successful
        /// log-on configure and start the WebMedia control.
        /// </summary>
        public bool StartLive(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex,
            Boolean notStartSST)
        {
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                                "LiveComponent.StartLive() Start ip=" + _equipment.HostName);
            // The entry tick count is used only for the elapsed time in the final log line.
            // Environment.TickCount wraps, but unchecked int subtraction still gives the right
            // difference across one wrap.
            int start = Environment.TickCount;

            // activeXがnullの場合はエラーとする
            if (activeX == null)
            {
                // A null array throws before any control is touched. An empty array skips the loop
                // and the method returns true.
                throw new ArgumentNullException("activeX");
            }

            for (int i = 0; i < activeX.Length; i++)
            {
                // 機器のステータスをライブ中にする
                activeX[i].Status = VideoActiveXStatus.Live;

                // The encoder entry is looked up by the control's channel number, and a channel
                // not in the dictionary throws KeyNotFoundException. This same object is changed
                // throughout the pass (StreamType, ScreenNumber, audio status), so later steps and
                // the setters see those changes.
                EncoderChInfo encoderInfo = _equipment.EncoderChDictionary[(int)activeX[i].ChannelNo];
                // MicInfo is indexed by the same channel number. The mic is used only near the
                // end, for NetworkMic linkage, but the lookup happens for every control and throws
                // if the channel is absent.
                MicComponent mic = _equipment.MicInfo[(int)activeX[i].ChannelNo];
                // Any log-on retry running for this channel is stopped first, so the log-on
                // further down starts from a channel with no retry in progress.
                _equipment.StopLogOnRetry(encoderInfo);

                // カメラ映像
                if (encoderInfo.BaseStreamType == (int)CameraStreamType.Camera)
                {
                    // A stream type is chosen here only for camera-based channels. Each case reads
                    // a configured value keyed by screen count, and for some counts by layout as
                    // well. The RecCapability key set is used when the base catalog name is
                    // registered as such. Any exception inside, whether from an unsupported screen
                    // count or a failed lookup, drops to the catch below.
                    try
                    {
                        // The supported screen counts are 1, 2, 3, 4, 5, 6, 7, 9, 10, 12, 13, 16,
                        // 25, 36, 49 and 64. Any other count reaches the default case and ends in
                        // the rate-based fallback.
                        switch (screenNumber)
                        {
                            case 1:
                                // Catalog names known to RecCapabilityInfoManager use the
                                // FishEye_RecCapability_ key and all others use the plain FishEye_
                                // key. The same split repeats in every case below.
                                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                {
                                    // The configured value is stored one higher. Example: if
                                    // FishEye_RecCapability_Stream_auto_1 holds 0, StreamType
                                    // becomes 1 for a single pane.
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_1") + 1;
                                }
                                else
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_1") + 1;
                                }
                                break;
                            case 2:
                                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_2") + 1;
                                }
                                else
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_2") + 1;
                                }
                                break;
                            case 4:
                                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_4") + 1;
                                }
                                else
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_4") + 1;
                                }
                                break;
                            // For five panes the key suffix depends on layout: l for Quoridor and
                            // s for Normal. Any other layout sets nothing, so StreamType keeps the
                            // value the entry already held and is then checked like any other.
                            case 5:
                                if (activeX[i].LayoutType == AreaLayoutType.Quoridor)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_5l") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_5l") + 1;
                                    }
                                }
                                else if (activeX[i].LayoutType == AreaLayoutType.Normal)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_5s") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_5s") + 1;
                                    }
                                }
                                break;
                            // Six panes follow the same Quoridor/Normal split, with the suffixes
                            // 6l and 6s.
                            case 6:
                                if (activeX[i].LayoutType == AreaLayoutType.Quoridor)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_6l") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_6l") + 1;
                                    }
                                }
                                else if (activeX[i].LayoutType == AreaLayoutType.Normal)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_6s") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_6s") + 1;
                                    }
                                }
                                break;
                            // Counts 9, 12, 16, 25, 36, 49 and 64 have one key each, independent
                            // of layout.
                            case 9:
                                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_9") + 1;
                                }
                                else
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_9") + 1;
                                }
                                break;
                            case 12:
                                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_12") + 1;
                                }
                                else
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_12") + 1;
                                }
                                break;
                            case 16:
                                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_16") + 1;
                                }
                                else
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_16") + 1;
                                }
                                break;
                            case 25:
                                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_25") + 1;
                                }
                                else
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_25") + 1;
                                }
                                break;
                            case 36:
                                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_36") + 1;
                                }
                                else
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_36") + 1;
                                }
                                break;
                            case 49:
                                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_49") + 1;
                                }
                                else
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_49") + 1;
                                }
                                break;
                            case 64:
                                if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_64") + 1;
                                }
                                else
                                {
                                    encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_64") + 1;
                                }
                                break;
                            // Three panes split by layout like five and six. A layout outside
                            // Quoridor and Normal again leaves the previous StreamType.
                            case 3:
                                if (activeX[i].LayoutType == AreaLayoutType.Quoridor)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_3l") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_3l") + 1;
                                    }
                                }
                                else if (activeX[i].LayoutType == AreaLayoutType.Normal)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_3s") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_3s") + 1;
                                    }
                                }
                                break;
                            // Seven panes split three ways: 7v for a Quoridor layout with vertical
                            // orientation, 7l for any other Quoridor orientation, and 7s for
                            // Normal.
                            case 7:
                                if (activeX[i].LayoutType == AreaLayoutType.Quoridor &&
                                activeX[i].QuoridorType != AreaQuoridorType.Vertical)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_7l") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_7l") + 1;
                                    }
                                }
                                else if (activeX[i].LayoutType == AreaLayoutType.Quoridor &&
                                activeX[i].QuoridorType == AreaQuoridorType.Vertical)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_7v") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_7v") + 1;
                                    }
                                }
                                else if (activeX[i].LayoutType == AreaLayoutType.Normal)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_7s") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_7s") + 1;
                                    }
                                }
                                break;
                            // Ten panes split by layout into 10l and 10s.
                            case 10:
                                if (activeX[i].LayoutType == AreaLayoutType.Quoridor)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_10l") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_10l") + 1;
                                    }
                                }
                                else if (activeX[i].LayoutType == AreaLayoutType.Normal)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_10s") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_10s") + 1;
                                    }
                                }
                                break;
                            // Thirteen panes split by layout into 13l and 13s, the last
                            // layout-dependent case.
                            case 13:
                                if (activeX[i].LayoutType == AreaLayoutType.Quoridor)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_13l") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_13l") + 1;
                                    }
                                }
                                else if (activeX[i].LayoutType == AreaLayoutType.Normal)
                                {
                                    if (RecCapabilityInfoManager.Instance.IsRecCapabilityName(_equipment.BaseCatalogName))
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_RecCapability_Stream_auto_13s") + 1;
                                    }
                                    else
                                    {
                                        encoderInfo.StreamType = ConstantManager.Instance.GetAsInt("FishEye_Stream_auto_13s") + 1;
                                    }
                                }
                                break;
                            // This throw is caught by the catch below, so an unsupported screen
                            // count falls back to the rate-based choice instead of ending
                            // StartLive.
                            default:
                                throw new ArgumentException("screenNumberError");
                        }
                    }
                    catch
                    {
                        // This fallback runs whenever no configured value applies. The control's
                        // size rate picks one of the four stream types directly: Full gives the
                        // first, Half the second, Quara the third and Dual the fourth. Any other
                        // rate gives the first.
                        switch (activeX[i].RateType)
                        {
                            case SizeRateType.Full:
                                encoderInfo.StreamType = (int)VGAStreamType.MPEG4_1;
                                break;
                            case SizeRateType.Half:
                                encoderInfo.StreamType = (int)VGAStreamType.MPEG4_2;
                                break;
                            case SizeRateType.Quara:
                                encoderInfo.StreamType = (int)VGAStreamType.MPEG4_3;
                                break;
                            case SizeRateType.Dual:
                                encoderInfo.StreamType = (int)VGAStreamType.MPEG4_4;
                                break;
                            default:
                                encoderInfo.StreamType = (int)VGAStreamType.MPEG4_1;
                                break;
                        }
                        APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                            "LiveComponent.StartLive() Stream auto setting was not found in XML. RateType : " + activeX[i].RateType + ", StreamType : " + encoderInfo.StreamType);
                    }
                    // The result must be one of the four stream types. A configured value whose
                    // raised result is none of them throws ArgumentException, which this method
                    // does not catch, so the later controls in the array are not started.
                    if (encoderInfo.StreamType != (int)VGAStreamType.MPEG4_1 && encoderInfo.StreamType != (int)VGAStreamType.MPEG4_2 && encoderInfo.StreamType != (int)VGAStreamType.MPEG4_3 && encoderInfo.StreamType != (int)VGAStreamType.MPEG4_4)
                    {
                        throw new ArgumentException("StreamTypeXmlError");
                    }
                }
                // A nonzero stream type set on the control replaces the automatic choice. It is
                // applied after the check above, so it is not limited to the four values.
                // Non-camera channels reach this point with whatever StreamType their entry
                // already holds.
                if (activeX[i].StreamType != 0)
                {
                    encoderInfo.StreamType = activeX[i].StreamType;
                }
                // The control gets the stream type that was actually used, and the entry gets the
                // current screen count before log-on.
                activeX[i].ExecStreamType = encoderInfo.StreamType;
                encoderInfo.ScreenNumber = screenNumber;
                // When MulticastAutoStart is 1, the log-on goes through LogOnAutoStart and no
                // internet-mode request is sent here. Otherwise a normal LogOn is followed by
                // InternetModeSet for the same entry.
                if (ConstantManager.Instance.GetAsInt("MulticastAutoStart") == 1)
                {
                    _equipment.LogOnAutoStart(
                        encoderInfo,
                        activeX[i].LayoutType,
                        activeX[i].QuoridorType);
                }
                else
                {
                    // 起動時カメラログオンCｇｉ
                    _equipment.LogOn(
                        encoderInfo,
                        activeX[i].LayoutType,
                        activeX[i].QuoridorType);
                    // インターネットモード設定
                    _equipment.InternetModeSet(encoderInfo);
                }
                // Everything below, including starting the control, happens only when the log-on
                // result is Ok. Any other result goes to the else branch at the end of the loop.
                if (encoderInfo.LogOnInfo.Result == LogOnResult.Ok)
                {
                    APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                                "LiveComponent.StartLive() Ch=" + encoderInfo.ChNumber);
                    // The control's host is cast to AxWebMedia here and to WebMediaActiveX further
                    // down. A host of any other type throws InvalidCastException.
                    AxWEBMEDIALib.AxWebMedia webVideoCtrl = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
                    // Shared-memory recording runs only when the equipment's IndependenceType info
                    // is the string True and a real shared-memory name was passed in.
                    if (_equipment.EquipmentType.GetInfo("IndependenceType") == "True" &&
                        shareMemName != SharedMemoryName.dummy)
                    {
                        // This call writes an entry for every control in the array, each with this
                        // channel's UID, and it runs once for every successfully logged-on channel
                        // in the pass.
                        CameraLogOnWithInfoShare(shareMemName, areaNo, memMutex, activeX, encoderInfo);
                    }
                    // NetworkMicカメラ4画面設定の場合は、AudioModeを0にする。
                    if (_equipment.FourStreamMode == (int)FourScreenMode.Active && encoderInfo.ChNumber != 1)
                    {
                        // In four-stream mode only channel 1 goes on to the audio checks; every
                        // other channel has control audio forced off. The NetworkMic setup further
                        // down uses the same gate.
                        webVideoCtrl.AudioMode = 0;
                    }
                    else
                    {
                        // NetworkMicの場合はSetNetworkMicを設定して、AudioModeを変更
                        if (_equipment.AudioSetting && ((WebMediaActiveX)webVideoCtrl).AudioPossibleScreen)
                        {
                            // NetworkマイクアイコンモニターセンターがONの場合はアイコンのみ出力する
                            if (activeX[i].AudioIconDisplayMonitor)
                            {
                                // アイコンだけ出力する場合は停止中のステータスファイルを作成

                                switch (encoderInfo.LogOnInfo.Delivery)
                                {
                                    // For the three streaming deliveries, a log-on with no audio
                                    // mode records a stopped, AUDIOMODE_OFF status without
                                    // contacting the camera. Any other audio mode starts audio
                                    // status tracking through the equipment. A delivery not listed
                                    // leaves the status untouched.
                                    case Delivery.Multicast:
                                    case Delivery.AutoUnicast:
                                    case Delivery.ManualUnicast:
                                        if (encoderInfo.LogOnInfo.AudioMode == AudioMode.None)
                                        {
                                            encoderInfo.AudioStatus.AudioInfo.OutStatus = OutStatus.Stop;
                                            encoderInfo.AudioStatus.AudioInfo.AudioMode = encoderInfo.LogOnInfo.AudioMode;
                                            encoderInfo.AudioStatus.AudioInfo.Result = CameraAudioResult.AUDIOMODE_OFF; // 必然的にOFF
                                        }
                                        else
                                        {
                                            // The equipment starts status tracking for every audio
                                            // mode other than None, including M8K, even though M8K
                                            // keeps control audio off in the switch below.
                                            _equipment.StartAudioStatus(encoderInfo);
                                        }
                                        break;
                                    case Delivery.DualJpeg:
                                        // Dual JPEG copies the audio mode the log-on reported, but
                                        // always records a stopped output and AUDIOMODE_OFF.
                                        encoderInfo.AudioStatus.AudioInfo.OutStatus = OutStatus.Stop;
                                        encoderInfo.AudioStatus.AudioInfo.AudioMode = encoderInfo.LogOnInfo.AudioMode;
                                        encoderInfo.AudioStatus.AudioInfo.Result = CameraAudioResult.AUDIOMODE_OFF; // 必然的にOFF
                                        break;
                                }
                            }

                            // Control audio is turned on (1) only for G726, AAC and L16. None, M8K
                            // and any unlisted mode turn it off.
                            switch (encoderInfo.LogOnInfo.AudioMode)
                            {
                                case AudioMode.None:
                                    webVideoCtrl.AudioMode = 0;
                                    break;
                                case AudioMode.M8K:
                                    webVideoCtrl.AudioMode = 0;
                                    break;
                                case AudioMode.G726:
                                case AudioMode.AAC:
                                case AudioMode.L16:
                                    // 予約配信の場合で、AudioORG.Logを見て、オーディオ存在時、トランスミッタはオーディオ送信開始しない
                                    if (MultiAutoLogOnInfoManager.Instance.Search(_equipment.EquipmentId.ToString(), encoderInfo.StreamType.ToString(), encoderInfo.CameraId.ToString()))
                                    {
                                        // For a channel with a reserved multicast entry,
                                        // MulticastAutoAudioCheck decides whether audio is on.
                                        if (_equipment.MulticastAutoAudioCheck(encoderInfo))
                                        {
                                            webVideoCtrl.AudioMode = 1;
                                        }
                                        else
                                        {
                                            // Only the AudioStatus copy of the mode is set to
                                            // None; LogOnInfo.AudioMode keeps its original value,
                                            // which later code keeps reading.
                                            webVideoCtrl.AudioMode = 0;
                                            encoderInfo.AudioStatus.AudioInfo.AudioMode = AudioMode.None;
                                        }
                                    }
                                    else
                                    {
                                        // Without a reserved entry, the three supported formats
                                        // always enable control audio.
                                        webVideoCtrl.AudioMode = 1;
                                    }
                                    break;
                                default:
                                    webVideoCtrl.AudioMode = 0;
                                    break;
                            }
                        }
                        else
                        {
                            webVideoCtrl.AudioMode = 0;
                        }
                    }
                    // 配信形態(マルチキャスト、オートユニキャスト、マニュアルユニキャスト)ごとの
                    // プロパティ設定
                    switch (encoderInfo.LogOnInfo.Delivery)
                    {
                        // Multicast splits on whether a reserved auto-start entry exists for this
                        // equipment, stream type and camera ID. The key uses the StreamType chosen
                        // above, so a different stream choice finds a different entry.
                        case Delivery.Multicast:
                            if (MultiAutoLogOnInfoManager.Instance.Search(_equipment.EquipmentId.ToString(), encoderInfo.StreamType.ToString(), encoderInfo.CameraId.ToString()))
                            {
                                // The auto-start setter leaves the video start, stop and
                                // health-check URLs empty, so the control gets no video CGI to
                                // call.
                                SetWebVideoMulticastAutoStart(webVideoCtrl, encoderInfo, activeX[i].MuteLevel, activeX[i].VolumeLevel, activeX[i].ChannelNo, activeX[i].StreamType);
                            }
                            else
                            {
                                SetWebVideoMulticast(webVideoCtrl, encoderInfo, activeX[i].MuteLevel, activeX[i].VolumeLevel, activeX[i].ChannelNo, activeX[i].StreamType);
                            }
                            break;
                        case Delivery.AutoUnicast:
                            // Both unicast setters and the multicast setter receive the control's
                            // own stream type and write it into the channel entry when it is
                            // nonzero.
                            SetWebVideoAutoUnicast(webVideoCtrl, encoderInfo, activeX[i].MuteLevel, activeX[i].VolumeLevel, activeX[i].ChannelNo, activeX[i].StreamType);
                            break;
                        case Delivery.ManualUnicast:
                            SetWebVideoManualUnicast(webVideoCtrl, encoderInfo, activeX[i].MuteLevel, activeX[i].VolumeLevel, activeX[i].ChannelNo, activeX[i].StreamType);
                            break;
                        case Delivery.DualJpeg:
                            // Dual JPEG is the only setter that receives the screen count, which
                            // it needs for the frame rate, and it takes no stream type. A delivery
                            // not listed in this switch leaves the control's connection properties
                            // as they were.
                            SetWebVideoDualJPEG(webVideoCtrl, screenNumber, encoderInfo, activeX[i].MuteLevel, activeX[i].VolumeLevel, activeX[i].ChannelNo);
                            break;
                    }
                    ///////////////////////////////////////////////////////////////////////////
                    // コンテンツプロパティを設定する
                    ///////////////////////////////////////////////////////////////////////////
                    // デコード時の設定
                    DecodeSizeCalculation.ImageFormat ImageDecFormat = DecodeSizeCalculation.ImageFormat.MPEG4;
                    // H.264 and H.265 both use the H264 table for decode sizing. Every other
                    // format, including MPEG-4, uses the MPEG4 table.
                    if (encoderInfo.ImageFormat == (int)VGAImageFormat.H264 ||
                        encoderInfo.ImageFormat == (int)VGAImageFormat.H265)
                    {
                        ImageDecFormat = DecodeSizeCalculation.ImageFormat.H264;
                    }

                    // 等倍表示
                    if (activeX[0].DotByDotMode == (int)DotByDotMode.On &&
                        ConstantManager.Instance.GetAsInt("DotByDot_PanelNumber") >= screenNumber)
                    {
                        // The dot-by-dot setting is read from the first control and applied to
                        // every control in the pass. It takes effect only when the screen count is
                        // at most DotByDot_PanelNumber; with a limit of 4, for example, it applies
                        // to 1 to 4 panes but not to 9.
                        webVideoCtrl.MPEG4DecWidth = DecodeSizeCalculation.GetDecWidth(
                        screenNumber,
                        DecodeSizeCalculation.DotByDot.ON,
                        activeX[i].LayoutType,
                        activeX[i].QuoridorType,
                        ImageDecFormat);

                        webVideoCtrl.MPEG4DecHeight = DecodeSizeCalculation.GetDecHeight(
                            screenNumber,
                            DecodeSizeCalculation.DotByDot.ON,
                            activeX[i].LayoutType,
                            activeX[i].QuoridorType,
                            ImageDecFormat);
                        webVideoCtrl.DotByDotView((int)DecodeSizeCalculation.DotByDot.ON);
                    }
                    else
                    {
                        // The off path computes the same sizes with DotByDot.OFF and also resets
                        // electronic zoom.
                        webVideoCtrl.MPEG4DecWidth = DecodeSizeCalculation.GetDecWidth(
                            screenNumber,
                            DecodeSizeCalculation.DotByDot.OFF,
                            activeX[i].LayoutType,
                            activeX[i].QuoridorType,
                            ImageDecFormat);
                        webVideoCtrl.MPEG4DecHeight = DecodeSizeCalculation.GetDecHeight(
                            screenNumber,
                            DecodeSizeCalculation.DotByDot.OFF,
                            activeX[i].LayoutType,
                            activeX[i].QuoridorType,
                            ImageDecFormat);
                        webVideoCtrl.DotByDotView((int)DecodeSizeCalculation.DotByDot.OFF);

                        // 等倍表示を解除した場合には、等倍拡大は1に設定する。
                        webVideoCtrl.EleZoom = 1;
                    }

                    // basic認証を行うための、ファイルリストを取得するためのユーザー名とパスワードを登録する
                    if (string.IsNullOrEmpty(_equipment.UserName))
                    {
                        // A null or empty user name registers empty credentials with auth type 0.
                        webVideoCtrl.SetUserAuth("", "", 0);
                    }
                    else
                    {
                        // Otherwise the stored SecureString password is decoded to plain text for
                        // this call on every start, and the equipment converts its authentication
                        // setting into the control's value.
                        webVideoCtrl.SetUserAuth(
                            _equipment.UserName,
                            SecureStringConverter.Decode(
                                _equipment.Password),
                            _equipment.ConvertAuthentication(_equipment.Authentication));
                    }
                    // 全天球映像簡易デコードを行う場合は出力アスペクトが伸びないように変更する
                    if (activeX[i].FishEyeDecodeEnabled == 1)
                    {
                        // 画面上の操作のみ＋全天球デジタルパンチルト操作を行っており非表示になっている場合、伸びにくいFITに戻す
                        if (webVideoCtrl.ImageFitToControl == (int)DigitalPtzAspectMode.On)
                        {
                            // With fish-eye simple decode on, a control that is currently in the
                            // On aspect mode is switched to Off before presets and crop are
                            // applied.
                            webVideoCtrl.ImageFitToControl = (int)DigitalPtzAspectMode.Off;
                        }

                        // Presets and crop are applied again on every start. With decode off, the
                        // saved maximum rate is cleared instead.
                        SetFishEyeCrop(activeX[i], encoderInfo);
                    }
                    else
                    {
                        // 簡易デコードを無効にする場合は、最大レートをクリアしておく
                        activeX[i].ClearFishEyeDecodeMaxRate();
                    }
                    // PC MORが無効の場合
                    if (!activeX[0].PcMorEnable)
                    {
                        // The PC MOR flag is read from the first control. When it is off, the
                        // decode mode comes from screen count, resolution and layout. When it is
                        // on, a PcMorFrameRate of 1 selects smooth priority and any other value
                        // selects decode priority.
                        webVideoCtrl.MPEG4DecMode = FrameRateCalculation.GetMpeg4DecModeForCamera(
                            screenNumber,
                            encoderInfo.LogOnInfo.Resolution, activeX[i].LayoutType, activeX[i].QuoridorType);
                    }
                    else if (PCMORComponent.Instance.PcMorFrameRate == 1)
                    { // フレームレートが「スムーズ表示優先」の場合
                        webVideoCtrl.MPEG4DecMode = (int)MPEG4DecoderMode.SmoothPriority;
                    }
                    else
                    {// 上記以外はとりあえず「デコード優先」
                        webVideoCtrl.MPEG4DecMode = (int)MPEG4DecoderMode.DecodePriority;
                    }

                    // RecorderType 0 is the value ActiveXDecodeType.MPEG4_AF_AV holds.
                    webVideoCtrl.RecorderType = 0;
                    // ChangeResolution is read for each control. Only the lower and lowest
                    // settings send a stream-mode request, which receives this entry, the screen
                    // count and the setting.
                    int changeResolution = ConstantManager.Instance.GetAsInt("ChangeResolution");
                    // ChangeResolutionの値により、カメラにリクエストを送る
                    if (changeResolution == (int)ChangeResolutionType.ChangeLowerResolution ||
                        changeResolution == (int)ChangeResolutionType.ChangeLowestResolution)
                    {
                        _equipment.ChangeStreamModeSet(encoderInfo, screenNumber, changeResolution);
                    }
                    // The decoder types are set before DecodeBufferCount and ReceiveWaitTime
                    // because both of those read H264DecoderType back from the control. Setting
                    // them later would size the buffers for the previous decoder type.
                    webVideoCtrl.H264DecoderType = DecodeSizeCalculation.GetH264DecoderType(_equipment.DispCatalogName, screenNumber, activeX[i].LayoutType);
                    // The HEVC decoder type depends only on the display catalog name, while the
                    // H.264 type also uses screen count and layout.
                    webVideoCtrl.HEVCDecoderType = DecodeSizeCalculation.GetH265DecoderType(_equipment.DispCatalogName);
                    // Buffer count and receive wait both depend on screen count, the control's
                    // current MPEG4FluctionCtrl, the H.264 decoder type set just above and the
                    // equipment's internet-mode setting.
                    webVideoCtrl.DecodeBufferCount = DecodeSizeCalculation.GetDecodeBufferCount(screenNumber, webVideoCtrl.MPEG4FluctionCtrl, webVideoCtrl.H264DecoderType, _equipment.InternetModeSetting);
                    webVideoCtrl.ReceiveWaitTime = DecodeSizeCalculation.GetReceiveWaitTime(screenNumber, webVideoCtrl.MPEG4FluctionCtrl, webVideoCtrl.H264DecoderType, _equipment.InternetModeSetting);
                    APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                                "LiveComponent.StartLive() 画面数：" + screenNumber + ", " + "H264DecoderType = " + webVideoCtrl.H264DecoderType + ", MPEG4FluctionCtrl=" + webVideoCtrl.MPEG4FluctionCtrl);
                    APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                                "LiveComponent.StartLive() DecodeBufferCount = " + webVideoCtrl.DecodeBufferCount);
                    APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                                "LiveComponent.StartLive() ReceiveWaitTime = " + webVideoCtrl.ReceiveWaitTime);
                    // 「かわせみ」の場合は、DLNAで使用する?m3u8が不要なので、設定を行わない。
                    webVideoCtrl.H264PullUrl = "";
                    // All three pull URLs are emptied on every start, whatever they held before.
                    webVideoCtrl.HTTPPullUrl = "";
                    webVideoCtrl.MPEG4PullUrl = "";
                    // NetworkMicカメラ4画面設定の場合はNetworkMicを行わない。
                    if (_equipment.FourStreamMode != (int)FourScreenMode.Active || encoderInfo.ChNumber == 1)
                    {
                        // NetworkMicの設定
                        if (_equipment.AudioSetting && ((WebMediaActiveX)webVideoCtrl).AudioPossibleScreen)
                        {
                            // NetworkMicカメラ1ch目かの判定
                            if (mic.CheckNetworkMicLinkageCamera())
                            {
                                // IDなしの抽出音声を行っているActiveXを抽出するためにここでやっておく
                                activeX[i].UsedNetworkMic = true;
                                // UsedNetworkMic is set before these calls, so the flag is already
                                // on if one of them throws. The mic logs on first, then sets
                                // internet mode, and only then is its log-on UID handed to the
                                // control.
                                mic.SendLogOnCgi();
                                mic.SetInternetMode();
                                mic.SetNetworkMicCommon(webVideoCtrl, mic.LogOnInfo.Uid);

                                // ノイズリダクション設定
                                // アクティブな抽出音声をクリアしておく
                                ExtractionAudioManager.Instance.ClearExtractionAudio(activeX[i]);
                                // 全部ノイジーに設定しておく
                                ExtractionAudioManager.Instance.SetPrevNoiseReduction(activeX[i], activeX[i].CameraId);
                            }
                        }
                    }
                    // 60hz対応
                    if (activeX[0].HalfTone == (int)HalfToneMode.HiQuality)
                    {
                        // 5 is the value ActiveXInterpolationMode.HalfTone holds. The high-quality
                        // setting is read from the first control only.
                        webVideoCtrl.InterpolationMode = 5;
                    }
                    else
                    {
                        webVideoCtrl.InterpolationMode = (int)HalfToneMode.Default;
                    }
                    ((WebMediaActiveX)webVideoCtrl).OutputWebMediaProperty();

                    // SSLの場合の設定(証明書はセキュア設定の証明書確認に従う)
                    if (_equipment.SslFlag == true)
                    {
                        // IgnoreSSLError follows bit 0 of the SSL policy mode: a set bit gives 0
                        // and a clear bit gives 1. For example, a mode of 3 gives 0 and a mode of
                        // 2 gives 1. Video and audio RTSP both switch to scheme 1 together.
                        webVideoCtrl.IgnoreSSLError = (CgiSender.Instance.SslPlocyMode & 1) == 1 ? 0 : 1;
                        webVideoCtrl.RTSPScheme = 1;
                        webVideoCtrl.RTSPSchemeAudio = 1;
                    }
                    else
                    {
                        webVideoCtrl.IgnoreSSLError = 0;
                        webVideoCtrl.RTSPScheme = 0;
                        webVideoCtrl.RTSPSchemeAudio = 0;
                    }

                    // SD記録モード
                    ((AxWEBMEDIALib.AxWebMedia)((WebMediaActiveX)webVideoCtrl)).SDRecorderMode = 0;

                    // 画像暗号化に使用するキーを設定
                    if (_equipment.Cipher)
                    {
                        ((AxWEBMEDIALib.AxWebMedia)((WebMediaActiveX)webVideoCtrl)).SetAESPassword(_equipment.CipherKey);
                    }
                    else
                    {
                        ((AxWEBMEDIALib.AxWebMedia)((WebMediaActiveX)webVideoCtrl)).SetAESPassword("");
                    }

                    // ウェブ画像処理スタート
                    APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG, "LiveComponent.StartLive() webVideoCtrl.StartLive() Start");
                    // The UDP port is read before and after StartLiveEx. If starting changed it,
                    // RandomUdpPort is told the port the control now uses.
                    int liveStart = Environment.TickCount;
                    int oldPort = webVideoCtrl.UDPPort;
                    ((WebMediaActiveX)webVideoCtrl).StartLiveEx(_equipment.DispCatalogName);
                    int newPort = webVideoCtrl.UDPPort;
                    if (oldPort != newPort)
                    {
                        RandomUdpPort.SetCurPort(newPort);
                    }
                    int end = Environment.TickCount;
                    end = end - liveStart;
                    APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG, "LiveComponent.StartLive() webVideoCtrl.StartLive() End time=" + end);

                    // LIVE開始の場合ヘルスチェック結果の状態を正常に変更する
                    _equipment.HealthCheckResult = HealthCheckStatus.OK;

                    // カメラ操作が可能かどうかを判定するロジック
                    if (screenNumber == 1 && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL) == true)
                    {
                        // Camera operation is considered only for a single-pane view when the user
                        // has the control permission. It then needs the center monitor or a
                        // nonzero LiveMonitorPTZEnable, a non-sequence view, and fish-eye PTZ
                        // enabled in this channel's log-on info. The monitor and sequence values
                        // come from the first control.
                        if ((activeX[0].Monitor == (int)MonitorType.Center ||
                            ConstantManager.Instance.GetAsInt("LiveMonitorPTZEnable") != 0) &&
                            activeX[0].Sequence == false &&
                            _equipment.EncoderChDictionary[activeX[i].ChannelNo].LogOnInfo.FishEyePTZEnabled == FishEyePTZEnabledType.On)
                        {
                            // The last gate is the lineup: Nv300, or Nv290 only when
                            // ASM20PTZEnable is nonzero. Failing any check turns VMD off and
                            // disables drag zoom.
                            if (ConstantManager.Lineup == LineupType.Nv300 ||
                                (ConstantManager.Lineup == LineupType.Nv290 && ConstantManager.Instance.GetAsInt("ASM20PTZEnable") != 0))
                            {
                                APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG, "LiveComponent.StartLive() カメラ操作可能");
                                // In every outcome, VMD on the control and drag zoom on the first
                                // control are switched together.
                                webVideoCtrl.VmdEnable = 1;
                                activeX[0].DragZoomEnable = true;
                            }
                            else
                            {
                                APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG, "LiveComponent.StartLive() カメラ操作不可");
                                webVideoCtrl.VmdEnable = 0;
                                activeX[0].DragZoomEnable = false;
                            }
                        }
                        else
                        {
                            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG, "LiveComponent.StartLive() カメラ操作不可");
                            webVideoCtrl.VmdEnable = 0;
                            activeX[0].DragZoomEnable = false;
                        }
                        // The VMD area pattern is reset whatever the outcome, but only inside the
                        // single-pane, permitted branch.
                        webVideoCtrl.SetVMDAreaPattern(0, 1, 0, 0);
                    }
                }
                else
                {
                    APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                    "LiveComponent.StartLive() ★ログイン失敗=" + encoderInfo.LogOnInfo.Result);
                    // A failed log-on skips all control setup, so the control stays marked Live
                    // without being started. The event carries LogonFail and this channel's entry.
                    _equipment.FireNetworkErrorEvent(NetworkErrorStatus.LogonFail, encoderInfo);

                }

            }
            // The elapsed ticks cover the whole pass, including failed channels.
            int end2 = Environment.TickCount - start;
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,

                                "LiveComponent.StartLive() End ip=" + _equipment.HostName + ", time=" + end2);
            // Returns true whenever no exception escapes, even if every log-on failed.
            return true;
        }

        /// <summary>
        /// 映像配信を停止します。
        /// webVideoCtrl.StopLive()により映像配信を停止する
        /// 昔はwebVideoCtrl.RestartWinXP()しながら停止し、RestartWinXPOptionを回していたがwebVideoCtrl ActiveXの改良により、
        /// XP機器も通常の処理で停止可能になった。
        /// </summary>
        /// <param name="activeX">停止するUCのリスト</param>
        /// <param name="networkErrorStatus">エラー区分</param>
        /// <remarks>該当なし</remarks>
        /// <returns>映像が表示されている場合False</returns>
        public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus)
        {
            // Uses the same defaults as the short StartLive overload; the dummy name skips
            // shared-memory clean-up.
            Mutex memMut = new Mutex();
            SharedMemoryName eName = SharedMemoryName.dummy;
            return StopLive(activeX, networkErrorStatus, eName, 0, memMut, false);
        }

        /// <summary>
        /// Stops each control in array order and returns true. For each channel it settles log-on
        /// retry, drops reserved multicast entries after log-on or 404 errors, stops the stream,
        /// resets decoder and decode state, stops audio status and clears camera data. Shared
        /// memory is updated once after the loop.
        /// </summary>
        public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus,
            SharedMemoryName shareMemName, int procNo, Mutex memMutex, bool statusReset)
        {
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                                "LiveComponent.StopLive() Start ip=" + _equipment.HostName + ", NetworkErrorStatus=" +
                                networkErrorStatus);

            int start = Environment.TickCount;
            // activeXがnullの場合はエラーとする
            if (activeX == null)
            {
                // A null array throws before anything changes. An empty array returns true, unless
                // the shared-memory branch runs, because that branch reads the first control.
                throw new ArgumentNullException("activeX");
            }
            for (int i = 0; i < activeX.Length; i++)
            {
                // The lookup works as in StartLive; an unknown channel throws
                // KeyNotFoundException.
                EncoderChInfo encoderInfo = _equipment.EncoderChDictionary[(int)activeX[i].ChannelNo];
                APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                                "LiveComponent.StopLive() Ch=" + encoderInfo.ChNumber);

                // クアドラ配列設定
                encoderInfo.LayoutType = activeX[i].LayoutType;

                // For any error status other than LogonFail, the channel's log-on retry is
                // stopped. For LogonFail, what happens depends on the log-on result below.
                if (networkErrorStatus != NetworkErrorStatus.LogonFail)
                {
                    // リトライログオンを停止する
                    _equipment.StopLogOnRetry(encoderInfo);
                }
                else
                {
                    // No retry is started here for these six log-on results.
                    switch (encoderInfo.LogOnInfo.Result)
                    {
                        case LogOnResult.StreamTypeFullError:
                        case LogOnResult.PortCompositeError:
                        case LogOnResult.ResolutionError:
                        case LogOnResult.CpuOverloadError:
                        case LogOnResult.InternalCommunicationError:
                        case LogOnResult.InternetModeSetAuthenticationError:
                            break;
                        default:
                            //カメラ映像影響範囲の軽減して、リトライ動作着手するように修正
                            _equipment.StartLogOnRetry(encoderInfo);
                            break;
                    }
                }

                // 予約配信情報を削除する
                if (networkErrorStatus == NetworkErrorStatus.LogonFail ||
                    networkErrorStatus == NetworkErrorStatus.SSTW404)

                {
                    // The key is built from the entry's current StreamType, so it matches the key
                    // StartLive searched with only if StreamType has not changed since then.
                    if (MultiAutoLogOnInfoManager.Instance.Search(
                    _equipment.EquipmentId.ToString(),
                    encoderInfo.StreamType.ToString(),
                    encoderInfo.CameraId.ToString()))
                    {
                        // The entry is deleted only after the search finds it, using the same
                        // three-part key.
                        MultiAutoLogOnInfoManager.Instance.Delete(
                            _equipment.EquipmentId.ToString(),
                            encoderInfo.StreamType.ToString(),
                            encoderInfo.CameraId.ToString());
                    }
                }

                // 機器のステータスをライブ停止中にする
                activeX[i].Status = VideoActiveXStatus.Init;
                // A host that is not an AxWebMedia throws InvalidCastException here, after the
                // status has already been set to Init.
                AxWEBMEDIALib.AxWebMedia webVideoCtrl = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
                // カメラ映像停止
                // （rtpストリームが溜まっている状態で、cgi=stopを送信すると処理が返ってこない事象が発生していたので
                // StopSendを挿入。これはスイッチ側でも、カメラ側でも症状発生していました。
                webVideoCtrl.StopSend();

                // ライブ停止
                APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG, "LiveComponent.StopLive() webVideoCtrl.StopLive() Start");
                int stopStart = Environment.TickCount;
                ((WebMediaActiveX)webVideoCtrl).StopLiveEx();
                int end = Environment.TickCount;
                end = end - stopStart;
                APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG, "LiveComponent.StopLive() webVideoCtrl.StopLive() End time=" + end);

                // H.264が途中になっていたらデフォルトに戻す。
                if (webVideoCtrl.H264DecoderType == (int)H264DecoderMode.Software)
                {
                    // A control left on the software H.264 decoder goes back to automatic; any
                    // other decoder type is left as it is.
                    webVideoCtrl.H264DecoderType = (int)H264DecoderMode.Automatic;
                }

                // 簡易デコードで使用されている最大倍率のクリア
                activeX[i].ClearFishEyeDecodeMaxRate();

                // VMD is turned off whether or not StartLive enabled it.
                webVideoCtrl.VmdEnable = 0;

                // Honticカメラの場合、一部の環境で簡易デコードを無効にしたあと、即座にLive開始すると大雑把な映像がでる。
                // 映像領域を黒クリアする事によって、できなくなるように修正
                ((WebMediaActiveX)webVideoCtrl).ClearVideoImage();

                // Audio status stops for every error status except MicTimeOut.
                if (networkErrorStatus != NetworkErrorStatus.MicTimeOut)
                {
                    _equipment.StopAudioStatus(encoderInfo);
                }
                // NetworkMicの場合
                if (_equipment.AudioSetting &&
                    ((WebMediaActiveX)webVideoCtrl).AudioPossibleScreen)
                {
                    if (activeX[i].ChannelNo == 1 && activeX[i].AudioIconDisplayMonitor)
                    {
                        // For channel 1 with the audio icon monitor on, audio status is stopped
                        // here too. On a stop other than MicTimeOut it is therefore stopped twice;
                        // on MicTimeOut it is stopped only by this branch.
                        _equipment.StopAudioStatus(encoderInfo);
                    }
                }
                // ステータスファイル削除等
                encoderInfo.LogOnInfo.CameraDataClear();
            }
            // Shared-memory clean-up runs once, after the loop. Here the procNo argument is a
            // process number, and the area comes from the first control's Tag, which must hold a
            // boxed int or the cast throws.
            if (_equipment.EquipmentType.GetInfo("IndependenceType") == "True" &&
                shareMemName != SharedMemoryName.dummy)
            {
                int areaNo = 0;
                // Example: procNo 1 with a Tag of 2 gives area 6.
                areaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[0].Tag);
                CameraLogOffWithInfoShare(networkErrorStatus, shareMemName, areaNo, memMutex);
            }
            int end2 = Environment.TickCount - start;
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                                "LiveComponent.StopLive() End ip=" + _equipment.HostName + ", time=" + end2);
            // Returns true whenever no exception escapes.
            return true;

        }

        public void HealthCheckStatusSet(HealthCheckStatus HealthCheckResult)
        {
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG, "LiveComponent.HealthCheckStatusSet()");
            // The given result is stored without any check. StartLive sets OK on its own after a
            // successful start.
            _equipment.HealthCheckResult = HealthCheckResult;
        }
        #endregion
        #region private関数
        /// <summary>
        /// webVideoColtrolのMulticastのパラメータを設定します。
        /// </summary>
        /// <param name="webVideoCtrl">webVideoCtrl</param>
        /// <param name="manageEncoderUid">スイッチ内のエンコーダUID</param>
        /// <param name="mute">ミュート</param>
        /// <param name="volume">音量</param>
        /// <param name="channel">C_1000_7315対応</param>
        /// <param name="streamType">StreamTypeで1,2,3,4のどれかを入れる(指定しない場合は0)</param>
        private void SetWebVideoMulticast(
            AxWEBMEDIALib.AxWebMedia webVideoCtrl,
            EncoderChInfo manageEncoderUid,
            int mute,
            int volume,
            int channel,
            int streamtype)
        {
            // Fills a control for multicast reception: access and proxy, image format, retries, an
            // RTSP path in internet mode, the multicast address and port, video start, stop and
            // health URLs with stream and channel parts, and audio sending over HTTP or UDP. Every
            // URL is built from SSLString, the converted host name and the log-on UID, so the
            // log-on must have filled these before this runs.
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                         "LiveComponent.SetWebVideoMulticast() Start");

            // Direct access (1) is the default; the proxy branch switches to 2 and sets the proxy
            // name and port.
            webVideoCtrl.AccessType = 1;    // 直接接続
                                            // プロキシ設定がある場合はプロキシ設定する
            if (_equipment.ProxySetting == true)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;  // プロキシ名
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;       // プロキシポート
                webVideoCtrl.AccessType = 2; //プロキシ経由
            }
            // イメージフォーマット mpeg4h264変更対応
            if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
            {
                // Control formats 1, 2 and 3 are the values ActiveXImageFormat.ImageFormatMPEG4,
                // ActiveXImageFormat.ImageFormatH264 and ActiveXH265ImageFormat.ImageFormatH265
                // hold. Any other channel format throws with the message CameraImageFormatError
                // before anything else is set.
                webVideoCtrl.ImageFormat = 1;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
            {
                // H.264選択
                webVideoCtrl.ImageFormat = 2;
            }
            // H.265選択
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
            {
                webVideoCtrl.ImageFormat = 3;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }
            webVideoCtrl.RateEstimateMode = 0;
            webVideoCtrl.HttpPort = _equipment.HttpPort;         // ポート番号
            // The retry count and interval come from the class constants and are the same in all
            // four setters.
            webVideoCtrl.RetryCount = ActiveXRetryCount;
            webVideoCtrl.RetryTime = ActiveXRetryTime;

            // ストリームタイプの設定
            if (streamtype != 0)
            {
                // A nonzero stream type is written into the channel's entry. In StartLive this is
                // the same object as manageEncoderUid and already holds that value. The RTSP path
                // and the URLs below read it from the entry.
                _equipment.EncoderChDictionary[channel].StreamType = streamtype;
            }

            // インターネットモード設定時
            if (_equipment.InternetModeSetting == true)
            {
                // Internet mode uses RTSP transport (4) to the converted host. Without it, TCP (0)
                // is used and no RTSP path is set here, so any earlier path stays on the control.
                webVideoCtrl.TransMethod = 4;    // RTSP接続

                // RTSPホスト
                webVideoCtrl.RTSPDstHost = _equipment.ConvertedHostName;
                // MPEG4
                if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
                {
                    // MPEG-4 uses its own path regardless of firmware.
                    webVideoCtrl.RTSPPathName = "/MediaInput/mpeg4";
                }
                // H264
                else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
                {
                    // For H.264 the path depends on firmware: when CheckH265Function accepts the
                    // display catalog name and version, the shared /MediaInput path is used;
                    // otherwise the H.264-specific path is used.
                    if (CapabilityInfoCommon.CheckH265Function(_equipment.DispCatalogName, _equipment.Version))
                    {
                        // ファームがH.265対応済みの場合
                        webVideoCtrl.RTSPPathName = "/MediaInput";
                    }
                    else
                    {
                        //  ファームがH.265未対応の場合
                        webVideoCtrl.RTSPPathName = "/MediaInput/h264";
                    }
                }
                // H265
                else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
                {
                    webVideoCtrl.RTSPPathName = "/MediaInput";
                }
                else
                {
                    throw new ArgumentNullException("CameraImageFormatError");
                }

                // ストリームタイプの指定がある場合
                if (_equipment.EncoderChDictionary[channel].StreamType != 0)
                {
                    // A stream suffix is added only for a nonzero StreamType, and an unknown
                    // nonzero value maps to stream_1. Example: H.264 on firmware without H.265,
                    // using the second stream, gives /MediaInput/h264/stream_2.
                    switch (_equipment.EncoderChDictionary[channel].StreamType)
                    {
                        case (int)VGAStreamType.MPEG4_1:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_1";
                            break;
                        case (int)VGAStreamType.MPEG4_2:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_2";
                            break;
                        case (int)VGAStreamType.MPEG4_3:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_3";
                            break;
                        case (int)VGAStreamType.MPEG4_4:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_4";
                            break;
                        default:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_1";
                            break;
                    }
                }


            }
            else
            {
                webVideoCtrl.TransMethod = 0;  // TCP接続
            }
            webVideoCtrl.ShowMode = 0;       // 受信モード(Single)
            // Multicast mode 1 takes its address and receive port from the log-on info, so the
            // log-on must have filled both.
            webVideoCtrl.MultiCastMode = 1;  // マルチキャストモード
            webVideoCtrl.MultiCastAddr = manageEncoderUid.LogOnInfo.MulticastAddress;     // マルチキャスト IP アドレス
            webVideoCtrl.UDPPort = manageEncoderUid.LogOnInfo.UdpPort;        // 受信ポート番号
            // MaxViewRate and MPEG4ViewMode are fixed at 0 in every streaming setter.
            webVideoCtrl.MaxViewRate = 0;
            webVideoCtrl.MPEG4ViewMode = 0;          //  MPEG-4 1/2フレーム間引き再生指定 ※マルチキャスト時のみ
            webVideoCtrl.MyPortString = PORT_CAMERA;

            webVideoCtrl.HttpTimeout = 15;

            ///////////////////////////////////////////////////////////////////////////
            // 2010/04/13 ChangeStreamModeでストリームタイプ別にライブを開始する対応
            ///////////////////////////////////////////////////////////////////////////
            // ストリームタイプ
            string stream = string.Empty;
            // The stream parameter mirrors the RTSP suffix: it is empty for StreamType 0,
            // &stream=N for the four types, and &stream=1 for any other nonzero value.
            if (_equipment.EncoderChDictionary[channel].StreamType != 0)
            {
                switch (_equipment.EncoderChDictionary[channel].StreamType)
                {
                    case (int)VGAStreamType.MPEG4_1:
                        stream = "&stream=1";
                        break;
                    case (int)VGAStreamType.MPEG4_2:
                        stream = "&stream=2";
                        break;
                    case (int)VGAStreamType.MPEG4_3:
                        stream = "&stream=3";
                        break;
                    case (int)VGAStreamType.MPEG4_4:
                        stream = "&stream=4";
                        break;
                    default:
                        stream = "&stream=1";
                        break;
                }
            }

            // 4分割接続時はチャンネルも付与する
            string encCh = string.Empty;
            if (_equipment.FourStreamMode == (int)FourScreenMode.Active)
            {
                // In four-stream mode the channel number is appended as &ch=. Otherwise encCh
                // stays empty and the URLs end after the stream part.
                encCh = "&ch=" + manageEncoderUid.ChNumber;
            }
            // エンコーダUIDを使用
            if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
            {
                // Example: UID 12, the third stream and four-stream channel 2 give a start URL
                // ending in mpeg4?connect=start&protocol=rtp&UID=12&stream=3&ch=2. The stop and
                // health-check URLs carry the same tail.
                webVideoCtrl.MPEG4Url = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/mpeg4?connect=start&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream + encCh;            //mpeg4制御用URL (Multicast)
                webVideoCtrl.MPEG4StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/mpeg4?connect=stop&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh; //mpeg4制御用URL (Multicast)

                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=mpeg4&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
            {
                // エンコーダUIDを使用
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/h264?connect=start&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream + encCh;            //mpeg4制御用URL (Multicast)
                // H.264 start and stop differ from MPEG-4 only in the property names and the h264
                // CGI path.
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/h264?connect=stop&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh; //mpeg4制御用URL (Multicast)

                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h264&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
            {
                // エンコーダUIDを使用
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/h265?connect=start&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream + encCh;            //mpeg4制御用URL (Multicast)
                // H.265 also writes the control's H264StartUrl and H264StopUrl properties; only
                // the CGI path and health-check mode differ from H.264.
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/h265?connect=stop&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh; //mpeg4制御用URL (Multicast)

                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h265&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // A 30 health-check interval and a 15 HTTP timeout are used in every delivery setter.
            webVideoCtrl.HealthCheckTime = 30;

            if (_equipment.InternetModeSetting == true)
            {
                // In internet mode, audio is sent over HTTP and the audio URLs carry only the UID,
                // with no stream or channel part.
                webVideoCtrl.AudioTransSendMethod = 1;   // HTTP送信
                //HTTPモードのURLの場合
                webVideoCtrl.HTTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid + "";
                webVideoCtrl.HTTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid + "";
                webVideoCtrl.HTTPSpkrUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio_out";
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + manageEncoderUid.LogOnInfo.Uid;
            }
            else
            {
                // Outside internet mode, audio is sent over UDP. AudioMyPortString and DstUDPPort
                // are set first because the send URLs read them back from the control, adding the
                // port string, an equals sign and the destination port before the stream part.
                webVideoCtrl.AudioTransSendMethod = 0;   // UDP送信
                webVideoCtrl.AudioUDPPort = manageEncoderUid.LogOnInfo.AudioUdpPort;       // 受信ポート
                webVideoCtrl.DstUDPPort = manageEncoderUid.LogOnInfo.OutPort;
                webVideoCtrl.DstHost = _equipment.ConvertedHostName;
                webVideoCtrl.AudioMyPortString = PORT_CAMERA;

                //B5用のエンコーダUIDを使用
                webVideoCtrl.RTPUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/audio?connect=start&protocol=rtp&mode=in&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream;            //mpeg4制御用URL (Multicast)
                webVideoCtrl.RTPStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/audio?connect=stop&protocol=rtp&mode=in&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream; //mpeg4制御用URL (Multicast)

                // The audio URLs take the stream part but never the &ch= part, even in four-stream
                // mode.
                webVideoCtrl.RTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid +
               "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort +
               stream;

                webVideoCtrl.RTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                        "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort +
                    stream; //mpeg4制御用URL (Multicast)
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream;
            }
            // Both directions use the log-on audio bit rate and intervals. Mute and volume are the
            // values StartLive took from the control.
            webVideoCtrl.VoiceFormat = (int)VoiceFormatType.AAC_LC;   // AAC
            webVideoCtrl.VoiceBitRate = manageEncoderUid.LogOnInfo.AudioBitrate;
            webVideoCtrl.VoiceSendBitRate = manageEncoderUid.LogOnInfo.AudioBitrate;
            webVideoCtrl.AudioTransMethod = (int)AudioTransMethodType.UDP;   // UDP受信
            webVideoCtrl.Mute = mute;
            webVideoCtrl.Volume = volume;
            webVideoCtrl.ErrorConcealment = 1;
            webVideoCtrl.VoiceBuffer = 500;      // 音声受信バッファ
            webVideoCtrl.VoiceInterval = manageEncoderUid.LogOnInfo.InInterval;
            webVideoCtrl.VoiceSendInterval = manageEncoderUid.LogOnInfo.OutInterval;
            webVideoCtrl.VoiceSendFormat = (int)VoiceSendFormatType.NoChoice;    // 送信フォーマット
            webVideoCtrl.MicrophoneVolume = 10;
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,

                         "LiveComponent.SetWebVideoMulticast() End");
        }

        /// <summary>
        /// webVideoColtrolのMulticastのパラメータを設定します。
        /// </summary>
        /// <param name="webVideoCtrl">webVideoCtrl</param>
        /// <param name="manageEncoderUid">スイッチ内のエンコーダUID</param>
        /// <param name="mute">ミュート</param>
        /// <param name="volume">音量</param>
        /// <param name="channel">C_1000_7315対応</param>
        /// <param name="streamType">StreamTypeで1,2,3,4のどれかを入れる(指定しない場合は0)</param>
        private void SetWebVideoMulticastAutoStart(
            AxWEBMEDIALib.AxWebMedia webVideoCtrl,
            EncoderChInfo manageEncoderUid,
            int mute,
            int volume,
            int channel,
            int streamtype)
        {
            // Prepares a control for a reserved multicast entry. Access, image format, retries and
            // the multicast address are set as in SetWebVideoMulticast. Transport is always TCP
            // with no RTSP path. The video start, stop and health-check URLs, the audio receive
            // URLs and the audio health-check URL are all empty, and only the audio send URLs are
            // built. Unlike the other setters, it never writes streamtype into the channel entry.
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                         "LiveComponent.SetWebVideoMulticastAutoStart() Start");

            webVideoCtrl.AccessType = 1;    // 直接接続
                                            // プロキシ設定がある場合はプロキシ設定する
            if (_equipment.ProxySetting == true)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;  // プロキシ名
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;       // プロキシポート
                webVideoCtrl.AccessType = 2; //プロキシ経由
            }
            // イメージフォーマット mpeg4h264変更対応
            if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
            {
                webVideoCtrl.ImageFormat = 1;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
            { // H.264選択

                webVideoCtrl.ImageFormat = 2;
            }
            // H.265選択
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
            {
                webVideoCtrl.ImageFormat = 3;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }
            webVideoCtrl.RateEstimateMode = 0;
            webVideoCtrl.HttpPort = _equipment.HttpPort;         // ポート番号
            webVideoCtrl.RetryCount = ActiveXRetryCount;
            webVideoCtrl.RetryTime = ActiveXRetryTime;


            // There is no internet-mode branch here: transport is TCP (0) whatever
            // InternetModeSetting holds.
            webVideoCtrl.TransMethod = 0;  // TCP接続

            webVideoCtrl.ShowMode = 0;       // 受信モード(Single)
            webVideoCtrl.MultiCastMode = 1;  // マルチキャストモード
            webVideoCtrl.MultiCastAddr = manageEncoderUid.LogOnInfo.MulticastAddress;     // マルチキャスト IP アドレス
            // The multicast address and receive port come from the log-on info exactly as in
            // SetWebVideoMulticast.
            webVideoCtrl.UDPPort = manageEncoderUid.LogOnInfo.UdpPort;        // 受信ポート番号
            webVideoCtrl.MaxViewRate = 0;
            webVideoCtrl.MPEG4ViewMode = 0;          //  MPEG-4 1/2フレーム間引き再生指定 ※マルチキャスト時のみ
            webVideoCtrl.MyPortString = PORT_CAMERA;

            webVideoCtrl.HttpTimeout = 15;

            ///////////////////////////////////////////////////////////////////////////
            // 2010/04/13 ChangeStreamModeでストリームタイプ別にライブを開始する対応
            ///////////////////////////////////////////////////////////////////////////
            // ストリームタイプ
            string stream = string.Empty;
            // The stream parameter is first derived from the entry's StreamType as in the other
            // setters; the caller's streamtype then decides in the switch below.
            if (_equipment.EncoderChDictionary[channel].StreamType != 0)
            {
                switch (_equipment.EncoderChDictionary[channel].StreamType)
                {
                    case (int)VGAStreamType.MPEG4_1:
                        stream = "&stream=1";
                        break;
                    case (int)VGAStreamType.MPEG4_2:
                        stream = "&stream=2";
                        break;
                    case (int)VGAStreamType.MPEG4_3:
                        stream = "&stream=3";
                        break;
                    case (int)VGAStreamType.MPEG4_4:
                        stream = "&stream=4";
                        break;
                    default:
                        stream = "&stream=1";
                        break;
                }
            }

            // カメラログオン時対応2010/09/16
            switch (streamtype)
            {
                case (int)VGAStreamType.MPEG4_1:
                    stream = "&stream=1";
                    break;
                case (int)VGAStreamType.MPEG4_2:
                    stream = "&stream=2";
                    break;
                case (int)VGAStreamType.MPEG4_3:
                    stream = "&stream=3";
                    break;
                case (int)VGAStreamType.MPEG4_4:
                    stream = "&stream=4";
                    break;
                // ストリームタイプ指定なし 
                case (int)VGAStreamType.Auto:
                    // Auto keeps the value derived from the entry, and each of the four types
                    // replaces it. Any other value gives &stream=1. Example: an entry of MPEG4_3
                    // with an Auto argument keeps &stream=3, while an argument of MPEG4_2 gives
                    // &stream=2.
                    break;
                // ストリームタイプの指定不正
                default:
                    stream = "&stream=1";
                    break;
            }

            // エンコーダUIDを使用
            if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
            {
                // The start and stop URLs for the channel's format are emptied. An unknown format
                // throws here before any audio setting is made.
                webVideoCtrl.MPEG4Url = "";

                webVideoCtrl.MPEG4StopUrl = "";
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
            {
                webVideoCtrl.H264StartUrl = "";

                webVideoCtrl.H264StopUrl = "";
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
            {
                webVideoCtrl.H264StartUrl = "";

                webVideoCtrl.H264StopUrl = "";
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            webVideoCtrl.HealthCheckTime = 30;

            // The health-check URL is emptied for each accepted format.
            if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
            {
                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = "";
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
            {
                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = "";
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
            {
                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = "";
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            webVideoCtrl.VoiceFormat = (int)VoiceFormatType.AAC_LC;   // AAC
            webVideoCtrl.VoiceBitRate = manageEncoderUid.LogOnInfo.AudioBitrate;
            webVideoCtrl.VoiceSendBitRate = manageEncoderUid.LogOnInfo.AudioBitrate;
            webVideoCtrl.AudioTransMethod = (int)AudioTransMethodType.UDP;   // UDP受信

            // Audio is always sent over UDP here, with the ports and host set before the send URLs
            // that read them.
            webVideoCtrl.AudioTransSendMethod = 0;   // UDP送信
            webVideoCtrl.AudioUDPPort = manageEncoderUid.LogOnInfo.AudioUdpPort;       // 受信ポート
            webVideoCtrl.DstUDPPort = manageEncoderUid.LogOnInfo.OutPort;
            webVideoCtrl.DstHost = _equipment.ConvertedHostName;

            webVideoCtrl.Mute = mute;
            webVideoCtrl.Volume = volume;
            webVideoCtrl.ErrorConcealment = 1;
            webVideoCtrl.VoiceBuffer = 500;      // 音声受信バッファ
            webVideoCtrl.VoiceInterval = manageEncoderUid.LogOnInfo.InInterval;
            webVideoCtrl.VoiceSendInterval = manageEncoderUid.LogOnInfo.OutInterval;
            webVideoCtrl.VoiceSendFormat = (int)VoiceSendFormatType.NoChoice;    // 送信フォーマット
            webVideoCtrl.MicrophoneVolume = 10;

            // AudioMyPortString must be set before the send URLs below, which read it back from
            // the control.
            webVideoCtrl.AudioMyPortString = PORT_CAMERA;

            // The receive URLs and the audio health check are emptied; only the send URLs carry
            // the UID and the stream part chosen above.
            webVideoCtrl.RTPUrl = "";

            webVideoCtrl.RTPStopUrl = "";

            // Example: with a caller stream type of MPEG4_2, the start-send URL ends with the port
            // part followed by &stream=2.
            webVideoCtrl.RTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid +
               "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort +
               stream;

            webVideoCtrl.RTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid +
                "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort +
                stream; //mpeg4制御用URL (Multicast)

            webVideoCtrl.AudioHealthCheckUrl = "";

            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,

                         "LiveComponent.SetWebVideoMulticastAutoStart() End");
        }

        /// <summary>
        /// webVideoColtrolのオートユニキャストのパラメータを設定します。
        /// </summary>
        /// <param name="webVideoCtrl">webVideoCtrl</param>
        /// <param name="manageEncoderUid">スイッチ内のエンコーダUID</param>
        /// <param name="mute">ミュート</param>
        /// <param name="volume">音量</param>
        /// <param name="channel">C_1000_7315対応</param>
        /// <param name="streamType">StreamTypeで1,2,3,4のどれかを入れる(指定しない場合は0)</param>
        private void SetWebVideoAutoUnicast(
            AxWEBMEDIALib.AxWebMedia webVideoCtrl,
            EncoderChInfo manageEncoderUid,
            int mute,
            int volume,
            int channel,
            int streamtype)
        {
            // Fills a control for auto unicast. It works like SetWebVideoMulticast except that
            // multicast is off, the destination UDP port is set for video, FixUDPPort is 0, and in
            // four-stream internet mode the RTSP path also gets a /ch_ suffix.
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                         "LiveComponent.SetWebVideoAutoUnicast() Start");

            webVideoCtrl.AccessType = 1;    // 直接接続
                                            // プロキシ設定がある場合はプロキシ設定する
            if (_equipment.ProxySetting == true)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;  // プロキシ名
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;       // プロキシポート
                webVideoCtrl.AccessType = 2; //プロキシ経由
            }
            // イメージフォーマット mpeg4h264変更対応
            if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
            {
                webVideoCtrl.ImageFormat = 1;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
            { // H.264選択

                webVideoCtrl.ImageFormat = 2;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
            {
                webVideoCtrl.ImageFormat = 3;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }
            webVideoCtrl.RateEstimateMode = 0;
            webVideoCtrl.HttpPort = _equipment.HttpPort;         // ポート番号
            webVideoCtrl.RetryCount = ActiveXRetryCount;
            webVideoCtrl.RetryTime = ActiveXRetryTime;

            // ストリームタイプの設定
            if (streamtype != 0)
            {
                // The caller's stream type is written into the entry as in the multicast setter,
                // before the RTSP path and URLs read it.
                _equipment.EncoderChDictionary[channel].StreamType = streamtype;
            }

            // インターネットモード設定時
            if (_equipment.InternetModeSetting == true)
            {
                webVideoCtrl.TransMethod = 4;    // RTSP接続

                // RTSPホスト
                webVideoCtrl.RTSPDstHost = _equipment.ConvertedHostName;
                // The RTSP path is chosen per format with the same firmware check as the multicast
                // setter.
                if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
                {
                    webVideoCtrl.RTSPPathName = "/MediaInput/mpeg4";
                }
                else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
                { // H.264選択
                    if (CapabilityInfoCommon.CheckH265Function(_equipment.DispCatalogName, _equipment.Version))
                    {
                        // ファームがH.265対応済みの場合
                        webVideoCtrl.RTSPPathName = "/MediaInput";
                    }
                    else
                    {
                        //  ファームがH.265未対応の場合
                        webVideoCtrl.RTSPPathName = "/MediaInput/h264";
                    }
                }
                // H265
                else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
                {
                    webVideoCtrl.RTSPPathName = "/MediaInput";
                }
                else
                {
                    throw new ArgumentNullException("CameraImageFormatError");
                }

                // ストリームタイプの指定がある場合
                if (_equipment.EncoderChDictionary[channel].StreamType != 0)
                {
                    switch (_equipment.EncoderChDictionary[channel].StreamType)
                    {
                        case (int)VGAStreamType.MPEG4_1:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_1";
                            break;
                        case (int)VGAStreamType.MPEG4_2:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_2";
                            break;
                        case (int)VGAStreamType.MPEG4_3:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_3";
                            break;
                        case (int)VGAStreamType.MPEG4_4:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_4";
                            break;
                        default:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_1";
                            break;
                    }
                }

                // 4分割接続時はチャンネルも付与する
                if (_equipment.FourStreamMode == (int)FourScreenMode.Active)
                {
                    // Example: H.265 with stream type MPEG4_1 on channel 3 in four-stream mode
                    // gives /MediaInput/stream_1/ch_3. The channel suffix is added even when there
                    // is no stream suffix, giving /MediaInput/ch_3.
                    webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/ch_" + _equipment.EncoderChDictionary[channel].ChNumber;
                }

            }
            else
            {
                webVideoCtrl.TransMethod = 0;  // TCP接続
            }

            webVideoCtrl.ShowMode = 0;       // 受信モード(Single)
            webVideoCtrl.MultiCastMode = 0;  // マルチキャストモード
            webVideoCtrl.UDPPort = manageEncoderUid.LogOnInfo.UdpPort;        // 受信ポート番号
            // Unlike multicast, the destination UDP port is set here for video as well, and it is
            // set again in the UDP audio branch.
            webVideoCtrl.DstUDPPort = manageEncoderUid.LogOnInfo.OutPort;     // 送信ポート番号
            webVideoCtrl.MyPortString = PORT_CAMERA;      // ポート番号文字列
            webVideoCtrl.FixUDPPort = 0;     // UDPポート. "0"でエフェメラ."1"で固定ポート(autounitastで使用しているためそのまま設定にしておく
            webVideoCtrl.MaxViewRate = 0;
            webVideoCtrl.MPEG4ViewMode = 0;          //  MPEG-4 1/2フレーム間引き再生指定 ※マルチキャスト時のみ

            webVideoCtrl.HttpTimeout = 15;

            ///////////////////////////////////////////////////////////////////////////
            // 2010/04/13 ChangeStreamModeでストリームタイプ別にライブを開始する対応
            ///////////////////////////////////////////////////////////////////////////
            // ストリームタイプ
            string stream = string.Empty;
            // The video URLs are built exactly as in the multicast setter.
            if (_equipment.EncoderChDictionary[channel].StreamType != 0)
            {
                switch (_equipment.EncoderChDictionary[channel].StreamType)
                {
                    case (int)VGAStreamType.MPEG4_1:
                        stream = "&stream=1";
                        break;
                    case (int)VGAStreamType.MPEG4_2:
                        stream = "&stream=2";
                        break;
                    case (int)VGAStreamType.MPEG4_3:
                        stream = "&stream=3";
                        break;
                    case (int)VGAStreamType.MPEG4_4:
                        stream = "&stream=4";
                        break;
                    default:
                        stream = "&stream=1";
                        break;
                }
            }

            // 4分割接続時はチャンネルも付与する
            string encCh = string.Empty;
            if (_equipment.FourStreamMode == (int)FourScreenMode.Active)
            {
                encCh = "&ch=" + manageEncoderUid.ChNumber;
            }
            // エンコーダUIDを使用
            if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
            {
                // Example: UID 7 with no stream type and no four-stream mode gives a start URL
                // ending in UID=7, because both tails are empty.
                webVideoCtrl.MPEG4Url = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/mpeg4?connect=start&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream + encCh;            //mpeg4制御用URL (Multicast)
                webVideoCtrl.MPEG4StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/mpeg4?connect=stop&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh; //mpeg4制御用URL (Multicast)

                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=mpeg4&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
            {
                // エンコーダUIDを使用
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/h264?connect=start&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream + encCh;            //mpeg4制御用URL (Multicast)
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/h264?connect=stop&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh; //mpeg4制御用URL (Multicast)

                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h264&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
            {
                // エンコーダUIDを使用
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/h265?connect=start&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream + encCh;            //mpeg4制御用URL (Multicast)
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/h265?connect=stop&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh; //mpeg4制御用URL (Multicast)

                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h265&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            webVideoCtrl.HealthCheckTime = 30;

            // Audio follows the same internet-mode split as the multicast setter: HTTP URLs
            // without the stream part in internet mode, and UDP with port-bearing send URLs
            // otherwise.
            if (_equipment.InternetModeSetting == true)
            {
                webVideoCtrl.AudioTransSendMethod = 1;   // HTTP送信
                //HTTPモードのURLの場合
                webVideoCtrl.HTTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid + "";
                webVideoCtrl.HTTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid + "";
                webVideoCtrl.HTTPSpkrUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio_out";
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + manageEncoderUid.LogOnInfo.Uid;
            }
            else
            {
                webVideoCtrl.AudioTransSendMethod = 0;   // UDP送信
                webVideoCtrl.AudioUDPPort = manageEncoderUid.LogOnInfo.AudioUdpPort;       // 受信ポート
                webVideoCtrl.DstUDPPort = manageEncoderUid.LogOnInfo.OutPort;
                webVideoCtrl.DstHost = _equipment.ConvertedHostName;
                webVideoCtrl.AudioMyPortString = PORT_CAMERA;

                //B5用のエンコーダUIDを使用
                webVideoCtrl.RTPUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/audio?connect=start&protocol=rtp&mode=in&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream;            //mpeg4制御用URL (Multicast)
                webVideoCtrl.RTPStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/audio?connect=stop&protocol=rtp&mode=in&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream; //mpeg4制御用URL (Multicast)

                // The send URLs read DstUDPPort and AudioMyPortString back from the control, so
                // both assignments above must stay before them.
                webVideoCtrl.RTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid +
               "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort +
               stream;

                webVideoCtrl.RTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                        "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort +
                    stream; //mpeg4制御用URL (Multicast)
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream;
            }
            webVideoCtrl.VoiceFormat = (int)VoiceFormatType.AAC_LC;   // AAC
            webVideoCtrl.VoiceBitRate = manageEncoderUid.LogOnInfo.AudioBitrate;
            webVideoCtrl.VoiceSendBitRate = manageEncoderUid.LogOnInfo.AudioBitrate;
            webVideoCtrl.AudioTransMethod = (int)AudioTransMethodType.UDP;   // UDP受信
            webVideoCtrl.Mute = mute;
            webVideoCtrl.Volume = volume;
            webVideoCtrl.ErrorConcealment = 1;
            webVideoCtrl.VoiceBuffer = 500;      // 音声受信バッファ
            webVideoCtrl.VoiceInterval = manageEncoderUid.LogOnInfo.InInterval;
            webVideoCtrl.VoiceSendInterval = manageEncoderUid.LogOnInfo.OutInterval;
            webVideoCtrl.VoiceSendFormat = (int)VoiceSendFormatType.NoChoice;    // 送信フォーマット
            webVideoCtrl.MicrophoneVolume = 10;
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,

                         "LiveComponent.SetWebVideoAutoUnicast() End");
        }

        /// <summary>
        /// webVideoColtrolのマニュアルユニキャストのパラメータを設定します。
        /// </summary>
        /// <param name="webVideoCtrl">webVideoCtrl</param>
        /// <param name="manageEncoderUid">スイッチ内のエンコーダUID</param>
        /// <param name="mute">ミュート</param>
        /// <param name="volume">音量</param>
        /// <param name="channel">C_1000_7315対応</param>
        /// <param name="streamType">StreamTypeで1,2,3,4のどれかを入れる(指定しない場合は0)</param>
        private void SetWebVideoManualUnicast(
            AxWEBMEDIALib.AxWebMedia webVideoCtrl,
            EncoderChInfo manageEncoderUid,
            int mute,
            int volume,
            int channel,
            int streamtype)
        {
            // Fills a control for manual unicast. It works like the auto-unicast setter except
            // that FixUDPPort is 1 and the RTSP path gets no channel suffix, while the CGI URLs
            // still carry &ch= in four-stream mode.
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                         "LiveComponent.SetWebVideoManualUnicast() Start");

            webVideoCtrl.AccessType = 1;    // 直接接続
                                            // プロキシ設定がある場合はプロキシ設定する
            if (_equipment.ProxySetting == true)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;  // プロキシ名
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;       // プロキシポート
                webVideoCtrl.AccessType = 2; //プロキシ経由
            }
            // イメージフォーマット mpeg4h264変更対応
            if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
            {
                webVideoCtrl.ImageFormat = 1;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
            { // H.264選択

                webVideoCtrl.ImageFormat = 2;
            }
            // H.265選択
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
            {
                webVideoCtrl.ImageFormat = 3;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }
            webVideoCtrl.RateEstimateMode = 0;
            webVideoCtrl.HttpPort = _equipment.HttpPort;         // ポート番号
            webVideoCtrl.RetryCount = ActiveXRetryCount;
            webVideoCtrl.RetryTime = ActiveXRetryTime;

            // ストリームタイプの設定
            if (streamtype != 0)
            {
                _equipment.EncoderChDictionary[channel].StreamType = streamtype;
            }

            // インターネットモード設定時
            if (_equipment.InternetModeSetting == true)
            {
                // The internet-mode RTSP settings match the multicast setter, with no /ch_ suffix.
                webVideoCtrl.TransMethod = 4;    // RTSP接続

                // RTSPホスト
                webVideoCtrl.RTSPDstHost = _equipment.ConvertedHostName;
                if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
                {
                    webVideoCtrl.RTSPPathName = "/MediaInput/mpeg4";
                }
                else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
                { // H.264選択
                    if (CapabilityInfoCommon.CheckH265Function(_equipment.DispCatalogName, _equipment.Version))
                    {
                        // ファームがH.265対応済みの場合
                        webVideoCtrl.RTSPPathName = "/MediaInput";
                    }
                    else
                    {
                        //  ファームがH.265未対応の場合
                        webVideoCtrl.RTSPPathName = "/MediaInput/h264";
                    }
                }
                // H265
                else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
                {
                    webVideoCtrl.RTSPPathName = "/MediaInput";
                }
                else
                {
                    throw new ArgumentNullException("CameraImageFormatError");
                }

                // ストリームタイプの指定がある場合
                if (_equipment.EncoderChDictionary[channel].StreamType != 0)
                {
                    // Example: MPEG-4 with the fourth stream gives /MediaInput/mpeg4/stream_4.
                    switch (_equipment.EncoderChDictionary[channel].StreamType)
                    {
                        case (int)VGAStreamType.MPEG4_1:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_1";
                            break;
                        case (int)VGAStreamType.MPEG4_2:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_2";
                            break;
                        case (int)VGAStreamType.MPEG4_3:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_3";
                            break;
                        case (int)VGAStreamType.MPEG4_4:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_4";
                            break;
                        default:
                            webVideoCtrl.RTSPPathName = webVideoCtrl.RTSPPathName + "/stream_1";
                            break;
                    }
                }

            }
            else
            {
                webVideoCtrl.TransMethod = 0;  // TCP接続
            }

            webVideoCtrl.ShowMode = 0;       // 受信モード(Single)
            webVideoCtrl.MultiCastMode = 0;  // マルチキャストモード
            webVideoCtrl.UDPPort = manageEncoderUid.LogOnInfo.UdpPort;        // 受信ポート番号
            webVideoCtrl.DstUDPPort = manageEncoderUid.LogOnInfo.OutPort;     // 送信ポート番号
            webVideoCtrl.MyPortString = PORT_CAMERA;      // ポート番号文字列
            // A fixed UDP port (1) is what sets manual unicast apart from auto unicast among the
            // setters.
            webVideoCtrl.FixUDPPort = 1;     // UDPポート. "0"でエフェメラ."1"で固定ポート
            webVideoCtrl.MaxViewRate = 0;
            webVideoCtrl.MPEG4ViewMode = 0;          //  MPEG-4 1/2フレーム間引き再生指定 ※マルチキャスト時のみ

            webVideoCtrl.HttpTimeout = 15;

            ///////////////////////////////////////////////////////////////////////////
            // 2010/04/13 ChangeStreamModeでストリームタイプ別にライブを開始する対応
            ///////////////////////////////////////////////////////////////////////////
            // ストリームタイプ
            string stream = string.Empty;
            if (_equipment.EncoderChDictionary[channel].StreamType != 0)
            {
                switch (_equipment.EncoderChDictionary[channel].StreamType)
                {
                    case (int)VGAStreamType.MPEG4_1:
                        stream = "&stream=1";
                        break;
                    case (int)VGAStreamType.MPEG4_2:
                        stream = "&stream=2";
                        break;
                    case (int)VGAStreamType.MPEG4_3:
                        stream = "&stream=3";
                        break;
                    case (int)VGAStreamType.MPEG4_4:
                        stream = "&stream=4";
                        break;
                    default:
                        stream = "&stream=1";
                        break;
                }
            }

            // 4分割接続時はチャンネルも付与する
            string encCh = string.Empty;
            // Four-stream mode adds &ch= to the video CGI URLs only.
            if (_equipment.FourStreamMode == (int)FourScreenMode.Active)
            {
                encCh = "&ch=" + manageEncoderUid.ChNumber;
            }
            // エンコーダUIDを使用
            if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.MPEG4)
            {
                // The video CGI URLs match the other streaming setters, including &ch= in
                // four-stream mode.
                webVideoCtrl.MPEG4Url = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/mpeg4?connect=start&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream + encCh;            //mpeg4制御用URL (Multicast)
                webVideoCtrl.MPEG4StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/mpeg4?connect=stop&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh; //mpeg4制御用URL (Multicast)

                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=mpeg4&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H264)
            {
                // エンコーダUIDを使用
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/h264?connect=start&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream + encCh;            //mpeg4制御用URL (Multicast)
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/h264?connect=stop&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh; //mpeg4制御用URL (Multicast)

                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h264&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh;
            }
            else if (_equipment.EncoderChDictionary[channel].ImageFormat == (int)VGAImageFormat.H265)
            {
                // エンコーダUIDを使用
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/h265?connect=start&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream + encCh;            //mpeg4制御用URL (Multicast)
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/h265?connect=stop&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh; //mpeg4制御用URL (Multicast)

                //マルチキャスト接続を、1台のカメラで行う場合
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h265&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream + encCh;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            webVideoCtrl.HealthCheckTime = 30;

            // Audio sending follows the same internet-mode split as the other streaming setters.
            if (_equipment.InternetModeSetting == true)
            {
                webVideoCtrl.AudioTransSendMethod = 1;   // HTTP送信
                //HTTPモードのURLの場合
                webVideoCtrl.HTTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid + "";
                webVideoCtrl.HTTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid + "";
                webVideoCtrl.HTTPSpkrUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio_out";
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + manageEncoderUid.LogOnInfo.Uid;
            }
            else
            {
                webVideoCtrl.AudioTransSendMethod = 0;   // UDP送信
                webVideoCtrl.AudioUDPPort = manageEncoderUid.LogOnInfo.AudioUdpPort;       // 受信ポート
                webVideoCtrl.DstUDPPort = manageEncoderUid.LogOnInfo.OutPort;
                webVideoCtrl.DstHost = _equipment.ConvertedHostName;
                webVideoCtrl.AudioMyPortString = PORT_CAMERA;

                //B5用のエンコーダUIDを使用
                webVideoCtrl.RTPUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/audio?connect=start&protocol=rtp&mode=in&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream;            //mpeg4制御用URL (Multicast)
                webVideoCtrl.RTPStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/audio?connect=stop&protocol=rtp&mode=in&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    stream; //mpeg4制御用URL (Multicast)

                webVideoCtrl.RTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
               "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid +
               "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort +
               stream;

                webVideoCtrl.RTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                        "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid +
                    "&" + webVideoCtrl.AudioMyPortString + "=" + webVideoCtrl.DstUDPPort +
                    stream; //mpeg4制御用URL (Multicast)
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=rtp&UID=" + manageEncoderUid.LogOnInfo.Uid +
               stream;
            }
            webVideoCtrl.VoiceFormat = (int)VoiceFormatType.AAC_LC;   // AAC
            webVideoCtrl.VoiceBitRate = manageEncoderUid.LogOnInfo.AudioBitrate;
            webVideoCtrl.VoiceSendBitRate = manageEncoderUid.LogOnInfo.AudioBitrate;
            webVideoCtrl.AudioTransMethod = (int)AudioTransMethodType.UDP;   // UDP受信
            webVideoCtrl.Mute = mute;
            webVideoCtrl.Volume = volume;
            webVideoCtrl.ErrorConcealment = 1;
            webVideoCtrl.VoiceBuffer = 500;      // 音声受信バッファ
            webVideoCtrl.VoiceInterval = manageEncoderUid.LogOnInfo.InInterval;
            webVideoCtrl.VoiceSendInterval = manageEncoderUid.LogOnInfo.OutInterval;
            webVideoCtrl.VoiceSendFormat = (int)VoiceSendFormatType.NoChoice;    // 送信フォーマット
            webVideoCtrl.MicrophoneVolume = 10;
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,

                         "LiveComponent.SetWebVideoManualUnicast() End");
        }

        /// <summary>
        /// webVideoColtrolのDualJPEGのパラメータを設定します。
        /// </summary>
        /// <param name="webVideoCtrl">webVideoCtrl</param>
        /// <param name="manageEncoderUid">スイッチ内のエンコーダUID</param>
        /// <param name="mute">ミュート</param>
        /// <param name="volume">音量</param>
        private void SetWebVideoDualJPEG(
            AxWEBMEDIALib.AxWebMedia webVideoCtrl,
            int screenNumber,
            EncoderChInfo manageEncoderUid,
            int mute,
            int volume,
            int channel)
        {
            // Fills a control for dual JPEG delivery: JPEG format, TCP, no multicast, a JPEG push
            // URL carrying frame rate and resolution, and all audio over HTTP. No stream type or
            // RTSP path is involved.
            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                         "LiveComponent.SetWebVideoDualJPEG() Start");

            webVideoCtrl.AccessType = 1;    // 直接接続
                                            // プロキシ設定がある場合はプロキシ設定する
            if (_equipment.ProxySetting == true)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;  // プロキシ名
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;       // プロキシポート
                webVideoCtrl.AccessType = 2; //プロキシ経由
            }
            // 0 is the value ActiveXImageFormat.ImageFormatJPEG holds. The channel's ImageFormat
            // is not checked here, unlike in the other setters, so no format throws.
            webVideoCtrl.ImageFormat = 0;
            webVideoCtrl.RateEstimateMode = 0;
            webVideoCtrl.HttpPort = _equipment.HttpPort;         // ポート番号
            webVideoCtrl.RetryCount = ActiveXRetryCount;
            webVideoCtrl.RetryTime = ActiveXRetryTime;
            webVideoCtrl.TransMethod = 0;    // TCP接続
            webVideoCtrl.ShowMode = 0;       // 受信モード(Single)
            webVideoCtrl.MultiCastMode = 0;  // マルチキャストモード
            webVideoCtrl.UDPPort = manageEncoderUid.LogOnInfo.UdpPort;        // 受信ポート番号
            // The port string here is the literal PORT, not PORT_CAMERA as in the other setters.
            webVideoCtrl.MyPortString = "PORT";      // ポート番号文字列
            webVideoCtrl.FixUDPPort = 0;     // UDPポート. "0"でエフェメラ."1"で固定ポート
            webVideoCtrl.HttpTimeout = 15;

            // IRISは実際にライブを開始しているカメラに対してフレームレートを使用する。
            int cameraFrameRate = FrameRateCalculation.GetCameraLiveRate(
                screenNumber, _equipment.AllFrameRate, manageEncoderUid.LogOnInfo.Resolution,
                manageEncoderUid.FrameRate);

            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                "FishEyeCamera LiveRate=" + cameraFrameRate);

            webVideoCtrl.MaxViewRate = 0;
            // The camera live rate comes from the screen count, the equipment's overall frame
            // rate, the resolution and the channel's frame rate; it is divided by 100 for the URL,
            // so 250 becomes 2.5.
            float framerate = (float)cameraFrameRate / 100;  // 5fps => 0.05

            ///////////////////////////////////////////////////////////////////////////
            // 2010/04/13 ChangeStreamModeでストリームタイプ別にライブを開始する対応
            ///////////////////////////////////////////////////////////////////////////
            // 4分割接続時はチャンネルも付与する
            string encCh = string.Empty;
            // The channel part is added as in the other setters, here to the JPEG start, stop and
            // health-check URLs.
            if (_equipment.FourStreamMode == (int)FourScreenMode.Active)
            {
                encCh = "&ch=" + manageEncoderUid.ChNumber;
            }

            webVideoCtrl.HealthCheckTime = 30;

            // Frame rate and resolution are formatted with a ja-JP CultureInfo rather than the
            // current culture. The stop URL carries only the UID and channel part.
            webVideoCtrl.JPEGPushUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                    "/cgi-bin/jpeg?connect=start" + "&UID=" + manageEncoderUid.LogOnInfo.Uid + "&framerate=" +
                    framerate.ToString(new CultureInfo("ja-JP", true)) +
                    "&resolution=" + manageEncoderUid.LogOnInfo.Resolution.ToString(new CultureInfo("ja-JP", true)) + encCh;

            webVideoCtrl.JPEGPushStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                      "/cgi-bin/jpeg?connect=stop" + "&UID=" + manageEncoderUid.LogOnInfo.Uid + encCh;

            webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=jpeg&protocol=http&UID=" + manageEncoderUid.LogOnInfo.Uid + encCh;

            // 音声
            webVideoCtrl.VoiceFormat = (int)VoiceFormatType.AAC_LC;   // AAC
            webVideoCtrl.VoiceBitRate = manageEncoderUid.LogOnInfo.AudioBitrate;
            webVideoCtrl.VoiceSendBitRate = manageEncoderUid.LogOnInfo.AudioBitrate;
            // Audio uses HTTP in both directions here (HTTP receive and send method 1), with
            // separate push, send, health-check and speaker URLs; none of them includes a stream
            // or channel part.
            webVideoCtrl.AudioTransMethod = (int)AudioTransMethodType.HTTP;   // HTTP方式 SpeakerをHTTP経由で取るから、HTTPになる
            webVideoCtrl.AudioTransSendMethod = 1;
            webVideoCtrl.Mute = mute;
            webVideoCtrl.Volume = volume;
            webVideoCtrl.VoiceBuffer = 500;      // 音声受信バッファ
            webVideoCtrl.VoiceInterval = manageEncoderUid.LogOnInfo.InInterval;
            webVideoCtrl.VoiceSendInterval = manageEncoderUid.LogOnInfo.OutInterval;
            webVideoCtrl.VoiceSendFormat = (int)VoiceSendFormatType.NoChoice;    // 送信フォーマット
            webVideoCtrl.MicrophoneVolume = 10;
            webVideoCtrl.HTTPPushUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                "/cgi-bin/audio?connect=start&protocol=http&mode=in&UID=" + manageEncoderUid.LogOnInfo.Uid;
            webVideoCtrl.HTTPPushStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                "/cgi-bin/audio?connect=stop&protocol=http&mode=in&UID=" + manageEncoderUid.LogOnInfo.Uid;
            webVideoCtrl.HTTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid;
            webVideoCtrl.HTTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + manageEncoderUid.LogOnInfo.Uid;
            webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName +
                "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + manageEncoderUid.LogOnInfo.Uid;
            // The speaker URL has no query, the same as in the internet-mode branches of the other
            // setters.
            webVideoCtrl.HTTPSpkrUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio_out";


            APLog.Print("FishEyeCamera", APLog.LogLevel.DEBUG,
                         "LiveComponent.SetWebVideoDualJPEG() End");
        }

        #region 全天球用の開始前処理
        /// <summary>
        /// 全天球のプリセット設定と領域切り取り設定を行います。
        /// 合わせて簡易デコード状態、最大倍率も取得します。
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="encoderInfo"></param>
        private void SetFishEyeCrop(IVideoActiveX activeX, EncoderChInfo encoderInfo)
        {
            // プリセット情報の設定
            activeX.DeleteFishEyePresetInfo();
            // The control's fish-eye presets are replaced completely: all are deleted, then each
            // entry of the log-on's preset list is added with its key and its roll, pitch, yaw and
            // zoom. An empty list leaves the control with no presets. The crop is then applied
            // through the equipment, which needs the control to be a WebMediaActiveX.
            foreach (KeyValuePair<int, LogOnInfo.PresetInfo> preset in encoderInfo.LogOnInfo.FishEyePresetList)
            {
                activeX.SetFishEyePresetInfo(preset.Key, preset.Value.Roll, preset.Value.Pitch, preset.Value.Yaw, preset.Value.Zoom);
            }
            // 領域切り取り
            _equipment.SetFishEyeCrop((WebMediaActiveX)activeX, false, true);
        }
        #endregion

        #region サポートしない機能
        /// <summary>
        /// CurrentMonitorをセットする（サポートしない機能のため、未実装）
        /// </summary>
        /// <param name="WindowHandle">WindowHandle</param>
        /// <returns>常に0を返却</returns>
        public Int32 setASR500CurrentMonitor(IntPtr WindowHandle)
        {
            // Not supported for this camera; always returns 0 without using the handle.
            return 0;
        }

        /// <summary>
        /// 4分割表示時、詳細表示しているUCをポインタのエンベロープで取得する（サポートしない機能のため、未実装）
        /// </summary>
        /// <returns>常にnullを返却</returns>
        public IVideoActiveX getASR500MultiLiveUC()
        {
            // Not supported; always returns null, so callers must handle a null control.
            return null;
        }
        #endregion

        /// <summary>
        /// カメラのログオン・ログオフ時の EquipmentIDと管理ドメインを取得する共有メモリ操作対応
        /// </summary>
        /// <param name="shareMemName">共有メモリ</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">Mutexオブジェクト</param>
        /// <param name="activeXList">活性 UC</param>
        /// <param name="encoderInfo">エンコーダ情報</param>
        private void CameraLogOnWithInfoShare(
            SharedMemoryName shareMemName,
            int areaNo,
            Mutex memMutex,
            IVideoActiveX[] activeXList,
            EncoderChInfo encoderInfo)
        {
            // Under the shared mutex, this derives the process number from the area number. Then,
            // for each control, it writes this equipment ID with the channel's log-on UID, parsed
            // as an int, into the shared-memory slot for that control's area. A non-numeric UID or
            // any shared-memory failure is logged and handed to ExceptionManager.
            try
            {
                // WaitMutex returns false for a null mutex and the work still runs, so passing
                // null means no locking.
                WaitMutex(memMutex);

                // Example: area 5 gives process 1, and a control whose Tag is 2 then maps to slot
                // 6.
                int procNo = infoShareLocalProcCheck(areaNo);

                foreach (IVideoActiveX activeX in activeXList)
                {
                    // Tag must be a boxed int; anything else makes the unboxing cast throw inside
                    // the try.
                    int azNo = this.areaNoToShareMemAreaNo(procNo, (int)activeX.Tag);
                    SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, _equipment.EquipmentId, azNo,
                        Int32.Parse(encoderInfo.LogOnInfo.Uid));
                }
            }
            catch (Exception ex)
            {
                APLog.Print("CapabilityCamera", APLog.LogLevel.DEBUG,
                                    "LiveComponent.CameraLogOnWithInfoShare() ★Exception ex=" + ex.ToString());
                ExceptionManager.Instance.ThrowException(ex);
            }
            finally
            {
                // The release runs even when the wait returned false or an exception was thrown.
                ReleaseMutex(memMutex);
            }
        }

        /// <summary>
        /// カメラのログオン・ログオフ時の EquipmentIDと管理ドメインを取得する共有メモリ操作対応
        /// </summary>
        /// <param name="procNo">プロセス番号</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">Mutexオブジェクト</param>
        private void CameraLogOffWithInfoShare(
            NetworkErrorStatus networkErrorStatus,
            SharedMemoryName shareMemName,
            int areaNo,
            Mutex memMutex)
        {

            // Log-off writes -1 in place of a UID into the given area's slot for this equipment,
            // then searches shared memory for the equipment ID. Both calls run under the mutex,
            // and failures are logged and passed to ExceptionManager.
            long endCode = -1;
            try
            {
                WaitMutex(memMutex);
                // ログオフ実施時
                SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, _equipment.EquipmentId, areaNo,
                    endCode);
                SharedMemoryComponent.EquipmentIDSearch(shareMemName, _equipment.EquipmentId);
            }
            catch (Exception ex)
            {
                APLog.Print("CapabilityCamera", APLog.LogLevel.DEBUG,
                                    "LiveComponent.CameraLogOffWithInfoShare() ★Exception ex=" + ex.ToString());
                ExceptionManager.Instance.ThrowException(ex);
            }
            finally
            {
                ReleaseMutex(memMutex);
            }
        }

        private static bool WaitMutex(Mutex mutex)
        {
            // Returns false for a null mutex; otherwise it blocks with no timeout until the mutex
            // is acquired. An abandoned mutex is logged and reported as false, although the
            // calling thread owns it at that point, so the release in the callers' finally blocks
            // still pairs with it.
            try
            {
                if (mutex != null)
                {
                    return mutex.WaitOne();
                }
            }
            catch (AbandonedMutexException ex)
            {
                APLog.Print("Program.WaitMutex", APLog.LogLevel.DEBUG, ex.ToString());
            }

            return false;
        }
        private static void ReleaseMutex(Mutex mutex)
        {
            // A null mutex is ignored. Only AbandonedMutexException is caught and logged; any
            // other exception propagates to the caller.
            try
            {
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                }
            }
            catch (AbandonedMutexException ex)
            {
                APLog.Print("Program.ReleaseMutex", APLog.LogLevel.DEBUG, ex.ToString());
            }

            return;
        }

        private int infoShareLocalProcCheck(int areaNo)
        {
            // Maps an area number to one of four process numbers. Below 32, areas whose remainder
            // modulo 8 is 0 to 3 go to process 0 and those with 4 to 7 go to process 1; from 32
            // upward the same split gives processes 2 and 3. Examples: 5 gives 1, 33 gives 2 and
            // 38 gives 3. A negative area has a non-positive remainder and gives 0.
            int procNo = 0;
            // エリア番号からプロセス番号を求める

            if (areaNo < 32)
            {
                if (areaNo % (4 * 2) < 4)
                {
                    procNo = 0;
                }
                else
                {
                    procNo = 1;
                }
            }
            else
            {
                if (areaNo % (4 * 2) < 4)
                {
                    procNo = 2;
                }
                else
                {
                    procNo = 3;
                }
            }
            return procNo;
        }
        /// <summary>
        /// エリア番号をシェアメモリへのアドレス用エリア番号に変換
        /// </summary>
        public int areaNoToShareMemAreaNo(int procNo, int areaNo)
        {
            // Adds the base offset of the process's slot block: 0, 4, 32 or 36 for processes 0 to
            // 3, so areas 0 to 3 of process 3 become 36 to 39. Any other process number returns 0,
            // the same result as process 0 with area 0.
            int azNo = 0;

            switch (procNo)
            {
                case 0:
                    azNo = areaNo;
                    break;
                case 1:
                    azNo = areaNo + 4;
                    break;
                case 2:
                    azNo = areaNo + 32;
                    break;
                case 3:
                    azNo = areaNo + 36;
                    break;
            }
            return azNo;
        }

        public void setCipherKey(IVideoActiveX[] activeX, int cameraId, string cipherKey)
        {
            // Sets the AES key on every control showing the given camera ID. Every error,
            // including a null array, is only logged and not rethrown, so the caller gets no
            // signal of failure.
            try
            {
                //活性UC情報の取得
                if (activeX == null)
                {
                    // This throw is caught by the method's own catch, so a null array is only
                    // logged.
                    throw new ArgumentNullException("activeX");
                }
                //クラス内の数分ループ処理
                for (int i = 0; i < activeX.Length; i++)
                {
                    // Every control must belong to this equipment, and this check runs before the
                    // camera ID match. A foreign control therefore ends the loop even if it shows
                    // a different camera: controls before it keep their new key and later ones are
                    // left as they were.
                    if (_equipment.EquipmentId != activeX[i].EquipmentId)
                    {
                        // 機器IDが一致しなければExceptionを投げる
                        throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
                    }
                    // カメラIDがUCにあるか確認
                    if (activeX[i].CameraId == cameraId)
                    {
                        APLog.PrintEx("LiveComponent", APLog.LogLevel.DEBUG, "IDが一致した。");
                        // Only controls whose camera ID matches are changed. The key is set first,
                        // and then CancelAESPassword is called on the same control.
                        AxWEBMEDIALib.AxWebMedia webVideoCtrl = (AxWEBMEDIALib.AxWebMedia)activeX[i].AxHost;
                        ((WebMediaActiveX)webVideoCtrl).SetAESPassword(cipherKey);                            // 暗号化キー設定
                        ((WebMediaActiveX)webVideoCtrl).CancelAESPassword();                                  // AES解除
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                APLog.PrintEx("LiveComponent", APLog.LogLevel.DEBUG, ex.Message);
            }

        }

        #endregion #region private関数
    }
}
