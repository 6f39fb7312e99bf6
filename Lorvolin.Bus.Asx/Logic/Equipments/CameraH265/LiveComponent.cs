/*
 * Drives live video for one camera through a single AxWebMedia control. StartLive settles the
 * stream (an explicit choice from the control, or in AUTO mode a value from configured
 * per-screen-count tables with rate-based fallbacks), logs on, then configures the control for the
 * delivery method the logon reported (multicast, automatic or manual unicast, or Dual JPEG) and
 * starts it. StopLive reverses this: it stops or starts logon retries according to the error
 * status, stops the control, resets audio status and logs off. Both work through the wrapped
 * CameraH265Component, whose StreamType and LogOnInfo carry state from stream selection into
 * control setup and on to StopLive. Both can also record the camera's logon UID in a shared-memory
 * slot while holding a caller-supplied mutex.
 */
using System;
using System.Globalization;
using System.Threading;
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera;

namespace Lorvolin.Bus.Asx.Logic.Equipments.CameraH265
{
    ///----------------------------------------------------------------------------
    ///<summary>
    /// クラス	: LiveComponent
    /// <para>
    /// ライブ機能を実装するクラス
    ///</para>
    ///</summary>
    ///----------------------------------------------------------------------------
    public class LiveComponent : ILive, ICommand
    {

        /// <summary>
        /// Port query key: it is assigned to MyPortString and AudioMyPortString, and the RTP audio
        /// send URLs splice AudioMyPortString in as a query name followed by DstUDPPort, so
        /// changing this value changes the parameter name the camera receives. The Dual JPEG setup
        /// uses the literal "PORT" instead.
        /// </summary>
        private const string PORT_CAMERA = "my_port";
        /// <summary>
        /// Ten, used for the control's RetryTime and HttpTimeout in every delivery setup and also
        /// assigned to MicrophoneVolume, so changing it moves all three together.
        /// </summary>
        public const int ActiveXRetryTime = 10;
        public const int ActiveXRetryCount = -1;
        private const string CATEGORY_TYPE_AUDIO = "audio";
        /// <summary>
        /// Permission category passed to PermissionController.QueryCommandCategory when deciding
        /// whether the single-screen view gets drag zoom and VMD.
        /// </summary>
        private const string CATEGORY_TYPE_CONTROL = "control";
        /// <summary>
        /// Decode buffer count used when the control reports fluctuation control off or more than
        /// 16 screens are shown; otherwise the count comes from a per-screen-count setting.
        /// </summary>
        private const int DEC_BUF = 2;
        /// <summary>
        /// The camera this component drives, set once by the constructor. Its StreamType, LogOnInfo
        /// and flags are read and written by every method here, so the stream StartLive settles on
        /// is the one StopLive later uses for the multicast auto-start lookup.
        /// </summary>
        private CameraH265Component _equipment;
        /// <summary>
        /// JPEG resolution names keyed by capture mode and screen count, read from ConstantManager
        /// each time an instance is built. Suffix s is picked for a 16:9 layout, l for 4:3, v for
        /// 4:3 with a vertical quoridor, and plain 6 for six screens whose quoridor is not
        /// horizontal. This 1.3M group serves ImageCapture.Mode13; every value must be a name
        /// ChangeJpegResolution accepts, or Dual JPEG setup throws.
        /// </summary>
        private readonly string JPEG_RESOLUTION_13M_1 = ConstantManager.Instance.GetAsString("JPEG_1.3M_1");
        private readonly string JPEG_RESOLUTION_13M_2 = ConstantManager.Instance.GetAsString("JPEG_1.3M_2");
        private readonly string JPEG_RESOLUTION_13M_4 = ConstantManager.Instance.GetAsString("JPEG_1.3M_4");
        private readonly string JPEG_RESOLUTION_13M_5_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_5s");
        private readonly string JPEG_RESOLUTION_13M_5_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_5l");
        private readonly string JPEG_RESOLUTION_13M_6_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_6s");
        private readonly string JPEG_RESOLUTION_13M_6_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_6l");
        private readonly string JPEG_RESOLUTION_13M_6 = ConstantManager.Instance.GetAsString("JPEG_1.3M_6");
        private readonly string JPEG_RESOLUTION_13M_9 = ConstantManager.Instance.GetAsString("JPEG_1.3M_9");
        private readonly string JPEG_RESOLUTION_13M_12 = ConstantManager.Instance.GetAsString("JPEG_1.3M_12");
        private readonly string JPEG_RESOLUTION_13M_16 = ConstantManager.Instance.GetAsString("JPEG_1.3M_16");
        private readonly string JPEG_RESOLUTION_13M_25 = ConstantManager.Instance.GetAsString("JPEG_1.3M_25");
        private readonly string JPEG_RESOLUTION_13M_36 = ConstantManager.Instance.GetAsString("JPEG_1.3M_36");
        private readonly string JPEG_RESOLUTION_13M_49 = ConstantManager.Instance.GetAsString("JPEG_1.3M_49");
        private readonly string JPEG_RESOLUTION_13M_64 = ConstantManager.Instance.GetAsString("JPEG_1.3M_64");
        private readonly string JPEG_RESOLUTION_13M_3_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_3s");
        private readonly string JPEG_RESOLUTION_13M_3_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_3l");
        private readonly string JPEG_RESOLUTION_13M_3_V = ConstantManager.Instance.GetAsString("JPEG_1.3M_3v");
        private readonly string JPEG_RESOLUTION_13M_7_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_7s");
        private readonly string JPEG_RESOLUTION_13M_7_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_7l");
        private readonly string JPEG_RESOLUTION_13M_7_V = ConstantManager.Instance.GetAsString("JPEG_1.3M_7v");
        private readonly string JPEG_RESOLUTION_13M_10_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_10s");
        private readonly string JPEG_RESOLUTION_13M_10_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_10l");
        private readonly string JPEG_RESOLUTION_13M_13_S = ConstantManager.Instance.GetAsString("JPEG_1.3M_13s");
        private readonly string JPEG_RESOLUTION_13M_13_L = ConstantManager.Instance.GetAsString("JPEG_1.3M_13l");
        /// <summary>
        /// Group for ImageCapture.Mode3, chosen by the same screen-count and layout rules as the
        /// 1.3M group.
        /// </summary>
        private readonly string JPEG_RESOLUTION_3M_1 = ConstantManager.Instance.GetAsString("JPEG_3M_1");
        private readonly string JPEG_RESOLUTION_3M_2 = ConstantManager.Instance.GetAsString("JPEG_3M_2");
        private readonly string JPEG_RESOLUTION_3M_4 = ConstantManager.Instance.GetAsString("JPEG_3M_4");
        private readonly string JPEG_RESOLUTION_3M_5_S = ConstantManager.Instance.GetAsString("JPEG_3M_5s");
        private readonly string JPEG_RESOLUTION_3M_5_L = ConstantManager.Instance.GetAsString("JPEG_3M_5l");
        private readonly string JPEG_RESOLUTION_3M_6_S = ConstantManager.Instance.GetAsString("JPEG_3M_6s");
        private readonly string JPEG_RESOLUTION_3M_6_L = ConstantManager.Instance.GetAsString("JPEG_3M_6l");
        private readonly string JPEG_RESOLUTION_3M_6 = ConstantManager.Instance.GetAsString("JPEG_3M_6");
        private readonly string JPEG_RESOLUTION_3M_9 = ConstantManager.Instance.GetAsString("JPEG_3M_9");
        private readonly string JPEG_RESOLUTION_3M_12 = ConstantManager.Instance.GetAsString("JPEG_3M_12");
        private readonly string JPEG_RESOLUTION_3M_16 = ConstantManager.Instance.GetAsString("JPEG_3M_16");
        private readonly string JPEG_RESOLUTION_3M_25 = ConstantManager.Instance.GetAsString("JPEG_3M_25");
        private readonly string JPEG_RESOLUTION_3M_36 = ConstantManager.Instance.GetAsString("JPEG_3M_36");
        private readonly string JPEG_RESOLUTION_3M_49 = ConstantManager.Instance.GetAsString("JPEG_3M_49");
        private readonly string JPEG_RESOLUTION_3M_64 = ConstantManager.Instance.GetAsString("JPEG_3M_64");
        private readonly string JPEG_RESOLUTION_3M_3_S = ConstantManager.Instance.GetAsString("JPEG_3M_3s");
        private readonly string JPEG_RESOLUTION_3M_3_L = ConstantManager.Instance.GetAsString("JPEG_3M_3l");
        private readonly string JPEG_RESOLUTION_3M_3_V = ConstantManager.Instance.GetAsString("JPEG_3M_3v");
        private readonly string JPEG_RESOLUTION_3M_7_S = ConstantManager.Instance.GetAsString("JPEG_3M_7s");
        private readonly string JPEG_RESOLUTION_3M_7_L = ConstantManager.Instance.GetAsString("JPEG_3M_7l");
        private readonly string JPEG_RESOLUTION_3M_7_V = ConstantManager.Instance.GetAsString("JPEG_3M_7v");
        private readonly string JPEG_RESOLUTION_3M_10_S = ConstantManager.Instance.GetAsString("JPEG_3M_10s");
        private readonly string JPEG_RESOLUTION_3M_10_L = ConstantManager.Instance.GetAsString("JPEG_3M_10l");
        private readonly string JPEG_RESOLUTION_3M_13_S = ConstantManager.Instance.GetAsString("JPEG_3M_13s");
        private readonly string JPEG_RESOLUTION_3M_13_L = ConstantManager.Instance.GetAsString("JPEG_3M_13l");
        /// <summary>
        /// Group for ImageCapture.Mode2, same selection rules.
        /// </summary>
        private readonly string JPEG_RESOLUTION_2M_1 = ConstantManager.Instance.GetAsString("JPEG_2M_1");
        private readonly string JPEG_RESOLUTION_2M_2 = ConstantManager.Instance.GetAsString("JPEG_2M_2");
        private readonly string JPEG_RESOLUTION_2M_4 = ConstantManager.Instance.GetAsString("JPEG_2M_4");
        private readonly string JPEG_RESOLUTION_2M_5_S = ConstantManager.Instance.GetAsString("JPEG_2M_5s");
        private readonly string JPEG_RESOLUTION_2M_5_L = ConstantManager.Instance.GetAsString("JPEG_2M_5l");
        private readonly string JPEG_RESOLUTION_2M_6_S = ConstantManager.Instance.GetAsString("JPEG_2M_6s");
        private readonly string JPEG_RESOLUTION_2M_6_L = ConstantManager.Instance.GetAsString("JPEG_2M_6l");
        private readonly string JPEG_RESOLUTION_2M_6 = ConstantManager.Instance.GetAsString("JPEG_2M_6");
        private readonly string JPEG_RESOLUTION_2M_9 = ConstantManager.Instance.GetAsString("JPEG_2M_9");
        private readonly string JPEG_RESOLUTION_2M_12 = ConstantManager.Instance.GetAsString("JPEG_2M_12");
        private readonly string JPEG_RESOLUTION_2M_16 = ConstantManager.Instance.GetAsString("JPEG_2M_16");
        private readonly string JPEG_RESOLUTION_2M_25 = ConstantManager.Instance.GetAsString("JPEG_2M_25");
        private readonly string JPEG_RESOLUTION_2M_36 = ConstantManager.Instance.GetAsString("JPEG_2M_36");
        private readonly string JPEG_RESOLUTION_2M_49 = ConstantManager.Instance.GetAsString("JPEG_2M_49");
        private readonly string JPEG_RESOLUTION_2M_64 = ConstantManager.Instance.GetAsString("JPEG_2M_64");
        private readonly string JPEG_RESOLUTION_2M_3_S = ConstantManager.Instance.GetAsString("JPEG_2M_3s");
        private readonly string JPEG_RESOLUTION_2M_3_L = ConstantManager.Instance.GetAsString("JPEG_2M_3l");
        private readonly string JPEG_RESOLUTION_2M_3_V = ConstantManager.Instance.GetAsString("JPEG_2M_3v");
        private readonly string JPEG_RESOLUTION_2M_7_S = ConstantManager.Instance.GetAsString("JPEG_2M_7s");
        private readonly string JPEG_RESOLUTION_2M_7_L = ConstantManager.Instance.GetAsString("JPEG_2M_7l");
        private readonly string JPEG_RESOLUTION_2M_7_V = ConstantManager.Instance.GetAsString("JPEG_2M_7v");
        private readonly string JPEG_RESOLUTION_2M_10_S = ConstantManager.Instance.GetAsString("JPEG_2M_10s");
        private readonly string JPEG_RESOLUTION_2M_10_L = ConstantManager.Instance.GetAsString("JPEG_2M_10l");
        private readonly string JPEG_RESOLUTION_2M_13_S = ConstantManager.Instance.GetAsString("JPEG_2M_13s");
        private readonly string JPEG_RESOLUTION_2M_13_L = ConstantManager.Instance.GetAsString("JPEG_2M_13l");
        /// <summary>
        /// Group for ImageCapture.Mode5, same selection rules.
        /// </summary>
        private readonly string JPEG_RESOLUTION_5M_1 = ConstantManager.Instance.GetAsString("JPEG_5M_1");
        private readonly string JPEG_RESOLUTION_5M_2 = ConstantManager.Instance.GetAsString("JPEG_5M_2");
        private readonly string JPEG_RESOLUTION_5M_4 = ConstantManager.Instance.GetAsString("JPEG_5M_4");
        private readonly string JPEG_RESOLUTION_5M_5_S = ConstantManager.Instance.GetAsString("JPEG_5M_5s");
        private readonly string JPEG_RESOLUTION_5M_5_L = ConstantManager.Instance.GetAsString("JPEG_5M_5l");
        private readonly string JPEG_RESOLUTION_5M_6_S = ConstantManager.Instance.GetAsString("JPEG_5M_6s");
        private readonly string JPEG_RESOLUTION_5M_6_L = ConstantManager.Instance.GetAsString("JPEG_5M_6l");
        private readonly string JPEG_RESOLUTION_5M_6 = ConstantManager.Instance.GetAsString("JPEG_5M_6");
        private readonly string JPEG_RESOLUTION_5M_9 = ConstantManager.Instance.GetAsString("JPEG_5M_9");
        private readonly string JPEG_RESOLUTION_5M_12 = ConstantManager.Instance.GetAsString("JPEG_5M_12");
        private readonly string JPEG_RESOLUTION_5M_16 = ConstantManager.Instance.GetAsString("JPEG_5M_16");
        private readonly string JPEG_RESOLUTION_5M_25 = ConstantManager.Instance.GetAsString("JPEG_5M_25");
        private readonly string JPEG_RESOLUTION_5M_36 = ConstantManager.Instance.GetAsString("JPEG_5M_36");
        private readonly string JPEG_RESOLUTION_5M_49 = ConstantManager.Instance.GetAsString("JPEG_5M_49");
        private readonly string JPEG_RESOLUTION_5M_64 = ConstantManager.Instance.GetAsString("JPEG_5M_64");
        private readonly string JPEG_RESOLUTION_5M_3_S = ConstantManager.Instance.GetAsString("JPEG_5M_3s");
        private readonly string JPEG_RESOLUTION_5M_3_L = ConstantManager.Instance.GetAsString("JPEG_5M_3l");
        private readonly string JPEG_RESOLUTION_5M_3_V = ConstantManager.Instance.GetAsString("JPEG_5M_3v");
        private readonly string JPEG_RESOLUTION_5M_7_S = ConstantManager.Instance.GetAsString("JPEG_5M_7s");
        private readonly string JPEG_RESOLUTION_5M_7_L = ConstantManager.Instance.GetAsString("JPEG_5M_7l");
        private readonly string JPEG_RESOLUTION_5M_7_V = ConstantManager.Instance.GetAsString("JPEG_5M_7v");
        private readonly string JPEG_RESOLUTION_5M_10_S = ConstantManager.Instance.GetAsString("JPEG_5M_10s");
        private readonly string JPEG_RESOLUTION_5M_10_L = ConstantManager.Instance.GetAsString("JPEG_5M_10l");
        private readonly string JPEG_RESOLUTION_5M_13_S = ConstantManager.Instance.GetAsString("JPEG_5M_13s");
        private readonly string JPEG_RESOLUTION_5M_13_L = ConstantManager.Instance.GetAsString("JPEG_5M_13l");
        /// <summary>
        /// Group for ImageCapture.Mode6, same selection rules.
        /// </summary>
        private readonly string JPEG_RESOLUTION_6M_1 = ConstantManager.Instance.GetAsString("JPEG_6M_1");
        private readonly string JPEG_RESOLUTION_6M_2 = ConstantManager.Instance.GetAsString("JPEG_6M_2");
        private readonly string JPEG_RESOLUTION_6M_4 = ConstantManager.Instance.GetAsString("JPEG_6M_4");
        private readonly string JPEG_RESOLUTION_6M_5_S = ConstantManager.Instance.GetAsString("JPEG_6M_5s");
        private readonly string JPEG_RESOLUTION_6M_5_L = ConstantManager.Instance.GetAsString("JPEG_6M_5l");
        private readonly string JPEG_RESOLUTION_6M_6_S = ConstantManager.Instance.GetAsString("JPEG_6M_6s");
        private readonly string JPEG_RESOLUTION_6M_6_L = ConstantManager.Instance.GetAsString("JPEG_6M_6l");
        private readonly string JPEG_RESOLUTION_6M_6 = ConstantManager.Instance.GetAsString("JPEG_6M_6");
        private readonly string JPEG_RESOLUTION_6M_9 = ConstantManager.Instance.GetAsString("JPEG_6M_9");
        private readonly string JPEG_RESOLUTION_6M_12 = ConstantManager.Instance.GetAsString("JPEG_6M_12");
        private readonly string JPEG_RESOLUTION_6M_16 = ConstantManager.Instance.GetAsString("JPEG_6M_16");
        private readonly string JPEG_RESOLUTION_6M_25 = ConstantManager.Instance.GetAsString("JPEG_6M_25");
        private readonly string JPEG_RESOLUTION_6M_36 = ConstantManager.Instance.GetAsString("JPEG_6M_36");
        private readonly string JPEG_RESOLUTION_6M_49 = ConstantManager.Instance.GetAsString("JPEG_6M_49");
        private readonly string JPEG_RESOLUTION_6M_64 = ConstantManager.Instance.GetAsString("JPEG_6M_64");
        private readonly string JPEG_RESOLUTION_6M_3_S = ConstantManager.Instance.GetAsString("JPEG_6M_3s");
        private readonly string JPEG_RESOLUTION_6M_3_L = ConstantManager.Instance.GetAsString("JPEG_6M_3l");
        private readonly string JPEG_RESOLUTION_6M_3_V = ConstantManager.Instance.GetAsString("JPEG_6M_3v");
        private readonly string JPEG_RESOLUTION_6M_7_S = ConstantManager.Instance.GetAsString("JPEG_6M_7s");
        private readonly string JPEG_RESOLUTION_6M_7_L = ConstantManager.Instance.GetAsString("JPEG_6M_7l");
        private readonly string JPEG_RESOLUTION_6M_7_V = ConstantManager.Instance.GetAsString("JPEG_6M_7v");
        private readonly string JPEG_RESOLUTION_6M_10_S = ConstantManager.Instance.GetAsString("JPEG_6M_10s");
        private readonly string JPEG_RESOLUTION_6M_10_L = ConstantManager.Instance.GetAsString("JPEG_6M_10l");
        private readonly string JPEG_RESOLUTION_6M_13_S = ConstantManager.Instance.GetAsString("JPEG_6M_13s");
        private readonly string JPEG_RESOLUTION_6M_13_L = ConstantManager.Instance.GetAsString("JPEG_6M_13l");
        /// <summary>
        /// Group for ImageCapture.Mode8; its keys come from the MULTISENSOR_JPEG_8M15 settings, but
        /// the values are looked up, converted and range-checked exactly like the other groups.
        /// </summary>
        private readonly string JPEG_RESOLUTION_8M_1 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_1");
        private readonly string JPEG_RESOLUTION_8M_2 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_2");
        private readonly string JPEG_RESOLUTION_8M_3_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_3s");
        private readonly string JPEG_RESOLUTION_8M_3_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_3l");
        private readonly string JPEG_RESOLUTION_8M_3_V = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_3v");
        private readonly string JPEG_RESOLUTION_8M_4 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_4");
        private readonly string JPEG_RESOLUTION_8M_5_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_5s");
        private readonly string JPEG_RESOLUTION_8M_5_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_5l");
        private readonly string JPEG_RESOLUTION_8M_6_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_6s");
        private readonly string JPEG_RESOLUTION_8M_6_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_6l");
        private readonly string JPEG_RESOLUTION_8M_6 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_6");
        private readonly string JPEG_RESOLUTION_8M_7_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_7s");
        private readonly string JPEG_RESOLUTION_8M_7_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_7l");
        private readonly string JPEG_RESOLUTION_8M_7_V = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_7v");
        private readonly string JPEG_RESOLUTION_8M_9 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_9");
        private readonly string JPEG_RESOLUTION_8M_10_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_10s");
        private readonly string JPEG_RESOLUTION_8M_10_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_10l");
        private readonly string JPEG_RESOLUTION_8M_12 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_12");
        private readonly string JPEG_RESOLUTION_8M_13_S = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_13s");
        private readonly string JPEG_RESOLUTION_8M_13_L = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_13l");
        private readonly string JPEG_RESOLUTION_8M_16 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_16");
        private readonly string JPEG_RESOLUTION_8M_25 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_25");
        private readonly string JPEG_RESOLUTION_8M_36 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_36");
        private readonly string JPEG_RESOLUTION_8M_49 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_49");
        private readonly string JPEG_RESOLUTION_8M_64 = ConstantManager.Instance.GetAsString("MULTISENSOR_JPEG_8M15_64");
        
