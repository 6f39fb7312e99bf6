// Stand-in for the COM interop assembly WEBMEDIALib: the WebMedia video control class.
// The real control decodes and draws video; this one only records what it was told
// (its property values and every call with its arguments, e.g. StartLive2 after CameraName/Url).
// Its FrameDate is the shown frame's: the current local time in live, the StartPlay time in playback.
namespace WEBMEDIALib
{
    using System.Collections.Generic;
    using System.Linq;

    public class WebMediaClass : _DWebMedia
    {
        /// <summary>
        /// Calls received, in order, as "Name(arg1,arg2,...)".
        /// </summary>
        public List<string> Calls { get; } = new List<string>();

        /// <summary>
        /// The frame shown: a plain image of the decode size it plays (none before a size is set).
        /// </summary>
        private System.Drawing.Image Frame()
        {
            // Each call builds a new blank bitmap at the decode size. Callers therefore get an
            // image of the right width and height but with no picture in it, where the control
            // hands over decoded video. While MPEG4DecWidth or MPEG4DecHeight is zero or less, no
            // image is returned at all.
            return MPEG4DecWidth > 0 && MPEG4DecHeight > 0 ? new System.Drawing.Bitmap(MPEG4DecWidth, MPEG4DecHeight) : null;
        }

        private void Record(string name, params object[] args)
        {
            lock (Calls)
            {
                Calls.Add(name + "(" + string.Join(",", args.Select(a => a == null ? "" : a.ToString())) + ")");
            }
        }

        public int AVSyncMode { get; set; }

        public int AccessType { get; set; }

        public int AiFrameValid { get; set; }

        public int AiTraceLineColor { get; set; }

        public int AiTraceLineSize { get; set; }

        public int AiTraceLineValid { get; set; }

        public int AliveEventDrawThreadInterval { get; set; }

        public int AlterEnable { get; set; }

        public int AudioHttpPort { get; set; }

        public string AudioMultiCastAddr { get; set; }

        public int AudioMultiCastMode { get; set; }

        public int AudioMultiCastTTL { get; set; }

        public int AudioRcvAccessType { get; set; }

        public string AudioRcvProxyName { get; set; }

        public int AudioRcvProxyPort { get; set; }

        public int AudioTransMethod { get; set; }

        public int AvmdFrameDecorationMode { get; set; }

        public int BFDecodeFinalOutputSignalNo { get; set; }

        public double BFDecodeFocusGain { get; set; }

        public int BFDecodeLCFCutoffFrequency { get; set; }

        public int BFDecodeOutputGain { get; set; }

        public int BFDecodePNRCutoffFrequency { get; set; }

        public int BFDecodePNRMode { get; set; }

        public int BFDecodeSNRReductionMODE { get; set; }

        public int BFDecodeVCLFrequency { get; set; }

        public int BFDecodeVCLMode { get; set; }

        public int BFDecodeVoiceChangeMode { get; set; }

        public int BackColor { get; set; }

        public int CameraChannel { get; set; }

        public string CameraName { get; set; }

        public int CatchFocus { get; set; }

        public int ClientCertContext { get; set; }

        public int Compression { get; set; }

        public int CongestionFrameValid { get; set; }

        public int DataSize { get; set; }

        public int DecodeBufferMode { get; set; }

        public int DoClientAuth { get; set; }

        public uint DragDropEffect { get; set; }

        public int DrawManage { get; set; }

        public int EleZoom { get; set; }

        public int EleZoomCropMoveMode { get; set; }

        public int EleZoomSmoothMoveCount { get; set; }

        public int EleZoomSmoothMoveTime { get; set; }

        public int EncryptType { get; set; }

        public int ExtendPullInterval { get; set; }

        public double FastPlay { get; set; }

        public string FileName { get; set; }

        public double FishEyeDoublePanoramaCropPosUpDown { get; set; }

        public int FishEyeInstallationStyle2 { get; set; }

        public double FishEyePanoramaCropPosUpDown { get; set; }

        public double FishEyePanoramaStartAngle { get; set; }

        public int FishEyeSmoothMoveCount { get; set; }

        public int FishEyeSmoothMoveTime { get; set; }

        public int FisyEyeCropMoveMode { get; set; }

        public int FixUDPPort { get; set; }

        private string _frameDate;

        private bool _live;

        public string FrameDate
        {
            get { return _live ? System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) : _frameDate; }
            set { _frameDate = value; }
        }

        public int FrameMsec { get; set; }

        public int FrameNumber { get; set; }

        public int FrameRate { get; set; }

        public int FrameTimeZone { get; set; }

        public string GetLiveFrameRateCgi { get; set; }

        public int H264ColorRangeMode { get; set; }

        public int H264DecodeThinningMode { get; set; }

        public int H264DelayRecoveryMode { get; set; }

