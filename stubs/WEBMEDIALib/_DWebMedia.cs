// Stand-in for the COM interop assembly WEBMEDIALib (the WebMedia ActiveX video control):
// the dispatch interface _DWebMedia with the members AxWEBMEDIALib.AxWebMedia (part 019) calls.
namespace WEBMEDIALib
{

    /// <summary>
    /// Unlike the interop interface that tlbimp generates for the control's dispinterface, this one
    /// carries no ComImport, Guid, InterfaceType or DispId attributes, so it binds to no COM object
    /// and no member reaches the control. The generated interface sends every member through
    /// IDispatch by its DispId, so there the order of members does not matter.
    /// </summary>
    public interface _DWebMedia
    {
        int AVSyncMode { get; set; }
        int AccessType { get; set; }
        int AiFrameValid { get; set; }
        int AiTraceLineColor { get; set; }
        int AiTraceLineSize { get; set; }
        int AiTraceLineValid { get; set; }
        int AliveEventDrawThreadInterval { get; set; }
        int AlterEnable { get; set; }
        int AudioHttpPort { get; set; }
        string AudioMultiCastAddr { get; set; }
        int AudioMultiCastMode { get; set; }
        int AudioMultiCastTTL { get; set; }
        int AudioRcvAccessType { get; set; }
        string AudioRcvProxyName { get; set; }
        int AudioRcvProxyPort { get; set; }
        int AudioTransMethod { get; set; }
        int AvmdFrameDecorationMode { get; set; }
        int BFDecodeFinalOutputSignalNo { get; set; }
        double BFDecodeFocusGain { get; set; }
        int BFDecodeLCFCutoffFrequency { get; set; }
        int BFDecodeOutputGain { get; set; }
        int BFDecodePNRCutoffFrequency { get; set; }
        int BFDecodePNRMode { get; set; }
        int BFDecodeSNRReductionMODE { get; set; }
        int BFDecodeVCLFrequency { get; set; }
        int BFDecodeVCLMode { get; set; }
        int BFDecodeVoiceChangeMode { get; set; }
        int BackColor { get; set; }
        int CameraChannel { get; set; }
        string CameraName { get; set; }
        int CatchFocus { get; set; }
        int ClientCertContext { get; set; }
        int Compression { get; set; }
        int CongestionFrameValid { get; set; }
        int DataSize { get; set; }
        int DecodeBufferMode { get; set; }
        int DoClientAuth { get; set; }
        uint DragDropEffect { get; set; }
        int DrawManage { get; set; }
        int EleZoom { get; set; }
        int EleZoomCropMoveMode { get; set; }
        int EleZoomSmoothMoveCount { get; set; }
        int EleZoomSmoothMoveTime { get; set; }
        int EncryptType { get; set; }
        int ExtendPullInterval { get; set; }
        double FastPlay { get; set; }
        string FileName { get; set; }
        double FishEyeDoublePanoramaCropPosUpDown { get; set; }
        int FishEyeInstallationStyle2 { get; set; }
        double FishEyePanoramaCropPosUpDown { get; set; }
        double FishEyePanoramaStartAngle { get; set; }
        int FishEyeSmoothMoveCount { get; set; }
        int FishEyeSmoothMoveTime { get; set; }
        int FisyEyeCropMoveMode { get; set; }
        int FixUDPPort { get; set; }
        string FrameDate { get; set; }
        int FrameMsec { get; set; }
        int FrameNumber { get; set; }
        int FrameRate { get; set; }
        int FrameTimeZone { get; set; }
        string GetLiveFrameRateCgi { get; set; }
        int H264ColorRangeMode { get; set; }
        int H264DecodeThinningMode { get; set; }
        int H264DelayRecoveryMode { get; set; }
        int HEVCDecoderType { get; set; }
        int HEVCPreviewMode { get; set; }
        int HealthCheckTime { get; set; }
        string HealthCheckUrl { get; set; }
        int HttpPort { get; set; }
        int HttpTimeout { get; set; }
        int IgnoreSSLError { get; set; }
        int ImageExist { get; set; }
        int ImageFormat { get; set; }
        string JPEGPullUrl { get; set; }
        string JPEGPushStopUrl { get; set; }
        string JPEGPushUrl { get; set; }
        int LiveOffRetryTime { get; set; }
        int MORInitialLearnMode { get; set; }
        int MORTargetThinnigRate { get; set; }
        int MPEG4DecMode { get; set; }
        string MPEG4PullUrl { get; set; }
        int MPEG4RetryTime { get; set; }
        string MPEG4StopUrl { get; set; }
        string MPEG4Url { get; set; }
        int MPEG4ViewMode { get; set; }
        int MaskAreaEnable { get; set; }
        int MaxBitRate { get; set; }
        int MaxViewRate { get; set; }
        int MenuEnable { get; set; }
        string MultiCastAddr { get; set; }
        int MultiCastMode { get; set; }
        string MyPortString { get; set; }
        int NalPacket_Buffsize { get; set; }
        string NextFrameDate { get; set; }
        int NextFrameTimeMode { get; set; }
        int NextFrameTimeZone { get; set; }
        string NextListFrameDate { get; set; }
        int PCMORInputFramerate { get; set; }
        int PCMORLearnStat { get; set; }
        int PCMORLinestep { get; set; }
        int PTEnable { get; set; }
        int PlayFileStatus { get; set; }
        string ProxyName { get; set; }
        int ProxyPort { get; set; }
        string RTSPPathNameAudio { get; set; }
        int RTSPScheme { get; set; }
        int H264DecoderType { get; set; }
        int RTSPSchemeAudio { get; set; }
        int RateEstimateMode { get; set; }
        int RawImageHeight { get; set; }
        int RawImageWidth { get; set; }
        int RecordGap { get; set; }
        int RecordGapTime { get; set; }
        string RecordNo { get; set; }
        int RetryCount { get; set; }
        int RetryTime { get; set; }
        int SDRecorderMode { get; set; }
        int SendHealthCheckTime { get; set; }
        string SendHealthCheckUrl { get; set; }
        int SendHttpPort { get; set; }
        int SendRetryCount { get; set; }
        int SendRetryTime { get; set; }
        int ShowMode { get; set; }
        int ShowStreamStatus { get; set; }
        int SleepChkTime { get; set; }
        int SmoothFastPlaySkip { get; set; }
        int Status1 { get; set; }
        int Status2 { get; set; }
        int StreamStatusColor { get; set; }
        string ThinningOutCgi { get; set; }
        int TimeMode { get; set; }
        int TouchPanelMode { get; set; }
        int TransMethod { get; set; }
        int UDPPort { get; set; }
        int UseRecordGapEvent { get; set; }
        int VMDAreaInfo { get; set; }
        int VMDAreaInfoFontSize { get; set; }
        int VMDAreaRate { get; set; }
        int VMDCropHeight { get; set; }
        int VMDCropWidth { get; set; }
        int VMDGridWidth { get; set; }
        int VMDGripHeight { get; set; }
        int VMDIconTransmittance { get; set; }
        int VMDSelectAreaNo { get; set; }
        int ViewFullMode { get; set; }
        int ViewHeight { get; set; }
        int ViewWidth { get; set; }
        string VirtualFileEnd { get; set; }
        string VirtualFileTop { get; set; }
        string VirtualFrameDate { get; set; }
        int VmdEnable { get; set; }
        int VoiceBitRate { get; set; }
        int VoiceFormat { get; set; }
        int hWnd { get; set; }
        void ABRepeat(string timeA, string timeB, int mode);
        int CancelAESPassword();
        int ClearBuffer();
        int ClearImage();
        int CloseFile();
        int CroppingView(int id, int srcX, int srcY, int srcWidth, int srcHeight, int dstX, int dstY, int dstWidth, int dstHeight, int showMode, int mode1, int mode2);
        int DeleteAudioExtractionAngle(int lNo);
        int DeleteAvmdSensingFigure(int lFigureNum);
        int DeleteDepthAllFrame();
        int DeleteImageEnhancementExclusionArea(int regionID);
        int DeleteMaskArea();
        int DeleteRTSPHeader(int lNo);
        int DeleteTitle(int id);
        int DeleteVMDArea(int lAreaNo);
        int DotByDotView(int lSwitch);
        int DrawCroppingRect(int id, int x, int y, int w, int h, int color, int lineWeight, int dotEdgeColor, int dotFillColor, int dotWeight, int mode);
        int GetAiAlarmDirection(int aiID);
        int GetAiAlarmObject(int aiID);
        string GetAiAlarmObjectName(int aiAlmObjType);
        int GetAiFrameAreaFrontSize(int aiSizeType);
        int GetAiFrameColor(int aiAlmType);
        int GetAiFrameConfig(int aiAlmType);
        int GetAiFrameEdgeSize(int aiAlmType);
        int GetAlarm(int lAlarmID, int lfileID);
        int GetAudioExtractionAngle(int lNo, int info);
        int GetAudioIOState(out int lUID, out int lAudioMode, out int lVoiceSendState);
        int GetAudioStereoMode();
        int GetAvmdFrameAreaFrontSize(int lDirect);
        int GetAvmdFrameColor(int lFrameType);
        int GetAvmdFrameEdgeSize(int lFrameType);
        int GetAvmdSensingAreaFrontSize(int lDirect);
        string GetAvmdSensingDraw(int lAreaNum, int lFigureNum);
        int GetAvmdSensingFigureCount(int lArea);
        string GetAvmdSensingPaint(int lType);
        int GetBFDecodeMicState(int lNo);
        int GetCongestionFrameAreaFrontSize(int congestionSizeType);
        int GetCongestionFrameAreaValid(int congestionFrameType);
        int GetCongestionFrameEdgeColor(int congestionAlmType);
        int GetCongestionFrameEdgeSize(int congestionAlmType);
        object GetDecodeImageData(out string frameDate, out int timeMode);
        object GetDecodeImageData2(ref string frameDate, ref int timeMode);
        int GetDepthAreaFrontSize(int lDirect);
        int GetDepthFrame(int lFrameID, int lPos);
        int GetExtractionAngleFromPos(int posX, int posY, int device, int info);
        int GetExtractionAngleFromPosHD(int posX, int posY, int device, int info);
        int GetExtractionPosFromAngle(int horizontal, int vertical, int device, int info);
        int GetExtractionPosFromAngleHD(int horizontal, int vertical, int device, int info);
        double GetFishEyeCropPitching(int lID, int lType);
        int GetFishEyeCropPos(int lID, int lXY, int lMode);
        int GetFishEyeCropSize(int lID, int lWH);
        object GetFishEyeDecodeImageData(out string frameDate, out int timeMode, int lWidth, int lHeight);
        double GetFishEyeZoomRatio(int lID);
        int GetH264DecoderState();
        int GetH264DelayRecoveryState();
        int GetHEVCDecoderState();
        int GetHEVCDelayRecoveryState();
        string GetHevcDXVAHWAdapterInfo(int index);
        stdole.StdPicture GetImageData(out string frameDate, out int timeMode);
        object GetImageDataBySuperResolution(out string frameDate, out int timeMode);
        int GetImageDataPrint(int buffer);
        int GetImageEnhancementExclusionArea(int regionID, out int x, out int y, out int width, out int height);
        int GetMaskArea(int lXFNum, int lYFNum);
        string GetMenuItem(int menuID);
        string GetMicPresetInfo(int lNo, int info);
        string GetRTSPHeader(int lNo);
        int GetUserAuth(ref string userName, ref string passWord, ref int mode);
        int GetUserAuthAudio(ref string userName, ref string passWord, ref int mode);
        int GetVMDArea(int lAreaNo, int lPoint);
        int GetVMDIconViewEnable(int lID);
        int GetViewPosition(out int posX, out int posY, out int width, out int height);
        int ImageEnhancementStart();
        int ImageEnhancementStop();
        int JpegOneView(string val);
        int Jump(string val);
        int MPEG4OneView(string startVal, string stopVal);
        int NextImage();
        int NextImageSync();
        void OLEDrag();
        int OutputWebMediaProperty();
        int Pause();
        int PrevImage();
        int PrevImageSync();
        int Print();
        int QueryDXVAFunction(int lVal);
        int QueryFunction(int lVal);
        int QueryHevcDXVADecode();
        int Save();
        int SaveFile(string fileName);
        int SetAESPassword(string fileName);
        int SetActXEventValid(int type, int valid);
        int SetAiAlarmObjectName(int aiAlmObjType, string almObjName);
        int SetAiFrameAreaFrontSize(int aiWidth, int aiHeight);
        int SetAiFrameColor(int aiAlmType, int color);
        int SetAiFrameConfig(int aiAlmType, int idType);
        int SetAiFrameEdgeSize(int aiAlmType, int size);
        int SetAudioExtractionAngle(int lNo, int lhorizontal, int lvertical, int lRange);
        int SetAvmdFrameAreaFrontSize(int lWidth, int lHeight);
        int SetAvmdFrameColor(int lFrameType, int lColor);
        int SetAvmdFrameConfig(int lFrameType, int lID);
        int SetAvmdFrameEdgeSize(int lFrameType, int lWidth);
        int SetAvmdSensingAreaFrontSize(int lWidth, int lHeight);
        int SetAvmdSensingEdgeColor(int lAreaNo, int lColor, int lTrans);
        int SetAvmdSensingFillColor(int lAreaNo, int lColor, int lTrans);
        int SetAvmdSensingImageDraw(int lAreaNum, int lFigureNum, int lFigureType, int lApexNum, string strApexPoint);
        int SetAvmdSensingValidArea(int lArea1, int lArea2, int lArea3, int lArea4, int lArea5, int lArea6, int lArea7, int lArea8, int lArea9, int lArea10, int lArea11, int lArea12, int lArea13, int lArea14, int lArea15, int lArea16);
        int SetCongestionFrameAreaFrontSize(int congestionWidth, int congestionHeight);
        int SetCongestionFrameAreaValid(int congestionFrameType, int congestionAlmOnOff);
        int SetCongestionFrameEdgeColor(int congestionAlmType, int congestionColor);
        int SetCongestionFrameEdgeSize(int congestionAlmType, int congestionSize);
        int SetCroppingMode(int mode);
        int SetDepthAreaFrontSize(int lWidth, int lHeight);
        int SetDepthFrame(int lFrameID, int lLeftTopX, int lLeftTopY, int lWidth, int lHeight);
        int SetDepthResult(int lDelPoint1, int lDelPoint2, int lPointX, int lPointY, int lWidth, int lHeight);
        int SetEleZoomView(int posX, int posY, int width, int height);
        int SetFishEyeCropPitching(int lID, double dbRoll, double dbPitch, double dbYaw);
        int SetFishEyeCropPos(int lID, int lX, int lY, int lMode);
        int SetFishEyeCropPosZoomRatio(int lID, int lX, int lY, int lMode, double dbRatio);
        int SetFishEyeCropSize(int lID, int lWidth, int lHeight);
        int SetFishEyeDecodeModeAndInstallationStyle2(int mode, int style);
        int SetFishEyeZoomRatio(int lID, double dbRatio);
        int SetH264DecodeMaxRate(int lNo, int lResolution, int lUpper);
        int SetHEVCDecodeMaxRate(int lNo, int lResolution, int lUpper);
        int SetHWResourceMax(int type, string name, int cnt);
        int SetHevcDXVAHWAdapter(int index);
        int SetImageEnhancementDtccParam(int lMode, int lLevel, int lBrightness, int lColorLevel, int lSize);
        int SetImageEnhancementExclusionArea(int regionID, int x, int y, int width, int height);
        int SetImageEnhancementFrmsynParam(int lType, int lPrecision, int lRange, int lDetectMode, int lDetectLevel, int lNoiseLevel);
        int SetImageEnhancementParamReset();
        int SetImageEnhancementSnowParam(int lMode, int lLevel);
        int SetJPEGDecodeMaxRate(int lResolution, int lUpper);
        int SetMORArea(int id, int type, int color, int imgWidth, int imgHeight, string figinfo);
        int SetMORMode(int lVal);
        int SetMaskArea(int lXFNum, int lYFNum, int lDspPtn);
        int SetMaskScale(int lULX, int lULY, int lXFCnt, int lYFCnt, int lXWdth, int lYWdth, int lHWdth, int lSWdth, int lMskPtn);
        int SetMaxDrawRate(int maxrate);
        int SetMenuItem(int menuID, string menuItem);
        int SetMicExtractionIcon(int lID, string path, int lPoint);
        int SetQueueControlModeMaxQueue(int lMode);
        int SetRTSPHeader(int lNo, string methodVal, string keyVal, string valueVal);
        int SetTitle(int id, string text, int x, int y, int align, string font, int size, int foreColor, int borderColor, int style);
        int SetUserAuth(string userName, string passWord, int mode);
        int SetUserAuthAudio(string userName, string passWord, int mode);
        int SetVMDArea(int lAreaNo, int lULX, int lULY, int lDRX, int lDRY, int ptn);
        int SetVMDAreaColor(int lAreaNo, int lColor);
        int SetVMDAreaPattern(int lAreaNo, int lPatternNo, int lOrder, int lReserved);
        int SetVMDIconViewEnable(int lID, int lflg);
        int SetVMDScaleMAX(int minX, int minY, int maxX, int maxY);
        int SetVMDScaleNum(int lXScaleNum, int lYScaleNum);
        int ShowImage();
        int StartAllPlay();
        int StartFile();
        int StartLive();
        int StartLive2();
        int StartMORInitialLearn();
        int StartPlay(string time);
        int StartSend();
        int StopAllPlay();
        int StopFile();
        int StopLive();
        int StopLive2();
        int StopLiveCompel();
        int StopPlay();
        int StopSend();
        int Suspend();
        void ThinningOut();
        int UpdateCroppingView(int mode);
        int ViewFull(int mode);