        ///----------------------------------------------------------------------------
        ///<summary>
        /// コンストラクタ
        ///</summary>
        ///<param name="equipment">Equipmentオブジェクト</param>
        ///----------------------------------------------------------------------------
        public LiveComponent(IEquipment equipment)
        {
            // The cast fails with InvalidCastException for any IEquipment that is not a
            // CameraH265Component, so this component can only be paired with that type.
            _equipment = (CameraH265Component)equipment;
        }

        #region ILive メンバ

        ///----------------------------------------------------------------------------
        ///<summary>
        /// StartLive
        ///<para>
        /// ライブ開始を行う
        ///</para>
        ///</summary>
        ///<param name="activeX">ActiveXObjectList配列</param>
        ///<param name="screenNumber">画面数</param>
        ///<returns>処理結果(True:成功、False:失敗(実装されている場合はなしにすること))</returns>
        ///----------------------------------------------------------------------------
        public bool StartLive(IVideoActiveX[] activeX, int screenNumber)
        {
            // A fresh unnamed mutex and the default shared memory name are passed on; because
            // shareMemName then equals SHARED_MEMORY_NAME, the full overload skips the
            // shared-memory step and never waits on this mutex.
            Mutex memMutex = new Mutex();
            SharedMemoryName shareMemName = SharedMemoryName.SHARED_MEMORY_NAME;
            // Area number 0 and notStartSST false are fixed for callers that do not track
            // shared-memory areas.
            return StartLive(activeX, screenNumber, shareMemName, 0, memMutex, false);
        }

        /// <summary>
        /// Full start sequence: stream selection, logon, control configuration, control start.
        /// Order matters, because the final StreamType feeds the multicast auto-start lookup and
        /// every stream URL, so it must be settled before LogOn and the delivery setup. Null or
        /// wrong-sized input, an unsupported configured stream type and several setup errors throw;
        /// a failed logon does not throw, it raises a network error event and the method still
        /// returns true.
        /// </summary>
        public bool StartLive(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool notStartSST)
        {
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.StartLive() Start ip=" + _equipment.HostName);

            // TickCount is sampled here and subtracted at the end; int subtraction gives the right
            // elapsed milliseconds even if TickCount wraps between the two reads, as long as the
            // call lasts under about 24 days.
            int startTime = Environment.TickCount;

            // Checked before the control or the camera is touched, so a bad argument leaves
            // equipment state unchanged apart from the start log line.
            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }

            // Exactly one control is required; CameraLogOnWithInfoShare loops over the array but
            // is only ever reached with this single element.
            if (activeX.Length != 1)
            {
                throw new ArgumentException("ActiveXLengthError");
            }

            // Status is set to START before stream selection and logon, so it stays START even
            // when logon fails below; only StopLive sets DISCONNECT.
            activeX[0].Status = VideoActiveXStatus.START;

            // 画面サイズとカテゴリ選択によって設定項目を変える
            if (_equipment.BaseStreamType == CameraH265.StreamType.AUTO)
            {
                // Models that pass the three-stream check (by catalog name and version) take their
                // stream from StreamModeCalculation and skip both configured tables and their
                // fallbacks; the range check, privacy guard and override steps after the tables
                // still apply.
                if (CapabilityInfoCommon.CheckStreamNumber(3, _equipment.DispCatalogName, _equipment.Version))
                {
                    // Screen count, image format, layout, quoridor and rate type all feed the
                    // calculation; this call is outside any try, so an exception from it leaves
                    // StartLive.
                    _equipment.StreamType = StreamModeCalculation.GetStream3AutoNumber
                        (screenNumber, _equipment.ImageFormat, activeX[0].LayoutType, activeX[0].QuoridorType, activeX[0].RateType);
                }
                else if (CapabilityInfoCommon.Check4StreamFunction(_equipment.DispCatalogName, _equipment.Version) == false)
                {
                    // Models without the four-stream function read Stream_auto_* keys for
                    // MPEG4_JPEG and H265_Stream_auto_* keys for MPEG4_VGA_HD. Any exception
                    // raised inside this try, whether from a setting lookup or from the
                    // screenNumberError default case, is swallowed by the bare catch below, which
                    // picks a stream from the rate type instead.
                    try
                    {
                        // Only MPEG4_JPEG and MPEG4_VGA_HD are handled; for any other format
                        // neither branch runs, nothing is thrown and StreamType keeps whatever
                        // value the equipment already held when it reaches the range check.
                        if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
                        {
                            // Supported screen counts are 1, 2, 3, 4, 5, 6, 7, 9, 10, 12, 13, 16,
                            // 25, 36, 49 and 64; counts 3, 5, 6, 7, 10 and 13 also depend on the
                            // layout.
                            switch (screenNumber)
                            {
                                case 1:
                                    // The configured number is shifted by one before the cast, so
                                    // a stored 0 becomes enum value 1 and a stored 1 becomes enum
                                    // value 2; every auto key in the three tables follows this
                                    // same +1 rule.
                                    int STREAM_AUTO_1 = ConstantManager.Instance.GetAsInt("Stream_auto_1");
                                    _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_1 + 1);
                                    break;

                                case 2:
                                    int STREAM_AUTO_2 = ConstantManager.Instance.GetAsInt("Stream_auto_2");
                                    _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_2 + 1);
                                    break;

                                case 4:
                                    int STREAM_AUTO_4 = ConstantManager.Instance.GetAsInt("Stream_auto_4");
                                    _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_4 + 1);
                                    break;

                                case 5:
                                    // Only Size16_9 and Size4_3 are matched; any other layout
                                    // falls through with StreamType unchanged rather than
                                    // throwing, so the previous value goes on to the range check.
                                    switch (activeX[0].LayoutType)
                                    {
                                        // A 16:9 layout reads the s key.
                                        case AreaLayoutType.Size16_9:
                                            int STREAM_AUTO_5S = ConstantManager.Instance.GetAsInt("Stream_auto_5s");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_5S + 1);
                                            break;

                                        // A 4:3 layout reads the l key.
                                        case AreaLayoutType.Size4_3:
                                            int STREAM_AUTO_5L = ConstantManager.Instance.GetAsInt("Stream_auto_5l");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_5L + 1);
                                            break;
                                    }
                                    break;