        public int HEVCDecoderType { get; set; }

        public int HEVCPreviewMode { get; set; }

        public int HealthCheckTime { get; set; }

        public string HealthCheckUrl { get; set; }

        public int HttpPort { get; set; }

        public int HttpTimeout { get; set; }

        public int IgnoreSSLError { get; set; }

        public int ImageExist { get; set; }

        public int ImageFormat { get; set; }

        public string JPEGPullUrl { get; set; }

        public string JPEGPushStopUrl { get; set; }

        public string JPEGPushUrl { get; set; }

        public int LiveOffRetryTime { get; set; }

        public int MORInitialLearnMode { get; set; }

        public int MORTargetThinnigRate { get; set; }

        public int MPEG4DecMode { get; set; }

        public string MPEG4PullUrl { get; set; }

        public int MPEG4RetryTime { get; set; }

        public string MPEG4StopUrl { get; set; }

        public string MPEG4Url { get; set; }

        public int MPEG4ViewMode { get; set; }

        public int MaskAreaEnable { get; set; }

        public int MaxBitRate { get; set; }

        public int MaxViewRate { get; set; }

        public int MenuEnable { get; set; }

        public string MultiCastAddr { get; set; }

        public int MultiCastMode { get; set; }

        public string MyPortString { get; set; }

        public int NalPacket_Buffsize { get; set; }

        public string NextFrameDate { get; set; }

        public int NextFrameTimeMode { get; set; }

        public int NextFrameTimeZone { get; set; }

        public string NextListFrameDate { get; set; }

        public int PCMORInputFramerate { get; set; }

        public int PCMORLearnStat { get; set; }

        public int PCMORLinestep { get; set; }

        public int PTEnable { get; set; }

        public int PlayFileStatus { get; set; }

        public string ProxyName { get; set; }

        public int ProxyPort { get; set; }

        public string RTSPPathNameAudio { get; set; }

        public int RTSPScheme { get; set; }

        public int H264DecoderType { get; set; }

        public int RTSPSchemeAudio { get; set; }

        public int RateEstimateMode { get; set; }

        public int RawImageHeight { get; set; }

        public int RawImageWidth { get; set; }

        public int RecordGap { get; set; }

        public int RecordGapTime { get; set; }

        public string RecordNo { get; set; }

        public int RetryCount { get; set; }

        public int RetryTime { get; set; }

        public int SDRecorderMode { get; set; }

        public int SendHealthCheckTime { get; set; }

        public string SendHealthCheckUrl { get; set; }

        public int SendHttpPort { get; set; }

        public int SendRetryCount { get; set; }

        public int SendRetryTime { get; set; }

        public int ShowMode { get; set; }

        public int ShowStreamStatus { get; set; }

        public int SleepChkTime { get; set; }

        public int SmoothFastPlaySkip { get; set; }

        public int Status1 { get; set; }

        public int Status2 { get; set; }

        public int StreamStatusColor { get; set; }

        public string ThinningOutCgi { get; set; }

        public int TimeMode { get; set; }

        public int TouchPanelMode { get; set; }

        public int TransMethod { get; set; }

        public int UDPPort { get; set; }

        public int UseRecordGapEvent { get; set; }

        public int VMDAreaInfo { get; set; }

        public int VMDAreaInfoFontSize { get; set; }

        public int VMDAreaRate { get; set; }

        public int VMDCropHeight { get; set; }

        public int VMDCropWidth { get; set; }

        public int VMDGridWidth { get; set; }

        public int VMDGripHeight { get; set; }

        public int VMDIconTransmittance { get; set; }

        public int VMDSelectAreaNo { get; set; }

        public int ViewFullMode { get; set; }

        public int ViewHeight { get; set; }

        public int ViewWidth { get; set; }

        public string VirtualFileEnd { get; set; }

        public string VirtualFileTop { get; set; }

        public string VirtualFrameDate { get; set; }

        public int VmdEnable { get; set; }

        public int VoiceBitRate { get; set; }

        public int VoiceFormat { get; set; }

        public int hWnd { get; set; }

        public void ABRepeat(string timeA, string timeB, int mode)
        {
            Record("ABRepeat", timeA, timeB, mode);
        }

        public int CancelAESPassword()
        {
            Record("CancelAESPassword");
            return 0;
        }

        public int ClearBuffer()
        {
            Record("ClearBuffer");
            return 0;
        }

        public int ClearImage()
        {
            Record("ClearImage");
            return 0;
        }

        public int CloseFile()
        {
            Record("CloseFile");
            return 0;
        }

        public int CroppingView(int id, int srcX, int srcY, int srcWidth, int srcHeight, int dstX, int dstY, int dstWidth, int dstHeight, int showMode, int mode1, int mode2)
        {
            Record("CroppingView", id, srcX, srcY, srcWidth, srcHeight, dstX, dstY, dstWidth, dstHeight, showMode, mode1, mode2);
            return 0;
        }