        // Stream and audio settings the live components of the recorders and cameras set.
        string AudioHealthCheckUrl { get; set; }
        int AudioMode { get; set; }
        string AudioMyPortString { get; set; }
        int AudioUDPPort { get; set; }
        int DecodeBufferCount { get; set; }
        int ErrorConcealment { get; set; }
        string H264PullUrl { get; set; }
        string H264StartUrl { get; set; }
        string H264StopUrl { get; set; }
        string HTTPPullUrl { get; set; }
        string HTTPPushStopUrl { get; set; }
        string HTTPPushUrl { get; set; }
        int InterpolationMode { get; set; }
        int MPEG4DecHeight { get; set; }
        int MPEG4DecWidth { get; set; }
        int MPEG4FluctionCtrl { get; set; }
        int Mute { get; set; }
        string RTPStopUrl { get; set; }
        string RTPUrl { get; set; }
        int ReceiveWaitTime { get; set; }
        int RecorderType { get; set; }
        int SmoothFastPlay { get; set; }
        int VMDAreaMax { get; set; }
        int VoiceBuffer { get; set; }
        int VoiceInterval { get; set; }
        int Volume { get; set; }

        // Voice sending (camera microphone output) and RTSP destination the multi-sensor camera's live sets.
        int AudioTransSendMethod { get; set; }
        string DstHost { get; set; }
        int DstUDPPort { get; set; }
        string HTTPSpkrUrl { get; set; }
        string HTTPStartSendUrl { get; set; }
        string HTTPStopSendUrl { get; set; }
        int MicrophoneVolume { get; set; }
        string RTPStartSendUrl { get; set; }
        string RTPStopSendUrl { get; set; }
        string RTSPDstHost { get; set; }
        string RTSPPathName { get; set; }
        int VoiceSendBitRate { get; set; }
        int VoiceSendFormat { get; set; }
        int VoiceSendInterval { get; set; }
    }
}