                                case 6:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int STREAM_AUTO_6S = ConstantManager.Instance.GetAsInt("Stream_auto_6s");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_6S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int STREAM_AUTO_6L = ConstantManager.Instance.GetAsInt("Stream_auto_6l");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_6L + 1);
                                            break;
                                    }
                                    break;

                                // Nine screens and the larger square counts read a single key
                                // each, independent of layout.
                                case 9:
                                    int STREAM_AUTO_9 = ConstantManager.Instance.GetAsInt("Stream_auto_9");
                                    _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_9 + 1);
                                    break;

                                case 12:
                                    int STREAM_AUTO_12 = ConstantManager.Instance.GetAsInt("Stream_auto_12");
                                    _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_12 + 1);
                                    break;

                                case 16:
                                    int STREAM_AUTO_16 = ConstantManager.Instance.GetAsInt("Stream_auto_16");
                                    _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_16 + 1);
                                    break;

                                case 25:
                                    int STREAM_AUTO_25 = ConstantManager.Instance.GetAsInt("Stream_auto_25");
                                    _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_25 + 1);
                                    break;

                                case 36:
                                    int STREAM_AUTO_36 = ConstantManager.Instance.GetAsInt("Stream_auto_36");
                                    _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_36 + 1);
                                    break;

                                case 49:
                                    int STREAM_AUTO_49 = ConstantManager.Instance.GetAsInt("Stream_auto_49");
                                    _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_49 + 1);
                                    break;

                                case 64:
                                    int STREAM_AUTO_64 = ConstantManager.Instance.GetAsInt("Stream_auto_64");
                                    _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_64 + 1);
                                    break;

                                // Three screens choose between 3s and 3l by layout alone; in these
                                // stream tables only seven screens have a vertical-quoridor key.
                                case 3:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int STREAM_AUTO_3S = ConstantManager.Instance.GetAsInt("Stream_auto_3s");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_3S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int STREAM_AUTO_3L = ConstantManager.Instance.GetAsInt("Stream_auto_3l");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_3L + 1);
                                            break;
                                    }
                                    break;

                                case 7:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int STREAM_AUTO_7S = ConstantManager.Instance.GetAsInt("Stream_auto_7s");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_7S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            // Seven screens in a 4:3 layout split once more: a
                                            // vertical quoridor reads 7v, any other quoridor type
                                            // reads 7l.
                                            if (activeX[0].QuoridorType == AreaQuoridorType.Vertical)
                                            {
                                                int STREAM_AUTO_7V = ConstantManager.Instance.GetAsInt("Stream_auto_7v");
                                                _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_7V + 1);
                                            }
                                            else
                                            {
                                                int STREAM_AUTO_7L = ConstantManager.Instance.GetAsInt("Stream_auto_7l");
                                                _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_7L + 1);
                                            }
                                            break;
                                    }
                                    break;

                                case 10:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int STREAM_AUTO_10S = ConstantManager.Instance.GetAsInt("Stream_auto_10s");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_10S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int STREAM_AUTO_10L = ConstantManager.Instance.GetAsInt("Stream_auto_10l");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_10L + 1);
                                            break;
                                    }
                                    break;

                                case 13:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int STREAM_AUTO_13S = ConstantManager.Instance.GetAsInt("Stream_auto_13s");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_13S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int STREAM_AUTO_13L = ConstantManager.Instance.GetAsInt("Stream_auto_13l");
                                            _equipment.StreamType = (CameraH265.StreamType)(STREAM_AUTO_13L + 1);
                                            break;
                                    }
                                    break;

                                default:
                                    // Thrown for an unlisted screen count, but it sits inside the
                                    // try, so the catch below turns it into a rate-based stream
                                    // choice instead of an error reaching the caller.
                                    throw new ArgumentException("screenNumberError");
                            }
                        }
                        else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
                        {
                            // Same screen-count and layout tree as the MPEG4_JPEG branch, but
                            // every key carries the H265_ prefix, so the two formats are set
                            // independently in configuration.
                            switch (screenNumber)
                            {
                                case 1:
                                    // Example: if H265_Stream_auto_1 holds 1, a single-screen
                                    // MPEG4_VGA_HD view gets enum value 2.
                                    int H265_STREAM_AUTO_1 = ConstantManager.Instance.GetAsInt("H265_Stream_auto_1");
                                    _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_1 + 1);
                                    break;

                                case 2:
                                    int H265_STREAM_AUTO_2 = ConstantManager.Instance.GetAsInt("H265_Stream_auto_2");
                                    _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_2 + 1);
                                    break;

                                case 4:
                                    int H265_STREAM_AUTO_4 = ConstantManager.Instance.GetAsInt("H265_Stream_auto_4");
                                    _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_4 + 1);
                                    break;

                                case 5:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int H265_STREAM_AUTO_5S = ConstantManager.Instance.GetAsInt("H265_Stream_auto_5s");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_5S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int H265_STREAM_AUTO_5L = ConstantManager.Instance.GetAsInt("H265_Stream_auto_5l");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_5L + 1);
                                            break;
                                    }
                                    break;

                                case 6:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int H265_STREAM_AUTO_6S = ConstantManager.Instance.GetAsInt("H265_Stream_auto_6s");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_6S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int H265_STREAM_AUTO_6L = ConstantManager.Instance.GetAsInt("H265_Stream_auto_6l");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_6L + 1);
                                            break;
                                    }
                                    break;

                                case 9:
                                    int H265_STREAM_AUTO_9 = ConstantManager.Instance.GetAsInt("H265_Stream_auto_9");
                                    _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_9 + 1);
                                    break;

                                case 12:
                                    int H265_STREAM_AUTO_12 = ConstantManager.Instance.GetAsInt("H265_Stream_auto_12");
                                    _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_12 + 1);
                                    break;

                                case 16:
                                    int H265_STREAM_AUTO_16 = ConstantManager.Instance.GetAsInt("H265_Stream_auto_16");
                                    _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_16 + 1);
                                    break;

                                case 25:
                                    int H265_STREAM_AUTO_25 = ConstantManager.Instance.GetAsInt("H265_Stream_auto_25");
                                    _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_25 + 1);
                                    break;

                                case 36:
                                    int H265_STREAM_AUTO_36 = ConstantManager.Instance.GetAsInt("H265_Stream_auto_36");
                                    _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_36 + 1);
                                    break;

                                case 49:
                                    int H265_STREAM_AUTO_49 = ConstantManager.Instance.GetAsInt("H265_Stream_auto_49");
                                    _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_49 + 1);
                                    break;

                                case 64:
                                    int H265_STREAM_AUTO_64 = ConstantManager.Instance.GetAsInt("H265_Stream_auto_64");
                                    _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_64 + 1);
                                    break;

                                case 3:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int H265_STREAM_AUTO_3S = ConstantManager.Instance.GetAsInt("H265_Stream_auto_3s");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_3S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int H265_STREAM_AUTO_3L = ConstantManager.Instance.GetAsInt("H265_Stream_auto_3l");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_3L + 1);
                                            break;
                                    }
                                    break;

                                case 7:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int H265_STREAM_AUTO_7S = ConstantManager.Instance.GetAsInt("H265_Stream_auto_7s");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_7S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            // Vertical quoridor check, same rule as the MPEG4_JPEG
                                            // seven-screen case.
                                            if (activeX[0].QuoridorType == AreaQuoridorType.Vertical)
                                            {
                                                int H265_STREAM_AUTO_7V = ConstantManager.Instance.GetAsInt("H265_Stream_auto_7v");
                                                _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_7V + 1);
                                            }
                                            else
                                            {
                                                int H265_STREAM_AUTO_7L = ConstantManager.Instance.GetAsInt("H265_Stream_auto_7l");
                                                _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_7L + 1);
                                            }
                                            break;
                                    }
                                    break;

                                case 10:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int H265_STREAM_AUTO_10S = ConstantManager.Instance.GetAsInt("H265_Stream_auto_10s");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_10S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int H265_STREAM_AUTO_10L = ConstantManager.Instance.GetAsInt("H265_Stream_auto_10l");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_10L + 1);
                                            break;
                                    }
                                    break;

                                case 13:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int H265_STREAM_AUTO_13S = ConstantManager.Instance.GetAsInt("H265_Stream_auto_13s");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_13S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int H265_STREAM_AUTO_13L = ConstantManager.Instance.GetAsInt("H265_Stream_auto_13l");
                                            _equipment.StreamType = (CameraH265.StreamType)(H265_STREAM_AUTO_13L + 1);
                                            break;
                                    }
                                    break;

                                default:
                                    // Also swallowed by the catch below.
                                    throw new ArgumentException("screenNumberError");
                            }
                        }
                    }
                    catch
                    {
                        // Fallback for models without the four-stream function: a high rate
                        // selects STREAM1 and every other rate, including values outside the
                        // enum's named cases, selects STREAM2, so STREAM3 and STREAM4 are never
                        // chosen here. A format other than the two handled ones leaves StreamType
                        // as it was.
                        if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
                        {
                            switch (activeX[0].RateType)
                            {
                                case SizeRateType.Rate_High:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM1;
                                    break;

                                case SizeRateType.Rate_Middle:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM2;
                                    break;

                                case SizeRateType.Rate_Low:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM2;
                                    break;

                                default:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM2;
                                    break;
                            }
                        }
                        else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
                        {
                            // MPEG4_VGA_HD maps rates exactly as MPEG4_JPEG does above.
                            switch (activeX[0].RateType)
                            {
                                case SizeRateType.Rate_High:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM1;
                                    break;

                                case SizeRateType.Rate_Middle:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM2;
                                    break;

                                case SizeRateType.Rate_Low:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM2;
                                    break;

                                default:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM2;
                                    break;
                            }
                        }

                        // Logs the rate type and the resulting stream; it runs for every exception
                        // caught here, including an unsupported screen count, not only for a
                        // missing setting.
                        APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.StartLive() Stream auto setting was not found in XML. RateType : "
                            + activeX[0].RateType.ToString() + ", StreamType : " + _equipment.StreamType.ToString());
                    }
                }
                else
                {
                    // Four-stream models read S2_H265_Stream_auto_* keys; as in the branch above,
                    // any exception raised inside this try is handled by the rate-based catch.
                    try
                    {
                        // Both format branches of this try read the same S2_H265 keys, so for
                        // four-stream models the image format only decides whether a lookup
                        // happens, not which key is used.
                        if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
                        {
                            switch (screenNumber)
                            {
                                case 1:
                                    // Example: a stored 3 in S2_H265_Stream_auto_1 yields enum
                                    // value 4 after the +1 shift.
                                    int S2_H265_STREAM_AUTO_1 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_1");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_1 + 1);
                                    break;

                                case 2:
                                    int S2_H265_STREAM_AUTO_2 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_2");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_2 + 1);
                                    break;

                                case 4:
                                    int S2_H265_STREAM_AUTO_4 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_4");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_4 + 1);
                                    break;

                                case 5:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_5S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_5s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_5S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int S2_H265_STREAM_AUTO_5L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_5l");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_5L + 1);
                                            break;
                                    }
                                    break;

                                case 6:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_6S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_6s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_6S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int S2_H265_STREAM_AUTO_6L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_6l");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_6L + 1);
                                            break;
                                    }
                                    break;

                                case 9:
                                    int S2_H265_STREAM_AUTO_9 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_9");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_9 + 1);
                                    break;

                                case 12:
                                    int S2_H265_STREAM_AUTO_12 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_12");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_12 + 1);
                                    break;

                                case 16:
                                    int S2_H265_STREAM_AUTO_16 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_16");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_16 + 1);
                                    break;

                                case 25:
                                    int S2_H265_STREAM_AUTO_25 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_25");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_25 + 1);
                                    break;

                                case 36:
                                    int S2_H265_STREAM_AUTO_36 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_36");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_36 + 1);
                                    break;

                                case 49:
                                    int S2_H265_STREAM_AUTO_49 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_49");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_49 + 1);
                                    break;

                                case 64:
                                    int S2_H265_STREAM_AUTO_64 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_64");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_64 + 1);
                                    break;

                                case 3:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_3S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_3s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_3S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int S2_H265_STREAM_AUTO_3L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_3l");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_3L + 1);
                                            break;
                                    }
                                    break;

                                case 7:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_7S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_7s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_7S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            // A vertical quoridor selects 7v, any other quoridor
                                            // 7l, mirroring the other table.
                                            if (activeX[0].QuoridorType == AreaQuoridorType.Vertical)
                                            {
                                                int S2_H265_STREAM_AUTO_7V = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_7v");
                                                _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_7V + 1);
                                            }
                                            else
                                            {
                                                int S2_H265_STREAM_AUTO_7L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_7l");
                                                _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_7L + 1);
                                            }
                                            break;
                                    }
                                    break;

                                case 10:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_10S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_10s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_10S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int S2_H265_STREAM_AUTO_10L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_10l");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_10L + 1);
                                            break;
                                    }
                                    break;

                                case 13:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_13S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_13s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_13S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            int S2_H265_STREAM_AUTO_13L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_13l");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_13L + 1);
                                            break;
                                    }
                                    break;

                                default:
                                    // Swallowed by the catch below like the others.
                                    throw new ArgumentException("screenNumberError");
                            }
                        }
                        else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
                        {
                            // Reads the same S2_H265 keys as the MPEG4_JPEG branch above.
                            switch (screenNumber)
                            {
                                case 1:
                                    int S2_H265_STREAM_AUTO_1 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_1");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_1 + 1);
                                    break;

                                case 2:
                                    int S2_H265_STREAM_AUTO_2 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_2");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_2 + 1);
                                    break;

                                case 4:
                                    int S2_H265_STREAM_AUTO_4 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_4");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_4 + 1);
                                    break;

                                case 5:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_5S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_5s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_5S + 1);
                                            break;
                                        case AreaLayoutType.Size4_3:
                                            int S2_H265_STREAM_AUTO_5L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_5l");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_5L + 1);
                                            break;
                                    }
                                    break;

                                case 6:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_6S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_6s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_6S + 1);
                                            break;
                                        case AreaLayoutType.Size4_3:
                                            int S2_H265_STREAM_AUTO_6L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_6l");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_6L + 1);
                                            break;
                                    }
                                    break;

                                case 9:
                                    int S2_H265_STREAM_AUTO_9 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_9");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_9 + 1);
                                    break;

                                case 12:
                                    int S2_H265_STREAM_AUTO_12 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_12");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_12 + 1);
                                    break;

                                case 16:
                                    int S2_H265_STREAM_AUTO_16 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_16");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_16 + 1);
                                    break;

                                case 25:
                                    int S2_H265_STREAM_AUTO_25 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_25");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_25 + 1);
                                    break;

                                case 36:
                                    int S2_H265_STREAM_AUTO_36 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_36");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_36 + 1);
                                    break;

                                case 49:
                                    int S2_H265_STREAM_AUTO_49 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_49");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_49 + 1);
                                    break;

                                case 64:
                                    int S2_H265_STREAM_AUTO_64 = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_64");
                                    _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_64 + 1);
                                    break;

                                case 3:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_3S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_3s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_3S + 1);
                                            break;
                                        case AreaLayoutType.Size4_3:
                                            int S2_H265_STREAM_AUTO_3L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_3l");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_3L + 1);
                                            break;
                                    }
                                    break;

                                case 7:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_7S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_7s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_7S + 1);
                                            break;

                                        case AreaLayoutType.Size4_3:
                                            if (activeX[0].QuoridorType == AreaQuoridorType.Vertical)
                                            {
                                                int S2_H265_STREAM_AUTO_7V = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_7v");
                                                _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_7V + 1);
                                            }
                                            else
                                            {
                                                int S2_H265_STREAM_AUTO_7L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_7l");
                                                _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_7L + 1);
                                            }
                                            break;
                                    }
                                    break;

                                case 10:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_10S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_10s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_10S + 1);
                                            break;
                                        case AreaLayoutType.Size4_3:
                                            int S2_H265_STREAM_AUTO_10L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_10l");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_10L + 1);
                                            break;
                                    }
                                    break;

                                case 13:
                                    switch (activeX[0].LayoutType)
                                    {
                                        case AreaLayoutType.Size16_9:
                                            int S2_H265_STREAM_AUTO_13S = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_13s");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_13S + 1);
                                            break;
                                        case AreaLayoutType.Size4_3:
                                            int S2_H265_STREAM_AUTO_13L = ConstantManager.Instance.GetAsInt("S2_H265_Stream_auto_13l");
                                            _equipment.StreamType = (CameraH265.StreamType)(S2_H265_STREAM_AUTO_13L + 1);
                                            break;
                                    }
                                    break;

                                default:
                                    // Swallowed by the catch that follows.
                                    throw new ArgumentException("screenNumberError");
                            }
                        }
                    }
                    catch
                    {
                        // The four-stream fallback uses all four streams: high to STREAM1, middle
                        // to STREAM2, low to STREAM3 and any other rate value to STREAM4.
                        if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
                        {
                            switch (activeX[0].RateType)
                            {
                                case SizeRateType.Rate_High:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM1;
                                    break;

                                case SizeRateType.Rate_Middle:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM2;
                                    break;

                                case SizeRateType.Rate_Low:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM3;
                                    break;

                                default:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM4;
                                    break;
                            }
                        }
                        else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
                        {
                            // Same four-way rate mapping for MPEG4_VGA_HD.
                            switch (activeX[0].RateType)
                            {
                                case SizeRateType.Rate_High:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM1;
                                    break;

                                case SizeRateType.Rate_Middle:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM2;
                                    break;
                                case SizeRateType.Rate_Low:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM3;
                                    break;

                                default:
                                    _equipment.StreamType = CameraH265.StreamType.STREAM4;
                                    break;
                            }
                        }

                        // The [S2] tag separates this four-stream fallback in the log from the
                        // fallback used for models without the four-stream function.
                        APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.StartLive() [S2] Stream auto setting was not found in XML. RateType : "
                            + activeX[0].RateType.ToString() + ", StreamType : " + _equipment.StreamType.ToString());
                    }
                }

                // Casting a configured number to the enum succeeds for any int, so a value
                // matching none of the four streams is caught only here. This check is outside the
                // try blocks, so its exception reaches the caller. It also covers a StreamType
                // left unchanged by an unmatched layout or format, and one returned by
                // StreamModeCalculation.
                if (_equipment.StreamType != CameraH265.StreamType.STREAM1
                    && _equipment.StreamType != CameraH265.StreamType.STREAM2
                    && _equipment.StreamType != CameraH265.StreamType.STREAM3
                    && _equipment.StreamType != CameraH265.StreamType.STREAM4)
                {
                    throw new ArgumentException("StreamTypeXmlError");
                }

                // With AI privacy guard enabled, the auto result is narrowed to STREAM1 or
                // STREAM3: anything other than STREAM1 becomes STREAM3. The mosaic conversion
                // after the AUTO block is applied on top of this.
                if(_equipment.AIPrivacyGuard >= 1)
                {
                    if (_equipment.StreamType != CameraH265.StreamType.STREAM1)
                    {
                        _equipment.StreamType = CameraH265.StreamType.STREAM3;
                    }
                }

                // For the listed catalog-name substrings, an auto choice other than STREAM1 is
                // checked against the camera's maximum frame rate, which costs one GetInfo request
                // to the camera during StartLive.
                if (_equipment.DispCatalogName.Contains("X15700") || _equipment.DispCatalogName.Contains("X25700") || _equipment.DispCatalogName.Contains("X22700")||
                   _equipment.DispCatalogName.Contains("X15600") || _equipment.DispCatalogName.Contains("X25600") || _equipment.DispCatalogName.Contains("X22600") ||
                   _equipment.DispCatalogName.Contains("X15500") || _equipment.DispCatalogName.Contains("X25500") || _equipment.DispCatalogName.Contains("X22500"))
                {
                    // Only the two streamed formats are checked; a JPEG-format camera skips the
                    // frame-rate query.
                    if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD || _equipment.ImageFormat == CompressType.MPEG4_JPEG)
                    {
                        // STREAM1 needs no query, so the camera is contacted only when auto
                        // selection chose a different stream.
                        if (_equipment.StreamType != CameraH265.StreamType.STREAM1)
                        {
                            // Built from the equipment's host, HTTP port, proxy, credentials, SSL
                            // flag and authentication, with the last argument fixed to false.
                            HttpConnection httpConnect = new HttpConnection(
                                _equipment.HostName,
                                _equipment.HttpPort,
                                _equipment.ProxyName,
                                _equipment.ProxyPort,
                                _equipment.ProxySetting,
                                _equipment.UserName,
                                _equipment.Password,
                                _equipment.SslFlag,
                                _equipment.Authentication,
                                false);

                            // The result may be null, and its Item may be null as well; both cases
                            // are handled below without throwing.
                            GetInfoData getinfo = GetInfoCgiSender.Instance.SendGetInfoCgi(httpConnect, EquipmentHardwareType.CAMERA, 0);

                            // A null GetInfo result leaves the auto choice as it was.
                            if (getinfo != null)
                            {
                                // The null-conditional makes a missing Item compare as false, so
                                // the stream is forced only when the camera reports 50 or 60 fps.
                                // Because this runs after the privacy guard step, it can replace
                                // the STREAM3 chosen there with STREAM1.
                                if (getinfo.Item?.MaxFps == 50 || getinfo.Item?.MaxFps == 60)
                                {
                                    APLog.PrintEx("CameraH265", APLog.LogLevel.INF, "ストリームAUTOによりストリーム1以外を設定したがMaxfpsが50/60のため、ストリーム1に変更する");
                                    // STREAM1 is forced here; the mosaic conversion below still
                                    // runs on it if privacy guard is on.
                                    _equipment.StreamType = CameraH265.StreamType.STREAM1;
                                }
                            }
                        }
                    }
                }
            }

            // Runs for every base stream type, not only AUTO: with privacy guard on, the stream
            // passes through ConvertToStreamTypeUsedInMosaic, whose second argument is true when a
            // privacy guard channel is set.
            if (_equipment.AIPrivacyGuard >= 1)
            {
                _equipment.StreamType = StreamModeCalculation.ConvertToStreamTypeUsedInMosaic(_equipment.StreamType, _equipment.AIPrivacyGuardCH != 0);
            }
            // A nonzero stream type on the control overrides everything above, including auto
            // selection, the frame-rate check and the privacy guard mapping; 0 means no override.
            if (activeX[0].StreamType != 0)
            {
                // Example: a control StreamType of 2 is cast straight to enum value 2, without the
                // +1 shift used for configured auto values and without the range check above.
                _equipment.StreamType = (CameraH265.StreamType)activeX[0].StreamType;
            }
            // The stream actually used is written back to the control so the caller can read it
            // after StartLive.
            activeX[0].ExecStreamType = (int)_equipment.StreamType;

            // A logon retry still running from an earlier failure is stopped before the fresh
            // logon; StopLive is what starts retries after a camera error.
            _equipment.StopLogOnRetry();
            
            //自動起動登録の場合はログオンを飛ばしてログオンをかける
            if (ConstantManager.Instance.GetAsInt("MulticastAutoStart") != 1)
            {
                //ログオン
                _equipment.LogOn();
                //インターネットモードの設定
                _equipment.InternetModeSet();
            }
            else
            {
                //自動起動登録
                _equipment.LogOnAutoStart();
            }

            //ログオン結果確認
            if (_equipment.LogOnInfo.Result == LogOnResult.Ok)
            {
                // The control host must be an AxWebMedia; any other host type fails this cast.
                AxWebMedia webVideoCtrl = (AxWebMedia)activeX[0].AxHost;

                //排他共有情報設定
                if ("True" == _equipment.EquipmentType.GetInfo("IndependenceType") && shareMemName != SharedMemoryName.SHARED_MEMORY_NAME)
                {
                    // Runs only when the equipment type reports IndependenceType as exactly the
                    // string "True" and a non-default shared memory name was passed; the
                    // comparison is case-sensitive.
                    CameraLogOnWithInfoShare(shareMemName, areaNo, memMutex, activeX);
                }

                // Audio is set up only when audio is enabled on the equipment, the screen allows
                // audio and the camera reports an audio function; otherwise the control's
                // AudioMode is forced to 0 below.
                if (_equipment.AudioSetting && activeX[0].AudioPossibleScreen && _equipment.AudioFunction > 0)
                {
                    // Audio status is updated only for the monitor showing the audio icon; the
                    // control's AudioMode below is set whatever this flag is.
                    if (activeX[0].AudioIconDisplayMonitor)
                    {
                        // Delivery values other than the four listed leave AudioStatus untouched.
                        switch (_equipment.LogOnInfo.Delivery)
                        {
                            // Dual JPEG records the logon audio mode but marks output as none and
                            // does not start audio status.
                            case Delivery.DualJpeg:
                                _equipment.AudioStatus.AudioInfo.OutStatus = OutStatus.None;
                                _equipment.AudioStatus.AudioInfo.AudioMode = _equipment.LogOnInfo.AudioMode;
                                _equipment.AudioStatus.AudioInfo.Result = CameraAudioResult.NONE;
                                break;

                            // Streamed deliveries start audio status only when the logon granted
                            // an audio mode other than None.
                            case Delivery.Multicast:
                            case Delivery.AutoUnicast:
                            case Delivery.ManualUnicast:
                                //通信モードを「通信予定なし」に変更する
                                if (_equipment.LogOnInfo.AudioMode == AudioMode.None)
                                {
                                    // No audio mode granted: the same idle status as Dual JPEG.
                                    _equipment.AudioStatus.AudioInfo.OutStatus = OutStatus.None;
                                    _equipment.AudioStatus.AudioInfo.AudioMode = _equipment.LogOnInfo.AudioMode;
                                    _equipment.AudioStatus.AudioInfo.Result = CameraAudioResult.NONE;
                                }
                                else
                                {
                                    // An audio mode was granted, so audio status tracking starts.
                                    _equipment.StartAudioStatus();
                                }
                                break;
                        }
                    }

                    // None and RX both give the control AudioMode 0; only TRX, One and Two can
                    // enable it.
                    switch (_equipment.LogOnInfo.AudioMode)
                    {
                        case AudioMode.None:
                            webVideoCtrl.AudioMode = 0;
                            break;
                        case AudioMode.RX:
                            webVideoCtrl.AudioMode = 0;
                            break;
                        case AudioMode.TRX:
                        case AudioMode.One:
                        case AudioMode.Two:
                            // For a stream registered for multicast auto-start under this
                            // equipment ID, stream type and child ID, audio is enabled only if
                            // MulticastAutoAudioCheck passes; the stream type string in this key
                            // is one reason StreamType had to be settled first.
                            if (MultiAutoLogOnInfoManager.Instance.Search(_equipment.EquipmentId.ToString(), _equipment.StreamType.ToString(), _equipment.ChildId.ToString()))
                            {
                                if (_equipment.MulticastAutoAudioCheck())
                                {
                                    webVideoCtrl.AudioMode = 1;
                                }
                                else
                                {
                                    // Auto-start check failed: audio stays off on the control and
                                    // the recorded audio mode is cleared to None so the status
                                    // agrees with the control.
                                    webVideoCtrl.AudioMode = 0;
                                    _equipment.AudioStatus.AudioInfo.AudioMode = AudioMode.None;
                                }
                            }
                            else
                            {
                                // Not an auto-start stream: audio is enabled for these modes
                                // without further checks.
                                webVideoCtrl.AudioMode = 1;
                            }
                            break;
                        // Any other audio mode leaves audio off.
                        default:
                            webVideoCtrl.AudioMode = 0;
                            break;
                    }
                }
                else
                {
                    // Audio prerequisites not met, so audio stays off.
                    webVideoCtrl.AudioMode = 0;
                }

                // Transport setup follows the delivery method the logon returned; there is no
                // default case, so any other delivery value leaves the control's transport
                // properties as they were when the control is started below.
                switch (_equipment.LogOnInfo.Delivery)
                {
                    case Delivery.Multicast://マルチキャスト
                        // Registered auto-start multicasts use a setup that leaves the video
                        // start/stop and health-check URLs empty; other multicasts use the full
                        // setup.
                        if (MultiAutoLogOnInfoManager.Instance.Search(_equipment.EquipmentId.ToString(), _equipment.StreamType.ToString(), _equipment.ChildId.ToString()))
                        {
                            //自動起動登録の場合
                            SetWebVideoMulticastAutoStart(webVideoCtrl, activeX[0].MuteLevel, activeX[0].VolumeLevel);
                        }
                        else
                        {
                            SetWebVideoMulticast(webVideoCtrl, activeX[0].MuteLevel, activeX[0].VolumeLevel);
                        }
                        break;

                    // Automatic and manual unicast setups differ only in FixUDPPort, 0 here and 1
                    // for manual.
                    case Delivery.AutoUnicast:// 自動ユニキャスト
                        SetWebVideoAutoUnicast(webVideoCtrl, activeX[0].MuteLevel, activeX[0].VolumeLevel);
                        break;

                    case Delivery.ManualUnicast:// 手動ユニキャスト
                        SetWebVideoManualUnicast(webVideoCtrl, activeX[0].MuteLevel, activeX[0].VolumeLevel);
                        break;

                    // Dual JPEG is the only setup that needs the screen count, because it picks
                    // the JPEG resolution from it.
                    case Delivery.DualJpeg:// Dual JPEG
                        SetWebVideoDualJPEG(webVideoCtrl, activeX[0].MuteLevel, activeX[0].VolumeLevel, screenNumber);
                        break;
                }

                // Decode-size calculation only distinguishes JPEG and H264: MPEG4_VGA_HD is passed
                // as H264 and every other format, MPEG4_JPEG included, as JPEG.
                DecodeSizeCalculation.ImageFormat imageFormat = DecodeSizeCalculation.ImageFormat.JPEG;
                if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
                    imageFormat = DecodeSizeCalculation.ImageFormat.H264;

                //ドット・バイ・ドットビューの設定
                if (activeX[0].DotByDotMode == 1 && ConstantManager.Instance.GetAsInt("DotByDot_PanelNumber") >= screenNumber)
                {
                    // Dot-by-dot applies only when the control asks for it and the screen count
                    // does not exceed DotByDot_PanelNumber; for example, with that setting at 4, a
                    // nine-screen layout falls back to fit mode.
                    webVideoCtrl.MPEG4DecWidth = DecodeSizeCalculation.GetDecWidth(screenNumber, DecodeSizeCalculation.DotByDot.DotByDotMode, activeX[0].LayoutType, activeX[0].QuoridorType, imageFormat);
                    webVideoCtrl.MPEG4DecHeight = DecodeSizeCalculation.GetDecHeight(screenNumber, DecodeSizeCalculation.DotByDot.DotByDotMode, activeX[0].LayoutType, activeX[0].QuoridorType, imageFormat);
                    webVideoCtrl.DotByDotView(1);
                }
                else
                {
                    // Fit mode computes the decode size for the panel instead; EleZoom is set only
                    // in this branch, so dot-by-dot mode keeps whatever EleZoom the control
                    // already had.
                    webVideoCtrl.MPEG4DecWidth = DecodeSizeCalculation.GetDecWidth(screenNumber, DecodeSizeCalculation.DotByDot.FitImageSize, activeX[0].LayoutType, activeX[0].QuoridorType, imageFormat);
                    webVideoCtrl.MPEG4DecHeight = DecodeSizeCalculation.GetDecHeight(screenNumber, DecodeSizeCalculation.DotByDot.FitImageSize, activeX[0].LayoutType, activeX[0].QuoridorType, imageFormat);
                    webVideoCtrl.DotByDotView(0);
                    webVideoCtrl.EleZoom = 1; //イメージサイズ合わせ（内部で画像拡大）する
                }

                //認証情報の設定
                if (String.IsNullOrEmpty(_equipment.UserName))
                {
                    // No user name means empty credentials and authentication type 0.
                    webVideoCtrl.SetUserAuth("", "", 0);
                }
                else
                {
                    // The stored password is decoded from its secure form only here and passed
                    // straight to the control, with the equipment's authentication setting
                    // converted to the control's code.
                    webVideoCtrl.SetUserAuth(_equipment.UserName, SecureStringConverter.Decode(_equipment.Password),
                            _equipment.ConvertAuthentication(_equipment.Authentication));
                }

                // For the listed catalog names in a streamed format on STREAM1 at a logon maximum
                // of 50 or 60 fps with more than one screen, decode mode 2 is forced whatever the
                // PcMor setting; one screen decodes normally.
                if ((_equipment.DispCatalogName.Contains("X15700") || _equipment.DispCatalogName.Contains("X25700") || _equipment.DispCatalogName.Contains("X22700")||
                   _equipment.DispCatalogName.Contains("X15600") || _equipment.DispCatalogName.Contains("X25600") || _equipment.DispCatalogName.Contains("X22600") ||
                   _equipment.DispCatalogName.Contains("X15500") || _equipment.DispCatalogName.Contains("X25500") || _equipment.DispCatalogName.Contains("X22500"))
                    && (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD || _equipment.ImageFormat == CompressType.MPEG4_JPEG)
                    && (_equipment.StreamType == CameraH265.StreamType.STREAM1)
                    && ((_equipment.LogOnInfo.MaxFps == 50) || (_equipment.LogOnInfo.MaxFps == 60))
                    && (screenNumber != 1))
                {
                    // 8M,6M,5Mカメラ（多画面、ストリーム1、50 or 60fps）のため、強制間引きを行う
                    APLog.PrintEx("CameraH265", APLog.LogLevel.INF, "性能限界[8M,6M,5Mカメラ（多画、ストリーム1、50 or 60fps）]のため、間引き(Iのみ)を行う。");
                    webVideoCtrl.MPEG4DecMode = 2;
                }
                else
                {
                    // Without PcMor, decode mode is calculated from screen count, logon
                    // resolution, layout and quoridor.
                    if (activeX[0].PcMorEnable == false)
                    {
                        webVideoCtrl.MPEG4DecMode = Lorvolin.Bus.Asx.Logic.Equipments.Common.FrameRateCalculation.GetMpeg4DecModeForCamera(screenNumber, _equipment.LogOnInfo.Resolution, activeX[0].LayoutType, activeX[0].QuoridorType);
                    }
                    else
                    {
                        // With PcMor, a PcMorFrameRate of 1 selects decode mode 2, the same mode
                        // forced above, and any other value selects mode 0.
                        if (PCMORComponent.Instance.PcMorFrameRate == 1)
                        {
                            webVideoCtrl.MPEG4DecMode = 2;
                        }
                        else
                        {
                            webVideoCtrl.MPEG4DecMode = 0;
                        }
                    }
                }

                // フレームビューアタイプはネットワークビューアに設定。
                webVideoCtrl.RecorderType = 0;

                //解像度切替有無
                int changeResolution = ConstantManager.Instance.GetAsInt("ChangeResolution");
                // Only settings 0 and 1 call ChangeStreamModeSet, and the setting value is passed
                // on; any other value skips the call entirely.
                if (changeResolution == 0 || changeResolution == 1)
                {
                    _equipment.ChangeStreamModeSet(screenNumber, changeResolution);
                }

                // H.264デコーダ種別選択
                webVideoCtrl.H264DecoderType = DecodeSizeCalculation.GetH264DecoderType(_equipment.DispCatalogName, screenNumber, activeX[0].LayoutType);
                // The H.265 decoder type depends only on the catalog name, while the H.264 one
                // also depends on screen count and layout.
                webVideoCtrl.HEVCDecoderType = DecodeSizeCalculation.GetH265DecoderType(_equipment.DispCatalogName);

                //MPEG4揺らぎ吸収バッファリング機能
                if (screenNumber <= 16)
                {
                    // Fluctuation buffering is considered only up to 16 screens; above that the
                    // fixed DEC_BUF and a zero receive wait are used.
                    if (webVideoCtrl.MPEG4FluctionCtrl == 1)
                    {
                        // Name of the setting that holds the decode buffer count, built from
                        // format and screen count.
                        string MPEG4FluctionBuffer = string.Empty;

                        if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
                        {
                            // Example: nine screens in MPEG4_VGA_HD read
                            // MPEG4FluctionBufferForH265_9, while nine screens in any other format
                            // read MPEG4FluctionBuffer_9; each screen count up to 16 that can
                            // occur needs its key, since this lookup is not inside a try.
                            MPEG4FluctionBuffer = "MPEG4FluctionBufferForH265_" + screenNumber.ToString();
                        }
                        else
                        {
                            MPEG4FluctionBuffer = "MPEG4FluctionBuffer_" + screenNumber.ToString();
                        }

                        webVideoCtrl.DecodeBufferCount = ConstantManager.Instance.GetAsInt(MPEG4FluctionBuffer);

                        //インターネットモードの場合のみセットする。ネットワークモードの場合、設定値保持する
                        if (_equipment.InternetModeSetting)
                        {
                            webVideoCtrl.ReceiveWaitTime = ConstantManager.Instance.GetAsInt("ReceiveBufferTime");
                        }
                        else
                        {
                            webVideoCtrl.ReceiveWaitTime = 0;
                        }
                    }
                    else
                    {
                        // The control reports fluctuation control off: fixed buffer count and no
                        // receive wait.
                        webVideoCtrl.DecodeBufferCount = DEC_BUF;
                        webVideoCtrl.ReceiveWaitTime = 0;
                    }
                }
                else
                {
                    webVideoCtrl.DecodeBufferCount = DEC_BUF;
                    webVideoCtrl.ReceiveWaitTime = 0;
                }

                //ハーフトーン
                if (activeX[0].HalfTone == 1)
                {
                    // HalfTone 1 selects interpolation mode 5; any other value selects 0.
                    webVideoCtrl.InterpolationMode = 5;
                }
                else
                {
                    webVideoCtrl.InterpolationMode = 0;
                }

                //SSL対応
                if (_equipment.SslFlag)
                {
                    // Bit 0 of the SSL policy mode decides this value: a set bit gives
                    // IgnoreSSLError 0, a clear bit gives 1. Example: policy 3 gives 0, policy 2
                    // gives 1.
                    webVideoCtrl.IgnoreSSLError = (CgiSender.Instance.SslPlocyMode & 1) == 1 ? 0 : 1;
                    // With SSL, video and audio RTSP both use scheme 1; without SSL all three
                    // values are 0.
                    webVideoCtrl.RTSPScheme = 1;
                    webVideoCtrl.RTSPSchemeAudio = 1;
                }
                else
                {
                    webVideoCtrl.IgnoreSSLError = 0;
                    webVideoCtrl.RTSPScheme = 0;
                    webVideoCtrl.RTSPSchemeAudio = 0;
                }

                // Called after all properties above are set and before the cipher key and the
                // control's StartLive.
                webVideoCtrl.OutputWebMediaProperty();
                
                // 映像記録は レコーダモード:標準サーバーモードに設定
                webVideoCtrl.SDRecorderMode = 0; //モードは0固定でデフォルト

                // The call is made in both cases, so the control always receives a password value
                // for this session: the equipment's key when cipher is on, an empty string when it
                // is off.
                if (_equipment.Cipher)
                {
                    webVideoCtrl.SetAESPassword(_equipment.CipherKey);
                }
                else
                {
                    webVideoCtrl.SetAESPassword(string.Empty);
                }

                APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent webVideoCtrl.StartLive() Start");
                int tmpTime = System.Environment.TickCount;
                // The UDP port is read before and after the control starts; if the control moved
                // to another port, RandomUdpPort is told the new current port.
                int beforePort = webVideoCtrl.UDPPort;
                webVideoCtrl.StartLive();

                int afterPort = webVideoCtrl.UDPPort;
                if(beforePort != afterPort)
                {
                    RandomUdpPort.SetCurPort(afterPort);
                }

                // Elapsed time of the control's StartLive alone, logged apart from the whole
                // method's time.
                int endTmpTime = System.Environment.TickCount;
                endTmpTime -= tmpTime;
                APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent webVideoCtrl.StartLive() End time=" + endTmpTime.ToString());

                //Webデバイスの死活をチェックなしに変更
                _equipment.HealthCheckResult = HealthCheckStatus.None;

                //ライブウィンドウの操作
                if (screenNumber == 1)
                {
                    // Camera operation on the single-screen view needs control-category permission
                    // or ElZoomNoPermissionCheck equal to 1.
                    if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL) || _equipment.ElZoomNoPermissionCheck == 1)
                    {
                        // && binds tighter than ||, so this reads as (drag zoom supported and
                        // control permission granted) or (fixed electronic zoom enabled on the
                        // control and Lineup equal to 300). The second form needs no control
                        // permission once ElZoomNoPermissionCheck let execution in.
                        if (CapabilityInfoCommon.CheckDragZoomFunction(_equipment.DispCatalogName, _equipment.Version) &&  PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL) || (activeX[0].FixedEleZoomEnable && (int)ConstantManager.Lineup == 300))
                        {

                            // Monitor 0 always qualifies; other monitors qualify only when
                            // LiveMonitorPTZEnable is nonzero.
                            if (activeX[0].Monitor == 0 || ConstantManager.Instance.GetAsInt("LiveMonitorPTZEnable") != 0)
                            {
                                // A sequence display never gets drag zoom.
                                if (!(activeX[0].Sequence))
                                {
                                    // Lineup 300 always allows operation, Lineup 290 only when
                                    // ASM20PTZEnable is nonzero, and any other lineup denies it.
                                    if ((int)ConstantManager.Lineup == 300 ||
                                        ((int)ConstantManager.Lineup == 290 && ConstantManager.Instance.GetAsInt("ASM20PTZEnable") != 0))//イメージサーチャーの場合はPTZの可否
                                    {
                                        APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.StartLive() カメラ操作可能");

                                        //VMD有効化
                                        webVideoCtrl.VmdEnable = 1;
                                        // VMD on the control and DragZoomEnable on the wrapper are
                                        // always set together: on in this branch, off in each
                                        // denial branch.
                                        activeX[0].DragZoomEnable = true;
                                    }
                                    else
                                    {
                                        APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.StartLive() カメラ操作不可");
                                        webVideoCtrl.VmdEnable = 0;
                                        activeX[0].DragZoomEnable = false;
                                    }
                                }
                                else
                                {
                                    APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.StartLive() カメラ操作不可");
                                    webVideoCtrl.VmdEnable = 0;
                                    activeX[0].DragZoomEnable = false;
                                }
                            }
                            else
                            {
                                APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.StartLive() カメラ操作不可");
                                webVideoCtrl.VmdEnable = 0;
                                activeX[0].DragZoomEnable = false;
                            }

                            //PTZパルサの設定
                            webVideoCtrl.SetVMDAreaPattern(0, 1, 0, 0);
                        }
                    }
                }

                // ログオン結果通知発行
                if (CapabilityInfoCommon.CheckNextGenerationCamera(_equipment.DispCatalogName))
                {
                    // Only next-generation models raise an event on successful logon, with a
                    // separate status when the logon maximum is 50 or 60 fps; other models raise
                    // nothing on success.
                    if (_equipment.LogOnInfo.MaxFps == 50 || _equipment.LogOnInfo.MaxFps == 60)
                    {
                        _equipment.FireNetworkErrorEvent(NetworkErrorStatus.NEXT_GENERATION_CAMERA_50FPS_60FPS, _equipment.LogOnInfo.Result);
                    }
                    else
                    {
                        _equipment.FireNetworkErrorEvent(NetworkErrorStatus.NEXT_GENERATION_CAMERA, _equipment.LogOnInfo.Result);
                    }
                }
            }
            else
            {
                //ログオン失敗
                APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent ★ログイン失敗=" + _equipment.LogOnInfo.Result.ToString());
                // Logon failure is reported only through this event with the logon result; the
                // control is neither configured nor started.
                _equipment.FireNetworkErrorEvent(NetworkErrorStatus.CAMERA, _equipment.LogOnInfo.Result);
            }

            int endTime = System.Environment.TickCount;
            endTime -= startTime;
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.StartLive() End ip=" + _equipment.HostName + ", time=" + endTime.ToString());

            // True on both logon success and failure; callers learn of failure from the event.
            return true;
        }

        ///----------------------------------------------------------------------------
        ///<summary>
        /// StopLive
        ///<para>
        /// ライブ停止を行う
        ///</para>
        ///</summary>
        ///<param name="activeX">ActiveXObjectList配列</param>
        ///<param name="networkErrorStatus">ネットワークエラーステータス</param>
        ///<returns>処理結果(True:成功、False:失敗)</returns>
        ///----------------------------------------------------------------------------
        public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus)
        {
            // Same defaults as the short StartLive: with the default shared memory name, the
            // shared-memory release step is skipped and this mutex is not waited on.
            Mutex memMutex = new Mutex();
            SharedMemoryName shareMemName = SharedMemoryName.SHARED_MEMORY_NAME;
            // Process number 0 and statusReset false are fixed for callers that do not track
            // shared-memory areas.
            return StopLive(activeX, networkErrorStatus, shareMemName, 0, memMutex, false);
        }

        ///----------------------------------------------------------------------------
        ///<summary>
        /// StopLive
        ///<para>
        /// ライブ停止を行う
        ///</para>
        ///</summary>
        ///<param name="activeX">ActiveXObjectList配列</param>
        ///<param name="networkErrorStatus">ネットワークエラーステータス</param>
        ///<param name="shareMemName">排他共有メモリ名</param>
        ///<param name="procNo">プロセス番号</param>
        ///<param name="memMutex">ミューテックス</param>
        ///<param name="statusReset">停止前のstatus参照有無 true:参照なし false:参照あり</param>
        ///<returns>処理結果(True:成功、False:失敗)</returns>
        ///----------------------------------------------------------------------------
        public bool StopLive(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, Int32 procNo, Mutex memMutex, bool statusReset)
        {
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.StopLive() Start ip=" + _equipment.HostName + ", NetworkErrorStatus="
                + networkErrorStatus.ToString());

            // Start of the whole StopLive timing, logged at the end.
            int startTime = Environment.TickCount;

            //パラメーターチェック
            if (activeX == null)
            {
                // The checks come after the start log but before any state change.
                throw new ArgumentNullException("activeX");
            }

            if (activeX.Length != 1)
            {
                throw new ArgumentException("ActiveXLengthError");
            }

            // Any status other than a camera error stops logon retries; a camera error instead
            // starts them unless the last logon result is one of the listed results.
            if (networkErrorStatus != NetworkErrorStatus.CAMERA)
            {
                _equipment.StopLogOnRetry();
            }
            else
            {
                switch (_equipment.LogOnInfo.Result)
                {
                    // For these results no retry is started, and no running retry is stopped
                    // either.
                    case LogOnResult.PortCompositeError:
                    case LogOnResult.ResolutionError:
                    case LogOnResult.G711Error:
                    case LogOnResult.MulticastAutoStartAuthenticationError:
                    case LogOnResult.InternetModeSetAuthenticationError:
                    case LogOnResult.ResolutionOver:
                        break;

                    // Any other logon result starts a retry that is given that result.
                    default:
                        //ログオンリトライを開始
                        _equipment.StartLogOnRetry(_equipment.LogOnInfo.Result);
                        break;
                }
            }
            // Auto-start registration is removed only on a camera error or an explicit multicast
            // stop; the key uses the current StreamType, so it matches the key StartLive searched
            // with only if StreamType has not changed since.
            if (networkErrorStatus == NetworkErrorStatus.CAMERA || networkErrorStatus == NetworkErrorStatus.STOP_MULTICAST)
            {
                // Search and delete both key on the equipment ID, stream type string and child ID.
                if (MultiAutoLogOnInfoManager.Instance.Search(_equipment.EquipmentId.ToString(), _equipment.StreamType.ToString(), _equipment.ChildId.ToString()))
                {
                    //ライブ停止前に自動起動登録情報を保存しているXMLを削除する。
                    MultiAutoLogOnInfoManager.Instance.Delete(_equipment.EquipmentId.ToString(), _equipment.StreamType.ToString(), _equipment.ChildId.ToString());
                }
            }

            //ステータスをDisconnect状態にしておく
            activeX[0].Status = VideoActiveXStatus.DISCONNECT;

            // Same cast as in StartLive; sending is stopped with StopSend before the control's own
            // StopLive.
            AxWebMedia webVideoCtrl = (AxWebMedia)activeX[0].AxHost;
            webVideoCtrl.StopSend();

            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent webVideoCtrl.StopLive() Start");
            
            // Times the control's StopLive alone.
            int tmpTime = System.Environment.TickCount;
            
            webVideoCtrl.StopLive();
            
            int endTmpTime = System.Environment.TickCount;
            endTmpTime -= tmpTime;
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent webVideoCtrl.StopLive() End time=" + endTmpTime.ToString());
            
            //VMD無効化
            webVideoCtrl.VmdEnable = 0;
            //通信路ビューアのクリア
            webVideoCtrl.ClearImage();

            //音声ステータスを停止状態にする
            _equipment.StopAudioStatus(); 
            
            //ログオフ
            _equipment.LogOff();

            //排他共有情報設定
            if ("True" == _equipment.EquipmentType.GetInfo("IndependenceType") && shareMemName != SharedMemoryName.SHARED_MEMORY_NAME)
            {
                // Here the caller supplies procNo directly, whereas StartLive derives it from
                // areaNo; the slot is then offset by the control's Tag, which must convert to
                // Int32 or the cast throws.
                Int32 iAreaNo = 0;
                iAreaNo = areaNoToShareMemAreaNo(procNo, (Int32)activeX[0].Tag);
                // Writes the logged-off marker into the slot StartLive filled, provided procNo and
                // Tag map to the same index.
                CameraLogOffWithInfoShare(networkErrorStatus, shareMemName, iAreaNo, memMutex);
            }

            //End
            int endTime = System.Environment.TickCount;
            endTime -= startTime;
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.StopLive() End ip=" + _equipment.HostName + ", time=" + endTime.ToString());

            // Always true once the argument checks pass.
            return true;
        }

        ///----------------------------------------------------------------------------
        ///<summary>
        /// HealthCheckStatusSet
        ///<para>
        /// HealthCheckの状態設定
        ///</para>
        ///</summary>
        ///<param name="HealthCheckResult">ヘルスチェックの状態</param>
        ///----------------------------------------------------------------------------
        public void HealthCheckStatusSet(HealthCheckStatus HealthCheckResult)
        {
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.HealthCheckStatusSet()");
            // Only stores the value on the equipment; StartLive resets it to None right after
            // starting the control.
            _equipment.HealthCheckResult = HealthCheckResult;
        }

        ///----------------------------------------------------------------------------
        ///<summary>
        /// SetWebVideoMulticast
        /// <para>
        /// webVideoコントロールのプロパティにマルチキャストの設定をする
        /// </para>
        /// </summary>
        /// <param name="webVideoCtrl">webVideoコントロール</param>
        /// <param name="mute">0:音声出力あり 1:音声出力なし</param>
        /// <param name="volume">音量</param>
        ///----------------------------------------------------------------------------
        private void SetWebVideoMulticast(AxWebMedia webVideoCtrl, Int32 mute, Int32 volume)
        {
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.SetWebVideoMulticast() Start");

            // AccessType starts at 1 and becomes 2 only with a proxy, in which case proxy name and
            // port are copied too; without a proxy those two properties keep whatever values they
            // had.
            webVideoCtrl.AccessType = 1; //プロキシ無しで映像取得
            if (_equipment.ProxySetting == true)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;
                webVideoCtrl.AccessType = 2;
            }

            // Format codes are JPEG 1, MPEG4_JPEG 2 and MPEG4_VGA_HD 3; any other format throws
            // before the remaining properties are set. Dual JPEG uses 0 instead.
            if (_equipment.ImageFormat == CompressType.JPEG)
            {
                webVideoCtrl.ImageFormat = 1;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
            {
                webVideoCtrl.ImageFormat = 2;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
            {
                webVideoCtrl.ImageFormat = 3;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }
            // Rate estimate mode 0, the HTTP port, retry count -1 and retry time ActiveXRetryTime
            // are set identically in all four delivery setups.
            webVideoCtrl.RateEstimateMode = 0;
            webVideoCtrl.HttpPort = _equipment.HttpPort;
            webVideoCtrl.RetryCount = -1;
            webVideoCtrl.RetryTime = ActiveXRetryTime;

            // インターネットモードの場合
            if (_equipment.InternetModeSetting == true)
            {
                // Internet mode switches video to transport method 4 and addresses the camera over
                // RTSP; network mode uses method 0.
                webVideoCtrl.TransMethod = 4;   // RTP Over HTTP

                // カテゴリーがMPEG4_VGA_HDの場合、パス名をMediaInput　必須
                webVideoCtrl.RTSPDstHost = _equipment.ConvertedHostName;
                if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD
                    || _equipment.ImageFormat == CompressType.MPEG4_JPEG)
                {
                    // The RTSP path starts as /MediaInput and gets /stream_N appended; a
                    // JPEG-format camera throws here in internet mode.
                    webVideoCtrl.RTSPPathName = "/MediaInput";
                }
                else
                {
                    throw new ArgumentNullException("CameraImageFormatError");
                }

                // NONE leaves the path at /MediaInput, and values outside the four streams get
                // /stream_1. Example: STREAM3 gives /MediaInput/stream_3.
                switch (_equipment.StreamType)
                {
                    case CameraH265.StreamType.NONE:
                        break;

                    case CameraH265.StreamType.STREAM1:         // ストリーム1
                        webVideoCtrl.RTSPPathName += "/stream_1";
                        break;

                    case CameraH265.StreamType.STREAM2:         // ストリーム2
                        webVideoCtrl.RTSPPathName += "/stream_2";
                        break;

                    case CameraH265.StreamType.STREAM3:         // ストリーム3
                        webVideoCtrl.RTSPPathName += "/stream_3";
                        break;

                    case CameraH265.StreamType.STREAM4:         // ストリーム4
                        webVideoCtrl.RTSPPathName += "/stream_4";
                        break;

                    default:
                        webVideoCtrl.RTSPPathName += "/stream_1";
                        break;

                }

            }
            else
            {
                webVideoCtrl.TransMethod = 0;   // UDP
            }

            webVideoCtrl.ShowMode = 0;
            // Multicast mode on, with the group address and UDP port taken from the logon result
            // rather than from configuration.
            webVideoCtrl.MultiCastMode = 1;
            webVideoCtrl.MultiCastAddr = _equipment.LogOnInfo.MulticastAddress;
            webVideoCtrl.UDPPort = _equipment.LogOnInfo.UdpPort;
            // MaxViewRate 0 and MPEG4ViewMode 0 are set the same way in every streamed setup.
            webVideoCtrl.MaxViewRate = 0;
            webVideoCtrl.MPEG4ViewMode = 0;
            webVideoCtrl.MyPortString = PORT_CAMERA;
            webVideoCtrl.HttpTimeout = ActiveXRetryTime;

            // Query fragment appended to the CGI URLs: "&stream=N" for STREAM1 to STREAM4, empty
            // for NONE, and "&stream=1" for any other value.
            string StreamType = string.Empty;

            switch (_equipment.StreamType)
            {
                case CameraH265.StreamType.NONE:
                    break;

                case CameraH265.StreamType.STREAM1:
                    StreamType = "&stream=" + "1";
                    break;

                case CameraH265.StreamType.STREAM2:
                    StreamType = "&stream=" + "2";
                    break;

                case CameraH265.StreamType.STREAM3:
                    StreamType = "&stream=" + "3";
                    break;

                case CameraH265.StreamType.STREAM4:
                    StreamType = "&stream=" + "4";
                    break;

                default:
                    StreamType = "&stream=" + "1";
                    break;
            }

            //ヘルスチェック及びステータス通知の制御テーブル項目
            if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
            {
                // Example: Uid 123 on STREAM2 gives SSLString + "://" + host +
                // "/cgi-bin/h264?connect=start&protocol=rtp&UID=123&stream=2"; the stop URL
                // differs only in connect=stop, and keep-alive uses the keep_alive path with
                // mode=h264.
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h264?connect=start&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h264?connect=stop&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h264&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
            {
                // MPEG4_VGA_HD swaps the h264 CGI for h265 and the keep-alive mode to h265, while
                // still filling the control's H264StartUrl and H264StopUrl properties.
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h265?connect=start&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h265?connect=stop&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h265&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
            }
            else
            {
                // A JPEG-format camera reaches this else in network mode and throws, so multicast
                // accepts only the two streamed formats.
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // Health-check interval 30, used by every delivery setup.
            webVideoCtrl.HealthCheckTime = 30;

            // 音声通信設定
            if (_equipment.InternetModeSetting == true)
            {
                // Internet mode sends audio over HTTP; these URLs carry the UID but no stream
                // fragment, unlike the RTP audio URLs in the other branch.
                webVideoCtrl.AudioTransSendMethod = 1;
                webVideoCtrl.HTTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + _equipment.LogOnInfo.Uid;
                webVideoCtrl.HTTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + _equipment.LogOnInfo.Uid;
                webVideoCtrl.HTTPSpkrUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio_out";
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + _equipment.LogOnInfo.Uid;
            }
            else
            {
                // Network mode exchanges audio over RTP with ports from the logon result.
                webVideoCtrl.AudioTransSendMethod = 0;
                webVideoCtrl.AudioUDPPort = _equipment.LogOnInfo.AudioUdpPort;
                webVideoCtrl.DstUDPPort = _equipment.LogOnInfo.OutPort;
                webVideoCtrl.DstHost = _equipment.ConvertedHostName;
                webVideoCtrl.AudioMyPortString = PORT_CAMERA;
                webVideoCtrl.RTPUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=in&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.RTPStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=in&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                // The send URL names the local port as a query pair built from AudioMyPortString
                // and DstUDPPort, both set just above, so that order matters; e.g. OutPort 5000 on
                // STREAM1 ends the URL with "&my_port=5000&stream=1".
                webVideoCtrl.RTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + _equipment.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString
                    + "=" + webVideoCtrl.DstUDPPort + StreamType;
                webVideoCtrl.RTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + _equipment.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString
                    + "=" + webVideoCtrl.DstUDPPort + StreamType;
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
            }

            // Codec and bitrate come from the logon result; the same bitrate is used for receiving
            // and sending.
            webVideoCtrl.VoiceFormat = AudioCodecConvert(_equipment.LogOnInfo.AudioCodec);
            webVideoCtrl.VoiceBitRate = _equipment.LogOnInfo.AudioBitrate;
            webVideoCtrl.VoiceSendBitRate = _equipment.LogOnInfo.AudioBitrate;
            webVideoCtrl.Mute = mute;
            webVideoCtrl.Volume = volume;
            // ErrorConcealment 1 and VoiceBuffer 500 are fixed values shared by all three streamed
            // setups.
            webVideoCtrl.ErrorConcealment = 1;
            webVideoCtrl.VoiceBuffer = 500;
            // Receive and send intervals come separately from the logon result.
            webVideoCtrl.VoiceInterval = _equipment.LogOnInfo.InInterval;
            webVideoCtrl.VoiceSendInterval = _equipment.LogOnInfo.OutInterval;
            webVideoCtrl.VoiceSendFormat = 0; // 非同期コールバック起動
            webVideoCtrl.MicrophoneVolume = ActiveXRetryTime;

            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.SetWebVideoMulticast() End");
        }

        ///----------------------------------------------------------------------------
        ///<summary>
        /// SetWebVideoMulticastAutoStart
        /// <para>
        /// webVideoコントロールのプロパティにマルチキャスト自動起動登録の設定をする
        /// </para>
        /// </summary>
        /// <param name="webVideoCtrl">webVideoコントロール</param>
        /// <param name="mute">0:音声出力あり 1:音声出力なし</param>
        /// <param name="volume">音量</param>
        ///----------------------------------------------------------------------------
        private void SetWebVideoMulticastAutoStart(AxWebMedia webVideoCtrl, Int32 mute, Int32 volume)
        {
            // For a registered auto-start multicast, only the audio send URLs are built: video
            // start/stop, health-check, audio receive and audio keep-alive URLs are all set empty,
            // and transport is method 0 with no internet mode branch.
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.SetWebVideoMulticastAutoStart() Start");

            webVideoCtrl.AccessType = 1;    //プロキシ無しで映像取得
            if (_equipment.ProxySetting == true)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;
                webVideoCtrl.AccessType = 2;
            }

            // Same format codes as the multicast setup; a JPEG-format camera passes here but
            // throws at the URL step below.
            if (_equipment.ImageFormat == CompressType.JPEG)
            {
                webVideoCtrl.ImageFormat = 1;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
            {
                webVideoCtrl.ImageFormat = 2;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
            {
                webVideoCtrl.ImageFormat = 3;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }
            // Rate estimate, HTTP port and retry settings match the other setups.
            webVideoCtrl.RateEstimateMode = 0;
            webVideoCtrl.HttpPort = _equipment.HttpPort;
            webVideoCtrl.RetryCount = -1;
            webVideoCtrl.RetryTime = ActiveXRetryTime;
            // Transport is fixed to 0 even in internet mode, unlike the other streamed setups.
            webVideoCtrl.TransMethod = 0;
            webVideoCtrl.ShowMode = 0;
            webVideoCtrl.MultiCastMode = 1;
            // Group address and UDP port still come from the logon result.
            webVideoCtrl.MultiCastAddr = _equipment.LogOnInfo.MulticastAddress;
            webVideoCtrl.UDPPort = _equipment.LogOnInfo.UdpPort;
            webVideoCtrl.MaxViewRate = 0;
            webVideoCtrl.MPEG4ViewMode = 0;
            webVideoCtrl.MyPortString = PORT_CAMERA;
            webVideoCtrl.HttpTimeout = ActiveXRetryTime;

            //ビューアの多画面プリセット用
            string StreamType = string.Empty;

            // The stream fragment is used only in the two audio send URLs below.
            switch (_equipment.StreamType)
            {
                case CameraH265.StreamType.NONE:
                    break;

                case CameraH265.StreamType.STREAM1:
                    StreamType = "&stream=" + "1";
                    break;

                case CameraH265.StreamType.STREAM2:
                    StreamType = "&stream=" + "2";
                    break;

                case CameraH265.StreamType.STREAM3:
                    StreamType = "&stream=" + "3";
                    break;

                case CameraH265.StreamType.STREAM4:
                    StreamType = "&stream=" + "4";
                    break;

                default:
                    StreamType = "&stream=" + "1";
                    break;
            }

            // Both streamed formats clear the start and stop URLs; any other format, JPEG
            // included, throws here.
            if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
            {
                webVideoCtrl.H264StartUrl = "";
                webVideoCtrl.H264StopUrl = "";
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
            {
                webVideoCtrl.H264StartUrl = "";
                webVideoCtrl.H264StopUrl = "";
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // The interval is still set even though every health-check URL below is empty.
            webVideoCtrl.HealthCheckTime = 30;

            if (_equipment.ImageFormat == CompressType.JPEG)
            {
                webVideoCtrl.HealthCheckUrl = "";
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
            {
                webVideoCtrl.HealthCheckUrl = "";
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
            {
                webVideoCtrl.HealthCheckUrl = "";
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            // Codec and bitrate come from the logon result as in the full multicast setup.
            webVideoCtrl.VoiceFormat = AudioCodecConvert(_equipment.LogOnInfo.AudioCodec);
            webVideoCtrl.VoiceBitRate = _equipment.LogOnInfo.AudioBitrate;
            webVideoCtrl.VoiceSendBitRate = _equipment.LogOnInfo.AudioBitrate;

            // Audio receive and send both use method 0.
            webVideoCtrl.AudioTransMethod = 0;
            webVideoCtrl.AudioTransSendMethod = 0;

            // Audio and destination ports and the destination host are set unconditionally here,
            // since there is no internet mode branch.
            webVideoCtrl.AudioUDPPort = _equipment.LogOnInfo.AudioUdpPort;
            webVideoCtrl.DstUDPPort = _equipment.LogOnInfo.OutPort;
            webVideoCtrl.DstHost = _equipment.ConvertedHostName;
            webVideoCtrl.Mute = mute;
            webVideoCtrl.Volume = volume;
            webVideoCtrl.ErrorConcealment = 1;
            webVideoCtrl.VoiceBuffer = 500;
            webVideoCtrl.VoiceInterval = _equipment.LogOnInfo.InInterval;
            webVideoCtrl.VoiceSendInterval = _equipment.LogOnInfo.OutInterval;
            webVideoCtrl.VoiceSendFormat = 0; // 非同期コールバック起動

            webVideoCtrl.MicrophoneVolume = ActiveXRetryTime;
            webVideoCtrl.AudioMyPortString = PORT_CAMERA;
            // Receive URLs are empty; only the send URLs are filled, keyed by UID, local port and
            // stream.
            webVideoCtrl.RTPUrl = "";
            webVideoCtrl.RTPStopUrl = "";
            // AudioMyPortString was assigned just above, so the query key is PORT_CAMERA;
            // DstUDPPort holds the logon out port set a few lines earlier.
            webVideoCtrl.RTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + _equipment.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString
                + "=" + webVideoCtrl.DstUDPPort + StreamType;
            webVideoCtrl.RTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + _equipment.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString
                  + "=" + webVideoCtrl.DstUDPPort + StreamType;

            // The audio keep-alive URL is empty like the video one.
            webVideoCtrl.AudioHealthCheckUrl = "";

            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.SetWebVideoMulticastAutoStart() End");
        }

        ///----------------------------------------------------------------------------
        ///<summary>
        /// SetWebVideoAutoUnicast
        /// <para>
        /// webVideoコントロールのプロパティに自動ユニキャストの設定をする
        /// </para>
        /// </summary>
        /// <param name="webVideoCtrl">webVideoコントロール</param>
        /// <param name="mute">0:音声出力あり 1:音声出力なし</param>
        /// <param name="volume">音量</param>
        ///----------------------------------------------------------------------------
        private void SetWebVideoAutoUnicast(AxWebMedia webVideoCtrl, Int32 mute, Int32 volume)
        {
            // Unicast setup whose body matches SetWebVideoManualUnicast except for FixUDPPort;
            // video and audio URLs are built the same way as for multicast.
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.SetWebVideoAutoUnicast() Start");

            webVideoCtrl.AccessType = 1; //プロキシ無しで映像取得
            if (_equipment.ProxySetting == true)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;
                webVideoCtrl.AccessType = 2;
            }

            // Same format codes as the multicast setups.
            if (_equipment.ImageFormat == CompressType.JPEG)
            {
                webVideoCtrl.ImageFormat = 1;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
            {
                webVideoCtrl.ImageFormat = 2;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
            {
                webVideoCtrl.ImageFormat = 3;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }
            webVideoCtrl.RateEstimateMode = 0;
            webVideoCtrl.HttpPort = _equipment.HttpPort;
            webVideoCtrl.RetryCount = -1;
            webVideoCtrl.RetryTime = ActiveXRetryTime;

            // インターネットモードの場合
            if (_equipment.InternetModeSetting == true)
            {
                // Internet mode uses RTP over HTTP with the RTSP path built below; a JPEG-format
                // camera throws in this branch.
                webVideoCtrl.TransMethod = 4;   // RTP Over HTTP

                // カテゴリーがMPEG4_VGA_HDの場合、パス名をMediaInput　必須
                webVideoCtrl.RTSPDstHost = _equipment.ConvertedHostName;
                if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD
                    || _equipment.ImageFormat == CompressType.MPEG4_JPEG)
                {
                    webVideoCtrl.RTSPPathName = "/MediaInput";
                }
                else
                {
                    throw new ArgumentNullException("CameraImageFormatError");
                }

                // Stream path rules match the multicast setup: NONE leaves /MediaInput, unknown
                // values get /stream_1.
                switch (_equipment.StreamType)
                {
                    case CameraH265.StreamType.NONE:
                        break;

                    case CameraH265.StreamType.STREAM1:         // ストリーム1
                        webVideoCtrl.RTSPPathName += "/stream_1";
                        break;

                    case CameraH265.StreamType.STREAM2:         // ストリーム2
                        webVideoCtrl.RTSPPathName += "/stream_2";
                        break;

                    case CameraH265.StreamType.STREAM3:         // ストリーム3
                        webVideoCtrl.RTSPPathName += "/stream_3";
                        break;

                    case CameraH265.StreamType.STREAM4:         // ストリーム4
                        webVideoCtrl.RTSPPathName += "/stream_4";
                        break;

                    default:
                        webVideoCtrl.RTSPPathName += "/stream_1";
                        break;

                }

            }
            else
            {
                webVideoCtrl.TransMethod = 0;   // UDP
            }

            webVideoCtrl.ShowMode = 0;
            // Unicast: multicast mode off, receive port from the logon UDP port and destination
            // port from the logon out port.
            webVideoCtrl.MultiCastMode = 0;
            webVideoCtrl.UDPPort = _equipment.LogOnInfo.UdpPort;
            webVideoCtrl.DstUDPPort = _equipment.LogOnInfo.OutPort;
            webVideoCtrl.MyPortString = PORT_CAMERA;
            // FixUDPPort 0 here versus 1 in the manual unicast setup.
            webVideoCtrl.FixUDPPort = 0;
            webVideoCtrl.MaxViewRate = 0;
            webVideoCtrl.MPEG4ViewMode = 0;
            webVideoCtrl.HttpTimeout = ActiveXRetryTime;

            string StreamType = string.Empty;

            // Same stream fragment rules as the multicast setup.
            switch (_equipment.StreamType)
            {
                case CameraH265.StreamType.NONE:
                    break;

                case CameraH265.StreamType.STREAM1:
                    StreamType = "&stream=" + "1";
                    break;

                case CameraH265.StreamType.STREAM2:
                    StreamType = "&stream=" + "2";
                    break;

                case CameraH265.StreamType.STREAM3:
                    StreamType = "&stream=" + "3";
                    break;

                case CameraH265.StreamType.STREAM4:
                    StreamType = "&stream=" + "4";
                    break;

                default:
                    StreamType = "&stream=" + "1";
                    break;
            }

            //ヘルスチェック及びステータス通知の制御テーブル項目
            if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
            {
                // Start, stop and keep-alive URLs are identical to the multicast ones for the same
                // Uid and stream.
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h264?connect=start&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h264?connect=stop&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h264&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
            {
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h265?connect=start&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h265?connect=stop&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h265&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
            }
            else
            {
                // A JPEG-format camera throws here in network mode.
                throw new ArgumentNullException("CameraImageFormatError");
            }

            webVideoCtrl.HealthCheckTime = 30;

            // 音声通信設定
            if (_equipment.InternetModeSetting == true)
            {
                // Internet mode audio goes over HTTP without a stream fragment.
                webVideoCtrl.AudioTransSendMethod = 1;
                webVideoCtrl.HTTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + _equipment.LogOnInfo.Uid;
                webVideoCtrl.HTTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + _equipment.LogOnInfo.Uid;
                webVideoCtrl.HTTPSpkrUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio_out";
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + _equipment.LogOnInfo.Uid;
            }
            else
            {
                webVideoCtrl.AudioTransSendMethod = 0;
                webVideoCtrl.AudioUDPPort = _equipment.LogOnInfo.AudioUdpPort;
                // DstUDPPort is assigned again to the same logon out port set above.
                webVideoCtrl.DstUDPPort = _equipment.LogOnInfo.OutPort;
                webVideoCtrl.DstHost = _equipment.ConvertedHostName;
                webVideoCtrl.AudioMyPortString = PORT_CAMERA;
                webVideoCtrl.RTPUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=in&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.RTPStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=in&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                // The query pair uses AudioMyPortString and DstUDPPort as assigned in the two
                // lines above.
                webVideoCtrl.RTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + _equipment.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString
                    + "=" + webVideoCtrl.DstUDPPort + StreamType;
                webVideoCtrl.RTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + _equipment.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString
                    + "=" + webVideoCtrl.DstUDPPort + StreamType;
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
            }

            webVideoCtrl.VoiceFormat = AudioCodecConvert(_equipment.LogOnInfo.AudioCodec);
            webVideoCtrl.VoiceBitRate = _equipment.LogOnInfo.AudioBitrate;
            webVideoCtrl.VoiceSendBitRate = _equipment.LogOnInfo.AudioBitrate;
            // AudioTransMethod 0 is set after the branch, so it applies in internet mode too,
            // while the send method follows the branch.
            webVideoCtrl.AudioTransMethod = 0;
            webVideoCtrl.Mute = mute;
            webVideoCtrl.Volume = volume;
            webVideoCtrl.ErrorConcealment = 1;
            webVideoCtrl.VoiceBuffer = 500;
            webVideoCtrl.VoiceInterval = _equipment.LogOnInfo.InInterval;
            webVideoCtrl.VoiceSendInterval = _equipment.LogOnInfo.OutInterval;
            webVideoCtrl.VoiceSendFormat = 0; // 非同期コールバック起動
            webVideoCtrl.MicrophoneVolume = ActiveXRetryTime;

            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.SetWebVideoAutoUnicast() End");
        }

        ///----------------------------------------------------------------------------
        ///<summary>
        /// SetWebVideoManualUnicast
        /// <para>
        /// webVideoコントロールのプロパティに手動ユニキャストの設定をする
        /// </para>
        /// </summary>
        /// <param name="webVideoCtrl">webVideoコントロール</param>
        /// <param name="mute">0:音声出力あり 1:音声出力なし</param>
        /// <param name="volume">音量</param>
        ///----------------------------------------------------------------------------
        private void SetWebVideoManualUnicast(AxWebMedia webVideoCtrl, Int32 mute, Int32 volume)
        {
            // Manual unicast setup, identical to the automatic one apart from FixUDPPort.
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.SetWebVideoManualUnicast() Start");

            webVideoCtrl.AccessType = 1; //プロキシ無しで映像取得
            if (_equipment.ProxySetting == true)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;
                webVideoCtrl.AccessType = 2;
            }

            // Same format codes and JPEG rejection as the automatic unicast setup.
            if (_equipment.ImageFormat == CompressType.JPEG)
            {
                webVideoCtrl.ImageFormat = 1;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
            {
                webVideoCtrl.ImageFormat = 2;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
            {
                webVideoCtrl.ImageFormat = 3;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }
            webVideoCtrl.RateEstimateMode = 0;
            webVideoCtrl.HttpPort = _equipment.HttpPort;
            webVideoCtrl.RetryCount = -1;
            webVideoCtrl.RetryTime = ActiveXRetryTime;

            // インターネットモードの場合
            if (_equipment.InternetModeSetting == true)
            {
                webVideoCtrl.TransMethod = 4;   // RTP Over HTTP

                // カテゴリーがMPEG4_VGA_HDの場合、パス名をMediaInput　必須
                webVideoCtrl.RTSPDstHost = _equipment.ConvertedHostName;
                if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD
                    || _equipment.ImageFormat == CompressType.MPEG4_JPEG)
                {
                    webVideoCtrl.RTSPPathName = "/MediaInput";
                }
                else
                {
                    throw new ArgumentNullException("CameraImageFormatError");
                }

                // Stream path appended as in the other streamed setups; NONE leaves bare
                // /MediaInput.
                switch (_equipment.StreamType)
                {
                    case CameraH265.StreamType.NONE:
                        break;

                    // ストリーム1
                    case CameraH265.StreamType.STREAM1:
                        webVideoCtrl.RTSPPathName += "/stream_1";
                        break;

                    // ストリーム2
                    case CameraH265.StreamType.STREAM2:
                        webVideoCtrl.RTSPPathName += "/stream_2";
                        break;

                    // ストリーム3
                    case CameraH265.StreamType.STREAM3:
                        webVideoCtrl.RTSPPathName += "/stream_3";
                        break;

                    // ストリーム4
                    case CameraH265.StreamType.STREAM4:
                        webVideoCtrl.RTSPPathName += "/stream_4";
                        break;

                    default:
                        webVideoCtrl.RTSPPathName += "/stream_1";
                        break;

                }

            }
            else
            {
                webVideoCtrl.TransMethod = 0;   // UDP
            }

            webVideoCtrl.ShowMode = 0;
            webVideoCtrl.MultiCastMode = 0;
            webVideoCtrl.UDPPort = _equipment.LogOnInfo.UdpPort;
            webVideoCtrl.DstUDPPort = _equipment.LogOnInfo.OutPort;
            webVideoCtrl.MyPortString = PORT_CAMERA;
            // FixUDPPort 1 is the one property that distinguishes manual from automatic unicast.
            webVideoCtrl.FixUDPPort = 1;
            webVideoCtrl.MaxViewRate = 0;
            webVideoCtrl.MPEG4ViewMode = 0;
            webVideoCtrl.HttpTimeout = ActiveXRetryTime;

            string StreamType = string.Empty;

            // Same stream fragment rules as the other setups.
            switch (_equipment.StreamType)
            {
                case CameraH265.StreamType.NONE:
                    break;
                case CameraH265.StreamType.STREAM1:
                    StreamType = "&stream=" + "1";
                    break;
                case CameraH265.StreamType.STREAM2:
                    StreamType = "&stream=" + "2";
                    break;
                case CameraH265.StreamType.STREAM3:
                    StreamType = "&stream=" + "3";
                    break;
                case CameraH265.StreamType.STREAM4:
                    StreamType = "&stream=" + "4";
                    break;
                default:
                    StreamType = "&stream=" + "1";
                    break;
            }

            //ヘルスチェック及びステータス通知の制御テーブル項目
            if (_equipment.ImageFormat == CompressType.MPEG4_JPEG)
            {
                // Same CGI URL scheme as the automatic unicast.
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h264?connect=start&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h264?connect=stop&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h264&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
            }
            else if (_equipment.ImageFormat == CompressType.MPEG4_VGA_HD)
            {
                webVideoCtrl.H264StartUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h265?connect=start&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.H264StopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/h265?connect=stop&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=h265&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
            }
            else
            {
                throw new ArgumentNullException("CameraImageFormatError");
            }

            webVideoCtrl.HealthCheckTime = 30;

            // 音声通信設定
            if (_equipment.InternetModeSetting == true)
            {
                webVideoCtrl.AudioTransSendMethod = 1;
                webVideoCtrl.HTTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + _equipment.LogOnInfo.Uid;
                webVideoCtrl.HTTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + _equipment.LogOnInfo.Uid;
                webVideoCtrl.HTTPSpkrUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio_out";
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + _equipment.LogOnInfo.Uid;
            }
            else
            {
                webVideoCtrl.AudioTransSendMethod = 0;
                webVideoCtrl.AudioUDPPort = _equipment.LogOnInfo.AudioUdpPort;
                webVideoCtrl.DstUDPPort = _equipment.LogOnInfo.OutPort;
                webVideoCtrl.DstHost = _equipment.ConvertedHostName;
                webVideoCtrl.AudioMyPortString = PORT_CAMERA;
                webVideoCtrl.RTPUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=in&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                webVideoCtrl.RTPStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=in&UID=" + _equipment.LogOnInfo.Uid + StreamType;
                // Local port query pair built from AudioMyPortString and DstUDPPort, both assigned
                // just above.
                webVideoCtrl.RTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=rtp&mode=out&UID=" + _equipment.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString
                    + "=" + webVideoCtrl.DstUDPPort + StreamType;
                webVideoCtrl.RTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=rtp&mode=out&UID=" + _equipment.LogOnInfo.Uid + "&" + webVideoCtrl.AudioMyPortString
                    + "=" + webVideoCtrl.DstUDPPort + StreamType;
                webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=rtp&UID=" + _equipment.LogOnInfo.Uid + StreamType;
            }

            // Codec, bitrate and intervals come from the logon result as in the other setups.
            webVideoCtrl.VoiceFormat = AudioCodecConvert(_equipment.LogOnInfo.AudioCodec);
            webVideoCtrl.VoiceBitRate = _equipment.LogOnInfo.AudioBitrate;
            webVideoCtrl.VoiceSendBitRate = _equipment.LogOnInfo.AudioBitrate;
            webVideoCtrl.AudioTransMethod = 0;
            webVideoCtrl.Mute = mute;
            webVideoCtrl.Volume = volume;
            webVideoCtrl.ErrorConcealment = 1;
            webVideoCtrl.VoiceBuffer = 500;
            webVideoCtrl.VoiceInterval = _equipment.LogOnInfo.InInterval;
            webVideoCtrl.VoiceSendInterval = _equipment.LogOnInfo.OutInterval;
            webVideoCtrl.VoiceSendFormat = 0; // 非同期コールバック起動
            webVideoCtrl.MicrophoneVolume = ActiveXRetryTime;

            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.SetWebVideoManualUnicast() End");
        }

        ///----------------------------------------------------------------------------
        ///<summary>
        /// SetWebVideoDualJPEG
        /// <para>
        /// webVideoコントロールのプロパティにDualJPEGの設定をする
        /// </para>
        /// </summary>
        /// <param name="webVideoCtrl">webVideoコントロール</param>
        /// <param name="mute">0:音声出力あり 1:音声出力なし</param>
        /// <param name="volume">音量</param>
        /// <param name="screenNumber">画面数</param>
        ///----------------------------------------------------------------------------
        private void SetWebVideoDualJPEG(AxWebMedia webVideoCtrl, Int32 mute, Int32 volume, int screenNumber)
        {
            // Dual JPEG: video and audio both go over HTTP, and the JPEG push URL carries a frame
            // rate and a resolution string chosen from the camera's resolution type and, for
            // RESOLUTION_1_3M, from the logon capture mode, screen count and layout.
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.SetWebVideoDualJPEG() Start");

            webVideoCtrl.AccessType = 1; //プロキシ無しで映像取得
            if (_equipment.ProxySetting == true)
            {
                webVideoCtrl.ProxyName = _equipment.ConvertedProxyName;
                webVideoCtrl.ProxyPort = _equipment.ProxyPort;
                webVideoCtrl.AccessType = 2;
            }

            // Format code 0, distinct from the 1 to 3 used by the streamed setups.
            webVideoCtrl.ImageFormat = 0; //画像データ型式(0:JPEG 1:MPEG4)
            webVideoCtrl.RateEstimateMode = 0;
            webVideoCtrl.HttpPort = _equipment.HttpPort;
            webVideoCtrl.RetryCount = -1;
            webVideoCtrl.RetryTime = ActiveXRetryTime;
            // Transport 0 and multicast off regardless of internet mode.
            webVideoCtrl.TransMethod = 0;
            webVideoCtrl.ShowMode = 0; //表示スケール・・・縦横比維持して表示
            webVideoCtrl.MultiCastMode = 0;
            // The receive port still comes from the logon result.
            webVideoCtrl.UDPPort = _equipment.LogOnInfo.UdpPort;
            // The port query key here is "PORT", not PORT_CAMERA.
            webVideoCtrl.MyPortString = "PORT";
            webVideoCtrl.FixUDPPort = 0; //固定ポート受信指定（0:Portを使用しない1:Portを使用する）
            webVideoCtrl.HttpTimeout = ActiveXRetryTime;
            string Resolution;
            int CapabilityCameraLiveRate;
            float rate;

            // Resolution ends up a numeric string on every path that does not throw, because
            // Int32.Parse reads it below; every branch either assigns it or throws.
            switch (_equipment.JpegResolution)
            {
                // Only RESOLUTION_1_3M consults the configured tables, and the capture mode picks
                // the group: Mode3 the 3M names, Mode13 the 1.3M names, Mode2, Mode5 and Mode6
                // their matching groups, and Mode8 the multisensor names.
                case ResolutionType.RESOLUTION_1_3M:
                    if (_equipment.LogOnInfo.ImageCaptureMode == ImageCapture.Mode3)
                    {
                        // Screen count and layout pick one configured name, which
                        // ChangeJpegResolution turns into a number and CheckJpegResolutionRange
                        // then checks against the model.
                        switch (screenNumber)
                        {
                            case 1:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_1);
                                break;

                            case 2:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_2);
                                break;

                            case 4:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_4);
                                break;

                            case 5:
                                // Five screens: 16:9 reads 5s, 4:3 reads 5l and any other layout
                                // also reads 5s.
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_5_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_5_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_5_S);
                                }
                                break;

                            case 6:
                                // Six screens: 4:3 reads 6l; otherwise a quoridor that is not
                                // horizontal reads plain 6 and a horizontal one reads 6s. Layout
                                // is tested first, so a 4:3 layout never reaches the quoridor
                                // test.
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_6_L);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).QuoridorType != AreaQuoridorType.Horizontal)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_6);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_6_S);
                                }
                                break;

                            case 9:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_9);
                                break;

                            case 12:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_12);
                                break;

                            case 16:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_16);
                                break;

                            case 25:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_25);
                                break;

                            case 36:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_36);
                                break;

                            case 49:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_49);
                                break;

                            case 64:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_64);
                                break;

                            case 3:
                                // Three screens: 16:9 reads 3s; 4:3 reads 3v for a vertical
                                // quoridor and 3l otherwise; any other layout reads 3s.
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_3_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_3_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_3_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_3_S);
                                }
                                break;

                            // Seven screens follow the same rule as three, with the 7 names.
                            case 7:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_7_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_7_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_7_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_7_S);
                                }
                                break;

                            // Ten and thirteen screens have no vertical variant: 16:9 and
                            // unmatched layouts read s, 4:3 reads l.
                            case 10:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_10_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_10_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_10_S);
                                }
                                break;

                            case 13:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_13_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_13_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_3M_13_S);
                                }
                                break;

                            default:
                                // Unlike the auto stream tables, this throw is not caught in
                                // StartLive, so an unsupported screen count ends Dual JPEG setup
                                // after the transport properties above have already been written
                                // to the control.
                                throw new ArgumentException("screenNumberError");

                        }

                        // Example: a configured FHD becomes "1920"; if the model's resolution
                        // types include FHD it stays "1920", otherwise it becomes "640".
                        Resolution = CheckJpegResolutionRange(Resolution);
                    }
                    else if (_equipment.LogOnInfo.ImageCaptureMode == ImageCapture.Mode13)
                    {
                        // Mode13 uses the same screen and layout rules with the 1.3M names.
                        switch (screenNumber)
                        {
                            case 1:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_1);
                                break;

                            case 2:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_2);
                                break;

                            case 4:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_4);
                                break;

                            case 5:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_5_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_5_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_5_S);
                                }
                                break;

                            case 6:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_6_L);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).QuoridorType != AreaQuoridorType.Horizontal)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_6);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_6_S);
                                }
                                break;

                            case 9:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_9);
                                break;

                            case 12:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_12);
                                break;

                            case 16:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_16);
                                break;

                            case 25:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_25);
                                break;

                            case 36:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_36);
                                break;

                            case 49:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_49);
                                break;

                            case 64:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_64);
                                break;

                            case 3:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_3_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_3_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_3_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_3_S);
                                }
                                break;

                            case 7:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_7_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_7_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_7_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_7_S);
                                }
                                break;

                            case 10:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_10_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_10_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_10_S);
                                }
                                break;

                            case 13:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_13_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_13_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_13M_13_S);
                                }
                                break;

                            default:
                                throw new ArgumentException("screenNumberError");

                        }
                        Resolution = CheckJpegResolutionRange(Resolution);
                    }
                    else if (_equipment.LogOnInfo.ImageCaptureMode == ImageCapture.Mode2)
                    {
                        // Mode2, same rules, 2M names.
                        switch (screenNumber)
                        {
                            case 1:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_1);
                                break;

                            case 2:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_2);
                                break;

                            case 4:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_4);
                                break;

                            case 5:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_5_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_5_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_5_S);
                                }
                                break;

                            case 6:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_6_L);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).QuoridorType != AreaQuoridorType.Horizontal)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_6);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_6_S);
                                }
                                break;

                            case 9:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_9);
                                break;

                            case 12:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_12);
                                break;

                            case 16:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_16);
                                break;

                            case 25:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_25);
                                break;

                            case 36:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_36);
                                break;

                            case 49:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_49);
                                break;

                            case 64:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_64);
                                break;

                            case 3:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_3_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_3_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_3_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_3_S);
                                }
                                break;

                            case 7:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_7_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_7_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_7_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_7_S);
                                }
                                break;

                            case 10:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_10_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_10_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_10_S);
                                }
                                break;

                            case 13:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_13_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_13_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_2M_13_S);
                                }
                                break;

                            default:
                                throw new ArgumentException("screenNumberError");

                        }
                        Resolution = CheckJpegResolutionRange(Resolution);
                    }
                    else if (_equipment.LogOnInfo.ImageCaptureMode == ImageCapture.Mode5)
                    {
                        // Mode5, same rules, 5M names.
                        switch (screenNumber)
                        {
                            case 1:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_1);
                                break;

                            case 2:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_2);
                                break;

                            case 4:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_4);
                                break;

                            case 5:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_5_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_5_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_5_S);
                                }
                                break;

                            case 6:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_6_L);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).QuoridorType != AreaQuoridorType.Horizontal)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_6);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_6_S);
                                }
                                break;

                            case 9:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_9);
                                break;

                            case 12:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_12);
                                break;

                            case 16:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_16);
                                break;

                            case 25:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_25);
                                break;

                            case 36:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_36);
                                break;

                            case 49:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_49);
                                break;

                            case 64:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_64);
                                break;

                            case 3:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_3_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_3_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_3_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_3_S);
                                }
                                break;

                            case 7:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_7_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_7_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_7_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_7_S);
                                }
                                break;

                            case 10:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_10_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_10_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_10_S);
                                }
                                break;

                            case 13:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_13_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_13_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_5M_13_S);
                                }
                                break;

                            default:
                                throw new ArgumentException("screenNumberError");

                        }
                        Resolution = CheckJpegResolutionRange(Resolution);
                    }
                    else if (_equipment.LogOnInfo.ImageCaptureMode == ImageCapture.Mode6)
                    {
                        // Mode6, same rules, 6M names.
                        switch (screenNumber)
                        {
                            case 1:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_1);
                                break;

                            case 2:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_2);
                                break;

                            case 4:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_4);
                                break;

                            case 5:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_5_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_5_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_5_S);
                                }
                                break;

                            case 6:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_6_L);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).QuoridorType != AreaQuoridorType.Horizontal)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_6);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_6_S);
                                }
                                break;

                            case 9:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_9);
                                break;

                            case 12:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_12);
                                break;

                            case 16:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_16);
                                break;

                            case 25:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_25);
                                break;

                            case 36:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_36);
                                break;

                            case 49:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_49);
                                break;

                            case 64:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_64);
                                break;

                            case 3:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_3_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_3_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_3_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_3_S);
                                }
                                break;

                            case 7:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_7_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_7_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_7_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_7_S);
                                }
                                break;

                            case 10:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_10_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_10_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_10_S);
                                }
                                break;

                            case 13:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_13_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_13_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_6M_13_S);
                                }
                                break;

                            default:
                                throw new ArgumentException("screenNumberError");

                        }
                        Resolution = CheckJpegResolutionRange(Resolution);
                    }
                    else if (_equipment.LogOnInfo.ImageCaptureMode == ImageCapture.Mode8)
                    {
                        // Mode8, same rules, multisensor names.
                        switch (screenNumber)
                        {
                            case 1:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_1);
                                break;

                            case 2:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_2);
                                break;

                            case 4:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_4);
                                break;

                            case 5:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_5_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_5_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_5_S);
                                }
                                break;

                            case 6:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_6_L);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).QuoridorType != AreaQuoridorType.Horizontal)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_6);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_6_S);
                                }
                                break;

                            case 9:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_9);
                                break;

                            case 12:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_12);
                                break;

                            case 16:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_16);
                                break;

                            case 25:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_25);
                                break;

                            case 36:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_36);
                                break;

                            case 49:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_49);
                                break;

                            case 64:
                                Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_64);
                                break;

                            case 3:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_3_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_3_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_3_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_3_S);
                                }
                                break;

                            case 7:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_7_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    if (((IVideoActiveX)webVideoCtrl).QuoridorType == AreaQuoridorType.Vertical)
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_7_V);
                                    }
                                    else
                                    {
                                        Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_7_L);
                                    }
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_7_S);
                                }
                                break;

                            case 10:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_10_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_10_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_10_S);
                                }
                                break;

                            case 13:
                                if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size16_9)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_13_S);
                                }
                                else if (((IVideoActiveX)webVideoCtrl).LayoutType == AreaLayoutType.Size4_3)
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_13_L);
                                }
                                else
                                {
                                    Resolution = ChangeJpegResolution(JPEG_RESOLUTION_8M_13_S);
                                }
                                break;

                            default:
                                throw new ArgumentException("screenNumberError");

                        }
                        Resolution = CheckJpegResolutionRange(Resolution);
                    }
                    else
                    {
                        // Any other capture mode skips configuration and the model check: 9, 16,
                        // 25, 36, 49 and 64 screens get "320" and every other count "640", so here
                        // an unlisted screen count does not throw.
                        switch (screenNumber)
                        {
                            case 9:
                            case 16:
                            case 25:
                            case 36:
                            case 49:
                            case 64:
                                Resolution = "320";
                                break;

                            default:
                                Resolution = "640";
                                break;
                        }
                    }
                    break;

                // The other resolution types map straight to fixed numeric strings without
                // consulting the model's supported list; they are the same strings
                // CheckJpegResolutionRange produces.
                case ResolutionType.QXGA:
                    Resolution = "2048";
                    break;

                case ResolutionType.SXVGAGOP8:
                case ResolutionType.SXVGAGOP10:
                case ResolutionType.SXVGAGOP12:
                    Resolution = "1280";
                    break;

                case ResolutionType.SVGA:
                    Resolution = "800";
                    break;

                case ResolutionType.VGA:
                case ResolutionType.VGAGOP10:
                case ResolutionType.VGAGOP12:
                case ResolutionType.VGAGOP13:
                    Resolution = "640";
                    break;

                case ResolutionType.QVGA:
                case ResolutionType.QVGAGOP7:
                case ResolutionType.QVGAGOP8:
                    Resolution = "320";
                    break;

                case ResolutionType.FHD:
                    Resolution = "1920";
                    break;

                // The three 16:9 S variants share one value, as do the M and XGA_8M triples below.
                case ResolutionType.RESOLUTION_8M_16_9S_QUARTER:
                case ResolutionType.RESOLUTION_8M_16_9S_HALF:
                case ResolutionType.RESOLUTION_8M_16_9S_FALL:
                    Resolution = "160";
                    break;

                case ResolutionType.RESOLUTION_8M_4_3S_QUARTER:
                    Resolution = "400";
                    break;

                case ResolutionType.QXGA8M:
                    Resolution = "1600";
                    break;

                case ResolutionType.RESOLUTION_8M_16_9M_QUARTER:
                case ResolutionType.RESOLUTION_8M_16_9M_HALF:
                case ResolutionType.RESOLUTION_8M_16_9M_FALL:
                    Resolution = "2560";
                    break;

                case ResolutionType.RESOLUTION_8M_4_3XLA_QUARTER:
                    Resolution = "2592";
                    break;

                case ResolutionType.XGA_8M_QUARTER:
                case ResolutionType.XGA_8M_HALF:
                case ResolutionType.XGA_8M_FALL:
                    Resolution = "3072";
                    break;

                case ResolutionType.RESOLUTION_6M_16_9UHD:
                    Resolution = "3840";
                    break;

                case ResolutionType.RESOLUTION_6M_16_9P_QUARTER:
                    Resolution = "4000";
                    break;

                case ResolutionType.RESOLUTION_8M_4_3DOU_QUARTER:
                    Resolution = "2688";
                    break;

                case ResolutionType.RESOLUTION_8M_4_3F_QUARTER:
                    Resolution = "3328";
                    break;

                // An unlisted resolution type falls back to "640".
                default:
                    Resolution = "640";
                    break;
            }

            //カメラ最大レート取得
            CapabilityCameraLiveRate = FrameRateCalculation.GetCameraLiveRate(screenNumber, _equipment.AllFrameRate, Int32.Parse(Resolution), _equipment.JpegFrameRate);

            //描画間引き無効
            webVideoCtrl.MaxViewRate = 0;
            // The calculated live rate is divided by 100 in float arithmetic, so for example 150
            // becomes 1.5 and 1500 becomes 15.
            rate = (float)CapabilityCameraLiveRate / 100;

            // Logs rate and resolution before the URL is built, so a mismatch can be traced.
            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent CapabilityCameraLiveRate=" + CapabilityCameraLiveRate.ToString() + "Resolution=" + Resolution);
            // The rate is formatted with the fixed ja-JP culture, whose decimal separator is a
            // period, so the URL reads framerate=1.5 whatever the host culture. Example: Uid 123,
            // rate 1.5 and resolution 640 give
            // .../cgi-bin/jpeg?connect=start&UID=123&framerate=1.5&resolution=640.
            webVideoCtrl.JPEGPushUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/jpeg?connect=start&UID=" + _equipment.LogOnInfo.Uid + "&framerate=" + rate.ToString(new CultureInfo("ja-JP")) + "&resolution=" + Resolution;
            // The stop URL needs only the UID.
            webVideoCtrl.JPEGPushStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/jpeg?connect=stop&UID=" + _equipment.LogOnInfo.Uid;
            // Keep-alive for Dual JPEG uses mode=jpeg over HTTP.
            webVideoCtrl.HealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=jpeg&protocol=http&UID=" + _equipment.LogOnInfo.Uid;
            webVideoCtrl.HealthCheckTime = 30;
            webVideoCtrl.VoiceFormat = AudioCodecConvert(_equipment.LogOnInfo.AudioCodec);
            webVideoCtrl.VoiceBitRate = _equipment.LogOnInfo.AudioBitrate;
            webVideoCtrl.VoiceSendBitRate = _equipment.LogOnInfo.AudioBitrate;
            webVideoCtrl.AudioTransMethod = 1;   // HTTP
            webVideoCtrl.AudioTransSendMethod = 1;   // HTTP
            webVideoCtrl.Mute = mute;
            webVideoCtrl.Volume = volume;
            webVideoCtrl.VoiceBuffer = 500;
            webVideoCtrl.VoiceInterval = _equipment.LogOnInfo.InInterval;
            webVideoCtrl.VoiceSendInterval = _equipment.LogOnInfo.OutInterval;
            webVideoCtrl.VoiceSendFormat = 0; // 非同期コールバック起動
            webVideoCtrl.MicrophoneVolume = ActiveXRetryTime;
            // Audio in Dual JPEG uses HTTP push URLs, mode=in for receiving and mode=out for
            // sending; none carry a stream fragment.
            webVideoCtrl.HTTPPushUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=http&mode=in&UID=" + _equipment.LogOnInfo.Uid;
            webVideoCtrl.HTTPPushStopUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=http&mode=in&UID=" + _equipment.LogOnInfo.Uid;
            webVideoCtrl.HTTPStartSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=start&protocol=http&mode=out&UID=" + _equipment.LogOnInfo.Uid;
            webVideoCtrl.HTTPStopSendUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio?connect=stop&protocol=http&mode=out&UID=" + _equipment.LogOnInfo.Uid;
            webVideoCtrl.AudioHealthCheckUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/keep_alive?mode=audio&protocol=http&UID=" + _equipment.LogOnInfo.Uid;
            // The speaker URL is the same audio_out path used by the streamed setups in internet
            // mode.
            webVideoCtrl.HTTPSpkrUrl = _equipment.SSLString + "://" + _equipment.ConvertedHostName + "/cgi-bin/audio_out";

            APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.SetWebVideoDualJPEG() End");
        }

        ///----------------------------------------------------------------------------
        ///<summary>
        /// ChangeJpegResolution
        /// <para>
        /// JPEG解像度を変換する
        /// </para>
        /// </summary>
        /// <param name="resolution">解像度</param>
        /// <returns>JPEG解像度</returns>
        ///----------------------------------------------------------------------------
        private string ChangeJpegResolution(String resolution)
        {
            string Resolution;

            // QVGA, VGA, SVGA, SXVGA, QXGA and FHD become 320, 640, 800, 1280, 2048 and 1920; the
            // numeric names 1600, 2560, 2592, 2688, 3328, 3840 and 4000 pass through unchanged.
            // Anything else, including null or a name in different case, reaches the default,
            // since switch matching on strings is exact.
            switch (resolution)
            {
                case "QVGA":
                    Resolution = "320";
                    break;

                case "VGA":
                    Resolution = "640";
                    break;

                case "SVGA":
                    Resolution = "800";
                    break;

                case "SXVGA":
                    Resolution = "1280";
                    break;

                case "QXGA":
                    Resolution = "2048";
                    break;

                case "FHD":
                    Resolution = "1920";
                    break;

                case "1600":
                    Resolution = "1600";
                    break;

                case "2560":
                    Resolution = "2560";
                    break;

                case "2592":
                    Resolution = "2592";
                    break;

                case "2688":
                    Resolution = "2688";
                    break;

                case "3328":
                    Resolution = "3328";
                    break;

                case "3840":
                    Resolution = "3840";
                    break;

                case "4000":
                    Resolution = "4000";
                    break;

                default:
                    // The exception propagates through SetWebVideoDualJPEG and StartLive
                    // unchanged.
                    throw new ArgumentNullException("JpegResolutionError");
            }

            return Resolution;
        }

        /// <summary>
        /// Returns the given resolution only if one of the model's resolution types, looked up by
        /// catalog name and version, maps to exactly the same string; otherwise "640". Example:
        /// "2048" on a model listing QXGA stays "2048"; on a model without it, "640" is returned
        /// even if VGA is not listed either.
        /// </summary>
        private string CheckJpegResolutionRange(String resolution)
        {
            //機種サポートの解像度か確認する
            string retResolution = "640";

            // The type-to-string table inside the loop matches the one in SetWebVideoDualJPEG.
            foreach (ResolutionType rtType in CapabilityInfoCommon.GetResolutionTypes(_equipment.DispCatalogName, _equipment.Version))
            {
                string rtStr;
                switch (rtType)
                {
                    case ResolutionType.QXGA:
                        rtStr = "2048";
                        break;

                    case ResolutionType.SXVGAGOP8:
                    case ResolutionType.SXVGAGOP10:
                    case ResolutionType.SXVGAGOP12:
                        rtStr = "1280";
                        break;

                    case ResolutionType.SVGA:
                        rtStr = "800";
                        break;

                    case ResolutionType.VGA:
                    case ResolutionType.VGAGOP10:
                    case ResolutionType.VGAGOP12:
                    case ResolutionType.VGAGOP13:
                        rtStr = "640";
                        break;

                    case ResolutionType.QVGA:
                    case ResolutionType.QVGAGOP7:
                    case ResolutionType.QVGAGOP8:
                        rtStr = "320";
                        break;

                    case ResolutionType.FHD:
                        rtStr = "1920";
                        break;

                    case ResolutionType.RESOLUTION_8M_16_9S_QUARTER:
                    case ResolutionType.RESOLUTION_8M_16_9S_HALF:
                    case ResolutionType.RESOLUTION_8M_16_9S_FALL:
                        rtStr = "160";
                        break;

                    case ResolutionType.RESOLUTION_8M_4_3S_QUARTER:
                        rtStr = "400";
                        break;

                    case ResolutionType.QXGA8M:
                        rtStr = "1600";
                        break;

                    case ResolutionType.RESOLUTION_8M_16_9M_QUARTER:
                    case ResolutionType.RESOLUTION_8M_16_9M_HALF:
                    case ResolutionType.RESOLUTION_8M_16_9M_FALL:
                        rtStr = "2560";
                        break;

                    case ResolutionType.RESOLUTION_8M_4_3XLA_QUARTER:
                        rtStr = "2592";
                        break;

                    case ResolutionType.XGA_8M_QUARTER:
                    case ResolutionType.XGA_8M_HALF:
                    case ResolutionType.XGA_8M_FALL:
                        rtStr = "3072";
                        break;

                    case ResolutionType.RESOLUTION_6M_16_9UHD:
                        rtStr = "3840";
                        break;

                    case ResolutionType.RESOLUTION_6M_16_9P_QUARTER:
                        rtStr = "4000";
                        break;

                    case ResolutionType.RESOLUTION_8M_4_3DOU_QUARTER:
                        rtStr = "2688";
                        break;

                    case ResolutionType.RESOLUTION_8M_4_3F_QUARTER:
                        rtStr = "3328";
                        break;

                    // Types not in the table map to an empty string and are skipped by the check
                    // below.
                    default:
                        rtStr = string.Empty;
                        break;
                }

                // Ordinal string equality; the first match ends the loop.
                if (string.IsNullOrEmpty(rtStr) == false && resolution == rtStr)
                {
                    retResolution = resolution;
                    break;
                }
            }
            // An empty type list also yields "640".
            return retResolution;
        }
        ///----------------------------------------------------------------------------
        ///<summary>
        /// AudioCodecConvert
        /// <para>
        /// 音声フォーマットをActiveXの音声フォーマットに変換する
        /// </para>
        /// </summary>
        /// <param name="convert">音声フォーマット</param>
        /// <returns>ActiveX用音声フォーマット</returns>
        ///----------------------------------------------------------------------------
        private static int AudioCodecConvert(AudioCodecType convert)
        {
            // Codes: None 0, G711 1, AAC 6; any other codec keeps the initial 0, the same value as
            // None, instead of throwing.
            int voiceFormat = 0;

            switch (convert)
            {
                case AudioCodecType.None:
                    voiceFormat = 0;
                    break;

                case AudioCodecType.G711:
                    voiceFormat = 1;
                    break;

                case AudioCodecType.AAC:
                    voiceFormat = 6;
                    break;
            }

            // Logged on every call, which happens once per delivery setup.
            APLog.Print("CameraH265", APLog.LogLevel.INF, "AudioCodecConvert AudioCodecType = " + convert.ToString() + "voiceFormat = " + voiceFormat.ToString());
            return voiceFormat;
        }

        /// <summary>
        /// Returns 0 without using the handle.
        /// </summary>
        public int setASR500CurrentMonitor(IntPtr WindowHandle)
        {
            return 0; //SMV500では実装しない 
        }

        /// <summary>
        /// Returns null, so callers must handle having no multi-live control.
        /// </summary>
        public IVideoActiveX getASR500MultiLiveUC()
        {
            return null; //SMV500では実装しない 
        }
        #endregion

        /// <summary>
        /// Records this camera's logon UID in a shared-memory slot for each control while holding
        /// the caller's mutex; the process number comes from areaNo and the slot offset from each
        /// control's Tag.
        /// </summary>
        private void CameraLogOnWithInfoShare(SharedMemoryName shareMemName, int areaNo, Mutex memMutex, IVideoActiveX[] activeXList)
        {
            try
            {
                //ミューテックス待ち
                WaitMutex(memMutex);

                // areaNo selects one of four process numbers; for example areaNo 5 gives process
                // 1.
                int procNo = infoShareLocalProcCheck(areaNo);

                foreach (IVideoActiveX activeX in activeXList)
                {
                    // Example: process 1 with Tag 2 gives slot 6.
                    int iAreaNo = areaNoToShareMemAreaNo(procNo, (Int32)activeX.Tag);
                    // Uid is parsed as an int, so a non-numeric Uid throws FormatException, which
                    // the catch below logs and hands to ExceptionManager.
                    SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, _equipment.EquipmentId, iAreaNo, Int32.Parse(_equipment.LogOnInfo.Uid));
                }
            }
            catch (Exception ex)
            {
                APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.CameraLogOnWithInfoShare() ★Exception ex=" + ex.ToString());
                // The finally block runs whether or not ThrowException rethrows, so the mutex
                // release is attempted in both cases.
                ExceptionManager.Instance.ThrowException(ex);
            }
            finally
            {
                //ミューテックス解放
                ReleaseMutex(memMutex);
            }
        }

        /// <summary>
        /// Marks this camera's slot with UID -1 under the mutex, then runs EquipmentIDSearch on the
        /// same shared memory; errors are logged and passed to ExceptionManager as in the logon
        /// counterpart.
        /// </summary>
        private void CameraLogOffWithInfoShare(NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int areaNo, Mutex memMutex)
        {
            //uidを-1にする
            long uidValue = -1;

            try
            {
                //ミューテックス待ち
                WaitMutex(memMutex);

                SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, _equipment.EquipmentId, areaNo, uidValue);
                SharedMemoryComponent.EquipmentIDSearch(shareMemName, _equipment.EquipmentId);
            }
            catch (Exception ex)
            {
                APLog.Print("CameraH265", APLog.LogLevel.INF, "LiveComponent.CameraLogOffWithInfoShare() ★Exception ex=" + ex.ToString());
                ExceptionManager.Instance.ThrowException(ex);
            }
            finally
            {
                //ミューテックス解放
                ReleaseMutex(memMutex);
            }
        }

        /// <summary>
        /// Waits the mutex.
        /// </summary>
        /// <param name="mutex">The mutex.</param>
        /// <returns></returns>
        private static bool WaitMutex(Mutex mutex)
        {
            // Blocks without a timeout until the mutex is acquired; a null mutex returns false at
            // once, and an abandoned mutex is logged and also returns false. The callers here do
            // not check the result and call ReleaseMutex afterwards in every case.
            try
            {
                if (mutex != null)
                {
                    return mutex.WaitOne();
                }
            }
            catch (AbandonedMutexException abEx)
            {
                APLog.Print("Program.WaitMutex", APLog.LogLevel.INF, abEx.ToString());
            }
            return false;
        }

        /// <summary>
        /// Releases the mutex.
        /// </summary>
        /// <param name="mutex">The mutex.</param>
        private static void ReleaseMutex(Mutex mutex)
        {
            // A null mutex is ignored; only AbandonedMutexException is caught and logged here.
            try
            {
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                }
            }
            catch (AbandonedMutexException abEx)
            {
                APLog.Print("Program.ReleaseMutex", APLog.LogLevel.INF, abEx.ToString());
            }
        }


        /// <summary>
        /// Maps an area number to a process number from 0 to 3: below 32 gives 0 or 1, 32 and above
        /// gives 2 or 3, and within each half the remainder modulo 8 decides, 0 to 3 picking the
        /// lower number and 4 to 7 the higher. Examples: 5 gives 1, 10 gives 0, 34 gives 2, 45
        /// gives 3.
        /// </summary>
        private int infoShareLocalProcCheck(int areaNo)
        {
            int procNo = 0;

            if (areaNo < 32)
            {

                if (areaNo % 8 < 4)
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
                if (areaNo % 8 < 4)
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
        /// Offsets a per-process area number into the shared-memory slot index: process 0 adds 0,
        /// process 1 adds 4, process 2 adds 32, process 3 adds 36, and any other process number
        /// yields 0. Example: process 3 with area 1 gives slot 37.
        /// </summary>
        public int areaNoToShareMemAreaNo(int procNo, int areaNo)
        {
            int areaNoTmp = 0;

            switch (procNo)
            {
                case 0:
                    areaNoTmp = areaNo;
                    break;
                case 1:
                    areaNoTmp = (areaNo + 4);
                    break;
                case 2:
                    areaNoTmp = (areaNo + 32);
                    break;
                case 3:
                    areaNoTmp = (areaNo + 36);
                    break;
            }
            return areaNoTmp;
        }

        /// <summary>
        /// 暗号化
        /// 暗号キーの設定
        /// </summary>
        /// <param name="activeX">ActiveXObjectList配列</param>
        /// <param name="cameraId">コントロールID</param>
        /// <param name="cipherKey">暗号キー</param>
        public void setCipherKey(IVideoActiveX[] activeX, int cameraId, string cipherKey)
        {
            // Sets and then cancels the AES password on each control whose CameraId matches, after
            // checking that the control belongs to this equipment.
            try
            {
                // Both this null check and the equipment-ID check throw inside the try, so the
                // catch below only logs the message and the caller sees no exception.
                if (activeX == null)
                {
                    throw new ArgumentNullException("activeX");
                }

                for (int i = 0; i < activeX.Length; i++)
                {
                    // The check runs element by element, so controls before a mismatching one may
                    // already have been updated when the mismatch stops the loop.
                    if (_equipment.EquipmentId != activeX[i].EquipmentId)
                    {
                        throw new ArgumentException("機器IDと一致しないActiveXが渡されました。");
                    }

                    if (activeX[i].CameraId == cameraId)
                    {
                        APLog.PrintEx("LiveComponent", APLog.LogLevel.INF, "IDが一致した。");
                        // Each matching control's host must be an AxWebMedia; a failed cast is
                        // also caught and logged below.
                        AxWebMedia webViewCtrl = (AxWebMedia)activeX[i].AxHost;

                        // SetAESPassword is immediately followed by CancelAESPassword on the same
                        // control, in that order.
                        webViewCtrl.SetAESPassword(cipherKey);
                        webViewCtrl.CancelAESPassword();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, without the stack trace.
                APLog.PrintEx("LiveComponent", APLog.LogLevel.INF, ex.Message);
            }
        }
    }
}