        public int DeleteAudioExtractionAngle(int lNo)
        {
            Record("DeleteAudioExtractionAngle", lNo);
            return 0;
        }

        public int DeleteAvmdSensingFigure(int lFigureNum)
        {
            Record("DeleteAvmdSensingFigure", lFigureNum);
            return 0;
        }

        public int DeleteDepthAllFrame()
        {
            Record("DeleteDepthAllFrame");
            return 0;
        }

        public int DeleteImageEnhancementExclusionArea(int regionID)
        {
            Record("DeleteImageEnhancementExclusionArea", regionID);
            return 0;
        }

        public int DeleteMaskArea()
        {
            Record("DeleteMaskArea");
            return 0;
        }

        public int DeleteRTSPHeader(int lNo)
        {
            Record("DeleteRTSPHeader", lNo);
            return 0;
        }

        public int DeleteTitle(int id)
        {
            Record("DeleteTitle", id);
            return 0;
        }

        public int DeleteVMDArea(int lAreaNo)
        {
            Record("DeleteVMDArea", lAreaNo);
            return 0;
        }

        public int DotByDotView(int lSwitch)
        {
            Record("DotByDotView", lSwitch);
            return 0;
        }

        public int DrawCroppingRect(int id, int x, int y, int w, int h, int color, int lineWeight, int dotEdgeColor, int dotFillColor, int dotWeight, int mode)
        {
            Record("DrawCroppingRect", id, x, y, w, h, color, lineWeight, dotEdgeColor, dotFillColor, dotWeight, mode);
            return 0;
        }

        public int GetAiAlarmDirection(int aiID)
        {
            Record("GetAiAlarmDirection", aiID);
            return 0;
        }

        public int GetAiAlarmObject(int aiID)
        {
            Record("GetAiAlarmObject", aiID);
            return 0;
        }

        public string GetAiAlarmObjectName(int aiAlmObjType)
        {
            Record("GetAiAlarmObjectName", aiAlmObjType);
            return default(string);
        }

        public int GetAiFrameAreaFrontSize(int aiSizeType)
        {
            Record("GetAiFrameAreaFrontSize", aiSizeType);
            return 0;
        }

        public int GetAiFrameColor(int aiAlmType)
        {
            Record("GetAiFrameColor", aiAlmType);
            return 0;
        }

        public int GetAiFrameConfig(int aiAlmType)
        {
            Record("GetAiFrameConfig", aiAlmType);
            return 0;
        }

        public int GetAiFrameEdgeSize(int aiAlmType)
        {
            Record("GetAiFrameEdgeSize", aiAlmType);
            return 0;
        }

        public int GetAlarm(int lAlarmID, int lfileID)
        {
            Record("GetAlarm", lAlarmID, lfileID);
            return 0;
        }

        public int GetAudioExtractionAngle(int lNo, int info)
        {
            Record("GetAudioExtractionAngle", lNo, info);
            return 0;
        }

        public int GetAudioIOState(out int lUID, out int lAudioMode, out int lVoiceSendState)
        {
            lUID = default(int);
            lAudioMode = default(int);
            lVoiceSendState = default(int);
            Record("GetAudioIOState", lUID, lAudioMode, lVoiceSendState);
            return 0;
        }

        public int GetAudioStereoMode()
        {
            Record("GetAudioStereoMode");
            return 0;
        }

        public int GetAvmdFrameAreaFrontSize(int lDirect)
        {
            Record("GetAvmdFrameAreaFrontSize", lDirect);
            return 0;
        }

        public int GetAvmdFrameColor(int lFrameType)
        {
            Record("GetAvmdFrameColor", lFrameType);
            return 0;
        }

        public int GetAvmdFrameEdgeSize(int lFrameType)
        {
            Record("GetAvmdFrameEdgeSize", lFrameType);
            return 0;
        }

        public int GetAvmdSensingAreaFrontSize(int lDirect)
        {
            Record("GetAvmdSensingAreaFrontSize", lDirect);
            return 0;
        }

        public string GetAvmdSensingDraw(int lAreaNum, int lFigureNum)
        {
            Record("GetAvmdSensingDraw", lAreaNum, lFigureNum);
            return default(string);
        }

        public int GetAvmdSensingFigureCount(int lArea)
        {
            Record("GetAvmdSensingFigureCount", lArea);
            return 0;
        }

        public string GetAvmdSensingPaint(int lType)
        {
            Record("GetAvmdSensingPaint", lType);
            return default(string);
        }

        public int GetBFDecodeMicState(int lNo)
        {
            Record("GetBFDecodeMicState", lNo);
            return 0;
        }

        public int GetCongestionFrameAreaFrontSize(int congestionSizeType)
        {
            Record("GetCongestionFrameAreaFrontSize", congestionSizeType);
            return 0;
        }

        public int GetCongestionFrameAreaValid(int congestionFrameType)
        {
            Record("GetCongestionFrameAreaValid", congestionFrameType);
            return 0;
        }

        public int GetCongestionFrameEdgeColor(int congestionAlmType)
        {
            Record("GetCongestionFrameEdgeColor", congestionAlmType);
            return 0;
        }

        public int GetCongestionFrameEdgeSize(int congestionAlmType)
        {
            Record("GetCongestionFrameEdgeSize", congestionAlmType);
            return 0;
        }

        public object GetDecodeImageData(out string frameDate, out int timeMode)
        {
            frameDate = default(string);
            timeMode = default(int);
            Record("GetDecodeImageData", frameDate, timeMode);
            return Frame();
        }

        public object GetDecodeImageData2(ref string frameDate, ref int timeMode)
        {
            Record("GetDecodeImageData2", frameDate, timeMode);
            // Returns null whatever decode size is set, and leaves both ref arguments as they were
            // passed. This variant therefore never gives a frame, even when GetDecodeImageData
            // does.
            return default(object);
        }

        public int GetDepthAreaFrontSize(int lDirect)
        {
            Record("GetDepthAreaFrontSize", lDirect);
            return 0;
        }

        public int GetDepthFrame(int lFrameID, int lPos)
        {
            Record("GetDepthFrame", lFrameID, lPos);
            return 0;
        }

        public int GetExtractionAngleFromPos(int posX, int posY, int device, int info)
        {
            Record("GetExtractionAngleFromPos", posX, posY, device, info);
            return 0;
        }

        public int GetExtractionAngleFromPosHD(int posX, int posY, int device, int info)
        {
            Record("GetExtractionAngleFromPosHD", posX, posY, device, info);
            return 0;
        }

        public int GetExtractionPosFromAngle(int horizontal, int vertical, int device, int info)
        {
            Record("GetExtractionPosFromAngle", horizontal, vertical, device, info);
            return 0;
        }

        public int GetExtractionPosFromAngleHD(int horizontal, int vertical, int device, int info)
        {
            Record("GetExtractionPosFromAngleHD", horizontal, vertical, device, info);
            return 0;
        }

        public double GetFishEyeCropPitching(int lID, int lType)
        {
            Record("GetFishEyeCropPitching", lID, lType);
            return 0;
        }

        public int GetFishEyeCropPos(int lID, int lXY, int lMode)
        {
            Record("GetFishEyeCropPos", lID, lXY, lMode);
            return 0;
        }

        public int GetFishEyeCropSize(int lID, int lWH)
        {
            Record("GetFishEyeCropSize", lID, lWH);
            return 0;
        }

        public object GetFishEyeDecodeImageData(out string frameDate, out int timeMode, int lWidth, int lHeight)
        {
            frameDate = default(string);
            timeMode = default(int);
            Record("GetFishEyeDecodeImageData", frameDate, timeMode, lWidth, lHeight);
            return default(object);
        }

        public double GetFishEyeZoomRatio(int lID)
        {
            Record("GetFishEyeZoomRatio", lID);
            return 0;
        }

        public int GetH264DecoderState()
        {
            Record("GetH264DecoderState");
            return 0;
        }

        public int GetH264DelayRecoveryState()
        {
            Record("GetH264DelayRecoveryState");
            return 0;
        }

        public int GetHEVCDecoderState()
        {
            Record("GetHEVCDecoderState");
            return 0;
        }

        public int GetHEVCDelayRecoveryState()
        {
            Record("GetHEVCDelayRecoveryState");
            return 0;
        }

        public string GetHevcDXVAHWAdapterInfo(int index)
        {
            Record("GetHevcDXVAHWAdapterInfo", index);
            return default(string);
        }

        public stdole.StdPicture GetImageData(out string frameDate, out int timeMode)
        {
            frameDate = default(string);
            timeMode = default(int);
            Record("GetImageData", frameDate, timeMode);
            System.Drawing.Image frame = Frame();
            return frame == null ? null : new stdole.StdPictureClass(frame);
        }

        public object GetImageDataBySuperResolution(out string frameDate, out int timeMode)
        {
            frameDate = default(string);
            timeMode = default(int);
            Record("GetImageDataBySuperResolution", frameDate, timeMode);
            return default(object);
        }

        public int GetImageDataPrint(int buffer)
        {
            Record("GetImageDataPrint", buffer);
            return 0;
        }

        public int GetImageEnhancementExclusionArea(int regionID, out int x, out int y, out int width, out int height)
        {
            x = default(int);
            y = default(int);
            width = default(int);
            height = default(int);
            Record("GetImageEnhancementExclusionArea", regionID, x, y, width, height);
            return 0;
        }

        public int GetMaskArea(int lXFNum, int lYFNum)
        {
            Record("GetMaskArea", lXFNum, lYFNum);
            return 0;
        }

        public string GetMenuItem(int menuID)
        {
            Record("GetMenuItem", menuID);
            return default(string);
        }

        public string GetMicPresetInfo(int lNo, int info)
        {
            Record("GetMicPresetInfo", lNo, info);
            return default(string);
        }

        public string GetRTSPHeader(int lNo)
        {
            Record("GetRTSPHeader", lNo);
            return default(string);
        }

        public int GetUserAuth(ref string userName, ref string passWord, ref int mode)
        {
            Record("GetUserAuth", userName, passWord, mode);
            return 0;
        }

        public int GetUserAuthAudio(ref string userName, ref string passWord, ref int mode)
        {
            Record("GetUserAuthAudio", userName, passWord, mode);
            return 0;
        }

        public int GetVMDArea(int lAreaNo, int lPoint)
        {
            Record("GetVMDArea", lAreaNo, lPoint);
            return 0;
        }

        public int GetVMDIconViewEnable(int lID)
        {
            Record("GetVMDIconViewEnable", lID);
            return 0;
        }

        public int GetViewPosition(out int posX, out int posY, out int width, out int height)
        {
            posX = default(int);
            posY = default(int);
            width = default(int);
            height = default(int);
            Record("GetViewPosition", posX, posY, width, height);
            return 0;
        }

        public int ImageEnhancementStart()
        {
            Record("ImageEnhancementStart");
            return 0;
        }

        public int ImageEnhancementStop()
        {
            Record("ImageEnhancementStop");
            return 0;
        }

        public int JpegOneView(string val)
        {
            Record("JpegOneView", val);
            return 0;
        }

        public int Jump(string val)
        {
            Record("Jump", val);
            return 0;
        }

        public int MPEG4OneView(string startVal, string stopVal)
        {
            Record("MPEG4OneView", startVal, stopVal);
            return 0;
        }

        public int NextImage()
        {
            Record("NextImage");
            return 0;
        }

        public int NextImageSync()
        {
            Record("NextImageSync");
            return 0;
        }

        public void OLEDrag()
        {
            Record("OLEDrag");
        }

        public int OutputWebMediaProperty()
        {
            Record("OutputWebMediaProperty");
            return 0;
        }

        public int Pause()
        {
            Record("Pause");
            return 0;
        }

        public int PrevImage()
        {
            Record("PrevImage");
            return 0;
        }

        public int PrevImageSync()
        {
            Record("PrevImageSync");
            return 0;
        }

        public int Print()
        {
            Record("Print");
            return 0;
        }

        public int QueryDXVAFunction(int lVal)
        {
            Record("QueryDXVAFunction", lVal);
            return 0;
        }

        public int QueryFunction(int lVal)
        {
            Record("QueryFunction", lVal);
            return 0;
        }

        public int QueryHevcDXVADecode()
        {
            Record("QueryHevcDXVADecode");
            return 0;
        }

        public int Save()
        {
            Record("Save");
            return 0;
        }

        public int SaveFile(string fileName)
        {
            Record("SaveFile", fileName);
            return 0;
        }

        public int SetAESPassword(string fileName)
        {
            Record("SetAESPassword", fileName);
            return 0;
        }

        public int SetActXEventValid(int type, int valid)
        {
            Record("SetActXEventValid", type, valid);
            return 0;
        }

        public int SetAiAlarmObjectName(int aiAlmObjType, string almObjName)
        {
            Record("SetAiAlarmObjectName", aiAlmObjType, almObjName);
            return 0;
        }

        public int SetAiFrameAreaFrontSize(int aiWidth, int aiHeight)
        {
            Record("SetAiFrameAreaFrontSize", aiWidth, aiHeight);
            return 0;
        }

        public int SetAiFrameColor(int aiAlmType, int color)
        {
            Record("SetAiFrameColor", aiAlmType, color);
            return 0;
        }

        public int SetAiFrameConfig(int aiAlmType, int idType)
        {
            Record("SetAiFrameConfig", aiAlmType, idType);
            return 0;
        }

        public int SetAiFrameEdgeSize(int aiAlmType, int size)
        {
            Record("SetAiFrameEdgeSize", aiAlmType, size);
            return 0;
        }

        public int SetAudioExtractionAngle(int lNo, int lhorizontal, int lvertical, int lRange)
        {
            Record("SetAudioExtractionAngle", lNo, lhorizontal, lvertical, lRange);
            return 0;
        }

        public int SetAvmdFrameAreaFrontSize(int lWidth, int lHeight)
        {
            Record("SetAvmdFrameAreaFrontSize", lWidth, lHeight);
            return 0;
        }

        public int SetAvmdFrameColor(int lFrameType, int lColor)
        {
            Record("SetAvmdFrameColor", lFrameType, lColor);
            return 0;
        }

        public int SetAvmdFrameConfig(int lFrameType, int lID)
        {
            Record("SetAvmdFrameConfig", lFrameType, lID);
            return 0;
        }

        public int SetAvmdFrameEdgeSize(int lFrameType, int lWidth)
        {
            Record("SetAvmdFrameEdgeSize", lFrameType, lWidth);
            return 0;
        }

        public int SetAvmdSensingAreaFrontSize(int lWidth, int lHeight)
        {
            Record("SetAvmdSensingAreaFrontSize", lWidth, lHeight);
            return 0;
        }

        public int SetAvmdSensingEdgeColor(int lAreaNo, int lColor, int lTrans)
        {
            Record("SetAvmdSensingEdgeColor", lAreaNo, lColor, lTrans);
            return 0;
        }

        public int SetAvmdSensingFillColor(int lAreaNo, int lColor, int lTrans)
        {
            Record("SetAvmdSensingFillColor", lAreaNo, lColor, lTrans);
            return 0;
        }

        public int SetAvmdSensingImageDraw(int lAreaNum, int lFigureNum, int lFigureType, int lApexNum, string strApexPoint)
        {
            Record("SetAvmdSensingImageDraw", lAreaNum, lFigureNum, lFigureType, lApexNum, strApexPoint);
            return 0;
        }

        public int SetAvmdSensingValidArea(int lArea1, int lArea2, int lArea3, int lArea4, int lArea5, int lArea6, int lArea7, int lArea8, int lArea9, int lArea10, int lArea11, int lArea12, int lArea13, int lArea14, int lArea15, int lArea16)
        {
            Record("SetAvmdSensingValidArea", lArea1, lArea2, lArea3, lArea4, lArea5, lArea6, lArea7, lArea8, lArea9, lArea10, lArea11, lArea12, lArea13, lArea14, lArea15, lArea16);
            return 0;
        }

        public int SetCongestionFrameAreaFrontSize(int congestionWidth, int congestionHeight)
        {
            Record("SetCongestionFrameAreaFrontSize", congestionWidth, congestionHeight);
            return 0;
        }

        public int SetCongestionFrameAreaValid(int congestionFrameType, int congestionAlmOnOff)
        {
            Record("SetCongestionFrameAreaValid", congestionFrameType, congestionAlmOnOff);
            return 0;
        }

        public int SetCongestionFrameEdgeColor(int congestionAlmType, int congestionColor)
        {
            Record("SetCongestionFrameEdgeColor", congestionAlmType, congestionColor);
            return 0;
        }

        public int SetCongestionFrameEdgeSize(int congestionAlmType, int congestionSize)
        {
            Record("SetCongestionFrameEdgeSize", congestionAlmType, congestionSize);
            return 0;
        }

        public int SetCroppingMode(int mode)
        {
            Record("SetCroppingMode", mode);
            return 0;
        }

        public int SetDepthAreaFrontSize(int lWidth, int lHeight)
        {
            Record("SetDepthAreaFrontSize", lWidth, lHeight);
            return 0;
        }

        public int SetDepthFrame(int lFrameID, int lLeftTopX, int lLeftTopY, int lWidth, int lHeight)
        {
            Record("SetDepthFrame", lFrameID, lLeftTopX, lLeftTopY, lWidth, lHeight);
            return 0;
        }

        public int SetDepthResult(int lDelPoint1, int lDelPoint2, int lPointX, int lPointY, int lWidth, int lHeight)
        {
            Record("SetDepthResult", lDelPoint1, lDelPoint2, lPointX, lPointY, lWidth, lHeight);
            return 0;
        }

        public int SetEleZoomView(int posX, int posY, int width, int height)
        {
            Record("SetEleZoomView", posX, posY, width, height);
            return 0;
        }

        public int SetFishEyeCropPitching(int lID, double dbRoll, double dbPitch, double dbYaw)
        {
            Record("SetFishEyeCropPitching", lID, dbRoll, dbPitch, dbYaw);
            return 0;
        }

        public int SetFishEyeCropPos(int lID, int lX, int lY, int lMode)
        {
            Record("SetFishEyeCropPos", lID, lX, lY, lMode);
            return 0;
        }

        public int SetFishEyeCropPosZoomRatio(int lID, int lX, int lY, int lMode, double dbRatio)
        {
            Record("SetFishEyeCropPosZoomRatio", lID, lX, lY, lMode, dbRatio);
            return 0;
        }

        public int SetFishEyeCropSize(int lID, int lWidth, int lHeight)
        {
            Record("SetFishEyeCropSize", lID, lWidth, lHeight);
            return 0;
        }

        public int SetFishEyeDecodeModeAndInstallationStyle2(int mode, int style)
        {
            Record("SetFishEyeDecodeModeAndInstallationStyle2", mode, style);
            return 0;
        }

        public int SetFishEyeZoomRatio(int lID, double dbRatio)
        {
            Record("SetFishEyeZoomRatio", lID, dbRatio);
            return 0;
        }

        public int SetH264DecodeMaxRate(int lNo, int lResolution, int lUpper)
        {
            Record("SetH264DecodeMaxRate", lNo, lResolution, lUpper);
            return 0;
        }

        public int SetHEVCDecodeMaxRate(int lNo, int lResolution, int lUpper)
        {
            Record("SetHEVCDecodeMaxRate", lNo, lResolution, lUpper);
            return 0;
        }

        public int SetHWResourceMax(int type, string name, int cnt)
        {
            Record("SetHWResourceMax", type, name, cnt);
            return 0;
        }

        public int SetHevcDXVAHWAdapter(int index)
        {
            Record("SetHevcDXVAHWAdapter", index);
            return 0;
        }

        public int SetImageEnhancementDtccParam(int lMode, int lLevel, int lBrightness, int lColorLevel, int lSize)
        {
            Record("SetImageEnhancementDtccParam", lMode, lLevel, lBrightness, lColorLevel, lSize);
            return 0;
        }

        public int SetImageEnhancementExclusionArea(int regionID, int x, int y, int width, int height)
        {
            Record("SetImageEnhancementExclusionArea", regionID, x, y, width, height);
            return 0;
        }

        public int SetImageEnhancementFrmsynParam(int lType, int lPrecision, int lRange, int lDetectMode, int lDetectLevel, int lNoiseLevel)
        {
            Record("SetImageEnhancementFrmsynParam", lType, lPrecision, lRange, lDetectMode, lDetectLevel, lNoiseLevel);
            return 0;
        }

        public int SetImageEnhancementParamReset()
        {
            Record("SetImageEnhancementParamReset");
            return 0;
        }

        public int SetImageEnhancementSnowParam(int lMode, int lLevel)
        {
            Record("SetImageEnhancementSnowParam", lMode, lLevel);
            return 0;
        }

        public int SetJPEGDecodeMaxRate(int lResolution, int lUpper)
        {
            Record("SetJPEGDecodeMaxRate", lResolution, lUpper);
            return 0;
        }

        public int SetMORArea(int id, int type, int color, int imgWidth, int imgHeight, string figinfo)
        {
            Record("SetMORArea", id, type, color, imgWidth, imgHeight, figinfo);
            return 0;
        }

        public int SetMORMode(int lVal)
        {
            Record("SetMORMode", lVal);
            return 0;
        }

        public int SetMaskArea(int lXFNum, int lYFNum, int lDspPtn)
        {
            Record("SetMaskArea", lXFNum, lYFNum, lDspPtn);
            return 0;
        }

        public int SetMaskScale(int lULX, int lULY, int lXFCnt, int lYFCnt, int lXWdth, int lYWdth, int lHWdth, int lSWdth, int lMskPtn)
        {
            Record("SetMaskScale", lULX, lULY, lXFCnt, lYFCnt, lXWdth, lYWdth, lHWdth, lSWdth, lMskPtn);
            return 0;
        }

        public int SetMaxDrawRate(int maxrate)
        {
            Record("SetMaxDrawRate", maxrate);
            return 0;
        }

        public int SetMenuItem(int menuID, string menuItem)
        {
            Record("SetMenuItem", menuID, menuItem);
            return 0;
        }

        public int SetMicExtractionIcon(int lID, string path, int lPoint)
        {
            Record("SetMicExtractionIcon", lID, path, lPoint);
            return 0;
        }

        public int SetQueueControlModeMaxQueue(int lMode)
        {
            Record("SetQueueControlModeMaxQueue", lMode);
            return 0;
        }

        public int SetRTSPHeader(int lNo, string methodVal, string keyVal, string valueVal)
        {
            Record("SetRTSPHeader", lNo, methodVal, keyVal, valueVal);
            return 0;
        }

        public int SetTitle(int id, string text, int x, int y, int align, string font, int size, int foreColor, int borderColor, int style)
        {
            Record("SetTitle", id, text, x, y, align, font, size, foreColor, borderColor, style);
            return 0;
        }

        public int SetUserAuth(string userName, string passWord, int mode)
        {
            Record("SetUserAuth", userName, passWord, mode);
            return 0;
        }

        public int SetUserAuthAudio(string userName, string passWord, int mode)
        {
            Record("SetUserAuthAudio", userName, passWord, mode);
            return 0;
        }

        public int SetVMDArea(int lAreaNo, int lULX, int lULY, int lDRX, int lDRY, int ptn)
        {
            Record("SetVMDArea", lAreaNo, lULX, lULY, lDRX, lDRY, ptn);
            return 0;
        }

        public int SetVMDAreaColor(int lAreaNo, int lColor)
        {
            Record("SetVMDAreaColor", lAreaNo, lColor);
            return 0;
        }

        public int SetVMDAreaPattern(int lAreaNo, int lPatternNo, int lOrder, int lReserved)
        {
            Record("SetVMDAreaPattern", lAreaNo, lPatternNo, lOrder, lReserved);
            return 0;
        }

        public int SetVMDIconViewEnable(int lID, int lflg)
        {
            Record("SetVMDIconViewEnable", lID, lflg);
            return 0;
        }

        public int SetVMDScaleMAX(int minX, int minY, int maxX, int maxY)
        {
            Record("SetVMDScaleMAX", minX, minY, maxX, maxY);
            return 0;
        }

        public int SetVMDScaleNum(int lXScaleNum, int lYScaleNum)
        {
            Record("SetVMDScaleNum", lXScaleNum, lYScaleNum);
            return 0;
        }

        public int ShowImage()
        {
            Record("ShowImage");
            return 0;
        }

        public int StartAllPlay()
        {
            Record("StartAllPlay");
            return 0;
        }

        public int StartFile()
        {
            Record("StartFile");
            return 0;
        }

        public int StartLive()
        {
            Record("StartLive");
            _live = true;
            return 0;
        }

        public int StartLive2()
        {
            Record("StartLive2");
            _live = true;
            return 0;
        }

        public int StartMORInitialLearn()
        {
            Record("StartMORInitialLearn");
            return 0;
        }

        public int StartPlay(string time)
        {
            Record("StartPlay", time);
            // the play position as told ("yyyy/MM/dd HH:mm:ss:fff"), in FrameDate's format
            _live = false;
            _frameDate = time == null ? null : time.Remove(19, 1).Insert(19, ".");
            return 0;
        }

        public int StartSend()
        {
            Record("StartSend");
            return 0;
        }

        public int StopAllPlay()
        {
            Record("StopAllPlay");
            return 0;
        }

        public int StopFile()
        {
            Record("StopFile");
            return 0;
        }

        public int StopLive()
        {
            Record("StopLive");
            return 0;
        }

        public int StopLive2()
        {
            Record("StopLive2");
            return 0;
        }

        public int StopLiveCompel()
        {
            Record("StopLiveCompel");
            return 0;
        }

        public int StopPlay()
        {
            Record("StopPlay");
            return 0;
        }

        public int StopSend()
        {
            Record("StopSend");
            return 0;
        }

        public int Suspend()
        {
            Record("Suspend");
            return 0;
        }

        public void ThinningOut()
        {
            Record("ThinningOut");
        }

        public int UpdateCroppingView(int mode)
        {
            Record("UpdateCroppingView", mode);
            return 0;
        }

        public int ViewFull(int mode)
        {
            Record("ViewFull", mode);
            return 0;
        }

        // Stream and audio settings the live components of the recorders and cameras set.
        public string AudioHealthCheckUrl { get; set; }

        public int AudioMode { get; set; }

        public string AudioMyPortString { get; set; }

        public int AudioUDPPort { get; set; }

        public int DecodeBufferCount { get; set; }

        public int ErrorConcealment { get; set; }

        public string H264PullUrl { get; set; }

        public string H264StartUrl { get; set; }

        public string H264StopUrl { get; set; }

        public string HTTPPullUrl { get; set; }

        public string HTTPPushStopUrl { get; set; }

        public string HTTPPushUrl { get; set; }

        public int InterpolationMode { get; set; }

        public int MPEG4DecHeight { get; set; }

        public int MPEG4DecWidth { get; set; }

        public int MPEG4FluctionCtrl { get; set; }

        public int Mute { get; set; }

        public string RTPStopUrl { get; set; }

        public string RTPUrl { get; set; }

        public int ReceiveWaitTime { get; set; }

        public int RecorderType { get; set; }

        public int SmoothFastPlay { get; set; }

        public int VMDAreaMax { get; set; }

        public int VoiceBuffer { get; set; }

        public int VoiceInterval { get; set; }

        public int Volume { get; set; }

        // Voice sending (camera microphone output) and RTSP destination the multi-sensor camera's live sets.
        public int AudioTransSendMethod { get; set; }

        public string DstHost { get; set; }

        public int DstUDPPort { get; set; }

        public string HTTPSpkrUrl { get; set; }

        public string HTTPStartSendUrl { get; set; }

        public string HTTPStopSendUrl { get; set; }

        public int MicrophoneVolume { get; set; }

        public string RTPStartSendUrl { get; set; }

        public string RTPStopSendUrl { get; set; }

        public string RTSPDstHost { get; set; }

        public string RTSPPathName { get; set; }

        public int VoiceSendBitRate { get; set; }

        public int VoiceSendFormat { get; set; }

        public int VoiceSendInterval { get; set; }
    }
}
